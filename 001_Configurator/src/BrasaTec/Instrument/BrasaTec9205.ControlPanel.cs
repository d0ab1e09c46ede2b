/*
 * Supplies the BrasaTec9205 menu edit handlers plus the overrides that turn this instrument's
 * register image into display lists and backup register lists. Most handlers that open a dedicated
 * form follow the same order: StandardMap resets the shared _pollmap, extra register blocks are
 * appended, UpdatePollmap is called, and then a modal form opens with the data array passed by
 * ref. Those handlers return an empty DataPair list. Simpler handlers delegate to the _df helpers
 * and return whatever list those build. DisplayDataEx decodes status, event and alarm words into a
 * DataEx, and EditDataEx reacts to the register numbers that DisplayDataEx tagged on its entries.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Configurator;

#endregion

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9205: InstrumentBase
    {
        #region Generic overrides
        /// <summary>
        /// Maps a menu index to a calibration dialog. When data[modeE] is 3, index 0 opens the PVT
        /// calibration form, so user and full calibration move to indices 1 and 2. In any other
        /// mode they sit at 0 and 1. Full calibration opens only for the uberuser login level;
        /// other levels get a warning box. Any index not handled falls through to the empty list at
        /// the end.
        /// </summary>
        List<DataPair> EditAIConfiguration(int idx, ref short[] data, LoginLevel ll)
        {
            Configurator.Calibration_Forms.frmBrasaTecAIBCalibration frmcalAIB;
            Configurator.Calibration_Forms.frmAIBoardCalibrationPVT frmCalAIBPVT;

            // Mode 3 is the only layout that polls AIB_TC1, AIB_CJ_IN1 and block 9100 and offers
            // the PVT form.
            if (data[modeE] == 3)
            {
                switch (idx)
                {
                    case 0:
                        // The poll map is rebuilt from the standard set before the extra blocks
                        // are added, and UpdatePollmap runs before the dialog is shown.
                        StandardMap();
                        _pollmap.Add((int)AIB_TC1);
                        _pollmap.Add((int)AIB_CJ_IN1);
                        _pollmap.Add((int)9100);
                        UpdatePollmap();
                        frmCalAIBPVT = new Configurator.Calibration_Forms.frmAIBoardCalibrationPVT(ref data, (int)MY_ID);
                        frmCalAIBPVT.ShowDialog();
                        // The form receives data by ref, so no DataPair list is returned for the
                        // caller to apply.
                        return new List<DataPair>();
                    case 1:
                        StandardMap();
                        _pollmap.Add(100);
                        _pollmap.Add(200);
                        _pollmap.Add(IN1_value);
                        _pollmap.Add(800);
                        UpdatePollmap();
                        frmcalAIB = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(
                            ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user,(int)MY_ID);
                        frmcalAIB.ShowDialog();
                        return new List<DataPair>();
                    case 2:
                        // Any login level other than uberuser gets the warning instead of the full
                        // calibration form.
                        if (ll == Configurator.LoginLevel.uberuser)
                        {
                            StandardMap();
                            _pollmap.Add(100);
                            _pollmap.Add(200);
                            _pollmap.Add(IN1_value);
                            _pollmap.Add(800);
                            UpdatePollmap();
                            frmcalAIB = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(
                                ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full,(int)MY_ID);
                            frmcalAIB.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return new List<DataPair>();
                }
            }
            else
            {
                switch (idx)
                {
                    case 0:
                        StandardMap();
                        _pollmap.Add(100);
                        _pollmap.Add(200);
                        _pollmap.Add(IN1_value);
                        _pollmap.Add(800);
                        UpdatePollmap();
                        frmcalAIB = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(
                            ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user,(int)MY_ID);
                        frmcalAIB.ShowDialog();
                        return new List<DataPair>();
                    case 1:
                        // This is the same uberuser gate as in the mode 3 branch, but here full
                        // calibration sits at index 1.
                        if (ll == Configurator.LoginLevel.uberuser)
                        {
                            StandardMap();
                            _pollmap.Add(100);
                            _pollmap.Add(200);
                            _pollmap.Add(IN1_value);
                            _pollmap.Add(800);
                            UpdatePollmap();
                            frmcalAIB = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(
                                ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full,(int)MY_ID);
                            frmcalAIB.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return new List<DataPair>();
                }
            }
            // Reached for any idx the active branch's switch does not handle.
            return new List<DataPair>();
        }

        /// <summary>
        /// Splits the index range into three parts. Index 0 toggles AIB_off_enable between "no" and
        /// "yes". Indices 1 up to the value of Alarm2_setpt edit per-input offsets. Higher indices
        /// edit correction curves.
        /// </summary>
        List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            if(idx <= (int)Alarm2_setpt)
            {
                if (idx == 0)
                {
                    return _df.ToggleEdit(ref data, (int)AIB_off_enable, "no", "yes", 0);
                }
                else
                {
                    // Index n edits input n's offset, at ADAM_offset1 + n - 1.
                    return _df.EditNumber("Enter new offset value", ADAM_offset1 + idx - 1, 1, -50, (int)Control_out);
                }
            }
            else
            {
                // Shifts the index so the first entry past Alarm2_setpt lands on AIB_IN_type1. For
                // example, idx = Alarm2_setpt + 1 gives AIB_IN_type1, and idx = Alarm2_setpt + 2
                // gives AIB_IN_type1 + 1.
                return _df.EditAICorrectionCurves(ref data, idx + (int)AIB_IN_type1 - (int)Alarm2_setpt - 1);
            }    
        }

        /// <summary>
        /// Indices 0 to 2 pick a loop assignment for registers SL_RT_enable1 to SL_RT_enable1 + 2.
        /// Any other index edits the raw number at SL_RT_enable1 + idx.
        /// </summary>
        List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    // Position in this list is the choice offered, so "Off" is entry 0 and "Loop
                    // 3" is entry 3.
                    List<string> sl = new List<string>();
                    sl.Add("Off");
                    sl.Add("Loop 1");
                    sl.Add("Loop 2");
                    sl.Add("Loop 3");
                    return _df.EditList(ref data, (int)SL_RT_enable1 + idx, sl, -1, 16);
                default :
                    // The bounds passed here are the full range of a short.
                    return _df.EditNumber("Enter new offset value", SL_RT_enable1 + idx, 0, -32768, 32767);
            }
        }

        /// <summary>
        /// Each correction table occupies a 20-register block starting at AIB_TC_ext1_T1. For
        /// example, idx 2 gives offset AIB_TC_ext1_T1 + 40. The form edits that block itself, so
        /// nothing is returned.
        /// </summary>
        List<DataPair> EditTCCorrection(int idx, ref short[] data)
        {
            Configurator.Editing_Forms.frmEditNumericDataPairList frmlist = new Configurator.Editing_Forms.frmEditNumericDataPairList(Configurator.Editing_Forms.frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            frmlist.Offset = (int)AIB_TC_ext1_T1 + (idx * 20);
            frmlist.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// Appends six blocks, gen_list through gen_list + 500 in steps of 100, to the standard
        /// poll map. It then opens one of three generic forms by index. An unhandled idx still
        /// rebuilds the map but opens nothing.
        /// </summary>
        List<DataPair> EditGenericInstrumentSetup(int idx, ref short[] data)
        {
            StandardMap();
            for (int c = 0; c < 6; c++)
            {
                _pollmap.Add(gen_list + (c * 100));
            }
            
            switch(idx)
            {
                case 0:
                    Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup fgis = new Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup();
                    fgis.ShowDialog();
                    break;
                case 1:
                    Configurator.Editing_Forms.Generics.frmIPAddressTable fipt = new Configurator.Editing_Forms.Generics.frmIPAddressTable();
                    fipt.ShowDialog();
                    break;
                case 2:
                    Configurator.Editing_Forms.Generics.frmBlockWrite fbw = new Configurator.Editing_Forms.Generics.frmBlockWrite();
                    fbw.ShowDialog();
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// Edits the DF1 link settings. Indices 0 and 1 edit node numbers limited to 0–30000.
        /// Indices 2 and 3 both edit register PLCTbl and differ only in the last two arguments, 0–7
        /// versus 8–15. Index 4 edits the intermessage delay. Any other index returns an empty
        /// list.
        /// </summary>
        List<DataPair> EditDF1Setup(int idx, ref short[] data)
        {
            List<DataPair> dpl = new List<DataPair>();
            List<string> sl = new List<string>();
            Configurator.frmEditNumber fen;
            switch (idx)
            {
                case 0: 
                    dpl = _df.EditNumber("Enter new node", PLCMyNode, 0, 0, 30000);
                    break;
                case 1: 
                    dpl = _df.EditNumber("Enter new PLC node", PLCNode, 0, 0, 30000);
                    break;
                case 2: 
                    fen = new Configurator.frmEditNumber("Enter new read table",
                        PLCTbl, 0, 255, 8, 0, 7);
                    // A DataPair of register number and new value, both as strings, is added only
                    // when the dialog ends with OK. Otherwise dpl stays empty.
                    if (fen.ShowDialog() == DialogResult.OK)
                    {
                        dpl.Add(new DataPair(PLCTbl.ToString(), fen.NewValue().ToString()));
                    }
                    break;
                case 3: 
                    fen = new Configurator.frmEditNumber("Enter new write table",
                        PLCTbl, 0, 255, 8, 8, 15); 
                    if (fen.ShowDialog() == DialogResult.OK)
                    {
                        dpl.Add(new DataPair(PLCTbl.ToString(), fen.NewValue().ToString()));
                    }
                    break;
                case 4: 
                    dpl = _df.EditNumber("Update PLC intermessage delay (50 - 5000 ms)",
                        PLC_IMD_V, 0, 50, 5000); 
                    break;
                default:
                    return new List<DataPair>();
            }
            return dpl;
        }

        /// <summary>
        /// Extends the standard poll map with blocks 0, 100, 200, PO_acc1P, 800, PID_data and 9300,
        /// then hands the data array to the tuning form. Nothing is returned for the caller to
        /// write.
        /// </summary>
        List<DataPair> EditTuningAssistant(int idx, ref short[] data, LoginLevel ll)
        {
            StandardMap();

            _pollmap.Add(0);
            _pollmap.Add(100);
            _pollmap.Add(200);
            _pollmap.Add(PO_acc1P);
            _pollmap.Add(800);
            _pollmap.Add(PID_data);
            _pollmap.Add(9300);
            UpdatePollmap();
            
            Configurator.Tuning.frmTuningAssistant frmta = new Configurator.Tuning.frmTuningAssistant(ref data, (int)MY_ID);
            frmta.ShowDialog();

            return new List<DataPair>();
        }

        /// <summary>
        /// Indices 0 to 24 edit write offsets at registers 3450 to 3474. Every other index edits a
        /// read offset at 3375 + idx. For example, idx 25 gives 3400 and idx 49 gives 3424.
        /// </summary>
        List<DataPair> EditPLCDataMapping(int idx, ref short[] data)
        {
            List<DataPair> dpl = new List<DataPair>();
            List<string> sl = new List<string>();
            if (idx >= 0 && idx < 25)
            {
                dpl = _df.EditNumber("Enter new 9205 write offset",
                    3450 + idx, 0, 0, 32767);
            }
            else
            {
                dpl = _df.EditNumber("Enter new 9205 read offset",
                    3375 + idx, 0, 0, 32767);
            }
            return dpl;
        }

        /// <summary>
        /// Works like EditTCCorrection and uses the same TCCorrection list type, but its
        /// 20-register blocks start at TC_CORR1_T1.
        /// </summary>
        List<DataPair> EditAICorrection(int idx, ref short[] data)
        {
            Configurator.Editing_Forms.frmEditNumericDataPairList frmlist = new Configurator.Editing_Forms.frmEditNumericDataPairList(Configurator.Editing_Forms.frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            frmlist.Offset = (int)TC_CORR1_T1 + (idx * 20);
            frmlist.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// Index 0 edits Inst_calc_enable within 0–10000. Index 1 reads the calculation text from
        /// the device, lets the user edit it, and writes it back through frmWait requests rather
        /// than the returned list, which stays empty.
        /// </summary>
        List<DataPair> EditInstrumentCalculations(int idx, ref short[] data)
        {
            List<DataPair> dpl = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new offset value", Inst_calc_enable, 0, 0, 10000);
                case 1:
                    // Requests 16 blocks of 100 registers each, from Inst_calc to Inst_calc +
                    // 1500, and frmWait runs them before the text is rebuilt.
                    List<Configurator.Editing_Forms.Request> req = new List<Configurator.Editing_Forms.Request>();
                    for (int c = 0; c < 16; c++)
                    {
                        req.Add(new Configurator.Editing_Forms.Request((int)Inst_calc + (c * 100), 100));
                    }
                    Configurator.Editing_Forms.frmWait frmW = new Configurator.Editing_Forms.frmWait(req);
                    frmW.ShowDialog();

                    short[] sd = new short[16];
                    string[] sl = new string[50];
                    int ul = 0;
                    // Treats the area as 50 lines of 16 registers each. ul ends as the index of
                    // the last non-empty line, so empty lines in the middle are kept.
                    for (int d = 0; d < 50; d++)
                    {
                        for (int e = 0; e < 16; e++)
                        {
                            sd[e] = Configurator.Global.I.ActiveDevice.data[(int)Inst_calc + (d * 16) + e];
                        }
                        sl[d] = CharacterConverter.Convert(sd);
                        if (sl[d].Length > 0)
                        {
                            ul = d;
                        }
                    }

                    // Drops trailing empty lines only. If every line is empty, ul stays 0 and the
                    // editor still gets one (empty) line.
                    string[] nsl = new string[ul + 1];
                    for (int f = 0; f < nsl.Length; f++)
                    {
                        nsl[f] = sl[f];
                    }

                    InstrumentCalculation.Editor frmic = new InstrumentCalculation.Editor(
                        nsl, data[Inst_calc_enable]);
                    frmic.ShowDialog();
                    if (frmic.DialogResult == DialogResult.OK)
                    {
                        req.Clear();
                        List<short> bl = new List<short>();
                        nsl = frmic.GetLines();
                        for (int g = 0; g < nsl.Length; g++)
                        {
                            // Each edited line is packed into 16 registers and written at
                            // Inst_calc + g * 16, matching the layout used when reading.
                            bl = CharacterConverter.Convert(nsl[g], 16);
                            req.Add(new Configurator.Editing_Forms.Request((int)Inst_calc + (g * 16), bl));
                        }
                        bl.Clear();
                        for (int h = 0; h < 16; h++)
                        {
                            bl.Add(0);
                        }
                        // Lines from the edited count up to 50 are written as 16 zeros, so lines
                        // removed in the editor no longer remain on the device.
                        for (int i = nsl.Length; i < 50; i++)
                        {
                            req.Add(new Configurator.Editing_Forms.Request((int)Inst_calc + (i * 16), bl));
                        }

                        frmW = new Configurator.Editing_Forms.frmWait(req);
                        frmW.ShowDialog();
                    }
                    break;
            }

            return dpl;
        }
        #endregion

        #region In & out data
        /// <summary>
        /// Reads a single register, indexed by degree, from the controller's data array.
        /// </summary>
        public override short Degree(Configurator.Controller c)
        {
            return c.data[(int)degree];
        }

        /// <summary>
        /// Builds the extra display lists from the controller's register image. Register 12 selects
        /// the process type, 25022 and 25013 control the quench line, bit words feed the input and
        /// output event lists, and Alarm_word feeds the alarm list.
        /// </summary>
        public override Configurator.DataEx DisplayDataEx(Controller c)
        {
            Configurator.DataEx dx = new Configurator.DataEx();

            switch ((DPVTType)c.data[12])
            {
                // Carbon types show an editable CO Factor line tagged with register 25016, which
                // EditDataEx uses. Probe mV is data[25010] divided by 10 using integer division,
                // so 8125 shows as 812.
                case DPVTType.carbon :
                case DPVTType.carbon_dtc :
                case DPVTType.carbon_rtc :
                    dx.data_ex.Add(new DataPair("CO Factor", c.data[25016].ToString(), 25016));
                    dx.data_ex[dx.data_ex.Count - 1].forecolor = System.Drawing.Color.Teal;
                    dx.data_ex.Add(new DataPair("Probe mV: " +
                        (c.data[25010] / 10).ToString(),
                        "TC: " + c.data[25009].ToString())); 
                    break;
                // Dewpoint types show only the H Factor, tagged 25017 so EditDataEx can open its
                // editor. Cascade and all other types add nothing here.
                case DPVTType.dewpoint :
                case DPVTType.dewpoint_rtc :
                    dx.data_ex.Add(new DataPair("H Factor",
                        c.data[25017].ToString(), 25017));
                    dx.data_ex[dx.data_ex.Count - 1].forecolor = System.Drawing.Color.Blue;
                    break;
                case DPVTType.cascade :
                    break;
            }

            // The quench line appears only while 25022 is positive. Values are split by 60 into
            // two-digit fields, so 25020 = 125 shows "02:05". Remaining uses 25022 - 1, so 61
            // shows "01:00". Bit 64 of 25013 selects the "high" or "low" label.
            if (c.data[25022] > 0)
            {
                if ((c.data[25013] & 64) != 0)
                {
                    dx.data_ex.Add(new DataPair("Quench Time: " +
                        (c.data[25020] / 60).ToString("00") + ":" +
                        (c.data[25020] % 60).ToString("00"),
                        "Remaining: " + 
                        ((c.data[25022] - 1) / 60).ToString("00") + ":" +
                        ((c.data[25022] - 1) % 60).ToString("00") + " high",
                        25022));
                }
                else
                {
                    dx.data_ex.Add(new DataPair("Quench Time: " +
                        (c.data[25020] / 60).ToString("00") + ":" +
                        (c.data[25020] % 60).ToString("00"), 
                        "Remaining: " +
                        ((c.data[25022] - 1) / 60).ToString("00") + ":" +
                        ((c.data[25022] - 1) % 60).ToString("00") + " low",
                        25022));
                }
                // The entry just added keeps register tag 25022, which EditDataEx uses to open the
                // soak editor.
                dx.data_ex[dx.data_ex.Count - 1].forecolor = System.Drawing.Color.Orange;
            }

            // Walks the set bits of 25015 as events 0–15, then the bits of 25033 as events 16–31.
            // The inner loop stops as soon as no set bits remain, so j may still be below 16,
            // which is why it is reset to 16 for the second word. For example, word 5 lists events
            // 0 and 2.
            int word = c.data[25015] & 0xffff;
            int j = 0;
            int block = 0;
            dx.input_events.Add(new DataPair("INPUTS", ""));
            while (j < c.input_events.Count)
            {
                while (word != 0)
                {
                    if ((word & 1) == 1)
                    {
                        // Events with a non-empty name show as "name [j]". Empty names, and
                        // indices past the name list, fall back to "Event j".
                        if (c.input_events.Count > j && j > -1)
                        {
                            if (c.input_events[j].Length > 0)
                            {
                                dx.input_events.Add(new DataPair(c.input_events[j] +
                                    " [" + j + "]", j.ToString()));
                            }
                            else
                            {
                                dx.input_events.Add(new DataPair("Event " + j,
                                    j.ToString()));
                            }
                        }
                        else
                        {
                            dx.input_events.Add(new DataPair("Event " + j,
                                j.ToString()));
                        }
                    }
                    word >>= 1; //Shift right to get next bit

                    j++;
                }
                // After the second word, j is set to Count so the outer loop ends. If input_events
                // has 16 or fewer names, the outer loop ends before 25033 is ever read.
                if (block == 0)
                {
                    block = 1;
                    j = 16;
                    word = c.data[25033] & 0xffff;
                }
                else
                {
                    j = c.input_events.Count;
                }
            }
            // Outputs use three words: 25013 for events 0–15, 25031 for 16–31 and 25032 for 32–47.
            // Bit 64 of 25013 is the same bit that picks the quench "high" or "low" label, so it
            // is also listed as output event 6.
            word = c.data[25013] & 0xffff;
            j = 0;
            block = 0;
            dx.output_events.Add(new DataPair("OUTPUTS", ""));
            while (j < c.output_events.Count)
            {
                while (word != 0)
                {
                    if ((word & 1) == 1)
                    {
                        if (c.output_events.Count > j && j > -1)
                        {
                            if (c.output_events[j].Length > 0)
                            {
                                dx.output_events.Add(new DataPair(c.output_events[j] +
                                    " [" + j + "]", j.ToString()));
                            }
                            else
                            {
                                dx.output_events.Add(new DataPair("Event " + j,
                                    j.ToString()));
                            }
                        }
                        else
                        {
                            dx.output_events.Add(new DataPair("Event " + j,
                                j.ToString()));
                        }
                    }
                    word >>= 1; //Shift right to get next bit

                    j++;
                }
                // The else branch breaks after the third word. Otherwise, the outer loop still
                // ends early when output_events.Count does not exceed the next block's starting
                // index.
                if (block == 0)
                {
                    block = 1;
                    j = 16;
                    word = c.data[25031] & 0xffff;
                }
                else if (block == 1)
                {
                    block = 2;
                    j = 32;
                    word = c.data[25032] & 0xffff;
                }
                else
                {
                    break;
                }
            }

            // Each recognised bit adds one named alarm. Bits 16, 32, 64 and any bit above 2048 add
            // nothing, and a zero word skips every test.
            short alarm = c.data[(int)Alarm_word];
            if(alarm != 0)
            {
                if((alarm & 1) != 0)
                {
                    dx.user_alarms.Add(new DataPair("Programmer alarm", ""));
                }
                if((alarm & 2) != 0)
                {
                    dx.user_alarms.Add(new DataPair("Alarm 1", ""));
                }
                if ((alarm & 4) != 0)
                {
                    dx.user_alarms.Add(new DataPair("Alarm 2", ""));
                }
                if ((alarm & 8) != 0)
                {
                    dx.user_alarms.Add(new DataPair("Alarm 3", ""));
                }
                if ((alarm & 128) != 0)
                {
                    dx.user_alarms.Add(new DataPair("TC redundancy alarm", ""));
                }
                if ((alarm & 256) != 0)
                {
                    dx.user_alarms.Add(new DataPair("Internal system alarm", ""));
                }
                if ((alarm & 512) != 0)
                {
                    dx.user_alarms.Add(new DataPair("TC check 1 to 2 out of band", ""));
                }
                if ((alarm & 1024) != 0)
                {
                    dx.user_alarms.Add(new DataPair("TC check 1 to 3 out of band", ""));
                }
                if ((alarm & 2048) != 0)
                {
                    dx.user_alarms.Add(new DataPair("TC check 2 to 3 out of band", ""));
                }
            }
            return dx;
        }

        /// <summary>
        /// Returns the 100 consecutive registers starting at AIB_TC1, in register order.
        /// </summary>
        public override List<short> AuxAnalogInputData(Controller c)
        {
            List<short> sl = new List<short>();
            for (int d = 0; d < 100; d++)
            {
                sl.Add(c.data[(int)AIB_TC1 + d]);
            }
            return sl;
        }
        #endregion

        #region setpoint, man/auto, output dialogs
        /// <summary>
        /// Chooses the register and dialog arguments from the process type in register 12 and the
        /// loop number. Carbon types use different arguments for loop 1 at 25006. Carbon_dtc and
        /// multiloop add loop 3 at Thrd_Setpoint. All other types handle loops 1 and 2 only. A loop
        /// with no match leaves fen null, so no dialog opens.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            Configurator.frmEditNumber fen = null;
            switch ((DPVTType)data[12])
            {
                case DPVTType.carbon:
                case DPVTType.carbon_rtc:
                    switch (loop)
                    {
                        case 1: 
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25006, 2, 40);
                            break;
                        case 2: 
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25008, 0, 4000, -300);
                            break;
                    }
                    break;
                case DPVTType.carbon_dtc:
                    switch (loop)
                    {
                        case 1: 
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25006, 2, 40);
                            break;
                        case 2: 
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25008, 0, 4000, -300);
                            break;
                        case 3: 
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                (int)Thrd_Setpoint, 0, 4000, -300);
                            break;
                    }
                    break;
                case DPVTType.multiloop :
                    switch (loop)
                    {
                        case 1:
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25006, 0, 4000, -300);
                            break;
                        case 2:
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25008, 0, 4000, -300);
                            break;
                        case 3:
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                (int)Thrd_Setpoint, 0, 4000, -300);
                            break;
                    }
                    break;
                default:
                    switch (loop)
                    {
                        case 1:
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25006, 0, 4000, -300);
                            break;
                        case 2:
                            fen = new Configurator.frmEditNumber("Edit Setpoint",
                                25008, 0, 4000, -300);
                            break;
                    }
                    break;
            }
            if (fen != null)
            {
                fen.ShowDialog();
            }
        }

        /// <summary>
        /// Each loop's mode register is 5 registers after the previous one, so loop 1 uses auto_man
        /// and loop 2 uses auto_man + 5. List position 0 is manual and 1 is auto.
        /// </summary>
        public override void EditAutoManual(ref short[] data, int loop)
        {
            int offset = (loop - 1) * 5;
            List<string> ss = new List<string>();
            ss.Add("manual");
            ss.Add("auto");
            Configurator.frmEditList fel = new Configurator.frmEditList(ref data,
                (int)auto_man + offset, -1, 0, ss);
            fel.ShowDialog();
        }

        /// <summary>
        /// Opens the output editor only when the loop's auto_man register is 0, which is the
        /// "manual" position in EditAutoManual. It uses the same 5-register stride on Control_out.
        /// </summary>
        public override void EditOutput(ref short[] data, int loop)
        {
            int offset = (loop - 1) * 5;
            if (data[(int)auto_man + offset] == 0)
            {
                Configurator.frmEditNumber fen = new Configurator.frmEditNumber("Edit Output",
                    (int)Control_out + offset, 40.96, 100, -100);
                fen.ShowDialog();
            }
        }

        /// <summary>
        /// Dispatches on the first register tagged on the clicked entry, matching the tags
        /// DisplayDataEx sets: 25016, 25017 and 25022. Entries with no tag, or with any other
        /// register, do nothing.
        /// </summary>
        public override void EditDataEx(DataPair _dp)
        {
            if (_dp.mb.Count > 0)
            {
                Configurator.frmEditNumber fen = null;
                Configurator.Editing_Forms.frmEditSoak fes = null;
                switch (_dp.mb[0])
                {
                    case 25016:
                        fen = new Configurator.frmEditNumber("Edit CO Factor", 25016, 0, 4000, -300);
                        break;
                    case 25017:
                        fen = new Configurator.frmEditNumber("Edit H Factor", 25017, 0, 4000, -300);
                        break;
                    case 25022:
                        // The soak editor is seeded from the active device's current value of
                        // register 25022, not from the clicked pair's text.
                        fes = new Configurator.Editing_Forms.frmEditSoak(Configurator.Global.I.ActiveDevice.data[25022], true);
                        break;
                }
                if (fen != null)
                {
                    fen.ShowDialog();
                }
                else if (fes != null)
                {
                    fes.ShowDialog();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns 33 block start registers. These are blocks 0 to 900 in steps of 100, twelve
        /// named or fixed blocks, five programmer blocks 100 apart, and six gen_list blocks 100
        /// apart, the same six that EditGenericInstrumentSetup polls.
        /// </summary>
        public override List<int> BackupPoll()
        {
            List<int> pl = new List<int>();
            for (int c = 0; c < 10; c++)
            {
                pl.Add(c * 100);
            }
            pl.Add((int)VAC_com_stat);
            pl.Add((int)AIB_TC1);
            pl.Add((int)DAC_addr);
            pl.Add(3400);
            pl.Add((int)PIC_status);
            pl.Add(9100);
            pl.Add((int)PID_data);
            pl.Add(9300);
            pl.Add(Curve_Data);
            pl.Add(Cus_curves);
            pl.Add(CAL_log);
            pl.Add(28612);

            for (int d = 0; d < 5; d++)
            {
                pl.Add(programmer_offset + (d * 100));
            }

            for (int e = 0; e < 6; e++)
            {
                pl.Add(gen_list + (e * 100));
            }

            return pl;
        }

        /// <summary>
        /// Returns 21 registers. These are our_addr, registers 1 through 8 listed out of order, and
        /// the 12 consecutive registers starting at IP_addr.
        /// </summary>
        public override List<int> DoNotRestore()
        {
            List<int> dnr = new List<int>();
            dnr.Add(our_addr);
            dnr.Add(5);
            dnr.Add(1);
            dnr.Add(3);
            dnr.Add(7);
            dnr.Add(6);
            dnr.Add(2);
            dnr.Add(4);
            dnr.Add(8);
            for (int c = 0; c < 12; c++)
            {
                dnr.Add(IP_addr + c);
            }
            return dnr;
        }
    }
}
