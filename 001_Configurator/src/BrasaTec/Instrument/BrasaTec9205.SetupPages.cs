/*
 * Turns a raw image of the 9205 instrument's registers into the rows of its setup pages. Each
 * method reads registers from the short array at fixed or computed addresses and decodes bit
 * fields and code numbers into text. It pairs each label with the register address and raw value
 * behind it; some rows carry lists of addresses, and a few carry only text. Where a method takes
 * sel, that value picks a loop, zone or alarm block, using a stride that differs per register
 * group. Several methods end by calling StandardMap, adding register addresses to _pollmap and
 * calling UpdatePollmap, but only while Configurator.Global.I.PollmapInitialized is false.
 */
using System;
using System.Collections.Generic;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9205 : InstrumentBase
    {
        /// <summary>
        /// Builds the rows for the PID loop picked by sel. The register groups step by different
        /// amounts per loop: Prop_band, Reset, Rate, Cycle_time and the PID switch points by 5;
        /// Control_mode, integral_preset and the control limits by 4; the setpoint limits by 2; the
        /// output accumulators by 3. So sel = 1 reads Prop_band + 5 but Control_mode + 4.
        /// </summary>
        private List<DataPair> PIDSetup(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            
            // Holds the result of CalculateAccumulatedOutput, where exactly -1 is treated as the
            // "Not available" marker.
            double value = 0;

            list.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[Prop_band + sel * 5], 1), Prop_band + sel * 5, data[Prop_band + sel * 5]));
            // A prop band of 0 shows Reset and Rate as raw integers. Any other value passes them
            // through FormatData with 2, while the prop band itself always uses 1.
            if (data[Prop_band + sel * 5] == 0)
            {
                list.Add(new DataPair("Reset", data[Reset + sel * 5].ToString(), Reset + sel * 5, data[Reset + sel * 5]));
                list.Add(new DataPair("Rate", data[Rate + sel * 5].ToString(), Rate + sel * 5, data[Rate + sel * 5]));
            }
            else
            {
                list.Add(new DataPair("Reset", _df.FormatData(data[Reset + sel * 5], 2), Reset + sel * 5, data[Reset + sel * 5]));
                list.Add(new DataPair("Rate", _df.FormatData(data[Rate + sel * 5], 2), Rate + sel * 5, data[Rate + sel * 5]));
            }
            // Only the low two bits of the control mode register are tested, so every value lands
            // in a case: 0 Dual Reverse, 1 Single Reverse, 2 Dual Direct, 3 Single Direct.
            switch (data[Control_mode + sel * 4] & 3)
            {
                case 1:
                    list.Add(new DataPair("Mode", "Single Reverse", Control_mode + sel * 4, data[Control_mode + sel * 4]));
                    break;
                case 2:
                    list.Add(new DataPair("Mode", "Dual Direct", Control_mode + sel * 4, data[Control_mode + sel * 4]));
                    break;
                case 3:
                    list.Add(new DataPair("Mode", "Single Direct", Control_mode + sel * 4, data[Control_mode + sel * 4]));
                    break;
                default:
                    list.Add(new DataPair("Mode", "Dual Reverse", Control_mode + sel * 4, data[Control_mode + sel * 4]));
                    break;
            }
            list.Add(new DataPair("Integral Preset", data[integral_preset + sel * 4].ToString(), integral_preset + sel * 4, data[integral_preset + sel * 4]));
            list.Add(new DataPair("Cycle Time", data[Cycle_time + sel * 5].ToString(), Cycle_time + sel * 5, data[Cycle_time + sel * 5]));
            // Bits 9 to 11 give x in the range 0 to 7. A value of 0 shows OFF, and any other value
            // shows 90 - 10x percent, so x = 1 gives 80%, x = 4 gives 50% and x = 7 gives 20%.
            // This row and the flag rows after it all point at the same Control_mode register.
            int x = (data[Control_mode + sel * 4] & 0x0e00) >> 9;
            if (x > 0)
                list.Add(new DataPair("Setpoint Change Limit", (90 - x * 10).ToString("0") + "%", Control_mode + sel * 4, data[Control_mode + sel * 4]));
            else
                list.Add(new DataPair("Setpoint Change Limit", "OFF", Control_mode + sel * 4, data[Control_mode + sel * 4]));
            
            list.Add(new DataPair("Low Limit", data[Control_low_limit + sel * 4].ToString(), Control_low_limit + sel * 4, data[Control_low_limit + sel * 4]));
            list.Add(new DataPair("High Limit", data[Control_high_limit + sel * 4].ToString(), Control_high_limit + sel * 4, data[Control_high_limit + sel * 4]));

            list.Add(new DataPair("0 set point stops control", _df.YN(data[Control_mode + sel * 4] & 0x100), Control_mode + sel * 4, data[Control_mode + sel * 4]));
            // data[12] is the PVT type code that FurnaceSetup decodes, where 9 is Cascade. The
            // lower limit comes from fixed register 32 and the upper from CC_SP_UL, neither offset
            // by sel, so every loop shows the same two values.
            if (data[12] == 9) // cascade only
            { 
                list.Add(new DataPair("Cascade SP Lower Limit", data[32].ToString(), 32, data[32]));
                list.Add(new DataPair("Cascade SP Upper Limit", data[CC_SP_UL].ToString(), CC_SP_UL, data[CC_SP_UL]));
            }
            // In the control mode register, bits 5, 6 and 7 flag IN1, IN2 and IN3, and bit 3 the
            // PID auto switch. Bit 8 was read above for the zero setpoint row.
            list.Add(new DataPair("IN1 high limit shuts down ctrl", _df.YN(data[Control_mode + sel * 4] & 0x20), Control_mode + sel * 4, data[Control_mode + sel * 4]));
            list.Add(new DataPair("IN2 high limit shuts down ctrl", _df.YN(data[Control_mode + sel * 4] & 0x40), Control_mode + sel * 4, data[Control_mode + sel * 4]));
            list.Add(new DataPair("IN3 high limit shuts down ctrl", _df.YN(data[Control_mode + sel * 4] & 0x80), Control_mode + sel * 4, data[Control_mode + sel * 4]));
            list.Add(new DataPair("PID auto switch", _df.YN(data[Control_mode + sel * 4] & 8), Control_mode + sel * 4, data[Control_mode + sel * 4]));
            // Only loop 0 can pass the switch points and setpoint limits through FormatData with
            // 2, and only for PVT codes 0, 8 or 10. Every other loop or type shows raw integers.
            // Inside this branch sel is 0, so the sel offsets add nothing.
            if (sel == 0)
            {
                if (data[12] == 0 || data[12] == 8 || data[12] == 10) //only for % C, dual temp, rtc, dtc
                {
                    list.Add(new DataPair("Switch Point PID 1->2", _df.FormatData(data[PID_1_SW_1 + sel * 5], 2), PID_1_SW_1 + sel * 5, data[PID_1_SW_1 + sel * 5]));
                    list.Add(new DataPair("Switch Point PID 2->3", _df.FormatData(data[PID_1_SW_2 + sel * 5], 2), PID_1_SW_2 + sel * 5, data[PID_1_SW_2 + sel * 5]));
                    list.Add(new DataPair("Setpoint Lower Limit", _df.FormatData(data[LP_SP_LL + sel * 2], 2), LP_SP_LL + sel * 2, data[LP_SP_LL + sel * 2]));
                    list.Add(new DataPair("Setpoint Upper Limit", _df.FormatData(data[LP_SP_UL + sel * 2], 2), LP_SP_UL + sel * 2, data[LP_SP_UL + sel * 2]));

                }
                else
                {
                    list.Add(new DataPair("Switch Point PID 1->2", data[PID_1_SW_1 + sel * 5].ToString(), PID_1_SW_1 + sel * 5, data[PID_1_SW_1 + sel * 5]));
                    list.Add(new DataPair("Switch Point PID 2->3", data[PID_1_SW_2 + sel * 5].ToString(), PID_1_SW_2 + sel * 5, data[PID_1_SW_2 + sel * 5]));
                    list.Add(new DataPair("Setpoint Lower Limit", data[LP_SP_LL + sel * 2].ToString(), LP_SP_LL + sel * 2, data[LP_SP_LL + sel * 2]));
                    list.Add(new DataPair("Setpoint Upper Limit", data[LP_SP_UL + sel * 2].ToString(), LP_SP_UL + sel * 2, data[LP_SP_UL + sel * 2]));
                }
            }
            else
            {
                list.Add(new DataPair("Switch Point PID 1->2", data[PID_1_SW_1 + sel * 5].ToString(), PID_1_SW_1 + sel * 5, data[PID_1_SW_1 + sel * 5]));
                list.Add(new DataPair("Switch Point PID 2->3", data[PID_1_SW_2 + sel * 5].ToString(), PID_1_SW_2 + sel * 5, data[PID_1_SW_2 + sel * 5]));
                list.Add(new DataPair("Setpoint Lower Limit", data[LP_SP_LL + sel * 2].ToString(), LP_SP_LL + sel * 2, data[LP_SP_LL + sel * 2]));
                list.Add(new DataPair("Setpoint Upper Limit", data[LP_SP_UL + sel * 2].ToString(), LP_SP_UL + sel * 2, data[LP_SP_UL + sel * 2]));
            }
            // Bit 13 of the control mode register picks the external PV source; when it is clear
            // the row shows internal.
            if ((data[Control_mode + sel * 4] & 0x2000) == 0x2000)
                list.Add(new DataPair("PV Source", "external", Control_mode + sel * 4, data[Control_mode + sel * 4]));
            else
                list.Add(new DataPair("PV Source", "internal", Control_mode + sel * 4, data[Control_mode + sel * 4]));
            
            // Called once with true for the positive accumulator and again with false for the
            // negative one. The rows point at PO_acc1P + 3·sel and PO_acc1 + 3·sel respectively.
            value = CalculateAccumulatedOutput(sel, true);
            if (value == -1)
                list.Add(new DataPair("Positive Output Accumulator", "Not available", PO_acc1P + sel * 3, data[PO_acc1P + sel * 3]));
            else
                list.Add(new DataPair("Positive Output Accumulator", value.ToString("0.0"), PO_acc1P + sel * 3, data[PO_acc1P + sel * 3]));
            
            value = CalculateAccumulatedOutput(sel, false);
            if (value == -1)
                list.Add(new DataPair("Negative Output Accumulator", "Not available", PO_acc1 + sel * 3, data[PO_acc1 + sel * 3]));
            else
                list.Add(new DataPair("Negative Output Accumulator", value.ToString("0.0"), PO_acc1 + sel * 3, data[PO_acc1 + sel * 3]));
            
            // On the first build the order is StandardMap, then 0, 200 and PO_acc1P added to
            // _pollmap under its lock, then UpdatePollmap. PO_acc1P is added without the sel
            // offset.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                lock (_pollmap)
                {
                    _pollmap.Add(0);
                    _pollmap.Add(200);
                    _pollmap.Add(PO_acc1P);
                }
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Shows one row from fixed register 25322. When the poll map is not yet set up, it only
        /// calls StandardMap and UpdatePollmap, with no extra addresses.
        /// </summary>
        private List<DataPair> EventRunProgramSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Program number to run", data[25322].ToString(), 25322, data[25322]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Shows the load TC enable code and one "active" flag per thermocouple. The flags come
        /// from a 32-bit mask spread over registers 25094 (low word) and 25095 (high word).
        /// </summary>
        private List<DataPair> LoadTCSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();


            // Code 1 shows on and 2 shows on + alarms. Every other value, including 0 and
            // negatives, shows off.
            switch (data[25093])
            {
                case 1:
                    list.Add(new DataPair("Load TC Enable", "on", 25093, data[25093]));
                    break;
                case 2:
                    list.Add(new DataPair("Load TC Enable", "on + alarms", 25093, data[25093]));
                    break;
                default:
                    list.Add(new DataPair("Load TC Enable", "off", 25093, data[25093]));
                    break;
            }

            //check to see if numbers are negative.  if so then convert back to positive
            long l = data[25094];
            // Assigning a short to a long keeps its sign. Adding 0x10000 maps -32768..-1 to
            // 32768..65535, which recovers the unsigned 16-bit word, so -1 becomes 0xFFFF.
            long l2 = data[25095];
            if (l < 0)
                l = l + 0x10000;
            if (l2 < 0)
                l2 = l2 + 0x10000;

            //convert the 2 shorts into 1 long
            long l3 = (l2 << 16) + l;

            // Bit 0 of the combined mask is the Control TC. For example, 25094 = -1 and 25095 = 1
            // give l3 = 0x1FFFF, which marks the Control TC and TC 1 to TC 16 active.
            list.Add(new DataPair("Control TC", _df.BinaryString((int)(l3 & 1L), "active", ""), 25094, data[25094]));
            // Each pass shifts the mask right once before testing, so TC t reads bit t. Bits 1 to
            // 15 come from 25094 and bits 16 to 24 from 25095, which is why the address switches
            // when t > 15. The format "TC #" prints the letters literally followed by the number,
            // so t = 7 gives "TC 7". Bits above 24 are never shown.
            for (int t = 1; t < 25; t++)
            {
                l3 = l3 >> 1;
                if (t > 15)
                    list.Add(new DataPair(t.ToString("TC #"), _df.BinaryString((int)(l3 & 1L), "active", ""), 25095, data[25095]));
                else
                    list.Add(new DataPair(t.ToString("TC #"), _df.BinaryString((int)(l3 & 1L), "active", ""), 25094, data[25094]));
            }
            // StandardMap is called on every build here, with no PollmapInitialized check and no
            // UpdatePollmap.
            StandardMap();
            return list;
        }
        /// <summary>
        /// Shows baud rate and mode for each serial port, plus the PLC type.
        /// </summary>
        private List<DataPair> PortSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[5]), 5, data[5]));
            // Host 232 mode names only codes 1, 5 and 9. Any other value, including 0, shows
            // "error".
            switch (data[6])
            {
                case 1:
                    list.Add(new DataPair("Host 232 Mode", "Modbus", 6, data[6]));
                    break;
                case 5:
                    list.Add(new DataPair("Host 232 Mode", "cal term", 6, data[6]));
                    break;
                case 9:
                    list.Add(new DataPair("Host 232 Mode", "Modbus/DF1 master", 6, data[6]));
                    break;
                default:
                    list.Add(new DataPair("Host 232 Mode", "error", 6, data[6]));
                    break;
            }
            // Each port reads baud and mode from its own fixed pair: 485 at 1 and 2, Slave 1 at 3
            // and 4, Slave 2 at 9 and modeE. The baud text comes from _df.BaudRate and the mode
            // text from _df.PortMode.
            list.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[1]), 1, data[1]));
            list.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[2]), 2, data[2]));
            list.Add(new DataPair("Host 485 Address", data[our_addr].ToString(), our_addr, data[our_addr]));
            list.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[3]), 3, data[3]));
            list.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[4]), 4, data[4]));
            list.Add(new DataPair("Slave 2 (22,23) Baud", _df.BaudRate(data[9]), 9, data[9]));
            list.Add(new DataPair("Slave 2 (22,23) Mode", _df.PortMode(data[modeE]), modeE, data[modeE]));
            
            // Codes 1, 2, 3 and 64 are named. Every other value, including 0, falls to the
            // Micrologix Modbus default rather than an error text.
            switch (data[PLC_type])
            {
                case 0x01:
                    list.Add(new DataPair("PLC Type", "MCMmodule Modbus", PLC_type, data[PLC_type]));
                    break;
                case 0x02:
                    list.Add(new DataPair("PLC Type", "DF1 PLC5", PLC_type, data[PLC_type]));
                    break;
                case 0x03:
                    list.Add(new DataPair("PLC Type", "DF1 Slik", PLC_type, data[PLC_type]));
                    break;
                case 64:
                    list.Add(new DataPair("PLC Type", "Passive", PLC_type, data[PLC_type]));
                    break;
                default:
                    list.Add(new DataPair("PLC Type", "Micrologix Modbus", PLC_type, data[PLC_type]));
                    break;
            }

            list.Add(new DataPair("Host 232-2 Baud", _df.BaudRate(data[216]), 216, data[216]));
            // The second host port uses the same codes 1 and 5 as the first, but here code 9 names
            // Televac rather than Modbus/DF1 master.
            switch (data[217])
            {
                case 1:
                    list.Add(new DataPair("Host 232-2 Mode", "Modbus", 217, data[217]));
                    break;
                case 5:
                    list.Add(new DataPair("Host 232-2 Mode", "cal term", 217, data[217]));
                    break;
                case 9:
                    list.Add(new DataPair("Host 232-2 Mode", "Televac", 217, data[217]));
                    break;
                default:
                    list.Add(new DataPair("Host 232-2 Mode", "error", 217, data[217]));
                    break;
            }


            // On the first build, 0 and 200 are added to _pollmap between StandardMap and
            // UpdatePollmap.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(200);
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Lists 25 instrument slots, each backed by three consecutive registers starting at
        /// Inst_SU + 3 × slot. Addresses and values go into al and as1 in the same order (offset 2,
        /// 1, 0), so index i of one list matches index i of the other.
        /// </summary>
        private List<DataPair> InstrumentSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();

            List<int> al = new List<int>();
            List<short> as1 = new List<short>();

            for (int instrument = 0; instrument < 25; instrument++)
            {

                // New lists are allocated on each pass rather than cleared, so adding to them does
                // not alter the lists already handed to the previous slot's DataPair.
                al = new List<int>();
                as1 = new List<short>();
                al.Add(Inst_SU + 3 * instrument + 2);
                al.Add(Inst_SU + 3 * instrument + 1);
                al.Add(Inst_SU + 3 * instrument);
                as1.Add(data[(Inst_SU + 3 * instrument) + 2]);
                as1.Add(data[(Inst_SU + 3 * instrument) + 1]);
                as1.Add(data[(Inst_SU + 3 * instrument) + 0]);
                // A zero at 252 + 3 × slot shows the slot as blank, and 251 there shows Reserved.
                // A negative value at 251 + 3 × slot shows a passive instrument on Slave 1. The
                // Reserved and passive rows are built from label and text only, with no address
                // lists, while blank and configured slots keep al and as1.
                if (data[252 + 3 * instrument] != 0)
                {
                    if (data[252 + (3 * instrument)] == 251)
                        list.Add(new DataPair("Instrument " + (instrument + 1).ToString(), "Reserved"));
                    else if (data[251 + (3 * instrument)] < 0)
                    {
                        // The text is the name from _sc.InstrumentName for the slot's first
                        // register, then "@" and the value at 252 + 3 × slot.
                        list.Add(new DataPair("Instrument " + (instrument + 1).ToString(), _sc.InstrumentName(data[Inst_SU + (3 * instrument)]) + " @ " + data[(252 + (3 * instrument))].ToString() + " on Slave 1(Passive)"));
                    }
                    else
                    {
                        // The port part of the text comes from _df.SlavePort, given the 251 + 3 ×
                        // slot value and MY_ID.
                        list.Add(new DataPair("Instrument " + (instrument + 1).ToString(), _sc.InstrumentName(data[Inst_SU + (3 * instrument)]) + " @ " + data[(252 + (3 * instrument))].ToString() + " on " + _df.SlavePort(data[(251 + (3 * instrument))], MY_ID), al, as1));
                    }
                }
                else
                {
                    list.Add(new DataPair("Instrument " + (instrument + 1).ToString(), "", al, as1));
                }

            }
            // On the first build, 200 and 300 are added to _pollmap.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(200);
                _pollmap.Add(300);
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Shows the atmosphere and temperature assignment for the zone picked by sel. Instrument
        /// and zone number pairs step by 3 (atm at 25272/25273, temp at 25257/25258), and the
        /// default offsets step by 1 (atm 25301, temp 25296). For example, sel = 2 reads 25278,
        /// 25279, 25303, 25263, 25264 and 25298.
        /// </summary>
        private List<DataPair> ZoneAssignment(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Atm Instrument", _df.ILZoneSelection(data[25272 + 3 * sel]), 25272 + 3 * sel, data[25272 + 3 * sel]));
            list.Add(new DataPair("Atm Zone Number", data[25273 + 3 * sel].ToString(), 25273 + 3 * sel, data[25273 + 3 * sel]));
            // Register 25250 is cast to SPP2Type to choose how the atm offset row is built.
            switch ((BrasaTec.Recipe.SPP2Type)data[25250])
            {
                case BrasaTec.Recipe.SPP2Type.cascade:
                    list.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[25301 + sel], 2), 25301 + sel, data[25301 + sel]));
                    break;
                default:
                    list.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[25301 + sel], 2), 25301 + sel, data[25301 + sel]));
                    break;
            }
            list.Add(new DataPair("Temp Instrument", _df.ILZoneSelection(data[25257 + 3 * sel]), 25257 + 3 * sel, data[25257 + 3 * sel]));
            list.Add(new DataPair("Temp Zone Number", data[25258 + 3 * sel].ToString(), 25258 + 3 * sel, data[25258 + 3 * sel]));
            // The temperature offset is shown as a raw integer, while the atm offset above passes
            // through FormatData with 2.
            list.Add(new DataPair("Default Zone Offset, temp", data[25296 + sel].ToString(), 25296 + sel, data[25296 + sel]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Shows the furnace-wide settings. The PVT type code in register 12 decides which extra
        /// rows appear: 4 adds the multi-loop display and 9 adds the cascade rows.
        /// </summary>
        private List<DataPair> FurnaceSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            List<int> al = new List<int>();
            List<short> as1 = new List<short>();

            // Codes with no case, such as 2 or 5 to 7, show "error". PIDSetup also branches on
            // this register.
            switch (data[12])
            {
                case 0x00:
                    list.Add(new DataPair("PVT Type", "% Carbon", 12, data[12]));
                    break;
                case 0x01:
                    list.Add(new DataPair("PVT Type", "Dew point", 12, data[12]));
                    break;
                case 0x03:
                    list.Add(new DataPair("PVT Type", "Millivolts", 12, data[12]));
                    break;
                case 0x04:
                    list.Add(new DataPair("PVT Type", "Multiloop", 12, data[12]));
                    break;
                case 0x08:
                    list.Add(new DataPair("PVT Type", "% Carbon, dual temperature", 12, data[12]));
                    break;
                case 0x09:
                    list.Add(new DataPair("PVT Type", "Cascade", 12, data[12]));
                    break;
                case 0x0a:
                    list.Add(new DataPair("PVT Type", "% Carbon, redundant TC", 12, data[12]));
                    break;
                case 0x0b:
                    list.Add(new DataPair("PVT Type", "Dew point, redundant TC", 12, data[12]));
                    break;
                case 0x0c:
                    list.Add(new DataPair("PVT Type", "Millivolt, redundant TC", 12, data[12]));
                    break;
                case 0x3f:
                    list.Add(new DataPair("PVT Type", "Test Mode", 12, data[12]));
                    break;
                default:
                    list.Add(new DataPair("PVT Type", "error", 12, data[12]));
                    break;
            }
            list.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), degree, data[degree]));


            list.Add(new DataPair("Loop 1 Instrument", _df.InstrumentAssignment(data[25251], MY_ID), 25251, data[25251]));
            list.Add(new DataPair("Loop 2 Instrument", _df.InstrumentAssignment(data[25252], MY_ID), 25252, data[25252]));
            list.Add(new DataPair("Event Instrument", _df.EventInstrumentAssignment(data[25253], MY_ID), 25253, data[25253]));
            list.Add(new DataPair("Quench Instrument", _df.InstrumentAssignment(data[25254], MY_ID), 25254, data[25254]));
            // Register 25255 packs four 4-bit fields: bits 0 to 3 end of quench, 4 to 7 speed, 8
            // to 11 run, and 12 to 15 the hold input read further down. For example, 0x1234 gives
            // end 4, speed 3, run 2 and hold input 1. The masks are applied after the short is
            // widened to int, so a negative register still yields 0 to 15 per field.
            list.Add(new DataPair("End of quench event", (data[25255] & 15).ToString(), 25255, data[25255]));
            list.Add(new DataPair("Quench speed event", ((data[25255] & 0xf0) >> 4).ToString(), 25255, data[25255]));
            list.Add(new DataPair("Quench run event", ((data[25255] & 0xf00) >> 8).ToString(), 25255, data[25255]));
            if (data[12] == 4) // multi loop only
            {
                // Bits 8 to 10 of register 13 act as a loop mask, with 1 for LP 1, 2 for LP 2 and
                // 4 for LP 3. So 6 shows "LP 2, LP 3" and 0 shows no display.
                switch ((data[13] & 0x0700) >> 8)
                {
                    case 1:
                        list.Add(new DataPair("Multi-loop display", "LP 1", 13, data[13]));
                        break;
                    case 2:
                        list.Add(new DataPair("Multi-loop display", "LP 2", 13, data[13]));
                        break;
                    case 3:
                        list.Add(new DataPair("Multi-loop display", "LP 1, LP 2", 13, data[13]));
                        break;
                    case 4:
                        list.Add(new DataPair("Multi-loop display", "LP 3", 13, data[13]));
                        break;
                    case 5:
                        list.Add(new DataPair("Multi-loop display", "LP 1, LP 3", 13, data[13]));
                        break;
                    case 6:
                        list.Add(new DataPair("Multi-loop display", "LP 2, LP 3", 13, data[13]));
                        break;
                    case 7:
                        list.Add(new DataPair("Multi-loop display", "LP 1, LP 2, LP 3", 13, data[13]));
                        break;
                    default:
                        list.Add(new DataPair("Multi-loop display", "no display", 13, data[13]));
                        break;

                }
            }
            // The DateTime constructor throws ArgumentOutOfRangeException for out-of-range parts,
            // such as month 0, day 31 in April or year 0. The catch turns that into "invalid". The
            // year register is used as the full year, and this row carries no address.
            try
            {
                list.Add(new DataPair("Date and Time", new DateTime(data[tm_year], data[tm_mon], data[tm_mday], data[tm_hour], data[tm_min], data[tm_sec]).ToString()));

            }
            catch
            {
                list.Add(new DataPair("Date and Time", "invalid"));
            }
            if (data[12] == 9) // cascade only
            {
                // In cascade mode bits 0 and 1 of register 13 are flags. Those bits are separate
                // from bits 8 to 10, which hold the multi-loop display.
                list.Add(new DataPair("Cascade Inhibit", _df.BinaryString(data[13] & 0x01, "enabled", "disabled"), 13, data[13]));
                list.Add(new DataPair("PV Difference Cutback", _df.BinaryString(data[13] & 0x02, "enabled", "disabled"), 13, data[13]));
                list.Add(new DataPair("Cascade Lower Range EOPV", data[CC_LR_end].ToString(), CC_LR_end, data[CC_LR_end]));
                list.Add(new DataPair("Cascade Upper Range EOPV", data[CC_UR_end].ToString(), CC_UR_end, data[CC_UR_end]));
            }
            list.Add(new DataPair("Default Hold Time", data[25316].ToString(), 25316, data[25316]));
            list.Add(new DataPair("Deviation Alarm Delay", data[25327].ToString(), 25327, data[25327]));
            // Each name occupies ten consecutive registers. The row carries their addresses and
            // values, while the text comes from _df.FurnaceName given the start register and 20.
            int x;
            for (x = 0; x < 10; x++)
            {
                al.Add(PVT_name + x);
                as1.Add(data[PVT_name + x]);
            }

            list.Add(new DataPair("Furnace Name", _df.FurnaceName(ref data, PVT_name, 20), al, as1));
            // New lists are allocated rather than cleared, so the lists handed to the previous
            // name row are not changed.
            al = new List<int>();
            as1 = new List<short>();
            for (x = 0; x < 10; x++)
            {
                al.Add(PV1_name + x);
                as1.Add(data[PV1_name + x]);
            }
            list.Add(new DataPair("PV1 Name", _df.FurnaceName(ref data, PV1_name, 20), al, as1));
            al = new List<int>();
            as1 = new List<short>();
            for (x = 0; x < 10; x++)
            {
                al.Add(PV2_name + x);
                as1.Add(data[PV2_name + x]);
            }
            list.Add(new DataPair("PV2 Name", _df.FurnaceName(ref data, PV2_name, 20), al, as1));
            al = new List<int>();
            as1 = new List<short>();
            for (x = 0; x < 10; x++)
            {
                al.Add(PV3_name + x);
                as1.Add(data[PV3_name + x]);
            }
            list.Add(new DataPair("PV3 Name", _df.FurnaceName(ref data, PV3_name, 20), al, as1));
            list.Add(new DataPair("Clear Events, end of recipe", _df.BinaryString(data[25338] & 0x01, "yes", "no"), 25338, data[25338]));
            // Value 0 shows "On recipe opcode" and 1 to 31 shows "Input n". Negative values or
            // values above 31 show Never. These rows carry no address.
            if ((data[25339] >= 0) && (data[25339] <= 31))
            {
                switch (data[25339])
                {
                    case 0:
                        list.Add(new DataPair("Start Quench", "On recipe opcode"));
                        break;
                    default:
                        list.Add(new DataPair("Start Quench", "Input " + data[25339].ToString()));
                        break;
                }
            }
            else
                list.Add(new DataPair("Start Quench", "Never"));
            list.Add(new DataPair("Quench hold event", _df.QuenchHoldInput((data[25255] & 0xf000) >> 12), 25255, data[25255]));
            // Bit 1 of Dig_IN_usage chooses between the two transfer-time descriptions.
            list.Add(new DataPair("Quench transfer time configuration", _df.BinaryString(data[Dig_IN_usage] & 0x02, "Event 2 active time", "Event 1 active to event 2 active"), Dig_IN_usage, data[Dig_IN_usage]));
            list.Add(new DataPair("Slave Event Boards", data[SM_num_brds].ToString(), SM_num_brds, data[SM_num_brds])); // must poll register 8900 when this changes 

            // On the first build, 0, 300, 500 and 8900 are added to _pollmap.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(300);
                _pollmap.Add(500);
                _pollmap.Add(8900);
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Shows the temperature and atmosphere wait limits. The text is read from 25326 and 25325,
        /// but the address and value come from 25087 and 25086.
        /// </summary>
        private List<DataPair> WaitLimits(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            //this is done only to open the range of valid numbers on the setup wizard
            list.Add(new DataPair("Temp Wait Limit", data[25326].ToString(), 25087, data[25087]));
            // Register 25250 is cast to DPVTType. The carbon, carbon_dtc and carbon_rtc types
            // format the atm limit with 2; cascade and every other type use 0.
            switch ((DPVTType)data[25250])
            {
                case DPVTType.carbon:
                case DPVTType.carbon_dtc:
                case DPVTType.carbon_rtc:
                    list.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[25325], 2), 25086, data[25086]));
                    break;
                case DPVTType.cascade:
                    list.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[25325], 0), 25086, data[25086]));
                    break;
                default:
                    list.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[25325], 0), 25086, data[25086]));
                    break;
            }
            // Here StandardMap runs inside the _pollmap lock, and UpdatePollmap runs after it is
            // released.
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
        /// A sel of 3 builds the TC check page. Any other sel builds an alarm page from a block of
        /// three registers at Alarm1_type, Alarm1_setpt and Alarm1_hys plus 3 × sel.
        /// </summary>
        private List<DataPair> AlarmSetup(ref short[] data, int sel)
        {
            List<DataPair> l = new List<DataPair>();
            CMath m = new CMath();

            if (sel == 3)
            {
                // The three sources come from register TC_CK_SRC via ValueOfBits with the bounds
                // 0–4, 5–9 and 10–14. This branch calls StandardMap and adds PO_acc1P whether or
                // not the poll map is initialized, and does not call UpdatePollmap.
                l.Add(new DataPair("Source 1", _df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC], 0, 4)), TC_CK_SRC, data[TC_CK_SRC]));
                l.Add(new DataPair("Source 2", _df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC], 5, 9)), TC_CK_SRC, data[TC_CK_SRC]));
                l.Add(new DataPair("Source 3", _df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC], 10, 14)), TC_CK_SRC, data[TC_CK_SRC]));
                l.Add(new DataPair("Tolerance Band", _df.FormatData(data[TC_CK_BND], 0), TC_CK_BND, data[TC_CK_BND]));
                l.Add(new DataPair("Source 2 Offset", _df.FormatData(data[TC_CK_OFF2], 0), TC_CK_OFF2, data[TC_CK_OFF2]));
                l.Add(new DataPair("Source 3 Offset", _df.FormatData(data[TC_CK_OFF3], 0), TC_CK_OFF3, data[TC_CK_OFF3]));
                StandardMap();
                _pollmap.Add(PO_acc1P);
            }
            else
            {
                String s = "";
                // Mask 120 (0x78) keeps bits 3 to 6, and dividing by 8 gives a source code from 0
                // to 15; mask 7 gives the kind from 0 to 7. For example, 0x21 gives source 4 and
                // kind 1, which reads "IN2 proc low". Sources 0 and 9 to 15 show PV1, and kinds 0,
                // 6 and 7 show "proc high".
                int value1 = (data[Alarm1_type + 3 * sel] & 120) / 8;
                int value2 = data[Alarm1_type + 3 * sel] & 7;
                // The setpoint's format argument comes from AlarmDP given the source code, so it
                // follows the source.
                l.Add(new DataPair("Setpoint", _df.FormatData(data[Alarm1_setpt + 3 * sel], AlarmDP((short)value1, ref data)), Alarm1_setpt + 3 * sel, data[Alarm1_setpt + 3 * sel]));
                switch (value1)
                {
                    case 1:
                        s = "PV2 ";
                        break;
                    case 2:
                        s = "PV3 ";
                        break;
                    case 3:
                        s = "IN1 ";
                        break;
                    case 4:
                        s = "IN2 ";
                        break;
                    case 5:
                        s = "IN3 ";
                        break;
                    case 6:
                        s = "PO1 ";
                        break;
                    case 7:
                        s = "PO2 ";
                        break;
                    case 8:
                        s = "PO3 ";
                        break;
                    default:
                        s = "PV1 ";
                        break;
                }
                switch (value2)
                {
                    case 0x1:
                        s += "proc low";
                        break;
                    case 0x2:
                        s += "band";
                        break;
                    case 0x3:
                        s += "NC/in band";
                        break;
                    case 0x4:
                        s += "dev";
                        break;
                    case 0x5:
                        s += "NC/inside dev";
                        break;
                    default:
                        s += "proc high";
                        break;
                }
                l.Add(new DataPair("Alarm Type", s, Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                l.Add(new DataPair("Hysteresis", (data[Alarm1_hys + 3 * sel]).ToString(), Alarm1_hys + 3 * sel, data[Alarm1_hys + 3 * sel]));
                // Other flags in the same type register: bit 8 smart alarm, bit 7 zero-setpoint
                // block, bit 10 BO/Impedance inhibit, bit 9 disable on open input, and bits 11 to
                // 14 the inhibit source. The ON delay is outside the block, at 9150 + sel,
                // stepping by 1.
                l.Add(new DataPair("Smart Alarm", _df.BinaryString(data[Alarm1_type + 3 * sel] & 0x100, "enabled", "disabled"), Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                l.Add(new DataPair("ON Delay Time (sec)", data[9150 + sel].ToString(), 9150 + sel, data[9150 + sel]));
                l.Add(new DataPair("0 SP blocks alarm", _df.YN(data[Alarm1_type + 3 * sel] & 0x80), Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                l.Add(new DataPair("BO/Impedance inhibits alarm", _df.YN(data[Alarm1_type + 3 * sel] & 0x400), Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                l.Add(new DataPair("Inhibit source", _df.AlarmInhibit(m.ValueOfBits(data[Alarm1_type + 3 * sel], 11, 14)), Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                l.Add(new DataPair("Disable on open input", _df.YN(data[Alarm1_type + 3 * sel] & 0x200), Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                // This branch rebuilds the poll map with 0 and 9100 on every call, with no
                // PollmapInitialized check.
                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(9100);
                UpdatePollmap();
            }
            return l;
        }
        /// <summary>
        /// Relays 1 to 8 read registers 84 to 91. Their text comes from _df.RelayAssignmentValue
        /// given MY_ID.
        /// </summary>
        private List<DataPair> RelayAssignment(ref short[] data)
        {
            List<DataPair> l = new List<DataPair>();
            for (int x = 0; x < 8; x++)
                l.Add(new DataPair("Relay " + (x + 1).ToString(), _df.RelayAssignmentValue(data[84 + x], MY_ID), 84 + x, data[84 + x]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                UpdatePollmap();
            }
            return l;
        }
    }
}
