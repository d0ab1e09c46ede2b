/*
 * Builds the block write form: a Done button that closes it, and a grid with a read-only, frozen
 * label column followed by five numeric up-down columns. The column order matches cell indices 1
 * to 5, which the code-behind uses when it loads and saves. Each numeric column sets its own upper
 * bound, such as 32 for the instrument and 300 seconds for the update interval.
 */
using DataGridViewNumericUpDownElements;

namespace Configurator.Editing_Forms.Generics
{
    partial class frmBlockWrite
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDone = new System.Windows.Forms.Button();
            this.dgvWrites = new System.Windows.Forms.DataGridView();
            this.colWrite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInstrument = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colUpdateInterval = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colSourceRegister = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colCount = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colTargetRegister = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWrites)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(383, 232);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 0;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // dgvWrites
            // 
            this.dgvWrites.AllowUserToAddRows = false;
            this.dgvWrites.AllowUserToDeleteRows = false;
            this.dgvWrites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWrites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWrite,
            this.colInstrument,
            this.colUpdateInterval,
            this.colSourceRegister,
            this.colCount,
            this.colTargetRegister});
            this.dgvWrites.Location = new System.Drawing.Point(0, 0);
            this.dgvWrites.Name = "dgvWrites";
            this.dgvWrites.RowHeadersVisible = false;
            this.dgvWrites.Size = new System.Drawing.Size(493, 194);
            this.dgvWrites.TabIndex = 1;
            this.dgvWrites.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvWrites_RowsAdded);
            this.dgvWrites.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWrites_CellEndEdit);
            // 
            // colWrite
            // 
            this.colWrite.Frozen = true;
            this.colWrite.HeaderText = "Write";
            this.colWrite.Name = "colWrite";
            this.colWrite.ReadOnly = true;
            // 
            // colInstrument
            // 
            this.colInstrument.HeaderText = "Instrument";
            this.colInstrument.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.colInstrument.Name = "colInstrument";
            this.colInstrument.Width = 60;
            // 
            // colUpdateInterval
            // 
            this.colUpdateInterval.HeaderText = "Update Interval (sec)";
            this.colUpdateInterval.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.colUpdateInterval.Name = "colUpdateInterval";
            // 
            // colSourceRegister
            // 
            this.colSourceRegister.HeaderText = "Source Register";
            this.colSourceRegister.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.colSourceRegister.Name = "colSourceRegister";
            this.colSourceRegister.Width = 80;
            // 
            // colCount
            // 
            this.colCount.HeaderText = "Count";
            this.colCount.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.colCount.Name = "colCount";
            this.colCount.Width = 50;
            // 
            // colTargetRegister
            // 
            this.colTargetRegister.HeaderText = "Target Register";
            this.colTargetRegister.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.colTargetRegister.Name = "colTargetRegister";
            this.colTargetRegister.Width = 80;
            // 
            // frmBlockWrite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 281);
            this.Controls.Add(this.dgvWrites);
            this.Controls.Add(this.btnDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmBlockWrite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Block Write Configuration";
            this.Load += new System.EventHandler(this.frmBlockWrite_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWrites)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.DataGridView dgvWrites;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWrite;
        private DataGridViewNumericUpDownColumn colInstrument;
        private DataGridViewNumericUpDownColumn colUpdateInterval;
        /// <summary>
        /// The register maximum of 32767 is the largest short, so a saved value fits
        /// Convert.ToInt16.
        /// </summary>
        private DataGridViewNumericUpDownColumn colSourceRegister;
        private DataGridViewNumericUpDownColumn colCount;
        private DataGridViewNumericUpDownColumn colTargetRegister;
    }
}
