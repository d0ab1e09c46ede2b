/*
 * Shows the leak-up test records stored for one gauge in a read-only grid, newest first. The Load
 * handler calls ConfirmRequest for the gauge's block, decodes five records from
 * Global.I.ActiveDevice.data into LeakUpEntry objects and sorts them by date. Each record is then
 * handed to AddRow, which writes nine cells in the column order the designer file sets.
 */
namespace Configurator.Special_Tools
{
    using Configurator;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class frmVacuumLeakupTests : Form
    {
        private int GaugeNumber = 1;
        /// <summary>
        /// Load replaces this with the per-gauge value; 0xc1c is where gauge 1 starts.
        /// </summary>
        private int offset = 0xc1c;

        public frmVacuumLeakupTests(int Gauge)
        {
            this.GaugeNumber = Gauge;
            this.InitializeComponent();
        }

        /// <summary>
        /// Cell indexes 0–8 must match the designer's column order, and each cast relies on every
        /// column being a text box column.
        /// </summary>
        private void AddRow(LeakUpEntry lue)
        {
            this.dgData.Rows.Add(1);
            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[0];
            cell.Value = lue.DT.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[1];
            cell.Value = lue.Gauge.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[2];
            cell.Value = lue.Result;
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[3];
            cell.Value = lue.Tests.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[4];
            cell.Value = lue.Rate.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[5];
            cell.Value = lue.MaxRate.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[6];
            cell.Value = lue.TestTime.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[7];
            cell.Value = lue.StartingMicrons.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[8];
            cell.Value = lue.Event.ToString();
            cell.ReadOnly = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void frmVacuumLeakupTests_Load(object sender, EventArgs e)
        {
            base.Text = "Leak up Test Data - Gauge " + this.GaugeNumber.ToString();
            bool flag = false;
            int num = 0;
            // Each gauge's block starts 100 words after the previous one: gauge 1 starts at 0xc1c
            // (3100) and gauge 3 at 3300.
            this.offset = 0xc1c + ((this.GaugeNumber - 1) * 100);
            // ConfirmRequest is called at most three times, stopping at the first true result.
            while (!(flag || (num++ >= 3)))
            {
                flag = Global.I.DC.ConfirmRequest(this.offset, 100);
            }
            if (!flag)
            {
                base.Close();
            }
            this.dgData.Columns[0].Width = (int) (((double) this.dgData.Width) * 0.15);
            // Column 0 gets 15% of the grid width, and columns 1–8 share the remainder less 24
            // equally; at the designer width of 847 that is 127 for column 0 and 87 for each of
            // the others.
            int num3 = ((this.dgData.Width - this.dgData.Columns[0].Width) - 0x18) / 8;
            for (int i = 1; i < 9; i++)
            {
                this.dgData.Columns[i].Width = num3;
            }
            DateTime time = new DateTime();
            List<LeakUpEntry> list = new List<LeakUpEntry>();
            // Record j starts at offset + 40 + 10·j, so the records sit ten words apart, and words
            // 0–7 of each are read.
            for (int j = 0; j < 5; j++)
            {
                try
                {
                    // Word 0 packs the date: bits 9–15 are years after 2000, bits 5–8 the month
                    // and bits 0–4 the day. Word 1 counts minutes into the day, so 615 gives
                    // 10:15. Fields that make an invalid date throw, and the empty catch drops
                    // that record.
                    time = new DateTime((((Global.I.ActiveDevice.data[this.offset + 40 + (j * 10)] & 0xfe00) >> 9) + 0x7d0) & 0xffff, ((Global.I.ActiveDevice.data[this.offset + 40 + (j * 10)] & 480) >> 5) & 0xff, Global.I.ActiveDevice.data[this.offset + 40 + (j * 10)] & 0x1f, Global.I.ActiveDevice.data[(this.offset + 40) + ((j * 10) + 1)] / 60, Global.I.ActiveDevice.data[(this.offset + 40) + ((j * 10) + 1)] % 60, 0);
                    // In word 2, the high byte is the result code and the low byte the test count.
                    // Words 3 and 4 are the rate and maximum rate, word 5 is the total test time
                    // in minutes, and word 6 is the starting value. Word 7 holds the event in its
                    // high byte and the zero-based gauge in its low byte, which is shown one
                    // higher.
                    list.Add(new LeakUpEntry(time, (short) ((Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 7)] & 0xff) + 1), (short) (Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 2)] / 0x100), Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 3)], Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 4)], (short) (Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 2)] & 0xff), new TimeSpan(Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 5)] / 60, Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 5)] % 60, 0), Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 6)], (short) (Global.I.ActiveDevice.data[this.offset + 40 + ((j * 10) + 7)] / 0x100)));
                }
                catch
                {
                }
            }
            this.dgData.Rows.Clear();
            DateTime dT = System.DateTime.MinValue;
            // This is a selection sort: each pass finds the latest remaining date, adds that row
            // and removes the entry, so rows come out newest first. On equal dates the earlier
            // record wins, because the comparison is strict.
            for (int k = -1; list.Count > 0; k = -1)
            {
                dT = System.DateTime.MinValue;
                k = -1;
                for (int m = 0; m < list.Count; m++)
                {
                    if (list[m].DT.CompareTo(dT) > 0)
                    {
                        dT = list[m].DT;
                        k = m;
                    }
                }
                if (k > -1)
                {
                    this.AddRow(list[k]);
                    list.RemoveAt(k);
                }
            }
        }

        private class LeakUpEntry
        {
            public DateTime DT = System.DateTime.Now;
            public short Event = 1;
            public short Gauge = 1;
            public double MaxRate = 5.0;
            public double Rate = 100.0;
            public string Result = "Fail";
            public short StartingMicrons = 10;
            public TimeSpan TestTime = new TimeSpan(1, 0, 0);
            public short Tests = 1;

            public LeakUpEntry(DateTime TestTime, short TestGauge, short TestResult, short TestRate, short TestMaxRate, short TestCount, TimeSpan TotalTestTime, short TestStartMicrons, short TestEvent)
            {
                this.DT = TestTime;
                this.Gauge = TestGauge;
                // Only result code 0x10 shows as Fail; any other code reads as Pass.
                if (TestResult == 0x10)
                {
                    this.Result = "Fail";
                }
                else
                {
                    this.Result = "Pass";
                }
                this.Rate = TestRate;
                this.MaxRate = TestMaxRate;
                this.TestTime = TotalTestTime;
                this.StartingMicrons = TestStartMicrons;
                this.Tests = TestCount;
                this.Event = TestEvent;
            }
        }
    }
}
