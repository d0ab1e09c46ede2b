/*
 * Builds the label-and-value rows shown on each BrasaTec 9200 setup page from a block of
 * instrument registers, and primes the shared poll map the first time a page is built. Each page
 * method reads the `short[]` block and decodes registers as plain numbers, scaled decimals, bit
 * flags or enumerated codes. It wraps each row in a `DataPair` that carries the register index (or
 * list of indexes) and the raw value next to the display text. Many rows share one register, with
 * each row decoding a different bit field of it. Every method then checks
 * `Configurator.Global.I.PollmapInitialized`; if it is false, the method fills `_pollmap` under a
 * lock, either through `StandardMap()` or with its own list of entries, and then sets the flag so
 * later page builds leave the map alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using BriveNix;
using JalriTec;

namespace BrasaTec.Instrument
{
	public partial class BrasaTec9200 : InstrumentBase
	{
        /// <summary>
        /// Lists the five burnoff timing and limit registers as raw integers, plus the
        /// input-assignment register decoded as a two-way choice. It only reads `data`; the `ref`
        /// lets no row change the array.
        /// </summary>
        private List<DataPair> ProbeSetup(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            // Each row passes the register index and its current raw value with the text, so an
            // edit can be written back to the same index.
            result.Add(new DataPair("Burnoff Time (sec)", data[BO_time].ToString(),
                        BO_time, data[BO_time]));
            result.Add(new DataPair("Burnoff Rec. Wait Time (sec)", data[BO_rec_wait].ToString(),
                        BO_rec_wait, data[BO_rec_wait]));
            result.Add(new DataPair("Burnoff Interval (min)", data[BO_interval].ToString(),
                        BO_interval, data[BO_interval]));
            result.Add(new DataPair("Burnoff Minimum Millivolts", data[BO_min_MV].ToString(),
                        BO_min_MV, data[BO_min_MV]));
            result.Add(new DataPair("Burnoff Maximum Temperature", data[BO_max_TC].ToString(),
                        BO_max_TC, data[BO_max_TC]));

            // The register value goes to `_df.BinaryString` with the two labels "start BO" and
            // "event", so this row shows one of two choices rather than a number.
            result.Add(new DataPair("Digital IN 4 Assignment", _df.BinaryString(data[Dig_IN3_assign], "start BO", "event"),
                        Dig_IN3_assign, data[Dig_IN3_assign]));

            // The poll map is built only while the global flag is false, so the first page built
            // after the flag is cleared decides the map's contents. Pages that arrive later keep
            // that map even if they would have chosen different entries.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // Locking on `_pollmap` keeps other code that locks the same list from seeing it
                // half rebuilt by `StandardMap()`.
                lock (_pollmap)
                {
                    StandardMap();
                }
                // The flag is set after the lock is released, so another caller that checks the
                // flag in between could also rebuild the map. Each rebuild produces the same
                // standard layout.
                Configurator.Global.I.PollmapInitialized = true;
            }

            return result;
        }
        
        /// <summary>
        /// Builds the PID page for the loop chosen by `sel`. The strides differ by register group.
        /// Prop band, reset, rate, cycle time and the switch points step by 5 per loop. Control
        /// mode, integral preset and the output limits step by 4. Overshoot gain steps by 1 and the
        /// setpoint limits step by 2. For example, `sel` = 2 reads `Prop_band + 10`, `Control_mode
        /// + 8`, `OSL_gain1 + 2` and `LP_SP_LL + 4`.
        /// </summary>
        private List<DataPair> PIDSetup(ref short[] data, int sel)
        {
            List<DataPair> result = new List<DataPair>();

            // Register 0 is compared with `SPP_total_rem_time`. When it is greater, the prop band
            // is shown with one decimal through `_df.FormatData`; otherwise it is shown as the raw
            // integer.
            if (data[0] > SPP_total_rem_time)
                result.Add(new DataPair("Prop Band (0 for On/Off)", 
                    _df.FormatData(data[Prop_band + sel * 5],1), 
                    Prop_band + sel * 5, data[Prop_band + sel * 5]));
            else
                result.Add(new DataPair("Prop Band (0 for On/Off)", data[Prop_band + sel * 5].ToString(),
                    Prop_band + sel * 5, data[Prop_band + sel * 5]));

            // A prop band of 0 means on/off control per the row label. In that case reset and rate
            // are shown as raw integers; any other prop band shows them with two decimals.
            if (data[Prop_band + sel * 5] == 0)
            {
                result.Add(new DataPair("Reset", data[Reset + sel * 5].ToString(),
                    Reset + sel * 5, data[Reset + sel * 5]));
                result.Add(new DataPair("Rate", data[Rate + sel * 5].ToString(),
                    Rate + sel * 5, data[Rate + sel * 5]));
            }
            else
            {
                // Reset and rate are scaled here with two decimals, so a raw 150 would be
                // formatted by `_df.FormatData` with a decimals argument of 2.
                result.Add(new DataPair("Reset", _df.FormatData(data[Reset + sel * 5], 2),
                    Reset + sel * 5, data[Reset + sel * 5]));
                result.Add(new DataPair("Rate", _df.FormatData(data[Rate + sel * 5], 2),
                    Rate + sel * 5, data[Rate + sel * 5]));
            }

            // Only the low two bits of the control-mode word pick the mode. Because the mask keeps
            // 0 to 3, the default branch is reached only for 0, which shows "Dual Reverse". A raw
            // word of 0x0106 gives `jj` = 2, which shows "Dual Direct".
            int jj = data[Control_mode + sel * 4] & 0x0003;
            switch (jj)
            {
                case 1: result.Add(new DataPair("Mode", "Single Reverse",
                            Control_mode + sel * 4, data[Control_mode + sel * 4])); break;
                case 2: result.Add(new DataPair("Mode", "Dual Direct",
                            Control_mode + sel * 4, data[Control_mode + sel * 4])); break;
                case 3: result.Add(new DataPair("Mode", "Single Direct",
                            Control_mode + sel * 4, data[Control_mode + sel * 4])); break;
                // Reached only when the low two bits are both clear.
                default:
                        result.Add(new DataPair("Mode", "Dual Reverse",
                            Control_mode + sel * 4, data[Control_mode + sel * 4])); break;
            }

            // The integral preset and cycle time use different strides (4 and 5), so adding
            // another loop means checking each group's spacing separately.
            result.Add(new DataPair("Integral Preset", data[Integral_preset + sel * 4].ToString(),
                        Integral_preset + sel * 4, data[Integral_preset + sel * 4]));
            result.Add(new DataPair("Cycle Time", data[Cycle_time + sel * 5].ToString(),
                        Cycle_time + sel * 5, data[Cycle_time + sel * 5]));

            // Bits 9 to 11 hold a 3-bit code from 0 to 7. For example, a word of 0x0600 gives `h`
            // = 3.
            int h = (data[Control_mode + sel * 4] & 0x0e00) >> 9;
            // A nonzero code is shown as `Relay7_assign - h * modeE`, formatted as a whole number
            // with a percent sign; zero shows "OFF". The row is tied to the whole control-mode
            // register, not to a separate limit register.
            if (h > 0)
                result.Add(new DataPair("Setpoint Change Limit", (Relay7_assign - h * modeE).ToString("0") + "%",
                        Control_mode + sel * 4, data[Control_mode + sel * 4]));
            else
                result.Add(new DataPair("Setpoint Change Limit", "OFF",
                        Control_mode + sel * 4, data[Control_mode + sel * 4]));

            result.Add(new DataPair("Low Limit", data[Control_low_limit + sel * 4].ToString(),
                        Control_low_limit + sel * 4, data[Control_low_limit + sel * 4]));
            result.Add(new DataPair("High Limit", data[Control_high_limit + sel * 4].ToString(),
                        Control_high_limit + sel * 4, data[Control_high_limit + sel * 4]));
            // The control-mode word is also a set of single-bit flags: 0x100 here, 0x20/0x40/0x80
            // for the three input shutdowns, 0x08 for PID auto switch and 0x04 for remote
            // setpoint. Each masked value goes to `_df.YN`, so several rows edit different bits of
            // one register.
            result.Add(new DataPair("0 set point stops control",
                        _df.YN(data[Control_mode + sel * 4] & 0x100),
                        Control_mode + sel * 4, data[Control_mode + sel * 4]));
            // A PVT type of 9 in register 12 is the value `FurnaceSetup` labels "Cascade". Only
            // then are the cascade setpoint limits added. These registers do not depend on `sel`,
            // so every loop page shows the same pair.
            if (data[12] == 9)                              // cascade instrument
            {
                result.Add(new DataPair("Cascade SP Lower Limit", data[CC_SP_LL].ToString(),
                            CC_SP_LL, data[CC_SP_LL]));
                result.Add(new DataPair("Cascade SP Upper Limit", data[CC_SP_UL].ToString(),
                            CC_SP_UL, data[CC_SP_UL]));
            }
            // These three rows use bits 5, 6 and 7 in input order, IN1 to IN3.
            result.Add(new DataPair("IN1 high input shuts down ctrl",
                        _df.YN(data[Control_mode + sel * 4] & 0x0020),
                        Control_mode + sel * 4, data[Control_mode + sel * 4]));
            result.Add(new DataPair("IN2 high input shuts down ctrl",
                        _df.YN(data[Control_mode + sel * 4] & 0x0040),
                        Control_mode + sel * 4, data[Control_mode + sel * 4]));
            result.Add(new DataPair("IN3 high input shuts down ctrl",
                        _df.YN(data[Control_mode + sel * 4] & 0x0080),
                        Control_mode + sel * 4, data[Control_mode + sel * 4]));

            // The auto-switch flag is followed by the two switch points, whose registers step by 5
            // per loop like the prop band group.
            result.Add(new DataPair("PID auto switch",
                        _df.YN(data[Control_mode + sel * 4] & 0x0008),
                        Control_mode + sel * 4, data[Control_mode + sel * 4]));
            result.Add(new DataPair("Switch Point PID 1->2", data[PID_1_SW_1 + sel * 5].ToString(),
                        PID_1_SW_1 + sel * 5, data[PID_1_SW_1 + sel * 5]));
            result.Add(new DataPair("Switch Point PID 2->3", data[PID_1_SW_2 + sel * 5].ToString(),
                        PID_1_SW_2 + sel * 5, data[PID_1_SW_2 + sel * 5]));

            // The overshoot limit gain is stored one register per loop, so `sel` is added without
            // a multiplier.
            result.Add(new DataPair("Overshoot limit gain", data[OSL_gain1 + sel].ToString(),
                        OSL_gain1 + sel, data[OSL_gain1 + sel]));

            // The setpoint limits come in pairs, two registers per loop, which gives the stride of
            // 2.
            result.Add(new DataPair("Setpoint Lower Limit", data[LP_SP_LL + sel * 2].ToString(),
                        LP_SP_LL + sel * 2, data[LP_SP_LL + sel * 2]));
            result.Add(new DataPair("Setpoint Upper Limit", data[LP_SP_UL + sel * 2].ToString(),
                        LP_SP_UL + sel * 2, data[LP_SP_UL + sel * 2]));
            result.Add(new DataPair("Use Input 3 as remote SP",
                            _df.YN(data[Control_mode + sel * 4] & 0x0004),
                            Control_mode + sel * 4, data[Control_mode + sel * 4]));

            // This page uses its own poll map instead of `StandardMap()`. The list is cleared and
            // then filled with these seven entries in this order.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // Clearing first means the map holds only the entries below, whatever an
                    // earlier page had added.
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(def_limit_LTC);
                    _pollmap.Add(400);
                    _pollmap.Add(600);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                // The flag is set before `UpdatePollmap()` runs, so any flag check made during
                // that call already sees the map as initialized.
                Configurator.Global.I.PollmapInitialized = true;
                // Custom maps are followed by `UpdatePollmap()`; the `StandardMap()` paths in this
                // file do not make this call after building.
                UpdatePollmap();
            }

            return result;
        }

        /// <summary>
        /// Shows a single row, the program number register, as a raw integer.
        /// </summary>
        private List<DataPair> EventRunProgramSetup(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            result.Add(new DataPair("Program number to run",
                                    data[ER_Prog_No].ToString(),
                                    ER_Prog_No, data[ER_Prog_No]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                Configurator.Global.I.PollmapInitialized = true;
            }

            return result;
        }

        /// <summary>
        /// Shows the load thermocouple enable mode, then one row for the control TC and one for
        /// each of TC 1 to 24. The active flags are decoded from two 16-bit registers combined into
        /// one bit mask.
        /// </summary>
        private List<DataPair> LoadTCSetup(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            // 1 means "on" and 2 means "on + alarms". Every other value, including 0 and negative
            // values, shows "off".
            switch (data[load_TC_enable])
            {
                case 1:
                    result.Add(new DataPair("Load TC Enable", "on",
                                            load_TC_enable, data[load_TC_enable]));
                    break;

                case 2:
                    result.Add(new DataPair("Load TC Enable", "on + alarms",
                                            load_TC_enable, data[load_TC_enable]));
                    break;

                default:
                    result.Add(new DataPair("Load TC Enable", "off",
                                            load_TC_enable, data[load_TC_enable]));
                    break;
            }

            // The two registers are widened to `long` so the shift and add below cannot overflow
            // `int` when the high word has its top bit set.
            long l = data[load_TC_Act];
            long m = data[load_TC_Act1];
            // A negative `short` is turned back into its unsigned 16-bit value: -1 becomes 65535
            // (0xFFFF) and -32768 becomes 32768 (0x8000).
            if (l < 0)
                l += 0x10000;
            if (m < 0)
                m += 0x10000;
            // The second register forms the upper 16 bits. For example, `m` = 0x0001 and `l` =
            // 0x8003 give `k` = 0x18003, so the control TC, TC 1, TC 15 and TC 16 are flagged.
            long k = (m<<16) + l;

            // Bit 0 of the combined mask is the control TC. Only the masked bit is passed, so
            // `_df.BinaryString` sees 0 or 1.
            result.Add(new DataPair("Control TC", _df.BinaryString((int)(k & 0x0001), "active", ""),
                                    load_TC_Act, data[load_TC_Act]));
            // The shift happens before each test, so bit `i` of the original mask is tested for TC
            // `i`. This covers bits 1 to 24 of the 32-bit mask.
            for (int i = 1; i < 25; i++)
            {
                k >>= 1;
                // The loop number is compared with the value of `degree`. TCs numbered above it
                // are tied to the second register and the rest to the first. The custom format "TC
                // #" prints the number after the literal text, so `i` = 7 gives "TC 7".
                if (i > degree)
                    result.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(k & 0x0001), "active", ""),
                                            load_TC_Act1, data[load_TC_Act1]));
                else
                    result.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(k & 0x0001), "active", ""),
                                            load_TC_Act, data[load_TC_Act]));

            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                Configurator.Global.I.PollmapInitialized = true;
            }

            return result;
        }

        /// <summary>
        /// Lists the serial port settings. Baud rates and modes sit at fixed register indexes 1 to
        /// 6 and 9, and the second slave port's mode is at `modeE`.
        /// </summary>
        private List<DataPair> PortSetup(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            // Baud codes go through `_df.BaudRate`; the raw code is kept in the row for writing
            // back.
            result.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[5]),
                                    5, data[5]));
            // Only codes 1 and 9 are named for the host 232 mode; every other code shows "error".
            switch (data[6])
            {
                case 1:
                    result.Add(new DataPair("Host 232 Mode", "Modbus",
                                            6, data[6]));
                    break;

                case 9:
                    result.Add(new DataPair("Host 232 Mode", "Modbus/DF1 master",
                                            6, data[6]));
                    break;

                default:
                    result.Add(new DataPair("Host 232 Mode", "error",
                                            6, data[6]));
                    break;
            }
            result.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[1]),
                                    1, data[1]));
            result.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[2]),
                                    2, data[2]));

            // The host 485 address is shown as a raw integer.
            result.Add(new DataPair("Host 485 Address", data[our_addr].ToString(),
                                    our_addr, data[our_addr]));

            result.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[3]),
                                    3, data[3]));
            result.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[4]),
                                    4, data[4]));

            result.Add(new DataPair("Slave 2 (22,23) Baud", _df.BaudRate(data[9]),
                                    9, data[9]));
            // The second slave port's mode register is found through `modeE`, unlike the other
            // ports' fixed indexes.
            result.Add(new DataPair("Slave 2 (22,23) Mode", _df.PortMode(data[modeE]),
                                    modeE, data[modeE]));
            // Codes 1 to 3 name specific PLC types; any other code, including 0, shows "Micrologix
            // Modbus".
            switch (data[PLC_type])
            {
                case 1: result.Add(new DataPair("PLC Type", "MCMmodule Modbus",
                                                PLC_type, data[PLC_type]));
                        break;
                case 2: result.Add(new DataPair("PLC Type", "DF1 PLC5",
                                                PLC_type, data[PLC_type]));
                        break;
                case 3: result.Add(new DataPair("PLC Type", "DF1 Slik",
                                                PLC_type, data[PLC_type]));
                        break;
                default:
                        result.Add(new DataPair("PLC Type", "Micrologix Modbus",
                                                PLC_type, data[PLC_type]));
                        break;
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                Configurator.Global.I.PollmapInitialized = true;
            }
            return result;
        }

        /// <summary>
        /// Lists 25 instrument slots of three registers each, starting at `Inst_SU`. An occupied
        /// slot shows the instrument name, its address and its slave port, and carries all three
        /// registers so the row can be edited as one.
        /// </summary>
        private List<DataPair> InstrumentSetup(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            List<int> t = new List<int>();
            List<short> s = new List<short>();

            // Slot `j` uses registers `Inst_SU + 3*j` to `Inst_SU + 3*j + 2`, and the address and
            // port are read from `252 + 3*j` and `251 + 3*j`. For example, slot 4 (`j` = 3) reads
            // its address from 261 and its port from 260.
            for (int j = 0; j < 25; j++)
            {
                // Fresh lists are created for every slot so no two rows hold the same list object;
                // the lists made before the loop are replaced on the first pass.
                t = new List<int>();
                s = new List<short>();

                // The indexes are added highest first, and the values below follow the same order
                // so each value lines up with its index.
                t.Add(Inst_SU + 3 * j + 2);
                t.Add(Inst_SU + 3 * j + 1);
                t.Add(Inst_SU + 3 * j);

                s.Add(data[Inst_SU + 3 * j + 2]);
                s.Add(data[Inst_SU + 3 * j + 1]);
                s.Add(data[Inst_SU + 3 * j]);

                // An address of 0 gives an empty entry that still carries the slot's registers. An
                // address of 251 gives "Reserved", which is built without register lists. Any
                // other address builds the name-at-address-on-port text.
                if (data[252 + 3 * j] != 0)
                    if(data[252 + 3 * j] == 251)
                        result.Add(new DataPair("Instrument " + (j + 1).ToString(), "Reserved"));
                    else
                        result.Add(new DataPair("Instrument " + (j + 1).ToString(),
                            _sc.InstrumentName(data[Inst_SU + 3 * j])
                            + " @ " + data[252 + 3 * j].ToString() + " on " + _df.SlavePort(data[251 + 3 * j], 9200),
                            t, s));
                else
                    result.Add(new DataPair("Instrument " + (j + 1).ToString(),
                            "", t, s));
            }

            // The instrument page's own poll map has six entries, added in this order after
            // clearing.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(def_limit_LTC);
                    _pollmap.Add(300);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return result;
        }

        /// <summary>
        /// Shows the atmosphere and temperature zone assignments for zone `sel`. Instrument and
        /// zone number registers step by 3 per zone from 594/595 and 522/523, and the default
        /// offsets step by 1.
        /// </summary>
        private List<DataPair> ZoneAssignment(ref short[] data, int sel)
        {
            List<DataPair> result = new List<DataPair>();
            
            // For example, `sel` = 2 reads the atmosphere instrument from 600 and its zone number
            // from 601.
            result.Add(new DataPair("Atm Instrument", _df.ILZoneSelection(data[594 + 3 * sel]),
                                    594 + 3 * sel, data[594 + 3 * sel]));
            result.Add(new DataPair("Atm Zone Number", data[595 + 3 * sel].ToString(),
                                    595 + 3 * sel, data[595 + 3 * sel]));

            // Every branch of this switch formats the atmosphere offset with two decimals, so the
            // PVT type does not currently change this row.
            switch ((PVTType)data[12])
            {
                case PVTType.carbon:
                case PVTType.ir_probe:
                case PVTType.carbon_dtc:
                    result.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[zone_def_off_c + sel], 2),
                                            zone_def_off_c + sel, data[zone_def_off_c + sel]));
                break;

                case PVTType.oxygen:
                case PVTType.nitrider:
                    result.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[zone_def_off_c + sel], 2),
                                            zone_def_off_c + sel, data[zone_def_off_c + sel]));
                break;

                default: 
                    result.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[zone_def_off_c + sel], 2),
                                            zone_def_off_c + sel, data[zone_def_off_c + sel]));
                break;
            }
            // The temperature assignment mirrors the atmosphere one, but the default temperature
            // offset is shown unscaled.
            result.Add(new DataPair("Temp Instrument", _df.ILZoneSelection(data[522 + 3 * sel]),
                                    522 + 3 * sel, data[522 + 3 * sel]));
            result.Add(new DataPair("Temp Zone Number", data[523 + 3 * sel].ToString(),
                                    523 + 3 * sel, data[523 + 3 * sel]));
            result.Add(new DataPair("Default Zone Offset, temp", data[zone_def_off_t + sel].ToString(),
                                    zone_def_off_t + sel, data[zone_def_off_t + sel]));

            // This map differs from the PID page's map: `HLA1_SP` replaces `def_limit_LTC`, and
            // there is no 400 entry.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);    
                    _pollmap.Add(100);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(600);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }
            return result;
        }
        
        /// <summary>
        /// Builds the general furnace page from register 12 (the PVT type) and register 13. The
        /// bits of register 13 are decoded differently for the nitrider, vacuum, multi-loop and
        /// cascade types. The page also lists the programmer type, instrument assignments, quench
        /// events, the instrument clock and hold/alarm settings.
        /// </summary>
        private List<DataPair> FurnaceSetup(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            // Codes 0 to 9 and 63 have names; any other value, including a negative one, shows
            // "error".
            switch (data[12])
            {
                case 0: result.Add(new DataPair("PVT Type", "% Carbon",
                                                12, data[12]));
                        break;

                case 1: result.Add(new DataPair("PVT Type", "Dewpoint",
                                                12, data[12]));
                        break;

                case 2: result.Add(new DataPair("PVT Type", "Oxygen",
                                                12, data[12]));
                        break;

                case 3: result.Add(new DataPair("PVT Type", "Millivolts",
                                                12, data[12]));
                        break;

                case 4: result.Add(new DataPair("PVT Type", "Multiloop",
                                                12, data[12]));
                        break;

                case 5: result.Add(new DataPair("PVT Type", "Vacuum",
                                                12, data[12]));
                        break;

                case 6: result.Add(new DataPair("PVT Type", "IR + Probe",
                                                12, data[12]));
                        break;

                case 7: result.Add(new DataPair("PVT Type", "Nitrider",
                                                12, data[12]));
                        break;

                case 8: result.Add(new DataPair("PVT Type", "% Carbon + Dual Temperature",
                                                12, data[12]));
                        break;

				case 9: result.Add(new DataPair("PVT Type", "Cascade",
												12, data[12]));
						break;

                // 63 is the only named code outside 0 to 9.
                case 63: result.Add(new DataPair("PVT Type", "Test Mode",
                                                12, data[12]));
                        break;

                default: result.Add(new DataPair("PVT Type", "error",
                                                12, data[12]));
                        break;
            }

            // For a nitrider, register 13 is split into bit fields. The low nibble is the mode,
            // 0x10 is the cell type, 0x20 is the comms flag, 0x100 selects control or monitor,
            // bits 9 and 10 select the loop 3 control, and bits 12 to 15 are the four valves.
            if (data[12] == 7)
            {
                // The low nibble is passed as a `short`, so values 0 to 15 reach
                // `_df.NitriderMode`.
                result.Add(new DataPair("Nitrider Mode", _df.NitriderMode((short)(data[13] & 0x000F)),
                                        13, data[13]));
                result.Add(new DataPair("Nitrider Control", _df.BinaryString(data[13] & 0x0100, "control", "monitor"),
                                        13, data[13]));
                result.Add(new DataPair("H2 Cell Type", _df.BinaryString(data[13] & 0x0010, "H2", "Hi"),
                                        13, data[13]));
                result.Add(new DataPair("H2 RS-232 Comms", _df.YN(data[13] & 0x0020),
                                        13, data[13]));

                // This bit uses the `AIB_TC_ext1_T5` mask rather than a literal, so its position
                // depends on that field.
                result.Add(new DataPair("Temperature Display", _df.BinaryString(data[13] & AIB_TC_ext1_T5, "SPP inst", "internal"),
                                        13, data[13]));

                // The two-bit field gives 1 = "Backpressure" and 3 = "Temp". Both 0 and 2 show
                // "none". For example, register 13 = 0x0600 gives 3.
                switch ((data[13] >> 9) & 0x0003)
                {
                    case 1: result.Add(new DataPair("lp3 control", "Backpressure",
                                                    13, data[13]));
                            break;

                    case 3: result.Add(new DataPair("lp3 control", "Temp",
                                                     13, data[13]));
                            break;

                    default: result.Add(new DataPair("lp3 control", "none",
                                                     13, data[13]));
                            break;
                }

                // `data[13] & 0x8000` is nonzero whenever the `short` is negative, so the top bit
                // still reads as set after the promotion to `int`.
                result.Add(new DataPair("N2 Valve", _df.YN(data[13] & 0x1000),
                                        13, data[13]));
                result.Add(new DataPair("NH3 Valve", _df.YN(data[13] & 0x2000),
                                        13, data[13]));
                result.Add(new DataPair("D.A.Valve", _df.YN(data[13] & 0x4000),
                                        13, data[13]));
                result.Add(new DataPair("Aux Valve", _df.YN(data[13] & 0x8000),
                                        13, data[13]));
            }

            // The temperature mode is read from the register at index `degree`.
            result.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]),
                                    degree, data[degree]));

            // Programmer type codes 0 to 9 have names; anything else shows "error".
            switch (data[SPP_type])
            {
                case 0: result.Add(new DataPair("Programmer Type", "% Carbon",
                                                SPP_type, data[SPP_type]));
                        break;

                case 1: result.Add(new DataPair("Programmer Type", "Dewpoint",
                                                SPP_type, data[SPP_type]));
                        break;

                case 2: result.Add(new DataPair("Programmer Type", "Millivolts",
                                                SPP_type, data[SPP_type]));
                        break;

                case 3: result.Add(new DataPair("Programmer Type", "Temperature only",
                                                SPP_type, data[SPP_type]));
                        break;

                case 4: result.Add(new DataPair("Programmer Type", "Dual temperature",
                                                SPP_type, data[SPP_type]));
                        break;
				case 5: result.Add(new DataPair("Programmer Type", "Vacuum",
												SPP_type, data[SPP_type]));
						break;
				case 6: result.Add(new DataPair("Programmer Type", "Probe + IR",
												SPP_type, data[SPP_type]));
						break;
                case 7: result.Add(new DataPair("Programmer Type", "Nitrider",
                                                SPP_type, data[SPP_type]));
                        break;

                case 8: result.Add(new DataPair("Programmer Type", "Carbon + dual temp",
                                                SPP_type, data[SPP_type]));
                        break;

                case 9: result.Add(new DataPair("Programmer Type", "Cascade",
                                                SPP_type, data[SPP_type]));
                        break;

                default: result.Add(new DataPair("Programmer Type", "error",
                                                SPP_type, data[SPP_type]));
                        break;
            }
            // The atmosphere, temperature and quench assignments all go through
            // `_df.InstrumentAssignment` with 9200; the event instrument uses
            // `_df.EventInstrumentAssignment`.
            result.Add(new DataPair("Atmosphere Instrument", _df.InstrumentAssignment(data[SPP_inst_ATM], 9200), 
                                    SPP_inst_ATM, data[SPP_inst_ATM]));
            result.Add(new DataPair("Temperature Instrument", _df.InstrumentAssignment(data[SPP_inst_TC], 9200), 
                                    SPP_inst_TC, data[SPP_inst_TC]));
            result.Add(new DataPair("Event Instrument", _df.EventInstrumentAssignment(data[SPP_inst_EVT], 9200),
                                    SPP_inst_EVT, data[SPP_inst_EVT]));
            result.Add(new DataPair("Quench Instrument", _df.InstrumentAssignment(data[q_inst], 9200),
                                    q_inst, data[q_inst]));
            // The quench events register packs three 4-bit event numbers. Bits 0 to 3 are end of
            // quench, bits 4 to 7 are speed and bits 8 to 11 are run. For example, 0x0321 shows
            // end 1, speed 2 and run 3.
            result.Add(new DataPair("End of quench event", (data[q_events] & 0x000F).ToString(),
                                    q_events, data[q_events]));
            result.Add(new DataPair("Quench speed event", ((data[q_events] & 0x00F0)>> 4).ToString(),
                                    q_events, data[q_events]));
            result.Add(new DataPair("Quench run event", ((data[q_events] & 0x0F00)>> 8).ToString(),
                                    q_events, data[q_events]));

            // Register 184 is shown with one decimal only for PVT type 7.
            if (data[12] == 7)
            {
                result.Add(new DataPair("Nitrider Bias", _df.FormatData(data[184],1),
                                        184, data[184]));
            }

            // For vacuum (type 5), bit 0x1000 of register 13 is the Televac flag; the nitrider
            // page reads the same bit as the N2 valve.
            if (data[12] == 5)
            {
                result.Add(new DataPair("Televac on RS-232", _df.YN(data[13] & 0x1000),
                                        13, data[13]));
            }

            // For multi-loop (type 4), bits 0 to 2 of register 13 each select one loop for
            // display. For example, 0x0005 shows "LP 1, LP 3", and 0 shows "no display".
            if (data[12] == 4)
            {
                // Only the three low bits are tested; the rest of register 13 does not affect this
                // row.
                switch (data[13] & 0x0007)
                {
                    case 0x0001: result.Add(new DataPair("Multi-loop display", "LP 1",
                                                            13, data[13]));
                            break;

                    case 0x0002: result.Add(new DataPair("Multi-loop display", "LP 2",
                                                            13, data[13]));
                            break;

                    case 0x0003: result.Add(new DataPair("Multi-loop display", "LP 1, LP 2",
                                                            13, data[13]));
                            break;

                    case 0x0004: result.Add(new DataPair("Multi-loop display", "LP 3",
                                                            13, data[13]));
                            break;

                    case 0x0005: result.Add(new DataPair("Multi-loop display", "LP 1, LP 3",
                                                            13, data[13]));
                            break;

                    case 0x0006: result.Add(new DataPair("Multi-loop display", "LP 2, LP 3",
                                                            13, data[13]));
                            break;

                    case 0x0007: result.Add(new DataPair("Multi-loop display", "LP 1, LP 2, LP 3",
                                                            13, data[13]));
                            break;

                    default: result.Add(new DataPair("Multi-loop display", "no display",
                                                            13, data[13]));
                            break;
                }
            }

            // The clock registers are combined into a `DateTime`, whose constructor throws when
            // any part is out of range, such as month 0, day 31 in April or hour 24.
            try
            {
                // The text comes from `DateTime.ToString()` with the current culture, and the row
                // carries no register, so it cannot be written back.
                result.Add(new DataPair("Date and Time", new DateTime(data[tm_year], data[tm_mon], data[tm_mday], 
                                                data[tm_hour], data[tm_min], data[tm_sec]).ToString()));
            }
            catch
            {
                // Any exception from the constructor is caught here and shown as "invalid" instead
                // of ending the page build.
                result.Add(new DataPair("Date and Time", "invalid"));
            }

            // For cascade (type 9), bits 0 and 1 of register 13 are the inhibit and cutback flags,
            // followed by the two range-end registers.
            if (data[12] == 9)                              // cascade instrument
            {
                result.Add(new DataPair("Cascade Inhibit", _df.BinaryString(data[13] & 0x0001, "enabled", "disabled"),
                                        13, data[13]));
                result.Add(new DataPair("PV Difference Cutback", _df.BinaryString(data[13] & 0x0002, "enabled", "disabled"),
                                        13, data[13]));
                result.Add(new DataPair("Cascade Lower Range EOPV", data[CC_LR_end].ToString(),
                                        CC_LR_end, data[CC_LR_end]));
                result.Add(new DataPair("Cascade Upper Range EOPV", data[CC_UR_end].ToString(),
                                        CC_UR_end, data[CC_UR_end]));                        
            }
            result.Add(new DataPair("Default Hold Time", data[def_hold_time].ToString(),
                                    def_hold_time, data[def_hold_time]));

            result.Add(new DataPair("Deviation Alarm Delay", data[DEV_AL_dly].ToString(),
                                    DEV_AL_dly, data[DEV_AL_dly]));

            // The furnace page map contains `HLA1_SP` and `DP_block0` with the common entries 0,
            // 100, `product_ID` and `programbuffer`.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);   
                    _pollmap.Add(100);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(DP_block0);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return result;
        }

        /// <summary>
        /// Shows the temperature wait limit as a raw integer and the atmosphere wait limit with a
        /// scale that depends on the PVT type in register 12.
        /// </summary>
        private List<DataPair> WaitLimits(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            result.Add(new DataPair("Temp Wait Limit", data[def_limit_t].ToString(),
                                    def_limit_t, data[def_limit_t]));
            // The carbon, IR-plus-probe and carbon dual-temperature types use two decimals.
            switch ((PVTType)data[12])
            {
                case PVTType.carbon:
                case PVTType.ir_probe:
                case PVTType.carbon_dtc:
                    result.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[def_limit_c], 2),
                                            def_limit_c, data[def_limit_c]));
                break;

                // Oxygen and nitrider use one decimal.
                case PVTType.oxygen:
                case PVTType.nitrider:
                    result.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[def_limit_c], 1),
                                            def_limit_c, data[def_limit_c]));
                break;

                // All other types, including values with no enum name, show the limit with no
                // decimals.
                default: 
                    result.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[def_limit_c], 0),
                                            def_limit_c, data[def_limit_c]));
                break;
            }
            
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                Configurator.Global.I.PollmapInitialized = true;
            }
            return result;
        }

        /// <summary>
        /// Shows four names, each stored in 10 consecutive registers. Each row carries all 10
        /// indexes and values so a name can be edited as one field.
        /// </summary>
        private List<DataPair> FurnaceName(ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            List<int> t = new List<int>();
            List<short> s = new List<short>();

            // For each name, index `k` in `t` matches value `k` in `s`, both in ascending register
            // order.
            for (int cnt = 0; cnt < 10; cnt++)
            {
                t.Add(PVT_name + cnt);
                s.Add(data[PVT_name + cnt]);
            }
            // `_df.FurnaceName` receives the whole array, the start index and 20, while the row's
            // register list covers 10 words from the same start.
            result.Add(new DataPair("Furnace Name", _df.FurnaceName(ref data, PVT_name, 20),
                        t, s));
            // New lists are created before each name so every row keeps its own pair of lists.
            t = new List<int>();
            s = new List<short>();
            for (int cnt = 0; cnt < 10; cnt++)
            {
                t.Add(PV1_name + cnt);
                s.Add(data[PV1_name + cnt]);
            }
            result.Add(new DataPair("PV1 Name", _df.FurnaceName(ref data, PV1_name, 20),
                        t, s));
            t = new List<int>();
            s = new List<short>();
            for (int cnt = 0; cnt < 10; cnt++)
            {
                t.Add(PV2_name + cnt);
                s.Add(data[PV2_name + cnt]);
            }
            result.Add(new DataPair("PV2 Name", _df.FurnaceName(ref data, PV2_name, 20),
                        t, s));
            t = new List<int>();
            s = new List<short>();
            for (int cnt = 0; cnt < 10; cnt++)
            {
                t.Add(PV3_name + cnt);
                s.Add(data[PV3_name + cnt]);
            }
            result.Add(new DataPair("PV3 Name", _df.FurnaceName(ref data, PV3_name, 20),
                        t, s));
 
            // The names page map has five entries and omits the limit and setpoint entries used by
            // the other custom maps.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);   
                    _pollmap.Add(100);
                    _pollmap.Add(300);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return result;
        }
    }
}
