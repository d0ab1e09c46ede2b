/*
 * A borderless pop-up form that sends run-control commands for one channel's recipe programmer
 * through SDInterface: hold or resume, advance, stop, soak-time adjust and alarm acknowledge. The
 * constructor overloads store the channel, hold state, soak timer and alarm number in fields. The
 * Load handler reads those fields to decide which buttons are visible and tiles them into a
 * two-row grid that fills the form. Hold or resume, advance and stop first ask a Yes/No question.
 * Soak opens an adjustment dialog, and acknowledge acts at once. Every command closes the form
 * after it is sent, and Cancel only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUATEREN.DaldaVex;

namespace JalriTec.DaldaVex
{
    public partial class frmRecipeControl : Form
    {
  
        /// <summary>
        /// Stays 1 when the parameterless constructor is used, so commands from that form go to
        /// channel 1.
        /// </summary>
        private short _channel = 1;
        private bool _holding  = false;
        private bool _alarmAck = false;
        private short _alarmNumber = 0;
        /// <summary>
        /// A nonzero value makes Load show the Soak button, and it becomes the starting value in
        /// the soak dialog.
        /// </summary>
        private short _soak_time = 0;
        /// <summary>
        /// Only the two-argument constructor sets this, and it switches Load to the
        /// acknowledge-only layout.
        /// </summary>
        private bool _allowAlarmAckOnly = false;

        public frmRecipeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acknowledge-only form. Load does not check AlarmNumber on this path, so the Ack button
        /// shows even when it is 0.
        /// </summary>
        public frmRecipeControl(short Channel, short AlarmNumber)
        {
            _channel = Channel;
            _allowAlarmAckOnly = true;
            this.AlarmNumber = AlarmNumber;
            AllowAlarmAcknowledge = true;
            InitializeComponent();
        }

        /// <summary>
        /// AlarmNumber stays 0 here, so Load always hides the Ack button for this overload.
        /// </summary>
        public frmRecipeControl(short Channel, bool RecipeHolding, short SoakTimer)
        {
            _channel = Channel;
            _holding = RecipeHolding;
            _soak_time = SoakTimer;
            InitializeComponent();
        }

        /// <summary>
        /// The Ack button appears only if the alarm number passed in is nonzero.
        /// </summary>
        public frmRecipeControl(short Channel, bool RecipeHolding, short SoakTimer, short AlarmNumber)
        {
            _channel = Channel;
            _holding = RecipeHolding;
            _soak_time = SoakTimer;
            this.AlarmNumber = AlarmNumber;
            AllowAlarmAcknowledge = true;
            InitializeComponent();
        }
       
        public bool AllowAlarmAcknowledge
        {
            get { return _alarmAck; }
            set { _alarmAck = value; }
        }

        public short AlarmNumber
        {
            get { return _alarmNumber; }
            set { _alarmNumber = value; }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With the designer client size of 372 by 107 (borderless, so Size matches), integer
        /// division gives newHeight 53, newWidth 186 and newWidth3 124. Each row is therefore split
        /// into two 186-pixel halves or three 124-pixel thirds.
        /// </summary>
        private void frmRecipeControl_Load(object sender, EventArgs e)
        {

            if (_allowAlarmAckOnly)
            {
                // cmdAck was added first to Controls, so it sits on top of the other buttons.
                // Those keep their designer layout underneath.
                cmdAck.Size       = Size;
                cmdAck.Location   = new Point(0, 0);
                cmdAck.Visible    = true;
            }
            else
            {
            
                // cmdCommand1_Click reads the same _holding flag, so the label and the command
                // sent always agree.
                if (_holding)
                {
                    cmdCommand1.Text = "Resume Recipe";
                    cmdCommand1.ForeColor = Color.White;
                    cmdCommand1.BackColor = Color.Blue;
                }
                else
                {
                    cmdCommand1.Text = "Hold Recipe";
                    cmdCommand1.BackColor = Color.Yellow; ;
                }

                int newHeight     = this.Height / 2;
                int newWidth      = this.Width / 2;
                int newWidth3     = this.Width / 3;
                bool doSoakers    = false;

                // Any nonzero value, including a negative one, turns on the three-button top row.
                if (_soak_time != 0)
                    doSoakers = true;

                if (doSoakers)
                {
                    cmdCommand1.Size  = new Size(newWidth3, newHeight);
                    cmdAdvance.Size   = new Size(newWidth3, newHeight);
                    cmdSoak.Size      = new Size(newWidth3, newHeight);
                }
                else
                {
                    cmdCommand1.Size  = new Size(newWidth, newHeight);
                    cmdAdvance.Size   = new Size(newWidth, newHeight);
                    // Without Soak, Hold or Resume and Advance share the top row in halves.
                    cmdSoak.Visible   = false;
                }

                // The bottom row becomes Stop, Ack and Cancel in thirds only when an alarm is
                // present and acknowledgement is allowed.
                if ((AlarmNumber != 0) && (AllowAlarmAcknowledge == true))
                {
                    cmdCancel.Size  = new Size(newWidth3, newHeight);
                    cmdStop.Size    = new Size(newWidth3, newHeight);
                    cmdAck.Size     = new Size(newWidth3, newHeight);
                    cmdAck.Visible  = true;
                }
                else
                {
                    cmdCancel.Size  = new Size(newWidth, newHeight);
                    cmdStop.Size    = new Size(newWidth, newHeight);
                    cmdAck.Visible  = false;
                }



                // These positions must use the same conditions as the sizing steps above, or
                // buttons would overlap or leave gaps.
                if (doSoakers)
                {
                    cmdCommand1.Location = new Point(0, 0);
                    cmdAdvance.Location  = new Point(newWidth3, 0);
                    cmdSoak.Location     = new Point(newWidth3 * 2, 0);
                }
                else
                {
                    cmdCommand1.Location = new Point(0, 0);
                    cmdAdvance.Location  = new Point(newWidth, 0);
                }


                if ((AlarmNumber != 0) && (AllowAlarmAcknowledge == true))
                {
                    cmdStop.Location = new Point(0, newHeight);
                    cmdAck.Location = new Point(newWidth3, newHeight);
                    cmdCancel.Location = new Point(newWidth3 * 2, newHeight);
                }
                else
                {
                    cmdStop.Location   = new Point(0, newHeight);
                    cmdCancel.Location = new Point(newWidth, newHeight);
                }

            }
        }

        /// <summary>
        /// Button2 makes No the default answer, so pressing Enter sends nothing. Choosing No leaves
        /// the form open.
        /// </summary>
        private void cmdCommand1_Click(object sender, EventArgs e)
        {
            if (_holding)
            {
                switch (MessageBox.Show("Resume running recipe, are you sure?", "Resume Recipe", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        SDInterface.SetSDProg(_channel, SDProgControl.Continue, 0, 0);
                        Close();
                        break;
                }
            }
            else
            {
                switch (MessageBox.Show("Hold running recipe, are you sure?", "Hold Recipe", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        SDInterface.SetSDProg(_channel, SDProgControl.Hold, 0, 0);
                        Close();
                        break;
                }
            }
        }

        /// <summary>
        /// Sends Advance with zero extra arguments after confirmation, then closes.
        /// </summary>
        private void cmdAdvance_Click(object sender, EventArgs e)
        {
            switch (MessageBox.Show("Advance running recipe, are you sure?", "Advance Recipe", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                case System.Windows.Forms.DialogResult.Yes:
                    SDInterface.SetSDProg(_channel, SDProgControl.Advance, 0, 0);
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Sends Stop with zero extra arguments after confirmation, then closes.
        /// </summary>
        private void cmdStop_Click(object sender, EventArgs e)
        {
            switch (MessageBox.Show("Stop running recipe, are you sure?", "Stop Recipe", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                case System.Windows.Forms.DialogResult.Yes:
                    SDInterface.SetSDProg(_channel, SDProgControl.Stop, 0, 0);
                    Close();
                    break;
            }
        }

        /// <summary>
        /// If the soak dialog returns OK, its NewSoakTime is sent as the third SetSDProg argument.
        /// Any other result leaves this form open.
        /// </summary>
        private void cmdSoak_Click(object sender, EventArgs e)
        {
            
            frmAdjustSoakTime soakK = new frmAdjustSoakTime(_soak_time);

            if (soakK.ShowDialog() == DialogResult.OK)
            {
                SDInterface.SetSDProg(_channel, SDProgControl.SetSoak, soakK.NewSoakTime, 0);
                Close();
            }
        }

        /// <summary>
        /// The register is 123 for any instrument type not listed below. It is 119 for the 9000 and
        /// 9010 types. For 9005_9205, 9205 and 9215 it is 25028 plus 500 per instrument table; for
        /// example, table 2 gives 26028.
        /// </summary>
        private void cmdAck_Click(object sender, EventArgs e)
        {

            short registerAddress = 123;
            short[] alarmNumber = new short[1];

            switch ((SDProgrammerInstrument)SDInterface.InstrumentType(_channel))
            {
                case SDProgrammerInstrument.BrasaTec9000:
                case SDProgrammerInstrument.BrasaTec9010:
                    registerAddress = (short)119;
                    break;
                case SDProgrammerInstrument.BrasaTec9005_9205:
                case SDProgrammerInstrument.BrasaTec9205:
                case SDProgrammerInstrument.BrasaTec9215:
                    registerAddress = (short)(25028 + (SDInterface.InstrumentTable(_channel) * 500));
                    break;
            }
            
            // RWInst is called with "X" and a one-element buffer holding 0 for the chosen
            // register. There is no confirmation step, and the form closes afterwards.
            alarmNumber[0] = 0;
            SDInterface.RWInst("X", _channel, registerAddress, alarmNumber);
            Close();
        }
    }
}
