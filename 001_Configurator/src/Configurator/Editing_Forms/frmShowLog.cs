using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Shows the error log of a recipe save or transfer, read only.
    /// </summary>
    public partial class frmShowLog : Form
    {
        public frmShowLog(string log)
        {
            InitializeComponent();
            // The log is built with "\n" line ends; the text box needs "\r\n" to break lines.
            txtLog.Text = log.Replace("\r\n", "\n").Replace("\n", "\r\n");
            txtLog.Select(0, 0);
        }
    }
}
