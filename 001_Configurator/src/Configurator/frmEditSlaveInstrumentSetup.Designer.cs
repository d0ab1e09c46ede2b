using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Configurator
{
    namespace Editing_Forms
    {
        public partial class frmEditSlaveInstrumentSetup : System.Windows.Forms.Form
        {
        
            //Form overrides dispose to clean up the component list.
            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        
            //Required by the Windows Form Designer
            private System.ComponentModel.IContainer components;
        
            //NOTE: The following procedure is required by the Windows Form Designer
            //It can be modified using the Windows Form Designer.  
            //Do not modify it using the code editor.
            [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
            {
                this.MyCancelButton = new System.Windows.Forms.Button();
                this.OKButton = new System.Windows.Forms.Button();
                this.cboInstrument = new System.Windows.Forms.ComboBox();
                this.numAddress = new System.Windows.Forms.NumericUpDown();
                this.cboPort = new System.Windows.Forms.ComboBox();
                this.label1 = new System.Windows.Forms.Label();
                this.label2 = new System.Windows.Forms.Label();
                this.label3 = new System.Windows.Forms.Label();
                ((System.ComponentModel.ISupportInitialize)(this.numAddress)).BeginInit();
                this.SuspendLayout();
                // 
                // MyCancelButton
                // 
                this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.MyCancelButton.Location = new System.Drawing.Point(284, 108);
                this.MyCancelButton.Name = "MyCancelButton";
                this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
                this.MyCancelButton.TabIndex = 5;
                this.MyCancelButton.Text = "Cancel";
                this.MyCancelButton.UseVisualStyleBackColor = true;
                this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
                // 
                // OKButton
                // 
                this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.OKButton.Location = new System.Drawing.Point(203, 108);
                this.OKButton.Name = "OKButton";
                this.OKButton.Size = new System.Drawing.Size(75, 23);
                this.OKButton.TabIndex = 4;
                this.OKButton.Text = "OK";
                this.OKButton.UseVisualStyleBackColor = true;
                this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
                // 
                // cboInstrument
                // 
                this.cboInstrument.DropDownHeight = 300;
                this.cboInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboInstrument.FormattingEnabled = true;
                this.cboInstrument.IntegralHeight = false;
                this.cboInstrument.Location = new System.Drawing.Point(74, 12);
                this.cboInstrument.Name = "cboInstrument";
                this.cboInstrument.Size = new System.Drawing.Size(285, 21);
                this.cboInstrument.TabIndex = 28;
                // 
                // numAddress
                // 
                this.numAddress.Location = new System.Drawing.Point(74, 45);
                this.numAddress.Maximum = new decimal(new int[] {
                    249,
                    0,
                    0,
                    0});
                this.numAddress.Name = "numAddress";
                this.numAddress.Size = new System.Drawing.Size(120, 20);
                this.numAddress.TabIndex = 29;
                // 
                // cboPort
                // 
                this.cboPort.DropDownHeight = 300;
                this.cboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboPort.FormattingEnabled = true;
                this.cboPort.IntegralHeight = false;
                this.cboPort.Location = new System.Drawing.Point(74, 77);
                this.cboPort.Name = "cboPort";
                this.cboPort.Size = new System.Drawing.Size(120, 21);
                this.cboPort.TabIndex = 30;
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.Location = new System.Drawing.Point(12, 15);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(56, 13);
                this.label1.TabIndex = 31;
                this.label1.Text = "Instrument";
                // 
                // label2
                // 
                this.label2.AutoSize = true;
                this.label2.Location = new System.Drawing.Point(12, 47);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(45, 13);
                this.label2.TabIndex = 32;
                this.label2.Text = "Address";
                // 
                // label3
                // 
                this.label3.AutoSize = true;
                this.label3.Location = new System.Drawing.Point(12, 80);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(26, 13);
                this.label3.TabIndex = 33;
                this.label3.Text = "Port";
                // 
                // frmEditSlaveInstrumentSetup
                // 
                this.AcceptButton = this.OKButton;
                this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.CancelButton = this.MyCancelButton;
                this.ClientSize = new System.Drawing.Size(365, 139);
                this.Controls.Add(this.label3);
                this.Controls.Add(this.label2);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.cboPort);
                this.Controls.Add(this.numAddress);
                this.Controls.Add(this.cboInstrument);
                this.Controls.Add(this.MyCancelButton);
                this.Controls.Add(this.OKButton);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                this.Name = "frmEditSlaveInstrumentSetup";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "Edit Slave Instrument";
                this.Load += new System.EventHandler(this.frmEditSlaveInstrumentSetup_Load);
                ((System.ComponentModel.ISupportInitialize)(this.numAddress)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }
            private System.Windows.Forms.Button MyCancelButton;
            private System.Windows.Forms.Button OKButton;
            private System.Windows.Forms.ComboBox cboInstrument;
            private System.Windows.Forms.NumericUpDown numAddress;
            private System.Windows.Forms.ComboBox cboPort;
            private System.Windows.Forms.Label label1;
            private System.Windows.Forms.Label label2;
            private System.Windows.Forms.Label label3;
        }
    }
}
