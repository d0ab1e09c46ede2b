/*
 * Turns a snapshot of instrument registers into labelled rows for the 9205 option pages, where
 * `data` is indexed by register address and every page method reads it without changing it. Each
 * page method builds a list of DataPair entries that pair a label and display text with the
 * register location or locations and the raw value they came from. Most page methods then check
 * the global PollmapInitialized flag and, while it is false, call StandardMap, add their own
 * register addresses to `_pollmap`, and finish with UpdatePollmap, so page-specific addresses go
 * in between those two calls. AICalibration has no such step and adds no register locations.
 * AlarmDP is the one public helper: it picks a decimal-point register for an alarm source and
 * returns its value only when it lies in 0..3.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrasaTec.Instrument {

	/* class of 9205 */
	public partial class BrasaTec9205 : InstrumentBase {

		/// <summary>
		/// Each of the three inputs owns six consecutive registers, holding ON/OFF pairs for
		/// channels A, B and C. Values are shown raw; for example, input IN2 (i = 1) uses
		/// RLY_SPA_IN1_ON + 6 through RLY_SPA_IN1_ON + 11.
		/// </summary>
		private List<DataPair> RelaySetpoints(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			// i runs 0..2 but is shown as IN1..IN3, hence the i+1 in each label.
			for (int i=0; i<3; i++) {
				plist.Add(new DataPair("Relay ON SP for IN" +(i+1).ToString()+" A", data[RLY_SPA_IN1_ON + 6*i].ToString(), RLY_SPA_IN1_ON + 6*i, data[RLY_SPA_IN1_ON + 6*i]));
				plist.Add(new DataPair("Relay OFF SP for IN" +(i+1).ToString()+" A", data[RLY_SPA_IN1_ON + 6*i+1].ToString(), RLY_SPA_IN1_ON + 6*i+1, data[RLY_SPA_IN1_ON + 6*i+1]));
				plist.Add(new DataPair("Relay ON SP for IN" +(i+1).ToString()+" B", data[RLY_SPA_IN1_ON + 6*i+2].ToString(), RLY_SPA_IN1_ON + 6*i+2, data[RLY_SPA_IN1_ON + 6*i+2]));
				plist.Add(new DataPair("Relay OFF SP for IN" +(i+1).ToString()+" B", data[RLY_SPA_IN1_ON + 6*i+3].ToString(), RLY_SPA_IN1_ON + 6*i+3, data[RLY_SPA_IN1_ON + 6*i+3]));
				plist.Add(new DataPair("Relay ON SP for IN" +(i+1).ToString()+" C", data[RLY_SPA_IN1_ON + 6*i+4].ToString(), RLY_SPA_IN1_ON + 6*i+4, data[RLY_SPA_IN1_ON + 6*i+4]));
				plist.Add(new DataPair("Relay OFF SP for IN" +(i+1).ToString()+" C", data[RLY_SPA_IN1_ON + 6*i+5].ToString(), RLY_SPA_IN1_ON + 6*i+5, data[RLY_SPA_IN1_ON + 6*i+5]));
			}
			// The poll map is only rebuilt while the global flag says it is not yet initialized;
			// StandardMap must come before the extra address and UpdatePollmap after it.
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(800); //badAco
				UpdatePollmap();
			}
			return plist;
		}

		// uses _df.InputType
		private List<DataPair> InputSetup(ref short[] data, int sel) {
			// Settings for one input use different strides: the type, scale and decimal-point
			// registers step by 5 per input, open-input and offset step by 1, trip points step by
			// 4, and the limit registers are fixed blocks at 500 and 503. For example, with sel =
			// 2, the type is at 26, the decimal point at 30, the high limit at 502 and the
			// hysteresis at 505.
			List<DataPair> plist = new List<DataPair>();
			// The modbus location address is 16 + (sel * 5)
			//                    where 16 is the starting address of the 1st input setup
			//                    and sel is the current selected analog input (either 0, 1 or 2)
			//               Since the difference between settings on each page is not consistent,
			//							 DataPairs are added in a non-linear fashion.
			int add = sel * 5;

			// Use decimal point
			short dp = data[20 + add];

			plist.Add(new DataPair("Input Type", _df.InputType(data[16 + add]), 16 + add, data[16 + add]));
			plist.Add(new DataPair("Filter Time", data[AD1_fil_time + add].ToString(), AD1_fil_time + add, data[AD1_fil_time + add]));
			// Scaled values are formatted with dp, the decimal-point register of the same input
			// (20 + add), so a change to that register changes how all of these values display.
			plist.Add(new DataPair("Initial Scale", _df.FormatData(data[IN1_Init_scale + add], dp), IN1_Init_scale + add, data[IN1_Init_scale + add]));
			plist.Add(new DataPair("Full Scale", _df.FormatData(data[19 + add], dp), 19 + add, data[19 + add]));
			plist.Add(new DataPair("Decimal Point Location", data[20 + add].ToString(), 20 + add, data[20 + add]));
			// Only the low two bits of the open-input register choose the action; masking with 3
			// leaves 0..3, covered by the first four cases.
			switch (data[open_TC1+sel]&3) {
				case 0:
					plist.Add(new DataPair("Open Input", "up scale", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				case 1:
					plist.Add(new DataPair("Open Input", "down scale", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				case 2:
					plist.Add(new DataPair("Open Input", "one trip point", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				case 3:
					plist.Add(new DataPair("Open Input", "two trip points", open_TC1 + sel, data[open_TC1 + sel]));
					break;
				default:
					plist.Add(new DataPair("Open Input", "error", open_TC1 + sel, data[open_TC1 + sel]));
					break;
			}
			// The offset steps by 1 per input, unlike the 5-register page stride above.
			plist.Add(new DataPair("Input Offset", _df.FormatData(data[IN1_OFFSET + sel], dp), IN1_OFFSET + sel, data[IN1_OFFSET + sel]));
			// Each input has four trip-point registers (setpoint and force value for two trip
			// points), so sel*4 selects its block.
			plist.Add(new DataPair("Trip Point 1 Setpoint", _df.FormatData(data[IN1_TP1_SP + sel*4], dp), IN1_TP1_SP + sel*4, data[IN1_TP1_SP + sel*4]));
			plist.Add(new DataPair("Trip Point 1 Force Value", _df.FormatData(data[IN1_TP1_FV + sel*4], dp), IN1_TP1_FV + sel*4, data[IN1_TP1_FV + sel*4]));
			// Bits 8 and 9 of the open-input register hold the directions of trip points 1 and 2;
			// each is shifted down to 0 or 1 before being turned into text, and the row carries
			// the whole register.
			plist.Add(new DataPair("Trip Point 1 Direction", _df.BinaryString((data[open_TC1 + sel]&0x100) >> 8, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
			plist.Add(new DataPair("Trip Point 2 Setpoint", _df.FormatData(data[IN1_TP2_SP + sel*4], dp), IN1_TP2_SP + sel*4, data[IN1_TP2_SP + sel*4]));
			plist.Add(new DataPair("Trip Point 2 Force Value", _df.FormatData(data[IN1_TP2_FV + sel*4], dp), IN1_TP2_FV + sel*4, data[IN1_TP2_FV + sel*4]));
			plist.Add(new DataPair("Trip Point 2 Direction", _df.BinaryString((data[open_TC1 + sel]&0x200) >> 9, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
			// High limit setpoints sit at 500..502 and hysteresis at 503..505, one register per
			// input.
			plist.Add(new DataPair("High Input Limit Setpoint", _df.FormatData(data[500 + sel], dp), 500+sel,data[500 + sel]));
			plist.Add(new DataPair("High Input Limit Hysteresis", _df.FormatData(data[503 + sel], dp), 503 + sel, data[503 + sel]));
			// Bit 14 (0x4000) of the type register flags the correction curve, so this row shares
			// its register with the Input Type row; YN receives the masked value, 0 or 0x4000.
			plist.Add(new DataPair("Use Input Correction Curve", _df.YN(data[16 + add] & 0x4000), 16 + add, data[16 + add]));

			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(0); //PV
				_pollmap.Add(500); //IN3
				_pollmap.Add(600); //aux pv
				_pollmap.Add(800); //badAco
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// Each output has three registers (assignment, offset and range) at a stride of 3. For sel
		/// &gt; 1 the Setpoint offset is added as well: sel 0 gives 0, sel 1 gives 3, and sel 2
		/// gives 6 + Setpoint.
		/// </summary>
		private List<DataPair> OutputSetup(ref short[] data, int sel) {
			List<DataPair> plist = new List<DataPair>();
			int displayOffset = sel * 3;
			if (sel > 1)
				displayOffset += Setpoint;
			// The `degree` bit is cleared before the assignment is decoded, because that same bit
			// holds the current range shown in the Current Selection row.
			plist.Add(new DataPair("Assignment", _df.OutputType(_df.BitF.ResetBit(data[DAC1_assign+displayOffset], degree), MY_ID), DAC1_assign + displayOffset, data[DAC1_assign + displayOffset]));
			plist.Add(new DataPair("Offset", data[AOut1_off+displayOffset].ToString(), AOut1_off + displayOffset, data[AOut1_off + displayOffset]));
			plist.Add(new DataPair("Range", data[AOut1_rng + displayOffset].ToString(), AOut1_rng + displayOffset, data[AOut1_rng + displayOffset]));
			// This row reads bit `degree` of the assignment register to choose between the two
			// current ranges.
			plist.Add(new DataPair("Current Selection", _df.BinaryString(data[DAC1_assign + displayOffset], degree, "0 - 20 mA", "4 - 20 mA"), DAC1_assign + displayOffset, data[DAC1_assign + displayOffset]));
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(0); //PV
				_pollmap.Add(200); //aux
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// Five code registers are shown raw (the Level 2 code at fixed register 443), followed by
		/// four polarity flags taken from bits 0..3 of the single Alarm_polarity register.
		/// </summary>
		private List<DataPair> Passcode(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			plist.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code]));
			plist.Add(new DataPair("Level 2 Code", data[443].ToString(), 443, data[443]));
			plist.Add(new DataPair("Web Level 1 Code", data[Web_code0].ToString(), Web_code0, data[Web_code0]));
			plist.Add(new DataPair("Web Level 2 Code", data[Web_code1].ToString(), Web_code1, data[Web_code1]));
			plist.Add(new DataPair("Web Change Enable", data[WEB_CH_enable].ToString(), WEB_CH_enable, data[WEB_CH_enable]));
			// Each of the four alarm rows carries the whole Alarm_polarity register and differs
			// only in the bit index passed (0 through 3).
			plist.Add(new DataPair("Programmer Alarm", _df.BinaryString(data[Alarm_polarity], 0, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			plist.Add(new DataPair("Alarm 1", _df.BinaryString(data[Alarm_polarity], 1, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			plist.Add(new DataPair("Alarm 2", _df.BinaryString(data[Alarm_polarity], 2, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			plist.Add(new DataPair("Alarm 3", _df.BinaryString(data[Alarm_polarity], 3, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(0); //PV
				_pollmap.Add(PO_acc1P);
				_pollmap.Add(product_ID);
				UpdatePollmap();
			}
			return plist;
		}

		private List<DataPair> IPAddress(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();

			List<int> locs = new List<int>();
			List<short> vals = new List<short>();
			// IP Address
			for (int i = 0; i<4; i++) {
				locs.Add(IP_addr+i);
				vals.Add(data[IP_addr+i]);
			}
			// The octets are shorts, so each is written as its signed decimal value.
			plist.Add(new DataPair("IP Address", vals[0]+"."+vals[1]+"."+vals[2]+"."+vals[3], locs, vals));
			locs.Clear();
			vals.Clear();

			// IP Mask
			for (int i = 0; i<4; i++) {
				locs.Add(IP_mask+i);
				vals.Add(data[IP_mask+i]);
			}
			plist.Add(new DataPair("IP Mask", vals[0]+"."+vals[1]+"."+vals[2]+"."+vals[3], locs, vals));
			locs.Clear();
			vals.Clear();

			// IP Gateway
			for (int i = 0; i<4; i++) {
				locs.Add(IP_gate+i);
				vals.Add(data[IP_gate+i]);
			}
			plist.Add(new DataPair("IP Gateway", vals[0]+"."+vals[1]+"."+vals[2]+"."+vals[3], locs, vals));

			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(product_ID);
				UpdatePollmap();
			}
			return plist;
		}
		/// <summary>
		/// Band and delay are shown raw. A TC selection of 1 shows TC 2 and any other value,
		/// including 0, shows TC 1. A select mode of 1 shows lowest, 2 shows manual, and any other
		/// value shows highest.
		/// </summary>
		private List<DataPair> RedundantTCSetup(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			plist.Add(new DataPair("Band", data[TCR_band].ToString(), TCR_band, data[TCR_band]));
			plist.Add(new DataPair("Delay Time", data[TCR_delay].ToString(), TCR_delay, data[TCR_delay]));
			switch (data[TCR_TC_sel]) {
				case 1:
					plist.Add(new DataPair("TC Selection", "TC 2", TCR_TC_sel, data[TCR_TC_sel]));
					break;
				default:
					plist.Add(new DataPair("TC Selection", "TC 1", TCR_TC_sel, data[TCR_TC_sel]));
					break;
			}
			switch (data[TCR_TCS_mode]) {
				case 1:
					plist.Add(new DataPair("Select Mode", "lowest", TCR_TCS_mode, data[TCR_TCS_mode]));
					break;
				case 2:
					plist.Add(new DataPair("Select Mode", "manual", TCR_TCS_mode, data[TCR_TCS_mode]));
					break;
				default:
					plist.Add(new DataPair("Select Mode", "highest", TCR_TCS_mode, data[TCR_TCS_mode]));
					break;
			}

			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(600); //aux pv
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// Event settings live at fixed registers in the 25317..25324 range. Register 25317 is a
		/// bitmask of active events and 25318 a bitmask of open events, with bit i belonging to
		/// Event i.
		/// </summary>
		private List<DataPair> EventControl(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			plist.Add(new DataPair("Hold instrument number", data[25319].ToString(), 25319, data[25319]));
			plist.Add(new DataPair("Hold Minimum PV", data[25320].ToString(), 25320, data[25320]));
			plist.Add(new DataPair("Hold Maximum PV", data[25321].ToString(), 25321, data[25321]));
			plist.Add(new DataPair("Event for Program Run", data[25323].ToString(), 25323, data[25323]));
			plist.Add(new DataPair("Event for Program Reset", data[25324].ToString(), 25324, data[25324]));
			// Both masks are shifted right once per event, so bit 0 always belongs to the current
			// event. Only the 16 low bits are examined, so sign extension from the short has no
			// effect.
			int active = data[25317];
			int open = data[25318];
			string eventStr;
			List<int> events = new List<int>();
			List<short> eventData = new List<short>();
			events.Add(25317);
			events.Add(25318);
			eventData.Add(data[25317]);
			eventData.Add(data[25318]);
			// Text is "active", " open", "active open" or empty. For example, with active = 0x0005
			// and open = 0x0004, Event 0 is "active", Event 1 is empty and Event 2 is "active
			// open".
			for (int i = 0; i<16; i++) {
				eventStr = "";
				if ((active & 0x1) == 0x1)
					eventStr = "active";
				if ((open & 0x1) == 0x1)
					eventStr += " open";
				// All 16 event rows carry the same two locations and values, 25317 and 25318.
				plist.Add(new DataPair("Event " + i.ToString(), eventStr, events, eventData));
				active = active >> 1;
				open = open >> 1;
			}

			// This page adds nothing beyond the standard map.
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// Each menu item has a 2-bit login-level field, packed eight to a register: indx/8 picks
		/// the register and (indx%8)*2 the bit offset. For example, item 10, Probe Burnoff Setup,
		/// uses Adav_security + 1 at bit 4.
		/// </summary>
		private List<DataPair> MenuSecurity(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			int indx = 0;
			// The order of these rows fixes each item's bit position, so inserting or removing a
			// row shifts the field used by every row after it.
			plist.Add(new DataPair("Program Edit", _df.LoginLevelString(data[Adav_security + indx / 8], (indx%8)*2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("CO Factor Entry", _df.LoginLevelString(data[Adav_security + indx / 8], (indx%8)*2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Burnoff", _df.LoginLevelString(data[Adav_security + indx / 8], (indx%8)*2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Auxiliary Instruments", _df.LoginLevelString(data[Adav_security + indx / 8], (indx%8)*2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Auxiliary Analog Input", _df.LoginLevelString(data[Adav_security + indx / 8], (indx%8)*2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Shutdown", _df.LoginLevelString(data[Adav_security + indx / 8], (indx%8)*2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Adjust Date and Time", _df.LoginLevelString(data[Adav_security + indx / 8], (indx%8)*2),Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Slave Communications Status", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Backup Compressed Data", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Manual Event Control", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Probe Burnoff Setup", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("PID Loop Setup", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Event Run Program Setup", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Zone/Load TC Setup", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Port Setup", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Slave Instrument Setup", _df.LoginLevelString(data[Adav_security + indx/8], (indx%8)*2), Adav_security + indx/8, data[Adav_security + indx/8])); indx++;
			plist.Add(new DataPair("Zone Assignments", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Furnace Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Default Wait Limits", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Furnace Name", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Alarm Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Relay Assignments", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Relay Setpoints", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Analog Input Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Output Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Passcodes and Alarm", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("IP Address", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Redundant TC Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Event Control", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Programmer Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Recipe Transfer", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("User Calibration", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Full Calibration", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Set Menu Adav_security", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Read/Write Raw Data", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Tuning Assistant", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Curve Entry", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("ADAM Correction", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Aux SP Configuration", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("TC Extension Correction Curves", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			plist.Add(new DataPair("Generic Instrument Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8])); indx++;
			// This is the 42nd item (indx 41), read from Adav_security + 5 at bit 2; no increment
			// follows because it is the last.
			plist.Add(new DataPair("DF1 Setup", _df.LoginLevelString(data[Adav_security + indx / 8], (indx % 8) * 2), Adav_security + indx / 8, data[Adav_security + indx / 8]));
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(800); //badAco
				UpdatePollmap();
			}
			return plist;
		}

		private List<DataPair> CurveEntry(ref short[] data, int sel) {
			List<DataPair> plist = new List<DataPair>();
			// Curve blocks are spaced AOut1_off registers apart. Within a block, +0 bit 0 is the
			// curve type, +1 is the control range, and mV/Vac pairs follow at +2i and +2i+1.
			int add = sel * AOut1_off;
			plist.Add(new DataPair("Curve Type", _df.BinaryString(data[Curve_Data + add], 0, "linear", "none"), Curve_Data + add, data[Curve_Data + add]));
			plist.Add(new DataPair("Control Range", data[Curve_Data + add+1].ToString(), Curve_Data + add+1, data[Curve_Data + add+1]));
			// i starts at 1 so the first pair lands at +2 and +3, just after the type and range;
			// pairs run up to i = CC_SP_UL - 1.
			for (int i = 1; i<CC_SP_UL; i++) {
				plist.Add(new DataPair("mV " + i.ToString(), data[Curve_Data + add + i*2].ToString(), Curve_Data + add+i*2, data[Curve_Data + add + i*2]));
				plist.Add(new DataPair("Vac " + i.ToString(), data[Curve_Data + add + (i*2+1)].ToString(), Curve_Data + add+(i*2+1), data[Curve_Data + add + (i*2+1)]));
			}
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				// Four addresses are added: Curve_Data, Curve_Data + 100, Curve_Data + 200 and
				// Curve_Data + 300.
				for (int i = 0; i < 4; i++)
					_pollmap.Add(Curve_Data + i * 100);  // the blocks of all five 68-register curves
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// Each PID set is six registers; sel 2, for example, uses PID_data + 12 through + 17.
		/// </summary>
		private List<DataPair> AlternatePID(ref short[] data, int sel) {
			List<DataPair> plist = new List<DataPair>();
			int add = sel * 6;
			// The proportional band is formatted with one decimal place, and reset and rate with
			// two; the preset and limits are shown raw.
			plist.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[PID_data + add], 1), PID_data + add, data[PID_data + add]));
			plist.Add(new DataPair("Reset", _df.FormatData(data[PID_data + add + 1], 2), PID_data + add + 1, data[PID_data + add + 1]));
			plist.Add(new DataPair("Rate", _df.FormatData(data[PID_data + add + 2], 2), PID_data + add + 2, data[PID_data + add + 2]));
			plist.Add(new DataPair("Integral Preset", data[PID_data + add + 3].ToString(), PID_data + add + 3, data[PID_data + add + 3]));
			plist.Add(new DataPair("High Limit", data[PID_data + add + 4].ToString(), PID_data + add + 4, data[PID_data + add + 4]));
			plist.Add(new DataPair("Low Limit", data[PID_data + add + 5].ToString(), PID_data + add + 5, data[PID_data + add + 5]));
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(PID_data);
				_pollmap.Add(9300);
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// BrasaTecAIInputs registers per page, so sel 1 starts right after the first page. The same
		/// type register is read three times: for the type, the correction curve and bit 12, the
		/// open thermocouple direction.
		/// </summary>
		private List<DataPair> AISetup(ref short[] data, int sel) {
			List<DataPair> plist = new List<DataPair>();
			// The rows are grouped by attribute, not by input: all types first, then all
			// corrections, then all open T/C directions.
			int add = BrasaTecAIInputs*sel;	// sel 0 is the first 8
			for (int i = 0; i<BrasaTecAIInputs; i++) {
				plist.Add(new DataPair("Input type "+i.ToString(), _df.BrasaTecAIType(data[AIB_IN_type1 + add + i]), AIB_IN_type1 + add + i, data[AIB_IN_type1 + add + i]));
			}
			for (int i = 0; i<BrasaTecAIInputs; i++) {
				plist.Add(new DataPair("Input "+i.ToString()+" Correction", _df.AICorrectionCurve(data[AIB_IN_type1 + add + i]), AIB_IN_type1 + add + i, data[AIB_IN_type1 + add + i]));
			}
			for (int i = 0; i<BrasaTecAIInputs; i++) {
				// Bit 12 is moved to bit 0, and the extra & 1 keeps the result at 0 or 1.
				int val = (Convert.ToInt32(data[AIB_IN_type1 + add + i])&0x1000) >> 12;
				val = val&1;
				if (val == 0) {
					plist.Add(new DataPair("Input " + i.ToString() + " open T/C", "up scale", AIB_IN_type1 + add + i, data[AIB_IN_type1 + add + i]));
				}
				else {
					plist.Add(new DataPair("Input " + i.ToString() + " open T/C", "down scale", AIB_IN_type1 + add + i, data[AIB_IN_type1 + add + i]));
				}
			}
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(AIB_TC1);
				UpdatePollmap();
			}
			return plist;
		}

		private List<DataPair> AICalibration(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			// The aux input calibration entry appears only when the modeE register equals 3. These
			// click entries carry no register location, and this page leaves the poll map alone.
			if (data[modeE] == 3) {
				plist.Add(new DataPair("Calibrate Aux Analog Input", "click"));
			}
			plist.Add(new DataPair("9205 User Calibration", "click"));
			plist.Add(new DataPair("9205 Full Calibration", "click"));
			return plist;
		}

		/// <summary>
		/// The enable flag comes first, then offsets, then correction curves; both loops run
		/// Alarm2_setpt times.
		/// </summary>
		private List<DataPair> ADAMOffset(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			plist.Add(new DataPair("Enable offsets for BrasaTec AIB", _df.YN(data[AIB_off_enable]), AIB_off_enable, data[AIB_off_enable]));
			for (int i = 0; i<Alarm2_setpt; i++) {
				// Offsets are stored in tenths, so a raw 25 shows as "2.5" and a raw -7 as "-0.7".
				plist.Add(new DataPair("Input " + (i+1).ToString(), (data[ADAM_offset1+i]/10.0).ToString("0.0"), ADAM_offset1 + i, data[ADAM_offset1 + i]));
			}
			for (int i = 0; i<Alarm2_setpt; i++) {
				// The correction comes from the AI type registers starting at AIB_IN_type1 with no
				// page offset, the same registers AISetup reads for sel 0.
				plist.Add(new DataPair("Input "+i.ToString()+" Correction", _df.AICorrectionCurve(data[AIB_IN_type1 + i]), AIB_IN_type1 + i, data[AIB_IN_type1 + i]));
			}
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(AIB_TC1);
				_pollmap.Add(ADAM_offset1);
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// Each of three slaves has enable, offset and delay registers; offsets and delays are
		/// shown raw. Only SL_RT_enable1 is added to the poll map.
		/// </summary>
		private List<DataPair> AuxSPConfig(ref short[] data) {
			List<DataPair> plist = new List<DataPair>();
			plist.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[SL_RT_enable1]), SL_RT_enable1, data[SL_RT_enable1]));
			plist.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[SL_RT_enable2]), SL_RT_enable2, data[SL_RT_enable2]));
			plist.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[SL_RT_enable3]), SL_RT_enable3, data[SL_RT_enable3]));
			plist.Add(new DataPair("Setpoint Offset Sl 1", data[SL_RT_offset1].ToString(), SL_RT_offset1, data[SL_RT_offset1]));
			plist.Add(new DataPair("Setpoint Offset Sl 2", data[SL_RT_offset2].ToString(), SL_RT_offset2, data[SL_RT_offset2]));
			plist.Add(new DataPair("Setpoint Offset Sl 3", data[SL_RT_offset3].ToString(), SL_RT_offset3, data[SL_RT_offset3]));
			plist.Add(new DataPair("Setpoint Delay Sl 1", data[SL_RT_delay1].ToString(), SL_RT_delay1, data[SL_RT_delay1]));
			plist.Add(new DataPair("Setpoint Delay Sl 2", data[SL_RT_delay2].ToString(), SL_RT_delay2, data[SL_RT_delay2]));
			plist.Add(new DataPair("Setpoint Delay Sl 3", data[SL_RT_delay3].ToString(), SL_RT_delay3, data[SL_RT_delay3]));
			if (!Configurator.Global.I.PollmapInitialized) {
				StandardMap();
				_pollmap.Add(SL_RT_enable1);
				UpdatePollmap();
			}
			return plist;
		}

		/// <summary>
		/// Alarm sources 0..5 map to the registers PV_DP, Sec_PV_DP, Thrd_PV_DP, 20, 25 and IN3_DP.
		/// Registers 20 and 25 are the decimal-point registers that InputSetup reads for inputs 0
		/// and 1 (20 + sel*5). The result is always 0..3: for alm_type 4, data[25] = 2 returns 2,
		/// while data[25] = 7 returns 0.
		/// </summary>
		public short AlarmDP(int alm_type, ref short[] data) {
			switch (alm_type) {
				case 0:
					if (data[PV_DP] > -1 && data[PV_DP] < 4) {
						return data[PV_DP];
					}
					else {
						return 0;
					}
				case 1:
					if (data[Sec_PV_DP] > -1 && data[Sec_PV_DP] < 4) {
						return data[Sec_PV_DP];
					}
					else {
						return 0;
					}
				case 2:
					if (data[Thrd_PV_DP] > -1 && data[Thrd_PV_DP] < 4) {
						return data[Thrd_PV_DP];
					}
					else {
						return 0;
					}
				case 3:
					if (data[20] > -1 && data[20] < 4) {
						return data[20];
					}
					else {
						return 0;
					}
				case 4:
					if (data[25] > -1 && data[25] < 4) {
						return data[25];
					}
					else {
						return 0;
					}
				case 5:
					if (data[IN3_DP] > -1 && data[IN3_DP] < 4) {
						return data[IN3_DP];
					}
					else {
						return 0;
					}
				// An alarm type outside 0..5 falls back to no decimal places.
				default:
					return 0;
			}
		}
	}
}
