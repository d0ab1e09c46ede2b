/*
 * Adapts the BrasaTec9210 instrument to the InstrumentBase interface. Its overrides read process,
 * recipe, IP and generic-instrument values out of a polled short[] register image at fixed
 * offsets, and send writes through Configurator.Global.I.DC.ConfirmRequest. Menu support pairs the
 * _menuitems list built in the constructor with the switch in GetMenuDetails, whose case numbers
 * are the list positions, so the two must change together. Several menu builders replace the
 * _pollmap block list for their screen inside a lock on _pollmap, then call UpdatePollmap after
 * the lock is released. Recipe control, soak and alarm-clearing commands build their payload in
 * the shared _w field, which each call recreates first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Configurator;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9210 : InstrumentBase
    {
        SlaveControllers _sc = new SlaveControllers();

        #region ctor
        /// <summary>
        /// Seeds the poll map with register block start addresses, then fills the menu names. A
        /// name's position in _menuitems is the menuidx that GetMenuDetails and GetSubmenuDetails
        /// switch on. Inserting or reordering a name therefore shifts every later menu.
        /// </summary>
        public BrasaTec9210()
            : base()
        {
            // modeE is used here as a count of leading blocks spaced 100 apart; for example, a
            // value of 3 adds 0, 100 and 200 before the named offsets.
            for(int i = 0; i < modeE; i++)
                _pollmap.Add(i * 100);
            _pollmap.Add(programbuffer);
            _pollmap.Add(Slave_instrument_data);
            _pollmap.Add(1000+600);
            _pollmap.Add(PLC_EVTS_setpoint);
            _pollmap.Add(AIB_TC1);
            _pollmap.Add(2000+200);
            _pollmap.Add(Zero_SP_Ctrl);
            _pollmap.Add(Hi_time_EVT_sel);
            _pollmap.Add(100);
            _pollmap.Add(PID_Data);
            _pollmap.Add(9200+100);
            _pollmap.Add(BO_data);
            _pollmap.Add(PT_data);
            _pollmap.Add(BO_date_time);
            _pollmap.Add(BO_date_time + 2500);
            _pollmap.Add(Curve_Data);
        
            #region menu items init
			// Thirty-six entries, indexes 0 to 35. The trailing numbers mark every fifth index and
			// must match the GetMenuDetails cases.
			_menuitems.Add("(menu)");					//00
			_menuitems.Add("Slave Instruments");		
			_menuitems.Add("Auxiliary Analog Input");	
			_menuitems.Add("Manual Event Control");		
			_menuitems.Add("PID Loop Setup");			
			_menuitems.Add("Event Run Program Setup");	//05
			_menuitems.Add("Zone/Load TC Setup");		
			_menuitems.Add("Port Setup");				
			_menuitems.Add("Slave Instrument Setup");	
			_menuitems.Add("Zone Assignments");			
            _menuitems.Add("Furnace Setup");			//10
			_menuitems.Add("Default Wait Limits");		
			_menuitems.Add("Furnace Name");				
			_menuitems.Add("Alarm Setup");				
			_menuitems.Add("Relay Assignments");		
			_menuitems.Add("Relay Setpoints");			//15
			_menuitems.Add("Analog Input Setup");		
			_menuitems.Add("Analog Output Setup");		
			_menuitems.Add("Passcode and Alarm");		
			_menuitems.Add("IP Address");				
			_menuitems.Add("Event Control");			//20
			_menuitems.Add("Valve Configuration");
			_menuitems.Add("Valve Setup");
			_menuitems.Add("Set Menu Security");		
            _menuitems.Add("Curve Entry");				
            _menuitems.Add("Alternate PID Setup");		//25
            _menuitems.Add("BrasaTec Analog Input Setup");   
            _menuitems.Add("BrasaTec Configuration and Calibration");
            _menuitems.Add("Aux Input Offset Correction");
            _menuitems.Add("Aux Setpoint Configuration");
            _menuitems.Add("TC Extension Correction Curves"); //30
            _menuitems.Add("Tuning Assistant");
            _menuitems.Add("DF1 Configuration");
            _menuitems.Add("Generic Instrument Setups");
            _menuitems.Add("Instrument Calculation");
            _menuitems.Add("DA Bias");                  //35
            #endregion
        }
        #endregion

        #region InstrumentBase overrides

        public override bool Programmable()
        {
            return true;
        }

        public override DataPair ProgramBuffer()
        {
            // The pair holds the recipe_edit_buffer offset and the number 24, both converted to
            // strings.
            return new DataPair(recipe_edit_buffer.ToString(), 24.ToString());
        } 

        public override PVTType GetPVTType(ref short[] data)
        {
            // Word 12 of the register image is cast to the PVT type. GetProcessData and
            // ActiveLoops compare the same word with 7.
            return (PVTType)data[12];
        }

        public override BrasaTec.Recipe.SPPType GetSPPType(ref short[] data)
        {
            return (BrasaTec.Recipe.SPPType)data[SPP_type];
        }

        /// <summary>
        /// Loop 1 returns four display values, with word 100 as the first. Any loop other than 1 or
        /// 3, including 2 and out-of-range numbers, falls to the thermocouple values. Loop 3
        /// returns an empty list unless the type and mode test below passes.
        /// </summary>
        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            List<short> r = new List<short>();

            if (loop == 1)
            {
                r.Add(data[100]);
                r.Add(data[SPP_pc_sp]);
                r.Add(data[SPP_pc_po]);
                r.Add(data[auto_man]);
            }
            else if (loop == 3)
            {
                if (data[12] == 7)
                {
                    // Bits 9 and 10 of Nitrider_mode form a two-bit field. For example, 0x0200
                    // gives 1 and passes, while 0x0400 gives 2 and fails. The same test appears in
                    // ActiveLoops.
                    if (((data[Nitrider_mode] >> 9) & 0x03) == 1 || ((data[Nitrider_mode] >> 9) & 0x03) == 3)
                    {
                        // This replaces r with the four raw loop-3 values and appends the two-bit
                        // mode, giving five entries.
                        r = GetRawProcessData(3, ref data);
                        r.Add((short)((data[Nitrider_mode] >> 9) & 0x03));
                    }
                }

            }
            else
            {
                r.Add(data[SPP_tc_act]);
                r.Add(data[SPP_tc_sp]);
                r.Add(data[SPP_tc_po]);
                r.Add(data[Sec_auto_man]);
            }
            return r;
        }

        /// <summary>
        /// Returns 7 rather than 3 under exactly the condition that makes GetProcessData return
        /// loop-3 data. Callers interpreting the result must treat these two values consistently.
        /// </summary>
        public override int ActiveLoops(ref short[] data)
        {
            int ret = 3;
            if (data[12] == 7)
            {
                if(((data[Nitrider_mode] >> 9) & 0x03) == 1 || ((data[Nitrider_mode] >> 9) & 0x03) == 3)
                    ret = 7;
            }
            return ret;
        }

        /// <summary>
        /// Each of loops 1 to 3 yields PV, setpoint, output and auto/manual, in that order. Any
        /// other loop number yields an empty list.
        /// </summary>
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> r = new List<short>();

            if (loop == 1)
            {
                r.Add(data[Process_var]);
                r.Add(data[Setpoint]);
                // The output word is divided by 10 with integer truncation, so 755 becomes 75 and
                // -5 becomes 0.
                r.Add((short)(data[output_percent] / 10));
                r.Add(data[auto_man]);
            }
            else if (loop == 2)
            {
                r.Add(data[Sec_Process_var]);
                r.Add(data[Sec_Setpoint]);
                r.Add((short)(data[Sec_output_percent] / 10));
                r.Add(data[Sec_auto_man]);
            }
            else if (loop == 3)
            {
                r.Add(data[Thrd_Process_var]);
                r.Add(data[Thrd_Setpoint]);
                r.Add((short)(data[Thrd_output_percent] / 10));
                r.Add(data[Thrd_auto_man]);
            }

            return r;
        }

        /// <summary>
        /// Returns 106 words: the 100 program buffer words followed by program/step, run time, soak
        /// timer, alarm value, total remaining time and hold flag.
        /// </summary>
        public override List<short> GetRecipeControlData(ref short[] data)
        {
            List<short> r = new List<short>();

            for (int i = 0; i < 100; i++)
                r.Add(data[programbuffer + i]);
            r.Add(data[SPP_prog_num_st]);
            r.Add(data[SPP_run_time]);
            r.Add(data[SPP_soak_timer]);
            r.Add(data[SPP_alarm_value]);
            r.Add(data[SPP_total_rem_time]);
            r.Add(data[prog_hold]);


            return r;
        }

		/// <summary>
		/// Reads 12 consecutive words starting at IP_addr. PutIPData writes back to the same start
		/// address.
		/// </summary>
		public override List<short> GetIPData(ref short[] data) 
        {

            List<short> r = new List<short>();

            for (int i = 0; i < 12; ++i)
                r.Add(data[IP_addr + i]);

            return r;
        }

		public override bool PutIPData(List<short> ip)
        {

            // The list is written as given, with no length check, unlike the generic Put methods.
            // The result is whatever ConfirmRequest reports.
            return Configurator.Global.I.DC.ConfirmRequest(IP_addr, ip);
        }

        /// <summary>
        /// The program/step word is treated as running when it is above 2048 or negative. For
        /// example, 2049 counts as running, while 2048 and 0 do not.
        /// </summary>
        public override bool RecipeRunning(ref short[] data)
        {
            if (data[SPP_prog_num_st] > 2048 || data[SPP_prog_num_st] < 0)
                return true;
            return false;
        }

        /// <summary>
        /// Advance, hold, resume and stop each write one word to prog_ctrl + 1; only the constant
        /// written differs. StartRecipe instead writes two words starting at prog_ctrl.
        /// </summary>
        public override void AdvanceRecipe()
        {
            _w = new List<short>();
            _w.Add((short)SPP_prb_tc);
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);
        }

        /// <summary>
        /// The first word is the caller's program/step value; the second is the load_TC_enable
        /// constant, landing at prog_ctrl + 1.
        /// </summary>
        public override void StartRecipe(short p_num_step)
        {
            _w = new List<short>();
            _w.Add(p_num_step);
            _w.Add((short)load_TC_enable);
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl, _w);
        }

        /// <summary>
        /// Hold is reported only while RecipeRunning is true, so a hold flag of 1 with no recipe
        /// running returns false.
        /// </summary>
        public override bool RecipeInHold(ref short[] data)
        {
            if (RecipeRunning(ref data) && data[prog_hold] == 1)
                return true;
            return false;
        }

        public override void HoldRecipe()
        {
            _w = new List<short>();
            _w.Add((short)def_limit_t);
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);

        }

        public override void ResumeRecipe()
        {
            _w = new List<short>();
            _w.Add((short)Dig_IN3_assign );
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);
        }

        public override void StopRecipe()
        {
            _w = new List<short>();
            _w.Add((short)Relay3_assign);
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);
        }

        public override short SoakTime(ref short[] data)
        {
            return data[SPP_soak_timer];
        }
        /// <summary>
        /// Reads the live ActiveDevice image rather than a passed-in array. Valve numbers 0 to 3
        /// select VC_DP1 to VC_DP1 + 3. Any other number falls back to VC_DP1, unless
        /// UsesGlobalValveDP overrides all valves.
        /// </summary>
        public override short GetValveDP(int ValveNumber)
        {
            if (UsesGlobalValveDP)
                return Configurator.Global.I.ActiveDevice.data[VC_disp_DP];
            else if (ValveNumber > -1 && ValveNumber < 4)
                return Configurator.Global.I.ActiveDevice.data[VC_DP1 + ValveNumber];
            else
                return Configurator.Global.I.ActiveDevice.data[VC_DP1];
        }

        public override short ProgrammerAlarm(ref short[] data)
        {
            return data[SPP_alarm_value];
        }

        /// <summary>
        /// Clears the programmer alarm after an optional step that depends on which alarm is
        /// active. The final write of 0 to SPP_alarm_value happens in every case.
        /// </summary>
        public override void ClearProgrammerAlarm()
        {
            _w = new List<short>();
            if (Configurator.Global.I.ActiveDevice.data[SPP_alarm_value] == SPP_h_fact)//H factor out of range.. continue
            {
                // The step is the program/step word divided by 2048. For example, 6149 gives step
                // 3. A negative or sub-2048 value gives 0 or less and skips the soak write.
                int step = Configurator.Global.I.ActiveDevice.data[SPP_prog_num_st]/ 2048;
                if (step > 0)
                {
                    // Each step occupies four program buffer words. For step 3, this compares word
                    // programbuffer + 16, and the soak value comes from programbuffer + 19.
                    if (Configurator.Global.I.ActiveDevice.data[programbuffer + (step * 4) + 4] == AD1_fil_time)
                    {
                        if (Configurator.Global.I.ActiveDevice.data[programbuffer + (step * 4) + 7] > 0)
                        {
                            // Only a positive value from the step is copied into the soak timer;
                            // zero or negative leaves the timer untouched.
                            _w.Add(Configurator.Global.I.ActiveDevice.data[programbuffer + (step * 4) + 7]);
                            Configurator.Global.I.DC.ConfirmRequest(SPP_soak_timer, _w);
                            // _w is emptied after each write so the closing alarm-clear write
                            // sends exactly one word.
                            _w.Clear();
                        }
                    }
                }

            }
            else if (Configurator.Global.I.ActiveDevice.data[SPP_alarm_value] == SPP_Q_time)
            {
                // For the SPP_Q_time alarm, 1 is written to hold_timer before the alarm is
                // cleared.
                _w.Add(1);
                Configurator.Global.I.DC.ConfirmRequest(hold_timer, _w);
                _w.Clear();
            }
            _w.Add((short)0); //clear alarm
            Configurator.Global.I.DC.ConfirmRequest(SPP_alarm_value, _w);
        }
        public override void SetSoakTime(short time)
        {
            _w = new List<short>();
            _w.Add((short)time);
            Configurator.Global.I.DC.ConfirmRequest(SPP_soak_timer, _w);
        }
        /// <summary>
        /// Uses a local list rather than _w, so it does not disturb the shared command buffer.
        /// </summary>
        public override void SetQuenchTime(short time)
        {
            List<short> p = new List<short>();
            p.Add((short)time);
            Configurator.Global.I.DC.ConfirmRequest(SPP_Q_timer, p);
        }

        /// <summary>
        /// Each generic Get first issues a ConfirmRequest read for the block, then returns that
        /// range from Global.I.GetData. Map records are 12 words each, so idx 2 starts at
        /// gen_inst_map + 24.
        /// </summary>
        public override List<short> GetGenericMap(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_inst_map+(idx * 12), 12);
            return Configurator.Global.I.GetData(gen_inst_map + (idx * 12), 12);
        }
        /// <summary>
        /// Each instrument row spans 12 words, made up of four 3-word records. For example, inst 2
        /// and idx 1 address gen_list + 27.
        /// </summary>
        public override List<short> GetGenericList(int inst, int idx)//inst == row, idx == map
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_list + (inst * 12 + idx * 3), 3);
            return Configurator.Global.I.GetData(gen_list + (inst * 12 + idx * 3), 3);
        }
        /// <summary>
        /// IP and block-write records are 5 words per index; idx 3 starts 15 words past the base.
        /// </summary>
        public override List<short> GetGenericIP(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), 5);
            return Configurator.Global.I.GetData(gen_IP_info + (idx * 5), 5);
        }
        public override List<short> GetGenericBlockWrite(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), 5);
            return Configurator.Global.I.GetData(gen_blk_wr + (idx * 5), 5);
        }
        public override int GenericOffset()
        {
            return gen_list;
        }
        /// <summary>
        /// Each generic Put writes only when the list length equals the record size (12, 3 or 5).
        /// Any other length is ignored silently, with no indication to the caller.
        /// </summary>
        public override void PutGenericMap(int idx, List<short> data)
        {
            if (data.Count == 12)
                Configurator.Global.I.DC.ConfirmRequest(gen_inst_map + (idx * 12), data);
        }
        public override void PutGenericList(int inst, int idx, List<short> data)
        {
            if (data.Count == 3)
                Configurator.Global.I.DC.ConfirmRequest(gen_list + (inst * 12 + idx * 3), data);
        }
        public override void PutGenericIP(int idx, List<short> data)
        {
            if (data.Count == 5)
                Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), data);
        }
        public override void PutGenericBlockWrite(int idx, List<short> data)
        {
            if (data.Count == 5)
                Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), data);
        }

        #endregion

        #region private normal instrument manu driven features

        /// <summary>
        /// Unlike the other screen builders, this rebuilds the poll map unconditionally, without
        /// checking PollmapInitialized. It adds the standard blocks, 600, and 16 calculation blocks
        /// at Inst_calc, Inst_calc + 100, and so on up to Inst_calc + 1500.
        /// </summary>
        List<DataPair> InstrumentCalculations(ref short[] data)
        {
            List<DataPair> r = new List<DataPair>();
            lock (_pollmap)
            {
                StandardMap();
                _pollmap.Add(600);
                for (int i = 0; i < 16; i++)
                    _pollmap.Add(Inst_calc + (i*100));
            }
            UpdatePollmap();

            // This row carries the register address and current value, unlike the second row,
            // which carries only the text "click".
            r.Add(new DataPair("Calculation Time (0 = disabled)", data[Inst_calc_enable].ToString(), Inst_calc_enable, data[Inst_calc_enable]));
            
            r.Add(new DataPair("Configure Instrument Calculations", "click"));

            return r;
        }

        public override int SetFactoryDefaultOffset()
        {
            return FD_log;
        }

        #endregion

        #region instrument manu driven features

        /// <summary>
        /// Filtering by login level and controller is delegated to _df, which receives the full
        /// _menuitems list.
        /// </summary>
        public override List<DataPair> GetMenuItems(Configurator.LoginLevel ll, Configurator.Controller c)
        {
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        /// <summary>
        /// Returns every menu name paired with its index as a string, so the value field can be
        /// parsed back into a menuidx.
        /// </summary>
        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> r = new List<DataPair>();
            for (int i = 0; i < _menuitems.Count; i++)
                r.Add(new DataPair(_menuitems[i], i.ToString()));
            return r;
        }

        /// <summary>
        /// Indexes outside 0 to Count - 1 are skipped. Order and duplicates from the input list are
        /// kept.
        /// </summary>
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> r = new List<DataPair>();
            foreach (int idx in menu)
            {
                if (idx > -1 && idx < _menuitems.Count)
                    r.Add(new DataPair(_menuitems[idx], idx.ToString()));
            }
            return r;
        }

        /// <summary>
        /// NLI gets indexes 0 and 1, and supervisor gets 0 to 6. Administrator and uberuser get
        /// every index. Any other login level gets an empty list.
        /// </summary>
        public override List<int> GetDefaultMenu(Configurator.LoginLevel ll)
        {
            List<int> r = new List<int>();

            switch (ll)
            {
                case Configurator.LoginLevel.NLI:

                    for (int i = 0; i < 2; i++)
                        r.Add(i);
                    break;

                case Configurator.LoginLevel.supervisor:

                    for (int i = 0; i < 7; i++)
                        r.Add(i);
                    break;

                case Configurator.LoginLevel.administrator:
                case Configurator.LoginLevel.uberuser:

                    for (int i = 0; i < _menuitems.Count; i++)
                        r.Add(i);
                    break;
            }
            
            return r;
        }

        /// <summary>
        /// Dispatches a menu index to its screen builder. An unknown index returns an empty list.
        /// The selection argument reaches only the builders with submenus, and its meaning comes
        /// from GetSubmenuDetails for the same index.
        /// </summary>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Configurator.Controller c)
        {
            switch (menuidx)
            {
                case 0: //program display
                    return ProgramDisplay(ref data);

                case 1:
                    return AuxInstruments(ref data, c);

                case 2: //auxi input
                    return AuxAnalogInput(ref data, c);

                case 3:
                    return ManualEvent(ref data, ref c);

                case 4: //heating control
                    return PIDSetup(ref data, selection);

                case 5: //event run program setup
                    return EventRunProgramSetup(ref data);

                case 6: //load/tc setup
                    return LoadTCSetup(ref data);

                case 7: //port setup
                    return PortSetup(ref data);

                case 8:
                    return InstrumentSetup(ref data);

                case 9: //zone setup
                    return ZoneAssignment(ref data, selection);

                case 10: //furnace setup
                    return FurnaceSetup(ref data);

                case 11: //furnace time out
                    return WaitLimits(ref data);

                case 12: //furnace name
                    return FurnaceName(ref data);

                case 13: //alarm setup
                    return AlarmSetup(ref data, selection);

                case 14: //relay setup
                    return RelayAssignment(ref data);

                case 15: //relay setpoints
                    return RelaySetpoints(ref data);

                case 16: //analog input
                    return InputSetup(ref data, selection);

                case 17: //analog otput
                    return OutputSetup(ref data, selection);

                case 18: //alarm password
                    return Passcode(ref data);

                case 19: //ip address
                    return IPAddress(ref data);

                case 20:
                    return EventControl(ref data);

                case 21: //valve
                    return ValveSetup(ref data);

                case 22: //valve input config
                    return ValveInputs(ref data, selection);

                case 23: //security
                    return MenuSecurity(ref data);

                case 24:
                    return CurveEntry(ref data, selection);

                case 25:
                    return AlternatePID(ref data, selection);

                case 26:  //BrasaTec Module
                    return AISetup(ref data, selection);

                case 27:
                    return AICalibration(ref data);

                case 28:
                    return ADAMOffset(ref data);

                case 29:
                    return AuxSPConfig(ref data);

                case 30:
                    return TCCorrectionCurves(ref data);

                case 31: //tuning
                    return TuningAssistant(ref data);

                case 32:
                    return DF1Setup(ref data);

                case 33:
                    return GenericInstrumentSetup(ref data);

                case 34:
                    return InstrumentCalculations(ref data);

                case 35:
                    return DABias();

                default:
                    return new List<DataPair>();
            }
        }
        /// <summary>
        /// Returns the submenu labels for the menus that have them. Each label's position is the
        /// selection later passed to GetMenuDetails. Menus not listed return an empty list.
        /// </summary>
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            Configurator.Global.I.DC.ConfirmRequest(0, 1); //to prevent aux analog problems..
            List<string> r = new List<string>();
            switch (menuidx)
            {
                case 4:
                    r.Add("Loop 1 - Kn/Dissoc");
                    r.Add("Loop 2 - Temp");
                    r.Add("Loop 3 - Backpressure");
                    break;

                case 9:
                    for (int i = 0; i < 5; i++)
                        r.Add("Assignment " + (i + 1).ToString());
                    break;

                case 13:
                    for (int i = 1; i <= 3; i++)
                        r.Add("Alarm " + i.ToString());
                    // The thermocouple check becomes a fourth alarm entry only when word 0 exceeds
                    // IR_mode.
                    if (data[0] > IR_mode)
                        r.Add("Thermocouple Check");
                    break;

                case 16:
                    for (int i = 1; i <= 3; i++)
                        r.Add("Input " + i.ToString());
                    break;

                case 17:
                    for (int i = 1; i <= 2; i++)
                        r.Add("Output " + i.ToString());
                    break;

                case 22:
                    r.Add("Valve 1");
                    r.Add("Valve 2");
                    r.Add("Valve 3");
                    r.Add("Valve 4");
                    break;

                case 24:
                    for (int i = 1; i <= 5; i++)
                        r.Add("Curve " + i.ToString());
                    break;

                // This produces 25 entries: 16 numbered PID sets, then three sets for each of
                // loops 1 to 3.
                case 25:
                    for (int i = 1; i <= 16; i++)
                        r.Add("PID " + i.ToString());
                    r.Add("LP1 set 1");
                    r.Add("LP1 set 2");
                    r.Add("LP1 set 3");
                    r.Add("LP2 set 1");
                    r.Add("LP2 set 2");
                    r.Add("LP2 set 3");
                    r.Add("LP3 set 1");
                    r.Add("LP3 set 2");
                    r.Add("LP3 set 3");
                    break;

                case 26:
                    for (int i = 1; i <= 8; i++)
                        r.Add("Module " + i.ToString());
                    break;
            }
            return r;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Resets _pollmap to ten fixed block starts. Callers invoke it while holding the _pollmap
        /// lock and call UpdatePollmap only after releasing it.
        /// </summary>
        void StandardMap()
        {
            _pollmap.Clear();
            _pollmap.Add(0);
            _pollmap.Add(100);
            _pollmap.Add(min_temp);
            _pollmap.Add(600);
            _pollmap.Add(IN1_value);
            _pollmap.Add(800);
            _pollmap.Add(product_ID);
            _pollmap.Add(1200);
            _pollmap.Add(PLC_EVTS_setpoint);
            _pollmap.Add(programbuffer);

        }
        /// <summary>
        /// Returns no rows. Its only effect is installing the standard poll map when
        /// PollmapInitialized is false.
        /// </summary>
        List<DataPair> ProgramDisplay(ref short[] data)
        {
            List<DataPair> r = new List<DataPair>();


            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return r;
        }

      
        List<DataPair> AuxInstruments(ref short[] data, Configurator.Controller c)
        {
            // COM_statX is the default status register; com_stat is used when word 0 is below
            // Probe_TC_PT.
            int coms = COM_statX;
            if(data[0] < Probe_TC_PT)
                coms = com_stat;
            List<DataPair> r = _df.AuxInstruments(c, 25, coms, SL_PV1);
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(min_temp);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return r;
        }
        /// <summary>
        /// Builds three auxiliary input rows, each formatted with its own decimal-point word at a
        /// stride of 5. Module input rows follow, chosen by the word at modeE.
        /// </summary>
        List<DataPair> AuxAnalogInput(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> r = new List<DataPair>();
            int cnt = 0;
            string txt = "";
            for (int i = 0; i < 3; ++i)
                r.Add(new DataPair("Input " + (i + 1).ToString(), _df.FormatData(data[IN1_value + i], data[IN1_DP + i * 5])));


            // Mode 3 lists BrasaTecAIInputs modules of 8 inputs; any other mode lists 40 inputs as
            // five 8-input modules.
            switch (data[modeE])
            {
                case 3:
					// In mode 3, a header-prefixed row starts every BrasaTecAIInputs rows, and cnt
					// counts those headers. Each row's range type comes from its own AIB_IN_type1
					// + i word.
					for (int i = 0; i < BrasaTecAIInputs * 8; ++i)
					{
                        // The label is the controller's descriptor when one exists and is
                        // non-empty; otherwise it is "TC n", numbered from 1.
                        if (c.ai_descriptors.Count > i)
                        {
                            if (c.ai_descriptors[i].Length > 0)
                                txt = c.ai_descriptors[i];
                            else
                                txt = "TC " + (i + 1).ToString();
                        }
                        else
                            txt = "TC " + (i + 1).ToString();
						if ((i%BrasaTecAIInputs) == 0)
						{
							if (BrasaTecAIInputs ==3)
							{
								// With three inputs per module, the cold junction text comes from
								// ConvertCJTemp on a Cal_back word plus word 15. Otherwise, the
								// raw AIB_CJ1 word is shown in tenths; for example, 253 displays
								// as 25.3.
								r.Add(new DataPair("[M" + (cnt + 1) + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + cnt]).value + " | " + ConvertCJTemp(data[Cal_back + BrasaTecAICJ + cnt], data[15]) + "]" + txt, _df.FormatBRASATECRangeData(data[AIB_TC1 + i], data[AIB_IN_type1 + i])));
							}
							else
                                r.Add(new DataPair("[M" + (cnt + 1) + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + cnt]).value + " | " + (Convert.ToSingle(data[AIB_CJ1 + cnt])/10).ToString("0.0") + "]" + txt, _df.FormatBRASATECRangeData(data[AIB_TC1 + i], data[AIB_IN_type1 + i])));
							cnt++;
						}
						else
						{
							r.Add(new DataPair(txt, _df.FormatBRASATECRangeData(data[AIB_TC1 + i], data[AIB_IN_type1 + i])));
						}
					}

                    break;
                default:
					for (int i = 0; i < 40; ++i)
					{
                        if (c.ai_descriptors.Count > i)
                        {
                            if (c.ai_descriptors[i].Length > 0)
                                txt = c.ai_descriptors[i];
                            else
                                txt = "TC " + (i + 1).ToString();
                        }
                        else
                            txt = "TC " + (i + 1).ToString();
						// In other modes, cnt tracks i / 8, since it advances once per 8 inputs. A
						// module's rows are shown only when its comms status word is above 8;
						// otherwise each of its rows reads "bad coms".
						if ((i%8) == 0)
						{
							if (data[AIB_COM_STAT1 + cnt] > 8)
							{
                                // Flow_meter_flag holds a 1-based module number. That module's
                                // rows are labelled with flow names, and its header shows SCFH
                                // instead of the input range.
                                if (data[Flow_meter_flag] != cnt + 1)
                                    r.Add(new DataPair("[M " + (cnt + 1) + " | " + _df.ADAMRange((short)(data[AIB_IN_type1 + cnt] & 0x00FF)) + " | OK |" + (Convert.ToSingle(data[AIB_CJ1 + cnt]) / 10).ToString("0.0") + "] " + txt, _df.ADAMRangeFormat(data[AIB_TC1 + i], (short)(data[AIB_IN_type1 + cnt] & 0x00FF))));
                                else
                                    r.Add(new DataPair("[M " + (cnt + 1) + " | SCFH | OK |" + (Convert.ToSingle(data[AIB_CJ1 + cnt]) / 10).ToString("0.0") + "] IN" + (i + 1).ToString() + " " + _df.ADAMFlowNames(data[Flow_name1 + cnt]), _df.ADAMRangeFormat(data[AIB_TC1 + i], (short)(data[AIB_IN_type1 + cnt] & 0x00FF))));
							}
							else
								r.Add(new DataPair("bad coms", ""));
							cnt++;
						}
						else
						{
							// Non-header rows recompute the module as i / 8. For example, i = 19
							// gives module index 2, which is compared with a Flow_meter_flag of 3.
							int mod = i / 8;
							if (data[AIB_COM_STAT1 + mod] > 8)
							{
								if (data[Flow_meter_flag] != mod + 1)
									r.Add(new DataPair(txt, _df.ADAMRangeFormat(data[AIB_TC1 + i], (short)(data[AIB_IN_type1 + mod] & 0x00FF))));
								else
									r.Add(new DataPair("IN" + (i + 1).ToString() + " " + _df.ADAMFlowNames(data[Flow_name1 + mod]), _df.ADAMRangeFormat(data[AIB_TC1 + i], (short)(data[AIB_IN_type1 + mod] & 0x00FF))));
							}
							else
								r.Add(new DataPair("bad coms", ""));
						}
                    }
                    break;
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(AIB_TC1);
                    _pollmap.Add(Cal_back);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }


            return r;
        }
        /// <summary>
        /// Lists 16 event rows, with bit i of SPP_evts_act giving event i's ON/off state. Fallback
        /// labels are numbered from 0, unlike the 1-based input labels.
        /// </summary>
        List<DataPair> ManualEvent(ref short[] data, ref Configurator.Controller c)
        {                           
            List<DataPair> r = new List<DataPair>();

            for (int i = 0; i < 16; i++)
            {
                if (c.output_events.Count > i)
                {
                    if (c.output_events[i].Length > 0)
                        r.Add(new DataPair(c.output_events[i], _df.BinaryString(data[SPP_evts_act], i, "ON", "off")));
                    else
                        r.Add(new DataPair("Event " + i.ToString(), _df.BinaryString(data[SPP_evts_act], i, "ON", "off")));
                }
                else
                    r.Add(new DataPair("Event " + i.ToString(), _df.BinaryString(data[SPP_evts_act], i, "ON", "off")));
            }


            // The two action rows sit at positions 16 and 17, after the event rows, and carry
            // empty values.
            r.Add(new DataPair("Turn off all events", ""));
            r.Add(new DataPair("Turn ON all events", ""));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return r;
        }

        #endregion
    }
}
