/*
 * Lets the user pick one entry from a caller's list of board names and reports its position
 * through SelectedBoard, which stays -1 unless OK is pressed while the list has entries.
 */
namespace Configurator.Calibration_Forms
{
    using System.Collections.Generic;
    using System;
    using System.Windows.Forms;

    public partial class frmSelectBoard : Form
    {
        private List<string> _boards = new List<string>();
        private int _selection = -1;

        public frmSelectBoard(List<string> boards)
        {
            this.InitializeComponent();
            // Only the list reference is kept; the combo box is filled from it in
            // frmSelectBoard_Load, in list order, so the index handed back matches a position in
            // this list.
            this._boards = boards;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (this.cboValidBoards.Items.Count > 0)
            {
                this._selection = this.cboValidBoards.SelectedIndex;
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                base.DialogResult = DialogResult.Cancel;
            }
        }

        private void frmSelectBoard_Load(object sender, EventArgs e)
        {
            this.cboValidBoards.Items.Clear();
            foreach (string str in this._boards)
            {
                this.cboValidBoards.Items.Add(str);
            }
            if (this.cboValidBoards.Items.Count > 0)
            {
                // Preselecting the first entry means OK returns 0 rather than -1 when the user
                // never touches the drop-down.
                this.cboValidBoards.SelectedIndex = 0;
            }
        }

        public int SelectedBoard
        {
            get
            {
                return this._selection;
            }
        }
    }
}
