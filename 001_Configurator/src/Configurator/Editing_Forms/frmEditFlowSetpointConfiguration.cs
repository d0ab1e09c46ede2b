using System;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Edits one preset flow setpoint of a valve. The register holds the flow without its decimal
    /// point (valve decimals 1: 125 shows as 12.5), or -2 for "set to current flow" and -1 for
    /// "disabled"; WriteValue holds the new register value after OK and the caller writes it.
    /// </summary>
    public partial class frmEditFlowSetpointConfiguration : Form
    {
        private short _write_value;
        private int _decimals;
        private double _scale;

        public frmEditFlowSetpointConfiguration(string gas_type, int decimals, short value)
        {
            InitializeComponent();
            _write_value = value;
            _decimals = Math.Max(0, Math.Min(4, decimals));
            _scale = Math.Pow(10, _decimals);
            lblGas.Text = "Flow setpoint for " + gas_type;
            nudFlow.DecimalPlaces = _decimals;
            nudFlow.Maximum = (decimal)(short.MaxValue / _scale);
            nudFlow.Value = Math.Max(nudFlow.Minimum, Math.Min(nudFlow.Maximum, (decimal)(value / _scale)));
            rbCurrentFlow.Checked = value == -2;
            rbDisabled.Checked = value == -1;
            rbFlow.Checked = value != -2 && value != -1;
            nudFlow.Enabled = rbFlow.Checked;
        }

        public short WriteValue
        {
            get { return _write_value; }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (rbCurrentFlow.Checked)
                _write_value = -2;
            else if (rbDisabled.Checked)
                _write_value = -1;
            else
                _write_value = (short)Math.Round((double)nudFlow.Value * _scale);
            DialogResult = DialogResult.OK;
        }

        private void rbFlow_CheckedChanged(object sender, EventArgs e)
        {
            nudFlow.Enabled = rbFlow.Checked;
        }
    }
}
