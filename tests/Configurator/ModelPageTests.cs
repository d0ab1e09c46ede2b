using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.Instrument;
using Configurator;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The 9200's PID page, an edit on it and loop 1's output editor, asked through Interface as the
    // main form asks (run under Xvfb).
    public class ModelPageTests : IDisposable
    {
        private readonly Controller _c = new Controller(9200) { common_name = "Page 9200", ip = "127.0.0.1" };
        private readonly ActiveController _active;

        public ModelPageTests()
        {
            _active = new ActiveController(_c);
        }

        public void Dispose()
        {
            Global.I.Poll();
            _active.Dispose();
        }

        [Fact]
        public void PidPageOfLoop2ShowsFormattedRegisters()
        {
            _c.data[0] = 200;                                    // a revision that shows the prop band with a decimal
            _c.data[BrasaTec9200.Prop_band + 5] = 125;
            _c.data[BrasaTec9200.Reset + 5] = 250;
            _c.data[BrasaTec9200.Control_mode + 4] = 0x0600 | 0x0100 | 2;

            List<DataPair> rows = Global.I.GetMenuDetails("6", "1");

            Assert.Equal("12.5", rows[0].value);
            Assert.Equal(BrasaTec9200.Prop_band + 5, rows[0].mb[0]);
            Assert.Equal("2.50", rows[1].value);
            Assert.Equal("Mode", rows[3].name);
            Assert.Equal("Dual Direct", rows[3].value);
            Assert.Equal("60%", rows[6].value);
            Assert.Equal("0 set point stops control", rows[9].name);
            Assert.Equal("yes", rows[9].value);
            Assert.Equal("no", rows[10].value);
        }

        // Loop 1's output clicked in manual with 50 = 1024 (25 %): the editor opens at 25.
        [Fact]
        public void EditOutputOpensAtTheOutput()
        {
            _c.data[BrasaTec9200.Control_out] = 1024;
            _c.data[BrasaTec9200.auto_man] = 0;
            decimal shown = -1;
            Ui.Answering(f =>
            {
                shown = Ui.Ctl<NumericUpDown>(f, "Value").Value;
                f.Close();
            }, () => { Global.I.EditOutput(1); return true; });
            Assert.Equal(25, shown);
        }

        // The yes/no dialog is answered "yes"; the bit goes into the word the register already holds.
        // The stand-in only answers the dialog's write, so that it does not wait out its timeout.
        [Fact]
        public void YesNoEditReturnsTheWordToWrite()
        {
            int port = ChildProcess.FreePort();
            using (ChildProcess.Instrument("--model 9200 --tcp " + port))
            {
                _c.ethernetPort = port;
                _c.data[BrasaTec9200.Control_mode + 4] = 3;
                Global.I.DC.Pollmap.Clear();
                Global.I.StopPolling();
                Global.I.Connect();
                List<DataPair> written = Ui.Answering(f =>
                {
                    if (!(f is frmEditList)) { f.Close(); return; }
                    Ui.Ctl<ComboBox>(f, "cbSelect").SelectedIndex = 1;
                    Ui.Ctl<Button>(f, "OKButton").PerformClick();
                }, () => Global.I.EditMenuItem("6", "1", 9, LoginLevel.administrator));

                Assert.Single(written);
                Assert.Equal((BrasaTec9200.Control_mode + 4).ToString(), written[0].name);
                Assert.Equal((0x0100 | 3).ToString(), written[0].value);
            }
        }

        // "Generic Mapping Setups" > IP Address Table: IP 3's first octet is typed into its number
        // cell's editor and the edit ended; the dialog writes the row to its five registers (24410..24414).
        // A port above 32767 keeps its 16 bits.
        [Fact]
        public void IpAddressTableWritesTheEditedCell()
        {
            Assert.Equal(new ushort[] { 10, 0, 0, 0, 0 }, EditGenericCell(1, "dgvIP", 2, 1, "10", BrasaTec9200.gen_IP_info + 10));
            Assert.Equal(new ushort[] { 0, 0, 0, 0, 50000 }, EditGenericCell(1, "dgvIP", 0, 5, "50000", BrasaTec9200.gen_IP_info));
        }

        // Block Write 1 holds Count 5 and Target 200 (24503, 24504); only its Instrument is edited.
        [Fact]
        public void BlockWriteKeepsCountAndTarget()
        {
            Assert.Equal(new ushort[] { 3, 0, 0, 5, 200 }, EditGenericCell(2, "dgvWrites", 0, 1, "3", BrasaTec9200.gen_blk_wr, 0, 0, 0, 5, 200));
        }

        // Types text into a number cell of a row of a "Generic Mapping Setups" grid, after any preset
        // of the registers from reg, and returns the five registers from reg as the stand-in holds them.
        private ushort[] EditGenericCell(int item, string grid, int row, int cell, string text, int reg, params short[] preset)
        {
            int port = ChildProcess.FreePort();
            using (ChildProcess.Instrument("--model 9200 --tcp " + port))
            {
                _c.ethernetPort = port;
                if (preset.Length > 0)
                    new ModbusTCPMaster().WriteRegisters(1, reg, new List<short>(preset), "127.0.0.1", port);
                Global.I.DC.Pollmap.Clear();
                Global.I.Connect();
                Ui.Answering(f =>
                {
                    DataGridView dgv = Ui.Ctl<DataGridView>(f, grid);
                    dgv.CurrentCell = dgv.Rows[row].Cells[cell];
                    dgv.BeginEdit(true);
                    dgv.EditingControl.Text = text;
                    dgv.EndEdit();
                    f.Close();
                }, () => Global.I.EditMenuItem("35", "0", item, LoginLevel.administrator));

                return new ModbusTCPMaster().ReadRegisters(1, reg, 5, "127.0.0.1", port).data;
            }
        }
    }
}
