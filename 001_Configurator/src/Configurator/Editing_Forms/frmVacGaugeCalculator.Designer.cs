namespace Configurator.Editing_Forms
{
    partial class frmVacGaugeCalculator
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cmdDone = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdCalculate = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.V1 = new System.Windows.Forms.NumericUpDown();
            this.V2 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.Vac1Mantissa = new System.Windows.Forms.NumericUpDown();
            this.Vac2Mantissa = new System.Windows.Forms.NumericUpDown();
            this.Vac1Exponent = new System.Windows.Forms.NumericUpDown();
            this.Vac2Exponent = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.V1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac1Mantissa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac2Mantissa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac1Exponent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac2Exponent)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdDone
            // 
            this.cmdDone.Location = new System.Drawing.Point(346, 149);
            this.cmdDone.Name = "cmdDone";
            this.cmdDone.Size = new System.Drawing.Size(75, 23);
            this.cmdDone.TabIndex = 0;
            this.cmdDone.Text = "Done";
            this.cmdDone.UseVisualStyleBackColor = true;
            this.cmdDone.Click += new System.EventHandler(this.cmdDone_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(409, 40);
            this.label1.TabIndex = 1;
            this.label1.Text = "Calculates the base and offset for a 12.5V input given 2 points on a linear log vacuum gauge scale.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(145, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Low Point";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(268, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "High Point";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Vacuum in torr";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Corresponding Voltage";
            // 
            // cmdCalculate
            // 
            this.cmdCalculate.Location = new System.Drawing.Point(15, 149);
            this.cmdCalculate.Name = "cmdCalculate";
            this.cmdCalculate.Size = new System.Drawing.Size(75, 23);
            this.cmdCalculate.TabIndex = 6;
            this.cmdCalculate.Text = "Calculate";
            this.cmdCalculate.UseVisualStyleBackColor = true;
            this.cmdCalculate.Click += new System.EventHandler(this.cmdCalculate_Click);
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(96, 154);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(119, 13);
            this.lblResult.TabIndex = 7;
            this.lblResult.Text = "No calulation performed";
            // 
            // V1
            // 
            this.V1.DecimalPlaces = 3;
            this.V1.Location = new System.Drawing.Point(148, 103);
            this.V1.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            65536});
            this.V1.Name = "V1";
            this.V1.Size = new System.Drawing.Size(67, 20);
            this.V1.TabIndex = 8;
            this.V1.Value = new decimal(new int[] {
            167,
            0,
            0,
            131072});
            // 
            // V2
            // 
            this.V2.DecimalPlaces = 3;
            this.V2.Location = new System.Drawing.Point(271, 103);
            this.V2.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            65536});
            this.V2.Name = "V2";
            this.V2.Size = new System.Drawing.Size(67, 20);
            this.V2.TabIndex = 9;
            this.V2.Value = new decimal(new int[] {
            667,
            0,
            0,
            131072});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(173, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "* 10";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(298, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "* 10";
            // 
            // Vac1Mantissa
            // 
            this.Vac1Mantissa.DecimalPlaces = 1;
            this.Vac1Mantissa.Location = new System.Drawing.Point(132, 72);
            this.Vac1Mantissa.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
            this.Vac1Mantissa.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Vac1Mantissa.Name = "Vac1Mantissa";
            this.Vac1Mantissa.Size = new System.Drawing.Size(43, 20);
            this.Vac1Mantissa.TabIndex = 12;
            this.Vac1Mantissa.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // Vac2Mantissa
            // 
            this.Vac2Mantissa.DecimalPlaces = 1;
            this.Vac2Mantissa.Location = new System.Drawing.Point(259, 72);
            this.Vac2Mantissa.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
            this.Vac2Mantissa.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Vac2Mantissa.Name = "Vac2Mantissa";
            this.Vac2Mantissa.Size = new System.Drawing.Size(43, 20);
            this.Vac2Mantissa.TabIndex = 13;
            this.Vac2Mantissa.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // Vac1Exponent
            // 
            this.Vac1Exponent.Location = new System.Drawing.Point(205, 67);
            this.Vac1Exponent.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Vac1Exponent.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.Vac1Exponent.Name = "Vac1Exponent";
            this.Vac1Exponent.Size = new System.Drawing.Size(32, 20);
            this.Vac1Exponent.TabIndex = 14;
            this.Vac1Exponent.Value = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            // 
            // Vac2Exponent
            // 
            this.Vac2Exponent.Location = new System.Drawing.Point(330, 67);
            this.Vac2Exponent.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Vac2Exponent.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.Vac2Exponent.Name = "Vac2Exponent";
            this.Vac2Exponent.Size = new System.Drawing.Size(32, 20);
            this.Vac2Exponent.TabIndex = 15;
            this.Vac2Exponent.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // frmVacGaugeCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 184);
            this.Controls.Add(this.Vac2Exponent);
            this.Controls.Add(this.Vac1Exponent);
            this.Controls.Add(this.Vac2Mantissa);
            this.Controls.Add(this.Vac1Mantissa);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.V2);
            this.Controls.Add(this.V1);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.cmdCalculate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmVacGaugeCalculator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vacuum Gauge Calculator";
            ((System.ComponentModel.ISupportInitialize)(this.V1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac1Mantissa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac2Mantissa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac1Exponent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vac2Exponent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdDone;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdCalculate;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.NumericUpDown V1;
        private System.Windows.Forms.NumericUpDown V2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown Vac1Mantissa;
        private System.Windows.Forms.NumericUpDown Vac2Mantissa;
        private System.Windows.Forms.NumericUpDown Vac1Exponent;
        private System.Windows.Forms.NumericUpDown Vac2Exponent;
    }
}
