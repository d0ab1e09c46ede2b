using System;
using System.Collections.Generic;
using BrasaTec.Recipe;
using JalriTec;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// eTurn / SiC7200 device class
    /// </summary>
    public partial class BrasaTec9215 : InstrumentBase
    {
        /// <summary>Return the number of instruments kind of... there's some hard-wired stuff here and there</summary>        
        public int num_inst { get { return this.IsVersion2 ? IN3_type : 6; } }

        /// <summary>Current programmer offset</summary>
        private int p_off = 25000;

        public bool IsVersion2
        {
            get
            {
                // Major version 200 or above in register 0 selects the version-2 register layout.
                // PIC, Televac and PLC apply the same test to pick their base offsets.
                return Configurator.Global.I.ActiveDevice.data[0] >= 200;
            }
        }

        private int _rt_gauge_idx = -1;
        private SlaveControllers _sc = new SlaveControllers();

        public List<DataPair> vac_gauge_types = new List<DataPair>();

        private PROG24[] eSPP = new PROG24[4];

        /// <summary>
        /// The constructor fills three tables. _pollmap seeds the blocks polled before any menu is
        /// opened. _menuitems is indexed by the menu numbers that GetMenuDetails switches on.
        /// vac_gauge_types holds the selectable gauge codes.
        /// </summary>
        public BrasaTec9215()
            : base()
        {
            // The extended Modbus path polls fixed block identifiers, one per programmer plus two
            // shared blocks. The regular path polls by register offsets instead.
            if (_use_extended_mb) // SiC7200
            {
                _pollmap.Add(1000081);
                _pollmap.Add(1000082);
                _pollmap.Add(1000083);
                _pollmap.Add(1000084);
                _pollmap.Add(1000090);
                _pollmap.Add(1000092);
            }
            else // Regular eTurn 9215
            {
                // Each polled block is poll_size registers long, so block k starts at k *
                // poll_size.
                for (int k = 0; k < modeE; k++)
                {
                    _pollmap.Add(k * poll_size);
                }
                // This adds the block for the currently selected programmer. It uses p_num, not
                // p_off.
                _pollmap.Add(programmer_offset + p_num * poll_size);
                _pollmap.Add(2000);
                _pollmap.Add(9100);
            }

            // Entry 0 is a placeholder for the programmer overview. Its index must stay 0 so that
            // case 0 in GetMenuDetails and the login-level ranges in GetDefaultMenu stay aligned.
            _menuitems.Add("(menu)");
            _menuitems.Add("Burnoff");							// 01 menu=1
            _menuitems.Add("Slave Instruments");		 		// 02 menu=2
            _menuitems.Add("Auxiliary A/I");			 		// 03 menu=3
            _menuitems.Add("MGA");								// 04 menu=4
            _menuitems.Add("Manual Event Control");		  		// 05 menu=5
            _menuitems.Add("Probe Burnoff Setup");				// 06 menu=6
            _menuitems.Add("PID Loop Setup");	  				// 07 menu=7
            _menuitems.Add("Event Run Program Setup");	  		// 08 menu=8
            _menuitems.Add("Zone/Load TC Setup");		  		// 09 menu=9
            _menuitems.Add("Port Setup");				  		// 10 menu=10
            _menuitems.Add("Slave Instrument Setup");	  		// 11 menu=11
            _menuitems.Add("Zone Assignments");			  		// 12 menu=12
            _menuitems.Add("Furnace Setup");			  		// 13 menu=13
            _menuitems.Add("Default Wait Limits");		  		// 14 menu=14
            _menuitems.Add("Alarm Setup");				  		// 15 menu=15
            _menuitems.Add("Relay Assignments");			 	// 16 menu=16
            _menuitems.Add("Relay Setpoints");			 		// 17 menu=17
            _menuitems.Add("Analog Input Setup");		 		// 18 menu=18
            _menuitems.Add("Analog Output Setup");		 		// 19 menu=19
            _menuitems.Add("Passcode and Alarm");		 		// 20 menu=20
            _menuitems.Add("Generic Mapping Setups");	 		//21 menu=21
            _menuitems.Add("DF1 Configuration");		 		// 22 menu=22
            _menuitems.Add("IP Address");				 		// 23 menu=23
            _menuitems.Add("Event Control");			 		// 24 menu=24
            _menuitems.Add("Vacuum Gauge Setup");		 		// 25 menu=25
            _menuitems.Add("Valve Configuration");		 		// 26 menu=26 
            _menuitems.Add("Valve Setup");				 		// 27 menu=27
            _menuitems.Add("Custom Curves");			 		// 28 menu=28
            _menuitems.Add("Alternate PID Setup");		 		// 29 menu=29
            _menuitems.Add("BrasaTec Analog Input Setup");	 		// 30 menu=30
            _menuitems.Add("BrasaTec Configuration and Calibration");//31 menu=31
            _menuitems.Add("Aux Input Offset Correction");      // 32 menu=32
            _menuitems.Add("Aux Setpoint Configuration");		// 33 menu=33
            _menuitems.Add("TC Extension Correction Curves");	// 34 menu=34
			_menuitems.Add("MGA Setup");						// 35 menu=35
			_menuitems.Add("Flow Set Point Configuration");		// 36 menu=36
			_menuitems.Add("Instrument Calculation");			// 37 menu=37
			_menuitems.Add("Tuning Assistant");					// 38 menu=38
            _menuitems.Add("Redundant TC Setup");				// 39 menu=39

            // The first entry is blank, so the list can show "no gauge" as index 0.
            vac_gauge_types.Add(new DataPair("", ""));
            vac_gauge_types.Add(new DataPair("dual diaphragm", "4969"));
            vac_gauge_types.Add(new DataPair("dual tc", "5065"));
            vac_gauge_types.Add(new DataPair("1 hot cath/J", "5168"));
            vac_gauge_types.Add(new DataPair("1 hot cath/EB", "5169"));
            vac_gauge_types.Add(new DataPair("dual conv", "5265"));
            vac_gauge_types.Add(new DataPair("1 cold cath", "5566"));
            vac_gauge_types.Add(new DataPair("1 cold cath", "5569"));
            // Two descriptions share code "5570". A reverse lookup by code returns whichever entry
            // it finds first.
            vac_gauge_types.Add(new DataPair("1 cold cath", "5570"));
            vac_gauge_types.Add(new DataPair("7ER/7FR int", "5570"));
            vac_gauge_types.Add(new DataPair("4 relay ProcCtrl", "8380"));
        }

        public bool UseExtendedModbus
        {
            set { _use_extended_mb = value; }
            get { return _use_extended_mb; }
        }

        /// <summary>
        /// Device has a programming buffer that can be accessed for creating/editing programs
        /// </summary>
        /// <returns>True</returns>
        public override bool Programmable()
        {
            return true;
        }

        /// <summary>
        /// Return the offset of the area where programs are created/edit
        /// </summary>
        /// <returns>Offset of the program editing space (24 steps)</returns>
        public override DataPair ProgramBuffer()
        {
            // The editing buffer holds 24 steps (3 * 8). The pair carries the start offset and the
            // step count as strings.
            int n = recipe_edit_buffer;
            return new DataPair(n.ToString(), (3 * 8).ToString());
        }

        /// <summary>
        /// Is this programmer a ramp-and-soak programmer?
        /// </summary>
        /// <param name="data">data bank 0</param>
        /// <returns>The programmer type</returns>
        public override PVTType GetPVTType(ref short[] data)
        {
            // The raw register value is cast straight to PVTType. An unknown value gives an enum
            // value with no name, not an error.
            PVTType type = (PVTType)data[12];
            return type;
        }

        /// <summary>
        /// Return the type of recipe that is keeping track of time
        /// </summary>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>The recipe type</returns>
        public override BrasaTec.Recipe.SPPType GetSPPType(ref short[] data)
        {
            // Register 12 of bank 0 decodes the programmer type. Any value not listed maps to
            // SPPType.error.
            switch ((SPP2Type)data[12])
            {
                case SPP2Type.RampToSetpoint:
                    return BrasaTec.Recipe.SPPType.nonramping;
                case SPP2Type.SquareRamps:
                    return BrasaTec.Recipe.SPPType.ramping;
                case SPP2Type.TuneStatus:
                    return BrasaTec.Recipe.SPPType.tuneStatus;
                case SPP2Type.RampToSetpointExt:
                    return BrasaTec.Recipe.SPPType.nonrampingExt;
                case SPP2Type.SquareRampsExt:
                    return BrasaTec.Recipe.SPPType.rampingExt;
                case SPP2Type.TuneStatusExt:
                    return BrasaTec.Recipe.SPPType.tuneStatusExt;
                default:
                    return BrasaTec.Recipe.SPPType.error;
            }
        }

        /// <summary>
        /// Return the number of active loops
        /// </summary>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>The number of active PID loops</returns>
        public override int ActiveLoops(ref short[] data)
        {
            // This always reports three loops, regardless of the data passed in.
            return 3;
        }

        /// <summary>
        /// Return Process Variable, SetPoint adn Output power data for instrument
        /// </summary>
        /// <param name="loop">The PID loop number</param>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>A list of the selected data for the selected loop</returns>
        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            List<short> procdat = new List<short>();

            // Loop 1 reads SP/PV/load at p_off+5, +6 and +11. Loop 3 returns an empty list. Every
            // other loop number, including 2, reads +7, +8 and +12 with the secondary auto/manual
            // flag.
            switch (loop)
            {
                case 1:
                    procdat.Add(data[p_off + 5]);                      // SP
                    procdat.Add(data[p_off + 5 + 1]);                  // PV
                    procdat.Add(data[p_off + 5 + 6]);                  // Load (MV, U)
                    procdat.Add(data[auto_man]);                       // Auto or Manual
                    break;
                // Callers must accept an empty list for loop 3.
                case 3: // blank
                    break;
                default:
                    procdat.Add(data[p_off + 5 + 2]);                  // SP
                    procdat.Add(data[p_off + 5 + 3]);                  // PV
                    procdat.Add(data[p_off + 5 + 7]);                  // Load (MV, U)
                    procdat.Add(data[Sec_auto_man]);                   // Auto or Manual
                    break;
            }

            return procdat;
        }

        /// <summary>
        /// Return the raw Process Variable, SetPoint adn Output power data for instrument - ignored for Aux loops for various reasons
        /// </summary>
        /// <param name="loop">The PID loop number</param>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>A list of the selected data for the selected loop</returns>
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> procdat = new List<short>();

            // Unlike GetProcessData, only loop 2 gets the secondary values here. Any other loop
            // gets four zeros, so the list always has four entries.
            switch (loop)
            {
                case 1:
                    procdat.Add(data[p_off + 5]);                        // SP
                    procdat.Add(data[p_off + 5 + 1]);                    // PV
                    procdat.Add(data[p_off + 5 + 6]);                    // Load (MV, U)
                    procdat.Add((short)0);   // Auto or Manual Main handled by GetProcessData
                    break;
                case 2: 
                    procdat.Add(data[p_off + 5 + 2]);                    // SP
                    procdat.Add(data[p_off + 5 + 3]);                    // PV
                    procdat.Add(data[p_off + 5 + 7]);                    // Load (MV, U)
                    procdat.Add((short)0);   // Auto or Manual Aux handled by GetProcessData
                    break;
                default: // ignored for Aux loops for various reasons
                    procdat.Add((short)0);
                    procdat.Add((short)0);
                    procdat.Add((short)0);
                    procdat.Add((short)0);
                    break;
            }

            return procdat;
        }


        /// <summary>
        /// Return the data required for the Recipe Control 
        /// </summary>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>A list of the required data</returns>
        public override List<short> GetRecipeControlData(ref short[] data)
        {
            List<short> recdat = new List<short>();

            // The first poll_size entries come from the block at p_off+106. The six status words
            // follow in a fixed order: step, p_off+26, soak, alarm, p_off+21, and hold flag.
            // Consumers index by that position.
            for (int i = 0; i < poll_size; i++)
            {
                recdat.Add(data[p_off + 106 + i]);
            }

            recdat.Add(data[p_off + 5 + 20]);
            recdat.Add(data[p_off + 5 + 21]);
            recdat.Add(data[p_off + 5 + 22]);
            recdat.Add(data[p_off + 5 + 23]);
            recdat.Add(data[p_off + 5 + 16]);
            recdat.Add(data[p_off + 2]);

            return recdat;

        }

        public override List<short> GetIPData(ref short[] data)
        {
            List<short> iplist = new List<short>();

            // The IP settings span 12 consecutive registers starting at IP_addr.
            for (int i = 0; i < 12; i++)
            {
                iplist.Add(data[IP_addr + i]);
            }

            return iplist;
        }

        public override bool PutIPData(List<short> ip)
        {
            // This writes all of ip starting at IP_addr. The list length is not checked here,
            // unlike the generic Put methods.
            return (Configurator.Global.I.DC.ConfirmRequest(IP_addr, ip));
        }

        /// <summary>
        /// Is the recipe currently running?
        /// </summary>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>True or False</returns>
        public override bool RecipeRunning(ref short[] data)
        {
            short step = data[p_off + 5 + 20];
            // A step word above 2048, or a negative one, counts as running. For example, 2049
            // means running, and 0 to 2048 means idle.
            if( (step > 2048) || (step < 0) )
                return true;

            return false;
        }

        /// <summary>
        /// Advance the current recipe to the next step
        /// </summary>
        public override void AdvanceRecipe()
        {
            _w = new List<short>();
            // Register 435 takes a command code offset by the programmer number. For example,
            // advance on programmer 1 writes 105.
            _w.Add((short)(104 + p_num));
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }

        /// <summary>
        /// Start recipe, providing the recipe step #
        /// </summary>
        /// <param name="p_num_step">The program step #</param>
        public override void StartRecipe(short p_num_step)
        {
            _w = new List<short>();
            _w.Add(p_num_step);
            // The step number is written first. The start command 80 + p_num goes into the next
            // register after prog_ctrl.
            _w.Add((short)(80 + p_num));
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl, _w);
        }

        /// <summary>
        /// Is the current recipe in HOLD (assumes that this method was preceeded by a call to RecipeRunning()
        /// </summary>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>True or False</returns>
        public override bool RecipeInHold(ref short[] data)
        {
            // Hold requires the running step test (above 2048) and the hold flag at p_off+2 to
            // equal 1. A negative step word, which RecipeRunning treats as running, never reads as
            // held.
            if (data[p_off + 5 + 20] > 2048 && data[p_off + 2] == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Set the current recipe to HOLD
        /// </summary>
        public override void HoldRecipe()
        {
            _w = new List<short>();
            _w.Add((short)(92 + p_num)); // prog_hold
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }

        /// <summary>
        /// Resume a held recipe
        /// </summary>
        public override void ResumeRecipe()
        {
            _w = new List<short>();
            // The resume command code reuses the value of Dig_IN_usage as its base, offset by
            // p_num.
            _w.Add((short)(Dig_IN_usage + p_num)); // prog_resume
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }

        /// <summary>
        /// Inform the device that it is no longer running a recipe
        /// </summary>
        public override void StopRecipe()
        {
            _w = new List<short>();
            _w.Add((short)(86 + p_num)); // PROG24_STOP_NUM
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }

        /// <summary>
        /// Return the soak time remaining, if the instrument is active
        /// </summary>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>The remaining soak time</returns>
        public override short SoakTime(ref short[] data)
        {
            return data[p_off + 5 + 22];
        }

        /// <summary>
        /// Should a Programmer Alarm be displayed, and if so, what type of alarm is it
        /// </summary>
        /// <param name="data">An array containing the data bank 0 read registers</param>
        /// <returns>If greater than 0, show the alarm. If 0, there is no alarm.</returns>
        public override short ProgrammerAlarm(ref short[] data)
        {
            return data[p_off + 5 + 23];
        }

        /// <summary>
        /// Clear the programmer alarm
        /// </summary>
        public override void ClearProgrammerAlarm()
        {
            _w = new List<short>();
            int cur_alarm_ptr;

            // Register 25028 selects how the alarm is cleared. Either way, the alarm word at
            // p_off+28 is then zeroed at the end.
            switch (Configurator.Global.I.ActiveDevice.data[25028])
            {
                case 112:
                    // The step word divided by 2048 gives the current step pointer. Pointer 0
                    // skips the reset.
                    cur_alarm_ptr = Configurator.Global.I.ActiveDevice.data[25025] / 2048;
                    if (cur_alarm_ptr > 0)
                    {
                        // Each step record is 4 registers starting at 25106. The reset writes back
                        // word +7 only when word +4 equals 17 and word +7 is positive.
                        if (
                            (Configurator.Global.I.ActiveDevice.data[25106 + cur_alarm_ptr * 4 + 4] == 17) &&
                            (Configurator.Global.I.ActiveDevice.data[25106 + cur_alarm_ptr * 4 + 7] > 0)
                            )
                        {
                            // reset to the last alarm
                            _w.Add(Configurator.Global.I.ActiveDevice.data[25106 + cur_alarm_ptr * 4 + 7]);
                            Configurator.Global.I.DC.ConfirmRequest(25027, _w);
                            // _w is emptied after each write, so the final write sends exactly one
                            // zero.
                            _w.Clear();
                        }
                    }
                    break;

                case 115:
                    _w.Add(1);
                    Configurator.Global.I.DC.ConfirmRequest(25098, _w);
                    _w.Clear();
                    break;
            }

            _w.Add(0);
            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + 23, _w);
        }


        /// <summary>
        /// Set the soak time for the current program - unit in seconds
        /// </summary>
        /// <param name="time"></param>
        public override void SetSoakTime(short time)
        {
            _w = new List<short>();
            _w.Add(time);
            // The soak time is written to the same register that SoakTime reads, p_off+27.
            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + 22, _w);
        }

        /// <summary>
        /// Set the quench time for the current program- unit in seconds
        /// </summary>
        /// <param name="time"></param>
        public override void SetQuenchTime(short time)
        {
            _w = new List<short>();
            _w.Add(time);
            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + 17, _w);
        }

        /// <summary>
        /// Return used generic map selections 
        /// </summary>
        /// <param name="idx">the generic map # 0=1,1=2,etc</param>
        /// <returns></returns>
        public override List<short> GetGenericMap(int idx)
        {
            // Each generic map row is 12 registers. For example, idx 2 starts at gen_inst_map+24.
            // The row is read from the device first, so GetData returns fresh values.
            Configurator.Global.I.DC.ConfirmRequest(gen_inst_map + (idx * 12), 12);
            return (Configurator.Global.I.GetData(gen_inst_map + (idx * 12), 12));
        }

        /// <summary>
        /// Get a Generic Table
        /// </summary>
        /// <param name="inst">the generic inst # 1 to 8</param>
        /// <param name="idx">the generic map # 0 to 11</param>
        /// <returns></returns>
        public override List<short> GetGenericList(int inst, int idx)
        {
            // This uses 12 registers per instrument and 3 per entry. For example, inst 1, idx 2
            // gives gen_list+18. Unless the instrument numbering is 0-based, inst 1 lands 12
            // registers past the first block.
            Configurator.Global.I.DC.ConfirmRequest(gen_list + (inst * 12) + (idx * 3), 3);
            return (Configurator.Global.I.GetData(gen_list + (inst * 12) + (idx * 3), 3));
        }

        /// <summary>
        /// Get a list of IP addresses
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public override List<short> GetGenericIP(int idx)
        {
            // IP rows and block-write rows are 5 registers each.
            Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), 5);
            return (Configurator.Global.I.GetData(gen_IP_info + (idx * 5), 5));
        }

        public override List<short> GetGenericBlockWrite(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), 5);
            return (Configurator.Global.I.GetData(gen_blk_wr + (idx * 5), 5));
        }

        /// <summary>
        /// Return the base of the list holding the generic maps
        /// </summary>
        /// <returns></returns>
        public override int GenericOffset()
        {
            return (gen_list);
        }

        /// <summary>
        /// Write a row of 12 shorts to the generic maps
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="data"></param>
        public override void PutGenericMap(int idx, List<short> data)
        {
            // Rows of the wrong length are silently ignored and nothing is written. The same rule
            // applies to the Put methods that follow.
            if (data.Count == 12)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_inst_map + (idx * 12), data);
            }
        }

        /// <summary>
        /// Write a row of 3 shorts to the maps
        /// </summary>
        /// <param name="inst"></param>
        /// <param name="idx"></param>
        /// <param name="data"></param>
        public override void PutGenericList(int inst, int idx, List<short> data)
        {
            if (data.Count == 3)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_list + (inst * 12) + (idx * 3), data);
            }
        }

        /// <summary>
        /// Write a row of 5 shorts to the IP map
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="data"></param>
        public override void PutGenericIP(int idx, List<short> data)
        {
            if (data.Count == 5)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), data);
            }
        }

        /// <summary>
        /// Write a row of 5 shorts to the block write map
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="data"></param>
        public override void PutGenericBlockWrite(int idx, List<short> data)
        {
            if (data.Count == 5)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), data);
            }
        }

        public override short GetValveDP(int ValveNumber)
        {
            // Valve numbers outside 0..3 fall back to valve 0's decimal point.
            if (ValveNumber > -1 && ValveNumber < 4)
                return Configurator.Global.I.ActiveDevice.data[VC_DP1 + ValveNumber];

            return Configurator.Global.I.ActiveDevice.data[VC_DP1];
        }

        /// <summary>
        /// Offset of the factory default area
        /// </summary>
        /// <returns></returns>
        public override int SetFactoryDefaultOffset()
        {
            return FD_log;
        }

        public int PIC
        {
            get
            {
                if (Configurator.Global.I.ActiveDevice.data[0] >= 200)
                    return 3500;
                else
                    return 1500;
            }
        }

        public int Televac
        {
            get
            {
                if (Configurator.Global.I.ActiveDevice.data[0] >= 200)
                    return 2400;
                else
                    return 1800;

            }
        }

        public int PLC
        {
            get
            {
                if (Configurator.Global.I.ActiveDevice.data[0] >= 200)
                    return 2900;
                else
                    return 1400;
            }
        }

        /// <summary>
        /// Retrieve a list of Menu Items desplayed when connected
        /// </summary>
        /// <param name="ll">Login Level</param>
        /// <returns>A list of Menu Options</returns>
        public override List<DataPair> GetMenuItems(Configurator.LoginLevel ll, Configurator.Controller c)
        {
            // Filtering by login level and controller is delegated to _df over the full _menuitems
            // list.
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> menuitems = new List<DataPair>();

            for (int i = 0; i < _menuitems.Count; i++)
            {
                // The value of each pair is the menu index, which GetMenuDetails uses to dispatch.
                menuitems.Add(new DataPair(_menuitems[i], i.ToString()));
            }

            return menuitems;
        }

        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> menuitems = new List<DataPair>();

            foreach (int i in menu)
            {
                // Out-of-range indices are dropped rather than raising an error.
                if (i > -1 && i < _menuitems.Count)
                {
                    menuitems.Add(new DataPair(_menuitems[i], i.ToString()));
                }
            }

            return menuitems;
        }

        public override List<int> GetDefaultMenu(Configurator.LoginLevel ll)
        {
            List<int> defaultitems = new List<int>();

            switch (ll)
            {
                // The lowest levels get a prefix of the menu list: NLI gets indices 0-3,
                // supervisor gets 0-4. Any level not listed gets an empty list.
                case Configurator.LoginLevel.NLI: // Recipe Editor; Burnoff; Slave Instruments; Auxiliary A/I
                    for (int i = 0; i < 4; i++)
                    {
                        defaultitems.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.supervisor: // NLI + MGA
                    for (int i = 0; i < 5; i++)
                    {
                        defaultitems.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.administrator: // All Menu Items
                case Configurator.LoginLevel.uberuser: // All Menu Items
                    for (int i = 0; i < _menuitems.Count; i++)
                    {
                        defaultitems.Add(i);
                    }
                    break;
            }

            return defaultitems;
        }

        public void SetProgrammer(int programmer_number)
        {
            // The guard tests programmer_number. It then stores it in p_num and recomputes p_off
            // for that programmer.
            if (programmer_number > -1 && programmer_number < 4)
            {
                p_num = programmer_number;
                p_off = programmer_offset + p_num * HLA1_SP;
            }
        }

        /// <summary>
        /// Get a list of DataPair valued data to display on the screen
        /// </summary>
        /// <param name="menuidx">The selected menu item</param>
        /// <param name="data">A reference to the BrasaTecData array</param>
        /// <param name="selection">The selected submenu item</param>
        /// <returns></returns>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Configurator.Controller c)
        {
            // The case numbers must match the order of the _menuitems entries in the constructor.
            // An unknown index returns an empty list.
            switch (menuidx)
            {
                case 0:     // Pgm Setup
                    return ProgramDisplay(ref data);    // Programmer Overview
                case 1:     // Burnoff
                    return Burnoff(ref data);    // 
                case 2:     // Slave Instrument
                    return AuxInstruments(ref data, c);   // Aux Inst
                case 3:     // Auxiliary Input Instruments
                    return AuxAnalogInput(ref data, c);   // Aux Analog Input
                case 4:     // MGA
                    return MGA(ref data, selection);
                case 5:     // Manual Event Control
                    return ManualEvent(ref data, ref c);
                case 6:     // Probe Burnoff Setup
                    return ProbeSetup(ref data);
                case 7:     // PID Loop Setup
                    return PIDSetup(ref data, selection);
                case 8:     // Event Run Program Setup
                    return EventRunProgramSetup(ref data);
                case 9:     // Zone/Load TC Setup
                    return LoadTCSetup(ref data);
                case 10:     // Port Setup
                    return PortSetup(ref data);
                case 11:     // Slave Instrument Setup
                    return InstrumentSetup(ref data);
                case 12:     // Zone Assignments
                    return ZoneAssignment(ref data, selection);
                case 13:     // Furnace Setup
                    return FurnaceSetup(ref data);
                case 14:     // Wait Limits
                    return WaitLimits(ref data);
                case 15:     // Alarm Thermcouple Check
                    return AlarmSetup(ref data, selection);
                case 16:     // Relay Assignment
                    return RelayAssignment(ref data);
                case 17:     // Relay Setpoint
                    return RelaySetpoints(ref data);
                case 18:     // Analog Input Setup
                    return InputSetup(ref data, selection);
                case 19:     // Analog Output Setup
                    return OutputSetup(ref data, selection);
                case 20:     // Passcode
                    return Passcode(ref data);
                case 21:     // Generic Tables
                    return GenericTables(ref data, c);
                case 22:
                    return DF1Setup(ref data);
                case 23:
                    return IPAddress(ref data);
                case 24:
                    return EventControl(ref data);
                case 25:    // Vac Gauge Setup
                    return VacGaugeSetup(ref data, selection);
                case 26:    // Valve Configuration
                    return ValveSetup(ref data);
                case 27:    // Valve Setup
                    return ValveInputs(ref data, selection);
                case 28:    // Custom Curves
                    return CurveEntry(ref data, selection);
                case 29:    // Alternate PID Setup
                    return AlternatePID(ref data, selection);
                case 30:    // Analog Input Setup
                    return AISetup(ref data, selection);
                case 31:    // Configuration and Calibration
                    return AICalibration(ref data, c);
                case 32 :    // Aux Input Offset Correction
                    return ADAMOffset(ref data);
                case 33:    // Auxiliary SetPoint Configuration
                    return AuxSPConfig(ref data);
                case 34:    // TC Extension Correction Curves
                    return TCCorrectionCurves(ref data);
                case 35:    // MGA Setup					// 35 menu=35
                    return MGASetup(ref data, selection);
                case 36:	// Flow Set Point Configuration	// 36 menu=36
                    return FlowSetpointConfiguration(ref data);
                case 37:	// Instrument Calculation		// 37 menu=37
                    return InstrumentCalculations(ref data);
                case 38:    // Tuning Assistant             // 38 menu=38
                    return TuningAssistant(ref data);
                case 39:    // Redundant TC Setup              // 39 menu=39
                    return RedundantTCSetup(ref data);

                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Get the submenu details for selected menu
        /// </summary>
        /// <param name="menuidx">index of the selected menu</param>
        /// <returns>submenu details</returns>
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> submenu = new List<string>();
            switch (menuidx)
            {
                case 4: // MGA Menu
                    submenu.Add("MGA Endo");
                    submenu.Add("MGA Furnace");
                    break;

                case 7: // PID
                    submenu.Add("Loop 1");
                    submenu.Add("Loop 2");
                    submenu.Add("Loop 3");
                    break;

                case 12:    // Zone Assignmet
                    for (int i = 0; i < 5; i++)
                    {
                        submenu.Add("Assignment " + (i + 1).ToString());
                    }
                    break;

                case 15:    // Alarm Setup
                    for (int i = 1; i <= 3; i++)
                    {
                        submenu.Add("Alarm " + i.ToString());
                    }
                    submenu.Add("Thermocouple Check");    // Thermocouple Check
                    break;

                case 18:    // Input Setup
                    for (int i = 1; i <= 3; i++)
                    {
                        submenu.Add("Input " + i.ToString());
                    }
                    break;

                case 19:    // Output Setup
                    for (int i = 1; i <= 2; i++)
                    {
                        submenu.Add("Output " + i.ToString());
                    }
                    break;

                case 25:    // Vac Gauge Setup
                    for (int i = 1; i <= 4; i++)
                    {
                        submenu.Add("Vacuum Gauge " + i.ToString());
                    }
                    break;

                case 27:    // Valve Input Setup 
                    submenu.Add("Valve 1");
                    submenu.Add("Valve 2");
                    submenu.Add("Valve 3");
                    submenu.Add("Valve 4");
                    break;

                case 28:    // Curve Entry
                    for (int i = 1; i <= 5; i++)
                    {
                        submenu.Add("Curve " + i.ToString());
                    }
                    break;

                case 29:    // Alternate PID
                    for (int i = 1; i <= 16; i++)
                    {
                        submenu.Add("PID " + i.ToString());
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

                case 30:    // AI Setup
                    for (int i = 1; i <= 8; i++)
                    {
                        submenu.Add("Module " + i.ToString());
                    }
                    break;

                case 35:    // MGA Setup
                    submenu.Add("MGA Endo");
                    submenu.Add("MGA Furnace");
                    break;
            }

            return submenu;
        }

        #region menu routines
        private void StandardMap()
        {
            // The polling thread may read _pollmap, so it is rebuilt under its lock. Callers that
            // already hold the lock can reenter, because Monitor is reentrant.
            lock (_pollmap)
            {
                _pollmap.Clear();

                if (_use_extended_mb) // SiC7200
                {
                    switch (p_num)
                    {
                        case 1:
                            _pollmap.Add(1000082);
                            break;
                        case 2:
                            _pollmap.Add(1000083);
                            break;
                        case 3:
                            _pollmap.Add(1000084);
                            break;
                        default:
                            _pollmap.Add(1000081);
                            break;
                    }
                }
                else
                {
                    _pollmap.Add(0);										// Burnoff readings
                    // This covers five consecutive programmer blocks starting at the current
                    // p_off.
                    for (int k = 0; k < 5; k++) _pollmap.Add(p_off + k * poll_size);// Programmer event states
                    _pollmap.Add(100);										// Process/Spare...
                    _pollmap.Add(200);										// Furnace thermocouples
                    _pollmap.Add(VC_SP_raw3);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(2100);										// PV,SP,OP
                    _pollmap.Add(VC_disp_DP);
                    _pollmap.Add(NH3_flow);									// flow
                    _pollmap.Add(NH3_R_setpt);								// flow set point
                }
            }
        }

        /// <summary>
        /// Display overview
        /// </summary>
        /// <returns>Programmer Display Strings</returns>
        private List<DataPair> ProgramDisplay(ref short[] data)
        {
            List<DataPair> datalist = new List<DataPair>();

            lock (_pollmap)
            {
                // The overview only resets polling to the standard map. It returns an empty
                // display list.
                StandardMap();  // The BrasaTec 9215 format
            }

            UpdatePollmap();

            return datalist;
        }

        private List<DataPair> Burnoff(ref short[] data)
        {
            List<DataPair> datalist = new List<DataPair>();
            // Probe_seq bands: 1-3 is burnoff, 4-5 is burnoff recovery, 6-7 is impedance test,
            // above 7 is impedance recovery, and 0 or below is idle.
            int test_status = data[Probe_seq];

            datalist.Add(new DataPair("Burnoff", ""));
            datalist.Add(new DataPair("Impedance Test", ""));
            datalist.Add(new DataPair("Cancel", ""));

            datalist.Add(new DataPair("Next Burnoff In", data[BO_int_tmr].ToString()));
            if (test_status > 0)
            {
                if (test_status <= 3)
                    datalist.Add(new DataPair("Test Status", "Burnoff"));
                else if (test_status <= 5)
                    datalist.Add(new DataPair("Test Status", "Burnoff recovery"));
                else if (test_status <= 7)
                    datalist.Add(new DataPair("Test Status", "Impedance test"));
                else
                    datalist.Add(new DataPair("Test Status", "Impedance recovery"));

                datalist.Add(new DataPair("Timer (sec)", data[Probe_timer].ToString()));
                datalist.Add(new DataPair("mV", data[PB_MV_U].ToString()));
                datalist.Add(new DataPair("TC", data[PB_TC_U].ToString()));
                datalist.Add(new DataPair("Start mV", data[Probe_st_MV].ToString()));
                datalist.Add(new DataPair("Start TC", data[Probe_st_TC].ToString()));
            }
            else
            {
                datalist.Add(new DataPair("Test Status", "idle"));
                datalist.Add(new DataPair("Timer (sec)", ""));
                datalist.Add(new DataPair("mV", ""));
                datalist.Add(new DataPair("TC", ""));
                datalist.Add(new DataPair("Start mV", ""));
                datalist.Add(new DataPair("Start TC", ""));
            }

            // Last Burnoff date and time echo
            try
            {
                // Each date register packs two bytes: high byte and low byte. For example, 0x7B05
                // gives year 123+1900=2023 and month 5. The next two registers give day/hour and
                // minute/second. DTValid screens the values first, and the catch covers anything
                // DateTime still rejects.
                if (DTValid((data[Probe_st_DT] / (int)Math.Pow(2, 8) + 1900), (data[Probe_st_DT] % (int)Math.Pow(2, 8)),
                    data[155] / (int)Math.Pow(2, 8), data[155] % (int)Math.Pow(2, 8), data[156] / (int)Math.Pow(2, 8), data[156] % (int)Math.Pow(2, 8)))
                {
                    datalist.Add(new DataPair("Last Burnoff",
                        new DateTime((data[Probe_st_DT] / (int)Math.Pow(2, 8) + 1900), (data[Probe_st_DT] % (int)Math.Pow(2, 8)),
                        data[155] / (int)Math.Pow(2, 8), data[155] % (int)Math.Pow(2, 8), data[156] / (int)Math.Pow(2, 8), data[156] % (int)Math.Pow(2, 8)).ToString()));
                }
                else
                {
                    datalist.Add(new DataPair("Last Burnoff", "invalid"));
                }
            }
            catch
            {
                datalist.Add(new DataPair("Last Burnoff", "invalid"));
            }

            // Last Impedance Test
            try
            {
                if (DTValid((data[Probe_Imp_DT] / (int)Math.Pow(2, 8) + 1900), (data[Probe_Imp_DT] % (int)Math.Pow(2, 8)),
                    data[160] / (int)Math.Pow(2, 8), data[160] % (int)Math.Pow(2, 8), data[161] / (int)Math.Pow(2, 8), data[161] % (int)Math.Pow(2, 8)))
                {
                    datalist.Add(new DataPair("Last Impedance Test",
                        new DateTime((data[Probe_Imp_DT] / (int)Math.Pow(2, 8) + 1900), (data[Probe_Imp_DT] % (int)Math.Pow(2, 8)),
                        data[160] / (int)Math.Pow(2, 8), data[160] % (int)Math.Pow(2, 8), data[161] / (int)Math.Pow(2, 8), data[161] % (int)Math.Pow(2, 8)).ToString()));
                }
                else
                {
                    datalist.Add(new DataPair("Last Impedance Test", "invalid"));
                }
            }
            catch
            {
                datalist.Add(new DataPair("Last Impedance Test", "invalid"));
            }

            datalist.Add(new DataPair("Last Recovery", data[Probe_rec_time].ToString()));
            datalist.Add(new DataPair("Last Min mV", data[Probe_BO_MV].ToString()));
            datalist.Add(new DataPair("Last Impedance", data[Probe_Imp_K].ToString()));
            datalist.Add(new DataPair("Last Max TC", data[Probe_BO_TC].ToString()));

            // A one-time poll map for this screen is installed only until the global flag is set.
            // Later calls keep whatever map is active.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();

                    _pollmap.Add(poll_size);
                    _pollmap.Add(200);
                    _pollmap.Add(20000); // Misc in case of linearization update with STT
                }
                Configurator.Global.I.PollmapInitialized = true;
                UpdatePollmap();
            }

            return datalist;
        }

        private List<DataPair> AuxInstruments(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> datalist = _df.AuxInstruments16(c, num_inst, com_statX, SL_PV1);

            lock (_pollmap)
            {
                StandardMap();  // The BrasaTec 9215 format
                _pollmap.Add(com_statX);   // Add this back in for aux inst poll
            }

            UpdatePollmap();

            return datalist;
        }

        private List<DataPair> AuxAnalogInput(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> datalist = new List<DataPair>();
            int i = 0;
            string desc = "";
            bool UseModules = false;

            for (int j = 0; j < 3; j++)
            {
                // A type code of 16 or more at register 16+5j marks a log-scale input. The value
                // is shown as 10^(v/1000). For example, v = -3000 gives 1.00e-003.
                if (data[16 + 5 * j] < 16)
                {
                    datalist.Add(new DataPair("Input " + (j + 1).ToString(), _df.FormatData(data[IN1_value + j], data[IN1_DP + j * 5])));
                }
                else
                {
                    datalist.Add(new DataPair("Input " + (j + 1).ToString(), Math.Pow(10, Convert.ToDouble(data[IN1_value + j]) / 1000).ToString("e2")));
                }
            }

            int analoginput = data[10];

            // Source 3 lays out 24 BrasaTec channels in groups of three. Each group header shows
            // that module's comms status (2148+i) and a tenths value (2140+i).
            if (analoginput == 3)    // for BrasaTec Inputs
            {
                for (int j = 0; j < 24; j++)
                {
                    if (c.ai_descriptors.Count > j)
                    {
                        if (c.ai_descriptors[j].Length > 0)
                            desc = c.ai_descriptors[j];
                        else
                            desc = "TC " + (j + 1).ToString();
                    }
                    else
                    {
                        desc = "TC " + (j + 1).ToString();
                    }

                    if (j % 3 == 0)
                    {
                        datalist.Add(new DataPair("[M" + (i + 1).ToString() +
                        " | " + _df.ComsStatus(data[2148 + i]).value + " | " +
                        ((float)data[2140 + i] / 10).ToString("0.0") + "]" + desc,
                        _df.FormatBRASATECRangeData(data[2100 + j], data[2160 + j])));
                        i++;
                    }
                    else
                    {
                        datalist.Add(new DataPair(desc, _df.FormatBRASATECRangeData(data[2100 + j], data[2160 + j])));
                    }
                }
            }
            else     // for ADAM AI
            {
                i = 0;
                for (int module = 0; module < 5; module++)
                {
                    // Module status above 8 means readings are shown. Otherwise the channels are
                    // listed with blank values.
                    UseModules = data[2148 + module] > 8 ? true : false;

                    datalist.Add(new DataPair("[Module " + (module + 1).ToString() + "]", ""));
                    // Only 7 of each module's 8 slots are shown. The register index still strides
                    // by 8, while the TC label counts 1..35 without gaps.
                    for (int TC = 0; TC < 7; TC++)
                    {
                        i++;
                        if (c.ai_descriptors.Count > (module * 8) + TC)
                        {
                            if (c.ai_descriptors[(module * 8) + TC].Length > 0)
                                desc = c.ai_descriptors[(module * 8) + TC];
                            else
                                desc = "TC " + i.ToString();
                        }
                        else
                        {
                            desc = "TC " + i.ToString();
                        }

                        if (UseModules)
                            datalist.Add(new DataPair(desc, _df.ADAMRangeFormat(data[2100 + (module * 8) + TC],
                                (short)(data[2160 + (module * 8) + TC] & 0xff))));
                        else
                            datalist.Add(new DataPair(desc, ""));
                    }
                }
            }

            lock (_pollmap)
            {
                StandardMap();  // The BrasaTec 9215 format
            }

            UpdatePollmap();

            return datalist;
        }

        #endregion
	}
}
