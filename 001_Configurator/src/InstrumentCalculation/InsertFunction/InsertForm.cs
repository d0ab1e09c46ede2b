using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace InstrumentCalculation.InsertFunction
{
    /// <summary>
    /// Picks a function and its argument; GetText gives the text to insert, e.g. "FSIN(V1)".
    /// </summary>
    public partial class InsertForm : Form
    {
        public InsertForm(IMainModel model)
        {
            InitializeComponent();
            // The functions offered are the ones the model allows as the value of an assignment.
            List<string> functions = new List<string>();
            foreach (string text in model.GetAllowedText("V0 = "))
            {
                if (text.StartsWith("F") && !functions.Contains(text))
                    functions.Add(text);
            }
            lstFunctions.Items.AddRange(functions.ToArray());
            if (lstFunctions.Items.Count > 0)
                lstFunctions.SelectedIndex = 0;
        }

        /// <summary>
        /// FPOW takes two arguments, typed as "V1 , V2".
        /// </summary>
        public string GetText()
        {
            return lstFunctions.SelectedItem + "(" + txtArgument.Text + ")";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
