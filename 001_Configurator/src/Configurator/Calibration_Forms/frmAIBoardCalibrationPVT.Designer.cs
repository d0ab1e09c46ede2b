namespace Configurator.Calibration_Forms
{
    partial class frmAIBoardCalibrationPVT
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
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
            this.CalibrateButton.BackColor = System.Drawing.Color.Green;
            this.CalibrateButton.ForeColor = System.Drawing.Color.White;
            this.CalibrateButton.Location = new System.Drawing.Point(348, 53);
            this.CalibrateButton.Name = "CalibrateButton";
            this.CalibrateButton.Size = new System.Drawing.Size(75, 23);
            this.CalibrateButton.TabIndex = 32;
            this.CalibrateButton.Text = "Calibrate";
            this.CalibrateButton.UseVisualStyleBackColor = false;
            this.CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
            // 
            // NominalButton
            // 
            this.NominalButton.BackColor = System.Drawing.Color.Red;
            this.NominalButton.ForeColor = System.Drawing.Color.White;
            this.NominalButton.Location = new System.Drawing.Point(348, 82);
            this.NominalButton.Name = "NominalButton";
            this.NominalButton.Size = new System.Drawing.Size(75, 23);
            this.NominalButton.TabIndex = 33;
            this.NominalButton.Text = "Set Nominal";
            this.NominalButton.UseVisualStyleBackColor = false;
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
            // frmAIBoardCalibrationPVT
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
            this.Name = "frmAIBoardCalibrationPVT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BrasaTec Analog Input Board Calibration";
            this.Load += new System.EventHandler(this.frmAIBoardCalibration_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAIBoardCalibration_FormClosing);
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


    }
}
