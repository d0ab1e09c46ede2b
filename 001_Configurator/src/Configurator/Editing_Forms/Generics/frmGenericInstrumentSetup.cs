/*
 * Shows and edits two tables for one of 16 instruments: three read definitions and a three-row
 * PV/SP/Out data map, both loaded from and saved through Global.I. When an instrument is picked,
 * readData and profileData are reloaded and three rows are added to each grid; the RowsAdded
 * handlers fill the cells from those lists, so each list must be filled before its grid's rows are
 * added. Each finished cell edit is saved at once: a read edit saves that one read, and a data
 * edit re-encodes and saves all three map rows. Each map row packs its input and output settings
 * into one 16-bit word apiece, with a signed scaler in the low byte and the type and exponent
 * flags in the high byte.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataGridViewNumericUpDownElements;

namespace Configurator.Editing_Forms.Generics
{
    public partial class frmGenericInstrumentSetup : Form
    {
        /// <summary>
        /// Flat list of three values per read (register, count, storage offset), so read n uses
        /// entries 3n to 3n+2 and all three reads need nine entries.
        /// </summary>
        private List<Int16> readData = new List<Int16>();
        /// <summary>
        /// Four values per map row: offset, instrument register, packed output word, packed input
        /// word. Three rows need twelve entries.
        /// </summary>
        private List<Int16> profileData = new List<Int16>();

        public frmGenericInstrumentSetup()
        {
            InitializeComponent();
        }

        private void frmGenericInstrumentSetup_Load(object sender, EventArgs e)
        {
            cboInstrument.Items.Clear();

            // Fills the list with "Instrument 1" to "Instrument 16". SelectedIndex 0 to 15 is the
            // instrument number passed to Global.I.
            for (int Index = 1; Index < 17; Index++)
            {
                cboInstrument.Items.Add("Instrument " + Index.ToString());
            }

            // Changing SelectedIndex from -1 to 0 raises SelectedIndexChanged, which runs both
            // collect methods; the next two lines then run them again.
            cboInstrument.SelectedIndex = 0;
            CollectInstrumentReadData();
            CollectInstrumentProfileData();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Instrument Read Definitions

        private void cboInstrument_SelectedIndexChanged(object sender, EventArgs e)
        {
            CollectInstrumentReadData();
            CollectInstrumentProfileData();
        }
        /// <summary>
        /// Joins the three per-read lists from Global.I into readData, then rebuilds the grid so
        /// that dgvReads_RowsAdded reads the fresh values.
        /// </summary>
        private void CollectInstrumentReadData()
        {
            List<Int16> lTempData = new List<Int16>();

            this.Cursor = Cursors.WaitCursor;

            // Cleared first because the loop appends; without it, values from the last instrument
            // would stay ahead of the new ones.
            readData.Clear();

            for (int Index = 0; Index < 3; Index++)
            {
                lTempData = Global.I.GetGenericList(cboInstrument.SelectedIndex, Index);
                for (int lIndex = 0; lIndex < lTempData.Count; lIndex++)
                {
                    readData.Add(lTempData[lIndex]);
                }
            }

            // The rows are cleared, so the three new rows start at index 0 and line up with
            // readIndex in dgvReads_RowsAdded.
            dgvReads.Rows.Clear();
            dgvReads.Rows.Add(3);

            this.Cursor = Cursors.Arrow;
        }

        private void SaveInstrumentReadData()
        {
            for (int Index = 0; Index < 3; Index++)
            {
                SaveInstrumentReadData(Index);
            }
        }
        private void SaveInstrumentReadData(int ReadNumber)
        {
            // Skips a read number with no row, so a call before the grid is filled does nothing.
            if (dgvReads.Rows.Count > ReadNumber)
            {
                List<Int16> tempData = new List<Int16>();

                tempData.Clear();
                for (int Index = 0; Index < 3; Index++)
                {
                    // The cells hold register, count and offset. Going through Int32 and an
                    // unchecked cast lets register 65535 be stored as -1. An empty cell converts
                    // to 0.
                    tempData.Add(unchecked((short)Convert.ToInt32(dgvReads.Rows[ReadNumber].Cells[Index + 1].Value)));
                }

                Global.I.PutGenericList(cboInstrument.SelectedIndex, ReadNumber, tempData);
            }
        }

        private void dgvReads_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int readIndex = 0; readIndex < e.RowCount; readIndex++)
            {
                DataGridViewRow CurrentRow = dgvReads.Rows[e.RowIndex + readIndex];

                CurrentRow.Cells[0].Value = (readIndex + 1).ToString();
                // The unchecked ushort cast shows the raw 16 bits without a sign, so a stored -1
                // appears as 65535, which the register column allows.
                CurrentRow.Cells[1].Value = unchecked((ushort)readData[readIndex * 3]);
                CurrentRow.Cells[2].Value = readData[readIndex * 3 + 1];
                CurrentRow.Cells[3].Value = readData[readIndex * 3 + 2];
            }
        }

        /// <summary>
        /// Only user edits raise CellEndEdit; values set in RowsAdded do not, so loading never
        /// writes back.
        /// </summary>
        private void dgvReads_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            SaveInstrumentReadData(e.RowIndex);
        }

        #endregion

        #region Instrument Profile Definitions

        private void CollectInstrumentProfileData()
        {
            this.Cursor = Cursors.WaitCursor;

            // Replaces the list as a whole instead of appending, so no Clear is needed here.
            profileData = Global.I.GetGenericMap(cboInstrument.SelectedIndex);
            dgvData.Rows.Clear();
            dgvData.Rows.Add(3);

            this.Cursor = Cursors.Arrow;
        }

        private void SaveInstrumentProfileData()
        {
            Int16 tempInt;
            List<Int16> lTempData = new List<Int16>();

            lTempData.Clear();

            // Writes, for each row, offset, register, output word, then input word, in the same
            // order dgvData_RowsAdded reads them.
            for (int readIndex = 0; readIndex < 3; readIndex++)
            {
                lTempData.Add(Convert.ToInt16(dgvData.Rows[readIndex].Cells[1].Value));
                lTempData.Add(unchecked((short)Convert.ToInt32(dgvData.Rows[readIndex].Cells[2].Value)));

                // Output word: scaler in the low byte, then 0x0400 plus the byte order in bits 8
                // and 9, and 0x0800 for exponent. "Integer" matches no case and adds no type bits.
                tempInt = PutSignedCharLowByte(Convert.ToSByte(dgvData.Rows[readIndex].Cells[8].Value));
                switch (Convert.ToString(dgvData.Rows[readIndex].Cells[6].Value))
                {
                    case "Big Endian":
                        tempInt += 0x0400;
                        break;
                    case "Big Endian Byte Swap":
                        tempInt += 0x0500;
                        break;
                    case "Little Endian":
                        tempInt += 0x0600;
                        break;
                    case "Little Endian Byte Swap":
                        tempInt += 0x0700;
                        break;
                }
                // Example: Little Endian, exponent set, scaler -2 gives 0x00FE + 0x0600 + 0x0800 =
                // 0x0EFE. The flags fill only the high byte, so the sum cannot overflow.
                if (Convert.ToBoolean(dgvData.Rows[readIndex].Cells[7].Value)) //Output Exponent
                {
                    tempInt += 0x0800;
                }
                lTempData.Add(tempInt);

                // The input word is built the same way from the input columns 3, 4 and 5.
                tempInt = PutSignedCharLowByte(Convert.ToSByte(dgvData.Rows[readIndex].Cells[5].Value));
                switch (Convert.ToString(dgvData.Rows[readIndex].Cells[3].Value))
                {
                    case "Big Endian":
                        tempInt += 0x0400;
                        break;
                    case "Big Endian Byte Swap":
                        tempInt += 0x0500;
                        break;
                    case "Little Endian":
                        tempInt += 0x0600;
                        break;
                    case "Little Endian Byte Swap":
                        tempInt += 0x0700;
                        break;
                }
                if (Convert.ToBoolean(dgvData.Rows[readIndex].Cells[4].Value)) //Input Exponent
                {
                    tempInt += 0x0800;
                }
                lTempData.Add(tempInt);
            }

            Global.I.PutGenericMap(cboInstrument.SelectedIndex, lTempData);
        }

        private void dgvData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int tempInt = 0;
            DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell cell;

            cell = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell();

            for (int readIndex = 0; readIndex < e.RowCount; readIndex++)
            {
                DataGridViewRow CurrentRow = dgvData.Rows[e.RowIndex + readIndex];

                // Names rows by position: the first is PV, the second SP, and any later row Out.
                switch (readIndex)
                {
                    case 0:
                        CurrentRow.Cells[0].Value = "PV";
                        break;
                    case 1:
                        CurrentRow.Cells[0].Value = "SP";
                        break;
                    default:
                        CurrentRow.Cells[0].Value = "Out";
                        break;
                }
                // Row n reads profileData entries 4n to 4n+3; fewer than twelve entries makes
                // these index reads throw.
                CurrentRow.Cells[1].Value = profileData[readIndex * 4];
                CurrentRow.Cells[2].Value = unchecked((ushort)profileData[readIndex * 4 + 1]);

                //Input Register Information
                tempInt = (profileData[readIndex * 4 + 3] & 0xFF00) / 256;
                // tempInt is the high byte (0 to 255). Bit 2 marks a byte-order type, bits 0 and 1
                // pick one of the four, and bit 3 is exponent. For 0x0EFE: 0x0E has bit 2 set,
                // 0x0E & 3 = 2 is Little Endian, and bit 3 makes exponent true.
                if ((tempInt & 4) == 4)
                {
                    switch (tempInt & 3)
                    {
                        case 0:
                            CurrentRow.Cells[3].Value = "Big Endian";
                            break;
                        case 1:
                            CurrentRow.Cells[3].Value = "Big Endian Byte Swap";
                            break;
                        case 2:
                            CurrentRow.Cells[3].Value = "Little Endian";
                            break;
                        case 3:
                            CurrentRow.Cells[3].Value = "Little Endian Byte Swap";
                            break;
                    }
                    CurrentRow.Cells[4].ReadOnly = false;
                    CurrentRow.Cells[4].Value = ((tempInt & 8) == 8);
                }
                else
                {
                    CurrentRow.Cells[3].Value = "Integer";
                    CurrentRow.Cells[4].Value = false;
                    CurrentRow.Cells[4].ReadOnly = true;

                }
                // The scaler range follows the exponent box: -30 to 30 when checked, else the full
                // signed-byte range -128 to 127.
                cell = (DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell)CurrentRow.Cells[5];
                if (Convert.ToBoolean(CurrentRow.Cells[4].Value))
                {
                    cell.Minimum = -30;
                    cell.Maximum = 30;
                }
                else
                {
                    cell.Minimum = -128;
                    cell.Maximum = 127;
                }
                // The low byte as a signed value, so 0x0EFE shows as -2.
                cell.Value = GetSignedCharLowByte(profileData[readIndex * 4 + 3]);

                //Output Register Information
                tempInt = (profileData[readIndex * 4 + 2] & 0xFF00) / 256;
                // The output word is decoded the same way as the input word, into columns 6, 7 and
                // 8.
                if ((tempInt & 4) == 4)
                {
                    switch (tempInt & 3)
                    {
                        case 0:
                            CurrentRow.Cells[6].Value = "Big Endian";
                            break;
                        case 1:
                            CurrentRow.Cells[6].Value = "Big Endian Byte Swap";
                            break;
                        case 2:
                            CurrentRow.Cells[6].Value = "Little Endian";
                            break;
                        case 3:
                            CurrentRow.Cells[6].Value = "Little Endian Byte Swap";
                            break;
                    }
                    CurrentRow.Cells[7].ReadOnly = false;
                    CurrentRow.Cells[7].Value = ((tempInt & 8) == 8);
                }
                else
                {
                    CurrentRow.Cells[6].Value = "Integer";
                    CurrentRow.Cells[7].Value = false;
                    CurrentRow.Cells[7].ReadOnly = true;

                }
                cell = (DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell)CurrentRow.Cells[8];
                if (Convert.ToBoolean(CurrentRow.Cells[7].Value))
                {
                    cell.Minimum = -30;
                    cell.Maximum = 30;
                }
                else
                {
                    cell.Minimum = -128;
                    cell.Maximum = 127;
                }
                cell.Value = GetSignedCharLowByte(profileData[readIndex * 4 + 2]);
            }
        }

        private void dgvData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell cell;

            cell = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell();

            // Only a change to a type column resets its exponent box and scaler range. "Integer"
            // clears and locks the exponent box; any other type unlocks it and limits the scaler
            // to -30 to 30.
            switch (e.ColumnIndex)
            {
                case 3:
                    cell = (DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell)dgvData.Rows[e.RowIndex].Cells[5];
                    switch (Convert.ToString(dgvData.Rows[e.RowIndex].Cells[3].Value))
                    {
                        case "Integer":
                            dgvData.Rows[e.RowIndex].Cells[4].Value = false;
                            dgvData.Rows[e.RowIndex].Cells[4].ReadOnly = true;
                            cell.Minimum = -128;
                            cell.Maximum = 127;
                            break;
                        default:
                            dgvData.Rows[e.RowIndex].Cells[4].ReadOnly = false;
                            cell.Minimum = -30;
                            cell.Maximum = 30;
                            break;
                    }
                    break;
                case 6:
                    cell = (DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell)dgvData.Rows[e.RowIndex].Cells[8];
                    switch (Convert.ToString(dgvData.Rows[e.RowIndex].Cells[6].Value))
                    {
                        case "Integer":
                            dgvData.Rows[e.RowIndex].Cells[7].Value = false;
                            dgvData.Rows[e.RowIndex].Cells[7].ReadOnly = true;
                            cell.Minimum = -128;
                            cell.Maximum = 127;
                            break;
                        default:
                            dgvData.Rows[e.RowIndex].Cells[7].ReadOnly = false;
                            cell.Minimum = -30;
                            cell.Maximum = 30;
                            break;
                    }
                    break;
            }

            // Runs after every edit in any column and re-encodes all three rows from the grid.
            SaveInstrumentProfileData();
        }

        #endregion

        /// <summary>
        /// Puts the signed byte into byte 0 and zero into byte 1, then copies the raw memory into a
        /// short. On little-endian hardware byte 0 is the low byte, so -2 becomes 0x00FE.
        /// </summary>
        private Int16 PutSignedCharLowByte(sbyte sByteValue)
        {
            sbyte[] sB = new sbyte[2];
            Int16[] s = new Int16[1];

            sB[1] = (sbyte)0;
            sB[0] = sByteValue;

            Buffer.BlockCopy(sB, 0, s, 0, 2);

            return s[0];
        }
        private sbyte GetSignedCharLowByte(Int16 shortValue)
        {
            Int16[] s = new Int16[1];
            sbyte[] sB = new sbyte[2];

            s[0] = shortValue;

            // Copies the short's two bytes and returns byte 0, which is the low byte on
            // little-endian hardware. The high-byte flags are dropped, so 0x0EFE gives -2.
            Buffer.BlockCopy(s, 0, sB, 0, 2);

            return sB[0];
        }
   }
}
