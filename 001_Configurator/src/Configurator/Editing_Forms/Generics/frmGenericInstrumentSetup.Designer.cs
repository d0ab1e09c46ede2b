namespace Configurator.Editing_Forms.Generics
{
    partial class frmGenericInstrumentSetup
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
            this.cboInstrument = new System.Windows.Forms.ComboBox();
            this.dgvReads = new System.Windows.Forms.DataGridView();
            this.colRead = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInstrumentRegister = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colReadCount = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colStorageOffset = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.btnDone = new System.Windows.Forms.Button();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.colDataName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOffset = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.dataGridViewNumericUpDownColumn1 = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colInputType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colInputExponent = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colInputScaler = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colOutputType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colOutputExponent = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOutputScaler = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // cboInstrument
            // 
            this.cboInstrument.DropDownHeight = 300;
            this.cboInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInstrument.FormattingEnabled = true;
            this.cboInstrument.IntegralHeight = false;
            this.cboInstrument.Location = new System.Drawing.Point(12, 12);
            this.cboInstrument.Name = "cboInstrument";
            this.cboInstrument.Size = new System.Drawing.Size(304, 21);
            this.cboInstrument.TabIndex = 1;
            this.cboInstrument.SelectedIndexChanged += new System.EventHandler(this.cboInstrument_SelectedIndexChanged);
            // 
            // dgvReads
            // 
            this.dgvReads.AllowUserToAddRows = false;
            this.dgvReads.AllowUserToDeleteRows = false;
            this.dgvReads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReads.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRead,
            this.colInstrumentRegister,
            this.colReadCount,
            this.colStorageOffset});
            this.dgvReads.Location = new System.Drawing.Point(322, 12);
            this.dgvReads.Name = "dgvReads";
            this.dgvReads.RowHeadersVisible = false;
            this.dgvReads.Size = new System.Drawing.Size(344, 111);
            this.dgvReads.TabIndex = 2;
            this.dgvReads.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvReads_RowsAdded);
            this.dgvReads.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReads_CellEndEdit);
            // 
            // colRead
            // 
            this.colRead.Frozen = true;
            this.colRead.HeaderText = "Read";
            this.colRead.Name = "colRead";
            this.colRead.ReadOnly = true;
            this.colRead.Width = 40;
            // 
            // colInstrumentRegister
            // 
            this.colInstrumentRegister.HeaderText = "Instrument Register";
            this.colInstrumentRegister.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.colInstrumentRegister.Name = "colInstrumentRegister";
            // 
            // colReadCount
            // 
            this.colReadCount.HeaderText = "Count";
            this.colReadCount.Name = "colReadCount";
            // 
            // colStorageOffset
            // 
            this.colStorageOffset.HeaderText = "Storage Offset";
            this.colStorageOffset.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.colStorageOffset.Name = "colStorageOffset";
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(591, 247);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 3;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDataName,
            this.colOffset,
            this.dataGridViewNumericUpDownColumn1,
            this.colInputType,
            this.colInputExponent,
            this.colInputScaler,
            this.colOutputType,
            this.colOutputExponent,
            this.colOutputScaler});
            this.dgvData.Location = new System.Drawing.Point(12, 129);
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.Size = new System.Drawing.Size(654, 112);
            this.dgvData.TabIndex = 4;
            this.dgvData.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvData_RowsAdded);
            this.dgvData.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellEndEdit);
            // 
            // colDataName
            // 
            this.colDataName.Frozen = true;
            this.colDataName.HeaderText = "Data";
            this.colDataName.Name = "colDataName";
            this.colDataName.ReadOnly = true;
            this.colDataName.Width = 40;
            // 
            // colOffset
            // 
            this.colOffset.HeaderText = "Offset";
            this.colOffset.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.colOffset.Name = "colOffset";
            this.colOffset.Width = 60;
            // 
            // dataGridViewNumericUpDownColumn1
            // 
            this.dataGridViewNumericUpDownColumn1.HeaderText = "Instrument Register";
            this.dataGridViewNumericUpDownColumn1.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.dataGridViewNumericUpDownColumn1.Name = "dataGridViewNumericUpDownColumn1";
            this.dataGridViewNumericUpDownColumn1.Width = 60;
            // 
            // colInputType
            // 
            this.colInputType.HeaderText = "Input Type";
            this.colInputType.Items.AddRange(new object[] {
            "Integer",
            "Big Endian",
            "Big Endian Byte Swap",
            "Little Endian",
            "Little Endian Byte Swap"});
            this.colInputType.Name = "colInputType";
            this.colInputType.Width = 135;
            // 
            // colInputExponent
            // 
            this.colInputExponent.HeaderText = "Exponent";
            this.colInputExponent.Name = "colInputExponent";
            this.colInputExponent.Width = 60;
            // 
            // colInputScaler
            // 
            this.colInputScaler.HeaderText = "Input Scaler";
            this.colInputScaler.Name = "colInputScaler";
            this.colInputScaler.Width = 50;
            // 
            // colOutputType
            // 
            this.colOutputType.HeaderText = "Output Type";
            this.colOutputType.Items.AddRange(new object[] {
            "Integer",
            "Big Endian",
            "Big Endian Byte Swap",
            "Little Endian",
            "Little Endian Byte Swap"});
            this.colOutputType.Name = "colOutputType";
            this.colOutputType.Width = 135;
            // 
            // colOutputExponent
            // 
            this.colOutputExponent.HeaderText = "Exponent";
            this.colOutputExponent.Name = "colOutputExponent";
            this.colOutputExponent.Width = 60;
            // 
            // colOutputScaler
            // 
            this.colOutputScaler.HeaderText = "Output Scaler";
            this.colOutputScaler.Name = "colOutputScaler";
            this.colOutputScaler.Width = 50;
            // 
            // frmGenericInstrumentSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 280);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.dgvReads);
            this.Controls.Add(this.cboInstrument);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmGenericInstrumentSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generic Instrument Definitions";
            this.Load += new System.EventHandler(this.frmGenericInstrumentSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cboInstrument;
        private System.Windows.Forms.DataGridView dgvReads;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRead;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colInstrumentRegister;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colReadCount;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colStorageOffset;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataName;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colOffset;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn colInputType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colInputExponent;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colInputScaler;
        private System.Windows.Forms.DataGridViewComboBoxColumn colOutputType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colOutputExponent;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colOutputScaler;
    }
}
