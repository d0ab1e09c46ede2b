namespace Configurator.Editing_Forms
{
    partial class frmEditFlowSetpointConfiguration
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
            this.lblGas = new System.Windows.Forms.Label();
            this.rbFlow = new System.Windows.Forms.RadioButton();
            this.nudFlow = new System.Windows.Forms.NumericUpDown();
            this.rbCurrentFlow = new System.Windows.Forms.RadioButton();
            this.rbDisabled = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGas
            // 
            this.lblGas.AutoSize = true;
            this.lblGas.Location = new System.Drawing.Point(12, 9);
            this.lblGas.Name = "lblGas";
            this.lblGas.Text = "Flow setpoint";
            // 
            // rbFlow
            // 
            this.rbFlow.AutoSize = true;
            this.rbFlow.Location = new System.Drawing.Point(15, 37);
            this.rbFlow.Name = "rbFlow";
            this.rbFlow.Size = new System.Drawing.Size(45, 17);
            this.rbFlow.TabIndex = 0;
            this.rbFlow.Text = "flow";
            this.rbFlow.CheckedChanged += new System.EventHandler(this.rbFlow_CheckedChanged);
            // 
            // nudFlow
            // 
            this.nudFlow.Location = new System.Drawing.Point(80, 37);
            this.nudFlow.Name = "nudFlow";
            this.nudFlow.Size = new System.Drawing.Size(120, 20);
            this.nudFlow.TabIndex = 1;
            // 
            // rbCurrentFlow
            // 
            this.rbCurrentFlow.AutoSize = true;
            this.rbCurrentFlow.Location = new System.Drawing.Point(15, 63);
            this.rbCurrentFlow.Name = "rbCurrentFlow";
            this.rbCurrentFlow.Size = new System.Drawing.Size(115, 17);
            this.rbCurrentFlow.TabIndex = 2;
            this.rbCurrentFlow.Text = "set to current flow";
            // 
            // rbDisabled
            // 
            this.rbDisabled.AutoSize = true;
            this.rbDisabled.Location = new System.Drawing.Point(15, 89);
            this.rbDisabled.Name = "rbDisabled";
            this.rbDisabled.Size = new System.Drawing.Size(64, 17);
            this.rbDisabled.TabIndex = 3;
            this.rbDisabled.Text = "disabled";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(100, 125);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(181, 125);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmEditFlowSetpointConfiguration
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(268, 160);
            this.Controls.Add(this.lblGas);
            this.Controls.Add(this.rbFlow);
            this.Controls.Add(this.nudFlow);
            this.Controls.Add(this.rbCurrentFlow);
            this.Controls.Add(this.rbDisabled);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditFlowSetpointConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Flow Setpoint";
            ((System.ComponentModel.ISupportInitialize)(this.nudFlow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblGas;
        private System.Windows.Forms.RadioButton rbFlow;
        private System.Windows.Forms.NumericUpDown nudFlow;
        private System.Windows.Forms.RadioButton rbCurrentFlow;
        private System.Windows.Forms.RadioButton rbDisabled;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
    }
}
