using System;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Edits a text such as a furnace name, at most max_length characters. The caller writes
    /// NewText after OK.
    /// </summary>
    public partial class frmEditText : Form
    {
        public frmEditText(string prompt, string text, int max_length)
        {
            InitializeComponent();
            lblPrompt.Text = prompt;
            txtValue.MaxLength = max_length;
            txtValue.Text = text;
        }

        public string NewText
        {
            get { return txtValue.Text; }
        }
    }
}
