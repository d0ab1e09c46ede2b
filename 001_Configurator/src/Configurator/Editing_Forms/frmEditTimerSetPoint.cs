using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Edits the timer setpoint, hours in the register at offset and minutes in the one after it
    /// (Timer_SP_H and Timer_SP_M). OK writes both.
    /// </summary>
    public partial class frmEditTimerSetPoint : Form
    {
        private int _offset;

        public frmEditTimerSetPoint(short hours, short minutes, int offset)
        {
            _offset = offset;
            InitializeComponent();
            nudHours.Value = Math.Max(nudHours.Minimum, Math.Min(nudHours.Maximum, hours));
            nudMinutes.Value = Math.Max(nudMinutes.Minimum, Math.Min(nudMinutes.Maximum, minutes));
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            List<short> write = new List<short>();
            write.Add((short)nudHours.Value);
            write.Add((short)nudMinutes.Value);
            Global.I.DC.ConfirmRequest(_offset, write);
            DialogResult = DialogResult.OK;
        }
    }
}
