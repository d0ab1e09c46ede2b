/*
 * Reads a device's tuning results and shows a grid of PID settings for seven damping styles. On
 * load, ReadData pulls the period, gain and sample count from device registers and, on models that
 * support it, the stored float samples. SetGain then replaces the gain, either with the device
 * value or with one derived from the set point, the lowest recent sample and the thermocouple
 * type. Tune turns gain and period into the settings, but it only clears and re-adds three grid
 * rows; the RowsAdded handler writes every cell from the shared parameter objects. Toggling the
 * lopsided box reruns SetGain and then Tune.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// This form shows tuning parameter settings calculated from the ultimate gain and period
/// reported by the selected device.
/// </summary>

namespace Configurator.Special_Tools
{
    public class frmTuningAssistantData : Form
    {
        /// <summary>
        /// One column's proportional band, reset and rate, filled by Tune and read by the RowsAdded
        /// handler.
        /// </summary>
        private class TuningParameters
        {
            public double PB;
            public double Reset;
            public double Rate;
        }
        /// <summary>
        /// ReadData replaces these starting values with the device's registers before any
        /// calculation uses them.
        /// </summary>
        private short uGain = 450;
        private short positivePeak = 500;
        private short negativePeak = 50;
        private short setpoint = 1000;
        private short uPeriod = 50;
        /// <summary>
        /// Number of stored samples, read from register 824; it sets how many float samples are
        /// fetched and where the most recent period ends.
        /// </summary>
        private short storagePtr = 0;
        /// <summary>
        /// Register indexes of the ultimate gain and the period, both inside the block fetched from
        /// 824.
        /// </summary>
        private const int ultimateGain = 827;
        private const int periodSec = 828;
        /// <summary>
        /// First register of the stored samples; each sample takes two registers.
        /// </summary>
        private int baseOffset = 29000;

        /// <summary>
        /// Unrounded settings that every other set scales from; the other seven hold the rounded
        /// values shown in the grid columns.
        /// </summary>
        private TuningParameters Base = new TuningParameters();
        private TuningParameters CD = new TuningParameters();
        private TuningParameters UD = new TuningParameters();
        private TuningParameters OD = new TuningParameters();
        private TuningParameters COD = new TuningParameters();
        private TuningParameters UCOD = new TuningParameters();
        private TuningParameters UUCOD = new TuningParameters();
        private TuningParameters PI = new TuningParameters();

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.CheckBox chkLopsided;
        private float[] data = new float[0];
        private System.Windows.Forms.DataGridViewTextBoxColumn colUD;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCD;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOD;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCOD;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUCOD;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUUCOD;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPI;
        private Label label1;
        private NumericUpDown nudSetPoint;
        private Label label2;
        private ComboBox cboTCs;
        private System.ComponentModel.IContainer components;

        public frmTuningAssistantData()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Lets the caller move the sample block away from the default start at register 29000.
        /// </summary>
        public frmTuningAssistantData(int BaseOffset)
        {
            InitializeComponent();
            baseOffset = BaseOffset;
        }

        /// <summary>
        /// SetGain must run after ReadData because it needs the samples and the sample count. Tune
        /// must follow SetGain because it reads the gain SetGain leaves.
        /// </summary>
        private void frmTuningAssitantData_Load(object sender, EventArgs e)
        {
            ReadData();
            SetGain();
            Tune();
            chkLopsided.Visible = LopsidedTuneAvailable;
            cboTCs.SelectedIndex = 4; // K type - plenty fast enough for most use.
        }


        /// <summary>
        /// Compares the firmware version in register 0 with a per-model threshold, which it must
        /// strictly exceed. Other models get false, which hides the box and skips fetching samples.
        /// </summary>
        private bool LopsidedTuneAvailable
        {
            get
            {
                // The lopsided tune is only available to configurators and DRs with sufficient comms memory (Systems running SOD 1.0 don't have enough memory).
                switch ((int)Global.I.ActiveDevice.type)
                {
                    case (int)ptModel.cPT9130: return Global.I.ActiveDevice.data[0] > (short)ptVersion.v101;
                    case (int)ptModel.cPT9205: return Global.I.ActiveDevice.data[0] > (short)ptVersion.v237;
                    case (int)ptModel.cPT9210: return Global.I.ActiveDevice.data[0] > (short)ptVersion.v215;
                    case (int)ptModel.cPT9220: return Global.I.ActiveDevice.data[0] > (short)ptVersion.v221;
                    default: return false;
                }
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Doesn't update any data, no need to send any writes.
            this.Close();
        }

        private void ReadData()
        {
            // Register 11 sizes the sample buffer, so it must hold at least the sample count
            // rounded up to a whole block of 40, since whole blocks are always copied.
            short ADCcount = Global.I.ActiveDevice.data[11];  // gather current ADC Count
            data = new float[Convert.ToInt32(ADCcount)];	// set storage for graph buffer

            // One request covers registers 824 to 923, which includes the sample count at 824 and
            // the gain and period at 827 and 828 read below.
            Global.I.DC.ConfirmRequest(824, 100);
            storagePtr = Global.I.ActiveDevice.data[824];
            uPeriod = Global.I.ActiveDevice.data[periodSec];
            uGain = Global.I.ActiveDevice.data[ultimateGain];

            // figure out maximum and minimum values for the Optimizer data
            if (LopsidedTuneAvailable)
            {
                int count = 0;
                int idx = baseOffset;
                int i = 0;
                // Each pass requests 80 registers starting at idx and decodes them as 40 floats,
                // two registers each. For example, a count of 50 runs two passes and fills samples
                // 0 to 79.
                while (count < storagePtr)
                {
                    // The post-increment makes the request start at the old idx while the reads
                    // below use idx one higher, so idx + t*2 - 1 and idx + t*2 are the pair at old
                    // idx + 2t and + 2t + 1. Adding 79 afterwards makes each pass advance exactly
                    // 80.
                    Global.I.DC.ConfirmRequest(idx++, 80);
                    for (int t = 0; t < 40; t++)
                    {
                        data[i++] = IntToFloat(Global.I.ActiveDevice.data[idx + (t * 2) - 1], Global.I.ActiveDevice.data[idx + (t * 2)]);
                    }
                    idx += 79;
                    count += 40;
                }

                // Sentinels lie outside the sample range so any real sample replaces them; with
                // fewer samples than one period they are left as they are.
                float min = 4000;
                float max = -301;

                if (storagePtr >= uPeriod) //save the max and the min of the 50 datapoints
                {
                    // The window is the last uPeriod samples; with 120 stored and a period of 50
                    // it scans indexes 70 to 119.
                    for (int q = storagePtr - uPeriod; q < storagePtr; q++) //checks only the 50 most recent datapoints
                    {
                        if (data[q] < min)
                        {
                            min = data[q];
                        }
                        if (data[q] > max)
                        {
                            max = data[q];
                        }
                    }
                }

                // Restricts the set point to the span seen in the last period, rounded to whole
                // units.
                nudSetPoint.Maximum = Convert.ToDecimal(Math.Round(max));
                nudSetPoint.Minimum = Convert.ToDecimal(Math.Round(min));
            }
        }

        private void Tune()
        {
            // Clearing first keeps repeated calls from stacking extra rows.
            dgvData.Rows.Clear();
            
            // Example with gain 20 and period 50: PB is 170/20 = 8.5, Reset 120/50 = 2.4, Rate
            // 50/480 ≈ 0.104. A zero gain or period gives an infinite double here rather than an
            // exception.
            Base.PB = 170.0 / uGain;
            Base.Reset = 120.0 / Convert.ToDouble(uPeriod);
            Base.Rate = Convert.ToDouble(uPeriod) / 480.0;
            
            // Each set scales the base; PB is rounded to one decimal and Reset and Rate to two,
            // matching the grid formats "0.0" and "0.00".
            CD.PB = Math.Round(Base.PB, 1);
            CD.Reset = Math.Round(Base.Reset, 2);
            CD.Rate = Math.Round(Base.Rate, 2);

            // With the base above, UD gets PB 8.5/1.5 ≈ 5.7, Reset 4.80 and Rate about 0.078,
            // shown as 0.08.
            UD.PB = Math.Round(Base.PB / 1.5, 1);
            UD.Reset = Math.Round(Base.Reset * 2.0, 2);
            UD.Rate = Math.Round(.125 / .167 * Base.Rate, 2);

            OD.PB = Math.Round(2 * Base.PB / 1.5, 1);
            OD.Reset = Math.Round(Base.Reset / 1.5, 2);
            OD.Rate = Math.Round(Base.Rate, 2);

            // PI gets no Rate, and the RowsAdded handler leaves its Rate cell empty.
            PI.PB = Math.Round(Base.PB * .75, 1);
            PI.Reset = Math.Round(Base.Reset * .6, 2);

            COD.PB = Math.Round(2 * Base.PB, 1);
            COD.Reset = Math.Round(Base.Reset * (.5 / 1.5), 2);
            COD.Rate = Math.Round(.167 / .125 * Base.Rate, 2);

            UCOD.PB = Math.Round(3 * Base.PB, 1);
            UCOD.Reset = Math.Round(Base.Reset / 6, 2);
            UCOD.Rate = Math.Round(.167 / .125 * .167 * Base.Rate / .125, 2);

            UUCOD.PB = Math.Round(4 * Base.PB, 1);
            UUCOD.Reset = Math.Round(Base.Reset / 9, 2);
            UUCOD.Rate = Math.Round(.167 / .125 * .167 / .125 * .167 / .125 * Base.Rate, 2);

            // Adding the rows raises RowsAdded, which is where the values reach the cells.
            dgvData.Rows.Add(3);
        }

        private bool Lopsided
        {
            get
            {
                return chkLopsided.CheckState == CheckState.Checked;
            }
        }

        private void SetGain()
        {
            // Find the minimum and maximum for the Optimizer data, for the tuning cycle.
            float min = 4000;
            // Same scan of the last period as in ReadData; only the minimum feeds the lopsided
            // gain below.
            float max = -301;

            if (storagePtr >= uPeriod) //save the max and the min of the 50 datapoints
            {
                for (int q = storagePtr - uPeriod; q < storagePtr; q++) //checks only the 50 most recent datapoints
                {
                    if (data[q] < min)
                    {
                        min = data[q];
                    }
                    if (data[q] > max)
                    {
                        max = data[q];
                    }
                }
            }

            // Reads the box directly; when it is unchecked, the device's own gain is restored.
            if (chkLopsided.CheckState == CheckState.Checked)
            {
                // lopsided tune checked - uses different equation
                float delta = Math.Abs(Convert.ToSingle(nudSetPoint.Value) - min) * 2.0F;    // the desired delta value
                // now fetch denominator values from table...

                float Denominator = 2830;   // default denominator for K type
              
                // The index follows the drop-down order B, C, E, J, K, N, NNM, R, S, T; index 4
                // (K) and a missing selection keep 2830.
                switch (cboTCs.SelectedIndex)
                {
                    case 0:
                        Denominator = 3276;     // order matches dropdown list
                        break;
                    case 1:
                        Denominator = 4176;
                        break;
                    case 2:
                        Denominator = 2160;
                        break;
                    case 3:
                        Denominator = 2538;
                        break;
                    // skip K "default", as it is 2830
                    case 5:
                        Denominator = 2700;
                        break;
                    case 6:
                        Denominator = 1409;
                        break;
                    case 7:
                        Denominator = 3272;
                        break;
                    case 8:
                        Denominator = 3272;
                        break;
                    case 9:
                        Denominator = 1080;
                        break;
                    default:
                        break;
                }

                // For example delta 200 and denominator 2830 give 100 * 2 / (3.14159 * 10000 /
                // 2830), about 18. A delta of zero keeps the device gain.
                if (delta == 0)
                    uGain = Global.I.ActiveDevice.data[ultimateGain];
                else
                    uGain = Convert.ToInt16(100.0 * (2.0 / (3.14159 * ((50.0 * delta) / Denominator))));
            }
            else
            {
                // not lopsided, use existing values
                uGain = Global.I.ActiveDevice.data[ultimateGain];
            }
        }

        /// <summary>
        /// Only this handler recomputes; the set point and TC type are read at the moment the box
        /// changes.
        /// </summary>
        private void chkLopsided_CheckedChanged(object sender, EventArgs e)
        {
            SetGain();
            Tune();
        }

        private void dgvData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Uses fixed row indexes 0 to 2, so all three rows from Tune must exist when this
            // runs. Columns run UD, CD, OD, COD, UCOD, UUCOD, PI, as set in InitializeComponent.
            dgvData.Rows[0].HeaderCell.Value = "PB";
            dgvData.Rows[1].HeaderCell.Value = "Reset";
            dgvData.Rows[2].HeaderCell.Value = "Rate";
            dgvData.Rows[0].Cells[0].Value = UD.PB.ToString("0.0");
            dgvData.Rows[0].Cells[1].Value = CD.PB.ToString("0.0");
            dgvData.Rows[0].Cells[2].Value = OD.PB.ToString("0.0");
            dgvData.Rows[0].Cells[3].Value = COD.PB.ToString("0.0");
            dgvData.Rows[0].Cells[4].Value = UCOD.PB.ToString("0.0");
            dgvData.Rows[0].Cells[5].Value = UUCOD.PB.ToString("0.0");
            dgvData.Rows[0].Cells[6].Value = PI.PB.ToString("0.0");
            dgvData.Rows[1].Cells[0].Value = UD.Reset.ToString("0.00");
            dgvData.Rows[1].Cells[1].Value = CD.Reset.ToString("0.00");
            dgvData.Rows[1].Cells[2].Value = OD.Reset.ToString("0.00");
            dgvData.Rows[1].Cells[3].Value = COD.Reset.ToString("0.00");
            dgvData.Rows[1].Cells[4].Value = UCOD.Reset.ToString("0.00");
            dgvData.Rows[1].Cells[5].Value = UUCOD.Reset.ToString("0.00");
            dgvData.Rows[1].Cells[6].Value = PI.Reset.ToString("0.00");
            dgvData.Rows[2].Cells[0].Value = UD.Rate.ToString("0.00");
            dgvData.Rows[2].Cells[1].Value = CD.Rate.ToString("0.00");
            dgvData.Rows[2].Cells[2].Value = OD.Rate.ToString("0.00");
            dgvData.Rows[2].Cells[3].Value = COD.Rate.ToString("0.00");
            dgvData.Rows[2].Cells[4].Value = UCOD.Rate.ToString("0.00");
            dgvData.Rows[2].Cells[5].Value = UUCOD.Rate.ToString("0.00");
        }

        /// <summary>
        /// Buffer.BlockCopy copies the four bytes of the two shorts into the float in memory order,
        /// so on a little-endian machine int1 is the low half and int2 the high half. For example,
        /// (0, 16256) gives bits 0x3F800000, which is 1.0.
        /// </summary>
        public float IntToFloat(short int1, short int2)
        {
            float[] myFloat = new float[1];
            short[] myShort = new short[2];
            myShort[0] = int1;
            myShort[1] = int2;

            Buffer.BlockCopy(myShort, 0, myFloat, 0, 4);

            return myFloat[0];
        }       //Function to reconstruct a 32 bit floating point number from 2 16 bit signed integers.

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.cmdOK = new System.Windows.Forms.Button();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.colUD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUCOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUUCOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkLopsided = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudSetPoint = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cboTCs = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(650, 195);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUD,
            this.colCD,
            this.colOD,
            this.colCOD,
            this.colUCOD,
            this.colUUCOD,
            this.colPI});
            this.dgvData.Location = new System.Drawing.Point(12, 12);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersWidth = 75;
            this.dgvData.Size = new System.Drawing.Size(713, 175);
            this.dgvData.TabIndex = 1;
            this.dgvData.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvData_RowsAdded);
            // 
            // colUD
            // 
            this.colUD.HeaderText = "Under Damped";
            this.colUD.Name = "colUD";
            this.colUD.ReadOnly = true;
            this.colUD.Width = 80;
            // 
            // colCD
            // 
            this.colCD.HeaderText = "Critically Damped";
            this.colCD.Name = "colCD";
            this.colCD.ReadOnly = true;
            this.colCD.Width = 80;
            // 
            // colOD
            // 
            this.colOD.HeaderText = "Over Damped";
            this.colOD.Name = "colOD";
            this.colOD.ReadOnly = true;
            this.colOD.Width = 80;
            // 
            // colCOD
            // 
            this.colCOD.HeaderText = "Conservative Over Damped";
            this.colCOD.Name = "colCOD";
            this.colCOD.ReadOnly = true;
            this.colCOD.Width = 80;
            // 
            // colUCOD
            // 
            this.colUCOD.HeaderText = "Ultra-Conservative Over Damped";
            this.colUCOD.Name = "colUCOD";
            this.colUCOD.ReadOnly = true;
            // 
            // colUUCOD
            // 
            this.colUUCOD.HeaderText = "Ultra-Ultra-Conservative Over Damped";
            this.colUUCOD.Name = "colUUCOD";
            this.colUUCOD.ReadOnly = true;
            this.colUUCOD.Width = 125;
            // 
            // colPI
            // 
            this.colPI.HeaderText = "PI Only";
            this.colPI.Name = "colPI";
            this.colPI.ReadOnly = true;
            this.colPI.Width = 80;
            // 
            // chkLopsided
            // 
            this.chkLopsided.AutoSize = true;
            this.chkLopsided.Location = new System.Drawing.Point(12, 199);
            this.chkLopsided.Name = "chkLopsided";
            this.chkLopsided.Size = new System.Drawing.Size(97, 17);
            this.chkLopsided.TabIndex = 2;
            this.chkLopsided.Text = "Lopsided Tune";
            this.chkLopsided.UseVisualStyleBackColor = true;
            this.chkLopsided.CheckedChanged += new System.EventHandler(this.chkLopsided_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(115, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Set Point";
            // 
            // nudSetPoint
            // 
            this.nudSetPoint.Location = new System.Drawing.Point(171, 198);
            this.nudSetPoint.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudSetPoint.Name = "nudSetPoint";
            this.nudSetPoint.Size = new System.Drawing.Size(75, 20);
            this.nudSetPoint.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(265, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "TC Type";
            // 
            // cboTCs
            // 
            this.cboTCs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTCs.FormattingEnabled = true;
            this.cboTCs.Items.AddRange(new object[] {
            "B",
            "C",
            "E",
            "J",
            "K",
            "N",
            "NNM",
            "R",
            "S",
            "T"});
            this.cboTCs.Location = new System.Drawing.Point(337, 197);
            this.cboTCs.Name = "cboTCs";
            this.cboTCs.Size = new System.Drawing.Size(121, 21);
            this.cboTCs.TabIndex = 6;
            // 
            // frmTuningAssistantData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 230);
            this.Controls.Add(this.cboTCs);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudSetPoint);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkLopsided);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmTuningAssistantData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tuning Assistant Data";
            this.Load += new System.EventHandler(this.frmTuningAssitantData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
