/*
 * Edits one recipe setting, held as a short, a string or a bit mask, by showing a single editor
 * child that fits the constructor used; one constructor also adds a Disable checkbox. Each
 * constructor calls InitializeComponent to create the children and HideEverything to hide and
 * undock them all. It then shows and docks the child it needs and records the kind in _type.
 * Reading Value calls MyValue, which reads back from the child chosen by _type. Writing Value only
 * stores into _value, which only the combo case returns, and only when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Configurator.RecipeEdit
{
    public class RecipeEditBase : System.Windows.Forms.UserControl
    {
        private EditType _type;
        /// <summary>
        /// When true and chk is ticked, MyValue returns _disable_value for numeric, hour-minute and
        /// combo editors, or an empty string for text, instead of what the editor shows.
        /// </summary>
        private bool _enable_disable;
        private short _disable_value;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cbo;
        private System.Windows.Forms.NumericUpDown nud;
        private System.Windows.Forms.TextBox txt;
        private System.Windows.Forms.Panel panHHMM;
        private System.Windows.Forms.NumericUpDown nudMM;
        private System.Windows.Forms.NumericUpDown nudHH;
        private System.Windows.Forms.CheckBox chk;
        private System.Windows.Forms.CheckedListBox chklb;
        /// <summary>
        /// Whatever SetValue last stored; after construction this is the value passed to the
        /// constructor.
        /// </summary>
        private object _value = 0;
        /// <summary>
        /// Size of one displayed unit; MyValue divides nud.Value by it to recover the raw short, so
        /// with 0 decimal places it is 1 and values pass through unscaled.
        /// </summary>
        private double _multiplier = 1;
        /// <summary>
        /// Raw value for each combo item, indexed like cbo.Items; MyValue reads the entry at
        /// SelectedIndex, so the list needs at least as many entries as there are items.
        /// </summary>
        private List<short> _corresponding_values = new List<short>();

        //default constructor -- nud, 0, min 0, max 100
        public RecipeEditBase()
        {
            InitializeComponent();
            //make nud visible
            HideEverything();
            // Only nud is left visible, ranging 0 to 100 and read back unscaled.
            nud.Visible = true;
            nud.Minimum = 0;
            nud.Maximum = 100;
            nud.Value = 0;
            _multiplier = 1;
            _type = EditType.numeric;
        }

        //hourminute constructor
        public RecipeEditBase(short value, short min, short max)
        {
            InitializeComponent();
            HideEverything();
            _type = EditType.hourminute;
            SetValue(value);
            panHHMM.Visible = true;
            panHHMM.Dock = System.Windows.Forms.DockStyle.Top;
            nudMM.Minimum = 0;
            nudHH.Minimum = 0;
            // Maxima above 58 split the value into hours and minutes: a max of 150 allows hours 0
            // to 2, since 150 / 60 is 2 in integer division, and minutes 0 to 59. Smaller maxima
            // hide the hour box, so the minutes box alone holds the value.
            if (max > 58)
            {
                nudMM.Maximum = 59;
                nudMM.Value = (decimal)((short)Value % 60);
                nudHH.Maximum = (decimal)(max / 60);
                nudHH.Value = (decimal)((short)Value / 60);
                nudHH.Visible = true;
            }
            else
            {
                nudMM.Maximum = max;
                nudHH.Value = 0;
                nudHH.Maximum = 0;
                nudHH.Visible = false;
            }
            nud.DecimalPlaces = 0;
            _multiplier = 1;
        }
        
        //external constructor -- nud[min, max, decimalplace]
        public RecipeEditBase(EditType type, short value, short min, short max, short decimalplace)
        {
            InitializeComponent();
            HideEverything();
            _type = EditType.numeric;
            SetValue(value);
            nud.Visible = true;
            nud.Dock = System.Windows.Forms.DockStyle.Top;
            nud.DecimalPlaces = decimalplace;
            // Limits and value arrive as raw shorts and are shown divided by 10 to the power of
            // decimalplace: with 1 place, min 0, max 500 and value 235 give a range of 0.0 to 50.0
            // showing 23.5, stepping by 0.1.
            nud.Minimum = min / (decimal)Math.Pow(10, decimalplace);
            nud.Maximum = max / (decimal)Math.Pow(10, decimalplace);
            _multiplier = 1 / Math.Pow(10, decimalplace);
            nud.Increment = (decimal)_multiplier;
            // Minimum and Maximum are set first because NumericUpDown rejects a Value outside its
            // range.
            nud.Value = value / (decimal)Math.Pow(10, decimalplace);
        }

        //external constructor -- nud[min, max, decimalplace]
        // WITH DISABLE FUNCTIONALITY
        public RecipeEditBase(EditType type, short value, short min, short max, short decimalplace, short disable_value)
        {
            InitializeComponent();
            HideEverything();
            _type = EditType.numeric;
            SetValue(value);
            nud.Visible = true;
            nud.Dock = System.Windows.Forms.DockStyle.Top;
            nud.DecimalPlaces = decimalplace;
            nud.Minimum = min / (decimal)Math.Pow(10, decimalplace);
            nud.Maximum = max / (decimal)Math.Pow(10, decimalplace);
            _multiplier = 1 / Math.Pow(10, decimalplace);
            nud.Increment = (decimal)_multiplier;
            nud.Value = value / (decimal)Math.Pow(10, decimalplace);
            // Set after HideEverything, which would otherwise reset it to 0.
            _disable_value = disable_value;

            // chk is placed just under nud by location rather than docked, so both stay visible.
            chk.Visible = true;
            chk.Location = new System.Drawing.Point(0, nud.Bottom);
            _enable_disable = true;
            chk.Text = "Disable";
        }

        //text constructor -- txt
        public RecipeEditBase(string value)
        {
            InitializeComponent();
            HideEverything();
            _type = EditType.text;
            txt.Visible = true;
            txt.Dock = System.Windows.Forms.DockStyle.Top;
            SetValue(value);
            txt.Text = (string)Value;
        }

        //external constructor -- cbo [text values]
        public RecipeEditBase(short value, List<string> selections)
        {
            InitializeComponent();
            HideEverything();
            _type = EditType.combo;
            cbo.Visible = true;
            cbo.Dock = System.Windows.Forms.DockStyle.Top;
            cbo.Items.Clear();
            _corresponding_values = new List<short>();
            // Without a values list each item's raw value is its own index, so the third item
            // reads back as 2.
            foreach (string s in selections)
            {
                _corresponding_values.Add((short)cbo.Items.Count);
                cbo.Items.Add(s);
            }
            SetValue(value);
        }

        //external constructor -- cbo [text values, actual values]
        public RecipeEditBase(short value, List<string> selections, List<short> values)
        {
            InitializeComponent();
            HideEverything();
            _type = EditType.combo;
            cbo.Visible = true;
            cbo.Dock = System.Windows.Forms.DockStyle.Top;
            cbo.Items.Clear();
            _corresponding_values = new List<short>();
            foreach (string s in selections)
            {
                cbo.Items.Add(s);
            }
            foreach (short s in values)
            {
                _corresponding_values.Add(s);
            }
            // Items beyond the end of values read back as 0: three selections with values 10 and
            // 20 read back 10, 20 and 0. Surplus values stay in the list, but reads only index it
            // by SelectedIndex.
            if (_corresponding_values.Count < cbo.Items.Count)
            {
                for (int ii = _corresponding_values.Count; ii < cbo.Items.Count; ii++)
                {
                    _corresponding_values.Add(0);
                }
            }
            SetValue(value);
        }

        //external constructor -- checklist
        public RecipeEditBase(short value, int check_count, string item_text)
        {
            InitializeComponent();
            HideEverything();
            _type = EditType.checklist;
            chklb.Visible = true;
            chklb.Dock = System.Windows.Forms.DockStyle.Top;
            chklb.Items.Clear();
            for (int ii = 0; ii < check_count; ii++)
            {
                // Items are numbered from 1, so item_text "A" with a count of 3 gives "A 1" to "A
                // 3". Item ii is ticked when bit ii of value is set.
                chklb.Items.Add(item_text + " " + (ii + 1).ToString(), ((value >> ii) & 1) != 0);
            }

            SetValue(value);
        }


        /// <summary>
        /// Returns every child to hidden and undocked and clears the disable state, so each
        /// constructor starts from the same layout; disable settings must therefore be made after
        /// this call.
        /// </summary>
        private void HideEverything()
        {
            cbo.Visible = false;
            cbo.Dock = System.Windows.Forms.DockStyle.None;
            nud.Visible = false;
            nud.Dock = System.Windows.Forms.DockStyle.None;
            chk.Visible = false;
            chk.Dock = System.Windows.Forms.DockStyle.None;
            panHHMM.Visible = false;
            panHHMM.Dock = System.Windows.Forms.DockStyle.None;
            chklb.Visible = false;
            chklb.Dock = System.Windows.Forms.DockStyle.None;
            txt.Visible = false;
            txt.Dock = System.Windows.Forms.DockStyle.None;

            _enable_disable = false;
            _disable_value = 0;
        }

        public Object Value
        {
            get { return MyValue(); }
            set { SetValue(value); }
        }

        private Object MyValue()
        {
            switch(_type)
            {
                case EditType.numeric:
                    // A ticked Disable box takes precedence over the editor's contents.
                    if (_enable_disable && chk.Checked)
                    {
                        return _disable_value;
                    }
                    // Undoes the display scaling from the constructor and casts to short, dropping
                    // any fraction left over.
                    return (short)((double)nud.Value / _multiplier);
                case EditType.hourminute:
                    if (_enable_disable && chk.Checked)
                    {
                        return _disable_value;
                    }
                    // Each hour counts as 60 minutes, so 2 hours and 15 minutes read as 135.
                    return (short)((short)(nudHH.Value) * 60 + (short)(nudMM.Value));
                case EditType.text:
                    if (_enable_disable && chk.Checked)
                    {
                        return "";
                    }
                    return txt.Text;
                case EditType.combo:
                    if (_enable_disable && chk.Checked)
                    {
                        return _disable_value;
                    }
                    // No shown constructor selects an item, so until the user picks one this
                    // returns the stored _value.
                    if (cbo.SelectedIndex < 0)
                    {
                        return _value;
                    }
                    return _corresponding_values[cbo.SelectedIndex];
                case EditType.checklist:
                    // Each ticked item sets its bit, so items 1 and 3 ticked give 5.
                    short bits = 0;
                    foreach (int ii in chklb.CheckedIndices)
                    {
                        bits |= (short)(1 << ii);
                    }
                    return bits;
                // Types with no case here read as 0.
                default:
                    return 0;
            }
        }

        private void SetValue(Object value)
        {
            _value = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editor children and adds them at fixed positions, with nudHH and nudMM
        /// inside panHHMM; the constructors then hide them all and dock the one they show.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbo = new System.Windows.Forms.ComboBox();
            this.nud = new System.Windows.Forms.NumericUpDown();
            this.txt = new System.Windows.Forms.TextBox();
            this.panHHMM = new System.Windows.Forms.Panel();
            this.nudHH = new System.Windows.Forms.NumericUpDown();
            this.nudMM = new System.Windows.Forms.NumericUpDown();
            this.chk = new System.Windows.Forms.CheckBox();
            this.chklb = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.nud)).BeginInit();
            this.panHHMM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMM)).BeginInit();
            this.SuspendLayout();
            // 
            // cbo
            // 
            this.cbo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbo.DropDownHeight = 500;
            this.cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbo.FormattingEnabled = true;
            this.cbo.IntegralHeight = false;
            this.cbo.Location = new System.Drawing.Point(9, 13);
            this.cbo.Name = "cbo";
            this.cbo.Size = new System.Drawing.Size(121, 21);
            this.cbo.TabIndex = 0;
            // 
            // nud
            // 
            this.nud.Location = new System.Drawing.Point(0, 27);
            this.nud.Name = "nud";
            this.nud.Size = new System.Drawing.Size(120, 20);
            this.nud.TabIndex = 1;
            // 
            // txt
            // 
            this.txt.Location = new System.Drawing.Point(29, 67);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(100, 20);
            this.txt.TabIndex = 2;
            // 
            // panHHMM
            // 
            this.panHHMM.Controls.Add(this.nudMM);
            this.panHHMM.Controls.Add(this.nudHH);
            this.panHHMM.Location = new System.Drawing.Point(3, 67);
            this.panHHMM.Name = "panHHMM";
            this.panHHMM.Size = new System.Drawing.Size(95, 20);
            this.panHHMM.TabIndex = 3;
            // 
            // nudHH
            // 
            this.nudHH.Dock = System.Windows.Forms.DockStyle.Left;
            this.nudHH.Location = new System.Drawing.Point(0, 0);
            this.nudHH.Name = "nudHH";
            this.nudHH.Size = new System.Drawing.Size(70, 20);
            this.nudHH.TabIndex = 2;
            // 
            // nudMM
            // 
            this.nudMM.Dock = System.Windows.Forms.DockStyle.Left;
            this.nudMM.Location = new System.Drawing.Point(70, 0);
            this.nudMM.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.nudMM.Name = "nudMM";
            this.nudMM.Size = new System.Drawing.Size(70, 20);
            this.nudMM.TabIndex = 3;
            // 
            // chk
            // 
            this.chk.AutoSize = true;
            this.chk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chk.Location = new System.Drawing.Point(17, 94);
            this.chk.Name = "chk";
            this.chk.Size = new System.Drawing.Size(63, 17);
            this.chk.TabIndex = 4;
            this.chk.Text = "disabled";
            this.chk.UseVisualStyleBackColor = true;
            // 
            // chklb
            // 
            this.chklb.FormattingEnabled = true;
            this.chklb.Location = new System.Drawing.Point(-2, 104);
            this.chklb.Name = "chklb";
            this.chklb.Size = new System.Drawing.Size(148, 34);
            this.chklb.TabIndex = 5;
            // 
            // RecipeEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.chklb);
            this.Controls.Add(this.chk);
            this.Controls.Add(this.panHHMM);
            this.Controls.Add(this.txt);
            this.Controls.Add(this.nud);
            this.Controls.Add(this.cbo);
            this.Name = "RecipeEditBase";
            this.Size = new System.Drawing.Size(146, 132);
            ((System.ComponentModel.ISupportInitialize)(this.nud)).EndInit();
            this.panHHMM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudHH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    
    }

    /// <summary>
    /// Selects which child MyValue reads from; a RecipeEditBase keeps one of these for its
    /// lifetime.
    /// </summary>
    public enum EditType
    {
        numeric,
        hourminute,
        text,
        combo,
        checklist
    }

}
