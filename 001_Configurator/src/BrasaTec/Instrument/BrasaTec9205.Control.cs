using System;
using System.Drawing;
using System.Collections.Generic;

using Configurator;
using BrasaTec.Recipe;

namespace BrasaTec.Instrument
{

	// This class reprimands a C# version of the Instrument base class
	// The instrument is queried for data based on this class
	public partial class BrasaTec9205 : InstrumentBase 
	{
		// eSPP or eFP2/3
		PROG24 eSPP = new PROG24();
		/// <summary>
		/// _sc is never read in this file; the only per-instance state used here is _pollmap,
		/// _menuitems, _menucount and the _w write buffer.
		/// </summary>
		SlaveControllers _sc = new SlaveControllers();

		public BrasaTec9205() 
		{
			//load the polling map

			if(_use_extended_mb)
				this._pollmap.Add(1000081);
			
			// build the menu
			_menuitems.Add("(menu)");
			_menuitems.Add("Burnoff");		// mem 62
			_menuitems.Add("Slave Instruments");	// mem 728
			_menuitems.Add("Auxiliary Analog Input");	// mem 700
			_menuitems.Add("Manual Event Control");	// mem 25013
			_menuitems.Add("Probe Burnoff Setup");	// mem 62
			_menuitems.Add("PID Loop Setup");	// mem 200
			_menuitems.Add("Event Run Program Setup");	// mem 23701
			_menuitems.Add("Zone/Load TC Setup");
			_menuitems.Add("Port Setup");
			_menuitems.Add("Slave Instrument Setup");
			_menuitems.Add("Zone Assignments");	// mem 400
			_menuitems.Add("Furnace Setup");
			_menuitems.Add("Default Wait Limits");	//mem 506
			_menuitems.Add("Alarm Setup");	// mem 571
			_menuitems.Add("Relay Assignments");	// mem 573
			_menuitems.Add("Relay Setpoints");	// mem 522
			_menuitems.Add("Analog Input Setup");	// mem 752
			_menuitems.Add("Analog Output Setup");	// mem 702
			_menuitems.Add("Passcode and Alarm");	// mem 30
			_menuitems.Add("IP Address");		// mem 914
			_menuitems.Add("Redundant TC Setup");	//mem 600
			_menuitems.Add("Event Control");	//mem 23801
			_menuitems.Add("Set Menu Security");	//mem 801
			_menuitems.Add("Curve Entry");		//mem 2201
			_menuitems.Add("Alternate PID Setup");	//mem 1300
			_menuitems.Add("BrasaTec Analog Input Setup");	// mem 2100
			_menuitems.Add("BrasaTec Configuration and Calibration");// mem 4100
			_menuitems.Add("Aux Input Offset Correction");	// mem 4320
			_menuitems.Add("Aux Setpoint Configuration");	// mem 3200
			_menuitems.Add("TC Extension Correction Curves");	// mem 4340
			_menuitems.Add("Generic Instrument Setups");	// mem 24000
			_menuitems.Add("DF1 Configuration");// mem 101
			_menuitems.Add("Tuning Assistant");	// mem 150
			_menuitems.Add("Calibration Log");	// mem 31600
			_menuitems.Add("PLC Data Mapping");	// mem 30
			_menuitems.Add("Analog Input Correction Curves");
			_menuitems.Add("Instrument Calculation");
			_menucount = _menuitems.Count;

		}

		private void StandardMap()
		{
			// we need to manage thread access to the poll map
			lock(this._pollmap)
			{
				// remove some items that will be appended
				this._pollmap.Clear();
				this._pollmap.Add(0);
				this._pollmap.Add(100);
			
				// we need the Profile status
				// pg 0--6
				this._pollmap.Add(programmer_offset);
				// read the current recipe steps
				// pg 8--17
				this._pollmap.Add(programmer_offset + 100);
				// read more recipe steps
				// pg 18--27
				this._pollmap.Add(programmer_offset + 200);
				// read more recipe steps
				// pg 28--37
				this._pollmap.Add(programmer_offset + 300);
				// read more recipe steps
				// pg 38--49
				this._pollmap.Add(programmer_offset + 400);
			}
		}

		public override bool Programmable()
		{
			return true;
		}

		public override DataPair ProgramBuffer()
		{
			int mb = recipe_edit_buffer;
			return new DataPair(mb.ToString(),
				24.ToString());
		}
		public DPVTType GetDPVTType(ref short[] data)
		{
			return (DPVTType)data[12];
		}

		public override SPPType GetSPPType(ref short[] data)
		{
			switch((DPVTType)data[12])
			{
				case DPVTType.carbon:
				case DPVTType.carbon_dtc:
				case DPVTType.carbon_rtc:
					return SPPType.atmosphere;
				case DPVTType.dewpoint:
				case DPVTType.dewpoint_rtc:
					return SPPType.dewpoint;
				default:
					return SPPType.multi;
			}
		}

		public override int ActiveLoops(ref short[] data)
		{
			switch((DPVTType)data[12])
			{
				// multi PID types
				case DPVTType.multiloop:
				case DPVTType.carbon_dtc:
				case DPVTType.cascade:
					return 7;
				default:
					return 3;
			}
		}

		// read in the process data
		public override List<short> GetProcessData(int loop, ref short[] data) 
		{
			List<short> l = new List<short>();

			// bug squashed. 9/15/2011
			double scalef = 1.0;
			// When the word at data[0] is below cal_enable, output percent arrives with one extra
			// decimal and is divided by 10; for example, a raw 455 shows as 46 after rounding.
			if(data[0] < cal_enable)
				scalef = 10.0;

			// Any loop number other than 1 or 3, including 0 and out-of-range values, falls
			// through to the loop 2 addresses.
			switch(loop)
			{
				case 1:
					// process variable
					l.Add(data[25005]);
					// operational setpoint
					l.Add(data[25006]);
					// output percent
					l.Add((short)Math.Round(
						(double)data[25011]/scalef));
					// automode
					l.Add(data[auto_man]);
					break;
				case 3:
					// process variable
					l.Add(data[Thrd_Process_var]);
					// operational setpoint
					l.Add(data[Thrd_Setpoint]);
					// output percent
					l.Add((short)((double)data[
						Thrd_output_percent]/scalef));
						// automode
					l.Add(data[Thrd_auto_man]);
					break;
				case 2:
				default:
					// process variable
					l.Add(data[25007]);
					// operational setpoint
					l.Add(data[25008]);
					// output percent
					l.Add((short)Math.Round(
						(double)data[25012]/scalef));
					// automode
					l.Add(data[Sec_auto_man]);
					break;
			} 
		
			return l;
		}

		public override List<short> GetRawProcessData(int loop, ref short[] data) 
		{
			return GetProcessData(loop, ref data);
		}

		public override List<short> GetRecipeControlData(ref short[] data)
		{
			List<short> l = new List<short>();
			// The first 100 entries are the recipe step words at 25106 to 25205. Callers index the
			// step list from 0 to 99 and then read the six status words that follow at positions
			// 100 to 105.
			for(int i = 0; i < 100; i++)
			{
				l.Add(data[25106 + i]);
			}
			// current step #, time rem, state, soak Alarm
			// pwr_outage, moving, Holding
			l.Add(data[25025]);
			l.Add(data[25026]);
			l.Add(data[25027]);
			l.Add(data[25028]);
			l.Add(data[25021]);
			l.Add(data[25002]);
			return l;
		}

		public override List<short> GetIPData(ref short[] data)
		{
			List<short> l = new List<short>();
			for(int i = 0; i < 12; i++)
			{
				l.Add(data[IP_addr + i]);
			}
			return l;
		}

		public override bool PutIPData(List<short> ip)
		{
			return Global.I.DC.ConfirmRequest(
				IP_addr, ip);
		}

		public override bool RecipeRunning(ref short[] data)
		{
			// program is running only when 
			//it is not idle.
			short state = data[25025];
			// Any state above 2048 carries a nonzero step number, and a negative value means the
			// top bit is set, so both count as running. A value from 0 to 2048 means idle.
			if(state > 2048 || state < 0)
				return true;
			return false;	
		}

		public override void StartRecipe(short p_num_step)
		{
			_w = new List<short>();
			_w.Add(p_num_step);
			// The device receives two words at 434: the program/step value in 434 and the constant
			// 80 in 435, which is the same register the hold, resume, advance and stop commands
			// write.
			_w.Add(80);
			// end with the number 80
			Global.I.DC.ConfirmRequest(434, _w);
		}

		public override void AdvanceRecipe()
		{
			_w = new List<short>();
			// Register 435 is the single command word; 104 means advance, 92 hold, 98 resume and
			// 86 stop, judging by the methods that write them.
			_w.Add(104);

			Global.I.DC.ConfirmRequest(435, _w);
		}

		public override bool RecipeInHold(ref short[] data)
		{
			// Hold requires both a running state (above 2048) and the flag at 25002 equal to 1. A
			// negative state is never reported as held even though RecipeRunning counts it as
			// running.
			if(data[25025] > 2048 &&
				data[25002] == 1)
				return true;
			return false;
		}

		public override void HoldRecipe()
		{
			_w = new List<short>();
			_w.Add(92);
			Global.I.DC.ConfirmRequest(435, _w);
		}

		public override void ResumeRecipe()
		{
			_w = new List<short>();
			_w.Add(98);
			Global.I.DC.ConfirmRequest(435, _w);
		}

		public override void StopRecipe()
		{
			_w = new List<short>();
			_w.Add(86);
			Global.I.DC.ConfirmRequest(435, _w);
		}

		public override short SoakTime(ref short[] data)
		{
			return data[25027];
		}

		public override short ProgrammerAlarm(ref short[] data)
		{
			return data[25028];
		}

		public override void ClearProgrammerAlarm()
		{
			//if the alarm is 112, then there was an abrupt fail on a wait
			//if the  is 115, the a result was out of range on an EV wait
			_w = new List<short>();
			int currentstep;
			// This reads the active device's cached memory rather than a data array passed in, so
			// it acts on the most recent poll.
			short alarm = Global.I.ActiveDevice.data[25028];
			if(alarm == 112)
			{
				// The step number sits in the upper bits of the state word at 25025, so dividing
				// by 2048 extracts it; for example a state of 6144 gives step 3.
				currentstep = Global.I.ActiveDevice.data[25025] / 2048;	// current step
				// Each recipe step spans four words starting at 25106, so step 3's words sit at
				// 25122 to 25125. The check reads offsets +4 and +7 from that base, so for step 3
				// it reads 25122 and 25125, which are the step's first and last words.
				if(currentstep > 0 && Global.I.ActiveDevice.data[25106 + currentstep * 4 + 4] == 17 && Global.I.ActiveDevice.data[25106 + currentstep * 4 + 7] > 0)
				{
					_w.Add(Global.I.ActiveDevice.data[25106 + currentstep * 4 + 7]);
					Global.I.DC.ConfirmRequest(25027, _w);	// soak time
					_w.Clear();
				}
			}
			else if(alarm == 115)
			{
				// Alarm 115 is cleared by writing 1 to 25098 before the alarm word is zeroed.
				_w.Add(1);
				Global.I.DC.ConfirmRequest(25098, _w); // advance
				_w.Clear();
			}
			// The alarm word at 25028 is always written to 0 whatever the alarm value was,
			// including when neither special case matched.
			_w.Add(0);
			Global.I.DC.ConfirmRequest(25028, _w);	//clear alarm
		}

		// sets the current soak time
		public override void SetSoakTime(short time)
		{
			// single write to memory address of soak time (25027)
			// _w is time so write it
			_w = new List<short>();
			_w.Add(time);
			Global.I.DC.ConfirmRequest(25027, _w);
		}

		// sets the current quench time
		public override void SetQuenchTime(short time)
		{
			// single write to memory address (25022)
			// _w is time so write it
			_w = new List<short>();
			_w.Add(time);
			Global.I.DC.ConfirmRequest(25022, _w);
		}

		// returns the soft link map for statistics
		public override List<short> GetGenericMap(int idx) 
		{
			// Each generic instrument map entry is 12 words, so entry idx starts at gen_inst_map +
			// idx*12; idx 2 starts 24 words in. The block is requested from the device before the
			// cached copy is read back.
			Global.I.DC.ConfirmRequest((gen_inst_map + (idx * 12)), 12);
			return Global.I.GetData(gen_inst_map + (idx * 12), 12);
		}

		// returns the index of the soft link
		public override List<short> GetGenericList(int inst, int idx) 
		{
			// Each instrument owns 12 words of list space made of four 3-word entries; instrument
			// 1, entry 2 starts at gen_list + 18. Nothing here limits idx to 0 to 3, so a larger
			// idx runs into the next instrument's space.
			Global.I.DC.ConfirmRequest(gen_list + (inst * 12) + (idx * 3), 3);
			return Global.I.GetData(gen_list + (inst * 12) + (idx * 3), 3);
		}

		public override List<short> GetGenericIP(int idx) 
		{
			Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), 5);
			return Global.I.GetData(gen_IP_info + (idx * 5), 5);
		}

		public override List<short> GetGenericBlockWrite(int idx) 
		{
			Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), 5);
			return Global.I.GetData(gen_blk_wr + (idx * 5), 5);
		}

		public override int GenericOffset()
		{
			return gen_list;
		}

		public override void PutGenericMap(int idx, List<short> data) 
		{
			// Writes are only sent when the list has exactly the entry size (12, 3 or 5 words);
			// any other length is dropped without notice and no result is returned.
			if(data.Count == 12)
				Global.I.DC.ConfirmRequest(gen_inst_map + (idx * 12), data);
		}

		public override void PutGenericList(int inst, int idx, List<short> data) 
		{
			if(data.Count == 3)
				Global.I.DC.ConfirmRequest(gen_list + (inst * 12) + (idx * 3), data);
		}
		public override void PutGenericIP(int idx, List<short> data) 
		{
			if(data.Count == 5)
				Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), data);
		}
		public override void PutGenericBlockWrite(int idx, List<short> data) 
		{
			if(data.Count == 5)
				Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), data);
		}

		public override int SetFactoryDefaultOffset()
		{
			return FD_log;
		}

		// we need to filter the menu
		// their is a list of items.
		// we begin by looking for the : "Out of Box Setup"
		// if we find it, we add all the items.
		// this list of items is not complete so we also
		// have to remove other items if out of box setup is not there.
		public override List<DataPair> GetMenuItems(LoginLevel ll, Controller c)
		{
			return _df.GetMenuItems(ll, c, this._menuitems);
		}

		public override List<DataPair> GetMenuItems()
		{
			List<DataPair> l = new List<DataPair>();
			for(int i = 0; i < this._menuitems.Count; i++)
			{
				l.Add(new DataPair(this._menuitems[i],
					i.ToString()));
			}
			return l;
		}

		public override List<DataPair> GetMenuItems(List<int> menu)
		{
			List<DataPair> l = new List<DataPair>();
			foreach(int i in menu)
			{
				// Out-of-range menu indices are skipped rather than raising, so stored menu lists
				// survive when the menu shrinks.
				if(i > (-1) && i < this._menuitems.Count)
				{
					l.Add(new DataPair(this._menuitems[i],
						i.ToString()));
				}
			}
			return l;
		}

		public override List<int> GetDefaultMenu(LoginLevel ll)
		{
			List<int> l = new List<int>();
			// Any login level not listed here gets an empty menu. NLI sees items 0 to 3 and
			// supervisor sees items 0 to 8, so the first nine entries of _menuitems must stay in
			// this order.
			switch(ll)
			{
				case LoginLevel.NLI:
					for(int i = 0; i < 4; i++)
						l.Add(i);
					break;
				case LoginLevel.supervisor:
					for(int i = 0; i < 9; i++)
						l.Add(i);
					break;
				case LoginLevel.administrator:
				case LoginLevel.uberuser:
					for(int i = 0; i < this._menuitems.Count; i++)
						l.Add(i);
					break;
			}
			return l;
		}

		public override List<DataPair> GetMenuDetails(int menuidx, 
			ref short[] data, int selection, Controller c)
		{
			// These indices must match the order of _menuitems built in the constructor; inserting
			// an item there shifts every case below it.
			switch(menuidx)
			{
				case 0:
					return ProgramDisplay(ref data);
				case 1:
					return Burnoff(ref data);
				case 2:
					return AuxInstruments(ref data, c);
				case 3:
					return AuxAnalogInput(ref data, c);
				case 4:
					return ManualEvent(ref data, ref c);
				case 5:
					return ProbeSetup(ref data);
				case 6:
					return PIDSetup(ref data, selection);
				case 7:
					return EventRunProgramSetup(ref data);
				case 8:
					return LoadTCSetup(ref data);
				case 9:
					return PortSetup(ref data);
				case 10:
					return InstrumentSetup(ref data);
				case 11:
					return ZoneAssignment(ref data, selection);
				case 12:
					return FurnaceSetup(ref data);
				case 13:
					return WaitLimits(ref data);
				case 14:
					return AlarmSetup(ref data, selection);
				case 15:
					return RelayAssignment(ref data);
				case 16:
					return RelaySetpoints(ref data);
				case 17:
					return InputSetup(ref data, selection);
				case 18:
					return OutputSetup(ref data, selection);
				case 19:
					return Passcode(ref data);
				case 20:
					return IPAddress(ref data);
				case 21:
					return RedundantTCSetup(ref data);
				case 22:
					return EventControl(ref data);
				case 23:
					return MenuSecurity(ref data);
				case 24:
					return CurveEntry(ref data, selection);
				case 25:
					return AlternatePID(ref data, selection);
				case 26:
					return AISetup(ref data, selection);
				case 27:
					return AICalibration(ref data);
				case 28:
					return ADAMOffset(ref data);
				case 29:
					return AuxSPConfig(ref data);
				case 30:
					return TCCorrectionCurves(ref data);
				case 31:
					return GenericInstrumentSetup(ref data);
				case 32:
					return DF1Setup(ref data);
				case 33:
					return TuningAssistant(ref data);
				case 34:
					return CalibrationLog(ref data);
				case 35:
					return PLCDataMapping(ref data);
				case 36:
					return AICorrectionCurves(ref data);
				case 37:
					return InstrumentCalculations(ref data);
				default:
					return new List<DataPair>();
			}
		}

		public override List<string> GetSubmenuDetails(int menuidx, 
			ref short[] data)
		{
			List<string> l = new List<string>();
			switch(menuidx)
			{
				case 6:
					switch((DPVTType)data[12])
					{
						case DPVTType.carbon:
						case DPVTType.carbon_rtc:
							l.Add("Loop 1 - Carbon");
							l.Add("Loop 2 - Temp");
							break;
						case DPVTType.dewpoint:
						case DPVTType.dewpoint_rtc:
							l.Add("Loop 1 - Dew point");
							l.Add("Loop 2 - Temp");
							break;
						case DPVTType.millivolts:
						case DPVTType.millivolts_rtc:
							l.Add("Loop 1 - Millivolts");
							l.Add("Loop 2 - Temp");
							break;
						case DPVTType.carbon_dtc:
							l.Add("Loop 1 - Carbon");
							l.Add("Loop 2 - Temp 1");
							l.Add("Loop 3 - Temp 2");
							break;
						case DPVTType.cascade:
							l.Add("Loop 1");
							l.Add("Loop 2 - Furnace");
							l.Add("Loop 3 - Load");
							break;
						default:
							l.Add("Loop 1");
							l.Add("Loop 2");
							l.Add("Loop 3");
							break;
					}
					break;
				case 11:
					// zone assignment
					for(int i = 0; i < 5; i++)
						l.Add("Assignment " + 
							(i+1).ToString());
					break;
				case 14:
					// alarm setup
					for(int i = 1; i <= 3; i++)
						l.Add("Alarm " + 
							(i).ToString());
					l.Add("Thermocouple Check");
					break;
				case 17:
					// input setup
					for(int i = 1; i <= 3; i++)
						l.Add("Input " +
							(i).ToString());
					break;
				case 18:
					// output setup
					if(data[0] > 219)
					{
						for(int i = 1; i <= 6; i++)
							l.Add("Output " + 
								(i).ToString());
					}
					else
					{
						for(int i = 1; i <= 2; i++)
							l.Add("Output " + 
								(i).ToString());
					}
					break;
				case 24:
					// curves
					for(int i = 1; i <= 5; i++)
						l.Add("Curve " + 
							(i).ToString());
					break;
				case 25:
					// PID settings
					// 16 regular pids and 9 programmer PIDs
					for(int i = 1; i <= 16; i++)
						l.Add("PID " + (i).ToString());
					l.Add("LP1 set 1");
					l.Add("LP1 set 2");
					l.Add("LP1 set 3");
					l.Add("LP2 set 1");
					l.Add("LP2 set 2");
					l.Add("LP2 set 3");
					l.Add("LP3 set 1");
					l.Add("LP3 set 2");
					l.Add("LP3 set 3");
					break;
				case 26:
					// AI setup
					for(int i = 1; i <= 8; i++)
						l.Add("Module " +
							(i).ToString());
					break;
			}
			return l;
		}

		// the BrasaTec front panel must be designed
		// at the bottom level
		// the order here will change
		// if you are adding more data
		// the selection will always be the selection
		// this function returns what is displayed 
		// in the middle column of the configurator
		// but there might be two values. in that case
		// the second will be in the "extra" field of the 
		// final object. 
		private List<DataPair> ProgramDisplay(ref short[] data)
		{
			// literraly - the only thing that we are doing
			// here is polling the memory.
			List<DataPair> l = new List<DataPair>();

			// we should have the map before we get here
			if(Global.I.PollmapInitialized == false)
			{
				// map is only loaded when the instrument is
				// model specific. if it is not specific
				// then we are grabbing the BrasaTec standard
				lock(_pollmap)
				{
					// StandardMap takes the same lock itself; C# monitors are re-entrant, so the
					// nested lock does not deadlock.
					StandardMap();
				}
				// UpdatePollmap runs outside the lock, after the map has been rebuilt.
				UpdatePollmap();
			}
			
			return l;
		}

		// the BrasaTec front panel must be designed
		// at the bottom level
		// the order here will change
		// if you are adding more data
		// the selection will always be the selection
		// this function returns what is displayed 
		// in the middle column of the configurator
		// but there might be two values. in that case
		// the second will be in the "extra" field of the 
		// final object. 
		private List<DataPair> Burnoff(ref short[] data)
		{
			List<DataPair> l = new List<DataPair>();

			// get the sequence 
			int seq = data[Probe_seq];
			
			l.Add(new DataPair("Burnoff",""));
			l.Add(new DataPair("Impedance Test",""));
			l.Add(new DataPair("Cancel",""));
			
			l.Add(new DataPair("Next Burnoff In",
				data[BO_int_tmr].ToString()));
			
			// seq: (0) is idle
			// seq: (1,2,3) is performing burnoff
			// seq: (4,5) is performing recovery
			// seq: (6,7) is performing impedance test
			// seq: (8,9) is performing impedance recovery
			if(seq > 0)
			{
				// Sequence values above 9 fall into the final branch and display as impedance
				// recovery.
				if(seq <= 3)
					l.Add(new DataPair("Test Status",
						"Burnoff"));
				else if(seq <= 5)
					l.Add(new DataPair("Test Status",
						"Burnoff recovery"));
				else if(seq <= 7)
					l.Add(new DataPair("Test Status",
						"Impedance test"));
				else
					l.Add(new DataPair("Test Status",
						"Impedance recovery"));

				// add more details for probe behavior
				l.Add(new DataPair("Timer (sec)", 
					data[Probe_timer].ToString()));
				l.Add(new DataPair("mV", 
					data[PB_MV_U].ToString()));
				l.Add(new DataPair("TC", 
					data[PB_TC_U].ToString()));
				l.Add(new DataPair("Start mV", 
					data[Probe_st_MV].ToString()));
				l.Add(new DataPair("Start TC", 
					data[Probe_st_TC].ToString()));
			}
			else
			{
				l.Add(new DataPair("Test Status",
					"idle"));
				// add blank rows for probe behavior
				l.Add(new DataPair("Timer (sec)", ""));
				l.Add(new DataPair("mV", ""));
				l.Add(new DataPair("TC", ""));
				l.Add(new DataPair("Start mV", ""));
				l.Add(new DataPair("Start TC", ""));
			}
			
			// add the last bits specific to this device _last_BO_date,152
			try
			{
				// The date words pack two bytes each: high byte = year minus 1900 and low byte =
				// month, then day/hour and minute/second. For example 0x7B05 gives year 2023,
				// month 5. An invalid packed date throws and is shown as "invalid".
				l.Add(new DataPair("Last Burnoff", 
					new DateTime(
						data[Probe_st_DT]/256 + 1900,
						data[Probe_st_DT] % 256,
						data[155]/256,
						data[155] % 256,
						data[156]/256,
						data[156] % 256).ToString()));
			}
			catch
			{
				l.Add(new DataPair("Last Burnoff", "invalid"));
			}
			// _last_Im_date,159
			try
			{
				l.Add(new DataPair("Last Impedance Test",
					new DateTime(
						data[Probe_Imp_DT]/256 + 1900,
						data[Probe_Imp_DT] % 256,
						data[160]/256,
						data[160] % 256,
						data[161]/256,
						data[161] % 256).ToString()));
			}
			catch
			{
				l.Add(new DataPair("Last Impedance Test", "invalid"));
			}
			l.Add(new DataPair("Last Recovery",
				data[Probe_rec_time].ToString()));
			l.Add(new DataPair("Last Min mV",
				data[Probe_BO_MV].ToString()));
			l.Add(new DataPair("Last Impedance",
				(Convert.ToDouble(
					data[Probe_Imp_K])/100).ToString()));
			l.Add(new DataPair("Last Max TC",
				data[Probe_BO_TC].ToString()));

			// we should have the map before we get here
			if(Global.I.PollmapInitialized == false)
			{
				// refresh the template info
				StandardMap();
				// map is only loaded when the instrument is
				// model specific. if it is not specific
				// then we are grabbing the BrasaTec standard
				lock(_pollmap)
				{
					// add probe data 
					// _probe_active, _probe_diagnostic,
					// _diagnostic_timer, _mv_probe, _tc_probe, 
					// _probe_state_mv, _probe_state_tc,
					this._pollmap.Add(100);
					// _last_rec_dur, _imp, _last_Im_date,
					// _last_BO_date, _last_rec_mv, _last_BO_mv
					// _last_Im_ohm, _last_rec_tc, _last_BO_tc
					this._pollmap.Add(200);
				}
				UpdatePollmap();
			}
			
			return l;
		}

		// the BrasaTec front panel must be designed
		// at the bottom level
		// the order here will change
		// if you are adding more data
		// the selection will always be the selection
		// this function returns what is displayed 
		// in the middle column of the configurator
		// but there might be two values. in that case
		// the second will be in the "extra" field of the 
		// final object. 
		private List<DataPair> AuxInstruments(ref short[] data, Controller c)
		{
			List<DataPair> l = _df.AuxInstruments(c, 
				25, 
				COM_statX, 
				SL_PV1);

			// we need to figure out how many event modules and their addresses
			// in the case that we are single, we will want to also change the memory to
			// writable
			if(data[0] > cal_port)
			{
				// Only firmware values above cal_port report slave event modules. Status 0 or 1 is
				// bad, 2 is not installed, and anything else is OK.
				for(int i = 0; i < data[SM_num_brds]; i++)
				{
					switch(data[SM_relay_CS1 + i])
					{
						case 0:
						case 1:
							l.Add(new DataPair("Slave event module " + (i+1).ToString() + " [Bad]",
								"",
								System.Drawing.Color.Red));
							break;
						case 2:
							l.Add(new DataPair("Slave event module " + (i+1).ToString() + " [N/A]",
								"",
								System.Drawing.Color.Black));
							break;
						default:
							l.Add(new DataPair("Slave event module " + (i+1).ToString() + " [OK]",
								"",
								System.Drawing.Color.Green));
							break;
					}
				}
			}

			// we should have the map before we get here
			if(Global.I.PollmapInitialized == false)
			{
				// refresh the template info
				lock(_pollmap)
				{
					StandardMap();
					// add dynamic polling
					_pollmap.Add(500);
					// add user inputs
					_pollmap.Add(IN1_value);
					// add slave controllers
					_pollmap.Add(8900);
				}
				UpdatePollmap();
			}
			
			return l;
		}

		// the BrasaTec front panel must be designed
		// at the bottom level
		// the order here will change
		// if you are adding more data
		// the selection will always be the selection
		// this function returns what is displayed 
		// in the middle column of the configurator
		// but there might be two values. in that case
		// the second will be in the "extra" field of the 
		// final object. 
		private List<DataPair> AuxAnalogInput(
			ref short[] data, 
			Controller c)
		{
			List<DataPair> l = new List<DataPair>();
			
			int j = 0;
			string str;
			for(int i = 0; i < 3; i++)
			{
				l.Add(new DataPair("Input " + 
					(i+1).ToString(),
					_df.FormatData(
						data[IN1_value+(i)],
						data[PLC + i*5])));
			}
			
			// modeE 1=A,2=B,3=C
			switch(data[modeE])
			{
				case 3:
					// ok we are redundant
					for(int i = 0; i < 40; 
						i++)
					{
						if(c.ai_descriptors.Count > i)
						{
							if(c.ai_descriptors[i].Length > 0)
							{
								str = c.ai_descriptors[i];
							}
							else
							{
								str = "TC " +(i+1).ToString();
							}
						}
						else
						{
							str = "TC " +(i+1).ToString();
						}
						// A module header row is added at the first channel of every
						// BrasaTecAIInputs-sized group, and j counts modules. With 3 inputs per
						// module, channels 0, 3, 6 and so on start new modules.
						if(i % (int)BrasaTecAIInputs == 0)
						{
							if(BrasaTecAIInputs == 3)
							{
								l.Add(new DataPair("["+
									"M" + 
									(j+1).ToString() + 
									" | " +
									_df.ComsStatus(
										data[AIB_COM_STAT1 + j]).value +
									" | " +
									ConvertCJTemp(
										data[Cal_back + 
											BrasaTecAICJ + j],
										data[degree])+
									"]" + 
									str,
									_df.FormatBRASATECRangeData(
										data[AIB_TC1 + i],
										data[AIB_IN_type1 + i])));
							}
							else
							{
								l.Add(new DataPair("["+
									"M" + 
									(j+1).ToString() + 
									" | " +
									_df.ComsStatus(
										data[AIB_COM_STAT1 + j]).value +
									" | " +
									(Convert.ToSingle(data[AIB_CJ1 + j])/10f).ToString("0.0") +
									"]" + 
									str,
									_df.FormatBRASATECRangeData(
										data[AIB_TC1 + i],
										data[AIB_IN_type1 + i])));
							}
							j++;
						}
						else
						{
							l.Add(new DataPair(
								str,
								_df.FormatBRASATECRangeData(
									data[AIB_TC1 + i],
									data[AIB_IN_type1 + i])));
						}
					}
					break;
				default:
					// single BrasaTec
					for(int i = 0; i < 40; 
						i++)
					{
						if(c.ai_descriptors.Count > i)
						{
							if(c.ai_descriptors[i].Length > 0)
							{
								str = c.ai_descriptors[i];
							}
							else
							{
								str = "TC " +(i+1).ToString();
							}
						}
						else
						{
							str = "TC " +(i+1).ToString();
						}
						// In single mode each module has 8 channels, so headers fall on channels
						// 0, 8, 16, 24 and 32, and j reaches 5 after the loop.
						if(i % 8 == 0)
						{
							//check for absolute-pressure
							if(data[AIB_COM_STAT1 + j] > 8)
							{
								// Flow_meter_flag holds a 1-based module number; the matching
								// module is labelled as a flow meter in SCFH instead of with its
								// range.
								if(data[Flow_meter_flag] != (j+1))
								{
									l.Add(new DataPair("["+
										"M " + 
										(j+1).ToString() + 
										" | " +
										_df.ADAMRange(
											(short)(data[AIB_IN_type1 + j] & 0x00ff)) +
										" | OK |" +
										(Convert.ToSingle(data[AIB_CJ1 + j])/10f).ToString("0.0") +
										"] " + 
										str,
										_df.ADAMRangeFormat(
											data[AIB_TC1 + i],
											(short)(data[AIB_IN_type1 + j] & 0x00ff))));
								}
								else
								{
									l.Add(new DataPair("["+
										"M " + 
										(j+1).ToString() + 
										" | SCFH | OK |" +
										(Convert.ToSingle(data[AIB_CJ1 + j])/10f).ToString("0.0") +
										"] IN" + 
										(i+1).ToString() +
										" " + 
										_df.ADAMFlowNames(
											data[Flow_name1 + j]),
										_df.ADAMRangeFormat(
											data[AIB_TC1 + i],
											(short)(data[AIB_IN_type1 + j] & 0x00ff))));
								}
							}
							else
							{
								l.Add(new DataPair("bad coms",""));
							}
							j++;
						}
						else
						{
							// j has already been advanced past the header, so j-1 is this
							// channel's module. The type and flow-name lookups below use j-1 as
							// well.
							if(data[AIB_COM_STAT1 + j-1] > 8)
							{
								if(data[Flow_meter_flag] != j)
								{
									l.Add(new DataPair(
										str,
										_df.ADAMRangeFormat(
											data[AIB_TC1 + i],
											(short)(data[AIB_IN_type1 + j-1] & 0x00ff))));
								}
								else
								{
									l.Add(new DataPair(
										"IN" + (i+1).ToString() + " " + _df.ADAMFlowNames(
											data[Flow_name1 + j-1]),
										_df.ADAMRangeFormat(
											data[AIB_TC1 + i],
											(short)(data[AIB_IN_type1 + j-1] & 0x00ff))));
								}
							}
							else
							{
								l.Add(new DataPair("bad coms",""));
							}
						}
					}
					break;
			}
			
			// we should have the map before we get here
			if(Global.I.PollmapInitialized == false)
			{
				// refresh the template info
				lock(_pollmap)
				{
					StandardMap();
					// user analog ins
					this._pollmap.Add(IN1_value);
					// BrasaTec inputs
					this._pollmap.Add(AIB_TC1);
				}
				UpdatePollmap();
			}
			
			return l;
		}

		private List<DataPair> ManualEvent(ref short[] data, ref Controller c)
		{
			List<DataPair> l = new List<DataPair>();
			int i = 0;
			
			int state = 0;

			// Only 16 events are shown, so the j>15 branches never run and state always comes from
			// 25013.
			for(int j = 0; j < 16; j++)
			{
				if(c.output_events.Count > j) //Check if output events exist
				{
					if(j < 16)
					{
						i = 0;
						state = data[25013];
					}
					else if(j > 15 && j < 32)
					{
						i = 1;
						state = data[25031];
					}
					else
					{
						i = 2;
						state = data[25032];
					}
					
					if(c.output_events[j].Length > 0)
					{
						l.Add(new DataPair(c.output_events[j],
							_df.BinaryString(state, 
							j - (i * 16), "ON","off")));
					}
					else
					{
						l.Add(new DataPair(
							"Event " + (j).ToString(),
							_df.BinaryString(state, 
							j - (i * 16), "ON","off")));
					}
				}
				else
				{
					l.Add(new DataPair(
						"Event " + (j).ToString(),
						_df.BinaryString(data[25013], 
						j,
						"ON","off")));
				}
			}
			// need to add two more buttons
			l.Add(new DataPair(
				"Turn off all events",
				""));
			l.Add(new DataPair(
				"Turn ON all events",
				""));
			
			
			// StandardMap rebuilds the poll map on every call here without checking
			// PollmapInitialized and without calling UpdatePollmap afterwards.
			StandardMap();
			
			
			

			return l;
		}

		// the BrasaTec front panel must be designed
		// at the bottom level
		// the order here will change
		// if you are adding more data
		// the selection will always be the selection
		// this function returns what is displayed 
		// in the middle column of the configurator
		// but there might be two values. in that case
		// the second will be in the "extra" field of the 
		// final object. 
		private List<DataPair> ProbeSetup(ref short[] data)
		{
			List<DataPair> l = new List<DataPair>();

			// burnoff time - use the frontpanel order
			l.Add(new DataPair(
				"Burnoff Time (sec)",
				data[BO_time].ToString(),
				BO_time,
				data[BO_time]));
			// burnoff recover
			l.Add(new DataPair(
				"Burnoff Rec. Wait Time (sec)",
				data[BO_rec_wait].ToString(),
				BO_rec_wait,
				data[BO_rec_wait]));
			// burnoff interval
			l.Add(new DataPair(
				"Burnoff Interval (min)",
				data[BO_interval].ToString(),
				BO_interval,
				data[BO_interval]));
			// burnoff minimum mV
			l.Add(new DataPair(
				"Burnoff Minimum Millivolts",
				data[BO_min_MV].ToString(),
				BO_min_MV,
				data[BO_min_MV]));
			// burnoff maximum temp
			l.Add(new DataPair(
				"Burnoff Maximum Temperature",
				data[BO_max_TC].ToString(),
				BO_max_TC,
				data[BO_max_TC]));
			// regular event/burnoff assignment?
			l.Add(new DataPair(
				"Digital IN 4 Assignment",
				_df.BinaryString(data[Dig_IN_usage] & 0x01,
					"start BO",
					"event"),
				Dig_IN_usage,
				data[Dig_IN_usage]));

			// we should have the map before we get here
			if(Global.I.PollmapInitialized == false)
			{
				// refresh the template info
				StandardMap();
				// map is only loaded when the instrument is
				// model specific. if it is not specific
				// then we are grabbing the BrasaTec standard
				lock(_pollmap)
				{
					// add more specific stuff
					// sp_no, _w2, _w3, step(?), _w4, boiling, preConditioning, fill_time
					this._pollmap.Add(0);
				}
				UpdatePollmap();
			}

			return l;
		}

	}
}
