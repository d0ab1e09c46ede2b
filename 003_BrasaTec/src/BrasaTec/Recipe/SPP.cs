using System;
using System.Collections.Generic;

namespace BrasaTec.Recipe
{
    /// <summary>
    /// Data for display of all available opcodes, and to assist with modification of recipes
    /// </summary>
    public class SPP
    {
        // constants, so they can be referred to by name instead of number
        // opcode, number
        public const int NO_OP = 0;
        public const int ATM_INQ = 1;
        public const int ALARM_OP = 2;
        public const int BRANCH = 3;
        public const int DELAY = 4;
        public const int DEV_AL = 5;
        public const int DOW_INQ = 6;
        public const int EVT_IN = 7;
        public const int EVT_OUT = 8;
        public const int G_SOAK = 9;
        public const int GOSUB = 10;
        public const int HIGH_AL = 11;
        public const int HIGH_PO = 12;
        public const int ID_SET = 13;
        public const int ID_INC = 14;
        public const int ID_INQ = 15;
        public const int JUMP = 16;
        public const int LIMIT = 17;
        public const int LOW_AL = 18;
        public const int LOW_PO = 19;
        public const int MV_INQ = 20;
        public const int PO_INQ = 21;
        public const int QUENCH = 22;
        public const int RAMP = 23;
        public const int RESET_OP = 24; // reset
        public const int SET_AUX = 25;
        public const int SET_FACT = 26;
        public const int SET_WAIT = 27;
        public const int SETPT = 28;
        public const int SOAK = 29;
        public const int TC_INQ = 30;
        public const int TOD_INQ = 31;
        public const int ZONE_OFF = 32;
        public const int GRAMP = 33;
        public const int RAMPR = 34;  // rate: rampc
        public const int GLSOAK = 35;
        public const int GHSOAK = 36;
        public const int PIDLOAD = 37;
        public const int SET_VALVE = 38;
        public const int SET_BP = 39;
        public const int SET_FCM = 40;
        public const int IN_inq = 41;
        public const int CC_SP_L = 42;
        public const int QTCset = 43;
        public const int GZ_SOAK = 44;
        public const int GLZSOAK = 45;
        public const int GHZSOAK = 46;
        public const int GZRAMP = 47;
        public const int Z_SETPT = 48;
        public const int TZ_INQ = 49;
        public const int GTCINQDEL = 50;
        public const int TC_CHK = 51;
        public const int SET_SL_VAL = 52;
        public const int PLC_SET_VAL = 53;
        public const int timeEvt = 54;
        public const int VLUP_chk = 113;

        /// <summary>
        /// Number of steps in recipe
        /// </summary>
        private int _step_count = 12;
        /// <summary>
        /// Type of recipe
        /// </summary>
        private SPPType _type = SPPType.CARBON;
        /// <summary>
        /// Number of decimal places displayed for nitrider valve setpoint
        /// </summary>
        private int _valve_dp = 0;
        /// <summary>
        /// Conversion utilities for associating strings with numbers
        /// </summary>
        private DisplayOptions _options = new DisplayOptions();
        /// <summary>
        /// Minimum and maximum values for atmosphere display
        /// </summary>
        private MinMax _atm_default = new MinMax(-1, 10000);
        /// <summary>
        /// Minimum and maximum values for temperature display
        /// </summary>
        private MinMax _temp_default = new MinMax();

        /// <summary>
        /// Reference order (mapping) of opcodes
        /// </summary>
        private List<int> _opcode_order = new List<int>();
        /// <summary>
        /// Recipe packet data
        /// </summary>
        private List<short> _recipe_data = new List<short>();
        /// <summary>
        /// Opcodes and associated value and display information
        /// </summary>
        private List<Opcode> _opcodes = new List<Opcode>();

        /// <summary>
        /// Constructor - for use in most cases 
        /// </summary>
        public SPP() { Initialize(); }
        /// <summary>
        /// Constructor for other recipe types
        /// </summary>
        /// <param name="type"></param>
        public SPP(SPPType type) { _type = type; Initialize(); }
        /// <summary>
        /// Constructor for use in most cases, with specific step count
        /// </summary>
        /// <param name="type"></param>
        public SPP(int step_count)
        {
            // A step count outside 12 to 24 is ignored and the default of 12 is kept. The count is
            // cast to short before the check, so a very large int can wrap into range.
            MinMax step_count_rng = new MinMax(12, 24);
            if (step_count_rng.InRange((short)step_count))
            { RecipeStepCount = step_count; }
            // Setting RecipeStepCount already rebuilt the packet; this call rebuilds it again with
            // the same count, which is harmless.
            Initialize();
        }
        /// <summary>
        /// Constructor for other recipe types, with specific step count
        /// </summary>
        /// <param name="type"></param>
        public SPP(SPPType type, int step_count)
        {
            _type = type;
            MinMax step_count_rng = new MinMax(12, 24);
            if (step_count_rng.InRange((short)step_count))
            { RecipeStepCount = step_count; }
            Initialize();
        }
        /// <summary>
        /// Constructor for other recipe types, with specific step count and nitrider valve decimal places
        /// </summary>
        /// <param name="type"></param>
        public SPP(SPPType type, int step_count,int valve_dp)
        {
            _type = type;
            MinMax step_count_rng = new MinMax(12, 24);
            if (step_count_rng.InRange((short)step_count))
            { RecipeStepCount = step_count; }
            // A decimal place count outside 0 to 4 is ignored and the default of 0 is kept; it
            // must be set before Initialize so the SET_VALVE elements are built with it.
            MinMax valve_dp_rng = new MinMax(0, 4);
            if (valve_dp_rng.InRange((short)valve_dp))
            { _valve_dp = valve_dp; }
            Initialize();
        }

        /// <summary>
        /// Sets decimal places for Nitrider valve selection
        /// </summary>
        /// <param name="valve_dp">dp</param>
        public void SetValveDP(int valve_dp)
        {
            MinMax valve_dp_rng = new MinMax(0, 4);
            // Does nothing until a packet exists; word 1 of the header carries the valve decimal
            // places in bits 6 to 8.
            if (valve_dp_rng.InRange((short)valve_dp) && _recipe_data.Count > 0)
            {
                CMath cmath = new CMath();
                _valve_dp = valve_dp;
                _recipe_data[1] = cmath.SetBitValues(_recipe_data[1], 6, 8, (short)_valve_dp);	// Valve DECIMAL POINT (16,256)
                // Indexing _opcodes by the code works only because Initialize adds opcodes in code
                // order up to GTCINQDEL; VLUP_chk, code 113, sits at index 51.
                _opcodes[SET_VALVE]._atm._dp = _valve_dp; // Valve Setpoint (1280)
                _opcodes[SET_VALVE]._temp._dp = _valve_dp; // Valve Trim Range (2,4,8,16)
            }
        }

        /// <summary>
        /// Sets maximum event number for the wait for event input opcode lh mode
        /// </summary>
        /// <param name="input">max event number</param>
        public void SetInputCount(short input)
        {
            List<string> on_off = new List<string>();
            on_off.Add("OFF"); on_off.Add("ON");
            // The opcode is found by its long name, so renaming "wait for event input" in
            // Initialize makes this silently do nothing.
            int i = 0; for (i = 0; i < _opcodes.Count; i++)
            { if (_opcodes[i]._lh_name == "wait for event input") break; }
            if ((i < _opcodes.Count) && (i > -1))
                _opcodes[i]._opt = new Element(on_off, 0, (short)(input - 1), DisplayType.evt, "Event Number");
        }
        /// <summary>
        /// Sets maximum event number for the event output opcode lh mode
        /// </summary>
        /// <param name="input">max event number</param>
        public void SetOutputCount(short output)
        {
            List<string> on_off = new List<string>();
            on_off.Add("OFF"); on_off.Add("ON");
            int i = 0; for (i = 0; i < _opcodes.Count; i++)
            { if (_opcodes[i]._lh_name == "event output") break; }
            if ((i < _opcodes.Count) && (i > -1))
                _opcodes[i]._opt = new Element(on_off, 0, (short)(output - 1), DisplayType.evt, "Event Number");
        }

        /// <summary>
        /// Gets the recipe step count
        /// </summary>
        /// <returns>Recipe step count</returns>
        public int GetStepCount() { return _step_count; }

        /// <summary>
        /// Standard order of opcodes
        /// </summary>
        /// <returns>Ordering of opcodes</returns>
        public List<int> StandardOrder()
        {
            // Both ordering methods clear and refill the same shared list and return it, so a list
            // returned earlier changes when either method is called again.
            _opcode_order.Clear();
            _opcode_order.Add(GOSUB);
            _opcode_order.Add(SETPT);
            _opcode_order.Add(SOAK);
            _opcode_order.Add(G_SOAK);
            _opcode_order.Add(GHSOAK);
            _opcode_order.Add(GLSOAK);
            _opcode_order.Add(RAMP);
            _opcode_order.Add(GRAMP);
            _opcode_order.Add(RAMPR);
            _opcode_order.Add(TC_INQ);
            _opcode_order.Add(DELAY);
            _opcode_order.Add(EVT_OUT);
            _opcode_order.Add(EVT_IN);
            _opcode_order.Add(JUMP);
            _opcode_order.Add(NO_OP);
            _opcode_order.Add(ATM_INQ);
            _opcode_order.Add(ALARM_OP);
            _opcode_order.Add(BRANCH);
            _opcode_order.Add(DEV_AL);
            _opcode_order.Add(DOW_INQ);
            _opcode_order.Add(HIGH_AL);
            _opcode_order.Add(HIGH_PO);
            _opcode_order.Add(ID_SET);
            _opcode_order.Add(ID_INC);
            _opcode_order.Add(ID_INQ);
            _opcode_order.Add(JUMP);
            _opcode_order.Add(LIMIT);
            _opcode_order.Add(LOW_AL);
            _opcode_order.Add(LOW_PO);
            _opcode_order.Add(MV_INQ);
            _opcode_order.Add(PO_INQ);
            _opcode_order.Add(QUENCH);
            _opcode_order.Add(RESET_OP);
            _opcode_order.Add(SET_FACT);
            _opcode_order.Add(SET_WAIT);
            _opcode_order.Add(TOD_INQ);
            _opcode_order.Add(ZONE_OFF);
            _opcode_order.Add(PIDLOAD);
            _opcode_order.Add(SET_VALVE);
            _opcode_order.Add(SET_BP);
            _opcode_order.Add(SET_FCM);
            _opcode_order.Add(IN_inq);
            _opcode_order.Add(CC_SP_L);
            _opcode_order.Add(QTCset);
            _opcode_order.Add(GZ_SOAK);
            _opcode_order.Add(GLZSOAK);
            _opcode_order.Add(GHZSOAK);
            _opcode_order.Add(GZRAMP);
            _opcode_order.Add(Z_SETPT);
            _opcode_order.Add(TZ_INQ);
            _opcode_order.Add(GTCINQDEL);
            _opcode_order.Add(VLUP_chk);
            _opcode_order.Add(TC_CHK);
            _opcode_order.Add(SET_SL_VAL);
            _opcode_order.Add(PLC_SET_VAL);
            _opcode_order.Add(timeEvt);
            return _opcode_order;
        }

        /// <summary>
        /// Alphabetical order of opcodes
        /// </summary>
        /// <returns>Ordering of opcodes</returns>
        public List<int> AlphabeticalOrder()
        {
            _opcode_order.Clear();
            _opcode_order.Add(ALARM_OP);
            _opcode_order.Add(ATM_INQ);
            _opcode_order.Add(BRANCH);
            _opcode_order.Add(CC_SP_L);
            _opcode_order.Add(DELAY);
            _opcode_order.Add(DEV_AL);
            _opcode_order.Add(DOW_INQ);
            _opcode_order.Add(EVT_IN);
            _opcode_order.Add(EVT_OUT);
            _opcode_order.Add(G_SOAK);
            _opcode_order.Add(GHSOAK);
            _opcode_order.Add(GHZSOAK);
            _opcode_order.Add(GLSOAK);
            _opcode_order.Add(GLZSOAK);
            _opcode_order.Add(GOSUB);
            _opcode_order.Add(GRAMP);
            _opcode_order.Add(GTCINQDEL);
            _opcode_order.Add(GZ_SOAK);
            _opcode_order.Add(GZRAMP);
            _opcode_order.Add(HIGH_AL);
            _opcode_order.Add(HIGH_PO);
            _opcode_order.Add(ID_INC);
            _opcode_order.Add(ID_INQ);
            _opcode_order.Add(ID_SET);
            _opcode_order.Add(IN_inq);
            _opcode_order.Add(JUMP);
            _opcode_order.Add(LIMIT);
            _opcode_order.Add(LOW_AL);
            _opcode_order.Add(LOW_PO);
            _opcode_order.Add(MV_INQ);
            _opcode_order.Add(NO_OP);
            _opcode_order.Add(PIDLOAD);
            _opcode_order.Add(PLC_SET_VAL);
            _opcode_order.Add(PO_INQ);
            _opcode_order.Add(QTCset);
            _opcode_order.Add(QUENCH);
            _opcode_order.Add(RAMP);
            _opcode_order.Add(RAMPR);
            _opcode_order.Add(RESET_OP);
            _opcode_order.Add(SET_AUX);
            _opcode_order.Add(SET_BP);
            _opcode_order.Add(SET_FACT);
            _opcode_order.Add(SET_FCM);
            _opcode_order.Add(SET_SL_VAL);
            _opcode_order.Add(SET_VALVE);
            _opcode_order.Add(SET_WAIT);
            _opcode_order.Add(SETPT);
            _opcode_order.Add(SOAK);
            _opcode_order.Add(TC_CHK);
            _opcode_order.Add(TC_INQ);
            _opcode_order.Add(timeEvt);
            _opcode_order.Add(TOD_INQ);
            _opcode_order.Add(TZ_INQ);
            _opcode_order.Add(VLUP_chk);
            _opcode_order.Add(Z_SETPT);
            _opcode_order.Add(ZONE_OFF);
            return _opcode_order;
        }

        /// <summary>
        /// Initializes recipe data and opcode information
        /// </summary>
        private void Initialize()
        {
            // Rebuilds the whole packet: four header words and then _step_count no-op steps, so
            // the length is always 4 + 4*_step_count and any earlier step data is discarded.
            _recipe_data = new List<short>();
            _recipe_data.Add((short)_type);				// Recipe type
            _recipe_data.Add((short)(0));				// Revision number
            _recipe_data.Add((short)(0));				// Checksum
            _recipe_data.Add((short)(0));				// Rate units indicator
            List<short> temp = NoopStep();
            for (int i = 0; i < _step_count; i++)
            {
                _recipe_data.Add(temp[0]);		// Opcode
                _recipe_data.Add(temp[1]);		// Value temp
                _recipe_data.Add(temp[2]);		// Value atm
                _recipe_data.Add(temp[3]);		// Value opt
            }
            _recipe_data[2] = Checksum();

            // get opcode defaults, and initialize opcodes
            int atm_dp = 0; // #dps for atmosphere in this recipe

            // Atmosphere decimal places depend on the recipe type; types not listed keep 0.
            switch (_type)
            {
                case SPPType.CARBON:
                case SPPType.IR_PROBE:
                case SPPType.NITRIDER:
                case SPPType.CARBONDTC:
                    atm_dp = 2;
                    break;
                case SPPType.OXYGEN:
                    atm_dp = 1;
                    break;
            }

            int temp_dp = 0; // #dps for generic temperature

            // Construct opcoces and default display values
            _opcodes = new List<Opcode>();
            // Opcodes are added in code order because SetValveDP indexes this list by opcode code;
            // keep new entries after the existing ones.
            _opcodes.Add(new Opcode()); // NOP at index 0
            _opcodes.Add(new Opcode("ATM_INQ", "% Carbon inquiry", ATM_INQ, new Element(), _options.Atmosphere("atmosphere level", atm_dp), _options.Waits("option")));
            _opcodes.Add(new Opcode("ALARM", "user alarm", ALARM_OP, new Element(), new Element(), _options.Max100("alarm number")));
            _opcodes.Add(new Opcode("BRANCH", "branch to step", BRANCH, _options.StepNumber("true step number",_step_count), _options.StepNumber("false step number", _step_count), _options.None()));
            _opcodes.Add(new Opcode("DELAY", "short delay", DELAY, new Element(), new Element(), _options.Max500("delay time (sec)")));
            _opcodes.Add(new Opcode("DEV_AL", "deviation alarm", DEV_AL, new Element(), new Element(), _options.Loop("loop")));
            _opcodes.Add(new Opcode("DOW_INQ", "day of week inquiry", DOW_INQ, new Element(), new Element(), _options.DayOfWeek("day of week")));
            _opcodes.Add(new Opcode("EVT_IN", "wait for event input", EVT_IN, _options.Temperature("temperature setpoint", temp_dp), _options.Atmosphere("atmosphere setpoint", atm_dp), _options.InputEvents("event number")));
            _opcodes.Add(new Opcode("EVT_OUT", "event output", EVT_OUT, _options.Temperature("temperature setpoint", temp_dp), _options.Atmosphere("atmosphere setpoint", atm_dp), _options.OutputEvents("event number")));
            _opcodes.Add(new Opcode("G_SOAK", "guaranteed soak (temperature)", G_SOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GOSUB", "goto subroutine", GOSUB, new Element(), new Element(), _options.Recipe("recipe number")));
            _opcodes.Add(new Opcode("HIGH_AL", "high limit alarm", HIGH_AL, _options.Temperature("temperature value", temp_dp), _options.Atmosphere("atmosphere value", atm_dp), new Element()));
            _opcodes.Add(new Opcode("HIGH_PO", "high percent output alarm", HIGH_PO, _options.OutputTemperature("temperature PO value"), _options.OutputAtmosphere("atmosphere PO value"), new Element()));
            _opcodes.Add(new Opcode("ID_SET", "set ID number", ID_SET, _options.Temperature("ID number value"), new Element(), new Element()));
            _opcodes.Add(new Opcode("ID_INC", "increment ID number", ID_INC, new Element(), new Element(), new Element()));
            _opcodes.Add(new Opcode("ID_INQ", "ID number inquiry", ID_INQ, _options.Temperature("ID number value"), new Element(), _options.LowHigh("option")));
            _opcodes.Add(new Opcode("JUMP", "jump to recipe", JUMP, new Element(), new Element(), _options.Recipe("recipe number")));
            _opcodes.Add(new Opcode("LIMIT", "time limit on wait", LIMIT, new Element(), new Element(), _options.HM500("time limit on wait, hr:min")));
            _opcodes.Add(new Opcode("LOW_AL", "low limit alarm", LOW_AL, _options.Temperature("temperature value", temp_dp), _options.Atmosphere("atmosphere value", atm_dp), new Element()));
            _opcodes.Add(new Opcode("LOW_PO", "low percent output alarm", LOW_PO, _options.OutputTemperature("temperature PO value"), _options.OutputAtmosphere("atmosphere PO value"), new Element()));
            _opcodes.Add(new Opcode("MV_INQ", "millivolt inquiry", MV_INQ, new Element(), _options.Atmosphere("atmosphere level", atm_dp), _options.Waits("option")));
            _opcodes.Add(new Opcode("PO_INQ", "test percent output", PO_INQ, _options.OutputTemperature("temperature PO value"), _options.OutputAtmosphere("atmosphere PO value"), _options.Waits("option")));
            _opcodes.Add(new Opcode("QUENCH", "start quench cycle", QUENCH, _options.Temperature("quench temperature"), _options.Atmosphere("quench time, min"), _options.QuenchSpeed("speed")));
            _opcodes.Add(new Opcode("RAMP", "ramp setpoints", RAMP, _options.Temperature("temperature setpoint", temp_dp), _options.Atmosphere("atmosphere setpoint", atm_dp), _options.HM10000("ramp time, hours:minutes")));
            _opcodes.Add(new Opcode("RESET", "reset values and start prog", RESET_OP, _options.Recipe("recipe number"), _options.StepNumber("recipe step", _step_count), new Element()));
            _opcodes.Add(new Opcode("SET_AUX", "set aux instrument setpoint", SET_AUX, _options.Temperature("setpoint value"), new Element(), _options.Instrument("instrument number")));
            _opcodes.Add(new Opcode("SET_FACT", "set factor", SET_FACT, new Element(), _options.Atmosphere("CO/H factor", 0),_options.Waits("option")));
            _opcodes.Add(new Opcode("SET_WAIT", "set wait limits", SET_WAIT, _options.Temperature("temperature value", temp_dp), _options.Atmosphere("atmosphere value", atm_dp), new Element()));
            _opcodes.Add(new Opcode("SETPT", "setpoint", SETPT, _options.Temperature("temperature value", temp_dp), _options.Atmosphere("atmosphere value", atm_dp), _options.WaitEx("option")));
            _opcodes.Add(new Opcode("SOAK", "soak", SOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("TC_INQ", "temperature inquiry", TC_INQ, _options.Temperature("temperature level", temp_dp), new Element(), _options.Waits("option")));
            _opcodes.Add(new Opcode("TOD_INQ", "time of day inquiry", TOD_INQ, new Element(), new Element(), _options.TimeHM("time, 24-hour hours:minutes")));
            _opcodes.Add(new Opcode("ZONE_OFF", "set zone offset", ZONE_OFF, _options.Temperature("temperature value", temp_dp), _options.Atmosphere("atmosphere value", atm_dp), _options.Zone("zone number")));
            _opcodes.Add(new Opcode("GRAMP", "guaranteed ramp (temp)",GRAMP,_options.Temperature("temperature setpoint",temp_dp), _options.Atmosphere("atmosphere setpoint",atm_dp), _options.HM10000("ramp time, hours:minutes")));
            _opcodes.Add(new Opcode("RAMPR", "ramp at rate",RAMPR,_options.Temperature("temperature setpoint",temp_dp),new Element(),_options.Max500("ramp rate, degrees/min")));
            _opcodes.Add(new Opcode("GLSOAK", "guar. soak, tc low limit only",GLSOAK,new Element(),new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GHSOAK", "guar. soak, tc high limit only",GHSOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("PIDLOAD", "load PID",PIDLOAD,_options.PID("loop 2"),_options.PID("loop 1"),_options.PID("loop 3")));
            // Built with _valve_dp as it stands at this point, so SetValveDP has to patch these
            // two elements afterwards.
            _opcodes.Add(new Opcode("SET_VALVE", "set valve setpoint", SET_VALVE, _options.Temperature("setpoint", _valve_dp), _options.Atmosphere("trim range", _valve_dp), _options.NitriderValve("valve")));
            _opcodes.Add(new Opcode("SET_BP", "set backpressure setpoint",SET_BP,_options.Temperature("setpoint",2),new Element(),new Element()));
            _opcodes.Add(new Opcode("SET_FCM", "set furnace control mode (nitrider)", SET_FCM, new Element(), new Element(), _options.NitriderMode("control mode")));
            _opcodes.Add(new Opcode("IN_inq", "input inquiry", IN_inq, _options.Temperature("input value",0), _options.Inputs("input"), _options.Waits("option")));
            _opcodes.Add(new Opcode("CC_SP_L", "set setpoint limits (cascade)", CC_SP_L, _options.Temperature("setpoint lower limit", temp_dp), _options.Temperature("setpoint upper limit", temp_dp), new Element()));
            _opcodes.Add(new Opcode("QTCSET", "quench instrument setpoint", QTCset, _options.Temperature("temperature setpoint", temp_dp), new Element(), new Element()));
            _opcodes.Add(new Opcode("GZ_SOAK", "guaranteed soak tc, zone", GZ_SOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GLZSOAK", "guaranteed soak tc low lim, zone", GLZSOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GHZSOAK", "guaranteed soak tc high lim, zone", GHZSOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GZRAMP", "guar. ramp tc, zone", GZRAMP, _options.Temperature("temperature setpoint", temp_dp), _options.Atmosphere("atmosphere setpoint", atm_dp), _options.HM10000("ramp time, hours:minutes")));
            _opcodes.Add(new Opcode("Z_SETPT", "setpoint tc, zone", Z_SETPT, _options.Temperature("temperature value", temp_dp), _options.Atmosphere("atmosphere value", atm_dp), _options.WaitEx("option")));
            _opcodes.Add(new Opcode("TZ_INQ", "temperature zone inquiry", TZ_INQ, _options.Temperature("temperature level", temp_dp), new Element(), _options.Waits("option")));
            _opcodes.Add(new Opcode("GTCINQDEL", "guar. tc inquiry delay", GTCINQDEL, _options.Max500("delay time"), new Element(-1, 81, "control tc or load tcs"), _options.Waits("option")));
            _opcodes.Add(new Opcode("VLUP_chk", "Vacuum Leak Up Check", VLUP_chk, _options.StepNumber("pass step number",_step_count),_options.StepNumber("retry step number", _step_count), _options.StepNumber("fail step number",_step_count)));
            _opcodes.Add(new Opcode("TC_CHK", "TC Check",TC_CHK,_options.TCChecks("source 1"),_options.TCChecks("source 2"),_options.TCChecks("source 3")));
            _opcodes.Add(new Opcode("SET_SL_VAL", "Set slave value", SET_SL_VAL, _options.FullScale("value"), _options.Max32000("register"), _options.Instrument("Instrument")));
            _opcodes.Add(new Opcode("PLC_SET_VAL", "PLC set value", PLC_SET_VAL, _options.FullScale("value"), _options.Max32000("register"), _options.WaitEx("option")));
            _opcodes.Add(new Opcode("timeEvt", "Timed event", timeEvt, new Element(), _options.Max500("time (sec)"), _options.OutputEvents("event number", Z_SETPT)));
        }


        /// <summary>
        /// Gets or sets the number of recipe steps
        /// </summary>
        public int RecipeStepCount { get { return _step_count; } set { _step_count = value; Initialize(); } }

        /// <summary>
        /// Gets or sets the type of recipe
        /// </summary>
        /// <returns>Type of recipe</returns>
        public SPPType RecipeType { get { return _type; } set { _type = value; Initialize(); } }
        /// <summary>
        /// Sets the recipe data with given recipe
        /// </summary>
        /// <param name="_recipe">Recipe</param>
        /// <returns>Completion status</returns>
        public bool SetRecipe(List<short> _recipe)
        {
            // Copies the given words as they are; neither the length nor the checksum is checked
            // against _step_count.
            _recipe_data = new List<short>();
            foreach (short value in _recipe) { _recipe_data.Add(value); }
            return true;
        }
        /// <summary>
        /// Gets the recipe data (data packet)
        /// </summary>
        /// <returns>Recipe data</returns>
        public List<short> GetRecipe()
        {
            List<short> retdata = new List<short>();
            // Recomputes the checksum into word 3 before copying, so the caller always gets a
            // current checksum in a list of its own.
            _recipe_data[3] = Checksum();
            foreach (short value in _recipe_data) { retdata.Add(value); }
            return retdata;
        }

        /// <summary>
        /// Gets recipe step information to be displayed
        /// </summary>
        /// <param name="step">Recipe step number</param>
        /// <param name="include_lh">Indicates whether to include left-hand short display</param>
        /// <returns>Recipe step display data</returns>
        public List<string> DisplayStep(int step, bool include_lh)
        {
            // Steps are 1-based and step N occupies words N*4 to N*4+3, so step 1 starts at word 4
            // after the four header words; the length test also guards a packet loaded through
            // SetRecipe that is shorter than the step count.
            if (StepInRange(step) && (_recipe_data.Count > ((step * 4) + 3)))
            { return DisplayStep(_recipe_data[step * 4], _recipe_data[(step * 4) + 1], _recipe_data[(step * 4) + 2], _recipe_data[(step * 4) + 3], include_lh); }
            return DisplayNoop(include_lh);
        }

        /// <summary>
        /// Gets recipe step information to be displayed
        /// </summary>
        /// <param name="op">Opcode</param>
        /// <param name="temp">Numerical first value</param>
        /// <param name="atm">Numerical second value</param>
        /// <param name="option">Numerical third value</param>
        /// <param name="include_lh"></param>
        /// <returns>Recipe step display data</returns>
        private List<string> DisplayStep(short op, short temp, short atm, short option, bool include_lh)
        {
            // The result holds the short name, the long name only when include_lh is set, then the
            // three value texts, so it has four or five entries.
            List<string> retdata = new List<string>();
            Opcode opcode = GetOpcodeData(op);
            retdata.Add(opcode._name);
            if (include_lh) { retdata.Add(opcode._lh_name); }
            retdata.Add(TempValue(opcode, temp));
            retdata.Add(AtmValue(opcode, atm));
            retdata.Add(OptionValue(opcode, option));
            return retdata;
        }
        /// <summary>
        /// Gets recipe step information to be displayed
        /// </summary>
        /// <param name="data">Recipe data</param>
        /// <param name="include_lh">Indicates whether to include left-hand short display</param>
        /// <returns>Recipe step display data</returns>
        private List<string> DisplayStep(List<short> data, bool include_lh)
        {
            // Shorter step data is shown as a no-op; entries past the fourth are ignored.
            if (data.Count < 4) { return DisplayNoop(include_lh); }
            return DisplayStep(data[0], data[1], data[2], data[3], include_lh);
        }
        /// <summary>
        /// Gets recipe step information to be displayed
        /// </summary>
        /// <param name="include_lh">Indicates whether to include left-hand short display</param>
        /// <returns>Recipe step display data</returns>
        private List<string> DisplayNoop(bool include_lh) { return DisplayStep(NoopStep(), include_lh); }

        /// <summary>
        /// Gets the array of opcodes and their display information
        /// </summary>
        /// <returns>Array of opcodes and their display information</returns>
        public List<Opcode> GetAllOpcodes() { return _opcodes; }
        /// <summary>
        /// Gets the opcode given the code or index number
        /// </summary>
        /// <param name="op">Opcode</param>
        /// <returns>Opcode and its display information</returns>
        public Opcode GetOpcodeData(short op)
        {
            // This is a linear search by code, not by index; an unknown code gets a fresh default
            // Opcode, which displays like a no-op.
            foreach (Opcode opcode in _opcodes) { if (opcode._code == op) { return opcode; } }
            return new Opcode(); // else return noop
        }
        /// <summary>
        /// Gets the recipe data corresponding to the given step
        /// </summary>
        /// <param name="step">Recipe step number</param>
        /// <returns>Recipe step data</returns>
        public List<short> GetStepData(int step)
        {
            try
            {
                // Out-of-range steps and short packets both fall through to a no-op copy, so
                // callers always get four words.
                if (StepInRange(step))
                {
                    List<short> retdata = new List<short>();
                    // The step is returned as a new list, so changing it does not change the
                    // packet.
                    for (int i = 0; i < 4; i++) { retdata.Add(_recipe_data[(step * 4) + i]); }
                    return retdata;
                }
            }
            catch {  }
            return NoopStep();
        }

        /// <summary>
        /// Gets the first number of a step, depending on its opcode and its mapping
        /// </summary>
        /// <param name="o">Opcode</param>
        /// <param name="temp">Numerical value</param>
        /// <returns>The string value related to the number</returns>
        private string TempValue(Opcode o, short temp)
        {
            // Values outside the element's min/max are shown as "*" and never reach a formatter,
            // which keeps the formatters' own limits from being hit by stored data.
            if (o._temp.mm.InRange(temp))
            {
                switch (o._temp.display)
                {
                    case DisplayType.ampm:
                        return AMPMFormat(temp);
                    case DisplayType.evt:
                        return EventFormat(temp, o);
                    case DisplayType.hm:
                        return HMFormat(temp);
                    case DisplayType.none:
                        return "";
                    case DisplayType.numeric:
                        // -301 is the first value of NoopStep, so a no-op step shows this field
                        // blank rather than as a number.
                        if (temp == -301) { return ""; }
                        return NumericFormat(temp, o._temp._dp, o._temp.offset);
                    case DisplayType.numeric_base_1:
                        return (temp + 1).ToString();
                    case DisplayType.text:
                        return TextFormat(temp, o._temp.str);
                    default: return "invalid display type";
                }
            }
            else
            {
                return "*";
            }
        }

        /// <summary>
        /// Gets the second number of a step, depending on its opcode and its mapping
        /// </summary>
        /// <param name="o">Opcode</param>
        /// <param name="atm">Numerical value</param>
        /// <returns>The string value related to the number</returns>
        private string AtmValue(Opcode o, short atm)
        {
            if (o._atm.mm.InRange(atm))
            {
                switch (o._atm.display)
                {
                    case DisplayType.ampm:
                        return AMPMFormat(atm);
                    case DisplayType.evt:
                        return EventFormat(atm, o);
                    case DisplayType.hm:
                        return HMFormat(atm);
                    case DisplayType.none:
                        return "";
                    case DisplayType.numeric:
                        // -1 is the second value of NoopStep and is shown blank, matching the
                        // lower bound of the atmosphere range.
                        if (atm == -1) { return ""; }
                        return NumericFormat(atm, o._atm._dp, o._atm.offset);
                    case DisplayType.numeric_base_1:
                        return (atm + 1).ToString();
                    case DisplayType.text:
                        return TextFormat(atm, o._atm.str);
                    default: return "invalid display type";
                }
            }
            else
            {
                return "*";
            }
        }

        /// <summary>
        /// Gets the third number of a step, depending on its opcode and its mapping
        /// </summary>
        /// <param name="o">Opcode</param>
        /// <param name="option">Numerical value</param>
        /// <returns>The string value related to the number</returns>
        private string OptionValue(Opcode o, short option)
        {
            if (o._opt.mm.InRange(option))
            {
                switch (o._opt.display)
                {
                    case DisplayType.ampm:
                        return AMPMFormat(option);
                    case DisplayType.evt:
                        return EventFormat(option, o);
                    case DisplayType.hm:
                        return HMFormat(option);
                    case DisplayType.none:
                        return "";
                    case DisplayType.numeric:
                        // 0 is the third value of NoopStep, so zero options show blank; any
                        // numeric option whose real value is zero is blanked too.
                        if (option == 0) { return ""; }
                        return NumericFormat(option, o._opt._dp, o._opt.offset);
                    case DisplayType.numeric_base_1:
                        return (option + 1).ToString();
                    case DisplayType.text:
                        return TextFormat(option, o._opt.str);
                    default: return "invalid display type";
                }
            }
            else
            {
                return "*";
            }
        }

        /// <summary>
        /// Gets the string format for a given decimal points
        /// </summary>
        /// <param name="dp">Decimal points</param>
        /// <returns>String format</returns>
        private string Formatting(int dp)
        {
            // Any dp of 4 or above, and any negative dp, shows four decimal places.
            switch (dp)
            {
                case 0:
                    return "0";
                case 1: return "0.0";
                case 2: return "0.00";
                case 3: return "0.000";
                default: return "0.0000";
            }
        }
        /// <summary>
        /// Formats a value according to a given offset and its decimal point
        /// </summary>
        /// <param name="val">Scalar value</param>
        /// <param name="dp">Decimal points</param>
        /// <param name="offset">Desired offset</param>
        /// <returns>The correct display value</returns>
        private string NumericFormat(short val, int dp, short offset)
        { return ((val / Math.Pow(10, dp)) + offset).ToString(this.Formatting(dp)); }
        /// <summary>
        /// Formats a value according to the military time format
        /// </summary>
        /// <param name="val">Scalar value</param>
        /// <returns>The correct display value</returns>
        private string AMPMFormat(short val)
        { return new System.DateTime(1980, 1, 1, val / 60, val % 60, 0).ToString("h:mm tt"); }
        /// <summary>
        /// Formats a value according to the event numbering
        /// </summary>
        /// <param name="val">Scalar value</param>
        /// <returns>The correct display value</returns>
        private string EventFormat(short val, Opcode o)
        {
            // The upper bits give the event number and the lowest bit picks the state text from
            // the option element's string list, even when this value is the first or second field.
            // For example, 7 gives 3 and index 1, so with OFF/ON the text is "3-ON". A list with
            // fewer than two entries, or a negative value, lands in the catch.
            short zone = (short)(val >> 1);
            try { return zone.ToString("0") + "-" + o._opt.str[val % 2]; }
            catch { return "out of range"; }
        }
        /// <summary>
        /// Formats a value according to the 24hour format
        /// </summary>
        /// <param name="val">Scalar value</param>
        /// <returns>The correct display value</returns>
        private string HMFormat(short val)
        { return (val / 60).ToString("0") + ":" + (val % 60).ToString("00"); }
        /// <summary>
        /// Formats a value string given an arry of numerical-string associations
        /// </summary>
        /// <param name="val">Scalar value</param>
        /// <returns>The correct display value</returns>
        private string TextFormat(short val, List<string> str) { 
            // A negative index or one past the end of the list throws and is shown as "out of
            // range".
            try { return str[val]; }
            catch { return "out of range"; }
        }

        /// <summary>
        /// Returns a recipe step in the form of:
        /// opcode
        /// TBD
        /// TBD
        /// 0
        /// </summary>
        /// <returns>The no-operation></returns>
        public List<short> NoopStep() { 
            // These three values are the ones the display code blanks, so a no-op step shows empty
            // fields.
            return new List<short>() { NO_OP, -301, -1, 0 }; 
        }

        /// <summary>
        /// Copies one step to another
        /// </summary>
        /// <param name="step_number">Destination step number</param>
        /// <param name="step">Source step data</param>
        /// <returns>Completion status</returns>
        public bool CopyStep(int step_number, List<short> step)
        {
            // Only four-word steps are accepted; the step is written in place and the checksum is
            // refreshed each time.
            if(StepInRange(step_number) && (step.Count == 4))
            {
                for (int i = 0; i < 4; i++) { _recipe_data[(step_number * 4) + i] = step[i]; }
                _recipe_data[3] = Checksum();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Inserts one step between two steps
        /// </summary>
        /// <param name="step_number">Desired step number</param>
        /// <param name="step">Source step data</param>
        /// <returns>Completion status</returns>
        public bool InsertStep(int step_number, List<short> step)
        {
            // The same rules as CopyStep apply: the step is 1-based and the data must have exactly
            // four words.
            if (StepInRange(step_number) && (step.Count == 4))
            {
                // Shifts words from the end of step_count-1 down by four, walking backwards so
                // each word is read before it is overwritten; the old last step falls off, so the
                // packet length never changes. For step_number equal to _step_count the loop runs
                // zero times and only the last step is overwritten.
                for (int i = (_step_count * 4) - 1; i >= (step_number * 4); i--) { _recipe_data[i + 4] = _recipe_data[i]; }
                for (int i = 0; i < 4; i++) { _recipe_data[(step_number * 4) + i] = step[i]; }
                _recipe_data[3] = Checksum();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes a given step
        /// </summary>
        /// <param name="step_number">Desired step number</param>
        /// <returns>Completion status</returns>
        public bool DeleteStep(int step_number)
        {
            if (StepInRange(step_number))
            {
                List<short> temp = new List<short>();
                // Moves every later step up by one slot through CopyStep, then the final slot is
                // refilled with a no-op, so the step count stays fixed and the tail reads as
                // empty.
                for (int i = step_number + 1; i <= _step_count; i++)
                {
                    temp = new List<short>();
                    temp.Add(_recipe_data[i * 4]);
                    temp.Add(_recipe_data[(i * 4) + 1]);
                    temp.Add(_recipe_data[(i * 4) + 2]);
                    temp.Add(_recipe_data[(i * 4) + 3]);
                    CopyStep(i - 1, temp);
                }
                // With step_number equal to _step_count, InsertStep shifts nothing and just writes
                // the no-op over the last step.
                InsertNoop(_step_count);
                _recipe_data[3] = Checksum();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies the no-operation opcode to the given step
        /// </summary>
        /// <param name="step_number">Desired step number</param>
        /// <returns>Completion status</returns>
        public bool CopyNoop(int step_number) { if (StepInRange(step_number)) { return CopyStep(step_number, NoopStep()); } return false; }
        /// <summary>
        /// Inserts the no-operation opcode between the given step
        /// </summary>
        /// <param name="step_number">Desired step number</param>
        /// <returns>Completion status</returns>
        public bool InsertNoop(int step_number) { if (StepInRange(step_number)) { return InsertStep(step_number, NoopStep()); } return false; }
        /// <summary>
        /// Update the packet revision number
        /// </summary>
        public bool UpdateRevision() { if (_recipe_data.Count > 0) { ++_recipe_data[0]; return true; } return false;}
        /// <summary>
        /// Calculates the packet checksum
        /// </summary>
        /// <returns>Checksum</returns>
        private short Checksum()
        {
            long sum = 0;
            // Sums only step words, from word 4 through word _step_count*4+3 or the last whole step
            // present, so the header words, including the checksum word itself, never feed into the result.
            for (int i = 1; i <= _step_count && (i * 4) + 3 < _recipe_data.Count; i++)
            {
                sum += (long)_recipe_data[i * 4];
                sum += (long)_recipe_data[i * 4 + 1];
                sum += (long)_recipe_data[i * 4 + 2];
                sum += (long)_recipe_data[i * 4 + 3];
            }
            // Wraps the sum to 16 bits and reads it as a signed short. For example, a sum of 40000
            // stays 40000 after the mask, is above 0x7FFF, and becomes 40000 - 65536 = -25536; a
            // sum of 70000 masks to 4464 and is kept as is.
            sum &= 0xFFFF;
            if (sum > 0x7FFF) sum -= 0x10000;
            return (short)sum;
        }
        /// <summary>
        /// Checks whether a step is within range of the min and max recipe steps
        /// </summary>
        /// <param name="step">Step number to be tested</param>
        private bool StepInRange(int step)
        {
            // Valid steps are 1 to _step_count; step 0 would address the header words.
            MinMax range = new MinMax((short)1, (short)_step_count);
            return range.InRange((short)step);
        }

    }

}
