/*
 * Runs a calibration dialog for one analog input board. It reads live state from fixed offsets in
 * a shared short array and sends settings and commands through calls on Global.I. Selecting a
 * board (ChangeBoard) fits the visible inputs and cold-junction limits to the installed module
 * code and then enters calibration mode. Choosing a range (ChangeRange) writes a range code and a
 * default span target. Each timer tick refreshes the readings, cold-junction temperature, button
 * states and progress step, and closing the form first tries to leave calibration mode.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using BrasaTec;

#endregion using Directives

namespace Configurator.Calibration_Forms
{
    public class frmAIBoardCalibration : System.Windows.Forms.Form
    {
        #region variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button CalDoneButton;
        private System.Windows.Forms.Label lblTargetBoard;
        private System.Windows.Forms.ProgressBar CalProgress;
        private System.Windows.Forms.ComboBox cboRange;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdRangeHelp;
        private System.Windows.Forms.Button CalibrateButton;
        private System.Windows.Forms.Button NominalButton;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TabControl tbCal;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSuggestedmV;
        private System.Windows.Forms.NumericUpDown nudSpanTarget;
        private System.Windows.Forms.CheckBox chkInput5;
        private System.Windows.Forms.CheckBox chkInput4;
        private System.Windows.Forms.CheckBox chkInput3;
        private System.Windows.Forms.CheckBox chkInput2;
        private System.Windows.Forms.CheckBox chkInput1;
        private System.Windows.Forms.RadioButton SpanRadio;
        private System.Windows.Forms.RadioButton ZeroRadio;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.NumericUpDown nudCJInput;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudCJOffset;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblCJValue;
        private System.Windows.Forms.Timer tmrTimer;
        private System.Windows.Forms.Button cmdSelectTarget;
        private System.Windows.Forms.Label lblValue5;
        private System.Windows.Forms.Label lblValue4;
        private System.Windows.Forms.Label lblValue3;
        private System.Windows.Forms.Label lblValue2;
        private System.Windows.Forms.Label lblValue1;

        // data offsets
        const int TemperatureUnitsOffset = 15;
        /// <summary>
        /// These are indices into _data, not byte addresses. Per-input readings, ranges and
        /// compensation values start at their offset plus (board - 1) * 3, while
        /// InstalledDevicesOffset and DeviceStatusOffset hold one entry per board, indexed by board
        /// - 1.
        /// </summary>
        const int AIValuesOffset = 1100;
        const int AIRangeOffset = 1350;
        const int AICompOffset = 1400;
        const int InstalledDevicesOffset = 1450;
        const int DeviceStatusOffset = 1470;
        /// <summary>
        /// The Cal* entries form one block. CalProgressOffset holds the step number and
        /// CalProgressOffset + 1 the step detail shown after the status text. The rest hold the
        /// command, board, range, active-input mask, span or offset value, and calibration status.
        /// </summary>
        const int CalProgressOffset = 8857;
        const int CalCommandOffset = 8859;
        const int CalBoardOffset = 8860;
        const int CalRangeOffset = 8861;
        const int CalInputsOffset = 8862;
        const int CalSpanOffset = 8863;
        const int CalStatusOffset = 8864;

        /// <summary>
        /// One-based board number set by ChangeBoard; it stays -1 until the first board is chosen.
        /// </summary>
        int _board = -1;
        /// <summary>
        /// Holds the same array object the caller passed in, so each read sees the caller's current
        /// values; the form only reads it and sends changes through calls on Global.I.
        /// </summary>
        short[] _data;
        BrasaTec.Instrument.DataFunctions _df;
        #endregion

        #region Dispose and InitalizeConstructor
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-tab layout and wires the click, selection, load and closing events.
        /// CalProgress.Maximum of 8 matches the highest step UpdateProgress names, and the
        /// cold-junction offset spinner allows -25.00 to 25.00.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CalDoneButton = new System.Windows.Forms.Button();
            this.lblTargetBoard = new System.Windows.Forms.Label();
            this.CalProgress = new System.Windows.Forms.ProgressBar();
            this.cboRange = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdRangeHelp = new System.Windows.Forms.Button();
            this.CalibrateButton = new System.Windows.Forms.Button();
            this.NominalButton = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tbCal = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSuggestedmV = new System.Windows.Forms.Label();
            this.nudSpanTarget = new System.Windows.Forms.NumericUpDown();
            this.chkInput5 = new System.Windows.Forms.CheckBox();
            this.chkInput4 = new System.Windows.Forms.CheckBox();
            this.chkInput3 = new System.Windows.Forms.CheckBox();
            this.chkInput2 = new System.Windows.Forms.CheckBox();
            this.chkInput1 = new System.Windows.Forms.CheckBox();
            this.SpanRadio = new System.Windows.Forms.RadioButton();
            this.ZeroRadio = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblCJValue = new System.Windows.Forms.Label();
            this.nudCJOffset = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudCJInput = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.tmrTimer = new System.Windows.Forms.Timer(this.components);
            this.cmdSelectTarget = new System.Windows.Forms.Button();
            this.lblValue5 = new System.Windows.Forms.Label();
            this.lblValue4 = new System.Windows.Forms.Label();
            this.lblValue3 = new System.Windows.Forms.Label();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.tbCal.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpanTarget)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCJOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCJInput)).BeginInit();
            this.SuspendLayout();
            // 
            // CalDoneButton
            // 
            this.CalDoneButton.Location = new System.Drawing.Point(348, 216);
            this.CalDoneButton.Name = "CalDoneButton";
            this.CalDoneButton.Size = new System.Drawing.Size(75, 25);
            this.CalDoneButton.TabIndex = 10;
            this.CalDoneButton.Text = "Done";
            this.CalDoneButton.UseVisualStyleBackColor = true;
            this.CalDoneButton.Click += new System.EventHandler(this.CalDoneButton_Click);
            // 
            // lblTargetBoard
            // 
            this.lblTargetBoard.AutoSize = true;
            this.lblTargetBoard.Location = new System.Drawing.Point(12, 9);
            this.lblTargetBoard.Name = "lblTargetBoard";
            this.lblTargetBoard.Size = new System.Drawing.Size(69, 13);
            this.lblTargetBoard.TabIndex = 14;
            this.lblTargetBoard.Text = "Target Board";
            // 
            // CalProgress
            // 
            this.CalProgress.Location = new System.Drawing.Point(15, 226);
            this.CalProgress.Maximum = 8;
            this.CalProgress.Name = "CalProgress";
            this.CalProgress.Size = new System.Drawing.Size(252, 15);
            this.CalProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.CalProgress.TabIndex = 16;
            // 
            // cboRange
            // 
            this.cboRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRange.FormattingEnabled = true;
            this.cboRange.Location = new System.Drawing.Point(51, 5);
            this.cboRange.Name = "cboRange";
            this.cboRange.Size = new System.Drawing.Size(121, 21);
            this.cboRange.TabIndex = 25;
            this.cboRange.SelectedIndexChanged += new System.EventHandler(this.cboRange_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Range";
            // 
            // cmdRangeHelp
            // 
            this.cmdRangeHelp.Image = global::Configurator.Properties.Resources.Help;
            this.cmdRangeHelp.Location = new System.Drawing.Point(177, 4);
            this.cmdRangeHelp.Name = "cmdRangeHelp";
            this.cmdRangeHelp.Size = new System.Drawing.Size(24, 23);
            this.cmdRangeHelp.TabIndex = 26;
            this.cmdRangeHelp.UseVisualStyleBackColor = true;
            this.cmdRangeHelp.Click += new System.EventHandler(this.cmdRangeHelp_Click);
            // 
            // CalibrateButton
            // 
            this.CalibrateButton.Location = new System.Drawing.Point(348, 53);
            this.CalibrateButton.Name = "CalibrateButton";
            this.CalibrateButton.Size = new System.Drawing.Size(75, 23);
            this.CalibrateButton.TabIndex = 32;
            this.CalibrateButton.Text = "Calibrate";
            this.CalibrateButton.UseVisualStyleBackColor = true;
            this.CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
            // 
            // NominalButton
            // 
            this.NominalButton.Location = new System.Drawing.Point(348, 82);
            this.NominalButton.Name = "NominalButton";
            this.NominalButton.Size = new System.Drawing.Size(75, 23);
            this.NominalButton.TabIndex = 33;
            this.NominalButton.Text = "Set Nominal";
            this.NominalButton.UseVisualStyleBackColor = true;
            this.NominalButton.Click += new System.EventHandler(this.NominalButton_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 210);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 13);
            this.lblStatus.TabIndex = 34;
            this.lblStatus.Text = "Module";
            // 
            // tbCal
            // 
            this.tbCal.Controls.Add(this.tabPage1);
            this.tbCal.Controls.Add(this.tabPage2);
            this.tbCal.Location = new System.Drawing.Point(15, 33);
            this.tbCal.Name = "tbCal";
            this.tbCal.SelectedIndex = 0;
            this.tbCal.Size = new System.Drawing.Size(252, 174);
            this.tbCal.TabIndex = 38;
            this.tbCal.SelectedIndexChanged += new System.EventHandler(this.tbCal_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.lblSuggestedmV);
            this.tabPage1.Controls.Add(this.nudSpanTarget);
            this.tabPage1.Controls.Add(this.chkInput5);
            this.tabPage1.Controls.Add(this.cmdRangeHelp);
            this.tabPage1.Controls.Add(this.chkInput4);
            this.tabPage1.Controls.Add(this.cboRange);
            this.tabPage1.Controls.Add(this.chkInput3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.chkInput2);
            this.tabPage1.Controls.Add(this.chkInput1);
            this.tabPage1.Controls.Add(this.SpanRadio);
            this.tabPage1.Controls.Add(this.ZeroRadio);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(244, 148);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Zero/Span";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(129, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 47;
            this.label4.Text = "Active Inputs:";
            // 
            // lblSuggestedmV
            // 
            this.lblSuggestedmV.AutoSize = true;
            this.lblSuggestedmV.Location = new System.Drawing.Point(174, 127);
            this.lblSuggestedmV.Name = "lblSuggestedmV";
            this.lblSuggestedmV.Size = new System.Drawing.Size(22, 13);
            this.lblSuggestedmV.TabIndex = 46;
            this.lblSuggestedmV.Text = "mV";
            // 
            // nudSpanTarget
            // 
            this.nudSpanTarget.DecimalPlaces = 3;
            this.nudSpanTarget.Location = new System.Drawing.Point(102, 125);
            this.nudSpanTarget.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.nudSpanTarget.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSpanTarget.Name = "nudSpanTarget";
            this.nudSpanTarget.Size = new System.Drawing.Size(66, 20);
            this.nudSpanTarget.TabIndex = 45;
            this.nudSpanTarget.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // chkInput5
            // 
            this.chkInput5.AutoSize = true;
            this.chkInput5.Checked = true;
            this.chkInput5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInput5.Location = new System.Drawing.Point(207, 123);
            this.chkInput5.Name = "chkInput5";
            this.chkInput5.Size = new System.Drawing.Size(32, 17);
            this.chkInput5.TabIndex = 44;
            this.chkInput5.Text = "5";
            this.chkInput5.UseVisualStyleBackColor = true;
            // 
            // chkInput4
            // 
            this.chkInput4.AutoSize = true;
            this.chkInput4.Checked = true;
            this.chkInput4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInput4.Location = new System.Drawing.Point(207, 100);
            this.chkInput4.Name = "chkInput4";
            this.chkInput4.Size = new System.Drawing.Size(32, 17);
            this.chkInput4.TabIndex = 43;
            this.chkInput4.Text = "4";
            this.chkInput4.UseVisualStyleBackColor = true;
            // 
            // chkInput3
            // 
            this.chkInput3.AutoSize = true;
            this.chkInput3.Checked = true;
            this.chkInput3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInput3.Location = new System.Drawing.Point(207, 77);
            this.chkInput3.Name = "chkInput3";
            this.chkInput3.Size = new System.Drawing.Size(32, 17);
            this.chkInput3.TabIndex = 42;
            this.chkInput3.Text = "3";
            this.chkInput3.UseVisualStyleBackColor = true;
            // 
            // chkInput2
            // 
            this.chkInput2.AutoSize = true;
            this.chkInput2.Checked = true;
            this.chkInput2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInput2.Location = new System.Drawing.Point(207, 54);
            this.chkInput2.Name = "chkInput2";
            this.chkInput2.Size = new System.Drawing.Size(32, 17);
            this.chkInput2.TabIndex = 41;
            this.chkInput2.Text = "2";
            this.chkInput2.UseVisualStyleBackColor = true;
            // 
            // chkInput1
            // 
            this.chkInput1.AutoSize = true;
            this.chkInput1.Checked = true;
            this.chkInput1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInput1.Location = new System.Drawing.Point(207, 31);
            this.chkInput1.Name = "chkInput1";
            this.chkInput1.Size = new System.Drawing.Size(32, 17);
            this.chkInput1.TabIndex = 40;
            this.chkInput1.Text = "1";
            this.chkInput1.UseVisualStyleBackColor = true;
            // 
            // SpanRadio
            // 
            this.SpanRadio.AutoSize = true;
            this.SpanRadio.Location = new System.Drawing.Point(6, 125);
            this.SpanRadio.Name = "SpanRadio";
            this.SpanRadio.Size = new System.Drawing.Size(93, 17);
            this.SpanRadio.TabIndex = 39;
            this.SpanRadio.Text = "Span - Target:";
            this.SpanRadio.UseVisualStyleBackColor = true;
            // 
            // ZeroRadio
            // 
            this.ZeroRadio.AutoSize = true;
            this.ZeroRadio.Checked = true;
            this.ZeroRadio.Location = new System.Drawing.Point(6, 102);
            this.ZeroRadio.Name = "ZeroRadio";
            this.ZeroRadio.Size = new System.Drawing.Size(117, 17);
            this.ZeroRadio.TabIndex = 38;
            this.ZeroRadio.TabStop = true;
            this.ZeroRadio.Text = "Zero - Target: 0 mV";
            this.ZeroRadio.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblCJValue);
            this.tabPage2.Controls.Add(this.nudCJOffset);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.nudCJInput);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(244, 148);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Cold Junction";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblCJValue
            // 
            this.lblCJValue.AutoSize = true;
            this.lblCJValue.Location = new System.Drawing.Point(106, 8);
            this.lblCJValue.Name = "lblCJValue";
            this.lblCJValue.Size = new System.Drawing.Size(37, 13);
            this.lblCJValue.TabIndex = 5;
            this.lblCJValue.Text = "Value:";
            // 
            // nudCJOffset
            // 
            this.nudCJOffset.DecimalPlaces = 2;
            this.nudCJOffset.Location = new System.Drawing.Point(46, 38);
            this.nudCJOffset.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudCJOffset.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.nudCJOffset.Name = "nudCJOffset";
            this.nudCJOffset.Size = new System.Drawing.Size(54, 20);
            this.nudCJOffset.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Offset:";
            // 
            // nudCJInput
            // 
            this.nudCJInput.Location = new System.Drawing.Point(46, 6);
            this.nudCJInput.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudCJInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCJInput.Name = "nudCJInput";
            this.nudCJInput.Size = new System.Drawing.Size(40, 20);
            this.nudCJInput.TabIndex = 2;
            this.nudCJInput.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Input:";
            // 
            // tmrTimer
            // 
            this.tmrTimer.Interval = 1003;
            this.tmrTimer.Tick += new System.EventHandler(this.tmrTimer_Tick);
            // 
            // cmdSelectTarget
            // 
            this.cmdSelectTarget.Location = new System.Drawing.Point(151, 4);
            this.cmdSelectTarget.Name = "cmdSelectTarget";
            this.cmdSelectTarget.Size = new System.Drawing.Size(75, 23);
            this.cmdSelectTarget.TabIndex = 39;
            this.cmdSelectTarget.Text = "Select";
            this.cmdSelectTarget.UseVisualStyleBackColor = true;
            this.cmdSelectTarget.Click += new System.EventHandler(this.cmdSelectTarget_Click);
            // 
            // lblValue5
            // 
            this.lblValue5.AutoSize = true;
            this.lblValue5.Location = new System.Drawing.Point(273, 179);
            this.lblValue5.Name = "lblValue5";
            this.lblValue5.Size = new System.Drawing.Size(35, 13);
            this.lblValue5.TabIndex = 62;
            this.lblValue5.Text = "label3";
            // 
            // lblValue4
            // 
            this.lblValue4.AutoSize = true;
            this.lblValue4.Location = new System.Drawing.Point(273, 156);
            this.lblValue4.Name = "lblValue4";
            this.lblValue4.Size = new System.Drawing.Size(35, 13);
            this.lblValue4.TabIndex = 61;
            this.lblValue4.Text = "label3";
            // 
            // lblValue3
            // 
            this.lblValue3.AutoSize = true;
            this.lblValue3.Location = new System.Drawing.Point(273, 133);
            this.lblValue3.Name = "lblValue3";
            this.lblValue3.Size = new System.Drawing.Size(35, 13);
            this.lblValue3.TabIndex = 60;
            this.lblValue3.Text = "label3";
            // 
            // lblValue2
            // 
            this.lblValue2.AutoSize = true;
            this.lblValue2.Location = new System.Drawing.Point(273, 110);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(35, 13);
            this.lblValue2.TabIndex = 59;
            this.lblValue2.Text = "label3";
            // 
            // lblValue1
            // 
            this.lblValue1.AutoSize = true;
            this.lblValue1.Location = new System.Drawing.Point(273, 86);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(35, 13);
            this.lblValue1.TabIndex = 58;
            this.lblValue1.Text = "label3";
            // 
            // frmAIBoardCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 253);
            this.Controls.Add(this.lblValue5);
            this.Controls.Add(this.lblValue4);
            this.Controls.Add(this.lblValue3);
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.lblValue1);
            this.Controls.Add(this.cmdSelectTarget);
            this.Controls.Add(this.tbCal);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.NominalButton);
            this.Controls.Add(this.CalibrateButton);
            this.Controls.Add(this.CalProgress);
            this.Controls.Add(this.lblTargetBoard);
            this.Controls.Add(this.CalDoneButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAIBoardCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BrasaTec Analog Input Board Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAIBoardCalibration_FormClosing);
            this.Load += new System.EventHandler(this.frmAIBoardCalibration_Load);
            this.tbCal.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpanTarget)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCJOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCJInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        public frmAIBoardCalibration(ref short[] data)
        {
            _df = new BrasaTec.Instrument.DataFunctions();
            _data = data;

            InitializeComponent();

            // Keep these items in this order: ChangeRange turns the selected index into a range
            // code as 21 - index, so "20 mV" becomes 21 and "1.28 V" becomes 17.
            cboRange.Items.Clear();
            cboRange.Items.Add("20 mV");
            cboRange.Items.Add("40 mV");
            cboRange.Items.Add("80 mV");
            cboRange.Items.Add("160 mV");
            cboRange.Items.Add("1.28 V");
        }

        private void CalDoneButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmAIBoardCalibration_Load(object sender, EventArgs e)
        {
            // Shows the current step before the first tick, so the Select button is already
            // disabled if a step is running; the timer then refreshes every 1003 ms.
            UpdateProgress();
            tmrTimer.Enabled = true;
        }

        private void cmdRangeHelp_Click(object sender, EventArgs e)
        {
            Calibration_Forms.frmRangeSelect f = new frmRangeSelect();

            // The helper dialog's InputRange is used as a combo index. Setting SelectedIndex to a
            // new value raises SelectedIndexChanged and so runs ChangeRange.
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cboRange.SelectedIndex = (int)f.InputRange;
            }
        }
        #region Calibration Mode

        /// <summary>
        /// Returns true without writing when the status is already nonzero. Otherwise it writes
        /// command 64 for the Zero/Span tab or 65 for the Cold Junction tab, trying up to three
        /// times until WriteAndWaitForZero returns true. It returns false when ModuleTalking is
        /// false or all three tries fail.
        /// </summary>
        bool EnterCalMode()
        {
            List<short> valuelist = new List<short>();
            bool ConfirmWrite = false;
            int i = 0;

            if (ModuleTalking)
            {
                if (_data[CalStatusOffset] == 0)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    if (tbCal.SelectedIndex == 0)
                        valuelist.Add(64);
                    else
                        valuelist.Add(65);

                    while ((i++ < 3) && !ConfirmWrite)
                        ConfirmWrite = Global.I.WriteAndWaitForZero(CalCommandOffset, valuelist, 10000);

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                    ConfirmWrite = true;
            }

            return ConfirmWrite;
        }

        /// <summary>
        /// When CalProgress is nonzero and the user answers No, nothing is written and false is
        /// returned. Otherwise, if the status is nonzero, command 96 is written with up to five
        /// tries; a status of zero counts as already exited.
        /// </summary>
        bool ExitCalMode()
        {
            List<short> valuelist = new List<short>();
            bool ConfirmWrite = false;
            int i = 0;

            if ((CalProgress.Value != 0) && (System.Windows.Forms.MessageBox.Show("Calibration in progress.  Abort?", "Abort Calibration", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No))
                return false;

            if (_data[CalStatusOffset] != 0)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                valuelist.Add(96);

                while ((i++ < 5) && !ConfirmWrite)
                    ConfirmWrite = Global.I.WriteAndWaitForZero(CalCommandOffset, valuelist, 10000);

                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
                ConfirmWrite = true;


            return ConfirmWrite;
        }
        #endregion

        #region Board and Range Changing
        /// <summary>
        /// Records the board first, so the timer and ModuleTalking use the new board from the next
        /// tick. The board number is sent only when the device reports a different board and
        /// ExitCalMode returns true.
        /// </summary>
        bool ChangeBoard(int boardnumber)
        {
            _board = boardnumber;
            List<short> valuelist;
            short currmod;

            if (_data[CalBoardOffset] != boardnumber)
            {
                valuelist = new List<short>();

                if (ExitCalMode() == true)
                {
                    valuelist.Add(Convert.ToInt16(_board));

                    Global.I.DC.ConfirmRequest(CalBoardOffset, valuelist);
                }
            }

            // One module code per board: board 1 reads index 1450 and board 4 reads 1453. Codes
            // above 199 show three inputs with cold-junction inputs 1 to 3. Codes 108 to 199 show
            // five inputs with the spinner visible. Codes of 107 or below hide the spinner.
            currmod = _data[InstalledDevicesOffset + _board - 1];

            if (currmod > 199)
            {
                if (chkInput4.Visible == true)
                    chkInput4.Visible = false;
                // Unchecked inputs are left out of the mask that SetActiveInputs builds and read
                // "n/a" on each tick, so hiding inputs 4 and 5 also excludes them from
                // calibration.
                chkInput4.Checked = false;

                if (chkInput5.Visible == true)
                    chkInput5.Visible = false;
                chkInput5.Checked = false;

                if (lblValue4.Visible == true)
                    lblValue4.Visible = false;

                if (lblValue5.Visible == true)
                    lblValue5.Visible = false;

                if (nudCJInput.Visible == false)
                    nudCJInput.Visible = true;

                nudCJInput.Minimum = 1;
                nudCJInput.Maximum = 3;
                nudCJInput.Value = 1;

            }
            else
            {
                if (chkInput4.Visible == false)
                    chkInput4.Visible = true;
                chkInput4.Checked = true;

                if (chkInput5.Visible == false)
                    chkInput5.Visible = true;
                chkInput5.Checked = true;

                if (lblValue4.Visible == false)
                    lblValue4.Visible = true;

                if (lblValue5.Visible == false)
                    lblValue5.Visible = true;

                if (currmod > 107)
                {
                    if (nudCJInput.Visible == false)
                        nudCJInput.Visible = true;

                    nudCJInput.Minimum = 1;
                    nudCJInput.Maximum = 5;
                    nudCJInput.Value = 1;
                }
                else
                {
                    if (nudCJInput.Visible == true)
                        nudCJInput.Visible = false;

                    // While hidden, the spinner is not used for the displayed cold-junction value,
                    // but CalibrateButton still adds its value of 3 to the compensation command,
                    // giving 0x13.
                    nudCJInput.Minimum = 1;
                    nudCJInput.Maximum = 5;
                    nudCJInput.Value = 3;
                }
            }

            // Ends by entering calibration mode for the selected tab and returns that result.
            return EnterCalMode();
        }

        /// <summary>
        /// Returns false without writing when nothing is selected or when leaving an active
        /// calibration mode fails. The range code is 21 - SelectedIndex. Index 0 (20 mV) gives 21
        /// and an 18 mV span target; index 3 (160 mV) gives 18 and 144 mV; index 4 (1.28 V) gives
        /// 17 and falls to the 1000 mV default.
        /// </summary>
        bool ChangeRange()
        {
            if (cboRange.SelectedIndex < 0)
                return false;

            if (_data[CalStatusOffset] != 0 && !ExitCalMode())
                return false;

            bool ConfirmWrite = false;

            List<short> valuelist = new List<short>();
            short range = Convert.ToInt16(21 - cboRange.SelectedIndex);
            valuelist.Add(range);
            ConfirmWrite = GuaranteedWrite(CalRangeOffset, valuelist);

            switch (range)
            {
                case 21:
                    nudSpanTarget.Value = 18;        // mV
                    break;
                case 20:
                    nudSpanTarget.Value = 36;        // mV
                    break;
                case 19:
                    nudSpanTarget.Value = 72;        // mV
                    break;
                case 18:
                    nudSpanTarget.Value = 144;       // mV
                    break;
                default:
                    nudSpanTarget.Value = 1000;        // 1000 mv = 1 Volt
                    break;
            }

            // Re-enters calibration mode only when the status reads zero and the range write was
            // confirmed; otherwise the write result is returned.
            if (_data[CalStatusOffset] == 0)
            {
                if (ConfirmWrite == true)
                    return EnterCalMode();
            }

            return ConfirmWrite;
        }
        #endregion
        /// <summary>
        /// Each board's block starts at (board - 1) * 3. For board 2, start is 3, so input 1 reads
        /// AIValuesOffset + 3 (1103) with its range at 1353, and input 5 reads 1107 and 1357.
        /// </summary>
        void tmrTimer_Tick(object sender, EventArgs e)
        {
            int start = (_board - 1) * 3;
            int input = Convert.ToInt32(nudCJInput.Value) - 1;

            // A device status below 8 is shown as lost communication, the same test ModuleTalking
            // uses.
            if (_data[DeviceStatusOffset + (_board - 1)] < 8)
            {
                lblValue1.Text = "bad coms";
                lblValue2.Text = "bad coms";
                lblValue3.Text = "bad coms";
                lblValue4.Text = "bad coms";
                lblValue5.Text = "bad coms";
            }
            else
            {
                if (chkInput1.Checked == true)
                    lblValue1.Text = _df.FormatBRASATECRangeData(_data[AIValuesOffset + start], _data[AIRangeOffset + start]);
                else
                    lblValue1.Text = "n/a";

                if (chkInput2.Checked == true)
                    lblValue2.Text = _df.FormatBRASATECRangeData(_data[AIValuesOffset + (start + 1)], _data[AIRangeOffset + (start + 1)]);
                else
                    lblValue2.Text = "n/a";

                if (chkInput3.Checked == true)
                    lblValue3.Text = _df.FormatBRASATECRangeData(_data[AIValuesOffset + (start + 2)], _data[AIRangeOffset + (start + 2)]);
                else
                    lblValue3.Text = "n/a";

                if (chkInput4.Checked == true)
                    lblValue4.Text = _df.FormatBRASATECRangeData(_data[AIValuesOffset + (start + 3)], _data[AIRangeOffset + (start + 3)]);
                else
                    lblValue4.Text = "n/a";

                if (chkInput5.Checked == true)
                    lblValue5.Text = _df.FormatBRASATECRangeData(_data[AIValuesOffset + (start + 4)], _data[AIRangeOffset + (start + 4)]);
                else
                    lblValue5.Text = "n/a";
            }

            // With the spinner visible, the value comes from the chosen input within the board's
            // block; for example, board 2, input 2 reads AICompOffset + 3 + 1 = 1404. Otherwise
            // there is one value per board at AICompOffset + board - 1.
            if (nudCJInput.Visible == true)
                lblCJValue.Text = "CJ: " + ConvertCJTemp(_data[AICompOffset + (start + input)]);
            else
                lblCJValue.Text = "CJ: " + ConvertCJTemp(_data[AICompOffset + (_board - 1)]);


            // Calibrate is enabled in compensation mode (status 2) and zero/span mode only while
            // no step is running. Set Nominal is enabled only in zero/span mode, and status 0
            // disables both.
            switch (_data[CalStatusOffset])
            {
                case 0: // Not In Calibration mode
                    if (CalibrateButton.Enabled == true)
                        CalibrateButton.Enabled = false;

                    if (NominalButton.Enabled == true)
                        NominalButton.Enabled = false;
                    break;

                case 2: // Compensation mode
                    if ((CalProgress.Value == 0))
                    {
                        if (CalibrateButton.Enabled == false)
                            CalibrateButton.Enabled = true;
                    }
                    else
                    {
                        if (CalibrateButton.Enabled == true)
                            CalibrateButton.Enabled = false;
                    }

                    if (NominalButton.Enabled == true)
                        NominalButton.Enabled = false;
                    break;
                default: // Zero/span mode
                    if (CalProgress.Value == 0)
                    {
                        if (CalibrateButton.Enabled == false)
                            CalibrateButton.Enabled = true;

                        if (NominalButton.Enabled == false)
                            NominalButton.Enabled = true;
                    }
                    else
                    {
                        if (CalibrateButton.Enabled == true)
                            CalibrateButton.Enabled = false;

                        if (NominalButton.Enabled == true)
                            NominalButton.Enabled = false;
                    }
                    break;
            }

            // Shows the board the device reports at CalBoardOffset rather than _board; a reported
            // zero also reads as none.
            if (_board == -1)
                lblTargetBoard.Text = "Target Board: none";
            else if (_data[CalBoardOffset] == 0)
                lblTargetBoard.Text = "Target Board: none";
            else
                lblTargetBoard.Text = "Target Board: " + _data[CalBoardOffset].ToString();

            // Progress is refreshed last, so the button states above use the CalProgress value set
            // on the previous tick.
            UpdateProgress();
        }
        private void ModuleNumber_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// True when the selected board's device status is 8 or more.
        /// </summary>
        bool ModuleTalking
        {
            get
            {
                if (_data[DeviceStatusOffset + (_board - 1)] < 8)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// With a step running, answering No keeps the form open; Yes tries to exit calibration
        /// mode, and if that fails the user decides whether to close anyway. With no step running
        /// but a nonzero status, the same exit attempt and fallback question apply; a zero status
        /// closes without any write.
        /// </summary>
        private void frmAIBoardCalibration_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (CalProgress.Value != 0)
            {
                if (System.Windows.Forms.MessageBox.Show("Calibration in progress.  Abort?", "Abort Calibration", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else if (!ExitCalMode())
                {
                    if (System.Windows.Forms.MessageBox.Show("Unable to cancel calibration.  Leave calibration anyway?", "End Calibration", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                        e.Cancel = true;
                    return;
                }
            }

            if ((_data[CalStatusOffset] != 0) && (!ExitCalMode()))
                if (System.Windows.Forms.MessageBox.Show("Unable to cancel calibration.  Leave calibration anyway?", "End Calibration", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    e.Cancel = true;
        }

        private void cboRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeRange();
        }

        /// <summary>
        /// Reads 13 values but uses only the first two: the step number and a detail value appended
        /// to the text. For example, step 2 with detail 15 shows "Averaging input...15". The step
        /// becomes CalProgress.Value, so it must lie in 0 to 8, or ProgressBar throws
        /// ArgumentOutOfRangeException. Board selection is locked while any step runs.
        /// </summary>
        void UpdateProgress()
        {
            List<short> valuelist = Global.I.GetData(CalProgressOffset, 13);

            switch (valuelist[0])
            {
                case 1:
                    lblStatus.Text = "Check and initialize..." + valuelist[1].ToString();
                    break;
                case 2:
                    lblStatus.Text = "Averaging input..." + valuelist[1].ToString();
                    break;
                case 3:
                    lblStatus.Text = "Calculating..." + valuelist[1].ToString();
                    break;
                case 4:
                    lblStatus.Text = "Storing results..." + valuelist[1].ToString();
                    break;
                case 5:
                    lblStatus.Text = "Waiting for storage..." + valuelist[1].ToString();
                    break;
                case 6:
                    lblStatus.Text = "Setup check average..." + valuelist[1].ToString();
                    break;
                case 7:
                    lblStatus.Text = "Check average..." + valuelist[1].ToString();
                    break;
                case 8:
                    lblStatus.Text = "Compare results..." + valuelist[1].ToString();
                    break;
                default:
                    lblStatus.Text = "";
                    break;
            }

            CalProgress.Value = (int)valuelist[0];

            if (CalProgress.Value == 0)
            {
                if (cmdSelectTarget.Enabled == false)
                    cmdSelectTarget.Enabled = true;
            }
            else
            {
                if (cmdSelectTarget.Enabled == true)
                    cmdSelectTarget.Enabled = false;
            }
        }

        /// <summary>
        /// Lists each of the 16 boards whose status is above 7 as "Board n", with n one-based. The
        /// chosen text is parsed back after its six-character "Board " prefix, so "Board 12" gives
        /// 12, and the prefix and the Remove count must change together.
        /// </summary>
        private void cmdSelectTarget_Click(object sender, EventArgs e)
        {
            List<string> boardlist = new List<string>();

            for (int i = 0; i < 16; i++)
            {
                if (_data[DeviceStatusOffset + i] > 7)
                    boardlist.Add("Board " + (i + 1).ToString());
            }

            Calibration_Forms.frmSelectBoard f = new Configurator.Calibration_Forms.frmSelectBoard(boardlist);

            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                ChangeBoard(Convert.ToInt32(boardlist[f.SelectedBoard].Remove(0, 6)));
        }

        /// <summary>
        /// A status of 0 always leads to EnterCalMode for the new tab. Switching to Zero/Span in
        /// compensation mode (2), or to Cold Junction in status 1, first exits and then enters the
        /// matching mode. Any other nonzero status returns without a write.
        /// </summary>
        private void tbCal_SelectedIndexChanged(object sender, EventArgs e)
        {
            short id = _data[CalStatusOffset];

            if (id != 0)
            {
                if (tbCal.SelectedIndex == 0)//zs
                {
                    switch (id)
                    {
                        case 2:
                            ExitCalMode();
                            break;
                        default:
                            return;
                    }
                }
                else
                {
                    switch (id)
                    {
                        case 1:
                            ExitCalMode();
                            break;
                        default:
                            return;
                    }
                }

            }

            EnterCalMode();
        }

        /// <summary>
        /// Acts only in status 1: it writes the active-input mask, then command 80.
        /// </summary>
        private void NominalButton_Click(object sender, EventArgs e)
        {
            if (_data[CalStatusOffset] == 1)
            {
                List<short> valuelist = new List<short>();

                SetActiveInputs();

                valuelist.Add(80);
                Global.I.DC.ConfirmRequest(CalCommandOffset, valuelist);
            }
        }

        /// <summary>
        /// In status 1 the mask is written first, then either command 1 for zero, or the span
        /// target followed by command 33. In status 2 the offset is sent in hundredths, so -1.25
        /// becomes -125 at CalSpanOffset. Then command 0x10 plus the cold-junction input is sent,
        /// so input 3 gives 0x13 (19). Other statuses do nothing.
        /// </summary>
        private void CalibrateButton_Click(object sender, EventArgs e)
        {
            List<short> valuelist = new List<short>();

            switch (_data[CalStatusOffset])
            {
                case 1: // Precalibration - pretarget

                    SetActiveInputs();

                    if (ZeroRadio.Checked)
                        valuelist.Add(1);
                    else
                    {
                        WriteCalTarget();
                        valuelist.Add(33);
                    }

                    Global.I.DC.ConfirmRequest(CalCommandOffset, valuelist);
                    break;
                case 2: // Comensation mode
                    // Convert.ToInt16 rounds the decimal; the spinner's two decimals and ±25
                    // limits keep the result within -2500 to 2500.
                    valuelist.Add(Convert.ToInt16(nudCJOffset.Value * 100));
                    GuaranteedWrite(CalSpanOffset, valuelist);

                    valuelist = new List<short>();
                    valuelist.Add(Convert.ToInt16(Convert.ToInt16(0x10) + Convert.ToInt16(nudCJInput.Value)));
                    Global.I.DC.ConfirmRequest(CalCommandOffset, valuelist);
                    break;
            }
        }

        /// <summary>
        /// Puts input n at bit n - 1: inputs 1, 2 and 4 checked give 0x01 | 0x02 | 0x08 = 0x0B
        /// (11). With nothing checked, 0 is written.
        /// </summary>
        void SetActiveInputs()
        {
            List<short> valuelist = new List<short>();
            short activeinputs = 0x00;

            if (chkInput1.Checked == true)
                activeinputs |= 0x01;
            if (chkInput2.Checked == true)
                activeinputs |= 0x02;
            if (chkInput3.Checked == true)
                activeinputs |= 0x04;
            if (chkInput4.Checked == true)
                activeinputs |= 0x08;
            if (chkInput5.Checked == true)
                activeinputs |= 0x10;

            valuelist.Add(activeinputs);
            GuaranteedWrite(CalInputsOffset, valuelist);
        }

        /// <summary>
        /// Scales the mV target by the range code read at CalRangeOffset: ×1000 for 21 (18 mV
        /// becomes 18000), ×10 for 16 and 17 (1000 mV becomes 10000), and ×100 otherwise (36 mV
        /// becomes 3600). The result must fit a short; Convert.ToInt16 throws OverflowException
        /// above 32767, such as a target over 32.767 mV on range 21.
        /// </summary>
        void WriteCalTarget()
        {
            List<short> valuelist = new List<short>();

            switch (_data[CalRangeOffset])
            {
                case 16:
                case 17:
                    valuelist.Add(Convert.ToInt16(nudSpanTarget.Value * 10));
                    break;
                case 21:
                    valuelist.Add(Convert.ToInt16(nudSpanTarget.Value * 1000));
                    break;
                default:
                    valuelist.Add(Convert.ToInt16(nudSpanTarget.Value * 100));
                    break;
            }

            GuaranteedWrite(CalSpanOffset, valuelist);
        }

        /// <summary>
        /// Calls ConfirmRequest up to three times with a 10000 argument and stops at the first true
        /// result, showing the wait cursor meanwhile; it returns false only if all three calls
        /// fail.
        /// </summary>
        bool GuaranteedWrite(int offset, List<short> w)
        {
            int attempt = 0;
            bool confirmwrite = false;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // attempt to write the values up to 3 times
            while ((attempt++ < 3) && (!confirmwrite))
                confirmwrite = Global.I.DC.ConfirmRequest(offset, w, 10000);

            this.Cursor = System.Windows.Forms.Cursors.Default;

            return confirmwrite;
        }

        /// <summary>
        /// A units setting of 1 shows Celsius and any other value shows Fahrenheit. For example,
        /// 2534 gives 25.34, shown as "25.3 °C", or 25.34 × 1.8 + 32 = 77.612, shown as "77.6 °F".
        /// </summary>
        string ConvertCJTemp(short value)
        {
            double newvalue = Convert.ToDouble(value) / 100;

            // data in the module is in C*100
            if (_data[TemperatureUnitsOffset] == 1)
                return newvalue.ToString("0.0") + " °C";
            else
                return ((newvalue * 1.8) + 32).ToString("0.0") + " °F";
        }
    }
}
