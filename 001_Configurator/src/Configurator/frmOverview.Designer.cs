namespace Configurator
{
    partial class frmOverview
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
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdOVPrevious = new System.Windows.Forms.Button();
            this.cmdOVNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(798, 443);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdOVPrevious
            // 
            this.cmdOVPrevious.Location = new System.Drawing.Point(636, 443);
            this.cmdOVPrevious.Name = "cmdOVPrevious";
            this.cmdOVPrevious.Size = new System.Drawing.Size(75, 23);
            this.cmdOVPrevious.TabIndex = 1;
            this.cmdOVPrevious.Text = "<< Previous";
            this.cmdOVPrevious.UseVisualStyleBackColor = true;
            // 
            // cmdOVNext
            // 
            this.cmdOVNext.Location = new System.Drawing.Point(717, 443);
            this.cmdOVNext.Name = "cmdOVNext";
            this.cmdOVNext.Size = new System.Drawing.Size(75, 23);
            this.cmdOVNext.TabIndex = 2;
            this.cmdOVNext.Text = "Next >>";
            this.cmdOVNext.UseVisualStyleBackColor = true;
            // 
            // frmOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 478);
            this.Controls.Add(this.cmdOVNext);
            this.Controls.Add(this.cmdOVPrevious);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmOverview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmOverview";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmOverview_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdOVPrevious;
        private System.Windows.Forms.Button cmdOVNext;
    }
}
