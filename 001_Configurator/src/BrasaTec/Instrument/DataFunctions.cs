using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Configurator;
using Configurator.Editing_Forms;
using JalriTec;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// Shared helpers of the models. The formatters turn register values into the text a menu row
    /// shows; the editors open a dialog, write the new value to the device and return the
    /// register/value pairs written (empty when cancelled).
    /// </summary>
    public class DataFunctions
    {
        public BitwiseFunctions BitF = new BitwiseFunctions();
        private BrasaTec.Formatting.Format _f = new BrasaTec.Formatting.Format();
        private CMath _m = new CMath();
        private SlaveControllers _sc = new SlaveControllers();

        // Lists shared by a formatter and its editor, index = stored value. Where the tree names
        // no value the list shows the number itself.
        // The thermocouple names and order of frmTuningAssistantData's TC list; codes 10 to 15 are unnamed.
        private static readonly string[] _tc = { "B", "C", "E", "J", "K", "N", "NNM", "R", "S", "T" };
        private static readonly string[] _linear = { "10", "11", "12", "13", "14", "15" };
        private static readonly string[] _alarm_src = { "PV1 ", "PV2 ", "PV3 ", "IN1 ", "IN2 ", "IN3 ", "PO1 ", "PO2 ", "PO3 " };
        private static readonly string[] _alarm_act = { "proc high", "proc low", "band NO", "band NC", "dev NO", "dev NC" };
        private static readonly string[] _alarm_act2 = { "proc high", "proc low", "band", "NC/in band", "dev", "NC/inside dev" };
        private static readonly string[] _levels = { "operator", "supervisor", "administrator" };
        // Gas codes 1 to 12 as BrasaTec9215's gas rows name them; the units as its GasUnits.
        private static readonly string[] _gases = { "0", "CO", "CO2", "CH4", "H2", "O2", "CO/CO2 Ratio", "Probe mV", "Probe TC", "Probe %C", "IR %C", "NH3", "DP" };
        private static readonly string[] _gas_units = { "0", "%", "°F", "°C" };
        private static readonly string[] _outputs = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
        private static readonly string[] _curves = { "0", "1", "2", "3" };
        // The AI board curve names of DAQ's and VR's CorrectionCurve.
        private static readonly string[] _ai_curves = { "not used", "curve 1", "curve 2", "curve 3", "curve 4", "curve 5", "curve 6", "curve 7" };
        // The valve control modes of BrasaTec9210's valve setup editor.
        private static readonly string[] _valve_modes = { "trim", "flow", "ratio", "auto" };

        #region Helpers

        private string Pick(IList<string> names, int v)
        {
            return (v > -1 && v < names.Count) ? names[v] : "**range**";
        }

        private List<string> Numbered(string first, string prefix, int count)
        {
            List<string> l = new List<string>();
            if (first != null)
                l.Add(first);
            for (int i = 1; i <= count; i++)
                l.Add(prefix + i.ToString());
            return l;
        }

        private List<DataPair> Pairs(int offset, List<short> values)
        {
            List<DataPair> ret = new List<DataPair>();
            for (int i = 0; i < values.Count; i++)
                ret.Add(new DataPair((offset + i).ToString(), values[i].ToString()));
            return ret;
        }

        private List<DataPair> Write(int offset, List<short> values)
        {
            Global.I.DC.ConfirmRequest(offset, values);
            return Pairs(offset, values);
        }

        private List<DataPair> Show(frmEditList f)
        {
            if (f.ShowDialog() == DialogResult.OK)
                return f.WriteValues();
            return new List<DataPair>();
        }

        private List<DataPair> Show(frmEditNumber f, int offset)
        {
            if (f.ShowDialog() == DialogResult.OK)
                return Pairs(offset, f.WriteData);
            return new List<DataPair>();
        }

        #endregion

        #region Formatters

        public string FormatData(short data, int decimal_place)
        {
            return _f.Number(data, (short)decimal_place);
        }

        public string YN(int data)
        {
            return data != 0 ? "yes" : "no";
        }

        public string Degree(short data)
        {
            return _f.Temp(data);
        }

        public string BaudRate(short data)
        {
            return _f.Baud(data);
        }

        /// <summary>
        /// The status code in name and its text in value.
        /// </summary>
        public DataPair ComsStatus(short data)
        {
            return new DataPair(data.ToString(), _f.ComStat(data));
        }

        public string FormatBRASATECRangeData(short data, short range)
        {
            return _f.BrasaTecRangeData(data, range);
        }

        public string ADAMRangeFormat(short data, short range)
        {
            return _f.ADAMRangeData(data, range);
        }

        public string ADAMRange(short range)
        {
            return _f.ADAMRangeUnits(range);
        }

        public string ADAMFlowNames(short data)
        {
            return _f.FlowName(data, data);
        }

        public string SlavePort(short data, int device)
        {
            return _f.SlavePort(data);
        }

        /// <summary>
        /// Bit "bit" of data: set gives on, clear gives off.
        /// </summary>
        public string BinaryString(int data, int bit, string on, string off)
        {
            return BitF.GetBit(data, bit) ? on : off;
        }

        public string BinaryString(int data, string nonzero, string zero)
        {
            return data != 0 ? nonzero : zero;
        }

        /// <summary>
        /// Two bits per menu from startbit: 0 operator, 1 supervisor, 2 administrator.
        /// </summary>
        public string LoginLevelString(short data, int startbit)
        {
            return Pick(_levels, _m.ValueOfBits(data, startbit, startbit + 1));
        }

        /// <summary>
        /// Two characters per register, low byte first.
        /// </summary>
        public string FurnaceName(ref short[] data, int offset, int count)
        {
            short[] words = new short[count];
            Array.Copy(data, offset, words, 0, count);
            return CharacterConverter.Convert(words);
        }

        public string PortMode(short data)
        {
            switch (data)
            {
                case 0: return "MMI";
                case 1: return "Modbus";
                case 4: return "Yokogawa";
                case 5: return "Cal term";
                case 7: return "LO DEW cell";
                case 9: return "Modbus Host";
                default: return data.ToString();
            }
        }

        public string PortModePlusPassive(short data)
        {
            return data == 10 ? "Passive/Listen" : PortMode(data);
        }

        public string AuxSPRetrans(short data)
        {
            return data == 0 ? "Off" : "Loop " + data.ToString();
        }

        /// <summary>
        /// 0 to 2 are the loops, 3 on are instruments 1 to 25.
        /// </summary>
        public string ILZoneSelection(short data)
        {
            return data < 3 ? "Loop " + (data + 1).ToString() : "Instrument " + (data - 2).ToString();
        }

        /// <summary>
        /// Coded as the zone instrument (BrasaTec9200's zone editor); the 9005 shows the number.
        /// </summary>
        public string InstrumentAssignment(short data, int device)
        {
            if (device == 9005)
                return data.ToString();
            return ILZoneSelection(data);
        }

        /// <summary>
        /// 0 is internal, as BrasaTec9220 shows it.
        /// </summary>
        public string EventInstrumentAssignment(short data, int device)
        {
            return data == 0 ? "internal" : data.ToString();
        }

        public string FlowInstrument(int data)
        {
            return data == 0 ? "none" : "Slave " + data.ToString();
        }

        public string QuenchHoldInput(int data)
        {
            return data == 0 ? "none" : "Input " + data.ToString();
        }

        public string AlarmInhibit(short data)
        {
            return data.ToString();
        }

        public string TCCheckSource(short data)
        {
            return data.ToString();
        }

        /// <summary>
        /// Bit 15 inverts the relay and is ignored here; 128 and up is an alarm combination. The
        /// names are those of frmRelaySelect's (9210: frm9210RelaySelect's) list for the device.
        /// </summary>
        public string RelayAssignmentValue(short data, int device)
        {
            int v = BitF.ResetBit(data, 15);
            if (v == 999) return "N/A";
            if (v >= 128 && v < 899) return "alarm combination";
            if (v < 2 || (v < 6 && device != 9130)) return "loop " + (v / 2 + 1).ToString() + (v % 2 == 0 ? " fwd" : " rev");
            if (v < 6) return "n/a";
            if (v == 6) return "programmer alarm";
            if (v < 10) return "alarm " + (v - 6).ToString();
            if (device != 9120 && device != 9130 && device != 9210 && device != 9220)
                return v == 10 ? "burnoff" : v.ToString();
            if (v < 26) return "event " + (v - 10).ToString();
            if (v == 26 && device != 9130) return "burnoff";
            return v.ToString();
        }

        /// <summary>
        /// Bits 0-3 of an input type register.
        /// </summary>
        public string InputType(short data)
        {
            return Pick(_tc.Concat(_linear).ToList(), data & 0x0f);
        }

        public string OutputType(short data, int device)
        {
            return data.ToString();
        }

        /// <summary>
        /// The low byte of an analog input board type register is its range code.
        /// </summary>
        public string BrasaTecAIType(short data)
        {
            return _f.ADAMRangeUnits((short)(data & 0xff));
        }

        /// <summary>
        /// Decimal places of an analog input board range, as FormatBRASATECRangeData shows it.
        /// </summary>
        public int AIBDecimalPlaces(short data)
        {
            switch (data & 0xff)
            {
                case 0: case 1: return 0;
                case 16: case 17: return 4;
                case 21: case 22: return 3;
                case 18: case 19: case 20: return 2;
                default: return 1;
            }
        }

        /// <summary>
        /// Bits 8-11 of an analog input board type register.
        /// </summary>
        public string AICorrectionCurve(short data)
        {
            return Pick(_ai_curves, _m.ValueOfBits(data, 8, 11));
        }

        /// <summary>
        /// Bits 4-5 of an input type register.
        /// </summary>
        public string CustomCurve(short data)
        {
            return _m.ValueOfBits(data, 4, 5).ToString();
        }

        /// <summary>
        /// Bits 8-9 of an input type register.
        /// </summary>
        public string CorrectionCurve(short data)
        {
            return _m.ValueOfBits(data, 8, 9).ToString();
        }

        /// <summary>
        /// The furnace control modes (nitrider) of the recipe's DisplayOptions.
        /// </summary>
        public string NitriderMode(short data)
        {
            return Pick(new BrasaTec.Recipe.DisplayOptions().NitriderMode("").str, data);
        }

        public string NitriderValveControlMode(short data)
        {
            return Pick(_valve_modes, data);
        }

        public string MGAGasType(short data)
        {
            return Pick(_gases, data);
        }

        public string VRInstrumentName(short data)
        {
            return _sc.InstrumentName(data);
        }

        /// <summary>
        /// One row per slave instrument: its process value (none when pv is -1) and its comms
        /// status, one byte per instrument from com_stat, low byte first.
        /// </summary>
        public List<DataPair> AuxInstruments(Controller c, int count, int com_stat, int pv)
        {
            return AuxRows(c, count, i => (short)((c.data[com_stat + i / 2] >> (8 * (i % 2))) & 0xff), pv);
        }

        /// <summary>
        /// As AuxInstruments, with one status word per instrument.
        /// </summary>
        public List<DataPair> AuxInstruments16(Controller c, int count, int com_stat, int pv)
        {
            return AuxRows(c, count, i => c.data[com_stat + i], pv);
        }

        /// <summary>
        /// The VR keeps two words per slave instrument, the value first.
        /// </summary>
        public List<DataPair> AuxInstrumentsVR(Controller c, int count, int com_stat, int inst_data)
        {
            return AuxRows(c, count, i => c.data[com_stat + i], inst_data, 2);
        }

        // The value of instrument i is at pv + step * i.
        private List<DataPair> AuxRows(Controller c, int count, Func<int, short> status, int pv, int step = 1)
        {
            List<DataPair> l = new List<DataPair>();
            for (int i = 0; i < count; i++)
            {
                string s = "[" + _f.ComStat(status(i)) + "]";
                int r = pv + step * i;
                if (pv < 0)
                    l.Add(new DataPair("Instrument " + (i + 1).ToString(), s));
                else
                    l.Add(new DataPair("Instrument " + (i + 1).ToString(), c.data[r].ToString() + " " + s, r, c.data[r]));
            }
            return l;
        }

        /// <summary>
        /// The menu the controller keeps for the login level; uberuser sees every item.
        /// </summary>
        public List<DataPair> GetMenuItems(LoginLevel ll, Controller c, List<string> items)
        {
            List<int> menu = new List<int>();
            switch (ll)
            {
                case LoginLevel.NLI: menu = c.OperatorMenu(); break;
                case LoginLevel.supervisor: menu = c.SupervisorMenu(); break;
                case LoginLevel.administrator: menu = c.AdministratorMenu(); break;
                case LoginLevel.uberuser: menu = Enumerable.Range(0, items.Count).ToList(); break;
            }
            List<DataPair> mi = new List<DataPair>();
            foreach (int i in menu)
            {
                if (i > -1 && i < items.Count)
                    mi.Add(new DataPair(items[i], i.ToString()));
            }
            return mi;
        }

        #endregion

        #region Editors

        public List<DataPair> EditNumber(string prompt, int offset, double decimal_place, int min, int max)
        {
            return Show(new frmEditNumber(prompt, offset, (int)decimal_place, max, min), offset);
        }

        public List<DataPair> EditNumber(string prompt, int offset, double decimal_place, int max)
        {
            return Show(new frmEditNumber(prompt, offset, (int)decimal_place, max), offset);
        }

        public List<DataPair> EditNumber(string prompt, int offset, DateTime dtv)
        {
            return Show(new frmEditNumber(prompt, offset, dtv), offset);
        }

        public List<DataPair> EditList(ref short[] data, int offset, List<string> list, int startbit, int bitcount = 16)
        {
            return Show(new frmEditList(ref data, offset, startbit, bitcount, list));
        }

        public List<DataPair> EditList(ref short[] data, int offset, List<string> list, List<short> values, int startbit, int bitcount = 16)
        {
            return Show(new frmEditList(ref data, offset, startbit, bitcount, list, values));
        }

        /// <summary>
        /// Two lists on two fields; combine sends both as one word.
        /// </summary>
        public List<DataPair> EditDoubleList(ref short[] data, int offset, List<string> list, int offset2, List<string> list2,
            int startbit, int bitcount, int startbit2, int bitcount2, bool combine)
        {
            frmEditList f = new frmEditList(ref data, offset, startbit, bitcount, list, offset2, startbit2, bitcount2, list2);
            if (combine)
                f.CombineData();
            return Show(f);
        }

        /// <summary>
        /// Choice between two texts: off for 0 and on for 1, in one bit or (bit -1) the whole word.
        /// </summary>
        public List<DataPair> ToggleEdit(ref short[] data, int offset, string off, string on, int bit = frmEditList.WORDVAL)
        {
            return EditList(ref data, offset, new List<string> { off, on }, bit, 1);
        }

        public List<DataPair> EditYesNo(ref short[] data, int offset, int bit)
        {
            return ToggleEdit(ref data, offset, "no", "yes", bit);
        }

        public List<DataPair> EditOnOff(ref short[] data, int offset, int bit)
        {
            return ToggleEdit(ref data, offset, "off", "ON", bit);
        }

        public List<DataPair> EditBaudRate(ref short[] data, int offset)
        {
            List<string> l = new List<string>();
            for (short i = 0; i < 11; i++)
                l.Add(_f.Baud(i));
            return EditList(ref data, offset, l, frmEditList.WORDVAL);
        }

        public List<DataPair> EditText(string prompt, int offset, int count)
        {
            frmEditText f = new frmEditText(prompt, FurnaceName(ref Global.I.ActiveDevice.data, offset, count), count * 2);
            if (f.ShowDialog() != DialogResult.OK)
                return new List<DataPair>();
            return Write(offset, CharacterConverter.Convert(f.NewText, count).Take(count).ToList());
        }

        public List<DataPair> EditScientificNumber(string prompt, int offset, frmEditScientificNotation.ScientificEditType type)
        {
            frmEditScientificNotation f = new frmEditScientificNotation(prompt, offset, type);
            List<DataPair> ret = new List<DataPair>();
            if (f.ShowDialog() == DialogResult.OK)
            {
                foreach (DataPair dp in f.WriteValues())
                    ret.AddRange(Write(Convert.ToInt32(dp.name), new List<short> { Convert.ToInt16(dp.value) }));
            }
            return ret;
        }

        public List<DataPair> EditPVTType(ref short[] data, int offset)
        {
            return EditEnum(ref data, offset, typeof(PVTType));
        }

        public List<DataPair> EditSPPType(ref short[] data, int offset)
        {
            return EditEnum(ref data, offset, typeof(BrasaTec.Recipe.SPPType));
        }

        private List<DataPair> EditEnum(ref short[] data, int offset, Type t)
        {
            List<short> values = Enum.GetValues(t).Cast<object>().Select(v => Convert.ToInt16(v)).Distinct().ToList();
            List<string> names = values.Select(v => Enum.GetName(t, Enum.ToObject(t, v))).ToList();
            return EditList(ref data, offset, names, values, frmEditList.WORDVAL, 16);
        }

        public List<DataPair> EditAlarmTypes(ref short[] data, int offset, bool newer = false)
        {
            return EditDoubleList(ref data, offset, _alarm_src.ToList(), offset, (newer ? _alarm_act2 : _alarm_act).ToList(), 3, 4, 0, 3, true);
        }

        public List<DataPair> EditSLPAlarmTypes(ref short[] data, int offset, bool newer)
        {
            return EditAlarmTypes(ref data, offset, newer);
        }

        public List<DataPair> EditAlarmInhibits(ref short[] data, int offset)
        {
            return EditList(ref data, offset, Numbered("0", "", 15), 11, 4);
        }

        public List<DataPair> EditTCCheck(ref short[] data, int offset, int idx)
        {
            return EditList(ref data, offset, Numbered("0", "", 31), idx * 5, 5);
        }

        public List<DataPair> EditInstrumentAssignments(ref short[] data, int offset, int count)
        {
            return EditList(ref data, offset, Numbered("0", "", count - 1), frmEditList.WORDVAL);
        }

        public List<DataPair> EditLCInstrumentAssignments(ref short[] data, int offset, int count)
        {
            List<string> l = Numbered(null, "Loop ", 3);
            l.AddRange(Numbered(null, "Instrument ", count));
            return EditList(ref data, offset, l, frmEditList.WORDVAL);
        }

        public List<DataPair> EditLCEventInstrumentAssignments(ref short[] data, int offset, int count)
        {
            return EditList(ref data, offset, Numbered("internal", "", count), frmEditList.WORDVAL);
        }

        public List<DataPair> EditInputTypes(ref short[] data, int offset)
        {
            return EditList(ref data, offset, _tc.Concat(_linear).ToList(), 0, 4);
        }

        public List<DataPair> EditInputTypesTCOnly(ref short[] data, int offset)
        {
            return EditList(ref data, offset, _tc.ToList(), 0, 4);
        }

        public List<DataPair> EditOutputTypes(ref short[] data, int offset, int device)
        {
            return EditList(ref data, offset, _outputs.ToList(), 0, 15);
        }

        public List<DataPair> EditAIBTypes(ref short[] data, int offset)
        {
            List<string> l = new List<string>();
            for (short i = 0; i < 21; i++)
                l.Add(i.ToString() + " " + _f.ADAMRangeUnits(i));
            return EditList(ref data, offset, l, 0, 8);
        }

        public List<DataPair> EditAICorrectionCurves(ref short[] data, int offset)
        {
            return EditList(ref data, offset, _ai_curves.ToList(), 8, 4);
        }

        public List<DataPair> EditCustomCurves(ref short[] data, int offset)
        {
            return EditList(ref data, offset, _curves.ToList(), 4, 2);
        }

        public List<DataPair> EditCorrectionCurves(ref short[] data, int offset)
        {
            return EditList(ref data, offset, _curves.ToList(), 8, 2);
        }

        public List<DataPair> EditNitriderMode(ref short[] data, int offset, int startbit, int bitcount)
        {
            return EditList(ref data, offset, new BrasaTec.Recipe.DisplayOptions().NitriderMode("").str, startbit, bitcount);
        }

        public List<DataPair> EditMGAGasType(ref short[] data, int offset)
        {
            return EditList(ref data, offset, _gases.ToList(), frmEditList.WORDVAL);
        }

        public List<DataPair> EditMGAGasUnit(ref short[] data, int offset)
        {
            return EditList(ref data, offset, _gas_units.ToList(), frmEditList.WORDVAL);
        }

        #endregion
    }
}
