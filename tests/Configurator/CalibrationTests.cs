using System;
using System.Linq;
using System.Windows.Forms;
using Configurator;
using Configurator.Calibration_Forms;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The calibration job as the 9200's "BrasaTec Configuration and Calibration" page opens it,
    // against the stand-in (run under Xvfb).
    public class CalibrationTests
    {
        // User calibration, input 1 zero at its configured range 2: the page shows the input's
        // reading (704/705, a float of uV), the entered value (mV x 1000, as a float in two words)
        // goes to 892/893 and the zero command 1 + range to 243; leaving the dialog sends the exit
        // command 96. Register 240 = 85 answers the enter command.
        [Fact]
        public void UserCalibrationWritesValueAndCommand()
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(9200) { common_name = "Cal 9200", ip = "127.0.0.1", ethernetPort = port };
            ushort[] step = null;
            string reading = null;
            using (ChildProcess.Instrument("--model 9200 --tcp " + port + " 240=85 236=2 705=16320"))
            {
                using (new ActiveController(c))
                {
                    var wait = System.Diagnostics.Stopwatch.StartNew();
                    EventHandler answer = null;
                    answer = (s, e) =>
                    {
                        Form f = Ui.ModalForm();
                        if (f == null) return;
                        if (!(f is frmBrasaTecAIBCalibration)) { Application.Idle -= answer; f.Close(); return; }
                        if (reading == null) { Ui.Ctl<Button>(f, "CalNextButton").PerformClick(); wait.Restart(); }
                        reading = Ui.Ctl<Label>(f, "ConditionsLabel").Text;
                        if (!reading.EndsWith("0.00150mV") && wait.ElapsedMilliseconds < 10000) return;
                        Application.Idle -= answer;
                        Ui.Ctl<NumericUpDown>(f, "CalDataNumeric1").Value = 1.5m;
                        Ui.Ctl<Button>(f, "CalButton1").PerformClick();
                        step = new ModbusTCPMaster().ReadRegisters(1, 892, 2, "127.0.0.1", port).data
                            .Concat(new ModbusTCPMaster().ReadRegisters(1, 243, 1, "127.0.0.1", port).data).ToArray();
                        Ui.Ctl<Button>(f, "CalDoneButton").PerformClick();
                    };
                    c.data[236] = 2;
                    Ui.EditMenuItem("29", "0", 0, answer);
                }

                short[] half = new short[2];
                Buffer.BlockCopy(new[] { 1500f }, 0, half, 0, 4);
                Assert.Equal("Current input value: 0.00150mV", reading);
                Assert.Equal(new ushort[] { (ushort)half[0], (ushort)half[1], 1 + 2 }, step);
                Assert.Equal(96, new ModbusTCPMaster().ReadRegisters(1, 243, 1, "127.0.0.1", port).data[0]);
            }
        }

        // The 9100's full calibration, input 1 range 0 (page 2): the span goes with command 33, 32
        // above the page's zero command 1, as in user calibration.
        [Fact]
        public void FullCalibrationSpanSendsThePagesSpanCommand()
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(9100) { common_name = "Cal 9100", ip = "127.0.0.1", ethernetPort = port };
            int command = -1;
            using (ChildProcess.Instrument("--model 9100 --tcp " + port + " 240=85"))
            using (new ActiveController(c))
            {
                Global.I.DC.Pollmap.Clear();
                Global.I.Connect();
                Ui.Answering(f =>
                {
                    Ui.Ctl<Button>(f, "CalNextButton").PerformClick();
                    Ui.Ctl<NumericUpDown>(f, "CalDataNumeric2").Value = 1.5m;
                    Ui.Ctl<Button>(f, "CalButton2").PerformClick();
                    command = new ModbusTCPMaster().ReadRegisters(1, 243, 1, "127.0.0.1", port).data[0];
                    f.Close();
                }, () => Global.I.EditMenuItem("13", "0", 1, LoginLevel.uberuser));
            }
            Assert.Equal(33, command);
        }
    }
}
