/*
 * Turns raw 16-bit register values into labelled rows for the 9200 configuration screens: alarms
 * and thermocouple checks, relays, inputs, analog outputs, pass codes, network settings, events
 * and valve control. Each screen method reads the data array at a named base register plus a
 * per-selection stride, decodes bit fields or applies decimal places, and adds a DataPair holding
 * the label, the display text, the register number(s) and the raw value(s). After building its
 * rows, each method checks I.PollmapInitialized. While that flag is unset, the method rebuilds the
 * shared _pollmap under a lock, either by hand or through StandardMap, with the blocks that screen
 * needs. Most methods then set the flag and call UpdatePollmap, so the map is rebuilt only while
 * the flag is unset. ValveSetup uses AnalyzeAlarmBitmap to turn one bit from each of two alarm
 * masks into a row's text.
 */
using System;
using System.Collections.Generic;
using static Configurator.Global;

namespace BrasaTec.Instrument
{
	public partial class BrasaTec9200 : InstrumentBase
	{
		#region Checks Screen

		/// <summary>
		/// Builds the alarm screen for selection sel. A sel of 3 shows the thermocouple check page;
		/// any other value shows an alarm whose type, setpoint and hysteresis registers sit three
		/// apart from the Alarm1 bases, while ON delay registers sit one apart. For sel 2, for
		/// example, the type is read at Alarm1_type + 6 and the ON delay at Alarm1_ON_dly + 2.
		/// </summary>
		List<DataPair> AlarmSetup(ref short[] data, int sel)
		{
			List<DataPair> retVal = new List<DataPair>();
			// CMath is created here only to pull bit ranges out of a register with ValueOfBits.
			CMath maths = new CMath();
			if (sel == 3)
			{
				// All three check sources come from the single register TC_CK_SRC, using the bit
				// bounds 0–4, 5–9 and 10–14. That is why each row reports the same register number
				// and raw value, and why writing one source must keep the other two fields intact.
				retVal.Add(new DataPair("Source 1", _df.TCCheckSource(maths.ValueOfBits(data[TC_CK_SRC],0, 4)), TC_CK_SRC, data[TC_CK_SRC]));
				retVal.Add(new DataPair("Source 2", _df.TCCheckSource(maths.ValueOfBits(data[TC_CK_SRC],5, 9)), TC_CK_SRC, data[TC_CK_SRC]));
				retVal.Add(new DataPair("Source 3", _df.TCCheckSource(maths.ValueOfBits(data[TC_CK_SRC],10, 14)), TC_CK_SRC, data[TC_CK_SRC]));
				// Band and offsets are formatted with 0 decimal places whatever the input
				// decimal-point settings are.
				retVal.Add(new DataPair("Tolerance Band", _df.FormatData(data[TC_CK_BND],0), TC_CK_BND, data[TC_CK_BND]));
				retVal.Add(new DataPair("Source 2 Offset", _df.FormatData(data[TC_CK_OFF2],0), TC_CK_OFF2, data[TC_CK_OFF2]));
				retVal.Add(new DataPair("Source 3 Offset", _df.FormatData(data[TC_CK_OFF3],0), TC_CK_OFF3, data[TC_CK_OFF3]));
				// The poll map is filled under the lock, then the flag is set, and then
				// UpdatePollmap is called outside the lock; a later call skips all of this while
				// the flag stays set.
				if (!I.PollmapInitialized)
				{
					lock (_pollmap)
					{
						_pollmap.Clear();
						_pollmap.Add(0);
						_pollmap.Add(100);
						_pollmap.Add(400);
						_pollmap.Add(product_ID);
						_pollmap.Add(9100);
						_pollmap.Add(programbuffer);

					}
					I.PollmapInitialized = true;
					UpdatePollmap();
				}
			}
			else
			{
				String alarmtype = "";
				// The type is the low three bits, and src is the masked field divided by 8, which
				// starts at bit 3. Example: raw 0x0012 gives type 2; if the mask keeps bit 4, src
				// is 16 / 8 = 2, and the row reads "PV3 band NO".
				int src = (data[Alarm1_type + (3 * sel)] & SPP_prog_num_st) / 8;
				int type = data[Alarm1_type + (3 * sel)] & 7;
				// The setpoint's decimal places come from AlarmDP for the decoded source, so the
				// same raw setpoint can display differently when the source changes.
				retVal.Add(new DataPair("Setpoint", _df.FormatData(data[Alarm1_Setpt + (3 * sel)], AlarmDP((short)src, ref data)), Alarm1_Setpt + (3 * sel), data[Alarm1_Setpt + (3 * sel)]));
				// Source codes 1 to 8 map to named signals; 0 and any code not listed fall to "PV1
				// ".
				switch (src)
				{
					case 1:
						alarmtype = "PV2 ";
						break;
					case 2:
						alarmtype = "PV3 ";
						break;
					case 3:
						alarmtype = "IN1 ";
						break;
					case 4:
						alarmtype = "IN2 ";
						break;
					case 5:
						alarmtype = "IN3 ";
						break;
					case 6:
						alarmtype = "PO1 ";
						break;
					case 7:
						alarmtype = "PO2 ";
						break;
					case 8:
						alarmtype = "PO3 ";
						break;
					default:
						alarmtype = "PV1 ";
						break;
				}
				// Only types 1 to 5 are listed, so type values 0, 6 and 7 all display as "proc
				// high".
				switch (type)
				{
					case 1:
						alarmtype = alarmtype + "proc low";
						break;
					case 2:
						alarmtype = alarmtype + "band NO";
						break;
					case 3:
						alarmtype = alarmtype + "band NC";
						break;
					case 4:
						alarmtype = alarmtype + "dev NO";
						break;
					case 5:
						alarmtype = alarmtype + "dev NC";
						break;
					default:
						alarmtype = alarmtype + "proc high";
						break;
				}
				// The alarm type row writes back to the same type register that holds the source
				// field, so both fields travel in one raw value.
				retVal.Add(new DataPair("Alarm Type", alarmtype, Alarm1_type + (3 * sel), data[Alarm1_type + (3 * sel)]));
				retVal.Add(new DataPair("Hysteresis", data[Alarm1_hys + (3 * sel)].ToString(), Alarm1_hys + (3 * sel), data[Alarm1_hys + (3 * sel)]));
				// The type register also carries flags: bit 8 (0x0100) is smart alarm, bit 9
				// (0x0200) disables on open input, bit 10 (0x0400) lets BO/Impedance inhibit, and
				// bits 11–14 select the inhibit source. Several rows therefore edit one register.
				retVal.Add(new DataPair("Smart Alarm", _df.BinaryString(data[Alarm1_type + (3 * sel)] & 0x0100, "enabled", "disabled"), Alarm1_type + (3 * sel), data[Alarm1_type + (3 * sel)]));
				retVal.Add(new DataPair("ON Delay Time (sec)", data[Alarm1_ON_dly + sel].ToString(), Alarm1_ON_dly + sel, data[Alarm1_ON_dly + sel]));
				// Setpoint is used here as a bit mask on the type register, not as a register
				// offset.
				retVal.Add(new DataPair("0 SP blocks alarm", _df.YN(data[Alarm1_type + (3 * sel)] & Setpoint), Alarm1_type + (3 * sel), data[Alarm1_type + (3 * sel)]));
				retVal.Add(new DataPair("BO/Impedance inhibits alarm", _df.YN(data[Alarm1_type + (3 * sel)] & 0x0400), Alarm1_type + (3 * sel), data[Alarm1_type + (3 * sel)]));
				retVal.Add(new DataPair("Inhibit source", _df.AlarmInhibit(maths.ValueOfBits(data[Alarm1_type + (3 * sel)],11, 14)), Alarm1_type + (3 * sel), data[Alarm1_type + (3 * sel)]));
				retVal.Add(new DataPair("Disable on open input", _df.YN(data[Alarm1_type + (3 * sel)]&0x0200), Alarm1_type + (3 * sel), data[Alarm1_type + (3 * sel)]));
				// This is the same first-build poll map setup as the check page, except that 400
				// is left out.
				if (!I.PollmapInitialized)
				{
					lock (_pollmap)
					{
						_pollmap.Clear();
						_pollmap.Add(0);
						_pollmap.Add(100);
						_pollmap.Add(product_ID);
						_pollmap.Add(9100);
						_pollmap.Add(programbuffer);

					}
					I.PollmapInitialized = true;
					UpdatePollmap();
				}
			}
				return retVal;
		}
		#endregion
		#region Inputs Screen
		#endregion
		#region Output Screen

		/// <summary>
		/// Lists eight relay assignments from consecutive registers starting at Relay1_assign,
		/// decoded by _df.RelayAssignmentValue with the model number 9200.
		/// </summary>
		List<DataPair> RelayAssignment(ref short[] data)
		{
			List<DataPair> retVal = new List<DataPair>();
			for (int i = 0; i < 8; i++)
			{
				retVal.Add(new DataPair("Relay " + (i + 1).ToString(), _df.RelayAssignmentValue(data[Relay1_assign + i], 9200), Relay1_assign + i, data[Relay1_assign + i]));
			}
			// This screen takes its map from StandardMap under the lock and sets the flag; this
			// method makes no UpdatePollmap call.
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					StandardMap();
				}
				I.PollmapInitialized = true;
			}
			return retVal;
		}
		/// <summary>
		/// Builds ON/OFF setpoints for three inputs, with six registers each for the pairs A, B and
		/// C. Input i starts at RLY_SPA_IN1_ON + 6 * i, so IN3's OFF C register is at the base +
		/// 17.
		/// </summary>
		List<DataPair> RelaySetpoints(ref short[] data)
		{
			List<DataPair> retVal = new List<DataPair>();
			for (int i = 0; i < 3; i++)
			{
				// When register 12 holds 5, each raw value is read as a base-10 exponent in
				// thousandths and shown in exponential form. For example, raw 2000 gives 10^2 as
				// "1.000000e+002", and raw -3000 gives "1.000000e-003".
				if (data[12] == 5)
				{
					retVal.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " A", Math.Pow(10.0, data[RLY_SPA_IN1_ON + (i * 6) + 0] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 0, data[RLY_SPA_IN1_ON + (i * 6) + 0]));
					retVal.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " A", Math.Pow(10.0, data[RLY_SPA_IN1_ON + (i * 6) + 1] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 1, data[RLY_SPA_IN1_ON + (i * 6) + 1]));
					retVal.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " B", Math.Pow(10.0, data[RLY_SPA_IN1_ON + (i * 6) + 2] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 2, data[RLY_SPA_IN1_ON + (i * 6) + 2]));
					retVal.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " B", Math.Pow(10.0, data[RLY_SPA_IN1_ON + (i * 6) + 3] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 3, data[RLY_SPA_IN1_ON + (i * 6) + 3]));
					retVal.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " C", Math.Pow(10.0, data[RLY_SPA_IN1_ON + (i * 6) + 4] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 4, data[RLY_SPA_IN1_ON + (i * 6) + 4]));
					retVal.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " C", Math.Pow(10.0, data[RLY_SPA_IN1_ON + (i * 6) + 5] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 5, data[RLY_SPA_IN1_ON + (i * 6) + 5]));
				}
				else
				{
					// Otherwise each setpoint shows the raw register value without any scaling.
					retVal.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " A", data[RLY_SPA_IN1_ON + (i * 6) + 0].ToString(), RLY_SPA_IN1_ON + (i * 6) + 0, data[RLY_SPA_IN1_ON + (i * 6) + 0]));
					retVal.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " A", data[RLY_SPA_IN1_ON + (i * 6) + 1].ToString(), RLY_SPA_IN1_ON + (i * 6) + 1, data[RLY_SPA_IN1_ON + (i * 6) + 1]));
					retVal.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " B", data[RLY_SPA_IN1_ON + (i * 6) + 2].ToString(), RLY_SPA_IN1_ON + (i * 6) + 2, data[RLY_SPA_IN1_ON + (i * 6) + 2]));
					retVal.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " B", data[RLY_SPA_IN1_ON + (i * 6) + 3].ToString(), RLY_SPA_IN1_ON + (i * 6) + 3, data[RLY_SPA_IN1_ON + (i * 6) + 3]));
					retVal.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " C", data[RLY_SPA_IN1_ON + (i * 6) + 4].ToString(), RLY_SPA_IN1_ON + (i * 6) + 4, data[RLY_SPA_IN1_ON + (i * 6) + 4]));
					retVal.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " C", data[RLY_SPA_IN1_ON + (i * 6) + 5].ToString(), RLY_SPA_IN1_ON + (i * 6) + 5, data[RLY_SPA_IN1_ON + (i * 6) + 5]));
				}
			}
			// This screen's poll map adds DP_block0 to the common entries.
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					_pollmap.Clear();
					_pollmap.Add(0);
					_pollmap.Add(100);
					_pollmap.Add(DP_block0);
					_pollmap.Add(product_ID);
					_pollmap.Add(programbuffer);
				}
				I.PollmapInitialized = true;
				UpdatePollmap();
			}
			return retVal;
		}
		/// <summary>
		/// Builds the setup for input sel. The type, full scale and decimal point sit in blocks of
		/// five from register 16, so for sel 1 the type is at 21, full scale at 24 and the decimal
		/// point at 25. Offsets, open-input flags and limit registers step by one per input, and
		/// trip-point registers step by four.
		/// </summary>
		List<DataPair> InputSetup(ref short[] data, int sel)
		{
			List<DataPair> retVal = new List<DataPair>();
			int p = 5 * sel;
			// The decimal point read from 20 + p is applied to every scaled value on this screen,
			// including trip points and limits.
			short dp = data[20 + p];
			retVal.Add(new DataPair("Input Type", _df.InputType(data[16 + p]), 16 + p, data[16 + p]));
			retVal.Add(new DataPair("Filter Time", data[AD1_fil_time + p].ToString(), AD1_fil_time + p, data[AD1_fil_time + p]));
			retVal.Add(new DataPair("Initial Scale", _df.FormatData(data[IN1_Init_scale + p], dp), IN1_Init_scale + p, data[IN1_Init_scale + p]));
			retVal.Add(new DataPair("Full Scale", _df.FormatData(data[19 + p], dp), 19 + p, data[19 + p]));
			retVal.Add(new DataPair("Decimal Point Location", data[20 + p].ToString(), 20 + p, data[20 + p]));
			// The low two bits of the per-input open_TC register select the open-input mode; bits
			// 8 and 9 of the same register hold the trip-point directions read further down.
			switch (data[open_TC1 + sel] & 0x0003)
			{
				case 0:
					retVal.Add(new DataPair("Open Input", "up scale", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				case 1:
					retVal.Add(new DataPair("Open Input", "down scale", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				case 2:
					retVal.Add(new DataPair("Open Input", "one trip point", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				case 3:
					retVal.Add(new DataPair("Open Input", "two trip points", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				default:
					retVal.Add(new DataPair("Open Input", "error", open_TC1 + sel, data[open_TC1 + sel]));
					break;
			}
			retVal.Add(new DataPair("Input Offset", _df.FormatData(data[IN1_OFFSET + sel], dp), IN1_OFFSET + sel, data[IN1_OFFSET + sel]));
			// Only when register 12 holds 5 is a scaling row added. Each input owns a 4-bit field
			// in register 13 at bits 4 * sel to 4 * sel + 3, for example bits 8–11 for sel 2; any
			// value other than 1 or 2 shows "linear microns".
			if (data[12] == 5)
			{
				switch (_df.BitF.BitrangeValue(data[13], (sel * 4), (sel * 4) + 3))
				{
					case 1:
						retVal.Add(new DataPair("Scaling", "log torr", 13, data[13]));
						break;
					case 2:
						retVal.Add(new DataPair("Scaling", "autorange", 13, data[13]));
						break;
					default:
						retVal.Add(new DataPair("Scaling", "linear microns", 13, data[13]));
						break;
				}
			}

			retVal.Add(new DataPair("Trip Point 1 Setpoint", _df.FormatData(data[IN1_TP1_SP + (sel * 4)], dp), IN1_TP1_SP + (sel * 4), data[IN1_TP1_SP + (sel * 4)]));
			retVal.Add(new DataPair("Trip Point 1 Force Value", _df.FormatData(data[IN1_TP1_FV + (sel * 4)], dp), IN1_TP1_FV + (sel * 4), data[IN1_TP1_FV + (sel * 4)]));
			// Bit 8 (trip point 1) or bit 9 (trip point 2) is shifted down to 0 or 1 before
			// BinaryString picks its text.
			retVal.Add(new DataPair("Trip Point 1 Direction", _df.BinaryString((data[open_TC1 + sel] & 0x0100) >> 8, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
			retVal.Add(new DataPair("Trip Point 2 Setpoint", _df.FormatData(data[IN1_TP2_SP + (sel * 4)], dp), IN1_TP2_SP + (sel * 4), data[IN1_TP2_SP + (sel * 4)]));
			retVal.Add(new DataPair("Trip Point 2 Force Value", _df.FormatData(data[IN1_TP2_FV + (sel * 4)], dp), IN1_TP2_FV + (sel * 4), data[IN1_TP2_FV + (sel * 4)]));
			retVal.Add(new DataPair("Trip Point 2 Direction", _df.BinaryString((data[open_TC1 + sel] & 0x0200) >> 9, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
			retVal.Add(new DataPair("High Input Limit Setpoint", _df.FormatData(data[HLA1_SP + sel], dp), HLA1_SP + sel, data[HLA1_SP + sel]));
			retVal.Add(new DataPair("High Input Limit Hysteresis", _df.FormatData(data[HLA1_HYS + sel], dp), HLA1_HYS + sel, data[HLA1_HYS + sel]));
			// Bit 14 (0x4000) of the input-type register marks curve use, so this row and "Input
			// Type" share one register.
			retVal.Add(new DataPair("Use Input Correction Curve", _df.YN(data[16 + p] & 0x4000), 16 + p, data[16 + p]));
			// This screen's poll map also covers HLA1_SP, 600 and DP_block0.
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					_pollmap.Clear();
					_pollmap.Add(0);
					_pollmap.Add(100);
					_pollmap.Add(HLA1_SP);
					_pollmap.Add(600);
					_pollmap.Add(DP_block0);
					_pollmap.Add(product_ID);
					_pollmap.Add(programbuffer);
				}
				I.PollmapInitialized = true;
				UpdatePollmap();
			}
			return retVal;
		}
		/// <summary>
		/// Output registers sit three apart, and from sel 2 onward an extra Setpoint is added to
		/// the offset. So sel 1 starts at +3, and sel 2 starts at 6 + Setpoint.
		/// </summary>
		List<DataPair> OutputSetup(ref short[] data, int sel)
		{
			List<DataPair> retVal = new List<DataPair>();
			int p = sel * 3;
			if (sel > 1)
			{
				p += Setpoint;
			}
			// The bit numbered by degree is cleared before the assignment is decoded, because that
			// same bit holds the current range shown in "Current Selection".
			retVal.Add(new DataPair("Assignment", _df.OutputType(_df.BitF.ResetBit(data[DAC1_assign + p], degree), 9200), DAC1_assign + p, data[DAC1_assign + p]));
			retVal.Add(new DataPair("Offset", data[AOut1_off + p].ToString(), AOut1_off + p, data[AOut1_off + p]));
			retVal.Add(new DataPair("Range", data[AOut1_rng + p].ToString(), AOut1_rng + p, data[AOut1_rng + p]));
			retVal.Add(new DataPair("Current Selection", _df.BinaryString(data[DAC1_assign + p], degree, "0 - 20 mA", "4 - 20 mA"), DAC1_assign + p, data[DAC1_assign + p]));
			// The map is StandardMap plus def_limit_LTC, and here UpdatePollmap is called while
			// the lock is still held.
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					StandardMap();
					_pollmap.Add(def_limit_LTC);
					UpdatePollmap();
				}
				I.PollmapInitialized = true;
			}
			return retVal;
		}
		#endregion
		#region Communication Screen

		/// <summary>
		/// Shows the two panel codes, the two web codes and the web change enable as plain numbers,
		/// then the alarm contact polarities.
		/// </summary>
		List<DataPair> Passcode(ref short[] data)
		{
			List<DataPair> retVal = new List<DataPair>();
			retVal.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code]));
			retVal.Add(new DataPair("Level 2 Code", data[pass_code + 1].ToString(), pass_code + 1, data[pass_code + 1]));
			retVal.Add(new DataPair("Web Level 1 Code", data[Web_code0].ToString(), Web_code0, data[Web_code0]));
			retVal.Add(new DataPair("Web Level 2 Code", data[Web_code1].ToString(), Web_code1, data[Web_code1]));
			retVal.Add(new DataPair("Web Change Enable", data[WEB_CH_enable].ToString(), WEB_CH_enable, data[WEB_CH_enable]));
			// The second argument picks bits 0 to 3 of Alarm_polarity for the programmer alarm and
			// alarms 1 to 3, so all four rows share one register.
			retVal.Add(new DataPair("Programmer Alarm", _df.BinaryString(data[Alarm_polarity], 0, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			retVal.Add(new DataPair("Alarm 1", _df.BinaryString(data[Alarm_polarity], 1, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			retVal.Add(new DataPair("Alarm 2", _df.BinaryString(data[Alarm_polarity], 2, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			retVal.Add(new DataPair("Alarm 3", _df.BinaryString(data[Alarm_polarity], 3, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					_pollmap.Clear();
					_pollmap.Add(0);
					_pollmap.Add(100);
					_pollmap.Add(400);
					_pollmap.Add(product_ID);
					_pollmap.Add(programbuffer);
				}
				I.PollmapInitialized = true;
				UpdatePollmap();
			}
			return retVal;
		}
		/// <summary>
		/// The address, mask and gateway are each four consecutive registers, one per dotted part,
		/// joined in register order. Each DataPair carries all four register numbers and values, so
		/// one row maps to several registers.
		/// </summary>
		List<DataPair> IPAddress(ref short[] data)
		{
			List<DataPair> retVal = new List<DataPair>();
			List<int> regnum = new List<int>();
			List<short> values = new List<short>();
			for (int i = 0; i < 4; i++)
			{
				regnum.Add(IP_addr + i);
				values.Add(data[IP_addr + i]);
			}
			// A part holding raw values a, b, c and d displays as "a.b.c.d"; the values are
			// printed as signed shorts with no range check.
			retVal.Add(new DataPair("IP Address", values[0].ToString() + "." + values[1].ToString() + "." + values[2].ToString() + "." + values[3].ToString(), regnum, values));
			regnum.Clear();
			values.Clear();
			for (int i = 0; i < 4; i++)
			{
				regnum.Add(IP_mask + i);
				values.Add(data[IP_mask + i]);
			}
			retVal.Add(new DataPair("IP Mask", values[0].ToString() + "." + values[1].ToString() + "." + values[2].ToString() + "." + values[3].ToString(), regnum, values));
			regnum.Clear();
			values.Clear();
			for (int i = 0; i < 4; i++)
			{
				regnum.Add(IP_gate + i);
				values.Add(data[IP_gate + i]);
			}
			retVal.Add(new DataPair("IP Gateway", values[0].ToString() + "." + values[1].ToString() + "." + values[2].ToString() + "." + values[3].ToString(), regnum, values));
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					StandardMap();
					_pollmap.Add(product_ID);
				}
				UpdatePollmap();
			}
			return retVal;
		}

		/// <summary>
		/// Shows five single-register hold and event rows, then 16 event rows decoded from the
		/// event_hold and event_hold_pol bit words.
		/// </summary>
		List<DataPair> EventControl(ref short[] data)
		{
			List<DataPair> retVal = new List<DataPair>();
			retVal.Add(new DataPair("Hold instrument number", data[hold_inst].ToString(), hold_inst, data[hold_inst]));
			retVal.Add(new DataPair("Hold Minimum PV", data[hold_PV_min].ToString(), hold_PV_min, data[hold_PV_min]));
			retVal.Add(new DataPair("Hold Maximum PV", data[hold_PV_max].ToString(), hold_PV_max, data[hold_PV_max]));
			retVal.Add(new DataPair("Event for Program Run", data[event_run].ToString(), event_run, data[event_run]));
			retVal.Add(new DataPair("Event for Program Reset", data[event_reset].ToString(), event_reset, data[event_reset]));
			int activeflags = data[event_hold];
			int polflags = data[event_hold_pol];
			String outstring;
			List<int> regnum = new List<int>();
			List<short> values = new List<short>();
			regnum.Add(event_hold);
			regnum.Add(event_hold_pol);
			values.Add(data[event_hold]);
			values.Add(data[event_hold_pol]);
			// Each pass reads bit 0 of both words and then shifts right, so event i reflects bit
			// i. Active only gives "active", polarity only gives " open" with a leading space,
			// both give "active open", and neither gives an empty string.
			for (int i = 0; i < 16; i++)
			{
				outstring = "";
				if ((activeflags & 0x1) == 1)
				{
					outstring = "active";
				}
				if ((polflags & 0x1) == 1)
				{
					outstring += " open";
				}
				// Every event row carries both registers and their values, since one event's flags
				// live in two words.
				retVal.Add(new DataPair(("Event " + (i).ToString()), outstring, regnum, values));
				activeflags >>= 1;
				polflags >>= 1;
			}
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					StandardMap();
				}
				I.PollmapInitialized = true;
			}
			return retVal;
		}
		#endregion
		#region Valve Control FastPage

		/// <summary>
		/// Shows the filter factor, then one row per bit of the critical and non-critical masks.
		/// Bit 0 is the program alarm, bits 1–3 are alarms 1–3, and bits 4–5 are digital inputs
		/// 0–1.
		/// </summary>
		List<DataPair> ValveSetup(ref short[] data, int sel)
		{
			List<DataPair> retVal = new List<DataPair>();
			retVal.Add(new DataPair("Filter Factor", data[VC_ADC_pts].ToString(), VC_ADC_pts, data[VC_ADC_pts]));
			int cvalues = data[VC_Crit_AL_bitmap];
			int ncvalues = data[VC_Non_Crit_AL_bitmap];
			List<int> regnum = new List<int>();
			List<short> values = new List<short>();
			regnum.Add(VC_Crit_AL_bitmap);
			regnum.Add(VC_Non_Crit_AL_bitmap);
			values.Add(data[VC_Crit_AL_bitmap]);
			values.Add(data[VC_Non_Crit_AL_bitmap]);
			// All rows pass the same two-register lists, because every row reads one bit from each
			// mask.
			retVal.Add(new DataPair("9200 Program Alarm", AnalyzeAlarmBitmap(cvalues, ncvalues), regnum, values));
			// Both masks are shifted together so the next row sees its own bit at bit 0.
			cvalues >>= 1;
			ncvalues >>= 1;
			retVal.Add(new DataPair("9200 Alarm 1", AnalyzeAlarmBitmap(cvalues, ncvalues), regnum, values));
			cvalues >>= 1;
			ncvalues >>= 1;
			retVal.Add(new DataPair("9200 Alarm 2", AnalyzeAlarmBitmap(cvalues, ncvalues), regnum, values));
			cvalues >>= 1;
			ncvalues >>= 1;
			retVal.Add(new DataPair("9200 Alarm 3", AnalyzeAlarmBitmap(cvalues, ncvalues), regnum, values));
			cvalues >>= 1;
			ncvalues >>= 1;
			retVal.Add(new DataPair("Digital Input 0", AnalyzeAlarmBitmap(cvalues, ncvalues), regnum, values));
			cvalues >>= 1;
			ncvalues >>= 1;
			retVal.Add(new DataPair("Digital Input 1", AnalyzeAlarmBitmap(cvalues, ncvalues), regnum, values));
			// The loop adds one more bit per pass up to modeE, with the label taken from i - 1.
			for (int i = 3; i < modeE; i++)
			{
				// The first pass, i = 3, reads bit 6 as "Digital Input 2"; if modeE is 3 or less,
				// no extra rows are added.
				cvalues >>= 1;
				ncvalues >>= 1;
				retVal.Add(new DataPair("Digital Input " + (i - 1).ToString(), AnalyzeAlarmBitmap(cvalues, ncvalues), regnum, values));
			}
			// This page's poll map adds VC_Output0 to the common entries.
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					_pollmap.Clear();
					_pollmap.Add(0);
					_pollmap.Add(100);
					_pollmap.Add(VC_Output0);
					_pollmap.Add(product_ID);
					_pollmap.Add(programbuffer);
				}
				I.PollmapInitialized = true;
				UpdatePollmap();
			}
			return retVal;
		}
		/// <summary>
		/// Reads only bit 0 of each argument, so callers shift first. Neither bit gives "Off",
		/// critical alone gives "Critical", non-critical alone gives "Non-critical", and both give
		/// "Critical + Non-critical".
		/// </summary>
		private String AnalyzeAlarmBitmap(int critical, int noncritical)
		{
			String retVal = "Off";
			if ((critical & 0x1) == 1)
			{
				retVal = "Critical";
			}
			if ((noncritical & 0x1) == 1)
			{
				// Comparing with "Off" tells whether the critical bit already set the text, so the
				// non-critical part is either appended or used alone.
				if (retVal != "Off")
				{
					retVal = retVal + " + Non-critical";
				}
				else
				{
					retVal = "Non-critical";
				}
			}
			return retVal;

		}

		/// <summary>
		/// Builds the rows for valve input sel. Gain, deadband, enable, output, trim and setpoint
		/// use a block of ten registers per valve, so sel 2's gain is at VC_Gain1 + 20. Decimal
		/// place, curve use and input type step by one per valve.
		/// </summary>
		List<DataPair> ValveInputs(ref short[] data, int sel)
		{
			List<DataPair> retVal = new List<DataPair>();
			int p = sel * 10;
			// This decimal place scales the deadband, target setpoint, trim range and valve max on
			// this screen.
			short dp = data[VC_IN1_DP + sel];
			retVal.Add(new DataPair("Decimal Place", dp.ToString(), VC_IN1_DP + sel, data[VC_IN1_DP + sel]));
			retVal.Add(new DataPair("Gain", data[VC_Gain1 + p].ToString(), VC_Gain1 + p, data[VC_Gain1 + p]));
			retVal.Add(new DataPair("Deadband", _df.FormatData(data[VC_DeadBand1 + p], dp), VC_DeadBand1 + p, data[VC_DeadBand1 + p]));
			retVal.Add(new DataPair("Enable", _df.YN(data[VC_Enable1 + p]), VC_Enable1 + p, data[VC_Enable1 + p]));
			retVal.Add(new DataPair("Output", data[VC_Percent_out1 + p].ToString("0 %"), VC_Percent_out1 + p, data[VC_Percent_out1 + p]));
			retVal.Add(new DataPair("Trim Enable", _df.YN(data[VC_Trim_enable1 + p]), VC_Trim_enable1 + p, data[VC_Trim_enable1 + p]));
			retVal.Add(new DataPair("Target Setpoint", _df.FormatData(data[VC_Setpoint1 + p], dp), VC_Setpoint1 + p, data[VC_Setpoint1 + p]));
			retVal.Add(new DataPair("Trim Range", _df.FormatData(data[VC_Trim_range1 + p], dp), VC_Trim_range1 + p, data[VC_Trim_range1 + p]));
			retVal.Add(new DataPair("Use Curve", _df.YN(data[VC_IN1_use_cur + sel]), VC_IN1_use_cur + sel, data[VC_IN1_use_cur + sel]));
			// Codes 1 to 3 are current inputs across the listed resistor; 0 or any other code
			// shows "voltage".
			switch (data[VC_IN1_type + sel])
			{
				case 1:
					retVal.Add(new DataPair("Input Type", "mA / 124 Ω", VC_IN1_type + sel, data[VC_IN1_type + sel]));
					break;
				case 2:
					retVal.Add(new DataPair("Input Type", "mA / 249 Ω", VC_IN1_type + sel, data[VC_IN1_type + sel]));
					break;
				case 3:
					retVal.Add(new DataPair("Input Type", "mA / 499 Ω", VC_IN1_type + sel, data[VC_IN1_type + sel]));
					break;
				default:
					retVal.Add(new DataPair("Input Type", "voltage", VC_IN1_type + sel, data[VC_IN1_type + sel]));
					break;
			}
			// Each valve max has its own named register, so sel picks it directly; sel 0 or any
			// value above 3 reads VC_max_valve1.
			switch (sel)
			{
				case 1:
					retVal.Add(new DataPair("Valve Max", _df.FormatData(data[VC_max_valve2], dp), VC_max_valve2, data[VC_max_valve2]));
					break;
				case 2:
					retVal.Add(new DataPair("Valve Max", _df.FormatData(data[VC_max_valve3], dp), VC_max_valve3, data[VC_max_valve3]));
					break;
				case 3:
					retVal.Add(new DataPair("Valve Max", _df.FormatData(data[VC_max_valve4], dp), VC_max_valve4, data[VC_max_valve4]));
					break;
				default:
					retVal.Add(new DataPair("Valve Max", _df.FormatData(data[VC_max_valve1], dp), VC_max_valve1, data[VC_max_valve1]));
					break;
			}
			// This screen's poll map holds the same entries as ValveSetup's, with product_ID
			// placed before VC_Output0.
			if (!I.PollmapInitialized)
			{
				lock (_pollmap)
				{
					_pollmap.Clear();
					_pollmap.Add(0);
					_pollmap.Add(100);
					_pollmap.Add(product_ID);
					_pollmap.Add(VC_Output0);
					_pollmap.Add(programbuffer);
				}
				I.PollmapInitialized = true;
				UpdatePollmap();
			}
			return retVal;
		}
		#endregion
	}
}
