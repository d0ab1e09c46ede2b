namespace Configurator.Tuning
{
    partial class frmTuningAssistant
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.frmCancel = new System.Windows.Forms.Button();
            this.gbTuning = new System.Windows.Forms.GroupBox();
            this.rbLimitedRelay = new System.Windows.Forms.RadioButton();
            this.rbTwoPoint = new System.Windows.Forms.RadioButton();
            this.rbOneShot = new System.Windows.Forms.RadioButton();
            this.rbRelay = new System.Windows.Forms.RadioButton();
            this.cboLoop = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lvParameters = new System.Windows.Forms.ListView();
            this.UD = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.CD = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.OD = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.PI = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cmdStart = new System.Windows.Forms.Button();
            this.cmdAbort = new System.Windows.Forms.Button();
            this.cmdAcceptUD = new System.Windows.Forms.Button();
            this.cmdAcceptCD = new System.Windows.Forms.Button();
            this.cmdAcceptOD = new System.Windows.Forms.Button();
            this.cmdAcceptPI = new System.Windows.Forms.Button();
            this.chkConservative = new System.Windows.Forms.CheckBox();
            this.tmrTimer = new System.Windows.Forms.Timer(this.components);
            this.lblPVData = new System.Windows.Forms.Label();
            this.lblTuningDelta = new System.Windows.Forms.Label();
            this.cmdEditTuningDelta = new System.Windows.Forms.Button();
            this.chkLopsided = new System.Windows.Forms.CheckBox();
            this.gbTuning.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmCancel
            // 
            this.frmCancel.Location = new System.Drawing.Point(324, 256);
            this.frmCancel.Name = "frmCancel";
            this.frmCancel.Size = new System.Drawing.Size(75, 23);
            this.frmCancel.TabIndex = 0;
            this.frmCancel.Text = "Done";
            this.frmCancel.UseVisualStyleBackColor = true;
            this.frmCancel.Click += new System.EventHandler(this.frmCancel_Click);
            // 
            // gbTuning
            // 
            this.gbTuning.Controls.Add(this.rbLimitedRelay);
            this.gbTuning.Controls.Add(this.rbTwoPoint);
            this.gbTuning.Controls.Add(this.rbOneShot);
            this.gbTuning.Controls.Add(this.rbRelay);
            this.gbTuning.Location = new System.Drawing.Point(12, 12);
            this.gbTuning.Name = "gbTuning";
            this.gbTuning.Size = new System.Drawing.Size(159, 111);
            this.gbTuning.TabIndex = 1;
            this.gbTuning.TabStop = false;
            this.gbTuning.Text = "Tuning Type";
            // 
            // rbLimitedRelay
            // 
            this.rbLimitedRelay.AutoSize = true;
            this.rbLimitedRelay.Location = new System.Drawing.Point(16, 48);
            this.rbLimitedRelay.Name = "rbLimitedRelay";
            this.rbLimitedRelay.Size = new System.Drawing.Size(88, 17);
            this.rbLimitedRelay.TabIndex = 3;
            this.rbLimitedRelay.Text = "Limited Relay";
            this.rbLimitedRelay.UseVisualStyleBackColor = true;
            this.rbLimitedRelay.Click += new System.EventHandler(this.rbLimitedRelay_Click);
            // 
            // rbTwoPoint
            // 
            this.rbTwoPoint.AutoSize = true;
            this.rbTwoPoint.Location = new System.Drawing.Point(16, 71);
            this.rbTwoPoint.Name = "rbTwoPoint";
            this.rbTwoPoint.Size = new System.Drawing.Size(73, 17);
            this.rbTwoPoint.TabIndex = 2;
            this.rbTwoPoint.Text = "Two Point";
            this.rbTwoPoint.UseVisualStyleBackColor = true;
            this.rbTwoPoint.Visible = false;
            // 
            // rbOneShot
            // 
            this.rbOneShot.AutoSize = true;
            this.rbOneShot.Location = new System.Drawing.Point(16, 48);
            this.rbOneShot.Name = "rbOneShot";
            this.rbOneShot.Size = new System.Drawing.Size(70, 17);
            this.rbOneShot.TabIndex = 1;
            this.rbOneShot.Text = "One Shot";
            this.rbOneShot.UseVisualStyleBackColor = true;
            this.rbOneShot.Visible = false;
            // 
            // rbRelay
            // 
            this.rbRelay.AutoSize = true;
            this.rbRelay.Checked = true;
            this.rbRelay.Location = new System.Drawing.Point(16, 25);
            this.rbRelay.Name = "rbRelay";
            this.rbRelay.Size = new System.Drawing.Size(52, 17);
            this.rbRelay.TabIndex = 0;
            this.rbRelay.TabStop = true;
            this.rbRelay.Text = "Relay";
            this.rbRelay.UseVisualStyleBackColor = true;
            this.rbRelay.Click += new System.EventHandler(this.rbRelay_Click);
            // 
            // cboLoop
            // 
            this.cboLoop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoop.FormattingEnabled = true;
            this.cboLoop.Location = new System.Drawing.Point(214, 9);
            this.cboLoop.Name = "cboLoop";
            this.cboLoop.Size = new System.Drawing.Size(104, 21);
            this.cboLoop.TabIndex = 2;
            this.cboLoop.SelectedIndexChanged += new System.EventHandler(this.cboLoop_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(177, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Loop";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 147);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status:";
            // 
            // lvParameters
            // 
            this.lvParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.UD,
            this.CD,
            this.OD,
            this.PI});
            this.lvParameters.FullRowSelect = true;
            this.lvParameters.GridLines = true;
            this.lvParameters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvParameters.Location = new System.Drawing.Point(12, 163);
            this.lvParameters.Name = "lvParameters";
            this.lvParameters.Size = new System.Drawing.Size(306, 62);
            this.lvParameters.TabIndex = 31;
            this.lvParameters.UseCompatibleStateImageBehavior = false;
            this.lvParameters.View = System.Windows.Forms.View.Details;
            // 
            // UD
            // 
            this.UD.Text = "UD";
            this.UD.Width = 75;
            // 
            // CD
            // 
            this.CD.Text = "CD";
            this.CD.Width = 75;
            // 
            // OD
            // 
            this.OD.Text = "OD";
            this.OD.Width = 75;
            // 
            // PI
            // 
            this.PI.Text = "PI";
            this.PI.Width = 75;
            // 
            // cmdStart
            // 
            this.cmdStart.BackColor = System.Drawing.Color.Green;
            this.cmdStart.ForeColor = System.Drawing.Color.White;
            this.cmdStart.Location = new System.Drawing.Point(324, 7);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new System.Drawing.Size(75, 23);
            this.cmdStart.TabIndex = 32;
            this.cmdStart.Text = "Start";
            this.cmdStart.UseVisualStyleBackColor = false;
            this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
            // 
            // cmdAbort
            // 
            this.cmdAbort.BackColor = System.Drawing.Color.Red;
            this.cmdAbort.ForeColor = System.Drawing.Color.White;
            this.cmdAbort.Location = new System.Drawing.Point(324, 34);
            this.cmdAbort.Name = "cmdAbort";
            this.cmdAbort.Size = new System.Drawing.Size(75, 23);
            this.cmdAbort.TabIndex = 33;
            this.cmdAbort.Text = "Abort";
            this.cmdAbort.UseVisualStyleBackColor = false;
            this.cmdAbort.Click += new System.EventHandler(this.cmdAbort_Click);
            // 
            // cmdAcceptUD
            // 
            this.cmdAcceptUD.Enabled = false;
            this.cmdAcceptUD.Location = new System.Drawing.Point(12, 231);
            this.cmdAcceptUD.Name = "cmdAcceptUD";
            this.cmdAcceptUD.Size = new System.Drawing.Size(75, 48);
            this.cmdAcceptUD.TabIndex = 34;
            this.cmdAcceptUD.Text = "Accept Under Damped";
            this.cmdAcceptUD.UseVisualStyleBackColor = true;
            this.cmdAcceptUD.Click += new System.EventHandler(this.cmdAcceptUD_Click);
            // 
            // cmdAcceptCD
            // 
            this.cmdAcceptCD.Enabled = false;
            this.cmdAcceptCD.Location = new System.Drawing.Point(89, 231);
            this.cmdAcceptCD.Name = "cmdAcceptCD";
            this.cmdAcceptCD.Size = new System.Drawing.Size(75, 48);
            this.cmdAcceptCD.TabIndex = 35;
            this.cmdAcceptCD.Text = "Accept Critically Damped";
            this.cmdAcceptCD.UseVisualStyleBackColor = true;
            this.cmdAcceptCD.Click += new System.EventHandler(this.cmdAcceptCD_Click);
            // 
            // cmdAcceptOD
            // 
            this.cmdAcceptOD.Enabled = false;
            this.cmdAcceptOD.Location = new System.Drawing.Point(166, 231);
            this.cmdAcceptOD.Name = "cmdAcceptOD";
            this.cmdAcceptOD.Size = new System.Drawing.Size(75, 48);
            this.cmdAcceptOD.TabIndex = 36;
            this.cmdAcceptOD.Text = "Accept Over Damped";
            this.cmdAcceptOD.UseVisualStyleBackColor = true;
            this.cmdAcceptOD.Click += new System.EventHandler(this.cmdAcceptOD_Click);
            // 
            // cmdAcceptPI
            // 
            this.cmdAcceptPI.Enabled = false;
            this.cmdAcceptPI.Location = new System.Drawing.Point(243, 231);
            this.cmdAcceptPI.Name = "cmdAcceptPI";
            this.cmdAcceptPI.Size = new System.Drawing.Size(75, 48);
            this.cmdAcceptPI.TabIndex = 37;
            this.cmdAcceptPI.Text = "Accept PI";
            this.cmdAcceptPI.UseVisualStyleBackColor = true;
            this.cmdAcceptPI.Click += new System.EventHandler(this.cmdAcceptPI_Click);
            // 
            // chkConservative
            // 
            this.chkConservative.AutoSize = true;
            this.chkConservative.Location = new System.Drawing.Point(214, 38);
            this.chkConservative.Name = "chkConservative";
            this.chkConservative.Size = new System.Drawing.Size(88, 17);
            this.chkConservative.TabIndex = 38;
            this.chkConservative.Text = "Conservative";
            this.chkConservative.UseVisualStyleBackColor = true;
            // 
            // tmrTimer
            // 
            this.tmrTimer.Interval = 1001;
            // 
            // lblPVData
            // 
            this.lblPVData.AutoSize = true;
            this.lblPVData.Location = new System.Drawing.Point(12, 126);
            this.lblPVData.Name = "lblPVData";
            this.lblPVData.Size = new System.Drawing.Size(50, 13);
            this.lblPVData.TabIndex = 39;
            this.lblPVData.Text = "PV Data:";
            // 
            // lblTuningDelta
            // 
            this.lblTuningDelta.AutoSize = true;
            this.lblTuningDelta.Location = new System.Drawing.Point(177, 87);
            this.lblTuningDelta.Name = "lblTuningDelta";
            this.lblTuningDelta.Size = new System.Drawing.Size(71, 13);
            this.lblTuningDelta.TabIndex = 40;
            this.lblTuningDelta.Text = "Tuning Delta:";
            this.lblTuningDelta.Visible = false;
            // 
            // cmdEditTuningDelta
            // 
            this.cmdEditTuningDelta.Location = new System.Drawing.Point(243, 103);
            this.cmdEditTuningDelta.Name = "cmdEditTuningDelta";
            this.cmdEditTuningDelta.Size = new System.Drawing.Size(75, 23);
            this.cmdEditTuningDelta.TabIndex = 41;
            this.cmdEditTuningDelta.Text = "Edit";
            this.cmdEditTuningDelta.UseVisualStyleBackColor = true;
            this.cmdEditTuningDelta.Visible = false;
            this.cmdEditTuningDelta.Click += new System.EventHandler(this.cmdEditTuningDelta_Click);
            // 
            // chkLopsided
            // 
            this.chkLopsided.AutoSize = true;
            this.chkLopsided.Location = new System.Drawing.Point(214, 65);
            this.chkLopsided.Name = "chkLopsided";
            this.chkLopsided.Size = new System.Drawing.Size(124, 17);
            this.chkLopsided.TabIndex = 42;
            this.chkLopsided.Text = "Lopsided Calculation";
            this.chkLopsided.UseVisualStyleBackColor = true;
            // 
            // frmTuningAssistant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 291);
            this.Controls.Add(this.chkLopsided);
            this.Controls.Add(this.cmdEditTuningDelta);
            this.Controls.Add(this.lblTuningDelta);
            this.Controls.Add(this.lblPVData);
            this.Controls.Add(this.chkConservative);
            this.Controls.Add(this.cmdAcceptPI);
            this.Controls.Add(this.cmdAcceptOD);
            this.Controls.Add(this.cmdAcceptCD);
            this.Controls.Add(this.cmdAcceptUD);
            this.Controls.Add(this.cmdAbort);
            this.Controls.Add(this.cmdStart);
            this.Controls.Add(this.lvParameters);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboLoop);
            this.Controls.Add(this.gbTuning);
            this.Controls.Add(this.frmCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmTuningAssistant";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tuning Assistant";
            this.Load += new System.EventHandler(this.frmTuningAssistant_Load);
            this.gbTuning.ResumeLayout(false);
            this.gbTuning.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button frmCancel;
        private System.Windows.Forms.GroupBox gbTuning;
        private System.Windows.Forms.RadioButton rbTwoPoint;
        private System.Windows.Forms.RadioButton rbOneShot;
        private System.Windows.Forms.RadioButton rbRelay;
        private System.Windows.Forms.ComboBox cboLoop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ListView lvParameters;
        private System.Windows.Forms.ColumnHeader UD;
        private System.Windows.Forms.ColumnHeader CD;
        private System.Windows.Forms.ColumnHeader OD;
        private System.Windows.Forms.ColumnHeader PI;
        private System.Windows.Forms.Button cmdStart;
        private System.Windows.Forms.Button cmdAbort;
        private System.Windows.Forms.Button cmdAcceptUD;
        private System.Windows.Forms.Button cmdAcceptCD;
        private System.Windows.Forms.Button cmdAcceptOD;
        private System.Windows.Forms.Button cmdAcceptPI;
        private System.Windows.Forms.CheckBox chkConservative;
        private System.Windows.Forms.Timer tmrTimer;
        private System.Windows.Forms.Label lblPVData;
        private System.Windows.Forms.RadioButton rbLimitedRelay;
        private System.Windows.Forms.Label lblTuningDelta;
        private System.Windows.Forms.Button cmdEditTuningDelta;
        private System.Windows.Forms.CheckBox chkLopsided;
    }
}
