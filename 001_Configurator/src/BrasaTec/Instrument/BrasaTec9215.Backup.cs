/*
 * Handles the editing dialogs and the backup layout for this instrument class. EditDataEx picks a
 * dialog from the first register of the edited DataPair, and CheckValves handles valve setpoints.
 * BackupPoll, DoNotRestore and Backup say which registers are read, which are left out on restore,
 * and how a backup is listed. All values come from Configurator.Global.I.ActiveDevice.data or from
 * the passed data array, indexed by p_off, poll_size and the class's register constants. Backup
 * flattens that array into DataPair rows, where a blue row with an empty value heads each section.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Configurator;
using Configurator.Collection;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9215 : InstrumentBase
	{
		/// <summary>
		/// Codes above one million, kept apart from the plain register numbers; each trailing
		/// comment names what the code reads.
		/// </summary>
		public enum ExtendedModbusFunction
		{
            eSPP1 = 1000081,//async_dwell
            eSPP2 = 1000082,//async_dialog
            eSPP3 = 1000083,//hc_queue
            eSPP4 = 1000084,//assoc_comm
            file0 = 1000090,//file0 read
            file1 = 1000091,//file1 read
            file2 = 1000092,//file2 read
            slave1 = 1000100,//slave 1 (pv)
            slave2 = 1000101,//slave 2 (sp)
            slave3 = 1000102,//slave 3 (op)
            slave4 = 1000103,//slave 4 (unused)
            slave5 = 1000104,//slave 5 (unused)
            slave6 = 1000105,//slave 6 (unused)
            slave7 = 1000106,//slave 7 (unused)
            slave8 = 1000107,//slave 8 (unused)
            slave9 = 1000108,//slave 9 (ADAM)
            slave10 = 1000109//slave 10 (ADAM)
		}

        /// <summary>
        /// Only the first register in _dp.mb decides the dialog, and at most one of fRTC or fSoak
        /// is shown at the end. An empty mb list does nothing.
        /// </summary>
        public override void EditDataEx(DataPair _dp)
        {
            Configurator.frmEditNumber fRTC = null; 
            Configurator.Editing_Forms.frmEditSoak fSoak = null;


            if (_dp.mb.Count > 0) 
			{
                ////soak forms
                if (_dp.mb[0] == p_off + 5 + 17 ) //MODIFICATION -> if soak equals specific column number (17 in this case)
				{
					// The current soak interval is read from the live device data so the soak
					// dialog opens on the stored value.
					int soakinterval = Configurator.Global.I.ActiveDevice.data[p_off + 5 + 17];
					fSoak = new Configurator.Editing_Forms.frmEditSoak(soakinterval, true); //MODIFICATION -> changes the dialog to edit soaks and their duration
				}
			    else if(_dp.mb[0] == p_off +5 +11) //carbon control offset -> same as the following elseif statement
                {
                    // The CO and H factor dialogs differ only in title and register; both pass
                    // Inst_calc and -300 to frmEditNumber.
                    fRTC = new Configurator.frmEditNumber("Edit CO Factor", p_off + 5 + 11, 0, Inst_calc, -300);
                }
                else if (_dp.mb[0] == p_off + 5 + 12) //hydrogen probe offset
                {
                    // Same form as the CO factor dialog above, aimed at register p_off + 5 + 12.
                    fRTC = new Configurator.frmEditNumber("Edit H Factor", p_off + 5 + 12, 0, Inst_calc, -300);
                }
                
                //adding a loop that will work through all the televac combos to find 
                //out which one is active. (consider it legacy code because I can no longer change out the class with combos)
                else 
                {
                    // Moves _rt_gauge_idx to the next gauge (0 to 3) whose VAC_enable word is
                    // nonzero, wrapping round, so each call steps through the enabled gauges.
                    bool foundNext = false;
                    // Each gauge's enable word sits one poll_size apart. Example: with
                    // _rt_gauge_idx = 2 and only gauges 0 and 3 enabled, this finds 3.
                    for (int idx = _rt_gauge_idx + 1; idx < 4; idx++)
                    {
                        //check status. if it's on, break
                        if (Configurator.Global.I.ActiveDevice.data[BrasaTec9215.VAC_enable + (idx * BrasaTec9215.poll_size)] != 0)
                        {
                            _rt_gauge_idx = idx;
                            foundNext = true;
                            break;
                        }
                    }
                    //go back and check for it
                    if (!foundNext)
                    {
                        // Wrap-around search below the current index; with only gauge 0 enabled
                        // and index 2, this picks 0. If nothing is enabled, the index stays as it
                        // was.
                        for (int idx = 0; idx < _rt_gauge_idx; idx++)
                        {
                            //check status, if it's on, break
                            if (Configurator.Global.I.ActiveDevice.data[BrasaTec9215.VAC_enable + (idx*BrasaTec9215.poll_size)] != 0)
                            {
                                _rt_gauge_idx = idx;
                                break;
                            }
                        }
                    }
                    // Runs for every register not matched above; CheckValves opens a dialog only
                    // when the register is one of the four valve inputs.
                    CheckValves(_dp.mb[0]);

                }
				
            }

			
            // In the gauge and valve branch both locals stay null, so nothing more is shown here.
            if (fRTC != null)
            {
                fRTC.ShowDialog();
            }
            else if (fSoak != null)
			{
            	fSoak.ShowDialog();
			}
        }

        /// <summary>
        /// Compares register against VC_IN1_value + 0..3; a match opens a number dialog for that
        /// valve and, on OK, sends a confirmed write. At most one i can match.
        /// </summary>
        private void CheckValves(int register)
        {
            Configurator.frmEditNumber fRTC = null;
            // The valve dialog edits register p_off + 208 + i. Its limit is that valve's max
            // register divided by 10 to the power VC_disp_DP, as an integer: max 500 with disp_DP
            // 1 gives 50.
            for (int i = 0; i < 4; i++)
            {
                if (register == BrasaTec9215.VC_IN1_value + i)//sending a register
                {
                    switch(i)
                    {
                        case 0:
                            fRTC = new Configurator.frmEditNumber("Edit " + ValveGasType(0) + " Valve", p_off + 208 + i, (int)GetValveDP(0), Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_max_valve1] / (int)Math.Pow(10d, Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_disp_DP]));
                            break;
                        case 1:
                            fRTC = new Configurator.frmEditNumber("Edit " + ValveGasType(1) + " Valve", p_off + 208 + i, (int)GetValveDP(1), Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_max_valve2] / (int)Math.Pow(10d, Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_disp_DP]));
                            break;
                        case 2:
                            fRTC = new Configurator.frmEditNumber("Edit " + ValveGasType(2) + " Valve", p_off + 208 + i, (int)GetValveDP(2), Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_max_valve3] / (int)Math.Pow(10d, Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_disp_DP]));
                            break;
                        case 3:
                            fRTC = new Configurator.frmEditNumber("Edit " + ValveGasType(3) + " Valve", p_off + 208 + i, (int)GetValveDP(3), Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_max_valve4] / (int)Math.Pow(10d, Configurator.Global.I.ActiveDevice.data[BrasaTec.Instrument.BrasaTec9215.VC_disp_DP]));
                            break;
                    }
                    // This break leaves the for loop, not a switch, so a cancelled dialog sends no
                    // write.
                    if (fRTC.ShowDialog() != DialogResult.OK) { break; } //break if you cancelled

                    // Maps the valve index to the setpoint register written through
                    // DC.ConfirmRequest with the dialog's WriteData; valve index 2 has no case
                    // here.
                    switch (i)
                    {
                        case 0:
                            Configurator.Global.I.DC.ConfirmRequest(BrasaTec.Instrument.BrasaTec9215.N2_R_setpt, fRTC.WriteData);
                            break;
                        case 1:
                            Configurator.Global.I.DC.ConfirmRequest(BrasaTec.Instrument.BrasaTec9215.NH3_R_setpt, fRTC.WriteData);
                            break;
                        case 3:
                            Configurator.Global.I.DC.ConfirmRequest(BrasaTec.Instrument.BrasaTec9215.ENDO_R_setpt, fRTC.WriteData);
                            break;
                    }

                }
            }

        }

        /// <summary>
        /// Returns register offsets for the backup read: fixed offsets first, then blocks spaced by
        /// poll_size. Example: the third gen_list entry is gen_list + 2 * poll_size.
        /// </summary>
        public override List<int> BackupPoll()
        {
            List<int> _ints = new List<int>();
            _ints.Add(0);
            _ints.Add(BrasaTec9215.poll_size);
            _ints.Add(BrasaTec9215.EVT_one_cntr);
            _ints.Add(300);
            _ints.Add(BrasaTec9215.PO_acc1P);
            _ints.Add(BrasaTec9215.HLA1_SP);
            _ints.Add(600);
			_ints.Add(BrasaTec9215.IN1_value);
			_ints.Add(BrasaTec9215.VC_SP_raw3);
			_ints.Add(BrasaTec9215.product_ID);
			_ints.Add(2000);
			_ints.Add(2100);
			_ints.Add(BrasaTec9215.NH3_flow);
			_ints.Add(9100);
			_ints.Add(BrasaTec9215.PID_data);
			_ints.Add(9300);
			_ints.Add(9500);
            _ints.Add(19000);
            _ints.Add(19100);

            for (int i = 0; i < 6; i++)
            {
                _ints.Add(BrasaTec9215.gen_list + (i * BrasaTec9215.poll_size));
            }

            // The number of programmer blocks is taken from the IN1_DP constant, each one
            // poll_size after the last.
            for (int i = 0; i < BrasaTec9215.IN1_DP; i++)
            {
                _ints.Add(BrasaTec9215.programmer_offset + (i * BrasaTec9215.poll_size));
            }
            // The four vacuum gauge blocks follow the same poll_size stride that EditDataEx uses
            // to read VAC_enable.
            for (int i = 0; i < 4; i++)
            {
                _ints.Add(BrasaTec9215.VAC_enable + i * BrasaTec9215.poll_size);
            }
            _ints.Add(Televac);

            return _ints;
        }

        /// <summary>
        /// Lists the registers a restore must not write back: five fixed ones plus the twelve words
        /// starting at IP_addr.
        /// </summary>
        public override List<int> DoNotRestore()
        {
            List<int> _ints = new List<int>();
            _ints.Add(14);
            _ints.Add(5);
            _ints.Add(1);
            _ints.Add(6);
            _ints.Add(2);
            for (int i = 0; i < 12; i++)
            {
                _ints.Add(BrasaTec9215.IP_addr + i);
            }
            return _ints;
        }

		/// <summary>
		/// Builds the backup listing in display order. Each section is a blue header row, with
		/// empty value, followed by the rows from its helper. Some helpers are called more than
		/// once, such as RelayAssignment, AISetup and RelaySetpoints, and each call adds its rows
		/// again.
		/// </summary>
		public override List<DataPair> Backup(ref short[] data)
		{
			List<DataPair> _back = new List<DataPair>();

			AddToList(ref _back, new DataPair("Revision", "", Color.Blue));
			// The revision word is shown divided by 100 to two decimals: 215 becomes "2.15".
			AddToList(ref _back, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100).ToString("0.00"), 0, data[0]));

			//PID LOOP SETUP
			for (int i = 0; i < 3; i++)
			{
				AddToList(ref _back, new DataPair("PID Loop " + (i + 1).ToString() + " Setup", "", Color.Blue));
				AddToList(ref _back, PIDSetup(ref data, i));
			}

			AddToList(ref _back, new DataPair("Event Run Program Setup", "", Color.Blue));
			AddToList(ref _back, EventRunProgramSetup(ref data));

			AddToList(ref _back, new DataPair("Load TC Setup", "", Color.Blue));
			AddToList(ref _back, LoadTCSetup(ref data));

			AddToList(ref _back, new DataPair("Port Setup", "", Color.Blue));
			AddToList(ref _back, PortSetup(ref data));
			
			AddToList(ref _back, new DataPair("Slave Instrument Setup", "", Color.Blue));
			AddToList(ref _back, InstrumentSetup(ref data));
			
			AddToList(ref _back, new DataPair("Furnace Setup", "", Color.Blue));
			AddToList(ref _back, FurnaceSetup(ref data));
			
			AddToList(ref _back, new DataPair("Wait Limits", "", Color.Blue));
			AddToList(ref _back, WaitLimits(ref data));
			
			for (int i = 0; i < 3; i++)
			{
				AddToList(ref _back, new DataPair("Alarm " + (i + 1).ToString() + " Setup", "", Color.Blue));
				AddToList(ref _back, AlarmSetup(ref data, i));
			}
			
			AddToList(ref _back, new DataPair("Relay Assignments", "", Color.Blue));
			AddToList(ref _back, RelayAssignment(ref data));
			
			AddToList(ref _back, new DataPair("Relay Setpoints", "", Color.Blue));
			AddToList(ref _back, RelaySetpoints(ref data));
			
			for (int i = 0; i < 3; i++)
			{
				AddToList(ref _back, new DataPair("Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
				AddToList(ref _back, InputSetup(ref data, i));
			}
			
			for (int i = 0; i < 2; i++)
			{
				AddToList(ref _back, new DataPair("Output " + (i + 1).ToString() + " Setup", "", Color.Blue));
				AddToList(ref _back, OutputSetup(ref data, i));
			}
			
			AddToList(ref _back, new DataPair("Passcodes", "", Color.Blue));
			AddToList(ref _back, Passcode(ref data));

			AddToList(ref _back, new DataPair("IP Address", "", Color.Blue));
            AddToList(ref _back, IPAddress(ref data));

		    for (int i = 0; i < 5; i++)
			{
				AddToList(ref _back, new DataPair("Zone " + (i + 1).ToString() + " Assignment", "", Color.Blue));
				AddToList(ref _back, ZoneAssignment(ref data, i));
			}
			
			AddToList(ref _back, new DataPair("Event Control", "", Color.Blue));
			AddToList(ref _back, EventControl(ref data));

			AddToList(ref _back, new DataPair("Menu Security", "", Color.Blue));
			
			for (int i = 0; i < 8; i++)
			{
				AddToList(ref _back, new DataPair("Analog Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
				AddToList(ref _back, AISetup(ref data, i));
			}

			AddToList(ref _back, new DataPair("Generic Instrument Configuration", "", Color.Blue));
			// Each of the 16 instruments has 4 read entries of 3 words (register, count, storage),
			// 12 words in all, at gen_list + i * 12 + j * 3. For i = 1 and j = 2 that is gen_list
			// + 18, 19 and 20.
			for (int i = 0; i < 16; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " Register Read " + (j + 1).ToString(), data[gen_list + ((i * 12) + (j * 3))].ToString(), gen_list + ((i * 12) + (j * 3)), data[gen_list + ((i * 12) + (j * 3))]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " Count " + (j + 1).ToString(), data[gen_list + ((i * 12) + (j * 3) + 1)].ToString(), gen_list + ((i * 12) + (j * 3) + 1), data[gen_list + ((i * 12) + (j * 3) + 1)]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " Storage " + (j + 1).ToString(), data[gen_list + ((i * 12) + (j * 3) + 2)].ToString(), gen_list + ((i * 12) + (j * 3) + 2), data[gen_list + ((i * 12) + (j * 3) + 2)]));
				}
					// The PV, SP and output mapping uses a second 12-word block per instrument, at
					// gen_inst_map + i * 12 + 0..11.
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " PV Memory", data[gen_inst_map + (i * 12)].ToString(), gen_inst_map + (i * 12), data[gen_inst_map + (i * 12)]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " PV Register", data[gen_inst_map + (i * 12) + 1].ToString(), gen_inst_map + (i * 12) + 1, data[gen_inst_map + (i * 12) + 1]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " PV In Scale", data[gen_inst_map + (i * 12) + 2].ToString(), gen_inst_map + (i * 12) + 2, data[gen_inst_map + (i * 12) + 2]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " PV Out Scale", data[gen_inst_map + (i * 12) + 3].ToString(), gen_inst_map + (i * 12) + 3, data[gen_inst_map + (i * 12) + 3]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " SP Memory", data[gen_inst_map + (i * 12) + 4].ToString(), gen_inst_map + (i * 12) + 4, data[gen_inst_map + (i * 12) + 4]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " SP Register", data[gen_inst_map + (i * 12) + 5].ToString(), gen_inst_map + (i * 12) + 5, data[gen_inst_map + (i * 12) + 5]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " SP In Scale", data[gen_inst_map + (i * 12) + 6].ToString(), gen_inst_map + (i * 12) + 6, data[gen_inst_map + (i * 12) + 6]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " SP Out Scale", data[gen_inst_map + (i * 12) + 7].ToString(), gen_inst_map + (i * 12) + 7, data[gen_inst_map + (i * 12) + 7]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " Output Memory", data[gen_inst_map + (i * 12) + 8].ToString(), gen_inst_map + (i * 12) + 8, data[gen_inst_map + (i * 12) + 8]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " Output Register", data[gen_inst_map + (i * 12) + 9].ToString(), gen_inst_map + (i * 12) + 9, data[gen_inst_map + (i * 12) + 9]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " Output In Scale", data[gen_inst_map + (i * 12) + 10].ToString(), gen_inst_map + (i * 12) + 10, data[gen_inst_map + (i * 12) + 10]));
					AddToList(ref _back, new DataPair("Instrument " + (i + 1).ToString() + " Output Out Scale", data[gen_inst_map + (i * 12) + 11].ToString(), gen_inst_map + (i * 12) + 11, data[gen_inst_map + (i * 12) + 11]));
			}

			AddToList(ref _back, new DataPair("Generic Block Write Table", "", Color.Blue));
			// Each of the 16 block write entries is 5 consecutive words starting at gen_blk_wr + i
			// * 5.
			for (int i = 0; i < 16; i++)
			{
				AddToList(ref _back, new DataPair("Block Write " + (i + 1).ToString() + " Instrument", data[gen_blk_wr + (i * 5)].ToString(), gen_blk_wr + (i * 5), data[gen_blk_wr + (i * 5)]));
				AddToList(ref _back, new DataPair("Block Write " + (i + 1).ToString() + " Interval", data[gen_blk_wr + (i * 5) + 1].ToString(), gen_blk_wr + (i * 5) + 1, data[gen_blk_wr + (i * 5) + 1]));
				AddToList(ref _back, new DataPair("Block Write " + (i + 1).ToString() + " Data Start", data[gen_blk_wr + (i * 5) + 2].ToString(), gen_blk_wr + (i * 5) + 2, data[gen_blk_wr + (i * 5) + 2]));
				AddToList(ref _back, new DataPair("Block Write " + (i + 1).ToString() + " Data Target", data[gen_blk_wr + (i * 5) + 3].ToString(), gen_blk_wr + (i * 5) + 3, data[gen_blk_wr + (i * 5) + 3]));
				AddToList(ref _back, new DataPair("Block Write " + (i + 1).ToString() + " Count", data[gen_blk_wr + (i * 5) + 4].ToString(), gen_blk_wr + (i * 5) + 4, data[gen_blk_wr + (i * 5) + 4]));
			}

			AddToList(ref _back, new DataPair("Generic IP Address Table", "", Color.Blue));
			// Each IP table entry is 5 words, four octets then a port, at gen_IP_info + i * 5.
			for (int i = 0; i < 16; i++)
			{
				AddToList(ref _back, new DataPair("IP Address " + (i + 1).ToString() + " Octet 1", data[gen_IP_info + (i * 5)].ToString(), gen_IP_info + (i * 5), data[gen_IP_info + (i * 5)]));
				AddToList(ref _back, new DataPair("IP Address " + (i + 1).ToString() + " Octet 2", data[gen_IP_info + (i * 5) + 1].ToString(), gen_IP_info + (i * 5) + 1, data[gen_IP_info + (i * 5) + 1]));
				AddToList(ref _back, new DataPair("IP Address " + (i + 1).ToString() + " Octet 3", data[gen_IP_info + (i * 5) + 2].ToString(), gen_IP_info + (i * 5) + 2, data[gen_IP_info + (i * 5) + 2]));
				AddToList(ref _back, new DataPair("IP Address " + (i + 1).ToString() + " Octet 4", data[gen_IP_info + (i * 5) + 3].ToString(), gen_IP_info + (i * 5) + 3, data[gen_IP_info + (i * 5) + 3]));
				AddToList(ref _back, new DataPair("IP Address " + (i + 1).ToString() + " Port", data[gen_IP_info + (i * 5) + 4].ToString(), gen_IP_info + (i * 5) + 4, data[gen_IP_info + (i * 5) + 4]));
			}

			AddToList(ref _back, new DataPair("DF1 Configuration", "", Color.Blue));
			AddToList(ref _back, DF1Setup(ref data));

			AddToList(ref _back, new DataPair("Relay Assignments", "", Color.Blue));
			AddToList(ref _back, RelayAssignment(ref data));

			for (int i = 0; i < 4; i++)
			{
				AddToList(ref _back, new DataPair("Vacuum Gauge " + (i + 1).ToString() + " Setup", "", Color.Blue));
			    AddToList(ref _back, VacGaugeSetup(ref data, i));
			}

			AddToList(ref _back, new DataPair("Valve Setup", "", Color.Blue));
			AddToList(ref _back, ValveSetup(ref data));

			for (int i = 0; i < 4; i++)
			{
				AddToList(ref _back, new DataPair("Valve " + (i + 1).ToString() + " Input", "", Color.Blue));
                AddToList(ref _back, ValveInputs(ref data, i));
			}

			for (int i = 0; i < 25; i++)
			{
				AddToList(ref _back, new DataPair("Alternate PID " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _back, AlternatePID(ref data, i));
			}

			for (int i = 0; i < 8; i++)
			{
				AddToList(ref _back, new DataPair("Analog Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _back, AISetup(ref data, i));
			}

			AddToList(ref _back, new DataPair("Relay Setpoints", "", Color.Blue));
            AddToList(ref _back, RelaySetpoints(ref data));

			AddToList(ref _back, new DataPair("ADAM Offset", "", Color.Blue));
            AddToList(ref _back, ADAMOffset(ref data));

			AddToList(ref _back, new DataPair("Auxiliary Setpoint Configuration", "", Color.Blue));
            AddToList(ref _back, AuxSPConfig(ref data));

			AddToList(ref _back, new DataPair("TC Extension Correction Curves", "", Color.Blue));
			// Three correction curves, each with modeE points of two words (temp, offset),
			// starting at Televac + 40. Each curve is IN1_DP words after the one before it.
			int reg = 0;
			for (int c = 0; c < 3; c++ )
			{
				for (int i = 0; i < BrasaTec9215.modeE; i++)
				{
					// Example: curve c = 1, point i = 2 gives Televac + 40 + IN1_DP + 4 for the
					// temperature and the next word for the offset.
					reg = Televac + 40 + (c * BrasaTec9215.IN1_DP) + i * 2;
					// Temperature goes to _df.FormatData with 0 and the offset with 3, so only the
					// display form differs; the raw word is kept as the last argument.
					AddToList(ref _back, new DataPair("Curve " + (c + 1) + ": Point " + (i + 1) + " Temp", _df.FormatData(data[reg], 0), reg, data[reg]));
					AddToList(ref _back, new DataPair("Curve " + (c + 1) + ": Point " + (i + 1) + " Offset", _df.FormatData(data[reg + 1], 3), reg + 1, data[reg + 1]));
				}
			}
            AddToList(ref _back, new DataPair("Flow Setpoint Configuration", "", Color.Blue));
            AddToList(ref _back, FlowSetpointConfiguration(ref data));

			AddToList(ref _back, new DataPair("Redundant TC Setup", "", Color.Blue));
            AddToList(ref _back, RedundantTCSetup(ref data));

			return _back;
		}

		/// <summary>
		/// Appends each row of a section helper's list, in order, to the running backup list.
		/// </summary>
		private void AddToList(ref List<DataPair> receive, List<DataPair> add)
		{
			foreach (DataPair tmp in add)
				receive.Add(tmp);
		}

		/// <summary>
		/// Single-row overload, used for the blue section headers and one-off rows such as
		/// Revision.
		/// </summary>
		private void AddToList(ref List<DataPair> receive, DataPair add)
		{
			receive.Add(add);
		}

		
	}
}
