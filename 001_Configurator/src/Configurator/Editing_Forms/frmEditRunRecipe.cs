/*
 * Shows a read-only recipe grid. On Load it sizes the first three columns from the grid width,
 * creates a recipe interface for SPPType.Ware2000 and adds twelve rows, which the RowsAdded
 * handler fills with numbered NO-OP placeholders.
 */
using System;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    public partial class frmEditRunRecipe : Form
    {
        BrasaTec.Recipe.Interface _ri = new BrasaTec.Recipe.Interface();


        public frmEditRunRecipe()
        {
            InitializeComponent();
        }

        private void frmEditRunRecipe_Load(object sender, EventArgs e)
        {
            dgRecipe.AutoGenerateColumns = false;

            // Hooked up before the Rows.Add call below so that the twelve new rows get filled.
            dgRecipe.RowsAdded += new DataGridViewRowsAddedEventHandler(dgRecipe_RowsAdded);
            
            dgRecipe.CellFormatting +=new DataGridViewCellFormattingEventHandler(dgRecipe_CellFormatting);

            // Widths are fractions of the grid width: at 614 pixels they come to 24, 61 and 122.
            dgRecipe.Columns[0].Width = dgRecipe.Width / 25;
            dgRecipe.Columns[1].Width = dgRecipe.Width / 10;
            dgRecipe.Columns[2].Width = dgRecipe.Width / 5;

            _ri = new BrasaTec.Recipe.Interface(BrasaTec.Recipe.SPPType.Ware2000);

            dgRecipe.Rows.Add(12);


        }

        void dgRecipe_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            
        }

        void dgRecipe_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Walks every row the event reports and numbers each step from 1 by its absolute row
            // position; the Comment cell is left empty.
            for (int i = 0; i < e.RowCount; i++)
            {
                DataGridViewRow dr = dgRecipe.Rows[e.RowIndex + i];

                dr.Cells[0].Value = (e.RowIndex + i + 1).ToString();
                dr.Cells[1].Value = "NO-OP";
                dr.Cells[2].Value = "No opcode";
                dr.Cells[3].Value = "";
                dr.Cells[4].Value = "";
                dr.Cells[5].Value = "";
            }


        }

        private void dgRecipe_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case 0:
                    break;
                case 1:
                    break;

            }
        }





    }
}
