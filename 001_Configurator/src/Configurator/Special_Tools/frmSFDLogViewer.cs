/*
 * Reads a block of device words at an offset that is -1 for unsupported devices, decodes up to 16
 * timestamped reset records from it and lists them in a read-only grid. All the work happens in
 * the Load handler, which shows a message and closes the form on any failure. SFDEntry turns each
 * record's type word into the text of the second column.
 */
namespace Configurator.Special_Tools
{
    using Configurator;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class frmSFDLogViewer : Form
    {
        private int offset = Global.I.SetFactoryDefaultOffset();

        public frmSFDLogViewer()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void frmSFDLogViewer_Load(object sender, EventArgs e)
        {
            bool flag;
            int num;
            if (this.offset != -1)
            {
                flag = false;
                num = 0;
                // The post-increment lets ConfirmRequest be called at most three times, stopping
                // at the first true result.
                while (!flag && (num++ < 3))
                {
                    flag = Global.I.DC.ConfirmRequest(this.offset, 100);
                }
                if (!flag)
                {
                    MessageBox.Show("Unable to report due to communications issue.");
                    base.Close();
                    return;
                }
            }
            else
            {
                MessageBox.Show("Feature not supported for this device.");
                base.Close();
                return;
            }
            // A header word of -32768 is taken to mean the device holds no log.
            if (Global.I.ActiveDevice.data[this.offset] == -32768)
            {
                MessageBox.Show("Log not availbale for this instrument.");
                base.Close();
                return;
            }
            this.dgData.Columns[0].Width = (int) (((double) this.dgData.Width) * 0.33);
            // Column 0 gets 33% of the grid width and column 1 the rest less 25; at the designer
            // width of 597 that is 197 and 375.
            this.dgData.Columns[1].Width = (this.dgData.Width - this.dgData.Columns[0].Width) - 0x19;
            DateTime now = new DateTime();
            List<SFDEntry> list = new List<SFDEntry>();
            int num2 = Global.I.ActiveDevice.data[this.offset];
            // The header word's low four bits name the slot to start at, and 16 slots of three
            // words follow it; num2 wraps from 15 to 0, so a header of 5 reads slots 5–15 and then
            // 0–4.
            for (int i = 0; i < 0x10; i++)
            {
                num2 &= 15;
                try
                {
                    // In the first word, the high byte is years after 1900 and the low byte is the
                    // month. In the second word, bits 11–15 hold the day, bits 6–10 the hour and
                    // bits 0–5 the minute, so 0x5A8F gives day 11 at 10:15. The 0xffff mask stops
                    // a negative signed word from skewing the division. A slot that yields an
                    // invalid date throws, and the empty catch drops it.
                    now = new DateTime(0x76c + ((Global.I.ActiveDevice.data[this.offset + 1 + (3 * num2)] & 0xffff) / 0x100), Global.I.ActiveDevice.data[this.offset + 1 + (3 * num2)] & 0xff, (Global.I.ActiveDevice.data[this.offset + 2 + (3 * num2)] & 0xffff) / 0x800, ((Global.I.ActiveDevice.data[this.offset + 2 + (3 * num2)] & 0xffff) & 0x7c0) / 0x40, Global.I.ActiveDevice.data[this.offset + 2 + (3 * num2)] & 0x3f, 0);
                    list.Add(new SFDEntry(now, Global.I.ActiveDevice.data[this.offset + 3 + (3 * num2)]));
                }
                catch
                {
                }
                num2++;
            }
            this.dgData.Rows.Clear();
            for (int j = 0; j < list.Count; j++)
            {
                // Rows are added in reverse of the read order, so with a header of 5, slot 4 is
                // shown first and slot 5 last.
                this.AddRow(list[(list.Count - j) - 1]);
            }
        }

        private void AddRow(SFDEntry sfd)
        {
            this.dgData.Rows.Add(1);
            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[0];
            cell.Value = sfd.DT.ToString();
            cell.ReadOnly = true;
            cell = (DataGridViewTextBoxCell) this.dgData.Rows[this.dgData.Rows.Count - 1].Cells[1];
            cell.Value = sfd.ResetType;
            cell.ReadOnly = true;
        }

        private class SFDEntry
        {
            public DateTime DT = new DateTime();
            public string ResetType = "Factory Defaults";

            public SFDEntry(DateTime SFDTime, short SFDType)
            {
                this.DT = SFDTime;
                this.SetResetType(SFDType);
            }

            private void SetResetType(short value)
            {
                short num = value;
                switch (num)
                {
                    // Only these four type values get their own text; any other value shows "Set
                    // all factory defaults".
                    case 0x4d2:
                        this.ResetType = "Set factory defaults, exclude programs, retore from User Block";
                        break;

                    case 0x5ab3:
                        this.ResetType = "Load factory calibrations into memory";
                        break;

                    case 0x5ab4:
                        this.ResetType = "Load theoretical cal values and set as User, Active and Factory";
                        break;

                    case 0x5ac9:
                        this.ResetType = "Set factory defaults, exclude programs and IP";
                        break;

                    default:
                        this.ResetType = "Set all factory defaults";
                        break;
                }
            }
        }
    }
}
