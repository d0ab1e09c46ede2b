/*
 * Shows 16 stored IP endpoints, each as four octets and a port, in a grid, and writes a row back
 * as soon as one of its cells is edited. On load, RefreshIPData fetches every entry through
 * Global.I.GetGenericIP into one flat list with five shorts per entry. Only then are the 16 rows
 * added, and the RowsAdded handler fills the cells from that list. Each finished cell edit sends
 * that whole row through Global.I.PutGenericIP, so the store is updated row by row and the Done
 * button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Configurator.Editing_Forms.Generics
{
    public class frmIPAddressTable : Form
    {
        private IContainer components;
        private System.Windows.Forms.DataGridView dgvIP;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddresses;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colIP1;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colIP2;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colIP3;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colIP4;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colPort;

        /// <summary>
        /// Flat cache of every entry: entry n occupies slots n*5 to n*5+4, with the four octets
        /// followed by the port.
        /// </summary>
        private List<short> ipData = new List<short>();

        public frmIPAddressTable()
        {
            InitializeComponent();
        }

        private void frmIPAddressTable_Load(object sender, EventArgs e)
        {
            RefreshIPData();

            // The rows must be added after RefreshIPData, because RowsAdded reads ipData and would
            // index an empty list otherwise.
            dgvIP.Rows.Add(16);
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvIP_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

            for (int i = 0; i < e.RowCount; i++)
            {
                // The grid row is offset by e.RowIndex, but the cache slot and the label come from
                // i alone.
                DataGridViewRow row = dgvIP.Rows[e.RowIndex + i];

                row.Cells[0].Value = "IP " + (i + 1);
                row.Cells[1].Value = ipData[i * 5];
                row.Cells[2].Value = ipData[(i * 5) + 1];
                row.Cells[3].Value = ipData[(i * 5) + 2];
                row.Cells[4].Value = ipData[(i * 5) + 3];
                // Ports are held as signed 16-bit values, so the unchecked cast shows the full
                // range again: a stored -25536 is displayed as 40000.
                row.Cells[5].Value = unchecked((ushort)ipData[(i * 5) + 4]);
            }
        }

        private void dgvIP_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The whole row is rewritten even when only one octet or the port changed.
            SaveIPData(e.RowIndex);
        }

        #region Write To Core
        private void RefreshIPData()
        {
            List<short> tmpData = new List<short>();

            Cursor = Cursors.WaitCursor;

            // The cache is cleared first so that a second refresh replaces the entries instead of
            // appending after them.
            ipData.Clear();

            for (int i = 0; i < 16; i++)
            {
                tmpData = Global.I.GetGenericIP(i);

                // Each entry is expected to supply five values; a shorter list shifts every later
                // entry in the flat layout.
                for (int j = 0; j < tmpData.Count; j++)
                {
                    ipData.Add(tmpData[j]);
                }
            }

            Cursor = Cursors.Arrow;
        }

        private void SaveIPData(int IPIndex)
        {
            List<short> serverData = new List<short>();

            // Cell 0 is the read-only label, so cells 1 to 5 give the four octets and then the
            // port.
            for (int i = 0; i < 5; i++)
            {
                // Values are stored as Int16; a port above 32767 keeps its 16 bits and is carried
                // in the short as a negative value.
                serverData.Add(unchecked((short)Convert.ToInt32(dgvIP.Rows[IPIndex].Cells[i + 1].Value)));
            }

            // The row index is also the entry index, since rows were created in entry order.
            Global.I.PutGenericIP(IPIndex, serverData);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order is label, four octets capped at 255, then port, and it must match the cell
        /// indexes used in RowsAdded and SaveIPData.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvIP = new System.Windows.Forms.DataGridView();
            this.btnDone = new System.Windows.Forms.Button();
            this.colAddresses = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIP1 = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colIP2 = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colIP3 = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colIP4 = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colPort = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIP)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvIP
            // 
            this.dgvIP.AllowUserToAddRows = false;
            this.dgvIP.AllowUserToDeleteRows = false;
            this.dgvIP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAddresses,
            this.colIP1,
            this.colIP2,
            this.colIP3,
            this.colIP4,
            this.colPort});
            this.dgvIP.Location = new System.Drawing.Point(0, 0);
            this.dgvIP.Name = "dgvIP";
            this.dgvIP.RowHeadersVisible = false;
            this.dgvIP.Size = new System.Drawing.Size(364, 395);
            this.dgvIP.TabIndex = 0;
            this.dgvIP.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvIP_RowsAdded);
            this.dgvIP.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIP_CellEndEdit);
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(275, 401);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 1;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // colAddresses
            // 
            this.colAddresses.Frozen = true;
            this.colAddresses.HeaderText = "Addresses";
            this.colAddresses.Name = "colAddresses";
            this.colAddresses.ReadOnly = true;
            // 
            // colIP1
            // 
            this.colIP1.HeaderText = "";
            this.colIP1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.colIP1.Name = "colIP1";
            this.colIP1.Width = 50;
            // 
            // colIP2
            // 
            this.colIP2.HeaderText = "";
            this.colIP2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.colIP2.Name = "colIP2";
            this.colIP2.Width = 50;
            // 
            // colIP3
            // 
            this.colIP3.HeaderText = "";
            this.colIP3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.colIP3.Name = "colIP3";
            this.colIP3.Width = 50;
            // 
            // colIP4
            // 
            this.colIP4.HeaderText = "";
            this.colIP4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.colIP4.Name = "colIP4";
            this.colIP4.Width = 50;
            // 
            // colPort
            // 
            this.colPort.HeaderText = "Port";
            this.colPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.colPort.Name = "colPort";
            this.colPort.Width = 60;
            // 
            // frmIPAddressTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 436);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.dgvIP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmIPAddressTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IP Address Table";
            this.Load += new System.EventHandler(this.frmIPAddressTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIP)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
