namespace Configurator.Editing_Forms
{
    partial class frmTimerEditor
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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboStartControl = new System.Windows.Forms.ComboBox();
            this.cboEnd = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudHours = new System.Windows.Forms.NumericUpDown();
            this.nudMinutes = new System.Windows.Forms.NumericUpDown();
            this.lblStartBand = new System.Windows.Forms.Label();
            this.nudStartBand = new System.Windows.Forms.NumericUpDown();
            this.nudAlternateSP = new System.Windows.Forms.NumericUpDown();
            this.lblStandbySetPoint = new System.Windows.Forms.Label();
            this.chkTimerRunHold = new System.Windows.Forms.CheckBox();
            this.chkTimerResetAck = new System.Windows.Forms.CheckBox();
            this.cboStartMode = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboRunMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nudRunBand = new System.Windows.Forms.NumericUpDown();
            this.lblRunBand = new System.Windows.Forms.Label();
            this.cboAcknowledge = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkTimerEnabled = new System.Windows.Forms.CheckBox();
            this.lblTimerStatus = new System.Windows.Forms.Label();
            this.nudIdleOutput = new System.Windows.Forms.NumericUpDown();
            this.lblIdleOutput = new System.Windows.Forms.Label();
            this.nudRelayOnTime = new System.Windows.Forms.NumericUpDown();
            this.lblRelayOnTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAlternateSP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRunBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdleOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayOnTime)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(321, 251);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(402, 251);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start Control";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Timer End Control";
            // 
            // cboStartControl
            // 
            this.cboStartControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStartControl.FormattingEnabled = true;
            this.cboStartControl.Items.AddRange(new object[] {
            "no change",
            "set control to auto",
            "set control to auto, standby SP",
            "set control to manual, idle output"});
            this.cboStartControl.Location = new System.Drawing.Point(111, 72);
            this.cboStartControl.Name = "cboStartControl";
            this.cboStartControl.Size = new System.Drawing.Size(183, 21);
            this.cboStartControl.TabIndex = 4;
            // 
            // cboEnd
            // 
            this.cboEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnd.FormattingEnabled = true;
            this.cboEnd.Items.AddRange(new object[] {
            "no change",
            "set control to auto",
            "set control to auto, standby SP",
            "set control to manual, idle output"});
            this.cboEnd.Location = new System.Drawing.Point(111, 126);
            this.cboEnd.Name = "cboEnd";
            this.cboEnd.Size = new System.Drawing.Size(183, 21);
            this.cboEnd.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(300, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Target Time, hours:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(353, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "minutes:";
            // 
            // nudHours
            // 
            this.nudHours.Location = new System.Drawing.Point(408, 46);
            this.nudHours.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudHours.Name = "nudHours";
            this.nudHours.Size = new System.Drawing.Size(69, 20);
            this.nudHours.TabIndex = 8;
            // 
            // nudMinutes
            // 
            this.nudMinutes.Location = new System.Drawing.Point(408, 72);
            this.nudMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.nudMinutes.Name = "nudMinutes";
            this.nudMinutes.Size = new System.Drawing.Size(69, 20);
            this.nudMinutes.TabIndex = 9;
            // 
            // lblStartBand
            // 
            this.lblStartBand.AutoSize = true;
            this.lblStartBand.Location = new System.Drawing.Point(300, 125);
            this.lblStartBand.Name = "lblStartBand";
            this.lblStartBand.Size = new System.Drawing.Size(57, 13);
            this.lblStartBand.TabIndex = 10;
            this.lblStartBand.Text = "Start Band";
            // 
            // nudStartBand
            // 
            this.nudStartBand.Location = new System.Drawing.Point(408, 123);
            this.nudStartBand.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudStartBand.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.nudStartBand.Name = "nudStartBand";
            this.nudStartBand.Size = new System.Drawing.Size(69, 20);
            this.nudStartBand.TabIndex = 11;
            // 
            // nudAlternateSP
            // 
            this.nudAlternateSP.Location = new System.Drawing.Point(408, 175);
            this.nudAlternateSP.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.nudAlternateSP.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.nudAlternateSP.Name = "nudAlternateSP";
            this.nudAlternateSP.Size = new System.Drawing.Size(69, 20);
            this.nudAlternateSP.TabIndex = 13;
            // 
            // lblStandbySetPoint
            // 
            this.lblStandbySetPoint.AutoSize = true;
            this.lblStandbySetPoint.Location = new System.Drawing.Point(300, 177);
            this.lblStandbySetPoint.Name = "lblStandbySetPoint";
            this.lblStandbySetPoint.Size = new System.Drawing.Size(92, 13);
            this.lblStandbySetPoint.TabIndex = 12;
            this.lblStandbySetPoint.Text = "Standby Set Point";
            // 
            // chkTimerRunHold
            // 
            this.chkTimerRunHold.AutoSize = true;
            this.chkTimerRunHold.Location = new System.Drawing.Point(12, 190);
            this.chkTimerRunHold.Name = "chkTimerRunHold";
            this.chkTimerRunHold.Size = new System.Drawing.Size(153, 17);
            this.chkTimerRunHold.TabIndex = 14;
            this.chkTimerRunHold.Text = "Digital IN1 is timer run/hold";
            this.chkTimerRunHold.UseVisualStyleBackColor = true;
            // 
            // chkTimerResetAck
            // 
            this.chkTimerResetAck.AutoSize = true;
            this.chkTimerResetAck.Location = new System.Drawing.Point(12, 213);
            this.chkTimerResetAck.Name = "chkTimerResetAck";
            this.chkTimerResetAck.Size = new System.Drawing.Size(159, 17);
            this.chkTimerResetAck.TabIndex = 15;
            this.chkTimerResetAck.Text = "Digital IN2 is timer reset/ack";
            this.chkTimerResetAck.UseVisualStyleBackColor = true;
            // 
            // cboStartMode
            // 
            this.cboStartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStartMode.FormattingEnabled = true;
            this.cboStartMode.Items.AddRange(new object[] {
            "Start on enable",
            "Deviation",
            "Band"});
            this.cboStartMode.Location = new System.Drawing.Point(111, 45);
            this.cboStartMode.Name = "cboStartMode";
            this.cboStartMode.Size = new System.Drawing.Size(183, 21);
            this.cboStartMode.TabIndex = 17;
            this.cboStartMode.SelectedIndexChanged += new System.EventHandler(this.cboStartMode_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Start Mode";
            // 
            // cboRunMode
            // 
            this.cboRunMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRunMode.FormattingEnabled = true;
            this.cboRunMode.Items.AddRange(new object[] {
            "run",
            "deviation hold",
            "band hold"});
            this.cboRunMode.Location = new System.Drawing.Point(111, 99);
            this.cboRunMode.Name = "cboRunMode";
            this.cboRunMode.Size = new System.Drawing.Size(183, 21);
            this.cboRunMode.TabIndex = 19;
            this.cboRunMode.SelectedIndexChanged += new System.EventHandler(this.cboRunMode_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 102);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Run Mode";
            // 
            // nudRunBand
            // 
            this.nudRunBand.Location = new System.Drawing.Point(408, 149);
            this.nudRunBand.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudRunBand.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.nudRunBand.Name = "nudRunBand";
            this.nudRunBand.Size = new System.Drawing.Size(69, 20);
            this.nudRunBand.TabIndex = 21;
            // 
            // lblRunBand
            // 
            this.lblRunBand.AutoSize = true;
            this.lblRunBand.Location = new System.Drawing.Point(300, 151);
            this.lblRunBand.Name = "lblRunBand";
            this.lblRunBand.Size = new System.Drawing.Size(55, 13);
            this.lblRunBand.TabIndex = 20;
            this.lblRunBand.Text = "Run Band";
            // 
            // cboAcknowledge
            // 
            this.cboAcknowledge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAcknowledge.FormattingEnabled = true;
            this.cboAcknowledge.Items.AddRange(new object[] {
            "timer clear",
            "hold for reset"});
            this.cboAcknowledge.Location = new System.Drawing.Point(111, 153);
            this.cboAcknowledge.Name = "cboAcknowledge";
            this.cboAcknowledge.Size = new System.Drawing.Size(183, 21);
            this.cboAcknowledge.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Acknowledge";
            // 
            // chkTimerEnabled
            // 
            this.chkTimerEnabled.AutoSize = true;
            this.chkTimerEnabled.Location = new System.Drawing.Point(12, 12);
            this.chkTimerEnabled.Name = "chkTimerEnabled";
            this.chkTimerEnabled.Size = new System.Drawing.Size(94, 17);
            this.chkTimerEnabled.TabIndex = 24;
            this.chkTimerEnabled.Text = "Timer Enabled";
            this.chkTimerEnabled.UseVisualStyleBackColor = true;
            this.chkTimerEnabled.Click += new System.EventHandler(this.chkTimerEnabled_Click);
            // 
            // lblTimerStatus
            // 
            this.lblTimerStatus.AutoSize = true;
            this.lblTimerStatus.Location = new System.Drawing.Point(112, 13);
            this.lblTimerStatus.Name = "lblTimerStatus";
            this.lblTimerStatus.Size = new System.Drawing.Size(69, 13);
            this.lblTimerStatus.TabIndex = 25;
            this.lblTimerStatus.Text = "Timer Status:";
            // 
            // nudIdleOutput
            // 
            this.nudIdleOutput.Location = new System.Drawing.Point(408, 201);
            this.nudIdleOutput.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudIdleOutput.Name = "nudIdleOutput";
            this.nudIdleOutput.Size = new System.Drawing.Size(69, 20);
            this.nudIdleOutput.TabIndex = 27;
            // 
            // lblIdleOutput
            // 
            this.lblIdleOutput.AutoSize = true;
            this.lblIdleOutput.Location = new System.Drawing.Point(300, 203);
            this.lblIdleOutput.Name = "lblIdleOutput";
            this.lblIdleOutput.Size = new System.Drawing.Size(59, 13);
            this.lblIdleOutput.TabIndex = 26;
            this.lblIdleOutput.Text = "Idle Output";
            // 
            // nudRelayOnTime
            // 
            this.nudRelayOnTime.Location = new System.Drawing.Point(408, 97);
            this.nudRelayOnTime.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudRelayOnTime.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRelayOnTime.Name = "nudRelayOnTime";
            this.nudRelayOnTime.Size = new System.Drawing.Size(69, 20);
            this.nudRelayOnTime.TabIndex = 29;
            this.nudRelayOnTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblRelayOnTime
            // 
            this.lblRelayOnTime.AutoSize = true;
            this.lblRelayOnTime.Location = new System.Drawing.Point(300, 99);
            this.lblRelayOnTime.Name = "lblRelayOnTime";
            this.lblRelayOnTime.Size = new System.Drawing.Size(105, 13);
            this.lblRelayOnTime.TabIndex = 28;
            this.lblRelayOnTime.Text = "Relay ON Time (sec)";
            // 
            // frmTimerEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 286);
            this.Controls.Add(this.nudRelayOnTime);
            this.Controls.Add(this.lblRelayOnTime);
            this.Controls.Add(this.nudIdleOutput);
            this.Controls.Add(this.lblIdleOutput);
            this.Controls.Add(this.lblTimerStatus);
            this.Controls.Add(this.chkTimerEnabled);
            this.Controls.Add(this.cboAcknowledge);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nudRunBand);
            this.Controls.Add(this.lblRunBand);
            this.Controls.Add(this.cboRunMode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cboStartMode);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkTimerResetAck);
            this.Controls.Add(this.chkTimerRunHold);
            this.Controls.Add(this.nudAlternateSP);
            this.Controls.Add(this.lblStandbySetPoint);
            this.Controls.Add(this.nudStartBand);
            this.Controls.Add(this.lblStartBand);
            this.Controls.Add(this.nudMinutes);
            this.Controls.Add(this.nudHours);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboEnd);
            this.Controls.Add(this.cboStartControl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmTimerEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Timer Editor";
            this.Load += new System.EventHandler(this.frmTimerEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAlternateSP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRunBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdleOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayOnTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboStartControl;
        private System.Windows.Forms.ComboBox cboEnd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudHours;
        private System.Windows.Forms.NumericUpDown nudMinutes;
        private System.Windows.Forms.Label lblStartBand;
        private System.Windows.Forms.NumericUpDown nudStartBand;
        private System.Windows.Forms.NumericUpDown nudAlternateSP;
        private System.Windows.Forms.Label lblStandbySetPoint;
        private System.Windows.Forms.CheckBox chkTimerRunHold;
        private System.Windows.Forms.CheckBox chkTimerResetAck;
        private System.Windows.Forms.ComboBox cboStartMode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboRunMode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudRunBand;
        private System.Windows.Forms.Label lblRunBand;
        private System.Windows.Forms.ComboBox cboAcknowledge;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkTimerEnabled;
        private System.Windows.Forms.Label lblTimerStatus;
        private System.Windows.Forms.NumericUpDown nudIdleOutput;
        private System.Windows.Forms.Label lblIdleOutput;
        private System.Windows.Forms.NumericUpDown nudRelayOnTime;
        private System.Windows.Forms.Label lblRelayOnTime;
    }
}
