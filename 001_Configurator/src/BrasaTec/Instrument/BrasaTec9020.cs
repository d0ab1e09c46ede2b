/*
 * Exposes a controller model to the configurator as a register map plus menu pages for port
 * settings, auxiliary analog inputs, analog input types and calibration. The constructor fills the
 * menu list, and its indices 0 to 3 select the branches of GetMenuDetails and EditMenuItem. Each
 * page reads values from the shared short[] register buffer by the constants below and returns
 * DataPair rows. Some pages also rewrite _pollmap under its lock and then call UpdatePollmap, but
 * only while Global.I.PollmapInitialized is false. Recipe and programmer members are inert stubs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BriveNix;
using Configurator;
using JalriTec;

namespace BrasaTec.Instrument
{
    public class BrasaTec9020 : InstrumentBase
    {
      
        #region modbus map

        /// <summary>
        /// Port mode codes stored in the modeA and modeD registers. AuxAnalogInput branches on
        /// these values, and the mode pick lists in EditPortSetup write them.
        /// </summary>
        public const int LODEW = 8;
        public const int ADAM = 2;
        public const int AIB = 3;
        public const int MODBUS = 1;
       
        // Non volatile

        public const int rel_no = 0;
        public const int baudD = 1; // RS-485 on ports 3 and 4 on PT150 isolated module
        public const int modeD =  2;
        public const int baudA = 3; // RS-485 on ports 5 and 6 on PT150 isolated module
        public const int modeA = 4;
        public const int baudB = 5; 
        public const int modeB = 6;
        public const int baudC = 7;
        public const int modeC = 8;
        public const int degree = 12;
        public const int dipsw = 13;
        public const int our_addr = 14;
        public const int com_stat = 15;

        /* coms at 80 - 109 */

        public const int que_0_status = 95;
        public const int que_1_status = 95;

        //  LTC 150D or PW-80 Lo Dew XLP-HF

        public const int LD_com_stat = 110;
        public const int LD_buf_stat = 111;
        public const int LD_msg_len = 112;
        public const int LD_count = 113;
        public const int LD_RAW = 114;
        public const int LD_deg_C = 115;
        public const int LOW_DEW_value = 116;

        /// <summary>
        /// Same layout as the block at 110, shifted by 10 registers. These registers are read only
        /// when modeD is LODEW.
        /// </summary>
        public const int LD_com_stat_D = 120;
        public const int LD_buf_stat_D = 121;
        public const int LD_msg_len_D = 122;
        public const int LD_count_D = 123;
        public const int LD_RAW_D = 124;
        public const int LD_deg_C_D = 125;
        public const int LOW_DEW_value_D = 126;

        public const int AIB_cal_action_copy = 9156;
        public const int AIB_cal_stage_copy = 9157;
        public const int AIB_ave_count_copy = 9158;
        public const int AIB_cal_request = 9159;
        public const int AIB_cal_mod = 9160;
        public const int AIB_cal_range = 9161;
        public const int AIB_cal_chans = 9162;
        public const int AIB_cal_target = 9163;
        public const int AIB_cal_enable = 9164;
        public const int AIB_cal_err_ch1 = 9165;
        public const int AIB_cal_err_ch2 = 9166;
        public const int AIB_cal_err_ch3 = 9167;
        public const int AIB_cal_err_ch4 = 9168;
        public const int AIB_cal_err_ch5 = 9169;
        public const int AIB_cal_CJ_ave = 9170;
        public const int AIB_zero_ch1 = 9171;
        public const int AIB_span_ch1 = 9172;
        public const int AIB_zero_ch2 = 9173;
        public const int AIB_span_ch2 = 9174;
        public const int AIB_zero_ch3 = 9175;
        public const int AIB_span_ch3 = 9176;
        public const int AIB_zero_ch4 = 9177;
        public const int AIB_span_ch4 = 9178;
        public const int AIB_zero_ch5 = 9179;
        public const int AIB_span_ch5 = 9180;
        public const int AIB_CJ_trim = 9181;
        public const int AIB_dig_status = 9183;
        public const int AIB_EE_RD_CON = 9184;
        public const int AIB_zero_RD = 9185;
        public const int AIB_span_RD = 9186;
        public const int AIB_EE_WR_CON = 9187;
        public const int AIB_zero_WR = 9188;
        public const int AIB_span_WR = 9189;
        public const int AIB_EE_RD_temp = 9190;
        public const int AIB_EE_WR_temp = 9191;

        // "System Setup"

        public const int product_ID = 900;
        public const int err_log = 901;
        public const int comp_ver = 902;
        public const int comp_stampL = 903;
        public const int comp_stampH = 904;
        public const int rab_bd = 905;
        public const int log_loc = 907;
        public const int currSession = 908;
        public const int Set_Fact_Def = 909;

        /// <summary>
        /// Address, mask and gateway each take four consecutive registers (914-917, 918-921,
        /// 922-925), so the twelve form one run that PortSetup, EditPortSetup, GetIPData and
        /// DoNotRestore walk as a block.
        /// </summary>
        public const int IP_addr = 914;
        public const int IP_mask = 918;
        public const int IP_gate = 922;

        public const int modE_timer = 928;
        public const int modE_timer1 = 929;
        public const int modE_timer2 = 927;
        public const int server_states = 930;

        public const int Web_port_flag = 996;

        // Analog Input Channels Registers

        public const int AIB_TC1 = 1000;
        public const int AIB_CJ1 = 1040;
        public const int AIB_COM_STAT1 = 1048;
        public const int AIB_IN_type1 = 1060;

        public const int poll_size = 100;

        #endregion

        /// <summary>
        /// Builds the startup poll list, which is identical to BackupPoll, and the menu titles. A
        /// title's position in _menuitems is the menuidx used by GetMenuDetails, EditMenuItem and
        /// GetDefaultMenu.
        /// </summary>
        public BrasaTec9020()
        {
            _pollmap.Add(0);
            _pollmap.Add(poll_size);
            _pollmap.Add(product_ID);
            _pollmap.Add(AIB_TC1);
            _pollmap.Add(9100);

            _menuitems.Add("Auxiliary A/I");
            _menuitems.Add("BrasaTec Analog Input Board Setup");
            _menuitems.Add("BrasaTec Analog Input Setup");
            _menuitems.Add("BrasaTec Analog Input Calibration");
        }

        #region Processing Data

        public override bool Programmable()
        {
            return false; 
        }

        public override DataPair ProgramBuffer()
        {
            return new DataPair();
        }

        /// <summary>
        /// Returns carbon no matter what the buffer holds.
        /// </summary>
        public override PVTType GetPVTType(ref short[] data)
        {
            return PVTType.carbon;
        }

        public override Recipe.SPPType GetSPPType(ref short[] data)
        {
            return Recipe.SPPType.Axial;
        }

        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            List<short> l = new List<short>();
            return(l);
        }
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> l = new List<short>();
            return (l);
        }

        public override List<short> GetRecipeControlData(ref short[] data) { return (new List<short>()); }
        /// <summary>
        /// The loop bound is the constant degree, whose value 12 equals four words each for
        /// address, mask and gateway, so this copies registers 914 through 925 in that order.
        /// </summary>
        public override List<short> GetIPData(ref short[] data)
        {
            List<short> ip = new List<short>();
            for (int i = 0; i < degree; i++)
            {
                ip.Add(data[IP_addr + i]);
            }
            return (ip);
        }
        
        /// <summary>
        /// Returns whatever ConfirmRequest reports for writing the list starting at IP_addr.
        /// </summary>
        public override bool PutIPData(List<short> ip)
        {
            return Global.I.DC.ConfirmRequest(IP_addr, ip);
        }
        #endregion

        #region Remote Recipe Programming Control

        /// <summary>
        /// The recipe members do nothing and report no recipe running, no hold, zero soak and zero
        /// alarm, in line with Programmable returning false.
        /// </summary>
        public override bool RecipeRunning(ref short[] data) { return (false); }
        public override void AdvanceRecipe() { }
        public override void StartRecipe(short p_num_step) { }
        public override bool RecipeInHold(ref short[] data) { return (false); }
        public override void HoldRecipe() { }
        public override void ResumeRecipe() { }
        public override void StopRecipe() { }

        public override short SoakTime(ref short[] data) { return (0); }
        public override short ProgrammerAlarm(ref short[] data) { return (0); }
        public override void ClearProgrammerAlarm() { }

        public override void SetSoakTime(short time) { }
        public override void SetQuenchTime(short time) { }

        #endregion

        #region Select Controller Menu 

        /// <summary>
        /// Each row pairs a title with its index as a string, e.g. ("BrasaTec Analog Input Setup",
        /// "2"), so the value can be parsed back into a menuidx.
        /// </summary>
        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> dp = new List<DataPair>();
            for (int i = 0; i < _menuitems.Count; i++)
            {
                dp.Add(new DataPair(_menuitems[i], i.ToString()));
            }
            return (dp);
        }

        public override List<DataPair> GetMenuItems(LoginLevel ll, Controller c)
        {
            return (_df.GetMenuItems(ll, c, _menuitems));
        }

        /// <summary>
        /// Indices outside 0..Count-1 are skipped silently, and duplicates are kept in the order
        /// given.
        /// </summary>
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> dp = new List<DataPair>();
            foreach (int idx in menu)
            {
                if ((idx >= 0) && (idx < _menuitems.Count))
                {
                    dp.Add(new DataPair(_menuitems[idx], idx.ToString()));
                }
            }
            return dp;
        }

        public override List<int> GetDefaultMenu(LoginLevel ll)
        {
            List<int> l = new List<int>();


            // NLI and supervisor get only index 0 (Auxiliary A/I). Uberuser and administrator get
            // all four entries, and any other level gets an empty list.
            switch (ll)
            {
                case LoginLevel.NLI:
                    for (int i = 0; i < 1; i++)
                    {
                        l.Add(i);
                    }
                    break;
                case LoginLevel.supervisor:
                    for (int i = 0; i < 1; i++)
                    {
                        l.Add(i);
                    }
                    break;
                case LoginLevel.uberuser:
                case LoginLevel.administrator:
                    for (int i = 0; i < _menuitems.Count; i++)
                    {
                        l.Add(i);
                    }
                    break;
            }
            return l;
        }

        #endregion

        #region Get Menu Details

        /// <summary>
        /// The selection argument is used only by page 2, where it is the module number picked from
        /// GetSubmenuDetails.
        /// </summary>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Controller c)
        {
            switch (menuidx)
            {
                case 0:
                    return AuxAnalogInput(ref data, c);  

                case 1:
                    return PortSetup(ref data);
                 
                case 2:                    
                    return AISetup(ref data, selection);

                case 3:
                    return AICalibration(ref data);

                default:
                    return new List<DataPair>();
           }
            
            
        }
        
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> l = new List<string>();
            switch (menuidx)
            {
                // Eight module entries for the input setup page. The chosen position (0-7) comes
                // back as the selection passed to AISetup.
                case 2:
                    for (int i = 1; i <= 8; i++)
                    {
                        l.Add("Module " + i.ToString());
                    }
                    break;
            }
            return l;
        }

        /// <summary>
        /// Leaves poll_size and AIB_TC1 in the list. The caller holds the _pollmap lock around this
        /// call.
        /// </summary>
        private void StandardMap()
        {
            _pollmap.Clear();
            _pollmap.Add(poll_size);
            _pollmap.Add(AIB_TC1);
        }

        /// <summary>
        /// The rows depend on the modeA register. In AIB mode there are 40 channels in 8 groups of
        /// five. In LODEW mode there is one row. Any other value, MODBUS included, falls to the
        /// ADAM branch of 40 channels in 5 groups of eight. A LoDew row for port D may be appended
        /// after that.
        /// </summary>
        private List<DataPair> AuxAnalogInput(ref short[] data, Controller c)
        {
            List<DataPair> l = new List<DataPair>();
            int count = 0;
            string ai;
            switch (data[BrasaTec9020.modeA])
            {  
                case AIB:
                for (int j = 0; j < 40; j++)
                {
                    // A channel takes its configured descriptor only when the list is long enough
                    // and the entry is non-empty. Otherwise it is labelled by position, e.g. j = 7
                    // gives "TC 8".
                    if (c.ai_descriptors.Count > j)
                    {
                        if (c.ai_descriptors[j].Length > 0)
                        {
                            ai = c.ai_descriptors[j];
                        }
                        else
                        {
                            ai = "TC " + (j + 1).ToString();
                        }
                    }
                    else
                    {
                        ai = "TC " + (j + 1).ToString();
                    }
                    
                    // The first channel of each five starts a module header showing status and
                    // cold-junction value, where a raw 253 prints as "25.3". count then moves on,
                    // so channels 0-4 use status/CJ registers 1048/1040 and channels 5-9 use
                    // 1049/1041.
                    if ((j % 5) == 0)
                    {
                        l.Add(new DataPair("[M" + (count + 1) + " | "
                                    + _df.ComsStatus(data[AIB_COM_STAT1 + count]).value + " | " + ((float)data[AIB_CJ1 + (count)]/10f).ToString("0.0") + "]" + ai,
                                    _df.FormatBRASATECRangeData(data[BrasaTec9020.AIB_TC1 + j], data[AIB_IN_type1 + j])));
                          count++;
                    }
                    else
                    {
                        // In AIB mode each channel is formatted with its own input-type register,
                        // AIB_IN_type1 + j.
                        l.Add(new DataPair(ai, (_df.FormatBRASATECRangeData(data[BrasaTec9020.AIB_TC1 + j], data[AIB_IN_type1 + (j)]))));
                    }
                }
                break;
                case LODEW:
                    // A status above zero shows the raw LoDew value. Zero or negative shows "bad
                    // coms".
                    if (data[BrasaTec9020.LD_com_stat] > 0)
                    {
                        l.Add(new DataPair("Lo Dew Value", data[BrasaTec9020.LOW_DEW_value].ToString()));
                    }
                    else
                    {
                        l.Add(new DataPair("Lo Dew Value", "bad coms"));
                    }
                break;
                default: // ADAM
                    for (int j = 0; j < 40; j++)
                    {
                        if (c.ai_descriptors.Count > j)
                        {
                            if (c.ai_descriptors[j].Length > 0)
                            {
                                ai = c.ai_descriptors[j];
                            }
                            else
                            {
                                ai = "TC " + (j + 1).ToString();
                            }
                        }
                        else
                        {
                            ai = "TC " + (j + 1).ToString();
                        }
                        
                        // In ADAM mode a header is made every eight channels. The module's status
                        // must exceed 8 before its value is shown, and only the low byte of the
                        // per-module type register selects the range.
                        if ((j % 8) == 0)
                        {
                            if (data[BrasaTec9020.AIB_COM_STAT1 + count] > 8)
                            {
                                l.Add(new DataPair("[M " + (count + 1).ToString() + " | "
                                            + _df.ADAMRange((short)(data[AIB_IN_type1 + count] & 0xFF)) 
                                            + " | OK |" + (((float)data[AIB_CJ1 + (count)]) / 10f).ToString("0.0") + "] " + ai,
                                            _df.ADAMRangeFormat(data[BrasaTec9020.AIB_TC1 + j], (short)(data[AIB_IN_type1 + count] & 0xFF))));
                            }
                            else
                            {
                                l.Add(new DataPair("bad coms", ""));
                            }
                            count++;
                        }
                        else
                        {
                            // count was already incremented by the header row, so count - 1 points
                            // back at the current module. For j = 9 that is module index 1, status
                            // register 1049.
                            if (data[AIB_COM_STAT1 + (count - 1)] > 8)
                            {

                                l.Add(new DataPair(ai, _df.ADAMRangeFormat(data[BrasaTec9020.AIB_TC1 + j], (short)(data[AIB_IN_type1 + (count - 1)] & 0xFF))));
                            }
                            else
                            {
                                l.Add(new DataPair("bad coms", ""));
                            }
                        }                        
                    }
                    break;
            }

            // Independent of modeA: a LoDew reading on port D adds its own row after the port A
            // rows.
            if (data[BrasaTec9020.modeD] == LODEW)
            {
                if (data[BrasaTec9020.LD_com_stat_D] > 0)
                {
                    l.Add(new DataPair("Lo Dew Value", data[BrasaTec9020.LOW_DEW_value_D].ToString()));
                }
                else
                {
                    l.Add(new DataPair("Lo Dew Value", "bad coms")); 
                }
            }


            // The poll list is narrowed only when the global flag is clear. The list is edited
            // under its lock, and UpdatePollmap is called after the lock is released.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap(); 
            }
         
            return (l);
        }

        

        /// <summary>
        /// Row order here matches the idx cases of EditPortSetup: 0 baudB, 1 baudD, 2 modeD, 3
        /// our_addr, 4 baudA, 5 modeA, 6-17 the twelve IP words, 18 degree. Each row also carries
        /// its register number and raw value.
        /// </summary>
        private List<DataPair> PortSetup(ref short[] data)
        {
            List<DataPair> l = new List<DataPair>();

            l.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[BrasaTec9020.baudB]), BrasaTec9020.baudB, data[BrasaTec9020.baudB]));
            l.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[BrasaTec9020.baudD]), BrasaTec9020.baudD, data[BrasaTec9020.baudD]));
            l.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[BrasaTec9020.modeD]), BrasaTec9020.modeD, data[BrasaTec9020.modeD]));
            l.Add(new DataPair("Host 485 Address", data[BrasaTec9020.our_addr].ToString(), BrasaTec9020.our_addr, data[BrasaTec9020.our_addr]));
            l.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[BrasaTec9020.baudA]), BrasaTec9020.baudA, data[BrasaTec9020.baudA]));
            l.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[BrasaTec9020.modeA]), BrasaTec9020.modeA, data[BrasaTec9020.modeA]));
            l.Add(new DataPair("IP Address 1", data[BrasaTec9020.IP_addr].ToString(), BrasaTec9020.IP_addr, data[BrasaTec9020.IP_addr]));
            l.Add(new DataPair("IP Address 2", data[BrasaTec9020.IP_addr + 1].ToString(), BrasaTec9020.IP_addr + 1, data[BrasaTec9020.IP_addr + 1]));
            l.Add(new DataPair("IP Address 3", data[BrasaTec9020.IP_addr + 2].ToString(), BrasaTec9020.IP_addr + 2, data[BrasaTec9020.IP_addr + 2]));
            l.Add(new DataPair("IP Address 4", data[BrasaTec9020.IP_addr + 3].ToString(), BrasaTec9020.IP_addr + 3, data[BrasaTec9020.IP_addr + 3]));
            l.Add(new DataPair("IP Address Mask 1", data[BrasaTec9020.IP_mask].ToString(), BrasaTec9020.IP_mask, data[BrasaTec9020.IP_mask]));
            l.Add(new DataPair("IP Address Mask 2", data[BrasaTec9020.IP_mask + 1].ToString(), BrasaTec9020.IP_mask + 1, data[BrasaTec9020.IP_mask + 1]));
            l.Add(new DataPair("IP Address Mask 3", data[BrasaTec9020.IP_mask + 2].ToString(), BrasaTec9020.IP_mask + 2, data[BrasaTec9020.IP_mask + 2]));
            l.Add(new DataPair("IP Address Mask 4", data[BrasaTec9020.IP_mask + 3].ToString(), BrasaTec9020.IP_mask + 3, data[BrasaTec9020.IP_mask + 3]));
            l.Add(new DataPair("IP Address Gateway 1", data[BrasaTec9020.IP_gate].ToString(), BrasaTec9020.IP_gate, data[BrasaTec9020.IP_gate]));
            l.Add(new DataPair("IP Address Gateway 2", data[BrasaTec9020.IP_gate + 1].ToString(), BrasaTec9020.IP_gate + 1, data[BrasaTec9020.IP_gate + 1]));
            l.Add(new DataPair("IP Address Gateway 3", data[BrasaTec9020.IP_gate + 2].ToString(), BrasaTec9020.IP_gate + 2, data[BrasaTec9020.IP_gate + 2]));
            l.Add(new DataPair("IP Address Gateway 4", data[BrasaTec9020.IP_gate + 3].ToString(), BrasaTec9020.IP_gate + 3, data[BrasaTec9020.IP_gate + 3]));
            l.Add(new DataPair("Temperature Mode", _df.Degree(data[BrasaTec9020.degree]), BrasaTec9020.degree, data[BrasaTec9020.degree]));
            // Like the other pages, this replaces the poll list only when the global flag is
            // clear. Backup calls this method, so a backup can also rewrite the list.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(product_ID);
                }
                UpdatePollmap();
            }
            return l;
        }


        /// <summary>
        /// Each module has five consecutive type registers. For example, sel = 3 gives offset 15
        /// and rows for registers 1075-1079, labelled "Input type 0" to "Input type 4".
        /// </summary>
        private List<DataPair> AISetup(ref short[] data, int sel)
        {
            List<DataPair> l = new List<DataPair>();
            int sel_offset = sel * 5; 
            for (int i = 0; i < 5; i++)
            {
                l.Add(new DataPair ("Input type " + i.ToString(), _df.BrasaTecAIType(data[AIB_IN_type1 + sel_offset + i]),AIB_IN_type1 + sel_offset + i, data[AIB_IN_type1 + sel_offset + i]));
            }
            // This leaves only AIB_TC1 in the poll list. Because Backup calls this after
            // PortSetup, an uninitialised list ends in this state after a backup.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(BrasaTec9020.AIB_TC1);
                }
                UpdatePollmap();
            }
            return l;
        }

        /// <summary>
        /// A single clickable row appears only when port A is in AIB mode. Otherwise the page is
        /// empty.
        /// </summary>
        private List<DataPair> AICalibration(ref short[] data)
        {
            List<DataPair> l = new List<DataPair>();
            if (data[BrasaTec9020.modeA] == BrasaTec9020.AIB)
            {
                  l.Add(new DataPair("Calibrate Aux Analog Input", "click"));
            }
            return l;
        }
        #endregion

        #region Edit Menu Item

        /// <summary>
        /// Page 0 is display only, so editing it returns an empty list.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, LoginLevel ll)
        {
            switch (menuidx)
            {
                case 0:
                    return (new List<DataPair>());

                case 1:
                    return EditPortSetup(idx, ref data);

                case 2:
                    return EditAISetup(idx, ref data, submenuidx);
                
                case 3:
                    return EditAIConfiguration(idx, ref data, ll);

                default:
                    return new List<DataPair>();
            }
        }

        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> l = new List<DataPair>();
            List<string> s = new List<string>();
            List<short> co = new List<short>();
            frmEditList f;

            switch (idx)
            {
                // Baud for the 232 host port has two choices: 9600 is stored as code 3 and 19200
                // as code 5.
                case 0:
                    s.Add("9600");
                    s.Add("19200");
                    co.Add(3);
                    co.Add(5);
                    f = new frmEditList(ref data, BrasaTec9020.baudB, -1, 16, s, co);
                    if( f.ShowDialog() == DialogResult.OK)
                    {
                        l = f.WriteValues();
                    }
                    break;
                 case 1:
                    l = _df.EditBaudRate(ref data, BrasaTec9020.baudD);
                    break;
                // Port D offers only Modbus (1) or LoDew (8). Picking LoDew is what makes
                // AuxAnalogInput add the port D reading.
                case 2:
                    s.Add("Modbus");
                    s.Add("LoDew");
                    co.Add(BrasaTec9020.MODBUS);
                    co.Add(BrasaTec9020.LODEW);

                    f = new frmEditList(ref data, BrasaTec9020.modeD, -1, 16, s, co);
                    if( f.ShowDialog() == DialogResult.OK)
                    {
                        l = f.WriteValues();
                    }
                    break;

                case 3:
                    l = _df.EditNumber("Enter new address", BrasaTec9020.our_addr, 0, 1, 249);
                    break;
                 case 4:
                    l = _df.EditBaudRate(ref data, BrasaTec9020.baudA);
                    break;
                // Port A's mode decides which branch AuxAnalogInput uses and whether calibration
                // is offered: ADAM (2), analog input board (3) or LoDew (8).
                case 5:
                    s.Add("ADAM");
                    s.Add("BrasaTec Analog Input Board");
                    s.Add("LoDew");
                    co.Add(BrasaTec9020.ADAM);
                    co.Add(BrasaTec9020.AIB);
                    co.Add(BrasaTec9020.LODEW);

                    f = new frmEditList(ref data, BrasaTec9020.modeA, -1, 16, s, co);
                    if( f.ShowDialog() == DialogResult.OK)
                    {
                        l = f.WriteValues();
                    }
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                    // Maps rows 6-17 onto the contiguous IP run. For example, idx 6 gives 914, idx
                    // 10 gives 918 (IP_mask) and idx 17 gives 925, the last gateway word.
                    l = _df.EditNumber("Enter new IP data", BrasaTec9020.IP_addr + (idx - 6), 0, 0, 255);
                    break;
                case 18:
                    l = _df.ToggleEdit(ref data, BrasaTec9020.degree, "°F", "°C", 0);
                    break;

                default:
                    return new List<DataPair>();
            }
            return l;
        }

        /// <summary>
        /// Uses the same register formula as AISetup. For example, module 3, row 2 gives 15 + 2 +
        /// 1060 = 1077.
        /// </summary>
        private List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
        {
            return (_df.EditAIBTypes(ref data, (sub_idx * 5) + idx + BrasaTec9020.AIB_IN_type1));
        }

        /// <summary>
        /// Only idx 0 does anything, and only in AIB mode. The poll list is reset to the startup
        /// set without the leading 0 before the calibration form opens. This reset skips the
        /// PollmapInitialized check that the display pages make. A non-AIB mode shows a warning for
        /// any idx.
        /// </summary>
        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, LoginLevel ll)
        {
            if (data[BrasaTec9020.modeA] == AIB)
            {
                switch (idx)
                {
                    case 0:
                        lock (_pollmap)
                        {
                            _pollmap.Clear();
                            _pollmap.Add(poll_size);
                            _pollmap.Add(AIB_TC1);
                            _pollmap.Add(9100);
                        }
                        UpdatePollmap();
                        var f = new Configurator.Calibration_Forms.frmAIBoardCalibrationPVT(ref data, 9020);
                        f.ShowDialog(); 
                        return new List<DataPair>(); 
                    default:
                        return new List<DataPair>();
                }
            }
            MessageBox.Show("Not using BrasaTec Analog Input boards, no calibration available","BrasaTec Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return new List<DataPair>(); 
        }


        /// <summary>
        /// Same set of entries the constructor puts in the startup poll list.
        /// </summary>
        public override List<int> BackupPoll()
        {
            List<int> bcks = new List<int>();
            bcks.Add(0);
            bcks.Add(poll_size);
            bcks.Add(product_ID);
            bcks.Add(AIB_TC1);
            bcks.Add(9100);
            return bcks;
        }
         /// <summary>
         /// Registers kept out of a restore: the host address, the baud/mode pairs of ports B and
         /// D, and all twelve IP words (914-925). Port A settings and degree are not in the list.
         /// </summary>
         public override List<int> DoNotRestore()
        {
            List<int> no_re = new List<int>();
            no_re.Add(BrasaTec9020.our_addr);
            no_re.Add(BrasaTec9020.baudB);
            no_re.Add(BrasaTec9020.baudD);
            no_re.Add(BrasaTec9020.modeB);
            no_re.Add(BrasaTec9020.modeD);
            for (int i = 0; i < 12; i++)
            {
                no_re.Add(BrasaTec9020.IP_addr + i);
            }
            return no_re;
        }

        /// <summary>
        /// Builds a report: blue heading rows with empty values, then the revision, then the port
        /// page and all eight module type pages. The revision is register 0 divided by 100, so 123
        /// shows as "1.23".
        /// </summary>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> l = new List<DataPair>();
            AddToList(ref l, new DataPair("Revision","", System.Drawing.Color.Blue));
            AddToList(ref l, new DataPair("Revision", ((double)data[0] / 100).ToString("0.00"), 0, data[0]));
            AddToList(ref l, new DataPair("BrasaTec Analog Input Board Setup", "", System.Drawing.Color.Blue));
            AddToList(ref l, PortSetup(ref data));
            // i runs 0-7 to match the eight modules, and the headings number them 1-8.
            for (int i = 0; i < 8; i++)
            {
                AddToList(ref l, new DataPair("Analog Input " + (i + 1).ToString() + " Setup","", System.Drawing.Color.Blue));
                AddToList(ref l, AISetup(ref data, i));
            }
            
            return l;
        }

        #endregion

        #region Siwtching Code For List<>
        /// <summary>
        /// Appends the rows in order, and an empty list adds nothing.
        /// </summary>
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            foreach (DataPair dp in add)
            {
                receive.Add(dp);
            }
        }
        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }
        #endregion

        #region Other Methods

        public override int ActiveLoops(ref short[] data) { return (0); }

        /// <summary>
        /// Reads the degree register from the controller's own data array, not from a passed
        /// buffer.
        /// </summary>
        public override short Degree(Controller c)
        {
            return c.data[BrasaTec9020.degree];
        }

        #endregion

    }
}
