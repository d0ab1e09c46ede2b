using System;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Adjusts the time left in the running soak in hours and minutes (the recipe control shows the
    /// soak timer as h:mm), or with quench set the quench timer in minutes and seconds. The quench
    /// register counts one above the time left (as the quench rows show it), so the dialog shows
    /// time - 1 and Interface.SetQuenchTime adds the one back on OK.
    /// </summary>
    public partial class frmEditSoak : Form
    {
        private bool _quench;

        public frmEditSoak(int time) : this(time, false)
        {
        }

        public frmEditSoak(int time, bool quench)
        {
            _quench = quench;
            InitializeComponent();
            if (_quench)
            {
                Text = "Adjust Quench Time";
                time = time - 1;
            }
            else
            {
                lblMinutes.Text = "h";
                lblSeconds.Text = "min";
            }
            time = Math.Max(0, time);
            nudMinutes.Value = Math.Min(nudMinutes.Maximum, time / 60);
            nudSeconds.Value = time % 60;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            short time = (short)Math.Min(short.MaxValue, (int)nudMinutes.Value * 60 + (int)nudSeconds.Value);
            if (_quench)
                Global.I.SetQuenchTime(time);
            else
                Global.I.SetSoakTime(time);
            DialogResult = DialogResult.OK;
        }
    }
}
