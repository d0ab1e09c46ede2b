using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrasaTec.Instrument;
using Configurator;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // A row clicked on a model's page opens its editor on the register the row shows, asked
    // through Interface as the main form asks (run under Xvfb; the editor is cancelled), and
    // 9215 editors that write to the stand-in.
    public class ModelPagesTests
    {
        [Theory]
        [InlineData(9100, "10", "1", 1)]   // analog output 2, offset
        [InlineData(9215, "7", "1", 0)]    // PID loop 2, prop band
        [InlineData(9215, "30", "0", 3)]   // AI module 1, input 0 correction
        [InlineData(9215, "12", "0", 5)]   // zone assignment 1, temp offset
        [InlineData(9215, "35", "1", 2)]   // MGA furnace, auto cal
        [InlineData(9215, "35", "0", 15)]  // MGA endo, gas 1 units
        [InlineData(9200, "30", "-1", 40)] // aux input 40 offset
        [InlineData(9220, "27", "-1", 41)] // first aux input correction
        public void EditorOpensOnTheRegisterOfItsRow(short model, string menu, string sub, int row)
        {
            Controller c = new Controller(model) { common_name = "Pages " + model, ip = "127.0.0.1" };
            int opened = -1;
            EventHandler answer = (s, e) =>
            {
                Form f = Ui.ModalForm();
                if (f == null) return;
                FieldInfo reg = f.GetType().GetField(f is frmEditNumber ? "_idx" : "_o", BindingFlags.NonPublic | BindingFlags.Instance);
                opened = reg == null ? -2 : (int)reg.GetValue(f);
                f.Close();
            };
            using (new ActiveController(c))
            {
                Application.Idle += answer;
                try
                {
                    int shown = Global.I.GetMenuDetails(menu, sub == "-1" ? "0" : sub)[row].mb[0];
                    Global.I.EditMenuItem(menu, sub, row, LoginLevel.uberuser);
                    Assert.Equal(shown, opened);
                }
                finally
                {
                    Application.Idle -= answer;
                }
            }
        }

        // MGA endo, "Active CH" names the channels the selector ticks: CH 1, 3 and 6 are bits 8, 10 and 13.
        [Fact]
        public void ActiveChannelsNameTheTickedChannels()
        {
            Controller c = new Controller(9215) { common_name = "Active CH", ip = "127.0.0.1" };
            c.data[BrasaTec9215.AUTO_cal_seq] = 0x2501;
            using (new ActiveController(c))
                Assert.Equal("1, 3, 6", Global.I.GetMenuDetails("35", "0")[5].value);
        }

        // MGA endo, "Active CH": ticking CH 1 (bit 8) writes 2502 to the stand-in, its other bits
        // kept, and returns the pair for the program's copy.
        [Fact]
        public void ChannelSelectorWritesTheInstrument()
        {
            List<DataPair> written = null;
            short[] read = OnStandIn(9215, BrasaTec9215.AUTO_cal_seq, new short[] { 2561 }, () =>
                written = EditAndOK("35", "0", 5, f => Ui.Ctl<CheckedListBox>(f, "clbItems").SetItemChecked(0, true)));
            Assert.Equal(2561 | 0x100, read[0]);
            Assert.Equal("2502", written.Single().name);
            Assert.Equal((2561 | 0x100).ToString(), written[0].value);
        }

        // Flow set point configuration: a preset at -2 opens as "set to current flow", one at -1
        // as "disabled"; choosing the other writes -1 / -2 to the stand-in.
        [Fact]
        public void FlowPresetChoosesDisabledOrCurrentFlow()
        {
            bool[] shown = new bool[2];
            short[] read = OnStandIn(9215, BrasaTec9215.Valve1_PSET0, new short[] { -2, -1 }, () =>
            {
                EditAndOK("36", "0", 1, f => { shown[0] = Ui.Ctl<RadioButton>(f, "rbCurrentFlow").Checked; Ui.Ctl<RadioButton>(f, "rbDisabled").Checked = true; });
                EditAndOK("36", "0", 2, f => { shown[1] = Ui.Ctl<RadioButton>(f, "rbDisabled").Checked; Ui.Ctl<RadioButton>(f, "rbCurrentFlow").Checked = true; });
            });
            Assert.Equal(new[] { true, true }, shown);
            Assert.Equal(new short[] { -1, -2 }, read);
        }

        // 9210 relay setup: relay 1 set to N/A (999) opens on N/A, so OK writes 999 again.
        [Fact]
        public void RelaySetToNotApplicableStaysSo()
        {
            short[] read = OnStandIn(9210, BrasaTec9210.Relay1_assign, new short[] { 999 }, () =>
            {
                Global.I.ActiveDevice.data[BrasaTec9210.product_ID] = 9210;
                Ui.Answering(f => Ui.Ctl<Button>(f, "OKButton").PerformClick(), () => Global.I.EditMenuItem("14", "0", 0, LoginLevel.administrator));
            });
            Assert.Equal(999, read[0]);
        }

        // 9120 of PVT type 4 (no input 3 row), loop 2: "Positive Output Accumulator" answered Yes
        // clears that loop's three accumulator words on the stand-in.
        [Fact]
        public void PositiveAccumulatorOfLoop2Resets()
        {
            short[] read = OnStandIn(9120, BrasaTec9120.PO_acc1P + 3, new short[] { 5, 6, 7 }, () =>
            {
                Global.I.ActiveDevice.data[0] = 124;
                Global.I.ActiveDevice.data[BrasaTec9120.AIB_instA] = 4;
                Ui.Answering(f =>
                {
                    Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Contains("Yes"));
                    if (yes != null) yes.PerformClick(); else f.Close();
                }, () => Global.I.EditMenuItem("5", "1", 18, LoginLevel.administrator));
            });
            Assert.Equal(new short[] { 0, 0, 0 }, read);
        }

        // 9100: channel 2 of an eight-channel module reads with its own module's status, an alarm
        // on PV2 or IN2 shows its setpoint at that source's decimal places, and the aux input,
        // analog output and furnace setup pages poll the blocks of the registers they show.
        [Fact]
        public void Pages9100ShowTheirOwnRegisters()
        {
            Controller c = new Controller(9100) { common_name = "Pages 9100", ip = "127.0.0.1" };
            c.data[BrasaTec9100.AIB_COM_STAT1] = 9;
            c.data[BrasaTec9100.Alarm_setpt] = 1234;
            c.data[BrasaTec9100.Sec_PV_DP] = 1;
            c.data[BrasaTec9100.IN2_DP] = 2;
            c.data[BrasaTec9100.Process_var] = 3;
            c.data[BrasaTec9100.IN2_value] = 3;
            using (new ActiveController(c))
            {
                Assert.Equal("TC 2", Global.I.GetMenuDetails("3", "0")[2].name);
                c.data[BrasaTec9100.Alarm_type] = 1 * 8;
                Assert.Equal("123.4", Global.I.GetMenuDetails("11", "0")[0].value);
                c.data[BrasaTec9100.Alarm_type] = 4 * 8;
                Assert.Equal("12.34", Global.I.GetMenuDetails("11", "0")[0].value);
                Assert.Contains(BrasaTec9100.AIB_TC1, Polled("3"));
                Assert.Contains(200, Polled("10"));
                Assert.Contains(BrasaTec9100.product_ID, Polled("6"));
            }
        }

        // 9005 of four vacuum inputs: the relay setpoint page lists input 4's, programmer 1's
        // display shows a relay setpoint of -2000 (1000 x log10 torr) as 10 microns, channel 2 of
        // an eight-channel module reads with its own module's status, and the aux input and
        // passcode pages poll the blocks they show.
        [Fact]
        public void Pages9005ShowTheirOwnRegisters()
        {
            Controller c = new Controller(9005) { common_name = "Relays 9005", ip = "127.0.0.1" };
            c.data[BrasaTec9005.RLY_SPA_IN4_ON] = -3000;
            c.data[BrasaTec9005.programmer_offset + BrasaTec9005.Inst_SU] = (short)global::BrasaTec.Recipe.SPP2Type.TORR;
            c.data[BrasaTec9005.VAC_enable] = 1;
            c.data[BrasaTec9005.RLY_SPA_IN1_ON] = -2000;
            using (new ActiveController(c))
            {
                Assert.Equal(1e-3.ToString("e"), Global.I.GetMenuDetails("26", "0")[18].value);
                Global.I.GetMenuDetails("0", "0");
                Assert.Equal("A:On:10µm", Global.I.DisplayDataEx().data_ex[1].name);
                c.data[BrasaTec9005.AIB_COM_STAT1] = 9;
                Assert.Equal("TC 2", Global.I.GetMenuDetails("5", "0")[1].name);
                Assert.Contains(BrasaTec9005.BrasaTec_ai, Polled("5"));
                Assert.Contains(400, Polled("16"));
            }
        }

        // The block offsets the active controller's page polls, the page's map rebuilt.
        private static IEnumerable<int> Polled(string menu)
        {
            Global.I.PollmapInitialized = false;
            Global.I.GetMenuDetails(menu, "0");
            return Global.I.DC.Pollmap.Select(m => m.Offset);
        }

        // 9005 with programmer 2 shown and its quench alarm (115) up: acknowledging it clears that
        // programmer's alarm and sets its quench hold (offset 98).
        [Fact]
        public void AlarmOfTheShownProgrammerIsCleared()
        {
            short[] seeds = new short[71];
            seeds[0] = 115;
            short[] read = OnStandIn(9005, BrasaTec9005.programmer_offset + 500 + 28, seeds, () =>
            {
                Global.I.GetMenuDetails("1", "0");
                Global.I.ClearProgrammerAlarm();
            });
            Assert.Equal(new short[] { 0, 1 }, new[] { read[0], read[70] });
        }

        // A combined list edit puts each list's substitute into its own bit field of the word, a
        // number edit of bit 0 changes only that bit, and one of bits 4-7 opens at their value.
        [Fact]
        public void BitFieldEditsKeepTheOtherBits()
        {
            List<string> items = new List<string> { "a", "b", "c" };
            decimal opened = -1;
            short[] read = OnStandIn(9200, 3000, new short[] { 0x7070, 0x00F0 }, () =>
            {
                short[] data = Global.I.ActiveDevice.data;
                frmEditList list = new frmEditList(ref data, 3000, 0, 4, items, new List<short> { 5, 6, 7 }, 3000, 8, 4, items, new List<short> { 9, 10, 11 });
                list.CombineData();
                Ui.Answering(f => { Ui.Ctl<ComboBox>(f, "cbSelect").SelectedIndex = 1; Ui.Ctl<ComboBox>(f, "cbSubSelect").SelectedIndex = 2; Ui.Ctl<Button>(f, "OKButton").PerformClick(); }, () => list.ShowDialog());
                frmEditNumber bit = new frmEditNumber("Bit 0", 3001, 0, 1, 0, 0);
                Ui.Answering(f => { Ui.Ctl<NumericUpDown>(f, "Value").Value = 1; Ui.Ctl<Button>(f, "OKButton").PerformClick(); }, () => bit.ShowDialog());
                frmEditNumber field = new frmEditNumber("Bits 4-7", 3001, 0, 15, 0, 4, 7);
                Ui.Answering(f => { opened = Ui.Ctl<NumericUpDown>(f, "Value").Value; f.Close(); }, () => field.ShowDialog());
            });
            Assert.Equal(new short[] { 0x7B76, 0x00F1 }, read);
            Assert.Equal(15, opened);
        }

        // Runs edit connected to the stand-in as the model, its registers from first on (and the
        // program's copy) seeded with seeds; returns those registers read back from the stand-in.
        private static short[] OnStandIn(short model, int first, short[] seeds, Action edit)
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(model) { common_name = "Edit " + model, ip = "127.0.0.1", ethernetPort = port };
            using (ChildProcess.Instrument("--model " + model + " --tcp " + port + string.Concat(seeds.Select((v, i) => " " + (first + i) + "=" + v))))
            using (new ActiveController(c))
            {
                Array.Copy(seeds, 0, c.data, first, seeds.Length);
                Global.I.DC.Pollmap.Clear();
                Global.I.Connect();
                edit();
                return new ModbusTCPMaster().ReadRegisters(1, first, seeds.Length, "127.0.0.1", port).data.Select(x => (short)x).ToArray();
            }
        }

        // Opens a row's editor through Interface, lets choose set the dialog, then clicks its OK.
        private static List<DataPair> EditAndOK(string menu, string sub, int row, Action<Form> choose)
        {
            return Ui.Answering(f =>
            {
                choose(f);
                Ui.Ctl<Button>(f, "cmdOK").PerformClick();
            }, () => Global.I.EditMenuItem(menu, sub, row, LoginLevel.administrator));
        }
    }
}
