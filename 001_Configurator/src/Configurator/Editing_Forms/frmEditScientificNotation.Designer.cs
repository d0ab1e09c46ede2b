namespace Configurator.Editing_Forms
{
    partial class frmEditScientificNotation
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

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.nudMantissa = new System.Windows.Forms.NumericUpDown();
            this.lblE = new System.Windows.Forms.Label();
            this.nudExponent = new System.Windows.Forms.NumericUpDown();
            this.lblUnits = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMantissa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudExponent)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(12, 9);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Text = "label1";
            // 
            // nudMantissa
            // 
            this.nudMantissa.DecimalPlaces = 2;
            this.nudMantissa.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudMantissa.Location = new System.Drawing.Point(15, 37);
            this.nudMantissa.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.nudMantissa.Name = "nudMantissa";
            this.nudMantissa.Size = new System.Drawing.Size(60, 20);
            this.nudMantissa.TabIndex = 0;
            // 
            // lblE
            // 
            this.lblE.AutoSize = true;
            this.lblE.Location = new System.Drawing.Point(81, 39);
            this.lblE.Name = "lblE";
            this.lblE.Text = "E";
            // 
            // nudExponent
            // 
            this.nudExponent.Location = new System.Drawing.Point(98, 37);
            this.nudExponent.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            this.nudExponent.Minimum = new decimal(new int[] { 9, 0, 0, -2147483648 });
            this.nudExponent.Name = "nudExponent";
            this.nudExponent.Size = new System.Drawing.Size(45, 20);
            this.nudExponent.TabIndex = 1;
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(149, 39);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Text = "torr";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(100, 77);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(181, 77);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmEditScientificNotation
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(268, 112);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.nudMantissa);
            this.Controls.Add(this.lblE);
            this.Controls.Add(this.nudExponent);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditScientificNotation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit";
            this.Load += new System.EventHandler(this.frmEditScientificNotation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMantissa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudExponent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.NumericUpDown nudMantissa;
        private System.Windows.Forms.Label lblE;
        private System.Windows.Forms.NumericUpDown nudExponent;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
    }
}
