using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.Instrument;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Edits one register as a mantissa and a power of ten. vacmicrons registers hold the value in
    /// microns; ssilogtorr registers hold log10 of the pressure in torr times 1000 (-2301 is about
    /// 5.0E-3 torr). WriteValues returns the register and its new value after OK.
    /// </summary>
    public partial class frmEditScientificNotation : Form
    {
        public enum ScientificEditType { vacmicrons, ssilogtorr };

        private string _prompt;
        private int _idx;
        private ScientificEditType _type;
        private List<DataPair> _ret = new List<DataPair>();

        public frmEditScientificNotation(string prompt, int data_idx, ScientificEditType type)
        {
            _prompt = prompt;
            _idx = data_idx;
            _type = type;
            InitializeComponent();
        }

        private void frmEditScientificNotation_Load(object sender, EventArgs e)
        {
            short raw = Global.I.ActiveDevice.data[_idx];
            double mantissa = 0, exponent = 0;
            lblPrompt.Text = _prompt;
            if (_type == ScientificEditType.ssilogtorr)
            {
                lblUnits.Text = "torr";
                mantissa = Global.GetMantissaFromLogTorr(raw);
                exponent = Global.GetExponentFromLogTorr(raw);
            }
            else
            {
                lblUnits.Text = "microns";
                if (raw > 0)
                {
                    exponent = Math.Floor(Math.Log10(raw));
                    mantissa = raw / Math.Pow(10, exponent);
                }
            }
            nudMantissa.Value = (decimal)Math.Min(9.99, Math.Round(mantissa, 2));
            nudExponent.Value = (decimal)Math.Max((double)nudExponent.Minimum, Math.Min((double)nudExponent.Maximum, exponent));
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            double value = (double)nudMantissa.Value * Math.Pow(10, (double)nudExponent.Value);
            double raw;
            if (_type == ScientificEditType.ssilogtorr)
            {
                if (value <= 0)
                {
                    MessageBox.Show("The pressure must be above zero.");
                    return;
                }
                raw = Math.Round(Math.Log10(value) * 1000);
            }
            else
            {
                raw = Math.Round(value);
            }
            if (raw > short.MaxValue || raw < short.MinValue)
            {
                MessageBox.Show("The value is out of range.");
                return;
            }
            _ret = new List<DataPair>();
            _ret.Add(new DataPair(_idx.ToString(), ((short)raw).ToString()));
            DialogResult = DialogResult.OK;
        }

        public List<DataPair> WriteValues()
        {
            return _ret;
        }
    }
}
