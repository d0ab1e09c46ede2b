/*
 * Runs a modal dialog that edits one recipe step, held as four shorts: opcode, Loop2 value, Loop1
 * value and Option value. The constructor captures the step and its comment, then Load fills the
 * opcode list and calls SetOpcode. SetOpcode hides every value control and calls SetEdit for each
 * active value, which shows a combo, a 16-item bit list, a mantissa/exponent pair, an
 * hours/minutes pair or a single scaled box with a "Disable" check. Handlers for the check boxes,
 * the option combo and the Loop1 inputs re-scale or re-show controls as the user edits. OK calls
 * CommitValues, which turns the controls back into four shorts through NewValue and writes them
 * with CopyStep; the caller then reads GetComment and AlphabeticalOrder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using CMath = BrasaTec.CMath;

namespace Configurator.Editing_Forms
{
    public class frmEditStep : System.Windows.Forms.Form
    {
        #region  Windows Form Designer generated code 
        private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button RecipeStepOK;
    private System.Windows.Forms.Button RecipeStepCancel;
    private System.Windows.Forms.NumericUpDown nud11;
    private System.Windows.Forms.NumericUpDown nud12;
    private System.Windows.Forms.Label Opcode;
    private System.Windows.Forms.Label HelperTemp;
    private System.Windows.Forms.Label HelperAtm;
    private System.Windows.Forms.Label HelperOption;
    private System.Windows.Forms.ComboBox OpcodeCombo;
    private System.Windows.Forms.CheckBox chk1;
    private System.Windows.Forms.TextBox txtRecipeComment;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel CommentPanel;
    private Label lbl1;
    private DateTimePicker dt1;
    private CheckBox chkOpcodeAlphabetical;
    private ComboBox cbo1;
    internal ListView lvw1;
    internal ColumnHeader columnHeader5;
    internal ColumnHeader columnHeader6;
    private Label lbl2;
    private ComboBox cbo2;
    private NumericUpDown nud22;
    private NumericUpDown nud21;
    internal ListView lvw2;
    internal ColumnHeader columnHeader1;
    internal ColumnHeader columnHeader2;
    private CheckBox chk2;
    private DateTimePicker dt2;
    private Label lbl3;
    private ComboBox cbo3;
    private NumericUpDown nud32;
    private NumericUpDown nud31;
    internal ListView lvw3;
    internal ColumnHeader columnHeader3;
    internal ColumnHeader columnHeader4;
    private CheckBox chk3;
    private DateTimePicker dt3;
    private CheckBox chkGeneric1;
    private CheckBox chkGeneric2;


        /// <summary>
        /// Only stores its arguments; the controls are filled later in frmEditStep_Load, so
        /// EditAndRunOnce and SetValveDPs can still be called between construction and showing the
        /// form.
        /// </summary>
        public frmEditStep(ref BriveNix.BrasaTecRecipe.StepRecipe edit, int step, string comment, bool alpha_opcode)
        {
            //This call is required by the Windows Form Designer. 
            _edit = edit;
            _step = step;
            // A copy of the step's words, read only for the stored opcode value and the
            // smart-valve bits; the three values shown are read from _edit.RecipeData in
            // SetOpcode.
            _step_data = _edit.StepData(_step);
            _comment = comment;
            _alpha = alpha_opcode;
            // Seeds four zero decimal-place entries so OptionChanged can index valveDPs even when
            // SetValveDPs is never called.
            for (int iii = 0; iii < 4; iii++)
            {
                valveDPs.Add(0);
            }
            InitializeComponent();

            
        }

        /// <summary>
        /// Replaces the four per-option decimal places used by OptionChanged. A list of any other
        /// length is ignored and the previous entries stay.
        /// </summary>
        public void SetValveDPs(List<int> ValveDPs)
        {
            if (ValveDPs.Count == 4)
            {
                valveDPs.Clear();
                for (int iii = 0; iii < 4; iii++)
                {
                    valveDPs.Add(ValveDPs[iii]);
                }
            }
        }
        //Form overrides dispose to clean up the component list. 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
            }
        }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer 
        //It can be modified using the Windows Form Designer.   
        //Do not modify it using the code editor. 
    private void InitializeComponent()
    {
        System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem("0");
        System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem("1");
        System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem("2");
        System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem("3");
        System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem("4");
        System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem("5");
        System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem("6");
        System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem("7");
        System.Windows.Forms.ListViewItem listViewItem25 = new System.Windows.Forms.ListViewItem("8");
        System.Windows.Forms.ListViewItem listViewItem26 = new System.Windows.Forms.ListViewItem("9");
        System.Windows.Forms.ListViewItem listViewItem27 = new System.Windows.Forms.ListViewItem("10");
        System.Windows.Forms.ListViewItem listViewItem28 = new System.Windows.Forms.ListViewItem("11");
        System.Windows.Forms.ListViewItem listViewItem29 = new System.Windows.Forms.ListViewItem("12");
        System.Windows.Forms.ListViewItem listViewItem30 = new System.Windows.Forms.ListViewItem("13");
        System.Windows.Forms.ListViewItem listViewItem31 = new System.Windows.Forms.ListViewItem("14");
        System.Windows.Forms.ListViewItem listViewItem32 = new System.Windows.Forms.ListViewItem("15");
        System.Windows.Forms.ListViewItem listViewItem33 = new System.Windows.Forms.ListViewItem("0");
        System.Windows.Forms.ListViewItem listViewItem34 = new System.Windows.Forms.ListViewItem("1");
        System.Windows.Forms.ListViewItem listViewItem35 = new System.Windows.Forms.ListViewItem("2");
        System.Windows.Forms.ListViewItem listViewItem36 = new System.Windows.Forms.ListViewItem("3");
        System.Windows.Forms.ListViewItem listViewItem37 = new System.Windows.Forms.ListViewItem("4");
        System.Windows.Forms.ListViewItem listViewItem38 = new System.Windows.Forms.ListViewItem("5");
        System.Windows.Forms.ListViewItem listViewItem39 = new System.Windows.Forms.ListViewItem("6");
        System.Windows.Forms.ListViewItem listViewItem40 = new System.Windows.Forms.ListViewItem("7");
        System.Windows.Forms.ListViewItem listViewItem41 = new System.Windows.Forms.ListViewItem("8");
        System.Windows.Forms.ListViewItem listViewItem42 = new System.Windows.Forms.ListViewItem("9");
        System.Windows.Forms.ListViewItem listViewItem43 = new System.Windows.Forms.ListViewItem("10");
        System.Windows.Forms.ListViewItem listViewItem44 = new System.Windows.Forms.ListViewItem("11");
        System.Windows.Forms.ListViewItem listViewItem45 = new System.Windows.Forms.ListViewItem("12");
        System.Windows.Forms.ListViewItem listViewItem46 = new System.Windows.Forms.ListViewItem("13");
        System.Windows.Forms.ListViewItem listViewItem47 = new System.Windows.Forms.ListViewItem("14");
        System.Windows.Forms.ListViewItem listViewItem48 = new System.Windows.Forms.ListViewItem("15");
        System.Windows.Forms.ListViewItem listViewItem49 = new System.Windows.Forms.ListViewItem("0");
        System.Windows.Forms.ListViewItem listViewItem50 = new System.Windows.Forms.ListViewItem("1");
        System.Windows.Forms.ListViewItem listViewItem51 = new System.Windows.Forms.ListViewItem("2");
        System.Windows.Forms.ListViewItem listViewItem52 = new System.Windows.Forms.ListViewItem("3");
        System.Windows.Forms.ListViewItem listViewItem53 = new System.Windows.Forms.ListViewItem("4");
        System.Windows.Forms.ListViewItem listViewItem54 = new System.Windows.Forms.ListViewItem("5");
        System.Windows.Forms.ListViewItem listViewItem55 = new System.Windows.Forms.ListViewItem("6");
        System.Windows.Forms.ListViewItem listViewItem56 = new System.Windows.Forms.ListViewItem("7");
        System.Windows.Forms.ListViewItem listViewItem57 = new System.Windows.Forms.ListViewItem("8");
        System.Windows.Forms.ListViewItem listViewItem58 = new System.Windows.Forms.ListViewItem("9");
        System.Windows.Forms.ListViewItem listViewItem59 = new System.Windows.Forms.ListViewItem("10");
        System.Windows.Forms.ListViewItem listViewItem60 = new System.Windows.Forms.ListViewItem("11");
        System.Windows.Forms.ListViewItem listViewItem61 = new System.Windows.Forms.ListViewItem("12");
        System.Windows.Forms.ListViewItem listViewItem62 = new System.Windows.Forms.ListViewItem("13");
        System.Windows.Forms.ListViewItem listViewItem63 = new System.Windows.Forms.ListViewItem("14");
        System.Windows.Forms.ListViewItem listViewItem64 = new System.Windows.Forms.ListViewItem("15");
        this.RecipeStepOK = new System.Windows.Forms.Button();
        this.RecipeStepCancel = new System.Windows.Forms.Button();
        this.nud11 = new System.Windows.Forms.NumericUpDown();
        this.nud12 = new System.Windows.Forms.NumericUpDown();
        this.Opcode = new System.Windows.Forms.Label();
        this.HelperTemp = new System.Windows.Forms.Label();
        this.HelperAtm = new System.Windows.Forms.Label();
        this.HelperOption = new System.Windows.Forms.Label();
        this.OpcodeCombo = new System.Windows.Forms.ComboBox();
        this.chk1 = new System.Windows.Forms.CheckBox();
        this.txtRecipeComment = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.CommentPanel = new System.Windows.Forms.Panel();
        this.cbo1 = new System.Windows.Forms.ComboBox();
        this.lbl1 = new System.Windows.Forms.Label();
        this.dt1 = new System.Windows.Forms.DateTimePicker();
        this.chkOpcodeAlphabetical = new System.Windows.Forms.CheckBox();
        this.lvw1 = new System.Windows.Forms.ListView();
        this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
        this.lbl2 = new System.Windows.Forms.Label();
        this.cbo2 = new System.Windows.Forms.ComboBox();
        this.nud22 = new System.Windows.Forms.NumericUpDown();
        this.nud21 = new System.Windows.Forms.NumericUpDown();
        this.lvw2 = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.chk2 = new System.Windows.Forms.CheckBox();
        this.dt2 = new System.Windows.Forms.DateTimePicker();
        this.lbl3 = new System.Windows.Forms.Label();
        this.cbo3 = new System.Windows.Forms.ComboBox();
        this.nud32 = new System.Windows.Forms.NumericUpDown();
        this.nud31 = new System.Windows.Forms.NumericUpDown();
        this.lvw3 = new System.Windows.Forms.ListView();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.chk3 = new System.Windows.Forms.CheckBox();
        this.dt3 = new System.Windows.Forms.DateTimePicker();
        this.chkGeneric1 = new System.Windows.Forms.CheckBox();
        this.chkGeneric2 = new System.Windows.Forms.CheckBox();

        ((System.ComponentModel.ISupportInitialize)this.nud11).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nud12).BeginInit();
        this.CommentPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.nud22).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nud21).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nud32).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.nud31).BeginInit();
        this.SuspendLayout();
        // 
        // RecipeStepOK
        // 
        this.RecipeStepOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.RecipeStepOK.Location = new System.Drawing.Point(406, 195);
        this.RecipeStepOK.Name = "RecipeStepOK";
        this.RecipeStepOK.Size = new System.Drawing.Size(75, 23);
        this.RecipeStepOK.TabIndex = 1;
        this.RecipeStepOK.Text = "OK";
        this.RecipeStepOK.UseVisualStyleBackColor = true;
        this.RecipeStepOK.Click += new System.EventHandler(this.RecipeStepOK_Click);
        // 
        // RecipeStepCancel
        // 
        this.RecipeStepCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.RecipeStepCancel.Location = new System.Drawing.Point(487, 195);
        this.RecipeStepCancel.Name = "RecipeStepCancel";
        this.RecipeStepCancel.Size = new System.Drawing.Size(75, 23);
        this.RecipeStepCancel.TabIndex = 2;
        this.RecipeStepCancel.Text = "Cancel";
        this.RecipeStepCancel.UseVisualStyleBackColor = true;
        this.RecipeStepCancel.Click += new System.EventHandler(this.RecipeStepCancel_Click);
        // 
        // nud11
        // 
        this.nud11.DecimalPlaces = 1;
        this.nud11.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nud11.Location = new System.Drawing.Point(310, 27);
        this.nud11.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
        this.nud11.Name = "nud11";
        this.nud11.Size = new System.Drawing.Size(40, 20);
        this.nud11.TabIndex = 25;
        this.nud11.ValueChanged += new System.EventHandler(this.nud11_ValueChanged);
        // 
        // nud12
        // 
        this.nud12.Location = new System.Drawing.Point(373, 27);
        this.nud12.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
        this.nud12.Minimum = new decimal(new int[] {
            31,
            0,
            0,
            -2147483648});
        this.nud12.Name = "nud12";
        this.nud12.Size = new System.Drawing.Size(40, 20);
        this.nud12.TabIndex = 26;
        // 
        // Opcode
        // 
        this.Opcode.AutoSize = true;
        this.Opcode.Location = new System.Drawing.Point(12, 9);
        this.Opcode.Name = "Opcode";
        this.Opcode.Size = new System.Drawing.Size(45, 13);
        this.Opcode.TabIndex = 28;
        this.Opcode.Text = "Opcode";
        // 
        // HelperTemp
        // 
        this.HelperTemp.AutoSize = true;
        this.HelperTemp.Location = new System.Drawing.Point(181, 10);
        this.HelperTemp.Name = "HelperTemp";
        this.HelperTemp.Size = new System.Drawing.Size(35, 13);
        this.HelperTemp.TabIndex = 29;
        this.HelperTemp.Text = "label1";
        // 
        // HelperAtm
        // 
        this.HelperAtm.AutoSize = true;
        this.HelperAtm.Location = new System.Drawing.Point(307, 9);
        this.HelperAtm.Name = "HelperAtm";
        this.HelperAtm.Size = new System.Drawing.Size(35, 13);
        this.HelperAtm.TabIndex = 30;
        this.HelperAtm.Text = "label1";
        // 
        // HelperOption
        // 
        this.HelperOption.AutoSize = true;
        this.HelperOption.Location = new System.Drawing.Point(433, 9);
        this.HelperOption.Name = "HelperOption";
        this.HelperOption.Size = new System.Drawing.Size(35, 13);
        this.HelperOption.TabIndex = 31;
        this.HelperOption.Text = "label1";
        // 
        // OpcodeCombo
        // 
        this.OpcodeCombo.DropDownHeight = 500;
        this.OpcodeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.OpcodeCombo.FormattingEnabled = true;
        this.OpcodeCombo.IntegralHeight = false;
        this.OpcodeCombo.Location = new System.Drawing.Point(15, 26);
        this.OpcodeCombo.Name = "OpcodeCombo";
        this.OpcodeCombo.Size = new System.Drawing.Size(163, 21);
        this.OpcodeCombo.TabIndex = 33;
        this.OpcodeCombo.SelectionChangeCommitted += new System.EventHandler(this.ChangedOpcode);
        // 
        // chk1
        // 
        this.chk1.AutoSize = true;
        this.chk1.Checked = true;
        this.chk1.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chk1.Location = new System.Drawing.Point(310, 53);
        this.chk1.Name = "chk1";
        this.chk1.Size = new System.Drawing.Size(61, 17);
        this.chk1.TabIndex = 32;
        this.chk1.Text = "Disable";
        this.chk1.UseVisualStyleBackColor = true;
        this.chk1.CheckStateChanged += new System.EventHandler(this.chk1_CheckStateChanged);
        // 
        // txtRecipeComment
        // 
        this.txtRecipeComment.Location = new System.Drawing.Point(96, 0);
        this.txtRecipeComment.Name = "txtRecipeComment";
        this.txtRecipeComment.Size = new System.Drawing.Size(289, 20);
        this.txtRecipeComment.TabIndex = 35;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(3, 3);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(51, 13);
        this.label1.TabIndex = 36;
        this.label1.Text = "Comment";
        // 
        // CommentPanel
        // 
        this.CommentPanel.Controls.Add(this.label1);
        this.CommentPanel.Controls.Add(this.txtRecipeComment);
        this.CommentPanel.Location = new System.Drawing.Point(12, 196);
        this.CommentPanel.Name = "CommentPanel";
        this.CommentPanel.Size = new System.Drawing.Size(388, 22);
        this.CommentPanel.TabIndex = 37;
        // 
        // cbo1
        // 
        this.cbo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbo1.FormattingEnabled = true;
        this.cbo1.Location = new System.Drawing.Point(310, 26);
        this.cbo1.Name = "cbo1";
        this.cbo1.Size = new System.Drawing.Size(112, 21);
        this.cbo1.TabIndex = 42;
        this.cbo1.Visible = false;
        this.cbo1.SelectedIndexChanged += new System.EventHandler(this.cbo1_SelectedIndexChanged);
        // 
        // lbl1
        // 
        this.lbl1.AutoSize = true;
        this.lbl1.Location = new System.Drawing.Point(350, 29);
        this.lbl1.Name = "lbl1";
        this.lbl1.Size = new System.Drawing.Size(14, 13);
        this.lbl1.TabIndex = 40;
        this.lbl1.Text = "E";
        // 
        // dt1
        // 
        this.dt1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dt1.Location = new System.Drawing.Point(310, 27);
        this.dt1.Name = "dt1";
        this.dt1.ShowUpDown = true;
        this.dt1.Size = new System.Drawing.Size(103, 20);
        this.dt1.TabIndex = 40;
        // 
        // chkOpcodeAlphabetical
        // 
        this.chkOpcodeAlphabetical.AutoSize = true;
        this.chkOpcodeAlphabetical.Location = new System.Drawing.Point(91, 8);
        this.chkOpcodeAlphabetical.Name = "chkOpcodeAlphabetical";
        this.chkOpcodeAlphabetical.Size = new System.Drawing.Size(84, 17);
        this.chkOpcodeAlphabetical.TabIndex = 43;
        this.chkOpcodeAlphabetical.Text = "Alphabetical";
        this.chkOpcodeAlphabetical.UseVisualStyleBackColor = true;
        this.chkOpcodeAlphabetical.CheckStateChanged += new System.EventHandler(this.chkOpcodeAlphabetical_CheckStateChanged);
        // 
        // lvw1
        // 
        this.lvw1.CheckBoxes = true;
        this.lvw1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
        listViewItem17.StateImageIndex = 0;
        listViewItem18.StateImageIndex = 0;
        listViewItem19.StateImageIndex = 0;
        listViewItem20.StateImageIndex = 0;
        listViewItem21.StateImageIndex = 0;
        listViewItem22.StateImageIndex = 0;
        listViewItem23.StateImageIndex = 0;
        listViewItem24.StateImageIndex = 0;
        listViewItem25.StateImageIndex = 0;
        listViewItem26.StateImageIndex = 0;
        listViewItem27.StateImageIndex = 0;
        listViewItem28.StateImageIndex = 0;
        listViewItem29.StateImageIndex = 0;
        listViewItem30.StateImageIndex = 0;
        listViewItem31.StateImageIndex = 0;
        listViewItem32.StateImageIndex = 0;
        this.lvw1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem17,
            listViewItem18,
            listViewItem19,
            listViewItem20,
            listViewItem21,
            listViewItem22,
            listViewItem23,
            listViewItem24,
            listViewItem25,
            listViewItem26,
            listViewItem27,
            listViewItem28,
            listViewItem29,
            listViewItem30,
            listViewItem31,
            listViewItem32});
        this.lvw1.Location = new System.Drawing.Point(310, 27);
        this.lvw1.Name = "lvw1";
        this.lvw1.Size = new System.Drawing.Size(125, 157);
        this.lvw1.TabIndex = 44;
        this.lvw1.UseCompatibleStateImageBehavior = false;
        this.lvw1.View = System.Windows.Forms.View.List;
        this.lvw1.Visible = false;
        // 
        // lbl2
        // 
        this.lbl2.AutoSize = true;
        this.lbl2.Location = new System.Drawing.Point(224, 29);
        this.lbl2.Name = "lbl2";
        this.lbl2.Size = new System.Drawing.Size(14, 13);
        this.lbl2.TabIndex = 49;
        this.lbl2.Text = "E";
        // 
        // cbo2
        // 
        this.cbo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbo2.FormattingEnabled = true;
        this.cbo2.Location = new System.Drawing.Point(184, 26);
        this.cbo2.Name = "cbo2";
        this.cbo2.Size = new System.Drawing.Size(112, 21);
        this.cbo2.TabIndex = 50;
        this.cbo2.Visible = false;
        // 
        // nud22
        // 
        this.nud22.Location = new System.Drawing.Point(247, 27);
        this.nud22.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
        this.nud22.Minimum = new decimal(new int[] {
            31,
            0,
            0,
            -2147483648});
        this.nud22.Name = "nud22";
        this.nud22.Size = new System.Drawing.Size(40, 20);
        this.nud22.TabIndex = 46;
        // 
        // nud21
        // 
        this.nud21.DecimalPlaces = 1;
        this.nud21.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nud21.Location = new System.Drawing.Point(184, 27);
        this.nud21.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
        this.nud21.Name = "nud21";
        this.nud21.Size = new System.Drawing.Size(40, 20);
        this.nud21.TabIndex = 45;
        // 
        // lvw2
        // 
        this.lvw2.CheckBoxes = true;
        this.lvw2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
        listViewItem33.StateImageIndex = 0;
        listViewItem34.StateImageIndex = 0;
        listViewItem35.StateImageIndex = 0;
        listViewItem36.StateImageIndex = 0;
        listViewItem37.StateImageIndex = 0;
        listViewItem38.StateImageIndex = 0;
        listViewItem39.StateImageIndex = 0;
        listViewItem40.StateImageIndex = 0;
        listViewItem41.StateImageIndex = 0;
        listViewItem42.StateImageIndex = 0;
        listViewItem43.StateImageIndex = 0;
        listViewItem44.StateImageIndex = 0;
        listViewItem45.StateImageIndex = 0;
        listViewItem46.StateImageIndex = 0;
        listViewItem47.StateImageIndex = 0;
        listViewItem48.StateImageIndex = 0;
        this.lvw2.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem33,
            listViewItem34,
            listViewItem35,
            listViewItem36,
            listViewItem37,
            listViewItem38,
            listViewItem39,
            listViewItem40,
            listViewItem41,
            listViewItem42,
            listViewItem43,
            listViewItem44,
            listViewItem45,
            listViewItem46,
            listViewItem47,
            listViewItem48});
        this.lvw2.Location = new System.Drawing.Point(184, 27);
        this.lvw2.Name = "lvw2";
        this.lvw2.Size = new System.Drawing.Size(125, 157);
        this.lvw2.TabIndex = 51;
        this.lvw2.UseCompatibleStateImageBehavior = false;
        this.lvw2.View = System.Windows.Forms.View.List;
        this.lvw2.Visible = false;
        // 
        // chk2
        // 
        this.chk2.AutoSize = true;
        this.chk2.Checked = true;
        this.chk2.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chk2.Location = new System.Drawing.Point(184, 53);
        this.chk2.Name = "chk2";
        this.chk2.Size = new System.Drawing.Size(61, 17);
        this.chk2.TabIndex = 47;
        this.chk2.Text = "Disable";
        this.chk2.UseVisualStyleBackColor = true;
        this.chk2.CheckStateChanged += new System.EventHandler(this.chk2_CheckStateChanged);
        // 
        // dt2
        // 
        this.dt2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dt2.Location = new System.Drawing.Point(184, 27);
        this.dt2.Name = "dt2";
        this.dt2.ShowUpDown = true;
        this.dt2.Size = new System.Drawing.Size(103, 20);
        this.dt2.TabIndex = 48;
        // 
        // lbl3
        // 
        this.lbl3.AutoSize = true;
        this.lbl3.Location = new System.Drawing.Point(476, 29);
        this.lbl3.Name = "lbl3";
        this.lbl3.Size = new System.Drawing.Size(14, 13);
        this.lbl3.TabIndex = 56;
        this.lbl3.Text = "E";
        // 
        // cbo3
        // 
        this.cbo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbo3.FormattingEnabled = true;
        this.cbo3.Location = new System.Drawing.Point(436, 26);
        this.cbo3.Name = "cbo3";
        this.cbo3.Size = new System.Drawing.Size(112, 21);
        this.cbo3.TabIndex = 57;
        this.cbo3.Visible = false;
        this.cbo3.SelectedIndexChanged += new System.EventHandler(this.cbo3_SelectedIndexChanged);
        // 
        // nud32
        // 
        this.nud32.Location = new System.Drawing.Point(499, 27);
        this.nud32.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
        this.nud32.Minimum = new decimal(new int[] {
            31,
            0,
            0,
            -2147483648});
        this.nud32.Name = "nud32";
        this.nud32.Size = new System.Drawing.Size(40, 20);
        this.nud32.TabIndex = 53;
        // 
        // nud31
        // 
        this.nud31.DecimalPlaces = 1;
        this.nud31.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nud31.Location = new System.Drawing.Point(436, 27);
        this.nud31.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
        this.nud31.Name = "nud31";
        this.nud31.Size = new System.Drawing.Size(40, 20);
        this.nud31.TabIndex = 52;
        // 
        // lvw3
        // 
        this.lvw3.CheckBoxes = true;
        this.lvw3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
        listViewItem49.StateImageIndex = 0;
        listViewItem50.StateImageIndex = 0;
        listViewItem51.StateImageIndex = 0;
        listViewItem52.StateImageIndex = 0;
        listViewItem53.StateImageIndex = 0;
        listViewItem54.StateImageIndex = 0;
        listViewItem55.StateImageIndex = 0;
        listViewItem56.StateImageIndex = 0;
        listViewItem57.StateImageIndex = 0;
        listViewItem58.StateImageIndex = 0;
        listViewItem59.StateImageIndex = 0;
        listViewItem60.StateImageIndex = 0;
        listViewItem61.StateImageIndex = 0;
        listViewItem62.StateImageIndex = 0;
        listViewItem63.StateImageIndex = 0;
        listViewItem64.StateImageIndex = 0;
        this.lvw3.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem49,
            listViewItem50,
            listViewItem51,
            listViewItem52,
            listViewItem53,
            listViewItem54,
            listViewItem55,
            listViewItem56,
            listViewItem57,
            listViewItem58,
            listViewItem59,
            listViewItem60,
            listViewItem61,
            listViewItem62,
            listViewItem63,
            listViewItem64});
        this.lvw3.Location = new System.Drawing.Point(436, 27);
        this.lvw3.Name = "lvw3";
        this.lvw3.Size = new System.Drawing.Size(125, 157);
        this.lvw3.TabIndex = 58;
        this.lvw3.UseCompatibleStateImageBehavior = false;
        this.lvw3.View = System.Windows.Forms.View.List;
        this.lvw3.Visible = false;
        // 
        // chk3
        // 
        this.chk3.AutoSize = true;
        this.chk3.Checked = true;
        this.chk3.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chk3.Location = new System.Drawing.Point(436, 53);
        this.chk3.Name = "chk3";
        this.chk3.Size = new System.Drawing.Size(61, 17);
        this.chk3.TabIndex = 54;
        this.chk3.Text = "Disable";
        this.chk3.UseVisualStyleBackColor = true;
        this.chk3.CheckStateChanged += new System.EventHandler(this.chk3_CheckStateChanged);
        // 
        // dt3
        // 
        this.dt3.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dt3.Location = new System.Drawing.Point(436, 27);
        this.dt3.Name = "dt3";
        this.dt3.ShowUpDown = true;
        this.dt3.Size = new System.Drawing.Size(103, 20);
        this.dt3.TabIndex = 55;
        // 
        // chkGeneric1
        // 
        this.chkGeneric1.AutoSize = true;
        this.chkGeneric1.Location = new System.Drawing.Point(436, 172);
        this.chkGeneric1.Name = "chkGeneric1";
        this.chkGeneric1.Size = new System.Drawing.Size(83, 17);
        this.chkGeneric1.TabIndex = 59;
        this.chkGeneric1.Text = "Smart Temp";
        this.chkGeneric1.UseVisualStyleBackColor = true;
        this.chkGeneric1.Visible = false;
        // 
        // chkGeneric2
        // 
        this.chkGeneric2.AutoSize = true;
        this.chkGeneric2.Location = new System.Drawing.Point(495, 172);
        this.chkGeneric2.Name = "chkGeneric2";
        this.chkGeneric2.Size = new System.Drawing.Size(74, 17);
        this.chkGeneric2.TabIndex = 60;
        this.chkGeneric2.Text = "Smart Atm";
        this.chkGeneric2.UseVisualStyleBackColor = true;
        this.chkGeneric2.Visible = false;
        // 
        // frmEditStep
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(574, 230);
        this.Controls.Add(this.chkGeneric2);
        this.Controls.Add(this.chkGeneric1);
        this.Controls.Add(this.lbl3);
        this.Controls.Add(this.cbo3);
        this.Controls.Add(this.nud32);
        this.Controls.Add(this.nud31);
        this.Controls.Add(this.lvw3);
        this.Controls.Add(this.chk3);
        this.Controls.Add(this.dt3);
        this.Controls.Add(this.lbl2);
        this.Controls.Add(this.cbo2);
        this.Controls.Add(this.nud22);
        this.Controls.Add(this.nud21);
        this.Controls.Add(this.lvw2);
        this.Controls.Add(this.chk2);
        this.Controls.Add(this.dt2);
        this.Controls.Add(this.lbl1);
        this.Controls.Add(this.cbo1);
        this.Controls.Add(this.nud12);
        this.Controls.Add(this.nud11);
        this.Controls.Add(this.lvw1);
        this.Controls.Add(this.chkOpcodeAlphabetical);
        this.Controls.Add(this.CommentPanel);
        this.Controls.Add(this.OpcodeCombo);
        this.Controls.Add(this.chk1);
        this.Controls.Add(this.HelperOption);
        this.Controls.Add(this.HelperAtm);
        this.Controls.Add(this.HelperTemp);
        this.Controls.Add(this.Opcode);
        this.Controls.Add(this.RecipeStepCancel);
        this.Controls.Add(this.RecipeStepOK);
        this.Controls.Add(this.dt1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "frmEditStep";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Edit Step";
        this.Load += new System.EventHandler(this.frmEditStep_Load);
        ((System.ComponentModel.ISupportInitialize)this.nud11).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nud12).EndInit();
        this.CommentPanel.ResumeLayout(false);
        this.CommentPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.nud22).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nud21).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nud32).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.nud31).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }


        #endregion

        #region  Property Items 
        /// <summary>
        /// Holds the comment passed in; it is overwritten only by CommitValues, so after Cancel
        /// GetComment returns the original text.
        /// </summary>
        private string _comment;
        private BriveNix.BrasaTecRecipe.StepRecipe _edit;
        /// <summary>
        /// Definition of the opcode currently chosen in OpcodeCombo, set by SetOpcode; event
        /// handlers change its DecimalPlace and Units while the dialog is open.
        /// </summary>
        private BriveNix.BrasaTecRecipe.StepOpcode _edit_opcode;
        private int _step;
        private bool _alpha;
        /// <summary>
        /// Set by EditAndRunOnce and read only in frmEditStep_Load, where it disables controls for
        /// values that may not change in run-once mode.
        /// </summary>
        private bool _run_once;
        private List<short> _step_data = new List<short>();
        /// <summary>
        /// Four decimal-place counts indexed by the option combo's SelectedIndex in OptionChanged,
        /// so that combo must list at most four options.
        /// </summary>
        private List<int> valveDPs = new List<int>();
        #endregion

        #region  Private Functions 

        //Update the numeric edit boxes to be consistent within their range 
        private void NUDRangeCheck(NumericUpDown nud, decimal value)
        {
            // Setting NumericUpDown.Value outside Minimum..Maximum throws, so the value is clamped
            // first; for example 12.3 against a maximum of 9.9 shows 9.9.
            if (value < nud.Minimum)
            {
                nud.Value = nud.Minimum;
            }
            else if (value > nud.Maximum)
            {
                nud.Value = nud.Maximum;
            }
            else
            {
                nud.Value = value;
            }
        }

        //The following are a series of methods that format controls based on the 
        //values from the SOV. 
        private void SetEdit(BriveNix.BrasaTecRecipe.StepOpcodeValue sov, short dataValue, short disableValue, ref ListView lv, ref Label helperText, ref System.Windows.Forms.ComboBox cb, ref NumericUpDown nud1, ref NumericUpDown nud2, ref CheckBox disableCheck, ref Label nudLabel, ref DateTimePicker dateTime)
        {
            // Turns the raw step value into controls for one of the three value groups. The data
            // value, the disable sentinel (-1, -301 or 0) and that group's controls are passed in.
            sov.TransformRawValue(dataValue);
            helperText.Text = sov.Description;
            switch (sov.Type)
            {
                case BriveNix.BrasaTecRecipe.StepOpcodeValueType.List:
                    cb.Visible = true;
                    cb.Items.Clear();
                    // The combo lists the names that are keys in sov.List; the raw value is mapped
                    // back to a name below.
                    List<string> list = new List<string>(sov.List.Keys);
                    foreach (string item in list)
                    {
                        cb.Items.Add(item);
                    }
                    // An empty name means the raw value matches no entry, so the first entry is
                    // selected instead.
                    string value = sov.SelectedValueItem(dataValue);
                    if (value.Length > 0)
                    {
                        cb.Text = value;
                    }
                    else
                    {
                        cb.SelectedIndex = 0;
                    }
                    break;
                case BriveNix.BrasaTecRecipe.StepOpcodeValueType.Bitmap:
                    lv.Visible = true;
                    // Bit n of the raw value checks item n, starting at the least significant bit.
                    // For example 5 (binary 101) checks items 0 and 2. Items keep their designer
                    // captions "0".."15" when BitmapList is shorter than 16.
                    short d = dataValue;
                    for (int iii = 0; iii < 16; iii++)
                    {
                        if (sov.BitmapList.Count > iii)
                        {
                            lv.Items[iii].Text = sov.BitmapList[iii];
                        }
                        lv.Items[iii].Checked = false;
                        if ((d & 0x0001) == 1)
                        {
                            lv.Items[iii].Checked = true;
                        }
                        d >>= 1;
                    }
                    break;
                default:
                    switch (sov.Format)
                    {
                        case "scientific":
                            // Mantissa box 0 to 9.9 in steps of 0.1 and exponent box -31 to 31,
                            // joined by an "E" label. NewValue later stores the pair as
                            // log10(mantissa × 10^exponent) × 1000; for example 2.5E3 gives 3397.
                            disableCheck.CheckState = CheckState.Unchecked;
                            nud1.Visible = true;
                            nud1.DecimalPlaces = 1;
                            nud1.Minimum = Convert.ToDecimal(0);
                            nud1.Maximum = (decimal)99 / 10;
                            nud1.Increment = (decimal)1 / 10;
                            nud1.Size = new Size(nud2.Width, nud2.Height);
                            nud2.DecimalPlaces = 0;
                            nud2.Minimum = Convert.ToDecimal(-31);
                            nud2.Maximum = Convert.ToDecimal(31);
                            nud2.Increment = Convert.ToDecimal(1);
                            nudLabel.Visible = true;
                            nudLabel.Text = "E";
                            nud2.Visible = true;
                            sov.ScientificValue(dataValue);
                            double b = sov.ScientificBase(dataValue);
                            double x = sov.ScientificExponent(dataValue);
                            NUDRangeCheck(nud2, Convert.ToDecimal(x));
                            NUDRangeCheck(nud1, Convert.ToDecimal(b));
                            break;
                        case "HH:MM":
                            // Forcing Indeterminate first means the following Checked or Unchecked
                            // is always a real change, so the group's CheckStateChanged handler
                            // runs and shows or hides the hour and minute boxes.
                            disableCheck.CheckState = CheckState.Indeterminate;
                            // The Disable box is offered only when the value's minimum equals the
                            // disable sentinel; the raw value equal to the sentinel means
                            // "disabled".
                            if (sov.Min == disableValue)
                            {
                                disableCheck.Visible = true;
                                if (dataValue == disableValue)
                                {
                                    disableCheck.CheckState = CheckState.Checked;
                                }
                                else
                                {
                                    disableCheck.CheckState = CheckState.Unchecked;
                                }
                            }
                            else
                            {
                                disableCheck.Visible = false;
                                disableCheck.CheckState = CheckState.Unchecked;
                            }
                            nud1.DecimalPlaces = 0;
                            nud1.Minimum = Convert.ToDecimal(0);
                            nud1.Maximum = sov.Max / 60;
                            nud1.Increment = Convert.ToDecimal(1);
                            nud1.Size = new Size(nud2.Width, nud2.Height);
                            nud2.DecimalPlaces = 0;
                            nud2.Minimum = Convert.ToDecimal(0);
                            nud2.Maximum = Convert.ToDecimal(59);
                            nud2.Increment = Convert.ToDecimal(1);
                            nudLabel.Visible = true;
                            nudLabel.Text = ":";
                            // The raw value is a count of minutes; for example 135 shows 2 in the
                            // hours box and 15 in the minutes box.
                            NUDRangeCheck(nud2, Convert.ToDecimal(dataValue % 60));
                            NUDRangeCheck(nud1, Convert.ToDecimal(dataValue / 60));
                            break;
                        default:
                            // Any other format gets a single scaled box, handled by
                            // UpdateNumericEdit.
                            UpdateNumericEdit(sov, dataValue, disableValue, ref cb, ref nud1, ref nud2, ref disableCheck);
                            break;
                    }

                    break;
            }

        }

        /// <summary>
        /// Shows a value as one scaled number in nud1. The range, decimal places and increment come
        /// from sov. This is also called directly when PLC_SET_VAL changes Loop2's scaling.
        /// </summary>
        private void UpdateNumericEdit(BriveNix.BrasaTecRecipe.StepOpcodeValue sov, short dataValue, short disableValue, ref ComboBox cb, ref NumericUpDown nud1, ref NumericUpDown nud2, ref CheckBox disableCheck)
        {
            double adjustedValue = sov.TransformRawValue(dataValue);
            // The Option group passes 0 as its sentinel, so its Disable box is hidden and its
            // number box always shown.
            if (disableValue != 0)
            {
                disableCheck.Visible = true;
            }
            else
            {
                disableCheck.Visible = false;
                disableCheck.CheckState = CheckState.Unchecked;
                nud1.Visible = true;
            }
            nud1.Minimum = Convert.ToDecimal(sov.ScaledMin);
            nud1.Maximum = Convert.ToDecimal(sov.ScaledMax);
            nud1.DecimalPlaces = sov.DecimalPlace;
            nud1.Increment = Convert.ToDecimal(sov.Factor);
            // Uses the combo's width so the single number box fills the space the combo would
            // take.
            nud1.Size = new Size(cb.Width, nud2.Height);
            if (disableValue != 0)
            {
                // The Disable box is meaningful only when the scaled range starts at the sentinel;
                // otherwise it is hidden and left Unchecked so NewValue uses the number box.
                if (sov.Min == disableValue)
                {
                    if (dataValue == disableValue)
                    {
                        disableCheck.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        disableCheck.CheckState = CheckState.Unchecked;
                        nud1.Visible = true;
                    }
                }
                else
                {
                    disableCheck.CheckState = CheckState.Unchecked;
                    disableCheck.Visible = false;
                }
            }
            NUDRangeCheck(nud1, Convert.ToDecimal(adjustedValue));
            // Called directly because the CheckState lines above set no new state when it is
            // already equal, and then no CheckStateChanged event shows or hides nud1.
            CheckStateUpdate(ref disableCheck, ref nud1);
        }

        //Updates the opcode information and displays opcode controls 
        private void SetOpcode()
        {
            // When the form loads with the alphabetical box left Unchecked, no state change fires
            // its handler, so the opcode list is still empty here and must be filled first.
            if (OpcodeCombo.Items.Count == 0)
            {
                UpdateOpcodeCombo();
            }
            // The opcode is looked up by its displayed name, so the combo text must be a key of
            // RecipeInfo.Opcodes.
            _edit_opcode = _edit.RecipeInfo.Opcodes[OpcodeCombo.Text];          
            // Hides every value control so that only the ones SetEdit shows for the new opcode
            // remain.
            EverythingInvisible();
            if (_edit_opcode.Loop1.Active)
            {
                // Each step takes four shorts: opcode, Loop2, Loop1, Option. Loop1 is therefore at
                // offset 2; for step 3 that is index 14. The values come from the stored step even
                // after the user picks another opcode.
                SetEdit(_edit_opcode.Loop1, _edit.RecipeData[_step * 4 + 2], -1, ref lvw1, ref HelperAtm, ref cbo1, ref nud11, ref nud12, ref chk1, ref lbl1, ref dt1);
            }
            else
            {
                HelperAtm.Text = "";
            }
            if (_edit_opcode.Loop2.Active)
            {
                SetEdit(_edit_opcode.Loop2, _edit.RecipeData[_step * 4 + 1], -301, ref lvw2, ref HelperTemp, ref cbo2, ref nud21, ref nud22, ref chk2, ref lbl2, ref dt2);
            }
            else
            {
                HelperTemp.Text = "";
            }
            if (_edit_opcode.Option.Active)
            {
                SetEdit(_edit_opcode.Option, _edit.RecipeData[_step * 4 + 3], 0, ref lvw3, ref HelperOption, ref cbo3, ref nud31, ref nud32, ref chk3, ref lbl3, ref dt3);
                
            }
            else
            {
                HelperOption.Text = "";
            }

            // For smart-valve steps, bits 14 and 15 of the stored option value drive two extra
            // check boxes placed under the option combo. A set bit shows as unchecked.
            if (_edit_opcode.OpcodeValue==(short)BriveNix.BrasaTecRecipe.StepOpcodeValueEnum.SMART_VALVE)
            {
                chkGeneric1.Text = "Smart Temp";
                chkGeneric1.Location = new Point(cbo3.Left, cbo3.Bottom);
                chkGeneric2.Text = "Smart Atm";
                chkGeneric2.Location = new Point(chkGeneric1.Left, chkGeneric1.Bottom);
                chkGeneric1.Visible = true;
                chkGeneric2.Visible = true;

                CMath smath = new CMath();

                if (smath.GetBit(_step_data[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value], 14))
                    this.chkGeneric1.CheckState = CheckState.Unchecked;
                else
                    this.chkGeneric1.CheckState = CheckState.Checked;

                if (smath.GetBit(_step_data[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value], 15))
                    this.chkGeneric2.CheckState = CheckState.Unchecked;
                else
                    this.chkGeneric2.CheckState = CheckState.Checked;
            }
        }

        //Commits the StepOpcodeValue to a particular value based on the controls 
        private short NewValue(BriveNix.BrasaTecRecipe.StepOpcodeValue sov, CheckBox chk, short defaultValue, NumericUpDown nud1, NumericUpDown nud2, ComboBox cb, DateTimePicker dt, ListView lv)
        {
            // Turns one group's controls back into a raw short, the reverse of SetEdit.
            switch (sov.Type)
            {
                case BriveNix.BrasaTecRecipe.StepOpcodeValueType.List:
                    return sov.SelectedItemValue(cb.Text);
                case BriveNix.BrasaTecRecipe.StepOpcodeValueType.Bitmap:
                    // Sums 2^n for each checked item n, so checking items 0 and 2 gives 5. With
                    // item 15 checked the short cast gives a negative value; all 16 items give -1.
                    long rvalue = 0;
                    for (int iii = 0; iii < 16; iii++)
                    {
                        if (lv.Items[iii].Checked == true)
                        {
                            rvalue += (long)Math.Pow(2, iii);
                        }
                    }
                    return (short)rvalue;
                default:
                    switch (sov.Format)
                    {
                        case "scientific":
                            return (short)(Math.Log10(Convert.ToDouble(nud1.Value) * Math.Pow(10, Convert.ToDouble(nud2.Value))) * 1000);
                        case "HH:MM":
                            // A disabled or inactive value stores the group's sentinel. Both
                            // branches return defaultValue, including 0. Otherwise it stores
                            // minutes; for example 2 hours 15 minutes gives 135.
                            if (chk.Checked || !sov.Active)
                            {
                                if (defaultValue != 0)
                                {
                                    return defaultValue;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                            else
                            {
                                return (short)((nud1.Value * 60) + nud2.Value);
                            }
                        default:
                            // Only an active value whose Disable box is not checked is converted
                            // from the number box; the rest store the sentinel.
                            if (!chk.Checked & sov.Active)
                            {
                                return sov.TransformAdjustedValue(Convert.ToDouble(nud1.Value));
                            }
                            else if (defaultValue != 0)
                            {
                                return defaultValue;
                            }
                            else
                            {
                                return 0;
                            }
                    }

            }

        }

        //Commit this controls values to the recipe step
        private void CommitValues()
        {
            // Built in the same order as the offsets SetOpcode reads: opcode, Loop2, Loop1,
            // Option.
            List<short> value = new List<short>();
            value.Add(_edit_opcode.OpcodeValue);
            value.Add(NewValue(_edit_opcode.Loop2, this.chk2, -301, this.nud21, this.nud22, this.cbo2, this.dt2, this.lvw2));
            value.Add(NewValue(_edit_opcode.Loop1, this.chk1, -1, this.nud11, this.nud12, this.cbo1, this.dt1, this.lvw1));
            value.Add(NewValue(_edit_opcode.Option, this.chk3, (short)0, this.nud31, this.nud32, this.cbo3, this.dt3, this.lvw3));

            // The visibility test limits the bit changes to dialogs where SetOpcode showed both
            // smart-valve boxes.
            if ((_edit_opcode.OpcodeValue == (short) BriveNix.BrasaTecRecipe.StepOpcodeValueEnum.SMART_VALVE) && (chkGeneric1.Visible && chkGeneric2.Visible))
            {
                CMath smath = new CMath();

                // Inverse of the mapping in SetOpcode: a checked box clears the bit and an
                // unchecked box sets it. The rest of the option value from NewValue is kept.
                if (chkGeneric1.CheckState==CheckState.Checked)
                    value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value] = smath.ResetBit(value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value], 14);
                else
                    value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value] = smath.SetBit(value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value], 14);

                if (chkGeneric2.CheckState == CheckState.Checked)
                    value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value] = smath.ResetBit(value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value], 15);
                else
                    value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value] = smath.SetBit(value[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opt_value], 15);

            }

            // The comment is captured only on commit, which is why GetComment after Cancel returns
            // the text passed to the constructor.
            _comment = txtRecipeComment.Text;
            _edit.CopyStep(_step, value);

        }

        //Make all controls invisible 
        private void EverythingInvisible()
        {
            chk1.Visible = false;
            nud11.Visible = false;
            nud12.Visible = false;
            lvw1.Visible = false;
            cbo1.Visible = false;
            dt1.Visible = false;
            lbl1.Visible = false;
            chk2.Visible = false;
            nud21.Visible = false;
            nud22.Visible = false;
            lvw2.Visible = false;
            cbo2.Visible = false;
            dt2.Visible = false;
            lbl2.Visible = false;
            chk3.Visible = false;
            nud31.Visible = false;
            nud32.Visible = false;
            lvw3.Visible = false;
            cbo3.Visible = false;
            dt3.Visible = false;
            lbl3.Visible = false;
            // Hidden with the rest so CommitValues changes the smart-valve bits only when
            // SetOpcode showed these boxes again.
            chkGeneric1.Visible = false;
            chkGeneric2.Visible = false;
        }

        //Interpret the recipe step 
        private void frmEditStep_Load(object sender, System.EventArgs e)
        {
            //Comment 
            txtRecipeComment.Text = _comment;
            //Opcode list 
            if (_alpha == true)
            {
                // Changing the state to Checked fires chkOpcodeAlphabetical_CheckStateChanged,
                // which fills the opcode list in alphabetical order before SetOpcode runs.
                chkOpcodeAlphabetical.CheckState = CheckState.Checked;
            }
            else
            {
                chkOpcodeAlphabetical.CheckState = CheckState.Unchecked;
            }
            //Orient controls 
            SetOpcode();
            // In run-once mode the option combo is always locked. Other inputs are locked for each
            // value whose RunOnce flag is false.
            if (_run_once == true)
            {
                cbo3.Enabled = false;
                if (_edit_opcode.Loop1.RunOnce == false)
                {
                    chk1.Enabled = false;
                    nud11.Enabled = false;
                }
                if (_edit_opcode.Loop2.RunOnce == false)
                {
                    nud21.Enabled = false;
                    chk2.Enabled = false;
                }
                if (_edit_opcode.Option.RunOnce == false)
                {
                    nud31.Enabled = false;
                    nud32.Enabled = false;
                    cbo3.Enabled = false;
                    dt1.Enabled = false;
                }
            }
            // Applies the set-valve decimal places for the option selected at load; OptionChanged
            // does nothing for other opcodes.
            OptionChanged();
        }

        #endregion

        #region  Public Functions 
        /// <summary>
        /// Returns the committed comment, or the original one if OK was not pressed.
        /// </summary>
        public string GetComment()
        {
            return _comment;
        }

        /// <summary>
        /// Has effect only when called before the form loads, because _run_once is read only in
        /// frmEditStep_Load.
        /// </summary>
        public void EditAndRunOnce()
        {
            _run_once = true;
        }
        #endregion

        #region  Event Functions 
        //OK button 
        private void RecipeStepOK_Click(System.Object sender, System.EventArgs e)
        {
            // Commits before closing. The button's DialogResult is OK, so the caller sees OK after
            // CopyStep has written the step.
            CommitValues();
            Close();
        }
        //Cancel button 
        private void RecipeStepCancel_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }
        //Opcode combo 
        private void ChangedOpcode(System.Object sender, System.EventArgs e)
        {
            // SelectionChangeCommitted is raised only for user selections, so the programmatic
            // Text and SelectedIndex changes in UpdateOpcodeCombo do not call back into SetOpcode.
            this.SetOpcode();
        }
        //Alphabetize opcodes 
        private void chkOpcodeAlphabetical_CheckStateChanged(object sender, EventArgs e)
        {
            // Rebuilds the list in the new order. It reselects the step's stored opcode (or the
            // first entry) and does not rerun SetOpcode.
            UpdateOpcodeCombo();
        }

        /// <summary>
        /// Reports the last ordering used, so the caller can keep the user's choice for the next
        /// dialog.
        /// </summary>
        public bool AlphabeticalOrder()
        {
            return _alpha;
        }

        private void UpdateOpcodeCombo()
        {
            List<string> opcodes;
            if (chkOpcodeAlphabetical.CheckState == CheckState.Checked)
            {
                // _alpha follows whichever list was loaded last, and that is what
                // AlphabeticalOrder returns.
                opcodes = _edit.ActiveAlphabeticalOpcodes;
                _alpha = true;
            }
            else
            {
                opcodes = _edit.ActiveNumericOpcodes;
                _alpha = false;
            }
            this.OpcodeCombo.Items.Clear();
            foreach (string opcode in opcodes)
            {
                this.OpcodeCombo.Items.Add(opcode);
            }
            // Maps the step's stored opcode value to its name. When that opcode is not in the
            // active list, the first entry is selected instead.
            string sopc = _edit.RecipeInfo.OpcodeByValue(_step_data[(int)BriveNix.BrasaTecRecipe.StepDataEnum.opc_value]);
            if (this.OpcodeCombo.Items.Contains(sopc))
            {
                this.OpcodeCombo.Text = sopc;
            }
            else
            {
                this.OpcodeCombo.SelectedIndex = 0;
            }
        }

        //Chk2 checkbox 
        private void chk2_CheckStateChanged(object sender, EventArgs e)
        {
            // An HH:MM value uses both boxes (hours and minutes); every other numeric format uses
            // only the first.
            if (_edit_opcode.Loop2.Type == BriveNix.BrasaTecRecipe.StepOpcodeValueType.Numeric && _edit_opcode.Loop2.Format == "HH:MM")
            {
                CheckStateUpdate(ref chk2, ref nud21, ref nud22);
            }
            else
            {
                CheckStateUpdate(ref chk2, ref nud21);
            }
        }
        //Display a single edit control if the checkbox is checked, two if not 
        private void CheckStateUpdate(ref CheckBox cb, ref NumericUpDown ne)
        {
            // A Checked (disabled) box hides the number box. Unchecked and Indeterminate both show
            // it.
            if (cb.CheckState == CheckState.Checked)
            {
                if (ne.Visible)
                {
                    ne.Visible = false;
                }
            }
            else
            {
                if (!ne.Visible)
                {
                    ne.Visible = true;
                }
            }
        }
        //Display two edit controls if the checkbox is checked, one if not 
        private void CheckStateUpdate(ref CheckBox cb, ref NumericUpDown ne1, ref NumericUpDown ne2)
        {
            // Same rule for the hours and minutes pair: Checked hides both boxes, any other state
            // shows both.
            if (cb.CheckState == CheckState.Checked)
            {
                if (ne1.Visible)
                {
                    ne1.Visible = false;
                }
                if (ne2.Visible)
                {
                    ne2.Visible = false;
                }
            }
            else
            {
                if (!ne1.Visible)
                {
                    ne1.Visible = true;
                }
                if (!ne2.Visible)
                {
                    ne2.Visible = true;
                }
            }
        }

        private void chk1_CheckStateChanged(object sender, EventArgs e)
        {
            if (_edit_opcode.Loop1.Type == BriveNix.BrasaTecRecipe.StepOpcodeValueType.Numeric && _edit_opcode.Loop1.Format == "HH:MM")
            {
                CheckStateUpdate(ref chk1, ref nud11, ref nud12);
            }
            else
            {
                CheckStateUpdate(ref chk1, ref nud11);
            }
            // For RAMPR the Loop1 value sets the Option value's decimal places. Disabling Loop1
            // passes -1, which UpdateRampROptionDecimal treats as 0 places.
            switch (OpcodeCombo.Text)
            {
                case "RAMPR":
                    if (chk1.Checked == true)
                    {
                        UpdateRampROptionDecimal(-1);
                    }
                    else
                    {
                        UpdateRampROptionDecimal((int)nud11.Value);
                    }
                    break;
                default:
                    break;
            }
        }
        //The dropdown containing PLC_SET_VAL options 
        private void cbo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (OpcodeCombo.Text)
            {
                // For PLC_SET_VAL the chosen Loop1 entry sets the decimal places and units of
                // Loop2. Nothing is redone when the decimal places already match.
                case "PLC_SET_VAL":                    
                    int value = BriveNix.BrasaTecRecipe.PLCSetValOptions.GetDecimal((int)_edit_opcode.Loop1.SelectedItemValue(cbo1.Text));
                    short adjustedValue;
                    if (value != _edit_opcode.Loop2.DecimalPlace)
                    {
                        // The shown number is converted to a raw value under the old decimal
                        // places before they change. That raw value is then redisplayed under the
                        // new scaling.
                        adjustedValue = _edit_opcode.Loop2.TransformAdjustedValue(Convert.ToDouble(nud21.Value));
                        _edit_opcode.Loop2.DecimalPlace = value;
                        _edit_opcode.Loop2.Units = BriveNix.BrasaTecRecipe.PLCSetValOptions.GetUnits((int)_edit_opcode.Loop1.SelectedItemValue(cbo1.Text));
                        UpdateNumericEdit(_edit_opcode.Loop2, adjustedValue, (short)-301, ref cbo2, ref nud21, ref nud22, ref chk2);
                    }
                    break;
                default:
                    break;
            }
        }

        //Option checkbox 
        private void chk3_CheckStateChanged(object sender, EventArgs e)
        {
            // For an HH:MM option both boxes are shown whatever the check state; other formats
            // leave visibility unchanged.
            if (_edit_opcode.Option.Type == BriveNix.BrasaTecRecipe.StepOpcodeValueType.Numeric && _edit_opcode.Option.Format == "HH:MM")
            {
                nud31.Visible = true;
                nud32.Visible = true;
            }
        }
        //RAMPR decimal point value 
        private void nud11_ValueChanged(object sender, EventArgs e)
        {
            switch (OpcodeCombo.Text)
            {
                case "RAMPR":
                    // The cast truncates, so 1.9 in the Loop1 box counts as 1 decimal place.
                    UpdateRampROptionDecimal((int)nud11.Value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the Option value's decimal places from DP and rescales nud31 so the underlying raw
        /// integer stays the same.
        /// </summary>
        private void UpdateRampROptionDecimal(int DP)
        {
            bool storedChange = false;
            // Only 1 or 2 places are accepted; any other DP, including the -1 used for a disabled
            // Loop1, means 0 places.
            if (DP < 1 || DP > 2)
            {
                if (_edit_opcode.Option.DecimalPlace != 0)
                {
                    storedChange = true;
                    _edit_opcode.Option.DecimalPlace = 0;
                }
            }
            else if (_edit_opcode.Option.DecimalPlace != DP)
            {
                storedChange = true;
                _edit_opcode.Option.DecimalPlace = DP;

            }
            if (storedChange == true)
            {
                // Compares the places nud31 shows now with the new ones. The value is read into
                // val before Minimum and Maximum change, because those changes can clamp it.
                int DPReference = nud31.DecimalPlaces;
                if (DPReference < 0)
                {
                    DPReference = 0;
                }
                int DPValue = _edit_opcode.Option.DecimalPlace;
                if (DPValue < 0)
                {
                    DPValue = 0;
                }
                int DPDiff = DPReference - DPValue;
                decimal val = nud31.Value;
                decimal val2 = 0;

                nud31.DecimalPlaces = _edit_opcode.Option.DecimalPlace;
                // The range is 1 to 30000 raw units at the new scaling; with 2 places that is 0.01
                // to 300.
                nud31.Minimum = (decimal)(1 / Math.Pow(10, _edit_opcode.Option.DecimalPlace));
                nud31.Maximum = (decimal)(30000 / Math.Pow(10, _edit_opcode.Option.DecimalPlace));
                // For example, 12.5 shown with 1 place and a new DP of 2 gives DPDiff -1 and 1.25,
                // the same raw 125. When DPDiff is 0, val2 stays 0, which is below Minimum, so the
                // value is not assigned.
                if (DPDiff != 0)
                {
                    if (DPDiff > 0)
                    {
                        val2 = val * (decimal)Math.Pow(10, DPDiff);
                    }
                    else
                    {
                        val2 = val / (decimal)Math.Pow(10, Math.Abs(DPDiff));
                    }
                }
                if (val2 <= nud31.Maximum && val2 >= nud31.Minimum)
                {
                    nud31.Value = val2;
                }
            }
        }

        //Option combo box
        private void cbo3_SelectedIndexChanged(object sender, EventArgs e)
        {
            OptionChanged();
        }

        /// <summary>
        /// For set-valve opcodes the selected option chooses the decimal places of both loop
        /// values, and both are redisplayed at that scaling.
        /// </summary>
        private void OptionChanged()
        {
            if (this.IsSetValveOpcode)
            {
                // The shown numbers are converted to raw integers under the current places before
                // those change; for example 2.5 at 1 place gives 25.
                short value1 = (short)((double)this.nud11.Value * Math.Pow(10, _edit_opcode.Loop1.DecimalPlace));
                short value2 = (short)((double)this.nud21.Value * Math.Pow(10, _edit_opcode.Loop2.DecimalPlace));
                _edit_opcode.Loop1.DecimalPlace = this.valveDPs[this.cbo3.SelectedIndex];
                // Loop2 always takes the same decimal places as Loop1 here.
                _edit_opcode.Loop2.DecimalPlace = _edit_opcode.Loop1.DecimalPlace;
                if (_edit_opcode.Loop1.Active)
                {
                    SetEdit(_edit_opcode.Loop1, value1, -1, ref lvw1, ref HelperAtm, ref cbo1, ref nud11, ref nud12, ref chk1, ref lbl1, ref dt1);
                }
                else
                {
                    HelperAtm.Text = "";
                }
                if (_edit_opcode.Loop2.Active)
                {
                    SetEdit(_edit_opcode.Loop2, value2, -301, ref lvw2, ref HelperTemp, ref cbo2, ref nud21, ref nud22, ref chk2, ref lbl2, ref dt2);
                }
                else
                {
                    HelperTemp.Text = "";
                }
            }
        }

        private bool IsSetValveOpcode
        {
            // Matched on the opcode's description, ignoring case, rather than on its opcode value.
            get { return (_edit_opcode.Description.ToUpper().Contains("SET VALVE")); }
        }
        #endregion

    }
}
