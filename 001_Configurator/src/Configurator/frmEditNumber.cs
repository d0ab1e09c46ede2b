/*
 * Modal dialog for editing one device value: a scaled number, a bit field inside a register, a
 * multiplier-scaled number, a date and time, or a number the caller writes itself. The constructor
 * picks the mode and captures the register index, limits and starting value. The Load handler sets
 * up the spinner or the date picker. The OK handler converts the entry to 16-bit words and writes
 * them with Global.I.DC.ConfirmRequest starting at the register. Callers read the result
 * afterwards through NewValue and WriteData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Configurator
{
    public class frmEditNumber : Form
    {
        /// <summary>
        /// Constructors that take a register index but set no type keep the default, number, so
        /// they write on OK.
        /// </summary>
        public enum NumericEditType { number, datetime, number_no_write };
        private string _prompt;
        /// <summary>
        /// -1 in both means the whole register; otherwise the field spans bits _sbit to _ebit
        /// inclusive.
        /// </summary>
        private int _sbit = -1;
        private int _ebit = -1;
        private int _idx;
        private int _decimal_place;
        private short _new_value;
        /// <summary>
        /// These defaults apply when a constructor sets no limit, so a form built without a minimum
        /// starts at 0.
        /// </summary>
        private int _max = 1;
        private int _min;
        /// <summary>
        /// Only read when _use_multiplier is true; the register holds the shown value times this
        /// factor.
        /// </summary>
        private double _multiplier = -1.0;
        private decimal _original_value;
        private NumericEditType _type;
        private DateTime _dtv;
        private bool _use_multiplier = false;
        /// <summary>
        /// Words sent by the last OK, exposed through WriteData.
        /// </summary>
        private List<short> wd = new List<short>();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button MyCancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.NumericUpDown Value;
        private System.Windows.Forms.Label Prompt;
        private System.Windows.Forms.DateTimePicker DateTimePicker;

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MyCancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.Value = new System.Windows.Forms.NumericUpDown();
            this.Prompt = new System.Windows.Forms.Label();
            this.DateTimePicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.Value)).BeginInit();
            this.SuspendLayout();
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(181, 77);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 3;
            this.MyCancelButton.Text = "Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = true;
            this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(100, 77);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // Value
            // 
            this.Value.Location = new System.Drawing.Point(54, 37);
            this.Value.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.Value.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.Value.Name = "Value";
            this.Value.Size = new System.Drawing.Size(120, 20);
            this.Value.TabIndex = 4;
            // 
            // Prompt
            // 
            this.Prompt.AutoSize = true;
            this.Prompt.Location = new System.Drawing.Point(12, 9);
            this.Prompt.Name = "Prompt";
            this.Prompt.Size = new System.Drawing.Size(35, 13);
            this.Prompt.TabIndex = 5;
            this.Prompt.Text = "label1";
            // 
            // DateTimePicker
            // 
            this.DateTimePicker.CustomFormat = "M/d/yyyy H:mm";
            this.DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePicker.Location = new System.Drawing.Point(54, 37);
            this.DateTimePicker.Name = "DateTimePicker";
            this.DateTimePicker.Size = new System.Drawing.Size(139, 20);
            this.DateTimePicker.TabIndex = 6;
            this.DateTimePicker.Visible = false;
            // 
            // frmEditNumber
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(268, 112);
            this.Controls.Add(this.Prompt);
            this.Controls.Add(this.Value);
            this.Controls.Add(this.MyCancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.DateTimePicker);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditNumber";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit";
            this.Load += new System.EventHandler(this.frmEditNumber_Load);
            this.Activated += new System.EventHandler(this.EditNumber_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.Value)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Number mode that never writes: the caller supplies the value and limits and reads the
        /// result from NewValue.
        /// </summary>
        public frmEditNumber(string prompt, decimal original_value,
            int min, int max, int decimal_place)
        {
            _prompt = prompt;
            _min = min;
            _max = max;
            _original_value = original_value;
            _decimal_place = CheckDP(decimal_place);
            _type = NumericEditType.number_no_write;
            InitializeComponent();
        }

        /// <summary>
        /// Date mode; OK writes seven words starting at data_idx.
        /// </summary>
        public frmEditNumber(string prompt, int data_idx, DateTime dtv)
        {
            _prompt = prompt;
            _idx = data_idx;
            _dtv = dtv;
            _type = NumericEditType.datetime;
            InitializeComponent();
        }

        /// <summary>
        /// Opens at the register value divided by 10^decimal_place, so 1234 with 2 places shows
        /// 12.34; the minimum stays 0.
        /// </summary>
        public frmEditNumber(string prompt, int data_idx,
            int decimal_place, int max)
        {
            _prompt = prompt;
            _idx = data_idx;
            _decimal_place = CheckDP(decimal_place);
            _max = max;
            _original_value = Convert.ToDecimal(Math.Round(
                ((Convert.ToDouble(Global.I.ActiveDevice.data[_idx]) /
                Math.Pow(10, Convert.ToDouble(decimal_place))))
                , decimal_place));
            InitializeComponent();
        }

        public frmEditNumber(string prompt, int data_idx,
            int decimal_place, int max, int min)
        {
            _prompt = prompt;
            _idx = data_idx;
            _decimal_place = CheckDP(decimal_place);
            _max = max;
            _min = min;
            _original_value = Convert.ToDecimal(Math.Round(
                ((Convert.ToDouble(Global.I.ActiveDevice.data[_idx]) /
                Math.Pow(10, Convert.ToDouble(decimal_place))))
                , decimal_place));
            InitializeComponent();
        }

        /// <summary>
        /// The starting value is read at Load as register / multiplier, rounded to _decimal_place,
        /// which this form leaves at 0; for example, 250 with factor 10 shows 25.
        /// </summary>
        public frmEditNumber(string prompt, int data_idx, double multiplier,
            int max, int min)
        {
            _prompt = prompt;
            _idx = data_idx;
            _multiplier = multiplier;
            _max = max;
            _min = min;
            _use_multiplier = true;
            InitializeComponent();
        }

        /// <summary>
        /// Single-bit form; it works like the range form below with the start and end bit equal.
        /// </summary>
        public frmEditNumber(string prompt, int data_idx, int decimal_place,
            int max, int min, int bit)
        {
            _prompt = prompt;
            _idx = data_idx;
            _decimal_place = CheckDP(decimal_place);
            // A bit outside 0 to 15 leaves the field unset, so the whole register is edited.
            if(bit > -1 && bit < 16)
            {
                _sbit = bit;
                _ebit = bit;
            }
            _max = max;
            _original_value = StartValue();
            InitializeComponent();
        }

        public frmEditNumber(string prompt, int data_idx, int decimal_place,
            int max, int min, int start_bit, int end_bit)
        {
            _prompt = prompt;
            _idx = data_idx;
            _decimal_place = CheckDP(decimal_place);
            // The end bit must be strictly above the start bit; equal or out-of-range bits fall
            // back to the whole register.
            if(end_bit > start_bit && end_bit < 16 && start_bit > -1)
            {
                _sbit = start_bit;
                _ebit = end_bit;
            }
            _max = max;
            _min = min;
            _original_value = StartValue();
            InitializeComponent();
        }

        /// <summary>
        /// The value the bit-field forms open at: the field's current value (or the register's,
        /// when no bits are set), scaled down by 10^decimal_place.
        /// </summary>
        private decimal StartValue()
        {
            short v = Global.I.ActiveDevice.data[_idx];
            if (_sbit != -1)
            {
                v = new BrasaTec.CMath().ValueOfBits(v, _sbit, _ebit);
            }
            return Convert.ToDecimal(Math.Round(v / Math.Pow(10, _decimal_place), _decimal_place));
        }

        /// <summary>
        /// Clamps the decimal places to 0..4, so 7 becomes 4 and -2 becomes 0.
        /// </summary>
        private int CheckDP(int dp)
        {
            if(dp > -1 && dp < 5)
            {
                return dp;
            }
            else if(dp < 0)
            {
                return 0;
            }
            else
            {
                return 4;
            }
        }

        /// <summary>
        /// Both number modes set up the same spinner; only the number mode with a multiplier reads
        /// its starting value here.
        /// </summary>
        private void frmEditNumber_Load(object sender, EventArgs e)
        {
            List<short> sda = new List<short>();
            switch(_type)
            {
                case NumericEditType.number:
                    DateTimePicker.Visible = false;
                    Value.Visible = true;
                    Value.DecimalPlaces = _decimal_place;
                    if(_decimal_place > 0)
                    {
                        // The step is one unit in the last shown place, for example 0.01 for two
                        // places.
                        Value.Increment = Convert.ToDecimal(1d/Math.Pow(10d,_decimal_place));
                    }
                    else
                    {
                        Value.Increment = 1;
                    }
                    // NumericUpDown.Value throws when set outside its range, so the starting value
                    // is clamped to these limits below.
                    Value.Minimum = _min;
                    Value.Maximum = _max;
                    if (_use_multiplier)
                    {
                        _original_value = Convert.ToDecimal(Math.Round(Global.I.GetData(_idx, 1)[0] / _multiplier, _decimal_place));
                    }
                    else
                    {
                        sda = Global.I.GetData(_idx, 1);
                    }
                    // An out-of-range starting value is shown at the nearest limit; 150 with a
                    // maximum of 100 shows 100.
                    if(_original_value > Value.Maximum)
                    {
                        Value.Value = Value.Maximum;
                    }
                    else if(_original_value < Value.Minimum)
                    {
                        Value.Value = Value.Minimum;
                    }
                    else
                    {
                        Value.Value = _original_value;
                    }
                    break;
                case NumericEditType.number_no_write:
                    DateTimePicker.Visible = false;
                    Value.Visible = true;
                    Value.DecimalPlaces = _decimal_place;
                    if(_decimal_place > 0)
                    {
                        Value.Increment = Convert.ToDecimal(1d / Math.Pow(10d, _decimal_place));
                    }
                    else
                    {
                        Value.Increment = 1;
                    }
                    Value.Minimum = _min;
                    Value.Maximum = _max;
                    if(_original_value > Value.Maximum)
                    {
                        Value.Value = Value.Maximum;
                    }
                    else if(_original_value < Value.Minimum)
                    {
                        Value.Value = Value.Minimum;
                    }
                    else
                    {
                        Value.Value = _original_value;
                    }
                    break;
                case NumericEditType.datetime:
                    DateTimePicker.Visible = true;
                    Value.Visible = false;
                    DateTimePicker.Value = _dtv;
                    break;
                default:
                    break;
            }

            Prompt.Text = _prompt;
        }

        private void MyCancelButton_Click(object sender, EventArgs e)
        {
            // this value isn't used, but it helps ease up form flow
            // when using a ShowDialog call.
            this.DialogResult = DialogResult.Cancel;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            wd = new List<short>();
            switch(_type)
            {
                case NumericEditType.number:
                    if(_use_multiplier)
                    {
                        try
                        {
                            // Multiplies back to register units and rounds half away from zero:
                            // 2.5 with factor 10 gives 25, and 0.25 gives 3.
                            _new_value = (short)Math.Round(_multiplier
                                * (double)Value.Value, MidpointRounding.AwayFromZero);
                            wd = new List<short>();
                            // Bit-field merge: the new value is shifted to the field start, and
                            // each bit in the range is toggled in a copy of the current register
                            // where the two differ, leaving bits outside the field unchanged. For
                            // example, register 0x00F0 with bits 4 to 7 and value 3 shifts to
                            // 0x0030; bits 6 and 7 differ and are cleared, giving 0x0030. Value
                            // bits wider than the field are dropped.
                            if (_sbit != -1 && _ebit != -1)
                            {
                                short bit = Global.I.ActiveDevice.data[_idx];
                                _new_value <<= _sbit;
                                for (int i = _sbit; i <= _ebit; i++)
                                {
                                    if ((bit >> i & 1) != (_new_value >> i & 1))
                                    {
                                        bit ^= (short)(1 << i);
                                    }
                                }
                                wd.Add(bit);
                            }
                            else
                            {
                                wd.Add(_new_value);
                            }
                            // Any exception in this block, including one from the write, is
                            // swallowed below, and the dialog still ends with OK.
                            Global.I.DC.ConfirmRequest(_idx, wd);
                        }
                        catch
                        {
                            // gets used by sum(x) programs, where user can type in text.
                            // this prevents all changes.
                        }
                    }
                    else
                    {
                        try
                        {
                            // Scales by 10^places and adds or subtracts 0.5/10^places before the
                            // cast truncates toward zero. With 0 places that rounds half away from
                            // zero; with more places it only nudges past floating-point error. For
                            // example, 0.29 * 100 is just under 29 and would truncate to 28
                            // without the nudge.
                            double round = Math.Pow(10d, _decimal_place);
                            if(Value.Value < 0)
                            {
                                _new_value = (short)((double)Value.Value *
                                    round - 0.5 / round);
                            }
                            else
                            {
                                _new_value = (short)((double)Value.Value * 
                                    round + 0.5 / round);
                            }
                            wd = new List<short>();
                            if (_sbit != -1 && _ebit != -1)
                            {
                                // Same bit-field merge as in the multiplier branch above.
                                short bit = Global.I.ActiveDevice.data[_idx];
                                _new_value <<= _sbit;
                                for (int i = _sbit; i <= _ebit; i++)
                                {
                                    if ((bit >> i & 1) != (_new_value >> i & 1))
                                    {
                                        bit ^= (short)(1 << i);
                                    }
                                }
                                wd.Add(bit);
                            }
                            else
                            {
                                wd.Add(_new_value);
                            }
                            Global.I.DC.ConfirmRequest(_idx, wd);
                        }
                        catch
                        {
                            // gets used by sum(x) programs, where user can type in text.
                            // this prevents all changes.
                        }
                    }
                    break;
                case NumericEditType.datetime:
                    try
                    {
                        wd = new List<short>();
                        // Seven words in order: year, month, day, day of week with Sunday as 0,
                        // hour, minute, second.
                        wd.Add(Convert.ToInt16(DateTimePicker.Value.Year));
                        wd.Add(Convert.ToInt16(DateTimePicker.Value.Month));
                        wd.Add(Convert.ToInt16(DateTimePicker.Value.Day));
                        wd.Add(Convert.ToInt16(DateTimePicker.Value.DayOfWeek));
                        wd.Add(Convert.ToInt16(DateTimePicker.Value.Hour));
                        wd.Add(Convert.ToInt16(DateTimePicker.Value.Minute));
                        wd.Add(Convert.ToInt16(DateTimePicker.Value.Second));
                        Global.I.DC.ConfirmRequest(_idx, wd);
                    }
                    catch
                    {
                        // gets used by sum(x) programs, where user can type in text.
                        // this prevents all changes.
                    }
                    break;
                case NumericEditType.number_no_write:
                    // Converts as in the number mode but writes nothing; wd stays empty and the
                    // caller takes the result from NewValue.
                    try
                    {
                        double round = Math.Pow(10d, _decimal_place);
                        if(Value.Value < 0)
                        {
                            _new_value = (short)((double)Value.Value *
                                round - 0.5 / round);
                        }
                        else
                        {
                            _new_value = (short)((double)Value.Value *
                                round + 0.5/round);
                        }
                    }
                    catch
                    {
                    }
                    
                    break;
                default:
                    break;
            }
            // Set in every mode, even when a conversion or write failed.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Raw register value from the last OK; in bit-field modes it is already shifted, so 3 in
        /// bits 4 to 7 reads 48.
        /// </summary>
        public short NewValue()
        {
            return this._new_value;
        }

        /// <summary>
        /// Empty until OK runs and in the no-write mode; each OK starts a new list.
        /// </summary>
        public List<short> WriteData
        {
            get
            {
                return this.wd;
            }
        }

        /// <summary>
        /// Each time the form activates, focuses the spinner and selects, from the first character,
        /// as many characters as the value's string form has.
        /// </summary>
        private void EditNumber_Activated(object sender, EventArgs e)
        {
            this.Value.Focus();
            string tmp = this.Value.Value.ToString();
            this.Value.Select(0, tmp.Length);
        }
    }   // end of class frmEditNumber
}
