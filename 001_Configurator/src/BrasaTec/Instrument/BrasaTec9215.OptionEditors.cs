/*
 * Maps option-page rows of an instrument's settings to editing prompts and dialogs, and returns
 * the edits as a List<DataPair>. Each method takes a row index idx, and sometimes a sub_idx for
 * repeated blocks, and turns them into a register position in the short[] data image. It then
 * hands that position to an editing helper or form. Several methods first read data to choose
 * labels, ranges or the editor kind, most often data[12] under different enum types. Any unlisted
 * row returns an empty list. EditGenericTables also rebuilds the shared _pollmap before it shows
 * its dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JalriTec;

namespace BrasaTec.Instrument
{
	/// <summary>
	/// Handles 9210-based instruments
	/// </summary>
	public partial class BrasaTec9215 : InstrumentBase
	{
		/// <summary>
		/// Two separate row tables are chosen by IsVersion2, so the same idx can mean different
		/// settings. For example, idx 3 edits the input type in the version-2 table but a
		/// control-source toggle in the other table. Only the selected case writes to changes, and
		/// an unlisted idx returns a fresh empty list.
		/// </summary>
		List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
		{
			// Starts empty so that paths which assign nothing return no edits. This covers
			// version-2 row 3 when data[0] > 208 but data[12] is neither PVT_DFNC nor PVT_FNC, and
			// row 30 when its dialog is not confirmed.
			List<DataPair> changes = new List<DataPair>();
			// opt holds display labels; in row 2 it runs parallel to op, so the i-th label is
			// paired with the i-th InstrumentOp value.
			List<string> opt = new List<string>();
			List<Int16> op = new List<Int16>();
			Configurator.frmEditList row;
			// The version-2 table has 31 rows (0–30) and the other has 25 (0–24); rows past those
			// ends fall to the default.
			if (IsVersion2)
			{
				switch (idx)
				{
					case 0: // change device name
						changes = _df.EditText("Enter new device name", p_off + 328, IN1_DP);
						break;
					case 1: // change time/date
						changes = _df.EditNumber("Enter new Date and Time", tm_year, DateTime.Now);
						break;
					case 2: // change element, nitriding, fnc
						opt.Add("% Carbon");
						opt.Add("Nitrider");
						opt.Add("FNC");
						op.Add((Int16)InstrumentOp.Carburize);
						op.Add((Int16)InstrumentOp.Nitride);
						op.Add((Int16)InstrumentOp.FNC);
						// Register 12 gets one of the three InstrumentOp values listed in op. The
						// trailing -1, 16 pair matches what row 30 passes to frmEditList for
						// Probe_SRC.
						changes = _df.EditList(ref data, 12, opt, op, -1, 16);
						break;
					case 3: // change type of input
						
						// The list of input types depends on data[0]: above 208 the choice comes
						// from a list chosen by mode, and at 208 or below it is a two-way toggle
						// at position 2 of Option_mode.
						if (data[0] > 208)
						{
							// data[12] is read here as a ModeType; any other mode adds no labels
							// and leaves changes empty.
							switch (data[12])
							{
								// DFNC
								case (short)ModeType.PVT_DFNC:
									// The third label, "not defined", keeps the later labels at
									// their list positions, so "H2 & Kn" stays at index 2.
									opt.Add("H2 & Dissociation");
									opt.Add("not defined");
									opt.Add("H2 & Kn");
									opt.Add("H2 & Super Kn");
									changes = _df.EditList(ref data, Option_mode, opt, 1, 3);
									break;
								// FNC
								case (short)ModeType.PVT_FNC:
									// The FNC list has eight labels but passes the same trailing
									// (1, 3) pair as the four-label DFNC list.
									opt.Add("DA");
									opt.Add("Super Kn");
									opt.Add("Kn");
									opt.Add("Super Kn");
									opt.Add("Carburizing Potential");
									opt.Add("Carburizing Potential");
									opt.Add("Kc");
									opt.Add("Ko");
									changes = _df.EditList(ref data, Option_mode, opt, 1, 3);
									break;
							}
						}
						else
							changes = _df.ToggleEdit(ref data, Option_mode, "H2 & Dissociation", "H2 & Nitriding Potential", 2);
						break;
					case 4: // change control source (plc or fm4 input)
						changes = _df.EditYesNo(ref data, Option_mode, 5);
						break;
					case 5: // change from monitor to control, only in 9210 config
						changes = _df.ToggleEdit(ref data, Option_mode, "monitor", "control", 8); 
						break;
					case 6: // change from edit external set point to pressure or temperature, only in 9210 config
						opt.Add("none");
						opt.Add("Pressure control");
						opt.Add("not defined");
						opt.Add("Temperature");
						changes = _df.EditList(ref data, Option_mode, opt, 9, 2);
						break;
					case 7: // change where to monitor for temperature changes
						changes = _df.EditLCInstrumentAssignments(ref data, 25251, num_inst);
						break;
					case 8: // change where to monitor for recovery wait
						changes = _df.EditLCInstrumentAssignments(ref data, 25252, num_inst);
						break;
					case 9: // change digital input assignments
						changes = _df.EditLCEventInstrumentAssignments(ref data, 25253, num_inst);
						break;
					case 10: // change 02 reference instrument assignments
						changes = _df.EditLCInstrumentAssignments(ref data, 25254, num_inst);
						break;
					case 11: // change display instrument a
						// Labels run from "0" to degree-1; with degree 4 the list is
						// "0","1","2","3". Rows 11–13 share register 25255 and differ only in the
						// position argument 0, 4 or 8.
						for (int i = 0; i < degree; i++)
							opt.Add(i.ToString());
						changes = _df.EditList(ref data, 25255, opt, 0, 4);
						break;
					case 12: // change display instrument b
						for (int i = 0; i < degree; i++)
							opt.Add(i.ToString());
						changes = _df.EditList(ref data, 25255, opt, 4, 4);
						break;
					case 13: // change display instrument c
						for (int i = 0; i < degree; i++)
							opt.Add(i.ToString());
						changes = _df.EditList(ref data, 25255, opt, 8, 4);
						break;
					case 14: // change display instrument d
						// Row 14 puts "none" at index 0 and then "Input 1" onward, so with degree
						// 4 it has the same four entries as rows 11–13 but with different wording.
						opt.Add("none");
						for (int i = 1; i < degree; i++)
							opt.Add("Input " + i.ToString());
						changes = _df.EditList(ref data, 25255, opt, 12, 4);
						break;
					case 15: // toggle slidewire only in 9210 config
						changes = _df.EditYesNo(ref data, Option_mode, 12);
						break;
					case 16: // toggle hydrogen monitoring only in 9210 config
						changes = _df.EditYesNo(ref data, Option_mode, 13);
						break;
					case 17: // change support for O2 probe in 9210 config
						changes = _df.EditYesNo(ref data, Option_mode, 14);
						break;
					case 18: // toggle dewpoint enable only in 9210 config???
						changes = _df.EditYesNo(ref data, Option_mode, 15);
						break;
					case 19: // temp degree only in 9210 config
						// The unit toggle uses register 15 directly, not Option_mode.
						changes = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
						break;
					case 20: // thouroughness only in 9210 config
						changes = _df.ToggleEdit(ref data, p_off + 338, "no", "yes", 0);
						break;
					case 21: // change auto alarm depending on control instrument
						changes = _df.EditYesNo(ref data, Option_mode, 4);
						break;
					case 22: // change power failure option
						changes = _df.EditYesNo(ref data, Option_mode, 6);
						break;
					case 23: // change use of digital inputs
						changes = _df.ToggleEdit(ref data, Dig_IN_usage, "Event 1 active to event 2 active", "Event 2 active time", 1);
						break;
					case 24: // change use of digital inputs
						changes = _df.ToggleEdit(ref data, Dig_IN_usage, "no", "yes", 3);
						break;
					case 25: // change fnc/nitride input to gt/nr
						changes = _df.ToggleEdit(ref data, FNC_Mode_PVT, "FNC", "Nitrider", 0);
						break;
					case 26: // change remote program set point instrument
						// No data reference is passed; the prompt states that 0 means the internal
						// loop, and the allowed range runs from 0 to num_inst.
						changes = _df.EditNumber("Enter carburize atmosphere instrument (0 for internal loop) ", Prog_inst_option, 0, num_inst);
						break;
					case 27: // change filter enable
						changes = _df.ToggleEdit(ref data, Option_mode, "no", "yes", 1);
						break;
					case 28: // change response to events with passive input
						changes = _df.EditYesNo(ref data, MGA_IN_passive, 0);
						break;
					case 29: // change response to outputs with passive output
						changes = _df.EditYesNo(ref data, MGA_OUT_passive, 0);
						break;
					case 30: // change Probe Source
						opt.Add("Internal");
						opt.Add("Programmer ATM Instrument");
						opt.Add("Probe Instrument (19)");

						// Row 30 builds frmEditList itself rather than using a helper. WriteValues
						// is taken only on DialogResult.OK, so a cancel leaves changes empty.
						row = new Configurator.frmEditList(ref data, Probe_SRC, -1, 16, opt);
						if (row.ShowDialog() == DialogResult.OK)
							changes = row.WriteValues();
						break;
					default:
						return new List<DataPair>();
				}
			}
			else
			{
				// In this table rows 3 and 4 are input/PLC toggles at positions 0 and 1 of
				// Option_mode. In the version-2 table, position 1 of that register is the filter
				// toggle (row 27).
				switch (idx)
				{
					case 0: // change device name
						changes = _df.EditText("Enter new device name", p_off + 328, IN1_DP);
						break;
					case 1: // change time/date
						changes = _df.EditNumber("Enter new Date and Time", tm_year, DateTime.Now);
						break;
					case 2: // change element, nitriding, fnc
						opt.Add("% Carbon");
						opt.Add("Nitrider");
						opt.Add("FNC");
						op.Add((Int16)InstrumentOp.Carburize);
						op.Add((Int16)InstrumentOp.Nitride);
						op.Add((Int16)InstrumentOp.FNC);
						changes = _df.EditList(ref data, 12, opt, op, -1, 16);
						break;
					case 3: // change control source (plc or fm4 input)
						changes = _df.ToggleEdit(ref data, Option_mode, "input", "PLC", 0);
						break;
					case 4: // change control source (plc or fm4 input)
						changes = _df.ToggleEdit(ref data, Option_mode, "input", "PLC", 1);
						break;
					case 5: // change type of input
						changes = _df.ToggleEdit(ref data, Option_mode, "H2 & Dissociation", "H2 & Nitriding Potential", 2);
						break;
					case 6: // change auto alarm depending on control instrument
						changes = _df.EditYesNo(ref data, Option_mode, 5);
						break;
					case 7: // change from monitor to control, only in 9210 config
						changes = _df.ToggleEdit(ref data, Option_mode, "monitor", "control", 8);
						break;
					case 8: // change from edit external set point to pressure or temperature, only in 9210 config
						opt.Add("none");
						opt.Add("Pressure control");
						opt.Add("not defined");
						opt.Add("Temperature");
						changes = _df.EditList(ref data, Option_mode, opt, 9, 2);
						break;
					case 9: // change SPP TC instrument, only in 9210 config
						// This toggle at position 11 of Option_mode appears only in the table for
						// instruments other than version 2.
						changes = _df.ToggleEdit(ref data, Option_mode, "Internal loop 2", "SPP TC instrument", 11);
						break;
					case 10: // change where to monitor for temperature changes
						changes = _df.EditLCInstrumentAssignments(ref data, 25251, num_inst);
						break;
					case 11: // change where to monitor for recovery wait
						changes = _df.EditLCInstrumentAssignments(ref data, 25252, num_inst);
						break;
					case 12: // change digital input assignments
						changes = _df.EditLCEventInstrumentAssignments(ref data, 25253, num_inst);
						break;
					case 13: // toggle slidewire only in 9210 config
						changes = _df.EditYesNo(ref data, Option_mode, 12);
						break;
					case 14: // toggle hydrogen monitoring only in 9210 config
						changes = _df.EditYesNo(ref data, Option_mode, 13);
						break;
					case 15: // change support for O2 probe in 9210 config
						changes = _df.EditYesNo(ref data, Option_mode, 14);
						break;
					case 16: // toggle dewpoint enable only in 9210 config???
						changes = _df.EditYesNo(ref data, Option_mode, 15);
						break;
					case 17: // temp degree only in 9210 config
						changes = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
						break;
					case 18: // thouroughness only in 9210 config
						changes = _df.ToggleEdit(ref data, p_off + 338, "no", "yes", 0);
						break;
					case 19: // change auto alarm depending on control instrument
						changes = _df.EditYesNo(ref data, Option_mode, 4);
						break;
					case 20: // change power failure option
						changes = _df.EditYesNo(ref data, Option_mode, 6);
						break;
					case 21: // change use of digital inputs
						changes = _df.ToggleEdit(ref data, Dig_IN_usage, "Event 1 active to event 2 active", "Event 2 active time", 1);
						break;
					case 22: // change use of digital inputs
						changes = _df.ToggleEdit(ref data, Dig_IN_usage, "no", "yes", 3);
						break;
					case 23: // change fnc/nitride input to gt/nr
						changes = _df.ToggleEdit(ref data, FNC_Mode_PVT, "FNC", "Nitrider", 0);
						break;
					case 24: // change remote program set point instrument
							// The same prompt and range as version-2 row 26, writing
							// Prog_inst_option.
							changes = _df.EditNumber("Enter carburize atmosphere instrument (0 for internal loop) ", Prog_inst_option, 0, num_inst);
						break;
					default:
						return new List<DataPair>();
				}
			}
			return changes;
		}

		/// <summary>
		/// There are two rows. The atmosphere limit's numbers depend on data[12] read as SPP2Type:
		/// the nitride type passes 2 and caps at 40, and any other type passes 1 and caps at 400.
		/// </summary>
		List<DataPair> EditWaitLimits(int idx, ref short[] data)
		{
			List<DataPair> changes = new List<DataPair>();
			switch (idx)
			{
				case 0: // change temp wait limit
					// The temperature wait limit is capped at 4000, regardless of the process
					// type.
					changes = _df.EditNumber("Enter new temperature wait limit", p_off + 326, 0, 0, 4000);
					break;
				case 1: // change atmosphere wait limit
					// data[12] is the same register that EditFurnaceSetup row 2 writes with
					// InstrumentOp values, read here as SPP2Type.
					BrasaTec.Recipe.SPP2Type type = (BrasaTec.Recipe.SPP2Type)data[12];
					if (type == BrasaTec.Recipe.SPP2Type.spp2_nitride)
						changes = _df.EditNumber("Enter new atmosphere wait limit", p_off + 325, 2, 0, 40);
					else
						changes = _df.EditNumber("Enter new atmosphere wait limit", p_off + 325, 1, 0, 400);
					break;
				default:
					return new List<DataPair>();
			}
			return changes;
		}

		/// <summary>
		/// sub_idx 3 is checked first and opens a separate TC-check page, so it never reaches the
		/// per-alarm rows. For other sub_idx values, the type, setpoint and hysteresis registers
		/// step by 3 per alarm (sub_idx 2 gives Alarm1_type + 6), while the ON delay steps by 1.
		/// </summary>
		List<DataPair> EditAlarmSetup(int idx, ref short[] data, int sub_idx)
		{
			if (sub_idx == 3)
			{
				switch (idx)
				{
					case 0:
					case 1:
					case 2:
						// Rows 0–2 share one call and pass idx through, so the row number selects
						// the source inside TC_CK_SRC.
						return _df.EditTCCheck(ref data, TC_CK_SRC, idx);
					case 3:
						return _df.EditNumber("Enter new tolerance band", TC_CK_BND, 0, -9999, 9999);
					case 4:
						return _df.EditNumber("Enter new source 2 offset", TC_CK_OFF2, 0, -9999, 9999);
					case 5:
						return _df.EditNumber("Enter new source 3 offset", TC_CK_OFF3, 0, -9999, 9999);
					default:
						return new List<DataPair>();
				}
			}
			switch (idx)
			{
				case 0:
					// Mask 0x78 keeps bits 3–6 and dividing by 8 shifts them down, giving 0–15.
					// For example, a type value of 43 (0x2B) gives 43 & 0x78 = 40, and 40 / 8 = 5,
					// which AlarmDP then turns into the value passed for the setpoint.
					int dp = (data[Alarm1_type + 3 * sub_idx] & 0x78) / 8;
					return _df.EditNumber("Enter new alarm setpoint", Alarm1_setpt + 3 * sub_idx, AlarmDP(dp, ref data), -9999, 9999);
				case 1:
					return _df.EditAlarmTypes(ref data, Alarm1_type + 3 * sub_idx);
				case 2:
					return _df.EditNumber("Enter new alarm hysteresis", Alarm1_hys + 3 * sub_idx, 0, 9999);
				case 3:
					// The enable toggle sits at position 8 of the same type register whose bits
					// 3–6 supply dp for row 0.
					return _df.ToggleEdit(ref data, Alarm1_type + 3 * sub_idx, "disabled", "enabled", 8);
				case 4:
					// The ON delay steps by 1 per alarm (Alarm1_ON_dly + sub_idx), unlike the
					// other alarm registers, which step by 3.
					return _df.EditNumber("Enter new alarm ON delay", Alarm1_ON_dly + sub_idx, 0, 9999);
				case 5:
					// Position 7 of the alarm type register is also edited here as yes/no.
					return _df.EditYesNo(ref data, Alarm1_type + 3 * sub_idx, 7);
				default:
					return new List<DataPair>();
			}
		}

		/// <summary>
		/// The relay form gets the data image, the value stored at data[product_ID], the row and
		/// the fixed number 84. Its WriteData result is returned only when the dialog is confirmed;
		/// otherwise the list is empty.
		/// </summary>
		List<DataPair> EditRelayAssignment(int idx, ref short[] data)
		{
			Configurator.Editing_Forms.frmRelaySelect rly_select = new Configurator.Editing_Forms.frmRelaySelect(ref data, data[product_ID], idx, 84);
			if (rly_select.ShowDialog() == DialogResult.OK)
			{
				return rly_select.WriteData();
			}
			return new List<DataPair>();
		}

		List<DataPair> EditRelaySetpoints(int idx, ref short[] data)
		{
			// data[12] is read as PVTType here. Only the vacuum type switches to the scientific
			// ssilogtorr editor, and every other type gets a plain number over the full short
			// range.
			PVTType type = (PVTType)data[12];
			if (type == PVTType.vacuum)
			{
				// Each row edits register 836 + idx; for example, idx 2 edits 838.
				return _df.EditScientificNumber("Edit new relay setpoint", 836 + idx, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
			}
			return _df.EditNumber("Edit new relay setpoint", 836 + idx, 0, -32768, 32767);
		}
		
		/// <summary>
		/// Each input owns a five-register block starting at 16: type, filter, initial scale, full
		/// scale and decimal point. sub_idx 1 therefore uses 21–25. The other per-input settings
		/// live in their own tables: 882, 830, 500 and 503 step by 1 per input, and the trip block
		/// at 9586 steps by 4.
		/// </summary>
		List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
		{
			int sub_step = 5 * sub_idx;
			// dp is read from the stored decimal register (20 + sub_step) before the switch. A
			// value newly entered through row 4 only affects scale and trip edits on later calls.
			short dp = data[20 + sub_step];

			switch (idx)
			{
				case 0: // input type
					return _df.EditInputTypes(ref data, 16 + sub_step);
				case 1: // filter time
					return _df.EditNumber("Set new filter time", 17 + sub_step, 0, 0, 32767);
				case 2: // init scale
					return _df.EditNumber("Set new init scale", 18 + sub_step, dp, -32768, 32767);
				case 3: // full scale
					return _df.EditNumber("Set new full scale", 19 + sub_step, dp, -32768, 32767);
				case 4: // decimal point
					return _df.EditNumber("Set decimal point location", 20 + sub_step, 0, 0, 4);
				case 5: // up scale or trip points
					List<string> opts = new List<string>();
					opts.Add("up scale");
					opts.Add("down scale");
					opts.Add("one trip point");
					opts.Add("two trip points");
					// Register 882 + sub_idx holds both this scale/trip mode field and the
					// trip-direction toggles at positions 8 and 9 used by rows 9 and 12.
					return _df.EditList(ref data, 882 + sub_idx, opts, 0, 2);
				case 6: // input offset
					return _df.EditNumber("Set input offset", 830 + sub_idx, dp, -5000, 5000);
				case 7: // trip 1 setpt
					// Each input has four trip registers in order: setpoint 1, value 1, setpoint
					// 2, value 2. sub_idx 1 uses 9590–9593.
					return _df.EditNumber("Set Trip Point 1 Setpoint", 9586 + sub_idx * 4, dp, -32768, 32768);
				case 8: // trip 1 value
					return _df.EditNumber("Set Trip Point 1 Force Value", 9587 + sub_idx * 4, dp, -32768, 32768);
				case 9: // trip 1 Dir
					return _df.ToggleEdit(ref data, 882 + sub_idx, "input above setpoint", "input below setpoint", 8);
				case 10: // trip 2 setpt
					return _df.EditNumber("Set Trip Point 2 Setpoint", 9588 + sub_idx * 4, dp, -32768, 32768);
				case 11: // trip 2 value
					return _df.EditNumber("Set Trip Point 2 Force Value", 9589 + sub_idx * 4, dp, -32768, 32768);
				case 12: // trip 2 Dir
					return _df.ToggleEdit(ref data, 882 + sub_idx, "input above setpoint", "input below setpoint", 9);
				case 13: // hla setpoint
					// The high-limit setpoint and hysteresis tables are three apart, so sub_idx
					// 0–2 use 500–502 for setpoints and 503–505 for hysteresis.
					return _df.EditNumber("Set High Input Limit Setpoint", 500 + sub_idx, dp, -32768, 32768);
				case 14: // hla hystersis
					return _df.EditNumber("Set High Input Limit Hysteresis", 503 + sub_idx, dp, -32768, 32768);
				default:
					return new List<DataPair>();
			}
		}

		/// <summary>
		/// Each output owns three registers from 67: type, offset and range, so sub_idx 2 uses
		/// 73–75. Polarity is a toggle at position 15 of the type register, and the fixed 9220 is
		/// passed on to EditOutputTypes.
		/// </summary>
		List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
		{
			switch (idx)
			{
				case 0: // output type
					return _df.EditOutputTypes(ref data, 67 + 3 * sub_idx, 9220);
				case 1: // offset
					return _df.EditNumber("Set output offset", 68 + 3 * sub_idx, 0, -32768, 32767);
				case 2: // range
					return _df.EditNumber("Set output range", 69 + 3 * sub_idx, 0, -32768, 32767);
				case 3: // polarity
					return _df.ToggleEdit(ref data, 67 + 3 * sub_idx, "4 - 20 mA", "0 - 20 mA", 15);
				default:
					return new List<DataPair>();
			}
		}

		/// <summary>
		/// Passcodes mix named and fixed registers: 443 for level 2, and 906/907 for web codes,
		/// which are limited to 0–9999. Rows 5–8 toggle positions 0–3 of alarm_polarity, one
		/// position per alarm.
		/// </summary>
		List<DataPair> EditPasscode(int idx, ref short[] data)
		{
			switch (idx)
			{
				case 0: // level 1
					return _df.EditNumber("Enter new level 1 passcode", pass_code, 0, -32768, 32767);
				case 1: // level 2
					return _df.EditNumber("Enter new level 2 passcode", 443, 0, -32768, 32767);
				case 2: // web passcode 0
					return _df.EditNumber("Enter new level 1 web passcode", 906, 0, 0, 9999);
				case 3: // web passcode 1
					return _df.EditNumber("Enter new level 2 web passcode", 907, 0, 0, 9999);
				case 4: // web notification enable
					// Unlike the other toggles, this call passes no position argument.
					return _df.ToggleEdit(ref data, Web_CH_enable, "0", "1");
				case 5: // alarm1 polarity
					return _df.ToggleEdit(ref data, alarm_polarity, "normally open", "normally closed", 0);
				case 6: // alarm2 polarity
					return _df.ToggleEdit(ref data, alarm_polarity, "normally open", "normally closed", 1);
				case 7: // alarm3 polarity
					return _df.ToggleEdit(ref data, alarm_polarity, "normally open", "normally closed", 2);
				case 8: // alarm4 polarity
					return _df.ToggleEdit(ref data, alarm_polarity, "normally open", "normally closed", 3);
				default:
					return new List<DataPair>();

			}
		}

		/// <summary>
		/// _pollmap is cleared and refilled on every call, before the switch and whatever idx is.
		/// It gets six entries spaced poll_size apart from gen_list; with gen_list 1000 and
		/// poll_size 10, that is 1000, 1010, … 1050. The three forms are built without data, and
		/// the method always returns an empty list.
		/// </summary>
		List<DataPair> EditGenericTables(int idx, ref short[] data)
		{
			this._pollmap.Clear();
			for (int i = 0; i < 6; i++)
			{
				this._pollmap.Add(gen_list + i * poll_size);
			}

			switch (idx)
			{
				case 0:
					Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup frmGIS = new Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup();
					frmGIS.ShowDialog();
					break;
				case 1:
					Configurator.Editing_Forms.Generics.frmIPAddressTable ip_row = new Configurator.Editing_Forms.Generics.frmIPAddressTable();
					ip_row.ShowDialog();
					break;
				case 2:
					Configurator.Editing_Forms.Generics.frmBlockWrite blockwrite = new Configurator.Editing_Forms.Generics.frmBlockWrite();
					blockwrite.ShowDialog();
					break;
			}
			return new List<DataPair>();
		}

		/// <summary>
		/// Rows 2 and 3 edit the same PLCTbl register through frmEditNumber, with the ranges 0–7
		/// and 8–15 selecting which half is edited. The result is added as a DataPair of the
		/// register index and new value, both as text, and only when the dialog is confirmed.
		/// </summary>
		List<DataPair> EditDF1Setup(int idx, ref short[] data)
		{
			List<DataPair> changes = new List<DataPair>();
			List<string> opt = new List<string>();
			Configurator.frmEditNumber row;
			switch (idx)
			{
				case 0: // Device Address
					changes = _df.EditNumber("Enter new node", PLCMyNode, 0, 0, 30000);
					break;
				case 1: // PLC Node
					changes = _df.EditNumber("Enter new PLC node", PLCNode, 0, 0, 30000);
					break;
				case 2: // read table enable (0 - 7)
					row = new Configurator.frmEditNumber("Enter new read table", PLCTbl, 0, 255, 8, 0, 7);
					if (row.ShowDialog() == DialogResult.OK)
					{
						// Both the register key and the value are stored as strings, built here by
						// hand instead of coming from a helper.
						changes.Add(new DataPair(PLCTbl.ToString(), row.NewValue().ToString()));
					}
					break;
				case 3: // write table enable (8 - 15)
					row = new Configurator.frmEditNumber("Enter new write table", PLCTbl, 0, 255, 8, 8, 15);
					if (row.ShowDialog() == DialogResult.OK)
					{
						changes.Add(new DataPair(PLCTbl.ToString(), row.NewValue().ToString()));
					}
					break;
				case 4:
					// Fixed register 816 with the 50–5000 range stated in the prompt.
					changes = _df.EditNumber("Update PLC intermessage delay (50 - 5000 ms)", 816, 0, 50, 5000);
					break;
				default:
					return new List<DataPair>();
			}
			return changes;
		}

		/// <summary>
		/// Each row is one value from 0 to 255 at IP_addr + idx; for example, idx 2 edits IP_addr +
		/// 2.
		/// </summary>
		List<DataPair> EditIPAddress(int idx, ref short[] data)
		{
			return _df.EditNumber("Enter new IP data", IP_addr + idx, 0, 0, 255);
		}

		/// <summary>
		/// Registers are written as p_off + N - 32, so rows 0–4 edit p_off + 319, 320, 321, 323 and
		/// 324. Rows from 5 up fall to the default, which edits the active and open lists at p_off
		/// + 317 and p_off + 318 together, each at position idx - 5. For example, idx 7 uses
		/// position 2 in both.
		/// </summary>
		List<DataPair> EditEventControl(int idx, ref short[] data)
		{
			List<string> open = new List<string>();
			List<string> active = new List<string>();
			switch (idx)
			{
				case 0:
					return _df.EditNumber("Enter hold instrument number", p_off + 351 - 32, 0, 0, num_inst);
				case 1:
					return _df.EditNumber("Enter minimum PV", p_off + 352 - 32, 0, 0, 4000);
				case 2:
					return _df.EditNumber("Enter maximum PV", p_off + 353 - 32, 0, 0, 4000);
				case 3:
					// Rows 3 and 4 accept -1 through 15 as event numbers for run and reset.
					return _df.EditNumber("Enter event for program run", p_off + 355 - 32, 0, -1, 15);
				case 4:
					return _df.EditNumber("Enter event for program reset", p_off + 356 - 32, 0, -1, 15);
				default:
					open.Add("closed");
					open.Add("open");
					active.Add("inactive");
					active.Add("active");
					return _df.EditDoubleList(ref data, p_off + 349 - 32, active, p_off + 350 - 32, open, idx - 5, 1, idx - 5, 1, false);
			}
		}

		/// <summary>
		/// Gauge registers repeat every 100 (sub_step = 100 * sub_idx). From VAC_enable the fixed
		/// offsets are +1 source, +4 zero, +5 span, +6 gas and +7 device type. Units, display
		/// maximum and display scale use their own named bases with the same stride.
		/// </summary>
		List<DataPair> EditVacuumGaugeSetup(int idx, ref short[] data, int sub_idx)
		{
			List<string> opt = new List<string>();
			int sub_step = 100 * sub_idx;
			switch (idx)
			{
				case 0: // enable
					return _df.EditYesNo(ref data, VAC_enable + sub_step, 0);
				case 1: // vacuum source
					opt.Add("Input 1");
					opt.Add("Input 2");
					opt.Add("Input 3");
					opt.Add("Televac Gauge 1");
					opt.Add("Televac Gauge 2");
					opt.Add("Televac Gauge 3");
					opt.Add("Televac Gauge 4");
					return _df.EditList(ref data, VAC_enable + sub_step + 1, opt, -1, 15);
				case 2: // device type
					opt.Add("none");
					opt.Add("linear log");
					opt.Add("Inficon Pirani eq");
					return _df.EditList(ref data, VAC_enable + sub_step + 7, opt, -1, 15);
				case 3: // gas type
					opt.Add("air/CO/O2/N2");
					opt.Add("Helium");
					opt.Add("Neon");
					opt.Add("Argon");
					opt.Add("Krypton");
					opt.Add("Xeon");
					opt.Add("H2");
					opt.Add("CO2");
					opt.Add("water vapor");
					opt.Add("freon 12");
					return _df.EditList(ref data, VAC_enable + sub_step + 6, opt, -1, 15);
				case 4: // engineering units
					opt.Add("torr");
					opt.Add("microns");
					opt.Add("millibars");
					opt.Add("bars");
					opt.Add("pascals");
					opt.Add("kilopascals");
					opt.Add("log of torr");
					return _df.EditList(ref data, VAC_units + sub_step, opt, -1, 15);
				case 5: // display maximum
					// A units value of 1 is "microns" in the row 4 list. Every other unit,
					// including "torr" at 0, uses the ssilogtorr editor. The stored units are
					// read, so a units change affects rows 5–7 on the next call.
					if (data[VAC_units + sub_step] == 1) // micrometer
						return _df.EditScientificNumber("Enter new display maximum", VAC_disp_max + sub_step, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.vacmicrons);
					else // logtorr
						return _df.EditScientificNumber("Enter new display maximum", VAC_disp_max + sub_step, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
				case 6: // zero value
					if (data[VAC_units + sub_step] == 1) // micrometer
						return _df.EditScientificNumber("Enter new zero value", VAC_enable + sub_step + 4, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.vacmicrons);
					else // logtorr
						return _df.EditScientificNumber("Enter new zero value", VAC_enable + sub_step + 4, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
				case 7: // span value
					if (data[VAC_units + sub_step] == 1) // micrometer
						return _df.EditScientificNumber("Enter new span value", VAC_enable + sub_step + 5, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.vacmicrons);
					else // logtorr
						return _df.EditScientificNumber("Enter new span value", VAC_enable + sub_step + 5, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
				case 8:
					opt.Add("log torr");
					opt.Add("torr");
					opt.Add("microns");
					opt.Add("millibars");
					opt.Add("pascals");
					// This display-scale list has a different order from the units list in row 4;
					// here "microns" is at index 2, not 1.
					return _df.EditList(ref data, VAC_disp_scale + sub_step, opt, -1, 15);
				default:
					return new List<DataPair>();
			}
		}

		/// <summary>
		/// Rows 0–2 are explicit. Any other idx toggles position 6 of Option_mode, the same
		/// position the version-2 furnace page edits as its power-failure option.
		/// </summary>
		List<DataPair> EditValveSetup(int idx, ref short[] data)
		{
			List<string> opt = new List<string>();
			switch (idx)
			{
				case 0: // display decimal point
					return _df.EditNumber("Edit new decimal point", VC_disp_DP, 0, 0, 3);
				case 1: //
					opt.Add("individual trim");
					opt.Add("flow adjust");
					opt.Add("ratio adjust");
					return _df.EditList(ref data, p_off + 207, opt, -1, 16);
				case 2: // switch point
					return _df.EditNumber("Edit new DA switch point", VC_DA_SW, 0, 0, poll_size);
				default:
					return _df.EditYesNo(ref data, Option_mode, 6);
			}
		}

		/// <summary>
		/// dp comes from VC_DP1 + sub_idx and is reset to 0 if it is outside 0–4, the range row 9
		/// allows. Flow limits are the valve's max flow divided by 10^dp and truncated; for
		/// example, max 5000 with dp 2 gives 50.
		/// </summary>
		List<DataPair> EditValveInputs(int idx, ref short[] data, int sub_idx)
		{
			List<string> opt = new List<string>();
			short dp = data[VC_DP1 + sub_idx];
			if (dp < 0 || dp > 4)
				dp = 0;
			switch (idx)
			{
				case 0:
					// Prompts number valves from 1, so sub_idx 0 is shown as "Valve 1".
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " flow zero", VC_flow_zero1 + sub_idx, dp, 0, (int)(data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp)));
				case 1:
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " flow span", VC_flow_span1 + sub_idx, dp, 0, (int)(data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp)));
				case 2:
					return _df.EditYesNo(ref data, VC_Trim_enable1 + sub_idx, -1);
				case 3:
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " target setpoint", p_off + 208 + sub_idx, dp, 0, (int)(data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp)));
				case 4:
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " target range", p_off + 212 + sub_idx, dp, 0, (int)(data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp)));
				case 5:
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " flow setpoint zero", 794 + sub_idx, dp, 0, (int)(data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp)));
				case 6:
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " flow setpoint span", 790 + sub_idx, dp, 0, (int)(data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp)));
				case 7: // max flow valve
					// The max-flow cap is 32767 / 10^data[VC_disp_DP], truncated; for example, a
					// display decimal of 1 gives 3276.
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " max flow", VC_max_valve1 + sub_idx, dp, 0, (int)(32767.0 / Math.Pow(10, data[VC_disp_DP])));
				case 8:
					// The gas-type row exists only for sub_idx 2 and 3, which write VC_GT3 and
					// VC_GT4 with different first labels. Other valves get an empty list.
					switch (sub_idx)
					{
						case 2:
							opt.Add("Dissociated Ammonia");
							opt.Add("Ammonia");
							opt.Add("Misc");
							opt.Add("Endo");
							return _df.EditList(ref data, VC_GT3, opt, -1, 16);
						case 3:
							opt.Add("Hydrogen");
							opt.Add("Ammonia");
							opt.Add("Misc");
							opt.Add("Endo");
							return _df.EditList(ref data, VC_GT4, opt, -1, 16);
					}
					return new List<DataPair>();
				case 9: // decimal point
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1).ToString() + " decimal place", VC_DP1 + sub_idx, 0, 0, 4);
				case 10: // source
					opt.Add("RS485");
					opt.Add("PLC no calibration");
					opt.Add("PLC with calibration");
					opt.Add("N/A");
					// All valves share VC_SRC with two positions each, starting at sub_idx * 2, so
					// sub_idx 2 uses position 4.
					return _df.EditList(ref data, VC_SRC, opt, sub_idx * 2, 2);
				default:
					return new List<DataPair>(); // this would be an error
			}
		}

		/// <summary>
		/// Each curve is a 68-register block at sub_idx * 68. Row 0 toggles none/linear on the
		/// block's first register, and later rows edit sub_step + idx from 0 to 32000 with an empty
		/// prompt. For example, sub_idx 2 and idx 5 edit register 141.
		/// </summary>
		List<DataPair> EditCurveEntry(int idx, ref short[] data, int sub_idx)
		{
			int sub_step = sub_idx * 68;
			if (idx == 0)
			{
				return _df.ToggleEdit(ref data, sub_step, "none", "linear");
			}
			else
			{
				string val = string.Empty;
				return _df.EditNumber(val, sub_step + idx, 0, 0, 32000);
			}
		}

		/// <summary>
		/// Each alternate PID set has six registers at sub_idx * 6, in the order of the cases
		/// below, so sub_idx 3 uses 18–23. Only the proportional band allows -1 as its lower bound.
		/// </summary>
		List<DataPair> EditAlternatePID(int idx, ref short[] data, int sub_idx)
		{
			int sub_step = sub_idx * 6;
			switch (idx)
			{
				case 0: // pb
					return _df.EditNumber("Enter new proportional band", sub_step, 1, -1, 999);
				case 1: // reset
					return _df.EditNumber("Enter new reset", sub_step + 1, 2, 0, 10);
				case 2: // rate
					return _df.EditNumber("Enter new rate", sub_step + 2, 2, 0, 10);
				case 3: // integral preset
					return _df.EditNumber("Enter new integral preset", sub_step + 3, 0, -100, poll_size);
				case 4: // high limit
					return _df.EditNumber("Enter new high limit", sub_step + 4, 0, -100, poll_size);
				case 5: // low limit
					return _df.EditNumber("Enter new low limit", sub_step + 5, 0, -100, poll_size);
				default:
					return new List<DataPair>();
			}
		}

		/// <summary>
		/// Rows 3–5 edit the same three registers as rows 0–2, but through the correction-curve
		/// helper. For example, sub_idx 1 with idx 4 gives 2160 + 3 + 1 = 2164, the register row 1
		/// edits.
		/// </summary>
		List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
		{
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
					// The AI base is 2160, with a stride of 3 per sub_idx. Rows 0 to 2 edit types
					// at 2160+3n+idx.
					return _df.EditAIBTypes(ref data, sub_idx * 3 + idx + 2160);
				default:
					// Correction rows 3 to 5 use idx-3, the registers of type rows 0 to 2.
					return _df.EditAICorrectionCurves(ref data, sub_idx * 3 + (idx - 3) + 2160);
			}
		}
	}
}
