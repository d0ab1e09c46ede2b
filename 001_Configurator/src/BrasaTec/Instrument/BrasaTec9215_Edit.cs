/*
 * Builds the rows that describe several menu pages of the BrasaTec9215 and handles edits chosen
 * from its menus, turning each edit into register and value pairs or into direct register writes.
 * Display builders read the register snapshot passed by reference, format values into DataPair
 * rows, and rebuild the poll map by calling StandardMap, appending extra registers and then
 * calling UpdatePollmap. EditMenuItem routes a menu index to one edit handler, which shows a
 * confirmation box or an edit form itself or through _df. A cancelled dialog it owns leaves the
 * returned list empty, as does an unlisted index. Shared state includes the _pollmap list, locked
 * in two of the builders, the _w write buffer and the _df helper.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9215 : InstrumentBase
    {
        /// <summary>
        /// Lists the minimum endo flow and the carburize and FNC presets of all four valves,
        /// carburize from the PSET0 registers and FNC from PSET1. The same valve number, 0 to 3,
        /// goes to ValveGasType for the label and to ValvePresetText for the decimal places, so
        /// each row's label and formatting refer to one valve. After the rows are built the poll
        /// map is rebuilt with three extra registers.
        /// </summary>
        private List<DataPair> FlowSetpointConfiguration(ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            // The minimum endo flow is shown as its raw integer, with no decimal formatting,
            // unlike the valve presets below.
            arr.Add(new DataPair("Carburize Minimum Endo Flow", data[MIN_ENDO_flow].ToString()));
            arr.Add(new DataPair("Carburize preset, " + ValveGasType(0) + " valve", ValvePresetText(data[Valve1_PSET0], 0)));
            arr.Add(new DataPair("Carburize preset, " + ValveGasType(1) + " valve", ValvePresetText(data[Valve2_PSET0], 1)));
            arr.Add(new DataPair("Carburize preset, " + ValveGasType(2) + " valve", ValvePresetText(data[Valve3_PSET0], 2)));
            arr.Add(new DataPair("Carburize preset, " + ValveGasType(3) + " valve", ValvePresetText(data[Valve4_PSET0], 3)));
            arr.Add(new DataPair("FNC preset, " + ValveGasType(0) + " valve", ValvePresetText(data[Valve1_PSET1], 0)));
            arr.Add(new DataPair("FNC preset, " + ValveGasType(1) + " valve", ValvePresetText(data[Valve2_PSET1], 1)));
            arr.Add(new DataPair("FNC preset, " + ValveGasType(2) + " valve", ValvePresetText(data[Valve3_PSET1], 2)));
            arr.Add(new DataPair("FNC preset, " + ValveGasType(3) + " valve", ValvePresetText(data[Valve4_PSET1], 3)));
              
            // StandardMap and the three additions run inside one lock on _pollmap, so other code
            // that locks it cannot see the map between the standard set and the extras;
            // UpdatePollmap runs after the lock is released.
            lock (_pollmap)
            {
                StandardMap();
                _pollmap.Add(0);            // aux setpoint
                _pollmap.Add(EVT_one_cntr); // program running
                _pollmap.Add(NH3_flow);     // measured flow
            }
            UpdatePollmap();
            return arr;
        }

        /// <summary>
        /// Two negative values are codes rather than flows: -2 shows as set to current flow and -1
        /// as disabled. Any other value, other negatives included, is formatted by _df with the
        /// decimal places GetValveDP gives for that valve.
        /// </summary>
        private string ValvePresetText(short value, int valveNumber)
        {
            switch (value)
            {
                case -2:
                    return "set to current flow";
                case -1:
                    return "disabled";
                default:
                    return _df.FormatData(value, GetValveDP(valveNumber));
            }
        }

        /// <summary>
        /// The poll map gets register 9500 plus 16 registers spaced poll_size apart from Inst_calc;
        /// for i = 3 the register is Inst_calc + 3 * poll_size. The first row uses the
        /// four-argument DataPair that also carries the register number and raw value; the second
        /// is a plain row whose value text is click.
        /// </summary>
        private List<DataPair> InstrumentCalculations(ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            lock (_pollmap)
            {
                StandardMap();
                _pollmap.Add(9500);

                for (int i = 0; i < 16; i++)
                {
                    _pollmap.Add(Inst_calc + i * poll_size);
                }
            }

            UpdatePollmap();
            arr.Add(new DataPair("Calculation Time (0 = disabled)", data[Inst_calc_enable].ToString(), Inst_calc_enable, data[Inst_calc_enable]));
            arr.Add(new DataPair("Configure Instrument Calculations", "click"));
            return arr;
        }

        /// <summary>
        /// Returns one row whose value text is click; it reads no registers and leaves the poll map
        /// as it is.
        /// </summary>
        private List<DataPair> TuningAssistant(ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            arr.Add(new DataPair("Tuning Assistant", "click"));
            return arr;
        }

        /// <summary>
        /// Shows the redundant thermocouple settings as rows that carry both the register number
        /// and the raw value alongside the text.
        /// </summary>
        private List<DataPair> RedundantTCSetup(ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            arr.Add(new DataPair("Active", _df.YN(data[TCR_active]), TCR_active, data[TCR_active]));
            arr.Add(new DataPair("Band", data[TCR_band].ToString(), TCR_band, data[TCR_band]));
            arr.Add(new DataPair("Delay Time (min)", data[TCR_delay].ToString(), TCR_delay, data[TCR_delay]));

            // Only code 1 selects TC 2; 0 and every other value fall to the default label TC 1.
            switch (data[TCR_TC_sel])
            {
                case 1:
                    arr.Add(new DataPair("TC Selection", "TC 2 (Input 3)", TCR_TC_sel, data[TCR_TC_sel]));
                    break;
                default:
                    arr.Add(new DataPair("TC Selection", "TC 1 (Input 2)", TCR_TC_sel, data[TCR_TC_sel]));
                    break;
            }

            // Codes 1 and 2 name lowest and manual; 0 and any out-of-range value both show as
            // highest.
            switch (data[TCR_TCS_mode])
            {
                case 1:
                    arr.Add(new DataPair("Select Mode", "lowest", TCR_TCS_mode, data[TCR_TCS_mode]));
                    break;
                case 2:
                    arr.Add(new DataPair("Select Mode", "manual", TCR_TCS_mode, data[TCR_TCS_mode]));
                    break;
                default:
                    arr.Add(new DataPair("Select Mode", "highest", TCR_TCS_mode, data[TCR_TCS_mode]));
                    break;
            }

            // The poll map is rebuilt here only while Configurator.Global.I.PollmapInitialized is
            // false, adding TCR_active after the standard set; once it is true, opening this page
            // leaves the map unchanged.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(TCR_active);
                UpdatePollmap();
            }
            return arr;
        }

        /// <summary>
        /// Sums a loop's output accumulator from three consecutive 16-bit registers in
        /// Configurator.Global.I.ActiveDevice.data rather than from a passed array. positive picks
        /// the block at PO_acc1P, otherwise the block at PO_acc1; Loop picks a triplet, so Loop 1
        /// reads the block start plus 3 to plus 5. The three words form one unsigned 48-bit count,
        /// word 0 lowest, and the result is that count divided by 10.
        /// </summary>
        private double CalculateAccumulatedOutput(int Loop, bool positive)
        {
            // -1 stays the result when data[0] is 208 or less; a computed total can never be
            // negative, because every word is taken as unsigned.
            double retval = -1;
            long tempval = 0;

            if (Configurator.Global.I.ActiveDevice.data[0] > 208)   // these registers are not present on the 84x
            {
                retval = 0;
                if (positive)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // Registers arrive as signed shorts; adding 65536 to a negative one gives
                        // its unsigned value, so -1 becomes 65535.
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1P + Loop * 3 + i] < 0)
                        {
                            tempval = Configurator.Global.I.ActiveDevice.data[PO_acc1P + Loop * 3 + i] + 65536;
                        }
                        else
                        {
                            tempval = Configurator.Global.I.ActiveDevice.data[PO_acc1P + Loop * 3 + i];
                        }
                        // Word i is shifted left by 16 * i bits; tempval is a long, so the 32-bit
                        // shift of word 2 does not overflow. Example: words 5, 1 and 0 give 0.5 +
                        // 6553.6 + 0 = 6554.1, the same as 65541 / 10.
                        if (i > 0) 
                        {
                            tempval = tempval << (16 * i);
                        }
                        // Dividing each term by 10 before adding gives the same total as dividing
                        // the whole count once.
                        retval += Convert.ToDouble(tempval) / 10;
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1 + Loop * 3 + i] < 0)
                        {
                            tempval = Configurator.Global.I.ActiveDevice.data[PO_acc1 + Loop * 3 + i] + 65536;
                        }
                        else
                        {
                            tempval = Configurator.Global.I.ActiveDevice.data[PO_acc1 + Loop * 3 + i];
                        }
                        if (i > 0) 
                        {
                            tempval = tempval << (16 * i);
                        }
                        retval += Convert.ToDouble(tempval) / 10;
                    }
                }              
                // Each term was divided by 10 as a double, so the sum can carry binary rounding
                // error; rounding to one decimal brings it back to tenths.
                retval = Math.Round(retval, 1);
            }

            return retval;
        }

        /// <summary>
        /// Routes a menu index to its edit handler. Indices 0, 2, 3 and 4, and any index not
        /// listed, return an empty list without showing anything. submenuidx is passed on only to
        /// some handlers, and the login level only to the AI configuration and tuning assistant
        /// handlers.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            switch (menuidx)
            {
                case (0):  // PID
                    return new List<DataPair>();

                case (1):  // Probe Service
                    return EditBurnoff(idx, ref data);

                case (2):  // Service loop
                    return new List<DataPair>();

                case (3):
                    return new List<DataPair>();

                case (4):  // OCS
                    return new List<DataPair>();

                case (5):  // Manual Event
                    return EditManualEvent(idx, ref data);

                case (6):  // Probe burnoff
                    return EditProbeSetup(idx, ref data);

                case (7):  // PID setup
                    return EditPIDSetup(idx, ref data, submenuidx) ;

                case (8):  // Event Run Program
                    return EditEventRunProgramSetup(idx, ref data);

                case (9):  // Load TC
                    return EditLoadTCSetup(idx, ref data);

                case (10):  // Port setup
                    return EditPortSetup(idx, ref data);

                case (11):  // Instrument setup (1215)
                    return EditInstrumentSetup(idx, ref data);

                case (12):  // Zone Assignment (B7S)
                    return EditZoneAssignment(idx, ref data, submenuidx);

                case (13):  // Furnace Setup
                    return EditFurnaceSetup(idx, ref data);

                case (14):  // Wait limits
                    return EditWaitLimits(idx, ref data);

                case (15):  // Alarm setup
                    return EditAlarmSetup(idx, ref data, submenuidx);

                case (16):  // Relay assignment
                    return EditRelayAssignment(idx, ref data);

                case (17):  // Relay setpoints
                    return EditRelaySetpoints(idx, ref data);

                case (18):  // Input Setup
                    return EditInputSetup(idx, ref data, submenuidx);

                case (19):  // Output setup
                    return EditOutputSetup(idx, ref data, submenuidx);

                case (20):  // Edit Passcode
                    return EditPasscode(idx, ref data);

                case (21):  // Generic tables
                    return EditGenericTables(idx, ref data);

                case (22):  // DF1 Setup
                    return EditDF1Setup(idx, ref data);

                case (23):  // IP Address
                    return EditIPAddress(idx, ref data);

                case (24):  // Event Control
                    return EditEventControl(idx, ref data);

                case (25):  // vacuum gauge setup
                    return EditVacuumGaugeSetup(idx, ref data, submenuidx);

                case (26):  // vacuum valve setup
                    return EditValveSetup(idx, ref data);

                case (27):  // vacuum valve inputs
                    return EditValveInputs(idx, ref data, submenuidx);
                    
                case (28):  // curve entry
                    return EditCurveEntry(idx, ref data, submenuidx);
                    
                case (29):  // alternate PID setup
                    return EditAlternatePID(idx, ref data, submenuidx);
                    
                case (30):  // AI setup
                    return EditAISetup(idx, ref data, submenuidx);
                                    
                case (31):  // AI configuration
                    return EditAIConfiguration(idx, ref data, ll);

                case (32):  // ADAM offset
                    return EditADAMOffset(idx, ref data);

                case (33):  // aux SP config
                    return EditAuxSPConfig(idx, ref data);

                case (34):  // TC bend correction (B2X, PCX)
                    return EditTCCorrection(idx, ref data);

                case (35):  // MGA setup (9719)
                    return EditMGASetup(idx, ref data, submenuidx);

                case (36):  // preset flow setpoints configuration
                    return EditFlowSetpointConfiguration(idx, ref data);

                case (37):  // Instrument Calculations
                    return EditInstrumentCalculations(idx, ref data);

                case (38):  // Tuning Assistant
                    return EditTuningAssistant(idx, ref data, ll);

                case (39):  // Redundant TC setup
                    return EditRedundantTCSetup(idx, ref data);

                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Each choice asks for Yes before writing one command code to Probe_seq: 1 starts a
        /// burnoff, 6 an impedance test and 0 cancels. _w is replaced on every call, so a declined
        /// box leaves it empty and no row is returned.
        /// </summary>
        private List<DataPair> EditBurnoff(int idx, ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            _w = new List<short>();
            switch (idx)
            {
                case (0):  // initiate burnoff
                    if (MessageBox.Show("Initiate probe burnoff?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add((short)1);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    }
                    break;

                case (1):   // impedance test
                    if (MessageBox.Show("Initiate impedance test?", "Impedance test", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add((short)6);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    }
                    break;

                case (2):  // cancel
                    if (MessageBox.Show("Cancel probe test?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _w.Add((short)0);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, _w);
                    }
                    break;
                default:
                    return new List<DataPair>();
            }

            // The returned row holds the register number and the written code as text, for example
            // Probe_seq and 6 after an impedance test.
            if (_w.Count > 0)
            {
                arr.Add(new DataPair(Probe_seq.ToString(), _w[0].ToString()));
            }
            return arr;
        }

        /// <summary>
        /// Manual events 1 to 48 live in three registers of 16 events each, at p_off + 5 + 9, p_off
        /// + 5 + IN3_type and p_off + 5 + AD3_fil_time. The event index is made relative to its
        /// register before _df.EditOnOff is called, so idx 35 becomes position 3 of the third
        /// register. Indices above 49 return an empty list.
        /// </summary>
        private List<DataPair> EditManualEvent(int idx, ref short[] data)
        {
            _w = new List<short>();
            List<DataPair> arr = new List<DataPair>();
            if (idx < 16)   // events 1 to 16
            {
                return _df.EditOnOff(ref data, p_off + 5 + 9, idx);
            }
            else if (idx > degree && idx < 32)   // events 17 to 32
            {
                return _df.EditOnOff(ref data, p_off + 5 + IN3_type, (idx - 16));
            }
            else if (idx > 31 && idx < 48)  // events 33 to 48
            {
                return _df.EditOnOff(ref data, p_off + 5 + AD3_fil_time, (idx - 32));
            }
            else
            {
                switch (idx)
                {
                    // After a Yes, the same one-element _w list holding 0 is sent to all three
                    // event registers, and one row per register is added; index 49 does the same
                    // with -1, which sets every bit of a 16-bit word.
                    case (48):
                        if (MessageBox.Show("Force all events off.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            _w.Add((short)0);
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + 9, _w);
                            arr.Add(new DataPair((p_off + 5 + 9).ToString(), "0"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + IN3_type, _w);
                            arr.Add(new DataPair((p_off + 5 + IN3_type).ToString(), "0"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + AD3_fil_time, _w);
                            arr.Add(new DataPair((p_off + 5 + AD3_fil_time).ToString(), "0"));
                        }
                        break;

                    case (49):
                        if (MessageBox.Show("Force all events on.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            _w.Add((short)(-1));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + 9, _w);
                            arr.Add(new DataPair((p_off + 5 + 9).ToString(), "-1"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + IN3_type, _w);
                            arr.Add(new DataPair((p_off + 5 + IN3_type).ToString(), "-1"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + AD3_fil_time, _w);
                            arr.Add(new DataPair((p_off + 5 + AD3_fil_time).ToString(), "-1"));
                        }
                        break;
                }
            }
            return arr;
        }

        private List<DataPair> EditProbeSetup(int idx, ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();

            switch (idx)
            {
                case (0):
                    // f is declared in case 0 and reassigned in the later cases, which C# allows
                    // because all switch sections share one scope; removing case 0 would also
                    // remove the declaration the others use. Only OK adds a row of register number
                    // and new value, for example BO_time with a value from 0 to 600.
                    Configurator.frmEditNumber f = new Configurator.frmEditNumber("Enter new burnoff time (sec)", BO_time, 0, 600);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr.Add(new DataPair(BO_time.ToString(), f.NewValue().ToString()));
                    }
                    break;
                case (1):
                    f = new Configurator.frmEditNumber("Enter new burnoff recovery wait time (sec)", BO_rec_wait, 0, 300);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr.Add(new DataPair(BO_rec_wait.ToString(), f.NewValue().ToString()));
                    }
                    break;
                case (2):
                    f = new Configurator.frmEditNumber("Enter new burnoff interval (min)", BO_interval, 0, 10080);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr.Add(new DataPair(BO_interval.ToString(), f.NewValue().ToString()));
                    }
                    break;
                case (3):
                    f = new Configurator.frmEditNumber("Enter new minimum millivolts", BO_min_MV, 0, 2000);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr.Add(new DataPair(BO_min_MV.ToString(), f.NewValue().ToString()));
                    }
                    break;
                case (4):
                    f = new Configurator.frmEditNumber("Enter new maximum temperature", BO_max_TC, 0, Inst_calc);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr.Add(new DataPair(BO_max_TC.ToString(), f.NewValue().ToString()));
                    }
                    break;
                case (5):
                    // Toggles position 0 of Dig_IN_usage between the labels event and start BO;
                    // the pairs come from _df.ToggleEdit.
                    arr = _df.ToggleEdit(ref data, Dig_IN_usage, "event", "start BO", 0);
                    break;
                default:
                    return new List<DataPair>();
            }
            return arr;
        }

        /// <summary>
        /// Edits one PID setting of the loop chosen by sub_idx. Numeric cases go through
        /// _df.EditNumber, list and flag cases edit the shared Control_mode register, and the two
        /// accumulator cases write straight to the device and return an empty list.
        /// </summary>
        private List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> arr = new List<DataPair>();
            Configurator.frmEditList f;
            // The loop's block steps by 5 registers, the block around Control_mode by 4, as
            // PIDSetup shows them. The overshoot gain, setpoint limits and accumulators use sub_idx.
            int offset = sub_idx * 5;   // offset for multiloop instruments
            int offsetb = sub_idx * 4;
            List<string> items;

            List<short> shorts = new List<short>();

            switch (idx)
            {
                case (0):  // proportional band
                    arr = _df.EditNumber("Enter new proportional band", Prop_band + offset, 1, 999);
                    break;
                case (1):  // reset / hysteresis
                    // A proportional band of 0 changes the meaning of the Reset register: it is
                    // edited as hysteresis with one set of arguments, otherwise as reset with
                    // another.
                    if (data[Prop_band + offset] == 0)
                    {
                        arr = _df.EditNumber("Enter new hysteresis", Reset + offset, 1, 100);
                    }
                    else
                    {
                        arr = _df.EditNumber("Enter new reset", Reset + offset, 2, 100);
                    }
                    break;
                case (2):  // rate / deadband
                    // Register 48 + offset follows the same rule: deadband when the band is 0,
                    // rate otherwise.
                    if (data[Prop_band + offset] == 0)
                    {
                        arr = _df.EditNumber("Enter new deadband", 48 + offset, 0, 1000);
                    }
                    else
                    {
                        arr = _df.EditNumber("Enter new rate", 48 + offset, 2, 100);
                    }
                    break;
                case (3):  // control mode
                    items = new List<string>();
                    items.Add("dual reverse; gas/air or heat/cool");
                    items.Add("single reverse; heat");
                    items.Add("dual direct; dewpoint gas/air");
                    items.Add("single direct; cool");
                    // Control_mode + offsetb holds several settings told apart by the position
                    // argument: 0 for control mode, 9 for the output 3 limit, and 3, 5, 6, 7 and 8
                    // for the yes/no flags of cases 9 to 13. A new setting in this register needs
                    // a position clear of these.
                    f = new Configurator.frmEditList(ref data, Control_mode + offsetb, 0, 2, items);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (4):  // integral preset
                    arr = _df.EditNumber("Enter new integral preset", integral_preset + offsetb, 0, -100, 100);
                    break;
                case (5):  // cycle time
                    arr = _df.EditNumber("Enter new cycle time", Cycle_time + offset, 0, 300);
                    break;
                case (6):  // output 3 limit
                    items = new List<string>();
                    items.Add("OFF");
                    items.Add("80%");
                    items.Add("70%");
                    items.Add("60%");
                    items.Add("50%");
                    items.Add("40%");
                    items.Add("30%");
                    items.Add("20%");
                    // Eight choices from OFF to 20% are kept in the same register as the control
                    // mode, at position 9.
                    f = new Configurator.frmEditList(ref data, Control_mode + offsetb, 9, 3, items);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (7):  // control low limit
                    arr = _df.EditNumber("Enter new low limit", Control_low_limit + offsetb, 0, -100, 100);
                    break;
                case (8):  // control high limit
                    arr = _df.EditNumber("Enter new high limit", Control_high_limit + offsetb, 0, -100, 100);
                    break;
                case (9):  // O2 probe override
                    arr = _df.EditYesNo(ref data, Control_mode + offsetb, 8);
                    break;
                case (10):  // O2 probe ramp correction
                    arr = _df.EditYesNo(ref data, Control_mode + offsetb, 5);
                    break;
                case (11):  // earlier cycle time protection
                    arr = _df.EditYesNo(ref data, Control_mode + offsetb, 6);
                    break;
                case (12):  // setpoint ramp limit power derivative
                    arr = _df.EditYesNo(ref data, Control_mode + offsetb, 7);
                    break;
                case (13):  // control signal loss bumpless operation
                    arr = _df.EditYesNo(ref data, Control_mode + offsetb, 3);
                    break;
                case (14):  // PID switch point 1->2
                    // Switch points step by the 5-register loop offset, while the overshoot gain
                    // below steps by 1 and the setpoint limits by 2 per loop, so sub_idx 1 edits
                    // OSL_gain1 + 1 and LP_SP_LL + 2.
                    arr = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offset, 0, -300, Inst_calc);
                    break;
                case (15):  // PID switch point 2->3
                    arr = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offset, 0, -300, Inst_calc);
                    break;
                case (16):  // overshoot limit gain
                    arr = _df.EditNumber("Enter new overshoot limit gain", OSL_gain1 + sub_idx, 0, 0, 9999);
                    break;
                case (17):   // Setpoint Lower Limit
                    arr = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + sub_idx * 2, 0, -300, 9999);
                    break;
                case (18):   // Setpoint Upper Limit
                    arr = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + sub_idx * 2, 0, -300, 9999);
                    break;
                case (19):  // accumulator 1
                    // Resetting needs data[0] above 208, the same check CalculateAccumulatedOutput
                    // makes. On Yes, with No as the default button, three zeros clear the loop's
                    // triplet at PO_acc1P + sub_idx * 3 in one request; the write goes through
                    // ConfirmRequest, so the returned list stays empty.
                    if (data[0] > 208)
                    {
                        if (MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            shorts.Add(0);
                            shorts.Add(0);
                            shorts.Add(0);
                            Configurator.Global.I.DC.ConfirmRequest(PO_acc1P + sub_idx * 3, shorts);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                    }
                    break;
                case (20):  // accumulator 1
                   // Same reset for the negative accumulators, whose triplet starts at PO_acc1 +
                   // sub_idx * 3, the block CalculateAccumulatedOutput reads when positive is
                   // false.
                   if (data[0] > 208)
                    {
                        if (MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            shorts.Add(0);
                            shorts.Add(0);
                            shorts.Add(0);
                            Configurator.Global.I.DC.ConfirmRequest(PO_acc1 + sub_idx * 3, shorts);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                    }
                    break;


                default:
                    return new List<DataPair>();
            }
            return arr;
        }

        /// <summary>
        /// Edits the single register p_off + 322 with limits -1 to 300; the prompt names 0 as the
        /// buffered program. Other indices return an empty list.
        /// </summary>
        private List<DataPair> EditEventRunProgramSetup(int idx, ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            switch (idx)
            {
                case (0):
                    arr = _df.EditNumber("Enter program to run (0 for buffered)", p_off + 322, 0, -1, 300);
                    break;

                default:
                    return new List<DataPair>();
            }
            return arr;
        }

        private List<DataPair> EditLoadTCSetup(int idx, ref short[] data)
        {
            List<short> shorts = new List<short>();
            List<DataPair> arr = new List<DataPair>();
            List<string> items;
            Configurator.frmEditList f;
            switch (idx)
            {
                // Index 0 edits the options in p_off + 93 from a three-entry list; every other
                // index toggles one thermocouple flag.
                case (0):  // options & T/C 1
                    items = new List<string>();
                    items.Add("off");
                    items.Add("on");
                    items.Add("on + alarms");
                    f = new Configurator.frmEditList(ref data, p_off + 93, -1, 16, items);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;

                default:
                    // Indices 1 to 16 toggle positions 0 to 15 of p_off + 94, and indices above 16
                    // toggle p_off + 95 from position 0, so idx 20 gives position 3 of p_off + 95.
                    if (idx > 16)  // T/C x
                    {
                        return _df.ToggleEdit(ref data, p_off + 95, "not active", "active", idx - 17);
                    }
                    else
                    {
                        return _df.ToggleEdit(ref data, p_off + 94, "not active", "active", idx - 1);
                    }
            }
            return arr;
        }

        /// <summary>
        /// Port settings sit at fixed register numbers with no p_off. Where a second list is passed
        /// to frmEditList, its entries pair with the labels by position, so 19200 in case 0 goes
        /// with code 5 and Passive in case 10 with 64.
        /// </summary>
        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            List<string> items = new List<string>();
            List<short> i = new List<short>();
            Configurator.frmEditList f;
            switch (idx)
            {
                case (0):  // baud rate rear port
                    items.Add("9600");
                    items.Add("19200");
                    items.Add("115200");
                    i.Add(3);
                    i.Add(5);
                    i.Add(10);
                    f = new Configurator.frmEditList(ref data, 5, -1, 16, items, i);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (1):  // port mode
                    items.Add("Modbus");
                    items.Add("Modbus master/PLC");
                    i.Add(1);
                    i.Add(9);
                    f = new Configurator.frmEditList(ref data, 6, -1, 16, items, i);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (2):  // term baud rate
                    // Three ports edit their baud rate through _df.EditBaudRate, at registers 1, 3
                    // and 9.
                    arr = _df.EditBaudRate(ref data, 1);
                    break;
                case (3):  // device mode
                    items.Add("MMI");
                    items.Add("Modbus");
                    f = new Configurator.frmEditList(ref data, 2, -1, 16, items);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (4):  // Modbus slave address
                    arr = _df.EditNumber("Enter new address", 14, 0, 1, 249);
                    break;
                case (5):  // baud rate
                    arr = _df.EditBaudRate(ref data, 3);
                    break;
                case (6):  // port mode
                    items.Add("MMI");
                    items.Add("Modbus");
                    items.Add("Yokogawa");
                    items.Add("Modbus Host");
                    i.Add(0);
                    i.Add(1);
                    i.Add(4);
                    i.Add(9);
                    // Register 4 offers four modes whose codes 0, 1, 4 and 9 are not consecutive,
                    // so each label's code comes from the list i, not from the label's position.
                    f = new Configurator.frmEditList(ref data, 4, -1, 16, items, i);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (7):  // USB baud rate
                    arr = _df.EditBaudRate(ref data, 9);
                    break;
                case (8):  // USB device mode
                    items.Add("MMI");
                    items.Add("Modbus");
                    items.Add("ADAM");
                    items.Add("BrasaTec Analog Input Board");
                    f = new Configurator.frmEditList(ref data, 10, -1, 16, items);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (9):  // Aux baud rate
                    items.Add("9600");
                    items.Add("19200");
                    items.Add("115200");
                    i.Add(3);
                    i.Add(5);
                    i.Add(10);
                    f = new Configurator.frmEditList(ref data, 216, -1, 16, items, i);
                    if (f.ShowDialog() == DialogResult.OK)
	                {
		                arr = f.WriteValues();
	                }
                    break;
                case (10):  // Comm Type
                    items = new List<string>();
                    items.Add("Micrologix Modbus");
                    items.Add("MCMmodule Modbus");
                    items.Add("DF1 PLC5");
                    items.Add("DF1 Slik");
                    items.Add("Passive");
                    i.Add(0);
                    i.Add(1);
                    i.Add(2);
                    i.Add(3);
                    i.Add(64);
                    f = new Configurator.frmEditList(ref data, 31, -1, 16, items, i);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                default:
                    return new List<DataPair>();
            }
            return arr;
        }

        /// <summary>
        /// Each instrument index owns three consecutive registers from Inst_SU + 3 * idx; the form
        /// gets the start register and all three current values, so idx 2 reads Inst_SU + 6 to + 8.
        /// Cancel returns the empty list.
        /// </summary>
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> arr = new List<DataPair>();
            List<string> items = new List<string>();
            
            items.Add("Slave 1");
            items.Add("Slave 2");
            // The RS-232 choice is offered only while register 6 holds 9, the code EditPortSetup
            // pairs with Modbus master/PLC; without it the last entry moves up one position.
            if (data[6] == 9)
            {
                items.Add("RS-232");
            }
            items.Add("Passive@-1");

            var form = new Configurator.Editing_Forms.frmEditSlaveInstrumentSetup(ref data, BrasaTec9215.Inst_SU + 3 * idx, Configurator.Editing_Forms.frmEditSlaveInstrumentSetup.InstrumentType.all, items,
                    data[BrasaTec9215.Inst_SU + 3 * idx], data[BrasaTec9215.Inst_SU + 3 * idx + 1], data[BrasaTec9215.Inst_SU + 3 * idx + 2]);
            if (form.ShowDialog() == DialogResult.OK)
            {
                return form.WriteValues();
            }
            else
            {
                return arr;
            }
        }

        /// <summary>
        /// Each zone has a three-register block for atmosphere at p_off + 271 and for temperature
        /// at p_off + 256, with the loop at +1 and the zone number at +2, plus one offset register
        /// per zone at p_off + 301 and p_off + 296. For sub_idx 2 the atmosphere loop is p_off +
        /// 278 and its zone p_off + 279.
        /// </summary>
        private List<DataPair> EditZoneAssignment(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> arr = new List<DataPair>();
            List<string> items = new List<string>();
            switch (idx)
            {
                case (0):  // atm loop #
                    // The list is three local loops followed by one entry per instrument, num_inst
                    // of them, so entries from the fourth onward exist only when num_inst is above
                    // zero.
                    items.Add("Loop 1");
                    items.Add("Loop 2");
                    items.Add("Loop 3");

                    for (int i = 0; i < num_inst; i++)
                    {
                        items.Add("Instrument " + (i + 1).ToString());
                    }

                    Configurator.frmEditList f = new Configurator.frmEditList(ref data, p_off + 271 + 1 + sub_idx * 3, -1, 16, items);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (1):  // atm zone #
                    arr = _df.EditNumber("Enter atm zone number", p_off + 271 + 2 + sub_idx * 3, 0, 0, 5);
                    break;
                case (2):   // atm zone offset
                    // The offset's arguments depend on the type in data[p_off + Inst_SU]: rem_com
                    // edits with 2 and a range of -100 to 100, any other type with 0 and -32000 to
                    // 32000.
                    if ((BrasaTec.Recipe.SPP2Type)data[p_off + BrasaTec9215.Inst_SU] == BrasaTec.Recipe.SPP2Type.rem_com)
                    {
                        arr = _df.EditNumber("Enter default atm zone offset", p_off + 301 + sub_idx, 2, -100, 100); // mpcp adjtemp
                    }
                    else
                    {
                        arr = _df.EditNumber("Enter default atm zone offset", p_off + 301 + sub_idx, 0, -32000, 32000); // mpcp adjtemp
                    }                                                                                                   // b7sa 25.5 to -25.5 degrees
                    break;
                case (3):  // temp loop #
                    items.Add("Loop 1");
                    items.Add("Loop 2");
                    items.Add("Loop 3");

                    for (int i = 0; i < num_inst; i++)
                    {
                        items.Add("Instrument " + (i + 1).ToString());
                    }


                    // f was declared in case 0 and is reused here through the shared switch scope;
                    // the list is rebuilt the same way as for the atmosphere loop.
                    f = new Configurator.frmEditList(ref data, p_off + 256 + 1 + sub_idx * 3, -1, 16, items);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        arr = f.WriteValues();
                    }
                    break;
                case (4):  // temp zone #
                    arr = _df.EditNumber("Enter temp zone number", p_off + 256 + 2 + sub_idx * 3, 0, 0, 5);
                    break;
                case (5):  // temp zone offset
                    arr = _df.EditNumber("Enter default temp zone offset", p_off + 296 + sub_idx, 0, -32000, 32000);
                    break;
                default:
                    return new List<DataPair>();
            }
            return arr;
        }        
    }
}
