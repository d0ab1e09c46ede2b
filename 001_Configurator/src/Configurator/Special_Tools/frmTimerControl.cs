using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Configurator.Controllers;

namespace Configurator.Special_Tools
{
    /// <summary>
    /// Starts, holds or resumes, and resets or acknowledges the controller timer through its
    /// command registers (Timer_Start, Timer_Hold, Timer_Reset_ACK).
    /// </summary>
    public partial class frmTimerControl : Form
    {
        public frmTimerControl()
        {
            InitializeComponent();
            ShowStatus();
        }

        private void ShowStatus()
        {
            short[] d = Global.I.ActiveDevice.data;
            string status = BrasaTecTimer.TimerStatus(d[BrasaTecTimer.Timer_con], d[BrasaTecTimer.Dig_IN_usage], d[BrasaTecTimer.INT_EVT_IN], d[BrasaTecTimer.Timer_Hold]);
            lblStatus.Text = status.Length > 0 ? status : "Timer not enabled";
            // Bit 0 of Timer_Hold is the manual hold, so the same button holds and resumes.
            cmdHold.Text = (d[BrasaTecTimer.Timer_Hold] & 0x01) == 0x01 ? "Resume" : "Hold";
        }

        private void Command(int register, short value)
        {
            List<short> write = new List<short>();
            write.Add(value);
            Global.I.DC.ConfirmRequest(register, write);
            Global.I.DC.ConfirmRequest(register, 1);
            ShowStatus();
        }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            Command(BrasaTecTimer.Timer_Start, 1);
        }

        private void cmdHold_Click(object sender, EventArgs e)
        {
            Command(BrasaTecTimer.Timer_Hold, (short)((Global.I.ActiveDevice.data[BrasaTecTimer.Timer_Hold] & 0x01) ^ 0x01));
        }

        private void cmdReset_Click(object sender, EventArgs e)
        {
            Command(BrasaTecTimer.Timer_Reset_ACK, 1);
        }
    }
}
