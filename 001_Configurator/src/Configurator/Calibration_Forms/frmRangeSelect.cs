using System;
using System.Windows.Forms;

namespace Configurator.Calibration_Forms
{
    /// <summary>
    /// Helps pick the calibration range: the user enters the largest signal the input will see and
    /// the smallest range that holds it is chosen. The values follow the order of the range combo
    /// of the calibration forms (20 mV, 40 mV, 80 mV, 160 mV, 1.28 V).
    /// </summary>
    public partial class frmRangeSelect : Form
    {
        public enum Range { mV20, mV40, mV80, mV160, V1_28 };

        private static readonly double[] _limits_mV = { 20, 40, 80, 160, 1280 };
        private static readonly string[] _names = { "20 mV", "40 mV", "80 mV", "160 mV", "1.28 V" };
        private Range _range = Range.V1_28;

        public frmRangeSelect()
        {
            InitializeComponent();
            nudSignal_ValueChanged(this, EventArgs.Empty);
        }

        public Range InputRange
        {
            get { return _range; }
        }

        private void nudSignal_ValueChanged(object sender, EventArgs e)
        {
            int i = 0;
            while (i < _limits_mV.Length - 1 && (double)nudSignal.Value > _limits_mV[i])
                i++;
            _range = (Range)i;
            lblRange.Text = "Range: " + _names[i];
        }
    }
}
