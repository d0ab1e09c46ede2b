/*
 * Runs analog-input board calibration on a device through the shared word array `_data` and writes
 * made via `Global.I`. The array is the caller's, not a copy, so the form sees every update made
 * to it. The second constructor picks base addresses from the device code. `tmrTimer_Tick` then
 * refreshes the readings, cold-junction value, button states, target label and progress from that
 * array on every tick. A calibration runs in this order: choose a board with `ChangeBoard`, choose
 * a range with `ChangeRange`, then start a step with `CalibrateButton_Click`. Each change leaves
 * calibration mode and enters it again through `ExitCalMode` and `EnterCalMode`. Those two methods
 * set bits in the `AIB_cal_request` word.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Calibration_Forms
{
	public partial class frmAIBoardCalibrationPVT : Form
	{
		
		#region Private Constants

		/// <summary>
		/// Fixed indices into `_data` for the calibration block; the same values serve as write
		/// offsets for `Global.I` requests.
		/// </summary>
		private const int AIB_cal_action = 9156;
		private const int AIB_cal_stage = 9157;
		private const int AIB_cal_count = 9158;
		private const int AIB_cal_request = 9159;
		private const int AIB_cal_mod = 9160;
		private const int AIB_cal_range = 9161;
		private const int AIB_cal_chans = 9162;
		private const int AIB_cal_target = 9163;
		private const int AIB_cal_enable = 9164;

		/// <summary>
		/// Consecutive words, one per input, followed by the cold-junction word.
		/// </summary>
		private const int AIB_cal_err_ch1 = 9165;
		private const int AIB_cal_err_ch2 = 9166;
		private const int AIB_cal_err_ch3 = 9167;
		private const int AIB_cal_err_ch4 = 9168;
		private const int AIB_cal_err_ch5 = 9169;
		private const int AIB_cal_CJ_ave = 9170;
		
		#endregion

        #region Private Variables

        /// <summary>
        /// Defaults used by the single-argument constructor; the device constructor overwrites all
        /// five from `_aib_1` and `_cal_back`.
        /// </summary>
        private int AIB_TC1 = 2100;
        private int AIB_CJ1 = 2140;
        private int AIB_COM_STAT1 = 2148;
        private int AIB_IN_type1 = 2160;
        private int AIB_ver1 = 2240;

        /// <summary>
        /// Index into `_data` of the word that `ConvertCJTemp` checks: 1 shows °C, any other value
        /// shows °F.
        /// </summary>
        private int degree = 15;

        /// <summary>
        /// Stays -1 until `ChangeBoard` runs; board numbers are 1-based, so every lookup subtracts
        /// 1.
        /// </summary>
        private int _board = -1;

        short[] _data;

        BrasaTec.Instrument.DataFunctions _df;

        /// <summary>
        /// Base for the cold-junction and version addresses, kept apart from `_aib_1`, which is the
        /// base for readings, status and input types.
        /// </summary>
        private int _cal_back = 2200;

        private int _aib_1 = 2100;

        private int _inputs = 40;

        #endregion

		#region Construction and Destruction
        
        /// <summary>
        /// Keeps the default addresses and degree index 15 and does no per-device lookup.
        /// </summary>
        public frmAIBoardCalibrationPVT(ref short[] data)
        {
            _df = new BrasaTec.Instrument.DataFunctions();
            _data = data;
            InitializeComponent();
            
            cboRange.Items.Clear();
            cboRange.Items.Add("20 mV");
            cboRange.Items.Add("40 mV");
            cboRange.Items.Add("80 mV");
            cboRange.Items.Add("160 mV");
            cboRange.Items.Add("1.28 V");
        }

        /// <summary>
        /// Initializes a calibration screen for the Configurator
        /// </summary>
        /// <param name="data">copy of the active data within Configurator at the time of the call</param>
        /// <param name="device">Is the device type.  Is used to determine addresses to the data within
        /// Configurator for calibration addresses</param>
        public frmAIBoardCalibrationPVT(ref short[] data, int device)
        {
            _df = new BrasaTec.Instrument.DataFunctions();

            _data = data;
            InitializeComponent();

           // Each device code selects the degree-word index, the base of the reading block
           // (`_aib_1`) and the base of the cold-junction/version block (`_cal_back`); unknown
           // codes use the same values as 9130.
           switch (device)
            {
                case 9005:
                    degree = 12;
                    _aib_1 = 3900;
                    _cal_back = 4300;
                    break;
                case 9010:
                    degree = 75;
                    _aib_1 = 2000;
                    _cal_back = 2100;
                    break;
                // On these the cold junction and version words follow the readings in the same
                // block (AIB_CJ1 = AIB_TC1 + 40).
                case 9020:
                    degree = 12;
                    _aib_1 = 1000;
                    _cal_back = 1000;
                    break;
                case 9100:
                    degree = 181;
                    _aib_1 = 1400;
                    _cal_back = 1400;
                    break;
                case 9120:
                    degree = 12;
                    _aib_1 = 2100;
                    _cal_back = 2300;
                    _inputs = 80;
                    break;
                case 9130:
                case 9205:
                    degree = 15;
                    _aib_1 = 2100;
                    _cal_back = 2200;
                    break;
                case 9210:
                case 9215:
                    degree = 15;
                    _aib_1 = 2100;
                    _cal_back = 2300;
                    break;
                case 9220:
                    degree = 15;
                    // For device 9220, the first data word picks between two `_cal_back` blocks:
                    // above 199 gives 3600, otherwise 2700.
                    if (data[0] > 199)
                    {
                        _aib_1 = 3000;
                        _cal_back = 3600;
                    }
                    else
                    {
                        _aib_1 = 3000;
                        _cal_back = 2700;
                    }
                    break;
                default:
                    degree = 15;
                    _aib_1 = 2100;
                    _cal_back = 2200;
                    break;
            }

            // Readings start at `_aib_1`; CJ and version words sit at `Global.I` offsets from
            // `_cal_back`. For example, with the default 2100, the comms-status word for board 1
            // is at 2100 plus `BrasaTecAIComsStatus`.
            AIB_TC1 = _aib_1;
            if (Global.I.BrasaTecAIInputs == 3 )
            {
                AIB_CJ1 = _cal_back + Global.I.BrasaTecAICJ;
                AIB_ver1 = _cal_back + Global.I.BrasaTecAIVersionOffset;
            }
            else
            {
                AIB_CJ1 = _cal_back + Global.I.BrasaTecAICJ;
                AIB_ver1 = _cal_back + Global.I.BrasaTecAIVersionOffset;
            }
            AIB_COM_STAT1 = _aib_1 + Global.I.BrasaTecAIComsStatus;
            AIB_IN_type1 = _aib_1 + Global.I.BrasaTecAIInputTypes;

            // Item order matters: `ChangeRange` turns index i into range code 21 − i, so "20 mV"
            // is 21 and "1.28 V" is 17.
            cboRange.Items.Clear();
            cboRange.Items.Add("20 mV");
            cboRange.Items.Add("40 mV");
            cboRange.Items.Add("80 mV");
            cboRange.Items.Add("160 mV");
            cboRange.Items.Add("1.28 V");
        }
		#endregion

		#region Event Handlers

		private void CalDoneButton_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Fills the status once before the timer starts, so the progress bar and the Select button
		/// match the device before the first tick.
		/// </summary>
		private void frmAIBoardCalibration_Load(object sender, EventArgs e)
		{
			UpdateProgress();
			tmrTimer.Enabled = true;
		}

		/// <summary>
		/// Setting `SelectedIndex` raises `cboRange_SelectedIndexChanged`, so a changed choice here
		/// writes the range to the device at once.
		/// </summary>
		private void cmdRangeHelp_Click(object sender, EventArgs e)
		{
			frmRangeSelect rangesel = new frmRangeSelect();
			if (rangesel.ShowDialog() == DialogResult.OK)
				cboRange.SelectedIndex = (int)rangesel.InputRange;
		}

		/// <summary>
		/// Returns false when the selected board's comms status is below 8. It returns true without
		/// writing when the enable word is already nonzero. Otherwise it writes the request word
		/// and reports whether `WriteAndWaitForZero` succeeded.
		/// </summary>
		private bool EnterCalMode()
		{
			List<short> dest = new List<short>();
			bool success = false;
			int retries = 0;

            if (ModuleTalking == false)
                return success;

			if (_data[AIB_cal_enable] == 0)
			{
				this.Cursor = Cursors.WaitCursor;
				
				// Bit 6 alone asks for zero/span mode on the first tab; adding bit 0 asks for
				// cold-junction mode on the other tab.
				if (tbCal.SelectedIndex == 0)
					dest.Add(0x1 << 6);
				else
					dest.Add((0x1 << 6) | (0x1 << 0));
				
				// `retries++ < 3` allows three attempts, each passing 10000 to
				// `WriteAndWaitForZero`.
				while (retries++ < 3 && !success)
				{
					success = Global.I.WriteAndWaitForZero(AIB_cal_request, dest, 10000);
				}

				this.Cursor = Cursors.Default;
			}
			else
				success = true;

			return success;
		}

		/// <summary>
		/// Returns false without writing if the user declines to abort a running stage. The result
		/// reflects only the request write, not the later board-clear write.
		/// </summary>
		private bool ExitCalMode()
		{
			List<short> dest = new List<short>();
			bool success = false;
			int retries = 0;

			if (CalProgress.Value != 0)
			{
				if (MessageBox.Show("Calibration in progress.  Abort?", "Abort Calibration", MessageBoxButtons.YesNo) == DialogResult.No)
					return false;
			}

			if (_data[AIB_cal_enable] != 0)
			{
				this.Cursor = Cursors.WaitCursor;
				// Bits 6 and 5 ask the device to leave calibration mode; this write gets up to
				// five attempts.
				dest.Add((0x1 << 6) | (0x1 << 5));
				while (retries++ < 5 && !success)
				{
					success = Global.I.WriteAndWaitForZero(AIB_cal_request, dest, 10000);
				}

				// Writes 0 to the target-board word whatever the exit result was, which is why the
				// timer label then reads "none".
				dest.Clear();
				dest.Add(0);
				Global.I.DC.ConfirmRequest(AIB_cal_mod, dest);

				this.Cursor = Cursors.Default;
			}
			else
				success = true;

			return success;
		}

		/// <summary>
		/// Records `_board` first, because the version lookup and `ModuleTalking` in `EnterCalMode`
		/// both index by it.
		/// </summary>
		private bool ChangeBoard(int boardnumber)
		{
			_board = boardnumber;
			// The device is switched only when its target word differs; switching requires leaving
			// calibration mode, and the board number is not written if that fails.
			if (_data[AIB_cal_mod] != boardnumber)
			{
				List<short> data = new List<short>();
				if (ExitCalMode() == true)
				{
					data.Add(Convert.ToInt16(_board));
					Global.I.DC.ConfirmRequest(AIB_cal_mod, data);
				
				}
			}

			// Board version decides the layout. Above 199, a three-input board hides and unchecks
			// inputs 4–5 so `SetActiveInputs` leaves them out. Otherwise five inputs are shown;
			// above 107 the CJ input can be chosen from 1–5, and 107 or below hides the selector.
			short version = _data[AIB_ver1 + _board - 1];
			if (version > 199)
			{
				if (chkInput4.Visible)
					chkInput4.Visible = false;
				chkInput4.Checked = false;
				if (chkInput5.Visible)
					chkInput5.Visible = false;
				chkInput5.Checked = false;
				if (lblValue4.Visible)
					lblValue4.Visible = false;
				if (lblValue5.Visible)
					lblValue5.Visible = false;

				if (!nudCJInput.Visible)
					nudCJInput.Visible = true;
				nudCJInput.Minimum = 1;
				nudCJInput.Maximum = 3;
				nudCJInput.Value = 1;
			}
			else
			{
				if (!chkInput4.Visible)
					chkInput4.Visible = true;
				chkInput4.Checked = true;
				if (!chkInput5.Visible)
					chkInput5.Visible = true;
				chkInput5.Checked = true;
				if (!lblValue4.Visible)
					lblValue4.Visible = true;
				if (!lblValue5.Visible)
					lblValue5.Visible = true;

				if (version > 107)
				{
					if (!nudCJInput.Visible)
						nudCJInput.Visible = true;
					nudCJInput.Minimum = 1;
					nudCJInput.Maximum = 5;
					nudCJInput.Value = 1;
				}
				else
				{
					// With the selector hidden, the tick reads one CJ word per board instead of a
					// per-input word.
					if (nudCJInput.Visible)
						nudCJInput.Visible = false;
					nudCJInput.Minimum = 1;
					nudCJInput.Maximum = 5;
					nudCJInput.Value = 3;
				}
			}

			// Re-enters calibration mode for the current tab with the new board.
			return EnterCalMode();

		}

		/// <summary>
		/// Returns false when nothing is selected or when calibration mode can't be left. Otherwise
		/// it writes the range code, resets the span target, and re-enters calibration mode only if
		/// the device reports it is now out of it.
		/// </summary>
		private bool ChangeRange()
		{
			if (cboRange.SelectedIndex < 0)
				return false;

			if (_data[AIB_cal_enable] != 0 && !ExitCalMode())
				return false;

			bool success = false;
			List<short> data = new List<short>();
			// Example: index 2 ("80 mV") gives code 19, and the switch below then sets a span
			// target of 72 mV.
			short range = Convert.ToInt16(21 - cboRange.SelectedIndex);
			data.Add(range);
			success = GuaranteedWrite(AIB_cal_range, data);

			// The default span targets are set even when the range write failed; code 17 falls to
			// the default of 1000.
			switch (range)
			{
				case 21:
					nudSpanTarget.Value = 18;
					break;
				case 20:
					nudSpanTarget.Value = 36;
					break;
				case 19:
					nudSpanTarget.Value = 72;
					break;
				case 18:
					nudSpanTarget.Value = 144;
					break;
				default:
					nudSpanTarget.Value = 1000;
					break;
			}

			if (_data[AIB_cal_enable] == 0 && success)
				return EnterCalMode();
			else
				return success;
		}

        private void tmrTimer_Tick(object sender, EventArgs e)
        {
            // Each board's inputs occupy a block of BrasaTecAIInputs words. For example, with 5
            // inputs, board 2 starts at offset 5. _board stays -1 until a board is selected, so
            // the index arithmetic goes below the base address.
            int block = Global.I.BrasaTecAIInputs * (_board - 1);
            // Zero-based CJ input taken from the selector, which holds 1 to 3 or 1 to 5.
            int input = Convert.ToInt32(nudCJInput.Value) - 1;
            
			// A status word below 8 counts as lost comms; `ModuleTalking` and
			// `cmdSelectTarget_Click` use the same threshold.
			if (_data[AIB_COM_STAT1 + (_board - 1)] < 8)
			{
				lblValue1.Text = "bad coms";
				lblValue2.Text = "bad coms";
				lblValue3.Text = "bad coms";
				lblValue4.Text = "bad coms";
				lblValue5.Text = "bad coms";
			}
			else
			{
                // Each reading is formatted with the input-type word at the same position in its
                // block; unchecked inputs show "n/a".
                if (chkInput1.Checked)
				    lblValue1.Text = _df.FormatBRASATECRangeData(_data[AIB_TC1 + block],_data[AIB_IN_type1+block]);
                else
                    lblValue1.Text = "n/a";
                if (chkInput2.Checked)
				    lblValue2.Text = _df.FormatBRASATECRangeData(_data[AIB_TC1 + block + 01], _data[AIB_IN_type1 + block +  1]);
                else
                    lblValue2.Text = "n/a";
                if (chkInput3.Checked)
				    lblValue3.Text = _df.FormatBRASATECRangeData(_data[AIB_TC1 + block + 02], _data[AIB_IN_type1 + block +  2]);
                else
                    lblValue3.Text = "n/a";
                if (chkInput4.Checked)
				    lblValue4.Text = _df.FormatBRASATECRangeData(_data[AIB_TC1 + block + 03], _data[AIB_IN_type1 + block +  3]);
                else
                    lblValue4.Text = "n/a";
                if (chkInput5.Checked)
				    lblValue5.Text = _df.FormatBRASATECRangeData(_data[AIB_TC1 + block + 04], _data[AIB_IN_type1 + block +  4]);
                else
                    lblValue5.Text = "n/a";
			}

            if (nudCJInput.Visible)
                lblCJValue.Text = "CJ: " + ConvertCJTemp(_data[AIB_CJ1 + block + input]);
            else
                lblCJValue.Text = "CJ: " + ConvertCJTemp(_data[AIB_CJ1 + _board - 1]);

			// Enable word 0 disables both buttons. Word 2 is the cold-junction mode (see
			// `tbCal_SelectedIndexChanged`) and allows only Calibrate. Other nonzero values allow
			// both buttons, and any running stage disables them.
			switch (_data[AIB_cal_enable])
			{
				case 0:
					if (CalibrateButton.Enabled)
						CalibrateButton.Enabled = false;
					if (NominalButton.Enabled)
						NominalButton.Enabled = false;
					break;
				case 2:
					if (CalProgress.Value == 0)
					{
						if (!CalibrateButton.Enabled)
							CalibrateButton.Enabled = true;
					}
					else
					{
						if (CalibrateButton.Enabled)
							CalibrateButton.Enabled = false;
					}
					if (NominalButton.Enabled)
						NominalButton.Enabled = false;
					break;
				default:
					if (CalProgress.Value == 0)
					{
						if (!CalibrateButton.Enabled)
							CalibrateButton.Enabled = true;
						if (!NominalButton.Enabled)
							NominalButton.Enabled = true;
					}
					else
					{
						if (CalibrateButton.Enabled)
							CalibrateButton.Enabled = false;
						if (NominalButton.Enabled)
							NominalButton.Enabled = false;
					}
					break;
			}

			// The label shows the device's target-board word, not `_board`, so it reflects what
			// the device actually accepted.
			if (_board == -1)
				lblTargetBoard.Text = "Target Board: none";
			else if (_data[AIB_cal_mod] == 0)
				lblTargetBoard.Text = "Target Board: none";
			else
				lblTargetBoard.Text = "Target Board: " + _data[AIB_cal_mod].ToString();

			UpdateProgress();
		}

		private void ModuleNumber_ValueChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// True when the status word for `_board` is 8 or more.
		/// </summary>
		private bool ModuleTalking
		{
			get
			{
				if (_data[AIB_COM_STAT1 + (_board - 1)] < 8)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Closing during a running stage asks first. After the user agrees, a failed exit lets
		/// them choose to stay or leave, and `return` skips the second check below.
		/// </summary>
		private void frmAIBoardCalibration_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (CalProgress.Value != 0)
			{
				if (
					MessageBox.Show(
						"Calibration in progress.  Abort?",
						"Abort Calibration",
						MessageBoxButtons.YesNo) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
				else
				{
					if (!ExitCalMode())
					{
						if (
							MessageBox.Show(
							"Unable to cancel calibration.  Leave calibration anyway?",
							"End Calibration",
							MessageBoxButtons.YesNo) == DialogResult.No)
							e.Cancel = true;
						return;
					}
				}
			}

			// Also leaves calibration mode when no stage is running but the device is still in
			// calibration mode.
			if (_data[AIB_cal_enable] != 0 && !ExitCalMode())
			{
				if (MessageBox.Show("Unable to cancel calibration.  Leave calibration anyway?", "End Calibration", MessageBoxButtons.YesNo) == DialogResult.No)
					e.Cancel = true;
			}
		}

		private void cboRange_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangeRange();
		}
		
		/// <summary>
		/// Reads the calibration stage and the following words from the device. The first word is
		/// the stage and the second is appended to the status text.
		/// </summary>
		private void UpdateProgress()
		{
			List<Int16> data = Global.I.GetData(AIB_cal_stage, 13);

			switch (data[0])
			{
				case 1:
					lblStatus.Text = "Check and initialize..." + data[1].ToString();
					break;
				case 2:
					lblStatus.Text = "Averaging input..." + data[1].ToString();
					break;
				case 3:
					lblStatus.Text = "Calculating..." + data[1].ToString();
					break;
				case 4:
					lblStatus.Text = "Storing results..." + data[1].ToString();
					break;
				case 5:
					lblStatus.Text = "Waiting for storage..." + data[1].ToString();
					break;
				case 6:
					lblStatus.Text = "Setup check average..." + data[1].ToString();
					break;
				case 7:
					lblStatus.Text = "Check average..." + data[1].ToString();
					break;
				case 8:
					lblStatus.Text = "Compare results..." + data[1].ToString();
					break;
				default:
					lblStatus.Text = "";
					break;
			}

			// The stage goes straight into the progress bar, whose maximum is 8. A stage outside
			// 0–8 makes the `Value` setter throw.
			CalProgress.Value = (int)data[0];
			if (CalProgress.Value == 0)
			{
				if (cmdSelectTarget.Enabled == false)
					cmdSelectTarget.Enabled = true;
			}
			else
			{
				// Board selection is locked while a stage runs, so the target can't change
				// mid-calibration.
				if (cmdSelectTarget.Enabled == true)
					cmdSelectTarget.Enabled = false;
			}
		}

		private void cmdSelectTarget_Click(object sender, EventArgs e)
		{
			List<string> AllBoards = new List<string>();
			// Lists only boards 1–8 whose status word is above 7, so list positions need not match
			// board numbers.
			for (int index = 0; index < 8; index++)
			{
				if (_data[AIB_COM_STAT1 + index] > 7)
					AllBoards.Add("Board " + (index+1));
			}
			frmSelectBoard sb = new frmSelectBoard(AllBoards);
			// `Remove(0, 6)` strips the "Board " prefix, so "Board 3" becomes board 3.
			if (sb.ShowDialog() == DialogResult.OK)
				ChangeBoard(Convert.ToInt32(AllBoards[sb.SelectedBoard].Remove(0, 6)));
		}

		/// <summary>
		/// Enable word 1 is zero/span mode and 2 is cold-junction mode. When the new tab doesn't
		/// match the current mode, the form leaves that mode and enters the tab's mode. When the
		/// word is 0 it just enters.
		/// </summary>
		private void tbCal_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (_data[AIB_cal_enable])
			{
				case 0:
					break;
				case 1:
					if (tbCal.SelectedIndex != 0)
					{
						ExitCalMode();
						break;
					}
					else
						return;
				case 2:
					if (tbCal.SelectedIndex == 0)
					{
						ExitCalMode();
						break;
					}
					else
						return;
				default:
					return;
			}

			EnterCalMode();
		}

		/// <summary>
		/// The confirmation defaults to No. The request is sent only in zero/span mode (enable word
		/// 1).
		/// </summary>
		private void NominalButton_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(
				"Set factory default values. Are you sure?",
				"Set Nominal",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) == DialogResult.No)
				return;

			// The input mask is written first, so the device knows which inputs to reset; bits 6
			// and 4 then ask for nominal values.
			if (_data[AIB_cal_enable] == 1)
			{
				List<short> data = new List<short>();
				SetActiveInputs();
				data.Add((0x1 << 6) | (0x1 << 4));
				Global.I.DC.ConfirmRequest(AIB_cal_request, data);
			}
		}

		private void CalibrateButton_Click(object sender, EventArgs e)
		{
			if (tbCal.SelectedIndex == 0)
			{
				if (ZeroRadio.Checked)
				{
					if (MessageBox.Show(
						"Zero calibration. Are you sure?",
						"Zero Calibration",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2) == DialogResult.No)
						return;
				}
				else
					if (MessageBox.Show(
						"Span calibration. Are you sure?",
						"Span Calibration",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2) == DialogResult.No)
						return;

			}
			else
			{
				if (MessageBox.Show(
					"Cold junction adjustment. Are you sure?",
					"Cold Junction",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;
			}
			
			List<short> data = new List<short>();
			
			// Only enable words 1 and 2 send anything; other values return after the confirmation
			// without writing.
			switch (_data[AIB_cal_enable])
			{
				case 1:
					SetActiveInputs();
					
					// Zero sets bit 0 alone; span first writes the scaled target, then sets bits 5
					// and 0.
					if (ZeroRadio.Checked)
						data.Add(0x1 << 0);
					else
					{
						WriteCalTarget();
						data.Add((0x1 << 5) | (0x1 << 0));
					}
					Global.I.DC.ConfirmRequest(AIB_cal_request, data);
					break;
				// The offset is written in hundredths: 1.25 becomes 125, and ±25 stays within
				// Int16.
				case 2:
					data.Add(Convert.ToInt16(nudCJOffset.Value * 100));
					GuaranteedWrite(AIB_cal_target, data);
					data = new List<short>();
					// The request word is 16 plus the 1-based CJ input, so input 3 gives 19.
					data.Add(Convert.ToInt16(Convert.ToInt16(0x1 << 4)
						+ Convert.ToInt16(nudCJInput.Value)));
					Global.I.DC.ConfirmRequest(AIB_cal_request, data);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Decodes the boxes and translates the data
		/// </summary>
		private void SetActiveInputs()
		{
			// Inputs 1–5 map to bits 0–4; inputs 4 and 5 count only when visible. For example,
			// with inputs 1 and 3 checked on a three-input board, the mask is 5.
			List<short> data = new List<short>();
			short inputs = 0x000;
			if (chkInput1.Checked)
				inputs |= 0x1 << 0;
			if (chkInput2.Checked)
				inputs |= 0x1 << 1;
			if (chkInput3.Checked)
				inputs |= 0x1 << 2;
			if (chkInput4.Visible && chkInput4.Checked)
				inputs |= 0x1 << 3;
			if (chkInput5.Visible && chkInput5.Checked)
				inputs |= 0x1 << 4;
			data.Add(inputs);
			GuaranteedWrite(AIB_cal_chans, data);
		}

		/// <summary>
		/// Scales the span target for the active range and passes it to the device.
		/// </summary>
		private void WriteCalTarget()
		{
			List<short> data = new List<short>();
			// Scales by the device's current range code: 21 uses ×1000 (18 mV becomes 18000), 16
			// or 17 use ×10, others ×100. A product above 32767 makes `Convert.ToInt16` throw.
			switch (_data[AIB_cal_range])
			{
				case 21:
					data.Add(Convert.ToInt16(nudSpanTarget.Value * 1000));
					break;
				case 16:
				case 17:
					data.Add(Convert.ToInt16(nudSpanTarget.Value * 10));
					break;
				default:
					data.Add(Convert.ToInt16(nudSpanTarget.Value * 100));
					break;
			}
			GuaranteedWrite(AIB_cal_target, data);
		}

		/// <summary>
		/// Makes up to three confirmed writes, passing 10000 each time. It returns the last result,
		/// so false means all three attempts failed.
		/// </summary>
		private bool GuaranteedWrite(int offset, List<short> w)
		{
			int retries = 0;
			bool result = false;
			this.Cursor = Cursors.WaitCursor;
			while (retries ++ <3 && !result)
				result = Global.I.DC.ConfirmRequest(offset, w, 10000);
			this.Cursor = Cursors.Default;
			return result;
		}

		private string ConvertCJTemp(short value)
		{
            // The raw word is hundredths of a degree Celsius: 2345 becomes 23.45, shown as "23.5
            // °C" or, in Fahrenheit, "74.2 °F".
            double celsius = (double)value / 100;

			if (_data[degree] == 1)
				return celsius.ToString("0.0") + " °C";
			else
				return ((celsius * 9 / 5) + 32).ToString("0.0") + " °F";
		}

		
		#endregion
	}
}
