using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Configurator;
using Configurator.Tuning;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The 9200's tuning assistant, opened from its menu page as the main form opens it, against
    // the stand-in instrument; the test plays the instrument's tune stage (run under Xvfb).
    public class TuningTests
    {
        [Fact]
        public void AutoTuneOfLoop1AppliesCriticallyDampedValues()
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(9200) { common_name = "Tune 9200", ip = "127.0.0.1", ethernetPort = port };
            // PV and set point of loop 1, and the tune results the instrument leaves for critically damped.
            using (ChildProcess.Instrument("--model 9200 --tcp " + port + " 126=500 128=505 483=125 484=250 485=30"))
            {
                Exception failure = null;
                EventHandler open = null;
                open = (s, e) =>
                {
                    Form f = Ui.ModalForm();
                    if (f == null) return;
                    Application.Idle -= open;
                    new Thread(() => { try { Drive((frmTuningAssistant)f, port, c); } catch (Exception x) { failure = x; } f.Invoke((Action)f.Close); }).Start();
                };
                try
                {
                    using (new ActiveController(c))
                    {
                        Global.I.Poll();
                        Global.I.Connect();
                        Application.Idle += open;
                        Global.I.EditMenuItem("33", "0", 0, LoginLevel.administrator);
                        Application.Idle -= open;
                        if (failure != null) throw failure;
                    }
                }
                finally
                {
                    Global.I.DC.Pollmap.Clear();
                }
            }
        }

        static void Drive(frmTuningAssistant f, int port, Controller c)
        {
            ModbusTCPMaster mb = new ModbusTCPMaster();
            WaitFor(() => c.data[128] == 505);
            f.Invoke((Action)Ui.Ctl<Button>(f, "cmdStart").PerformClick);
            Assert.Equal(0x10, mb.ReadRegisters(1, 825, 1, "127.0.0.1", port).data[0]);  // loop 1, relay tune

            mb.WriteRegisters(2, 826, new List<short> { 0x11 }, "127.0.0.1", port);      // tuning...
            WaitFor(() => (bool)f.Invoke((Func<bool>)(() => Ui.Ctl<Label>(f, "lblStatus").Text.StartsWith("Tuning"))));
            mb.WriteRegisters(3, 826, new List<short> { 0 }, "127.0.0.1", port);         // ...done
            Button accept = Ui.Ctl<Button>(f, "cmdAcceptCD");
            WaitFor(() => (bool)f.Invoke((Func<bool>)(() => accept.Enabled)));
            Assert.Equal("12.5", (string)f.Invoke((Func<string>)(() => Ui.Ctl<ListView>(f, "lvParameters").Items[0].SubItems[1].Text)));

            f.Invoke((Action)accept.PerformClick);
            Assert.Equal(new ushort[] { 125, 250, 30 }, mb.ReadRegisters(4, 46, 3, "127.0.0.1", port).data);
        }

        static void WaitFor(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.ElapsedMilliseconds < 10000, "timed out");
                Thread.Sleep(100);
            }
        }
    }
}
