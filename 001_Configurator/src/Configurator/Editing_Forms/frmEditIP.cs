using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Edits the controller's own address, mask and gateway. The twelve values come in that order,
    /// four octets each, and OK writes them back to the twelve registers from offset.
    /// </summary>
    public partial class frmEditIP : Form
    {
        private List<short> _values;
        private int _offset;

        public frmEditIP(List<short> values, int offset)
        {
            _values = values;
            _offset = offset;
            InitializeComponent();
            txtAddress.Text = Dotted(0);
            txtMask.Text = Dotted(4);
            txtGateway.Text = Dotted(8);
        }

        private string Dotted(int start)
        {
            List<string> parts = new List<string>();
            for (int i = start; i < start + 4 && i < _values.Count; i++)
                parts.Add(_values[i].ToString());
            return string.Join(".", parts.ToArray());
        }

        /// <summary>
        /// Adds the four octets of text to write; false when it is not four numbers from 0 to 255.
        /// </summary>
        private bool AddOctets(string text, List<short> write)
        {
            string[] parts = text.Trim().Split('.');
            if (parts.Length != 4)
                return false;
            foreach (string p in parts)
            {
                short octet;
                if (!short.TryParse(p, out octet) || octet < 0 || octet > 255)
                    return false;
                write.Add(octet);
            }
            return true;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            List<short> write = new List<short>();
            if (!AddOctets(txtAddress.Text, write) || !AddOctets(txtMask.Text, write) || !AddOctets(txtGateway.Text, write))
            {
                MessageBox.Show("Enter each address as four numbers from 0 to 255, for example 10.0.0.1");
                return;
            }
            Global.I.DC.ConfirmRequest(_offset, write);
            DialogResult = DialogResult.OK;
        }
    }
}
