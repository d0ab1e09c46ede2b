/*
 * Turns a flat array of 16-bit configuration registers into an ordered list of labelled rows for a
 * backup listing. Backup walks the sections in a fixed order and writes a blue header row with an
 * empty value before each one. It then either takes the rows returned by a per-section helper or
 * builds rows inline from register addresses computed as a base plus a stride. Both AddToList
 * overloads append to the one list that Backup returns, so the output order is exactly the order
 * of the calls. The first register is read as a revision number, and it decides how many output
 * sections are listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9205 : InstrumentBase
    {

        #region Public Methods
        /// <summary>
        /// The array must reach every register address read here and in the helpers; an index past
        /// its end throws IndexOutOfRangeException and no list is returned. Inline rows pass the
        /// label, the formatted text, the register index and the raw value to DataPair, so each row
        /// can be traced back to its position in data.
        /// </summary>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> Backup = new List<DataPair>();

            // Header rows carry an empty value and Color.Blue and use the constructor form without
            // an address, which sets them apart from data rows.
            AddToList(ref Backup, new DataPair("Revision", "", Color.Blue));
            // Register 0 is shown as hundredths with two decimals: 221 becomes 221 / 100.0 = 2.21
            // and is printed as "2.21", while the row still records address 0 and the raw 221.
            AddToList(ref Backup, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100.0).ToString("0.00"), 0, data[0]));

            AddToList(ref Backup, new DataPair("Probe Setup", "", Color.Blue));
            // Helpers receive data by ref and return a ready list of rows for their section, which
            // is copied into Backup right after its header.
            AddToList(ref Backup, ProbeSetup(ref data));

            // Each repeated section follows the same pattern: the zero-based i goes to the helper
            // to pick that instance, while the label shows i + 1, so the headers read PID Loop 1
            // to 3.
            for (int i = 0; i < 3; i++)
            {
                AddToList(ref Backup, new DataPair("PID Loop " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref Backup, PIDSetup(ref data, i));
            }

            AddToList(ref Backup, new DataPair("Event Run Program Setup", "", Color.Blue));
            AddToList(ref Backup, EventRunProgramSetup(ref data));

            AddToList(ref Backup, new DataPair("Load TC Setup", "", Color.Blue));
            AddToList(ref Backup, LoadTCSetup(ref data));

            AddToList(ref Backup, new DataPair("Port Setup", "", Color.Blue));
            AddToList(ref Backup, PortSetup(ref data));

            AddToList(ref Backup, new DataPair("Slave Instrument Setup", "", Color.Blue));
            AddToList(ref Backup, InstrumentSetup(ref data));

            for (int i = 0; i < 5; i++)
            {
                AddToList(ref Backup, new DataPair("Zone " + (i + 1).ToString() + " Assignment", "", Color.Blue));
                AddToList(ref Backup, ZoneAssignment(ref data, i));
            }

            AddToList(ref Backup, new DataPair("Furnace Setup", "", Color.Blue));
            AddToList(ref Backup, FurnaceSetup(ref data));

            AddToList(ref Backup, new DataPair("Wait Limits", "", Color.Blue));
            AddToList(ref Backup, WaitLimits(ref data));

            AddToList(ref Backup, new DataPair("Furnace Name", "", Color.Blue));

            for (int i = 0; i < 3; i++)
            {
                AddToList(ref Backup, new DataPair("Alarm " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref Backup, AlarmSetup(ref data, i));
            }

            AddToList(ref Backup, new DataPair("Relay Assignments", "", Color.Blue));
            AddToList(ref Backup, RelayAssignment(ref data));

            AddToList(ref Backup, new DataPair("Relay Setpoints", "", Color.Blue));
            AddToList(ref Backup, RelaySetpoints(ref data));

            for (int i = 0; i < 3; i++)
            {
                AddToList(ref Backup, new DataPair("Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref Backup, InputSetup(ref data, i));
            }


            // Revisions above 219 list six output sections, and anything up to and including 219
            // lists two: 220 gives Output 1 to 6, while 219 gives Output 1 and 2.
            if (data[0] > 219)
            {
                for (int i = 0; i < 6; i++)
                {
                    AddToList(ref Backup, new DataPair("Output " + (i + 1).ToString() + " Setup", "", Color.Blue));
                    AddToList(ref Backup, OutputSetup(ref data, i));
                }
            }
            else
            {
                for (int i = 0; i < 2; i++)
                {
                    AddToList(ref Backup, new DataPair("Output " + (i + 1).ToString() + " Setup", "", Color.Blue));
                    AddToList(ref Backup, OutputSetup(ref data, i));
                }
            }

            AddToList(ref Backup, new DataPair("Passcodes", "", Color.Blue));
            AddToList(ref Backup, Passcode(ref data));

            AddToList(ref Backup, new DataPair("IP Address", "", Color.Blue));
            AddToList(ref Backup, IPAddress(ref data));

            AddToList(ref Backup, new DataPair("Redundant TC Setup", "", Color.Blue));
            AddToList(ref Backup, RedundantTCSetup(ref data));

            AddToList(ref Backup, new DataPair("Event Control", "", Color.Blue));
            AddToList(ref Backup, EventControl(ref data));

            AddToList(ref Backup, new DataPair("Menu Security", "", Color.Blue));
            AddToList(ref Backup, MenuSecurity(ref data));

            for (int i = 0; i < 5; i++)
            {
                AddToList(ref Backup, new DataPair("Curve " + (i + 1).ToString() + " Entry", "", Color.Blue));
                AddToList(ref Backup, CurveEntry(ref data, i));
            }

            // Twenty-five alternate PID sections are listed, each as a header followed by whatever
            // rows AlternatePID returns for index i.
            for (int i = 0; i < 25; i++)
            {
                AddToList(ref Backup, new DataPair("Alternate PID " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref Backup, AlternatePID(ref data, i));
            }

            for (int i = 0; i < 8; i++)
            {
                AddToList(ref Backup, new DataPair("Analog Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref Backup, AISetup(ref data, i));
            }

            AddToList(ref Backup, new DataPair("ADAM Offset", "", Color.Blue));
            AddToList(ref Backup, ADAMOffset(ref data));

            AddToList(ref Backup, new DataPair("Auxiliary Setpoint Configuration", "", Color.Blue));
            AddToList(ref Backup, AuxSPConfig(ref data));

            AddToList(ref Backup, new DataPair("TC Extension Correction Curves", "", Color.Blue));
            int wAddr = 0;
            for (int curve = 0; curve < 3; curve++)
            {
                for (int point = 0; point < 10; point++)
                {
                    // Each curve holds ten points of two registers, temperature then offset, so
                    // curves are 20 registers apart. Curve 2, point 3 (curve = 1, point = 2) gives
                    // AIB_TC_ext1_T1 + 20 + 4, with its offset at the next address.
                    wAddr = AIB_TC_ext1_T1 + (curve * 20) + (point * 2);
                    AddToList(ref Backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Temp", _df.FormatData(data[wAddr], 0), wAddr, data[wAddr]));
                    AddToList(ref Backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Offset", _df.FormatData(data[wAddr + 1], 3), wAddr + 1, data[wAddr + 1]));
                }
            }

            // Generic Instrument Configuration
            //---------------------------------
            AddToList(ref Backup, new DataPair("Generic Instrument Configuration", "", Color.Blue));

            // Sixteen instruments each take 12 registers in the gen_list block, split into four
            // groups of three (register read, count, storage). Instrument 2, group 3 (i = 1, k =
            // 2) reads gen_list + 18 to gen_list + 20.
            for (int i = 0; i < 16; i++)
            {
                for (int k = 0; k < 4; k++)
                {
                    AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " Register Read " + (k + 1).ToString(), data[gen_list + (i * 12) + (k * 3)].ToString(), gen_list + (i * 12) + (k * 3), data[gen_list + (i * 12) + (k * 3)]));
                    AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " Count " + (k + 1).ToString(), data[gen_list + (i * 12) + (k * 3) + 1].ToString(), gen_list + (i * 12) + (k * 3) + 1, data[gen_list + (i * 12) + (k * 3) + 1]));
                    AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " Storage " + (k + 1).ToString(), data[gen_list + (i * 12) + (k * 3) + 2].ToString(), gen_list + (i * 12) + (k * 3) + 2, data[gen_list + (i * 12) + (k * 3) + 2]));
                }

                // The gen_inst_map block also uses 12 registers per instrument. Offsets 0 to 3
                // hold PV memory, register, in scale and out scale, 4 to 7 hold the same for SP,
                // and 8 to 11 hold them for output, so instrument 16 ends at gen_inst_map + 191.
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " PV Memory", data[gen_inst_map + (i * 12)].ToString(), gen_inst_map + (i * 12), data[gen_inst_map + (i * 12)]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " PV Register", data[gen_inst_map + (i * 12) + 1].ToString(), gen_inst_map + (i * 12) + 1, data[gen_inst_map + (i * 12) + 1]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " PV In Scale", data[gen_inst_map + (i * 12) + 2].ToString(), gen_inst_map + (i * 12) + 2, data[gen_inst_map + (i * 12) + 2]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " PV Out Scale", data[gen_inst_map + (i * 12) + 3].ToString(), gen_inst_map + (i * 12) + 3, data[gen_inst_map + (i * 12) + 3]));

                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " SP Memory", data[gen_inst_map + (i * 12) + 4].ToString(), gen_inst_map + (i * 12) + 4, data[gen_inst_map + (i * 12) + 4]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " SP Register", data[gen_inst_map + (i * 12) + 5].ToString(), gen_inst_map + (i * 12) + 5, data[gen_inst_map + (i * 12) + 5]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " SP In Scale", data[gen_inst_map + (i * 12) + 6].ToString(), gen_inst_map + (i * 12) + 6, data[gen_inst_map + (i * 12) + 6]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " SP Out Scale", data[gen_inst_map + (i * 12) + 7].ToString(), gen_inst_map + (i * 12) + 7, data[gen_inst_map + (i * 12) + 7]));

                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " Output Memory", data[gen_inst_map + (i * 12) + 8].ToString(), gen_inst_map + (i * 12) + 8, data[gen_inst_map + (i * 12) + 8]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " Output Register", data[gen_inst_map + (i * 12) + 9].ToString(), gen_inst_map + (i * 12) + 9, data[gen_inst_map + (i * 12) + 9]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " Output In Scale", data[gen_inst_map + (i * 12) + 10].ToString(), gen_inst_map + (i * 12) + 10, data[gen_inst_map + (i * 12) + 10]));
                AddToList(ref Backup, new DataPair("Instrument " + (i + 1).ToString() + " Output Out Scale", data[gen_inst_map + (i * 12) + 11].ToString(), gen_inst_map + (i * 12) + 11, data[gen_inst_map + (i * 12) + 11]));

            }

            // Generic Block Write Configuration
            //---------------------------------
            AddToList(ref Backup, new DataPair("Generic Block Write Table", "", Color.Blue));

            // Block write entries are 5 registers apart (instrument, interval, data start, data
            // target, count), so entry 16 occupies gen_blk_wr + 75 to gen_blk_wr + 79.
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref Backup, new DataPair("Block Write " + (i + 1).ToString() + " Instrument", data[gen_blk_wr + (i * 5)].ToString(), gen_blk_wr + (i * 5), data[gen_blk_wr + (i * 5)]));
                AddToList(ref Backup, new DataPair("Block Write " + (i + 1).ToString() + " Interval", data[gen_blk_wr + (i * 5) + 1].ToString(), gen_blk_wr + (i * 5) + 1, data[gen_blk_wr + (i * 5) + 1]));
                AddToList(ref Backup, new DataPair("Block Write " + (i + 1).ToString() + " Data Start", data[gen_blk_wr + (i * 5) + 2].ToString(), gen_blk_wr + (i * 5) + 2, data[gen_blk_wr + (i * 5) + 2]));
                AddToList(ref Backup, new DataPair("Block Write " + (i + 1).ToString() + " Data Target", data[gen_blk_wr + (i * 5) + 3].ToString(), gen_blk_wr + (i * 5) + 3, data[gen_blk_wr + (i * 5) + 3]));
                AddToList(ref Backup, new DataPair("Block Write " + (i + 1).ToString() + " Count", data[gen_blk_wr + (i * 5) + 4].ToString(), gen_blk_wr + (i * 5) + 4, data[gen_blk_wr + (i * 5) + 4]));
            }

            // Generic IP Address Table
            //---------------------------------
            AddToList(ref Backup, new DataPair("Generic IP Address Table", "", Color.Blue));

            // Each IP table entry is four octet registers followed by a port register, 5 in all;
            // entry 4 (i = 3) spans gen_IP_info + 15 to gen_IP_info + 19.
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref Backup, new DataPair("IP Address " + (i + 1).ToString() + " Octet 1", data[gen_IP_info + (i * 5)].ToString(), gen_IP_info + (i * 5), data[gen_IP_info + (i * 5)]));
                AddToList(ref Backup, new DataPair("IP Address " + (i + 1).ToString() + " Octet 2", data[gen_IP_info + (i * 5) + 1].ToString(), gen_IP_info + (i * 5) + 1, data[gen_IP_info + (i * 5) + 1]));
                AddToList(ref Backup, new DataPair("IP Address " + (i + 1).ToString() + " Octet 3", data[gen_IP_info + (i * 5) + 2].ToString(), gen_IP_info + (i * 5) + 2, data[gen_IP_info + (i * 5) + 2]));
                AddToList(ref Backup, new DataPair("IP Address " + (i + 1).ToString() + " Octet 4", data[gen_IP_info + (i * 5) + 3].ToString(), gen_IP_info + (i * 5) + 3, data[gen_IP_info + (i * 5) + 3]));
                AddToList(ref Backup, new DataPair("IP Address " + (i + 1).ToString() + " Port", data[gen_IP_info + (i * 5) + 4].ToString(), gen_IP_info + (i * 5) + 4, data[gen_IP_info + (i * 5) + 4]));
            }

            AddToList(ref Backup, new DataPair("DF1 Configuration", "", Color.Blue));
            AddToList(ref Backup, DF1Setup(ref data));

            // PLCDataMapping's rows are appended with no header written here, so they follow
            // straight after the DF1 rows.
            AddToList(ref Backup, PLCDataMapping(ref data));

            AddToList(ref Backup, new DataPair("Analog Input Correction Curves", "", Color.Blue));
            wAddr = 0;
            for (int curve = 0; curve < 3; curve++)
            {
                for (int point = 0; point < 10; point++)
                {
                    // This uses the same layout as the TC extension curves, 20 registers per curve
                    // and 2 per point, but starts from TC_CORR1_T1. Curve 3, point 10 (curve = 2,
                    // point = 9) gives TC_CORR1_T1 + 58, with its offset at + 59.
                    wAddr = TC_CORR1_T1 + (curve * 20) + (point * 2);
                    AddToList(ref Backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Temp", _df.FormatData(data[wAddr], 0), wAddr, data[wAddr]));
                    AddToList(ref Backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Offset", _df.FormatData(data[wAddr + 1], 3), wAddr + 1, data[wAddr + 1]));
                }
            }

            // A new list is built on every call, and the caller gets all headers and rows in the
            // order they were added. The loops in this method only read data.
            return Backup;

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Appends every item of add to receive in order and leaves add unchanged. An empty add
        /// adds nothing, a null add throws NullReferenceException when enumerated, and duplicates
        /// are kept because no check is made.
        /// </summary>
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            foreach (var item in add)
            {
                receive.Add(item);
            }
        }

        /// <summary>
        /// Single-row form used for headers and inline rows; the row is added as given.
        /// </summary>
        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }
        #endregion

    }
}
