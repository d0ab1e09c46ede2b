/*
 * A WinForms control that shows the step recipe of a programmer instrument reached through
 * SDInterface, and lets the user preview, edit and start recipes. A timer calls RefreshData every
 * UpdateInterval seconds. In Run mode RefreshData reads the live register block into _SDdata; in
 * Edit and Preview it copies the local _edit_buffer instead, and in each mode the words go into
 * the StepRecipe _MyRecipe. OnPaint draws that recipe into a back buffer, either as a one-row
 * summary or as a grid of steps, and records the column and row positions that mouse hit-testing
 * reuses. In Edit mode a click becomes a buffer index held in txtEdit.Tag, which the opcode
 * dispatch, PlaceEdit, EditInBound and CompleteEdit all read.
 */
using System;
using System.Collections.Generic; 
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using BriveNix.BrasaTecRecipe;
using Microsoft.VisualBasic;
namespace QUATEREN.DaldaVex
{
    /// <summary>
    /// Holds three groups of state: the polled register block _SDdata and the strings decoded from
    /// it, the edit buffer with the current edit target, and layout values computed during paint.
    /// OnMouseUp hit-tests against tempcol, atmcol, optioncol and step_height as the last OnPaint
    /// left them, so a click before the first paint sees zeros there.
    /// </summary>
    public class SDIORecipe : UserControl
    {
        /// <summary>
        /// RefreshData splits this word as value % 2048 for the program and value / 2048 for the
        /// step, after lifting a negative short into the 0 to 65535 range.
        /// </summary>
        private const int PROGNUMSTEP = 2;   //the prognum portion of _SDdata for program and step numbers
        /// <summary>
        /// Indexes into _SDdata for the timer and status words. HHMM formats the timer words as
        /// minutes. A nonzero HOLD word marks hold while a step is active, and a nonzero ALARM word
        /// selects the alarm text.
        /// </summary>
        private const int REMAININGTIME = 5;
        private const int RUNTIMER = 6;
        private const int SOAKTIMER = 7;
        private const int QUENCHTIME = 8;
        private const int QUENCHTIMER = 9;
        private const int ALARMBITS = 10;
        private const int ALARM = 11;
        private const int HOLD = 12;
        /// <summary>
        /// Start of the running recipe inside _SDdata. Step n's four words begin at RUNBUFFER + n *
        /// 4, so the four words at RUNBUFFER to RUNBUFFER + 3 come before step 1.
        /// </summary>
        private const int RUNBUFFER = 20;
        /// <summary>
        /// Start of the recipe words the instrument returns after a Load command; PreviewRecipe and
        /// EditRecipe copy from here into _edit_buffer.
        /// </summary>
        private const int EDITBUFFER = 130;
        /// <summary>
        /// Word positions within a step: word 0 holds the opcode, and the edit code maps offsets 1,
        /// 2 and 3 to the temperature, atmosphere and option columns. txtEdit.Tag % 4 always yields
        /// one of these when an edit is open.
        /// </summary>
        private const int TempOffset = 1;
        private const int AtmOffset = 2;
        private const int OptionOffset = 3;
        /// <summary>
        /// Run shows live instrument data and opens the control dialog on click. Edit shows
        /// _edit_buffer and allows in-place editing. Preview also shows _edit_buffer, but OnMouseUp
        /// has no Preview case, so clicks do nothing there.
        /// </summary>
        public enum ControlMode
        {
            Run,
            Edit,
            Preview
        }
        /// <summary>
        /// Floating editor placed over a clicked cell. Its Tag holds the _edit_buffer index being
        /// edited (step * 4 + column offset), or 0 when no value column was hit.
        /// </summary>
        private System.Windows.Forms.TextBox txtEdit;
        /// <summary>
        /// Square button placed beside the temperature or atmosphere editor; clicking it writes a
        /// fixed value for that column instead of the typed text.
        /// </summary>
        private System.Windows.Forms.Button cmdDisable;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Decoded program number. OnPaint shows values above 1000 as the value minus 1000 followed
        /// by "(edited)".
        /// </summary>
        private int _prog = 0;
        /// <summary>
        /// Current step. Zero gives the "stopped" state in Run mode, and Edit and Preview force it
        /// to 0 so no grid row gets the run or hold colors.
        /// </summary>
        private int _step = 0;
        private bool _allowControl = false;
        private bool _allowAlarmAcknowledge = false;
        private bool _allowEdit = true;
        private Color elFill = Color.White;
        private Color olFill = Color.Beige;
        private Color gridFill = Color.Black;
        private Color runstepFillColor = Color.Green;
        private Color holdstepFillColor = Color.Yellow;
        private Color alarmFillColor = Color.Red;
        private Color runstepTextColor = Color.White;
        private Color holdstepTextColor = Color.Black;
        private Color alarmTextColor = Color.White;
        /// <summary>
        /// Last mouse position in client coordinates, tested against the layout rectangles in
        /// OnMouseUp.
        /// </summary>
        private PointF _mouse = new PointF(0, 0);
        /// <summary>
        /// X positions of the temperature, atmosphere and option columns, set by OnPaint to 0.4,
        /// 0.5 and 0.75 of Width; for a width of 500 they are 200, 250 and 375.
        /// </summary>
        private float tempcol = 0;
        private float atmcol = 0;
        private float optioncol = 0;
        /// <summary>
        /// Row height returned by the geometry's Resize, raised to at least 6; the font size and
        /// every row offset derive from it.
        /// </summary>
        private float step_height = 0;
        /// <summary>
        /// Copied into the recipe only when ConfigureRecipe runs; the TemperatureUnits setter
        /// repaints without reapplying it.
        /// </summary>
        private string _tempUnits = "°F"; // "°C"; // ° = chr(176)
        /// <summary>
        /// Layout of the detail lines, alarm band and step rows; its riloc field chooses between
        /// the summary and grid drawings.
        /// </summary>
        private Geometry _rg = new Geometry();
        /// <summary>
        /// Polling timer created in the constructor; its Interval is UpdateInterval in
        /// milliseconds.
        /// </summary>
        private System.Windows.Forms.Timer _update = null;
        private int _channel = 1;
        /// <summary>
        /// Set by the Channel setter from the type code the instrument reports.
        /// </summary>
        private SDProgrammerInstrument _instrumentType = SDProgrammerInstrument.BrasaTec9005_9205;
        /// <summary>
        /// Passed to each new StepRecipe that ConfigureRecipe builds, and pushed into the current
        /// one when changed.
        /// </summary>
        private string _opcode_customization_path = "";
        /// <summary>
        /// Backing field for RecipeMode; RefreshData and OnMouseUp both branch on it.
        /// </summary>
        private ControlMode _recipeMode = ControlMode.Run;
        //
        //Draw step recipe
        //
        private BriveNix.BrasaTecRecipe.StepRecipe _MyRecipe = new BriveNix.BrasaTecRecipe.StepRecipe(9200, "");
        //
        // setup for programmer alarms
        //  
        private BrasaTec.Recipe.ProgramAlarm pAlarm = new BrasaTec.Recipe.ProgramAlarm();
        /// <summary>
        /// Chooses the atmosphere column's decimal places, format and units in ConfigureRecipe.
        /// </summary>
        private BrasaTec.Recipe.SPPType spp = BrasaTec.Recipe.SPPType.C_Percent;
        /// <summary>
        /// Model number handed to the StepRecipe constructor; ConfigureRecipe maps it to a recipe
        /// type, giving 9005 the same type as 9205.
        /// </summary>
        private short _model = 9200;
        private short _lastError = 0;
        private string _lastErrorMsg = "";
        /// <summary>
        /// Empty means no active alarm, and OnPaint then fills the alarm band with BackColor.
        /// </summary>
        private string _alarmText = "";
        //
        //For SD after L110 and F100 code change
        //
        private List<string> _alm = new List<string>();
        /// <summary>
        /// Display strings prepared by RefreshData so OnPaint only concatenates them.
        /// </summary>
        private string _state = "";
        private string _runtime = "";
        private string _steptime = "";
        private string _remtime = "";
        /// <summary>
        /// Filled in one call by GetSDProg with the AllData command; every index constant above
        /// points into this array.
        /// </summary>
        private short[] _SDdata = new short[255];
        //
        // editing variables
        //
        private short[] _edit_buffer = new short[100];
        /// <summary>
        /// One-based step that was clicked, or -1 when the click missed every row.
        /// </summary>
        private int _editStep = -1;
        /// <summary>
        /// Opcode word of the clicked step; it chooses which columns that step lets the user edit.
        /// </summary>
        private short _editOpcode = 0;
        /// <summary>
        /// Allowed range is 1 to 10 through UpdateInterval.
        /// </summary>
        private int _updateInterval = 2; //seconds
        /// <summary>
        /// The timer starts at once, so polling begins as soon as the control exists; the tick
        /// handler skips the work in design mode.
        /// </summary>
        public SDIORecipe()
        {
            InitializeComponent();
            InitializeAlarms();
            _update = new System.Windows.Forms.Timer();
            _update.Interval = _updateInterval * 1000;
            _update.Tick += new EventHandler(_update_Tick);
            _update.Enabled = true;
        }
        /// <summary>
        /// The timer is stopped before disposal so no tick can run against a disposed control; the
        /// back buffer is released whatever the disposing flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _update != null)
            {
                _update.Stop();
                _update.Dispose();
            }
            if (_backBuffer != null) _backBuffer.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Both child controls start hidden. txtEdit's KeyUp commits or cancels an edit, and
        /// cmdDisable's Click writes the fixed value for the column being edited.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEdit = new System.Windows.Forms.TextBox();
            this.cmdDisable = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtEdit
            // 
            this.txtEdit.Location = new System.Drawing.Point(3, 3);
            this.txtEdit.Name = "txtEdit";
            this.txtEdit.Size = new System.Drawing.Size(46, 20);
            this.txtEdit.TabIndex = 0;
            this.txtEdit.Visible = false;
            this.txtEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEdit_KeyUp);
            // 
            // cmdDisable
            // 
            this.cmdDisable.Image = global::JalriTec.Properties.Resources.DeleteHS;
            this.cmdDisable.Location = new System.Drawing.Point(55, 3);
            this.cmdDisable.Name = "cmdDisable";
            this.cmdDisable.Size = new System.Drawing.Size(25, 23);
            this.cmdDisable.TabIndex = 1;
            this.cmdDisable.UseVisualStyleBackColor = true;
            this.cmdDisable.Visible = false;
            this.cmdDisable.Click += new System.EventHandler(this.cmdDisable_Click);
            // 
            // SDIORecipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdDisable);
            this.Controls.Add(this.txtEdit);
            this.Name = "SDIORecipe";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Turning the timer off and on again restarts its interval, so the next tick counts from
        /// the end of the refresh rather than from its start.
        /// </summary>
        private void _update_Tick(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            _update.Enabled = false;
            RefreshData();
            // The repaint follows the refresh so the drawing always uses the values just read.
            this.Invalidate();
            _update.Enabled = true;
        }
        /// <summary>
        /// Loads the recipe words for the current mode into _MyRecipe and, in Run mode, decodes the
        /// status words into the display strings. It changes no display state of its own.
        /// </summary>
        public void RefreshData()
        {
            int i;
            SDProgResult ret;
            switch (RecipeMode)
            {
                case ControlMode.Run:
                    // If the read fails, the method returns before changing anything, so the
                    // display keeps the last good values.
                    ret = SDInterface.GetSDProg(Convert.ToInt16(Channel), SDProgCommands.AllData, ref _SDdata);
                    if (ret != SDProgResult.Success) return;
                    //
                    //the register is read as a signed short - add 65536 to get the unsigned value
                    //
                    int prognumstep = _SDdata[PROGNUMSTEP];
                    // Example: a raw -30718 becomes 34818, giving program 34818 % 2048 = 2 and
                    // step 34818 / 2048 = 17.
                    if (prognumstep < 0) prognumstep += 65536;
                    _prog = prognumstep % 2048;
                    _step = prognumstep / 2048;
                    // Any step above 0 counts as active, and the HOLD word then chooses between
                    // hold and running.
                    if (_step > 0)
                    {
                        if (_SDdata[HOLD] != 0)
                        {
                            _state = "in hold";
                        }
                        else
                        {
                            _state = "running";
                        }
                    }
                    else
                    {
                        _state = "stopped";
                    }
                    // Timer words count minutes; 135 is shown as "2:15".
                    _runtime = HHMM(_SDdata[RUNTIMER]);
                    _steptime = HHMM(_SDdata[SOAKTIMER]);
                    // When enabled, the minutes estimated for later ramp steps are added to the
                    // instrument's own remaining time.
                    if (IncludeEstimatedRemainingTime)
                    {
                        try
                        {
                            // Any exception in the estimate, such as an index past _SDdata, falls
                            // back to the raw remaining time below.
                            EstimateAdditionalRampRRuntime();
                            // The sum is cast back to short before formatting.
                            _remtime = HHMM((short)(_SDdata[REMAININGTIME] + _estimated_minutes));
                        }
                        catch
                        {
                            _remtime = HHMM(_SDdata[REMAININGTIME]);
                        }
                    }
                    else
                    {
                        _remtime = HHMM(_SDdata[REMAININGTIME]);
                    }
                    // Copies steps * 4 + 4 words, covering the four leading words and every step,
                    // from the live run area into the recipe used for drawing.
                    for (i = 0; i < (_MyRecipe.RecipeInfo.Steps * 4) + 4; i++)
                    {
                        _MyRecipe.RecipeData[i] = _SDdata[RUNBUFFER + i];
                    }
                    // Alarm codes by range: 200 and up name a slave instrument (203 gives
                    // instrument 3), 100 to 199 go through the program alarm table, 1 to 99 index
                    // _alm, and negatives give "Invalid Alarm". Zero clears the text.
                    if (_SDdata[ALARM] != 0) //decode alarm bit
                    {
                        int iAlarm = _SDdata[ALARM];
                        if (iAlarm >= 200)
                        {
                            _alarmText = "Slave communications error on instrument " + (iAlarm - 200).ToString();
                        }
                        else if (iAlarm >= 100)
                        {
                            _alarmText = pAlarm.GetAlarm(_SDdata[ALARM]);
                        }
                        else if (iAlarm >= 0)
                        {    
                            _alarmText = _alm[iAlarm];
                        }
                        else
                        {
                            _alarmText = "Invalid Alarm";
                        }
                    }
                    else _alarmText = "";
                    break;
                // Draws from the local edit buffer rather than the instrument. Indexes at or past
                // the buffer's 100 words are skipped, and the recipe checksum is recomputed after
                // each word is stored.
                case ControlMode.Edit:
                    _state = "in edit mode";
                    _step = 0;
                    for (i = 0; i < (_MyRecipe.RecipeInfo.Steps * 4) + 4; i++)
                    {
                        if (i < _edit_buffer.Length)
                        {
                            _MyRecipe.RecipeData[i] = _edit_buffer[i];
                            _MyRecipe.SetChecksum();
                        }
                    }
                    break;
                // Same copy as Edit mode; only the state label differs, and OnMouseUp offers no
                // editing in this mode.
                case ControlMode.Preview:
                    _state = "preview";
                    _step = 0;
                    for (i = 0; i < (_MyRecipe.RecipeInfo.Steps * 4) + 4; i++)
                    {
                        if (i < _edit_buffer.Length)
                        {
                            _MyRecipe.RecipeData[i] = _edit_buffer[i];
                            _MyRecipe.SetChecksum();
                        }
                    }
                    break;
            }
        }
        #region Appearance
        /// <summary>
        /// Each appearance setter stores the value and invalidates, so the change shows on the next
        /// paint without waiting for a poll.
        /// </summary>
        [Category("Appearance"), 
        Description("Gets and sets the background fill color of the even steps")]
        public Color EvenBackgroundFill
        {
            get
            {
                return elFill;
            }
            set
            {
                elFill = value;
                Invalidate();
            }
        }
        [Category("Appearance"), 
        Description("Gets and sets the background fill color of the odd steps")]
        public Color OddBackgroundFill
        {
            get
            {
                return olFill;
            }
            set
            {
                olFill = value;
                Invalidate();
            }
        }
        [Category("Appearance"),
        Description("Gets and sets the fill color of the grid")]
        public Color GridlineFill
        {
            get
            {
                return gridFill;
            }
            set
            {
                gridFill = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Used in the step grid layout only; the summary layout draws the running step with fixed
        /// green or yellow fills and black text.
        /// </summary>
        [Category("Appearance"),
        Description("Gets and sets the fore color of the text of the running step when recipe is not in hold")]
        public Color RunStepTextColor
        {
            get
            {
                return runstepTextColor;
            }
            set
            {
                runstepTextColor = value;
                Invalidate();
            }
        }
        [Category("Appearance"),
        Description("Gets and sets the fore color of the text of the running step when the recipe is in hold")]
        public Color HoldStepTextColor
        {
            get
            {
                return holdstepTextColor;
            }
            set
            {
                holdstepTextColor = value;
                Invalidate();
            }
        }
        [Category("Appearance"),
        Description("Gets and sets the fill color of the running step when recipe is not in hold")]
        public Color RunStepFillColor
        {
            get
            {
                return runstepFillColor;
            }
            set
            {
                runstepFillColor = value;
                Invalidate();
            }
        }
        [Category("Appearance"),
        Description("Gets and sets the fill color of the running step when the recipe is in hold")]
        public Color HoldStepFillColor
        {
            get
            {
                return holdstepFillColor;
            }
            set
            {
                holdstepFillColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Used by both layouts whenever _alarmText is not empty.
        /// </summary>
        [Category("Appearance"),
        Description("Gets and sets the fill color of the active programmer alarm")]
        public Color AlarmFillColor
        {
            get
            {
                return alarmFillColor;
            }
            set
            {
                alarmFillColor = value;
                Invalidate();
            }
        }
        [Category("Appearance"),
        Description("Gets and sets the text color of the active programmer alarm")]
        public Color AlarmTextColor
        {
            get
            {
                return alarmTextColor;
            }
            set
            {
                alarmTextColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Read only by OnMouseUp, so the setter needs no repaint. When true, a click on the alarm
        /// band or a detail line during a run opens the control dialog.
        /// </summary>
        [Category("Appearance"),
        Description("Allows runtime control of the recipe")]
        public bool AllowControl
        {
            get
            {
                return _allowControl;
            }
            set
            {
                _allowControl = value;
            }
        }
        /// <summary>
        /// When true, the ALARM word is passed to the control dialog, or an acknowledge-only dialog
        /// opens even without AllowControl.
        /// </summary>
        [Category("Appearance"),
        Description("Allows runtime programmer alarm acknowledge")]
        public bool AllowAlarmAcknowledge
        {
            get
            {
                return _allowAlarmAcknowledge;
            }
            set
            {
                _allowAlarmAcknowledge = value;
            }
        }
        /// <summary>
        /// Changes the stored units and repaints; the recipe picks them up only at the next
        /// ConfigureRecipe.
        /// </summary>
        [Category("Appearance"),
        Description("Gets and sets the temperature units")]
        public string TemperatureUnits
        {
            get
            {
                return _tempUnits;
            }
            set
            {
                _tempUnits = value;
                Invalidate();
            }
        }
        /// <summary>
        /// The setter rebuilds the recipe through ConfigureRecipe, which replaces _MyRecipe with a
        /// new object. Settings made through SetValveDecimal or SetValveText were applied to the
        /// object being replaced, and the step data stays empty until the next RefreshData.
        /// </summary>
        [Category("Appearance"),
        Description("Gets and sets the initial recipe type of the display")]
        public BrasaTec.Recipe.SPPType SPPType
        {
            get
            {
                return spp;
            }
            set
            {
                spp = value;
                ConfigureRecipe();
                Invalidate();
            }
        }
        /// <summary>
        /// Acts only when the path changes. It is pushed into the current recipe at once and kept
        /// for the next recipe that ConfigureRecipe builds.
        /// </summary>
        [Category("Layout"),
        Description("Gets and sets the opcode customization path")]
        public string OpcodeCustomizationPath
        {
            get
            {
                return _opcode_customization_path;
            }
            set
            {
                if (value != _opcode_customization_path)
                {
                    _opcode_customization_path = value;
                    _MyRecipe.OpcodeCustomizationPath = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The summary value draws a single step row; none skips the detail lines and alarm band;
        /// any other value draws the full grid under the detail lines.
        /// </summary>
        [Category("Appearance"),
        Description("Gets and sets the initial recipe type of the display")]
        public _RecipeInfoLocation RecipeInformation
        {
            get
            {
                return _rg.riloc;
            }
            set
            {
                _rg.riloc = value;
                Invalidate();
            }
        }
        #endregion
        /// <summary>
        /// Values outside 1 to 10 are ignored without error; setting 0 or 11 keeps the previous
        /// interval.
        /// </summary>
        [Category("Appearance"),
        Description("Gets and sets the update interval (1 - 10 seconds) for the control")]
        public int UpdateInterval
        {
            get
            {
                return _updateInterval;
            }
            set
            {
                if (value > 0 && value < 11)
                {
                    _updateInterval = value;
                    _update.Interval = _updateInterval * 1000;
                }
            }
        }
        /// <summary>
        /// Setting the channel asks the instrument for its type. A code outside the enum's range
        /// leaves the model and recipe unchanged. Every case inside the range ends with a rebuilt
        /// recipe: either ConfigureRecipe directly, or the SPPType setter, which calls it.
        /// </summary>
        [Category("Layout"),
        Description("Gets and sets the logical channel number for this control")]
        public int Channel
        {
            get
            {
                return _channel;
            }
            set
            {
                _channel = value;
                short ret;
                // Convert.ToInt16 throws OverflowException for a channel outside the short range.
                ret = SDInterface.InstrumentType(Convert.ToInt16(_channel));

                //product type of instrument
                if (ret >= Convert.ToInt16(SDProgrammerInstrument.BrasaTec9000) &&
                    ret <= Convert.ToInt16(SDProgrammerInstrument.BrasaTec9220))
                {
                    _instrumentType = (SDProgrammerInstrument)ret;
                    switch (_instrumentType)
                    {
                        case SDProgrammerInstrument.BrasaTec9205:
                            _model = 9205;
                            ConfigureRecipe();
                            break;
                        case SDProgrammerInstrument.BrasaTec9005_9205:
                            _model = 9005;
                            ConfigureRecipe();
                            break;
                        case SDProgrammerInstrument.BrasaTec9210:
                            _model = 9210;
                            SPPType = BrasaTec.Recipe.SPPType.MV;
                            break;
                        case SDProgrammerInstrument.BrasaTec9215:
                            _model = 9215;
                            ConfigureRecipe();
                            break;
                        case SDProgrammerInstrument.BrasaTec9220:
                            _model = 9220;
                            SPPType = BrasaTec.Recipe.SPPType.LogicPressure;
                            break;
                        default:
                            _model = 9200;
                            ConfigureRecipe();
                            break;
                    }
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Index 0 holds "Cancel User Alarm" and indexes 1 to 99 hold "User Alarm n", so the list
        /// has exactly 100 entries, matching the ALARM codes below 100 that RefreshData looks up
        /// here.
        /// </summary>
        private void InitializeAlarms()
        {
            _alm.Clear();
            _alm.Add("Cancel User Alarm");
            for (int i = 1; i < 100; i++) _alm.Add("User Alarm " + i);
        }
        /// <summary>
        /// The setter neither refreshes nor repaints, so the new mode shows after the next timer
        /// tick.
        /// </summary>
        public ControlMode RecipeMode
        {
            get
            {
                return _recipeMode;
            }
            set
            {
                _recipeMode = value;
            }
        }
        /// <summary>
        /// Accepts recipes 1 to 300, sends Load, then reads the full block. Only when both succeed
        /// does it switch to Preview and copy the edit area into _edit_buffer. Any exception, or
        /// any failed step, returns false with the mode unchanged.
        /// </summary>
        public bool PreviewRecipe(short RecipeNumber)
        {
            bool ret = false;
            try
            {
                _allowEdit = false;
                if (RecipeNumber > 0 && RecipeNumber <= 300)
                {
                    if (SDInterface.SetSDProg(Convert.ToInt16(Channel), SDProgControl.Load, RecipeNumber, 1) == SDProgResult.Success)
                    {
                        if (SDInterface.GetSDProg(Convert.ToInt16(Channel), SDProgCommands.AllData, ref _SDdata) == SDProgResult.Success)
                        {
                            RecipeMode = ControlMode.Preview;
                            _prog = RecipeNumber;
                            for (int i = 0; i < (_MyRecipe.RecipeInfo.Steps * 4) + 4; i++)
                            {
                                if (i >= _edit_buffer.Length) continue;
                                _edit_buffer[i] = _SDdata[EDITBUFFER + i];
                            }
                            ret = true;
                        }
                    }
                }
            }
            catch { }
            return ret;
        }
        /// <summary>
        /// Fills the recipe with no-op steps through LoadNoOp and mirrors them into _edit_buffer,
        /// so the next refresh in Preview mode keeps showing the empty recipe. Program number 0
        /// marks it as not loaded from the instrument.
        /// </summary>
        public bool ClearRecipe()
        {
            bool ret = false;
            try
            {
                _allowEdit = false;
                RecipeMode = ControlMode.Preview;
                _prog = 0;
                _MyRecipe.LoadNoOp();
                for (int i = 0; i < (_MyRecipe.RecipeInfo.Steps * 4) + 4; i++)
                {
                    if (i >= _edit_buffer.Length) continue;
                    _edit_buffer[i] = _MyRecipe.RecipeData[i];
                }
                ret = true;
            }
            catch { }
            return ret;
        }
        /// <summary>
        /// Follows the same sequence as PreviewRecipe but enters Edit mode, so clicks on value
        /// cells open the editor.
        /// </summary>
        public bool EditRecipe(short RecipeNumber)
        {
            bool ret = false;
            try
            {
                _allowEdit = true;
                if (_allowEdit)
                {
                    if (RecipeNumber > 0 && RecipeNumber <= 300)
                    {
                        if (SDInterface.SetSDProg(Convert.ToInt16(Channel), SDProgControl.Load, RecipeNumber, 1) == SDProgResult.Success)
                        {
                            if (SDInterface.GetSDProg(Convert.ToInt16(Channel), SDProgCommands.AllData, ref _SDdata) == SDProgResult.Success)
                            {
                                RecipeMode = ControlMode.Edit;
                                _prog = RecipeNumber;
                                for (int i = 0; i < (_MyRecipe.RecipeInfo.Steps * 4) + 4; i++)
                                {
                                    if (i >= _edit_buffer.Length) continue;
                                    _edit_buffer[i] = _SDdata[EDITBUFFER + i];
                                }
                                ret = true;
                            }
                        }
                    }
                }
            }
            catch { }
            return ret;
        }
        /// <summary>
        /// Starts at step 0.
        /// </summary>
        public SDProgResult RunRecipe(short RecipeNumber)
        {
            return RunRecipe(RecipeNumber, 0);
        }
        /// <summary>
        /// Accepts recipes 1 to 300 and a starting step from 0 up to the current recipe's step
        /// count; anything else returns InvalidRequest without contacting the instrument.
        /// </summary>
        public SDProgResult RunRecipe(short RecipeNumber, short StartingStep)
        {
            if (RecipeNumber > 0 && RecipeNumber <= 300 && StartingStep >= 0 && StartingStep <= _MyRecipe.RecipeInfo.Steps)
            {
                return SDInterface.SetSDProg(Convert.ToInt16(Channel), SDProgControl.Start, RecipeNumber, StartingStep);
            }
            return SDProgResult.InvalidRequest;
        }
        public SDProgResult RunEditedRecipeOnce()
        {
            return RunEditedRecipeOnce(0);
        }
        /// <summary>
        /// Sends the words of _MyRecipe, which RefreshData filled from _edit_buffer in Edit mode,
        /// to a register area chosen by recipe type. It then writes two control words, and switches
        /// to Run mode only if both writes succeed.
        /// </summary>
        public SDProgResult RunEditedRecipeOnce(short StartingStep)
        {
            // Copies steps * 4 + 4 words, the same span RefreshData loads.
            short[] data = new short[(int)_MyRecipe.RecipeInfo.Steps * 4 + 4];

            for (int i = 0; i < (int)_MyRecipe.RecipeInfo.Steps * 4 + 4; i++)
                data[i] = _MyRecipe.RecipeData[i];

            //
            // write the steps to the buffer
            //
            short DataLocation = 382;
            // The _9210 and _9220 types use 3800 and the _9205 type uses 9800; every other type
            // keeps 382.
            switch (_MyRecipe.RecipeInfo.Type)
            {
                case BrasaTecRecipeType._9210:
                case BrasaTecRecipeType._9220:
                    DataLocation = 3800;
                    break;
                case BrasaTecRecipeType._9205:
                    //9205
                    DataLocation = 9800;
                    break;
            }

            // If the step write succeeds but the control write fails, the steps are already on the
            // device and the method still reports CommunicationsError.
            if (WriteToDevice(DataLocation, data) == SDProgResult.Success)
            {
                data = new short[2]; 
                // Packs the program and step the same way RefreshData unpacks them, plus 1000. For
                // _prog 12 and StartingStep 3 the word is 1000 + 12 + 6144 = 7156, which OnPaint
                // later shows as program 12 "(edited)" after RefreshData unpacks it.
                data[0] = (short)(1000 + _prog + StartingStep * 2048);
                // The low word adds the channel's programmer number to 0x0050.
                data[1] = (short)(0x0050 + SDInterface.ProgrammerNumber(Convert.ToInt16(Channel)));
                if (WriteToDevice(434, data) == SDProgResult.Success)
                {
                    RecipeMode = ControlMode.Run;
                    return SDProgResult.Success;
                }
            }
            return SDProgResult.CommunicationsError;
        }
        //
        // 40 registers can be written at a time through this instruction set
        //
        private SDProgResult WriteToDevice(short StartRegister, short[] data)
        {
            if (data.Length == 1)
            {
                //send 1
                short ret = SDInterface.RWInst("X", Convert.ToInt16(Channel), StartRegister, data);
                if (ret != 0) return SDProgResult.Success;
            }
            else
            {
                int EditCount = data.Length;
                int EditTransferPosition, EditTransferAmt;
                short ret = -1;
                // ret starts at -1 so the first chunk always goes out, and the loop stops at the
                // first chunk that returns 0. For 84 words the chunks are 40 at +0, 40 at +40 and
                // 4 at +80. With empty data no chunk is sent and ret stays -1, which reports
                // Success.
                for (EditTransferPosition = 0; EditTransferPosition < EditCount && ret != 0; EditTransferPosition += EditTransferAmt)
                {
                    EditTransferAmt = EditCount - EditTransferPosition;
                    if (EditTransferAmt > 40) EditTransferAmt = 40;
                    short[] edit_transfer_buffer = new short[EditTransferAmt];
                    for (int x = 0; x < EditTransferAmt; x++)
                        edit_transfer_buffer[x] = data[EditTransferPosition + x];
                    ret = SDInterface.RWInst("/", Convert.ToInt16(Channel), (short)(StartRegister + (short)EditTransferPosition), edit_transfer_buffer);
                }
                if (ret != 0) return SDProgResult.Success;
            }
            return SDProgResult.CommunicationsError;
        }
        /// <summary>
        /// Left empty because OnPaint covers the whole client area from the back buffer; erasing
        /// first would make the control flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        /// <summary>
        /// Rebuilds the back buffer at the new client size. A zero width or height leaves it null,
        /// and OnPaint then only clears to BackColor.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (_backBuffer != null)
            {
                _backBuffer.Dispose();
            }
            if (ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                _backBuffer = new
                    Bitmap(
                    ClientSize.Width, ClientSize.Height,
                    PixelFormat.Format32bppArgb);
            }
            else
            {
                _backBuffer = null;
            }

            base.OnResize(e);
        }
        /// <summary>
        /// Off-screen bitmap that OnPaint draws into before copying it to the screen in one call.
        /// </summary>
        protected Bitmap _backBuffer;
        /// <summary>
        /// Draws the whole control into the back buffer in one of two layouts chosen by _rg.riloc.
        /// It also sets the column positions, row height and font that the edit routines use for
        /// placing txtEdit.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_backBuffer != null)
            {
                Graphics memoryGraphics = Graphics.FromImage(_backBuffer);
                using (SolidBrush mybrush = new SolidBrush(Color.Black))
                {
                    using (SolidBrush mybrush2 = new SolidBrush(Color.White))
                    {
                        using (Pen amber = new Pen(Color.Black))
                        {
                            string[] com = new string[5];
                            string prognum = _prog.ToString();
                            // Values above 1000 come from the packing in RunEditedRecipeOnce; 1012
                            // is shown as "12(edited)".
                            if (_prog > 1000)
                            {
                                prognum = (_prog - 1000).ToString() + "(edited)";
                            }
                            tempcol = Width * 0.4f;
                            atmcol = Width * 0.5f;
                            optioncol = Width * 0.75f;
                            //
                            // draw the window
                            //
                            _rg.RecipeSteps = _MyRecipe.RecipeInfo.Steps;
                            // The step count is set before Resize so the geometry divides the
                            // height among the right number of rows.
                            step_height = _rg.Resize(new Point(Left, Top), new Size(Width, Height));
                            if (step_height < 6) step_height = 6;
                            // The font follows the row height; a 20-pixel row gives a 13-point
                            // font, which txtEdit also takes so its text matches the grid.
                            Font = new Font(Font.Name, step_height * 0.65f, Font.Style);
                            txtEdit.Font = Font;

                            memoryGraphics.Clear(BackColor);
                            mybrush.Color = ForeColor;
                            switch (_rg.riloc)
                            {
                                // Summary layout: two detail lines, the alarm band and one step
                                // row showing the running step, or step 1 when nothing runs.
                                case _RecipeInfoLocation.summary:
                                    int shownStep = _step;
                                    switch (_state)
                                    {
                                        // Running and hold use fixed fills and black text here,
                                        // not the RunStep and HoldStep color properties.
                                        case "running":
                                            mybrush.Color = Color.Green;
                                            memoryGraphics.FillRectangle(mybrush, (int)_rg._steps[0].Left, (int)_rg._steps[0].Top, (int)_rg._steps[0].Width, (int)_rg._steps[0].Height);
                                            mybrush.Color = Color.Black;
                                            memoryGraphics.DrawString("Recipe " + prognum + " " + _state + " at step " + _step.ToString() + ", " + _steptime + " remaining", Font, mybrush, _rg.detail1.Left + 2f, _rg.detail1.Top);
                                            memoryGraphics.DrawString("Run time: " + _runtime + " Remaining time: " + _remtime, Font, mybrush, _rg.detail2.Left + 2f, _rg.detail2.Top);
                                            mybrush.Color = Color.White;
                                            break;
                                        case "in hold":
                                            mybrush.Color = Color.Yellow;
                                            memoryGraphics.FillRectangle(mybrush, (int)_rg._steps[0].Left, (int)_rg._steps[0].Top, (int)_rg._steps[0].Width, (int)_rg._steps[0].Height);
                                            mybrush.Color = Color.Black;
                                            memoryGraphics.DrawString("Recipe " + prognum + " " + _state + " at step " + _step.ToString() + ", " + _steptime + " remaining", Font, mybrush, _rg.detail1.Left + 2f, _rg.detail1.Top);
                                            memoryGraphics.DrawString("Run time: " + _runtime + " Remaining time: " + _remtime, Font, mybrush, _rg.detail2.Left + 2f, _rg.detail2.Top);
                                            break;
                                        // Stopped, edit and preview states show step 1 in the
                                        // single row.
                                        default:
                                            shownStep = 1;
                                            memoryGraphics.DrawString("Recipe " + prognum + " " + _state, Font, mybrush, _rg.detail1.Left, _rg.detail1.Top);
                                            mybrush.Color = Color.Black;
                                            break;
                                    }
                                    // ShowStep's third output lands in com[3] and its fourth in
                                    // com[2], so com[2] is drawn in the temperature column and
                                    // com[3] in the atmosphere column.
                                    _MyRecipe.ShowStep(shownStep, ref com[0], ref com[1], ref com[3], ref com[2], ref com[4]);
                                    memoryGraphics.DrawString(com[0], Font, mybrush, _rg._steps[0].Left + 2f, _rg._steps[0].Top);
                                    memoryGraphics.DrawString(com[2], Font, mybrush, _rg._steps[0].Left + tempcol, _rg._steps[0].Top);
                                    memoryGraphics.DrawString(com[3], Font, mybrush, _rg._steps[0].Left + atmcol, _rg._steps[0].Top);
                                    memoryGraphics.DrawString(com[4], Font, mybrush, _rg._steps[0].Left + optioncol, _rg._steps[0].Top);
                                    // The band is always repainted, with BackColor when there is
                                    // no alarm, so no old alarm text stays visible.
                                    if (_alarmText.Length > 0)
                                    {
                                        mybrush.Color = alarmFillColor;
                                        memoryGraphics.FillRectangle(mybrush, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                        mybrush.Color =  alarmTextColor;
                                        memoryGraphics.DrawString(_alarmText, Font, mybrush, _rg.alm_rec.Left + 2f, _rg.alm_rec.Top);
                                    }
                                    else
                                    {
                                        mybrush.Color = BackColor;
                                        memoryGraphics.FillRectangle(mybrush, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                    }
                                    // Border and the two separator lines at one and two row
                                    // heights.
                                    amber.Color = ForeColor;
                                    memoryGraphics.DrawRectangle(amber, 0, 0, Width - 1, Height - 1);
                                    memoryGraphics.DrawLine(amber, 0, (int)step_height, Width - 1, (int)step_height);
                                    memoryGraphics.DrawLine(amber, 0, (int)(step_height * 2), Width - 1, (int)(step_height * 2));
                                    break;
                                // Grid layout: optional detail lines and alarm band, then one row
                                // per recipe step.
                                default:
                                    int steps = _MyRecipe.RecipeInfo.Steps;
                                    // With riloc set to none, the detail lines and alarm band are
                                    // skipped and only the rows are drawn.
                                    if (_rg.riloc != _RecipeInfoLocation.none)
                                    {
                                        switch (_state)
                                        {
                                            case "running":
                                            case "in hold":
                                                memoryGraphics.DrawString("Recipe " + prognum + " " + _state + " at step " + _step.ToString() + ", " + _steptime + " remaining", Font, mybrush, _rg.detail1.Left + 2f, _rg.detail1.Top);
                                                memoryGraphics.DrawString("Run time: " + _runtime + " Remaining time: " + _remtime, Font, mybrush, _rg.detail2.Left + 2f, _rg.detail2.Top);
                                                break;
                                            default:
                                                memoryGraphics.DrawString("Recipe " + prognum + " " + _state, Font, mybrush, _rg.detail1.Left, _rg.detail1.Top);
                                                break;
                                        }
                                        if (_alarmText.Length > 0)
                                        {
                                            mybrush.Color = alarmFillColor;
                                            memoryGraphics.FillRectangle(mybrush, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                            mybrush.Color = alarmTextColor;
                                            memoryGraphics.DrawString(_alarmText, Font, mybrush, _rg.alm_rec.Left + 2f, _rg.alm_rec.Top);
                                        }
                                        else
                                        {
                                            mybrush.Color = BackColor;
                                            memoryGraphics.FillRectangle(mybrush, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                            mybrush.Color = ForeColor;
                                        }
                                    }
                                    // Rows start at the first step rectangle's top and advance by
                                    // the row height truncated to whole pixels, the same stepping
                                    // that PlaceEdit and OnMouseUp use.
                                    int stepposition_top = (int)_rg._steps[0].Top;
                                    int curr_stepposition_top = stepposition_top;
                                    int rectanglebottom = 0;
                                    for (int i = 0; i < steps; i++)
                                    {
                                        _MyRecipe.ShowStep(i + 1, ref com[0], ref com[1], ref com[3], ref com[2], ref com[4]);
                                        stepposition_top = curr_stepposition_top;
                                        curr_stepposition_top += (int)step_height;
                                        //the current step gets the run or hold colors
                                        if (i + 1 == _step)
                                        {
                                            // Reads the live HOLD word even in Edit and Preview,
                                            // but _step is 0 in those modes so no row reaches this
                                            // branch.
                                            if (_SDdata[HOLD] != 0)
                                            {
                                                mybrush2.Color = holdstepFillColor; // Color.Yellow;
                                                mybrush.Color = holdstepTextColor; // Color.Black;
                                            }
                                            else
                                            {
                                                mybrush2.Color = runstepFillColor; // Color.Green;
                                                mybrush.Color = runstepTextColor; //Color.White;
                                            }
                                        }
                                        else
                                        {
                                            // Alternates by zero-based index, so steps 1, 3, 5
                                            // take EvenBackgroundFill and steps 2, 4, 6 take
                                            // OddBackgroundFill.
                                            if (i % 2 == 0)
                                            {
                                                mybrush2.Color = elFill; // Color.White;
                                            }
                                            else
                                            {
                                                mybrush2.Color = olFill; // Color.Beige;
                                            }
                                            mybrush.Color = ForeColor; // Color.Black;
                                        }
                                        // Each row is filled across the full width before its text
                                        // is drawn, so nothing from the previous frame shows
                                        // through.
                                        memoryGraphics.FillRectangle(mybrush2, 0, stepposition_top, Width, curr_stepposition_top - stepposition_top);
                                        memoryGraphics.DrawString((i + 1).ToString() + " - " + com[0], Font, mybrush, 2f, stepposition_top);
                                        memoryGraphics.DrawString(com[2], Font, mybrush, tempcol, stepposition_top);
                                        memoryGraphics.DrawString(com[3], Font, mybrush, atmcol, stepposition_top);
                                        memoryGraphics.DrawString(com[4], Font, mybrush, optioncol, stepposition_top);
                                    }
                                    // Separator lines start at the bottom of the first row, one
                                    // per step.
                                    rectanglebottom = (int)_rg._steps[0].Top + (int)step_height;
                                    amber.Color = Color.Black;
                                    for (int i = 0; i < steps; i++)
                                    {
                                        memoryGraphics.DrawLine(amber, 0, rectanglebottom, Width, rectanglebottom);
                                        rectanglebottom += (int)step_height;
                                    }
                                    break;
                            }
                            // The outer border is drawn last so no row fill covers it.
                            amber.Color = Color.Black;
                            memoryGraphics.DrawRectangle(amber, 0, 0, Width - 1, Height - 1);
                        }
                    }
                }
                // The graphics object is released before the bitmap is copied to the screen in a
                // single DrawImage.
                memoryGraphics.Dispose();
                e.Graphics.DrawImage(_backBuffer, 0, 0);
            }
            else e.Graphics.Clear(BackColor);
        }
        /// <summary>
        /// Formats minutes as H:MM with integer division; 135 gives "2:15" and 59 gives "0:59".
        /// </summary>
        string HHMM(short data)
        {
            return Convert.ToString(data / 60) + ":" + (data % 60).ToString("00");
        }
        /// <summary>
        /// Replaces _MyRecipe with a new StepRecipe for the current model and path, then sets its
        /// recipe type and number formats. Temperature always gets no decimals. The atmosphere
        /// column follows spp: carbon types get two decimals with "%C", CO2_Temp uses the
        /// temperature units, O2 gets one decimal, MV gets two decimals without units, and the rest
        /// get none.
        /// </summary>
        private void ConfigureRecipe()
        {
            _MyRecipe = new BriveNix.BrasaTecRecipe.StepRecipe(_model, _opcode_customization_path);
            //
            // set recipe type
            //
            switch (_model)
            {
                case 9220:
                    _MyRecipe.RecipeInfo.Type = BriveNix.BrasaTecRecipe.BrasaTecRecipeType._9220;
                    break;
                case 9130:
                    _MyRecipe.RecipeInfo.Type = BriveNix.BrasaTecRecipe.BrasaTecRecipeType._9130;
                    break;
                case 9205:
                    _MyRecipe.RecipeInfo.Type = BriveNix.BrasaTecRecipe.BrasaTecRecipeType._9205;
                    break;
                // 9005 shares the _9205 recipe type, so both use the same opcode set and register
                // location.
                case 9005:
                    _MyRecipe.RecipeInfo.Type = BriveNix.BrasaTecRecipe.BrasaTecRecipeType._9205;
                    break;
                case 9210:
                    _MyRecipe.RecipeInfo.Type = BriveNix.BrasaTecRecipe.BrasaTecRecipeType._9210;
                    break;
                default:
                    _MyRecipe.RecipeInfo.Type = BriveNix.BrasaTecRecipe.BrasaTecRecipeType._9200;
                    break;
            }
            //
            // set up temperature
            //
            _MyRecipe.RecipeInfo.TemperatureDecimalPlace = 0;
            _MyRecipe.RecipeInfo.TemperatureFormat = "0";
            _MyRecipe.RecipeInfo.TemperatureUnits = _tempUnits;
            //
            // set up atmosphere or its equivalent
            //
            switch (spp)
            {
                case BrasaTec.Recipe.SPPType.C_Percent:
                case BrasaTec.Recipe.SPPType.Decarb_CO:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 2;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0.00";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "%C";
                    break;
                case BrasaTec.Recipe.SPPType.CO2_Temp:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 0;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = _tempUnits;
                    break;
                case BrasaTec.Recipe.SPPType.O2_Percent:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 1;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0.0";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "%O2";
                    break;
                case BrasaTec.Recipe.SPPType.MV:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 2;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0.00";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "";
                    break;
                default:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 0;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "";
                    break;
            }
        }
        /// <summary>
        /// Sums Location.X up the parent chain, including the top-level form's own position, then
        /// adds half the form's horizontal border. For a form at X 100 with width 816 and client
        /// width 800, and this control at X 20, the result is 100 + 20 + 8 = 128.
        /// </summary>
        private int AbsoluteLeft
        {
            get
            {
                // Compute the size of the Window borders.
                int boundsWidth = (TopLevelControl.Width - TopLevelControl.ClientSize.Width) / 2;
                // Compute the control's location relative
                // to the form's client rectangle 
                int xPos = XPos(this) + boundsWidth;
                return xPos;
            }
        }
        /// <summary>
        /// Recursion ends at the control whose Parent is null, so the top-level form's Location is
        /// included.
        /// </summary>
        private int XPos(Control ctrl)
        {
            if (ctrl.Parent == null)
                return ctrl.Location.X;
            return ctrl.Location.X + XPos(ctrl.Parent);
        }
        private int AbsoluteTop
        {
            get
            {
                // Compute the size of the Window borders.
                int boundsWidth = (TopLevelControl.Width - TopLevelControl.ClientSize.Width) / 2;
                // The height taken by the title bar and top border: outer height minus client
                // height minus one side border. For 839, 800 and 8 the result is 31.
                int boundsHeight =
                    TopLevelControl.Height - TopLevelControl.ClientSize.Height - boundsWidth;
                // Compute the control's location relative to the form's client rectangle
                int yPos = YPos(this) + boundsHeight;
                return yPos;
            }
        }
        private int YPos(Control ctrl)
        {
            if (ctrl.Parent == null)
                return ctrl.Location.Y;
            return ctrl.Location.Y + YPos(ctrl.Parent);
        }
        /// <summary>
        /// Only records the point; all actions happen on mouse up.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            _mouse = new PointF(e.X, e.Y);
            base.OnMouseDown(e);
        }
        /// <summary>
        /// In Run mode a click may open the recipe control dialog. In Edit mode it finds the
        /// clicked step and column and opens the matching editor. Preview mode does nothing.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _mouse = new PointF(e.X, e.Y);
            switch (RecipeMode)
            {
                case ControlMode.Run: //running recipe
                    #region Running
                    JalriTec.DaldaVex.frmRecipeControl myRecipeControl = null;
                    // With AllowControl, only a click on the alarm band or a detail line while a
                    // step is active opens the dialog. The dialog is told whether the recipe is in
                    // hold, and it also gets the alarm code when acknowledging is allowed.
                    if (_allowControl)
                    {
                        if (_rg.alm_rec.Contains(_mouse) || _rg.detail1.Contains(_mouse) || _rg.detail2.Contains(_mouse))
                        {
                            if (_step > 0)
                            {
                                if (_SDdata[HOLD] == 0)
                                {
                                    if (AllowAlarmAcknowledge)
                                    {
                                        myRecipeControl = new JalriTec.DaldaVex.frmRecipeControl((short)Channel, false, _SDdata[SOAKTIMER], _SDdata[ALARM]);
                                    }
                                    else
                                    {
                                        myRecipeControl = new JalriTec.DaldaVex.frmRecipeControl((short)Channel, false, _SDdata[SOAKTIMER]);
                                    }
                                }
                                else
                                {
                                    if (AllowAlarmAcknowledge)
                                    {
                                        myRecipeControl = new JalriTec.DaldaVex.frmRecipeControl((short)Channel, true, _SDdata[SOAKTIMER], _SDdata[ALARM]);
                                    }
                                    else
                                    {
                                        myRecipeControl = new JalriTec.DaldaVex.frmRecipeControl((short)Channel, true, _SDdata[SOAKTIMER]);
                                    }
                                }
                            }
                        }
                    }
                    else if (AllowAlarmAcknowledge)
                    {
                        // Without AllowControl, an active alarm opens an acknowledge-only dialog
                        // wherever the click landed.
                        if (_SDdata[ALARM] != 0)
                        {
                            myRecipeControl = new JalriTec.DaldaVex.frmRecipeControl((short)Channel, _SDdata[ALARM]);
                        }
                    }
                    if (myRecipeControl != null)
                    {
                        // The dialog spans the control's width and three detail-line heights, and
                        // is placed at the alarm band's screen position before opening modally.
                        myRecipeControl.Size = new Size(Width, (int)(_rg.detail1.Height * 3));
                        myRecipeControl.Location = new Point(AbsoluteLeft, AbsoluteTop + (int)_rg.alm_rec.Top);
                        myRecipeControl.ShowDialog();
                    }
                    #endregion
                    break;
                case ControlMode.Edit: //editing recipe
                    #region Editing
                    // Clicking again commits the open edit first; an out-of-bounds value shows the
                    // bounds message and leaves the buffer unchanged.
                    if (txtEdit.Visible) CompleteEdit();
                    //
                    // edit step
                    //
                    txtEdit.Tag = 0;
                    _editStep = -1;
                    // Walks the step rectangles down by whole-pixel row heights, the same stepping
                    // OnPaint uses, until one contains the click.
                    RectangleF stepbox = new RectangleF(_rg._steps[0].Left, _rg._steps[0].Top, _rg._steps[0].Width, _rg._steps[0].Height);
                    for (int i = 0; i < _MyRecipe.RecipeInfo.Steps; i++)
                    {
                        if (stepbox.Contains(_mouse))
                        {
                            _editStep = i + 1;
                            break;
                        }
                        stepbox = new RectangleF(stepbox.Left, stepbox.Top + (int)step_height, stepbox.Width, stepbox.Height);
                    }
                    //
                    // where in the step did they click
                    //
                    if (_editStep > 0 && _editStep <= _MyRecipe.RecipeInfo.Steps)
                    {
                        // Column tests turn the click into a buffer index, step * 4 + offset. A
                        // click in step 3's atmosphere column gives Tag 14. Clicks left of
                        // tempcol, on the description, leave Tag at 0.
                        RectangleF testbox = new RectangleF(tempcol, stepbox.Top, atmcol - tempcol, stepbox.Height);
                        if (testbox.Contains(_mouse))
                        {
                            txtEdit.Tag = _editStep * 4 + 1;
                        }
                        else
                        {
                            testbox = new RectangleF(atmcol, stepbox.Top, optioncol - atmcol, stepbox.Height);
                            if (testbox.Contains(_mouse))
                            {
                                txtEdit.Tag = _editStep * 4 + 2;
                            }
                            else
                            {
                                testbox = new RectangleF(optioncol, stepbox.Top, stepbox.Right - optioncol, stepbox.Height);
                                if (testbox.Contains(_mouse))
                                {
                                    txtEdit.Tag = _editStep * 4 + 3;
                                }
                            }
                        }
                    }

                    // Zero means no value column was hit, so no editor opens.
                    if ((int)txtEdit.Tag != 0)
                    {
                        // The step's opcode decides which editor opens. The _9220 recipe type uses
                        // its own opcode table, and every other type shares the second table. Each
                        // handler then opens only for the columns that opcode uses.
                        _editOpcode = _MyRecipe.RecipeData[_editStep * 4];
                        switch (_MyRecipe.RecipeInfo.Type)
                        {
                            case BrasaTecRecipeType._9220:
                                switch (_editOpcode)
                                {
                                    case 81: // delay
                                        EditDelay();
                                        break;
                                    case 4: //soak
                                    case 80:
                                    case 83:
                                    case 84:
                                    case 85:
                                    case 88:
                                    case 89:
                                    case 90:
                                        EditSoak();
                                        break;
                                    case 7: //setpoint
                                    case 40:
                                    case 41:
                                    case 65:
                                    case 67:
                                    case 72:
                                        EditSetpoint();
                                        break;
                                    case 62: //quench
                                        EditQuench();
                                        break;
                                    case 60: //setpoint imm ramp
                                    case 63: //ramp scaled
                                    case 71: // ramp i1
                                        EditRamp();
                                        break;
                                    case 69: //set aux
                                        EditSetAux();
                                        break;
                                    case 64: // ramp r
                                        EditRampR();
                                        break;
                                    case 66: // tz
                                    case 70:
                                        EditTZInq();
                                        break;
                                    case 61:
                                    case 68:
                                    case 73:
                                    case 74:
                                    case 75:
                                    case 76:
                                    case 77:
                                    case 78:
                                    case 79:
                                    case 82:
                                    case 86:
                                    case 87:
                                        //not supported
                                        break;
                                }
                                break;
                            default:
                                switch (_editOpcode)
                                {
                                    case 1: // accepted value
                                        EditAtmInq();
                                        break;
                                    case 4: // delay
                                        EditDelay();
                                        break;
                                    case 9: // loop soak
                                    case 17:
                                    case 29:
                                    case 35:
                                    case 36:
                                    case 44:
                                    case 45:
                                    case 46:
                                        EditSoak();
                                        break;
                                    case 20: // mv inquire
                                        EditMvInq();
                                        break;
                                    case 22: // quench
                                        EditQuench();
                                        break;
                                    case 23: // ramp scale
                                    case 33: // ramp imm
                                    case 47:
                                        EditRamp();
                                        break;
                                    case 25: // set analog output(s)
                                        EditSetAux();
                                        break;
                                    case 26: // sensor fact
                                        EditFact();
                                        break;
                                    case 7: // set setpoint(temperature)
                                    case 8: // set setpoint only
                                    case 27: // set setpoint & mv 
                                    case 28: // set setpoint imm
                                    case 32: // set setpoint imm & mv
                                    case 48: // set setpoint scaled
                                        EditSetpoint();
                                        break;
                                    case 34: // setpoint to ramp
                                        EditRampR();
                                        break;
                                    case 39: // set lp3 setpoint
                                        EditSetLP3();
                                        break;
                                    case 41: // accept input(temperature) setpoint
                                        EditInInq();
                                        break;
                                    case 30: // tz
                                    case 49: //break
                                        EditTZInq();
                                        break;
                                }
                                break;
                        }
                    }
                    #endregion
                    break;
            }

            base.OnMouseUp(e);
        }
        #region Edit Routines
        #region shortest
        /// <summary>
        /// Accepted-value steps take input in the atmosphere column only.
        /// </summary>
        private void EditAtmInq()
        {
            if ((int)txtEdit.Tag % 4 == AtmOffset) // 2)
            {
                EditAtm();
            }
        }
        /// <summary>
        /// Delay steps edit only their option column, with no disable button.
        /// </summary>
        private void EditDelay()
        {
            if ((int)txtEdit.Tag % 4 == OptionOffset) // 3)
            {
                txtEdit.Text = EditOptionText;
                PlaceEdit();
            }
        }
        #endregion
        #region Shorter
        /// <summary>
        /// Soak steps edit only the option column.
        /// </summary>
        private void EditSoak()
        {
            if ((int)txtEdit.Tag % 4 == OptionOffset) // 3)
            {
                EditOption();
            }
        }
        /// <summary>
        /// Inquiry steps of this kind edit only the atmosphere column.
        /// </summary>
        private void EditMvInq()
        {
            if ((int)txtEdit.Tag % 4 == AtmOffset) // 2)
            {
                EditAtm();
            }
        }
        #endregion
        #region Short
        /// <summary>
        /// Quench steps accept temperature and atmosphere but not the option column.
        /// </summary>
        private void EditQuench()
        {
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: // 1:
                    EditTemp();
                    break;
                case AtmOffset: // 2:
                    EditAtm();
                    break;
            }
        }
        #endregion
        #region Medium
        /// <summary>
        /// Ramp steps accept all three value columns.
        /// </summary>
        private void EditRamp()
        {
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: // 1:
                    EditTemp();
                    break;
                case AtmOffset: // 2:
                    EditAtm();
                    break;
                case OptionOffset: // 3:
                    EditOption();
                    break;
            }
        }
        private void EditRampR()
        {
            //
            // same as EditRamp but without hit the atm
            //
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: //1:
                    EditTemp();
                    break;
                case OptionOffset: //3:
                    EditOption();
                    break;
            }
        }
        /// <summary>
        /// Aux steps edit only the temperature column.
        /// </summary>
        private void EditSetAux()
        {
            if ((int)txtEdit.Tag % 4 == TempOffset) // 1)
            {
                EditTemp();
            }
        }
        #endregion
        #region longer
        /// <summary>
        /// Steps of this kind edit only the option column.
        /// </summary>
        private void EditFact()
        {
            if ((int)txtEdit.Tag % 4 == OptionOffset) //3)
            {
                EditOption();
            }
        }
        /// <summary>
        /// Setpoint steps accept temperature, and atmosphere too except on the _9220 recipe type.
        /// </summary>
        private void EditSetpoint()
        {
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: // 1:
                    EditTemp();
                    break;
                case AtmOffset: // 2:
                    if (_MyRecipe.RecipeInfo.Type != BrasaTecRecipeType._9220)
                        EditAtm();
                    break;
            }
        }
        /// <summary>
        /// Only the temperature column opens an editor for this step kind.
        /// </summary>
        private void EditSetLP3()
        {
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: // 1:
                    EditTemp();
                    break;
                //the 4th value is unused
            }
        }
        private void EditInInq()
        {
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: // 1:
                    EditTemp();
                    break;
                //the 4th value is unused
            }
        }
        private void EditTZInq()
        {
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: // 1:
                    EditTemp();
                    break;
                //the 4th value is unused
            }
        }
        #endregion
        #region Edit Support Routines
        /// <summary>
        /// Fills the editor with the current atmosphere text, places it and adds the disable
        /// button.
        /// </summary>
        private void EditAtm()
        {
            txtEdit.Text = EditAtmText;
            PlaceEdit();
            PlaceDisable();
        }
        /// <summary>
        /// Fills the editor with the current temperature text, places it and adds the disable
        /// button.
        /// </summary>
        private void EditTemp()
        {
            txtEdit.Text = EditTempText;
            PlaceEdit();
            PlaceDisable();
        }
        /// <summary>
        /// The option column gets the editor alone, without the disable button.
        /// </summary>
        private void EditOption()
        {
            txtEdit.Text = EditOptionText;
            PlaceEdit();
        }
        /// <summary>
        /// The third ShowStep output is the text OnPaint draws in the atmosphere column; here it is
        /// taken in plain order.
        /// </summary>
        private string EditAtmText
        {
            get
            {
                string[] com = new string[5];
                _MyRecipe.ShowStep(_editStep, ref com[0], ref com[1], ref com[2], ref com[3], ref com[4]);
                return com[2];

            }
        }
        /// <summary>
        /// The fourth ShowStep output is the text OnPaint draws in the temperature column.
        /// </summary>
        private string EditTempText
        {
            get
            {
                string[] com = new string[5];
                _MyRecipe.ShowStep(_editStep, ref com[0], ref com[1], ref com[2], ref com[3], ref com[4]);
                return com[3];
            }
        }
        private string EditOptionText
        {
            get
            {
                string[] com = new string[5];
                _MyRecipe.ShowStep(_editStep, ref com[0], ref com[1], ref com[2], ref com[3], ref com[4]);
                return com[4];
            }
        }
        /// <summary>
        /// Places the editor from Tag alone. The row is Tag / 4 - 1 rows below the first step, so
        /// Tag 14 gives 14 / 4 - 1 = 2 rows down, step 3. The column comes from Tag % 4. The text
        /// is then selected and focused so typing replaces it.
        /// </summary>
        private void PlaceEdit()
        {
            int tempcode = (int)txtEdit.Tag;
            int stepposition_top = (int)_rg._steps[0].Top;
            for (int i = 0; i < tempcode / 4 - 1; i++) stepposition_top += (int)step_height;
            txtEdit.Top = stepposition_top;
            switch (tempcode % 4)
            {
                case TempOffset: // 1:
                    txtEdit.Width = (int)(atmcol - tempcol);
                    txtEdit.Left = (int)tempcol;
                    break;
                case AtmOffset: // 2:
                    txtEdit.Width = (int)(optioncol - atmcol);
                    txtEdit.Left = (int)atmcol;
                    break;
                case OptionOffset: // 3:
                    txtEdit.Width = Right - (int)optioncol;
                    txtEdit.Left = (int)optioncol;
                    break;
            }
            txtEdit.Visible = true;
            txtEdit.SelectAll();
            txtEdit.Focus();
        }
        /// <summary>
        /// The button is square at the editor's height. For the option column it sits inside the
        /// editor's right edge; otherwise it starts 2 pixels left of that edge, just outside the
        /// editor.
        /// </summary>
        private void PlaceDisable()
        {
            cmdDisable.Height = txtEdit.Height;
            cmdDisable.Width = cmdDisable.Height;
            if ((int)txtEdit.Tag % 4 == OptionOffset) // 3)
            {
                cmdDisable.Left = txtEdit.Right - cmdDisable.Width;
            }
            else
            {
                cmdDisable.Left = txtEdit.Right - 2;
            }
            cmdDisable.Top = txtEdit.Top;
            cmdDisable.Visible = true;
        }
        /// <summary>
        /// Stores the value only if it passes the bounds check. The grid shows it after the next
        /// tick, when RefreshData copies _edit_buffer into the recipe. On failure the editor stays
        /// open.
        /// </summary>
        private void CompleteEdit()
        {
            short EditValue = 0;
            if (EditInBound(out EditValue))
            {
                // apply temp
                _edit_buffer[(int)txtEdit.Tag] = EditValue;
                txtEdit.Visible = false;
                cmdDisable.Visible = false;
            }
       }
        /// <summary>
        /// Stores the given value with no bounds check and closes the editor; cmdDisable uses it.
        /// </summary>
        private void CompleteEdit(short editValue)
        {
            // apply temp
            _edit_buffer[(int)txtEdit.Tag] = editValue;
            txtEdit.Visible = false;
            cmdDisable.Visible = false;
        }
        /// <summary>
        /// Parses the editor text and scales it to the integer the buffer holds, then checks it
        /// against the clicked step's opcode limits. Temperature uses Loop2, atmosphere uses Loop1
        /// and the option column uses Option. On failure the bounds message appears, with empty
        /// bounds when nothing could be parsed.
        /// </summary>
        private bool EditInBound(out short EditValue)
        {
            float MyNumber = 0;
            string MyMin = "";
            string MyMax = "";
            StepOpcode MyOpcode = null;
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: // 1:
                    MyOpcode = EditOpcode(TempOffset);
                    if (GetNumber(txtEdit.Text, out MyNumber))
                    {
                        EditValue = ScaledValue(MyNumber, MyOpcode.Loop2.DecimalPlace);
                        if (EditValue >= MyOpcode.Loop2.Min && EditValue <= MyOpcode.Loop2.Max)
                        {
                            return true;
                        }
                        else
                        {
                            MyMin = (MyOpcode.Loop2.Min / Math.Pow(10, MyOpcode.Loop2.DecimalPlace)).ToString(Format(MyOpcode.Loop2.DecimalPlace));
                            MyMax = (MyOpcode.Loop2.Max / Math.Pow(10, MyOpcode.Loop2.DecimalPlace)).ToString(Format(MyOpcode.Loop2.DecimalPlace));
                        }
                    }
                    break;
                case AtmOffset: // 2:
                    MyOpcode = EditOpcode(AtmOffset);
                    if (GetNumber(txtEdit.Text, out MyNumber))
                    {
                        // Example: two atmosphere decimals and input "0.85" give 85, which must
                        // lie within Loop1's Min and Max.
                        EditValue = ScaledValue(MyNumber, MyOpcode.Loop1.DecimalPlace);
                        if (EditValue >= MyOpcode.Loop1.Min && EditValue <= MyOpcode.Loop1.Max)
                        {
                            return true;
                        }
                        else
                        {
                            MyMin = (MyOpcode.Loop1.Min / Math.Pow(10, MyOpcode.Loop1.DecimalPlace)).ToString(Format(MyOpcode.Loop1.DecimalPlace));
                            MyMax = (MyOpcode.Loop1.Max / Math.Pow(10, MyOpcode.Loop1.DecimalPlace)).ToString(Format(MyOpcode.Loop1.DecimalPlace));
                        }
                    }
                    break;
                case OptionOffset: // 3:
                    MyOpcode = EditOpcode(OptionOffset);
                    // Option text with a colon is read as hours:minutes; "1:30" becomes 90.
                    if (txtEdit.Text.Contains(":"))
                    {
                        int colonPos = txtEdit.Text.IndexOf(":");
                        if (GetNumber(txtEdit.Text.Substring(0, colonPos), out MyNumber))
                        {
                            // The float is cast to short, dropping any fraction; "1.9:00" counts
                            // as 1 hour.
                            short hours = (short)MyNumber;
                            if (GetNumber(txtEdit.Text.Substring(colonPos + 1, txtEdit.Text.Length - colonPos - 1), out MyNumber))
                            {
                                short minutes = (short)MyNumber;
                                EditValue = (short)(hours * 60 + minutes);
                                if (EditValue >= MyOpcode.Option.Min && EditValue <= MyOpcode.Option.Max)
                                {
                                    return true;
                                }
                                else
                                {
                                    // For time input, the bounds are shown as H:MM too, so 90
                                    // appears as "1:30".
                                    MyMin = (MyOpcode.Option.Min / 60).ToString("0") + ":" + (MyOpcode.Option.Min % 60).ToString("00");
                                    MyMax = (MyOpcode.Option.Max / 60).ToString("0") + ":" + (MyOpcode.Option.Max % 60).ToString("00");
                                }
                            }

                        }
                    }
                    else
                    {
                        if (GetNumber(txtEdit.Text, out MyNumber))
                        {
                            EditValue = ScaledValue(MyNumber, MyOpcode.Option.DecimalPlace);
                            if (EditValue >= MyOpcode.Option.Min && EditValue <= MyOpcode.Option.Max)
                            {
                                return true;
                            }
                            else
                            {
                                MyMin = (MyOpcode.Option.Min / Math.Pow(10, MyOpcode.Option.DecimalPlace)).ToString(Format(MyOpcode.Option.DecimalPlace));
                                MyMax = (MyOpcode.Option.Max / Math.Pow(10, MyOpcode.Option.DecimalPlace)).ToString(Format(MyOpcode.Option.DecimalPlace));
                            }
                        }
                    }
                    break;
            }
            // Every failing path ends here, including unparseable text, so the caller always gets
            // EditValue 0 and false.
            EditValue = 0;
            MessageBox.Show("Edited value is out of bounds (" + MyMin + " - " + MyMax + ")");
            return false;
        }
        /// <summary>
        /// Format strings for 1 to 4 decimal places; any other count, including 0, gives "0".
        /// </summary>
        private string Format(int DecimalPlaces)
        {
            switch (DecimalPlaces)
            {
                case 1:
                    return "0.0";
                case 2:
                    return "0.00";
                case 3:
                    return "0.000";
                case 4:
                    return "0.0000";
                default:
                    return "0";
            }
        }
        private StepOpcode EditOpcode(int Offset)
        {
            // Subtracting the column offset from the tag gives the buffer index of the step's opcode
            // word; its value selects the opcode whose limits apply.
            return _MyRecipe.RecipeInfo.Opcodes[_MyRecipe.RecipeInfo.OpcodeByValue((short)_MyRecipe.RecipeData[(int)txtEdit.Tag - Offset])];
        }
        // The typed number scaled to an integer by the decimal places, held within the 16-bit range
        // before the cast so a value past it cannot wrap into the opcode's limits.
        private static short ScaledValue(float MyNumber, int DecimalPlace)
        {
            // Example: 0.85 at 2 places gives 85, and 500 at 2 places gives 50000, which is held
            // to 32767.
            return (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(MyNumber * Math.Pow(10, DecimalPlace), DecimalPlace)));
        }
        /// <summary>
        /// Takes the longest leading run of characters that VB's IsNumeric accepts; "12abc" gives
        /// 12, and text that does not start with a number returns false with 0.
        /// </summary>
        private bool GetNumber(string Text, out float MyNumber)
        {
            string mytext = "";
            for (int i = 1; i <= Text.Length; i++)
            {
                if (Information.IsNumeric(Text.Substring(0, i)))
                {
                    mytext = Text.Substring(0, i);
                }
                else
                {
                    break;
                }
            }
            if (mytext.Length > 0)
            {
                MyNumber = Convert.ToSingle(mytext);
                return true;
            }
            else
            {
                MyNumber = 0;
                return false;
            }
        }
        #endregion
        #endregion
        #region Remaining Time Estimator
        /// <summary>
        /// Minutes added to the instrument's remaining time; reset at the start of each estimate.
        /// </summary>
        private short _estimated_minutes = 0;
        public short ProcessVariableAtm
        {
            get
            {
                return _pv1;
            }
            set
            {
                _pv1 = value;
            }
        }
        short _pv1 = 0;
        /// <summary>
        /// Starting temperature for the estimate when no earlier step supplies a setpoint.
        /// </summary>
        public short ProcessVariableTemp
        {
            get
            {
                return _pv2;
            }
            set
            {
                _pv2 = value;
            }
        }
        short _pv2 = 0;
        /// <summary>
        /// Read by RefreshData on each Run-mode poll; changing it takes effect on the next tick.
        /// </summary>
        public bool IncludeEstimatedRemainingTime
        {
            get
            {
                return _include_estimated_remaining_time;
            }
            set
            {
                _include_estimated_remaining_time = value;
            }
        }
        bool _include_estimated_remaining_time = false;
        /// <summary>
        /// Walks from the last step down to just after the current one. For each ramp-R step it
        /// reads words +1 and +3, searches backwards for the nearest step with a temperature
        /// setpoint (ProcessVariableTemp if none), and adds the minutes MinutesToSetpoint returns.
        /// </summary>
        private void EstimateAdditionalRampRRuntime()
        {
            _estimated_minutes = 0;
            short tempSetpoint = Int16.MinValue;
            short attempSetpoint = Int16.MinValue;
            short atRate = Int16.MinValue;
            if (_step > 0)
            {
                tempSetpoint = Int16.MinValue;
                attempSetpoint = Int16.MinValue;
                atRate = Int16.MinValue;
                for (int i = _rg.RecipeSteps; i > _step; i--)
                {
                    atRate = Int16.MinValue;
                    attempSetpoint = Int16.MinValue;
                    short opcode = _SDdata[RUNBUFFER + i * 4];
                    if (IsRampR(opcode))
                    {
                        atRate = _SDdata[RUNBUFFER + i * 4 + TempOffset];
                        attempSetpoint = _SDdata[RUNBUFFER + i * 4 + OptionOffset];
                        // The backward search may go below the current step, and it stops at step
                        // 0.
                        do
                        {
                            i--;
                        } while (!MyTempSetpoint((Int16)i, out tempSetpoint) && i > 0);
                        if (i > 0)
                        {
                            _estimated_minutes = (Int16)(_estimated_minutes + MinutesToSetpoint(_SDdata[RUNBUFFER + i * 4 + TempOffset], atRate, attempSetpoint));
                        }
                        else
                        {
                            _estimated_minutes = (Int16)(_estimated_minutes + MinutesToSetpoint(ProcessVariableTemp, atRate, attempSetpoint));
                        }
                        // Steps the index back up so the outer loop's decrement lands on the step
                        // where the search stopped. Steps passed over by the search are not
                        // checked again as ramps.
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Minutes for the current step alone, when it is a ramp-R step, measured from
        /// ProcessVariableTemp.
        /// </summary>
        private short CurrentStepEstimatedRemainingTime
        {
            get
            {
                short ret = 0;
                if (_SDdata.Length > _step * 4 + 2)
                {
                    if (IsRampR(_SDdata[RUNBUFFER + _step * 4]))
                    {
                        ret = MinutesToSetpoint(ProcessVariableTemp, _SDdata[RUNBUFFER + _step * 4 + TempOffset], _SDdata[RUNBUFFER + _step * 4 + OptionOffset]);
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// The distance divided by the rate and rounded; PV 1500, setpoint 1650 and rate 40 give
        /// 150 / 40 = 3.75, rounded to 4. No distance or a rate of 0 or below gives 0.
        /// </summary>
        private short MinutesToSetpoint(short PV, short Setpoint, short Rate)
        {
            decimal rdiff = Math.Abs(Setpoint - PV);
            if (rdiff != 0 && Rate > 0)
            {
                return (short)(Math.Round(rdiff / Rate));
            }
            return 0;
        }
        /// <summary>
        /// The ramp-R opcode depends on recipe type: 64 on _9220 and 34 on every other type.
        /// </summary>
        private bool IsRampR(short Opcode)
        {
            switch (_MyRecipe.RecipeInfo.Type)
            {
                case BrasaTecRecipeType._9220:
                    if (Opcode == 64)   // this is ramp T-3 used on 9220 - x220 drum systems
                    {
                        return true;
                    }
                    break;
                default:
                    if (Opcode == 34)   // this is ramp r opcode
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Takes word +1 of the step as the temperature setpoint when the opcode is in the type's
        /// list and the word is not -301. Any other case returns false, leaving Setpoint at -301.
        /// </summary>
        private bool MyTempSetpoint(short Step, out short Setpoint)
        {
            Setpoint = -301;
            if (_SDdata.Length > (Step) * 4 - 1)
            {
                switch (_MyRecipe.RecipeInfo.Type)
                {
                    case BrasaTecRecipeType._9220:
                        switch (_SDdata[RUNBUFFER + Step * 4])
                        {
                            case 40: //ptc's
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:
                            case 60: //ramp R
                            case 63: //ramp scaled
                            case 64:
                            case 65: //setpoints
                            case 71: //i1 ramp
                            case 72:
                                if (_SDdata[RUNBUFFER + Step * 4 + 1] != -301)
                                {
                                    Setpoint = _SDdata[RUNBUFFER + Step * 4 + 1];
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    default:
                        switch (_SDdata[RUNBUFFER + Step * 4])
                        {
                            case 7: //setpoints
                            case 8:
                            case 23: //ramps
                            case 28:
                            case 33:
                            case 34: //setpoint imm ramp 
                            case 47:
                            case 48:
                                if (_SDdata[RUNBUFFER + Step * 4 + 1] != -301)
                                {
                                    Setpoint = _SDdata[RUNBUFFER + Step * 4 + 1];
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// The temperature column gets -301, the value MyTempSetpoint skips, and the atmosphere
        /// column gets -1. Neither goes through the bounds check, and the option column is left
        /// unchanged.
        /// </summary>
        private void cmdDisable_Click(object sender, EventArgs e)
        {
            switch ((int)txtEdit.Tag % 4)
            {
                case TempOffset: //1:
                    CompleteEdit(-301);
                    break;
                case AtmOffset: // 2:
                    CompleteEdit(-1);
                    break;
            }
        }
        /// <summary>
        /// Enter commits through the bounds check. Escape hides the editor and discards the typed
        /// text, leaving the buffer unchanged.
        /// </summary>
        private void txtEdit_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CompleteEdit();
            }
            if (e.KeyCode == Keys.Escape)
            {
                txtEdit.Visible = false;
                cmdDisable.Visible = false;
            }
        }
        /// <summary>
        /// Accepts 0 to 4 decimal places for valves 1 to 4 and ignores any other input. It acts on
        /// the current recipe object, which ConfigureRecipe replaces.
        /// </summary>
        public void SetValveDecimal(int ValveNumber, int DecimalPlace)
        {
            if (DecimalPlace >= 0 && DecimalPlace < 5)
            {
                switch (ValveNumber)
                {
                    case 1:
                        _MyRecipe.RecipeInfo.Valve1Decimal = DecimalPlace;
                        break;
                    case 2:
                        _MyRecipe.RecipeInfo.Valve2Decimal = DecimalPlace;
                        break;
                    case 3:
                        _MyRecipe.RecipeInfo.Valve3Decimal = DecimalPlace;
                        break;
                    case 4:
                        _MyRecipe.RecipeInfo.Valve4Decimal = DecimalPlace;
                        break;
                }
            }
        }
        /// <summary>
        /// Passes the descriptions to the current recipe object, which a later ConfigureRecipe
        /// replaces.
        /// </summary>
        public void SetValveText(List<string> ValveText)
        {
            _MyRecipe.RecipeInfo.SetValveDescriptions(ValveText);
        }
    }
}
