/*
 * Models a 24-step recipe as one flat list of 16-bit words, plus a catalog of opcode descriptors
 * that turns each step into display text. Initialize builds a four-word header followed by 24
 * four-word steps set to no-op values, then fills the catalog; SetRecipe replaces the words from
 * an outside list and GetRecipe hands back a copy. The editing methods (CopyStep, InsertStep,
 * DeleteStep and their no-op forms) all pass StepInRange before writing, and each write ends with
 * a fresh checksum. DisplayStep finds a step's first word in the catalog and formats the other
 * three words through TempValue, AtmValue and OptionValue, following each descriptor's display
 * type.
 */
using System;
using System.Collections.Generic;

namespace BrasaTec.Recipe
{
    public class SPP9220
    {
        /// <summary>
        /// Opcode numbers are the values stored in the first word of each step, and GetOpcodeData
        /// matches them against each catalog entry's _code. They come in blocks with gaps between
        /// them, so they can't be used as indexes into _opcodes.
        /// </summary>
        public const int NO_OP = 0;
        public const int BRANCH = 1;
        public const int GOSUB = 2;
        public const int JUMP = 3;
        public const int LIMIT = 4;
        public const int PIDLOAD = 5;
        public const int RESET = 6;
        public const int SET_WAIT = 7;
        public const int RUN_SLAVE = 8;

        public const int ALARM = 20;
        public const int DEV_AL = 21;
        public const int HIGH_AL = 22;
        public const int HIGH_PO = 23;
        public const int LOW_AL = 24;
        public const int LOW_PO = 25;

        public const int EVT_IN = 40;
        public const int EVT_OUT = 41;
        public const int MEVT_OUT_0 = 42;
        public const int MEVT_OUT_1 = 43;
        public const int MEVT_OUT_2 = 44;
        public const int MEVT_IN_0 = 45;
        public const int MEVT_IN_1 = 46;

        public const int ID_SET = 50;
        public const int ID_INC = 51;
        public const int ID_INQ = 52;

        /// <summary>
        /// TC_CHK (73) belongs to this numeric block, yet it is added last in both StandardOrder
        /// and the catalog built by Initialize.
        /// </summary>
        public const int GRAMP = 60;
        public const int PO_INQ = 61;
        public const int QUENCH = 62;
        public const int RAMP = 63;
        public const int RAMPR = 64;
        public const int SETPT = 65;
        public const int TC_INQ = 66;
        public const int ZONE_OFF = 67;
        public const int QTCset = 68;
        public const int SET_AUX = 69;
        public const int TC_Z_INQ = 70;
        public const int GZRAMP = 71;
        public const int Z_SETPT = 72;
        public const int TC_CHK = 73;

        public const int SOAK = 80;
        public const int DELAY = 81;
        public const int DOW_INQ = 82;
        public const int G_SOAK = 83;
        public const int GHSOAK = 84;
        public const int GLSOAK = 85;
        public const int TOD_INQ = 86;
        public const int GTCINQDEL = 87;
        public const int GZ_SOAK = 88;
        public const int GZHSOAK = 89;
        public const int GZLSOAK = 90;

        /// <summary>
        /// The last block runs on without a gap into OG_holdm, OG_holdt and VLUP_chk (111 to 113).
        /// </summary>
        public const int RLY_INQ = 100;
        public const int RLY_SP_M = 101;
        public const int RLY_SP_T = 102;
        public const int VAC_INQ_M_1 = 103;
        public const int VAC_INQ_M_2 = 104;
        public const int VAC_INQ_M_3 = 105;
        public const int VAC_INQ_M_4 = 106;
        public const int VAC_INQ_T_1 = 107;
        public const int VAC_INQ_T_2 = 108;
        public const int VAC_INQ_T_3 = 109;
        public const int VAC_INQ_T_4 = 110;

        public const int OG_holdm = 111;
        public const int OG_holdt = 112;
        public const int VLUP_chk = 113;

        /// <summary>
        /// Fixed at 24 steps, so a fresh recipe holds 4 header words plus 24 * 4 step words, 100
        /// shorts in all. StepInRange, Checksum, InsertStep and DeleteStep use it as their upper
        /// bound, and Initialize passes it to every StepNumber descriptor.
        /// </summary>
        private int _step_count = 24;
        /// <summary>
        /// Initialize writes this value into header word 0 and uses it to choose atm_parameter.
        /// VACUUM is not among the cases in that switch, so atm_parameter stays 0.
        /// </summary>
        private SPPType _type = SPPType.VACUUM;
        /// <summary>
        /// Mirrors the value last packed into header word 1. It changes only when SetValveDP
        /// accepts a value, and SetRecipe overwrites word 1 without updating this field.
        /// </summary>
        private int _valve_dp = 0;

        /// <summary>
        /// Factory for the Element descriptors that Initialize attaches to each opcode entry.
        /// </summary>
        private DisplayOptions _options = new DisplayOptions();

        private MinMax _atm_default = new MinMax( (short) -1, (short) 10000 );
        private MinMax _temp_default = new MinMax();

        // Opcode Order //
        private List<int> _opcode_order = new List<int>();

        // Recipe Data //
        private List<short> _recipe_data = new List<short>();

        // Opcode Data //
        private List<Opcode> _opcodes = new List<Opcode>();

        //====================//
        // MARK: public methods
        //

        // constructor
        public SPP9220()
        {
            // Initialize both builds the word list and fills the opcode catalog, so neither exists
            // until a constructor has run it.
            Initialize();
        }
        public SPP9220(int valve_dp)
        {
            // Initialize has to come first. Until it runs, _recipe_data is the empty list from the
            // field initializer, and SetValveDP then does nothing because of its Count check.
            Initialize();
            SetValveDP( valve_dp );
        }

        /// <summary>
        /// Packs a valve decimal-place count into header word 1 through CMath.SetBitValues. The
        /// other bits of that word are left to SetBitValues.
        /// </summary>
        public void SetValveDP(int valve_dp)
        {
            // Accepts 0 to 4 as MinMax.InRange judges them. Any other value is ignored without an
            // error, and both _valve_dp and word 1 keep their old values.
            MinMax dp_range = new MinMax( (short) 0, (short) 4 );
            // The Count check only proves the list isn't empty. Index 1 exists after Initialize,
            // which always writes four header words.
            if ( dp_range.InRange( (short) valve_dp ) && _recipe_data.Count > 0 )
            {
                CMath calc = new CMath();
                this._valve_dp = valve_dp;
                // Word 1 of the header carries the valve decimal places in bits 6 to 8.
                _recipe_data[1] = calc.SetBitValues( _recipe_data[1], 6, 8, (short) _valve_dp );
            }
        }

        // GetStepCount returns the number of steps in the recipe
        public int GetStepCount()
        {
            // Returns the same value as RecipeStepCount.
            return _step_count;
        }

        // StandardOrder returns the opcode order as found by the opcode number
        public List<int> StandardOrder()
        {
            // Clears and refills the one shared _opcode_order list rather than making a new one. A
            // list returned earlier by this method, AlphabeticalOrder or Initialize is the same
            // object and changes with every call.
            _opcode_order.Clear();

            // The literals 0 to 8 are the values of NO_OP through RUN_SLAVE.
            _opcode_order.Add( 0 );
            _opcode_order.Add( 1 );
            _opcode_order.Add( 2 );
            _opcode_order.Add( 3 );
            _opcode_order.Add( 4 );
            _opcode_order.Add( 5 );
            _opcode_order.Add( 6 );
            _opcode_order.Add( 7 );
            _opcode_order.Add( 8 );

            _opcode_order.Add( ALARM );
            _opcode_order.Add( DEV_AL );
            _opcode_order.Add( HIGH_AL );
            _opcode_order.Add( HIGH_PO );
            _opcode_order.Add( LOW_AL );
            _opcode_order.Add( LOW_PO );

            _opcode_order.Add( EVT_IN );
            _opcode_order.Add( EVT_OUT );
            _opcode_order.Add( MEVT_OUT_0 );
            _opcode_order.Add( MEVT_OUT_1 );
            _opcode_order.Add( MEVT_OUT_2 );
            _opcode_order.Add( MEVT_IN_0 );
            _opcode_order.Add( MEVT_IN_1 );

            _opcode_order.Add( ID_SET );
            _opcode_order.Add( ID_INC );
            _opcode_order.Add( ID_INQ );

            _opcode_order.Add( GRAMP );
            _opcode_order.Add( PO_INQ );
            _opcode_order.Add( QUENCH );
            _opcode_order.Add( RAMP );
            _opcode_order.Add( RAMPR );
            _opcode_order.Add( SETPT );
            _opcode_order.Add( TC_INQ );
            _opcode_order.Add( ZONE_OFF );
            _opcode_order.Add( QTCset );
            _opcode_order.Add( SET_AUX );
            _opcode_order.Add( TC_Z_INQ );
            _opcode_order.Add( GZRAMP );
            _opcode_order.Add( Z_SETPT );

            _opcode_order.Add( SOAK );
            _opcode_order.Add( DELAY );
            _opcode_order.Add( DOW_INQ );
            _opcode_order.Add( G_SOAK );
            _opcode_order.Add( GHSOAK );
            _opcode_order.Add( GLSOAK );
            _opcode_order.Add( TOD_INQ );
            _opcode_order.Add( GTCINQDEL );
            _opcode_order.Add( GZ_SOAK );
            _opcode_order.Add( GZHSOAK );
            _opcode_order.Add( GZLSOAK );

            _opcode_order.Add( RLY_INQ );
            _opcode_order.Add( RLY_SP_M );
            _opcode_order.Add( RLY_SP_T );
            _opcode_order.Add( VAC_INQ_M_1 );
            _opcode_order.Add( VAC_INQ_M_2 );
            _opcode_order.Add( VAC_INQ_M_3 );
            _opcode_order.Add( VAC_INQ_M_4 );
            _opcode_order.Add( VAC_INQ_T_1 );
            _opcode_order.Add( VAC_INQ_T_2 );
            _opcode_order.Add( VAC_INQ_T_3 );
            _opcode_order.Add( VAC_INQ_T_4 );

            _opcode_order.Add( OG_holdm );
            _opcode_order.Add( OG_holdt );
            _opcode_order.Add( VLUP_chk );
            // TC_CHK comes after VLUP_chk, so the list ascends by number except for this last
            // entry. It holds the same 64 codes that AlphabeticalOrder returns.
            _opcode_order.Add(TC_CHK);

            // Returns the field itself, not a copy.
            return _opcode_order;
        }

        // AlphabeticalOrder returns the opcode order as found by the opcode alphabetically
        public List<int> AlphabeticalOrder()
        {
            // Reuses the same shared list as StandardOrder, so the two orders can't be held at the
            // same time.
            _opcode_order.Clear();

            // Entries follow the spelling of the constant names, with underscores sorting ahead of
            // letters (G_SOAK before GHSOAK, GZ_SOAK before GZHSOAK). Each of the 64 codes appears
            // once.
            _opcode_order.Add( ALARM );
            _opcode_order.Add( BRANCH );
            _opcode_order.Add( DELAY );
            _opcode_order.Add( DEV_AL );
            _opcode_order.Add( DOW_INQ );

            _opcode_order.Add( EVT_IN );
            _opcode_order.Add( EVT_OUT );
            _opcode_order.Add( G_SOAK );
            _opcode_order.Add( GHSOAK );
            _opcode_order.Add( GLSOAK );
            _opcode_order.Add( GOSUB );
            _opcode_order.Add( GRAMP );
            _opcode_order.Add( GTCINQDEL );
            _opcode_order.Add( GZ_SOAK );
            _opcode_order.Add( GZHSOAK );
            _opcode_order.Add( GZLSOAK );
            _opcode_order.Add( GZRAMP );

            _opcode_order.Add( HIGH_AL );
            _opcode_order.Add( HIGH_PO );

            _opcode_order.Add( ID_INC );
            _opcode_order.Add( ID_INQ );
            _opcode_order.Add( ID_SET );

            _opcode_order.Add( JUMP );
            _opcode_order.Add( LIMIT );
            _opcode_order.Add( LOW_AL );
            _opcode_order.Add( LOW_PO );

            _opcode_order.Add( MEVT_IN_0 );
            _opcode_order.Add( MEVT_IN_1 );
            _opcode_order.Add( MEVT_OUT_0 );
            _opcode_order.Add( MEVT_OUT_1 );
            _opcode_order.Add( MEVT_OUT_2 );

            // NO_OP sits here because of its name, not its value of 0.
            _opcode_order.Add( NO_OP );

            _opcode_order.Add( OG_holdm );
            _opcode_order.Add( OG_holdt );

            _opcode_order.Add( PIDLOAD );
            _opcode_order.Add( PO_INQ );
            _opcode_order.Add( QTCset );
            _opcode_order.Add( QUENCH );
            _opcode_order.Add( RAMP );
            _opcode_order.Add( RAMPR );
            _opcode_order.Add( RESET );
            _opcode_order.Add( RLY_INQ );
            _opcode_order.Add( RLY_SP_M );
            _opcode_order.Add( RLY_SP_T );
            _opcode_order.Add( RUN_SLAVE );
            _opcode_order.Add( SET_AUX );
            _opcode_order.Add( SET_WAIT );
            _opcode_order.Add( SETPT );
            _opcode_order.Add( SOAK );
            _opcode_order.Add( TC_CHK );
            _opcode_order.Add( TC_INQ );
            _opcode_order.Add( TC_Z_INQ );
            _opcode_order.Add( TOD_INQ );
            _opcode_order.Add( VAC_INQ_M_1 );
            _opcode_order.Add( VAC_INQ_M_2 );
            _opcode_order.Add( VAC_INQ_M_3 );
            _opcode_order.Add( VAC_INQ_M_4 );
            _opcode_order.Add( VAC_INQ_T_1 );
            _opcode_order.Add( VAC_INQ_T_2 );
            _opcode_order.Add( VAC_INQ_T_3 );
            _opcode_order.Add( VAC_INQ_T_4 );
            _opcode_order.Add( VLUP_chk );

            _opcode_order.Add( Z_SETPT );
            _opcode_order.Add( ZONE_OFF );

            return _opcode_order;
        }
        //=======================//
        // MARK: initialize steps
        //

        // initializes the steps and the opcode data
        private void Initialize()
        {
            // Replaces the list outright, so any data held before is dropped.
            _recipe_data = new List<short>();
            // The header takes indices 0 to 3, which is why step n starts at index n * 4 and why
            // step numbers start at 1.
            _recipe_data.Add( (short) this._type );
            _recipe_data.Add( (short) 0 ); // atmosphere flags
            // Placeholder for the checksum. It is overwritten once the steps exist, after the loop
            // below.
            _recipe_data.Add( 0 ); // checksum
            _recipe_data.Add( 0 ); // null

            // fill out the recipe with noops
            List<short> noop = NoopStep();
            // Each pass appends one four-word no-op step: 0, -301, -1, 0.
            for ( int i = 0; i < _step_count; i++ )
            {
                _recipe_data.Add( noop[0] );
                _recipe_data.Add( noop[1] );
                _recipe_data.Add( noop[2] );
                _recipe_data.Add( noop[3] );
            }
            // For the 24 no-op steps the sum is 24 * (0 - 301 - 1 + 0) = -7248. Masked to 16 bits
            // that is 0xE3B0, which converts back to -7248, so word 2 starts as -7248.
            _recipe_data[2] = Checksum(); // initialize the checksum

            // temp_parameter is never changed below, so every Temperature descriptor gets 0.
            // atm_parameter depends only on _type.
            int atm_parameter = 0;
            int temp_parameter = 0;
            // Types not listed, including the VACUUM value that _type holds, keep atm_parameter at
            // 0.
            switch ( this._type )
            {
                case SPPType.CARBON:
                case SPPType.IR_PROBE:
                case SPPType.NITRIDER:
                case SPPType.CARBONDTC:
                    atm_parameter = 2; // atm_type = %
                    break;
                case SPPType.OXYGEN:
                    atm_parameter = 1; // atm_type = level
                    break;
            }

            // set the opcode data
            this._opcodes = new List<Opcode>();
            // The first catalog entry has no name or descriptors of its own. GetOpcodeData can
            // return it only when some step's opcode word equals its _code.
            this._opcodes.Add( new Opcode() ); // init the noop to nothing
            // Each entry gives a display name, a longer name, the opcode number and three Element
            // descriptors, whose labels say what each step word holds. The StepNumber descriptors
            // receive _step_count as their bound.
            this._opcodes.Add( new Opcode( "BRANCH", "branch to step", BRANCH,
                                     _options.StepNumber( "true step number", _step_count ),
                                     _options.StepNumber( "false step number", _step_count ),
                                     _options.None() ) );
            this._opcodes.Add( new Opcode( "GOSUB", "goto subroutine", GOSUB,
                                     new Element(),
                                     new Element(),
                                     _options.Recipe( "recipe number" ) ) );
            this._opcodes.Add( new Opcode( "JUMP", "jump to recipe", JUMP,
                                     new Element(),
                                     new Element(),
                                     _options.Recipe( "recipe number" ) ) );
            this._opcodes.Add( new Opcode( "LIMIT", "time limit on wait", LIMIT,
                                     new Element(),
                                     new Element(),
                                     _options.HM500( "time limit on wait, hr:min" ) ) );
            this._opcodes.Add( new Opcode( "PIDLOAD", "load PID", PIDLOAD,
                                     _options.PID( "loop 2" ),
                                     _options.PID( "loop 1" ),
                                     _options.PID( "loop 3" ) ) );
            this._opcodes.Add( new Opcode( "RESET", "reset values and start prog", RESET,
                                     _options.Recipe( "recipe number" ),
                                     _options.StepNumber( "recipe step", _step_count ),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "SET_WAIT", "set wait limits", SET_WAIT,
                                     _options.Temperature( "temperature value", temp_parameter ),
                                     _options.Atmosphere( "atmosphere value", atm_parameter ),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "RUN_SLAVE", "Start a slave inst recipe", RUN_SLAVE,
                                     _options.Recipe( "recipe number" ),
                                     _options.StepNumber( "recipe step", _step_count ),
                                     _options.Instrument( "instrument number" ) ) );

            // Alarm entries use only one of the three descriptor slots, or fill the other two with
            // temperature and atmosphere values.
            this._opcodes.Add( new Opcode( "ALARM", "user alarm", ALARM,
                                     new Element(),
                                     new Element(),
                                     _options.Max100( "alarm number" ) ) );
            this._opcodes.Add( new Opcode( "DEV_AL", "deviation alarm", DEV_AL,
                                     new Element(),
                                     new Element(),
                                     _options.Loop( "loop" ) ) );
            this._opcodes.Add( new Opcode( "HIGH_AL", "high limit alarm", HIGH_AL,
                                     _options.Temperature( "temperature value", temp_parameter ),
                                     _options.Atmosphere( "atmosphere value", atm_parameter ),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "HIGH_PO", "high percent output alarm", HIGH_PO,
                                     _options.OutputTemperature( "temperature PO value" ),
                                     _options.OutputAtmosphere( "atmosphere PO value" ),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "LOW_AL", "low limit alarm", LOW_AL,
                                     _options.Temperature( "temperature value", temp_parameter ),
                                     _options.Atmosphere( "atmosphere value", atm_parameter ),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "LOW_PO", "low percent output alarm", LOW_PO,
                                     _options.OutputTemperature( "temperature PO value" ),
                                     _options.OutputAtmosphere( "atmosphere PO value" ),
                                     new Element() ) );

            this._opcodes.Add( new Opcode( "EVT_IN", "wait for event input", EVT_IN,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.Atmosphere( "atmosphere setpoint", atm_parameter ),
                                     _options.InputEvents( "event number", 16 ) ) );
            this._opcodes.Add( new Opcode( "EVT_OUT", "event output", EVT_OUT,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.Atmosphere( "atmosphere setpoint", atm_parameter ),
                                     _options.OutputEvents( "event number", 48 ) ) );
            // The three MEVT_OUT entries differ only in their names and codes. Their mask and
            // bitmap words go through BitmapFormat, which lists the bit positions that are set.
            this._opcodes.Add( new Opcode( "MEVT_OUT_0", "multiple event output 0", MEVT_OUT_0,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.BitmapElement( "event mask" ),
                                     _options.BitmapElement( "event off/ON bitmap" ) ) );
            this._opcodes.Add( new Opcode( "MEVT_OUT_1", "multiple event output 1", MEVT_OUT_1,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.BitmapElement( "event mask" ),
                                     _options.BitmapElement( "event off/ON bitmap" ) ) );
            this._opcodes.Add( new Opcode( "MEVT_OUT_2", "multiple event output 2", MEVT_OUT_2,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.BitmapElement( "event mask" ),
                                     _options.BitmapElement( "event off/ON bitmap" ) ) );
            // The MEVT_IN entries repeat the same shape as MEVT_OUT, with labels for enable and ON
            // checks.
            this._opcodes.Add( new Opcode( "MEVT_IN_0", "multiple event input 0", MEVT_IN_0,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.BitmapElement( "check to enable event" ),
                                     _options.BitmapElement( "check for event ON" ) ) );
            this._opcodes.Add( new Opcode( "MEVT_IN_1", "multiple event input 1", MEVT_IN_1,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.BitmapElement( "check to enable event" ),
                                     _options.BitmapElement( "check for event ON" ) ) );

            // ID_SET and ID_INQ build their ID descriptor with the one-argument Temperature
            // overload, without temp_parameter.
            this._opcodes.Add( new Opcode( "ID_SET", "set ID number", ID_SET,
                                     _options.Temperature( "ID number value" ),
                                     new Element(),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "ID_INC", "increment ID number", ID_INC,
                                     new Element(),
                                     new Element(),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "ID_INQ", "ID number inquiry", ID_INQ,
                                     _options.Temperature( "ID number value" ),
                                     new Element(),
                                     _options.LowHigh( "option" ) ) );

            this._opcodes.Add( new Opcode( "GRAMP", "guaranteed ramp (temp)", GRAMP,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.Atmosphere( "atmosphere setpoint", atm_parameter ),
                                     _options.HM10000( "ramp time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "PO_INQ", "test percent output", PO_INQ,
                                     _options.OutputTemperature( "temperature PO value" ),
                                     _options.OutputAtmosphere( "atmosphere PO value" ),
                                     _options.Waits( "option" ) ) );
            // QUENCH's quench time is built with the Atmosphere factory and carries no
            // atm_parameter.
            this._opcodes.Add( new Opcode( "QUENCH", "start quench cycle", QUENCH,
                                     _options.Temperature( "quench temperature" ),
                                     _options.Atmosphere( "quench time, min" ),
                                     _options.QuenchSpeed( "speed" ) ) );
            this._opcodes.Add( new Opcode( "RAMP", "ramp setpoints", RAMP,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.Atmosphere( "atmosphere setpoint", atm_parameter ),
                                     _options.HM10000( "ramp time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "RAMPR", "ramp at rate", RAMPR,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     new Element(),
                                     _options.Max500( "ramp rate, degrees/min" ) ) );
            this._opcodes.Add( new Opcode( "SETPT", "setpoint", SETPT,
                                     _options.Temperature( "temperature value", temp_parameter ),
                                     _options.Atmosphere( "atmosphere value", atm_parameter ),
                                     _options.WaitEx( "option" ) ) );
            this._opcodes.Add( new Opcode( "TC_INQ", "temperature inquiry", TC_INQ,
                                     _options.Temperature( "temperature level", temp_parameter ),
                                     new Element(),
                                     _options.Waits( "option" ) ) );
            this._opcodes.Add( new Opcode( "ZONE_OFF", "set zone offset", ZONE_OFF,
                                     _options.Temperature( "temperature value", temp_parameter ),
                                     _options.Atmosphere( "atmosphere value", atm_parameter ),
                                     _options.Zone( "zone number" ) ) );
            // The display name is spelled "QTCSET", while the constant is QTCset. DisplayStep
            // shows this string.
            this._opcodes.Add( new Opcode( "QTCSET", "quench instrument setpoint", QTCset,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     new Element(),
                                     new Element() ) );
            this._opcodes.Add( new Opcode( "SET_AUX", "set aux instrument setpoint", SET_AUX,
                                     _options.Temperature( "setpoint value" ),
                                     new Element(),
                                     _options.Instrument( "instrument number" ) ) );
            this._opcodes.Add( new Opcode( "TC_Z_INQ", "temperature zone inquiry", TC_Z_INQ,
                                     _options.Temperature( "temperature level", temp_parameter ),
                                     new Element(),
                                     _options.Waits( "option" ) ) );
            this._opcodes.Add( new Opcode( "GZRAMP", "guar. ramp tc, zone", GZRAMP,
                                     _options.Temperature( "temperature setpoint", temp_parameter ),
                                     _options.Atmosphere( "atmosphere setpoint", atm_parameter ),
                                     _options.HM10000( "ramp time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "Z_SETPT", "setpoint tc, zone", Z_SETPT,
                                     _options.Temperature( "temperature value", temp_parameter ),
                                     _options.Atmosphere( "atmosphere value", atm_parameter ),
                                     _options.WaitEx( "option" ) ) );
            // TC_CHK is the only entry that uses TCChecks, in all three of its slots.
            this._opcodes.Add(new Opcode("TC_CHK", "TC Check", TC_CHK,
                                    _options.TCChecks("source 1"),
                                    _options.TCChecks("source 2"),
                                    _options.TCChecks("source 3")));

            this._opcodes.Add( new Opcode( "SOAK", "soak", SOAK,
                                     new Element(),
                                     new Element(),
                                     _options.HM10000( "soak time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "DELAY", "short delay", DELAY,
                                     new Element(),
                                     new Element(),
                                     _options.Max500( "delay time (sec)" ) ) );
            this._opcodes.Add( new Opcode( "DOW_INQ", "day of week inquiry", DOW_INQ,
                                     new Element(),
                                     new Element(),
                                     _options.DayOfWeek( "day of week" ) ) );
            this._opcodes.Add( new Opcode( "G_SOAK", "guaranteed soak (temperature)", G_SOAK,
                                     new Element(),
                                     new Element(),
                                     _options.HM10000( "soak time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "GHSOAK", "guar. soak, tc high limit only", GHSOAK,
                                     new Element(),
                                     new Element(),
                                     _options.HM10000( "soak time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "GLSOAK", "guar. soak, tc low limit only", GLSOAK,
                                     new Element(),
                                     new Element(),
                                     _options.HM10000( "soak time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "TOD_INQ", "time of day inquiry", TOD_INQ,
                                     new Element(),
                                     new Element(),
                                     _options.TimeHM( "time, 24-hour hours:minutes" ) ) );
            // The middle descriptor is built directly, not through _options.
            this._opcodes.Add( new Opcode( "GTCINQDEL", "guar. tc inquiry delay", GTCINQDEL,
                                     _options.Max500( "delay time" ),
                                     new Element( -1, DELAY, "control tc or load tcs" ),
                                     _options.Waits( "option" ) ) );
            this._opcodes.Add( new Opcode( "GZ_SOAK", "guaranteed soak tc, zone", GZ_SOAK,
                                     new Element(),
                                     new Element(),
                                     _options.HM10000( "soak time, hours:minutes" ) ) );
            // GZLSOAK comes before GZHSOAK here although its code is higher. Catalog position
            // doesn't matter to GetOpcodeData, which searches by code.
            this._opcodes.Add( new Opcode( "GZLSOAK", "guaranteed soak tc low lim, zone", GZLSOAK,
                                     new Element(),
                                     new Element(),
                                     _options.HM10000( "soak time, hours:minutes" ) ) );
            this._opcodes.Add( new Opcode( "GZHSOAK", "guaranteed soak tc high lim, zone", GZHSOAK,
                                     new Element(),
                                     new Element(),
                                     _options.HM10000( "soak time, hours:minutes" ) ) );

            this._opcodes.Add( new Opcode( "RLY_INQ", "relay state inquiry", RLY_INQ,
                                     _options.StepNumber( "off step", _step_count ),
                                     _options.StepNumber( "ON step", _step_count ),
                                     _options.Gauges( "gauge" ) ) );
            // The microns setpoints are plain Element ranges from 1 to 32767, the full positive
            // short range.
            this._opcodes.Add( new Opcode( "RLY_SP_M", "relay setpoint (microns)", RLY_SP_M,
                                     new Element( 1, 32767, "OFF setpoint" ),
                                     new Element( 1, 32767, "ON setpoint" ),
                                     _options.Gauges( "gauge" ) ) );
            this._opcodes.Add( new Opcode( "RLY_SP_T", "relay setpoint (torr)", RLY_SP_T,
                                     _options.ScientificValue( "OFF setpoint" ),
                                     _options.ScientificValue( "ON setpoint" ),
                                     _options.Gauges( "gauge" ) ) );
            // These descriptors allow -1. When the display type is numeric, AtmValue shows -1 as
            // blank, the value a no-op step holds in its third word.
            this._opcodes.Add( new Opcode( "VAC_INQ_M_1", "vac inquiry gauge 1 (microns)", VAC_INQ_M_1,
                                     new Element(),
                                     new Element( -1, 32767, "micron level" ),
                                     _options.Waits( "options" ) ) );
            this._opcodes.Add( new Opcode( "VAC_INQ_M_2", "vac inquiry gauge 2 (microns)", VAC_INQ_M_2,
                                     new Element(),
                                     new Element( -1, 32767, "micron level" ),
                                     _options.Waits( "options" ) ) );
            this._opcodes.Add( new Opcode( "VAC_INQ_M_3", "vac inquiry gauge 3 (microns)", VAC_INQ_M_3,
                                     new Element(),
                                     new Element( -1, 32767, "micron level" ),
                                     _options.Waits( "options" ) ) );
            this._opcodes.Add( new Opcode( "VAC_INQ_M_4", "vac inquiry gauge 4 (microns)", VAC_INQ_M_4,
                                     new Element(),
                                     new Element( -1, 32767, "micron level" ),
                                     _options.Waits( "options" ) ) );
            // The torr variants use ScientificValue, and any value it lets through is then handled
            // by the scientific branch of the value formatter for that display type.
            this._opcodes.Add( new Opcode( "VAC_INQ_T_1", "vac inquiry gauge 1 (torr)", VAC_INQ_T_1,
                                     new Element(),
                                     _options.ScientificValue( "torr level" ),
                                     _options.Waits( "options" ) ) );
            this._opcodes.Add( new Opcode( "VAC_INQ_T_2", "vac inquiry gauge 2 (torr)", VAC_INQ_T_2,
                                     new Element(),
                                     _options.ScientificValue( "torr level" ),
                                     _options.Waits( "options" ) ) );
            this._opcodes.Add( new Opcode( "VAC_INQ_T_3", "vac inquiry gauge 3 (torr)", VAC_INQ_T_3,
                                     new Element(),
                                     _options.ScientificValue( "torr level" ),
                                     _options.Waits( "options" ) ) );
            this._opcodes.Add( new Opcode( "VAC_INQ_T_4", "vac inquiry gauge 4 (torr)", VAC_INQ_T_4,
                                     new Element(),
                                     _options.ScientificValue( "torr level" ),
                                     _options.Waits( "options" ) ) );
            // The outgas entries pair a level descriptor with a TelevacGauge descriptor in the
            // option slot.
            this._opcodes.Add( new Opcode( "OG_holdm", "outgas hold (microns)", OG_holdm,
                                     new Element(),
                                     new Element( -1, 32767, "micron level" ),
                                     _options.TelevacGauge( "Gauge" ) ) );
            this._opcodes.Add( new Opcode( "OG_holdt", "outgas hold (torr)", OG_holdt,
                                     new Element(),
                                     _options.ScientificValue( "torr level" ),
                                     _options.TelevacGauge( "Gauge" ) ) );
            this._opcodes.Add(new Opcode("VLUP_chk", "Vacuum Leak Up Check", VLUP_chk,
                                   _options.StepNumber("pass step number", _step_count),
                                   _options.StepNumber("retry step number", _step_count),
                                   _options.StepNumber("fail step number", _step_count)));

            // Holds catalog positions 0 to Count - 1, not opcode numbers. The first call to
            // StandardOrder or AlphabeticalOrder replaces them with codes.
            this._opcode_order = new List<int>();
            for ( int i = 0; i < this._opcodes.Count; i++ )
            {
                this._opcode_order.Add( i );
            }
            
        }

        //=======================================//
        // MARK: public recipe functions
        //

        // RecipeStepCount - returns the number of steps in the recipe
        public int RecipeStepCount()
        {
            // Returns the same value as GetStepCount.
            return _step_count;
        }

        // RecipeType - returns the type of recipe
        public SPPType RecipeType()
        {
            // Returns VACUUM directly, without reading _type or header word 0.
            return SPPType.VACUUM;
        }

        // SetRecipe sets the current recipe, returning true if successful
        public bool SetRecipe( List<short> _recipe )
        {
            // Rebuilds the list from _recipe one word at a time. The output follows the input
            // length, except when a negative opcode near the end forces a full four-word no-op.
            _recipe_data = new List<short>();

            for ( int i = 0; i < _recipe.Count; i++ )
            {
                // Indices 0 to 3 are the header and go to the else branch. Every later index
                // belongs to a step.
                if ( i > 3 ) // start of the opcodes
                {
                    // Only the first word of each four-word step is checked for a negative opcode.
                    if ( i % 4 == 0 )
                    {
                        // Example: input words 4 to 7 of -5, 10, 20, 30 become 0, -301, -1, 0, and
                        // the three words after the -5 are never read.
                        if ( _recipe[i] < 0 ) // start of a linked step data, replace with noop
                        {
                            _recipe_data.Add( 0 );
                            _recipe_data.Add( -301 );
                            _recipe_data.Add( -1 );
                            _recipe_data.Add( 0 );
                            // Together with the loop's own i++, this moves i to the first word of
                            // the next step.
                            i = i + 3;
                        }
                        else
                        {
                            _recipe_data.Add( _recipe[i] );
                        }
                    }
                    else
                    {
                        _recipe_data.Add( _recipe[i] );
                    }
                }
                else
                {
                    // The header is not copied. Word 1 becomes 255 and words 0, 2 and 3 become 0,
                    // so the revision is reset, valve bits set earlier are replaced, and no
                    // checksum is worked out here.
                    if ( i == 1 )
                    {
                        _recipe_data.Add( (short) 255 );
                    }
                    else
                    {
                        _recipe_data.Add( (short) 0 );
                    }
                }
            }

            // Always returns true. No length or content check can fail.
            return true;
        }

        // GetRecipe returns a copy of the current recipe data
        public List<short> GetRecipe()
        {
            // Copies each short, so changes to the returned list don't reach _recipe_data.
            List<short> rr = new List<short>();

            foreach ( short s in _recipe_data )
            {
                rr.Add( s );
            }
            return rr;
        }

        // DisplayStep returns an array of formatted strings based on the current opcode
        public List<string> DisplayStep( int step, bool include_lh )
        {
            // Steps outside 1 to _step_count, or without four words in the list, show as a no-op
            // instead of throwing.
            if ( StepInRange( step ) )
            {
                // Step n takes indices n * 4 to n * 4 + 3. Step 2, for example, reads words 8 to
                // 11.
                return DisplayStep(
                    _recipe_data[step * 4],
                    _recipe_data[step * 4 + 1],
                    _recipe_data[step * 4 + 2],
                    _recipe_data[step * 4 + 3],
                    include_lh );
            }
            else return DisplayNoop( include_lh );
        }

        // DisplayStep when fed raw data for an opcode, temp, atm, and option, and option to include the lh name
        // Will return a list of strings corresponding to what should be in a grid row
        private List<string> DisplayStep( short op, short temp, short atm, short option, bool include_lh )
        {

            // The row holds the name, then the long name only when include_lh is true, then the
            // three value columns: four or five strings.
            List<string> rr = new List<string>();
            // An opcode number not found in the catalog still yields a row, built from a fresh
            // empty Opcode.
            Opcode o = GetOpcodeData( op );
            rr.Add( o._name );

            if ( include_lh )
            {
                rr.Add( o._lh_name );
            }

            rr.Add( TempValue( o, temp ) );
            rr.Add( AtmValue( o, atm ) );
            rr.Add( OptionValue( o, option ) );

            return rr;
        }

        // DisplayStep same as above function, except in list form, falling back to a noop if fewer than four values exist
        private List<string> DisplayStep( List<short> data, bool include_lh )
        {
            // Only the first four values are used. Any extra values are ignored.
            if ( data.Count < 4 ) return DisplayNoop( include_lh );
            else return DisplayStep( data[0], data[1], data[2], data[3], include_lh );
        }

        // DisplayNoop returns the noop step for display
        private List<string> DisplayNoop( bool include_lh )
        {
            // Goes through the list overload with a four-word template, so it always reaches the
            // raw-word overload and never calls itself again.
            return DisplayStep( NoopStep(), include_lh );
        }

        // Returns all recipe opcodes in a List<Opcode>
        public List<Opcode> GetAllOpcodes()
        {
            // Returns the live catalog list, so changes made by a caller alter every later lookup
            // and display.
            return _opcodes;
        }

        // GetOpcodeData returns the Opcode data requested in the List<OPCode>
        //NOTE: If opcode is not found, or the recipe is not initialized, it will return an empty Opcode().
        public Opcode GetOpcodeData( short op )
        {
            // Linear search that returns the first entry whose _code equals op.
            foreach ( Opcode o in _opcodes )
            {
                if ( o._code == op ) { return o; }
            }
            // A miss returns a new Opcode each time, not the catalog's first entry.
            return new Opcode();
        }

        // GetStepData returns the step data, or a noop if none exists
        public List<short> GetStepData( int step )
        {
            // Any exception while reading the words is swallowed and ends in the no-op return
            // below.
            try
            {
                if ( StepInRange( step ) )
                {
                    List<short> rr = new List<short>();

                    for ( int i = 0; i < 4; i++ )
                    {
                        // Copies the four words into a new list, so the caller can't change the
                        // recipe through it.
                        rr.Add( _recipe_data[step * 4 + i] );
                    }
                    return rr;
                }
            }
            catch { }
            // A new no-op list each time, also used for steps out of range.
            return NoopStep();
        }

        //============================//// MARK: display formatting
        //

        private string TempValue( Opcode o, short temp )
        {
            // A value outside the descriptor's MinMax shows as "*" whatever the display type. The
            // switch runs only for values in range.
            if ( o._temp.mm.InRange( temp ) )
            {
                switch ( o._temp.display )
                {
                    case DisplayType.ampm:
                        return AMPMFormat( temp );
                    case DisplayType.bitmap:
                        return BitmapFormat( temp );
                    case DisplayType.evt:
                        return EventFormat( temp, o );
                    case DisplayType.hm:
                        return HMFormat( temp );
                    case DisplayType.none:
                        return "";
                    case DisplayType.numeric:
                        // -301 is the second word of NoopStep, so a no-op step shows an empty
                        // temperature column.
                        if ( temp == -301 ) return ""; // part of wait gauges
                        return NumericFormat( temp, o._temp._dp, o._temp.offset );
                    case DisplayType.numeric_base_1:
                        // The stored value is zero-based but shown one-based: a stored 0 shows as
                        // "1".
                        return ( temp + 1 ).ToString();
                    case DisplayType.text:
                        return TextFormat( temp, o._temp.str );
                    case DisplayType.scientific:
                        // The word holds 1000 times the base-10 logarithm. Example: -3301 gives
                        // 10^-3.301, about 0.0005; the floor of its log is -4, the mantissa 0.0005
                        // / 10^-4 is 5.0, and the text is "5.0 e-04".
                        double tdb10 = Math.Pow( 10, ((double)temp) / 1000 );
                        double tdex = Math.Floor( Math.Log10( tdb10 ) );
                        double tmant = tdb10 / Math.Pow( 10, tdex );
                        return tmant.ToString( "0.0" ) + " e" + tdex.ToString( "00" );
                    default:
                        return "invalid display type";
                }
            }
            else return "*";
        }

        /// <summary>
        /// Same range check and dispatch as TempValue, applied to the third step word with the
        /// descriptor's _atm settings.
        /// </summary>
        private string AtmValue( Opcode o, short atm )
        {
            if ( o._atm.mm.InRange( atm ) )
            {
                switch ( o._atm.display )
                {
                    case DisplayType.ampm:
                        return AMPMFormat( atm );
                    case DisplayType.bitmap:
                        return BitmapFormat( atm );
                    case DisplayType.evt:
                        return EventFormat( atm, o );
                    case DisplayType.hm:
                        return HMFormat( atm );
                    case DisplayType.none:
                        return "";
                    case DisplayType.numeric:
                        // -1 is the third word of NoopStep, so a no-op step shows an empty
                        // atmosphere column.
                        if ( atm == -1 ) return ""; // part of wait gauges
                        return NumericFormat( atm, o._atm._dp, o._atm.offset );
                    case DisplayType.numeric_base_1:
                        return ( atm + 1 ).ToString();
                    case DisplayType.text:
                        return TextFormat( atm, o._atm.str );
                    case DisplayType.scientific:
                        double adb10 = Math.Pow( 10, ((double)atm) / 1000 );
                        double adex = Math.Floor( Math.Log10( adb10 ) );
                        double amant = adb10 / Math.Pow( 10, adex );
                        return amant.ToString( "0.0" ) + " e" + adex.ToString( "00" );
                    default:
                        return "invalid display type";
                }
            }
            else return "*";
        }

        /// <summary>
        /// Unlike TempValue and AtmValue, this switch has no scientific case, so an option
        /// descriptor of that type falls through to the default text.
        /// </summary>
        private string OptionValue( Opcode o, short option )
        {
            if ( o._opt.mm.InRange( option ) )
            {
                switch ( o._opt.display )
                {
                    case DisplayType.ampm:
                        return AMPMFormat( option );
                    case DisplayType.bitmap:
                        return BitmapFormat( option );
                    case DisplayType.evt:
                        return EventFormat( option, o );
                    case DisplayType.hm:
                        return HMFormat( option );
                    case DisplayType.none:
                        return "";
                    case DisplayType.numeric:
                        // A numeric option of 0, which NoopStep stores in the fourth word, shows
                        // as blank instead of "0".
                        if ( option == 0 ) return "";
                        return NumericFormat( option, o._opt._dp, o._opt.offset );
                    case DisplayType.numeric_base_1:
                        return ( option + 1 ).ToString(); 
                    case DisplayType.text:
                        return TextFormat( option, o._opt.str );
                    default:
                        return "invalid display type";
                }
            }
            else return "*";
        }

        /// <summary>
        /// Picks a format string with dp decimals. Any dp outside 0 to 3, including negative
        /// values, gets four decimals.
        /// </summary>
        private string Formatting( int dp )
        {
            switch ( dp )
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
        /// Scales first and then adds the offset. Example: val 250, dp 2, offset 1 gives 2.5 + 1 =
        /// 3.5, formatted as "3.50".
        /// </summary>
        private string NumericFormat( short val, int dp, short offset )
        {
            return ( ( val / Math.Pow( 10, dp ) ) + offset ).ToString( Formatting( dp ) );
        }

        /// <summary>
        /// val counts minutes after midnight. Example: 870 gives 14:30, shown as "2:30 PM" with the
        /// current culture's AM/PM text. The DateTime constructor throws for values that give an
        /// hour outside 0 to 23, and nothing here catches it.
        /// </summary>
        private string AMPMFormat( short val )
        {
            return new DateTime( 1980, 1, 1, val / 60, val % 60, 0 ).ToString( "h:mm tt" );
        }

        /// <summary>
        /// val counts minutes. Example: 605 gives 605 / 60 = 10 and 605 % 60 = 5, so "10:05"; hours
        /// are not limited to 24.
        /// </summary>
        private string HMFormat( short val )
        {
            return ( ( val / 60 ).ToString( "0" ) + ":" + ( val % 60 ).ToString( "00" ) );
        }

        /// <summary>
        /// The upper bits give the event number and the lowest bit chooses the label. Example: 7
        /// gives event 3 and label index 1, so "3-" followed by _opt.str[1]. It always reads labels
        /// from the option descriptor, whatever column is being formatted.
        /// </summary>
        private string EventFormat( short val, Opcode o )
        {
            short eventnum = (short) ( val >> 1 );

            try
            {
                // A negative val makes val % 2 equal -1. That index, a missing label or a null
                // list throws and is caught below.
                return eventnum.ToString( "0" ) + "-" + o._opt.str[val % 2];
            }
            catch
            { 
                return "out of range";
            }
        }

        private string TextFormat( short val, List<string> str )
        {
            try
            {
                // val is used directly as an index into the descriptor's labels.
                return str[(int)val];
            }
            catch
            {
                // Covers negative values, indexes past the end and a null label list.
                return "out of range";
            }
        }

        /// <summary>
        /// Lists the positions of set bits from 0 upward, separated by commas. Example: 0x0005
        /// gives "0,2", and 0 gives an empty string.
        /// </summary>
        private string BitmapFormat( short val )
        {
            string str = "";
            short temp = val;
            // The loop stops after 16 shifts, so for a negative short the sign bits moved in by
            // the arithmetic shift are never read. -1 gives "0,1,...,15".
            for ( int i = 0; i < 16; i++ )
            {
                if ( ( temp & 0x01 ) == 0x01 )
                {
                    str = str + i.ToString() + ",";
                }
                temp = (short) ( temp >> 1 );
            }
            // Drops the comma after the last position when at least one bit was set.
            if ( str.Length > 0 ) str = str.Substring( 0, str.Length - 1 );

            return str;
        }

        //==========================//
        // MARK: step modifications
        //

        // NoopStep returns the no operation step values
        public List<short> NoopStep()
        {
            // The values are opcode 0 with the -301 and -1 markers and option 0 that the value
            // formatters show as blanks. A new list is built on each call, so callers may change
            // it.
            return new List<short>() { 0, -301, -1, 0 };
        }

        // CopyStep copies values from 'step' to the step number 'step_number'
        public bool CopyStep( int step_number, List<short> step )
        {
            // Overwrites one step in place. Only a four-word list and a step that StepInRange
            // accepts are taken; anything else returns false and changes nothing.
            if ( StepInRange( step_number ) && step.Count == 4 )
            {
                for ( int i = 0; i < 4; i++ )
                {
                    _recipe_data[step_number * 4 + i] = step[i];
                }
                _recipe_data[3] = Checksum(); // calculate the new checksum

                return true;
            }
            return false;
        }

        // InsertStep inserts values from 'step' into the step number 'step_number', shifting down steps
        public bool InsertStep( int step_number, List<short> step )
        {
            if ( StepInRange( step_number ) && step.Count == 4 )
            {
                // Moves every word from step_number up to step 23 forward by four, starting at the
                // top so no word is overwritten before it is read. The old last step is lost.
                // Example: inserting at step 5 moves steps 5 to 23 to 6 to 24. Inserting at step
                // 24 moves nothing and just overwrites it.
                for ( int i = _step_count * 4 - 1; i >= ( step_number * 4 ); i-- )
                {
                    _recipe_data[i + 4] = _recipe_data[i];
                }

                for ( int i = 0; i < 4; i++ )
                {
                    _recipe_data[step_number * 4 + i] = step[i];
                }

                _recipe_data[3] = Checksum(); // calculate the new checksum

                return true;
            }
            return false;
        }

        // DeleteStep removes the step at 'step_number', replacing the very last step to become a noop
        public bool DeleteStep( int step_number )
        {
            if ( StepInRange( step_number ) )
            {
                List<short> temp_step = new List<short>();

                // Moves each later step back by one, through CopyStep, which recomputes the
                // checksum on each pass. Example: deleting step 5 moves steps 6 to 24 to 5 to 23.
                for ( int i = ( step_number + 1 ); i <= _step_count; i++ )
                {
                    temp_step = new List<short>();
                    temp_step.Add( _recipe_data[i * 4] );
                    temp_step.Add( _recipe_data[i * 4 + 1] );
                    temp_step.Add( _recipe_data[i * 4 + 2] );
                    temp_step.Add( _recipe_data[i * 4 + 3] );
                    CopyStep( i - 1, temp_step );
                }
                // InsertStep at the last step moves nothing, so this call just overwrites step 24
                // with a no-op, leaving the recipe at 24 steps.
                InsertNoop( _step_count );
                _recipe_data[3] = Checksum(); // calculate the new checksum

                return true;
            }
            return false;
        }

        // CopyNoop inserts a noop step into the step number 'step_number'
        public bool CopyNoop( int step_number )
        {
            // This range check repeats the one in CopyStep. The result is the same either way.
            if ( StepInRange( step_number ) )
            {
                return CopyStep( step_number, NoopStep() );
            }
            return false;
        }

        // InsertNoop inserts a noop step into the step number 'step_number', shifting down steps
        public bool InsertNoop( int step_number )
        {
            // With NoopStep as input, the new step shows as a blank row and the last step is lost,
            // as in InsertStep.
            if ( StepInRange( step_number ) )
            {
                return InsertStep( step_number, NoopStep() );
            }
            return false;
        }

        // UpdateRevision updates the recipe revision
        public bool UpdateRevision()
        {
            // Increments header word 0, which Initialize sets from _type and SetRecipe sets to 0.
            // It returns false only when the word list is empty.
            if ( _recipe_data.Count > 0 )
            {
                _recipe_data[0]++;
                return true;
            }
            return false;
        }

        //=======================//
        // MARK: private methods
        //

        // Checksum determines the checksum of the current recipe
        private short Checksum()
        {
            // Adds up every word of steps 1 to _step_count and leaves the header out, so header
            // changes never alter it. The sum is a long, so it can't overflow before masking.
            long sum = 0;
            // The second condition stops at the last complete step when the list is shorter than a
            // full recipe, for example after SetRecipe with a short input.
            for ( int i = 1; i <= _step_count && (i * 4) + 3 < _recipe_data.Count; i++ )
            {
                sum += _recipe_data[i * 4];     // opcode
                sum += _recipe_data[i * 4 + 1]; // temp
                sum += _recipe_data[i * 4 + 2]; // atm
                sum += _recipe_data[i * 4 + 3]; // option
            }
            // Keeps the low 16 bits. A negative long sum still masks to the matching unsigned
            // value: -7248 becomes 58288.
            sum &= 0xFFFF; // we only want 2 bytes

            // convert to twos-complement
            if ( sum > 0x7FFF ) sum -= 0x10000;

            // The value now lies within short range, so the cast keeps it unchanged.
            return (short) sum;
        }

        // StepInRange returns true if the step number 'step' is within range of the recipe's steps, and the data size is there for the step, false otherwise
        private bool StepInRange( int step )
        {
            // Step 0 would be the header, so the lower bound is 1. The upper bound is the fixed
            // step count, not the current list length.
            MinMax mm = new MinMax( (short) 1, (short) _step_count );
            // Step n needs indices n * 4 to n * 4 + 3. For step 24 that means at least 100 words.
            // This check runs before the short cast, so a number too big for the list is refused
            // before it can wrap.
            if ( step * 4 + 4 > _recipe_data.Count )
            { // we require 4 bytes for this step to exist, so we need to index up to +4 for this step
                return false;
            }
            return mm.InRange( (short) step );
        }
    }
}
