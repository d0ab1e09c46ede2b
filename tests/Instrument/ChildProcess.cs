using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Instrument
{
    /// <summary>
    /// A program that a test runs beside it (the stand-in instrument, socat), killed on Dispose.
    /// </summary>
    sealed class ChildProcess : IDisposable
    {
        readonly Process _process;
        readonly ManualResetEventSlim _ready = new ManualResetEventSlim();

        // Starts the program and waits until a line of its output contains readyText.
        public ChildProcess(string file, string arguments, string readyText)
        {
            _process = new Process { StartInfo = new ProcessStartInfo(file, arguments)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            DataReceivedEventHandler watch = (s, e) => { if (e.Data != null && e.Data.Contains(readyText)) _ready.Set(); };
            _process.OutputDataReceived += watch;
            _process.ErrorDataReceived += watch;
            _process.Start();
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            if (!_ready.Wait(15000))
                throw new TimeoutException(file + " " + arguments + " did not start");
        }

        public static ChildProcess Instrument(string arguments)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ChildProcess).Assembly.Location), "Instrument.exe");
            return new ChildProcess("mono", "\"" + exe + "\" " + arguments, "listening");
        }

        // Two linked ptys, link + "a" and link + "b", made by socat.
        public static ChildProcess PtyPair(string link)
        {
            return new ChildProcess("socat", "-d -d pty,raw,echo=0,link=" + link + "a pty,raw,echo=0,link=" + link + "b", "starting data transfer loop");
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // SIGTERM first, so that socat removes its links.
            Process.Start("kill", _process.Id.ToString()).WaitForExit();
            if (!_process.WaitForExit(5000))
                _process.Kill();
            _process.Dispose();
        }
    }
}
