/*
 * Builds each setup page of the instrument as a list of DataPair rows from the register image
 * passed in as data. Each row holds a label and display text, and many rows also hold the register
 * address and raw value behind them. Each method reads registers at fixed offsets or named
 * offsets, turns bit fields and code values into text, and appends the rows in display order.
 * Every method then, if Configurator.Global.I.PollmapInitialized is false, rebuilds the shared
 * _pollmap, either by clearing and refilling it under a lock or through StandardMap, and calls
 * UpdatePollmap. Only after that does it return the list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;

namespace BrasaTec.Instrument
{
	public partial class BrasaTec9220 : Instrument.InstrumentBase
	{

		/// <summary>
		/// Builds the analog input page in three parts: three fixed input rows, then channel rows
		/// in one of two layouts chosen by data[10], then the poll map. Channel names come from
		/// c.ai_descriptors by channel index. A missing or empty descriptor falls back to a generic
		/// "TC n" name. None of these rows carries a register address or value.
		/// </summary>
		private List<DataPair> AuxAnalogInput(ref Int16[] data, Configurator.Controller c)
		{
			List<DataPair> d = new List<DataPair>();

			// In the mode 3 layout q counts modules and goes up once per header row. In the other
			// layout it counts channels across all modules and numbers the fallback names.
			int q = 0;
			string AI_Name = "";

			bool UseIL = false;

			AIBBase(data[0]);

			// The type registers for the three inputs are five apart, while their values sit in
			// consecutive registers. For example, i = 1 reads its type at IN1_type + 5 and its
			// value at IN1_value + 1.
			for (int i = 0; i <= 2; i++) {
				if (data[IN1_type + i * 5] < 16) {
					d.Add(new DataPair("Input " + (i + 1).ToString(), _df.FormatData(data[IN1_value + i], data[20 + i * 5])));
				} else {
					// Types 16 and above are shown as a power of ten in exponent form; the
					// register holds the exponent times 1000, so 2500 gives 10^2.5 and is printed
					// as about 3.16e+002. The exponent keeps its fractional part.
					d.Add(new DataPair("Input " + (i + 1).ToString(), (Math.Pow(10, Convert.ToDouble(data[IN1_value + i]) / 1000d)).ToString("e2")));
				}
			}

			// data[10] is the same register that PortSetup shows as "Slave 2 (22,23) Mode".
			if (data[10] == 3) {

				// Mode 3 lists eight modules of BrasaTecAIInputs channels each; each module's first
				// channel row also carries a header with its comms status and cold-junction
				// reading.
				for (int i = 0; i < BrasaTecAIInputs * 8; i++) {
					//* the readable descriptor
					if (c.ai_descriptors.Count > i) {
						// An empty descriptor gets the same fallback as a missing one. Numbering
						// starts at 1, so i = 0 becomes "TC 1".
						if (c.ai_descriptors[i].Length > 0) {
							AI_Name = c.ai_descriptors[i];
						} else {
							AI_Name = "TC " + (i + 1).ToString();
						}
					} else {
						AI_Name = "TC " + (i + 1).ToString();
					}
					// A channel index that divides evenly by BrasaTecAIInputs starts a new module.
					// If BrasaTecAIInputs is 3, channels 0, 3, 6 and so on get header rows, and q
					// runs from 0 to 7.
					if (i % BrasaTecAIInputs == 0) {
						//* the header row of each module
						if (BrasaTecAIInputs == 3) {
							// With three channels per module, the cold-junction value is read from
							// the Cal_back block at BrasaTecAICJ + q and is converted together
							// with the degree register. Otherwise the register at BrasaTec_ai_cj +
							// q is shown in tenths, so 253 prints as 25.3.
							d.Add(new DataPair("[M" + (q + 1).ToString() + " | " + _df.ComsStatus(data[BrasaTec_ai_status + q]).value + " | " + ConvertCJTemp(data[Cal_back + BrasaTecAICJ + q], data[degree]) + "]" + AI_Name, _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
						} else {
							d.Add(new DataPair("[M" + (q + 1).ToString() + " | " + _df.ComsStatus(data[BrasaTec_ai_status + q]).value + " | " + (Convert.ToSingle(data[BrasaTec_ai_cj + q]) / 10).ToString("0.0") + "]" + AI_Name, _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
						}
						// q moves only on header rows, so it indexes the per-module status and
						// cold-junction registers rather than channels.
						q++;
					} else {
						d.Add(new DataPair(AI_Name, _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
					}

				}


			} else {
				//* Traditional ADAM and RTD
				q = 0;
				// Five modules are listed with seven channels each. Descriptors and registers are
				// indexed as i * 8 + kk, so the eighth slot of each block of eight is never
				// listed. For example, module 2 channel 1 uses index 8.
				for (int i = 0; i < 5; i++) {

					//check for protocol alarm in
					if (data[BrasaTec_ai_status + i] > 8) {
						UseIL = true;
					} else {
						UseIL = false;
					}

					d.Add(new DataPair("[Module " + (i + 1).ToString() + "]", ""));
					for (int kk = 0; kk < 7; kk++) {
						// q is incremented before use, so the fallback names run TC 1 through TC
						// 35 without gaps across modules. The descriptor index instead jumps by 8
						// per module.
						q++;

						//* first check to see if we can get a user description
						if (c.ai_descriptors.Count > i * 8 + kk) {
							if (c.ai_descriptors[i * 8 + kk].Length > 0) {
								AI_Name = c.ai_descriptors[i * 8 + kk];
							} else {
								AI_Name = "TC " + q.ToString();
							}
						} else {
							AI_Name = "TC " + q.ToString();
						}


						if (UseIL) {
							// Only the low byte of the type register is passed as the range code.
							// For example, 0x0312 passes 0x12.
							d.Add(new DataPair(AI_Name, _df.ADAMRangeFormat(data[BrasaTec_ai + (i) * 8 + kk], (System.Int16)((data[BrasaTec_ai_type + i * 8 + kk]) & 0xff))));
						} else {
							d.Add(new DataPair(AI_Name, ""));
						}

					}

				}


			}

			//* build poll map here
			if (!Configurator.Global.I.PollmapInitialized) {

				// The list is cleared and refilled inside a lock on _pollmap, so any code that
				// locks the same list never sees it half built.
				lock (_pollmap) {

					_pollmap.Clear();
					_pollmap.Add(0); //* exportcheck with remaining time
					// Each entry is a register number. This page asks for the blocks at 100, 700
					// and 3000, plus BrasaTec_ai and Cal_back, which the rows above read from.
					_pollmap.Add(100);
					_pollmap.Add(700);
					_pollmap.Add(BrasaTec_ai);
					_pollmap.Add(3000);
					_pollmap.Add(Cal_back);

					_pollmap.Add(programbuffer);
				}
				// UpdatePollmap is called after the lock is released, once the map is complete.
				UpdatePollmap();
			}

			return d;
		}


		/// <summary>
		/// Builds 48 output event rows from the three consecutive registers starting at evts_out0.
		/// Event i reads bit i % 16 of register evts_out0 + i / 16, so event 35 is bit 3 of
		/// evts_out0 + 2. Labels come from c.output_events, with an "Event n" fallback numbered
		/// from 0.
		/// </summary>
		private List<DataPair> ManualEvent(ref Int16[] data, ref Configurator.Controller c)
		{
			List<DataPair> d = new List<DataPair>();

			for (int i = 0; i < 48; i++) {

				if (c.output_events.Count > i) {

					//* have a descriptor for this event
					if (c.output_events[i].Length > 0) {
						d.Add(new DataPair(c.output_events[i], _df.BinaryString(data[evts_out0 + (i / 16)], i % 16, "ON", "off")));
					} else {
						//* event without a descriptor
						d.Add(new DataPair("Event " + i.ToString(), _df.BinaryString(data[evts_out0 + (i / 16)], i % 16, "ON", "off")));
					}

				} else {
					//* event without a descriptor
					d.Add(new DataPair("Event " + i.ToString(), _df.BinaryString(data[evts_out0 + (i / 16)], i % 16, "ON", "off")));
				}

			}


			// These two rows are action entries with empty text and no register attached.
			d.Add(new DataPair("Turn off all events", ""));
			d.Add(new DataPair("Turn ON all events", ""));

			// Unlike the pages that clear and refill the map under a lock, this page takes its
			// defaults from StandardMap.
			if (!Configurator.Global.I.PollmapInitialized) {
				//* poll defaults
				StandardMap();
				UpdatePollmap();
			}

			return d;
		}




		/// <summary>
		/// Builds the tuning page for loop sel. The tuning registers from 46 use a stride of five
		/// (temp), while the mode, preset and limit registers use a stride of four (test). For
		/// example, sel = 1 reads the prop band at 51 and the mode at Control_mode + 4.
		/// </summary>
		private List<DataPair> PIDSetup(ref Int16[] data, int sel)
		{
			List<DataPair> d = new List<DataPair>();


			int temp = sel * 5;
			int test = sel * 4;

			double foo = 0;

			// When data[0] is above 116 the prop band is formatted through FormatData with 1.
			// Otherwise it is shown as the raw integer.
			if (data[0] > 116) {
				d.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[46 + temp], 1), 46 + temp, data[46 + temp]));
			} else {
				d.Add(new DataPair("Prop Band (0 for On/Off)", data[46 + temp].ToString(), 46 + temp, data[46 + temp]));
			}

			// A zero prop band shows reset and rate raw. A non-zero one formats them through
			// FormatData with 2.
			if (data[46 + temp] == 0) {
				//* this is an on/off loop, so we don't need rate and reset
				d.Add(new DataPair("Reset", data[47 + temp].ToString(), 47 + temp, data[47 + temp]));
				d.Add(new DataPair("Rate", data[48 + temp].ToString(), 48 + temp, data[48 + temp]));
			} else {
				d.Add(new DataPair("Reset", _df.FormatData(data[47 + temp], 2), 47 + temp, data[47 + temp]));
				d.Add(new DataPair("Rate", _df.FormatData(data[48 + temp], 2), 48 + temp, data[48 + temp]));
			}

			// The control mode register packs several fields. Bits 0–1 hold the direction; 0 falls
			// to the default "Dual Reverse". Bits 9–11, single flag bits, and bits 12 and up are
			// decoded further down.
			switch ((data[Control_mode + test] & 3)) {
				case 1:
					d.Add(new DataPair("Mode", "Single Reverse", Control_mode + test, data[Control_mode + test]));
					break;
				case 2:
					d.Add(new DataPair("Mode", "Dual Direct", Control_mode + test, data[Control_mode + test]));
					break;
				case 3:
					d.Add(new DataPair("Mode", "Single Direct", Control_mode + test, data[Control_mode + test]));
					break;
				default:
					d.Add(new DataPair("Mode", "Dual Reverse", Control_mode + test, data[Control_mode + test]));
					break;
			}

			d.Add(new DataPair("Integral Preset", data[Integral_preset + test].ToString(), Integral_preset + test, data[Integral_preset + test]));
			d.Add(new DataPair("Cycle Time", data[49 + temp].ToString(), 49 + temp, data[49 + temp]));

			// Masking with 0xe00 and shifting by 9 gives a value from 0 to 7. For example, 0x0600
			// gives 3. A result of 0 is shown as OFF.
			int STEPCHANGE = (data[Control_mode + test] & 0xe00) >> 9;

			if (STEPCHANGE > 0) {
				//* convert STEPCHANGE variable to % values
				d.Add(new DataPair("Setpoint Change Limit", (Relay7_assign - STEPCHANGE * 10).ToString("0") + "%", Control_mode + test, data[Control_mode + test]));
			} else {
				d.Add(new DataPair("Setpoint Change Limit", "OFF", Control_mode + test, data[Control_mode + test]));
			}

			d.Add(new DataPair("Low Limit", data[Control_low_limit + test].ToString(), Control_low_limit + test, data[Control_low_limit + test]));
			d.Add(new DataPair("High Limit", data[Control_high_limit + test].ToString(), Control_high_limit + test, data[Control_high_limit + test]));
			// Each flag row tests one bit of the control mode register, for example 0x100 for the
			// zero-setpoint stop and 8 for the PID auto switch. Every such row carries that whole
			// shared register as its address and value.
			d.Add(new DataPair("0 set point stops control", _df.YN(data[Control_mode + test] & 0x100), Control_mode + test, data[Control_mode + test]));
			d.Add(new DataPair("IN1 high input shuts down ctrl", _df.YN(data[Control_mode + test] & 32), Control_mode + test, data[Control_mode + test]));
			d.Add(new DataPair("IN2 high input shuts down ctrl", _df.YN(data[Control_mode + test] & EVT_CLEAR), Control_mode + test, data[Control_mode + test]));
			d.Add(new DataPair("IN3 high input shuts down ctrl", _df.YN(data[Control_mode + test] & Setpoint), Control_mode + test, data[Control_mode + test]));
			d.Add(new DataPair("PID auto switch", _df.YN(data[Control_mode + test] & 8), Control_mode + test, data[Control_mode + test]));
			d.Add(new DataPair("Switch Point PID 1->2", data[PID_1_SW_1 + temp].ToString(), PID_1_SW_1 + temp, data[PID_1_SW_1 + temp]));
			d.Add(new DataPair("Switch Point PID 2->3", data[PID_1_SW_2 + temp].ToString(), PID_1_SW_2 + temp, data[PID_1_SW_2 + temp]));
			d.Add(new DataPair("Overshoot limit gain", data[OSL_gain1 + sel].ToString(), OSL_gain1 + sel, data[OSL_gain1 + sel]));
			d.Add(new DataPair("Setpoint Lower Limit", data[LP_SP_LL + sel * 2].ToString(), LP_SP_LL + sel * 2, data[LP_SP_LL + sel * 2]));
			d.Add(new DataPair("Setpoint Upper Limit", data[LP_SP_UL + sel * 2].ToString(), LP_SP_UL + sel * 2, data[LP_SP_UL + sel * 2]));

			// The Int16 is sign-extended before the shift by 12, so 0x2000 gives 2, but a register
			// with its top bit set gives a negative source code.
			d.Add(new DataPair("Control source", ControlSource((System.Int16)(data[Control_mode + test] >> 12)), Control_mode + test, data[Control_mode + test]));
			// This row is added only when data[0] exceeds 223. The value is stored in tenths, so
			// 25 shows as 2.5.
			if (data[0] > 223) {
				d.Add(new DataPair("Output rate change limit, %/sec", Math.Round(Convert.ToDouble(data[PID_out_CHG1 + sel]) / 10d, 1).ToString("0.0"), PID_out_CHG1 + sel, data[PID_out_CHG1 + sel]));
			}

			//* positive output accumulator
			foo = CalculateAccumulatedOutput(sel, true);
			if (foo == -1) {
				d.Add(new DataPair("Positive Output Accumulator", "Not available", PO_acc1P + sel * 3, data[PO_acc1P + sel * 3]));
			} else {
				d.Add(new DataPair("Positive Output Accumulator", foo.ToString("0.0"), PO_acc1P + sel * 3, data[PO_acc1P + sel * 3]));
			}

			//* negative output accumulator
			foo = CalculateAccumulatedOutput(sel, false);
			if (foo == -1) {
				d.Add(new DataPair("Negative Output Accumulator", "Not available", PO_acc1 + sel * 3, data[PO_acc1 + sel * 3]));
			} else {
				d.Add(new DataPair("Negative Output Accumulator", foo.ToString("0.0"), PO_acc1 + sel * 3, data[PO_acc1 + sel * 3]));
			}
			//* third control
			if (Configurator.Global.I.ActiveDevice.data[0] > Thrd_Control_mode) {
				d.Add(new DataPair("PID SP Approach Band", data[PID_SPA_B1 + sel * 2].ToString("0"), PID_SPA_B1 + sel * 2, data[PID_SPA_B1 + sel * 2]));
				d.Add(new DataPair("PID SP Approach Time (sec, 0 to disable)", data[PID_SPA_T1 + sel * 2].ToString("0"), PID_SPA_T1 + sel * 2, data[PID_SPA_T1 + sel * 2]));
				// PID_SPA_RT is not offset by sel, so every loop shows the same final ramp time.
				d.Add(new DataPair("Final Ramp Time (sec)", data[PID_SPA_RT].ToString("0"), PID_SPA_RT, data[PID_SPA_RT]));
				d.Add(new DataPair("PID Fuzzy Logic State", FuzzyLogicStatus(sel), PID_fstate1 + sel, data[PID_fstate1 + sel]));
			}


			if (!Configurator.Global.I.PollmapInitialized) {
				//* poll defaults
				lock (_pollmap) {

					_pollmap.Clear();
					_pollmap.Add(0); //* exportcheck with remaining time
					_pollmap.Add(100);

					//* Output states for CONTROL
					_pollmap.Add(200);

					//* accumulators
					_pollmap.Add(400);

					//* fuzzy logic
					_pollmap.Add(600);
					// Adds product_ID after the block entries, as most pages that rebuild the map
					// under a lock do.
					_pollmap.Add(product_ID);

					_pollmap.Add(programbuffer);
				}

				UpdatePollmap();
			}

			return d;
		}



		/// <summary>
		/// Builds a single editable row for the program number that events run, then applies the
		/// standard poll defaults.
		/// </summary>
		List<DataPair> EventRunProgramSetup(ref Int16[] data)
		{
			List<DataPair> d = new List<DataPair>();
			d.Add(new DataPair("Program number to run", data[ER_Prog_No].ToString(), ER_Prog_No, data[ER_Prog_No]));


			if (!Configurator.Global.I.PollmapInitialized) {
				//* poll defaults
				StandardMap();
				UpdatePollmap();
			}

			return d;
		}

		/// <summary>
		/// Shows which load thermocouples are active as a 32-bit mask. The low word is load_TC_Act
		/// and the high word is load_TC_Act1. Bit 0 is the control TC and bits 1–31 are numbered
		/// rows.
		/// </summary>
		private List<DataPair> LoadTCSetup(ref Int16[] data)
		{
			List<DataPair> d = new List<DataPair>();

			switch (data[load_TC_enable]) {
				case 1:
					d.Add(new DataPair("Load TC Enable", "on", load_TC_enable, data[load_TC_enable]));
					break;
				case 2:
					d.Add(new DataPair("Load TC Enable", "on + alarms", load_TC_enable, data[load_TC_enable]));
					break;
				default:
					d.Add(new DataPair("Load TC Enable", "off", load_TC_enable, data[load_TC_enable]));
					break;
			}
			long lower = data[load_TC_Act];
			long upper = data[load_TC_Act1];
			// The registers are signed, so a negative value is first lifted into 0–65535 (for
			// example, -1 becomes 65535). This keeps the sign bits out of the combined mask.
			if (lower < 0) lower += 0x10000;
			if (upper < 0) upper += 0x10000;
			// For example, upper 0x0001 and lower 0x8000 combine into 0x00018000, which sets bits
			// 15 and 16.
			long temp = (upper << 16) + lower;

			d.Add(new DataPair("Control TC", _df.BinaryString((int)(temp & 1), "active", ""), load_TC_Act, data[load_TC_Act]));

			// The mask shifts right once per pass, so bit i is in position 0 when row i is built.
			// Rows 1–15 carry load_TC_Act and rows 16–31 carry load_TC_Act1, the register that
			// holds each bit.
			for (int i = 1; i < 32; i++) {
				temp >>= 1;
				if (i > 15) {

					//* firmware version check: if this has TCOEFF support add the analog inputs
					if (data[0] > Control_mode) {
						//plot 4-6 are the IL inputs and should be described as such:
						if (i > 27 && i < 31) {
							// Bits 28–30 are labelled Analog Input #1 to #3. "#" is a custom
							// numeric format placeholder, so 1 renders as "Analog Input 1" and
							// i.ToString("TC #") gives "TC 5" for 5.
							d.Add(new DataPair((i - 27).ToString("Analog Input #"), _df.BinaryString((int)(temp & 1), "active", ""), load_TC_Act1, data[load_TC_Act1]));
						} else {
							d.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(temp & 1), "active", ""), load_TC_Act1, data[load_TC_Act1]));
						}
					} else {
						d.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(temp & 1), "active", ""), load_TC_Act1, data[load_TC_Act1]));
					}
				} else {
					d.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(temp & 1), "active", ""), load_TC_Act, data[load_TC_Act]));
				}
			}


			d.Add(new DataPair("Load TC Alarm ON Delay (sec)", data[load_TC_alm_dly].ToString(), load_TC_alm_dly, data[load_TC_alm_dly]));

			//* support for autosp bump variables
			d.Add(new DataPair("SP bump maximum step change", data[SP_bump_Mstep].ToString(), SP_bump_Mstep, data[SP_bump_Mstep]));
			d.Add(new DataPair("SP bump max total change", data[SP_bump_max].ToString(), SP_bump_max, data[SP_bump_max]));
			d.Add(new DataPair("SP bump change time (sec)", data[SP_bump_time].ToString(), SP_bump_time, data[SP_bump_time]));



			// Adds PID_fstate1 to the standard defaults before the map is pushed.
			if (!Configurator.Global.I.PollmapInitialized) {
				//* poll defaults
				StandardMap();
				_pollmap.Add(PID_fstate1);
				UpdatePollmap();
			}

			return d;
		}

		/// <summary>
		/// Builds the serial port page from fixed registers 1–6, 9 and 10 plus baudA, modeA and
		/// our_addr. Each row carries its own register. Only the listed mode codes get names; any
		/// other value shows "error".
		/// </summary>
		private List<DataPair> PortSetup(ref Int16[] data)
		{
			List<DataPair> d = new List<DataPair>();
			//* Host Port Speed
			d.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[5]), 5, data[5]));
			switch (data[6]) {
				case 1:
					d.Add(new DataPair("Host 232 Mode", "Modbus/no PLC", 6, data[6]));
					break;
				case 9:
					d.Add(new DataPair("Host 232 Mode", "Modbus/DF1 master", 6, data[6]));
					break;
				default:
					d.Add(new DataPair("Host 232 Mode", "error", 6, data[6]));
					break;
			}
			//* Host Baud Rate
			d.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[1]), 1, data[1]));
			//* Host Port Mode
			d.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[2]), 2, data[2]));
			//* Host Addrress
			d.Add(new DataPair("Host 485 Address", data[our_addr].ToString(), our_addr, data[our_addr]));
			//* Slave Port Speed
			d.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[3]), 3, data[3]));
			//* Slave Port Mode
			d.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[4]), 4, data[4]));

			//*  Port 0 stuff
			d.Add(new DataPair("Slave 2 (22,23) Baud", _df.BaudRate(data[9]), 9, data[9]));
			d.Add(new DataPair("Slave 2 (22,23) Mode", _df.PortMode(data[10]), 10, data[10]));

			//*  host port 2 --- this may cause problems on 9220s without firmware that supports this
			d.Add(new DataPair("232-2 Port Baud", _df.BaudRate(data[baudA]), baudA, data[baudA]));
			switch (data[modeA]) {
				case 1:
					d.Add(new DataPair("232-2 Port Mode", "Modbus", modeA, data[modeA]));
					break;
				case 5:
					d.Add(new DataPair("232-2 Port Mode", "cal terminal", modeA, data[modeA]));
					break;
				case 7:
					d.Add(new DataPair("232-2 Port Mode", "Televac", modeA, data[modeA]));
					break;
				case 17:
					d.Add(new DataPair("232-2 Port Mode", "Varian", modeA, data[modeA]));
					break;
				default:
					d.Add(new DataPair("232-2 Port Mode", "error", modeA, data[modeA]));
					break;
			}


			if (!Configurator.Global.I.PollmapInitialized) {
				//* poll defaults
				StandardMap();
				UpdatePollmap();
			}

			return d;
		}

		/// <summary>
		/// Builds one row for each of 28 instrument slots, three registers per slot from Inst_SU.
		/// Each row's address and value lists run from the slot's last register to its first.
		/// </summary>
		private List<DataPair> InstrumentSetup(ref Int16[] data)
		{

			List<DataPair> d = new List<DataPair>();
			List<int> addrs = new List<int>();
			List<short> values = new List<short>();

			for (int i = 0; i < 28; i++) {
				// New lists are created for each slot, so no two rows share a list object.
				addrs = new List<int>();
				values = new List<short>();
				addrs.Add(Inst_SU + i * 3 + 2);
				addrs.Add(Inst_SU + i * 3 + 1);
				addrs.Add(Inst_SU + i * 3 + 0);
				values.Add(data[Inst_SU + i * 3 + 2]);
				values.Add(data[Inst_SU + i * 3 + 1]);
				values.Add(data[Inst_SU + i * 3 + 0]);

				// A zero at 252 + i * 3 leaves the slot blank, and 251 marks it "Reserved". Any
				// other value is shown after "@", with the register at 251 + i * 3 passed to
				// SlavePort. The Reserved row carries no addresses.
				if (data[252 + i * 3] != 0) {
					if (data[252 + i * 3] == 251) {
						d.Add(new DataPair("Instrument " + (i + 1).ToString(), "Reserved"));
					} else {
						d.Add(new DataPair("Instrument " + (i + 1).ToString(), _sc.InstrumentName(data[Inst_SU + i * 3]) + " @ " + data[252 + i * 3].ToString() + " on " + _df.SlavePort(data[251 + i * 3], MY_ID), addrs, values));
					}
				} else {
					d.Add(new DataPair("Instrument " + (i + 1).ToString(), "", addrs, values));
				}

			}

			if (!Configurator.Global.I.PollmapInitialized) {
				//* instrument added to poll list and defaults
				lock (_pollmap) {
					_pollmap.Clear();
					_pollmap.Add(0); //* exportcheck with remaining time
					_pollmap.Add(100);

					//* Relay state of Relay 1
					_pollmap.Add(RLY_STATE_A1);


					//* need main setpoint for intelligent priority point relay function
					_pollmap.Add(300);

					//* Current instrument software version
					_pollmap.Add(product_ID);
					_pollmap.Add(programbuffer);
				}
				UpdatePollmap();
			}

			return d;
		}

		/// <summary>
		/// Builds the zone rows for zone sel. The instrument and zone number use a stride of three
		/// from 522, and the offset uses zone_def_off_t + sel. For example, sel = 2 reads 528, 529
		/// and zone_def_off_t + 2.
		/// </summary>
		private List<DataPair> ZoneAssignment(ref Int16[] data, int sel)
		{

			List<DataPair> d = new List<DataPair>();

			d.Add(new DataPair("Temp Instrument", _df.ILZoneSelection(data[522 + 3 * sel]), 522 + 3 * sel, data[522 + 3 * sel]));
			d.Add(new DataPair("Temp Zone Number", data[523 + 3 * sel].ToString(), 523 + 3 * sel, data[523 + 3 * sel]));
			d.Add(new DataPair("Default Zone Offset, temp", data[zone_def_off_t + sel].ToString(), zone_def_off_t + sel, data[zone_def_off_t + sel]));

			if (!Configurator.Global.I.PollmapInitialized) {
				//* poll defaults
				lock (_pollmap) {
					_pollmap.Clear();
					_pollmap.Add(0); //* exportcheck with remaining time
					_pollmap.Add(100);
					_pollmap.Add(HLA1_SP);
					_pollmap.Add(PID_fstate1);
					_pollmap.Add(product_ID);
					_pollmap.Add(programbuffer);
				}


				UpdatePollmap();
			}
			return d;
		}

		private List<DataPair> FurnaceSetup(ref Int16[] data)
		{
			List<DataPair> d = new List<DataPair>();

			// Only codes 5 and 63 in register 12 have names; any other code shows "error".
			switch (data[12]) {
				case 5:
					d.Add(new DataPair("PVT Type", "Vacuum", 12, data[12]));
					break;
				case 63:
					d.Add(new DataPair("PVT Type", "Test Mode", 12, data[12]));
					break;
				default:
					d.Add(new DataPair("PVT Type", "error", 12, data[12]));
					break;
			}


			d.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), degree, data[degree]));
			d.Add(new DataPair("Atmosphere Instrument", _df.InstrumentAssignment(data[SPP_inst_ATM], MY_ID), SPP_inst_ATM, data[SPP_inst_ATM]));
			d.Add(new DataPair("Temperature Instrument", _df.InstrumentAssignment(data[SPP_inst_TC], MY_ID), SPP_inst_TC, data[SPP_inst_TC]));


			if (data[SPP_inst_EVT] == 0) {
				d.Add(new DataPair("Event Instrument", "internal", SPP_inst_EVT, data[SPP_inst_EVT]));
			} else {
				d.Add(new DataPair("Event Instrument", "PLC", SPP_inst_EVT, data[SPP_inst_EVT]));
			}

			d.Add(new DataPair("Quench Instrument", _df.InstrumentAssignment(data[q_inst], MY_ID), q_inst, data[q_inst]));
			// q_events packs three 4-bit event numbers: bits 0–3 for end, 4–7 for speed and 8–11
			// for run. For example, 0x0321 gives end 1, speed 2 and run 3.
			d.Add(new DataPair("End of quench event", (data[q_events] & 15).ToString(), q_events, data[q_events]));
			d.Add(new DataPair("Quench speed event", ((data[q_events] & 0xf0) >> 4).ToString(), q_events, data[q_events]));
			d.Add(new DataPair("Quench run event", ((data[q_events] & 0xf00) >> 8).ToString(), q_events, data[q_events]));
			d.Add(new DataPair("Vacuum Gauge on RS-232", _df.YN(data[13] & 0x1000), 13, data[13]));

			// The DateTime constructor throws on out-of-range parts such as month 0 or 30
			// February. The catch turns that into "invalid". The valid case prints in the current
			// culture's format.
			try {
				d.Add(new DataPair("Date and Time", new DateTime(data[tm_year], data[tm_mon], data[tm_mday], data[tm_hour], data[tm_min], data[tm_sec]).ToString()));
			} catch {
				d.Add(new DataPair("Date and Time", "invalid"));
			}


			// Any code not listed, including 0, shows as Micrologix Modbus. The PLC type rows
			// carry no register.
			switch (data[31]) {
 			case 1:
 				d.Add(new DataPair("PLC Type", "MCMmodule Modbus"));
 				break;
 			case 2:
	 			d.Add(new DataPair("PLC Type","DF1 PLC5"));
	 			break;
 			case 3:
	 			d.Add(new DataPair("PLC Type","DF1 Slik"));
	 			break;
 			case 4:
	 			d.Add(new DataPair("PLC Type","Modbus TCP"));
	 			break;
 		    case 64:
	 			d.Add(new DataPair("PLC Type","Passive"));
	 			break;
 		    default:
	 			d.Add(new DataPair("PLC Type","Micrologix Modbus"));
	 			break;
 			}

 		d.Add(new DataPair("Default Hold Time", data[def_hold_time].ToString(), def_hold_time, data[def_hold_time]));
 		// EVT_CLEAR and TC_SP_CLEAR are used here as register indices for yes/no flags.
 		d.Add(new DataPair("Clear events/end of recipe", _df.YN(data[EVT_CLEAR]), EVT_CLEAR, data[EVT_CLEAR]));
 		d.Add(new DataPair("Clear TC set point/end of recipe", _df.YN(data[TC_SP_CLEAR]), TC_SP_CLEAR, data[TC_SP_CLEAR]));
	 	d.Add(new DataPair("Slave Event Boards", data[SM_num_brds].ToString(), SM_num_brds, data[SM_num_brds]));

		// Values outside 0–3 show "error".
		switch (data[Act_TC_auto_chk]) {
		case 0:
			d.Add(new DataPair("Load T/C Auto Check", "off", Act_TC_auto_chk, data[Act_TC_auto_chk]));
			break;
		case 1:
			d.Add(new DataPair("Load T/C Auto Check", "enabled", Act_TC_auto_chk, data[Act_TC_auto_chk]));
			break;
		case 2:
			d.Add(new DataPair("Load T/C Auto Check", "enabled, auto time adjust last out", Act_TC_auto_chk, data[Act_TC_auto_chk]));
		 	break;
		case 3:
			d.Add(new DataPair("Load T/C Auto Check", "enabled, auto time adjust all out", Act_TC_auto_chk, data[Act_TC_auto_chk]));
			break;
		default:
			d.Add(new DataPair("Load T/C Auto Check", "error", Act_TC_auto_chk, data[Act_TC_auto_chk]));
			break;
		}


		// Besides the common entries, this page also asks for blocks 800 and 8900 and for
		// AIB_CJ_IN1.
		if (!Configurator.Global.I.PollmapInitialized) {
			//* poll defaults
			lock (_pollmap) {
				_pollmap.Clear();
				_pollmap.Add(0); //* exportcheck with remaining time
				_pollmap.Add(100);
				_pollmap.Add(HLA1_SP);
				_pollmap.Add(800);
				//* Current instrument software version
				_pollmap.Add(product_ID);
				_pollmap.Add(AIB_CJ_IN1);

				//* number of event boards for cycle sub
				_pollmap.Add(8900);


				_pollmap.Add(programbuffer);
			}
			UpdatePollmap();
		}
		return d;
	}


	/// <summary>
	/// Builds the two wait-limit rows. The temperature limit is shown raw, and the atmosphere limit
	/// is formatted through FormatData with 0.
	/// </summary>
	private List<DataPair> WaitLimits(ref Int16[] data)
	{

		List<DataPair> d = new List<DataPair>();
		d.Add(new DataPair("Temp Wait Limit", data[def_limit_t].ToString(), def_limit_t, data[def_limit_t]));
		d.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[def_limit_c], 0), def_limit_c, data[def_limit_c]));

		if (!Configurator.Global.I.PollmapInitialized) {
			//* poll defaults
			StandardMap();
			UpdatePollmap();
		}

		return d;
	}



	/// <summary>
	/// Builds the furnace name row and three PV name rows. Each name's text comes from
	/// _df.FurnaceName over ten registers.
	/// </summary>
	private List<DataPair> FurnaceName(ref Int16[] data)
	{

		List<DataPair> d = new List<DataPair>();

		List<int> addrs = new List<int>();
		List<System.Int16> values = new List<System.Int16>();

		for (int i = 0; i < 10; i++) {
			addrs.Add(PVT_name + i);
			values.Add(data[PVT_name + i]);
		}
		// Only this row carries its ten register addresses from PVT_name, together with their
		// values.
		d.Add(new DataPair("Furnace Name", _df.FurnaceName(ref data, PVT_name, 20), addrs, values));


		addrs = new List<int>();
		values = new List<System.Int16>();
		for (int i = 0; i < 10; i++) {
			addrs.Add(PV1_name + i);
			values.Add(data[PV1_name + i]);
		}
		d.Add(new DataPair("PV1 Name", _df.FurnaceName(ref data, PV1_name, 20)));


		addrs = new List<int>();
		values = new List<System.Int16>();
		for (int i = 0; i < 10; i++) {
			addrs.Add(PV2_name + i);
			values.Add(data[PV2_name + i]);
		}
		d.Add(new DataPair("PV2 Name", _df.FurnaceName(ref data, PV2_name, 20)));


		addrs = new List<int>();
		values = new List<System.Int16>();
		for (int i = 0; i < 10; i++) {
			addrs.Add(PV3_name + i);
			values.Add(data[PV3_name + i]);
		}
		d.Add(new DataPair("PV3 Name", _df.FurnaceName(ref data, PV3_name, 20)));

		if (!Configurator.Global.I.PollmapInitialized) {
			//* need units strings as well for this and atm data - also need system variable SX_PV2_format for "short" variable
			lock (_pollmap) {
				_pollmap.Clear();
				_pollmap.Add(0); //* exportcheck with remaining time
				_pollmap.Add(100);
				_pollmap.Add(300);
				_pollmap.Add(product_ID);
				_pollmap.Add(programbuffer);
			}

			UpdatePollmap();
		}

		return d;
	}

}

}
