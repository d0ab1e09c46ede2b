namespace Configurator.Editing_Forms
{
	partial class frmWait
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
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.lblProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pbProgress
			// 
			this.pbProgress.Location = new System.Drawing.Point(12, 47);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(368, 23);
			this.pbProgress.TabIndex = 0;
			// 
			// lblProgress
			// 
			this.lblProgress.AutoSize = true;
			this.lblProgress.Location = new System.Drawing.Point(12, 20);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(33, 13);
			this.lblProgress.TabIndex = 1;
			this.lblProgress.Text = "Idle...";
			// 
			// frmWait
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 82);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.pbProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmWait";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Wait...";
			this.Load += new System.EventHandler(this.frmWait_Load);
			this.Shown += new System.EventHandler(this.frmWait_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ProgressBar pbProgress;
		private System.Windows.Forms.Label lblProgress;
	}
}
