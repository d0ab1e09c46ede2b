/*
 * Decodes the instrument's register image (a short array indexed by register number) into labelled
 * DataPair rows for each configuration page: furnace setup, wait limits, alarms, relays, inputs,
 * outputs and pass codes. Each page method reads fixed registers, or registers offset by a `sel`
 * index for repeated blocks, and turns raw values or bit fields into text through the `_df`
 * helpers. Most rows also carry the register index and raw value they came from. After building
 * its rows, each page except GenericTables rebuilds `_pollmap` under its lock, starting with
 * StandardMap and adding any page-specific registers, and then calls UpdatePollmap once the lock
 * is released.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9215 : InstrumentBase
    {
        #region Private Methods

        /// <summary>
        /// Builds the furnace setup page; the register layout depends on IsVersion2, so the two
        /// branches decode the same Option_mode register into different rows, and both finish by
        /// rebuilding the poll map.
        /// </summary>
        private List<DataPair> FurnaceSetup(ref short[] data)
        {
            List<DataPair> plist = new List<DataPair>();

            // Collects every register index and raw value that makes up the furnace name, so the
            // single Name row can carry the whole span instead of one register.
            List<int> pindex = new List<int>();
            List<short> pdata = new List<short>();

            // The version 2 branch adds MGA, quench and probe-source rows and picks the Mode text
            // by firmware and PVT type; the else branch reads Option_mode bits 0 and 1 as PLC or
            // input selections.
            if (IsVersion2)
            {
                // The name occupies modeE consecutive registers starting at p_off + 328;
                // FurnaceName reads the same span from the array.
                for (int i = 0; i < modeE; i++)
                {
                    pindex.Add(p_off + 328 + i);
                    pdata.Add(data[p_off + 328 + i]);
                }
                plist.Add(new DataPair("Name", _df.FurnaceName(ref data, p_off + 328, IN1_DP), pindex, pdata));

                // The DateTime constructor throws on out-of-range parts, such as a month of 0 or
                // 13, so a garbled or blank clock shows "invalid" instead of stopping the whole
                // page.
                try
                {
                    plist.Add(new DataPair("Date and Time", new DateTime(data[tm_year], data[tm_mon], data[tm_mday], data[tm_hour], data[tm_min], data[tm_sec]).ToString()));
                }
                catch
                {
                    plist.Add(new DataPair("Date and Time", "invalid"));
                }

                // Register 12 holds the PVT type; only 0, 7, 11 and 63 have names, and any other
                // value is shown as "Error" with its raw value kept.
                switch (data[12])
                {
                    case 0:
                        plist.Add(new DataPair("PVT Type", "% Carbon", 12, data[12]));
                        break;
                    case 7:
                        plist.Add(new DataPair("PVT Type", "Nitrider", 12, data[12]));
                        break;
                    case 11:
                        plist.Add(new DataPair("PVT Type", "FNC", 12, data[12]));
                        break;
                    case 63:
                        plist.Add(new DataPair("PVT Type", "Test Mode", 12, data[12]));
                        break;
                    default:
                        plist.Add(new DataPair("PVT Type", "Error", 12, data[12]));
                        break;
                }


                // When register 0 is above 208, Mode comes from a three-bit field in Option_mode
                // bits 1 to 3 and is read differently for Nitrider and FNC; otherwise only bit 2
                // (value 4) picks between two texts.
                if (data[0] > 208)
                {
                    switch (data[12])
                    {
                        case 7:

                            // Example: Option_mode 260 shifted right once is 130, and 130 & 7 = 2,
                            // so a Nitrider shows "H2 & Kn"; field values 0 and 4 to 7 fall to the
                            // default text.
                            switch ((data[Option_mode] >> 1) & 0x7)
                            {
                                case 1:
                                    plist.Add(new DataPair("Mode", "H2 & Dissociation", Option_mode, data[Option_mode]));
                                    break;
                                case 2:
                                    plist.Add(new DataPair("Mode", "H2 & Kn", Option_mode, data[Option_mode]));
                                    break;
                                case 3:
                                    plist.Add(new DataPair("Mode", "H2 & Super Kn", Option_mode, data[Option_mode]));
                                    break;
                                default:
                                    plist.Add(new DataPair("Mode", "H2 & Dissociation", Option_mode, data[Option_mode]));
                                    break;
                            }

                            break;
                        case 11:

                            // The FNC table uses the same three-bit field as the Nitrider table
                            // but gives it a wider set of texts; a field of 0 shows "DA".
                            switch ((data[Option_mode] >> 1) & 0x7)
                            {
                                case 1:
                                    plist.Add(new DataPair("Mode", "Super Kn", Option_mode, data[Option_mode]));
                                    break;
                                case 2:
                                    plist.Add(new DataPair("Mode", "Kn", Option_mode, data[Option_mode]));
                                    break;
                                case 3:
                                    plist.Add(new DataPair("Mode", "Super Kn", Option_mode, data[Option_mode]));
                                    break;
                                case 4:
                                    plist.Add(new DataPair("Mode", "Carburizing Potential", Option_mode, data[Option_mode]));
                                    break;
                                case 5:
                                    plist.Add(new DataPair("Mode", "Carburizing Potential", Option_mode, data[Option_mode]));
                                    break;
                                case 6:
                                    plist.Add(new DataPair("Mode", "Kc", Option_mode, data[Option_mode]));
                                    break;
                                case 7:
                                    plist.Add(new DataPair("Mode", "Ko", Option_mode, data[Option_mode]));
                                    break;
                                default:
                                    plist.Add(new DataPair("Mode", "DA", Option_mode, data[Option_mode]));
                                    break;
                            }

                            break;
                        default:
                            plist.Add(new DataPair("Mode", "N/A", Option_mode, data[Option_mode]));
                            break;
                    }
                }
                else
                {
                    // With register 0 at or below 208, the mode does not depend on the PVT type.
                    plist.Add(new DataPair("Mode", _df.BinaryString(data[Option_mode] & 4, "H2 & Nitriding Potential", "H2 & Dissociation"), Option_mode, data[Option_mode]));
                }


                // Option_mode packs single-bit flags decoded by mask: 32 for sending probe data to
                // MGA, 256 for control or monitor, 16 for the MGA factor, and bits 12 to 15 for
                // the four valves.
                plist.Add(new DataPair("Send Probe data to MGA", _df.YN(data[Option_mode] & 32), Option_mode, data[Option_mode]));
                plist.Add(new DataPair("Control Mode", _df.BinaryString(data[Option_mode] & 256, "control", "monitor"), Option_mode, data[Option_mode]));
                // Bits 9 and 10 of Option_mode form the LP3 selection. Example: 1536 >> 9 = 3, so
                // LP3 shows "Temperature"; a field of 0 shows "off".
                switch ((data[Option_mode] >> 9) & 0x03)
                {
                    case 1:
                        plist.Add(new DataPair("LP3 control", "Pressure control", Option_mode, data[Option_mode]));
                        break;
                    case 2:
                        plist.Add(new DataPair("LP3 control", "not defined", Option_mode, data[Option_mode]));
                        break;
                    case 3:
                        plist.Add(new DataPair("LP3 control", "Temperature", Option_mode, data[Option_mode]));
                        break;
                    default:
                        plist.Add(new DataPair("LP3 control", "off", Option_mode, data[Option_mode]));
                        break;
                }

                // Registers 25251 to 25254 hold instrument assignments and are decoded relative to
                // MY_ID; the event slot has its own formatter.
                plist.Add(new DataPair("Active SPP ATM Instrument", _df.InstrumentAssignment(data[25251], MY_ID), 25251, data[25251]));
                plist.Add(new DataPair("Active SPP TC Instrument", _df.InstrumentAssignment(data[25252], MY_ID), 25252, data[25252]));
                plist.Add(new DataPair("Active Event Instrument", _df.EventInstrumentAssignment(data[25253], MY_ID), 25253, data[25253]));
                plist.Add(new DataPair("Active Quench Instrument", _df.InstrumentAssignment(data[25254], MY_ID), 25254, data[25254]));

                // Register 25255 packs four quench event fields. Example: 0x2300 & 3840 = 0x300,
                // and shifting right by 8 gives run event 3; 0x2300 & 61440 shifted right by 12
                // gives hold input 2.
                plist.Add(new DataPair("End of quench event", ((data[25255] & degree)).ToString(), 25255, data[25255]));
                plist.Add(new DataPair("Quench speed event", ((data[25255] & cal_enable) >> 4).ToString(), 25255, data[25255]));
                plist.Add(new DataPair("Quench run event", ((data[25255] & 3840) >> 8).ToString(), 25255, data[25255]));
                plist.Add(new DataPair("Quench hold event", _df.QuenchHoldInput(((data[25255] & 61440) >> 12)), 25255, data[25255]));

                // Each valve label starts with ValveGasType for that valve, and the row is yes or
                // no from one Option_mode bit, 4096 through 32768.
                plist.Add(new DataPair(ValveGasType(0) + " ctrl by Valve 1", _df.YN(data[Option_mode] & 4096), Option_mode, data[Option_mode]));
                plist.Add(new DataPair(ValveGasType(1) + " ctrl by Valve 2", _df.YN(data[Option_mode] & 8192), Option_mode, data[Option_mode]));
                plist.Add(new DataPair(ValveGasType(2) + " ctrl by Valve 3", _df.YN(data[Option_mode] & 16384), Option_mode, data[Option_mode]));
                plist.Add(new DataPair(ValveGasType(3) + " ctrl by Valve 4", _df.YN(data[Option_mode] & 32768), Option_mode, data[Option_mode]));

                plist.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), degree, data[degree]));
                // The clear-events flag is a whole register at p_off + 338, not a bit, so any
                // nonzero value is passed to YN.
                plist.Add(new DataPair("Clear events/end of recipe", _df.YN(data[p_off + 338]), p_off + 338, data[p_off + 338]));

                // These two rows, and the Carburize Atmosphere Instrument row, are built without a
                // register index or raw value, unlike most rows on this page.
                plist.Add(new DataPair("Use MGA Suggested Factor", _df.YN(data[Option_mode] & 16)));
                plist.Add(new DataPair("Local TC/non-FNC use PLC Temp", _df.YN(data[Option_mode] & BO_interval)));

                // Dig_IN_usage is decoded twice: by mask 2 for event timing, and through the
                // BinaryString overload that takes bit position 3 for the FNC select input.
                plist.Add(new DataPair("Event time configuration", _df.BinaryString((data[Dig_IN_usage] & 2), "Event 2 active time", "Event 1 active to event 2 active"), Dig_IN_usage, data[Dig_IN_usage]));
                plist.Add(new DataPair("Digital Input 3 is FNC Select", _df.BinaryString(data[Dig_IN_usage], 3, "yes", "no"), Dig_IN_usage, data[Dig_IN_usage]));
                plist.Add(new DataPair("PVT Type When FNC Selected", _df.BinaryString(data[FNC_Mode_PVT], 0, "Nitrider", "FNC"), FNC_Mode_PVT, data[FNC_Mode_PVT]));

                plist.Add(new DataPair("Carburize Atmosphere Instrument", (data[Prog_inst_option]).ToString()));

                // In version 2, Option_mode bit 1 (value 2) means diluents are included in the
                // nitrider calculation; the version 1 branch reads the same bit as Furnace TC
                // Control.
                plist.Add(new DataPair("Nitrider calc includes diluents", _df.BinaryString(data[Option_mode] & 2, "yes", "no"), Option_mode, data[Option_mode]));
                plist.Add(new DataPair("MGA In Passive", _df.YN(data[MGA_IN_passive]), MGA_IN_passive, data[MGA_IN_passive]));
                plist.Add(new DataPair("MGA Out Passive", _df.YN(data[MGA_OUT_passive]), MGA_OUT_passive, data[MGA_OUT_passive]));
                // Probe_SRC values 1 and 2 name external sources; 0 and every other value show
                // "Internal".
                switch (data[Probe_SRC])
                {
                    case 1:
                        plist.Add(new DataPair("Probe Source", "Programmer ATM instrument", Probe_SRC, data[Probe_SRC]));
                        break;
                    case 2:
                        plist.Add(new DataPair("Probe Source", "Probe instrument (19)", Probe_SRC, data[Probe_SRC]));
                        break;
                    default:
                        plist.Add(new DataPair("Probe Source", "Internal", Probe_SRC, data[Probe_SRC]));
                        break;
                }
                // add required items to the poll map
                lock (_pollmap)
                {
                    // StandardMap runs first, and the page-specific registers are added after it
                    // inside the same lock, so other code that locks _pollmap never sees the map
                    // between those steps.
                    StandardMap();
                    _pollmap.Add((int)0);   // for firmware
                    _pollmap.Add((int)EVT_one_cntr); //for Event expired time timer
                    _pollmap.Add(tm_year);
                }

                // UpdatePollmap is called after the lock is released.
                UpdatePollmap();
            }
            else
            {
                // Version 1 layout: the name, clock and PVT type rows match version 2, but there
                // are no quench, MGA passive or firmware-dependent mode rows.
                for (int i = 0; i < modeE; i++)
                {
                    pindex.Add(p_off + 328 + i);
                    pdata.Add(data[p_off + 328 + i]);
                }
                plist.Add(new DataPair("Name", _df.FurnaceName(ref data, p_off + 328, IN1_DP), pindex, pdata));

                try
                {
                    plist.Add(new DataPair("Date and Time", new DateTime(data[tm_year], data[tm_mon], data[tm_mday], data[tm_hour], data[tm_min], data[tm_sec]).ToString()));
                }
                catch
                {
                    plist.Add(new DataPair("Date and Time", "invalid"));
                }

                switch (data[12])
                {
                    case 0:
                        plist.Add(new DataPair("PVT Type", "% Carbon", 12, data[12]));
                        break;
                    case 7:
                        plist.Add(new DataPair("PVT Type", "Nitrider", 12, data[12]));
                        break;
                    case 11:
                        plist.Add(new DataPair("PVT Type", "FNC", 12, data[12]));
                        break;
                    case 63:
                        plist.Add(new DataPair("PVT Type", "Test Mode", 12, data[12]));
                        break;
                    default:
                        plist.Add(new DataPair("PVT Type", "Error", 12, data[12]));
                        break;
                }
                // Bits 0 and 1 of Option_mode choose PLC or input for the probe and the furnace
                // thermocouple; bit 2 alone picks the mode text.
                plist.Add(new DataPair("Probe Source", _df.BinaryString(data[Option_mode] & 1, "PLC", "input"), Option_mode, data[Option_mode]));
                plist.Add(new DataPair("Furnace TC Control", _df.BinaryString(data[Option_mode] & 2, "PLC", "input"), Option_mode, data[Option_mode]));
                plist.Add(new DataPair("Mode", _df.BinaryString(data[Option_mode] & 4, "H2 & Nitriding Potential", "H2 & Dissociation"), Option_mode, data[Option_mode]));
                plist.Add(new DataPair("Send Probe data to MGA", _df.YN(data[Option_mode] & 32), Option_mode, data[Option_mode]));
                plist.Add(new DataPair("Control Mode", _df.BinaryString(data[Option_mode] & 256, "control", "monitor"), Option_mode, data[Option_mode]));
                switch ((data[Option_mode] >> 9) & 0x03)
                {
                    case 1:
                        plist.Add(new DataPair("LP3 control", "Pressure control", Option_mode, data[Option_mode]));
                        break;
                    case 2:
                        plist.Add(new DataPair("LP3 control", "not defined", Option_mode, data[Option_mode]));
                        break;
                    case 3:
                        plist.Add(new DataPair("LP3 control", "Temperature", Option_mode, data[Option_mode]));
                        break;
                    default:
                        plist.Add(new DataPair("LP3 control", "off", Option_mode, data[Option_mode]));
                        break;
                }
                // Only version 1 shows bit 11 (value 2048) of Option_mode, which chooses the
                // temperature source.
                plist.Add(new DataPair("Temperature controlled by", _df.BinaryString(data[Option_mode] & 2048, "SPP TC instrument", "Internal loop 2"), Option_mode, data[Option_mode]));

                // Version 1 shows three instrument assignments; the quench instrument at 25254 is
                // not shown.
                plist.Add(new DataPair("Active SPP ATM Instrument", _df.InstrumentAssignment(data[25251], MY_ID), 25251, data[25251]));
                plist.Add(new DataPair("Active SPP TC Instrument", _df.InstrumentAssignment(data[25252], MY_ID), 25252, data[25252]));
                plist.Add(new DataPair("Active Event Instrument", _df.EventInstrumentAssignment(data[25253], MY_ID), 25253, data[25253]));

                plist.Add(new DataPair(ValveGasType(0) + " ctrl by Valve 1", _df.YN(data[Option_mode] & 4096), Option_mode, data[Option_mode]));
                plist.Add(new DataPair(ValveGasType(1) + " ctrl by Valve 2", _df.YN(data[Option_mode] & 8192), Option_mode, data[Option_mode]));
                plist.Add(new DataPair(ValveGasType(2) + " ctrl by Valve 3", _df.YN(data[Option_mode] & 16384), Option_mode, data[Option_mode]));
                plist.Add(new DataPair(ValveGasType(3) + " ctrl by Valve 4", _df.YN(data[Option_mode] & 32768), Option_mode, data[Option_mode]));

                plist.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), degree, data[degree]));
                plist.Add(new DataPair("Clear events/end of recipe", _df.YN(data[p_off + 338]), p_off + 338, data[p_off + 338]));

                plist.Add(new DataPair("Use MGA Suggested Factor", _df.YN(data[Option_mode] & 16)));
                plist.Add(new DataPair("Local TC/non-FNC use PLC Temp", _df.YN(data[Option_mode] & BO_interval)));

                plist.Add(new DataPair("Event time configuration", _df.BinaryString((data[Dig_IN_usage] & 2), "Event 2 active time", "Event 1 active to event 2 active"), Dig_IN_usage, data[Dig_IN_usage]));
                plist.Add(new DataPair("Digital Input 3 is FNC Select", _df.BinaryString(data[Dig_IN_usage], 3, "yes", "no"), Dig_IN_usage, data[Dig_IN_usage]));
                plist.Add(new DataPair("PVT Type When FNC Selected", _df.BinaryString(data[FNC_Mode_PVT], 0, "Nitrider", "FNC"), FNC_Mode_PVT, data[FNC_Mode_PVT]));

                plist.Add(new DataPair("Carburize Atmosphere Instrument", (data[Prog_inst_option]).ToString()));
                // add required items to the poll map
                lock (_pollmap)
                {
                    // The poll map additions are the same as in version 2: register 0,
                    // EVT_one_cntr and tm_year.
                    StandardMap();
                    _pollmap.Add((int)0);   // for firmware
                    _pollmap.Add((int)EVT_one_cntr); //for Event expired time timer
                    _pollmap.Add(tm_year);
                }

                UpdatePollmap();
            }
            return plist;
        }

        /// <summary>
        /// Builds the wait limit page; the atmosphere limit's decimal places follow the PVT type in
        /// register 12.
        /// </summary>
        private List<DataPair> WaitLimits(ref short[] data)
        {
            List<DataPair> plist = new List<DataPair>();

            // The shown value comes from p_off + 326, while the index and raw value stored with
            // the row come from p_off + relay4_assign.
            plist.Add(new DataPair("Temp Wait Limit", (data[p_off + 326]).ToString(), p_off + relay4_assign, data[p_off + relay4_assign]));

            // A PVT type of 0 formats the atmosphere limit with 2 decimal places; every other type
            // uses 1.
            switch (data[12])
            {
                case 0:
                    plist.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[p_off + 325], 2), p_off + relay3_assign, data[p_off + relay3_assign]));
                    break;
                default:
                    plist.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[p_off + 325], 1), p_off + relay3_assign, data[p_off + relay3_assign]));
                    break;
            }

            lock (_pollmap) { StandardMap(); }

            UpdatePollmap();

            return plist;
        }

        /// <summary>
        /// Builds one alarm page. A `sel` of 3 shows the thermocouple check; any other value is an
        /// alarm number, with type, setpoint and hysteresis registers spaced 3 apart.
        /// </summary>
        private List<DataPair> AlarmSetup(ref short[] data, int sel)
        {
            List<DataPair> plist = new List<DataPair>();
            CMath cmath = new CMath();
            string tmpstr;
            int source;
            int alarm_type;


            // The thermocouple check page reads three source fields from one TC_CK_SRC register,
            // using bit ranges 0 to 4, 5 to 9 and 10 to 14.
            if (sel == 3)
            {
                plist.Add(new DataPair("Source 1", _df.TCCheckSource(cmath.ValueOfBits(data[TC_CK_SRC], 0, 4)), TC_CK_SRC, data[TC_CK_SRC]));
                plist.Add(new DataPair("Source 2", _df.TCCheckSource(cmath.ValueOfBits(data[TC_CK_SRC], 5, 9)), TC_CK_SRC, data[TC_CK_SRC]));
                plist.Add(new DataPair("Source 3", _df.TCCheckSource(cmath.ValueOfBits(data[TC_CK_SRC], 10, 14)), TC_CK_SRC, data[TC_CK_SRC]));

                // Band and offsets are formatted with 0 decimal places.
                plist.Add(new DataPair("Tolerance Band", _df.FormatData(data[TC_CK_BND], 0), TC_CK_BND, data[TC_CK_BND]));
                plist.Add(new DataPair("Source 2 Offset", _df.FormatData(data[TC_CK_OFF2], 0), TC_CK_OFF2, data[TC_CK_OFF2]));
                plist.Add(new DataPair("Source 3 Offset", _df.FormatData(data[TC_CK_OFF3], 0), TC_CK_OFF3, data[TC_CK_OFF3]));

                lock (_pollmap) { StandardMap(); }
            }
            else
            {
                // The alarm type register packs the source in bits 3 to 6 and the alarm kind in
                // bits 0 to 2.
                tmpstr = "";
                // Example: a type register of 26 gives (26 & 0x78) / 8 = 3, so the source is IN1;
                // 26 & 7 = 2 gives "band NO", and the row reads "IN1 band NO".
                source = (data[Alarm1_type + 3 * sel] & 0x78) / 8;
                alarm_type = data[Alarm1_type + 3 * sel] & 0x7;

                // The setpoint's decimal places come from AlarmDP for the decoded source, so it
                // matches the scaling of the signal it watches.
                plist.Add(new DataPair("Setpoint", _df.FormatData(data[Alarm1_setpt + 3 * sel], AlarmDP((short)source, ref data)), Alarm1_setpt + 3 * sel, data[Alarm1_setpt + 3 * sel]));

                // The source field can be 0 to 15; 0 and 9 to 15 all fall to "PV1".
                switch (source)
                {
                    case 1:
                        tmpstr = "PV2 ";
                        break;
                    case 2:
                        tmpstr = "PV3 ";
                        break;
                    case 3:
                        tmpstr = "IN1 ";
                        break;
                    case 4:
                        tmpstr = "IN2 ";
                        break;
                    case 5:
                        tmpstr = "IN3 ";
                        break;
                    case 6:
                        tmpstr = "PO1 ";
                        break;
                    case 7:
                        tmpstr = "PO2 ";
                        break;
                    case 8:
                        tmpstr = "PO3 ";
                        break;
                    default:
                        tmpstr = "PV1 ";
                        break;
                }

                // Kinds 0, 6 and 7 all show "proc high".
                switch (alarm_type)
                {
                    case 1:
                        tmpstr += "proc low";
                        break;
                    case 2:
                        tmpstr += "band NO";
                        break;
                    case 3:
                        tmpstr += "band NC";
                        break;
                    case 4:
                        tmpstr += "dev NO";
                        break;
                    case 5:
                        tmpstr += "dev NC";
                        break;
                    default:
                        tmpstr += "proc high";
                        break;
                }

                // Alarm Type, Smart Alarm (bit 256) and "0 SP blocks alarm" all decode the same
                // type register.
                plist.Add(new DataPair("Alarm Type", tmpstr, Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                plist.Add(new DataPair("Hysteresis", data[Alarm1_hys + 3 * sel].ToString(), Alarm1_hys + 3 * sel, data[Alarm1_hys + 3 * sel]));
                plist.Add(new DataPair("Smart Alarm", _df.BinaryString(data[Alarm1_type + 3 * sel] & 256, "enabled", "disabled"), Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));
                // ON delay registers are spaced 1 apart per alarm, unlike the 3-register stride of
                // the other alarm fields.
                plist.Add(new DataPair("ON Delay Time", data[Alarm1_ON_dly + sel].ToString(), Alarm1_ON_dly + sel, data[Alarm1_ON_dly + sel]));
                plist.Add(new DataPair("0 SP blocks alarm", _df.YN(data[Alarm1_type + 3 * sel] & Setpoint), Alarm1_type + 3 * sel, data[Alarm1_type + 3 * sel]));

                lock (_pollmap) { StandardMap(); }
            }

            // Both branches call StandardMap under the lock; UpdatePollmap then runs once for
            // either branch.
            UpdatePollmap();

            return plist;
        }

        /// <summary>
        /// Shows 8 relays from consecutive registers starting at relay1_assign, each decoded
        /// against MY_ID.
        /// </summary>
        private List<DataPair> RelayAssignment(ref short[] data)
        {
            List<DataPair> plist = new List<DataPair>();

            for (int i = 0; i < 8; i++)
            {
                plist.Add(new DataPair("Relay " + (i + 1).ToString(), _df.RelayAssignmentValue(data[relay1_assign + i], MY_ID), relay1_assign + i, data[relay1_assign + i]));
            }

            lock (_pollmap) { StandardMap(); }

            UpdatePollmap();

            return plist;
        }

        /// <summary>
        /// Shows 18 relay setpoints: three inputs, each with ON and OFF values for A, B and C,
        /// stored in consecutive registers from RLY_SPA_IN1_ON.
        /// </summary>
        private List<DataPair> RelaySetpoints(ref short[] data)
        {
            List<DataPair> plist = new List<DataPair>();

            // Each input uses 6 registers, so the index is the input times 6 plus the position
            // within that input.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    int index = RLY_SPA_IN1_ON + i * 6 + j;
                    // An even j is ON and an odd j is OFF, and j / 2 picks the letter. Example: i
                    // = 1 and j = 3 give index RLY_SPA_IN1_ON + 9 and the label "Relay OFF SP for
                    // IN2 B".
                    string label = "Relay " + (j % 2 == 0 ? "ON" : "OFF") + " SP for IN" + (i + 1).ToString() + " " + "ABC"[j / 2];
                    // The register holds a base-10 exponent times 1000, so the value is 10 to the
                    // power raw/1000. Example: -3000 becomes 0.001, shown in "e" format as
                    // 1.000000e-003.
                    plist.Add(new DataPair(label, Math.Pow(10d, data[index] / 1000d).ToString("e"), index, data[index]));
                }
            }

            lock (_pollmap) { StandardMap(); }

            UpdatePollmap();

            return plist;
        }

        /// <summary>
        /// Builds one input page; `sel` chooses the input, and the blocks have different strides: 5
        /// for type and scaling, 1 for limits and offsets, 4 for trip points.
        /// </summary>
        private List<DataPair> InputSetup(ref short[] data, int sel)
        {
            List<DataPair> plist = new List<DataPair>();
            // Example: with sel = 2, the offset is 10, so the input type is register 26 and the
            // filter time is register 27.
            int offset = 5 * sel;
            // The input's decimal point is read once and used to format every scaled value on this
            // page.
            short dp = data[IN1_DP + offset];

            plist.Add(new DataPair("Input Type", _df.InputType(data[16 + offset]), 16 + offset, data[16 + offset]));
            plist.Add(new DataPair("Filter Time", data[17 + offset].ToString(), 17 + offset, data[17 + offset]));
            plist.Add(new DataPair("Initial Scale", _df.FormatData(data[IN1_Init_scale + offset], dp), IN1_Init_scale + offset, data[IN1_Init_scale + offset]));
            plist.Add(new DataPair("Full Scale", _df.FormatData(data[IN1_Full_scale + offset], dp), IN1_Full_scale + offset, data[IN1_Full_scale + offset]));
            plist.Add(new DataPair("Decimal Point Location", data[IN1_DP + offset].ToString(), IN1_DP + offset, data[IN1_DP + offset]));

            // Only the low two bits select the open-input action, so all four cases are covered.
            switch (data[open_TC1 + sel] & 3)
            {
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

            // Offset, open-input and high limit registers are spaced one per input.
            plist.Add(new DataPair("Input Offset", _df.FormatData(data[IN1_OFFSET + sel], dp), IN1_OFFSET + sel, data[IN1_OFFSET + sel]));
            // Each input has 4 trip point registers, so trip points for input `sel` start sel * 4
            // registers past the first input's.
            plist.Add(new DataPair("Trip Point 1 Setpoint", _df.FormatData(data[IN1_TP1_SP + sel * 4], dp), IN1_TP1_SP + sel * 4, data[IN1_TP1_SP + sel * 4]));
            plist.Add(new DataPair("Trip Point 1 Force Value", _df.FormatData(data[IN1_TP1_FV + sel * 4], dp), IN1_TP1_FV + sel * 4, data[IN1_TP1_FV + sel * 4]));
            // Trip point directions come from bit 8 (point 1) and bit 9 (point 2) of the same
            // open_TC register that holds the open-input action.
            plist.Add(new DataPair("Trip Point 1 Direction", _df.BinaryString((data[open_TC1 + sel] & 256) >> 8, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
            plist.Add(new DataPair("Trip Point 2 Setpoint", _df.FormatData(data[IN1_TP2_SP + sel * 4], dp), IN1_TP2_SP + sel * 4, data[IN1_TP2_SP + sel * 4]));
            plist.Add(new DataPair("Trip Point 2 Force Value", _df.FormatData(data[IN1_TP2_FV + sel * 4], dp), IN1_TP2_FV + sel * 4, data[IN1_TP2_FV + sel * 4]));
            plist.Add(new DataPair("Trip Point 2 Direction", _df.BinaryString((data[open_TC1 + sel] & 512) >> 9, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
            plist.Add(new DataPair("High Input Limit Setpoint", _df.FormatData(data[HLA1_SP + sel], dp), HLA1_SP + sel, data[HLA1_SP + sel]));
            plist.Add(new DataPair("High Input Limit Hysteresis", _df.FormatData(data[HLA1_HYS + sel], dp), HLA1_HYS + sel, data[HLA1_HYS + sel]));

            lock (_pollmap)
            {
                StandardMap();
                // The added entries are the first-input registers of each block, whichever input
                // `sel` selects.
                _pollmap.Add(HLA1_SP);
                _pollmap.Add(IN1_TP1_SP);
                _pollmap.Add(open_TC1);
            }

            UpdatePollmap();

            return plist;
        }

        /// <summary>
        /// Builds one analog output page; each output has 3 registers, so `sel` * 3 is added to the
        /// first output's addresses.
        /// </summary>
        private List<DataPair> OutputSetup(ref short[] data, int sel)
        {
            List<DataPair> plist = new List<DataPair>();
            int offset = sel * 3;

            // The assignment is decoded after clearing the bit numbered by `degree` with ResetBit,
            // because that bit holds the current range shown below.
            plist.Add(new DataPair("Assignment", _df.OutputType(_df.BitF.ResetBit(data[DAC1_assign + offset], degree), MY_ID), DAC1_assign + offset, data[DAC1_assign + offset]));
            plist.Add(new DataPair("Offset", data[AOut1_off + offset].ToString(), AOut1_off + offset, data[AOut1_off + offset]));
            plist.Add(new DataPair("Range", data[AOut1_rng + offset].ToString(), AOut1_rng + offset, data[AOut1_rng + offset]));
            // The same bit that was cleared for the assignment chooses between 0 - 20 mA and 4 -
            // 20 mA.
            plist.Add(new DataPair("Current Selection", _df.BinaryString(data[DAC1_assign + offset], degree, "0 - 20 mA", "4 - 20 mA"), DAC1_assign + offset, data[DAC1_assign + offset]));

            lock (_pollmap) { StandardMap(); }

            UpdatePollmap();

            return plist;
        }

        /// <summary>
        /// Shows pass codes and web codes as raw numbers, and the alarm relay polarities from bits
        /// 0 to 3 of alarm_polarity.
        /// </summary>
        private List<DataPair> Passcode(ref short[] data)
        {
            List<DataPair> plist = new List<DataPair>();

            plist.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code]));
            // The level 2 code is read from the fixed register 443, while the other codes use
            // named constants.
            plist.Add(new DataPair("Level 2 Code", data[443].ToString(), 443, data[443]));
            plist.Add(new DataPair("Web Level 1 Code", data[Web_code0].ToString(), Web_code0, data[Web_code0]));
            plist.Add(new DataPair("Web Level 2 Code", data[Web_code1].ToString(), Web_code1, data[Web_code1]));
            plist.Add(new DataPair("Web Change Enable", data[Web_CH_enable].ToString(), Web_CH_enable, data[Web_CH_enable]));
            // Bit 0 is the programmer alarm and bits 1 to 3 are alarms 1 to 3; each set bit shows
            // normally closed.
            plist.Add(new DataPair("Programmer Alarm", _df.BinaryString(data[alarm_polarity], 0, "normally closed", "normally open"), alarm_polarity, data[alarm_polarity]));
            plist.Add(new DataPair("Alarm 1", _df.BinaryString(data[alarm_polarity], 1, "normally closed", "normally open"), alarm_polarity, data[alarm_polarity]));
            plist.Add(new DataPair("Alarm 2", _df.BinaryString(data[alarm_polarity], 2, "normally closed", "normally open"), alarm_polarity, data[alarm_polarity]));
            plist.Add(new DataPair("Alarm 3", _df.BinaryString(data[alarm_polarity], 3, "normally closed", "normally open"), alarm_polarity, data[alarm_polarity]));

            lock (_pollmap) { StandardMap(); }

            UpdatePollmap();

            return plist;
        }

        /// <summary>
        /// Returns three fixed "click" rows that act as entry points to further configuration
        /// screens; it does not read `data` or `controller` and does not touch the poll map.
        /// </summary>
        private List<DataPair> GenericTables(ref short[] data, Configurator.Controller controller)
        {
            List<DataPair> plist = new List<DataPair>();

            plist.Add(new DataPair("Configure Generic Instruments", "click"));
            plist.Add(new DataPair("Configure IP Addresses", "click"));
            plist.Add(new DataPair("Configure Block Writes", "click"));

            return plist;
        }

        #endregion
    }
}
