/*
 * Builds the rows that the configurator shows for this instrument's option menus and handles what
 * happens when one of them is edited. Each list builder reads raw registers from the data array.
 * It pairs each row's label and display text with the row's register address and raw value. Most
 * builders then rebuild the shared _pollmap under its lock, but only while
 * Configurator.Global.I.PollmapInitialized is false, and then call UpdatePollmap. EditMenuItem
 * sends a menu index to the matching edit handler. The generic table methods read and write
 * fixed-size register records through Configurator.Global.I.DC.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

using System.Diagnostics;

using Configurator;
using Configurator.Editing_Forms;
using Configurator.Editing_Forms.Generics;

namespace BrasaTec.Instrument
{
	public partial class BrasaTec9200 : InstrumentBase
	{
        #region menu Lists
       
        #region Menu 0 Security
        /// <summary>
        /// Builds one row per protected menu item, each showing the login level that item needs.
        /// Every item takes two bits, so eight items share one register. Rows 0 to 40 therefore
        /// span registers Security through Security + 5.
        /// </summary>
        private List<DataPair> MenuSecurity(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();
            // Row sets both the register and the bit position. Row 10 reads register Security + 1
            // at bit offset (10 % 8) * 2 = 4, and row 40 reads register Security + 5 at bit offset
            // 0.
            int row = 0;  // where in security block
            // The order of these Add calls fixes which two bits belong to which item. Inserting a
            // row in the middle would shift every later item onto its neighbour's bits. Each row
            // carries the whole shared register as its raw value, so the rows of one register hold
            // the same number.
            pairs.Add(new DataPair("Program Edit",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("CO Factor Entry",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Burnoff",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Auxiliary Instruments",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Auxiliary Analog Input",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Shutdown",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Adjust Date and Time",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2),Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Slave Communications Status",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Backup Compressed Data",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Manual Event Control",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Probe Burnoff Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("PID Loop Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2),Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Event Run Program Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Zone/Load TC Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Port Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Slave Instrument Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Zone Assignments",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Furnace Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Default Wait Limits",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Furnace Name",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Alarm Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Relay Assignments",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Relay Setpoints",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Analog Input Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Output Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Passcodes and Alarm",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("IP Address",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Event Control",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Valve Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Valve Inputs",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Programmer Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Recipe Transfer",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("User Calibration",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Full Calibration",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Set Menu Security",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Read/Write Raw Data",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Tuning Assistant",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Curve Entry",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("ADAM Correction",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("Aux SP Configuration", 
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));
            row++;
            pairs.Add(new DataPair("DF1 Setup",
                _df.LoginLevelString(data[Security + row / 8], (row % 8) * 2), Security + row / 8, data[Security + row / 8]));

            // Runs only while the global flag is clear, so the poll map is rebuilt once and not on
            // every refresh of this list.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // Clearing first drops the blocks added by the previously opened menu, so only
                    // this menu's registers are polled.
                    _pollmap.Clear();
                    _pollmap.Add(0);  // required for connection verification
                    _pollmap.Add(100);
                    _pollmap.Add(DP_block0);  // These all are decimal points
                    _pollmap.Add(product_ID);  // Not necessary
                    _pollmap.Add(programbuffer);
                }
                // Setting the flag here, before UpdatePollmap, means a later call of any builder
                // in this file skips its own rebuild until something clears the flag again.
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }
            return pairs;
        }

        #endregion

        #region Option 1 Curve Entry
        /// <summary>
        /// Lists one curve record: curve type, control range, then mV/Vac point pairs. Each sel
        /// picks a record AOut1_off registers further into Curve_Data.
        /// </summary>
        private List<DataPair> CurveEntry(ref short[] data, int sel)
        {
            List<DataPair> pairs = new List<DataPair>();

            // With sel = 2 the record starts at Curve_Data + 2 * AOut1_off, and every address
            // below is relative to that start.
            int offset = sel * AOut1_off;  // because selection latches in wrong way right now

            // Only bit 0 of the first register decides which of the two labels is shown. The row
            // still carries the full register value.
            pairs.Add(new DataPair("Curve Type", _df.BinaryString(data[Curve_Data + offset], 0, "linear", "none"), Curve_Data + offset, data[Curve_Data + offset]));
            pairs.Add(new DataPair("Control Range", data[Curve_Data + offset + 1].ToString(), Curve_Data + offset + 1, data[Curve_Data + offset + 1]));
            // Point j sits at offset j * 2 (mV) and j * 2 + 1 (Vac), after the type and range
            // registers. So j = 1 uses offsets 2 and 3, and j = 3 uses offsets 6 and 7. The loop
            // stops before CC_SP_UL.
            for (int j = 1; j < CC_SP_UL; j++)
            {
                pairs.Add(new DataPair("mV " + j.ToString(),
                    data[Curve_Data + offset + j * 2].ToString(), Curve_Data + offset + j * 2, data[Curve_Data + offset + j * 2]));
                pairs.Add(new DataPair("Vac " + j.ToString(),
                    data[Curve_Data + offset + j * 2 + 1].ToString(), Curve_Data + offset + j * 2 + 1, data[Curve_Data + offset + j * 2 + 1]));
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);  // required for connection verification
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);  // Not necessary
                    // Adds four block starts spaced 100 registers apart: Curve_Data, Curve_Data +
                    // 100, Curve_Data + 200 and Curve_Data + 300.
                    for (int i = 0; i < 4; i++)
                        _pollmap.Add(Curve_Data + i * 100);  // the blocks of all five 68-register curves
                    _pollmap.Add(programbuffer);  // programmer maps do curve entry if editing a program
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return pairs;

        }
        #endregion

        #region Option 2 Alternate PID
        /// <summary>
        /// Shows six PID parameters per selection, taken from a table of six-register records
        /// starting at register 9200.
        /// </summary>
        private List<DataPair> AlternatePID(ref short[] data, int sel)
        {
            List<DataPair> pairs = new List<DataPair>();

            // Record sel starts at 9200 + sel * 6, so sel = 2 covers registers 9212 to 9217.
            int offset = sel * 6;  // because selection latches in wrong way right now
            // Prop band, reset and rate go through _df.FormatData with different second arguments.
            // Integral preset and the two limits are shown as plain integers.
            pairs.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[9200 + offset], 1), 9200 + offset, data[9200 + offset]));
            pairs.Add(new DataPair("Reset", _df.FormatData(data[9200 + offset + 1], 2), 9200 + offset + 1, data[9200 + offset + 1]));
            pairs.Add(new DataPair("Rate", _df.FormatData(data[9200 + offset + 2], 2), 9200 + offset + 2, data[9200 + offset + 2]));
            pairs.Add(new DataPair("Integral Preset", data[9200 + offset + 3].ToString(), 9200 + offset + 3, data[9200 + offset + 3]));
            pairs.Add(new DataPair("High Limit", data[9200 + offset + 4].ToString(), 9200 + offset + 4, data[9200 + offset + 4]));
            pairs.Add(new DataPair("Low Limit", data[9200 + offset + 5].ToString(), 9200 + offset + 5, data[9200 + offset + 5]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);  // required for connection verification
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);  // Not necessary
                    // Both 9200 and 9300 are polled, so the table read here can run past the first
                    // hundred registers.
                    _pollmap.Add(9200);
                    _pollmap.Add(9300);
                    _pollmap.Add(programbuffer);  // if you edit a program
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return pairs;

        }
        #endregion

        #region option 29 AI Setup
        /// <summary>
        /// Input group sel starts BrasaTecAIInputs registers into the type table, so group 2 starts
        /// at BrasaTec_ai_type + 2 * BrasaTecAIInputs.
        /// </summary>
        private List<DataPair> AISetup(ref short[] data, int sel)
        {
            List<DataPair> pairs = new List<DataPair>();

            // The resulting list holds 2 * BrasaTecAIInputs rows: all the input types first, then
            // all the corrections. The correction row for input j is at list position
            // BrasaTecAIInputs + j.
            int offset = BrasaTecAIInputs * sel;  // because selection latches in wrong way right now

            int j;
            for (j = 0; j < BrasaTecAIInputs; j++)
            {
                pairs.Add(new DataPair("Input type " + (j + 1).ToString(),
                    _df.BrasaTecAIType(data[BrasaTec_ai_type + offset + j]), BrasaTec_ai_type + offset + j, data[BrasaTec_ai_type + offset + j]));
            }
            // Correction rows read the same register as the type rows. Each input therefore
            // appears twice in the list under one address, decoded once by BrasaTecAIType and once
            // by AICorrectionCurve.
            for (j = 0; j < BrasaTecAIInputs; j++)
            {
                pairs.Add(new DataPair("Input " + (j + 1).ToString() + " Correction",
                    _df.AICorrectionCurve(data[BrasaTec_ai_type + offset + j]), BrasaTec_ai_type + offset + j, data[BrasaTec_ai_type + offset + j]));
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);  // required for connection verification
                    _pollmap.Add(100);
                    _pollmap.Add(BrasaTec_ai);  // Not necessary for editing
                    _pollmap.Add(product_ID);  //
                    _pollmap.Add(programbuffer);  //
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return pairs;

        }
        #endregion

        #region option 34 Aux Analog Input Setup
        /// <summary>
        /// Returns only "click" rows, which carry no register address. The selected row index is
        /// what EditAIConfiguration receives.
        /// </summary>
        private List<DataPair> AICalibration(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();

            // The first row exists only when data[modeE] equals 3. Outside that mode, the two
            // calibration rows move up one position, so the index that reaches the edit handler
            // depends on the mode.
            if (data[modeE] == 3)  // edit mode
            {
                pairs.Add(new DataPair("Calibrate Aux Analog Input", "click"));
            }
            pairs.Add(new DataPair("9200 User Calibration", "click"));
            pairs.Add(new DataPair("9200 Full Calibration", "click"));

            return pairs;
        }
        #endregion

        #region Option 36 Tuning Assistant
        private List<DataPair> TuningAssistant(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();
            pairs.Add(new DataPair("Tuning Assistant", "click"));
            return pairs;
        }
        #endregion

        #region option 38 ADAM Offset
        /// <summary>
        /// Lists the enable flag, 40 input offsets and 40 correction selections. That makes 81 rows
        /// in a fixed order.
        /// </summary>
        private List<DataPair> ADAMOffset(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();
            pairs.Add(new DataPair("Enable offsets for BrasaTec AIB", _df.YN(data[AIB_off_enable]), AIB_off_enable, data[AIB_off_enable]));  // well, this is just for UI consistency; not really required
            for (int j = 0; j < 40; j++)
            {
                // Offsets are stored in tenths. A raw value of 25 shows as "2.5" and -7 shows as
                // "-0.7". The row still carries the raw register value.
                pairs.Add(new DataPair("Input " + (j + 1).ToString(), (((double)data[ADAM_Offset + j]) / 10d).ToString("0.0"), ADAM_Offset + j, data[ADAM_Offset + j]));
            }
            // These rows read BrasaTec_ai_type + j with no group offset, so input 1 here is the
            // first entry of the type table.
            for (int j = 0; j < 40; j++)
            {
                pairs.Add(new DataPair("Input " + (j + 1).ToString() + " Correction",
                    _df.AICorrectionCurve(data[BrasaTec_ai_type + j]), BrasaTec_ai_type + j, data[BrasaTec_ai_type + j]));
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);  // required for connection verification
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);  // Not necessary
                    _pollmap.Add(BrasaTec_ai);  // Not necessary
                    _pollmap.Add(9100);  // Not necessary
                    _pollmap.Add(programbuffer);  // Not necessary
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }


            return pairs;
        }
        #endregion

        #region Option 39 Aux SP Config
        /// <summary>
        /// Shows the retransmit enable, setpoint offset and setpoint delay for three slaves. Each
        /// row is tied to its own named register.
        /// </summary>
        private List<DataPair> AuxSPConfig(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();

            // The three enables are decoded by _df.AuxSPRetrans. The offsets and delays below are
            // shown as raw integers.
            pairs.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[SL_RT_enable1]), SL_RT_enable1, data[SL_RT_enable1]));
            pairs.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[SL_RT_enable2]), SL_RT_enable2, data[SL_RT_enable2]));
            pairs.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[SL_RT_enable3]), SL_RT_enable3, data[SL_RT_enable3]));
            pairs.Add(new DataPair("Setpoint Offset Sl 1", data[SL_RT_offset1].ToString(), SL_RT_offset1, data[SL_RT_offset1]));
            pairs.Add(new DataPair("Setpoint Offset Sl 2", data[SL_RT_offset2].ToString(), SL_RT_offset2, data[SL_RT_offset2]));
            pairs.Add(new DataPair("Setpoint Offset Sl 3", data[SL_RT_offset3].ToString(), SL_RT_offset3, data[SL_RT_offset3]));
            pairs.Add(new DataPair("Setpoint Delay Sl 1", data[SL_RT_delay1].ToString(), SL_RT_delay1, data[SL_RT_delay1]));
            pairs.Add(new DataPair("Setpoint Delay Sl 2", data[SL_RT_delay2].ToString(), SL_RT_delay2, data[SL_RT_delay2]));
            pairs.Add(new DataPair("Setpoint Delay Sl 3", data[SL_RT_delay3].ToString(), SL_RT_delay3, data[SL_RT_delay3]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);  // required for connection verification
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);  // Not necessary
                    _pollmap.Add(Cal_back);  // Not necessary
                    // Only the block at SL_RT_enable1 is added for these registers. The rows below
                    // depend on that block covering the offset and delay registers as well.
                    _pollmap.Add(SL_RT_enable1);  // Necessary
                    _pollmap.Add(programbuffer);  // Not necessary
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }

            return pairs;
        }
        #endregion

        /// <summary>
        /// Offers three curve rows that the user clicks to open. The poll map is the standard set
        /// plus the block at register 2040.
        /// </summary>
        private List<DataPair> TCCorrectionCurves(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();
            pairs.Add(new DataPair("Curve 1", "click"));
            pairs.Add(new DataPair("Curve 2", "click"));
            pairs.Add(new DataPair("Curve 3", "click"));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    // StandardMap supplies the common blocks after the clear; only the curve block
                    // is added by hand.
                    StandardMap();
                    _pollmap.Add(2040);  // Necessary
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }

            return pairs;
        }

        #region option 8029 Serial Communications
        /// <summary>
        /// Lists the DF1 link settings held in registers 860 to 869, plus the extra write count at
        /// PLCnum2wrx.
        /// </summary>
        private List<DataPair> DF1Setup(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();
            pairs.Add(new DataPair("My node", data[860].ToString(), 860, data[860]));
            pairs.Add(new DataPair("PLC node", data[861].ToString(), 861, data[861]));
            // Register 862 packs two tables into one word: the low byte is the read table and the
            // high byte is the write table. The value 0x0A05 shows read table 5 and write table
            // 10.
            pairs.Add(new DataPair("PLC read table", (data[862] & 0xff).ToString(), 862, data[862]));
            // The mask is applied before the shift, so a register with its top bit set still gives
            // 0 to 255. The word 0x8105 becomes 0xFFFF8105 as an int, masks to 0x8100, and shifts
            // to 129. Both rows point at register 862, so editing one changes the word shared with
            // the other.
            pairs.Add(new DataPair("PLC write table", ((data[862] & 0xff00) >> 8).ToString(), 862, data[862]));
            pairs.Add(new DataPair("PLC intermessage delay (ms)", data[863].ToString(), 863, data[863]));
            pairs.Add(new DataPair("PLC read count", data[865].ToString(), 865, data[865]));
            pairs.Add(new DataPair("PLC write count", data[866].ToString(), 866, data[866]));
            pairs.Add(new DataPair("PLC table offset write, extra", data[867].ToString(), 867, data[867]));
            pairs.Add(new DataPair("PLC table write count, extra", data[PLCnum2wrx].ToString(), PLCnum2wrx, data[PLCnum2wrx]));
            // Values 1, 2 and 3 select a mapping mode. Every other value, including 0 and
            // negatives, falls to the default and shows as disabled.
            switch (data[869])  // slave comms type
            {
                case 1:
                    pairs.Add(new DataPair("Slave data mapping", "Slave mapping enabled", 869, data[869]));
                    break;
                case 2:
                    pairs.Add(new DataPair("Slave data mapping", "Loop mapping enabled", 869, data[869]));
                    break;
                case 3:
                    pairs.Add(new DataPair("Slave data mapping", "Slave & loop mapping enabled", 869, data[869]));
                    break;
                default:
                    pairs.Add(new DataPair("Slave data mapping", "Disabled", 869, data[869]));
                    break;

            }
        

            // This path rebuilds the map under the lock, as the menus above do.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // StandardMap is called here without a preceding _pollmap.Clear, and DP_block0 is
                // added after it.
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(DP_block0);
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }

            return pairs;

        }
        #endregion
        #endregion List creation

        /// <summary>
        /// Returns the decimal-point count used to show an alarm of the given type. It reads the
        /// decimal-point register that belongs to that type, and only values 0 to 3 pass through.
        /// </summary>
        public short AlarmDP(int alm_type, ref short[] data)
        {
            switch (alm_type)
            {
                case 0:  //Primary Process Value
                    // A stored value of 5 or -1 fails the range test and gives 0, so callers
                    // always get a count between 0 and 3.
                    if ((data[PV_DP] > -1) && (data[PV_DP] < 4))
                        return data[PV_DP];
                    else
                        return 0;
                case 1:  //Secondary Process Value
                    if ((data[Sec_PV_DP] > -1) && (data[Sec_PV_DP] < 4))
                        return data[Sec_PV_DP];
                    else
                        return 0;
                case 2:  //Third Process Value
                    if ((data[Thrd_PV_DP] > -1) && (data[Thrd_PV_DP] < 4))
                        return data[Thrd_PV_DP];
                    else
                        return 0;
                case 3:  //Primary Setpoint and Deviation
                    if ((data[PLC] > -1) && (data[PLC] < 4))
                        return data[PLC];
                    else
                        return 0;
                // The aux setpoint takes its decimal point from register 25, addressed by number
                // and not by a named field.
                case 4:  //Aux Setpoint
                    if ((data[25] > -1) && (data[25] < 4))
                        return data[25];
                    else
                        return 0;
                case 5:  //3rd Setpoint and Deviation
                    if ((data[IN3_DP] > -1) && (data[IN3_DP] < 4))
                        return data[IN3_DP];
                    else
                        return 0;
                // Any alm_type outside 0 to 5 gives zero decimal places.
                default:
                    return 0;
            }
        }

        #region generic instrument stuff
        /// <summary>
        /// Unlike the guarded builders, this one rebuilds the poll map on every call. It adds six
        /// blocks at gen_list, gen_list + 100 and so on up to gen_list + 500, without checking
        /// PollmapInitialized or taking the lock.
        /// </summary>
        List<DataPair> GenericTables(ref short[] data, Controller c)
        {
            List<DataPair> pairs = new List<DataPair>();
            pairs.Add(new DataPair("Configure Generic Instruments", "click"));
            pairs.Add(new DataPair("Configure IP Addresses", "click"));
            pairs.Add(new DataPair("Configure Block Writes", "click"));
            StandardMap();
            for (int i = 0; i < 6; i++)
            {
                _pollmap.Add(gen_list + (i * 100));
            }
            UpdatePollmap();
            return pairs;
        }
        /// <summary>
        /// Opens the modal editor for the chosen generic table and waits until it closes. Every
        /// index, including ones outside 0 to 2, returns an empty list, so no row values are
        /// written back.
        /// </summary>
        List<DataPair> EditGenericTables(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0: // generic inst
                    frmGenericInstrumentSetup generic = new frmGenericInstrumentSetup();
                    generic.ShowDialog();
                    break;
                case 1: // IP address table
                    frmIPAddressTable ip = new frmIPAddressTable();
                    ip.ShowDialog();
                    break;
                case 2: // block writes
                    frmBlockWrite bw = new frmBlockWrite();
                    bw.ShowDialog();
                    break;
            }
            return new List<DataPair>();
        }
        #endregion
        #region cal correction curves stuff
        /// <summary>
        /// Offers three clickable input rows. The poll map is the standard set plus the block
        /// starting at TC_CORR1_T1.
        /// </summary>
        private List<DataPair> AICorrectionCurves(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();
            pairs.Add(new DataPair("Input 1", "click"));
            pairs.Add(new DataPair("Input 2", "click"));
            pairs.Add(new DataPair("Input 3", "click"));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    StandardMap();
                    _pollmap.Add(TC_CORR1_T1);  // Necessary
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }

            return pairs;
        }
        #endregion

        #region inst calc
        /// <summary>
        /// Polls register block 600 and 16 calculation blocks, Inst_calc to Inst_calc + 1500, on
        /// every call. It then lists the calculation time and one row that opens the editor.
        /// </summary>
        List<DataPair> InstrumentCalculations(ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();
            StandardMap();
            _pollmap.Add(600);
            for (int i = 0; i < 16; i++)
            {
                _pollmap.Add(Inst_calc + i * 100);
            }
            UpdatePollmap();
            // A calculation time of 0 means calculations are disabled, as the label says.
            pairs.Add(new DataPair("Calculation Time (0 = disabled)", data[Inst_calc_enable].ToString(), Inst_calc_enable, data[Inst_calc_enable]));
            pairs.Add(new DataPair("Configure Instrument Calculations", "click"));
            return pairs;
        }

        /// <summary>
        /// Generic instrument maps are 12-register records, so idx 3 reads gen_inst_map + 36 to
        /// gen_inst_map + 47. The range goes through DC.ConfirmRequest first and is then read with
        /// GetData. Both calls must keep the same address and count.
        /// </summary>
        public override List<short> GetGenericMap(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_inst_map + idx * 12, 12);
            return Configurator.Global.I.GetData(gen_inst_map + idx * 12, 12);
        }

        public override List<short> GetGenericList(int inst, int idx)
        {
            // Each instrument owns 12 list registers split into 3-register entries. Instrument 2,
            // entry 1 starts at gen_list + 2 * 12 + 1 * 3 = gen_list + 27.
            Configurator.Global.I.DC.ConfirmRequest(gen_list + inst * 12 + idx * 3, 3);
            return Configurator.Global.I.GetData(gen_list + inst * 12 + idx * 3, 3);
        }

        public override List<short> GetGenericIP(int idx)
        {
            // IP records are 5 registers long, so idx 3 starts at gen_IP_info + 15. Block write
            // records below use the same 5-register stride from gen_blk_wr.
            Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + idx * 5, 5);
            return Configurator.Global.I.GetData(gen_IP_info + idx * 5, 5);
        }

        public override List<short> GetGenericBlockWrite(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + idx * 5, 5);
            return Configurator.Global.I.GetData(gen_blk_wr + idx * 5, 5);
        }

        public override int GenericOffset()
        {
            return gen_list;
        }

        /// <summary>
        /// Each Put method writes through DC.ConfirmRequest at the same address its matching Get
        /// reads. A list of the wrong length is dropped without any write and without an error.
        /// </summary>
        public override void PutGenericMap(int idx, List<short> data)
        {
            // Only an exact 12-value record is written. An 11- or 13-value list leaves the
            // instrument unchanged.
            if (data.Count == 12)
                Configurator.Global.I.DC.ConfirmRequest(gen_inst_map + idx * 12, data);
        }

        public override void PutGenericList(int inst, int idx, List<short> data)
        {
            // A list entry must be exactly 3 values, matching the 3-register stride inside the
            // instrument's 12-register block.
            if (data.Count == 3)
                Configurator.Global.I.DC.ConfirmRequest(gen_list + inst * 12 + idx * 3, data);
        }

        public override void PutGenericIP(int idx, List<short> data)
        {
            if (data.Count == 5)
                Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + idx * 5, data);
        }

        public override void PutGenericBlockWrite(int idx, List<short> data)
        {
            if (data.Count == 5)
                Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + idx * 5, data);
        }
        #endregion

        #region MenuEdit
        // Menu determines which of the big 20 menu items we're using
        // idx determines which of the options User chooses off of the list by the way, we did this in order of modbus tables
        // I took the dataobject indices from 8028, so the correlation should be intact
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, LoginLevel ll)
        {
            // Each menuidx is the position of one entry in the instrument's menu list, so
            // reordering that list needs the same change here. Only some handlers receive
            // submenuidx or the login level.
            switch (menuidx)
            {
                // Program edit, burnoff toggle and auxiliary instruments toggle have no edit
                // handler here and return an empty list.
                case 0:  // Program Edit
                    return new List<DataPair>();
                case 1:  // CO entry
                    return EditBurnoff(idx, ref data);
                case 2:  // Burnoff toggle
                    return new List<DataPair>();
                case 3:  // Auxiliary instruments toggle
                    return new List<DataPair>();
                case 4:  // Manual event control
                    return EditManualEvent(idx, ref data);
                case 5:  // Probe burnoff setup
                    return EditProbeSetup(idx, ref data);
                case 6: // PID setup
                    // The PID, zone, alarm, input, output, valve, curve, alternate PID and AI
                    // setup handlers also take submenuidx. It picks which group of registers the
                    // row index applies to.
                    return EditPIDSetup(idx, ref data, submenuidx);
                case 7: // Event run program setup
                    return EditEventRunProgramSetup(idx, ref data);
                case 8: // Zone TC Setup
                    return EditLoadTCSetup(idx, ref data);
                case 9: // Port Setup
                    return EditPortSetup(idx, ref data);
                case 10: // slave instrument setup
                    return EditInstrumentSetup(idx, ref data);
                case 11: // Zone assignments
                    return EditZoneAssignment(idx, ref data, submenuidx);
                case 12: // furnace setup
                    return EditFurnaceSetup(idx, ref data);
                case 13: // wait limits
                    return EditWaitLimits(idx, ref data);
                case 14: // furnace name
                    return EditFurnaceName(idx, ref data);
                case 15: // alarm setup
                    return EditAlarmSetup(idx, ref data, submenuidx);
                case 16: // relay assignments
                    return EditRelayAssignment(idx, ref data);
                case 17: // relay setpoints
                    return EditRelaySetpoints(idx, ref data);
                case 18: // analog input setup
                    return EditInputSetup(idx, ref data, submenuidx);
                case 19: // retransmit outputs
                    return EditOutputSetup(idx, ref data, submenuidx);
                case 20: // passcodes
                    return EditPasscode(idx, ref data);
                case 21: // changeable IP address
                    return EditIPAddress(idx, ref data);
                case 22: // control offsets
                    return EditEventControl(idx, ref data);
                case 23: // valve setup
                    return EditValveSetup(idx, ref data);
                case 24: // valve inputs
                    return EditValveInputs(idx, ref data, submenuidx);
                case 25: // menu security option
                    return EditMenuSecurity(idx, ref data);
                case 26: // option 20 curve entry
                    return EditCurveEntry(idx, ref data, submenuidx);
                case 27: // option 21 alternate PID
                    return EditAlternatePID(idx, ref data, submenuidx);
                case 28: // option 22 AI setup
                    return EditAISetup(idx, ref data, submenuidx);
                case 29: // option 23 cal inputs
                    // Only the calibration and tuning assistant handlers receive the login level.
                    return EditAIConfiguration(idx, ref data, ll);  // get the discrete inputs
                case 30: // option 24 ADAM Offset
                    return EditADAMOffset(idx, ref data);
                case 31: // option 25 Aux SP Config
                    return EditAuxSPConfig(idx, ref data);
                case 32: // option 26 Analog Cal Correction Curves for 3 ai pairs
                    return EditTCCorrection(idx, ref data);
                case 33:  // option 27 Tuning Assistant
                    return EditTuningAssistant(idx, ref data, ll);
                case 34: // option 28 Serial Communications
                    return EditDF1Setup(idx, ref data);
                case 35: // option 29 Generic Tables
                    return EditGenericTables(idx, ref data);
                case 36: // option 30 input correction
                    return EditAICorrection(idx, ref data);
                case 37: // option 31 Instrument Calculations
                  return EditInstrumentCalculations(idx, ref data);
                default:
                    return new List<DataPair>();


            }

        }
        #endregion MenuEdit

        #region edit functions
        /// <summary>
        /// Each choice asks for confirmation and then writes one command value to Probe_seq. If the
        /// user declines, the list comes back empty. If the user confirms, it returns one row
        /// naming the register and the value written.
        /// </summary>
        List<DataPair> EditBurnoff(int idx, ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();

            // Replaced with a new list on every call, so a declined prompt leaves _w empty and the
            // check below adds no row.
            _w = new List<short>();
            switch (idx)
            {
                case 0:
                    if (MessageBox.Show("Initiate probe burnoff?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Command values written to Probe_seq: 1 starts a burnoff, 6 starts an
                        // impedance test and 0 cancels.
                        _w.Add( 1);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    }
                    break;
                case 1:
                    if (MessageBox.Show("Initiate impedance test?", "Impedance test", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(6);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    }
                    break;
                case 2:
                    if (MessageBox.Show("Cancel probe test?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(0);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    }
                    break;
                default:
                    return new List<DataPair>();
            }
            // The returned row uses the register number as its label and the written value as its
            // text, not a display label.
            if (_w.Count > 0)
            {
                pairs.Add(new DataPair(Probe_seq.ToString(), _w[0].ToString()));
            }
            return pairs;

        }


        /// <summary>
        /// Indexes 16 and 17 force every event off or on with one write to SPP_evts_sp. Every other
        /// index toggles a single event through _df.EditOnOff.
        /// </summary>
        List<DataPair> EditManualEvent(int idx, ref short[] data)
        {
            List<DataPair> pairs = new List<DataPair>();

            switch (idx)
            {
                case 16:  // force off
                    if (MessageBox.Show("Force all events off.  Are you sure?", "Event Control",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Reuses the shared _w buffer and clears it, so the write sends only this
                        // one value.
                        _w.Clear();
                        _w.Add( 0);
                        Configurator.Global.I.DC.ConfirmRequest(SPP_evts_sp, _w);
                        pairs.Add(new DataPair(SPP_evts_sp.ToString(), "0"));
                    }
                    break;
                case 17:  // force on
                    if (MessageBox.Show("Force all events on.  Are you sure?", "Event Control",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Clear();
                        // -1 sets all 16 bits of the event word, so every event is switched on at
                        // once.
                        _w.Add( -1);
                        Configurator.Global.I.DC.ConfirmRequest(SPP_evts_sp, _w);
                        pairs.Add(new DataPair(SPP_evts_sp.ToString(), "-1"));
                    }
                    break;
                default:  // individual events
                    // The row index goes straight to EditOnOff together with SPP_evts_sp, so rows
                    // 0 to 15 must stay in event order.
                    return _df.EditOnOff(ref data, SPP_evts_sp, idx);
            }
            return pairs;
        }
        #endregion

    }
}
