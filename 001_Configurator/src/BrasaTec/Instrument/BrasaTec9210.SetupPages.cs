/*
 * Turns a block of instrument register values into labelled setup-page rows for one furnace
 * controller. Each method reads the Int16 register image passed in. It adds DataPair rows that
 * pair display text with the register address and raw value it came from, and returns the list.
 * After building its rows, each method may rebuild the shared _pollmap under a lock and then call
 * UpdatePollmap. Most do this only while Configurator.Global.I.PollmapInitialized is false, but
 * AlarmSetup does it on every call. The row order in each list follows the order of the Add calls,
 * so moving a call reorders that page.
 */
using System;
using System.Collections.Generic;
using BriveNix;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9210 : InstrumentBase
    {
        /// <summary>
        /// Builds the rows for PID loop sel. Registers are found by adding sel times a stride to a
        /// base address, and the stride depends on the field. Prop band, reset, rate, cycle time
        /// and switch points step by 5. Control mode, integral preset and the limits step by 4.
        /// Overshoot gain steps by 1 and setpoint limits by 2. For sel = 2, prop band is read at
        /// Prop_band + 10 and control mode at Control_mode + 8. The array must reach the highest of
        /// these for the chosen sel, or the first out-of-range read throws
        /// IndexOutOfRangeException.
        /// </summary>
        private List<DataPair> PIDSetup(ref Int16[] data, int sel)
        {
            List<DataPair> retVal = new List<DataPair>();

            // The same index expression appears three times in each row: once for the display
            // text, once as the address and once for the raw value. Changing the stride means
            // changing all three.
            retVal.Add(new DataPair("Prop Band (0 for On/Off)", 
                _df.FormatData(data[Prop_band + (sel * 5)], 1),
                Prop_band + (sel * 5),
                data[Prop_band + (sel * 5)]));

            // A prop band of zero is the on/off case, as the label says. Reset and rate are then
            // shown as plain integers. Otherwise they go through FormatData with 2 as the second
            // argument, so the same raw number can display differently depending on the prop band.
            if (data[Prop_band + (sel * 5)] == 0)
            {
                retVal.Add(new DataPair("Reset", 
                    data[Reset + (sel * 5)].ToString(), 
                    Reset + (sel * 5),
                    data[Reset + (sel * 5)]));
                retVal.Add(new DataPair("Rate", 
                    data[Rate + (sel * 5)].ToString(), 
                    Rate + (sel * 5),
                    data[Rate + (sel * 5)]));
            }
            else
            {
                retVal.Add(new DataPair("Reset", 
                    _df.FormatData(data[Reset + (sel * 5)], 2), 
                    Reset + (sel * 5),
                    data[Reset + (sel * 5)]));
                retVal.Add(new DataPair("Rate", 
                    _df.FormatData(data[Rate + (sel * 5)], 2), 
                    Rate + (sel * 5),
                    data[Rate + (sel * 5)]));
            }
            
            // Only the low two bits of the control-mode word select the mode, and the other bits
            // are ignored here. A raw value of 0x0E03 gives 3, "Single Direct". A raw value of 0
            // falls to the default, "Dual Reverse".
            int bits = data[Control_mode + (sel * 4)] & 3;
            switch (bits)
            {
                case 1:
                    retVal.Add(new DataPair("Mode", "Single Reverse", Control_mode + (sel * 4), data[Control_mode + (sel * 4)]));
                    break;
                case 2:
                    retVal.Add(new DataPair("Mode", "Dual Direct", Control_mode + (sel * 4), data[Control_mode + (sel * 4)]));
                    break;
                case 3:
                    retVal.Add(new DataPair("Mode", "Single Direct", Control_mode + (sel * 4), data[Control_mode + (sel * 4)]));
                    break;
                default:
                    retVal.Add(new DataPair("Mode", "Dual Reverse", Control_mode + (sel * 4), data[Control_mode + (sel * 4)]));
                    break;
            }

            retVal.Add(new DataPair("Integral Preset",
                    data[Integral_preset + (sel * 4)].ToString(), 
                    Integral_preset + (sel * 4),
                    data[Integral_preset + (sel * 4)]));
            retVal.Add(new DataPair("Cycle Time", 
                data[Cycle_time + (sel * 5)].ToString(),
                Cycle_time + (sel * 5),
                data[Cycle_time + (sel * 5)]));
            
            // Bits 9 to 11 of the control-mode word are masked and shifted down, so switchValue is
            // always 0 to 7. A raw value of 0x0600 gives 3.
            int switchValue = (data[Control_mode + (sel * 4)] & 0xE00) >> 9;

            // Only a zero field produces "OFF". Any nonzero field takes the percentage branch,
            // whose text is built from switchValue and formatted with no decimals.
            if (switchValue > 0)
            {
                retVal.Add(new DataPair("Setpoint Change Limit", ((Relay7_assign - switchValue * modeE)).ToString("0") + "%",
                     Control_mode + (sel * 4), data[Control_mode + (sel * 4)]));
            }
            else
            {
                retVal.Add(new DataPair("Setpoint Change Limit", "OFF", Control_mode + (sel * 4), data[Control_mode + (sel * 4)]));
            }

            retVal.Add(new DataPair("Low Limit", 
                data[(Control_low_limit + (sel * 4))].ToString(),
                Control_low_limit + (sel * 4),
                data[Control_low_limit + (sel * 4)]));
            retVal.Add(new DataPair("High Limit", 
                data[(Control_high_limit + (sel * 4))].ToString(),
                Control_high_limit + (sel * 4),
                data[Control_high_limit + (sel * 4)]));
            // The five rows from here on all read single bits of the same control-mode word, and
            // each records that word's address. Each row passes the masked value to YN, so its
            // text depends only on whether that bit is set. This row tests bit 0x100.
            retVal.Add(new DataPair("0 set point stops control", 
                _df.YN(data[Control_mode + (sel * 4)] & 0x100),
                Control_mode + (sel * 4),
                data[Control_mode + (sel * 4)]));
            // The value of CC_SP_LL is used as the bit mask here, and EVT_CLEAR and Setpoint serve
            // the same role in the next two rows.
            retVal.Add(new DataPair("IN1 high limit shuts down ctrl", 
                _df.YN(data[Control_mode + (sel * 4)] & CC_SP_LL),
                Control_mode + (sel * 4),
                data[Control_mode + (sel * 4)]));
            retVal.Add(new DataPair("IN2 high limit shuts down ctrl", 
                _df.YN(data[Control_mode + (sel * 4)] & EVT_CLEAR),
                Control_mode + (sel * 4),
                data[Control_mode + (sel * 4)]));
            retVal.Add(new DataPair("IN3 high limit shuts down ctrl", 
                _df.YN(data[Control_mode + (sel * 4)] & Setpoint),
                Control_mode + (sel * 4),
                data[Control_mode + (sel * 4)]));
            // Bit 0x8 of the control-mode word drives the PID auto-switch row.
            retVal.Add(new DataPair("PID auto switch", 
                _df.YN(data[Control_mode + (sel * 4)] & 0x8),
                Control_mode + (sel * 4),
                data[Control_mode + (sel * 4)]));

            // The second loop (sel 1) shows its switch points as raw integers. Every other loop
            // formats them with 2 as the FormatData argument. Both cases read the same stride-5
            // registers.
            switch (sel)
            {
                case 1: // PID 2
                    retVal.Add(new DataPair("Switch Point PID 1->2", 
                        data[PID_1_SW_1 + (sel * 5)].ToString(),
                        PID_1_SW_1 + (sel * 5),
                        data[PID_1_SW_1 + (sel * 5)]));
                    retVal.Add(new DataPair("Switch Point PID 2->3", 
                        data[PID_1_SW_2 + (sel * 5)].ToString(),
                        PID_1_SW_2 + (sel * 5),
                        data[PID_1_SW_2 + (sel * 5)]));
                    break;
                default:
                    retVal.Add(new DataPair("Switch Point PID 1->2", 
                        _df.FormatData(data[PID_1_SW_1 + (sel * 5)], 2),
                        PID_1_SW_1 + (sel * 5),
                        data[PID_1_SW_1 + (sel * 5)]));
                    retVal.Add(new DataPair("Switch Point PID 2->3", 
                        _df.FormatData(data[PID_1_SW_2 + (sel * 5)], 2), 
                        PID_1_SW_2 + (sel * 5),
                        data[PID_1_SW_2 + (sel * 5)]));
                    break;
            }

            // The overshoot gain registers are consecutive, one per loop, so sel is added without
            // a multiplier.
            retVal.Add(new DataPair("Overshoot limit gain", 
                data[OSL_gain1 + sel].ToString(), 
                OSL_gain1 + sel,
                data[OSL_gain1 + sel])); 
           
            // Deviation rows exist only for sel 0 and sel 2, at fixed register pairs 869/870 and
            // 865/866. Loop 2 (sel 1), or any other sel, adds no deviation rows.
            switch (sel)
            {
                case 0:
                    // A deviation setpoint of zero is shown as "Off". A nonzero setpoint is
                    // formatted using the decimal count stored in the PV_DP register.
                    if (data[869] == 0)
                    {
                        retVal.Add(new DataPair("Deviation setpoint", 
                            "Off",
                            869,
                            data[869]));                           
                    }
                    else
                    {
                        retVal.Add(new DataPair("Deviation setpoint",
                            _df.FormatData(data[869], data[PV_DP]),
                            869,
                            data[869]));
                    }
                    // The displayed delay is the raw register times six. For example, a raw 5
                    // shows "30" under the seconds label.
                    retVal.Add(new DataPair("Dev. Alarm delay (sec)", (data[870] * 6).ToString(), 870, data[870]));
                    break;
                case 2:
                    // This mirrors the sel 0 case, using the other register pair and the
                    // Thrd_PV_DP register for decimals.
                    if (data[865] == 0)
                    {
                        retVal.Add(new DataPair("Deviation setpoint",
                            "Off",
                            865,
                            data[865]));
                    }
                    else
                    {
                        retVal.Add(new DataPair("Deviation setpoint",
                            _df.FormatData(data[865], data[Thrd_PV_DP]),
                            865,
                            data[865]));
                    }
                    retVal.Add(new DataPair("Dev. Alarm delay (sec)", (data[866] * 6).ToString(), 866, data[866]));
                    break;         
            }
            
            // Setpoint limits step by 2 per loop. For sel = 2, the lower limit is read at LP_SP_LL
            // + 4. As with the switch points, only sel 1 shows them as raw integers.
            switch (sel)
            {
                case 1:
                    retVal.Add(new DataPair("Setpoint Lower Limit", 
                        data[LP_SP_LL + (sel * 2)].ToString(),
                        LP_SP_LL + (sel * 2),
                        data[LP_SP_LL + (sel * 2)]));
                    retVal.Add(new DataPair("Setpoint Upper Limit", 
                        data[LP_SP_UL + (sel * 2)].ToString(),
                        LP_SP_UL + (sel * 2),
                        data[LP_SP_UL + (sel * 2)]));
                    break;
                default:
                    retVal.Add(new DataPair("Setpoint Lower Limit", 
                        _df.FormatData(data[LP_SP_LL + (sel * 2)], 2),
                        LP_SP_LL + (sel * 2),
                        data[LP_SP_LL + (sel * 2)]));
                    retVal.Add(new DataPair("Setpoint Upper Limit", 
                        _df.FormatData(data[LP_SP_UL + (sel * 2)], 2),
                        LP_SP_UL + (sel * 2),
                        data[LP_SP_UL + (sel * 2)]));
                    break;
            }

            // No need to re-init the map - the base controller does this.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // The lock makes this clear-and-refill atomic with respect to any other code that
                // locks _pollmap, so no reader sees a half-built list. Clear runs first, so the
                // map holds exactly these nine entries in this order.
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0x00);
                    _pollmap.Add(0x64);
                    _pollmap.Add(min_temp);
                    _pollmap.Add(0x0190);
                    _pollmap.Add(600);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(800);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                // UpdatePollmap is called after the lock is released, once the new list is
                // complete.
                UpdatePollmap();
            }
           
            return retVal;
        }
        /// <summary>
        /// Shows the single program-number register. It loads the standard poll map if the global
        /// map has not yet been initialised.
        /// </summary>
        private List<DataPair> EventRunProgramSetup(ref Int16[] data)
        {
            List<DataPair> retVal = new List<DataPair>();

            retVal.Add(new DataPair("Program number to run",
                data[ER_Prog_No].ToString(),
                ER_Prog_No,
                data[ER_Prog_No]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // StandardMap is called inside the lock, so whatever it does to _pollmap is
                    // serialised with other locked users.
                    StandardMap();
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Shows the load-TC enable state and then one row per thermocouple bit. The bits are taken
        /// from two 16-bit registers joined into one 32-bit mask.
        /// </summary>
        private List<DataPair> LoadTCSetup(ref Int16[] data)
        {
            List<DataPair> retVal = new List<DataPair>();

            // Only 1 and 2 have names. Zero, negative or any other value shows "off".
            switch (data[load_TC_enable])
            {
                case 1:
                    retVal.Add(new DataPair("Load TC Enable", "on", load_TC_enable,
                        data[load_TC_enable]));
                    break;
                case 2:
                    retVal.Add(new DataPair("Load TC Enable", "on + alarms", load_TC_enable,
                       data[load_TC_enable]));
                    break;
                default:
                    retVal.Add(new DataPair("Load TC Enable", "off", load_TC_enable,
                       data[load_TC_enable]));
                    break;
            }
            Int64 L1;
            Int64 L2;

            // The registers are signed Int16, so a word with its top bit set reads as negative.
            // Adding 0x10000 restores the unsigned value. A raw -1 becomes 65535 and a raw -32768
            // becomes 32768.
            L1 = (Int64)data[load_TC_Act];
            L2 = (Int64)data[load_TC_Act1];

            if (L1 < 0)
                L1 = L1 + 0x10000;
            if (L2 < 0)
                L2 = L2 + 0x10000;

            // load_TC_Act1 supplies bits 16 to 31 and load_TC_Act supplies bits 0 to 15. Without
            // the sign correction above, a negative low word would carry into and corrupt the high
            // half.
            Int64 LoadTCVal = (L2 << 16) + L1;  // Act combination of 1&2

            // Bit 0 of the combined mask is the control TC. BinaryString receives 1 or 0 and the
            // texts "active" or empty.
            retVal.Add(new DataPair("Control TC", _df.BinaryString((int)(LoadTCVal & 1), "active", ""), load_TC_Act, data[load_TC_Act]));

            // Each pass shifts once before testing, so pass n tests bit n of the combined mask,
            // covering bits 1 to 24. TC #1 to #15 come from bits 1 to 15 of load_TC_Act. TC #16 to
            // #24 come from bits 0 to 8 of load_TC_Act1, so TC #16 tests bit 16, the lowest bit of
            // the second register.
            for (int iLTC = 1; iLTC < 25; iLTC++)
            {
                LoadTCVal = LoadTCVal >> 1;

                // The address attached to each row follows the register the bit came from. Passes
                // above 15 therefore record load_TC_Act1.
                if (iLTC > 15)
                {
                    // "TC #" is a custom numeric format in which the letters and space are literal
                    // and # is the digit. Pass 5 gives "TC 5".
                    retVal.Add(new DataPair(iLTC.ToString("TC #"), 
                        _df.BinaryString((int)(LoadTCVal & 1),"active",""),
                        load_TC_Act1,
                        data[load_TC_Act1]));
                }
                else
                {
                    retVal.Add(new DataPair(iLTC.ToString("TC #"), 
                        _df.BinaryString((int)(LoadTCVal & 1),"active",""),
                        load_TC_Act,
                        data[load_TC_Act]));
                }
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Shows the serial-port settings held mostly at fixed low addresses. These are 1 to 6, 9
        /// and 14, plus the modeE and baudA registers.
        /// </summary>
        private List<DataPair> PortSetup(ref Int16[] data)
        {
            List<DataPair> retVal = new List<DataPair>();

            retVal.Add(new DataPair("Host 232 Baud", 
                _df.BaudRate(data[5]), 
                5,
                data[5]));

            // Only 1 and 9 are recognised host-232 modes. Any other value, including 0, is shown
            // as "error".
            switch (data[6])
            {
                case 1:
                    retVal.Add(new DataPair("Host 232 Mode", "Modbus/no PLC", 
                        6, data[6]));
                    break;
                case 9:
                    retVal.Add(new DataPair("Host 232 Mode", "Modbus master/PLC",
                        6, data[6]));
                    break;
                default:
                    retVal.Add(new DataPair("Host 232 Mode", "error", 
                        6, data[6]));
                    break;
            }

            retVal.Add(new DataPair("Host 485 (3,4) Baud", 
                    _df.BaudRate(data[1]),
                    1,
                    data[1]));
            
            retVal.Add(new DataPair("Host 485 (3,4) Mode", 
                _df.PortMode(data[2]),
                2,
                data[2]));
            
            retVal.Add(new DataPair("Host 485 Address", 
                data[14].ToString(),
                14,
                data[14]));
            retVal.Add(new DataPair("Slave 1 (5,6) Baud", 
                _df.BaudRate(data[3]),
                3,
                data[3]));
            retVal.Add(new DataPair("Slave 1 (5,6) Mode", 
                _df.PortMode(data[4]),
                4,
                data[4]));
            retVal.Add(new DataPair("Slave 2 (22,23) Baud", 
                _df.BaudRate(data[9]),
                9,
                data[9]));
            retVal.Add(new DataPair("Slave 2 (22,23) Mode", 
                _df.PortMode(data[modeE]),
                modeE,
                data[modeE]));
            retVal.Add(new DataPair("232/H2 Port Baud", 
                _df.BaudRate(data[baudA]),
                baudA,
                data[baudA]));
            // Values 1, 2, 3 and 0x40 have names. Every other value, including 0, falls to
            // "Micrologix Modbus".
            switch (data[PLC_type])
            {
                case 1:
                    retVal.Add(new DataPair("PLC Type", "MCMmodule Modbus", PLC_type, data[PLC_type]));
                    break;
                case 2:
                    retVal.Add(new DataPair("PLC Type", "DF1 PLC5", PLC_type, data[PLC_type]));
                    break;
                case 3:
                    retVal.Add(new DataPair("PLC Type", "DF1 Slik", PLC_type, data[PLC_type]));
                    break;
                case 0x40:
                    retVal.Add(new DataPair("PLC Type", "Passive", PLC_type, data[PLC_type]));
                    break;
                default:
                    retVal.Add(new DataPair("PLC Type", "Micrologix Modbus", PLC_type, data[PLC_type]));
                    break;
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Lists 25 instrument slots. Each slot uses three consecutive registers starting at
        /// Inst_SU + 3 × slot. Slot index 4 reads Inst_SU + 12 to Inst_SU + 14 and is labelled
        /// "Instrument 5".
        /// </summary>
        private List<DataPair> InstrumentSetup(ref Int16[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            // These first lists are replaced at the top of every pass and never filled.
            List<int> addresses = new List<int>();
            List<Int16> values = new List<Int16>();

            for (int iInst = 0; iInst < 25; iInst++)
            {
                // New lists each pass give every row its own address and value lists. Reusing one
                // pair would make all 25 rows share and keep growing the same lists.
                addresses = new List<int>();
                values = new List<Int16>();

                // Addresses and values are added from the highest offset down, so both lists stay
                // index-aligned: element 0 is offset +2 and element 2 is offset +0.
                addresses.Add((int)Inst_SU + (3 * iInst) + 2);
                addresses.Add((int)Inst_SU + (3 * iInst) + 1);
                addresses.Add((int)Inst_SU + (3 * iInst));
                values.Add(data[Inst_SU + (3 * iInst) + 2]);
                values.Add(data[Inst_SU + (3 * iInst) + 1]);
                values.Add(data[Inst_SU + (3 * iInst)]);


                // A zero in the slot's offset +2 register marks the slot as empty. Its row then
                // has blank text but still carries the three addresses and values.
                if (data[Inst_SU + (3 * iInst) + 2] != 0)
                {
                    // The "Reserved" test and the text below read literal addresses 251 + 3 × slot
                    // and 252 + 3 × slot, not Inst_SU offsets. A "Reserved" row is built without
                    // addresses or values.
                    if (data[252 + (3 * iInst)] == 251)
                    {
                        retVal.Add(new DataPair("Instrument " + (iInst + 1).ToString(), "Reserved"));
                    }
                    else
                    {
                        // The text joins the instrument name looked up from offset +0, the value
                        // at 252 + 3 × slot, and the port text from 251 + 3 × slot, which also
                        // depends on MY_ID.
                        retVal.Add(new DataPair("Instrument " + (iInst + 1).ToString(),
                            _sc.InstrumentName(data[Inst_SU + (3 * iInst)]) + " @ " +
                            data[252 + (3 * iInst)] + " on " +
                            _df.SlavePort(data[251 + (3 * iInst)], MY_ID),
                            addresses,
                            values));
                    }
                }
                else
                {
                    retVal.Add(new DataPair("Instrument " + (iInst + 1).ToString(), "",
                        addresses,
                        values));
                }
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // This page's map has seven entries. It differs from the PID page in its
                    // fourth entry and has fewer entries.
                    _pollmap.Clear();
                    _pollmap.Add(0x00);
                    _pollmap.Add(0x64);
                    _pollmap.Add(min_temp);
                    _pollmap.Add(0x012C);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Shows one zone's atmosphere and temperature assignments. The instrument and zone-number
        /// pairs sit at literal addresses stepping by 3 per zone. The default offsets step by 1.
        /// With sel = 2, it reads 600 and 601, 528 and 529, and zone_def_off_c + 2 and
        /// zone_def_off_t + 2.
        /// </summary>
        private List<DataPair> ZoneAssignment(ref Int16[] data, int sel)
        {
            List<DataPair> retVal = new List<DataPair>();

            retVal.Add(new DataPair("Atm Instrument", 
                _df.ILZoneSelection(data[594 + (3 * sel)]),
                594 + (3 * sel),
                data[594 + (3 * sel)]));

            retVal.Add(new DataPair("Atm Zone Number", 
                data[595 + (3 * sel)].ToString(),
                595 + (3 * sel),
                data[595 + (3 * sel)]));

            // The atmosphere offset is formatted with 2 as the FormatData argument, while the
            // temperature offset below is shown as a raw integer.
            retVal.Add(new DataPair("Default Zone Offset, atm", 
                _df.FormatData(data[zone_def_off_c + sel], 2),
                zone_def_off_c + sel,
                data[zone_def_off_c + sel]));

            retVal.Add(new DataPair("Temp Instrument", 
                _df.ILZoneSelection(data[522 + (3 * sel)]),
                522 + (3 * sel),
                data[522 + (3 * sel)]));

            retVal.Add(new DataPair("Temp Zone Number", 
                data[523 + (3 * sel)].ToString(),
                523 + (3 * sel),
                data[523 + (3 * sel)]));

            retVal.Add(new DataPair("Default Zone Offset, temp", 
                data[zone_def_off_t + sel].ToString(),
                zone_def_off_t + sel,
                data[zone_def_off_t + sel]));

            // No need to re-init the map - the base controller does this.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // Unlike the PID and instrument maps, this one uses HLA1_SP as its third entry
                    // and omits min_temp.
                    _pollmap.Clear();
                    _pollmap.Add(0x00);
                    _pollmap.Add(0x64);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(600);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Builds the general furnace page from register 12, the bit fields of the Nitrider_mode
        /// word, programmer and instrument assignments, quench events, the clock registers and a
        /// few single values.
        /// </summary>
        private List<DataPair> FurnaceSetup(ref Int16[] data)
        {
            List<DataPair> retVal = new List<DataPair>();

            // Only 7 and 63 are named PVT types, and anything else shows "error". The value 7 also
            // decides below whether the bias row appears.
            switch (data[12])
            {
                case 7:
                    retVal.Add(new DataPair("PVT Type", "Nitrider",
                        12, data[12]));
                    break;
                case 63:
                    retVal.Add(new DataPair("PVT Type", "Test Mode",
                        12, data[12]));
                    break;
                default:
                    retVal.Add(new DataPair("PVT Type", "error",
                        12, data[12]));
                    break;
            }
            // The low nibble, 0 to 15, is cast back to Int16 and passed to NitriderMode, so higher
            // bits in the word do not affect the mode text.
            retVal.Add(new DataPair("Nitrider Mode",
                _df.NitriderMode((Int16)(data[Nitrider_mode] & 0x0F)),
                Nitrider_mode,
                data[Nitrider_mode]));
            // The rows from here to the lp3 switch each test a different single bit of the
            // Nitrider_mode word and record the same address. Changing one bit's meaning therefore
            // affects only its own row.
            retVal.Add(new DataPair("Nitrider Control",
                _df.BinaryString(data[Nitrider_mode] & 0x0100, "control", "monitor"),
                Nitrider_mode, data[Nitrider_mode]));
            retVal.Add(new DataPair("H2 Cell Type",
                  _df.BinaryString(data[Nitrider_mode] & 0x0010, "H2", "Hi"),
                  Nitrider_mode, data[Nitrider_mode]));
            retVal.Add(new DataPair("H2 RS-232 Comms",
                _df.YN(data[Nitrider_mode] & CC_SP_LL),
                Nitrider_mode, data[Nitrider_mode]));
            retVal.Add(new DataPair("Temperature Display",
                _df.BinaryString(data[Nitrider_mode] & 0x800, "SPP inst", "internal"),
                Nitrider_mode, data[Nitrider_mode]));

            // Shifting by 9 and masking with 3 takes bits 9 and 10, giving 0 to 3. The value 1
            // means backpressure and 3 means temperature. Both 0 and 2 show "none".
            int select = (data[Nitrider_mode] >> 9) & 3;
            switch (select)
            {
                case 1:
                    retVal.Add(new DataPair("lp3 control",
                        "Backpressure", Nitrider_mode, data[Nitrider_mode]));
                    break;
                case 3:
                    retVal.Add(new DataPair("lp3 control",
                        "Temp", Nitrider_mode, data[Nitrider_mode]));
                    break;
                default:
                    retVal.Add(new DataPair("lp3 control",
                        "none", Nitrider_mode, data[Nitrider_mode]));
                    break;
            }

            // The top four bits, 0x1000 to 0x8000, enable valves 1 to 4 in order. Only valves 1
            // and 2 put "Valve n" in the label. Valves 3 and 4 use the gas-type text alone.
            retVal.Add(new DataPair("Valve 1 (" + this.ValveGasType(0) + ")",
                _df.YN(data[Nitrider_mode] & 0x1000),
                Nitrider_mode, data[Nitrider_mode]));
            retVal.Add(new DataPair("Valve 2 (" + this.ValveGasType(1) + ")",
                _df.YN(data[Nitrider_mode] & 0x2000),
                Nitrider_mode, data[Nitrider_mode]));
            retVal.Add(new DataPair(this.ValveGasType(2),
                _df.YN(data[Nitrider_mode] & 0x4000),
                Nitrider_mode, data[Nitrider_mode]));
            retVal.Add(new DataPair(this.ValveGasType(3),
                _df.YN(data[Nitrider_mode] & 0x8000),
                Nitrider_mode, data[Nitrider_mode]));

            retVal.Add(new DataPair("Temperature Mode",
                _df.Degree(data[15]),
                15,
                data[15]));
            // Programmer types 0 to 9 have names. Any other value, including negatives, shows
            // "error".
            switch (data[SPP_type])
            {
                case 0:
                    retVal.Add(new DataPair("Programmer Type", "% Carbon",
                        SPP_type, data[SPP_type]));
                    break;
                case 1:
                    retVal.Add(new DataPair("Programmer Type", "Dewpoint",
                        SPP_type, data[SPP_type]));
                    break;
                case 2:
                    retVal.Add(new DataPair("Programmer Type", "Millivolts",
                        SPP_type, data[SPP_type]));
                    break;
                case 3:
                    retVal.Add(new DataPair("Programmer Type", "Temperature only",
                        SPP_type, data[SPP_type]));
                    break;
                case 4:
                    retVal.Add(new DataPair("Programmer Type", "Dual temperature",
                        SPP_type, data[SPP_type]));
                    break;
                case 5:
                    retVal.Add(new DataPair("Programmer Type", "Vacuum",
                        SPP_type, data[SPP_type]));
                    break;
                case 6:
                    retVal.Add(new DataPair("Programmer Type", "Probe + IR",
                        SPP_type, data[SPP_type]));
                    break;
                case 7:
                    retVal.Add(new DataPair("Programmer Type", "Nitrider",
                        SPP_type, data[SPP_type]));
                    break;
                case 8:
                    retVal.Add(new DataPair("Programmer Type", "Carbon + dual temp",
                        SPP_type, data[SPP_type]));
                    break;
                case 9:
                    retVal.Add(new DataPair("Programmer Type", "Cascade",
                        SPP_type, data[SPP_type]));
                    break;
                default:
                    retVal.Add(new DataPair("Programmer Type", "error",
                        SPP_type, data[SPP_type]));
                    break;
            }
            retVal.Add(new DataPair("Atmosphere Instrument",
                _df.InstrumentAssignment(data[SPP_inst_ATM], MY_ID),
                SPP_inst_ATM, data[SPP_inst_ATM]));
            retVal.Add(new DataPair("Temperature Instrument",
                _df.InstrumentAssignment(data[SPP_inst_TC], MY_ID),
                SPP_inst_TC, data[SPP_inst_TC]));
            retVal.Add(new DataPair("Event Instrument",
                _df.EventInstrumentAssignment(data[SPP_inst_EVT], MY_ID),
                SPP_inst_EVT, data[SPP_inst_EVT]));
            retVal.Add(new DataPair("Quench Instrument", 
                _df.InstrumentAssignment(data[q_inst], MY_ID),
                q_inst, data[q_inst]));
            // The q_events word is split into fields. The low nibble is the end-of-quench event,
            // the cal_enable mask shifted down by 4 gives the speed event, and bits 8 to 11 give
            // the run event. A raw 0x0312 shows 2 for end and 3 for run.
            retVal.Add(new DataPair("End of quench event",
                (data[q_events] & 0xF).ToString(),
                q_events, data[q_events]));
            retVal.Add(new DataPair("Quench speed event",
                ((data[q_events] & cal_enable) >> 4).ToString(),
                q_events, data[q_events]));
            retVal.Add(new DataPair("Quench run event",
                ((data[q_events] & 0xF00) >> 8).ToString(),
                q_events, data[q_events]));
            // The bias row is added only when register 12 is 7, so the row count of this page
            // depends on the PVT type.
            if (data[12] == 7)
            {
                retVal.Add(new DataPair("Nitrider Bias",
                    _df.FormatData(data[184], 1),
                    184, data[184]));
            }
            // The DateTime constructor throws ArgumentOutOfRangeException when a part is out of
            // range, such as month 0, day 31 in a 30-day month, hour 24, or an all-zero clock. The
            // bare catch turns any such failure into the text "invalid" instead of aborting the
            // page.
            try
            {
                // This row has no address or raw value, so it records nothing to read back into
                // the registers.
                retVal.Add(new DataPair("Date and Time", new System.DateTime(data[tm_year], data[tm_mon], data[tm_mday], data[tm_hour], data[tm_min], data[tm_sec]).ToString()));
            }
            catch
            {
                retVal.Add(new DataPair("Date and Time", "invalid"));
            }
            retVal.Add(new DataPair("Default Hold Time (min)",
                data[def_hold_time].ToString(), def_hold_time, data[def_hold_time]));
            retVal.Add(new DataPair("Deviation Alarm Delay (min)", data[DEV_AL_dly].ToString(), DEV_AL_dly, data[DEV_AL_dly]));

            // These PLC rows also carry no address. Values other than 1, 2 and 3 show "Micrologix
            // Modbus".
            switch (data[PLC_type])
            {
                case 1:
                    retVal.Add(new DataPair("PLC Type", "MCMmodule Modbus"));
                    break;
                case 2:
                    retVal.Add(new DataPair("PLC Type", "DF1 PLC5"));
                    break;
                case 3:
                    retVal.Add(new DataPair("PLC Type", "DF1 Slik"));
                    break;
                default:
                    retVal.Add(new DataPair("PLC Type", "Micrologix Modbus"));
                    break;                
            }
            // The Setpoint constant serves as the mask on the Nitrider_mode word here.
            retVal.Add(new DataPair("Flow Signal",
                _df.BinaryString(data[Nitrider_mode] & Setpoint, "Digital/485", "Analog/PLC"),
                Nitrider_mode, data[Nitrider_mode]));
            // EVT_CLEAR is used as a register address on this page, and only bit 0 of that
            // register is tested.
            retVal.Add(new DataPair("Clear Events, end of recipe",
                _df.BinaryString(data[EVT_CLEAR] & 1, "yes", "no"),
                EVT_CLEAR, data[EVT_CLEAR]));

            // No need to re-init the map - the base controller does this.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0x00);
                    _pollmap.Add(0x64);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(800);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Shows the temperature wait limit and then the atmosphere wait limit. The atmosphere
        /// limit's decimal count is chosen by casting register 12 to PVTType.
        /// </summary>
        private List<DataPair> WaitLimits(ref Int16[] data)
        {
            List<DataPair> retVal = new List<DataPair>();

            retVal.Add(new DataPair("Temp Wait Limit", data[def_limit_t].ToString(), def_limit_t, data[def_limit_t]));

            switch ((PVTType)data[12])
            {
                // Both carbon types use 2 as the FormatData argument, oxygen and nitrider use 1,
                // and every other value, including unnamed ones, uses 0.
                case PVTType.carbon:
                case PVTType.carbon_dtc:
                    retVal.Add(new DataPair("Atm Wait Limit", 
                        _df.FormatData(data[def_limit_c], 2), 
                        def_limit_c, 
                        data[def_limit_c]));
                    break;
                case PVTType.oxygen:
                case PVTType.nitrider:
                    retVal.Add(new DataPair("Atm Wait Limit", 
                        _df.FormatData(data[def_limit_c], 1), 
                        def_limit_c, 
                        data[def_limit_c]));
                    break;
                default:
                    retVal.Add(new DataPair("Atm Wait Limit",
                        _df.FormatData(data[def_limit_c], 0),
                        def_limit_c,
                        data[def_limit_c]));
                    break;
            }                        

            // No need to re-init the map - the base controller does this.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Shows four names, each stored across modeE consecutive registers starting at its own
        /// base address. FurnaceName decodes each block from the register image.
        /// </summary>
        private List<DataPair> FurnaceName(ref Int16[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<int> addresses = new List<int>();
            List<Int16> values = new List<Int16>();

            // This loop collects the furnace-name block's addresses and raw values in register
            // order, and the first row below carries them.
            for (int iIndex = 0; iIndex < modeE; iIndex++)
            {
                addresses.Add(PVT_name + iIndex);
                values.Add(data[PVT_name + iIndex]);
            }

            // The furnace-name row is the only one on this page that carries addresses and values.
            // The three PV rows are built with text alone.
            retVal.Add(new DataPair("Furnace Name",
                _df.FurnaceName(ref data, PVT_name, IN1_DP), addresses, values));

            // Fresh lists are created here so the lists already handed to the furnace-name row are
            // not altered by the loops that follow.
            addresses = new List<int>();
            values = new List<Int16>();

            for (int iIndex = 0; iIndex < modeE; iIndex++)
            {
                addresses.Add(PV1_name + iIndex);
                values.Add(data[PV1_name + iIndex]);
            }

            retVal.Add(new DataPair("PV1 Name",
                _df.FurnaceName(ref data, PV1_name, IN1_DP)));

            addresses = new List<int>();
            values = new List<Int16>();

            for (int iIndex = 0; iIndex < modeE; iIndex++)
            {
                addresses.Add(PV2_name + iIndex);
                values.Add(data[PV2_name + iIndex]);
            }

            retVal.Add(new DataPair("PV2 Name",
                _df.FurnaceName(ref data, PV2_name, IN1_DP)));

            addresses = new List<int>();
            values = new List<Int16>();

            for (int iIndex = 0; iIndex < modeE; iIndex++)
            {
                addresses.Add(PV3_name + iIndex);
                values.Add(data[PV3_name + iIndex]);
            }

            retVal.Add(new DataPair("PV3 Name",
                _df.FurnaceName(ref data, PV3_name, IN1_DP)));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // This map has six entries and no third-slot register entry, unlike the other
                    // hand-built maps in this class.
                    _pollmap.Clear();
                    _pollmap.Add(0x00);
                    _pollmap.Add(0x64);
                    _pollmap.Add(0x012C);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return retVal;
        }
        /// <summary>
        /// Builds either the thermocouple-check page (sel 3) or an alarm page for sel 0 to 2. The
        /// alarm fields step by 3 per alarm, and the ON-delay register steps by 1. Both branches
        /// rebuild the poll map on every call, without the PollmapInitialized check the other pages
        /// use.
        /// </summary>
        private List<DataPair> AlarmSetup(ref Int16[] data, int sel)
        {
            List<DataPair> retVal = new List<DataPair>();
           
            if (sel == 3) // TC Check Zone
            {
                // A new CMath is created on each call and used only to pull the three source
                // fields out of the TC_CK_SRC word.
                CMath _cmath = new CMath();
                // The three source rows pass bit bounds 0 to 4, 5 to 9, and modeE to 14 to
                // ValueOfBits. All three rows record the same register.
                retVal.Add(new DataPair("Source 1", 
                    _df.TCCheckSource(_cmath.ValueOfBits(data[TC_CK_SRC], 0, 4)),
                    TC_CK_SRC, data[TC_CK_SRC]));
                retVal.Add(new DataPair("Source 2",
                    _df.TCCheckSource(_cmath.ValueOfBits(data[TC_CK_SRC], 5, 9)),
                    TC_CK_SRC, data[TC_CK_SRC]));
                retVal.Add(new DataPair("Source 3",
                    _df.TCCheckSource(_cmath.ValueOfBits(data[TC_CK_SRC], modeE, 14)),
                    TC_CK_SRC, data[TC_CK_SRC]));
                retVal.Add(new DataPair("Tolerance Band",
                    _df.FormatData(data[TC_CK_BND], 0),
                    TC_CK_BND, data[TC_CK_BND]));
                retVal.Add(new DataPair("Source 2 Offset",
                    _df.FormatData(data[TC_CK_OFF2], 0),
                    TC_CK_OFF2, data[TC_CK_OFF2]));
                retVal.Add(new DataPair("Source 3 Offset",
                    _df.FormatData(data[TC_CK_OFF3], 0),
                    TC_CK_OFF3, data[TC_CK_OFF3]));

                // This branch loads the standard map and then appends two more entries, 0 and 400,
                // so its map is the standard one plus these two.
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(0);
                    _pollmap.Add(400);
                }
                UpdatePollmap();
            }
            else // Zone 1, 2 or dev Zone
            {
                string AlarmTypeStr = "";
                int DP = 0;
                int type = 0;

                // DP selects the alarm source, taken from the alarm-type word through the
                // SPP_prog_num_st mask divided by 8. The low three bits give the alarm type, 0 to
                // 7.
                DP = (data[Alarm1_type + (sel * 3)] & SPP_prog_num_st) / 8;
                type = data[Alarm1_type + (sel * 3)] & 0x7;

                // The setpoint's decimal count comes from AlarmDP for this DP, so the source field
                // also changes how the setpoint is formatted.
                retVal.Add(new DataPair("Setpoint",
                    _df.FormatData(data[Alarm1_Setpt + (sel * 3)], AlarmDP((Int16)DP, ref data)),
                    Alarm1_Setpt + (sel * 3), data[Alarm1_Setpt + (sel * 3)]));
                // DP values 1 to 8 name a source. Zero and any other value default to "PV1 ".
                switch (DP)
                {
                    case 1:
                        AlarmTypeStr = "PV2 ";
                        break;
                    case 2:
                        AlarmTypeStr = "PV3 ";
                        break;
                    case 3:
                        AlarmTypeStr = "IN1 ";
                        break;
                    case 4:
                        AlarmTypeStr = "IN2 ";
                        break;
                    case 5:
                        AlarmTypeStr = "IN3 ";
                        break;
                    case 6:
                        AlarmTypeStr = "PO1 ";
                        break;
                    case 7:
                        AlarmTypeStr = "PO2 ";
                        break;
                    case 8:
                        AlarmTypeStr = "PO3 ";
                        break;
                    default:
                        AlarmTypeStr = "PV1 ";
                        break;
                }
                // The type text is appended to the source text. For example, DP 2 with type 3
                // gives "PV3 band NC". Types 0, 6 and 7 all read "proc high".
                switch (type)
                {
                    case 1:
                        AlarmTypeStr += "proc low";
                        break;
                    case 2:
                        AlarmTypeStr += "band NO";
                        break;
                    case 3:
                        AlarmTypeStr += "band NC";
                        break;
                    case 4:
                        AlarmTypeStr += "dev NO";
                        break;
                    case 5:
                        AlarmTypeStr += "dev NC";
                        break;
                    default:
                        AlarmTypeStr += "proc high";
                        break;
                }

                retVal.Add(new DataPair("Alarm Type", AlarmTypeStr,
                    Alarm1_type + (sel * 3), data[Alarm1_type + (sel * 3)]));
                retVal.Add(new DataPair("Hysteresis",
                    data[Alarm1_hys + (sel * 3)].ToString(),
                    Alarm1_hys + (sel * 3), data[Alarm1_hys + (sel * 3)]));
                // Bit 0x100 of the same alarm-type word enables the smart alarm.
                retVal.Add(new DataPair("Smart Alarm",
                    _df.BinaryString(data[Alarm1_type + (sel * 3)] & 0x100, "enabled", "disabled"),
                    Alarm1_type + (sel * 3), data[Alarm1_type + (sel * 3)]));
                
                retVal.Add(new DataPair("ON Delay Time (sec)",
                    data[Alarm1_ON_dly + sel].ToString(),
                    Alarm1_ON_dly + sel, data[Alarm1_ON_dly + sel]));

                // The alarm branch also appends two entries after the standard map, but its second
                // entry is Hi_time_EVT_sel where the thermocouple-check branch uses 400.
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(0);
                    _pollmap.Add(Hi_time_EVT_sel);
                }
                UpdatePollmap();
            }

            return retVal;
        }
    }
}
