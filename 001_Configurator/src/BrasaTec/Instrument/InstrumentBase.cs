/*
 * Defines the shared base for instrument models. It keeps a poll map that NextPoll walks through
 * in a loop and that UpdatePollmap sends to subscribers. It also holds the register offsets of the
 * analog-input board, which the Version setter switches between a 3-input and a 5-input layout by
 * comparing the version with IsolatedBoardStart. ConvertCJTemp formats the cold-junction reading
 * for whichever layout is active. The virtual model interface gives neutral defaults that each
 * subclass overrides. Set IsolatedBoardStart before Version, because the Version setter reads it
 * only at the moment of assignment.
 */
using System;
using System.Collections.Generic;
using Configurator;
using JalriTec;

namespace BrasaTec.Instrument
{
    public abstract class InstrumentBase : ICloneable
    {
        #region Member variables

        /// <summary>
        /// These defaults match the five-input layout that BrasaTecAIInputs = 5 assigns.
        /// </summary>
        private int _brasatec_ai_count = 5;
        /// <summary>
        /// In the 3-input layout the BrasaTecAIInputs setter sets this to 0. In the 5-input layout
        /// it stays 40.
        /// </summary>
        private int _brasatec_ai_cj_offset = 40;             
        private int _brasatec_ai_coms_status_offset = 48;
        private int _brasatec_ai_type_offset = 60;
        private int _brasatec_ai_version_offset = 40;
        /// <summary>
        /// The starting value of 1 is below the default board start of 200, so it agrees with the
        /// 5-input defaults above. Field initializers do not run the Version setter, though.
        /// </summary>
        private int _version = 1;
        private int _isolated_board_start = 200;

        /// <summary>
        /// The cursor starts at 0, and NextPoll advances it before reading. So with a map [a, b, c]
        /// the first calls return b, c, a, b and so on.
        /// </summary>
        protected int _pollcursor;
        protected List<string> _menuitems = new List<string>();
        /// <summary>
        /// These are the values NextPoll hands out in turn, and the list UpdatePollmap passes to
        /// subscribers. Subclasses fill it in.
        /// </summary>
        protected List<int> _pollmap = new List<int>();
        protected List<Int16> _w = new List<Int16>();
        protected DataFunctions _df = new DataFunctions();
        #endregion

        #region Global functions

        // implement abstract cloneable interface
        object ICloneable.Clone()
        {
            // Anyone cloning through ICloneable gets this exception unless a subclass
            // re-implements the interface. ShallowClone is the working path.
            throw new System.NotImplementedException(
                "Can't clone an abstract base type -- child types must implement ICloneable");
        }

        /// <summary>
        /// Create a shallow clone of this instruments
        /// </summary>
        /// <returns>An instrument type that is a shallow clone of this one.</returns>
        public InstrumentBase ShallowClone() 
        {
            // MemberwiseClone copies fields one by one, so reference fields such as _pollmap and
            // the event's subscriber list are shared between the clone and the original. Changing
            // the list through one changes it for both.
            return this.MemberwiseClone() as InstrumentBase;
        }

        #endregion

        #region Event generator

        // Delegate declaration.
        public delegate void PollUpdateEvent(List<int> Pollmap);

        // Event declaration.
        public event PollUpdateEvent PollUpdateEventOccurred;

        #endregion

        #region Protected functions

        /// <summary>
        /// Each field is range-checked on its own. Day may be 1 to 31 in any month, so 2023-02-31
        /// 10:00:00 returns true.
        /// </summary>
        protected bool DTValid(int year, int month, int day, int hour, int minute, int second)
        {
            if ((year > 0 && year < 4000)
                    && (month > 0 && month < 13)
                    && (day > 0 && day < 32)
                    && (hour >= 0 && hour < 24)
                    && (minute >= 0 && minute < 60)
                    && (second >= 0 && second < 60))
            {
                return true;
            }
            return false;
        }

        protected void OnPollUpdateEventOccurred(List<int> Pollmap)
        {
            // If nobody has subscribed, the event field is null and nothing is raised.
            if (PollUpdateEventOccurred != null)
            { 
                PollUpdateEventOccurred(Pollmap);
            }
        }

        /// <summary>
        /// Subclasses call this after building _pollmap. Subscribers are notified first, and then
        /// the global flag is set, but only when Global.I exists.
        /// </summary>
        protected void UpdatePollmap()
        {
            OnPollUpdateEventOccurred(_pollmap);
            if (Configurator.Global.I != null)
            {
                Configurator.Global.I.PollmapInitialized = true;
            }
        }

        #endregion

        #region Public interface

        public int NextPoll()
        {
            // The cursor wraps to 0 after the last index. With an empty map it is set to 0, and
            // the index on the next line throws ArgumentOutOfRangeException.
            if (_pollcursor < _pollmap.Count - 1)
            {
                _pollcursor = _pollcursor + 1;
            }
            else
            {
                _pollcursor = 0;
            }

            return _pollmap[_pollcursor];
        }

        public int IsolatedBoardStart
        {
            get { return _isolated_board_start; }
            set { _isolated_board_start = value; }
        }

        public int BrasaTecAIInputs
        {
            get { return _brasatec_ai_count; }
            set
            {
                // Only 3 and 5 change anything. Setting 4 or any other value leaves the count and
                // every offset as they were. Cases 3 and 5 both overwrite all four offsets, so any
                // custom offsets set earlier through the individual properties are lost.
                switch (value)
                {
                    case 3:
                        _brasatec_ai_count = value;
                        // This is the one offset that differs between the two layouts: 0 for three
                        // inputs, 40 for five.
                        this.BrasaTecAICJ = 0;
                        this.BrasaTecAIComsStatus = 48;
                        this.BrasaTecAIInputTypes = 60;
                        this.BrasaTecAIVersionOffset = 40;
                        break;

                    case 4:
                        break;
                    case 5:
                        _brasatec_ai_count = value;
                        this.BrasaTecAICJ = 40;
                        this.BrasaTecAIComsStatus = 48;
                        this.BrasaTecAIInputTypes = 60;
                        this.BrasaTecAIVersionOffset = 40;
                        break;
                    default:
                        break;
                }            
            }
        }

        public int BrasaTecAICJ
        {
            get { return _brasatec_ai_cj_offset; }
            set { _brasatec_ai_cj_offset = value; }
        }

        public int BrasaTecAIComsStatus
        {
            get { return _brasatec_ai_coms_status_offset; }
            set { _brasatec_ai_coms_status_offset = value; }
        }

        public int BrasaTecAIVersionOffset
        {
            get { return _brasatec_ai_version_offset; }
            set { _brasatec_ai_version_offset = value; }
        }

        public int BrasaTecAIInputTypes
        {
            get { return _brasatec_ai_type_offset; }
            set { _brasatec_ai_type_offset = value; }
        }

        public int Version
        {
            get { return _version; }
            set 
            { 
                _version = value;
                // This picks the board layout from the version. With IsolatedBoardStart at 200, a
                // Version of 200 or more gives 3 inputs, and 199 gives 5.
                if(_version >= IsolatedBoardStart)
                {
                    this.BrasaTecAIInputs = 3;
                }
                else
                {
                    this.BrasaTecAIInputs = 5;
                }
            }
        }

        /// <summary>
        /// The raw reading is interpreted by the active layout, and degree 1 selects Celsius; every
        /// other value gives Fahrenheit. Results have one decimal, and the separator follows the
        /// current culture.
        /// </summary>
        public string ConvertCJTemp(short value, short degree)
        {
            double c = 0;
            if (this.BrasaTecAIInputs == 3)
            {
                // 3 Input data is in centi degree C
                c = Convert.ToDouble(value) / 100.0;
                if (degree == 1) // Celcuis
                    return c.ToString("0.0") + " °C";
                else
                {
                    double f = (c * (9.0 / 5.0)) + 32;
                    return f.ToString("0.0") + " °F"; 
                }
            }
            else
            {
                // In the 5-input layout the raw value is tenths of °F. For example, 779 gives 77.9
                // °F, or (77.9 − 32) × 5/9 = 25.5 °C.
                c = Convert.ToDouble(value) / 10.0;
                if (degree == 1) // Celcuis
                    return ((c - 32) * (5.0 / 9.0)).ToString("0.0") + " °C";
                else
                    return c.ToString("0.0") + " °F"; 
            }
        }
        #endregion 

        #region Model interface

        // Each model overrides what it supports; the rest answer as Interface does for a type it
        // does not know: 0, false or an empty list.
        public virtual bool Programmable() { return false; }
        /// <summary>
        /// This default returns a fresh empty DataPair rather than null, so callers can use the
        /// result without a null check.
        /// </summary>
        public virtual DataPair ProgramBuffer() { return new DataPair(); }
        /// <summary>
        /// Models that do not override this report carbon whatever the data holds.
        /// </summary>
        public virtual PVTType GetPVTType(ref short[] data) { return PVTType.carbon; }
        /// <summary>
        /// Likewise, this default reports furnace without looking at the data.
        /// </summary>
        public virtual BrasaTec.Recipe.SPPType GetSPPType(ref short[] data) { return BrasaTec.Recipe.SPPType.furnace; }
        public virtual List<short> GetProcessData(int loop, ref short[] data) { return new List<short>(); }
        public virtual List<short> GetRawProcessData(int loop, ref short[] data) { return new List<short>(); }
        /// <summary>
        /// Zero loops here means callers iterating over loops do no work for a model that does not
        /// override it.
        /// </summary>
        public virtual int ActiveLoops(ref short[] data) { return 0; }
        public virtual List<short> GetRecipeControlData(ref short[] data) { return new List<short>(); }
        public virtual List<short> GetIPData(ref short[] data) { return new List<short>(); }
        public virtual bool PutIPData(List<short> ip) { return false; }
        public virtual bool RecipeRunning(ref short[] data) { return false; }
        public virtual bool RecipeInHold(ref short[] data) { return false; }
        public virtual void StartRecipe(short p_num_step) { }
        public virtual void HoldRecipe() { }
        public virtual void ResumeRecipe() { }
        public virtual void StopRecipe() { }
        public virtual void AdvanceRecipe() { }
        public virtual short SoakTime(ref short[] data) { return 0; }
        public virtual void SetSoakTime(short time) { }
        public virtual void SetQuenchTime(short time) { }
        public virtual short GetValveDP(int ValveNumber) { return 0; }
        public virtual short ProgrammerAlarm(ref short[] data) { return 0; }
        public virtual void ClearProgrammerAlarm() { }
        public virtual List<short> GetGenericMap(int idx) { return new List<short>(); }
        public virtual void PutGenericMap(int idx, List<short> data) { }
        public virtual List<short> GetGenericList(int inst, int idx) { return new List<short>(); }
        public virtual void PutGenericList(int inst, int idx, List<short> data) { }
        public virtual List<short> GetGenericIP(int idx) { return new List<short>(); }
        public virtual void PutGenericIP(int idx, List<short> data) { }
        public virtual List<short> GetGenericBlockWrite(int idx) { return new List<short>(); }
        public virtual void PutGenericBlockWrite(int idx, List<short> data) { }
        /// <summary>
        /// This base offset of 24000 is returned unless a model supplies its own.
        /// </summary>
        public virtual int GenericOffset() { return 24000; }
        /// <summary>
        /// This default returns -1, which callers receive for any model that does not override it.
        /// </summary>
        public virtual int SetFactoryDefaultOffset() { return -1; }
        public virtual List<DataPair> GetMenuItems() { return new List<DataPair>(); }
        public virtual List<DataPair> GetMenuItems(List<int> menu) { return new List<DataPair>(); }
        /// <summary>
        /// This overload takes the login level and controller, but the default ignores both and
        /// returns an empty list.
        /// </summary>
        public virtual List<DataPair> GetMenuItems(LoginLevel ll, Controller c) { return new List<DataPair>(); }
        public virtual List<int> GetDefaultMenu(LoginLevel ll) { return new List<int>(); }
        public virtual List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Controller c) { return new List<DataPair>(); }
        public virtual List<string> GetSubmenuDetails(int menuidx, ref short[] data) { return new List<string>(); }
        public virtual List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, LoginLevel ll) { return new List<DataPair>(); }
        public virtual void EditSetpoint(ref short[] data, int loop) { }
        public virtual void EditAutoManual(ref short[] data, int loop) { }
        public virtual void EditOutput(ref short[] data, int loop) { }
        public virtual void EditDataEx(DataPair _dp) { }
        /// <summary>
        /// The two lists here default to empty, so Backup and restore do nothing for a model that
        /// does not override them.
        /// </summary>
        public virtual List<int> BackupPoll() { return new List<int>(); }
        public virtual List<int> DoNotRestore() { return new List<int>(); }
        public virtual List<DataPair> Backup(ref short[] data) { return new List<DataPair>(); }
        public virtual short Degree(Controller c) { return 0; }
        /// <summary>
        /// This default returns a new DataEx built with its parameterless constructor.
        /// </summary>
        public virtual DataEx DisplayDataEx(Controller c) { return new DataEx(); }
        public virtual List<short> AuxAnalogInputData(Controller c) { return new List<short>(); }

        #endregion
    }
}
