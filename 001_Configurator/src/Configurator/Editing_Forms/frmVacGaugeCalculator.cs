/*
 * Fits a straight line of 1000 × log10(pressure) against voltage through two points and reports
 * its value at 0 V as Offset and at 12.5 V as Range.
 */
using System;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    public partial class frmVacGaugeCalculator : Form
    {
        public frmVacGaugeCalculator()
        {
            InitializeComponent();
        }

        private void cmdDone_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog.
            this.DialogResult = DialogResult.Cancel;
        }

        private void cmdCalculate_Click(object sender, EventArgs e)
        {
            const double X1 = 12.5;
            double Y1 = (double)V1.Value;
            double X2 = (double)V2.Value;
            // Pressure is mantissa × 10^exponent; e.g. 1 × 10^-2 torr gives -2000.
            double Y2 = System.Math.Log10(((double)Vac1Mantissa.Value) * System.Math.Pow(10, ((double)Vac1Exponent.Value))) * 1000;
            double Y3 = System.Math.Log10(((double)Vac2Mantissa.Value) * System.Math.Pow(10, ((double)Vac2Exponent.Value))) * 1000;
            
            //check for valid input
            if (((Y1 > X2 && Y2 < Y3) || ( Y1 < X2 && Y2 > Y3)))
            {
                // Rejects pairs where the higher voltage has the lower pressure, that is, a
                // negative slope.
                MessageBox.Show("Illegal values");
            }
            else
            {
                // E.g. 1.67 V at 10^-2 torr and 6.67 V at 10^1 torr give Slope (-2000 -
                // 1000)/(1.67 - 6.67) = 600, Offset 1000 - 600 × 6.67 = -3002 and Range 600 × 12.5
                // - 3002 = 4498.
                double Slope = (Y2 - Y3) / (Y1 - X2);
                double Offset = Y3 - ((Slope * X2));
                double Range = (Slope * X1) + Offset;
                lblResult.Text = "Offset = " + Offset.ToString("0") + " and Range = " + Range.ToString("0");
            }
            System.Threading.Thread.Sleep(0);
        }

    }
}
