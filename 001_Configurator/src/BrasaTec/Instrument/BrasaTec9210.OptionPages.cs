/*
 * Builds the labelled rows for the instrument's option screens from an array of raw register
 * values, one method per screen. Each method reads registers at named or fixed offsets, formats
 * them through the _df helpers and returns DataPair rows holding a label, the display text, the
 * register index or indices and the raw value. Methods taking sel pick one of several identical
 * register sets (input, output, valve, curve or PID) by adding a stride to each index. When the
 * global PollmapInitialized flag is false, each screen then rebuilds the shared _pollmap under a
 * lock, either through StandardMap or with an explicit list, and calls UpdatePollmap once the lock
 * is released.
 */
using System.Collections.Generic;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9210 : InstrumentBase
    {
        /// <summary>
        /// Lists the eight relay assignments, which sit in consecutive registers starting at
        /// Relay1_assign; MY_ID goes to the formatter with each raw value.
        /// </summary>
        private List<DataPair> RelayAssignment(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // i runs 0 to 7, so "Relay 1" maps to Relay1_assign and "Relay 8" to Relay1_assign +
            // 7.
            for (int i = 0; i < 8; i++)
            {
                list.Add(new DataPair("Relay " + (i + 1).ToString(), _df.RelayAssignmentValue(data[Relay1_assign + i], MY_ID), Relay1_assign + i, data[Relay1_assign + i]));
            }
            // only poll this range if it isn't already in the PollMap
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // The lock covers only the rebuild of _pollmap; UpdatePollmap is called after it
                // is released, in the same order every other screen here uses.
                lock (_pollmap)
                {
                    StandardMap();
                }
                // Runs only when the global flag says the poll map is not yet initialized, so a
                // screen opened afterwards leaves the existing map alone.
                UpdatePollmap();
            }

            return list;
        }

        /// <summary>
        /// Lists 18 relay setpoints, three inputs times six registers each, shown as plain integers
        /// with no decimal-point formatting.
        /// </summary>
        private List<DataPair> RelaySetpoints(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // Each input owns a run of six consecutive registers in the order A ON, A OFF, B ON, B
            // OFF, C ON, C OFF. For i = 1 (IN2) the rows use RLY_SPA_IN1_ON + 6 through + 11.
            for (int i = 0; i < 3; i++)
            {
                list.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " A", data[RLY_SPA_IN1_ON + i * 6].ToString(), RLY_SPA_IN1_ON + i * 6, data[RLY_SPA_IN1_ON + i * 6]));
                list.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " A", data[RLY_SPA_IN1_ON + i * 6 + 1].ToString(), RLY_SPA_IN1_ON + i * 6 + 1, data[RLY_SPA_IN1_ON + i * 6 + 1]));
                list.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " B", data[RLY_SPA_IN1_ON + i * 6 + 2].ToString(), RLY_SPA_IN1_ON + i * 6 + 2, data[RLY_SPA_IN1_ON + i * 6 + 2]));
                list.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " B", data[RLY_SPA_IN1_ON + i * 6 + 3].ToString(), RLY_SPA_IN1_ON + i * 6 + 3, data[RLY_SPA_IN1_ON + i * 6 + 3]));
                list.Add(new DataPair("Relay ON SP for IN" + (i + 1).ToString() + " C", data[RLY_SPA_IN1_ON + i * 6 + 4].ToString(), RLY_SPA_IN1_ON + i * 6 + 4, data[RLY_SPA_IN1_ON + i * 6 + 4]));
                list.Add(new DataPair("Relay OFF SP for IN" + (i + 1).ToString() + " C", data[RLY_SPA_IN1_ON + i * 6 + 5].ToString(), RLY_SPA_IN1_ON + i * 6 + 5, data[RLY_SPA_IN1_ON + i * 6 + 5]));
            }
            // only poll this range if it isn't already in the PollMap
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // The poll map is cleared and refilled with an explicit list of register
                    // indices instead of StandardMap, so whatever another screen had added is
                    // dropped.
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(800);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                // Called outside the lock, after the list has been fully rebuilt.
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds the setup rows for one analog input; sel selects the input and is used with three
        /// different strides, so the input blocks are not laid out the same way for every field.
        /// </summary>
        private List<DataPair> InputSetup(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Type, filter time, scales and decimal point use a stride of five registers per
            // input. For sel = 2 the offset is 10, so the decimal point comes from data[IN1_DP +
            // 10].
            int offset = sel * 5;
            // This decimal-point value is read once and passed to every FormatData call below, so
            // every scaled row of this input follows the same decimal setting.
            short dp = data[IN1_DP + offset];
            // The input type is read at the fixed index 16 plus the five-register offset, not at a
            // named constant.
            list.Add(new DataPair("Input Type", _df.InputType(data[16 + offset]), 16 + offset, data[16 + offset]));
            list.Add(new DataPair("Filter Time", data[AD1_fil_time + offset].ToString(), AD1_fil_time + offset, data[AD1_fil_time + offset]));
            list.Add(new DataPair("Initial Scale", _df.FormatData(data[IN1_Init_scale + offset], dp), IN1_Init_scale + offset, data[IN1_Init_scale + offset]));
            list.Add(new DataPair("Full Scale", _df.FormatData(data[IN1_Full_scale + offset], dp), IN1_Full_scale + offset, data[IN1_Full_scale + offset]));
            list.Add(new DataPair("Decimal Point Location", data[IN1_DP + offset].ToString(), IN1_DP + offset, data[IN1_DP + offset]));
            // Only the low two bits of open_TC1 + sel decide the open-input text, so values 0 to 3
            // cover every case that can reach the switch.
            switch (data[open_TC1 + sel] & 3)
            {
                case 0:
                    list.Add(new DataPair("Open Input", "up scale", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                case 1:
                    list.Add(new DataPair("Open Input", "down scale", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                case 2:
                    list.Add(new DataPair("Open Input", "one trip point", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                case 3:
                    list.Add(new DataPair("Open Input", "two trip points", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                default:
                    list.Add(new DataPair("Open Input", "error", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
            }
            // Input offset, the open-input flags and the high-limit pair use a stride of one
            // register per input.
            list.Add(new DataPair("Input Offset", _df.FormatData(data[IN1_OFFSET + sel], dp), IN1_OFFSET + sel, data[IN1_OFFSET + sel]));
            // Trip-point setpoints and force values use a stride of four registers per input. For
            // sel = 1 the trip point 1 setpoint is at IN1_TP1_SP + 4.
            list.Add(new DataPair("Trip Point 1 Setpoint", _df.FormatData(data[IN1_TP1_SP + sel * 4], dp), IN1_TP1_SP + sel * 4, data[IN1_TP1_SP + sel * 4]));
            list.Add(new DataPair("Trip Point 1 Force Value", _df.FormatData(data[IN1_TP1_FV + sel * 4], dp), IN1_TP1_FV + sel * 4, data[IN1_TP1_FV + sel * 4]));
            list.Add(new DataPair("Trip Point 1 Direction", _df.BinaryString((data[open_TC1 + sel] & 256) >> 8, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
            list.Add(new DataPair("Trip Point 2 Setpoint", _df.FormatData(data[IN1_TP2_SP + sel * 4], dp), IN1_TP2_SP + sel * 4, data[IN1_TP2_SP + sel * 4]));
            list.Add(new DataPair("Trip Point 2 Force Value", _df.FormatData(data[IN1_TP2_FV + sel * 4], dp), IN1_TP2_FV + sel * 4, data[IN1_TP2_FV + sel * 4]));
            list.Add(new DataPair("Trip Point 2 Direction", _df.BinaryString((data[open_TC1 + sel] & 512) >> 9, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
            list.Add(new DataPair("High Input Limit Setpoint", _df.FormatData(data[HLA1_SP + sel], dp), HLA1_SP + sel, data[HLA1_SP + sel]));
            list.Add(new DataPair("High Input Limit Hysteresis", _df.FormatData(data[HLA1_HYS + sel], dp), HLA1_HYS + sel, data[HLA1_HYS + sel]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // This screen's list adds HLA1_SP and 600 on top of the entries the
                    // relay-setpoint screen uses.
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(600);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(800);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds the rows for one analog output, with each output owning a stride of three
        /// registers.
        /// </summary>
        private List<DataPair> OutputSetup(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // For sel = 1 the assignment, offset and range come from DAC1_assign + 3, AOut1_off +
            // 3 and AOut1_rng + 3.
            int offset = sel * 3;
            // Bit 15 of the assignment register feeds the Current Selection row below. Here the
            // value goes through BitF.ResetBit at 15 before OutputType formats it, so both rows
            // read from one register.
            list.Add(new DataPair("Assignment", _df.OutputType(_df.BitF.ResetBit(data[DAC1_assign + offset], 15), MY_ID), DAC1_assign + offset, data[DAC1_assign + offset]));
            list.Add(new DataPair("Offset", data[AOut1_off + offset].ToString(), AOut1_off + offset, data[AOut1_off + offset]));
            list.Add(new DataPair("Range", data[AOut1_rng + offset].ToString(), AOut1_rng + offset, data[AOut1_rng + offset]));
            // Uses the overload that takes a bit number, reading bit 15 of the same raw assignment
            // value.
            list.Add(new DataPair("Current Selection", _df.BinaryString(data[DAC1_assign + offset], 15, "0 - 20 mA", "4 - 20 mA"), DAC1_assign + offset, data[DAC1_assign + offset]));
            // only poll this range if it isn't already in the PollMap
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds the passcode and alarm-polarity rows; each of the four alarm rows reads a
        /// different bit of the single Alarm_polarity register.
        /// </summary>
        private List<DataPair> Passcode(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code]));
            // The level 2 code is read at the fixed index 443, not at a named constant.
            list.Add(new DataPair("Level 2 Code", data[443].ToString(), 443, data[443]));
            list.Add(new DataPair("Web Level 1 Code", data[Web_code0].ToString(), Web_code0, data[Web_code0]));
            list.Add(new DataPair("Web Level 2 Code", data[Web_code1].ToString(), Web_code1, data[Web_code1]));
            list.Add(new DataPair("Web Change Enable", data[WEB_CH_enable].ToString(), WEB_CH_enable, data[WEB_CH_enable]));
            // Bits 0 to 3 of Alarm_polarity feed the programmer alarm and alarms 1 to 3 in that
            // order; every row carries the whole register as its raw value.
            list.Add(new DataPair("Programmer Alarm", _df.BinaryString(data[Alarm_polarity], 0, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            list.Add(new DataPair("Alarm 1", _df.BinaryString(data[Alarm_polarity], 1, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            list.Add(new DataPair("Alarm 2", _df.BinaryString(data[Alarm_polarity], 2, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            list.Add(new DataPair("Alarm 3", _df.BinaryString(data[Alarm_polarity], 3, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(400);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds three rows for address, mask and gateway, each combining four consecutive
        /// registers into one DataPair that carries all four indices and values.
        /// </summary>
        private List<DataPair> IPAddress(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            List<int> addresses = new List<int>();
            List<short> values = new List<short>();
            short i;
            // The four values are joined with dots in register order, so registers holding a, b,
            // c, d display as "a.b.c.d".
            for (i = 0; i < 4; i++)
            {
                addresses.Add(IP_addr + i);
                values.Add(data[IP_addr + i]);
            }
            list.Add(new DataPair("IP Address", values[0].ToString() + "." + values[1].ToString() + "." + values[2].ToString() + "." + values[3].ToString(), addresses, values));
            // Both lists are emptied and refilled for the mask and gateway below, after each has
            // been passed to a DataPair.
            addresses.Clear();
            values.Clear();
            for (i = 0; i < 4; i++)
            {
                addresses.Add(IP_mask + i);
                values.Add(data[IP_mask + i]);
            }
            list.Add(new DataPair("IP Mask", values[0].ToString() + "." + values[1].ToString() + "." + values[2].ToString() + "." + values[3].ToString(), addresses, values));
            addresses.Clear();
            values.Clear();
            for (i = 0; i < 4; i++)
            {
                addresses.Add(IP_gate + i);
                values.Add(data[IP_gate + i]);
            }
            list.Add(new DataPair("IP Gateway", values[0].ToString() + "." + values[1].ToString() + "." + values[2].ToString() + "." + values[3].ToString(), addresses, values));
            // only poll this range if it isn't already in the PollMap
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // This screen calls StandardMap and adds product_ID under the same _pollmap
                // lock that the other screens hold for the same edit.
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(product_ID);
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds the hold and event rows, then 16 event rows decoded bit by bit from the
        /// event_hold and event_hold_pol registers.
        /// </summary>
        private List<DataPair> EventControl(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Hold instrument number", data[hold_inst].ToString(), hold_inst, data[hold_inst]));
            list.Add(new DataPair("Hold Minimum PV", data[hold_PV_min].ToString(), hold_PV_min, data[hold_PV_min]));
            list.Add(new DataPair("Hold Maximum PV", data[hold_PV_max].ToString(), hold_PV_max, data[hold_PV_max]));
            list.Add(new DataPair("Event for Program Run", data[event_run].ToString(), event_run, data[event_run]));
            list.Add(new DataPair("Event for Program Reset", data[event_reset].ToString(), event_reset, data[event_reset]));
            // The registers are copied into ints so they can be shifted right one bit per event
            // without touching data.
            int bitmap = data[event_hold];
            int polmap = data[event_hold_pol];
            string polarity;
            List<int> addresses = new List<int>();
            List<short> values = new List<short>();
            // Every event row gets the same pair of addresses and values, both registers, because
            // each event's state is one bit inside them.
            addresses.Add(event_hold);
            addresses.Add(event_hold_pol);
            values.Add(data[event_hold]);
            values.Add(data[event_hold_pol]);
            // Event i shows bit i of each register. With bitmap 5 (binary 101), events 0 and 2
            // read "active" and the others stay empty unless their polarity bit is set.
            for (var i = 0; i < 16; i++)
            {
                polarity = "";
                // The "active" text and the " open" text are decided on their own, so a row can
                // show either, both or neither.
                if ((bitmap & 1) == 1)
                    polarity = "active";
                if ((polmap & 1) == 1)
                    polarity += " open";
                list.Add(new DataPair("Event " + i.ToString(), polarity, addresses, values));
                bitmap >>= 1;
                polmap >>= 1;
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds the valve control rows; the decimal-place row appears only when a single global
        /// valve decimal place is in use.
        /// </summary>
        private List<DataPair> ValveSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Control Mode", _df.NitriderValveControlMode(data[VC_con_mode]), VC_con_mode, data[VC_con_mode]));
            list.Add(new DataPair("DA Switch Point", data[VC_DA_SW].ToString(), VC_DA_SW, data[VC_DA_SW]));
            // The auto valve event flag is Nitrider_mode masked with EVT_CLEAR, passed to YN.
            list.Add(new DataPair("Auto Valve Event", _df.YN(data[Nitrider_mode] & EVT_CLEAR), Nitrider_mode, data[Nitrider_mode]));
            // The same UsesGlobalValveDP flag picks which decimal setting ValveInputs formats
            // with.
            if (UsesGlobalValveDP)
            {
                list.Add(new DataPair("Decimal Place", data[VC_disp_DP].ToString(), VC_disp_DP, data[VC_disp_DP]));
            }
            // only poll this range if it isn't already in the PollMap
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Combines bit 0 of each argument into one label. For critical = 1 and noncritical = 3 the
        /// result is "Critical + Non-critical", and if neither low bit is set it stays "Off".
        /// </summary>
        private string AnalyzeAlarmBitmap(int critical, int noncritical)
        {
            string alarms = "Off";
            if ((critical & 1) == 1)
            {
                alarms = "Critical";
            }
            // The check against "Off" decides whether the non-critical text is added to "Critical"
            // or replaces "Off".
            if ((noncritical & 1) == 1)
            {
                if (alarms != "Off")
                    alarms += " + Non-critical";
                else
                    alarms = "Non-critical";
            }
            return alarms;
        }

        /// <summary>
        /// Builds the rows for one valve input; each valve field uses a stride of one register per
        /// valve.
        /// </summary>
        private List<DataPair> ValveInputs(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Starts from the global decimal place and switches to the valve's own VC_DP1 + sel
            // only when the global setting is not in use. Every scaled row below then formats with
            // that choice.
            short dp = data[VC_disp_DP];
            if (!UsesGlobalValveDP)
            {
                dp = data[VC_DP1 + sel];
            }
            list.Add(new DataPair("Zero Scale", _df.FormatData(data[VC_flow_zero1 + sel], dp), VC_flow_zero1 + sel, data[VC_flow_zero1 + sel]));
            list.Add(new DataPair("Full Scale", _df.FormatData(data[VC_flow_span1 + sel], dp), VC_flow_span1 + sel, data[VC_flow_span1 + sel]));
            list.Add(new DataPair("Trim Enable", _df.YN(data[VC_Trim_enable1 + sel]), VC_Trim_enable1 + sel, data[VC_Trim_enable1 + sel]));
            list.Add(new DataPair("Target Setpoint", _df.FormatData(data[VC_Tar_setpoint1 + sel], dp), VC_Tar_setpoint1 + sel, data[VC_Tar_setpoint1 + sel]));
            list.Add(new DataPair("Trim Range", _df.FormatData(data[VC_Trim_range1 + sel], dp), VC_Trim_range1 + sel, data[VC_Trim_range1 + sel]));
            list.Add(new DataPair("Zero SP Scale", _df.FormatData(data[VC_SP_zero1 + sel], dp), VC_SP_zero1 + sel, data[VC_SP_zero1 + sel]));
            list.Add(new DataPair("Full SP Scale", _df.FormatData(data[VC_SP_span1 + sel], dp), VC_SP_span1 + sel, data[VC_SP_span1 + sel]));
            list.Add(new DataPair("Valve Max", _df.FormatData(data[VC_max_valve1 + sel], dp), VC_max_valve1 + sel, data[VC_max_valve1 + sel]));
            // A raw deviation setpoint of 0 shows as "Off" instead of a formatted zero, but the
            // row still carries the register and its raw 0.
            if (data[VF_alm_SP1 + sel] == 0)
            {
                list.Add(new DataPair("Deviation setpoint", "Off", VF_alm_SP1 + sel, data[VF_alm_SP1 + sel]));
            }
            else
            {
                list.Add(new DataPair("Deviation setpoint", _df.FormatData(data[VF_alm_SP1 + sel], dp), VF_alm_SP1 + sel, data[VF_alm_SP1 + sel]));
            }
            // The delay register is multiplied by six for the seconds display, so a raw 5 shows as
            // "30"; the row keeps the unscaled raw value.
            list.Add(new DataPair("Dev. Alarm delay (sec)", (data[VF_alm_dly1 + sel] * 6).ToString(), VF_alm_dly1 + sel, data[VF_alm_dly1 + sel]));
            // The gas-type text comes from ValveGasType(sel), not from data, while the row still
            // carries register VC_GT1 + sel.
            list.Add(new DataPair("Gas Type", ValveGasType(sel), VC_GT1 + sel, data[VC_GT1 + sel]));
            if (!UsesGlobalValveDP)
            {
                list.Add(new DataPair("Valve Decimal Place", data[VC_DP1 + sel].ToString(), VC_DP1 + sel, data[VC_DP1 + sel]));
            }
            // only poll this range if it isn't already in the PollMap
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(600);
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds 39 menu-security rows; each row's level comes from register 872 + i / 8 and the
        /// second argument i % 8 * 2.
        /// </summary>
        private List<DataPair> MenuSecurity(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            int i = 0;
            // i counts the rows, so eight rows share one register and the second argument steps 0,
            // 2, … 14 within it. Row 10 reads register 873 with argument 4. Inserting or removing
            // a line here shifts every later row onto a different register or argument.
            list.Add(new DataPair("Program Edit", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("CO Factor Entry", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Auxiliary Instruments", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Auxiliary Analog Input", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Shutdown", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Adjust Date and Time", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Slave Communications Status", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Backup Compressed Data", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Manual Event Control", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("PID Loop Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Event Run Program Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Zone/Load TC Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Port Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Slave Instrument Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Zone Assignments", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Furnace Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Default Wait Limits", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Furnace Name", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Alarm Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Relay Assignments", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Relay Setpoints", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Analog Input Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Output Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Passcodes and Alarm", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("IP Address", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Event Control", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Valve Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Valve Inputs", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Programmer Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Recipe Transfer", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("User Calibration", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Full Calibration", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Set Menu Security", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Read/Write Raw Data", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Tuning Assistant", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Curve Entry", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("ADAM Correction", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            list.Add(new DataPair("Aux SP Configuration", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8])); i++;
            // The last row has i = 38, which reads register 876 with argument 12, so the rows span
            // registers 872 through 876. It does not increment i.
            list.Add(new DataPair("Generic Instrument Setup", _df.LoginLevelString(data[872 + i / 8], i % 8 * 2), 872 + i / 8, data[872 + i / 8]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // Uses the same explicit poll list as the relay-setpoint screen.
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(800);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds the rows for one curve: a type flag, a control range and pairs of mV and Vac
        /// values.
        /// </summary>
        private List<DataPair> CurveEntry(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // The curve block is chosen by multiplying sel by AOut1_off; every index below is
            // Curve_Data + offset plus a position within the curve.
            int offset = sel * AOut1_off;

            // Bit 0 of the curve's first register chooses the curve-type text; position + 1 holds
            // the control range.
            list.Add(new DataPair("Curve Type", _df.BinaryString(data[Curve_Data + offset], 0, "linear", "none"), Curve_Data + offset, data[Curve_Data + offset]));
            list.Add(new DataPair("Control Range", data[Curve_Data + offset + 1].ToString(), Curve_Data + offset + 1, data[Curve_Data + offset + 1]));
            // Pair i sits at positions i * 2 and i * 2 + 1, so starting at i = 1 keeps clear of
            // the two header registers. Pair 3 reads positions 6 and 7.
            for (int i = 1; i < CC_SP_UL; i++)
            {
                list.Add(new DataPair("mV " + i.ToString(), data[Curve_Data + offset + i * 2].ToString(), Curve_Data + offset + i * 2, data[Curve_Data + offset + i * 2]));
                list.Add(new DataPair("Vac " + i.ToString(), data[Curve_Data + offset + (i * 2) + 1].ToString(), Curve_Data + offset + (i * 2) + 1, data[Curve_Data + offset + (i * 2) + 1]));
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // The poll list adds one entry per step of 100 registers from Curve_Data, on
                    // top of the base entries.
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    for (int i = 0; i < 4; i++)
                        _pollmap.Add(Curve_Data + i * 100);  // the blocks of all five 68-register curves
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return list;
        }

        /// <summary>
        /// Builds the rows for one set of PID values, six consecutive registers per set starting at
        /// PID_Data.
        /// </summary>
        private List<DataPair> AlternatePID(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // For sel = 2 the set starts at PID_Data + 12 and ends at PID_Data + 17.
            int offset = sel * 6;
            // The proportional band is formatted with 1 decimal place, and reset and rate with 2.
            list.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[PID_Data + offset], 1), PID_Data + offset, data[PID_Data + offset]));
            list.Add(new DataPair("Reset", _df.FormatData(data[PID_Data + offset + 1], 2), PID_Data + offset + 1, data[PID_Data + offset + 1]));
            list.Add(new DataPair("Rate", _df.FormatData(data[PID_Data + offset + 2], 2), PID_Data + offset + 2, data[PID_Data + offset + 2]));
            // Integral preset and the high and low limits are shown as plain integers.
            list.Add(new DataPair("Integral Preset", data[PID_Data + offset + 3].ToString(), PID_Data + offset + 3, data[PID_Data + offset + 3]));
            list.Add(new DataPair("High Limit", data[PID_Data + offset + 4].ToString(), PID_Data + offset + 4, data[PID_Data + offset + 4]));
            list.Add(new DataPair("Low Limit", data[PID_Data + offset + 5].ToString(), PID_Data + offset + 5, data[PID_Data + offset + 5]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // This list adds PID_Data and 9300 to the base entries, so polling covers the
                    // PID registers while this screen is open.
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(PID_Data);
                    _pollmap.Add(9300);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return list;
        }
    }
}
