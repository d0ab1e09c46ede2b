/*
 * Runs a PID autotune on one of the controller's loops from a dialog that watches a register image
 * held in _data. A timer polls that array. It shows the selected loop's PV and setpoint and
 * follows the tune_stage register: a nonzero value means the device is tuning, and a return to
 * zero after a Start marks the end of the tune. At that point the tuned gain sets are posted to
 * lvParameters. Start packs the loop index and option bits into one word written to tune_act, and
 * Abort writes another value to the same register. Each Accept button copies one result set into
 * the loop's active PB, reset and rate registers, and also into a setpoint-selected gain set when
 * the loop's control mode asks for it.
 */
namespace Configurator.Tuning
{
    using Configurator;
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;

    public partial class frmTuningAssistant : Form
    {
        /// <summary>
        /// The caller's register image. The form keeps this array and re-reads it on every tick and
        /// click, so it sees whatever the array holds at that moment. Every index property below
        /// points into it.
        /// </summary>
        private short[] _data;
        /// <summary>
        /// Device type that the register-index properties switch on. Both constructors overwrite
        /// this default.
        /// </summary>
        private int _device = 0x23f0;
        /// <summary>
        /// Starts true, so a tune that is already running when the dialog opens never has its
        /// results posted. Abort also sets it. Only cmdStart_Click clears it.
        /// </summary>
        private bool _cancelled = true;
        /// <summary>
        /// Set false by Start and true by the first tick that sees a nonzero tune_stage. Without
        /// it, a zero stage read before the device picked up the command would be taken as
        /// completion.
        /// </summary>
        private bool _startValid;
        /// <summary>
        /// True from Start until the tick that sees the stage back at zero after _startValid was
        /// set. That tick turns it into _results.
        /// </summary>
        private bool _tuning;
        private bool _results;
        /// <summary>
        /// Stops the results from being rewritten on every later tick. Start resets it.
        /// </summary>
        private bool _resultsPosted;
        /// <summary>
        /// Selected loop index, 0 to 2. It stays -1 until cboLoop gets a selection, and Start
        /// refuses anything outside 0..2.
        /// </summary>
        private int _tune_loop = -1;
        /// <summary>
        /// Last value from TuningSequence. Start resets it to -1 so the next tick records it
        /// afresh.
        /// </summary>
        private short _lastSequence = -1;	

        /// <summary>
        /// Stores the register array and device type before InitializeComponent builds the
        /// controls. No handler runs until Load.
        /// </summary>
        public frmTuningAssistant(Interface i, ref short[] data, int device)
        {
            this._data = data;
            this._device = device;
            this.InitializeComponent();
        }

        /// <summary>
        /// Same setup as the constructor above, without the Interface argument.
        /// </summary>
        public frmTuningAssistant(ref short[] data, int device)
        {
            this._data = data;
            this._device = device;
            this.InitializeComponent();
        }

        /// <summary>
        /// ClearResults must run before the timer starts. The tick writes into
        /// Items[0..2].SubItems[0..3], and those rows only exist once ClearResults has built them.
        /// </summary>
        private void frmTuningAssistant_Load(object sender, EventArgs e)
        {
            // This visibility also gates the lopsided bit in Start, which checks Visible as well
            // as Checked.
            this.chkLopsided.Visible = LopsidedTuneAvailable;
            this.ClearResults();
            this.cboLoop.Items.Clear();
            this.cboLoop.Items.Add("Loop 1");
            this.cboLoop.Items.Add("Loop 2");
            // Active device types 0x23aa and 0x23a0 get only two loops. Any other type gets a
            // third entry, matching the per-loop offsets 0, 5 and 10 used elsewhere.
            if ((Global.I.ActiveDevice.type != 0x23aa) && (Global.I.ActiveDevice.type != 0x23a0))
            {
                this.cboLoop.Items.Add("Loop 3");
            }
            // Setting the index raises SelectedIndexChanged, which sets _tune_loop to 0 before the
            // first tick or click.
            this.cboLoop.SelectedIndex = 0;
            // The Tick handler is attached here rather than in the designer code, so polling
            // begins only after the list rows exist. The interval comes from the designer setting.
            this.tmrTimer.Tick += new EventHandler(this.tmrTimer_Tick);
            this.tmrTimer.Enabled = true;
        }

        /// <summary>
        /// True only for the six listed active-device types, and only when data[0] of the active
        /// device exceeds that type's threshold. For example, type 0x23a0 needs data[0] of 0x7c or
        /// more. Any other type gives false. This reads Global.I.ActiveDevice, not _device.
        /// </summary>
        private bool LopsidedTuneAvailable
        {
            get
            {
                switch (Global.I.ActiveDevice.type)
                {
                    case 0x23a0:
                        return (Global.I.ActiveDevice.data[0] > 0x7b);

                    case 0x23aa:
                        return (Global.I.ActiveDevice.data[0] > 0x65);

                    case 0x23f5:
                        return (Global.I.ActiveDevice.data[0] > 0xed);

                    case 0x23fa:
                        return (Global.I.ActiveDevice.data[0] > 0xd7);

                    case 0x23ff:
                        return (Global.I.ActiveDevice.data[0] > 0xd0);

                    case 0x2404:
                        return (Global.I.ActiveDevice.data[0] > 0xdd);
                }
                return false;
            }
        }

        /// <summary>
        /// Polls the register image on each tick. It shows PV and SP for the selected loop, tracks
        /// tune_stage to drive the Start/Abort buttons and the status line, and posts results once
        /// a tune started here has finished.
        /// </summary>
        private void tmrTimer_Tick(object sender, EventArgs e)
        {
            // Loop registers come in blocks five apart: index 1 adds 5 and index 2 adds 10. Any
            // other index, including -1, reads loop 1's block at offset 0.
            switch (this.cboLoop.SelectedIndex)
            {
                case 1:
                    this.lblPVData.Text = "PV: " + this._data[this.Process_var + 5].ToString() + "  SP:" + this._data[this.Setpoint + 5].ToString();
                    break;

                case 2:
                    this.lblPVData.Text = "PV: " + this._data[this.Process_var + 10].ToString() + "  SP:" + this._data[this.Setpoint + 10].ToString();
                    break;

                default:
                    this.lblPVData.Text = "PV: " + this._data[this.Process_var].ToString() + "  SP:" + this._data[this.Setpoint].ToString();
                    break;
            }
            // The delta label text is refreshed only while Limited Relay is chosen, which is the
            // only time the label is visible.
            if (this.rbLimitedRelay.Checked)
            {
                this.lblTuningDelta.Text = "Tuning Delta: " + this._data[this.tune_delta].ToString();
            }
            // A zero stage after a nonzero stage has been seen since Start means the tune has
            // ended. If it was a tune this dialog started, results are flagged as ready.
            if ((this._data[this.tune_stage] == 0) && this._startValid)
            {
                this.cmdStart.Enabled = true;
                this.cmdAbort.Enabled = false;
                this.lblStatus.Text = "Idle";
                if (this._tuning)
                {
                    this._tuning = false;
                    this._results = true;
                }
            }
            else if (this._data[this.tune_stage] != 0)
            {
                this._startValid = true;
                this.cmdStart.Enabled = false;
                this.cmdAbort.Enabled = true;
                this.lblStatus.Text = "Tuning : Pointer " + this._data[this.tune_ptr].ToString();
            }
            else
            {
                this.lblStatus.Text = "Idle";
                return;
            }
            // Bits 8 to 11 of the stage register are read here and only stored.
            short num = this.TuningSequence();
            if (num != this._lastSequence)
            {
                this._lastSequence = num;
            }
            // Results are posted once per tune, and only after a tune started here finished
            // without Abort. The device values are raw integers scaled for display: PB is in
            // tenths and reset and rate are in hundredths, so raw 125 shows "12.5" and raw 250
            // shows "2.50". Rows are PB, reset and rate; columns are UD, CD, OD and PI, and PI has
            // no rate.
            if (((this._startValid && this._results) && !this._resultsPosted) && !this._cancelled)
            {
                this.lvParameters.Items[0].SubItems[0].Text = (((float)this._data[this.tune_PID_PB_UD]) / 10f).ToString("0.0");
                this.lvParameters.Items[1].SubItems[0].Text = (((float)this._data[this.tune_PID_Reset_UD]) / 100f).ToString("0.00");
                this.lvParameters.Items[2].SubItems[0].Text = (((float)this._data[this.tune_PID_Rate_UD]) / 100f).ToString("0.00");
                this.lvParameters.Items[0].SubItems[1].Text = (((float)this._data[this.tune_PID_PB_CD]) / 10f).ToString("0.0");
                this.lvParameters.Items[1].SubItems[1].Text = (((float)this._data[this.tune_PID_Reset_CD]) / 100f).ToString("0.00");
                this.lvParameters.Items[2].SubItems[1].Text = (((float)this._data[this.tune_PID_Rate_CD]) / 100f).ToString("0.00");
                this.lvParameters.Items[0].SubItems[2].Text = (((float)this._data[this.tune_PID_PB_OD]) / 10f).ToString("0.0");
                this.lvParameters.Items[1].SubItems[2].Text = (((float)this._data[this.tune_PID_Reset_OD]) / 100f).ToString("0.00");
                this.lvParameters.Items[2].SubItems[2].Text = (((float)this._data[this.tune_PID_Rate_OD]) / 100f).ToString("0.00");
                this.lvParameters.Items[0].SubItems[3].Text = (((float)this._data[this.tune_PI_PB]) / 10f).ToString("0.0");
                this.lvParameters.Items[1].SubItems[3].Text = (((float)this._data[this.tune_PI_Reset]) / 100f).ToString("0.00");
                this.lvParameters.Items[2].SubItems[3].Text = "";
                // The Accept buttons are enabled only here. Start and Abort disable them again.
                this._resultsPosted = true;
                this.cmdAcceptCD.Enabled = true;
                this.cmdAcceptOD.Enabled = true;
                this.cmdAcceptPI.Enabled = true;
                this.cmdAcceptUD.Enabled = true;
            }
        }       

        /// <summary>
        /// Rebuilds three empty rows with four cells each (the item text plus three subitems), the
        /// shape the tick's result writes need.
        /// </summary>
        private void ClearResults()
        {
            this.lvParameters.Items.Clear();
            for (int i = 0; i < 3; i++)
            {
                this.lvParameters.Items.Add("");
                this.lvParameters.Items[i].SubItems.Add("");
                this.lvParameters.Items[i].SubItems.Add("");
                this.lvParameters.Items[i].SubItems.Add("");
            }
        }

        /// <summary>
        /// Returns bits 4 to 6 of the stage register. For raw 0x0235, 0x35 &amp; 0x70 gives 0x30,
        /// and shifting right by 4 gives 3.
        /// </summary>
        private short TuningStage()
        {
            return Convert.ToInt16((int) ((this._data[this.tune_stage] & 0x70) >> 4));
        }

        /// <summary>
        /// Returns bits 8 to 11 of the stage register. For raw 0x0235, masking with 0xF00 gives
        /// 0x200, and shifting right by 8 gives 2.
        /// </summary>
        private short TuningSequence()
        {
            return Convert.ToInt16((int) ((this._data[this.tune_stage] & 0xf00) >> 8));
        }

        /// <summary>
        /// Start is ignored while tune_stage is nonzero.
        /// </summary>
        private void cmdStart_Click(object sender, EventArgs e)
        {
            if (this._data[this.tune_stage] == 0)
            {
                if ((this._tune_loop <= -1) || (this._tune_loop >= 3))
                {
                    return;
                }
                // Start offset of the selected loop's PV/SP block.
                int start = this._tune_loop * 5;
                decimal num2 = Convert.ToDecimal(this._data[this.Process_var + start]);
                decimal num3 = Convert.ToDecimal(this._data[this.Setpoint + start]);
                // The tolerance is 10% of the setpoint's magnitude. With SP 500, PV may be 450 to
                // 550, so PV 460 starts the tune and PV 440 is refused. A setpoint of 0 gives zero
                // tolerance, so PV must equal it exactly.
                decimal num4 = Math.Abs((decimal)(num3 * Convert.ToDecimal(0.1)));
                if (Math.Abs((decimal)(num2 - num3)) <= num4)
                {
                    // Builds the command word. The low bits carry the loop index; OR in 0x80 for
                    // conservative, 8 for lopsided, and 0x10 for Relay or 0x40 for any other type.
                    // Loop index 1 with conservative and Relay gives 0x91.
                    List<short> fields = new List<short> { (short)this._tune_loop };
                    if (this.chkConservative.Checked)
                    {
                        fields[0] = (short) (fields[0] | 0x80);
                    }
                    // Lopsided counts only while the check box is visible, that is, when
                    // LopsidedTuneAvailable held at load.
                    if (this.chkLopsided.Visible && this.chkLopsided.Checked)
                    {                        
                        fields[0] = (short) (fields[0] | 8);
                    }
                    if (this.rbRelay.Checked)
                    {
                        fields[0] = (short) (fields[0] | 0x10);
                    }
                    else
                    {
                        fields[0] = (short) (fields[0] | 0x40);
                    }
                    // State is reset before the request so the tick treats this as a fresh tune.
                    // With _startValid false, the tick waits for a nonzero stage before any zero
                    // stage can read as completion.
                    this._results = false;
                    this._tuning = true;
                    this._startValid = false;
                    this._resultsPosted = false;
                    this._lastSequence = -1;
                    this._cancelled = false;
                    Global.I.DC.ConfirmRequest(this.tune_act, fields);
                    this.cmdAcceptCD.Enabled = false;
                    this.cmdAcceptOD.Enabled = false;
                    this.cmdAcceptPI.Enabled = false;
                    this.cmdAcceptUD.Enabled = false;
                    this.ClearResults();
                }
                else
                {
                    MessageBox.Show("Process variable must be within 10% of setpoint to initiate autotune");
                }
            }
        }

        private void cmdAbort_Click(object sender, EventArgs e)
        {
            this.AbortTune();
        }

        /// <summary>
        /// Only records the selection. The Accept handlers later use whatever loop is selected at
        /// the time they are clicked.
        /// </summary>
        private void cboLoop_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._tune_loop = this.cboLoop.SelectedIndex;
        }

        /// <summary>
        /// Copies the under-damped PB, reset and rate, raw and unscaled, to the selected loop's
        /// active registers. When the loop's control mode asks for it, the values go first to a
        /// gain set. The CD and OD handlers below follow the same steps with their own result
        /// registers.
        /// </summary>
        private void cmdAcceptUD_Click(object sender, EventArgs e)
        {
            List<short> fields = new List<short>();
            int num = this._tune_loop * 5;
            // Control mode words are four apart per loop. Bit 0x08 turns on the extra gain-set
            // write.
            if ((this._data[this.Control_mode + (this._tune_loop * 4)] & 8) != 0)
            {
                // Gain sets start at PID_Data + 0x60, with 18 addresses per loop split into three
                // sets of six. The setpoint picks the set: the first at or below SW_1, the second
                // above SW_1 and at or below SW_2, the third above both. For example, loop index 1
                // with SP between the switch points gives PID_Data + 0x60 + 18 + 6. This is an
                // address for ConfirmRequest, not an index into _data.
                int num3 = (this.PID_Data + 0x60) + (this._tune_loop * 0x12);
                short num4 = this._data[this.Setpoint + num];
                if (num4 > this._data[this.PID_1_SW_1 + num])
                {
                    num3 += 6;
                    if (num4 > this._data[this.PID_1_SW_2 + num])
                    {
                        num3 += 6;
                    }
                }
                // PB, reset and rate go to three consecutive addresses, each as its own one-value
                // request with a new list.
                fields.Add(this._data[this.tune_PID_PB_UD]);
                Global.I.DC.ConfirmRequest(num3, fields);
                fields = new List<short>();
                fields.Add(this._data[this.tune_PID_Reset_UD]);
                Global.I.DC.ConfirmRequest(num3 + 1, fields);
                fields = new List<short>();
                fields.Add(this._data[this.tune_PID_Rate_UD]);
                Global.I.DC.ConfirmRequest(num3 + 2, fields);
            }
            // The loop's active PB, reset and rate are written on every click, whether or not the
            // gain set was.
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_PB_UD]);
            Global.I.DC.ConfirmRequest(this.Prop_band + num, fields);
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_Reset_UD]);
            Global.I.DC.ConfirmRequest(this.Reset + num, fields);
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_Rate_UD]);
            Global.I.DC.ConfirmRequest(this.Rate + num, fields);
        }

        /// <summary>
        /// Register index in _data of loop 1's process variable. Every case returns the same value
        /// as the fallback, so _device does not change it, and the same holds for each index
        /// property below.
        /// </summary>
        private int Process_var
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x7e;
                }
                return 0x7e;
            }
        }

        /// <summary>
        /// Loop 1's setpoint, two past PV. Loops 2 and 3 add 5 and 10.
        /// </summary>
        private int Setpoint
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x80;
                }
                return 0x80;
            }
        }

        /// <summary>
        /// Loop 1's active proportional band. Reset and Rate follow at +1 and +2, and each further
        /// loop adds 5.
        /// </summary>
        private int Prop_band
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x2e;
                }
                return 0x2e;
            }
        }

        private int Reset
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x2f;
                }
                return 0x2f;
            }
        }

        private int Rate
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x30;
                }
                return 0x30;
            }
        }

        /// <summary>
        /// Per-loop control mode word with a stride of 4. The Accept handlers test its bit 0x08.
        /// </summary>
        private int Control_mode
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0xdf;
                }
                return 0xdf;
            }
        }

        /// <summary>
        /// Tuning delta register, shown in the label and handed to the edit dialog.
        /// </summary>
        private int tune_delta
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x33d;
                }
                return 0x33d;
            }
        }

        /// <summary>
        /// Action register. Start writes the packed command word here and AbortTune writes 240.
        /// </summary>
        private int tune_act
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x339;
                }
                return 0x339;
            }
        }

        /// <summary>
        /// Stage register, where zero means no tune is running. TuningStage and TuningSequence
        /// decode its bit fields.
        /// </summary>
        private int tune_stage
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x33a;
                }
                return 0x33a;
            }
        }

        /// <summary>
        /// Register shown in the status line while tuning.
        /// </summary>
        private int tune_ptr
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x338;
                }
                return 0x338;
            }
        }

        /// <summary>
        /// The result registers form one contiguous block. UD is at 480 to 482, CD at 483 to 485
        /// and OD at 486 to 488, each as PB, reset and rate; PI PB and reset are at 489 and 490.
        /// </summary>
        private int tune_PID_PB_UD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 480;
                }
                return 480;
            }
        }

        private int tune_PID_Reset_UD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e1;
                }
                return 0x1e1;
            }
        }

        private int tune_PID_Rate_UD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e2;
                }
                return 0x1e2;
            }
        }

        private int tune_PID_PB_OD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e6;
                }
                return 0x1e6;
            }
        }

        private int tune_PID_Reset_OD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e7;
                }
                return 0x1e7;
            }
        }

        private int tune_PID_Rate_OD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e8;
                }
                return 0x1e8;
            }
        }

        private int tune_PID_PB_CD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e3;
                }
                return 0x1e3;
            }
        }

        private int tune_PID_Reset_CD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e4;
                }
                return 0x1e4;
            }
        }

        private int tune_PID_Rate_CD
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e5;
                }
                return 0x1e5;
            }
        }

        private int tune_PI_PB
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1e9;
                }
                return 0x1e9;
            }
        }

        private int tune_PI_Reset
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 490;
                }
                return 490;
            }
        }

        /// <summary>
        /// Base of the gain-set table. It is used only to form ConfirmRequest addresses, never to
        /// index _data.
        /// </summary>
        private int PID_Data
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x23f0;
                }
                return 0x23f0;
            }
        }

        /// <summary>
        /// Per-loop setpoint switch points, with a stride of 5 like PV and SP. SW_2 sits right
        /// after SW_1.
        /// </summary>
        private int PID_1_SW_1
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1cc;
                }
                return 0x1cc;
            }
        }

        private int PID_1_SW_2
        {
            get
            {
                switch (this._device)
                {
                    case 0x23a0:
                    case 0x23aa:
                    case 0x23f0:
                    case 0x23f5:
                    case 0x23ff:
                        return 0x1cd;
                }
                return 0x1cd;
            }
        }

        private void cmdAcceptCD_Click(object sender, EventArgs e)
        {
            List<short> fields = new List<short>();
            int num = this._tune_loop * 5;
            if ((this._data[this.Control_mode + (this._tune_loop * 4)] & 8) != 0)
            {
                int num3 = (this.PID_Data + 0x60) + (this._tune_loop * 0x12);
                short num4 = this._data[this.Setpoint + num];
                if (num4 > this._data[this.PID_1_SW_1 + num])
                {
                    num3 += 6;
                    if (num4 > this._data[this.PID_1_SW_2 + num])
                    {
                        num3 += 6;
                    }
                }
                fields.Add(this._data[this.tune_PID_PB_CD]);
                Global.I.DC.ConfirmRequest(num3, fields);
                fields = new List<short>();
                fields.Add(this._data[this.tune_PID_Reset_CD]);
                Global.I.DC.ConfirmRequest(num3 + 1, fields);
                fields = new List<short>();
                fields.Add(this._data[this.tune_PID_Rate_CD]);
                Global.I.DC.ConfirmRequest(num3 + 2, fields);
            }
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_PB_CD]);
            Global.I.DC.ConfirmRequest(this.Prop_band + num, fields);
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_Reset_CD]);
            Global.I.DC.ConfirmRequest(this.Reset + num, fields);
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_Rate_CD]);
            Global.I.DC.ConfirmRequest(this.Rate + num, fields);
        }

        private void cmdAcceptOD_Click(object sender, EventArgs e)
        {
            List<short> fields = new List<short>();
            int num = this._tune_loop * 5;
            if ((this._data[this.Control_mode + (this._tune_loop * 4)] & 8) != 0)
            {
                int num3 = (this.PID_Data + 0x60) + (this._tune_loop * 0x12);
                short num4 = this._data[this.Setpoint + num];
                if (num4 > this._data[this.PID_1_SW_1 + num])
                {
                    num3 += 6;
                    if (num4 > this._data[this.PID_1_SW_2 + num])
                    {
                        num3 += 6;
                    }
                }
                fields.Add(this._data[this.tune_PID_PB_OD]);
                Global.I.DC.ConfirmRequest(num3, fields);
                fields = new List<short>();
                fields.Add(this._data[this.tune_PID_Reset_OD]);
                Global.I.DC.ConfirmRequest(num3 + 1, fields);
                fields = new List<short>();
                fields.Add(this._data[this.tune_PID_Rate_OD]);
                Global.I.DC.ConfirmRequest(num3 + 2, fields);
            }
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_PB_OD]);
            Global.I.DC.ConfirmRequest(this.Prop_band + num, fields);
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_Reset_OD]);
            Global.I.DC.ConfirmRequest(this.Reset + num, fields);
            fields = new List<short>();
            fields.Add(this._data[this.tune_PID_Rate_OD]);
            Global.I.DC.ConfirmRequest(this.Rate + num, fields);
        }

        /// <summary>
        /// Works like the UD handler, but writes the PI PB and reset plus a rate of 0 in both
        /// places, because the PI result has no rate.
        /// </summary>
        private void cmdAcceptPI_Click(object sender, EventArgs e)
        {
            List<short> fields = new List<short>();
            int num = this._tune_loop * 5;
            if ((this._data[this.Control_mode + (this._tune_loop * 4)] & 8) != 0)
            {
                int num3 = (this.PID_Data + 0x60) + (this._tune_loop * 0x12);
                short num4 = this._data[this.Setpoint + num];
                if (num4 > this._data[this.PID_1_SW_1 + num])
                {
                    num3 += 6;
                    if (num4 > this._data[this.PID_1_SW_2 + num])
                    {
                        num3 += 6;
                    }
                }
                fields.Add(this._data[this.tune_PI_PB]);
                Global.I.DC.ConfirmRequest(num3, fields);
                fields = new List<short>();
                fields.Add(this._data[this.tune_PI_Reset]);
                Global.I.DC.ConfirmRequest(num3 + 1, fields);
                fields = new List<short>();
                fields.Add(0);
                Global.I.DC.ConfirmRequest(num3 + 2, fields);
            }
            fields = new List<short>();
            fields.Add(this._data[this.tune_PI_PB]);
            Global.I.DC.ConfirmRequest(this.Prop_band + num, fields);
            fields = new List<short>();
            fields.Add(this._data[this.tune_PI_Reset]);
            Global.I.DC.ConfirmRequest(this.Reset + num, fields);
            fields = new List<short>();
            fields.Add(0);
            Global.I.DC.ConfirmRequest(this.Rate + num, fields);
        }

        /// <summary>
        /// While a tune is running, the user must confirm before the dialog closes. Answering No
        /// keeps the dialog open and the tune running. With a zero stage it closes at once.
        /// </summary>
        private void frmCancel_Click(object sender, EventArgs e)
        {
            if (this._data[this.tune_stage] != 0)
            {
                if (MessageBox.Show("Tuning in progress.  Closing this dialog will abort tuning.  Are you sure?", "Abort Autotune", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.AbortTune();
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Does nothing when tune_stage is zero. Otherwise it writes 240 to tune_act, disables the
        /// Accept buttons and sets _cancelled, so a later completion is never posted.
        /// </summary>
        private void AbortTune()
        {
            if (this._data[this.tune_stage] != 0)
            {
                List<short> fields = new List<short> { 240 };
                Global.I.DC.ConfirmRequest(this.tune_act, fields);
                this.cmdAcceptCD.Enabled = false;
                this.cmdAcceptOD.Enabled = false;
                this.cmdAcceptPI.Enabled = false;
                this.cmdAcceptUD.Enabled = false;
                this._cancelled = true;
                this.ClearResults();
            }
        }

        /// <summary>
        /// Relay hides the delta controls and Limited Relay shows them. Any other tuning type
        /// leaves them as they were.
        /// </summary>
        private void rbRelay_Click(object sender, EventArgs e)
        {
            this.lblTuningDelta.Visible = false;
            this.cmdEditTuningDelta.Visible = false;
        }

        private void rbLimitedRelay_Click(object sender, EventArgs e)
        {
            this.lblTuningDelta.Visible = true;
            this.cmdEditTuningDelta.Visible = true;
        }

        /// <summary>
        /// Opens the edit dialog modally with the tune_delta index and the numbers 0, 100 and 0,
        /// whose meaning frmEditNumber defines. The dialog's result isn't read here, so any write
        /// is left to that dialog.
        /// </summary>
        private void cmdEditTuningDelta_Click(object sender, EventArgs e)
        {
            new frmEditNumber("Edit tuning delta", this.tune_delta, 0, 100, 0).ShowDialog();
        }
        
    }
}
