namespace Configurator.Calibration_Forms
{
    partial class frmBrasaTecAIBCalibration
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
            this.CalBackButton = new System.Windows.Forms.Button();
            this.NominalValuesButton = new System.Windows.Forms.Button();
            this.CalNextButton = new System.Windows.Forms.Button();
            this.CalDoneButton = new System.Windows.Forms.Button();
            this.CalButton2 = new System.Windows.Forms.Button();
            this.CalButton1 = new System.Windows.Forms.Button();
            this.Cal1 = new System.Windows.Forms.GroupBox();
            this.cmdPrepZero = new System.Windows.Forms.Button();
            this.CalDataNumeric1 = new System.Windows.Forms.NumericUpDown();
            this.Suggestion1 = new System.Windows.Forms.Label();
            this.Cal2 = new System.Windows.Forms.GroupBox();
            this.cmdPrepSpan = new System.Windows.Forms.Button();
            this.CalDataNumeric2 = new System.Windows.Forms.NumericUpDown();
            this.Suggestion2 = new System.Windows.Forms.Label();
            this.CalProgress = new System.Windows.Forms.ProgressBar();
            this.ConditionsLabel = new System.Windows.Forms.Label();
            this.ProgressDescription = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Cal1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalDataNumeric1)).BeginInit();
            this.Cal2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalDataNumeric2)).BeginInit();
            this.SuspendLayout();
            // 
            // CalBackButton
            // 
            this.CalBackButton.Location = new System.Drawing.Point(12, 189);
            this.CalBackButton.Name = "CalBackButton";
            this.CalBackButton.Size = new System.Drawing.Size(75, 23);
            this.CalBackButton.TabIndex = 0;
            this.CalBackButton.Text = "<- Back";
            this.CalBackButton.UseVisualStyleBackColor = true;
            this.CalBackButton.Click += new System.EventHandler(this.CalBackButton_Click);
            // 
            // NominalValuesButton
            // 
            this.NominalValuesButton.Location = new System.Drawing.Point(222, 189);
            this.NominalValuesButton.Name = "NominalValuesButton";
            this.NominalValuesButton.Size = new System.Drawing.Size(75, 23);
            this.NominalValuesButton.TabIndex = 1;
            this.NominalValuesButton.Text = "Set Nominal";
            this.NominalValuesButton.UseVisualStyleBackColor = true;
            this.NominalValuesButton.Click += new System.EventHandler(this.NominalValuesButton_Click);
            // 
            // CalNextButton
            // 
            this.CalNextButton.Location = new System.Drawing.Point(93, 189);
            this.CalNextButton.Name = "CalNextButton";
            this.CalNextButton.Size = new System.Drawing.Size(75, 23);
            this.CalNextButton.TabIndex = 2;
            this.CalNextButton.Text = "Next ->";
            this.CalNextButton.UseVisualStyleBackColor = true;
            this.CalNextButton.Click += new System.EventHandler(this.CalNextButton_Click);
            // 
            // CalDoneButton
            // 
            this.CalDoneButton.Location = new System.Drawing.Point(351, 189);
            this.CalDoneButton.Name = "CalDoneButton";
            this.CalDoneButton.Size = new System.Drawing.Size(75, 23);
            this.CalDoneButton.TabIndex = 3;
            this.CalDoneButton.Text = "Done";
            this.CalDoneButton.UseVisualStyleBackColor = true;
            this.CalDoneButton.Click += new System.EventHandler(this.CalDoneButton_Click);
            // 
            // CalButton2
            // 
            this.CalButton2.Location = new System.Drawing.Point(333, 19);
            this.CalButton2.Name = "CalButton2";
            this.CalButton2.Size = new System.Drawing.Size(75, 23);
            this.CalButton2.TabIndex = 4;
            this.CalButton2.Text = "Calibrate";
            this.CalButton2.UseVisualStyleBackColor = true;
            this.CalButton2.Click += new System.EventHandler(this.CalButton2_Click);
            // 
            // CalButton1
            // 
            this.CalButton1.Location = new System.Drawing.Point(333, 19);
            this.CalButton1.Name = "CalButton1";
            this.CalButton1.Size = new System.Drawing.Size(75, 23);
            this.CalButton1.TabIndex = 5;
            this.CalButton1.Text = "Calibrate";
            this.CalButton1.UseVisualStyleBackColor = true;
            this.CalButton1.Click += new System.EventHandler(this.CalButton1_Click);
            // 
            // Cal1
            // 
            this.Cal1.Controls.Add(this.cmdPrepZero);
            this.Cal1.Controls.Add(this.CalDataNumeric1);
            this.Cal1.Controls.Add(this.Suggestion1);
            this.Cal1.Controls.Add(this.CalButton1);
            this.Cal1.Location = new System.Drawing.Point(12, 12);
            this.Cal1.Name = "Cal1";
            this.Cal1.Size = new System.Drawing.Size(414, 54);
            this.Cal1.TabIndex = 6;
            this.Cal1.TabStop = false;
            this.Cal1.Text = "groupBox1";
            // 
            // cmdPrepZero
            // 
            this.cmdPrepZero.Location = new System.Drawing.Point(154, 19);
            this.cmdPrepZero.Name = "cmdPrepZero";
            this.cmdPrepZero.Size = new System.Drawing.Size(83, 23);
            this.cmdPrepZero.TabIndex = 13;
            this.cmdPrepZero.Text = "Prep for Zero";
            this.cmdPrepZero.UseVisualStyleBackColor = true;
            this.cmdPrepZero.Visible = false;
            this.cmdPrepZero.Click += new System.EventHandler(this.cmdPrepZero_Click);
            // 
            // CalDataNumeric1
            // 
            this.CalDataNumeric1.DecimalPlaces = 2;
            this.CalDataNumeric1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.CalDataNumeric1.Location = new System.Drawing.Point(243, 22);
            this.CalDataNumeric1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.CalDataNumeric1.Name = "CalDataNumeric1";
            this.CalDataNumeric1.Size = new System.Drawing.Size(84, 20);
            this.CalDataNumeric1.TabIndex = 12;
            // 
            // Suggestion1
            // 
            this.Suggestion1.AutoSize = true;
            this.Suggestion1.Location = new System.Drawing.Point(6, 24);
            this.Suggestion1.Name = "Suggestion1";
            this.Suggestion1.Size = new System.Drawing.Size(35, 13);
            this.Suggestion1.TabIndex = 11;
            this.Suggestion1.Text = "label1";
            // 
            // Cal2
            // 
            this.Cal2.Controls.Add(this.cmdPrepSpan);
            this.Cal2.Controls.Add(this.CalDataNumeric2);
            this.Cal2.Controls.Add(this.Suggestion2);
            this.Cal2.Controls.Add(this.CalButton2);
            this.Cal2.Location = new System.Drawing.Point(12, 72);
            this.Cal2.Name = "Cal2";
            this.Cal2.Size = new System.Drawing.Size(414, 54);
            this.Cal2.TabIndex = 7;
            this.Cal2.TabStop = false;
            this.Cal2.Text = "groupBox2";
            // 
            // cmdPrepSpan
            // 
            this.cmdPrepSpan.Location = new System.Drawing.Point(154, 19);
            this.cmdPrepSpan.Name = "cmdPrepSpan";
            this.cmdPrepSpan.Size = new System.Drawing.Size(83, 23);
            this.cmdPrepSpan.TabIndex = 14;
            this.cmdPrepSpan.Text = "Prep for Span";
            this.cmdPrepSpan.UseVisualStyleBackColor = true;
            this.cmdPrepSpan.Visible = false;
            this.cmdPrepSpan.Click += new System.EventHandler(this.cmdPrepSpan_Click);
            // 
            // CalDataNumeric2
            // 
            this.CalDataNumeric2.DecimalPlaces = 2;
            this.CalDataNumeric2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.CalDataNumeric2.Location = new System.Drawing.Point(243, 22);
            this.CalDataNumeric2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.CalDataNumeric2.Name = "CalDataNumeric2";
            this.CalDataNumeric2.Size = new System.Drawing.Size(84, 20);
            this.CalDataNumeric2.TabIndex = 13;
            this.CalDataNumeric2.ValueChanged += new System.EventHandler(this.CalDataNumeric2_ValueChanged);
            // 
            // Suggestion2
            // 
            this.Suggestion2.AutoSize = true;
            this.Suggestion2.Location = new System.Drawing.Point(6, 24);
            this.Suggestion2.Name = "Suggestion2";
            this.Suggestion2.Size = new System.Drawing.Size(35, 13);
            this.Suggestion2.TabIndex = 11;
            this.Suggestion2.Text = "label1";
            // 
            // CalProgress
            // 
            this.CalProgress.Location = new System.Drawing.Point(12, 168);
            this.CalProgress.Maximum = 6;
            this.CalProgress.Name = "CalProgress";
            this.CalProgress.Size = new System.Drawing.Size(414, 15);
            this.CalProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.CalProgress.TabIndex = 8;
            // 
            // ConditionsLabel
            // 
            this.ConditionsLabel.AutoSize = true;
            this.ConditionsLabel.Location = new System.Drawing.Point(18, 129);
            this.ConditionsLabel.Name = "ConditionsLabel";
            this.ConditionsLabel.Size = new System.Drawing.Size(35, 13);
            this.ConditionsLabel.TabIndex = 9;
            this.ConditionsLabel.Text = "label1";
            // 
            // ProgressDescription
            // 
            this.ProgressDescription.AutoSize = true;
            this.ProgressDescription.Location = new System.Drawing.Point(18, 152);
            this.ProgressDescription.Name = "ProgressDescription";
            this.ProgressDescription.Size = new System.Drawing.Size(35, 13);
            this.ProgressDescription.TabIndex = 10;
            this.ProgressDescription.Text = "label1";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmBrasaTecAIBCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 222);
            this.Controls.Add(this.ProgressDescription);
            this.Controls.Add(this.ConditionsLabel);
            this.Controls.Add(this.CalProgress);
            this.Controls.Add(this.Cal2);
            this.Controls.Add(this.Cal1);
            this.Controls.Add(this.CalDoneButton);
            this.Controls.Add(this.CalNextButton);
            this.Controls.Add(this.NominalValuesButton);
            this.Controls.Add(this.CalBackButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmBrasaTecAIBCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration";
            this.Load += new System.EventHandler(this.frmBrasaTecAIBCalibration_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBrasaTecAIBCalibration_FormClosing);
            this.Cal1.ResumeLayout(false);
            this.Cal1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalDataNumeric1)).EndInit();
            this.Cal2.ResumeLayout(false);
            this.Cal2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalDataNumeric2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button CalBackButton;
        private System.Windows.Forms.Button NominalValuesButton;
        private System.Windows.Forms.Button CalNextButton;
        private System.Windows.Forms.Button CalDoneButton;
        private System.Windows.Forms.Button CalButton2;
        private System.Windows.Forms.Button CalButton1;
        private System.Windows.Forms.GroupBox Cal1;
        private System.Windows.Forms.GroupBox Cal2;
        private System.Windows.Forms.NumericUpDown CalDataNumeric1;
        private System.Windows.Forms.Label Suggestion1;
        private System.Windows.Forms.NumericUpDown CalDataNumeric2;
        private System.Windows.Forms.Label Suggestion2;
        private System.Windows.Forms.ProgressBar CalProgress;
        private System.Windows.Forms.Label ConditionsLabel;
        private System.Windows.Forms.Label ProgressDescription;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button cmdPrepZero;
        private System.Windows.Forms.Button cmdPrepSpan;
    }
}
