/*
 * Provides a Windows Forms control that decodes a block of recipe words read from an instrument
 * and paints the recipe's steps, run state, times and active alarm. Callers push fresh words
 * through Update, which copies them, decodes the six-word status block that starts at data_count,
 * hands the words to the StepRecipe that formats each step, and requests a repaint. OnPaint draws
 * into a back-buffer bitmap that OnResize and OnLayout recreate at client size, then copies it to
 * the screen as either a one-step summary or a full step table with the running and marked steps
 * highlighted. Setting RecipeText loads an XML-serialized Controller from a .Device file and
 * pushes its event and alarm texts into the recipe and the alarm list; Controller and
 * ControllerBackup define the shape of that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.Recipe;
using BriveNix.BrasaTecRecipe;
using System.Xml.Serialization;
using System.IO;
using Configurator;

namespace Configurator
{
        /// <summary>
        /// Instrument description that XmlSerializer reads from a .Device file. Public fields and
        /// read-write properties are serialized, data is excluded by XmlIgnore, and the read-only
        /// UsingCustomOpcodeLibrary is skipped by the serializer. The control below reads only
        /// output_events, input_events and user_alarm from it.
        /// </summary>
        public class Controller
        {
            /// <summary>
            /// Defaults to Int32.MaxValue until a caller assigns an ID.
            /// </summary>
            private int _id = System.Int32.MaxValue;
            public string serial_number = "0";
            public short revision = 0;
            public string common_name = "BrasaTec Device";
            public short type = 9200;
            public List<ControllerBackup> backup_data = new List<ControllerBackup>();
            public BrasaTec.Media media = BrasaTec.Media.Ethernet;
            public string port = "COM1";
            public int sd_address = 1;
            public int address = 0xfa;
            public int baud = 19200;
            public string ip = "192.168.1.200";
            public int ethernetPort = 502;
            /// <summary>
            /// Because it is not serialized, a deserialized instance gets a fresh zero-filled array
            /// of 32767 words from the field initializer rather than stored data.
            /// </summary>
            [XmlIgnore] public Int16[] data = new Int16[32767];
            public string chart_file = "";
            public bool overview = false;

            //Custom Alarm
            public List<string> user_alarm = new List<string>();

            //Instrument Menu
            public List<int> operator_menu = new List<int>();
            public List<int> supervisor_menu = new List<int>();
            public List<int> administrator_menu = new List<int>();
            private bool _custom_menu = false;

            //Tier 3 Settings
            public List<string> input_events = new List<string>();
            public List<string> output_events = new List<string>();
            public List<string> ai_descriptors = new List<string>();
            public List<string> aux_inst_descriptors = new List<string>();
            private List<Int16> _excluded_opcodes = new List<short>();

            //Custom Opcode Library
            private string _custom_opcode_library = "";

            public Controller(){}

            public Controller(Int16 ControllerModel)
            {
                type = ControllerModel;
            }

            /// <summary>
            /// Copies the caller's items into the existing list, so later changes to the argument
            /// don't reach this controller. Passing the list that OperatorMenu returns clears it
            /// before the loop reads it and leaves it empty. The supervisor and administrator
            /// setters below work the same way.
            /// </summary>
            public void SetOperatorMenu(List<int> menu)
            {
                operator_menu.Clear();
                foreach (int i in menu)
                    operator_menu.Add(i);
            }

            /// <summary>
            /// Returns the live list, not a copy, so edits made by the caller change this
            /// controller's menu directly.
            /// </summary>
            public List<int> OperatorMenu()
            {
                return operator_menu;
            }

            public void SetSupervisorMenu(List<int> menu)
            {
                supervisor_menu.Clear();
                foreach (int i in menu)
                    supervisor_menu.Add(i);
            }

            public List<int> SupervisorMenu()
            {
                return supervisor_menu;
            }

            public void SetAdministratorMenu(List<int> menu)
            {
                administrator_menu.Clear();
                foreach (int i in menu)
                    administrator_menu.Add(i);
            }

            public List<int> AdministratorMenu()
            {
                return administrator_menu;
            }

            public bool Custom
            {
                get { return _custom_menu; }
                set { _custom_menu = value; }
            }

            public int ID
            {
                get { return _id; }
                set { _id = value; }
            }

            /// <summary>
            /// Replaces all three menus by copying and then sets Custom; there is no failing path,
            /// so it always returns true.
            /// </summary>
            public Boolean UpdateMenus(List<int> NewOperatorMenu, List<int> NewSupervisorMenu, List<int> NewAdministratorMenu, Boolean Customized)
            {
                SetOperatorMenu(NewOperatorMenu);
                SetSupervisorMenu(NewSupervisorMenu);
                SetAdministratorMenu(NewAdministratorMenu);
                Custom = Customized;
                return true;
            }

            public List<Int16> DisabledOpcodes
            {
                get { return _excluded_opcodes; }
                set { _excluded_opcodes = value; }
            }

            public string CustomOpcodeLibrary
            {
                get { return _custom_opcode_library; }
                set { _custom_opcode_library = value; }  
            }

            /// <summary>
            /// True as soon as any non-empty library name is set; an empty string counts as no
            /// custom library.
            /// </summary>
            public bool UsingCustomOpcodeLibrary
            {
                get { return (CustomOpcodeLibrary.Length > 0) ? true: false; }    
            }
        }

        /// <summary>
        /// Backup entry serialized inside Controller.backup_data. The address and value are kept as
        /// strings, and the public parameterless constructor lets XmlSerializer create entries.
        /// </summary>
        public class ControllerBackup
        {
            public DateTime date;
            public string revision;
            public string mb_addr;
            public string value;

            public ControllerBackup() { }
        }
}

namespace QUATEREN
{
    public partial class BrasaTecRecipeCtrl : UserControl
    {
        #region Class Members

        //Row offsets for recipe parameter information
        private const int TempOffset  = 0x01;
        private const int AtmOffset   = 0x02;
        private const int OptionOffset= 0x03;

        //Data item offsets from which to draw
        private const int _num_step = 0x00;
        /// <summary>
        /// These offsets mirror the literal offsets from data_count that ProcessRecipe reads.
        /// ProcessRecipe uses the numbers directly rather than these names.
        /// </summary>
        private const int _run_timer = 0x01;
        private const int _soak_timer = 0x02;
        private const int _alarms = 0x03;
        private const int _remaining_time = 0x04;
        private const int _hold_flag = 0x05;
        /// <summary>
        /// Column x positions for the temperature, atmosphere and option text, recomputed on every
        /// paint as 35%, 50% and 75% of the control width. A 400-pixel-wide control puts them at
        /// 140, 200 and 300.
        /// </summary>
        private float tempcol = 0f;
        private float atmcol = 0f;
        private float optioncol = 0f;
        /// <summary>
        /// Row height returned by Geometry.Resize on each paint. Rows, grid lines and the auto font
        /// size all derive from it.
        /// </summary>
        private float step_height = 0f;
        /// <summary>
        /// Layout state: step rectangles, header areas detail1 and detail2, the alarm rectangle
        /// alm_rec, the step count and the info location. HoverStep and
        /// EstimateAdditionalRampRRuntime read the values that OnPaint last stored here.
        /// </summary>
        private Geometry _rg = new Geometry();
        private Pen p = new Pen(Color.Black,1f);
        private SolidBrush sb = new SolidBrush(Color.White);
        private SolidBrush tb = new SolidBrush(Color.Black);
        private Pen _pen = new Pen(Color.Black);
        private SolidBrush _brush = new SolidBrush(Color.Black);
        /// <summary>
        /// Off-screen image that OnPaint draws into. It is null when the client area has zero width
        /// or height. OnResize and OnLayout dispose and replace it, so any reference handed out by
        /// GetBitmap becomes invalid after the next layout.
        /// </summary>
        protected Bitmap _backBuffer = null;
        private bool _font_auto_size = true;
        /// <summary>
        /// Zero-based row index of the marked step, or -1 for none. OnPaint compares it with the
        /// loop index i, whereas the running step _step is one-based.
        /// </summary>
        private int _mark_step = -1;
        private bool _use_mark = false;
        private Point mouse = new Point(0, 0);

        public Color markForeColor = Color.White;
        public Color markBackColor = Color.Blue;

        /// <summary>
        /// _prog, _step, _hold and the three time strings are written by ProcessRecipe from the
        /// status block and read by OnPaint. A _step of 0 means the recipe is stopped.
        /// </summary>
        private int _prog = 0;
        private int _step = 0;
        private bool _hold = false;
        private string _runtime = "";
        private string _steptime = "";
        private string _remtime = "";
        private string _state = "";
        private Color elFill = Color.White;
        private Color olFill = Color.Beige;
        private Color gridFill = Color.Black;
        private Color runstepFillColor = Color.Green;
        private Color holdstepFillColor = Color.Yellow;
        private Color alarmFillColor = Color.Red;
        private Color runstepTextColor = Color.White;
        private Color holdstepTextColor = Color.Black;
        private Color alarmTextColor = Color.White;
        private _RecipeType recType = _RecipeType.SPP12;
        /// <summary>
        /// Index in recipe_data where the status block starts. ConfigureRecipe sets it to 52 for
        /// SPP12 and 100 for every other recipe type; the default matches the default SPP12.
        /// </summary>
        private int data_count = 52;
        private string _alarmText = "";
        /// <summary>
        /// One text per SD alarm number 0-99, filled with defaults by ResetAlarms in the
        /// constructor. ProcessRecipe indexes it directly with the alarm word.
        /// </summary>
        private List<string> _alm = new List<string>();
        private BrasaTec.Recipe.SPPType spp = BrasaTec.Recipe.SPPType.PPG;
        private short _model = 9200;
        private string _opcode_customization_path = "";
        private string _recipeTextPath = "";
        private StepRecipe _MyRecipe = new StepRecipe(9200, "");
        private ProgramAlarm pAlarm = new ProgramAlarm();
        /// <summary>
        /// Private copy of the words last passed to Update. Step n's four-word record starts at
        /// index n*4, so step 3 occupies indices 12 to 15.
        /// </summary>
        private List<short> recipe_data = new List<short>();
        /// <summary>
        /// Minutes that EstimateAdditionalRampRRuntime adds to the remaining time; reset to 0 at
        /// the start of each estimate.
        /// </summary>
        private short _estimated_minutes = 0;
        private short _pv1 = 0;
        private short _pv2 = 0;
        private bool _include_estimated_remaining_time = false;

        [Category("Appearance")]
        [Description("Automatically resizes the font")]
        public bool AutoFontSize
        {
            get { return _font_auto_size; }
            set { _font_auto_size = value; }
        }

        /// <summary>
        /// Each color setter invalidates so the change appears on the next paint; the colors are
        /// read only in OnPaint.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets and sets the background fill color of the even steps")]
        public Color EvenBackgroundFill
        {
            get { return elFill; }
            set { elFill = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the background fill color of the odd steps")]
        public Color OddBackgroundFill
        {
            get { return olFill; }
            set { olFill = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the fill color of the grid")]
        public Color GridlineFill
        {
            get { return gridFill; }
            set { gridFill = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the fore color of the text of the running step when recipe is not in hold")]
        public Color RunStepTextColor
        {
            get { return runstepTextColor; }
            set { runstepTextColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the fore color of the text of the running step when the recipe is in hold")]
        public Color HoldStepTextColor
        {
            get { return holdstepTextColor; }
            set { holdstepTextColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the fill color of the running step when recipe is not in hold")]
        public Color RunStepFillColor
        {
            get { return runstepFillColor; }
            set { runstepFillColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the fill color of the running step when the recipe is in hold")]
        public Color HoldStepFillColor
        {
            get { return holdstepFillColor; }
            set { holdstepFillColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the fill color of the active programmer alarm")]
        public Color AlarmFillColor
        {
            get { return alarmFillColor; }
            set { alarmFillColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [Description("Gets and sets the text color of the active programmer alarm")]
        public Color AlarmTextColor
        {
            get { return alarmTextColor; }
            set { alarmTextColor = value; Invalidate(); }
        }

        /// <summary>
        /// Always rebuilds the StepRecipe through ConfigureRecipe, even when the value is
        /// unchanged, and switches data_count between 52 and 100.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets and sets the initial recipe type of the display")]
        public _RecipeType RecipeType
        {
            get { return recType; }
            set { recType = value; ConfigureRecipe(); Invalidate(); }
        }

        [Category("Layout")]
        [Description("Gets and sets the initial recipe type of the display")]
        public BrasaTec.Recipe.SPPType SPPType
        {
            get { return spp; }
            set
            {
                // Rebuilds only on a real change, because ConfigureRecipe replaces the StepRecipe
                // and resets its formats.
                if (spp != value)
                {
                    spp = value;
                    ConfigureRecipe();
                    Invalidate();
                }
            }
        }

        [Category("Layout")]
        [Description("Gets and sets the instrument model of the control")]
        public short Model
        {
            get {  return _model; }
            set { 
                // _model must be stored before ConfigureRecipe runs, because ConfigureRecipe
                // builds the new StepRecipe from Model.
                if (value != _model)
                {
                _model = value;
                ConfigureRecipe();
                Invalidate(); 
                }
            }
        }

        [Category("Layout")]
        [Description("Gets and sets the opcode customization path")]
        public string OpcodeCustomizationPath
        {
            get { return _opcode_customization_path; }
            set
            {
                if (value != _opcode_customization_path)
                {
                    // Updates the existing recipe in place instead of rebuilding it. The stored
                    // path is also what the next ConfigureRecipe passes to the new StepRecipe.
                    _opcode_customization_path = value;
                    _MyRecipe.OpcodeCustomizationPath = value;
                    Invalidate();
                }

            }
        }        
        
        /// <summary>
        /// Stored in the layout object. With summary, OnPaint shows one step under a two-line
        /// header. With none, the header and alarm rows are not drawn. Any other value draws the
        /// header and the full step table.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets and sets the initial recipe type of the display")]
        public _RecipeInfoLocation RecipeInformation
        {
            get { return _rg.riloc; }
            set { _rg.riloc = value; Invalidate(); }
        }

        public bool UseMark
        {
            get { return _use_mark; }
            set { _use_mark = value; }
        }

        public StepRecipe Recipe
        {
            get { return _MyRecipe; }
        }

        public void SetMarkStep(int idx)
        {
            // Accepts -1, which clears the mark, or a zero-based index below the recipe's step
            // count; any other value leaves the current mark unchanged.
            if ((idx != -1) && ((idx < -1) || (idx >= _MyRecipe.RecipeInfo.Steps))) return; 
            _mark_step = idx;    
        }

        public int GetMarkStep()
        {
            return _mark_step;
        }

        public void ClearMarkStep()
        {
            _mark_step = -1;    
        }

        /// <summary>
        /// Builds a new StepRecipe for the current Model and opcode customization path. Anything
        /// set on the previous instance, such as RecipeData and the event or alarm text from
        /// RecipeText, is not carried over. Recipe data comes back with the next Update; the text
        /// comes back only when RecipeText is set to a different path.
        /// </summary>
        private void ConfigureRecipe()
        {
            _MyRecipe = new StepRecipe(Model,_opcode_customization_path);
            // Temperatures are shown as whole degrees Fahrenheit for every recipe type; only the
            // atmosphere format depends on spp.
            _MyRecipe.RecipeInfo.TemperatureDecimalPlace = 0;
            _MyRecipe.RecipeInfo.TemperatureFormat = "0";
            _MyRecipe.RecipeInfo.TemperatureUnits = "°F";

            // atm recipe
            switch (spp)
            {
                case BrasaTec.Recipe.SPPType.PPG:
                case BrasaTec.Recipe.SPPType.SPPG4:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 2;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0.00";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "%C";
                    break;
                case BrasaTec.Recipe.SPPType.RH:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 0;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "°F";
                    break;
                case BrasaTec.Recipe.SPPType.CGO:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 1;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0.0";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "%O2";
                    break;
                case BrasaTec.Recipe.SPPType.Exo:
                case BrasaTec.Recipe.SPPType.Atmoshpere_Ratio:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 2;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0.00";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "";
                    break;
                default:
                    _MyRecipe.RecipeInfo.AtmosphereDecimalPlace = 0;
                    _MyRecipe.RecipeInfo.AtmosphereFormat = "0";
                    _MyRecipe.RecipeInfo.AtmosphereUnits = "";
                    break;
            }

            if (recType == _RecipeType.SPP12)
                data_count = 52;
            else
                data_count = 100;
        }

        /// <summary>
        /// Copies the words so later edits to new_data don't affect the display, then decodes them
        /// and requests a repaint. If the list is too short to hold the status block, the
        /// previously decoded state stays in place.
        /// </summary>
        public void Update(List<short> new_data)
        {
            recipe_data = new List<short>();
            foreach (Int16 i in new_data)
                recipe_data.Add(i);

            ProcessRecipe();

            Invalidate();
        }

        /// <summary>
        /// Overwrites alarm texts by position starting at index 0. Entries beyond the 100 held in
        /// _alm are ignored, and a shorter list leaves the remaining defaults in place.
        /// </summary>
        public void UseCustomAlarm(List<string> user_alarms)
        {
            int i = 0;
            foreach (string s in user_alarms)
            {
                if (i < _alm.Count)
                {
                    _alm[i] = user_alarms[i];
                }
                i++;
            }
        }

        public void UseCustomAlarm(string user_alarm,int idx)
        {
            // Ignores indices outside 0-99, the range that ResetAlarms fills.
            if (((idx < 0) || (idx >= 100))) return;
            _alm[idx] = user_alarm;
            
        }

        /// <summary>
        /// Restores the 100 default texts "User Alarm 0" to "User Alarm 99". The constructor calls
        /// this, so _alm has 100 entries before any lookup.
        /// </summary>
        public void ResetAlarms()
        {
            _alm.Clear();
            for (int i = 0; i < 100; i++)
                _alm.Add("User Alarm " + i.ToString());
        }

        /// <summary>
        /// Decodes the status block only when recipe_data has more than data_count + 5 words, which
        /// is at least 58 for SPP12. Any exception, such as an index past the end, is swallowed,
        /// and fields already updated keep their new values.
        /// </summary>
        private void ProcessRecipe()
        {
            try
            {
                if (recipe_data.Count > (data_count + 5))
                {
                    // The word packs the program number in its low 11 bits and the step number
                    // above them. It arrives as a signed short, so values above 32767 are negative
                    // and are shifted back into 0-65535 before the split.
                    int prog = recipe_data[data_count];             //  0: Pppss
                            if (recipe_data[data_count + 5] != 0)       //  5: HOLD
                                _hold = true;
                            else
                                _hold = false;
                    //  fix for negative integer
                    if (prog < 0)
                        prog += 65536;

                    // Example: 6149 gives program 6149 % 2048 = 5 and step 6149 / 2048 = 3. A raw
                    // -30720 becomes 34816, which gives program 0 and step 17.
                    _prog = prog % 2048;
                    _step = prog / 2048;

                    // Step 0 means stopped regardless of the hold flag; otherwise the hold flag
                    // picks "in hold" over "running". OnPaint switches on these exact strings.
                    if (_step > 0)
                    {
                        if (_hold)
                            _state = "in hold";
                        else
                            _state = "running";
                    }
                    else
                        _state = "stopped";

                    _runtime = HHMM(recipe_data[data_count + 1]);   //  1: Run Time
                    _steptime = HHMM(recipe_data[data_count + 2]);  //  2: Step Time
                    // When enabled, the estimated extra ramp minutes are added to the
                    // remaining-time word and the sum is cast to short. If the estimate throws,
                    // the plain remaining time is used instead.
                    if (IncludeEstimatedRemainingTime)
                    {
                        try
                        {
                            EstimateAdditionalRampRRuntime();
                            _remtime = HHMM((short)(recipe_data[data_count + 4] + _estimated_minutes));
                        }
                        catch
                        {
                            _remtime = HHMM(recipe_data[data_count + 4]);   //  4: Remaining Time
                        }
                    }
                    else
                    {
                        _remtime = HHMM(recipe_data[data_count + 4]);   //  4: Remaining Time
                    }

                    // Hands the list to the recipe, so the step text that OnPaint reads comes from
                    // this update's words.
                    _MyRecipe.RecipeData = recipe_data;
                    
                    // Alarm word 0 means no alarm. 1-99 index the user alarm texts, 100-199 go to
                    // ProgramAlarm, 200 and above report a slave instrument number, and negative
                    // values give "Invalid Alarm". Example: 203 yields "Slave communications error
                    // on instrument 3".
                    if (recipe_data[data_count + 3] != 0)           //  3: alarm
                    {
                        int temp = recipe_data[data_count + 3];

                        if (temp < 200)                             // SD alarm
                        {
                            if (temp < 100)
                            {
                                if (temp > -1)
                                    _alarmText = _alm[temp];
                                else
                                    _alarmText = "Invalid Alarm";
                            }
                            else
                                _alarmText = pAlarm.GetAlarm((int)recipe_data[data_count + 3]); //  3: alarm
                        }
                        else                                        // Slave Comm Alarm
                        {
                           _alarmText = "Slave communications error on instrument " + (temp - 200).ToString(); 
                        }
                    }
                    else
                        _alarmText = "";
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Formats a minute count as hours and zero-padded minutes: 125 gives "2:05" and 600 gives
        /// "10:00".
        /// </summary>
        private string HHMM(short data)
        {
            return Convert.ToString(data / 60) + ":" + (data % 60).ToString("00");
        }

        /// <summary>
        /// Holds the device file path. Setting a new value appends ".Device" if missing. When that
        /// file exists, it deserializes a Controller and copies its non-empty event lists and user
        /// alarms into the recipe and _alm.
        /// </summary>
        public string RecipeText
        {
            get
            {
                return _recipeTextPath;
            }

            set
            {
                if (value != _recipeTextPath)
                {
                    // The raw value is stored before the file check, so setting the same path
                    // again does nothing even if the file has since appeared or changed.
                    _recipeTextPath = value;
                    string path = value;
                    if (!path.EndsWith(".Device"))
                        path += ".Device";
                    if (System.IO.File.Exists(path))
                    {
                        // Any failure while reading or applying the file goes to the empty catch,
                        // and the control still repaints.
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(Controller));
                            Controller instrument = new Controller();
                            FileStream rdr = new FileStream(path, FileMode.Open);
                            instrument = (Controller)serializer.Deserialize(rdr);
                            // common_name becomes the path up to its first dot, so a dot in a
                            // folder name cuts it off there.
                            instrument.common_name = path.Substring(0, path.IndexOf('.'));
                            rdr.Close();
                            rdr.Dispose();
                            if (instrument.output_events.Count > 0)
                            {
                                _MyRecipe.RecipeInfo.UpdateOutputEventText(instrument.output_events);
                            }
                            if (instrument.input_events.Count > 0)
                            {
                                _MyRecipe.RecipeInfo.UpdateInputEventText(instrument.input_events);
                            }
                            if (instrument.user_alarm.Count > 0)
                            {
                                _MyRecipe.RecipeInfo.UpdateAlarmText(instrument.user_alarm);
                                // User alarms go both to the recipe's alarm text and, by position,
                                // into _alm, which ProcessRecipe uses for the alarm lookup.
                                UseCustomAlarm(instrument.user_alarm);
                            }
                        }
                        catch{}
                        Invalidate();
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Enables double buffering and fills the alarm list. ResetAlarms must run before
        /// ProcessRecipe or UseCustomAlarm index into _alm.
        /// </summary>
        public BrasaTecRecipeCtrl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.DoubleBuffer, true);
            ResetAlarms();
        }

        /// <summary>
        /// Left empty because OnPaint clears and fills the whole back buffer itself, so no separate
        /// background erase is done.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Renders everything into _backBuffer and copies it to the screen in one call. With no
        /// buffer, because the client area is empty, it only clears to BackColor.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (_backBuffer != null)
            {
                Graphics graphics = Graphics.FromImage(_backBuffer);
                try
                {

                    string[] _step_data = new string[5];

                    tempcol = ((float)this.Width) * 0.35f;
                    atmcol = ((float)this.Width) * 0.5f;
                    optioncol = ((float)this.Width) * 0.75f;

                    // The layout row count follows the recipe type: 12 rows for SPP12 and 24
                    // otherwise. Resize then lays out the rectangles and returns one row's height.
                    if (recType == _RecipeType.SPP12) 
                        _rg.RecipeSteps = 12;
                    else
                        _rg.RecipeSteps = 24;

                    step_height = _rg.Resize(new Point(Left, Top), new Size(Width, Height));

                    // With auto sizing, the font is half the row height, and rows are treated as
                    // at least 6 pixels. A 20-pixel row gives a 10-point font; a 4-pixel row gives
                    // 3.
                    if (_font_auto_size)
                    {
                        if (step_height < 6.0f) step_height = 6f;
                        Font = new Font(Font.Name, step_height * 0.5f, Font.Style);
                    }

                    graphics.Clear(BackColor);

                    // tb is shared by every text draw and fill and keeps whatever color the last
                    // paint left, so it is reset to ForeColor here before any branch draws.
                    tb.Color = ForeColor;

                    switch (_rg.riloc)
                    {
                        // Summary shows a single step in the first step rectangle under a two-line
                        // header. The running and hold fills here are fixed green and yellow
                        // rather than the RunStepFillColor and HoldStepFillColor properties.
                        case _RecipeInfoLocation.summary:
                            {
                                int show_step_data;

                                show_step_data = _step;

                                switch (_state)
                                {
                                    case "running":
                                        tb.Color = Color.Green;
                                        graphics.FillRectangle(tb,(int)_rg._steps[0].Left,(int)_rg._steps[0].Top, (int)_rg._steps[0].Width,(int)_rg._steps[0].Height);
                                        tb.Color = Color.Black;
                                        graphics.DrawString("Recipe " + _prog.ToString() + " " + _state + " at step " + _step.ToString() + ", " + _steptime + " remaining",Font,tb,_rg.detail1.Left+2,_rg.detail1.Top);                                
                                        graphics.DrawString( "Run time: " + _runtime + " Remaining time: " + _remtime ,Font,tb,_rg.detail2.Left + 2,_rg.detail2.Top);
                                        tb.Color = Color.White;
                                        break;
                                    case "in hold":
                                        tb.Color = Color.Yellow;
                                        graphics.FillRectangle(tb, (int)_rg._steps[0].Left, (int)_rg._steps[0].Top, (int)_rg._steps[0].Width, (int)_rg._steps[0].Height);                    
                                        tb.Color = Color.Black;
                                        graphics.DrawString("Recipe " + _prog.ToString() + " " + _state + " at step " + _step.ToString() + ", " + _steptime + " remaining", Font, tb, _rg.detail1.Left + 2, _rg.detail1.Top);                                
                                        graphics.DrawString("Run time: " + _runtime + " Remaining time: " + _remtime ,Font,tb,_rg.detail2.Left + 2,_rg.detail2.Top);
                                        break;
                                    default:
                                        // When stopped, step 1 is shown in place of the current
                                        // step.
                                        show_step_data = 1;
                                        graphics.DrawString("Recipe " + _prog.ToString() + " " + _state, Font, tb, _rg.detail1.Left, _rg.detail1.Top);                                
                                        tb.Color = Color.Black;
                                        break;
                                }
                                // ShowStep's third and fourth outputs land in slots 3 and 2. Slot
                                // 2 is drawn in the temperature column and slot 3 in the
                                // atmosphere column; slot 1 is filled but not drawn.
                                _MyRecipe.ShowStep(show_step_data, ref _step_data[0], ref _step_data[1], ref _step_data[3], ref _step_data[2],ref _step_data[4]);
                                graphics.DrawString(_step_data[0], Font, tb, _rg._steps[0].Left + 2, _rg._steps[0].Top);
                                graphics.DrawString(_step_data[2], Font, tb, _rg._steps[0].Left + tempcol, _rg._steps[0].Top);
                                graphics.DrawString(_step_data[3], Font, tb, _rg._steps[0].Left + atmcol, _rg._steps[0].Top);
                                graphics.DrawString(_step_data[4], Font, tb, _rg._steps[0].Left + optioncol, _rg._steps[0].Top);
                                
                                // When there is no alarm, the alarm rectangle is painted in
                                // BackColor so it stays blank.
                                if (_alarmText.Length > 0)
                                {
                                    tb.Color = alarmFillColor;
                                    graphics.FillRectangle(tb, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                    tb.Color = alarmTextColor;
                                    graphics.DrawString(_alarmText, Font, tb, _rg.alm_rec.Left + 2, _rg.alm_rec.Top);
                                }
                                else
                                {
                                    tb.Color = BackColor;
                                    graphics.FillRectangle(tb, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                }
                                _pen.Color = ForeColor;
                                graphics.DrawRectangle(_pen, 0, 0, Width-1, Height-1);
                                graphics.DrawLine(_pen, 0, (int)step_height, Width-1, (int)step_height);
                                graphics.DrawLine(_pen, 0, (int)(step_height*2), Width-1, (int)(step_height*2));
                                break;
                            }
                        // Table mode draws every step of the recipe as a row, and skips the header
                        // and alarm rows when the location is none.
                        default:
                            {
                                int step_count;
                                int top;
                                int bottom;
                                int i;

                                // The row count comes from the recipe's own step count rather than
                                // _rg.RecipeSteps.
                                step_count = _MyRecipe.RecipeInfo.Steps;

                                if (_rg.riloc != _RecipeInfoLocation.none)
                                {
                                    switch (_state)
                                    {
                                        case "running":
                                        case "in hold":
                                            graphics.DrawString("Recipe " + _prog.ToString() + " " + _state + " at step " + _step.ToString() + ", " + _steptime + " remaining",Font,tb,_rg.detail1.Left + 2,_rg.detail1.Top);                                
                                            graphics.DrawString("Run time: " + _runtime + " Remaining time: " + _remtime, Font, tb, _rg.detail2.Left + 2, _rg.detail2.Top);
                                            break;
                                        default:
                                            graphics.DrawString("Recipe " + _prog.ToString() + " " + _state, Font, tb, _rg.detail1.Left, _rg.detail1.Top);                                
                                            break;
                                    }

                                    if (_alarmText.Length > 0)
                                    {
                                        tb.Color = alarmFillColor;
                                        graphics.FillRectangle(tb, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                        tb.Color = alarmTextColor;
                                        graphics.DrawString(_alarmText, Font, tb, _rg.alm_rec.Left + 2, _rg.alm_rec.Top);
                                    }
                                    else
                                    {
                                        tb.Color = BackColor;
                                        graphics.FillRectangle(tb, (int)_rg.alm_rec.Left, (int)_rg.alm_rec.Top, (int)_rg.alm_rec.Width, (int)_rg.alm_rec.Height);
                                        tb.Color = ForeColor;
                                    }
                                }

                                // Rows start at the top of the first step rectangle and advance by
                                // the truncated row height. With a 20.6-pixel height, every row is
                                // 20 pixels.
                                top = (int)_rg._steps[0].Top;
                                bottom = top;
                                for (i = 0; i < step_count; i++)
                                {
                                    _MyRecipe.ShowStep(i + 1, ref _step_data[0], ref _step_data[1], ref _step_data[3], ref _step_data[2], ref _step_data[4]);

                                    top = bottom;
                                    bottom += (int)step_height;

                                    // The running step, one-based _step, takes priority over the
                                    // marked step, zero-based _mark_step, and both take priority
                                    // over the alternating fills. With _step 3 and _mark_step 2 on
                                    // the same row, the run colors are used.
                                    if (i + 1 == _step)
                                    {
                                        if (_hold)
                                        {
                                            sb.Color = holdstepFillColor;
                                            tb.Color = holdstepTextColor;
                                        }
                                        else
                                        {
                                            sb.Color = runstepFillColor;
                                            tb.Color = runstepTextColor;
                                        }
                                    }
                                    else if (i == _mark_step)
                                    {
                                        sb.Color = markBackColor;
                                        tb.Color = markForeColor;                                        
                                    }
                                    else
                                    {
                                        // Alternation uses the zero-based index: rows with i = 1,
                                        // 3, ... take OddBackgroundFill, and rows with i = 0, 2,
                                        // ... take EvenBackgroundFill.
                                        if ((i % 2) != 0)
                                            sb.Color = olFill;
                                        else
                                            sb.Color = elFill;
                                        tb.Color = ForeColor;
                                    }

                                    graphics.FillRectangle(sb, 0, top, Width, bottom - top);
                                    // The step number is printed one-based in front of the first
                                    // text slot.
                                    graphics.DrawString((i + 1).ToString() + " - " + _step_data[0], Font, tb, 2, top);
                                    graphics.DrawString(_step_data[2], Font, tb, tempcol, top);
                                    graphics.DrawString(_step_data[3], Font, tb, atmcol, top);
                                    graphics.DrawString(_step_data[4], Font, tb, optioncol, top);
                                }

                                // Grid lines are drawn after all rows so the fills don't cover
                                // them, one below each row. They use fixed black rather than
                                // GridlineFill.
                                bottom = ((int)_rg._steps[0].Top) + (int)step_height;
                                p.Color = Color.Black;
                                for (i = 0; i < step_count; i++)
                                {
                                    graphics.DrawLine(p, 0, bottom, Width, bottom);
                                    bottom += (int)step_height;
                                }
                                break;
                            }
                    }
                    // The outer border is redrawn in black in both modes, over the ForeColor
                    // border from the summary branch.
                    _pen.Color = Color.Black;
                    graphics.DrawRectangle(_pen, 0, 0, Width - 1, Height - 1);
                }
                finally
                {
                    // The Graphics made from the bitmap is disposed before the bitmap is drawn to
                    // the screen.
                    if (graphics != null) ((IDisposable)graphics).Dispose();
                }
                pe.Graphics.DrawImage(_backBuffer, 0, 0);
            }
            else
                pe.Graphics.Clear(BackColor);
        }

        /// <summary>
        /// With UseMark on, hovering sets the mark to the row under the pointer. Moving off every
        /// row sets it to -1 without a repaint, so the old highlight stays until something else
        /// invalidates.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_use_mark)
            {
                mouse = new Point(e.X, e.Y);
                _mark_step = HoverStep(mouse);
                if (_mark_step != -1)
                    Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouse = new Point(e.X, e.Y);
            base.OnMouseUp(e);

        }

        /// <summary>
        /// Returns the zero-based index of the first step rectangle that contains the point, or -1
        /// when none does. Each RectangleF is truncated to whole pixels, using the rectangles from
        /// the last Resize in OnPaint.
        /// </summary>
        private int HoverStep(Point mouse)
        {
            int i = 0;
            Rectangle r = new Rectangle();

            foreach (RectangleF rf in _rg._steps)
            {
                r.Size = new Size((int)rf.Width, (int)rf.Height);
                r.Location = new Point((int)rf.Left, (int)rf.Top);
                if (r.Contains(mouse))
                {
                    return i;
                }
                i++;
            }

            return -1;
        }

        /// <summary>
        /// Replaces the back buffer with one matching the new client size, or with null for an
        /// empty area, after disposing the old bitmap.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (_backBuffer != null)
            {
                _backBuffer.Dispose();
            }

            if (ClientSize.Width > 0 && ClientSize.Height > 0)
                _backBuffer = new Bitmap(ClientSize.Width, ClientSize.Height,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            else
                _backBuffer = null;

            base.OnResize(e);
        }

        /// <summary>
        /// Performs the same rebuild as OnResize but does not call base.OnLayout.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            if (_backBuffer != null)
            {
                _backBuffer.Dispose();
            }

            if (ClientSize.Width > 0 && ClientSize.Height > 0)
                _backBuffer = new Bitmap(ClientSize.Width, ClientSize.Height,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            else
                _backBuffer = null;
        }

        /// <summary>
        /// Lets callers check for a back buffer before calling GetBitmap.
        /// </summary>
        public Boolean NullBitmap()
        {
            if (_backBuffer == null) return true;
            return false;
        }

        /// <summary>
        /// Returns the live back buffer, not a copy, and the next resize or layout disposes it.
        /// With no buffer, a new blank 1x1 bitmap is returned.
        /// </summary>
        public System.Drawing.Bitmap GetBitmap()
        {
            if (_backBuffer == null)
            {
                return new Bitmap(1, 1);
            }
            return _backBuffer;
        }

        #endregion

        public Int16 ProcessVariableAtm
        {
            get { return _pv1; }
            set { _pv1 = value; }
        }

        /// <summary>
        /// Set by the caller; the ramp estimate uses it as the starting temperature when it finds
        /// no earlier setpoint step.
        /// </summary>
        public Int16 ProcessVariableTemp
        {
            get { return _pv2; }
            set { _pv2 = value; }
        }

        /// <summary>
        /// Read by ProcessRecipe on each Update, so a change takes effect only at the next Update.
        /// </summary>
        public bool IncludeEstimatedRemainingTime
        {
            get { return _include_estimated_remaining_time; }
            set { _include_estimated_remaining_time = value; }
        }

        /// <summary>
        /// Sums estimated minutes for RampR steps after the current one, scanning from
        /// _rg.RecipeSteps (set by OnPaint) down to _step + 1. For each RampR step, it reads words
        /// 1 and 3 of the step record. It then walks back to the nearest earlier step with a
        /// temperature setpoint and passes that setpoint to MinutesToSetpoint as the first
        /// argument, or ProcessVariableTemp when the walk reaches step 0.
        /// </summary>
        private void EstimateAdditionalRampRRuntime()
        {
            _estimated_minutes = 0;

            // A stopped recipe, step 0, adds nothing.
            if (_step <= 0)
                return;

            short setpoint = Int16.MinValue;
            short rate = Int16.MinValue;
            short max = Int16.MinValue;

            for (int i = _rg.RecipeSteps; i > _step; i--)
            {
                rate = Int16.MinValue;
                max = Int16.MinValue;
                if (IsRampR(recipe_data[i * 4]))
                {
                    rate = recipe_data[i * 4 + 1];
                    max = recipe_data[i * 4 + 3];
                    // The pre-decrement moves i to earlier steps until one has a setpoint or i
                    // reaches 0.
                    while (!MyTempSetpoint((short)(--i), out setpoint) && i > 0) { }
                    if (i > 0)
                        _estimated_minutes += MinutesToSetpoint(recipe_data[i * 4 + 1], rate, max);
                    else
                        _estimated_minutes += MinutesToSetpoint(ProcessVariableTemp, rate, max);
                    // Undoes one step so the loop's i-- resumes the scan at the step where the
                    // backward search stopped.
                    i++;
                }
            }
        }

        /// <summary>
        /// Estimate for the current step alone. If it is RampR, this is the minutes from
        /// ProcessVariableTemp using words 1 and 3 of its record; otherwise 0.
        /// </summary>
        private short CurrentStepEstimatedRemainingTime
        {
            get
            {
                if (recipe_data.Count > (_step * 4 + 2))
                {
                    if (IsRampR(recipe_data[_step * 4]))
                    {
                        return MinutesToSetpoint(ProcessVariableTemp, recipe_data[_step * 4 + 1], recipe_data[_step * 4 + 3]);
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Divides the absolute gap by Rate and rounds with decimal Math.Round, which rounds halves
        /// to even. PV 1500, Setpoint 1650 and Rate 10 give 15; a gap of 25 at Rate 10 gives 2. A
        /// zero gap, or a Rate of zero or less, returns 0.
        /// </summary>
        private short MinutesToSetpoint(Int16 PV, Int16 Setpoint, Int16 Rate)
        {
            decimal delta = Math.Abs(Setpoint - PV);
            if (delta > 0 && Rate > 0)
                return (Int16)Math.Round(delta / Rate);
            else
                return 0;
        }

        /// <summary>
        /// Vacuum recipes treat opcode 64 as RampR; all other types use 34 (0x22).
        /// </summary>
        private bool IsRampR(Int16 Opcode)
        {
            if (RecipeType == _RecipeType.Vacuum)
            {
                if (Opcode == 64)
                    return true;
            }
            else if (Opcode == 34)
                return true;
            return false; 
        }

        /// <summary>
        /// Reports whether step Step's opcode carries a temperature setpoint and, if so, returns
        /// its parameter word. A parameter of -301 counts as no setpoint, and Setpoint stays -301
        /// whenever the result is false. Vacuum recipes have their own opcode list.
        /// </summary>
        private bool MyTempSetpoint(Int16 Step, out Int16 Setpoint)
        {
            Setpoint = -301;

            if( recipe_data.Count > (Step * 4) - 1)
            {
                switch (RecipeType)
                {
                    case _RecipeType.Vacuum:
                        switch (recipe_data[Step * 4])
                        {
                            case 40:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:
                            case 60:
                            case 63:
                            case 64:
                            case 65:
                            case 71:
                            case 72:
                                if (recipe_data[Step * 4 + 1] != -301)          //  Parameter
                                {
                                    Setpoint = (Int16)recipe_data[Step * 4 + 1];

                                    return true;
                                }
                                else
                                    return false;
                            default:
                                return false;
                        }
                    default:
                        switch (recipe_data[Step * 4])               //  Opcode
                        {
                            case 0x07:      //  RAMP
                            case 0x08:      // RAMPC
                            case 0x17:      //  RAMPCDEL
                            case 0x1C:      //  SOAK
                            case 0x21:      //  RAMPC2
                            case 0x22:      //  RAMPR
                            case 0x2F:      //  TEMPEN
                            case 0x30:      //  TEMPIN

                                if (recipe_data[Step * 4 + 1] != -301)          //  Parameter
                                {
                                    Setpoint = (Int16)recipe_data[Step * 4 + 1];

                                    return true;
                                }
                                else
                                    return false;
                            default:     //  SOAKWD and RAMPWD are wait for parameters...these are not temperature opcodes.
                                return false;                       //  Hence return false
                        }
                }
            }
            return false;
        }
    }
}
