namespace Configurator.Editing_Forms
{
    partial class frmEditNumericDataPairList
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
            this.dgvPairs = new System.Windows.Forms.DataGridView();
            this.colPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTemperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPairs)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPairs
            // 
            this.dgvPairs.AllowUserToAddRows = false;
            this.dgvPairs.AllowUserToDeleteRows = false;
            this.dgvPairs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPoint,
            this.colTemperature,
            this.colError});
            this.dgvPairs.Location = new System.Drawing.Point(12, 12);
            this.dgvPairs.Name = "dgvPairs";
            this.dgvPairs.RowHeadersVisible = false;
            this.dgvPairs.Size = new System.Drawing.Size(262, 262);
            this.dgvPairs.TabIndex = 0;
            // 
            // colPoint
            // 
            this.colPoint.HeaderText = "Point";
            this.colPoint.Name = "colPoint";
            this.colPoint.ReadOnly = true;
            this.colPoint.Width = 50;
            // 
            // colTemperature
            // 
            this.colTemperature.HeaderText = "Temperature";
            this.colTemperature.Name = "colTemperature";
            // 
            // colError
            // 
            this.colError.HeaderText = "Error";
            this.colError.Name = "colError";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(118, 284);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(199, 284);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmEditNumericDataPairList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(286, 319);
            this.Controls.Add(this.dgvPairs);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditNumericDataPairList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TC Correction";
            this.Load += new System.EventHandler(this.frmEditNumericDataPairList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPairs)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvPairs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTemperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn colError;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
    }
}
