// A stand-in for the controller, for running and testing here: it behaves as one BrasaTec
// instrument does on the wire. Modbus TCP server on 127.0.0.1 (a new connection per poll cycle is
// fine, several at once too), Modbus RTU on a serial device (one end of a socat pty pair), unit id
// 250 by default, function codes 3, 6 and 16 on 32767 holding registers, and the recipe commands
// on registers 434/435. With --udp it also answers the UDP device search.
//
//   mono Instrument.exe --model 9200 --firmware 1.23 --tcp 5020 [--rtu /dev/pts/N] [--address 250]
//                       [--udp 30718] [--buffer START:STEPS] [REGISTER=VALUE ...]
//
// Registers start at 0 but for register 900 (model), register 0 (firmware x 100) and the
// REGISTER=VALUE pairs. The recipe buffer starts at START and holds STEPS * 4 + 4 registers, as
// the model's ProgramBuffer() gives them (default by model, 9200: 382:12).
// UDP search reply (to any datagram, one ASCII line): "BrasaTec MODEL;127.0.0.1;02:00:00:00:PP:PP"
// where PP:PP is the TCP port in hex.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Instrument
{
    public static class Program
    {
        private const int RegisterCount = 32767;
        private const int RecipeCommand = 434;
        private static readonly ushort[] _registers = new ushort[RegisterCount];
        private static readonly Dictionary<int, ushort[]> _recipes = new Dictionary<int, ushort[]>();
        private static readonly object _lock = new object();
        private static byte _unit = 250;
        private static int _bufferStart;
        private static int _bufferSize;

        public static int Main(string[] args)
        {
            int model = 9200, tcpPort = 0, udpPort = 0;
            string rtuPath = null, buffer = null;
            _registers[900] = (ushort)model;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--model": model = int.Parse(args[++i]); _registers[900] = (ushort)model; break;
                    case "--firmware": _registers[0] = (ushort)Math.Round(double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture) * 100); break;
                    case "--tcp": tcpPort = int.Parse(args[++i]); break;
                    case "--rtu": rtuPath = args[++i]; break;
                    case "--address": _unit = byte.Parse(args[++i]); break;
                    case "--udp": udpPort = int.Parse(args[++i]); break;
                    case "--buffer": buffer = args[++i]; break;
                    default:
                        string[] pair = args[i].Split('=');
                        if (pair.Length != 2)
                        {
                            Console.Error.WriteLine("unknown argument " + args[i]);
                            return 2;
                        }
                        _registers[int.Parse(pair[0])] = (ushort)int.Parse(pair[1]);
                        break;
                }
            }
            if (buffer == null)
                buffer = model == 9200 ? "382:12" : model == 9210 || model == 9220 ? "3800:24" : "9800:24";
            _bufferStart = int.Parse(buffer.Split(':')[0]);
            _bufferSize = int.Parse(buffer.Split(':')[1]) * 4 + 4;

            List<string> listening = new List<string>();
            if (tcpPort > 0)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, tcpPort);
                listener.Start();
                Start(() => AcceptTcp(listener));
                listening.Add("tcp 127.0.0.1:" + tcpPort);
            }
            if (rtuPath != null)
            {
                Process.Start(new ProcessStartInfo("stty", "-F " + rtuPath + " raw -echo") { UseShellExecute = false }).WaitForExit();
                FileStream port = new FileStream(rtuPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                Start(() => ServeRtu(port));
                listening.Add("rtu " + rtuPath);
            }
            if (udpPort > 0)
            {
                UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, udpPort));
                string reply = String.Format("BrasaTec {0};127.0.0.1;02:00:00:00:{1:X2}:{2:X2}", model, tcpPort >> 8, tcpPort & 0xFF);
                Start(() => AnswerSearch(udp, Encoding.ASCII.GetBytes(reply)));
                listening.Add("udp " + udpPort);
            }
            Console.WriteLine("Instrument " + model + " unit " + _unit + " listening: " + String.Join(", ", listening));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void Start(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private static void AcceptTcp(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Start(() => ServeTcp(client));
            }
        }

        /// <summary>
        /// One connection: MBAP header (transaction id echoed) and PDU, until the master closes it.
        /// </summary>
        private static void ServeTcp(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        byte[] header = ReadFully(stream, 7);
                        byte[] pdu = ReadFully(stream, ((header[4] << 8) | header[5]) - 1);
                        if (header[6] != _unit)
                            continue;
                        byte[] reply = Apply(pdu);
                        byte[] frame = new byte[7 + reply.Length];
                        Array.Copy(header, frame, 7);
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        reply.CopyTo(frame, 7);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        private static byte[] ReadFully(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new IOException("closed");
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// RTU frames: unit id, PDU, CRC16. The length follows from the function code; for another
        /// code the frame ends where the CRC first matches. Bad CRC drops what was read.
        /// </summary>
        private static void ServeRtu(FileStream port)
        {
            List<byte> frame = new List<byte>();
            byte[] chunk = new byte[512];
            while (true)
            {
                int n = port.Read(chunk, 0, chunk.Length);
                for (int i = 0; i < n; i++)
                    frame.Add(chunk[i]);
                while (frame.Count >= 4)
                {
                    int length = frame[1] == 3 || frame[1] == 6 ? 8 : frame[1] == 16 ? (frame.Count >= 7 ? 9 + frame[6] : int.MaxValue) : 0;
                    if (length == 0)
                    {
                        for (int end = 4; end <= frame.Count && length == 0; end++)
                            if (CrcMatches(frame, end))
                                length = end;
                        if (length == 0)
                            break;
                    }
                    if (frame.Count < length)
                        break;
                    if (CrcMatches(frame, length))
                    {
                        if (frame[0] == _unit)
                        {
                            byte[] reply = Apply(frame.GetRange(1, length - 3).ToArray());
                            List<byte> answer = new List<byte> { _unit };
                            answer.AddRange(reply);
                            answer.AddRange(Crc(answer, answer.Count));
                            port.Write(answer.ToArray(), 0, answer.Count);
                            port.Flush();
                        }
                        frame.RemoveRange(0, length);
                    }
                    else
                    {
                        frame.Clear();
                    }
                }
            }
        }

        private static bool CrcMatches(List<byte> frame, int length)
        {
            byte[] crc = Crc(frame, length - 2);
            return crc[0] == frame[length - 2] && crc[1] == frame[length - 1];
        }

        private static byte[] Crc(List<byte> data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new byte[] { (byte)crc, (byte)(crc >> 8) };
        }

        private static void AnswerSearch(UdpClient udp, byte[] reply)
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                udp.Receive(ref from);
                udp.Send(reply, reply.Length, from);
            }
        }

        /// <summary>
        /// One request PDU to its reply PDU: function 3 (1..125 registers), 6 and 16; exception 1
        /// for another function, 2 for an address outside 0..32766, 3 for a bad count.
        /// </summary>
        private static byte[] Apply(byte[] pdu)
        {
            byte function = pdu[0];
            if (function != 3 && function != 6 && function != 16)
                return new byte[] { (byte)(function | 0x80), 1 };
            if (pdu.Length < 5)
                return new byte[] { (byte)(function | 0x80), 3 };
            int start = (pdu[1] << 8) | pdu[2];
            int value = (pdu[3] << 8) | pdu[4];
            int count = function == 6 ? 1 : value;
            if (function == 3 && (count < 1 || count > 125) || function == 16 && (count < 1 || pdu.Length < 6 + 2 * count))
                return new byte[] { (byte)(function | 0x80), 3 };
            if (start + count > RegisterCount)
                return new byte[] { (byte)(function | 0x80), 2 };

            lock (_lock)
            {
                if (function == 3)
                {
                    byte[] reply = new byte[2 + 2 * count];
                    reply[0] = 3;
                    reply[1] = (byte)(2 * count);
                    for (int i = 0; i < count; i++)
                    {
                        reply[2 + 2 * i] = (byte)(_registers[start + i] >> 8);
                        reply[3 + 2 * i] = (byte)_registers[start + i];
                    }
                    return reply;
                }
                if (function == 6)
                    _registers[start] = (ushort)value;
                else
                    for (int i = 0; i < count; i++)
                        _registers[start + i] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                if (start <= RecipeCommand + 1 && start + count > RecipeCommand + 1)
                    RunRecipeCommand();
                byte[] echo = new byte[5];
                Array.Copy(pdu, echo, 5);
                return echo;
            }
        }

        /// <summary>
        /// [N, 66] at 434 copies stored recipe N into the recipe buffer (a blank one if N was never
        /// stored), [N, 55] stores the buffer as recipe N; slots 1..300. Then 435 reads back 0.
        /// </summary>
        private static void RunRecipeCommand()
        {
            int number = _registers[RecipeCommand];
            ushort command = _registers[RecipeCommand + 1];
            if (number < 1 || number > 300 || (command != 66 && command != 55))
                return;
            if (command == 66)
            {
                ushort[] recipe;
                if (!_recipes.TryGetValue(number, out recipe))
                    recipe = new ushort[_bufferSize];
                Array.Copy(recipe, 0, _registers, _bufferStart, _bufferSize);
            }
            else
            {
                ushort[] recipe = new ushort[_bufferSize];
                Array.Copy(_registers, _bufferStart, recipe, 0, _bufferSize);
                _recipes[number] = recipe;
            }
            _registers[RecipeCommand + 1] = 0;
        }
    }
}
