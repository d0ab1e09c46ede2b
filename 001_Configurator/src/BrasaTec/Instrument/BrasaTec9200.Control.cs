/*
 * Builds the register poll list, the menu names and a table of vacuum gauge codes in the
 * constructor, then answers the base class's queries by reading fixed offsets from a polled
 * short[] register image. Commands go out through Global.I.DC.ConfirmRequest, built in the shared
 * _w list, which each sender clears and refills first. GetMenuDetails maps a menu index to a page
 * builder that turns the register image into name/value rows. While Global.I.PollmapInitialized is
 * false, several builders swap _pollmap for a smaller set of register blocks for their page, call
 * UpdatePollmap and set the flag, so later calls leave the list alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.Recipe;
using Configurator;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9200 : InstrumentBase
    {
        SlaveControllers _sc = new SlaveControllers();
        /// <summary>
        /// Name/code pairs for vacuum gauges; the trailing numbers give each pair's list position,
        /// and the same code string and the same name each appear more than once.
        /// </summary>
        public List<DataPair> vac_gauge_types = new List<DataPair>();

        public BrasaTec9200()
            : base()
        {
            Version = 0;
            // Adds block starts 0, 100, 200 and so on up to (modeE - 1) * 100, one per step of the
            // loop.
            for (int i = 0; i < modeE; i++)
            {
                _pollmap.Add(i * 100);
            }
            // After the stepped blocks come the named and literal block starts; every member of
            // this list is a register offset into the polled image.
            _pollmap.Add(programbuffer);
            _pollmap.Add(Slave_instrument_data);
            _pollmap.Add(VC_Output0);
            _pollmap.Add(VAC_com_stat);
            _pollmap.Add(BrasaTec_ai);
            _pollmap.Add(Cal_back);
            _pollmap.Add(Zero_SP_Ctrl);
            _pollmap.Add(9100);
            _pollmap.Add(100);
            _pollmap.Add(9200);
            _pollmap.Add(9300);
            _pollmap.Add(BO_data);
            _pollmap.Add(PT_data);
            _pollmap.Add(BO_date_time);
            _pollmap.Add(16100);
            _pollmap.Add(Curve_Data);

            // As in the page builders below, UpdatePollmap follows each change to _pollmap.
            UpdatePollmap();

            // The position of each name is its menu index, and GetMenuDetails uses the same
            // numbers in its switch, so "(menu)" at 0 goes to ProgramDisplay and "Instrument
            // Calculation" at 37 goes to InstrumentCalculations; inserting or moving a name here
            // shifts every later page.
            _menuitems.Add("(menu)");
            _menuitems.Add("Burnoff");
            _menuitems.Add("Slave Instruments");
            _menuitems.Add("Auxiliary Analog Input");           //3
            _menuitems.Add("Manual Event Control");             //4            
            _menuitems.Add("Probe Burnoff Setup");              //5
            _menuitems.Add("PID Loop Setup");                   //6
            _menuitems.Add("Event Run Program Setup");          //7
            _menuitems.Add("Zone/Load TC Setup");               //8
            _menuitems.Add("Port Setup");                       //9
            _menuitems.Add("Slave Instrument Setup");           //10
            _menuitems.Add("Zone Assignments");                 //11
            _menuitems.Add("Furnace Setup");                    //12
            _menuitems.Add("Default Wait Limits");              //13
            _menuitems.Add("Furnace Name");                     //14
            _menuitems.Add("Alarm Setup");                      //15
            _menuitems.Add("Relay Assignments");                //16
            _menuitems.Add("Relay Setpoints");                  //17
            _menuitems.Add("Analog Input Setup");               //18
            _menuitems.Add("Analog Output Setup");              //19        
            _menuitems.Add("Passcode and Alarm");               //20
            _menuitems.Add("IP Address");                       //21
            _menuitems.Add("Event Control");                    //22
            _menuitems.Add("Valve Setup");                      //23
            _menuitems.Add("Valve Inputs");                     //24
            _menuitems.Add("Set Menu Security");                //25
            _menuitems.Add("Custom Curves");                    //26
            _menuitems.Add("Alternate PID Setup");              //27
            _menuitems.Add("BrasaTec Analog Input Setup");           //28
            _menuitems.Add("BrasaTec Configuration and Calibration");//29
            _menuitems.Add("Aux Input Offset Correction");      //30            
            _menuitems.Add("Aux Setpoint Configuration");       //31
            _menuitems.Add("TC Extension Correction Curves");   //32            
            _menuitems.Add("Tuning Assistant");                 //33            
            _menuitems.Add("DF1 Configuration");                //34
            _menuitems.Add("Generic Mapping Setups");           //35
            _menuitems.Add("Analog Input Correction Curves");   //36
            _menuitems.Add("Instrument Calculation");           //37

            // The blank pair holds position 0, so the trailing position numbers start at 1 with
            // the first real gauge.
            vac_gauge_types.Add(new DataPair("", ""));//0
            vac_gauge_types.Add(new DataPair("dual diaphragm", "4969"));//1
            vac_gauge_types.Add(new DataPair("dual tc", "5065"));//2
            vac_gauge_types.Add(new DataPair("1 hot cath/J", "5168"));//3
            vac_gauge_types.Add(new DataPair("1 hot cath/EB", "5169"));//4
            vac_gauge_types.Add(new DataPair("dual conv", "5265"));//5
            vac_gauge_types.Add(new DataPair("1 cold cath", "5566"));//6
            vac_gauge_types.Add(new DataPair("1 cold cath", "5569"));//7
            vac_gauge_types.Add(new DataPair("1 cold cath", "5570"));//8
            vac_gauge_types.Add(new DataPair("7ER/7FR int", "5570"));//9
            vac_gauge_types.Add(new DataPair("4 relay ProcCtrl", "8380"));//10
        }

        #region generic sharedN9000 functions

        public override bool Programmable() { return true; }

        /// <summary>
        /// Returns the recipe_edit_buffer offset and the number 12, both converted to strings, as a
        /// name/value pair.
        /// </summary>
        public override DataPair ProgramBuffer()
        { 
            return new DataPair(recipe_edit_buffer.ToString(), 12.ToString()); 
        }

        /// <summary>
        /// Register 12 holds the process variable type; GetProcessData, ActiveLoops,
        /// GetSubmenuDetails and the page builders all branch on this same register.
        /// </summary>
        public override PVTType GetPVTType(ref short[] data)
        {
            return (PVTType)data[12];
        }

        public override BrasaTec.Recipe.SPPType GetSPPType(ref short[] data)
        {
            return (BrasaTec.Recipe.SPPType)data[SPP_type];
        }

        /// <summary>
        /// Returns four values per loop: process value, setpoint, output and auto/manual. Loop 1
        /// takes its value from register 100, and any loop number other than 1 or 3 falls through
        /// to the second-loop registers.
        /// </summary>
        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            List<short> ret = new List<short>();
            switch(loop)
            {
                case 1:
                    ret.Add(data[100]);
                    ret.Add(data[SPP_pc_sp]);
                    ret.Add(data[SPP_pc_po]);
                    ret.Add(data[auto_man]);//auto(1)/man(0)
                    break;
                // Loop 3 returns data only for the three-loop types, or for a nitrider whose bits
                // 9 and 10 of register 13 read 1 or 3; every other type leaves the list empty.
                case 3:
                    switch ((PVTType)data[12])
                    {
                        case PVTType.multiloop:
                        case PVTType.carbon_dtc:
                        case PVTType.cascade:
                            ret = GetRawProcessData(3, ref data);
                            break;
                        // The shift binds tighter than the mask, so this reads (data[13] >> 9) &
                        // 3; for example 0x0200 gives 1 and includes loop 3, while 0x0400 gives 2
                        // and returns an empty list.
                        case PVTType.nitrider:
                            if (((((short)data[13]) >> 9 & 3) == 1) ||
                                ((((short)data[13]) >> 9 & 3) == 3))
                            {
                                ret = GetRawProcessData(3, ref data);
                            }
                            break;
                    }
                    break;
                case 2:
                default:
                    ret.Add(data[SPP_tc_act]);
                    ret.Add(data[SPP_tc_sp]);
                    ret.Add(data[SPP_tc_po]);
                    ret.Add(data[Sec_auto_man]);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Reads the per-loop process, setpoint, output and auto/manual registers directly; any
        /// loop number other than 1, 2 or 3 returns an empty list.
        /// </summary>
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> ret = new List<short>();
            switch (loop)
            {
                case 1:
                    ret.Add(data[Process_var]);
                    ret.Add(data[Setpoint]);
                    // The output register is divided by modeE with integer division, so any
                    // remainder is dropped before the cast to short.
                    ret.Add((short)(data[output_percent] / modeE));
                    ret.Add(data[auto_man]);//auto(1)/man(0)
                    break;
                case 2:
                    ret.Add(data[Sec_Process_var]);
                    ret.Add(data[Sec_Setpoint]);
                    ret.Add((short)(data[Sec_output_percent] / modeE));
                    ret.Add(data[Sec_auto_man]);
                    break;
                case 3:
                    ret.Add(data[Thrd_Process_var]);
                    ret.Add(data[Thrd_Setpoint]);
                    ret.Add((short)(data[Thrd_output_percent] / modeE));
                    ret.Add(data[Thrd_auto_man]);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The result holds Sec_Reset words copied from programbuffer onward, followed by six
        /// programmer status words, so its length is Sec_Reset + 6.
        /// </summary>
        public override List<short> GetRecipeControlData(ref short[] data)
        {
            List<short> control_data = new List<short>();
            for (int i = 0; i < Sec_Reset; i++)
            {
                control_data.Add(data[programbuffer + i]);
            }
            control_data.Add(data[SPP_prog_num_st]);
            control_data.Add(data[SPP_run_time]);
            control_data.Add(data[SPP_soak_timer]);
            control_data.Add(data[SPP_alarm_value]);
            control_data.Add(data[SPP_total_rem_time]);
            control_data.Add(data[prog_hold]);
            return control_data;
        }

        /// <summary>
        /// Copies the 12 consecutive registers that start at IP_addr, in order.
        /// </summary>
        public override List<short> GetIPData(ref short[] data)
        {
            List<short> ip = new List<short>();
            for (int i = 0; i < 12; i++)
            {
                ip.Add(data[IP_addr + i]);
            }
            return ip;
        }

        /// <summary>
        /// Sends the list with start offset IP_addr and returns the ConfirmRequest result; the list
        /// length is not checked here.
        /// </summary>
        public override bool PutIPData(List<short> ip)
        {
            return Global.I.DC.ConfirmRequest(IP_addr, ip);
        }

        #region program control
        /// <summary>
        /// A recipe counts as running only when the program/step register is strictly above
        /// AIB_TC_ext1_T5; a value equal to it counts as stopped.
        /// </summary>
        public override bool RecipeRunning(ref short[] data)
        {
            if (data[SPP_prog_num_st] > AIB_TC_ext1_T5)
                return true;
            return false;
        }

        /// <summary>
        /// Sends two words to prog_ctrl: the caller's program/step value, then the load_TC_enable
        /// constant.
        /// </summary>
        public override void StartRecipe(short p_num_step)
        {
            _w.Clear();
            _w.Add(p_num_step);
            _w.Add((short)load_TC_enable);
            Global.I.DC.ConfirmRequest(prog_ctrl, _w);
        }

        /// <summary>
        /// Advance, hold, resume and stop all write one word to register 435, and only the constant
        /// sent differs, so the four must stay distinct.
        /// </summary>
        public override void AdvanceRecipe()
        {
            _w.Clear();
            _w.Add((short)SPP_prb_tc);
            Global.I.DC.ConfirmRequest(435, _w);
        }

        /// <summary>
        /// Hold is reported only while a recipe is running and prog_hold is exactly 1; any other
        /// value there reads as not held.
        /// </summary>
        public override bool RecipeInHold(ref short[] data)
        {
            if (data[SPP_prog_num_st] > AIB_TC_ext1_T5 && data[prog_hold] == 1)
                return true;
            return false;
        }

        public override void HoldRecipe()
        {
            _w.Clear();
            _w.Add((short)def_limit_t);
            Global.I.DC.ConfirmRequest(435, _w);
        }

        public override void ResumeRecipe()
        {
            _w.Clear();
            _w.Add((short)Dig_IN3_assign);
            Global.I.DC.ConfirmRequest(435, _w);
        }

        public override void StopRecipe()
        {
            _w.Clear();
            _w.Add((short)Relay3_assign);
            Global.I.DC.ConfirmRequest(435, _w);
        }
        
        public override short SoakTime(ref short[] data)
        {
            return data[SPP_soak_timer];
        }

        public override short ProgrammerAlarm(ref short[] data)
        {
            return data[SPP_alarm_value];
        }

        /// <summary>
        /// Reads the live image in Global.I.ActiveDevice rather than a passed array, takes a
        /// follow-up action that depends on the alarm kind, and always finishes by writing 0 to
        /// SPP_alarm_value.
        /// </summary>
        public override void ClearProgrammerAlarm()
        {
            _w.Clear();
            if (Global.I.ActiveDevice.data[SPP_alarm_value] == SPP_h_fact)//hours
            {
                // Integer division turns the program/step register into a step number, and each
                // step record is four words from programbuffer; for step 2 the check reads
                // programbuffer + 12 and programbuffer + 15.
                int nstep = Global.I.ActiveDevice.data[SPP_prog_num_st] / AIB_TC_ext1_T5;
                // The soak timer is reloaded only if the step's marker word equals AD1_fil_time
                // and its time word is positive; step 0 is skipped.
                if (nstep > 0 && Global.I.ActiveDevice.data[programbuffer + (nstep * 4) + 4] == AD1_fil_time
                    && Global.I.ActiveDevice.data[programbuffer + (nstep * 4) + 7] > 0)
                {
                    _w.Add(Global.I.ActiveDevice.data[programbuffer + (nstep * 4) + 7]);// set programmer soak timer
                    Global.I.DC.ConfirmRequest(SPP_soak_timer, _w);
                    // Clearing _w here makes the final write below carry only the single 0.
                    _w.Clear();
                }
            }
            else if (Global.I.ActiveDevice.data[SPP_alarm_value] == SPP_Q_time)//quench
            {
                // For the quench alarm kind, writes 1 to hold_timer before the alarm is cleared.
                _w.Add((short)1);
                Global.I.DC.ConfirmRequest(hold_timer, _w);
                _w.Clear();
            }
            _w.Add((short)0);
            Global.I.DC.ConfirmRequest(SPP_alarm_value, _w);
        }

        /// <summary>
        /// Writes the one-word time to the soak timer without checking its range; SetQuenchTime
        /// does the same for the quench timer.
        /// </summary>
        public override void SetSoakTime(short time)
        {
            _w.Clear();
            _w.Add(time);
            Global.I.DC.ConfirmRequest(SPP_soak_timer, _w);
        }

        public override void SetQuenchTime(short time)
        {
            _w.Clear();
            _w.Add(time);
            Global.I.DC.ConfirmRequest(SPP_Q_timer, _w);
        }

        #endregion

        private string VacGauge(short value)
        {
            foreach (DataPair dp in this.vac_gauge_types)
            {
                if (value == Convert.ToInt16(dp.value))
                {
                    return dp.name;                        
                }
            }
            return "";
        }

        /// <summary>
        /// The factory default offset is the FD_log register.
        /// </summary>
        public override int SetFactoryDefaultOffset()
        {
            return FD_log;
        }
        /// <summary>
        /// Returns 3 by default and 7 under the same type test that GetProcessData uses to decide
        /// whether loop 3 has data.
        /// </summary>
        public override int ActiveLoops(ref short[] data)
        {
            int pll = 3;
            switch ((PVTType)data[12])
            {
                case PVTType.multiloop:
                case PVTType.carbon_dtc:
                case PVTType.cascade:
                    pll = 7;
                    break;
                case PVTType.nitrider:
                    if (((((short)data[13]) >> 9 & 3) == 1) ||
                        ((((short)data[13]) >> 9 & 3) == 3))
                    {
                        pll = 7;
                    }
                    break;
            }
            return pll;
        }

        #endregion

        #region Menu

        /// <summary>
        /// Exposes the live list object, so a caller that edits it changes what the page builders
        /// and UpdatePollmap work on.
        /// </summary>
        public List<int> Pollmap
        {
            get { return this._pollmap; }
        }

        /// <summary>
        /// Filtering by login level and controller is delegated to _df, using the full _menuitems
        /// list.
        /// </summary>
        public override List<DataPair> GetMenuItems(LoginLevel ll, Controller c)
        {
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        /// <summary>
        /// Pairs every menu name with its index as text, so the value can be fed back into
        /// GetMenuDetails.
        /// </summary>
        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> dps = new List<DataPair>();
            for (int i = 0; i < _menuitems.Count; i++)
            {
                dps.Add(new DataPair(_menuitems[i], i.ToString()));
            }
            return dps;
        }

        /// <summary>
        /// Keeps the caller's order and any repeated indices, and silently drops indices below 0 or
        /// past the end of _menuitems.
        /// </summary>
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> dps = new List<DataPair>();
            foreach (int m in menu)
            {
                if (m > -1 && m < _menuitems.Count)
                    dps.Add(new DataPair(_menuitems[m], m.ToString()));
            }
            return dps;
        }

        /// <summary>
        /// Gives each login level a run of indices from 0; a level not handled here gets an empty
        /// menu.
        /// </summary>
        public override List<int> GetDefaultMenu(LoginLevel ll)
        {
            List<int> menu = new List<int>();
            switch (ll)
            {
                // Not-logged-in users get indices 0 to 2 only.
                case LoginLevel.NLI:
                    for (int t = 0; t < 3; t++)
                    {
                        menu.Add(t);
                    }
                    break;
                // Supervisors get every index below modeE.
                case LoginLevel.supervisor:
                    for (int entryid = 0; entryid < modeE; entryid++)
                    {
                        menu.Add(entryid);
                    }
                    break;
                // Administrators and the top level get every index, up to the last name in
                // _menuitems.
                case LoginLevel.administrator:
                case LoginLevel.uberuser:
                    for (int entryid = 0; entryid < _menuitems.Count; entryid++)
                    {
                        menu.Add(entryid);
                    }
                    break;
            }
            return menu;
        }

        /// <summary>
        /// selection is passed only to pages that have a submenu in GetSubmenuDetails; only
        /// ManualEvent, AuxInstruments, AuxAnalogInput and GenericTables receive the controller.
        /// </summary>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Controller c)
        {
            switch (menuidx)
            {
                case 0: return ProgramDisplay(ref data);             
                case 1: return Burnoff(ref data);              
                case 2: return AuxInstruments(ref data, c);              
                case 3: return AuxAnalogInput(ref data, c);              
                case 4: return ManualEvent(ref data, ref c);                
                case 5: return ProbeSetup(ref data);               
                case 6: return PIDSetup(ref data, selection);                
                case 7: return EventRunProgramSetup(ref data);                
                case 8: return LoadTCSetup(ref data);                
                case 9: return PortSetup(ref data);               
                case 10: return InstrumentSetup(ref data);                
                case 11: return ZoneAssignment(ref data, selection);                
                case 12: return FurnaceSetup(ref data);               
                case 13: return WaitLimits(ref data);                
                case 14: return FurnaceName(ref data);                
                case 15: return AlarmSetup(ref data, selection);                
                case 16: return RelayAssignment(ref data);                
                case 17: return RelaySetpoints(ref data);                
                case 18: return InputSetup(ref data, selection);                
                case 19: return OutputSetup(ref data, selection);                
                case 20: return Passcode(ref data);                
                case 21: return IPAddress(ref data);                
                case 22: return EventControl(ref data);
                case 23: return ValveSetup(ref data, selection);
                case 24: return ValveInputs(ref data, selection);
                case 25: return MenuSecurity(ref data);
                case 26: return CurveEntry(ref data, selection);
                case 27: return AlternatePID(ref data, selection);
                case 28: return AISetup(ref data, selection);
                case 29: return AICalibration(ref data);
	            case 30: return ADAMOffset(ref data);
                case 31: return AuxSPConfig(ref data);
                case 32: return TCCorrectionCurves(ref data);
                case 33: return TuningAssistant(ref data);
                case 34: return DF1Setup(ref data);
                case 35: return GenericTables(ref data, c);
                case 36: return AICorrectionCurves(ref data);
                case 37: return InstrumentCalculations(ref data);
	            // Unknown indices return an empty row list rather than throwing.
	            default: return new List<DataPair>();
            }
        }

        /// <summary>
        /// Returns the submenu labels for the menu indices that take a selection; any other index
        /// gets an empty list.
        /// </summary>
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> submenu = new List<string>();
            switch (menuidx)
            {
                // The PID page labels follow the process type in register 12; a type without its
                // own case gets the carbon and temperature pair.
                case 6:
                    switch ((PVTType)data[12])
                    {
                        case PVTType.dewpoint:
                            submenu.Add("Loop 1 -Dewpoint");                            
                            submenu.Add("Loop 2 - Temp");
                            break;
                        case PVTType.oxygen:
                            submenu.Add("Loop 1 - Oxygen");
                            submenu.Add("Loop 2 - Temp");
                            break;
                        case PVTType.millivolts:
                            submenu.Add("Loop 1 - mV");
                            submenu.Add("Loop 2 - Temp");
                            break;
                        case PVTType.multiloop:
                            submenu.Add("Loop 1");
                            submenu.Add("Loop 2");
                            submenu.Add("Loop 3");
                            break;
                        case PVTType.vacuum:
                            submenu.Add("Loop 1 - Temp");
                            submenu.Add("Loop 2 - Vacuum");
                            break;
                        case PVTType.nitrider:
                            submenu.Add("Loop 1 - Kn/Dissoc");
                            submenu.Add("Loop 2 - Temp");
                            submenu.Add("Loop 3 - Backpressure");
                            break;
                        case PVTType.cascade:
                            submenu.Add("Loop 1");
                            submenu.Add("Loop 2 - Furnace");
                            submenu.Add("Loop 3 - Load");
                            break;
                        case PVTType.carbon_dtc:
                            submenu.Add("Loop 1 - Carbon");
                            submenu.Add("Loop 2 - Temp");
                            submenu.Add("Loop 3 - Temp");
                            break;
                        default:
                            submenu.Add("Loop 1 - Carbon");
                            submenu.Add("Loop 2 - Temp");
                            break;
                    }                    
                    break;
                case 11:
                    for (int iasgn = 0; iasgn < 5; iasgn++ )
                    {
                        submenu.Add("Assignment " + (iasgn + 1).ToString());
                    }
                    break;
                case 15:
                    for (int i = 1; i <= 3; i++)
                    {
                        submenu.Add("Alarm " + i.ToString());
                    }
                    submenu.Add("Thermocouple Check");
                    break;
                case 18:
                    for (int i = 1; i <= 3; i++)
                    {
                        submenu.Add("Input " + i.ToString());
                    }
                    break;
                case 19:
                    // Six outputs are listed when register 0 is above AOut5_rng, otherwise two.
                    if (data[0] > AOut5_rng)
                    {
                        for (int i = 1; i <= 6; i++)
                        {
                            submenu.Add("Output " + i.ToString());
                        }
                    }
                    else 
                    {
                        for (int i = 1; i <= 2; i++)
                        {
                            submenu.Add("Output " + i.ToString());
                        }
                    }
                    break;
                case 24:
                    for (int i = 1; i <= 4; i++)
                    {
                        submenu.Add("Valve " + i.ToString());
                    }
                    break;
                case 26:
                    for (int j = 1; j <= 5; j++)
                    {
                        submenu.Add("Curve " + j.ToString());
                    }
                    break;
                case 27:
                    for (int k = 1; k <= 16; k++)
                    {
                        submenu.Add("PID " + k.ToString());
                    }
                    submenu.Add("LP1 set 1");
                    submenu.Add("LP1 set 2");
                    submenu.Add("LP1 set 3");
                    submenu.Add("LP2 set 1");
                    submenu.Add("LP2 set 2");
                    submenu.Add("LP2 set 3");
                    submenu.Add("LP3 set 1");
                    submenu.Add("LP3 set 2");
                    submenu.Add("LP3 set 3");
                    break;
                case 28:
                    for (int m = 1; m <= 8; m++)
                    {
                        submenu.Add("Module " + m.ToString());
                    }
                    break;
            }
            return submenu;
        }

        /// <summary>
        /// Rebuilds the poll list from a base set of blocks; callers hold the _pollmap lock while
        /// it runs.
        /// </summary>
        private void StandardMap()
        {
            _pollmap.Clear();
            _pollmap.Add(0);//product
            _pollmap.Add(100);//loop 1
            _pollmap.Add(IN1_value);
            _pollmap.Add(product_ID);
            _pollmap.Add(BrasaTec_ai);//brasatec
            _pollmap.Add(programbuffer);
            // The extra blocks depend on register 12 of the active device's image, not on any
            // passed array: VC_Output0 is added only for type 7 and VAC_com_stat only for type 5.
            if (Global.I.ActiveDevice.data[12] == 7)//valve
            {
                _pollmap.Add(VC_Output0);
            }
            if (Global.I.ActiveDevice.data[12] == 5)//vacuum
            {
                _pollmap.Add(VAC_com_stat);
            }
            UpdatePollmap();
        }

        /// <summary>
        /// Always returns an empty row list; its only effect is to install StandardMap the first
        /// time after the poll flag is cleared.
        /// </summary>
        private List<DataPair> ProgramDisplay(ref short[] data)
        {
            List<DataPair> display = new List<DataPair>();
            // The flag is set after the list is replaced, so the poll set changes once per flag
            // reset and not on every refresh.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                Global.I.PollmapInitialized = true;
            }
            
            return display;
        }

        /// <summary>
        /// Builds a fixed sequence of rows: three action rows, the next-burnoff timer, a status
        /// group of six rows, two date rows and four results of the last test.
        /// </summary>
        private List<DataPair> Burnoff(ref short[] data)
        {
            List<DataPair> burnoff = new List<DataPair>();
            // The probe sequence register selects the status text: 1 to 3 is burnoff, 4 or 5
            // burnoff recovery, 6 or 7 impedance test, 8 and above impedance recovery.
            int prog_stat = data[Probe_seq];
            burnoff.Add(new DataPair("Burnoff", ""));
            burnoff.Add(new DataPair("Impedance Test", ""));
            burnoff.Add(new DataPair("Cancel", ""));

            burnoff.Add(new DataPair("Next Burnoff In", data[BO_int_tmr].ToString()));
         
            // Zero or negative means idle; both branches add six rows, so the rows after them keep
            // the same positions.
            if (prog_stat > 0)
            {
                if (prog_stat <= 3)
                    burnoff.Add(new DataPair("Test Status", "Burnoff"));
                else if (prog_stat <= 5)
                    burnoff.Add(new DataPair("Test Status", "Burnoff recovery"));
                else if (prog_stat <= 7)
                    burnoff.Add(new DataPair("Test Status", "Impedance test"));
                else
                    burnoff.Add(new DataPair("Test Status", "Impedance recovery"));

                burnoff.Add(new DataPair("Timer (sec)", data[Probe_timer].ToString()));
                burnoff.Add(new DataPair("mV", data[PB_MV_U].ToString()));
                burnoff.Add(new DataPair("TC", data[PB_TC_U].ToString()));
                burnoff.Add(new DataPair("Start mV", data[Probe_st_MV].ToString()));
                burnoff.Add(new DataPair("Start TC", data[Probe_st_TC].ToString()));
            }
            else
            {
                // While idle, the live readings show as blank values instead of stale register
                // contents.
                burnoff.Add(new DataPair("Test Status", "idle"));
                burnoff.Add(new DataPair("Timer (sec)", ""));
                burnoff.Add(new DataPair("mV", ""));
                burnoff.Add(new DataPair("TC", ""));
                burnoff.Add(new DataPair("Start mV", ""));
                burnoff.Add(new DataPair("Start TC", ""));
            }
            // Each date is checked with DTValid before it is built, and the catch also turns any
            // DateTime exception into "invalid".
            try
            {
                // The date is packed two bytes per register: the high byte of Probe_st_DT plus
                // 1900 is the year and its low byte the month, register 155 holds day and hour,
                // and register 156 holds minute and second.
                if (DTValid(data[Probe_st_DT] / 256 + 1900, data[Probe_st_DT] % 256, data[155] / 256, data[155] % 256, data[156] / 256, data[156] % 256))
                {
                    burnoff.Add(new DataPair("Last Burnoff", new DateTime(data[Probe_st_DT] / 256 + 1900, data[Probe_st_DT] % 256, data[155] / 256, data[155] % 256, data[156] / 256, data[156] % 256).ToString()));
                }
                else
                {
                    burnoff.Add(new DataPair("Last Burnoff", "invalid"));
                }
            }
            catch
            {
                burnoff.Add(new DataPair("Last Burnoff", "invalid"));
            }
            // Same packing as above, using Probe_Imp_DT with registers 160 and 161.
            try
            {
                if (DTValid(data[Probe_Imp_DT] / 256 + 1900, data[Probe_Imp_DT] % 256, data[160] / 256, data[160] % 256, data[161] / 256, data[161] % 256))
                {
                    burnoff.Add(new DataPair("Last Impedance Test", new DateTime(data[Probe_Imp_DT] / 256 + 1900, data[Probe_Imp_DT] % 256, data[160] / 256, data[160] % 256, data[161] / 256, data[161] % 256).ToString()));
                }
                else
                {
                    burnoff.Add(new DataPair("Last Impedance Test", "invalid"));
                }
            }
            catch
            {
                burnoff.Add(new DataPair("Last Impedance Test", "invalid"));
            }
            // These last-test values are shown as raw register numbers with no scaling.
            burnoff.Add(new DataPair("Last Recovery", data[Probe_rec_time].ToString()));
            burnoff.Add(new DataPair("Last Min mV", data[Probe_BO_MV].ToString()));
            burnoff.Add(new DataPair("Last Impedance", data[Probe_Imp_K].ToString()));
            burnoff.Add(new DataPair("Last Max TC", data[Probe_BO_TC].ToString()));

            // On the first call after the flag is cleared, polling is cut to the loop block,
            // def_limit_LTC and the program buffer; here UpdatePollmap runs after the flag is set
            // and outside the lock.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(100);
                    _pollmap.Add(def_limit_LTC);
                    _pollmap.Add(programbuffer);
                }
                Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return burnoff;
        }

        /// <summary>
        /// Slave instrument rows come from _df; this method picks the status offset and sets up
        /// polling.
        /// </summary>
        private List<DataPair> AuxInstruments(ref short[] data, Controller c)
        {
            // COM_statX is the default status offset, and com_stat is used when register 0 is
            // below Probe_TC_PT.
            int timeoffset = COM_statX;
            if (data[0] < Probe_TC_PT)
            {
                timeoffset = com_stat;
            }
            // The 25 and SL_PV1 arguments are passed to _df unchanged.
            List<DataPair> aux = _df.AuxInstruments(c, 25, timeoffset, SL_PV1);

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(def_limit_LTC);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
                Global.I.PollmapInitialized = true;
            }
            return aux;
        }

        /// <summary>
        /// Lists three auxiliary inputs first, then the module inputs laid out per data[modeE], and
        /// sets this page's poll list.
        /// </summary>
        private List<DataPair> AuxAnalogInput(ref short[] data, Controller c)
        {
            List<DataPair> aai = new List<DataPair>();
            int ad = 0;//adam counter
            string desc="";
            // For vacuum type 5, each input's config word sits at 16 + 5 * i, and its format word
            // at 20 + 5 * i.
            if( data[12] == 5)//vacuum
            {
                for (int i = 0; i < 3; i++)
                {
                    // Config values below 16 are formatted as ordinary scaled values.
                    if (data[16 + (i * 5)] < 16)
                    {
                        aai.Add(new DataPair("Input "+(i+1).ToString(),  _df.FormatData(data[IN1_value + i], data[20 + (i * 5)])));
                    }
                    else
                    {
                        // Higher config values are shown as 10 raised to (value / 1000) in
                        // scientific notation; a register value of -3000 gives 1.00e-003.
                        aai.Add(new DataPair("Input " + (i + 1).ToString(), Math.Pow(10, Convert.ToDouble(data[IN1_value + i]) / 1000).ToString("e2")));
                    }
                }
            }
            else
            {
                // For other types all three inputs use the scaled formatting, with the format word
                // at 20 + 5 * i.
                for (int i = 0; i < 3; i++)
                {
                    aai.Add(new DataPair("Input " + (i + 1).ToString(), _df.FormatData(data[IN1_value + i], data[20 + (i * 5)])));
                }
            }
            // The layout depends on data[modeE]. Value 3 groups inputs by BrasaTecAIInputs, and
            // anything else groups them 8 per module.
            switch (data[modeE])
            {
                // Each channel takes its name from the controller's descriptor list when that
                // entry exists and is not empty, and otherwise from "TC " and its 1-based number.
                case 3://dpk, dtc
                    for (int i = 0; i < BrasaTecAIInputs * 8; i++)
                    {
                        if (c.ai_descriptors.Count > i)
                        {
                            if (c.ai_descriptors[i].Length > 0)
                            {
                                desc = c.ai_descriptors[i];
                            }
                            else
                            {
                                desc = "TC " + (i + 1).ToString();
                            }
                        }
                        else
                        {
                            desc = "TC " + (i + 1).ToString();
                        }
                        // The first channel of each module gets a header with module number, comms
                        // status and cold junction value, and ad counts modules; with three inputs
                        // per module, channels 0, 3 and 6 carry the headers for modules 1, 2 and
                        // 3.
                        if (i % BrasaTecAIInputs == 0)
                        {
                            // With three inputs per module, the cold junction reading comes from
                            // Cal_back + BrasaTecAICJ and passes through ConvertCJTemp using the
                            // degree register.
                            if (BrasaTecAIInputs == 3)
                            {
                                aai.Add(new DataPair("[M" + (ad + 1).ToString() + " | " + _df.ComsStatus(data[BrasaTec_ai_status + ad]).value + " | " + ConvertCJTemp(data[Cal_back + BrasaTecAICJ + ad], data[degree]) + "]" + desc
                                    , _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
                            }
                            else
                            {
                                // Otherwise the cold junction register holds tenths, so 253 is
                                // shown as 25.3.
                                aai.Add(new DataPair("[M" + (ad + 1).ToString() + " | " + _df.ComsStatus(data[BrasaTec_ai_status + ad]).value + " | " + (Convert.ToSingle(data[BrasaTec_ai_cj + ad]) / 10f).ToString("0.0") + "]" + desc
                                    , _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
                            }
                            ad++;
                        }
                        else
                        {
                            aai.Add(new DataPair(desc, _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
                        }
                    }
                    break;
                // The default layout covers Alarm2_Setpt channels at eight per module, with the
                // range taken from the low byte of each module's type word.
                default:
                    for (int i = 0; i < Alarm2_Setpt; i++)
                    {
                        if (c.ai_descriptors.Count > i)
                        {
                            if (c.ai_descriptors[i].Length > 0)
                            {
                                desc = c.ai_descriptors[i];
                            }
                            else
                            {
                                desc = "TC " + (i + 1).ToString();
                            }
                        }
                        else
                        {
                            desc = "TC " + (i + 1).ToString();
                        }
                        // ad is raised right after each header, so later rows of the same module
                        // use ad - 1; at channel 9, ad is already 2 and index 1 (module 2) is
                        // read.
                        if (i % 8 == 0)
                        {
                            // A module status of 8 or below shows "bad coms" for its header and
                            // for each of its channels.
                            if (data[BrasaTec_ai_status + ad] > 8)
                            {
                                // When Flow_meter_flag equals the 1-based module number, that
                                // module's rows switch to SCFH labels with flow names from
                                // Flow_name1 + module index.
                                if (data[Flow_meter_flag] != ad + 1)
                                {
                                    aai.Add(new DataPair("[M " + (ad + 1).ToString() + " | " + _df.ADAMRange((short)(data[BrasaTec_ai_type + ad] & 255)) + " | OK |" + (Convert.ToSingle(data[BrasaTec_ai_cj + ad]) / 10f).ToString("0.0") + "] " + desc, _df.ADAMRangeFormat(data[BrasaTec_ai + i], (short)(data[BrasaTec_ai_type + ad] & 255))));
                                }
                                else
                                {
                                    aai.Add(new DataPair("[M " + (ad + 1).ToString() + " | SCFH | OK |" + (Convert.ToSingle(data[BrasaTec_ai_cj + ad]) / 10f).ToString("0.0") + "] IN" + (i + 1).ToString() + " " + _df.ADAMFlowNames(data[Flow_name1 + ad]), _df.ADAMRangeFormat(data[BrasaTec_ai + i], (short)(data[BrasaTec_ai_type + ad] & 255))));
                                }
                            }
                            else
                            {
                                aai.Add(new DataPair("bad coms", ""));
                            }
                            ad++;
                        }
                        else
                        {
                            // Non-header channels check the status of the module whose header was
                            // just added.
                            if (data[BrasaTec_ai_status + (ad - 1)] > 8)
                            {
                                // Here ad already equals the 1-based number of the current module,
                                // so it is compared to the flag without adding 1.
                                if (data[Flow_meter_flag] != ad)
                                {
                                    aai.Add(new DataPair(desc, _df.ADAMRangeFormat(data[BrasaTec_ai + i], (short)(data[BrasaTec_ai_type + (ad - 1)] & 255))));
                                }
                                else
                                {
                                    aai.Add(new DataPair("IN" + (i + 1).ToString() + " " + _df.ADAMFlowNames(data[Flow_name1 + (ad - 1)]), _df.ADAMRangeFormat(data[BrasaTec_ai + i], (short)(data[BrasaTec_ai_type + (ad - 1)] & 255))));
                                }
                            }
                            else
                            {
                                aai.Add(new DataPair("bad coms", ""));
                            }
                        }
                    }
                    break;
            }

            // On the first call after the flag is cleared, polling covers registers 0 and 100, the
            // inputs, the module data, Cal_back and the program buffer.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(BrasaTec_ai);
                    _pollmap.Add(Cal_back);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
                Global.I.PollmapInitialized = true;
            }
            return aai;
        }

        /// <summary>
        /// Shows one row per event bit of SPP_evts_act, using the controller's event name when it
        /// has a non-empty one.
        /// </summary>
        private List<DataPair> ManualEvent(ref short[] data, ref Controller c)
        {
            List<DataPair> mec = new List<DataPair>();
            // Sixteen event rows are always produced, bits 0 to 15; fallback names are zero-based,
            // so bit 0 is "Event 0".
            for (int i = 0; i < 16; i++)
            {
                if (c.output_events.Count > i)
                {
                    if (c.output_events[i].Length > 0)
                    {
                        mec.Add(new DataPair(c.output_events[i], _df.BinaryString(data[SPP_evts_act], i, "ON", "off")));
                    }
                    else
                    {
                        mec.Add(new DataPair("Event " + i.ToString(), _df.BinaryString(data[SPP_evts_act], i, "ON", "off")));
                    }
                }
                else
                {
                    mec.Add(new DataPair("Event " + i.ToString(), _df.BinaryString(data[SPP_evts_act], i, "ON", "off")));
                }
            }
            // The two action rows always follow the 16 event rows, at positions 16 and 17.
            mec.Add(new DataPair("Turn off all events", ""));
            mec.Add(new DataPair("Turn ON all events", ""));
            // Installs StandardMap once after the poll flag is cleared, under the same lock
            // ProgramDisplay uses.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                Global.I.PollmapInitialized = true;
            }
            
            return mec;
        }

        #endregion

    }
}
