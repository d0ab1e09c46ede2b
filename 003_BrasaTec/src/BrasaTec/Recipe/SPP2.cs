/*
 * Keeps one recipe as a flat list of 16-bit words, along with the table of opcode definitions used
 * to display its steps. The list starts with a four-word header. Each recipe step then takes four
 * words (opcode, temperature, atmosphere, option), with step n at index n*4, so steps are numbered
 * from 1. Initialize builds both an all-NO_OP recipe and the opcode table from the recipe type,
 * step count and valve decimal places; it runs again whenever the type or step count changes,
 * discarding the recipe and any table edits. Editing methods overwrite or shift whole steps in
 * place and write a checksum of the step words into the header. Display methods look up a step's
 * opcode and format its three values using that opcode's element settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrasaTec.Recipe
{
    /// <summary>
    /// Maintains source of opcodes for different recipe types
    /// </summary>
    public class SPP2
    {
        // Variables relating to the SPP2
        #region variables
        public const int NO_OP = 0;
        /// <summary>
        /// Opcode numbers stored in a step's first word. For codes 0 through 50, the value also
        /// equals the entry's position in the list Initialize builds, which SetValveDP relies on
        /// for SET_VALVE.
        /// </summary>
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
        public const int RESET_OP = 24;
        public const int SET_AUX = 25;
        public const int SET_FACT = 26;
        public const int SET_WAIT = 27;
        public const int SETPT = 28;
        public const int SOAK = 29;
        public const int TC_INQ = 30;
        public const int TOD_INQ = 31;
        public const int ZONE_OFF = 32;
        public const int GRAMP = 33;
        public const int RAMPR = 34;
        public const int GLSOAK = 35;
        public const int GHSOAK = 36;
        public const int PIDLOAD = 37;
        public const int SET_VALVE = 38;
        public const int setBP = 39;
        /// <summary>
        /// setLP3 has the same value as setBP, so both names select the single table entry labelled
        /// SET_LP3, and GetOpcodeData cannot tell them apart.
        /// </summary>
        public const int setLP3 = 39;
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

        // valve opcodes
        public const int rlyinq = 100;
        /// <summary>
        /// Table entries for codes from 100 up follow the general ones, so for these codes the list
        /// position and the code differ.
        /// </summary>
        public const int rlyspm = 101;
        public const int rlyspt = 102;
        public const int vacinqm1 = 103;
        public const int vacinqm2 = 104;
        public const int vacinqm3 = 105;
        public const int vacinqm4 = 106;
        public const int vacinqt1 = 107;
        public const int vacinqt2 = 108;
        public const int vacinqt3 = 109;
        public const int vacinqt4 = 110;
        public const int OGholdm = 111;
        public const int OGholdt = 112;
        public const int VLUP_chk = 113;

        public const int Mevtout0 = 142;
        public const int Mevtout1 = 143;
        public const int Mevtout2 = 144;
        public const int Mevtin0 = 145;
        public const int Mevtin1 = 146;

        /// <summary>
        /// Number of four-word steps after the header. The recipe list holds 4 + 4 * this many
        /// words (100 for the default of 24), and step numbers run from 1 to this value.
        /// </summary>
        private int _step_count = 24;
        /// <summary>
        /// Written as a number into header word 0, and used by Initialize to choose the atmosphere
        /// type passed to the atmosphere elements.
        /// </summary>
        private SPPType _type = SPPType.CARBON;
        /// <summary>
        /// Decimal places for the SET_VALVE setpoint and trim range. The constructor and SetValveDP
        /// accept only 0 to 4; any other value leaves the previous one in place.
        /// </summary>
        private int _valve_dp = 0;
        /// <summary>
        /// Factory for the Element descriptions that Initialize attaches to the opcode entries.
        /// </summary>
        private DisplayOptions _options = new DisplayOptions();
        private MinMax _atm_default = new MinMax(-1, 10000);
        private MinMax _temp_default = new MinMax();

        /// <summary>
        /// Shared buffer that StandardOrder and AlphabeticalOrder both refill and return directly.
        /// A list a caller got from one of them is cleared and refilled by the next call to either.
        /// </summary>
        private List<int> _opcode_order = new List<int>();

        /// <summary>
        /// Header words 0 to 3, then the steps. Initialize puts the type in word 0 and its checksum
        /// in word 2, GetRecipe and the step editors write theirs to word 3, and SetValveDP packs
        /// the valve decimal places into word 1.
        /// </summary>
        private List<short> _recipe_data = new List<short>();

        /// <summary>
        /// Opcode definitions looked up by code for display; every Initialize call replaces the
        /// whole table.
        /// </summary>
        private List<Opcode> _opcodes = new List<Opcode>();
        #endregion variables

        /// <summary>
        /// Uses the field defaults: CARBON type, 24 steps and 0 valve decimal places.
        /// </summary>
        public SPP2()
        {
            Initialize();
        }

        /// <summary>
        /// Sets the recipe type the SPP works with
        /// </summary>
        /// <param name="type">SPPType</param>
        public SPP2(SPPType type)
        {
            _type = type;
            Initialize();
        }

        /// <summary>
        /// Sets the valve opcode's dp of the setpoint and trim range
        /// </summary>
        /// <param name="type">SPPType</param>
        /// <param name="valve_dp">valve_dp</param>
        public SPP2(SPPType type, int valve_dp)
        {
            // The type and valve decimal places must be set before Initialize runs, because it
            // builds the header and the SET_VALVE elements from them.
            _type = type;
            // A value outside 0 to 4 is ignored and _valve_dp keeps 0.
            MinMax mm = new MinMax(0, 4);
            if (mm.InRange((short)valve_dp))
                _valve_dp = valve_dp;
            Initialize();
        }

        /// <summary>
        /// Sets the valve opcode's dp of the setpoint and trim range
        /// </summary>
        /// <param name="valve_dp">valve_dp</param>
        public void SetValveDP(int valve_dp)
        {
            // 0 - 4 decimal places
            MinMax mm = new MinMax(0, 4);
            // Ignores values outside 0 to 4 and an empty recipe list.
            if (mm.InRange((short)valve_dp) && _recipe_data.Count > 0)
            {
                _valve_dp = valve_dp;

                // change data around
                CMath cmath = new CMath();
                // Writes the new decimal places into header word 1 through CMath.SetBitValues with
                // the arguments 6 and 8, leaving the other header words as they are.
                _recipe_data[1] = cmath.SetBitValues(_recipe_data[1], 6, 8, (short)_valve_dp);
                // Indexes the table by the code value, which works because SET_VALVE (38) is also
                // the 39th entry Initialize adds; reordering those entries would update the wrong
                // opcode. A later Initialize rebuilds this entry, but it reads _valve_dp, so the
                // new value carries over.
                _opcodes[SET_VALVE]._atm._dp = _valve_dp;
                _opcodes[SET_VALVE]._temp._dp = _valve_dp;
            }
        }

        /// <summary>
        /// Sets the number of input events - used in IN_inq
        /// </summary>
        /// <param name="input">number of inputs</param>
        public void SetInputCount(short input)
        {
            // These two labels become the element's strings. EventFormat picks one by the low bit
            // of a value: even gives OFF, odd gives ON.
            List<string> wait_options = new List<string>();
            wait_options.Add("OFF");
            wait_options.Add("ON");

            int index = 0;
            // Finds the entry by the description text Initialize gives to EVT_IN. If nothing
            // matches, the loop ends with index equal to Count and the guard below skips the
            // change.
            for (index = 0; index < _opcodes.Count; index++)
            {
                if (_opcodes[index]._lh_name == "wait for event input")
                    break;
            }

            // The replacement option element is built with the bounds 0 and input - 1 and event
            // display, so input 8 gives 0 and 7. Initialize rebuilds the table, so call this again
            // after any type or step count change.
            if (index < _opcodes.Count && index > -1)
                _opcodes[index]._opt = new Element(wait_options, 0, (short)(input - 1), DisplayType.evt, "Event Number");
        }

        /// <summary>
        /// Sets the number of output events - used in EVT_OUT
        /// </summary>
        /// <param name="output">number of outputs</param>
        public void SetOutputCount(short output)
        {
            List<string> wait_options = new List<string>();
            wait_options.Add("OFF");
            wait_options.Add("ON");

            // Same lookup as SetInputCount, here for the description text Initialize gives to
            // EVT_OUT.
            int index = 0;
            for (index = 0; index < _opcodes.Count; index++)
            {
                if (_opcodes[index]._lh_name == "event output")
                    break;
            }

            // As with SetInputCount, the change is lost on the next Initialize. An output count of
            // 0 gives the upper bound -1.
            if (index < _opcodes.Count && index > -1)
                _opcodes[index]._opt = new Element(wait_options, 0, (short)(output - 1), DisplayType.evt, "Event Number");
        }

        public int GetStepCount()
        {
            return _step_count;
        }

        /// <summary>
        /// Returns a list of the correct order for opcodes
        /// </summary>
        /// <returns>List of Ints</returns>
        public List<int> StandardOrder()
        {
            // Because the shared field is cleared first, the returned list is the same instance
            // any earlier StandardOrder or AlphabeticalOrder call handed out.
            _opcode_order.Clear();
            // Main recipe opcodes come first, then the remaining general codes, then the valve and
            // multiple-event codes. This display order is separate from the table order Initialize
            // uses.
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
            _opcode_order.Add(setBP);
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
            _opcode_order.Add(TC_CHK);
            _opcode_order.Add(SET_SL_VAL);
            _opcode_order.Add(PLC_SET_VAL);
            _opcode_order.Add(TC_CHK);
            _opcode_order.Add(timeEvt);
            _opcode_order.Add(rlyspm);
            _opcode_order.Add(rlyspt);
            _opcode_order.Add(vacinqm1);
            _opcode_order.Add(vacinqm2);
            _opcode_order.Add(vacinqm3);
            _opcode_order.Add(vacinqm4);
            _opcode_order.Add(vacinqt1);
            _opcode_order.Add(vacinqt2);
            _opcode_order.Add(vacinqt3);
            _opcode_order.Add(vacinqt4);
            _opcode_order.Add(OGholdm);
            _opcode_order.Add(OGholdt);
            _opcode_order.Add(VLUP_chk);
            _opcode_order.Add(Mevtout0);
            _opcode_order.Add(Mevtout1);
            _opcode_order.Add(Mevtout2);
            _opcode_order.Add(Mevtin0);
            _opcode_order.Add(Mevtin1);
            return _opcode_order;
        }

        /// <summary>
        /// Returns a list of the correct order for opcodes
        /// </summary>
        /// <returns>List of Ints</returns>
        public List<int> AlphabeticalOrder()
        {
            // Refills the same shared buffer as StandardOrder, this time listing the codes roughly
            // by constant name.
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
            _opcode_order.Add(Mevtin0);
            _opcode_order.Add(Mevtin1);
            _opcode_order.Add(Mevtout0);
            _opcode_order.Add(Mevtout1);
            _opcode_order.Add(Mevtout2);
            _opcode_order.Add(NO_OP);
            _opcode_order.Add(OGholdm);
            _opcode_order.Add(OGholdt);
            _opcode_order.Add(PIDLOAD);
            _opcode_order.Add(PLC_SET_VAL);
            _opcode_order.Add(PO_INQ);
            _opcode_order.Add(QTCset);
            _opcode_order.Add(QUENCH);
            _opcode_order.Add(RAMP);
            _opcode_order.Add(RAMPR);
            _opcode_order.Add(rlyinq);
            _opcode_order.Add(rlyspm);
            _opcode_order.Add(rlyspt);
            _opcode_order.Add(RESET_OP);
            _opcode_order.Add(SET_AUX);
            _opcode_order.Add(setBP);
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
            _opcode_order.Add(vacinqm1);
            _opcode_order.Add(vacinqm2);
            _opcode_order.Add(vacinqm3);
            _opcode_order.Add(vacinqm4);
            _opcode_order.Add(vacinqt1);
            _opcode_order.Add(vacinqt2);
            _opcode_order.Add(vacinqt3);
            _opcode_order.Add(vacinqt4);
            _opcode_order.Add(VLUP_chk);
            _opcode_order.Add(Z_SETPT);
            _opcode_order.Add(ZONE_OFF);
            return _opcode_order;
        }

        private void Initialize()
        {
            // Starts a fresh list, so any recipe loaded with SetRecipe or edited through the step
            // methods is lost.
            _recipe_data = new List<short>();

            // Word 0 holds the type's numeric value; words 1 to 3 start at zero.
            _recipe_data.Add((short)_type);
            _recipe_data.Add(0);
            _recipe_data.Add(0);
            _recipe_data.Add(0);

            // Every step gets the NO_OP words 0, -301, -1, 0, which the display methods show as a
            // NO_OP with blank values.
            List<short> noop = NoopStep();
            for (int index = 0; index < _step_count; index++)
            {
                _recipe_data.Add(noop[0]);
                _recipe_data.Add(noop[1]);
                _recipe_data.Add(noop[2]);
                _recipe_data.Add(noop[3]);
            }
            // For the 24 default NO_OP steps, each step sums to -302, giving -7248 in total. That
            // is already within the signed 16-bit range, so it is stored unchanged in word 2.
            _recipe_data[2] = Checksum();

            // temperature_type stays 0 for every recipe type and is passed as is to the
            // temperature elements.
            int atmosphere_type = 0;
            int temperature_type = 0;
            // CARBON, IR_PROBE, NITRIDER and CARBONDTC use atmosphere type 2 and OXYGEN uses 1;
            // VACUUM and any other type keep 0.
            switch (_type)
            {
                case SPPType.CARBON:
                case SPPType.IR_PROBE:
                case SPPType.NITRIDER:
                case SPPType.CARBONDTC:
                    atmosphere_type = 2;
                    break;
                case SPPType.OXYGEN:
                    atmosphere_type = 1;
                    break;
                case SPPType.VACUUM:
                    atmosphere_type = 0;
                    break;
            }

            // Initialize the opcode class
            _opcodes = new List<Opcode>();
            // The table is rebuilt from scratch, so edits made earlier by SetInputCount or
            // SetOutputCount are lost. The first entry is a default Opcode, which keeps the
            // following entries at positions equal to codes 1 to 50. Each later entry gives a
            // name, a description, its code and three value elements.
            _opcodes.Add(new Opcode());
            _opcodes.Add(new Opcode("ATM_INQ", "% Carbon inquiry", ATM_INQ, new Element(), _options.Atmosphere("atmosphere level", atmosphere_type), _options.Waits("option")));
            _opcodes.Add(new Opcode("ALARM", "user alarm", ALARM_OP, new Element(), new Element(), _options.Max100("alarm number")));
            _opcodes.Add(new Opcode("BRANCH", "branch to step", BRANCH, _options.StepNumber("true step number", _step_count), _options.StepNumber("false step number", _step_count), _options.None()));
            _opcodes.Add(new Opcode("DELAY", "short delay", DELAY, new Element(), new Element(), _options.Max500("delay time (sec)")));
            _opcodes.Add(new Opcode("DEV_AL", "deviation alarm", DEV_AL, new Element(), new Element(), _options.Loop("loop")));
            _opcodes.Add(new Opcode("DOW_INQ", "day of week inquiry", DOW_INQ, new Element(), new Element(), _options.DayOfWeek("day of week")));
            // SetInputCount finds this entry by its description text, so renaming it breaks that
            // lookup.
            _opcodes.Add(new Opcode("EVT_IN", "wait for event input", EVT_IN, _options.Temperature("temperature setpoint", temperature_type), _options.Atmosphere("atmosphere setpoint", atmosphere_type), _options.InputEvents("event number", JUMP)));
            // SetOutputCount finds this entry through its description text.
            _opcodes.Add(new Opcode("EVT_OUT", "event output", EVT_OUT, _options.Temperature("temperature setpoint", temperature_type), _options.Atmosphere("atmosphere setpoint", atmosphere_type), _options.OutputEvents("event number", Z_SETPT)));
            _opcodes.Add(new Opcode("G_SOAK", "guaranteed soak (temperature)", G_SOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GOSUB", "goto subroutine", GOSUB, new Element(), new Element(), _options.Recipe("recipe number")));
            _opcodes.Add(new Opcode("HIGH_AL", "high limit alarm", HIGH_AL, _options.Temperature("temperature value", temperature_type), _options.Atmosphere("atmosphere value", atmosphere_type), new Element()));
            _opcodes.Add(new Opcode("HIGH_PO", "high percent output alarm", HIGH_PO, _options.OutputTemperature("temperature PO value"), _options.OutputAtmosphere("atmosphere PO value"), new Element()));
            _opcodes.Add(new Opcode("ID_SET", "set ID number", ID_SET, _options.Temperature("ID number value"), new Element(), new Element()));
            _opcodes.Add(new Opcode("ID_INC", "increment ID number", ID_INC, new Element(), new Element(), new Element()));
            _opcodes.Add(new Opcode("ID_INQ", "ID number inquiry", ID_INQ, _options.Temperature("ID number value"), new Element(), _options.LowHigh("option")));
            _opcodes.Add(new Opcode("JUMP", "jump to recipe", JUMP, new Element(), new Element(), _options.Recipe("recipe number")));
            _opcodes.Add(new Opcode("LIMIT", "time limit on wait", LIMIT, new Element(), new Element(), _options.HM500("time limit on wait, hr:min")));
            _opcodes.Add(new Opcode("LOW_AL", "low limit alarm", LOW_AL, _options.Temperature("temperature value", temperature_type), _options.Atmosphere("atmosphere value", atmosphere_type), new Element()));
            _opcodes.Add(new Opcode("LOW_PO", "low percent output alarm", LOW_PO, _options.OutputTemperature("temperature PO value"), _options.OutputAtmosphere("atmosphere PO value"), new Element()));
            _opcodes.Add(new Opcode("MV_INQ", "millivolt inquiry", MV_INQ, new Element(), _options.Atmosphere("atmosphere level", atmosphere_type), _options.Waits("option")));
            _opcodes.Add(new Opcode("PO_INQ", "test percent output", PO_INQ, _options.OutputTemperature("temperature PO value"), _options.OutputAtmosphere("atmosphere PO value"), _options.Waits("option")));
            _opcodes.Add(new Opcode("QUENCH", "start quench cycle", QUENCH, _options.Temperature("quench temperature"), _options.Atmosphere("quench time, min"), _options.QuenchSpeed("speed")));
            _opcodes.Add(new Opcode("RAMP", "ramp setpoints", RAMP, _options.Temperature("temperature setpoint", temperature_type), _options.Atmosphere("atmosphere setpoint", atmosphere_type), _options.HM10000("ramp time, hours:minutes")));
            _opcodes.Add(new Opcode("RESET", "reset values and start prog", RESET_OP, _options.Recipe("recipe number"), _options.StepNumber("recipe step", _step_count), new Element()));
            _opcodes.Add(new Opcode("SET_AUX", "set aux instrument setpoint", SET_AUX, _options.Temperature("setpoint value"), new Element(), _options.Instrument("option")));
            _opcodes.Add(new Opcode("SET_FACT", "set factor", SET_FACT, new Element(), _options.Atmosphere("CO/H factor", 0), _options.Waits("option")));
            _opcodes.Add(new Opcode("SET_WAIT", "set wait limits", SET_WAIT, _options.Temperature("temperature value", temperature_type), _options.Atmosphere("atmosphere value", atmosphere_type), new Element()));
            _opcodes.Add(new Opcode("SETPT", "setpoint", SETPT, _options.Temperature("temperature value", temperature_type), _options.Atmosphere("atmosphere value", atmosphere_type), _options.WaitEx("option")));
            _opcodes.Add(new Opcode("SOAK", "soak", SOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("TC_INQ", "temperature inquiry", TC_INQ, _options.Temperature("temperature level", temperature_type), new Element(), _options.Waits("option")));
            _opcodes.Add(new Opcode("TOD_INQ", "time of day inquiry", TOD_INQ, new Element(), new Element(), _options.TimeHM("time, 24-hour hours:minutes")));
            _opcodes.Add(new Opcode("ZONE_OFF", "set zone offset", ZONE_OFF, _options.Temperature("temperature value", temperature_type), _options.Atmosphere("atmosphere value", atmosphere_type), _options.Zone("zone number")));
            _opcodes.Add(new Opcode("GRAMP", "guaranteed ramp (temp)", GRAMP, _options.Temperature("temperature setpoint", temperature_type), _options.Atmosphere("atmosphere setpoint", atmosphere_type), _options.HM10000("ramp time, hours:minutes")));
            _opcodes.Add(new Opcode("RAMPR", "ramp at rate", RAMPR, _options.Temperature("temperature setpoint", temperature_type), new Element(), _options.Max500("ramp rate, degrees/min")));
            _opcodes.Add(new Opcode("GLSOAK", "guar. soak, tc low limit only", GLSOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GHSOAK", "guar. soak, tc high limit only", GHSOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("PIDLOAD", "load PID", PIDLOAD, _options.PID("loop 2"), _options.PID("loop 1"), _options.PID("loop 3")));
            // Built with _valve_dp, so a value set earlier by the constructor or SetValveDP
            // carries over into the rebuilt entry.
            _opcodes.Add(new Opcode("SET_VALVE", "set valve setpoint", SET_VALVE, _options.Temperature("setpoint", _valve_dp), _options.Atmosphere("trim range", _valve_dp), _options.FNCValve("valve")));
            // Registered under setBP, which has the same value as setLP3.
            _opcodes.Add(new Opcode("SET_LP3", "set loop 3 setpoint", setBP, _options.Temperature("setpoint", 0), new Element(), new Element()));
            _opcodes.Add(new Opcode("SET_FCM", "set furnace control mode (nitrider)", SET_FCM, new Element(), new Element(), _options.NitriderMode("control mode")));
            _opcodes.Add(new Opcode("IN_inq", "input inquiry", IN_inq, _options.Temperature("input value", 0), _options.Inputs("input"), _options.Waits("option")));
            _opcodes.Add(new Opcode("CC_SP_L", "set setpoint limits (cascade)", CC_SP_L, _options.Temperature("setpoint lower limit", temperature_type), _options.Temperature("setpoint upper limit", temperature_type), new Element()));
            _opcodes.Add(new Opcode("QTCSET", "quench instrument setpoint", QTCset, _options.Temperature("temperature setpoint", temperature_type), new Element(), new Element()));
            _opcodes.Add(new Opcode("GZ_SOAK", "guaranteed soak tc, zone", GZ_SOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GLZSOAK", "guaranteed soak tc low lim, zone", GLZSOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GHZSOAK", "guaranteed soak tc high lim, zone", GHZSOAK, new Element(), new Element(), _options.HM10000("soak time, hours:minutes")));
            _opcodes.Add(new Opcode("GZRAMP", "guar. ramp tc, zone", GZRAMP, _options.Temperature("temperature setpoint", temperature_type), _options.Atmosphere("atmosphere setpoint", atmosphere_type), _options.HM10000("ramp time, hours:minutes")));
            _opcodes.Add(new Opcode("Z_SETPT", "setpoint tc, zone", Z_SETPT, _options.Temperature("temperature value", temperature_type), _options.Atmosphere("atmosphere value", atmosphere_type), _options.WaitEx("option")));
            _opcodes.Add(new Opcode("TZ_INQ", "temperature zone inquiry", TZ_INQ, _options.Temperature("temperature level", temperature_type), new Element(), _options.Waits("option")));
            _opcodes.Add(new Opcode("GTCINQDEL", "guar. tc inquiry delay", GTCINQDEL, _options.Max500("delay time"), new Element(-1, 81, "control tc or load tcs"), _options.Waits("option")));
            // From here on, entries are no longer at positions equal to their codes; VLUP_chk
            // (113) sits before TC_CHK (51).
            _opcodes.Add(new Opcode("VLUP_chk", "Vacuum Leak Up Check", VLUP_chk, _options.StepNumber("pass step number", _step_count), _options.StepNumber("retry step number", _step_count), _options.StepNumber("fail step number", _step_count)));
            _opcodes.Add(new Opcode("TC_CHK", "TC Check", TC_CHK, _options.TCChecks("source 1"), _options.TCChecks("source 2"), _options.TCChecks("source 3")));
            _opcodes.Add(new Opcode("SET_SL_VAL", "Set slave value", SET_SL_VAL, _options.FullScale("value"), _options.Max32000("register"), _options.Instrument("Instrument")));
            _opcodes.Add(new Opcode("PLC_SET_VAL", "PLC set value", PLC_SET_VAL, _options.FullScale("value"), _options.Max32000("register"), _options.WaitEx("option")));
            _opcodes.Add(new Opcode("timeEvt", "Timed event", timeEvt, new Element(), _options.Max500("time (sec)"), _options.OutputEvents("event number", Z_SETPT)));

            // Step-number elements use the current _step_count. They follow a change to
            // RecipeStepCount because that setter reruns Initialize.
            _opcodes.Add(new Opcode("RLY_INQ", "relay state inquiry", rlyinq, _options.StepNumber("off step", _step_count), _options.StepNumber("ON step", _step_count), _options.Gauges("gauge")));
            _opcodes.Add(new Opcode("RLY_SP_M", "relay setpoint (microns)", rlyspm, new Element(1, 32767, "OFF setpoint"), new Element(1, 32767, "ON setpoint"), _options.Gauges("gauge")));
            _opcodes.Add(new Opcode("RLY_SP_T", "relay setpoint (torr)", rlyspt, _options.ScientificValue("OFF setpoint"), _options.ScientificValue("ON setpoint"), _options.Gauges("gauge")));
            _opcodes.Add(new Opcode("VAC_INQ_M_1", "vac inquiry gauge 1 (microns)", vacinqm1, new Element(), new Element(-1, 32767, "micron level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("VAC_INQ_M_2", "vac inquiry gauge 2 (microns)", vacinqm2, new Element(), new Element(-1, 32767, "micron level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("VAC_INQ_M_3", "vac inquiry gauge 3 (microns)", vacinqm3, new Element(), new Element(-1, 32767, "micron level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("VAC_INQ_M_4", "vac inquiry gauge 4 (microns)", vacinqm4, new Element(), new Element(-1, 32767, "micron level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("VAC_INQ_T_1", "vac inquiry gauge 1 (torr)", vacinqt1, new Element(), _options.ScientificValue("torr level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("VAC_INQ_T_2", "vac inquiry gauge 2 (torr)", vacinqt2, new Element(), _options.ScientificValue("torr level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("VAC_INQ_T_3", "vac inquiry gauge 3 (torr)", vacinqt3, new Element(), _options.ScientificValue("torr level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("VAC_INQ_T_4", "vac inquiry gauge 4 (torr)", vacinqt4, new Element(), _options.ScientificValue("torr level"), _options.Waits("options")));
            _opcodes.Add(new Opcode("OG_holdm", "outgas hold (microns)", OGholdm, new Element(), new Element(-1, 32767, "micron level"), _options.TelevacGauge("Gauge")));
            _opcodes.Add(new Opcode("OG_holdt", "outgas hold (torr)", OGholdt, new Element(), _options.ScientificValue("torr level"), _options.TelevacGauge("Gauge")));

            _opcodes.Add(new Opcode("MEVT_OUT_0", "multiple event output 0", Mevtout0, _options.Temperature("temperature setpoint", temperature_type), _options.BitmapElement("event mask"), _options.BitmapElement("event off/ON bitmap")));
            _opcodes.Add(new Opcode("MEVT_OUT_1", "multiple event output 1", Mevtout1, _options.Temperature("temperature setpoint", temperature_type), _options.BitmapElement("event mask"), _options.BitmapElement("event off/ON bitmap")));
            _opcodes.Add(new Opcode("MEVT_OUT_2", "multiple event output 2", Mevtout2, _options.Temperature("temperature setpoint", temperature_type), _options.BitmapElement("event mask"), _options.BitmapElement("event off/ON bitmap")));

            _opcodes.Add(new Opcode("MEVT_IN_0", "multiple event input 0", Mevtin0, _options.Temperature("temperature setpoint", temperature_type), _options.BitmapElement("check to enable event"), _options.BitmapElement("check for event ON")));
            _opcodes.Add(new Opcode("MEVT_IN_1", "multiple event input 1", Mevtin1, _options.Temperature("temperature setpoint", temperature_type), _options.BitmapElement("check to enable event"), _options.BitmapElement("check for event ON")));
        }

        #region accessor functions
        /// <summary>
        /// Setting this reruns Initialize, which resizes the list and resets every step to NO_OP,
        /// discarding the current recipe. The new value is not bounds-checked.
        /// </summary>
        public int RecipeStepCount
        {
            get
            {
                return _step_count;
            }
            set
            {
                _step_count = value;
                Initialize();
            }
        }

        public SPPType RecipeType
        {
            get
            {
                return _type;
            }
            // Changing the type also reruns Initialize, resetting the recipe and rebuilding the
            // opcode table with the new atmosphere type.
            set
            {
                _type = value;
                Initialize();
            }
        }

        /// <summary>
        /// Sets an existing recipe
        /// </summary>
        /// <param name="_recipe">recipe data</param>
        /// <returns>true/false</returns>
        public bool SetRecipe(List<short> _recipe)
        {
            // Copies the caller's words into a new list, so later changes to the caller's list do
            // not reach this recipe. Nothing is validated: length and step count are not compared
            // and the checksum is not recomputed. The list should hold 4 + 4 * RecipeStepCount
            // words for the step methods to index it.
            _recipe_data = new List<short>();
            foreach (short s in _recipe)
            {
                _recipe_data.Add(s);
            }
            // Always reports success.
            return true;
        }

        /// <summary>
        /// Returns the recipe data
        /// </summary>
        /// <returns></returns>
        public List<short> GetRecipe()
        {
            List<short> recipe = new List<short>();
            // Refreshes the checksum in word 3 of the internal list before copying, so this getter
            // changes the stored header.
            _recipe_data[3] = Checksum();
            // The caller receives a copy; editing it does not alter this recipe.
            foreach (short s in _recipe_data)
            {
                recipe.Add(s);
            }
            return recipe;
        }

        /// <summary>
        /// Displays a step with or without a LH listing
        /// </summary>
        /// <param name="step">step number</param>
        /// <param name="include_lh">include the list</param>
        /// <returns></returns>
        public List<string> DisplayStep(int step, bool include_lh)
        {
            // Falls back to a NO_OP display when the step is outside 1 to the step count, or when
            // the list is too short, as can happen after SetRecipe with fewer words. Step 2, for
            // instance, reads words 8 to 11.
            if (StepInRange(step) && _recipe_data.Count > (step * 4 + 3))
                return DisplayStep(_recipe_data[step * 4], _recipe_data[step * 4 + 1], _recipe_data[step * 4 + 2], _recipe_data[step * 4 + 3], include_lh);
            return DisplayNoop(include_lh);
        }

        /// <summary>
        /// Gathers the proper string information regarding the values passed from the recipe
        /// </summary>
        /// <param name="op">opcode number</param>
        /// <param name="temp">temperature value</param>
        /// <param name="atm">atmosphere value</param>
        /// <param name="option">option value</param>
        /// <param name="include_lh">Include the LH name included in the array</param>
        /// <returns>List of Strings</returns>
        private List<string> DisplayStep(short op, short temp, short atm, short option, bool include_lh)
        {
            // Returns the short name, then the description only when include_lh is true, then the
            // temperature, atmosphere and option texts. The list therefore has four or five
            // strings.
            List<string> lst = new List<string>();
            // An unknown opcode yields a default Opcode rather than an error.
            Opcode data = GetOpcodeData(op);

            lst.Add(data._name);
            if (include_lh)
                lst.Add(data._lh_name);
            // Each value is checked against its own element's range and display type.
            lst.Add(TempValue(data, temp));
            lst.Add(AtmValue(data, atm));
            lst.Add(OptionValue(data, option));


            return lst;
        }

        /// <summary>
        /// Gathers the proper string information regarding the values passed from the recipe
        /// </summary>
        /// <param name="data">values of the step</param>
        /// <param name="include_lh">Include the LH name included in the array</param>
        /// <returns>List of Strings</returns>
        private List<string> DisplayStep(List<short> data, bool include_lh)
        {
            // Fewer than four words fall back to NO_OP; words after the fourth are ignored.
            if (data.Count < 4)
                return DisplayNoop(include_lh);
            return DisplayStep(data[0], data[1], data[2], data[3], include_lh);
        }

        /// <summary>
        /// Displays a noop string
        /// </summary>
        /// <param name="include_lh">Include the LH name</param>
        /// <returns>List of Strings</returns>
        private List<string> DisplayNoop(bool include_lh)
        {
            // Formats the standard NO_OP words through the same path as a real step.
            return DisplayStep(NoopStep(), include_lh);
        }

        /// <summary>
        /// Returns a list containing all of the opcodes for this SPP
        /// </summary>
        /// <returns></returns>
        public List<Opcode> GetAllOpcodes()
        {
            // Returns the live table, not a copy, so a caller's changes are seen by the display
            // methods until the next Initialize.
            return _opcodes;
        }

        /// <summary>
        /// Gets the Opcode Data from the Opcode class
        /// </summary>
        /// <param name="op">op</param>
        /// <returns>Opcode</returns>
        public Opcode GetOpcodeData(short op)
        {
            // Linear search by code that returns the first match.
            foreach (Opcode o in _opcodes)
                if (o._code == op)
                    return o;
            return new Opcode();
        }

        /// <summary>
        /// Returns the four values of the requested step number
        /// </summary>
        /// <param name="step">step number</param>
        /// <returns>List of Shorts</returns>
        public List<short> GetStepData(int step)
        {
            // The try block catches index errors when the list is shorter than the step count
            // implies, for example after SetRecipe, and returns NO_OP words instead.
            try
            {
                if (StepInRange(step))
                {
                    // Builds a new list of the four words starting at step * 4, so changes to it
                    // do not touch the recipe.
                    List<short> data = new List<short>();
                    for (int count = 0; count < 4; count++)
                        data.Add(_recipe_data[step * 4 + count]);
                    return data;
                }
            }
            catch
            {
            }

            return NoopStep();
        }

        /// <summary>
        /// Formats for the temperature value
        /// </summary>
        /// <param name="o">opcode</param>
        /// <param name="temp">temperature value</param>
        /// <returns></returns>
        private string TempValue(Opcode o, short temp)
        {
            // A value outside the element's range is shown as an asterisk, whatever the display
            // type.
            if (o._temp.mm.InRange(temp))
            {
                switch (o._temp.display)
                {
                    case DisplayType.ampm:
                        return AMPMFormat(temp);
                    // EventFormat takes its OFF/ON labels from the option element, even when it
                    // formats the temperature value.
                    case DisplayType.evt:
                        return EventFormat(temp, o);
                    case DisplayType.hm:
                        return HMFormat(temp);
                    case DisplayType.none:
                        return "";
                    // -301 is the temperature word of NoopStep, so NO_OP steps show a blank here
                    // instead of a number.
                    case DisplayType.numeric:
                        // specific for NoOp
                        if (temp == -301) return "";
                        return NumericFormat(temp, o._temp._dp, o._temp.offset);
                    // Zero-based stored values are shown one higher, so 0 displays as 1.
                    case DisplayType.numeric_base_1:
                        return (temp + 1).ToString();
                    case DisplayType.text:
                        return TextFormat(temp, o._temp.str);
                    default:
                        return "invalid display type";
                }
            }
            return "*";
        }

        /// <summary>
        /// Formats for the atmosphere value
        /// </summary>
        /// <param name="o">opcode</param>
        /// <param name="atm">atmosphere value</param>
        /// <returns></returns>
        private string AtmValue(Opcode o, short atm)
        {
            // Same structure as TempValue; only the blank sentinel differs.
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
                        // -1 is the atmosphere word of NoopStep and is shown blank.
                        if (atm == -1) return "";
                        return NumericFormat(atm, o._atm._dp, o._atm.offset);
                    case DisplayType.numeric_base_1:
                        return (atm + 1).ToString();
                    case DisplayType.text:
                        return TextFormat(atm, o._atm.str);
                    default:
                        return "invalid display type";
                }
            }
            return "*";
        }

        /// <summary>
        /// Formats for the option value
        /// </summary>
        /// <param name="o">opcode</param>
        /// <param name="option">option value</param>
        /// <returns></returns>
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
                        // A numeric option of 0, the NoopStep option word, is shown blank, so a
                        // real option value of 0 also shows nothing.
                        if (option == 0) return "";
                        return NumericFormat(option, o._opt._dp, o._opt.offset);
                    case DisplayType.numeric_base_1:
                        return (option + 1).ToString();
                    case DisplayType.text:
                        return TextFormat(option, o._opt.str);
                    default:
                        return "invalid display type";
                }
            }
            return "*";
        }

        /// <summary>
        /// Return a format tag for decimal places
        /// </summary>
        /// <param name="dp">decimal place value</param>
        /// <returns>string</returns>
        private string Formatting(int dp)
        {
            // Maps 0 to 3 decimal places to a fixed pattern; 4 and any other value, negatives
            // included, get four places.
            switch (dp)
            {
                case 0:
                    return "0";
                case 1:
                    return "0.0";
                case 2:
                    return "0.00";
                case 3:
                    return "0.000";
                default:
                    return "0.0000";
            }
        }

        /// <summary>
        /// Formats the numeric value
        /// </summary>
        /// <param name="val">value</param>
        /// <param name="dp">dp</param>
        /// <param name="offset">offset</param>
        /// <returns>string</returns>
        private string NumericFormat(short val, int dp, short offset)
        {
            // Divides by ten to the power dp, then adds the offset: val 1234 with dp 2 and offset
            // 0 shows 12.34, and with offset 10 shows 22.34. The decimal separator follows the
            // current culture.
            return ((double)val / Math.Pow(10, dp) + offset).ToString(Formatting(dp));
        }

        /// <summary>
        /// Formats a time value
        /// </summary>
        /// <param name="val">value</param>
        /// <returns>string</returns>
        private string AMPMFormat(short val)
        {
            // Treats val as minutes after midnight: 810 gives hour 13, minute 30, shown as 1:30 PM
            // in an English culture. A negative value, or one of 1440 or more, makes the DateTime
            // constructor throw, and nothing here catches it.
            return new DateTime(1980, 1, 1, val / 60, val % 60, 0).ToString("h:mm tt");
        }

        /// <summary>
        /// Formats an event value
        /// </summary>
        /// <param name="val">value</param>
        /// <param name="o">Opcode</param>
        /// <returns>string</returns>
        private string EventFormat(short val, Opcode o)
        {
            try
            {
                // The event number sits above the lowest bit: 5 gives event 2, and 5 % 2 = 1 picks
                // the second label, ON, giving 2-ON.
                short event_number = (short)(val >> 1);
                return event_number.ToString("0") + "-" + o._opt.str[(val % 2)];
            }
            catch
            {
                // Reached for a missing label list or a negative odd value: for -3, -3 % 2 is -1
                // and the label index fails.
                return "out of range";
            }
        }

        /// <summary>
        /// Formats an hours:minutes time
        /// </summary>
        /// <param name="val">value</param>
        /// <returns>string</returns>
        private string HMFormat(short val)
        {
            // Converts minutes to hours:minutes with two-digit minutes, so 125 gives 2:05. Hours
            // are not capped, so 1500 gives 25:00.
            return (val / 60).ToString() + ":" + (val % 60).ToString("00");
        }

        /// <summary>
        /// Returns the corresponding text value
        /// </summary>
        /// <param name="val">value</param>
        /// <param name="str">strings list</param>
        /// <returns>string</returns>
        private string TextFormat(short val, List<string> str)
        {
            try
            {
                // The value is a zero-based index into the element's labels.
                return str[val];
            }
            catch
            {
                // Negative or too-large indexes, or a null list, produce this text instead of an
                // exception.
                return "out of range";
            }
        }

        /// <summary>
        /// Opcode - Data - Data - Data
        /// </summary>
        /// Opcode = No Operation
        /// Data 1 = Temperature = -301
        /// Data 2 = Atmosphere = -1
        /// Data 3 = Option = 0
        /// <returns>Recipe Data</returns>
        public List<short> NoopStep()
        {
            // Returns a new list each time, so callers may change it freely.
            List<short> noop = new List<short>();
            noop.Add(0);
            // These three value words are the sentinels that TempValue, AtmValue and OptionValue
            // show as blanks.
            noop.Add(-301);
            noop.Add(-1);
            noop.Add(0);
            return noop;
        }

        /// <summary>
        /// Copies the new values over the old ones as specified by the step number
        /// </summary>
        /// <param name="step_number">step number</param>
        /// <param name="step">new step data</param>
        /// <returns>true/false</returns>
        public bool CopyStep(int step_number, List<short> step)
        {
            // Rejects steps outside 1 to the step count and data that is not exactly four words
            // long, leaving the recipe unchanged.
            if (StepInRange(step_number) && step.Count == 4)
            {
                for (int i = 0; i < 4; i++)
                    _recipe_data[step_number * 4 + i] = step[i];
                // Each successful copy refreshes the checksum in word 3.
                _recipe_data[3] = Checksum();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts a step into the recipe and updates the recipe size
        /// </summary>
        /// <param name="step_number">step number</param>
        /// <param name="step">step data</param>
        /// <returns>true/false</returns>
        public bool InsertStep(int step_number, List<short> step)
        {
            if (StepInRange(step_number) && step.Count == 4)
            {
                // Moves the words from the end of step step_count - 1 back to the start of
                // step_number up by four, so the last step is overwritten and dropped while the
                // list length stays the same. Working from the top down stops any word being
                // overwritten before it has moved. With 24 steps and step_number 5, words 20 to 95
                // move to 24 to 99 and the old step 24 is lost.
                for (int index = _step_count * 4 - 1; index >= step_number * 4; index--)
                    _recipe_data[index + 4] = _recipe_data[index];
                // The freed slot at step_number receives the new words.
                for (int index = 0; index < 4; index++)
                    _recipe_data[step_number * 4 + index] = step[index];
                _recipe_data[3] = Checksum();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes a step from the recipe and updates the recipe size
        /// </summary>
        /// <param name="step_number">step number</param>
        /// <returns>true/false</returns>
        public bool DeleteStep(int step_number)
        {
            if (StepInRange(step_number))
            {
                List<short> temp = new List<short>();
                // Shifts every later step down by one through CopyStep, which recomputes the
                // checksum on each call. With 24 steps, deleting step 3 moves steps 4 to 24 into 3
                // to 23.
                for (int index = step_number + 1; index <= _step_count; index++)
                {
                    temp = new List<short>();
                    temp.Add(_recipe_data[index * 4]);
                    temp.Add(_recipe_data[index * 4 + 1]);
                    temp.Add(_recipe_data[index * 4 + 2]);
                    temp.Add(_recipe_data[index * 4 + 3]);
                    CopyStep(index - 1, temp);
                }
                // Inserting at the last step shifts nothing, because InsertStep's loop starts
                // below that step's first word. This call therefore just overwrites the last step
                // with NO_OP words.
                InsertNoop(_step_count);
                _recipe_data[3] = Checksum();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies a NoopStep into the recipe
        /// </summary>
        /// <param name="step_number">step number</param>
        /// <returns>true/false</returns>
        public bool CopyNoop(int step_number)
        {
            // CopyStep repeats this range check, so the outcome is the same either way.
            if (StepInRange(step_number))
                return CopyStep(step_number, NoopStep());
            return false;
        }

        /// <summary>
        /// Inserts a NoopStep into the recipe and updates the recipe size
        /// </summary>
        /// <param name="step_number">step number</param>
        /// <returns>true/false</returns>
        public bool InsertNoop(int step_number)
        {
            if (StepInRange(step_number))
                return InsertStep(step_number, NoopStep());
            return false;
        }

        /// <summary>
        /// Updates the revision number
        /// </summary>
        /// <returns>true/false</returns>
        public bool UpdateRevision()
        {
            if (_recipe_data.Count > 0)
            {
                // Adds one to header word 0, which Initialize seeds with the recipe type value. As
                // a short it wraps from 32767 to -32768 in the default unchecked context.
                _recipe_data[0] += 1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calculates the checksum for the recipe class
        /// </summary>
        /// <returns>short - checksum</returns>
        private short Checksum()
        {
            // A long accumulator avoids overflow while summing; only the low 16 bits are kept at
            // the end.
            long chksum = 0;
            // Covers steps 1 to the step count, skipping the header, and stops early if the list
            // is too short to hold the next step.
            for (int index = 1; index <= _step_count && (index * 4) + 3 < _recipe_data.Count; index++)
            {
                chksum += _recipe_data[index * 4];
                chksum += _recipe_data[index * 4 + 1];
                chksum += _recipe_data[index * 4 + 2];
                chksum += _recipe_data[index * 4 + 3];
            }
            // Keeps the low 16 bits, then maps 32768 to 65535 into the negative range, matching a
            // wrapping 16-bit sum: a total of 40000 becomes -25536, and -7248 comes back as -7248.
            chksum = chksum & 0xFFFF;
            if (chksum > 32767)
                chksum -= 65536;
            return (short)chksum;
        }

        /// <summary>
        /// Returns whether the step number is within the range of the number of steps for this item
        /// </summary>
        /// <param name="step">step number</param>
        /// <returns>true/false</returns>
        private bool StepInRange(int step)
        {
            // Valid step numbers are 1 to the step count; step 0 would address the header words.
            MinMax rtn = new MinMax(1, (short)_step_count);
            return rtn.InRange((short)step);
        }
        #endregion accessor functions
    }
}
