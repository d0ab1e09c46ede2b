/*
 * Test form that shows one chart control at the top-left corner, 500 by 400, and loads a chart
 * file for a fixed start and end time when the form loads.
 */
using System;
using System.Windows.Forms;

namespace Configurator
{
    public class frmTester : Form
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 436);
            this.Name = "frmTester";
            this.Text = "frmTester";
            this.Load += new System.EventHandler(this.frmTester_Load);
            this.ResumeLayout(false);
        }

        public frmTester()
        {
            // The field initializer has already created sdChart, so it can be placed and added
            // before InitializeComponent runs.
            sdChart.Location = new System.Drawing.Point(0, 0);
            sdChart.Size = new System.Drawing.Size(500, 400);
            this.Controls.Add(sdChart);

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private QUATEREN.SDChart sdChart = new QUATEREN.SDChart();

        /// <summary>
        /// Wired to Load in InitializeComponent, so the chart is already in Controls when it loads.
        /// </summary>
        private void frmTester_Load(object sender, EventArgs e)
        {
            sdChart.LoadChart("C:\\brasatec\\Trends\\NewRev.CTM", new DateTime(2009, 4, 15, 10, 11, 12), new DateTime(2009, 4, 15, 11, 15, 19));
        }
    }
}
