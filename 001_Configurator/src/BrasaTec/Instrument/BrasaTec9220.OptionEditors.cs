/*
 * Menu-item edit handlers for the 9220 instrument. Each takes an item index and usually the
 * register array, and returns the DataPair list produced by an edit. Most handlers work out a
 * register address from a base constant plus a block or bit offset and pass it to a _df helper.
 * The rest open a modal form and return an empty list, leaving any writes to that form. Before
 * several of these forms open, _pollmap is cleared and refilled under its lock, and UpdatePollmap
 * is then called outside the lock, so the form sees the register blocks it reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Configurator;
using Configurator.Calibration_Forms;
using Configurator.Editing_Forms;
using Configurator.Editing_Forms.Generics;
using Configurator.Special_Tools;
using Configurator.Tuning;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9220 : InstrumentBase
    {
        /// <summary>
        /// Gathers twelve words in the order address, mask, gateway, four words each from IP_addr,
        /// IP_mask and IP_gate. It hands them with IP_addr to frmEditIP and returns an empty list
        /// whatever the dialog result.
        /// </summary>
        private List<DataPair> EditIPAddress(int idx, ref short[] data)
        {
            List<short> address = new List<short>();
            for (int i = 0; i < 4; i++)
                address.Add(data[IP_addr + i]);
            for (int i = 0; i < 4; i++)
                address.Add(data[IP_mask + i]);
            for (int i = 0; i < 4; i++)
                address.Add(data[IP_gate + i]);

            frmEditIP editor = new frmEditIP(address, IP_addr);
            editor.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// Items 0 to 4 are single-word number edits on fixed registers. Items 5 and up are rows of
        /// paired state and polarity settings.
        /// </summary>
        private List<DataPair> EditEventControl(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter hold instrument number", hold_inst, 0, 0, 28);
                case 1:
                    return _df.EditNumber("Enter minimum PV", hold_PV_min, 0, 0, 4000);
                case 2:
                    return _df.EditNumber("Enter maximum PV", hold_PV_max, 0, 0, 4000);
                case 3:
                    // The lower bound of -1 admits one value below the 0 to 15 event range, for
                    // both the run and the reset event.
                    return _df.EditNumber("Enter event for program run", event_run, 0, -1, 15);
                case 4:
                    return _df.EditNumber("Enter event for program reset", event_reset, 0, -1, 15);
                default:
                    List<string> states = new List<string> { "inactive", "active" };
                    List<string> polarities = new List<string> { "closed", "open" };
                    // Passes idx - 5 as the position in both event_hold and event_hold_pol, so
                    // item 7 edits position 2 in each list with width 1.
                    return _df.EditDoubleList(ref data, event_hold, states, event_hold_pol, polarities, idx - 5, 1, idx - 5, 1, false);
            }
        }

        /// <summary>
        /// Each gauge owns a 100-word block at VAC_enable + 100 * sub_idx. Within it, +0 is enable,
        /// +1 input, +2 units, +4 zero, +5 span, +6 gas, +7 curve type, +8 display maximum and +38
        /// a second unit choice. For sub_idx 2 the curve type is VAC_enable + 207.
        /// </summary>
        private List<DataPair> EditVacuumGaugeSetup(int idx, ref short[] data, int sub_idx)
        {
            List<string> names = new List<string>();
            List<short> values = new List<short>();
            int offset = 100 * sub_idx;

            switch (idx)
            {
                case 0:
                    return _df.EditYesNo(ref data, VAC_enable + offset, 0);

                case 1:
                    names.AddRange(new[] { "Input 1", "Input 2", "Input 3",
                        "Televac Gauge 1", "Televac Gauge 2", "Televac Gauge 3", "Televac Gauge 4",
                        "Varian Gauge 5" });
                    // When data[0] is 219 or more, six aux analog inputs are appended, giving 14
                    // input choices instead of 8.
                    if (data[0] >= 219)
                    {
                        for (int i = 1; i <= 6; i++)
                            names.Add("Aux Analog Input " + i);
                    }
                    return _df.EditList(ref data, VAC_enable + offset + 1, names, -1, 15);

                case 2:
                    names.AddRange(new[] { "none", "linear log", "Inficon Pirani eq", "linear (any units)" });
                    // Below 219 the list position itself is stored. From 219 an explicit values
                    // list maps each name to a stored code, so codes can skip numbers.
                    if (data[0] < 219)
                        return _df.EditList(ref data, VAC_enable + offset + 7, names, -1, 15);

                    // The names and values lists grow in step, so each position stays paired with
                    // its code. The 233 check runs before the 224 check, which keeps codes
                    // ascending. At data[0] 240 the codes are 0-4, 10-13, 16-20, and picking
                    // Custom Curve 1 stores 16. At 220 only 0-3 and 16-20 are offered.
                    values.AddRange(new short[] { 0, 1, 2, 3 });
                    if (data[0] >= 233)
                    {
                        names.Add("Inficon Cold Cathode eq");
                        values.Add(4);
                    }
                    if (data[0] >= 224)
                    {
                        names.AddRange(new[] { "Televac 7E/R7EM: 1V/dec 10V=10-2t",
                            "Televac 4A/R4AN: 1V/dec 10V=1000t",
                            "Televac 7B/R7BM: 2V/dec 10V=10-3t",
                            "Televac 7F/R7EM: 1V/dec 9V=10-2t" });
                        values.AddRange(new short[] { 10, 11, 12, 13 });
                    }
                    for (int i = 1; i <= 5; i++)
                        names.Add("Custom Curve " + i);
                    values.AddRange(new short[] { 16, 17, 18, 19, 20 });
                    return _df.EditList(ref data, VAC_enable + offset + 7, names, values, -1, 15);

                case 3:
                    names.AddRange(new[] { "air/CO/O2/N2", "Helium", "Neon", "Argon", "Krypton",
                        "Xeon", "H2", "CO2", "water vapor", "freon 12" });
                    return _df.EditList(ref data, VAC_enable + offset + 6, names, -1, 15);

                case 4:
                    names.AddRange(new[] { "torr", "microns", "millibars", "bars", "pascals",
                        "kilopascals", "log of torr", "milli µ" });
                    return _df.EditList(ref data, VAC_enable + offset + 2, names, -1, 15);

                case 5:
                case 6:
                case 7:
                    // The edit format follows the units word at +2. A value of 1 (microns in the
                    // item 4 list) selects vacmicrons and any other value selects ssilogtorr, so
                    // the units should be set before the zero, span and maximum are edited.
                    frmEditScientificNotation.ScientificEditType editType = data[VAC_enable + offset + 2] == 1
                        ? frmEditScientificNotation.ScientificEditType.vacmicrons
                        : frmEditScientificNotation.ScientificEditType.ssilogtorr;
                    if (idx == 5)
                        return _df.EditScientificNumber("Enter new display maximum", VAC_enable + offset + 8, editType);
                    if (idx == 6)
                        return _df.EditScientificNumber("Enter new zero value", VAC_enable + offset + 4, editType);
                    return _df.EditScientificNumber("Enter new span value", VAC_enable + offset + 5, editType);

                case 8:
                    names.AddRange(new[] { "log torr", "torr", "microns", "millibars", "pascals",
                        "high resolution microns" });
                    return _df.EditList(ref data, VAC_enable + offset + 38, names, -1, 15);

                case 9:
                    // The leak-up form gets the 1-based gauge number, one more than sub_idx.
                    frmVacuumLeakupTests leakupTests = new frmVacuumLeakupTests(sub_idx + 1);
                    leakupTests.ShowDialog();
                    return new List<DataPair>();

                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Each security word packs eight 2-bit fields. idx / 8 picks the word and (idx % 8) * 2
        /// the bit position, so idx 19 edits bits 6-7 of Security + 2. Two bits hold the three
        /// levels.
        /// </summary>
        private List<DataPair> EditMenuSecurity(int idx, ref short[] data)
        {
            List<string> levels = new List<string> { "operator", "supervisor", "administrator" };
            return _df.EditList(ref data, Security + idx / 8, levels, idx % 8 * 2, 2);
        }

        /// <summary>
        /// Each curve takes 68 words. Item 0 toggles the curve between none and linear, and items 1
        /// and up are raw signed points at Curve_Data + 68 * sub_idx + idx. For example, sub_idx 1,
        /// idx 3 gives Curve_Data + 71.
        /// </summary>
        private List<DataPair> EditCurveEntry(int idx, ref short[] data, int sub_idx)
        {
            int offset = sub_idx * 68;
            if (idx == 0)
                return _df.ToggleEdit(ref data, Curve_Data + offset, "none", "linear");
            return _df.EditNumber("", Curve_Data + offset + idx, 0, -32768, 32767);
        }

        /// <summary>
        /// Each alternate PID set is six consecutive words, so sub_idx 2 starts at PID_Data + 12.
        /// Item order follows word order, and items outside 0 to 5 return an empty list.
        /// </summary>
        private List<DataPair> EditAlternatePID(int idx, ref short[] data, int sub_idx)
        {
            int offset = PID_Data + sub_idx * 6;
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new proportional band", offset, 1, -1, 999);
                case 1:
                    return _df.EditNumber("Enter new reset", offset + 1, 2, 0, 10);
                case 2:
                    return _df.EditNumber("Enter new rate", offset + 2, 2, 0, 10);
                case 3:
                    return _df.EditNumber("Enter new integral preset", offset + 3, 0, -100, 100);
                case 4:
                    return _df.EditNumber("Enter new high limit", offset + 4, 0, -100, 100);
                case 5:
                    return _df.EditNumber("Enter new low limit", offset + 5, 0, -100, 100);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// A negative idx edits nothing and returns an empty list.
        /// </summary>
        private List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
        {
            if (idx > -1)
            {
                // Item indices fall into three bands of BrasaTecAIInputs each: input type,
                // correction curve, and scale direction. All three bands reduce to the same word,
                // boardOffset plus the input number.
                int boardOffset = BrasaTec_ai_type + sub_idx * BrasaTecAIInputs;
                if (idx < BrasaTecAIInputs)
                    return _df.EditAIBTypes(ref data, boardOffset + idx);
                if (idx < BrasaTecAIInputs * 2)
                    return _df.EditAICorrectionCurves(ref data, boardOffset + idx - BrasaTecAIInputs);
                return _df.ToggleEdit(ref data, boardOffset + idx - BrasaTecAIInputs * 2, "up scale", "down scale", 12);
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// When data[10] is 3, item 0 opens the PVT calibration with its own poll map, and every
        /// later item shifts down one, so item 2 then means full calibration. After the shift,
        /// index 0 is user calibration and index 1 is full calibration. Index 1 needs the uberuser
        /// login. Higher indices open nothing.
        /// </summary>
        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, LoginLevel ll)
        {
            // Called with data[0] before any branch, so it runs for every item, including ones
            // that then return at once.
            AIBBase(data[0]);

            int calibrationIdx = idx;
            if (data[10] == 3)
            {
                if (idx == 0)
                {
                    lock (_pollmap)
                    {
                        _pollmap.Clear();
                        _pollmap.Add(100);
                        _pollmap.Add(BrasaTec_ai);
                        _pollmap.Add(Cal_back);
                        _pollmap.Add(9100);
                    }
                    UpdatePollmap();
                    frmAIBoardCalibrationPVT pvtCalibration = new frmAIBoardCalibrationPVT(ref data, MY_ID);
                    pvtCalibration.ShowDialog();
                    return new List<DataPair>();
                }
                calibrationIdx = idx - 1;
            }

            // The login check comes before the poll map is touched, so a refused full calibration
            // leaves the current poll map unchanged.
            if (calibrationIdx == 1 && ll != LoginLevel.uberuser)
            {
                MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return new List<DataPair>();
            }

            if (calibrationIdx == 0 || calibrationIdx == 1)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(100);
                    _pollmap.Add(200);
                    _pollmap.Add(700);
                    _pollmap.Add(800);
                    _pollmap.Add(20000);
                }
                UpdatePollmap();
                frmBrasaTecAIBCalibration.CalMode mode = calibrationIdx == 0
                    ? frmBrasaTecAIBCalibration.CalMode.user
                    : frmBrasaTecAIBCalibration.CalMode.full;
                // The form is told the model number 9200 and the chosen mode. Both user and full
                // mode share the poll map built just above.
                frmBrasaTecAIBCalibration calibration = new frmBrasaTecAIBCalibration(ref data, mode, 9200);
                calibration.ShowDialog();
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// idx &gt; 40 is checked first, so only items 1 to 40 reach the offset edit, e.g. item 1
        /// edits ADAM_Offset + 0 within -50 to 50, and item 41 maps to BrasaTec_ai_type + 0.
        /// </summary>
        private List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            // Items 41 and up edit correction curves starting at BrasaTec_ai_type. Item 0 is the
            // enable toggle, and items 1 to 40 map to ADAM_Offset + 0 to 39.
            if (idx > 40)
                return _df.EditAICorrectionCurves(ref data, BrasaTec_ai_type + idx - 41);
            if (idx == 0)
                return _df.ToggleEdit(ref data, AIB_off_enable, "no", "yes", 0);
            return _df.EditNumber("Enter new offset value", ADAM_Offset + idx - 1, 1, -50, 50);
        }

        /// <summary>
        /// Items 0 to 2 choose a loop (Off, or 1 to 3) for the words SL_RT_enable1 to SL_RT_enable1
        /// + 2. Every higher item is a full-range signed number at the same base plus idx, e.g. idx
        /// 3 edits SL_RT_enable1 + 3.
        /// </summary>
        private List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            if (idx >= 0 && idx <= 2)
            {
                List<string> loops = new List<string> { "Off", "Loop 1", "Loop 2", "Loop 3" };
                return _df.EditList(ref data, SL_RT_enable1 + idx, loops, -1, 16);
            }
            return _df.EditNumber("Enter new offset value", SL_RT_enable1 + idx, 0, -32768, 32767);
        }

        private List<DataPair> EditTCCorrection(int idx, ref short[] data)
        {
            // Tables are 20 words apart. The first three start at TC_CORR1_T1, and the rest at
            // Televac * 100 + 940, so idx 4 edits Televac * 100 + 960. The form also receives idx
            // itself.
            frmEditNumericDataPairList editor = new frmEditNumericDataPairList(frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            if (idx < 3)
                editor.Offset = TC_CORR1_T1 + idx * 20;
            else
                editor.Offset = Televac * 100 + 940 + (idx - 3) * 20;
            editor.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// The same seven poll blocks are set whatever idx is, then the tuning form runs against
        /// data with MY_ID. Any writes are left to that form.
        /// </summary>
        private List<DataPair> EditTuningAssistant(int idx, ref short[] data, LoginLevel ll)
        {
            lock (_pollmap)
            {
                _pollmap.Clear();
                _pollmap.Add(0);
                _pollmap.Add(100);
                _pollmap.Add(200);
                _pollmap.Add(400);
                _pollmap.Add(800);
                _pollmap.Add(9200);
                _pollmap.Add(9300);
            }
            UpdatePollmap();
            frmTuningAssistant assistant = new frmTuningAssistant(ref data, MY_ID);
            assistant.ShowDialog();
            return new List<DataPair>();
        }

        private List<DataPair> EditDF1Setup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            frmEditNumber editor;
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new node", PLCMyNode, 0, 0, 30000);
                case 1:
                    return _df.EditNumber("Enter new PLC node", PLCNode, 0, 0, 30000);
                case 2:
                    // Items 2 and 3 both edit the single word PLCTbl and differ only in their last
                    // two arguments, 0 to 7 against 8 to 15. A pair is returned only when the
                    // dialog closes with OK, holding PLCTbl and editor.NewValue() as strings.
                    editor = new frmEditNumber("Enter new read table", PLCTbl, 0, 255, 8, 0, 7);
                    if (editor.ShowDialog() == DialogResult.OK)
                        result.Add(new DataPair(PLCTbl.ToString(), editor.NewValue().ToString()));
                    return result;
                case 3:
                    editor = new frmEditNumber("Enter new write table", PLCTbl, 0, 255, 8, 8, 15);
                    if (editor.ShowDialog() == DialogResult.OK)
                        result.Add(new DataPair(PLCTbl.ToString(), editor.NewValue().ToString()));
                    return result;
                case 4:
                    return _df.EditNumber("Update PLC intermessage delay (50 - 5000 ms)", PLC_IMD_V, 0, 50, 5000);
                default:
                    return new List<DataPair>();
            }
        }

        private List<DataPair> EditGenericInstrumentSetup(int idx, ref short[] data)
        {
            // StandardMap runs first, and then six gen_list blocks 100 words apart are appended,
            // from gen_list to gen_list + 500. An idx other than 0 to 2 opens no form but still
            // changes the poll map.
            StandardMap();
            for (int block = 0; block < 6; block++)
                _pollmap.Add(gen_list + block * 100);

            switch (idx)
            {
                case 0:
                    new frmGenericInstrumentSetup().ShowDialog();
                    break;
                case 1:
                    new frmIPAddressTable().ShowDialog();
                    break;
                case 2:
                    new frmBlockWrite().ShowDialog();
                    break;
            }
            return new List<DataPair>();
        }

        private List<DataPair> EditPVSwitchingSetup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            switch (idx)
            {
                // Item 0 edits nothing and returns an empty list.
                case 0:
                    break;
                case 1:
                    List<string> modes = new List<string> { "none",
                        "LP1 low, LP2 high", "LP1 low, LP3 high",
                        "LP2 low, LP1 high", "LP2 low, LP3 high",
                        "LP3 low, LP1 high", "LP3 low, LP2 high" };
                    // The stored value is the position in modes, from 0 (none) to 6. WriteValues
                    // is used only when the dialog closes with OK, otherwise the empty list is
                    // returned.
                    frmEditList editor = new frmEditList(ref data, PV_SW_ACT, -1, 0, modes);
                    if (editor.ShowDialog() == DialogResult.OK)
                        result = editor.WriteValues();
                    break;
                case 2:
                    // The switch temperature allows values down to -300, while the hysteresis
                    // range starts at 0.
                    result = _df.EditNumber("Enter switch temperature", PV_SW_value, 0, -300, 30000);
                    break;
                case 3:
                    result = _df.EditNumber("Enter switch hysteresis", PV_SW_HYS, 0, 0, 30000);
                    break;
                default:
                    return new List<DataPair>();
            }
            return result;
        }

        private List<DataPair> EditLeakUpSetup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    // Writes word 32 directly rather than through a named register. Per the
                    // prompt, 0 disables, and up to 48 is allowed.
                    result = _df.EditNumber("Enter leak up event, 0 to disable", 32, 0, 0, 48);
                    break;
                case 1:
                    result = _df.EditNumber("Enter max rate, µ/hr", VLUP_M_rate, 0, 0, 32767);
                    break;
                case 2:
                    result = _df.EditNumber("Enter number of tests", VLUP_R_tst, 0, 1, 99);
                    break;
                case 3:
                    List<string> gauges = new List<string> { "1", "2", "3", "4" };
                    // Gauges are chosen by list position 0 to 3 under the labels 1 to 4. An idx
                    // outside 0 to 3 returns an empty list.
                    frmEditList editor = new frmEditList(ref data, VLUP_gage, -1, 0, gauges);
                    if (editor.ShowDialog() == DialogResult.OK)
                        result = editor.WriteValues();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Entry point with no arguments. It sets the poll map to blocks 0, 100 and six entries of
        /// 600, then opens calculation item 1 on the active device's data.
        /// </summary>
        private List<DataPair> EditInstrumentCalcaultions()
        {
            lock (_pollmap)
            {
                _pollmap.Clear();
                _pollmap.Add(0);
                _pollmap.Add(100);
                for (int i = 0; i < 6; i++)
                    _pollmap.Add(600);
            }
            UpdatePollmap();
            return EditInstrumentCalculations(1, ref Configurator.Global.I.ActiveDevice.data);
        }

        private List<DataPair> EditInstrumentCalculations(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    // Item 0 edits Inst_calc_enable, the same word whose value is passed to the
                    // calculation editor.
                    return _df.EditNumber("Enter new offset value", Inst_calc_enable, 0, 0, 10000);
                case 1:
                    // Reads sixteen 100-word blocks from Inst_calc through frmWait before
                    // decoding, so the text below comes from freshly read registers.
                    List<Request> requests = new List<Request>();
                    for (int block = 0; block < 16; block++)
                        requests.Add(new Request(Inst_calc + block * 100, 100));
                    new frmWait(requests).ShowDialog();

                    short[] chars = new short[16];
                    string[] allLines = new string[50];
                    int lastUsed = 0;
                    // The text is 50 lines of 16 words, 800 words within the 1600 read. Lines are
                    // decoded from Configurator.Global.I.ActiveDevice.data, and lastUsed ends at
                    // the last non-empty line.
                    for (int line = 0; line < 50; line++)
                    {
                        for (int ch = 0; ch < 16; ch++)
                            chars[ch] = Configurator.Global.I.ActiveDevice.data[Inst_calc + line * 16 + ch];
                        allLines[line] = CharacterConverter.Convert(chars);
                        if (allLines[line].Length > 0)
                            lastUsed = line;
                    }

                    // Trailing empty lines are dropped. If every line is empty, lastUsed stays 0
                    // and the editor still gets one empty line.
                    string[] lines = new string[lastUsed + 1];
                    Array.Copy(allLines, lines, lines.Length);

                    InstrumentCalculation.Editor editor = new InstrumentCalculation.Editor(lines, data[Inst_calc_enable]);
                    editor.ShowDialog();
                    if (editor.DialogResult == DialogResult.OK)
                    {
                        requests.Clear();
                        List<short> words = new List<short>();
                        lines = editor.GetLines();
                        for (int line = 0; line < lines.Length; line++)
                        {
                            words = CharacterConverter.Convert(lines[line], 16);
                            requests.Add(new Request(Inst_calc + line * 16, words));
                        }
                        words.Clear();
                        for (int ch = 0; ch < 16; ch++)
                            words.Add(0);
                        for (int line = lines.Length; line < 50; line++)
                            requests.Add(new Request(Inst_calc + line * 16, words));
                        new frmWait(requests).ShowDialog();
                    }
                    break;
            }
            // The returned list stays empty for every item; item 1's writes go out through
            // frmWait.
            return result;
        }

        /// <summary>
        /// Returns the controller's own word at index degree, not a value from the active device's
        /// data.
        /// </summary>
        public override short Degree(Controller c)
        {
            return c.data[degree];
        }
    }
}
