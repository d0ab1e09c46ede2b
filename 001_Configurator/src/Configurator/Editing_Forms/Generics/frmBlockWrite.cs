/*
 * Loads five generic block writes through Global.I into a flat list, shows them as five rows of a
 * grid, and writes a row back each time one of its cells finishes editing. The load handler must
 * fill bwData before adding rows, because the RowsAdded handler reads from it. Each block takes
 * five shorts in the list, in the same order as grid columns 1 to 5.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Editing_Forms.Generics
{
    public partial class frmBlockWrite : Form
    {
        public frmBlockWrite()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Flat store with five shorts per block: block b's value k sits at index b*5+k, so block
        /// 2, value 3 is at index 13.
        /// </summary>
        List<short> bwData = new List<short>();

        private void frmBlockWrite_Load(object sender, EventArgs e)
        {
            RefreshBlockWriteData();
            // Adding the rows raises dgvWrites_RowsAdded, which fills each new row from bwData.
            dgvWrites.Rows.Add(5);
        }

        private void RefreshBlockWriteData()
        {
            List<short> blockWrite = new List<short>();

            this.Cursor = Cursors.WaitCursor;

            for (int blockWriteID = 0; blockWriteID < 5; blockWriteID++)
            {
                blockWrite = Global.I.GetGenericBlockWrite(blockWriteID);

                for (int j = 0; j < 5; j++)
                {
                    bwData.Add(blockWrite[j]);
                }
            }

            this.Cursor = Cursors.Arrow;
        }



        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvWrites_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = 0; i < e.RowCount; i++)
            {
                DataGridViewRow thisRow = dgvWrites.Rows[e.RowIndex + i];
                thisRow.Cells[0].Value = "Block Write " + (i + 1).ToString();
                thisRow.Cells[1].Value = bwData[i * 5 + 0];
                thisRow.Cells[2].Value = bwData[i * 5 + 1];
                thisRow.Cells[3].Value = bwData[i * 5 + 2];
                thisRow.Cells[5].Value = bwData[i * 5 + 4];
                thisRow.Cells[4].Value = bwData[i * 5 + 3];
            }
        }

        private void dgvWrites_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            SaveBlockWriteData(e.RowIndex);
        }

        private void SaveBlockWriteData(int BlockID)
        {
            List<short> blockWrite = new List<short>();

            for (int i = 0; i < 5; i++)
            {
                // Cells 1 to 5 hold the five values, and an empty cell converts to 0.
                blockWrite.Add(Convert.ToInt16(dgvWrites.Rows[BlockID].Cells[i + 1].Value));
            }

            // The row index serves as the block ID, and the whole row is sent even when only one
            // cell changed.
            Global.I.PutGenericBlockWrite(BlockID, blockWrite);
        }
    }
}
