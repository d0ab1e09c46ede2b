using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Edits a table of ten number pairs stored one after the other from Offset: for a TC
    /// correction curve each pair is a temperature and the error at that temperature
    /// (T1, E1, T2, E2, ...). OK writes the twenty registers back.
    /// </summary>
    public partial class frmEditNumericDataPairList : Form
    {
        public enum NumericDataPairType { TCCorrection };

        private const int PairCount = 10;
        private NumericDataPairType _type;
        private int _idx;
        private int _offset;

        public frmEditNumericDataPairList(NumericDataPairType type, int idx)
        {
            _type = type;
            _idx = idx;
            InitializeComponent();
        }

        /// <summary>
        /// First register of the table; set before the dialog is shown.
        /// </summary>
        public int Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        private void frmEditNumericDataPairList_Load(object sender, EventArgs e)
        {
            Text = "TC Correction Curve " + (_idx + 1).ToString();
            dgvPairs.Rows.Clear();
            for (int i = 0; i < PairCount; i++)
            {
                dgvPairs.Rows.Add((i + 1).ToString(),
                    Global.I.ActiveDevice.data[_offset + i * 2].ToString(),
                    Global.I.ActiveDevice.data[_offset + i * 2 + 1].ToString());
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            List<short> write = new List<short>();
            for (int i = 0; i < PairCount; i++)
            {
                for (int c = 1; c < 3; c++)
                {
                    short value;
                    object cell = dgvPairs.Rows[i].Cells[c].Value;
                    if (cell == null || !short.TryParse(cell.ToString(), out value))
                    {
                        MessageBox.Show("Row " + (i + 1).ToString() + " does not hold a whole number from -32768 to 32767.");
                        return;
                    }
                    write.Add(value);
                }
            }
            Global.I.DC.ConfirmRequest(_offset, write);
            DialogResult = DialogResult.OK;
        }
    }
}
