namespace Configurator.Special_Tools
{
    partial class frmTimerControl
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmdStart = new System.Windows.Forms.Button();
            this.cmdHold = new System.Windows.Forms.Button();
            this.cmdReset = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Timer";
            // 
            // cmdStart
            // 
            this.cmdStart.Location = new System.Drawing.Point(12, 37);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new System.Drawing.Size(75, 23);
            this.cmdStart.TabIndex = 0;
            this.cmdStart.Text = "Start";
            this.cmdStart.UseVisualStyleBackColor = true;
            this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
            // 
            // cmdHold
            // 
            this.cmdHold.Location = new System.Drawing.Point(93, 37);
            this.cmdHold.Name = "cmdHold";
            this.cmdHold.Size = new System.Drawing.Size(75, 23);
            this.cmdHold.TabIndex = 1;
            this.cmdHold.Text = "Hold";
            this.cmdHold.UseVisualStyleBackColor = true;
            this.cmdHold.Click += new System.EventHandler(this.cmdHold_Click);
            // 
            // cmdReset
            // 
            this.cmdReset.Location = new System.Drawing.Point(174, 37);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(82, 23);
            this.cmdReset.TabIndex = 2;
            this.cmdReset.Text = "Reset / Ack";
            this.cmdReset.UseVisualStyleBackColor = true;
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdClose.Location = new System.Drawing.Point(181, 77);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // frmTimerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(268, 112);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmdStart);
            this.Controls.Add(this.cmdHold);
            this.Controls.Add(this.cmdReset);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmTimerControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Timer Control";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button cmdStart;
        private System.Windows.Forms.Button cmdHold;
        private System.Windows.Forms.Button cmdReset;
        private System.Windows.Forms.Button cmdClose;
    }
}
