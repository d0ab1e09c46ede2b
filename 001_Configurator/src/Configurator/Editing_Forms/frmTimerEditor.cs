/*
 * Loads the active device's timer registers into the dialog's controls and, on OK, writes the
 * edited values back through `Global.I.DC.ConfirmRequest`. Register 57 is a packed word: bits 0-1
 * hold the start mode, bits 2-3 the start control, bits 4-5 the run mode, bits 6-7 the end control
 * and bit 12 the acknowledge choice. The enable checkbox writes register 56 as soon as it is
 * clicked, so Cancel does not undo that change. The band labels are renamed to match the selected
 * start and run modes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    public partial class frmTimerEditor : Form
    {
        public frmTimerEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning a value outside a `NumericUpDown`'s Minimum..Maximum throws, so register
        /// contents must fit the ranges set in the designer (for example, minutes 0..59).
        /// </summary>
        private void frmTimerEditor_Load(object sender, EventArgs e)
        {
            if ((Global.I.ActiveDevice.data[56] & 0x80) == 0) // bit7 = timer enable
                chkTimerEnabled.CheckState = CheckState.Unchecked;
            else
                chkTimerEnabled.CheckState = CheckState.Checked;

            if ((Global.I.ActiveDevice.data[98] & 0x04) == 0) // bit2 = run/hold
                chkTimerRunHold.CheckState = CheckState.Unchecked;
            else
                chkTimerRunHold.CheckState = CheckState.Checked;

            if ((Global.I.ActiveDevice.data[98] & 0x08) == 0) // bit3 = reset/clear
                chkTimerResetAck.CheckState = CheckState.Unchecked;
            else
                chkTimerResetAck.CheckState = CheckState.Checked;

            // present-time = 2-regs
            nudHours.Value = Convert.ToDecimal(Global.I.ActiveDevice.data[139]);  // 139,140
            nudMinutes.Value = Convert.ToDecimal(Global.I.ActiveDevice.data[140]);

            nudAlternateSP.Value = Convert.ToDecimal(Global.I.ActiveDevice.data[62]);
            nudStartBand.Value = Convert.ToDecimal(Global.I.ActiveDevice.data[59]);
            nudRunBand.Value = Convert.ToDecimal(Global.I.ActiveDevice.data[60]);
            nudIdleOutput.Value = Convert.ToDecimal(Global.I.ActiveDevice.data[64]);

            // Out-of-range relay times fall back to 10, the control's minimum, instead of
            // throwing; for example, a stored 0 shows as 10.
            Int16 dummyOutputRelayOnTime = Global.I.ActiveDevice.data[58];
            if ((dummyOutputRelayOnTime >= 10) && (dummyOutputRelayOnTime <= 180))
                nudRelayOnTime.Value = Convert.ToDecimal(dummyOutputRelayOnTime);
            else
                nudRelayOnTime.Value = 10;

            // Only three start modes exist, so a field value of 3 shows as index 0, "Start on
            // enable".
            int TimerStartMode = Global.I.ActiveDevice.data[57] & 0x0003;
            switch (TimerStartMode)
            {
                case 1: cboStartMode.SelectedIndex = 1; break;
                case 2: cboStartMode.SelectedIndex = 2; break;
                default: cboStartMode.SelectedIndex = 0; break;
            }

            // The two bits index the four list items directly. For example, register 57 = 0x0009
            // gives start mode 1 and start control 2.
            cboStartControl.SelectedIndex = (Global.I.ActiveDevice.data[57] >> 2) & 0x03;  // start control  

            // As with the start mode, a field value of 3 falls back to run index 0.
            int TimerCompareMode = (Global.I.ActiveDevice.data[57] >> 4) & 0x0003;
            switch (TimerCompareMode)
            {
                case 1: cboRunMode.SelectedIndex = 1; break;
                case 2: cboRunMode.SelectedIndex = 2; break;
                default: cboRunMode.SelectedIndex = 0; break;
            }
                                                                      
            cboEnd.SelectedIndex = (Global.I.ActiveDevice.data[57] >> 6) & 0x03;           // controller end control   

            if ((Global.I.ActiveDevice.data[57] & 0x1000) == 0x0000)    // bit12 = clear timer: off, on
                cboAcknowledge.SelectedIndex = 0;
            else
                cboAcknowledge.SelectedIndex = 1; 
            
            // Sets the band labels to match the loaded selections.
            SelectStartText();
            SelectRunText();
        }

        /// <summary>
        /// Sends three writes: registers 139-140 (time), the block from 57 to 64 (modes and
        /// values), and register 98 (digital input flags).
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            List<Int16> lParameters = new List<Int16>();

            lParameters.Add(Convert.ToInt16(nudHours.Value));
            lParameters.Add(Convert.ToInt16(nudMinutes.Value));
            Global.I.DC.ConfirmRequest(139, lParameters);  
            lParameters.Clear();

            // The fields do not overlap, so adding them is the same as OR-ing them. For example,
            // acknowledge 1, end 3, run 2, start control 1 and start mode 2 give 0x1000 + 0xC0 +
            // 0x20 + 0x04 + 2 = 0x10E6.
            int TimerSettingModeMap = 0;

            if (cboAcknowledge.SelectedIndex == 1)          // clear timer, hold until reset
                TimerSettingModeMap = TimerSettingModeMap + 0x1000;

            TimerSettingModeMap = TimerSettingModeMap + (cboEnd.SelectedIndex << 6);    // 6,7 = controller end
            TimerSettingModeMap = TimerSettingModeMap + (cboRunMode.SelectedIndex << 4);   // 4,5 = timer run mode;    deviation hold, band hold
            TimerSettingModeMap = TimerSettingModeMap + (cboStartControl.SelectedIndex << 2); // 2,3  = controller start  
            TimerSettingModeMap = TimerSettingModeMap + cboStartMode.SelectedIndex;         // 0,1  = timer start mode; start on enable, deviation, band 

            // List order maps to consecutive registers 57 to 64, matching the registers read in
            // Load. Registers 61 and 63 get -32768 rather than a form value.
            lParameters.Add(Convert.ToInt16(TimerSettingModeMap));
            lParameters.Add(Convert.ToInt16(nudRelayOnTime.Value));
            lParameters.Add(Convert.ToInt16(nudStartBand.Value));
            lParameters.Add(Convert.ToInt16(nudRunBand.Value));
            lParameters.Add(Convert.ToInt16(-32768));    
            lParameters.Add(Convert.ToInt16(nudAlternateSP.Value));
            lParameters.Add(Convert.ToInt16(-32768));
            lParameters.Add(Convert.ToInt16(nudIdleOutput.Value));            
            Global.I.DC.ConfirmRequest(57, lParameters);  

            // timer active, output relay time, band around setpoint regs 57, 58, 59, 60,  61-63 , 64 svcpts 
            short ctrlSettingsA = Convert.ToInt16(Convert.ToInt32(Global.I.ActiveDevice.data[98]) & 0x0ff3); // bits 2,3 = run/hold, reset/clear   

            // The mask 0x0ff3 clears bits 2-3 (and bits 12-15) and keeps the other bits of
            // register 98. The checkboxes then add back 4 and 8, so 0x000C with both boxes
            // unchecked becomes 0x0000.
            if (chkTimerRunHold.CheckState == CheckState.Checked)
                ctrlSettingsA = (short)(ctrlSettingsA + 4);

            if (chkTimerResetAck.CheckState == CheckState.Checked)
                ctrlSettingsA = (short)(ctrlSettingsA + 8);

            Write(ctrlSettingsA, 98); 

            // Setting DialogResult closes the modal dialog; btnCancel_Click relies on the same
            // behaviour.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Replaces the whole of register 56 with 128 (bit 7 set) or 0.
        /// </summary>
        private void chkTimerEnabled_Click(object sender, EventArgs e)
        {
            if (chkTimerEnabled.CheckState == CheckState.Checked)
                Write(128, 56);
            else
                Write(0, 56);
        }

        /// <summary>
        /// Sends one value as a one-element list to a single register.
        /// </summary>
        private void Write(short Value, int Register)
        {
            List<Int16> lParameters = new List<Int16>();

            lParameters.Add(Value);
            Global.I.DC.ConfirmRequest(Register, lParameters);
        }

        private void cboStartMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectStartText();
        }

        /// <summary>
        /// Only index 1 (Deviation) renames the label; the other indexes show "Start Band".
        /// </summary>
        private void SelectStartText()
        {
            int StartMode = cboStartMode.SelectedIndex;
            if (StartMode == 1)
                lblStartBand.Text = "Start Deviation";
            else
                lblStartBand.Text = "Start Band";
        }
        
        /// <summary>
        /// As with the start label, only index 1 (deviation hold) shows "Run Deviation".
        /// </summary>
        private void SelectRunText()
        {
            int CompareMode = cboRunMode.SelectedIndex;
            if (CompareMode == 1)
                lblRunBand.Text = "Run Deviation";
            else
                lblRunBand.Text = "Run Band";
        }

        private void cboRunMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectRunText();
        }
    }
}
