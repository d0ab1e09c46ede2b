/*
 * Turns a snapshot of instrument values (the short array passed as data) into lists of DataPair
 * rows for the setup pages. Most rows carry a label, display text, the index into data that the
 * text came from, and the raw value at that index. Most page builders then reset the poll list
 * through StandardMap while holding a lock on _pollmap, append page-specific entries, and call
 * UpdatePollmap after the lock is released. ProbeSetup differs: it rebuilds the list only while
 * Global.I.PollmapInitialized is false and never calls UpdatePollmap.
 */
using Configurator;
using JalriTec;
using System;
using System.Collections.Generic;

namespace BrasaTec.Instrument
{
	public partial class BrasaTec9215 : InstrumentBase
	{
		/// <summary>
		/// Builds the page from two blocks of the same layout; sel picks the block. Each row points
		/// at the shifted index, so a later write goes to the block that was shown.
		/// </summary>
		private List<DataPair> MGA(ref short[] data, int sel)
		{
			List<DataPair> d = new List<DataPair>();
			int offset = 0;

			// Any positive sel moves every read by poll_size, so sel values 1 and 2 show the same
			// block. Zero or a negative value reads the first block unshifted.
			if (sel > 0) {
				offset += poll_size;
			}

			d.Add(new DataPair("IR %C", _df.FormatData(data[IR_carbon + offset], 2), IR_carbon + offset, data[IR_carbon + offset]));
			d.Add(new DataPair("IR CO Factor", _df.FormatData(data[IR_COF + offset], 0), IR_COF + offset, data[IR_COF + offset]));
			d.Add(new DataPair("IR Process Factor", _df.FormatData(data[IR_PF + offset], 0), IR_PF + offset, data[IR_PF + offset]));
			d.Add(new DataPair("IR equivalent mV", _df.FormatData(data[IR_MV + offset], 0), IR_MV + offset, data[IR_MV + offset]));
			d.Add(new DataPair("IR Temperature", _df.FormatData(data[IR_temperature + offset], 0), IR_temperature + offset, data[IR_temperature + offset]));

			d.Add(new DataPair("Probe %C", _df.FormatData(data[probe_carbon + offset], 2), probe_carbon + offset, data[probe_carbon + offset]));
			d.Add(new DataPair("Probe CO Factor", _df.FormatData(data[probe_COF + offset], 0), probe_COF + offset, data[probe_COF + offset]));
			d.Add(new DataPair("Probe Process Factor", _df.FormatData(data[probe_PF + offset], 0), probe_PF + offset, data[probe_PF + offset]));
			d.Add(new DataPair("Probe mV", _df.FormatData(data[probe_MV + offset], 0), probe_MV + offset, data[probe_MV + offset]));
			d.Add(new DataPair("Probe Temperature", _df.FormatData(data[probe_temperature + offset], 0), probe_temperature + offset, data[probe_temperature + offset]));

			// Any nonzero value shows "running", and only zero shows "off".
			if (data[pump + offset] != 0) {
				d.Add(new DataPair("Pump", "running", pump + offset, data[pump + offset]));
			} else {
				d.Add(new DataPair("Pump", "off", pump + offset, data[pump + offset]));
			}

			// Values 0 to 5 map to named states. Anything else, including negative values, shows
			// "status word error" and still keeps the raw value.
			switch (data[MGA_base_status + offset]) {
				case 0:
					d.Add(new DataPair("Status", "OFF", MGA_base_status + offset, data[MGA_base_status + offset]));
					break;
				case 1:
					d.Add(new DataPair("Status", "pump delay ON", MGA_base_status + offset, data[MGA_base_status + offset]));
					break;
				case 2:
					d.Add(new DataPair("Status", "sample delay", MGA_base_status + offset, data[MGA_base_status + offset]));
					break;
				case 3:
					d.Add(new DataPair("Status", "measure delay", MGA_base_status + offset, data[MGA_base_status + offset]));
					break;
				case 4:
					d.Add(new DataPair("Status", "delay OFF", MGA_base_status + offset, data[MGA_base_status + offset]));
					break;
				case 5:
					d.Add(new DataPair("Status", "ON", MGA_base_status + offset, data[MGA_base_status + offset]));
					break;
				default:
					d.Add(new DataPair("Status", "status word error", MGA_base_status + offset, data[MGA_base_status + offset]));
					break;
			}

			// Collects a name for each set alarm bit, each followed by ", ". Only bits 1, 2, 4, 8
			// and 64 are decoded, so a word of 16 alone shows "none".
			string t = "";
			if ((data[MGA_alarm_bits + offset] & 1) == 1) {
				t = "low flow, ";
			}
			if ((data[MGA_alarm_bits + offset] & 2) != 0) {
				t = t + "base communications, ";
			}
			if ((data[MGA_alarm_bits + offset] & 4) != 0) {
				t = t + "max factor, ";
			}
			if ((data[MGA_alarm_bits + offset] & 8) != 0) {
				t = t + "min factor, ";
			}
			if ((data[MGA_alarm_bits + offset] & 64) != 0) {
				t = t + "programmer alarm, ";
			}
			// Removes the trailing ", ". For a word of 5 the text "low flow, max factor, " becomes
			// "low flow, max factor". An empty result becomes "none".
			if (t.Length > 0) {
				t = t.Substring(0, t.Length - 2);
			} else {
				t = "none";
			}
			d.Add(new DataPair("Alarms", t, MGA_alarm_bits + offset, data[MGA_alarm_bits + offset]));

			// Six gas slots are spaced modeE entries apart, so slot i reads Gas_1_* + offset + i *
			// modeE. A slot is listed only when its sel entry is positive. That entry is also
			// passed as the second FormatData argument for the value.
			for (int i = 0; i < 6; i++) {
				if (data[Gas_1_sel + offset + i * modeE] > 0) {
					if (data[Gas_1_sel + offset + i * modeE] != 0) {
						// The message code chooses the prefix. Code 0 repeats "Gas n:", codes 1 to
						// 12 give a named quantity, and any other code shows the bare value.
						// GasUnits then appends the units suffix.
						switch (data[Gas_1_msg + offset + i * modeE]) {
							case 0:
								d.Add(new DataPair("Gas " + (i + 1), "Gas " + (i + 1) + ": " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 1:
								d.Add(new DataPair("Gas " + (i + 1), "CO: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 2:
								d.Add(new DataPair("Gas " + (i + 1), "CO2: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 3:
								d.Add(new DataPair("Gas " + (i + 1), "CH4: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 4:
								d.Add(new DataPair("Gas " + (i + 1), "H2: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 5:
								d.Add(new DataPair("Gas " + (i + 1), "O2: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 6:
								d.Add(new DataPair("Gas " + (i + 1), "CO/CO2 Ratio: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 7:
								d.Add(new DataPair("Gas " + (i + 1), "Probe mV: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 8:
								d.Add(new DataPair("Gas " + (i + 1), "Probe TC: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 9:
								d.Add(new DataPair("Gas " + (i + 1), "Probe %C: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 10:
								d.Add(new DataPair("Gas " + (i + 1), "IR %C: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 11:
								d.Add(new DataPair("Gas " + (i + 1), "NH3: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							case 12:
								d.Add(new DataPair("Gas " + (i + 1), "DP: " + _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
							default:
								d.Add(new DataPair("Gas " + (i + 1), _df.FormatData(data[Gas_1_val + offset + i * modeE], data[Gas_1_sel + offset + i * modeE]) + GasUnits(data[Gas_1_units + offset + i * modeE]), Gas_1_val + offset + i * modeE, data[Gas_1_val + offset + i * modeE]));
								break;
						}
					}
				}
			}

			// Besides the standard entries, this page adds Cooler_ON and 2600 to the poll list.
			lock (_pollmap) {
				this.StandardMap();
				_pollmap.Add(Cooler_ON);
				_pollmap.Add(2600);
			}
			UpdatePollmap();

			return d;
		}
		/// <summary>
		/// Maps a units code to its suffix: 1 is "%", 2 is "°F" and 3 is "°C". Every other code,
		/// including 0, gives an empty string, so the value is shown with no units.
		/// </summary>
		private string GasUnits(short d)
		{
			switch (d) {
				case 1:
					return "%";
				case 2:
					return "°F";
				case 3:
					return "°C";
				default:
					return "";
			}
		}
		/// <summary>
		/// Lists 48 event states, taken one bit at a time from three 16-bit words. A row uses the
		/// name from c.output_events when the list reaches that far and the name is not empty;
		/// otherwise the row is "Event i". These rows carry no index or raw value.
		/// </summary>
		private List<DataPair> ManualEvent(ref short[] data, ref Controller c)
		{
			List<DataPair> d = new List<DataPair>();
			short evt = 0;
			int regoffset = 0;

			for (int i = 0; i < 48; i++) {
				if (c.output_events.Count > i) {
					// Events 0 to 15 read data[p_off + 5 + 8], events 16 to 31 read p_off + 5 +
					// IN3_type, and events 32 to 47 read p_off + 5 + AD3_fil_time. Subtracting
					// regoffset * 16 gives the bit number inside the word: event 20 is bit 4 of
					// the second word.
					if (i < 16) {
						regoffset = 0;
						evt = data[p_off + 5 + 8];
					} else if ((i > 15) && (i < 32)) {
						regoffset = 1;
						evt = data[p_off + 5 + IN3_type];
					} else {
						regoffset = 2;
						evt = data[p_off + 5 + AD3_fil_time];
					}
					if (c.output_events[i].Length > 0) {
						d.Add(new DataPair(c.output_events[i], _df.BinaryString(evt, i - regoffset * 16, "ON", "off")));
					} else {
						d.Add(new DataPair("Event " + i, _df.BinaryString(evt, i - regoffset * 16, "ON", "off")));
					}
				} else {
					// When the controller has fewer names, the bit is found with i % 16 instead.
					// This picks the same word and bit as the named branch.
					d.Add(new DataPair("Event " + i, _df.BinaryString(i < 16 ? data[p_off + 5 + 8] : (i < 32 ? data[p_off + 5 + IN3_type] : data[p_off + 5 + AD3_fil_time]), i % 16, "ON", "off")));
				}
			}

			// These two closing rows have empty text and no index.
			d.Add(new DataPair("Turn off all events", ""));
			d.Add(new DataPair("Turn ON all events", ""));

			lock(_pollmap) {
				this.StandardMap();
			}
			UpdatePollmap();

			return d;
		}
		/// <summary>
		/// Shows each burnoff value as its raw integer, with no scaling. Only bit 0 of Dig_IN_usage
		/// decides whether the input is shown as "start BO" or "event".
		/// </summary>
		private List<DataPair> ProbeSetup(ref short[] data)
		{
			List<DataPair> d = new List<DataPair>();

			d.Add(new DataPair("Burnoff Time (sec)", data[BO_time].ToString(), BO_time, data[BO_time]));
			d.Add(new DataPair("Burnoff Rec. Wait Time (sec)", data[BO_rec_wait].ToString(), BO_rec_wait, data[BO_rec_wait]));
			d.Add(new DataPair("Burnoff Interval (min)", data[BO_interval].ToString(), BO_interval, data[BO_interval]));
			d.Add(new DataPair("Burnoff Minimum Millivolts", data[BO_min_MV].ToString(), BO_min_MV, data[BO_min_MV]));
			d.Add(new DataPair("Burnoff Maximum Temperature", data[BO_max_TC].ToString(), BO_max_TC, data[BO_max_TC]));
			d.Add(new DataPair("Digital IN 4 Assignment", _df.BinaryString(data[Dig_IN_usage], 0, "start BO", "event"), Dig_IN_usage, data[Dig_IN_usage]));

			// The poll list is rebuilt here only while the global flag is still false, and the
			// flag is then set. UpdatePollmap is not called on this page.
			if (!(Global.I.PollmapInitialized)) {
				lock(_pollmap) {
					this.StandardMap();
				}
				Global.I.PollmapInitialized = true;
			}
			return d;
		}
		/// <summary>
		/// sel picks one of several loops. Entries grouped in fives move by 5 * sel and entries
		/// grouped in fours move by 4 * sel. For example, sel = 1 reads Prop_band + 5 and
		/// Control_mode + 4.
		/// </summary>
		private List<DataPair> PIDSetup(ref short[] data, int sel)
		{
			List<DataPair> d = new List<DataPair>();

			int p1off = 5 * sel;
			int p2off = 4 * sel;
			double val;

			d.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[Prop_band + p1off], 1), Prop_band + p1off, data[Prop_band + p1off]));
			// A proportional band of zero shows Reset and Rate as raw integers. Any other band
			// passes them through FormatData with 2.
			if (data[Prop_band + p1off] == 0) {
				d.Add(new DataPair("Reset", data[Reset + p1off].ToString(), Reset + p1off, data[Reset + p1off]));
				d.Add(new DataPair("Rate", data[Rate + p1off].ToString(), Rate + p1off, data[Rate + p1off]));
			} else {
				d.Add(new DataPair("Reset", _df.FormatData(data[Reset + p1off], 2), Reset + p1off, data[Reset + p1off]));
				d.Add(new DataPair("Rate", _df.FormatData(data[Rate + p1off], 2), Rate + p1off, data[Rate + p1off]));
			}

			// Only the low two bits of the mode word choose the mode: 1 is Single Reverse, 2 is
			// Dual Direct, 3 is Single Direct, and 0 is Dual Reverse. Higher bits hold the flags
			// read below.
			switch (data[Control_mode + p2off] & 3) {
				case 1:
					d.Add(new DataPair("Mode", "Single Reverse", Control_mode + p2off, data[Control_mode + p2off]));
					break;
				case 2:
					d.Add(new DataPair("Mode", "Dual Direct", Control_mode + p2off, data[Control_mode + p2off]));
					break;
				case 3:
					d.Add(new DataPair("Mode", "Single Direct", Control_mode + p2off, data[Control_mode + p2off]));
					break;
				default:
					d.Add(new DataPair("Mode", "Dual Reverse", Control_mode + p2off, data[Control_mode + p2off]));
					break;
			}

			d.Add(new DataPair("Integral Preset", data[integral_preset + p2off].ToString(), integral_preset + p2off, data[integral_preset + p2off]));
			d.Add(new DataPair("Cycle Time", data[Cycle_time + p1off].ToString(), Cycle_time + p1off, data[Cycle_time + p1off]));

			// Mask 3584 keeps bits 9 to 11, and the shift turns them into 0 to 7. A mode word of
			// 0x0600 gives pctidx 3. Zero shows "OFF".
			int pctidx = (data[Control_mode + p2off] & 3584) >> 9;
			if (pctidx > 0) {
				d.Add(new DataPair("Setpoint Change Limit", (relay7_assign - pctidx * modeE) + "%", Control_mode + p2off, data[Control_mode + p2off]));
			} else {
				d.Add(new DataPair("Setpoint Change Limit", "OFF", Control_mode + p2off, data[Control_mode + p2off]));
			}

			d.Add(new DataPair("Low Limit", data[Control_low_limit + p2off].ToString(), Control_low_limit + p2off, data[Control_low_limit + p2off]));
			d.Add(new DataPair("High Limit", data[Control_high_limit + p2off].ToString(), Control_high_limit + p2off, data[Control_high_limit + p2off]));
			// Each flag row tests one bit of the same mode word: 256, 32, 64, 128 and 8. Each row
			// keeps the mode word's index, so editing any of them targets that one word.
			d.Add(new DataPair("0 set point stops control", _df.YN(data[Control_mode + p2off] & 256), Control_mode + p2off, data[Control_mode + p2off]));
			d.Add(new DataPair("IN1 high input shuts down ctrl", _df.YN(data[Control_mode + p2off] & 32), Control_mode + p2off, data[Control_mode + p2off]));
			d.Add(new DataPair("IN2 high input shuts down ctrl", _df.YN(data[Control_mode + p2off] & 64), Control_mode + p2off, data[Control_mode + p2off]));
			d.Add(new DataPair("IN3 high input shuts down ctrl", _df.YN(data[Control_mode + p2off] & 128), Control_mode + p2off, data[Control_mode + p2off]));
			d.Add(new DataPair("PID auto switch", _df.YN(data[Control_mode + p2off] & 8), Control_mode + p2off, data[Control_mode + p2off]));
			d.Add(new DataPair("Switch Point PID 1->2", data[PID_1_SW_1 + p1off].ToString(), PID_1_SW_1 + p1off, data[PID_1_SW_1 + p1off]));
			d.Add(new DataPair("Switch Point PID 2->3", data[PID_1_SW_2 + p1off].ToString(), PID_1_SW_2 + p1off, data[PID_1_SW_2 + p1off]));
			// The overshoot gain moves by 1 per loop, the setpoint limits by 2, and the output
			// accumulators by 3. For sel = 1 this gives OSL_gain1 + 1, LP_SP_LL + 2 and PO_acc1P +
			// 3.
			d.Add(new DataPair("Overshoot limit gain", data[OSL_gain1 + sel].ToString(), OSL_gain1 + sel, data[OSL_gain1 + sel]));

			d.Add(new DataPair("Setpoint Lower Limit", data[LP_SP_LL + sel * 2].ToString(), LP_SP_LL + sel * 2, data[LP_SP_LL + sel * 2]));
			d.Add(new DataPair("Setpoint Upper Limit", data[LP_SP_UL + sel * 2].ToString(), LP_SP_UL + sel * 2, data[LP_SP_UL + sel * 2]));

			// The positive and negative totals come from CalculateAccumulatedOutput. A return of
			// -1 is shown as "Not available"; any other value is shown with one decimal place.
			val = this.CalculateAccumulatedOutput(sel, true);
			if (val == -1) {
				d.Add(new DataPair("Positive Output Accumulator", "Not available", PO_acc1P + sel * 3, data[PO_acc1P + sel * 3]));
			} else {
				d.Add(new DataPair("Positive Output Accumulator", val.ToString("0.0"), PO_acc1P + sel * 3, data[PO_acc1P + sel * 3]));
			}

			val = this.CalculateAccumulatedOutput(sel, false);
			if (val == -1) {
				d.Add(new DataPair("Negative Output Accumulator", "Not available", PO_acc1 + sel * 3, data[PO_acc1 + sel * 3]));
			} else {
				d.Add(new DataPair("Negative Output Accumulator", val.ToString("0.0"), PO_acc1 + sel * 3, data[PO_acc1 + sel * 3]));
			}

			// This page adds EVT_one_cntr, PO_acc1P, 600 and 9500 to the standard poll list.
			lock (_pollmap) {
				this.StandardMap();
				_pollmap.Add(EVT_one_cntr);
				_pollmap.Add(PO_acc1P);
				_pollmap.Add(600);
				_pollmap.Add(9500);
			}

			UpdatePollmap();
			return d;
		}
		/// <summary>
		/// Shows the single value at p_off + 322 as a raw integer and rebuilds only the standard
		/// poll list.
		/// </summary>
		private List<DataPair> EventRunProgramSetup(ref short[] data)
		{
			List<DataPair> d = new List<DataPair>();

			d.Add(new DataPair("Program number to run", data[p_off + 322].ToString(), p_off + 322, data[p_off + 322]));

			lock(_pollmap) {
				this.StandardMap();
			}
			UpdatePollmap();

			return d;
		}
		/// <summary>
		/// The enable word maps 1 to "on" and 2 to "on + alarms". Every other value, including 0,
		/// shows "off".
		/// </summary>
		private List<DataPair> LoadTCSetup(ref short[] data)
		{
			List<DataPair> d = new List<DataPair>();

			switch (data[p_off + 93]) {
				case 1:
					d.Add(new DataPair("Load TC Enable", "on", p_off + 93, data[p_off + 93]));
					break;
				case 2:
					d.Add(new DataPair("Load TC Enable", "on + alarms", p_off + 93, data[p_off + 93]));
					break;
				default:
					d.Add(new DataPair("Load TC Enable", "off", p_off + 93, data[p_off + 93]));
					break;
			}

			long lo, hi;
			lo = data[p_off + 94];
			hi = data[p_off + 95];

			// A short above 32767 arrives as a negative number, so adding 65536 restores its
			// unsigned value: -1 becomes 65535. Without this, the shift below would mix in sign
			// bits.
			if (lo < 0) {
				lo += 65536;
			}
			if (hi < 0) {
				hi += 65536;
			}

			long d2;
			// Joins the two words into one 32-bit mask, with p_off + 95 as the high half. Bit 0
			// marks the control thermocouple.
			d2 = (hi << 16) + lo; //deal with the bits
			d.Add(new DataPair("Control TC", _df.BinaryString((int)(d2 & 1), "active", ""), p_off + 94, data[p_off + 94]));

			// Each shift brings the next bit to position 0, so loop i tests bit i for i from 1 to
			// 24. Bits 1 to 15 come from the low word and bits 16 to 24 from the high word, which
			// is why the index switches at 16. In the format "TC #", the '#' is a digit
			// placeholder, so label 5 reads "TC 5".
			for (int i = 1; i < 25; i++) {
				d2 = d2 >> 1;
				if (i < 16) {
					d.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(d2 & 1), "active", ""), p_off + 94, data[p_off + 94]));
				} else {
					d.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(d2 & 1), "active", ""), p_off + 95, data[p_off + 95]));
				}
			}

			lock (_pollmap) {
				this.StandardMap();
			}
			UpdatePollmap();
			return d;
		}
		/// <summary>
		/// Reads the port settings from fixed indices at the start of data, except the Slave 2 mode
		/// at modeE and the 232-2 baud at baudA.
		/// </summary>
		private List<DataPair> PortSetup(ref short[] data)
		{
			List<DataPair> d = new List<DataPair>();

			d.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[5]), 5, data[5]));

			// Only 1 and 9 are known Host 232 modes; any other value shows "error".
			switch (data[6]) {
				case 1:
					d.Add(new DataPair("Host 232 Mode", "Modbus/no PLC", 6, data[6]));
					break;
				case 9:
					d.Add(new DataPair("Host 232 Mode", "Modbus master/PLC", 6, data[6]));
					break;
				default:
					d.Add(new DataPair("Host 232 Mode", "error", 6, data[6]));
					break;
			}

			d.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[1]), 1, data[1]));
			d.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[2]), 2, data[2]));
			d.Add(new DataPair("Host 485 Address", data[14].ToString(), 14, data[14]));
			d.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[3]), 3, data[3]));
			d.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[4]), 4, data[4]));
			d.Add(new DataPair("Slave 2 (22,23) Baud", _df.BaudRate(data[9]), 9, data[9]));
			d.Add(new DataPair("Slave 2 (22,23) Mode", _df.PortMode(data[modeE]), modeE, data[modeE]));
			d.Add(new DataPair("232-2 Port Baud", _df.BaudRate(data[baudA]), baudA, data[baudA]));

			// PLC codes 1, 2, 3 and 64 have names. Every other value, 0 included, shows
			// "Micrologix Modbus".
			switch (data[31]) {
				case 1:
					d.Add(new DataPair("PLC Type", "MCMmodule Modbus", 31, data[31]));
					break;
				case 2:
					d.Add(new DataPair("PLC Type", "DF1 PLC5", 31, data[31]));
					break;
				case 3:
					d.Add(new DataPair("PLC Type", "DF1 Slik", 31, data[31]));
					break;
				case 64:
					d.Add(new DataPair("PLC Type", "Passive", 31, data[31]));
					break;
				default:
					d.Add(new DataPair("PLC Type", "Micrologix Modbus", 31, data[31]));
					break;
			}

			// This page adds index 0 and EVT_one_cntr to the standard poll list.
			lock(_pollmap) {
				this.StandardMap();
				_pollmap.Add(0);
				_pollmap.Add(EVT_one_cntr);
			}

			UpdatePollmap();
			return d;
		}
		/// <summary>
		/// Each of the num_inst instruments owns three consecutive entries starting at Inst_SU + 3
		/// * i. They are listed in reverse order, so for i = 2 the row holds Inst_SU + 8, + 7 and +
		/// 6 with matching values.
		/// </summary>
		private List<DataPair> InstrumentSetup(ref short[] data)
		{
			List<DataPair> d = new List<DataPair>();
			List<int> numbers = new List<int>();
			List<short> values = new List<short>();

			for (int i = 0; i < num_inst; i++) {
				numbers = new List<int>();
				values = new List<short>();
				numbers.Add(Inst_SU + 3 * i + 2);
				numbers.Add(Inst_SU + 3 * i + 1);
				numbers.Add(Inst_SU + 3 * i);
				values.Add(data[Inst_SU + 3 * i + 2]);
				values.Add(data[Inst_SU + 3 * i + 1]);
				values.Add(data[Inst_SU + 3 * i]);
				// The entry at 252 + 3 * i decides the text. Zero shows an empty entry that still
				// carries the three indices. 251 shows "Reserved" with no indices. Any other value
				// shows a name, an "@" address and a port, built from Inst_SU + 3 * i and 251 + 3
				// * i.
				if (data[252 + 3 * i] != 0) {
					if (data[252 + 3 * i] == 251) {
						d.Add(new DataPair("Instrument " + (i + 1), "Reserved"));
					} else {
						d.Add(new DataPair("Instrument " + (i + 1), _sc.InstrumentName(data[Inst_SU + 3 * i]) + " @ " + data[252 + 3 * i] + " on " + _df.SlavePort(data[251 + 3 * i], MY_ID), numbers, values));
					}
				} else {
					d.Add(new DataPair("Instrument " + (i + 1), "", numbers, values));
				}
			}

			// This page adds Inst_SU to the standard poll list.
			lock(_pollmap) {
				this.StandardMap();
				_pollmap.Add(Inst_SU);
			}
			UpdatePollmap();

			return d;
		}
		/// <summary>
		/// sel picks a zone. The instrument and zone-number pairs move by 3 per zone, starting at
		/// p_off + 272 for the atmosphere pair and p_off + 257 for the temperature pair. The
		/// default offsets move by 1, at p_off + 301 and p_off + 296. For sel = 2, the atmosphere
		/// pair is p_off + 278 and p_off + 279.
		/// </summary>
		private List<DataPair> ZoneAssignment(ref short[] data, int sel)
		{
			List<DataPair> d = new List<DataPair>();

			d.Add(new DataPair("Atm Instrument", _df.ILZoneSelection(data[p_off + 272 + 3 * sel]), p_off + 272 + 3 * sel, data[p_off + 272 + 3 * sel]));

			d.Add(new DataPair("Atm Zone Number", data[p_off + 273 + 3 * sel].ToString(), p_off + 273 + 3 * sel, data[p_off + 273 + 3 * sel]));

			// Casts the value at p_off + Inst_SU to Recipe.SPP2Type and compares it with
			// SPP2_8100.
			Recipe.SPP2Type spp = (Recipe.SPP2Type) data[p_off + Inst_SU];
			if (spp == Recipe.SPP2Type.SPP2_8100) {
				d.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[p_off + 301 + sel], 2), p_off + 301 + sel, data[p_off + 301 + sel]));
			} else {
				d.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[p_off + 301 + sel], 2), p_off + 301 + sel, data[p_off + 301 + sel]));
			}

			d.Add(new DataPair("Temp Instrument", _df.ILZoneSelection(data[p_off + 257 + 3 * sel]), p_off + 257 + 3 * sel, data[p_off + 257 + 3 * sel]));
			d.Add(new DataPair("Temp Zone Number", data[p_off + 257 + 1 + 3 * sel].ToString(), p_off + 257 + 1 + 3 * sel, data[p_off + 257 + 1 + 3 * sel]));
			// The temperature offset is shown as a raw integer, while the atmosphere offset above
			// goes through FormatData with 2.
			d.Add(new DataPair("Default Zone Offset, temp", data[p_off + 296 + sel].ToString(), p_off + 296 + sel, data[p_off + 296 + sel]));

			lock (_pollmap) {
				this.StandardMap();
			}
			UpdatePollmap();

			return d;
		}
	}
}
