/*
 * Builds the rows for several configuration pages of the 9210 and sends edits of a menu item to
 * the editor for its page. Each page builder reads registers from the short array, formats or
 * scales them into DataPair rows and returns the list. When Global.I.PollmapInitialized is false,
 * several builders rebuild _pollmap inside a lock and then call UpdatePollmap outside it.
 * EditMenuItem chooses an editor from the menu index. Most editors take the same array and a row
 * index and return the DataPair list produced by the edit call or dialog. DABias and ValveGasType
 * read Global.I.ActiveDevice.data instead of a passed array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Configurator;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9210 : InstrumentBase
    {

        /// <summary>
        /// Builds one analog-input bank of rows. There are BrasaTecAIInputs type rows first, then
        /// the same number of correction rows. Both loops read the same registers, so each register
        /// shows up twice, formatted by two different calls. sel must keep AIB_IN_type1 +
        /// BrasaTecAIInputs * (sel + 1) - 1 inside data, or the indexing throws.
        /// </summary>
        private List<DataPair> AISetup(ref short[] data, int sel)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            // Banks sit back to back, so bank sel starts BrasaTecAIInputs * sel registers past
            // AIB_IN_type1. For example, with 8 inputs per bank and sel = 2, the rows cover
            // AIB_IN_type1 + 16 through AIB_IN_type1 + 23.
            int start = BrasaTecAIInputs * sel;
            // Each row is built from a label, display text, the register index and the raw short,
            // in that argument order. The label counts from 1 while the register offset counts
            // from 0.
            for (int i = 0; i < BrasaTecAIInputs; i++)
            {
                FunctionData.Add(new DataPair("Input type " + (i + 1).ToString(), _df.BrasaTecAIType(data[AIB_IN_type1 + start + i]), AIB_IN_type1 + start + i, data[AIB_IN_type1 + start + i]));
            }
            // This second pass starts again at the first register of the bank. It formats the same
            // values as correction curves rather than as input types.
            for (int i = 0; i < BrasaTecAIInputs; i++)
            {
                FunctionData.Add(new DataPair("Input " + (i + 1).ToString() + " Correction", _df.AICorrectionCurve(data[AIB_IN_type1 + start + i]), AIB_IN_type1 + start + i, data[AIB_IN_type1 + start + i]));
            }

            // The poll list is rebuilt only while Global.I.PollmapInitialized is false. Once it is
            // true, the list left by whichever page built it last stays in place.
            if (!Global.I.PollmapInitialized)
            {
                // The Clear and the adds sit under one lock, so other code that locks _pollmap
                // never sees the list cleared but not yet refilled. The entries go in the order
                // written, constants first.
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(AIB_TC1);
                    _pollmap.Add(Cal_back);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                // UpdatePollmap runs after the lock has been released, so it is not called while
                // _pollmap is held here.
                UpdatePollmap();
            }

            return FunctionData;
        }

        /// <summary>
        /// Returns clickable action rows only and reads no register values for display. The
        /// auxiliary calibration row appears only when data[modeE] equals 3. With any other value
        /// the list holds just the two 9210 calibration rows.
        /// </summary>
        private List<DataPair> AICalibration(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            // The two-argument DataPair holds a label and the text "click". Other pages use the
            // same form for rows that start an action instead of showing a register.
            if (data[modeE] == 3)
                FunctionData.Add(new DataPair("Calibrate Aux Analog Input", "click"));
            FunctionData.Add(new DataPair("9210 User Calibration", "click"));
            FunctionData.Add(new DataPair("9210 Full Calibration", "click"));

            return FunctionData;
        }

        /// <summary>
        /// Builds the offset page. It has an enable row, then one offset row and one correction row
        /// per input, with the count taken from Alarm2_Setpt. The pollmap is then rebuilt with a
        /// list that differs from the one in AISetup.
        /// </summary>
        private List<DataPair> ADAMOffset(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            // The enable register is shown as yes/no text by the YN call, and the raw value is
            // kept beside it.
            FunctionData.Add(new DataPair("Enable offsets for BrasaTec AIB", _df.YN(data[AIB_off_enable]), AIB_off_enable, data[AIB_off_enable]));

            // Offsets sit at registers 9110 + i and are stored in tenths. A raw 123 shows as
            // "12.3", and a raw -5 shows as "-0.5".
            for (int i = 0; i < Alarm2_Setpt; i++)
                FunctionData.Add(new DataPair("Input " + (i + 1).ToString(), ((double)data[9110 + i] / 10.0).ToString("0.0"), 9110 + i, data[9110 + i]));

            // The correction rows start at AIB_IN_type1 with no bank offset. They therefore match
            // bank 0 of AISetup.
            for (int i = 0; i < Alarm2_Setpt; i++)
                FunctionData.Add(new DataPair("Input " + (i + 1).ToString() + " Correction", _df.AICorrectionCurve(data[AIB_IN_type1 + i]), AIB_IN_type1 + i, data[AIB_IN_type1 + i]));

            // This rebuild has the same shape as the one in AISetup but adds Hi_time_EVT_sel. It
            // also puts product_ID before AIB_TC1.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(AIB_TC1);
                    _pollmap.Add(Hi_time_EVT_sel);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return FunctionData;
        }

        /// <summary>
        /// Lists three retransmit settings for each of the three slaves, grouped by setting: all
        /// enables, then all offsets, then all delays. Offsets and delays show the raw register
        /// value with no scaling.
        /// </summary>
        private List<DataPair> AuxSPConfig(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            // Each slave's enable is turned into text by AuxSPRetrans. The raw value travels along
            // with the text.
            FunctionData.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[SL_RT_enable1]), SL_RT_enable1, data[SL_RT_enable1]));
            FunctionData.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[SL_RT_enable2]), SL_RT_enable2, data[SL_RT_enable2]));
            FunctionData.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[SL_RT_enable3]), SL_RT_enable3, data[SL_RT_enable3]));
            // Offsets are printed as plain integers, so a negative raw value shows with its minus
            // sign.
            FunctionData.Add(new DataPair("Setpoint Offset Sl 1", data[SL_RT_offset1].ToString(), SL_RT_offset1, data[SL_RT_offset1]));
            FunctionData.Add(new DataPair("Setpoint Offset Sl 2", data[SL_RT_offset2].ToString(), SL_RT_offset2, data[SL_RT_offset2]));
            FunctionData.Add(new DataPair("Setpoint Offset Sl 3", data[SL_RT_offset3].ToString(), SL_RT_offset3, data[SL_RT_offset3]));
            FunctionData.Add(new DataPair("Setpoint Delay Sl 1", data[SL_RT_delay1].ToString(), SL_RT_delay1, data[SL_RT_delay1]));
            FunctionData.Add(new DataPair("Setpoint Delay Sl 2", data[SL_RT_delay2].ToString(), SL_RT_delay2, data[SL_RT_delay2]));
            FunctionData.Add(new DataPair("Setpoint Delay Sl 3", data[SL_RT_delay3].ToString(), SL_RT_delay3, data[SL_RT_delay3]));

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(product_ID);
                    // Register 2200 is added as a literal beside the named registers, in this
                    // position in the list.
                    _pollmap.Add(2200);
                    _pollmap.Add(SL_RT_enable1);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return FunctionData;
        }

        /// <summary>
        /// Lists technical registers under their own register names, unscaled and unformatted. The
        /// rows follow a fixed order: span before zero for each PLC setpoint and input, and the SPP
        /// values and tune_delta at the end. This page leaves _pollmap untouched.
        /// </summary>
        private List<DataPair> BackupTechnicalData(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            // A label here is just the name of its register constant, and the value is the raw
            // short as an integer string.
            FunctionData.Add(new DataPair("No_tune_pts", data[No_tune_pts].ToString(), No_tune_pts, data[No_tune_pts]));
            FunctionData.Add(new DataPair("comp_ver", data[comp_ver].ToString(), comp_ver, data[comp_ver]));
            FunctionData.Add(new DataPair("comp_stampL", data[comp_stampL].ToString(), comp_stampL, data[comp_stampL]));
            FunctionData.Add(new DataPair("comp_stampH", data[comp_stampH].ToString(), comp_stampH, data[comp_stampH]));
            FunctionData.Add(new DataPair("PLC_SP1_span", data[PLC_SP1_span].ToString(), PLC_SP1_span, data[PLC_SP1_span]));
            FunctionData.Add(new DataPair("PLC_SP1_zero", data[PLC_SP1_zero].ToString(), PLC_SP1_zero, data[PLC_SP1_zero]));
            FunctionData.Add(new DataPair("PLC_SP2_span", data[PLC_SP2_span].ToString(), PLC_SP2_span, data[PLC_SP2_span]));
            FunctionData.Add(new DataPair("PLC_SP2_zero", data[PLC_SP2_zero].ToString(), PLC_SP2_zero, data[PLC_SP2_zero]));
            FunctionData.Add(new DataPair("PLC_SP3_span", data[PLC_SP3_span].ToString(), PLC_SP3_span, data[PLC_SP3_span]));
            FunctionData.Add(new DataPair("PLC_SP3_zero", data[PLC_SP3_zero].ToString(), PLC_SP3_zero, data[PLC_SP3_zero]));
            FunctionData.Add(new DataPair("PLC_SP4_span", data[PLC_SP4_span].ToString(), PLC_SP4_span, data[PLC_SP4_span]));
            FunctionData.Add(new DataPair("PLC_SP4_zero", data[PLC_SP4_zero].ToString(), PLC_SP4_zero, data[PLC_SP4_zero]));
            FunctionData.Add(new DataPair("PLC_IN1_span", data[PLC_IN1_span].ToString(), PLC_IN1_span, data[PLC_IN1_span]));
            FunctionData.Add(new DataPair("PLC_IN1_zero", data[PLC_IN1_zero].ToString(), PLC_IN1_zero, data[PLC_IN1_zero]));
            FunctionData.Add(new DataPair("PLC_IN2_span", data[PLC_IN2_span].ToString(), PLC_IN2_span, data[PLC_IN2_span]));
            FunctionData.Add(new DataPair("PLC_IN2_zero", data[PLC_IN2_zero].ToString(), PLC_IN2_zero, data[PLC_IN2_zero]));
            FunctionData.Add(new DataPair("PLC_IN3_span", data[PLC_IN3_span].ToString(), PLC_IN3_span, data[PLC_IN3_span]));
            FunctionData.Add(new DataPair("PLC_IN3_zero", data[PLC_IN3_zero].ToString(), PLC_IN3_zero, data[PLC_IN3_zero]));
            FunctionData.Add(new DataPair("PLC_IN4_span", data[PLC_IN4_span].ToString(), PLC_IN4_span, data[PLC_IN4_span]));
            FunctionData.Add(new DataPair("PLC_IN4_zero", data[PLC_IN4_zero].ToString(), PLC_IN4_zero, data[PLC_IN4_zero]));
            FunctionData.Add(new DataPair("SPP_inst_ATM", data[SPP_inst_ATM].ToString(), SPP_inst_ATM, data[SPP_inst_ATM]));
            FunctionData.Add(new DataPair("SPP_inst_TC", data[SPP_inst_TC].ToString(), SPP_inst_TC, data[SPP_inst_TC]));
            FunctionData.Add(new DataPair("SPP_inst_EVT", data[SPP_inst_EVT].ToString(), SPP_inst_EVT, data[SPP_inst_EVT]));
            FunctionData.Add(new DataPair("tune_delta", data[tune_delta].ToString(), tune_delta, data[tune_delta]));

            return FunctionData;
        }

        /// <summary>
        /// Returns the decimal-point setting for an alarm type. Types 0 to 5 each map to one
        /// register. Any stored value outside 0 to 3 is replaced by 0. For example, data[PV_DP] = 2
        /// returns 2, but 5 or -1 returns 0.
        /// </summary>
        public short AlarmDP(int alm_type, ref short[] data)
        {
            switch (alm_type)
            {
                case 0:
                    // The range check keeps the result between 0 and 3 whatever the register
                    // holds. This stops a corrupt value from reaching callers as a digit count.
                    return (data[PV_DP] < 0 || data[PV_DP] > 3) ? (short)0 : data[PV_DP];
                case 1:
                    return (data[Sec_PV_DP] < 0 || data[Sec_PV_DP] > 3) ? (short)0 : data[Sec_PV_DP];
                case 2:
                    return (data[Thrd_PV_DP] < 0 || data[Thrd_PV_DP] > 3) ? (short)0 : data[Thrd_PV_DP];
                case 3:
                    return (data[IN1_DP] < 0 || data[IN1_DP] > 3) ? (short)0 : data[IN1_DP];
                case 4:
                    // Type 4 reads register 25 by number instead of through a named constant. The
                    // clamp to 0 through 3 still applies.
                    return (data[25] < 0 || data[25] > 3) ? (short)0 : data[25];
                case 5:
                    return (data[IN3_DP] < 0 || data[IN3_DP] > 3) ? (short)0 : data[IN3_DP];
                // An unknown alarm type gives 0, the same as an out-of-range register value.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Offers three curve rows as clickable actions. The pollmap becomes the standard map
        /// followed by register 2440.
        /// </summary>
        private List<DataPair> TCCorrectionCurves(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            // The curve rows carry no register index. Whatever acts on the click decides which
            // curve data to load.
            FunctionData.Add(new DataPair("Curve 1", "click"));
            FunctionData.Add(new DataPair("Curve 2", "click"));
            FunctionData.Add(new DataPair("Curve 3", "click"));

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    // StandardMap runs after the Clear and inside the same lock, so 2440 is
                    // appended after the standard entries.
                    StandardMap();
                    _pollmap.Add(2440);
                }
                UpdatePollmap();
            }

            return FunctionData;
        }

        /// <summary>
        /// Returns a single clickable row. The array is not read and the pollmap is left alone.
        /// </summary>
        private List<DataPair> TuningAssistant(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            FunctionData.Add(new DataPair("Tuning Assistant", "click"));

            return FunctionData;
        }

        /// <summary>
        /// Shows DF1 node, table and delay settings. The read and write table numbers share one
        /// register, split into bytes. Unlike the other pages, this one has no Clear before
        /// StandardMap.
        /// </summary>
        private List<DataPair> DF1Setup(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            FunctionData.Add(new DataPair("My node", data[PLCMyNode].ToString(), PLCMyNode, data[PLCMyNode]));
            FunctionData.Add(new DataPair("PLC node", data[PLCNode].ToString(), PLCNode, data[PLCNode]));
            // The read table is the low byte of PLCTbl. For a raw value of 0x0A07 (2567) this
            // shows 7.
            FunctionData.Add(new DataPair("PLC read table", (data[PLCTbl] & 0xFF).ToString(), PLCTbl, data[PLCTbl]));
            // The write table is the high byte. 0x0A07 & 0xFF00 is 0x0A00, and shifting right by 8
            // gives 10. A negative short such as -1 is sign-extended to an int first, but the mask
            // still gives 255. Both rows point at the same register, PLCTbl.
            FunctionData.Add(new DataPair("PLC write table", ((data[PLCTbl] & 0xFF00) >> 8).ToString(), PLCTbl, data[PLCTbl]));
            FunctionData.Add(new DataPair("PLC intermessage delay (ms)", data[PLC_IMD_V].ToString(), PLC_IMD_V, data[PLC_IMD_V]));

            // Unlike the rebuilds that clear first, this block only calls StandardMap and then
            // appends 800.
            if (!Global.I.PollmapInitialized)
            {
                // This appends register 800 to the standard map, under the lock as the other menus.
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(800);
                }
                UpdatePollmap();
            }

            return FunctionData;
        }

        /// <summary>
        /// Returns three clickable setup rows. The array is not read and the pollmap is left alone.
        /// </summary>
        private List<DataPair> GenericInstrumentSetup(ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();

            FunctionData.Add(new DataPair("Configure Generic Instruments", "click"));
            FunctionData.Add(new DataPair("Configure IP Addresses", "click"));
            FunctionData.Add(new DataPair("Configure Block Writes", "click"));

            return FunctionData;
        }

        /// <summary>
        /// Shows five setpoint bias values taken from Global.I.ActiveDevice.data rather than from a
        /// passed array. Raw values are in hundredths. For example, 1234 shows as "12.34" and -50
        /// shows as "-0.50".
        /// </summary>
        private List<DataPair> DABias()
        {
            List<DataPair> FunctionData = new List<DataPair>();

            // Dividing by 100.0 in double, rounding to 2 places and formatting "0.00" always shows
            // two decimals. A raw 7 shows as "0.07".
            FunctionData.Add(new DataPair("50% SP Bias", Math.Round(Convert.ToDouble(Global.I.ActiveDevice.data[DA_offset50]) / 100.0, 2).ToString("0.00"), DA_offset50, Global.I.ActiveDevice.data[DA_offset50]));
            FunctionData.Add(new DataPair("60% SP Bias", Math.Round(Convert.ToDouble(Global.I.ActiveDevice.data[DA_offset60]) / 100.0, 2).ToString("0.00"), DA_offset60, Global.I.ActiveDevice.data[DA_offset60]));
            FunctionData.Add(new DataPair("70% SP Bias", Math.Round(Convert.ToDouble(Global.I.ActiveDevice.data[DA_offset70]) / 100.0, 2).ToString("0.00"), DA_offset70, Global.I.ActiveDevice.data[DA_offset70]));
            FunctionData.Add(new DataPair("80% SP Bias", Math.Round(Convert.ToDouble(Global.I.ActiveDevice.data[DA_offset80]) / 100.0, 2).ToString("0.00"), DA_offset80, Global.I.ActiveDevice.data[DA_offset80]));
            FunctionData.Add(new DataPair("90% SP Bias", Math.Round(Convert.ToDouble(Global.I.ActiveDevice.data[DA_offset90]) / 100.0, 2).ToString("0.00"), DA_offset90, Global.I.ActiveDevice.data[DA_offset90]));
            
            // After the clear, the map holds the standard entries followed by min_temp.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    StandardMap();
                    _pollmap.Add(min_temp);
                }
                UpdatePollmap();
            }

            return FunctionData;
        }

        /// <summary>
        /// Gives the gas name for a valve. Valves 0 and 1 always get fixed names. Valve 2 and every
        /// higher number may take a name from the valve's gas-type register, unless
        /// UsesGlobalValveDP is true. For example, ValveNumber 3 with a stored 2 returns "Valve 4
        /// Misc".
        /// </summary>
        public string ValveGasType(int ValveNumber)
        {
            // The register is read before the switch, even for valves 0 and 1, which never use it.
            // VC_GT1 + ValveNumber must therefore be a valid index for every call.
            short gas_type = Global.I.ActiveDevice.data[VC_GT1 + ValveNumber];

            // Any ValveNumber other than 0, 1 or 2 lands in default and gets the valve 4 names.
            // For example, ValveNumber 7 with a stored 1 gives "Valve 4 Ammonia".
            switch (ValveNumber)
            {
                case 0:
                    return "Nitrogen";
                case 1:
                    return "Ammonia";
                case 2:
                    // A stored type of 0, or any value outside 1 to 3, falls back to "Dissociated
                    // Ammonia". Setting UsesGlobalValveDP to true forces that fallback.
                    if (UsesGlobalValveDP == false)
                        switch (gas_type)
                        {
                            case 1:
                                return "Valve 3 Ammonia";
                            case 2:
                                return "Valve 3 Misc";
                            case 3:
                                return "Valve 3 Endo";
                            default:
                                return "Dissociated Ammonia";
                        }
                    else
                        return "Dissociated Ammonia";
                // Gas types 1 to 3 pick the valve 4 names. Any other value, or UsesGlobalValveDP
                // set to true, gives "Hydrogen".
                default:
                    if (UsesGlobalValveDP == false)
                        switch (gas_type)
                        {
                            case 1:
                                return "Valve 4 Ammonia";
                            case 2:
                                return "Valve 4 Misc";
                            case 3:
                                return "Valve 4 Endo";
                            default:
                                return "Hydrogen";
                        }
                    else
                        return "Hydrogen";
            }
        }

        /// <summary>
        /// Sends an edit to the editor for menu index 0 to 35. Only some editors receive
        /// submenuidx, and only indexes 27 and 31 receive the login level. Indexes 0, 1, 2 and
        /// unknown indexes return an empty list. The result is whatever list the chosen editor
        /// returns.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            switch (menuidx)
            {
                // Menus 0 to 2 have nothing editable here, so they return a new empty list, not
                // null.
                case 0:
                    return new List<DataPair>();
                case 1:
                    return new List<DataPair>();
                case 2:
                    return new List<DataPair>();
                case 3:
                    return EditManualEvent(idx, ref data);
                case 4:
                    return EditPIDSetup(idx, ref data, submenuidx);
                case 5:
                    return EditEventRunProgramSetup(idx, ref data);
                case 6:
                    return EditLoadTCSetup(idx, ref data);
                case 7:
                    return EditPortSetup(idx, ref data);
                case 8:
                    return EditInstrumentSetup(idx, ref data);
                case 9:
                    return EditZoneAssignment(idx, ref data, submenuidx);
                case 10:
                    return EditFurnaceSetup(idx, ref data);
                case 11:
                    return EditWaitLimits(idx, ref data);
                case 12:
                    return EditFurnaceName(idx, ref data);
                case 13:
                    return EditAlarmSetup(idx, ref data, submenuidx);
                case 14:
                    return EditRelayAssignment(idx, ref data);
                case 15:
                    return EditRelaySetpoints(idx, ref data);
                case 16:
                    return EditInputSetup(idx, ref data, submenuidx);
                case 17:
                    return EditOutputSetup(idx, ref data, submenuidx);
                case 18:
                    return EditPasscode(idx, ref data);
                case 19:
                    return EditIPAddress(idx, ref data);
                case 20:
                    return EditEventControl(idx, ref data);
                case 21:
                    return EditValveSetup(idx, ref data);
                case 22:
                    return EditValveInputs(idx, ref data, submenuidx);
                case 23:
                    return EditMenuSecurity(idx, ref data);
                case 24:
                    return EditCurveEntry(idx, ref data, submenuidx);
                case 25:
                    return EditAlternatePID(idx, ref data, submenuidx);
                case 26:
                    return EditAISetup(idx, ref data, submenuidx);
                // Menu 27 is one of only two branches that pass the login level ll on. The other
                // is 31.
                case 27:
                    return EditAIConfiguration(idx, ref data, ll);
                case 28:
                    return EditADAMOffset(idx, ref data);
                case 29:
                    return EditAuxSPConfig(idx, ref data);
                case 30:
                    return EditTCCorrection(idx, ref data);
                case 31:
                    return EditTuningAssistant(idx, ref data, ll);
                case 32:
                    return EditDF1Setup(idx, ref data);
                case 33:
                    return EditGenericInstrumentSetup(idx, ref data);
                case 34:
                    return EditInstrumentCalculations(idx, ref data);
                case 35:
                    // Menu 35 passes only the row index. EditDABias gets neither the array nor
                    // submenuidx.
                    return EditDABias(idx);

                // An unlisted menu index gives an empty list, the same as menus 0 to 2.
                default:
                    return new List<DataPair>();
            }

        }

        /// <summary>
        /// Row 16 forces all events off, after a yes/no prompt, by sending 0 for SPP_evts_sp. Row
        /// 17 forces them all on by sending -1, which sets all 16 bits of the short. Each confirmed
        /// action returns a single pair of the register number as a string and the value text. If
        /// the user answers No, the list is empty.
        /// </summary>
        private List<DataPair> EditManualEvent(int idx, ref short[] data)
        {
            // _w is replaced on every call, so each request carries just the one value added
            // below.
            _w = new List<short>();
            List<DataPair> FunctionData = new List<DataPair>();

            switch (idx)
            {
                case 16:
                    // The request is sent only when the user answers Yes. Any other answer leaves
                    // FunctionData empty, and that empty list is returned.
                    if (MessageBox.Show("Force all events off.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add(0);
                        Global.I.DC.ConfirmRequest(SPP_evts_sp, _w);
                        FunctionData.Add(new DataPair(SPP_evts_sp.ToString(), "0"));
                    }
                    break;
                case 17:
                    if (MessageBox.Show("Force all events on.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // -1 as a short is 0xFFFF, so every bit of the event register is set.
                        _w.Add(-1);
                        Global.I.DC.ConfirmRequest(SPP_evts_sp, _w);
                        FunctionData.Add(new DataPair(SPP_evts_sp.ToString(), "-1"));
                    }
                    break;
                // Every other row is handled by EditOnOff, which gets the event register and the
                // row index itself.
                default:
                    return _df.EditOnOff(ref data, SPP_evts_sp, idx);
            }
            return FunctionData;
        }

        /// <summary>
        /// Edits one PID set chosen by sub_idx. Sub_idx 1 has its own case table. All other sub_idx
        /// values share the default table, which differs in the switch-point arguments, puts the
        /// setpoint limits at rows 19 and 20 instead of 17 and 18, and uses rows 17 and 18 for
        /// alarm setpoint and delay. Register strides vary by field, as the offset lines show.
        /// </summary>
        private List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> FunctionData = new List<DataPair>();
            frmEditList frmEL;
            List<string> ValueText;

            // Registers that add offset step 5 per set, so sub_idx 2 adds 10 to Prop_band, Reset,
            // Rate, Cycle_time and the switch points. Other fields use sub_idx * 4, sub_idx * 2 or
            // sub_idx alone. For sub_idx 2, Control_mode moves 8, LP_SP_LL moves 4 and OSL_gain1
            // moves 2.
            int offset = sub_idx * 5;


            // Only sub_idx 1 takes the first table. Sets 0, 2 and all others use the default table
            // below.
            switch (sub_idx)
            {
                case 1:
                    switch (idx)
                    {
                        // The row passes 1 instead of 0 as the third argument whenever data[0] is
                        // greater than SPP_total_rem_time.
                        case 0:
                            if (data[0] > SPP_total_rem_time)
                                FunctionData = _df.EditNumber("Enter new proportional band", Prop_band + offset, 1, Web_port_flag4);
                            else
                                FunctionData = _df.EditNumber("Enter new proportional band", Prop_band + offset, 0, Web_port_flag4);
                            break;
                        case 1:
                            // A proportional band of 0 in this set turns the row into a hysteresis
                            // edit with different arguments. Any other value edits reset.
                            if (data[Prop_band + offset] == 0)
                                FunctionData = _df.EditNumber("Enter new hysteresis", Reset + offset, 1, 100);
                            else
                                FunctionData = _df.EditNumber("Enter new reset", Reset + offset, 2, 100);
                            break;
                        case 2:
                            // As with the row above, a band of 0 makes this a deadband edit
                            // bounded by Slave_instrument_data. Otherwise it is a rate edit.
                            if (data[Prop_band + offset] == 0)
                                FunctionData = _df.EditNumber("Enter new deadband", Rate + offset, 0, Slave_instrument_data);
                            else
                                FunctionData = _df.EditNumber("Enter new rate", Rate + offset, 2, 100);
                            break;
                        // The dialog edits Control_mode for this set with the arguments 0 and 2
                        // and four choices. Only a result of OK returns its values. Cancel leaves
                        // the list empty.
                        case 3:
                            ValueText = new List<string>();
                            ValueText.Add("dual reverse; gas/air or heat/cool");
                            ValueText.Add("single reverse; heat");
                            ValueText.Add("dual direct; dewpoint gas/air");
                            ValueText.Add("single direct; cool");

                            frmEL = new frmEditList(ref data, Control_mode + sub_idx * 4, 0, 2, ValueText);
                            if (frmEL.ShowDialog() == DialogResult.OK)
                                FunctionData = frmEL.WriteValues();
                            break;
                        case 4:
                            // The integral preset and the control limits step 4 per set, like
                            // Control_mode, not 5 like the band.
                            FunctionData = _df.EditNumber("Enter new integral preset", Integral_preset + sub_idx * 4, 0, -100, 100);
                            break;
                        case 5:
                            FunctionData = _df.EditNumber("Enter new cycle time", Cycle_time + offset, 0, 300);
                            break;
                        case 6:
                            ValueText = new List<string>();
                            ValueText.Add("OFF");
                            ValueText.Add("80%");
                            ValueText.Add("70%");
                            ValueText.Add("60%");
                            ValueText.Add("50%");
                            ValueText.Add("40%");
                            ValueText.Add("30%");
                            ValueText.Add("20%");

                            // The dialog uses the same Control_mode register as row 3, with the
                            // arguments 9 and 3 and eight choices, from OFF down to 20%.
                            frmEL = new frmEditList(ref data, Control_mode + sub_idx * 4, 9, 3, ValueText);
                            if (frmEL.ShowDialog() == DialogResult.OK)
                                FunctionData = frmEL.WriteValues();
                            break;
                        case 7:
                            FunctionData = _df.EditNumber("Enter new low limit", Control_low_limit + sub_idx * 4, 0, -100, 100);
                            break;
                        case 8:
                            FunctionData = _df.EditNumber("Enter new high limit", Control_high_limit + sub_idx * 4, 0, -100, 100);
                            break;
                        case 9:
                            // Rows 9 to 13 all edit Control_mode for this set. Only the last
                            // argument changes, as 8, 5, 6, 7 and 3 in order.
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 8);
                            break;
                        case 10:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 5);
                            break;
                        case 11:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 6);
                            break;
                        case 12:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 7);
                            break;
                        case 13:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 3);
                            break;
                        case 14:
                            // In this table the switch points pass 0 and a range from -300 to
                            // Inst_calc. The default table passes 2 and -3 to 300.
                            FunctionData = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 0, -300, Inst_calc);
                            break;
                        case 15:
                            FunctionData = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 0, -300, Inst_calc);
                            break;
                        case 16:
                            // The overshoot gain register moves by 1 per set. For sub_idx 1 that
                            // is OSL_gain1 + 1.
                            FunctionData = _df.EditNumber("Enter new overshoot limit gain", OSL_gain1 + sub_idx, 0, 0, 9999);
                            break;
                        case 17:
                            // The setpoint limits move by 2 per set, so sub_idx 1 edits LP_SP_LL +
                            // 2 and LP_SP_UL + 2.
                            FunctionData = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + sub_idx * 2, 0, -300, 9999);
                            break;
                        case 18:
                            FunctionData = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + sub_idx * 2, 0, -300, 9999);
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;
                // The default table serves every sub_idx except 1. The strides are the same, so
                // sub_idx 0 edits the base registers with no offset.
                default:
                    switch (idx)
                    {
                        case 0:
                            if (data[0] > SPP_total_rem_time)
                                FunctionData = _df.EditNumber("Enter new proportional band", Prop_band + offset, 1, Web_port_flag4);
                            else
                                FunctionData = _df.EditNumber("Enter new proportional band", Prop_band + offset, 0, Web_port_flag4);
                            break;
                        case 1:
                            if (data[Prop_band + offset] == 0)
                                FunctionData = _df.EditNumber("Enter new hysteresis", Reset + offset, 1, 100);
                            else
                                FunctionData = _df.EditNumber("Enter new reset", Reset + offset, 2, 100);
                            break;
                        case 2:
                            if (data[Prop_band + offset] == 0)
                                FunctionData = _df.EditNumber("Enter new deadband", Rate + offset, 0, Slave_instrument_data);
                            else
                                FunctionData = _df.EditNumber("Enter new rate", Rate + offset, 2, 100);
                            break;
                        case 3:
                            ValueText = new List<string>();
                            ValueText.Add("dual reverse; gas/air or heat/cool");
                            ValueText.Add("single reverse; heat");
                            ValueText.Add("dual direct; dewpoint gas/air");
                            ValueText.Add("single direct; cool");

                            frmEL = new frmEditList(ref data, Control_mode + sub_idx * 4, 0, 2, ValueText);
                            if (frmEL.ShowDialog() == DialogResult.OK)
                                FunctionData = frmEL.WriteValues();
                            break;
                        case 4:
                            FunctionData = _df.EditNumber("Enter new integral preset", Integral_preset + sub_idx * 4, 0, -100, 100);
                            break;
                        case 5:
                            FunctionData = _df.EditNumber("Enter new cycle time", Cycle_time + offset, 0, 300);
                            break;
                        case 6:
                            ValueText = new List<string>();
                            ValueText.Add("OFF");
                            ValueText.Add("80%");
                            ValueText.Add("70%");
                            ValueText.Add("60%");
                            ValueText.Add("50%");
                            ValueText.Add("40%");
                            ValueText.Add("30%");
                            ValueText.Add("20%");

                            frmEL = new frmEditList(ref data, Control_mode + sub_idx * 4, 9, 3, ValueText);
                            if (frmEL.ShowDialog() == DialogResult.OK)
                                FunctionData = frmEL.WriteValues();
                            break;
                        case 7:
                            FunctionData = _df.EditNumber("Enter new low limit", Control_low_limit + sub_idx * 4, 0, -100, 100);
                            break;
                        case 8:
                            FunctionData = _df.EditNumber("Enter new high limit", Control_high_limit + sub_idx * 4, 0, -100, 100);
                            break;
                        case 9:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 8);
                            break;
                        case 10:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 5);
                            break;
                        case 11:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 6);
                            break;
                        case 12:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 7);
                            break;
                        case 13:
                            FunctionData = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 3);
                            break;
                        case 14:
                            // The default table passes 2 and the range -3 to 300 for both switch
                            // points.
                            FunctionData = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 2, -3, 300);
                            break;
                        case 15:
                            FunctionData = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 2, -3, 300);
                            break;
                        case 16:
                            FunctionData = _df.EditNumber("Enter new overshoot limit gain", OSL_gain1 + sub_idx, 0, 0, 9999);
                            break;
                        // Only sets 0 and 2 have an alarm setpoint row. For any other sub_idx the
                        // inner switch matches nothing and the empty list is returned.
                        case 17:
                            switch (sub_idx)
                            {
                                case 0:
                                    // Set 0 writes literal register 869 and passes data[PV_DP] as
                                    // the third argument.
                                    FunctionData = _df.EditNumber("Enter new alarm setpoint, 0 to disable", 869, data[PV_DP], 0, 32000);
                                    break;
                                case 2:
                                    // Set 2 writes literal register 865 and passes
                                    // data[Thrd_PV_DP] in the same position.
                                    FunctionData = _df.EditNumber("Enter new alarm setpoint, 0 to disable", 865, data[Thrd_PV_DP], 0, 32000);
                                    break;
                            }
                            break;
                        // The delay rows also exist only for sets 0 and 2, at registers 870 and
                        // 866. Both are limited to 0 through 32000.
                        case 18:
                            switch (sub_idx)
                            {
                                case 0:
                                    FunctionData = _df.EditNumber("Enter new alarm delay time, in 1/10 min", 870, 0, 0, 32000);
                                    break;
                                case 2:
                                    FunctionData = _df.EditNumber("Enter new alarm delay time, in 1/10 min", 866, 0, 0, 32000);
                                    break;
                            }
                            break;
                        // In the default table the setpoint limits sit at rows 19 and 20, with the
                        // same 2-per-set stride as in the sub_idx 1 table.
                        case 19:
                            FunctionData = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + sub_idx * 2, 2, -3, 300);
                            break;
                        case 20:
                            FunctionData = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + sub_idx * 2, 2, -3, 300);
                            break;
                        // A row index beyond the table returns a new empty list at once, without
                        // reaching the shared return below.
                        default:
                            return new List<DataPair>();
                    }
                    break;
            }
        

            return FunctionData;
        }

        /// <summary>
        /// Only row 0 can be edited: the program number, allowed from 0 to 300. Any other row gives
        /// an empty list.
        /// </summary>
        private List<DataPair> EditEventRunProgramSetup(int idx, ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    FunctionData = _df.EditNumber("Enter program to run (0 for buffered)", ER_Prog_No, 0, 0, 300);
                    break;
                default:
                    return new List<DataPair>();
            }

            return FunctionData;
        }

        /// <summary>
        /// Row 0 picks the load-TC mode from three choices. Rows 1 to 16 toggle entries of
        /// load_TC_Act. Rows above 16 toggle entries of load_TC_Act1, indexed relative to
        /// AD1_fil_time.
        /// </summary>
        private List<DataPair> EditLoadTCSetup(int idx, ref short[] data)
        {
            List<DataPair> FunctionData = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    List<string> ValueText = new List<string>();
                    ValueText.Add("off");
                    ValueText.Add("on");
                    ValueText.Add("on + alarms");
                    // The dialog edits load_TC_enable with the arguments -1 and 16. It returns
                    // values only when the result is OK.
                    frmEditList frmEL = new frmEditList(ref data, load_TC_enable, -1, 16, ValueText);
                    if (frmEL.ShowDialog() == DialogResult.OK)
                        FunctionData = frmEL.WriteValues();
                    break;
                default:
                    // Rows up to 16 use idx - 1, so row 5 toggles index 4 of load_TC_Act. Rows
                    // above 16 subtract AD1_fil_time instead of a fixed count.
                    if (idx > 16)
                        FunctionData = _df.ToggleEdit(ref data, load_TC_Act1, "not active", "active", idx - AD1_fil_time);
                    else
                        FunctionData = _df.ToggleEdit(ref data, load_TC_Act, "not active", "active", idx - 1);
                    break;
            }

            return FunctionData;
        }

    }
}
