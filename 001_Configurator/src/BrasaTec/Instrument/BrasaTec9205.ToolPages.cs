/*
 * Builds the configuration pages and edit handlers for one instrument type on top of
 * InstrumentBase. Page builders turn the register array into DataPair rows, each either a label,
 * text, register address and raw word, or a clickable "click" row, and several of them rebuild the
 * shared _pollmap by calling StandardMap, adding extra addresses and then calling UpdatePollmap.
 * EditMenuItem routes a menu index to an edit handler. A handler either opens a dialog and returns
 * the pairs to write, or asks for confirmation and sends words itself through
 * Global.I.DC.ConfirmRequest, returning an empty list. CalculateAccumulatedOutput joins three
 * 16-bit words from the active device into one scaled total, and the PID editor's reset actions
 * zero those same three-word blocks.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using Configurator;
namespace BrasaTec.Instrument
{
    public partial class BrasaTec9205 : InstrumentBase
    {
        #region Generic Device Specific Setup
        /// <summary>
        /// Returns three clickable curve rows. When the global poll-map flag is false, it appends
        /// AIB_TC_ext1_T1 to the standard map and pushes it with UpdatePollmap. It leaves the flag
        /// as it is, so the rebuild repeats on each call until some other page sets it. Unlike
        /// AICorrectionCurves, it does not clear _pollmap first or take its lock.
        /// </summary>
        private List<DataPair> TCCorrectionCurves(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();
            s.Add(new DataPair("Curve 1", "click"));
            s.Add(new DataPair("Curve 2", "click"));
            s.Add(new DataPair("Curve 3", "click"));
            if (!Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(AIB_TC_ext1_T1);
                UpdatePollmap();
            }
            return s;
        }
        /// <summary>
        /// Returns three clickable rows and reads nothing from data or the poll map.
        /// </summary>
        private List<DataPair> GenericInstrumentSetup(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();
            s.Add(new DataPair("Configure Generic Instruments", "click"));
            s.Add(new DataPair("Configure IP Addresses", "click"));
            s.Add(new DataPair("Configure Block Writes", "click"));
            return s;
        }
        private List<DataPair> DF1Setup(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();
            // Each row carries its label, the displayed text, the register address and the raw
            // word, so the address and original value travel with the row.
            s.Add(new DataPair("My node", data[PLCMyNode].ToString(), PLCMyNode, data[PLCMyNode]));
            s.Add(new DataPair("PLC node", data[PLCNode].ToString(), PLCNode, data[PLCNode]));
            // The read and write table numbers share the PLCTbl word: the low byte is the read
            // table and the high byte is the write table. For a word of 0x0A05, this row shows 5
            // and the next row shows 10. Both rows carry the same address and the same raw word.
            s.Add(new DataPair("PLC read table", (data[PLCTbl] & 0xff).ToString(), PLCTbl, data[PLCTbl]));
            // The short is widened to int with sign extension before masking, yet the mask still
            // limits the result to 0 through 255. For -1 (0xFFFF), the mask gives 0xFF00 and the
            // shift gives 255.
            s.Add(new DataPair("PLC write table", ((data[PLCTbl] & 0xff00) >> 8).ToString(), PLCTbl, data[PLCTbl]));
            s.Add(new DataPair("PLC intermessage delay (ms)", data[PLC_IMD_V].ToString(), PLC_IMD_V, data[PLC_IMD_V]));
            // Only while the flag is unset does this add register 800 to the standard map and push
            // the map. The flag itself is left unchanged here.
            if (!Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(800);
                UpdatePollmap();
            }
            return s;
        }
        private List<DataPair> TuningAssistant(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();
            s.Add(new DataPair("Tuning Assistant", "click"));
            return s;
        }
        private List<DataPair> CalibrationLog(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();
            s.Add(new DataPair("This feature not yet implemented", ""));
            StandardMap();
            _pollmap.Add(CAL_log);
            _pollmap.Add(CAL_log + 100);
            return s;
        }
        /// <summary>
        /// Rebuilds the poll map on every call, with no flag check, adding blocks at W2_SL_PV1 and
        /// W2_SL_PV1 + 300 before listing 50 rows. Rows 0 to 24 are the write offsets and rows 25
        /// to 49 are the read offsets, in that order.
        /// </summary>
        private List<DataPair> PLCDataMapping(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();

            StandardMap();
            _pollmap.Add(W2_SL_PV1);
            _pollmap.Add(W2_SL_PV1 + 300);
            UpdatePollmap();

            // Write offset i maps to register W2_SL_PV1 + 350 + i, so offsets 0 to 24 cover +350
            // through +374. Each row keeps its own register and raw word.
            for (int i = 0; i < 25; i++)
                s.Add(new DataPair("9205 Write, offset " + i.ToString(), data[W2_SL_PV1 + 350 + i].ToString(), W2_SL_PV1 + 350 + i, data[W2_SL_PV1 + 350 + i]));

            // Read offset i maps to W2_SL_PV1 + 300 + i. For example, read offset 3 is register
            // W2_SL_PV1 + 303 and is row 28 of the list.
            for (int i = 0; i < 25; i++)
                s.Add(new DataPair("9205 Read, offset " + i.ToString(), data[W2_SL_PV1 + 300 + i].ToString(), W2_SL_PV1 + 300 + i, data[W2_SL_PV1 + 300 + i]));

            return s;
        }
        /// <summary>
        /// This is the only page in this group that both clears the map before rebuilding and marks
        /// it initialized.
        /// </summary>
        private List<DataPair> AICorrectionCurves(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();
            s.Add(new DataPair("Input 1", "click"));
            s.Add(new DataPair("Input 2", "click"));
            s.Add(new DataPair("Input 3", "click"));

            if (!Global.I.PollmapInitialized)
            {
                // The clear and rebuild happen under the lock on the _pollmap list, so code that
                // locks the same list never sees it half-built. UpdatePollmap runs only after the
                // lock is released.
                lock (_pollmap) // clear and build new pollmap entries
                {
                    _pollmap.Clear();
                    StandardMap();
                    _pollmap.Add(TC_CORR1_T1);
                }
                UpdatePollmap();  //update pollmap to active device
                // Setting the flag makes later calls here, and to the other flag-checked pages,
                // skip their rebuild until something clears it again.
                Global.I.PollmapInitialized = true;
            }
            return s;
        }
        /// <summary>
        /// Rebuilds the map on every call. It then shows the calculation-time word and a clickable
        /// entry for the detailed calculation setup.
        /// </summary>
        private List<DataPair> InstrumentCalculations(ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();

            StandardMap();
            _pollmap.Add(600);
            // Adds sixteen blocks spaced 100 apart: i from 0 to 15 adds Inst_calc, Inst_calc +
            // 100, and so on up to Inst_calc + 1500. Register 600 is added just before them.
            for (int i = 0; i < 16; i++)
                _pollmap.Add(Inst_calc + (i * 100));
            UpdatePollmap();

            // The raw word at Inst_calc_enable is shown unscaled. The caption marks 0 as the
            // disabled value.
            s.Add(new DataPair("Calculation Time (0 = disabled)", data[Inst_calc_enable].ToString(), Inst_calc_enable, data[Inst_calc_enable]));
            s.Add(new DataPair("Configure Instrument Calculations", "click"));
            return s;
        }
        #endregion

        #region Device Specific Calculations
        /// <summary>
        /// Returns -1 when data[0] of the active device is not above cal_port. Otherwise it returns
        /// the accumulator total rounded to one decimal. It reads Global.I.ActiveDevice.data, not a
        /// passed array. Each loop's accumulator is three consecutive words, least significant
        /// first. The positive total starts at PO_acc1P + Loop*3 and the other starts at PO_acc1 +
        /// Loop*3, so Loop 1 reads words +3, +4 and +5.
        /// </summary>
        private double CalculateAccumulatedOutput(int Loop, bool positive)  // Loop is zero-indexed
        {
            double result = -1;
            long value = 0;

            if (Global.I.ActiveDevice.data[0] > cal_port)  //encoding supports these features
            {
                // Once the gate passes, the result restarts from 0 so the -1 marker is not added
                // into the sum.
                result = 0;
                if (positive)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // The words are signed shorts, so adding 65536 to a negative one gives its
                        // unsigned value: -1 becomes 65535 and -32768 becomes 32768.
                        if (Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i] < 0)
                            value = Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i] + 65536;
                        else
                            value = Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i];

                        // Word i is scaled by 65536 to the power i, so word 2 is weighted
                        // 4294967296. For example, words {10, 1, 1} give (10 + 65536 +
                        // 4294967296) / 10 = 429503284.2.
                        if (i > 0)
                            value = value << (16 * i);

                        // Dividing each term by 10 before summing gives the total with one implied
                        // decimal place. The long holds the largest term, 65535 << 32, which is
                        // below 2^48, so the double conversion is exact.
                        result += Convert.ToDouble(value) / 10.0;
                    }
                }
                else
                {
                    // Uses the same decoding as the positive branch, but starts at PO_acc1 for the
                    // same loop.
                    for (int i = 0; i < 3; i++)
                    {
                        if (Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i] < 0)
                            value = Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i] + 65536;
                        else
                            value = Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i];

                        if (i > 0)
                            value = value << (16 * i);

                        result += Convert.ToDouble(value) / 10.0;
                    }
                }
                // Rounding to one decimal removes the binary fraction noise left by adding tenths,
                // such as 0.1 + 0.2.
                result = Math.Round(result, 1);
            }
            return result;
        }
        #endregion

        #region Configuration Menu Functions
        /// <summary>
        /// Maps the top-level menu index to its edit handler. Only cases 6, 11, 14, 17, 18, 24, 25
        /// and 26 receive submenuidx, and only cases 27 and 33 receive the login level. Cases 0, 2,
        /// 3 and 34, plus any unknown index, return an empty list without opening anything.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, LoginLevel ll)
        {
            switch (menuidx)
            {
                case 0: return new List<DataPair>();  // Home

                case 1: return EditBurnoff(idx, ref data); // Probe burnoff
                case 2: return new List<DataPair>();  // Histories
                case 3: return new List<DataPair>();  // Messages
                case 4: return EditManualEvent(idx, ref data); // Manual Events
                case 5: return EditProbeSetup(idx, ref data); // Probe setup
                case 6: return EditPIDSetup(idx, ref data, submenuidx); // PID Configuration
                case 7: return EditEventRunProgramSetup(idx, ref data); // Event Run Program Setup
                case 8: return EditLoadTCSetup(idx, ref data);  // Load T/C Setup
                case 9: return EditPortSetup(idx, ref data);    // Port Setup
                case 10: return EditInstrumentSetup(idx, ref data);  // Instrument Setup
                case 11: return EditZoneAssignment(idx, ref data, submenuidx); // Zone Assignment
                case 12: return EditFurnaceSetup(idx, ref data);  // Furnace Setup
                case 13: return EditWaitLimits(idx, ref data);  // Limits Setup
                case 14: return EditAlarmSetup(idx, ref data, submenuidx); // Alarm
                case 15: return EditRelayAssignment(idx, ref data);     // Relays
                case 16: return EditRelaySetpoints(idx, ref data);  // Relay Setpoints
                case 17: return EditInputSetup(idx, ref data, submenuidx);    // Input menu - ain1, ain2, ssr out 
                case 18: return EditOutputSetup(idx, ref data, submenuidx); // analog outputs
                case 19: return EditPasscode(idx, ref data);     // passcode
                case 20: return EditIPAddress(idx, ref data);    // IP address
                case 21: return EditRedundantTCSetup(idx, ref data); // redundant TC setup
                case 22: return EditEventControl(idx, ref data);    // Event Control
                case 23: return EditMenuSecurity(idx, ref data); // Security

                case 24: return EditCurveEntry(idx, ref data, submenuidx);    // T/C correction curves
                case 25: return EditAlternatePID(idx, ref data, submenuidx);  //alt pid setup
                case 26: return EditAISetup(idx, ref data, submenuidx);       // Analog input 
                case 27: return EditAIConfiguration(idx, ref data, ll);       // Aux input setup
                case 28: return EditADAMOffset(idx, ref data);  // ADAM offset
                case 29: return EditAuxSPConfig(idx, ref data); // aux setpoint config
                case 30: return EditTCCorrection(idx, ref data); // TC correction
                case 31: return EditGenericInstrumentSetup(idx, ref data);  // Generic Instrument Setup
                case 32: return EditDF1Setup(idx, ref data);  // DF1
                case 33: return EditTuningAssistant(idx, ref data, ll);  // Tuning assistant
                case 34: return new List<DataPair>();
                case 35: return EditPLCDataMapping(idx, ref data);   // PLC Data Mapping
                case 36: return EditAICorrection(idx, ref data); // AI correction curves
                case 37: return EditInstrumentCalculations(idx, ref data);  //Instrument Calculations

                default: return new List<DataPair>();
            }
        }
        /// <summary>
        /// _w is a field that is replaced on each call. After the user confirms, one word is sent
        /// to Probe_seq: 1 to start burnoff, 6 for the impedance test, or 0 to cancel a running
        /// test. Choosing No sends nothing.
        /// </summary>
        private List<DataPair> EditBurnoff(int idx, ref short[] data)
        {
            _w = new List<short>();
            List<DataPair> s = new List<DataPair>();
            switch (idx)
            {
                case 0: if (MessageBox.Show("Initiate probe burnoff?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(1);
                        Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    } break;
                case 1: if (MessageBox.Show("Initiate impedance test?", "Impedance test", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(6);
                        Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    } break;
                case 2: if (MessageBox.Show("Cancel probe test?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(0);
                        Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    } break;
                default: return new List<DataPair>();
            }
            // Reports one pair, the Probe_seq address as text and the value sent, only when a word
            // was queued. A declined prompt returns an empty list.
            if (_w.Count > 0) s.Add(new DataPair(Probe_seq.ToString(), _w[0].ToString()));
            return s;
        }
        /// <summary>
        /// Rows 0 to 15 toggle single manual events through _df.EditOnOff on register 25014, with
        /// idx as the position. Row 16 forces all events off by writing 0. Rows 17 and above force
        /// all on by writing -1, which as a 16-bit word is 0xFFFF with every bit set. The force
        /// branches return an empty list because ConfirmRequest sends the word directly.
        /// </summary>
        private List<DataPair> EditManualEvent(int idx, ref short[] data)
        {
            _w = new List<short>();
            List<DataPair> s = new List<DataPair>();
            if (idx < 16)   // Manual Event on/off
            {
                return _df.EditOnOff(ref data, 25014, idx);
            }
            else
            {
                if (idx == 16)
                {
                    if (MessageBox.Show("Force all events off.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(0);
                        Global.I.DC.ConfirmRequest(25014, _w);
                    }
                }
                else
                {
                    if (MessageBox.Show("Force all events ON.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(-1);
                        Global.I.DC.ConfirmRequest(25014, _w);
                    }
                }
            }
            return s;
        }
        /// <summary>
        /// Each numeric case opens frmEditNumber with its register and limits. On OK it returns one
        /// pair of register address and new value as text, and on Cancel it returns an empty list.
        /// The interval limit of 10080 minutes is seven days.
        /// </summary>
        private List<DataPair> EditProbeSetup(int idx, ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();
            frmEditNumber dlgNUM;

            switch (idx)
            {
                case 0: dlgNUM = new frmEditNumber("Enter new burnoff time (sec)", BO_time, 0, 600);
                    if (dlgNUM.ShowDialog() == DialogResult.OK) s.Add(new DataPair(BO_time.ToString(), dlgNUM.NewValue().ToString()));
                    break;
                case 1: dlgNUM = new frmEditNumber("Enter new burnoff recovery wait time (sec)", BO_rec_wait, 0, 300);
                    if (dlgNUM.ShowDialog() == DialogResult.OK) s.Add(new DataPair(BO_rec_wait.ToString(), dlgNUM.NewValue().ToString()));
                    break;
                case 2: dlgNUM = new frmEditNumber("Enter new burnoff interval (min)", BO_interval, 0, 10080);
                    if (dlgNUM.ShowDialog() == DialogResult.OK) s.Add(new DataPair(BO_interval.ToString(), dlgNUM.NewValue().ToString()));
                    break;
                case 3: dlgNUM = new frmEditNumber("Enter new minimum millivolts", BO_min_MV, 0, 2000);
                    if (dlgNUM.ShowDialog() == DialogResult.OK) s.Add(new DataPair(BO_min_MV.ToString(), dlgNUM.NewValue().ToString()));
                    break;
                case 4: dlgNUM = new frmEditNumber("Enter new maximum temperature", BO_max_TC, 0, 4000);
                    if (dlgNUM.ShowDialog() == DialogResult.OK) s.Add(new DataPair(BO_max_TC.ToString(), dlgNUM.NewValue().ToString()));
                    break;
                // Case 5 switches position 0 of Dig_IN_usage between the labels "event" and "start
                // BO" through ToggleEdit.
                case 5: s = _df.ToggleEdit(ref data, Dig_IN_usage, "event", "start BO", 0);
                    break;
                default: return new List<DataPair>();
            }
            return s;
        }
        private List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> s = new List<DataPair>();
            frmEditList dlgLST;
            // sub_idx picks the loop, and each register family has its own stride. Prop_band,
            // Reset, Rate, Cycle_time and the switch points step by 5. Control_mode, the integral
            // preset and the output limits step by 4. The setpoint limits step by 2 and the
            // accumulators by 3. For loop 1, the proportional band is Prop_band + 5 and the mode
            // word is Control_mode + 4.
            int offset = sub_idx * 5;
            List<short> values = new List<short>();
            // data[12] == 9 selects a layout with cascade items at 10 and 11. Every item from 10
            // onward therefore has a different index in the two branches. For example, the yes/no
            // with argument 5 is idx 12 here but idx 10 in the other branch, and the accumulator
            // resets are 20 and 21 here but 19 and 20 there.
            if (data[12] == 9)
            {   // event driven setpoint
                switch (idx)
                {
                    case 0: s = _df.EditNumber("Enter new proportional band", Prop_band + offset, 1, 999); break;
                    // When this loop's proportional band word is 0, the same Reset and Rate
                    // registers are offered as hysteresis and deadband, with different limits from
                    // the reset and rate prompts.
                    case 1: if (data[Prop_band + offset] == 0) s = _df.EditNumber("Enter new hysteresis", Reset + offset, 1, 100);
                        else s = _df.EditNumber("Enter new reset", Reset + offset, 2, 100);
                        break;
                    case 2: if (data[Prop_band + offset] == 0) s = _df.EditNumber("Enter new deadband", Rate + offset, 0, 1000);
                        else s = _df.EditNumber("Enter new rate", Rate + offset, 2, 100);
                        break;
                    case 3: List<string> mode = new List<string>();
                        mode.Add("dual reverse; gas/air or heat/cool");
                        mode.Add("single reverse; heat");
                        mode.Add("dual direct; dewpoint gas/air");
                        mode.Add("single direct; cool");
                        // The four mode labels are stored in this loop's Control_mode word. Cases
                        // 6, 9 and 12 to 15 address the same word with other second arguments (9,
                        // 8, 5, 6, 7 and 3), so several settings share one register.
                        dlgLST = new frmEditList(ref data, Control_mode + (sub_idx * 4), 0, 2, mode);
                        if (dlgLST.ShowDialog() == DialogResult.OK) { s = dlgLST.WriteValues(); }
                        break;
                    // In the five-argument EditNumber, the third value sets decimal places, as the
                    // switch-point comments state. Here it is 0 with limits of -100 to 100.
                    case 4: s = _df.EditNumber("Enter new integral preset", integral_preset + (sub_idx * 4), 0, -100, 100); break;
                    case 5: s = _df.EditNumber("Enter new cycle time", Cycle_time + offset, 0, 300); break;
                    case 6: List<string> output = new List<string>();
                        output.Add("OFF");
                        output.Add("80%");
                        output.Add("70%");
                        output.Add("60%");
                        output.Add("50%");
                        output.Add("40%");
                        output.Add("30%");
                        output.Add("20%");
                        dlgLST = new frmEditList(ref data, Control_mode + (sub_idx * 4), 9, 3, output);
                        if (dlgLST.ShowDialog() == DialogResult.OK) { s = dlgLST.WriteValues(); }
                        break;
                    case 7: s = _df.EditNumber("Enter new low limit", Control_low_limit + (sub_idx * 4), 0, -100, 100); break;
                    case 8: s = _df.EditNumber("Enter new high limit", Control_high_limit + (sub_idx * 4), 0, -100, 100); break;
                    case 9: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 8); break;
                    case 10:
                        // The cascade setpoint limits exist only for sub_idx 1. For any other loop
                        // the case just breaks and returns the empty list.
                        if (sub_idx == 1) // cascade
                            s = _df.EditNumber("Enter new SP lower limit (cascade)", 32, 0, -9999, 9999);      // negative is allowed
                        break;
                    case 11:
                        if (sub_idx == 1) // cascade
                            s = _df.EditNumber("Enter new SP upper limit (cascade)", CC_SP_UL, 0, -9999, 9999);      // negative is allowed
                        break;
                    case 12: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 5); break;
                    case 13: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 6); break;
                    case 14: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 7); break;
                    case 15: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 3); break;

                    case 16:
                        if (sub_idx == 0) // primary loop configuration
                        {
                            // For the primary loop, data[12] values of 0, 8 or 10 give two
                            // decimals within ±100, and any other value gives whole numbers within
                            // ±9999. In this branch data[12] is 9, so only the whole-number form
                            // is reached.
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    s = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 2, -100, 100);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    s = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 0, -9999, 9999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 0, -9999, 9999); // allow negative values for all except proportion
                        break;
                    case 17:
                        if (sub_idx == 0) // primary loop configuration
                        {
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    s = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 2, -100, 100);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    s = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 0, -9999, 9999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 0, -9999, 9999); // allow negative values for all except proportion
                        break;
                    case 18:
                        if (sub_idx == 0) // primary loop configuration
                        {
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    // Inside the primary-loop branch sub_idx is 0, so LP_SP_LL +
                                    // sub_idx*2 is LP_SP_LL itself.
                                    s = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + (sub_idx * 2), 2, -100, 100);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    s = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + (sub_idx * 2), 0, -9999, 9999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + (sub_idx * 2), 0, -9999, 9999); // allow negative values for all except proportion
                        break;
                    case 19:
                        if (sub_idx == 0) // primary loop configuration
                        {
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    // The upper limit allows a wider range than the lower limit:
                                    // ±300 with two decimals, or ±29999 as whole numbers.
                                    s = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + (sub_idx * 2), 2, -300, 300);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    s = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + (sub_idx * 2), 0, -29999, 29999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + (sub_idx * 2), 0, -29999, 29999); // allow negative values for all except proportion
                        break;
                    // Resetting the accumulators needs data[0] above 239. It writes three zero
                    // words starting at PO_acc1P + sub_idx*3, which is the block
                    // CalculateAccumulatedOutput reads for this loop. Button2 makes No the default
                    // answer. The list stays empty because ConfirmRequest sends the words.
                    case 20: if (data[0] > 239)  // after 2.39
                        {
                            if (MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                values.Add(0); values.Add(0); values.Add(0);
                                Global.I.DC.ConfirmRequest(PO_acc1P + (sub_idx * 3), values);
                            }
                        }
                        else
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        break;
                    // Same as the positive reset, but it zeroes the three words starting at
                    // PO_acc1 + sub_idx*3.
                    case 21: if (data[0] > 239)  // after 2.39
                        {
                            if (MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                values.Add(0); values.Add(0); values.Add(0);
                                Global.I.DC.ConfirmRequest(PO_acc1 + (sub_idx * 3), values);
                            }
                        }
                        else
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        break;
                    default: return new List<DataPair>();
                }
            }
            else
            {
                switch (idx)           // This structure reflects the tuning availability
                {
                    case 0: s = _df.EditNumber("Enter new proportional band", Prop_band + offset, 1, 999); break;
                    case 1: if (data[Prop_band + offset] == 0)
                            s = _df.EditNumber("Enter new hysteresis", Reset + offset, 1, 100);
                        else
                            s = _df.EditNumber("Enter new reset", Reset + offset, 2, 100);
                        break;
                    case 2: if (data[Prop_band + offset] == 0)
                            s = _df.EditNumber("Enter new deadband", Rate + offset, 0, 1000);
                        else
                            s = _df.EditNumber("Enter new rate", Rate + offset, 2, 100);
                        break;
                    case 3: List<string> mode = new List<string>();
                        mode.Add("dual reverse; gas/air or heat/cool");
                        mode.Add("single reverse; heat");
                        mode.Add("dual direct; dewpoint gas/air");
                        mode.Add("single direct; cool");
                        dlgLST = new frmEditList(ref data, Control_mode + (sub_idx * 4), 0, 2, mode);
                        if (dlgLST.ShowDialog() == DialogResult.OK)
                        {
                            s = dlgLST.WriteValues();
                        }
                        break;
                    case 4: s = _df.EditNumber("Enter new integral preset", integral_preset + (sub_idx * 4), 0, -100, 100); break;
                    case 5: s = _df.EditNumber("Enter new cycle time", Cycle_time + offset, 0, 300); break;
                    case 6: List<string> output = new List<string>();
                        output.Add("OFF");
                        output.Add("80%");
                        output.Add("70%");
                        output.Add("60%");
                        output.Add("50%");
                        output.Add("40%");
                        output.Add("30%");
                        output.Add("20%");
                        dlgLST = new frmEditList(ref data, Control_mode + (sub_idx * 4), 9, 3, output);
                        if (dlgLST.ShowDialog() == DialogResult.OK) { s = dlgLST.WriteValues(); }
                        break;
                    case 7: s = _df.EditNumber("Enter new low limit", Control_low_limit + (sub_idx * 4), 0, -100, 100); break;
                    case 8: s = _df.EditNumber("Enter new high limit", Control_high_limit + (sub_idx * 4), 0, -100, 100); break;
                    case 9: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 8); break;
                    // Without the two cascade items, the yes/no settings with arguments 5, 6, 7
                    // and 3 move up to idx 10 through 13.
                    case 10: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 5); break;
                    case 11: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 6); break;
                    case 12: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 7); break;
                    case 13: s = _df.EditYesNo(ref data, Control_mode + (sub_idx * 4), 3); break;
                    // Uses the same decimal-place and range choice as the event-driven branch.
                    // Here data[12] can be 0, 8 or 10, so the two-decimal ±100 form is reachable.
                    case 14: if (sub_idx == 0) // primary loop configuration
                        {
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    s = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 2, -100, 100);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    s = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 0, -9999, 9999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 0, -9999, 9999); // allow negative values for all except proportion
                        break;
                    case 15:
                        if (sub_idx == 0) // primary loop configuration
                        {
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    s = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 2, -100, 100);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    s = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 0, -9999, 9999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 0, -9999, 9999); // allow negative values for all except proportion
                        break;
                    case 16:
                        if (sub_idx == 0) // primary loop configuration
                        {
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    s = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + (sub_idx * 2), 2, -100, 100);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    s = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + (sub_idx * 2), 0, -9999, 9999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + (sub_idx * 2), 0, -9999, 9999); // allow negative values for all except proportion
                        break;
                    case 17:
                        if (sub_idx == 0) // primary loop configuration
                        {
                            switch (data[12])
                            {
                                case 0:
                                case 8:
                                case 10:
                                    s = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + (sub_idx * 2), 2, -300, 300);    // 2 decimal places for high and low proportional bands
                                    break;
                                case 9:
                                default:
                                    // In this branch the upper limit accepts -9999 to 29999,
                                    // unlike the symmetric ±29999 in the event-driven branch.
                                    s = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + (sub_idx * 2), 0, -9999, 29999); // allow negative values for all except proportion band
                                    break;
                            }
                        }
                        else // 2 - secondary or cascade loop configuration
                            s = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + (sub_idx * 2), 0, -9999, 29999); // allow negative values for all except proportion
                        break;
                    // Setpoint source choice, stored in Control_mode with arguments 12 and 2. The
                    // first two labels both read "internal", so two stored values display alike.
                    // This item appears only in this branch.
                    case 18: List<string> setpt = new List<string>();
                        setpt.Add("internal");
                        setpt.Add("internal");
                        setpt.Add("external");
                        dlgLST = new frmEditList(ref data, Control_mode + (sub_idx * 4), 12, 2, setpt);
                        if (dlgLST.ShowDialog() == DialogResult.OK)
                        {
                            s = dlgLST.WriteValues();
                        }
                        break;
                    // The same accumulator reset as the event-driven branch, including the data[0]
                    // gate and the three-word zero write, but it sits at idx 19 and 20 here.
                    case 19: if (data[0] > 239)
                        {
                            if (MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                values.Add(0); values.Add(0); values.Add(0);
                                Global.I.DC.ConfirmRequest(PO_acc1P + (sub_idx * 3), values);
                            }
                        }
                        else
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        break;
                    case 20: if (data[0] > 239)
                        {
                            if (MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                values.Add(0); values.Add(0); values.Add(0);
                                Global.I.DC.ConfirmRequest(PO_acc1 + (sub_idx * 3), values);
                            }
                        }
                        else
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        break;
                    default: return new List<DataPair>();
                }
            }
            return s;
        }
        /// <summary>
        /// Only idx 0 is editable. It sets register 25322 to a value from 0 to 300, and the prompt
        /// marks 0 as the buffered program.
        /// </summary>
        private List<DataPair> EditEventRunProgramSetup(int idx, ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();

            switch (idx)
            {
                case 0: s = _df.EditNumber("Enter program to run (0 for buffered)", 25322, 0, 0, 300); break;
                default: return new List<DataPair>();
            }

            return s;
        }
        /// <summary>
        /// Idx 0 picks one of three load T/C modes stored in register 25093. Idx 1 to 16 toggle
        /// positions 0 to 15 of register 25094, so idx 1 gives position 0 and idx 16 gives position
        /// 15. Idx 17 and above toggle register 25095 starting at position 0, so idx 17 gives
        /// position 0.
        /// </summary>
        private List<DataPair> EditLoadTCSetup(int idx, ref short[] data)
        {
            List<DataPair> s = new List<DataPair>();

            if (idx == 0)  // load T/C logic
            {
                List<string> opt = new List<string>();
                opt.Add("off");
                opt.Add("on");
                opt.Add("on + alarms");
                frmEditList dlgLST = new frmEditList(ref data, 25093, -1, 16, opt);
                if (dlgLST.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result returns the dialog's write pairs. Cancel keeps the empty
                    // list.
                    s = dlgLST.WriteValues();
                }
            }
            else
            {
                if (idx > 16)  // enable/disable
                {
                    s = _df.ToggleEdit(ref data, 25095, "not active", "active", idx - 17);// event handler starts at 0
                }
                else
                {
                    s = _df.ToggleEdit(ref data, 25094, "not active", "active", idx - 1);// event handler starts at 0
                }
            }
            return s;
        }

        #endregion
    }
}
