/*
 * Runs a page-by-page calibration dialog for an instrument whose values are read from the shared
 * short array _data. Load puts the instrument into calibration mode, builds the page titles and
 * stage names for the device (9100 or any other value) and the mode, shows page 1 and starts the
 * 500 ms timer. On each page the Calibrate and Prep buttons turn the typed number into a float
 * split into two shorts and send it, with a command chosen by page, through Global.I.DC. The timer
 * copies the stage found in _data[895] into the progress bar and locks the buttons while a stage
 * past _min_stage runs. Closing the form sends the exit command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Calibration_Forms
{
    public partial class frmBrasaTecAIBCalibration : Form
    {
        /// <summary>
        /// Full mode walks every input range, the range jumpers and the outputs, and shows Set
        /// Nominal. User mode calibrates each input only at the range stored in _data from index
        /// 236 on.
        /// </summary>
        public enum CalMode { user, full };

        #region Private Members
        /// <summary>
        /// The value 9100 takes one branch in every method and any other value takes the other. The
        /// constructor always overwrites this default.
        /// </summary>
        private int _device = 9200;
        private CalMode _mode;
        /// <summary>
        /// The current page starts at 0 and the NextPage call in Load moves it to 1. It indexes
        /// _descriptions directly, so entry 0 of that list is a blank placeholder that keeps page
        /// numbers equal to list indices.
        /// </summary>
        private int _page;
        /// <summary>
        /// This is the last page NextPage can reach. Initialize replaces the default with 5, 6, 13
        /// or 18, depending on device and mode.
        /// </summary>
        private int _page_count = 6;
        /// <summary>
        /// Holds the caller's array reference, not a copy, so every read here sees whatever the
        /// caller's array holds at that moment.
        /// </summary>
        private short[] _data;
        /// <summary>
        /// Used only in timer1_Tick, where IntToFloat combines a pair of _data words into the input
        /// value that is displayed.
        /// </summary>
        private BrasaTec.CMath _m = new BrasaTec.CMath();
        /// <summary>
        /// The stage at which the Calibrate buttons may be used. SetPrompt sets it to 0 for most
        /// pages and to 2 for output pages, and timer1_Tick compares the live stage against it.
        /// </summary>
        private int _min_stage = 0;

        /// <summary>
        /// There is one entry per page index. In SetPage, name becomes the Cal1 group title and
        /// value becomes the Cal2 group title.
        /// </summary>
        private List<BrasaTec.Instrument.DataPair> _descriptions = new List<BrasaTec.Instrument.DataPair>();
        /// <summary>
        /// Stage names indexed by the stage number that timer1_Tick derives. The list needs seven
        /// entries so that stages 0 to 6 are all valid.
        /// </summary>
        private List<string> _stages = new List<string>();
        #endregion

        #region Public Methods
        /// <summary>
        /// Only stores the arguments and builds the controls. The page lists are built later in
        /// Load through Initialize, after EnterCalMode has been tried.
        /// </summary>
        public frmBrasaTecAIBCalibration(ref short[] data, CalMode mode, int device)
        {
            _data = data;
            _device = device;
            _mode = mode;
            InitializeComponent();
        }

        /// <summary>
        /// Appends to the lists rather than replacing them, so it must run only once per form. It
        /// sets _page_count to the number of description entries minus the blank one. For example,
        /// 9100 full mode adds 1 blank, 1 cold junction, 8 range, 2 jumper and 2 output entries: 14
        /// entries for pages 1 to 13.
        /// </summary>
        private void Initialize()
        {
            if (_device == 9100)
            {
                // Entry 0 is never shown as a page; it only shifts the list so that page 1 reads
                // entry 1.
                _descriptions.Add(new BrasaTec.Instrument.DataPair("", ""));
                _descriptions.Add(new BrasaTec.Instrument.DataPair("Calibrate Cold Junction", ""));

                if (_mode == CalMode.full)
                {
                    // Thirteen pages: cold junction, eight input/range points, the range jumpers of
                    // inputs 1 and 2 on pages 10 and 11, then the two outputs on 12 and 13.
                    _page_count = 13;
                    // Set Nominal is offered only in full mode, and SetPrompt repeats this choice
                    // on every page change.
                    NominalValuesButton.Visible = true;

                    // This loop adds 8 entries, one per input 1..2 and range 0..3, in the same
                    // order as pages 2..9. Page p corresponds to input (p-2)/4+1 and range
                    // (p-2)%4.
                    for (int i = 1; i < 3; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Input " + i.ToString() + "/Range " + j.ToString(),
                                "Span Input " + i.ToString() + "/Range " + j.ToString()));
                        }
                    }
                    // These two entries land at indices 10 and 11, the pages SetPrompt gives a
                    // fixed 2000 mV span suggestion.
                    for (int i = 1; i < 3; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Input " + i.ToString() + " Range Jumper",
                            "Span Input " + i.ToString() + " Range Jumper"));
                    }
                    // The output entries land at indices 12 and 13, the pages where SetPrompt
                    // shows the Prep buttons and raises _min_stage.
                    for (int i = 1; i < 3; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Output " + i.ToString(),
                            "Span Output " + i.ToString()));
                    }
                }
                else
                {
                    // User mode has the cold junction, one page per input and one per output: 1 +
                    // 2 + 2 = 5 pages.
                    _page_count = 5;
                    NominalValuesButton.Visible = false;
                    // The range in each title is read once here from _data[236] for input 1 and
                    // _data[237] for input 2, so later changes to those words do not retitle the
                    // pages.
                    for (int i = 1; i < 3; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Input " + i.ToString()
                            + "/Range " + _data[236 + (i - 1)].ToString(), "Span Input " + i.ToString()
                            + "/Range " + _data[236 + (i - 1)].ToString()));
                    }
                    for (int i = 1; i < 3; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Output " + i.ToString(),
                            "Span Output " + i.ToString()));
                    }
                }
            }
            else
            {
                // Same blank and cold-junction entries as the 9100 branch, so page 1 is the cold
                // junction on both devices.
                _descriptions.Add(new BrasaTec.Instrument.DataPair("", ""));
                _descriptions.Add(new BrasaTec.Instrument.DataPair("Calibrate Cold Junction", ""));

                if (_mode == CalMode.full)
                {
                    // Eighteen pages: the cold junction, twelve input/range points for three
                    // inputs, three range jumpers and two outputs (1 + 12 + 3 + 2).
                    _page_count = 18;
                    NominalValuesButton.Visible = true;

                    // Page p from 2 to 13 is input (p-2)/4+1 at range (p-2)%4. For example, page
                    // 10 is input 3 at range 0 and page 13 is input 3 at range 3.
                    for (int i = 1; i < 4; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Input " + i.ToString() + "/Range " + j.ToString(),
                                "Span Input " + i.ToString() + "/Range " + j.ToString()));
                        }
                    }
                    // The jumper entries take pages 14 to 16.
                    for (int i = 1; i < 4; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Input " + i.ToString() + " Range Jumper",
                            "Span Input " + i.ToString() + " Range Jumper"));
                    }
                    // The outputs take pages 17 and 18, where SetPrompt shows the Prep buttons.
                    for (int i = 1; i < 3; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Output " + i.ToString(),
                            "Span Output " + i.ToString()));
                    }
                }
                else
                {
                    // One cold junction page, three input pages and two output pages give 6.
                    _page_count = 6;
                    NominalValuesButton.Visible = false;
                    // The titles use the ranges stored in _data[236] to _data[238].
                    for (int i = 1; i < 4; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Input " + i.ToString()
                            + "/Range " + _data[236 + (i - 1)].ToString(), "Span Input " + i.ToString()
                            + "/Range " + _data[236 + (i - 1)].ToString()));
                    }
                    for (int i = 1; i < 3; i++)
                    {
                        _descriptions.Add(new BrasaTec.Instrument.DataPair("Zero Output " + i.ToString(),
                            "Span Output " + i.ToString()));
                    }
                }
            }

            // The order of these strings defines the stage numbering. The designer sets
            // CalProgress.Maximum to 6, which matches the last index here.
            _stages.Add("idle");
            _stages.Add("Setting up range and average");
            _stages.Add("Averaging input value");
            _stages.Add("Computing calibration value and setup average");
            _stages.Add("Averaging input value using new cal value");
            _stages.Add("Computing difference and initiating cal storage");
            _stages.Add("Storing new values in EEPROM");
        }
        
        /// <summary>
        /// Close raises FormClosing, so leaving through Done also runs ExitCalMode.
        /// </summary>
        private void CalDoneButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The order of the calls matters. Initialize must fill _descriptions and set _page_count
        /// before NextPage moves to page 1 and SetPrompt reads them. The timer starts only once a
        /// page is showing.
        /// </summary>
        private void frmBrasaTecAIBCalibration_Load(object sender, EventArgs e)
        {
            // EnterCalMode shows its own warning when it gives up, so this handler shows none.
            if (!EnterCalMode())
            {
                this.Close();
            }

            this.Initialize();
            this.NextPage();
            timer1.Enabled = true;
        }

        /// <summary>
        /// Stops at page 1 and never goes back to 0. Unlike NextPage, it leaves both numeric boxes
        /// holding their values.
        /// </summary>
        private void PreviousPage()
        {
            if (_page > 1)
                _page--;

            SetPrompt();
        }

        /// <summary>
        /// Stops at _page_count. The numeric boxes are cleared even when the page does not change,
        /// for example when Next is pressed on the last page.
        /// </summary>
        private void NextPage()
        {
            if (_page < _page_count)
                _page++;

            SetPrompt();

            // Reset after the prompt changes, so a number typed for one page is not sitting in the
            // box for the next.
            CalDataNumeric1.Value = 0;
            CalDataNumeric2.Value = 0;
        }

        /// <summary>
        /// SetPage sets the titles first, then _min_stage is reset to 0 before the page cases run;
        /// only output pages raise it to 2. A page outside the listed cases returns without
        /// touching the button states, so those of the previous page remain.
        /// </summary>
        private void SetPrompt()
        {
            this.SetPage();
            _min_stage = 0;

            if (_device == 9100)
            {
                if (_mode == CalMode.full)
                {
                    this.NominalValuesButton.Visible = true;

                    switch (_page)
                    {
                        default:
                            return;
                        // The cold junction page uses only the first box, so the span group is
                        // hidden.
                        case 1:
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Cal2.Visible = false;
                            Suggestion1.Text = "Enter temperature of terminals";
                            Suggestion2.Text = "";
                            return;
                        case 2: // first two cal points for input 1
                        case 3:
                        case 4:
                        case 5:
                        case 6: // first two cal points for input 2
                        case 7:
                        case 8:
                        case 9:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Suggestion1.Text = "Enter zero voltage (mV)";
                            // (_page - 2) % 4 gives the range. Page 5 gives 3, which the default
                            // of GetRecommendedSpan turns into 17.500 mV.
                            Suggestion2.Text = "Enter span voltage (sugg. " + GetRecommendedSpan((_page - 2) % 4) + ")";
                            return;
                        case 10: // range jumpers of inputs 1 and 2
                        case 11:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Suggestion1.Text = "Enter zero voltage (mV)";
                            // The jumper pages always suggest 2000 mV, the same text
                            // GetRecommendedSpan gives for range 0.
                            Suggestion2.Text = "Enter span voltage (sugg. 2000 mV)";
                            return;
                        case 12: // output 1
                        case 13:
                            Cal2.Visible = true;
                            // Output pages start with both Calibrate buttons off. The Prep buttons
                            // and timer1_Tick turn them on, and setting _min_stage to 2 means the
                            // timer allows calibration only at stage 2.
                            cmdPrepSpan.Visible = true;
                            cmdPrepZero.Visible = true;
                            CalButton1.Enabled = false;
                            CalButton2.Enabled = false;
                            Suggestion1.Text = "Enter zero output current (mA)";
                            Suggestion2.Text = "Enter measured output current (mA)";
                            _min_stage = 2;
                            return;
                    }
                }
                else
                {
                    NominalValuesButton.Visible = false;

                    switch (_page)
                    {
                        default:
                            return;
                        case 1:
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Cal2.Visible = false;
                            Suggestion1.Text = "Enter temperature of terminals";
                            Suggestion2.Text = "";
                            return;
                        case 2: // first two cal points for input 1 or 2
                        case 3:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Suggestion1.Text = "Enter zero voltage (mV)";
                            // The range comes from _data[236 + page - 2], so page 2 reads
                            // _data[236] and page 3 reads _data[237].
                            Suggestion2.Text = "Enter span voltage (sugg. " + GetRecommendedSpan(_data[236 + (_page - 2)]) + ")";
                            return;
                        case 4: // output 1 or 2
                        case 5:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = true;
                            cmdPrepZero.Visible = true;
                            CalButton1.Enabled = false;
                            CalButton2.Enabled = false;
                            Suggestion1.Text = "Enter zero output current (mA)";
                            Suggestion2.Text = "Enter measured output current (mA)";
                            _min_stage = 2;
                            return;
                    }
                }
            }
            else
            {
                if (_mode == CalMode.full)
                {
                    this.NominalValuesButton.Visible = true;

                    switch (_page)
                    {
                        default:
                            return;
                        case 1:
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Cal2.Visible = false;
                            Suggestion1.Text = "Enter temperature of terminals";
                            Suggestion2.Text = "";
                            return;
                        case 2: // first two cal points for input 1
                        case 3:
                        case 4:
                        case 5:
                        case 6: // first two cal points for input 2
                        case 7:
                        case 8:
                        case 9:
                        case 10: // first two cal points for input 3
                        case 11:
                        case 12:
                        case 13:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Suggestion1.Text = "Enter zero voltage (mV)";
                            // Page 13 gives (13-2)%4 = 3, so the suggestion falls to the 17.500 mV
                            // default.
                            Suggestion2.Text = "Enter span voltage (sugg. " + GetRecommendedSpan((_page - 2) % 4) + ")";
                            return;
                        case 14:
                        case 15:
                        case 16:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Suggestion1.Text = "Enter zero voltage (mV)";
                            // The three jumper pages, 14 to 16, share the fixed 2000 mV
                            // suggestion.
                            Suggestion2.Text = "Enter span voltage (sugg. 2000 mV)";
                            return;
                        case 17: // output 1
                        case 18:
                            Cal2.Visible = true;
                            // Pages 17 and 18 are the outputs and follow the same
                            // Prep-then-Calibrate flow as the 9100 output pages.
                            cmdPrepSpan.Visible = true;
                            cmdPrepZero.Visible = true;
                            CalButton1.Enabled = false;
                            CalButton2.Enabled = false;
                            Suggestion1.Text = "Enter zero output current (mA)";
                            Suggestion2.Text = "Enter measured output current (mA)";
                            _min_stage = 2;
                            return;
                    }
                }
                else
                {
                    NominalValuesButton.Visible = false;
                    switch (_page)
                    {
                        default:
                            return;
                        case 1:
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Cal2.Visible = false;
                            Suggestion1.Text = "Enter temperature of terminals";
                            Suggestion2.Text = "";
                            return;
                        case 2: // first two cal points for input 1, 2 or 3
                        case 3:
                        case 4:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = false;
                            cmdPrepZero.Visible = false;
                            CalButton1.Enabled = true;
                            CalButton2.Enabled = true;
                            Suggestion1.Text = "Enter zero voltage (mV)";
                            // Page 4 reads _data[238], the stored range of input 3.
                            Suggestion2.Text = "Enter span voltage (sugg. " + GetRecommendedSpan(_data[236 + (_page - 2)]) + ")";
                            return;
                        case 5: // output 1 or 2
                        case 6:
                            Cal2.Visible = true;
                            cmdPrepSpan.Visible = true;
                            cmdPrepZero.Visible = true;
                            CalButton1.Enabled = false;
                            CalButton2.Enabled = false;
                            Suggestion1.Text = "Enter zero output current (mA)";
                            Suggestion2.Text = "Enter measured output current (mA)";
                            _min_stage = 2;
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Page 0 still reads entry 0, the blank pair. The "invalid" titles appear only when the
        /// index is at or past Count.
        /// </summary>
        private void SetPage()
        {
            if (_page < _descriptions.Count)
            {
                Cal1.Text = _descriptions[_page].name;
                Cal2.Text = _descriptions[_page].value;
            }
            else
            {
                Cal1.Text = "invalid";
                Cal2.Text = "invalid";
            }
        }

        /// <summary>
        /// Maps a range code to the suggested span text: 0 gives 2000 mV, 1 gives 1000 mV and 2
        /// gives 65.000 mV. Every other value, including 3 and any unexpected code read from _data,
        /// falls to the default 17.500 mV.
        /// </summary>
        private string GetRecommendedSpan(int range)
        {
            switch (range)
            {
                default:
                    return "17.500 mV";
                case 0:
                    return "2000 mV";
                case 1:
                    return "1000 mV";
                case 2:
                    return "65.000 mV";
            }
        }

        /// <summary>
        /// Makes up to five attempts. The test i++ &lt; 5 runs before each call, so
        /// WriteAndWaitForValue runs at most five times and the loop stops at the first true. Each
        /// call passes 243, the one-item list holding 64, then 240, 85 and 10000. The 240/85 pair
        /// is the same one timer1_Tick checks in _data before it reads a stage.
        /// </summary>
        private bool EnterCalMode()
        {
            List<short> writ = new List<short>();
            int i = 0;
            bool b = false;

            writ.Add(64);

            while (!b && i++ < 5)
            {
                b = Global.I.WriteAndWaitForValue(243, writ, 240, 85, 10000);
            }

            // Only the final outcome is reported, once, after all attempts have failed.
            if (!b)
            {
                MessageBox.Show("Unable to put instrument into calibration mode", "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return (b);
        }

        /// <summary>
        /// Sends 96 through ConfirmRequest with 243, the same first argument EnterCalMode used with
        /// 64. Then, only if _data[895] is non-zero, it writes 0 with 895; that is the word
        /// timer1_Tick reads as the stage. The check reads the local array, so it reflects the last
        /// value held there.
        /// </summary>
        private void ExitCalMode()
        {
            List<short> writ = new List<short>();

            writ.Add(96);
            Global.I.DC.ConfirmRequest(243, writ, 10000);

            if (_data[895] != 0)
            {
                writ.Clear();
                writ.Add(0);
                Global.I.DC.ConfirmRequest(895, writ, 10000);
            }
        }

        /// <summary>
        /// Uses two ConfirmRequest calls: first the two value words with 892, then the command
        /// alone with 243. Command 80 skips the value write, which is how NominalValuesButton sends
        /// only the command. Both device branches run this same sequence and use the overload
        /// without the 10000 argument that the mode enter and exit requests pass.
        /// </summary>
        private void Calibrate(short val1, short val2, short cmd)
        {
            List<short> writ = new List<short>();

            if (_device == 9100)
            {
                writ.Add(val1);
                writ.Add(val2);

                if (cmd != 80)
                {
                    Global.I.DC.ConfirmRequest(892, writ);
                }

                // A new list is built rather than clearing the old one, so the list already handed
                // over with 892 is left as it was.
                writ = new List<short>();
                writ.Add(cmd);

                Global.I.DC.ConfirmRequest(243, writ);
            }
            else
            {
                writ.Add(val1);
                writ.Add(val2);

                if (cmd != 80)
                {
                    Global.I.DC.ConfirmRequest(892, writ);
                }

                writ = new List<short>();
                writ.Add(cmd);

                Global.I.DC.ConfirmRequest(243, writ);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs every 500 ms, the designer interval. It refreshes ConditionsLabel for the current
        /// page, then derives the stage and enables or disables the buttons. The stage stays 0
        /// unless _data[240] equals 85; in that case it is _data[895] clamped into 0..6. The clamp
        /// keeps _stages[stage] and CalProgress.Value (Maximum 6) in range, because a raw 9 would
        /// index past _stages and make the progress bar throw.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int stage = 0;

            if (_device == 9100)
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 1:
                            // _data[90] holds tenths, so 253 is shown as 25.3.
                            ConditionsLabel.Text = "Current CJ Value: " + ((float)_data[90] / 10F).ToString("0.0");
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            // Input 1 pages (2 to 5) read the word pair at 704/705 and input 2
                            // pages (6 to 9) read 706/707. The IntToFloat result is divided by
                            // 1000 for display, undoing the ×1000 the Calibrate handlers apply to
                            // millivolts.
                            ConditionsLabel.Text = "Current input value: " + ((double)_m.IntToFloat(_data[704], _data[705]) / 1000f).ToString("0.00000") + "mV";
                            break;
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            ConditionsLabel.Text = "Current input value: " + ((double)_m.IntToFloat(_data[706], _data[707]) / 1000f).ToString("0.00000") + "mV";
                            break;
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                            // Jumper and output pages show no live reading.
                            ConditionsLabel.Text = "";
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        case 1:
                            ConditionsLabel.Text = "Current CJ Value: " + ((float)_data[90] / 10F).ToString("0.0");
                            break;
                        case 2:
                        case 3:
                            // The pair starts at 704 + (page-2)*2, so page 2 uses 704/705 and page
                            // 3 uses 706/707.
                            ConditionsLabel.Text = "Current input value: " + ((double)_m.IntToFloat(_data[704 + (_page - 2) * 2], _data[704 + (_page - 2) * 2 + 1]) / 1000f).ToString("0.00000") + "mV";
                            break;
                        case 4:
                        case 5:
                            ConditionsLabel.Text = "";
                            break;
                    }
                }

                // Without 85 in _data[240] the stage is treated as 0, idle, which unlocks the
                // buttons on the next pass.
                if (_data[240] == 85)
                {
                    stage = _data[895];

                    if (stage < 0)
                        stage = 0;
                    if (stage > 6)
                        stage = 6;
                }


                ProgressDescription.Text = _stages[stage];
                CalProgress.Value = stage;

                // Any stage past _min_stage locks every button, including Back, Next and Done, so
                // the page cannot change while a stage runs. Each Enabled flag is written only
                // when it differs from the target.
                if (stage > _min_stage)
                {
                    if (CalButton1.Enabled)
                        CalButton1.Enabled = false;
                    if (cmdPrepSpan.Enabled)
                        cmdPrepSpan.Enabled = false;
                    if (cmdPrepZero.Enabled)
                        cmdPrepZero.Enabled = false;
                    if (CalButton2.Enabled)
                        CalButton2.Enabled = false;
                    if (CalBackButton.Enabled)
                        CalBackButton.Enabled = false;
                    if (CalNextButton.Enabled)
                        CalNextButton.Enabled = false;
                    if (CalDoneButton.Enabled)
                        CalDoneButton.Enabled = false;
                }
                else
                {
                    if (!cmdPrepSpan.Enabled)
                        cmdPrepSpan.Enabled = true;
                    if (!cmdPrepZero.Enabled)
                        cmdPrepZero.Enabled = true;

                    // On output pages (_min_stage 2), Calibrate is allowed only at exactly stage
                    // 2; stages 0 and 1 keep it off while navigation stays on. On other pages
                    // (_min_stage 0), reaching this branch means stage 0, so both Calibrate
                    // buttons come on. This runs on every tick, so it overrides the one-button
                    // choice the Prep handlers make.
                    if (_min_stage != 0 && _min_stage == stage)
                    {
                        if (!CalButton1.Enabled)
                            CalButton1.Enabled = true;
                        if (!CalButton2.Enabled)
                            CalButton2.Enabled = true;
                    }
                    else if (_min_stage != 0 && _min_stage != stage)
                    {
                        if (CalButton1.Enabled)
                            CalButton1.Enabled = false;
                        if (CalButton2.Enabled)
                            CalButton2.Enabled = false;
                    }
                    else
                    {
                        if (!CalButton1.Enabled)
                            CalButton1.Enabled = true;
                        if (!CalButton2.Enabled)
                            CalButton2.Enabled = true;
                    }

                    if (!CalBackButton.Enabled)
                        CalBackButton.Enabled = true;
                    if (!CalNextButton.Enabled)
                        CalNextButton.Enabled = true;
                    if (!CalDoneButton.Enabled)
                        CalDoneButton.Enabled = true;
                }
            }
            else
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 1:
                            // On this device the CJ value comes from _data[177] rather than
                            // _data[90], again in tenths.
                            ConditionsLabel.Text = "Current CJ Value: " + ((float)_data[177] / 10F).ToString("0.0");
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            ConditionsLabel.Text = "Current input value: " + ((double)_m.IntToFloat(_data[704], _data[705]) / 1000f).ToString("0.00000") + "mV";
                            break;
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            ConditionsLabel.Text = "Current input value: " + ((double)_m.IntToFloat(_data[706], _data[707]) / 1000f).ToString("0.00000") + "mV";
                            break;
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                            // Input 3, on pages 10 to 13, reads the pair at 708/709.
                            ConditionsLabel.Text = "Current input value: " + ((double)_m.IntToFloat(_data[708], _data[709]) / 1000f).ToString("0.00000") + "mV";
                            break;
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                            ConditionsLabel.Text = "";
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        case 1:
                            ConditionsLabel.Text = "Current CJ Value: " + ((float)_data[177] / 10F).ToString("0.0");
                            break;
                        case 2:
                        case 3:
                        case 4:
                            // Page 4 reads 708/709, the pair for input 3.
                            ConditionsLabel.Text = "Current input value: " + ((double)_m.IntToFloat(_data[704 + (_page - 2) * 2], _data[704 + (_page - 2) * 2 + 1]) / 1000f).ToString("0.00000") + "mV";
                            break;
                        case 5:
                        case 6:
                            ConditionsLabel.Text = "";
                            break;
                    }
                }

                // The stage derivation and button gating are the same as in the 9100 branch.
                if (_data[240] == 85)
                {
                    stage = _data[895];

                    if (stage < 0)
                        stage = 0;
                    if (stage > 6)
                        stage = 6;
                }
                
                
                ProgressDescription.Text = _stages[stage];
                CalProgress.Value = stage;

                if (stage > _min_stage)
                {
                    if (cmdPrepSpan.Enabled)
                        cmdPrepSpan.Enabled = false;
                    if (cmdPrepZero.Enabled)
                        cmdPrepZero.Enabled = false;
                    if (CalButton1.Enabled)
                        CalButton1.Enabled = false;
                    if (CalButton2.Enabled)
                        CalButton2.Enabled = false;
                    if (CalBackButton.Enabled)
                        CalBackButton.Enabled = false;
                    if (CalNextButton.Enabled)
                        CalNextButton.Enabled = false;
                    if (CalDoneButton.Enabled)
                        CalDoneButton.Enabled = false;
                }
                else
                {
                    if (!cmdPrepSpan.Enabled)
                        cmdPrepSpan.Enabled = true;
                    if (!cmdPrepZero.Enabled)
                        cmdPrepZero.Enabled = true;

                    if (_min_stage != 0 && _min_stage == stage)
                    {
                        if (!CalButton1.Enabled)
                            CalButton1.Enabled = true;
                        if (!CalButton2.Enabled)
                            CalButton2.Enabled = true;
                    }
                    else if (_min_stage != 0 && _min_stage != stage)
                    {
                        if (CalButton1.Enabled)
                            CalButton1.Enabled = false;
                        if (CalButton2.Enabled)
                            CalButton2.Enabled = false;
                    }
                    else
                    {
                        if (!CalButton1.Enabled)
                            CalButton1.Enabled = true;
                        if (!CalButton2.Enabled)
                            CalButton2.Enabled = true;
                    }

                    if (!CalBackButton.Enabled)
                        CalBackButton.Enabled = true;
                    if (!CalNextButton.Enabled)
                        CalNextButton.Enabled = true;
                    if (!CalDoneButton.Enabled)
                        CalDoneButton.Enabled = true;
                }
            }

        }
        /// <summary>
        /// All page logic lives in NextPage, including clearing the numeric boxes.
        /// </summary>
        private void CalNextButton_Click(object sender, EventArgs e)
        {
            NextPage();
        }

        /// <summary>
        /// PreviousPage refreshes the prompt but keeps the numbers already typed.
        /// </summary>
        private void CalBackButton_Click(object sender, EventArgs e)
        {
            PreviousPage();
        }

        /// <summary>
        /// Reads CalDataNumeric1 and turns it into a float. Buffer.BlockCopy then copies its four
        /// bytes into two shorts in the machine's byte order, and Calibrate sends them with a
        /// command chosen by device, mode and page. The designer limits the box to 0 to 65535 with
        /// two decimals, so the entry is never negative.
        /// </summary>
        private void CalButton1_Click(object sender, EventArgs e)
        {
            float[] temp = new float[1];
            short[] temp2 = new short[2];

            if (_device == 9100)
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 1:
                            // When _data[181] is 0, the entry is converted from Fahrenheit to
                            // Celsius: 77 becomes (77-32)*5/9 = 25. Otherwise it is sent as typed,
                            // and page 1 always uses command 11.
                            if (_data[181] == 0) // is the output f/c?
                            {
                                temp[0] = Convert.ToSingle((Convert.ToDouble(CalDataNumeric1.Value) - 32d) * (5d / 9d));
                            }
                            else
                            {
                                temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            }
                            // BlockCopy counts bytes, so 4 copies the whole float into temp2[0]
                            // and temp2[1].
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 11);
                            break;
                        case 12:
                        case 13:
                            // Output pages send the typed number in mA without the ×1000, and both
                            // boxes use command 128.
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        default:
                            // Voltages are scaled by 1000 before encoding, so 17.5 mV is sent as
                            // the float 17500.
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // The zero command equals _page - 1, so page 2 sends 1 and page 11
                            // sends 10. This matches the user-mode numbering of 1 + range for
                            // input 1 and 5 + range for input 2; the range jumpers send 9 and 10.
                            Calibrate(temp2[0], temp2[1], (short)(_page - 1));
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        // Pages other than 1 to 5 send nothing.
                        default:
                            break;
                        case 1:
                            if (_data[181] == 0) // is the output f/c?
                            {
                                temp[0] = Convert.ToSingle((Convert.ToDouble(CalDataNumeric1.Value) - 32d) * (5d / 9d));
                            }
                            else
                            {
                                temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            }
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 11);
                            break;
                        case 2:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // User-mode zero commands add the stored range, so with _data[169] =
                            // 2, page 2 sends 3.
                            Calibrate(temp2[0], temp2[1], (short)(1 + _data[169]));
                            break;
                        case 3:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // The input 2 zero command is 5 + range, so range 1 gives 6.
                            Calibrate(temp2[0], temp2[1], (short)(5 + _data[170]));
                            break;
                        case 4:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        case 5:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                    }
                }
            }
            else
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 1:
                            // _data[15] decides the Fahrenheit conversion here, as _data[181] does
                            // on the 9100 branch, and the cold junction command is 18.
                            if (_data[15] == 0) // is the output f/c?
                            {
                                temp[0] = Convert.ToSingle((Convert.ToDouble(CalDataNumeric1.Value) - 32d) * (5d / 9d));
                            }
                            else
                            {
                                temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            }
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 18);
                            break;
                        case 17:
                        case 18:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        default:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // Page 2 sends 1 and page 13 sends 12; the jumper pages 14 to 16 send
                            // 13 to 15.
                            Calibrate(temp2[0], temp2[1], (short)(_page - 1));
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        default:
                            break;
                        case 1:
                            if (_data[15] == 0) // is the output f/c?
                            {
                                temp[0] = Convert.ToSingle((Convert.ToDouble(CalDataNumeric1.Value) - 32d) * (5d / 9d));
                            }
                            else
                            {
                                temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            }
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 18);

                            break;
                        case 2:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], (short)(1 + _data[236]));
                            break;
                        case 3:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], (short)(5 + _data[237]));
                            break;
                        case 4:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // The input 3 zero command is 9 + _data[238]. A range of 3 gives 12,
                            // the same command full mode sends from page 13.
                            Calibrate(temp2[0], temp2[1], (short)(9 + _data[238]));
                            break;
                        case 5:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        case 6:
                            temp[0] = Convert.ToSingle(CalDataNumeric1.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Works like CalButton1_Click but uses the second box and the span commands. Page 1 sends
        /// nothing, since the cold junction page has no span entry.
        /// </summary>
        private void CalButton2_Click(object sender, EventArgs e)
        {
            float[] temp = new float[1];
            short[] temp2 = new short[2];

            if (_device == 9100)
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 1:
                            break;
                        case 12:
                        case 13:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        default:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // The span command is _page + 31, 32 above the zero command _page - 1,
                            // as user mode's 33 + range is 32 above its 1 + range.
                            Calibrate(temp2[0], temp2[1], (short)(_page + 31));
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        default:
                            break;
                        case 1:
                            break;
                        case 2:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // Span commands sit 32 above the zero ones: 33 + range for input 1,
                            // against 1 + range.
                            Calibrate(temp2[0], temp2[1], (short)(33 + _data[169]));
                            break;
                        case 3:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // The input 2 span command is 37 + range, so range 1 gives 38.
                            Calibrate(temp2[0], temp2[1], (short)(37 + _data[170]));
                            break;
                        case 4:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        case 5:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                    }
                }
            }
            else
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 1:
                            break;
                        case 17:
                        case 18:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        default:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // Page 2 sends 33 and page 13 sends 44; the jumper pages 14 to 16 send
                            // 45 to 47.
                            Calibrate(temp2[0], temp2[1], (short)(_page + 31));
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        default:
                            break;
                        case 1:
                            break;
                        case 2:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], (short)(33 + _data[236]));
                            break;
                        case 3:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], (short)(37 + _data[237]));
                            break;
                        case 4:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value) * 1000f;
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            // The input 3 span command is 41 + range, so range 3 gives 44, the
                            // same as full-mode page 13.
                            Calibrate(temp2[0], temp2[1], (short)(41 + _data[238]));
                            break;
                        case 5:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                        case 6:
                            temp[0] = Convert.ToSingle(CalDataNumeric2.Value);
                            Buffer.BlockCopy(temp, 0, temp2, 0, 4);
                            Calibrate(temp2[0], temp2[1], 128);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on Yes. Calibrate with command 80 skips the value write and sends 80 alone
        /// with 243.
        /// </summary>
        private void NominalValuesButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Set nomimal values.  Are you sure?", "Set Nominal", MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
            {
                Calibrate(0, 0, 80);
            }
        }

        /// <summary>
        /// Every close, Done included, runs ExitCalMode, and the close is never cancelled here.
        /// </summary>
        private void frmBrasaTecAIBCalibration_FormClosing(object sender, FormClosingEventArgs e)
        {
            ExitCalMode();
        }

        /// <summary>
        /// Sends one prep command for the current output page through ConfirmRequest with 243, then
        /// leaves only the zero Calibrate button on. Full and user mode use the same numbers per
        /// device. On 9100 they are 9 and 10 for the two outputs (_page - 3 on pages 12 and 13); on
        /// the other device they are 16 and 17 (_page - 1 on pages 17 and 18). Other pages send
        /// nothing but still switch the buttons, and the next timer tick resets them by stage.
        /// </summary>
        private void cmdPrepZero_Click(object sender, EventArgs e)
        {
            List<short> writ = new List<short>();

            if (_device == 9100)
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 12:
                        case 13:
                            writ.Add((short)(_page - 3));
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        case 4:
                            writ.Add(9);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                        case 5:
                            writ.Add(10);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
            }
            else
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 17:
                        case 18:
                            writ.Add((short)(_page - 1));
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        case 5:
                            writ.Add(16);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                        case 6:
                            writ.Add(17);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
            }

            CalButton1.Enabled = true;
            CalButton2.Enabled = false;
        }

        /// <summary>
        /// The span counterpart of cmdPrepZero_Click, using numbers 32 above the zero prep ones. On
        /// 9100 these are 41 and 42 (_page + 29); on the other device they are 48 and 49 (_page +
        /// 31). It leaves only CalButton2 on until the next timer tick checks the buttons against
        /// the stage again.
        /// </summary>
        private void cmdPrepSpan_Click(object sender, EventArgs e)
        {
            List<short> writ = new List<short>();

            if (_device == 9100)
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 12:
                        case 13:
                            writ.Add((short)(_page + 29));
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        case 4:
                            writ.Add(41);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                        case 5:
                            writ.Add(42);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
            }
            else
            {
                if (_mode == CalMode.full)
                {
                    switch (_page)
                    {
                        case 17:
                        case 18:
                            writ.Add((short)(_page + 31));
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
                else
                {
                    switch (_page)
                    {
                        case 5:
                            writ.Add(48);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                        case 6:
                            writ.Add(49);
                            Global.I.DC.ConfirmRequest(243, writ);
                            break;
                    }
                }
            }

            CalButton1.Enabled = false;
            CalButton2.Enabled = true;
        }
        #endregion

        private void CalDataNumeric2_ValueChanged(object sender, EventArgs e)
        {

        }

    }
}
