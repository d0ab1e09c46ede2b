namespace Configurator
{
    partial class frmAbout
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
            this.cmdOK = new System.Windows.Forms.Button();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblIniPath = new System.Windows.Forms.Label();
            this.lblDatapath = new System.Windows.Forms.Label();
            this.txtInitializationPath = new System.Windows.Forms.TextBox();
            this.txtRevisionNotes = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(616, 436);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(12, 9);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(35, 13);
            this.lblProduct.TabIndex = 7;
            this.lblProduct.Text = "label1";
            // 
            // lblIniPath
            // 
            this.lblIniPath.AutoSize = true;
            this.lblIniPath.Location = new System.Drawing.Point(12, 64);
            this.lblIniPath.Name = "lblIniPath";
            this.lblIniPath.Size = new System.Drawing.Size(35, 13);
            this.lblIniPath.TabIndex = 9;
            this.lblIniPath.Text = "label1";
            // 
            // lblDatapath
            // 
            this.lblDatapath.AutoSize = true;
            this.lblDatapath.Location = new System.Drawing.Point(12, 37);
            this.lblDatapath.Name = "lblDatapath";
            this.lblDatapath.Size = new System.Drawing.Size(35, 13);
            this.lblDatapath.TabIndex = 8;
            this.lblDatapath.Text = "label1";
            // 
            // txtInitializationPath
            // 
            this.txtInitializationPath.BackColor = System.Drawing.Color.White;
            this.txtInitializationPath.Location = new System.Drawing.Point(141, 61);
            this.txtInitializationPath.Multiline = true;
            this.txtInitializationPath.Name = "txtInitializationPath";
            this.txtInitializationPath.ReadOnly = true;
            this.txtInitializationPath.Size = new System.Drawing.Size(550, 48);
            this.txtInitializationPath.TabIndex = 10;
            // 
            // txtRevisionNotes
            // 
            this.txtRevisionNotes.BackColor = System.Drawing.Color.White;
            this.txtRevisionNotes.Location = new System.Drawing.Point(15, 125);
            this.txtRevisionNotes.Multiline = true;
            this.txtRevisionNotes.Name = "txtRevisionNotes";
            this.txtRevisionNotes.ReadOnly = true;
            this.txtRevisionNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRevisionNotes.Size = new System.Drawing.Size(676, 296);
            this.txtRevisionNotes.TabIndex = 11;
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(703, 471);
            this.Controls.Add(this.txtRevisionNotes);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblIniPath);
            this.Controls.Add(this.lblDatapath);
            this.Controls.Add(this.txtInitializationPath);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About BrasaTec Configurator";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblIniPath;
        private System.Windows.Forms.Label lblDatapath;
        private System.Windows.Forms.TextBox txtInitializationPath;
        private System.Windows.Forms.TextBox txtRevisionNotes;
    }
}
