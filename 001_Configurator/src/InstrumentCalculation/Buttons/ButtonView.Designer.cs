namespace InstrumentCalculation.Buttons
{
	partial class ButtonView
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
			this.SuspendLayout();
			// 
			// ButtonView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "ButtonView";
			this.Text = "ButtonView";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ButtonView_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
