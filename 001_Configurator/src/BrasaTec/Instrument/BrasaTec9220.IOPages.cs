/*
 * These methods turn a register image of the instrument (the short array) into lists of DataPair
 * entries, one list per configuration screen: alarms, relay assignment, relay setpoints, input
 * setup, analog outputs, passcodes, IP settings and hold events. Each entry pairs a label and
 * display text with the register index (or indices) and raw value it came from, so several entries
 * may point at one shared bit-packed register. The text comes from the _df formatting helpers.
 * After a list is built, and only while Configurator.Global.I.PollmapInitialized is false, the
 * method rebuilds _pollmap, either by clearing and refilling it under a lock or by calling
 * StandardMap and appending, and then calls UpdatePollmap. No method here writes to data or its
 * elements, despite the ref parameter.
 */
namespace BrasaTec.Instrument
{
	using System;
	using System.Collections.Generic;

	public partial class BrasaTec9220 : InstrumentBase
	{
		/// <summary>
		/// form and fill a list of all DataPairs for the Alarm screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <param name="sel">the sub-item selection from the menu screen</param>
		/// <returns></returns>
		private List<DataPair> AlarmSetup(ref short[] data, int sel)
		{
			List<DataPair> lst = new List<DataPair>();
			CMath m = new CMath();
			string temp;
			int PVnum, AlarmCode;
			int sp, tp, hy, del;
			// A sel equal to AlarmCount selects the thermocouple-check page instead of an alarm;
			// every other sel is used as an alarm index without a range check.
			if (sel == this.AlarmCount)	// 4th alarm special section
			{
				// Three source selectors are packed into the single TC_CK_SRC register as 5-bit
				// fields at bits 0–4, 5–9 and 10–14. All three entries carry the same register
				// index and raw value.
				lst.Add(new DataPair("Source 1", this._df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC],0,4)), TC_CK_SRC, data[TC_CK_SRC] ) );
				lst.Add(new DataPair("Source 2", this._df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC],5,9)), TC_CK_SRC, data[TC_CK_SRC] ) );
				lst.Add(new DataPair("Source 3", this._df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC],10,14)), TC_CK_SRC, data[TC_CK_SRC] ) );
				lst.Add(new DataPair("Tolerance Band", this._df.FormatData(data[TC_CK_BND],0), TC_CK_BND, data[TC_CK_BND] ) );
				lst.Add(new DataPair("Source 2 Offset", this._df.FormatData(data[TC_CK_OFF2],0), TC_CK_OFF2, data[TC_CK_OFF2] ) );
				lst.Add(new DataPair("Source 3 Offset", this._df.FormatData(data[TC_CK_OFF3],0), TC_CK_OFF3, data[TC_CK_OFF3] ) );
				// The lock is held only while the list is emptied and refilled. UpdatePollmap runs
				// after the lock is released.
				if (!Configurator.Global.I.PollmapInitialized)
				{
					lock(this._pollmap)
					{
						this._pollmap.Clear();
						this._pollmap.Add(0);					// first instrument identity
						this._pollmap.Add(100);					// field register
						this._pollmap.Add(PO_acc1P);				// accumulated program time
						this._pollmap.Add(product_ID);			// product ID
						this._pollmap.Add(9100);
						this._pollmap.Add(programbuffer);			// active program data end
					}
					this.UpdatePollmap();
				}
			}
			else	// Normal Alarm 1,2,3,4 data
			{
				temp = "";
				// Alarms 0–2 each take three consecutive registers from Alarm1_Setpt: setpoint,
				// type, hysteresis. In the type register the low 3 bits are the alarm code, and
				// the bits under prog_num_st divided by 8 give the source number. For example, a
				// masked value of 16 gives 2. For sel 1, sp, tp and hy are Alarm1_Setpt+3, +4 and
				// +5, and del is Alarm1_ON_dly+1.
				PVnum = ( data[Alarm1_Setpt + 3*sel + 1] & prog_num_st) / 8;
				AlarmCode = data[Alarm1_Setpt + 3*sel + 1] & 0x07;
				sp = Alarm1_Setpt + 3 * sel;
				tp = Alarm1_Setpt + 3 * sel + 1;
				hy = Alarm1_Setpt + 3 * sel + 2;
				del = Alarm1_ON_dly + sel;
				// Alarms from index 3 up live in a separate block where the type register comes
				// first and hysteresis follows it, with setpoints in their own run at
				// Alarm4_setpt. For sel 4: tp = Alarm4_type+3, hy = Alarm4_type+4, sp =
				// Alarm4_setpt+3, del = Alarm4_ON_dly+1. PVnum and AlarmCode are re-read from the
				// new type register.
				if (sel>2)
				{
					PVnum = (data[Alarm4_type + 3 * (sel - 3)] & prog_num_st ) / 8;
					AlarmCode = data[Alarm4_type + 3 * (sel - 3)] & 0x07;
					sp = Alarm4_setpt + 3 * (sel - 3);
					tp = Alarm4_type + 3 * (sel - 3);
					hy = Alarm4_type + 3 * (sel - 3) + 1;
					del = Alarm4_ON_dly + (sel - 3);
				}
				// The setpoint's decimal places depend on which process value the alarm watches,
				// so AlarmDP is given PVnum.
				lst.Add(new DataPair("Setpoint", this._df.FormatData(data[sp], AlarmDP((short)PVnum, ref data)), sp, data[sp] ) );
				// A PVnum of 0, or any value outside 1–8, is labelled PV1.
				switch(PVnum)
				{
					case 1:		temp = "PV2 "; break;
					case 2:		temp = "PV3 "; break;
					case 3:		temp = "IN1 "; break;
					case 4:		temp = "IN2 "; break;
					case 5:		temp = "IN3 "; break;
					case 6:		temp = "PO1 "; break;
					case 7:		temp = "PO2 "; break;
					case 8:		temp = "PO3 "; break;
					default:		temp = "PV1 "; break;
				}
				// The 0x07 mask limits AlarmCode to 0–7. Codes 0, 6 and 7 all display as "proc
				// high".
				switch(AlarmCode)
				{
					case 1:		temp += "proc low"; break;
					case 2:		temp += "band NO"; break;
					case 3:		temp += "band NC"; break;
					case 4:		temp += "dev NO"; break;
					case 5:		temp += "dev NC"; break;
					default:		temp += "proc high"; break;
				}
				
				lst.Add(new DataPair("Alarm Type", temp, tp, data[tp] ) );
				lst.Add(new DataPair("Hysteresis", data[hy].ToString(), hy, data[hy] ) );
				// The Smart Alarm flag is bit 8 of the same type register that holds the source
				// and code, so these three entries share tp.
				lst.Add(new DataPair("Smart Alarm", this._df.BinaryString(data[tp] & 0x0100, "enabled", "disabled"), tp, data[tp] ) );
				lst.Add(new DataPair("ON Delay Time (sec)", data[del].ToString(), del, data[del] ) );
				// Setpoint is used here as a bit mask on the type register.
				lst.Add(new DataPair("0 SP blocks alarm", this._df.YN(data[tp] & Setpoint), tp, data[tp] ) );
				// This map differs from the thermocouple-check page only in its third entry,
				// IN1_value instead of PO_acc1P.
				if (!Configurator.Global.I.PollmapInitialized)
				{
					lock(this._pollmap)
					{
						this._pollmap.Clear();
						this._pollmap.Add(0);					// first instrument identity
						this._pollmap.Add(100);					// field register
						this._pollmap.Add(IN1_value);			// gauge reading
						this._pollmap.Add(product_ID);			// product ID
						this._pollmap.Add(9100);
						this._pollmap.Add(programbuffer);			// active program data end
					}
					this.UpdatePollmap();
				}
			}
			return lst;
		}
		/// <summary>
		/// form and fill a list of all DataPairs for the power-up relay assignment screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <returns></returns>
		private List<DataPair> RelayAssignment(ref short[] data)
		{
			List<DataPair> lst = new List<DataPair>();

			// The eight base relays use consecutive registers from Relay1_assign, and each is
			// decoded against MY_ID.
			for(int i = 0; i < 8; i++)
				lst.Add(new DataPair("Relay " + (i + 1).ToString(), this._df.RelayAssignmentValue(data[Relay1_assign + i],MY_ID), Relay1_assign + i, data[Relay1_assign + i] ) );
			// Modules are numbered 1–4, and each has one input-assignment register. Values 1–4
			// select four-input groups starting 8 apart (0, 8, 16, 24); 0 means unassigned and
			// anything else shows "error".
			for (int i = 1; i < 5; i++)
			{
				switch(data[SM_input_assign1 + i - 1])
				{
					case 0: lst.Add(new DataPair("Module " + i.ToString() + " Inputs", "not assigned", SM_input_assign1 + i - 1, data[SM_input_assign1 + i - 1]));
						break;
					case 1: lst.Add(new DataPair("Module " + i.ToString() + " Inputs", "Inputs 0 - 3", SM_input_assign1 + i - 1, data[SM_input_assign1 + i - 1]));
						break;
					case 2: lst.Add(new DataPair("Module " + i.ToString() + " Inputs", "Inputs 8 - 11", SM_input_assign1 + i - 1, data[SM_input_assign1 + i - 1]));
						break;
					case 3: lst.Add(new DataPair("Module " + i.ToString() + " Inputs", "Inputs 16 - 19", SM_input_assign1 + i - 1, data[SM_input_assign1 + i - 1]));
						break;
					case 4: lst.Add(new DataPair("Module " + i.ToString() + " Inputs", "Inputs 24 - 27", SM_input_assign1 + i - 1, data[SM_input_assign1 + i - 1]));
						break;
					default: lst.Add(new DataPair("Module " + i.ToString() + " Inputs", "error", SM_input_assign1 + i - 1, data[SM_input_assign1 + i - 1]));
						break;
				}
				// Module relay blocks are spaced 10 registers apart, and only the first 8 of each
				// are shown. For example, module 2 relay 3 reads SM_relay_assign10 + 10 + 2.
				for (int j = 0; j < 8; j++)
					lst.Add(new DataPair("Module " + i.ToString() + " Relay " + (j + 1).ToString(), this._df.RelayAssignmentValue(data[SM_relay_assign10 + (i - 1) * 10 + j], MY_ID), SM_relay_assign10 + (i - 1) * 10 + j, data[SM_relay_assign10 + (i - 1) * 10 + j]));
			}
			// StandardMap supplies the base map. 8900 is appended to it outside any lock here,
			// then the map is pushed.
			if (!Configurator.Global.I.PollmapInitialized)
			{
				this.StandardMap();
				this._pollmap.Add(8900);
				this.UpdatePollmap();
			}
			return lst;
		}
		/// <summary>
		/// form and fill a list of all DataPairs for the programmed relay ON SP screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <returns></returns>
		private List<DataPair> RelaySetpoints(ref short[] data)
		{
			List<DataPair> lst = new List<DataPair>();
			double rOn, rOff;

			// Each of the four gauges has six consecutive registers from RLY_SPA_IN1_ON, holding
			// ON/off pairs for setpoints A, B and C.
			for (int i = 0; i < 4; i++)
			{
				// Setpoints are 10 ^ (value /1000.0)

				rOn = data[RLY_SPA_IN1_ON + (i * 6) + 0];
				// A raw register value r is shown as 10^(r/1000) in "e" format. For example, -3000
				// becomes 1.000000e-003 and 2500 becomes about 3.162278e+002.
				rOff = data[RLY_SPA_IN1_ON + (i * 6) + 1];
				lst.Add(new DataPair("Relay ON SP for Gauge " + (i + 1).ToString() + " A", Math.Pow(10, rOn / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 0, data[RLY_SPA_IN1_ON + (i * 6) + 0] ) );
				lst.Add(new DataPair("Relay off SP for Gauge " + (i + 1).ToString() + " A", Math.Pow(10, rOff / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 1, data[RLY_SPA_IN1_ON + (i * 6) + 1] ) );
				rOn = data[RLY_SPA_IN1_ON + (i * 6) + 2];
				rOff = data[RLY_SPA_IN1_ON + (i * 6) + 3];
				lst.Add(new DataPair("Relay ON SP for Gauge " + (i + 1).ToString() + " B", Math.Pow(10, rOn / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 2, data[RLY_SPA_IN1_ON + (i * 6) + 2] ) );
				lst.Add(new DataPair("Relay off SP for Gauge " + (i + 1).ToString() + " B", Math.Pow(10, rOff / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 3, data[RLY_SPA_IN1_ON + (i * 6) + 3] ) );
				rOn = data[RLY_SPA_IN1_ON + (i * 6) + 4];
				rOff = data[RLY_SPA_IN1_ON + (i * 6) + 5];
				lst.Add(new DataPair("Relay ON SP for Gauge " + (i + 1).ToString() + " C", Math.Pow(10, rOn / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 4, data[RLY_SPA_IN1_ON + (i * 6) + 4] ) );
				lst.Add(new DataPair("Relay off SP for Gauge " + (i + 1).ToString() + " C", Math.Pow(10, rOff / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 5, data[RLY_SPA_IN1_ON + (i * 6) + 5] ) );

				// Setpoints D, E and F are added only when register 0 exceeds Control_high_limit.
				// They come from a second block, RLY_SPD_IN1_ON, with the same six-register stride
				// per gauge, so each gauge's A–F entries stay together in the list.
				if (data[0] > Control_high_limit)
				{
					rOn = data[RLY_SPD_IN1_ON + (i * 6) + 0];
					rOff = data[RLY_SPD_IN1_ON + (i * 6) + 1];
					lst.Add(new DataPair("Relay ON SP for Gauge " + (i + 1).ToString() + " D", Math.Pow(10, rOn / 1000.0).ToString("e"), RLY_SPD_IN1_ON + (i * 6) + 0, data[RLY_SPD_IN1_ON + (i * 6) + 0] ) );
					lst.Add(new DataPair("Relay off SP for Gauge " + (i + 1).ToString() + " D", Math.Pow(10, rOff / 1000.0).ToString("e"), RLY_SPD_IN1_ON + (i * 6) + 1, data[RLY_SPD_IN1_ON + (i * 6) + 1] ) );
					rOn = data[RLY_SPD_IN1_ON + (i * 6) + 2];
					rOff = data[RLY_SPD_IN1_ON + (i * 6) + 3];
					lst.Add(new DataPair("Relay ON SP for Gauge " + (i + 1).ToString() + " E", Math.Pow(10, rOn / 1000.0).ToString("e"), RLY_SPD_IN1_ON + (i * 6) + 2, data[RLY_SPD_IN1_ON + (i * 6) + 2] ) );
					lst.Add(new DataPair("Relay off SP for Gauge " + (i + 1).ToString() + " E", Math.Pow(10, rOff / 1000.0).ToString("e"), RLY_SPD_IN1_ON + (i * 6) + 3, data[RLY_SPD_IN1_ON + (i * 6) + 3] ) );
					rOn = data[RLY_SPD_IN1_ON + (i * 6) + 4];
					rOff = data[RLY_SPD_IN1_ON + (i * 6) + 5];
					lst.Add(new DataPair("Relay ON SP for Gauge " + (i + 1).ToString() + " F", Math.Pow(10, rOn / 1000.0).ToString("e"), RLY_SPD_IN1_ON + (i * 6) + 4, data[RLY_SPD_IN1_ON + (i * 6) + 4] ) );
					lst.Add(new DataPair("Relay off SP for Gauge " + (i + 1).ToString() + " F", Math.Pow(10, rOff / 1000.0).ToString("e"), RLY_SPD_IN1_ON + (i * 6) + 5, data[RLY_SPD_IN1_ON + (i * 6) + 5] ) );
				}
			}

			// This map includes DAC_addr in place of the entries other screens poll.
			if (!Configurator.Global.I.PollmapInitialized)
			{
				lock(this._pollmap)
				{
					this._pollmap.Clear();
					this._pollmap.Add(0);					// first instrument identity
					this._pollmap.Add(100);					// field register
					this._pollmap.Add(800);					// Gauge LED setting, IN1 range, type
					this._pollmap.Add(product_ID);			// product ID
					this._pollmap.Add(DAC_addr);				// 2nd DAC I2C address
					this._pollmap.Add(programbuffer);			// active program data end
				}
				this.UpdatePollmap();
			}
			return lst;
		}
		/// <summary>
		/// form and fill a list of all DataPairs for the gauge setup screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <param name="sel">the sub-item selection from the menu screen</param>
		/// <returns></returns>
		private List<DataPair> InputSetup(ref short[] data, int sel)
		{
			List<DataPair> lst = new List<DataPair>();
			// Type, filter time, scales and decimal point use a 5-register stride per input.
			// Open-input flags, offsets and high-limit registers step by 1 per input, and trip
			// points step by 4.
			int	offset = 5 * sel;	// data structure length = 5 registers
			// Register 20+offset holds the decimal-point location, which formats every scaled
			// value on this page and is also shown as its own entry. For sel 2, offset is 10 and p
			// comes from data[30].
			short p = data[20 + offset];

			lst.Add(new DataPair("Input Type", this._df.InputType(data[IN1_type + offset]), IN1_type + offset, data[IN1_type + offset] ) );
			lst.Add(new DataPair("Filter Time", data[AD1_fil_time + offset].ToString(), AD1_fil_time + offset, data[AD1_fil_time + offset] ) );
			lst.Add(new DataPair("Initial Scale", this._df.FormatData(data[IN1_Init_scale + offset], p), IN1_Init_scale + offset, data[IN1_Init_scale + offset] ) );
			lst.Add(new DataPair("Full Scale", this._df.FormatData(data[IN1_Full_scale + offset], p), IN1_Full_scale + offset, data[IN1_Full_scale + offset] ) );
			lst.Add(new DataPair("Decimal Point Location", data[20+offset].ToString(), 20+offset, data[20+offset] ) );
			// open TC flags stored in 0x0372 + n register
			int combo = data[ open_TC1 + sel] & 0x03;
			switch(combo)
			{
				case 0: 
					lst.Add(new DataPair("Open Input", "up scale", open_TC1 + sel, data[open_TC1 + sel] ) );  break;
				case 1:
					lst.Add(new DataPair("Open Input", "down scale", open_TC1 + sel, data[open_TC1 + sel] ) );  break;
				case 2:
					lst.Add(new DataPair("Open Input", "one trip point", open_TC1 + sel, data[open_TC1 + sel] ) );  break;
				case 3:
					lst.Add(new DataPair("Open Input", "two trip points", open_TC1 + sel, data[open_TC1 + sel] ) );  break;
				default:
					lst.Add(new DataPair("Open Input", "error", open_TC1 + sel, data[open_TC1 + sel] ) );  break;
			}
			lst.Add(new DataPair("Input Offset", this._df.FormatData(data[IN1_OFFSET + sel], p), IN1_OFFSET + sel, data[IN1_OFFSET + sel] ) );
			// Register 0x0D packs a 4-bit scaling code per input at bits sel*4 to sel*4+3; input 1
			// uses bits 4–7. Code 1 is log torr, 2 is autorange, and any other value is linear
			// microns. Every input's Scaling entry refers to register 0x0D.
			switch(this._df.BitF.BitrangeValue(data[0x0D],sel*4,sel*4+3))
			{
				case 1: lst.Add(new DataPair("Scaling", "log torr", 0x0D, data[0x0D] ) );
					break;
				case 2: lst.Add(new DataPair("Scaling", "autorange", 0x0D, data[0x0D] ) );
					break;
				default: lst.Add(new DataPair("Scaling", "linear microns", 0x0D, data[0x0D] ) );
					break;
			}
			// process input TP fields
			lst.Add(new DataPair("Trip Point 1 Setpoint", this._df.FormatData(data[IN1_TP1_SP + sel * 4], p), IN1_TP1_SP + sel * 4, data[IN1_TP1_SP + sel * 4] ) );
			lst.Add(new DataPair("Trip Point 1 Force Value", this._df.FormatData(data[IN1_TP1_FV + sel * 4], p), IN1_TP1_FV + sel * 4, data[IN1_TP1_FV + sel * 4] ) );
			lst.Add(new DataPair("Trip Point 1 Direction", this._df.BinaryString((data[open_TC1 + sel] & 0x0100) >> 8,"input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel] ) );
			lst.Add(new DataPair("Trip Point 2 Setpoint", this._df.FormatData(data[IN1_TP2_SP + sel * 4], p), IN1_TP2_SP + sel * 4, data[IN1_TP2_SP + sel * 4] ) );
			lst.Add(new DataPair("Trip Point 2 Force Value", this._df.FormatData(data[IN1_TP2_FV + sel * 4], p), IN1_TP2_FV + sel * 4, data[IN1_TP2_FV + sel * 4] ) );
			lst.Add(new DataPair("Trip Point 2 Direction", this._df.BinaryString((data[open_TC1 + sel] & 0x0200) >> 9,"input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel] ) );
			lst.Add(new DataPair("High Input Limit Setpoint", this._df.FormatData(data[HLA1_SP + sel], p), HLA1_SP + sel, data[HLA1_SP + sel] ) );
			lst.Add(new DataPair("High Input Limit Hysteresis", this._df.FormatData(data[HLA1_HYS + sel], p), HLA1_HYS + sel, data[HLA1_HYS + sel] ) );
			// T/C curve choice stored in Input Type 0x0010, for each input
			lst.Add(new DataPair("Custom Curve", this._df.CustomCurve(data[IN1_type + offset]), IN1_type + offset, data[IN1_type + offset] ) );
			lst.Add(new DataPair("T/C Correction Curve", this._df.CorrectionCurve(data[IN1_type + offset]), IN1_type + offset, data[IN1_type + offset] ) );

			// This map adds HLA1_SP and PID_fstate1 so the limit and thermocouple state are polled
			// with this screen.
			if (!Configurator.Global.I.PollmapInitialized)
			{
				lock(this._pollmap)
				{
					this._pollmap.Clear();
					this._pollmap.Add(0);					// first instrument identity
					this._pollmap.Add(100);					// field register
					this._pollmap.Add(HLA1_SP);				// HL Alarm setpoint
					this._pollmap.Add(PID_fstate1);			// thermocouple data
					this._pollmap.Add(800);					// Gauge LED setting, IN1 range, type
					this._pollmap.Add(product_ID);			// product ID
					this._pollmap.Add(programbuffer);			// active program data end
				}
				this.UpdatePollmap();
			}

			return lst;
		}
		/// <summary>
		/// form and fill a list of all DataPairs for the analog output screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <param name="sel">the sub-item selection from the menu screen</param>
		/// <returns></returns>
		private List<DataPair> OutputSetup(ref short[] data, int sel)
		{
			List<DataPair> lst = new List<DataPair>();
			// Each analog output takes three registers. Outputs from index 2 up are 8908 registers
			// further on: sel 0 uses offset 0, sel 1 uses 3, and sel 2 uses 6 + 8908 = 8914.
			int offset = 3 * sel;

			if ( sel > 1)
				offset += 8908;
			// The degree bit is cleared before the assignment is decoded because that bit holds
			// the current-range choice shown under Current Selection.
			lst.Add(new DataPair("Assignment", this._df.OutputType(this._df.BitF.ResetBit(data[DAC1_assign + offset], degree), MY_ID), DAC1_assign + offset, data[DAC1_assign + offset]));
			lst.Add(new DataPair("Offset", data[AOut1_off + offset].ToString(), AOut1_off + offset, data[AOut1_off + offset]));
			lst.Add(new DataPair("Range", data[AOut1_rng + offset].ToString(), AOut1_rng + offset, data[AOut1_rng + offset]));
			lst.Add(new DataPair("Current Selection", this._df.BinaryString(data[DAC1_assign + offset], degree, "0 - 20 mA", "4 - 20 mA"), DAC1_assign + offset, data[DAC1_assign + offset]));
			if (!Configurator.Global.I.PollmapInitialized)
			{
				this.StandardMap();
				this._pollmap.Add(8900);
				this.UpdatePollmap();
			}
			return lst;
		}
		/// <summary>
		/// form and fill a list of all DataPairs for the passcode screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <returns></returns>
		private List<DataPair> Passcode(ref short[] data)
		{
			List<DataPair> lst = new List<DataPair>();
			// The Level 2 code is read from register 443, not from a named constant.
			lst.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code] ) );
			lst.Add(new DataPair("Level 2 Code", data[443].ToString(), 443, data[443] ) );
			lst.Add(new DataPair("Web Level 1 Code", data[Web_code0].ToString(), Web_code0, data[Web_code0] ) );
			lst.Add(new DataPair("Web Level 2 Code", data[Web_code1].ToString(), Web_code1, data[Web_code1] ) );
			lst.Add(new DataPair("Web Change Enable", data[WEB_CH_enable].ToString(), WEB_CH_enable, data[WEB_CH_enable] ) );
			// Alarm_polarity holds one bit per output: bit 0 for the programmer alarm and bits 1–7
			// for alarms 1–7. All these entries share the register.
			lst.Add(new DataPair("Programmer Alarm", this._df.BinaryString(data[Alarm_polarity], 0, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
			lst.Add(new DataPair("Alarm 1", this._df.BinaryString(data[Alarm_polarity], 1, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
			lst.Add(new DataPair("Alarm 2", this._df.BinaryString(data[Alarm_polarity], 2, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
			lst.Add(new DataPair("Alarm 3", this._df.BinaryString(data[Alarm_polarity], 3, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
			// Alarms 4–7 are listed only when AlarmCount is exactly 7.
			if (this.AlarmCount == 7)
			{
				lst.Add(new DataPair("Alarm 4", this._df.BinaryString(data[Alarm_polarity], 4, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
				lst.Add(new DataPair("Alarm 5", this._df.BinaryString(data[Alarm_polarity], 5, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
				lst.Add(new DataPair("Alarm 6", this._df.BinaryString(data[Alarm_polarity], 6, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
				lst.Add(new DataPair("Alarm 7", this._df.BinaryString(data[Alarm_polarity], 7, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity] ) );
			}
			if (!Configurator.Global.I.PollmapInitialized)
			{
				lock(this._pollmap)
				{
					this._pollmap.Clear();
					this._pollmap.Add(0);					// first instrument identity
					this._pollmap.Add(100);					// field register
					this._pollmap.Add(PO_acc1P);				// accumulated program time
					this._pollmap.Add(IN1_value);			// gauge reading
					this._pollmap.Add(800);					// Gauge LED setting, IN1 range, type
					this._pollmap.Add(product_ID);			// product ID
					this._pollmap.Add(programbuffer);			// active program data end
				}
				this.UpdatePollmap();
			}
			return lst;
		}
		/// <summary>
		/// form and fill a list of all DataPairs for the ip address screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <returns></returns>
		private List<DataPair> IPAddress(ref short[] data)
		{
			List<DataPair> lst = new List<DataPair>();
			// i and d collect the four register indices and raw values behind one dotted address.
			// Each register is one octet, printed in decimal.
			List<int> i = new List<int>();
			List<short> d = new List<short>();

			for (int j = 0; j<4; j++)
			{
				i.Add(IP_addr + j);
				d.Add(data[IP_addr + j]);
			}
			lst.Add(new DataPair("IP Address", d[0].ToString()+"."+d[1].ToString()+"."+d[2].ToString()+"."+d[3].ToString(), i, d ) );
			i.Clear();
			d.Clear();
			for (int j = 0; j<4; j++)
			{
				i.Add(IP_mask + j);
				d.Add(data[IP_mask + j]);
			}
			lst.Add(new DataPair("IP Mask", d[0].ToString()+"."+d[1].ToString()+"."+d[2].ToString()+"."+d[3].ToString(), i, d ) );
			i.Clear();
			d.Clear();
			for (int j = 0; j<4; j++)
			{
				i.Add(IP_gate + j);
				d.Add(data[IP_gate + j]);
			}
			lst.Add(new DataPair("IP Gateway", d[0].ToString()+"."+d[1].ToString()+"."+d[2].ToString()+"."+d[3].ToString(), i, d ) );
			if (!Configurator.Global.I.PollmapInitialized)
			{
				// Only product_ID is appended to the standard map for this screen.
				this.StandardMap();
				this._pollmap.Add(product_ID);
				this.UpdatePollmap();
			}
			return lst;
		}
		/// <summary>
		/// form and fill a list of all DataPairs for the event control screen
		/// </summary>
		/// <param name="data">the complete list of instrument data to display</param>
		/// <returns></returns>
		private List<DataPair> EventControl(ref short[] data)
		{
			List<DataPair> lst = new List<DataPair>();

			// Hold event data
			lst.Add(new DataPair("Hold instrument number", data[hold_inst].ToString(), hold_inst, data[hold_inst] ) );
			lst.Add(new DataPair("Hold Minimum PV", data[hold_PV_min].ToString(), hold_PV_min, data[hold_PV_min] ) );
			lst.Add(new DataPair("Hold Maximum PV", data[hold_PV_max].ToString(), hold_PV_max, data[hold_PV_max] ) );
			lst.Add(new DataPair("Event for Program Run", data[event_run].ToString(), event_run, data[event_run] ) );
			lst.Add(new DataPair("Event for Program Reset", data[event_reset].ToString(), event_reset, data[event_reset] ) );
			// event_hold and event_hold_pol each hold one bit per hold event, 16 events in all.
			// Each pass tests bit 0 and then shifts both right. With active 0x0005 and polarity
			// 0x0004, event 0 shows "active", event 1 shows nothing and event 2 shows "active
			// open". A polarity bit without its active bit gives " open" with a leading space.
			int active = data[event_hold];
			int polarity = data[event_hold_pol];
			string active_hold;
			List<int> i = new List<int>();
			List<short> v = new List<short>();
			// Every hold-event entry carries the same two indices and raw values, because the
			// flags for all 16 events live in these two registers.
			i.Add(event_hold);
			i.Add(event_hold_pol);
			v.Add(data[event_hold]);
			v.Add(data[event_hold_pol]);
			// active and polarity are ints widened from shorts, so a set bit 15 makes them
			// negative and the right shift keeps the sign. Only bits 0–15 are ever tested, so the
			// output matches the 16-bit register.
			for (int q = 0; q < 16; q++)
			{
				active_hold = "";
				if ( (active & 0x01) == 0x01)
					active_hold = "active";
				if ( (polarity & 0x01) == 0x01)
					active_hold += " open";
				lst.Add(new DataPair("Hold event " + q.ToString(), active_hold, i, v ) );
				active >>= 1;
				polarity >>= 1;
			}
			// This screen uses the standard map with nothing appended.
			if (!Configurator.Global.I.PollmapInitialized)
			{
				this.StandardMap();
				this.UpdatePollmap();
			}
			return lst;
		}
	}
}
