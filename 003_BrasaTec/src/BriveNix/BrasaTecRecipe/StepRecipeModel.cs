using System;
using System.Collections.Generic;
using BrasaTec.Recipe;

namespace BriveNix.BrasaTecRecipe
{
    ///<summary>
    ///StepRecipeModel.cs - recipe layout of one model family
    ///
    ///</summary>
    ///
    ///Holds the step count and the opcodes, by name, of the family's recipes, and the display
    /// settings of their values. The opcodes come from the family's table in BrasaTec.Recipe
    /// (SPP, SPP2 or SPP9220); a step is four words: opcode, temperature, atmosphere, option.
    ///
    public class StepRecipeModel
    {
        private BrasaTecRecipeType _type;
        private int _steps;
        private SerializableDictionary<string, StepOpcode> _opcodes;
        private string _customization_path = "";
        private int _temp_dp = 0;
        private string _temp_format = "0";
        private string _temp_units = "";
        private int _atm_dp = 0;
        private string _atm_format = "0";
        private string _atm_units = "";
        private int[] _valve_dp = new int[4];
        private string[] _valve_desc = new string[] { "Nitrogen", "Ammonia", "D.A.", "Hydrogen" };
        private List<StepOpcodeValue> _output_events = new List<StepOpcodeValue>();
        private List<StepOpcodeValue> _input_events = new List<StepOpcodeValue>();

        public StepRecipeModel(short InstrumentModel, BrasaTecRecipeType RecipeType)
        {
            Type = RecipeType;
        }

        public int Instruments { get; set; }
        public int InternalLoops { get; set; }
        public int InputEvents { get; set; }
        public int OutputEvents { get; set; }

        public int Steps
        {
            get { return _steps; }
        }

        /// <summary>
        /// Setting the type rebuilds the opcode table, keeping the temperature and atmosphere
        /// settings; the 12-step SPP layout has 12 steps, the others 24.
        /// </summary>
        public BrasaTecRecipeType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                List<Opcode> table;
                switch (_type)
                {
                    case BrasaTecRecipeType.SPP:
                        _steps = 12;
                        table = new SPP(SPPType.CARBON, 12).GetAllOpcodes();
                        break;
                    case BrasaTecRecipeType.SPP24:
                        _steps = 24;
                        table = new SPP(SPPType.CARBON, 24).GetAllOpcodes();
                        break;
                    case BrasaTecRecipeType.Vacuum:
                        _steps = 24;
                        table = new SPP9220(0).GetAllOpcodes();
                        break;
                    default:
                        _steps = 24;
                        table = new SPP2(SPPType.CARBON).GetAllOpcodes();
                        break;
                }
                _opcodes = new SerializableDictionary<string, StepOpcode>();
                _output_events.Clear();
                _input_events.Clear();
                foreach (Opcode o in table)
                {
                    StepOpcode so = new StepOpcode(o._lh_name, (short)o._code);
                    so.Loop2 = MakeValue(StepOpcodeType.Temp, o._temp);
                    so.Loop1 = MakeValue(StepOpcodeType.Atm, o._atm);
                    so.Option = MakeValue(StepOpcodeType.Option, o._opt);
                    AddEvent(o._temp, so.Loop2);
                    AddEvent(o._atm, so.Loop1);
                    AddEvent(o._opt, so.Option);
                    _opcodes[o._name] = so;
                }
                ApplyDisplay();
                ApplyPLCSetValOptions();
            }
        }

        public SerializableDictionary<string, StepOpcode> Opcodes
        {
            get { return _opcodes; }
        }

        /// <summary>
        /// File of PLC set value registers (see OpcodeConfiguration); they name the register of
        /// PLC_SET_VAL. Empty gives the default registers.
        /// </summary>
        public string OpcodeCustomizationPath
        {
            get { return _customization_path; }
            set
            {
                _customization_path = value == null ? "" : value;
                PLCSetValOptions.path = _customization_path;
                ApplyPLCSetValOptions();
            }
        }

        /// <summary>
        /// Name of the opcode with this value, or "" if the table has none.
        /// </summary>
        public string OpcodeByValue(short OpcodeValue)
        {
            foreach (KeyValuePair<string, StepOpcode> pair in _opcodes)
            {
                if (pair.Value.OpcodeValue == OpcodeValue)
                    return pair.Key;
            }
            return "";
        }

        /// <summary>
        /// Fills the texts of one four-word step. False if the opcode is not in the table.
        /// </summary>
        public bool ShowStep(List<short> instruction, ref string Opcode, ref string OpcodeDescription, ref string Atmosphere, ref string Temperature, ref string Option)
        {
            string name = OpcodeByValue(instruction[0]);
            if (name == "")
                return false;
            StepOpcode so = _opcodes[name];
            Opcode = name;
            OpcodeDescription = so.Description;
            // A valve setpoint takes the decimals of the valve chosen in its option word.
            int valve_dp = -1;
            if (name == "SET_VALVE" && instruction[3] >= 0 && instruction[3] < 4)
                valve_dp = _valve_dp[instruction[3]];
            Temperature = ValueText(so.Loop2, instruction[1], valve_dp);
            Atmosphere = ValueText(so.Loop1, instruction[2], valve_dp);
            Option = ValueText(so.Option, instruction[3], -1);
            return true;
        }

        public int TemperatureDecimalPlace
        {
            get { return _temp_dp; }
            set { _temp_dp = value; ApplyDisplay(); }
        }

        public string TemperatureFormat
        {
            get { return _temp_format; }
            set { _temp_format = value; ApplyDisplay(); }
        }

        public string TemperatureUnits
        {
            get { return _temp_units; }
            set { _temp_units = value; ApplyDisplay(); }
        }

        public int AtmosphereDecimalPlace
        {
            get { return _atm_dp; }
            set { _atm_dp = value; ApplyDisplay(); }
        }

        public string AtmosphereFormat
        {
            get { return _atm_format; }
            set { _atm_format = value; ApplyDisplay(); }
        }

        public string AtmosphereUnits
        {
            get { return _atm_units; }
            set { _atm_units = value; ApplyDisplay(); }
        }

        public int Valve1Decimal { get { return _valve_dp[0]; } set { _valve_dp[0] = value; } }
        public int Valve2Decimal { get { return _valve_dp[1]; } set { _valve_dp[1] = value; } }
        public int Valve3Decimal { get { return _valve_dp[2]; } set { _valve_dp[2] = value; } }
        public int Valve4Decimal { get { return _valve_dp[3]; } set { _valve_dp[3] = value; } }

        public string Valve1Description { get { return _valve_desc[0]; } set { _valve_desc[0] = value; ApplyValveDescriptions(); } }
        public string Valve2Description { get { return _valve_desc[1]; } set { _valve_desc[1] = value; ApplyValveDescriptions(); } }
        public string Valve3Description { get { return _valve_desc[2]; } set { _valve_desc[2] = value; ApplyValveDescriptions(); } }
        public string Valve4Description { get { return _valve_desc[3]; } set { _valve_desc[3] = value; ApplyValveDescriptions(); } }

        /// <summary>
        /// Names of valves 1 to 4 in the option of SET_VALVE; missing entries keep their name.
        /// </summary>
        public void SetValveDescriptions(List<string> descriptions)
        {
            for (int i = 0; i < 4 && i < descriptions.Count; i++)
                _valve_desc[i] = descriptions[i];
            ApplyValveDescriptions();
        }

        /// <summary>
        /// Output event n (values 2n off, 2n+1 on) takes the n-th name.
        /// </summary>
        public void UpdateOutputEventText(List<string> names)
        {
            UpdateEventText(_output_events, names, "off");
        }

        public void UpdateInputEventText(List<string> names)
        {
            UpdateEventText(_input_events, names, "OFF");
        }

        /// <summary>
        /// Alarm number n of the ALARM opcode takes the n-th text.
        /// </summary>
        public void UpdateAlarmText(List<string> texts)
        {
            if (!_opcodes.ContainsKey("ALARM"))
                return;
            StepOpcodeValue v = _opcodes["ALARM"].Option;
            v.List = new SerializableDictionary<string, short>();
            for (short i = 0; i < texts.Count && i <= v.Max; i++)
                v.List[texts[i]] = i;
        }

        #region Utility Methods

        /// <summary>
        /// Value description from the table's element: a text element becomes a list of its
        /// texts by index, an event element a list of event states, a bitmap element a bitmap,
        /// times the HH:MM format.
        /// </summary>
        private static StepOpcodeValue MakeValue(StepOpcodeType type, Element e)
        {
            StepOpcodeValue v = new StepOpcodeValue(type);
            v.Description = e.description;
            v.Active = e.display != DisplayType.none;
            v.Min = e.mm.Min();
            v.Max = e.mm.Max();
            v.Offset = e.offset;
            v.DecimalPlace = e._dp;
            v.Format = Formatting(e._dp);
            switch (e.display)
            {
                case DisplayType.text:
                    v.List = new SerializableDictionary<string, short>();
                    for (short i = 0; i < e.str.Count; i++)
                        v.List[e.str[i]] = i;
                    break;
                case DisplayType.evt:
                    v.List = new SerializableDictionary<string, short>();
                    for (short i = e.mm.Min(); i <= e.mm.Max() && e.str.Count > 1; i++)
                        v.List[(i >> 1).ToString() + "-" + e.str[i % 2]] = i;
                    break;
                case DisplayType.bitmap:
                    v.BitmapList = new List<string>(e.str);
                    break;
                case DisplayType.hm:
                case DisplayType.ampm:
                    v.Format = "HH:MM";
                    break;
            }
            return v;
        }

        /// <summary>
        /// The table writes output event states off/ON and input event states OFF/ON.
        /// </summary>
        private void AddEvent(Element e, StepOpcodeValue v)
        {
            if (e.display == DisplayType.evt && e.str.Count > 1)
                (e.str[0] == "off" ? _output_events : _input_events).Add(v);
        }

        private static string Formatting(int dp)
        {
            return dp > 0 ? "0." + new string('0', dp) : "0";
        }

        private static bool IsTemperature(StepOpcodeValue v)
        {
            return v.Type == StepOpcodeValueType.Numeric && v.Min == RecipeConstants.DEFAULT_TEMP && v.Max == 30000;
        }

        private static bool IsAtmosphere(StepOpcodeValue v)
        {
            return v.Type == StepOpcodeValueType.Numeric && v.Min == RecipeConstants.DEFAULT_ATM && v.Max == 10000;
        }

        /// <summary>
        /// Temperature and atmosphere values (the table's -301..30000 and -1..10000 ranges) take
        /// the model's decimals, format and units.
        /// </summary>
        private void ApplyDisplay()
        {
            foreach (StepOpcode so in _opcodes.Values)
            {
                foreach (StepOpcodeValue v in new StepOpcodeValue[] { so.Loop1, so.Loop2, so.Option })
                {
                    if (IsTemperature(v))
                    {
                        v.DecimalPlace = _temp_dp;
                        v.Format = _temp_format;
                        v.Units = _temp_units;
                    }
                    else if (IsAtmosphere(v))
                    {
                        v.DecimalPlace = _atm_dp;
                        v.Format = _atm_format;
                        v.Units = _atm_units;
                    }
                }
            }
        }

        private void ApplyValveDescriptions()
        {
            if (!_opcodes.ContainsKey("SET_VALVE"))
                return;
            StepOpcodeValue v = _opcodes["SET_VALVE"].Option;
            v.List = new SerializableDictionary<string, short>();
            for (short i = 0; i < 4; i++)
                v.List[_valve_desc[i]] = i;
        }

        private static void UpdateEventText(List<StepOpcodeValue> values, List<string> names, string off_text)
        {
            foreach (StepOpcodeValue v in values)
            {
                SerializableDictionary<string, short> list = new SerializableDictionary<string, short>();
                foreach (short value in v.List.Values)
                {
                    int n = value >> 1;
                    string name = n < names.Count ? names[n] : n.ToString();
                    list[name + "-" + (value % 2 == 0 ? off_text : "ON")] = value;
                }
                v.List = list;
            }
        }

        /// <summary>
        /// The register word of PLC_SET_VAL picks from the PLC set value options.
        /// </summary>
        private void ApplyPLCSetValOptions()
        {
            if (_opcodes != null && _opcodes.ContainsKey("PLC_SET_VAL"))
                _opcodes["PLC_SET_VAL"].Loop1.List = PLCSetValOptions.GetOptionsAsDictionary();
        }

        /// <summary>
        /// Text of one value word: the list entry, bits, HH:MM, or the number scaled by its
        /// decimals (dp_override when 0 or more), with units.
        /// </summary>
        private static string ValueText(StepOpcodeValue v, short raw, int dp_override)
        {
            if (!v.Active)
                return "";
            switch (v.Type)
            {
                case StepOpcodeValueType.List:
                    return v.SelectedValueItem(raw);
                case StepOpcodeValueType.Bitmap:
                    List<string> bits = new List<string>();
                    for (int i = 0; i < v.BitmapList.Count && i < 16; i++)
                        if ((raw & (1 << i)) != 0) bits.Add(v.BitmapList[i]);
                    return String.Join(",", bits.ToArray());
            }
            if (v.Format == "HH:MM")
                return (raw / 60).ToString("0") + ":" + (raw % 60).ToString("00");
            // The no-op fill values show blank.
            if ((raw == RecipeConstants.DEFAULT_TEMP && IsTemperature(v)) || (raw == RecipeConstants.DEFAULT_ATM && IsAtmosphere(v)))
                return "";
            if (dp_override >= 0)
                return v.TransformRawValue(raw, dp_override).ToString(Formatting(dp_override));
            string text = v.TransformRawValue(raw).ToString(v.Format);
            return v.Units == "" ? text : text + " " + v.Units;
        }

        #endregion
    }
}
