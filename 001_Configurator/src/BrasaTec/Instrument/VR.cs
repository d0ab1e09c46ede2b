/*
 * Describes an 8500-model instrument to the configurator: it names eight menus, picks which
 * register blocks are polled, and turns a flat Int16 register image into label/value rows for
 * display, editing and backup. Each register is an integer constant used as an index into the data
 * array the caller passes by reference. GetMenuDetails and EditMenuItem switch on the same menu
 * index, and for the range and offset menus the submenu index picks a board whose three inputs sit
 * at consecutive addresses. Most display methods call StandardMap, so viewing a menu also appends
 * the base poll list and calls UpdatePollmap again. Backup reuses the display methods to build a
 * grouped listing, while BackupPoll and DoNotRestore list the blocks to read and the addresses to
 * leave alone on restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace BrasaTec.Instrument {
    /// <summary>
    /// The _menuitems, _pollmap and _df members used throughout come from InstrumentBase, not from
    /// this class.
    /// </summary>
    internal class VR : InstrumentBase
    {
        public const int model_num = 8500;
        public const int num_inst = 2;

        //////////////////menu enums/////////////////////////////////////////////////7/ 
       
        //AI data 0
        //Auxilary instruments 1
        //Communications  2 
        //Configuration  3
        //Ranges  4
        //Offsets  5
        //Aux Setup 6
        //AI Calibration  7

        //Analog Input Values
        public const int ADJ_instA = 2;

        //AUX instruments
        public const int AIB_instA = 4;
        public const int AIB_CJ_X = 5;//AIB type[16],node_addr_AIB[16],..., 0 for not configured
        
        //AI Calibration
        public const int Cal_backA = 6;

        //////COmmon object mapping//////////////////////////////////////////////////////////////////////////
        public const int rel_no = 0;
        /////Communications////////////////////////////////////////////////////////////////////////////////
        public const int baudC = 1;
        public const int modeC = 2;
        public const int baudD = 3;
        public const int modeD = 4;
        public const int baudB = 5;
        public const int modeB = 6;
        public const int baudF = 7;
        public const int modeF = 8;
        public const int  baudE= 9;
        public const int modeE= 10;
        public const int baudA=11;
        /// <summary>
        /// baudA and modeA are left out of DoNotRestore; the value of modeA (12) is also used as a
        /// shift count in CorrectionCurve and as a loop count in DoNotRestore.
        /// </summary>
        public const int modeA=12;
        /// <summary>
        /// Edited as a whole number from 1 to 249 in EditCommunicationSetup and kept out of
        /// restores by DoNotRestore.
        /// </summary>
        public const int our_addr = 14;
        /////Configuration///////////////////////////////////////////////////////////////////////////////
        public const int degree = 15; //0 celcius 1 fahrenheit
        public const int LED_ON = 16;
        public const int LED_OFF=17;
        
        /////custom / web////////////////////////////////////////////////////////////////////////////////
        public const int Web_CH_enable = 18;//1 channel 1 ... 4 channel 4
        /////AI board calibration////////////////////////////////////////////////////////////////////////////
        public const int cal_port=199;//com4 =0  com5 = 1 com6=4 com 7 = 5    
        /// <summary>
        /// AuxInstrumentData compares the register at rel_no with this value plus one, so aux
        /// instrument rows appear only when that register reads 203 or more.
        /// </summary>
        public const int MAX_AI_boards = 202;
        public const int com_stat=210;
       public const int UDPDL_ret =232;
        /// <summary>
        /// Start of 26 two-word slave setup records, addresses 250 to 301: the even word is the
        /// instrument type and the odd word its node address. A zero address shows as a blank row
        /// in AuxInstrumentSetup.
        /// </summary>
        public const int Inst_SU=250;
        public const int mode_250=497;
        public const int mode_250_tmr=498;
        //custom security
        public const int Scrn_security=796;
        //////////////////////////////
        public const int Adj_DP1=800;
        public const int AIB_IN_state=8800;//bit zero active bits 4,5
       
       //AI calibration action
        public const int AIB_CJ_trim1=8851;
        public const int AIB_CJ_trim2=8852;
        public const int AIB_CJ_trim3=8853;
        public const int AIB_CJ_trim4=8854;
        public const int AIB_CJ_trim5 = 8855;
        public const int AIB_cal_action_copy=8856;
        public const int AIB_cal_stage_copy=8857;
        public const int AIB_ave_count_copy=8858;
        public const int AIB_cal_request=8859;
        public const int AIB_cal_mod=8860;
        public const int AIB_cal_range=8861;
        public const int AIB_cal_chans = 8862;
        public const int AIB_cal_target=8863;
        public const int AIB_cal_enable=8864;
        public const int AIB_cal_err_ch1=8865;
        public const int AIB_cal_err_ch2=8866;
        public const int AIB_cal_err_ch3=8867;
        public const int AIB_cal_err_ch4=8868;
        public const int AIB_cal_err_ch5 = 8869;
        public const int AIB_cal_CJ_ave=8870;
        public const int AIB_zero_ch1=8871;
        public const int AIB_span_ch1=8872;
        public const int AIB_zero_ch2=8873;
        public const int AIB_span_ch2=8874;
        public const int AIB_zero_ch3=8875;
        public const int AIB_span_ch3=8876;
        public const int AIB_zero_ch4=8877;
        public const int AIB_span_ch4=8878;
        public const int AIB_zero_ch5 = 8879;
        public const int AIB_span_ch5 = 8880;
        public const int AIB_CJ_trim=8881;
        public const int AIB_dig_status=8883;
        public const int AIB_EE_RD_CON = 8884;
        public const int AIB_zero_RD=8885;
        public const int AIB_span_RD = 8886;
        public const int AIB_EE_WR_CON = 8887;
        public const int AIB_zero_WR=8888;
        public const int AIB_span_WR=8889;
        public const int AIB_EE_RD_temp = 8890;
        public const int AIB_EE_WR_temp = 8891;
        public const int AIB_que_I=8892;
        public const int AIB_que_R=8893;
        public const int AIB_que_D=8894;
        public const int que_0_status=8895;
        public const int que_A_status=8896;
        //Slave instrument data mapping
        public const int slave_inst_data=8900;//8900 8901
        /// <summary>
        /// Passed to AuxInstrumentsVR together with instruments and slave_inst_data.
        /// </summary>
        public const int Slave_com_stat=8940;
        //VR Soft registers
        public const int product_ID = 900;
        public const int err_log = 901;
        public const int comp_ver = 902;
        public const int comp_stampL = 903;
        public const int comp_stampH = 904;
        //
        public const int Hacker=905;
        public const int Web_code0=906;
        public const int Web_code1=907;
        public const int currSession = 908; //detect current session login!  
        //
        public const int Set_Fact_Def=909;
        public const int Force_UBW = 910;
        //
        public const int RAB_ID = 911;
        ////// IP records/////////////////////////////////////
        public const int IP_addr = 914;
        public const int IP_mask= 918;
        public const int IP_gate = 922;
        ////////timers
        public const int modE_timer=927;
        public const int modE_timer1=928;
        public const int modE_timer2=929;
        public const int server_states=930;
        public const int IP_addr_1 = 940;
        public const int IP_mask_1 = 944;
        public const int IP_gate_1 = 948;
        ///////////////////
        public const int Web_port_flag = 996;
        /// <summary>
        /// First of 48 per-input value words read by AIData as ADJ_TC1 + i. ADJ_OFF1 and
        /// AIB_IN_type1 are indexed the same way by input number, while AIB_COM_STAT1 and
        /// AIB_CJ_IN1 are indexed by board number.
        /// </summary>
        public const int ADJ_TC1 = 1100;
        public const int ADJ_OFF1 = 1150;
        public const int AIB_TC1 = 1300;
        public const int AIB_IN_type1 = 1350;
        public const int AIB_CJ_IN1 = 1400;//in tempC*10
        public const int AIB_ver1 = 1450;//typically 255 Unless calibration neccessary
        public const int AIB_COM_STAT1 = 1470;
        public const int Cal_backA_flag = 1549;
        public const int Cal_backA_type1 = 1550;

        

        ///////////////////////////////////////////////////////////////////////////////////////////////////
        public const int poll_size = 100;
        /// <summary>
        /// Passed to AuxInstrumentsVR together with Slave_com_stat and slave_inst_data.
        /// </summary>
        public const int instruments = 10;

        ////////////////////////////////////////////////////////////////////////////////////////////////////
        public VR()
        {
            // The order of these eight entries sets the menu indexes 0 to 7 that GetMenuDetails,
            // EditMenuItem and GetDefaultMenu switch on, so inserting an entry shifts every case.
            _menuitems.Add("Input Values");
            _menuitems.Add("Aux Instruments");
            _menuitems.Add("Communication Setup");
            _menuitems.Add("Device Configuration");
            _menuitems.Add("Range Setups");
            _menuitems.Add("Input Offsets");
            _menuitems.Add("Aux Instrument Setup");
            _menuitems.Add("Calibration");
            // Called after the menu list is filled, so the base poll blocks are in place before
            // any menu is shown.
            StandardMap();
          
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////
        private void StandardMap()
        {
            // Each entry is the start address of a register block. Entries are appended without
            // clearing _pollmap first.
            _pollmap.Add(0);
            _pollmap.Add(200);//UDPDL_state+fields
            _pollmap.Add(product_ID);//all
            _pollmap.Add(ADJ_TC1);
            _pollmap.Add(1200);
            _pollmap.Add(AIB_TC1);
            _pollmap.Add(AIB_CJ_IN1);
            _pollmap.Add(1500);
            _pollmap.Add(1600);
            _pollmap.Add(AIB_IN_state);//all
            _pollmap.Add(slave_inst_data);
            
            // Runs after all the additions, so it sees the complete list.
            UpdatePollmap();
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////

      
        public override bool Programmable()
        {
  
            return false;
        }


        public override List<DataPair> GetMenuItems(Configurator.LoginLevel ll, Configurator.Controller c)
        {
            // Filtering by login level and controller is left to _df, which is given the full menu
            // list.
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> rec = new List<DataPair>();
            for(int i=0; i<_menuitems.Count; i++)
            {
                // Each pair holds the menu text and its index as a string, which is the index the
                // dispatch methods expect back.
                rec.Add(new DataPair(_menuitems[i], i.ToString()));
            }

            return rec;
        }

        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> rec = new List<DataPair>();
            foreach (int i in menu)
            {
                // Indexes outside 0 to Count-1 are skipped, so a saved menu list holding 9 simply
                // loses that entry.
                if (i > -1 && i < _menuitems.Count)
                {
                    rec.Add(new DataPair(_menuitems[i], i.ToString()));
                }
            }
            return rec; 
        }

        public override List<int> GetDefaultMenu(Configurator.LoginLevel ll)
        {
            List<int> rec = new List<int>();
            int i;

            switch (ll)
            {
                // NLI and supervisor both see only menu 0 (Input Values); the loop bound of 1
                // yields the single index 0.
                case Configurator.LoginLevel.NLI:
                    for (i = 0; i < 1; i++)
                    {
                        rec.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.supervisor:
                    for (i = 0; i < 1; i++)
                    {
                        rec.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.administrator:
                // Administrator and uberuser share this case and get every menu index. Any other
                // level matches no case and receives an empty list.
                case Configurator.LoginLevel.uberuser:
                    for (i = 0; i < _menuitems.Count; i++)
                    {
                        rec.Add(i);
                    }
                    break;
            }

            return rec;
        }



        public override List<DataPair> GetMenuDetails(int menuidx, ref Int16[] data, int selection, Configurator.Controller c)
        {
            // menuidx follows the constructor order. selection matters only for menus 4 and 5,
            // where it is the board number.
            switch (menuidx)
            {
                case 0:
                    return AIData(ref data, c);
                case 1:
                    return AuxInstrumentData(ref data, c);
                case 2:
                    return CommunicationsSetup(ref data);
                case 3:
                    return Configuration(ref data);
                case 4:
                    return RangeSetup(ref data, selection);
                case 5:
                    return InputOffset(ref data, selection);
                case 6:
                    return AuxInstrumentSetup(ref data);
                case 7:
                    return Calibration(ref data);
                default:
                    return new List<DataPair>();
            }
        }



        public override List<string> GetSubmenuDetails(int menuidx, ref Int16[] data)
        {

            List<string> rec = new List<string>();


            switch (menuidx)
            {
               
                // Only menus 4 and 5 have submenus: sixteen boards labelled from 1. RangeSetup and
                // InputOffset treat their selection as a zero-based board number with three inputs
                // per board.
                case 4:
                    for (int i = 1; i <= 16; i++)
                    {
                        rec.Add("Board " + i.ToString());
                    }
                    break;
                case 5:
                    for (int i = 1; i <= 16; i++)
                    {
                        rec.Add("Board " + i.ToString());
                    }
                    break;
            }


            return rec;
        }


        public override List<short> GetIPData(ref Int16[] data)
        {
            List<short> mine = new List<short>();

            // Twelve words from IP_addr span the address, mask and gateway blocks, so mine[4] is
            // the first mask octet at 918.
            for (int i = 0; i < 12; i++)
            {
                mine.Add(data[IP_addr + i]);
            }
            return mine;
        }






///////////////////////////////////////////////////////////////////////////////////////////////

        private List<DataPair> AIData(ref Int16[] data, Configurator.Controller c)
        {
            List<DataPair> rec = new List<DataPair>();
            int board=0;
            string desc="";
            
            StandardMap();

            // 48 inputs are listed, three per board, which gives 16 boards.
            for (int i = 0; i < 48; i++)
            {
                // A controller descriptor is used only when one exists at this index and is
                // non-empty. Otherwise the label falls back to TC plus the 1-based number, e.g. TC
                // 7 for i = 6.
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


                // The first input of each board carries a board header with comms status and
                // cold-junction reading. For i = 3, board is 1, so the header shows B2 with status
                // from 1471 and CJ from 1401; a raw 235 prints as 23.5.
                if (i % 3 == 0)
                {
                    rec.Add(new DataPair("[B" + (board + 1).ToString() + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + board]).value + " | " + (Convert.ToSingle(data[AIB_CJ_IN1 + board]) / 10.0f).ToString("0.0") + "]" + desc,
                        _df.FormatBRASATECRangeData(data[ADJ_TC1 + i], data[AIB_IN_type1 + i])));
                    board++;
                }
                else
                {
                    // Each value is formatted with its own input type, so the decimals can differ
                    // per input.
                    rec.Add(new DataPair(desc, _df.FormatBRASATECRangeData(data[ADJ_TC1 + i], data[AIB_IN_type1 + i])));
                }
            }

            return rec;
        }
        private List<DataPair> AuxInstrumentData(ref Int16[] data, Configurator.Controller c)
        {
            List<DataPair> rec = new List<DataPair>();
            


            // Rows come back only when the register at rel_no is at least 203. Below that, an
            // empty list is returned and StandardMap is not run.
            if (data[rel_no] >= MAX_AI_boards + 1)
            {
                rec = _df.AuxInstrumentsVR(c, instruments, Slave_com_stat,slave_inst_data);
                // The poll map is rebuilt while holding a lock on _pollmap.
                lock (_pollmap)
                {
                    StandardMap();
                }
            }

            return rec;
        }
        private List<DataPair> CommunicationsSetup(ref Int16[] data)
        {
            List<DataPair> rec = new List<DataPair>();

            
            StandardMap();

            // Row order here must match the idx cases in EditCommunicationSetup: 0 host 232, 1
            // slave 232, 2 host 485, 3 address, 4 slave 1 baud, 5 slave 1 mode, then 6 to 8 for
            // the IP rows.
            rec.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[baudE]), baudE, data[baudE]));
            rec.Add(new DataPair("Slave 232 Baud", _df.BaudRate(data[baudA]), baudA, data[baudA]));
            rec.Add(new DataPair("Host 485 Baud", _df.BaudRate(data[baudC]), baudC, data[baudC]));
            rec.Add(new DataPair("Host 485 Address", data[our_addr].ToString(), our_addr, data[our_addr]));
            rec.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[baudD]), baudD, data[baudD]));
            rec.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[modeD]), modeD, data[modeD]));
           

            // Each IP row is built from four consecutive words, one octet per word, shown joined
            // by dots and carrying both their addresses and raw values.
            List<int> idxs = new List<int>();
            List<Int16> values = new List<Int16>();

            for (int i = 0; i < 4; i++)
            {
                idxs.Add(IP_addr + i);
                values.Add(data[IP_addr + i]);
            }

            rec.Add(new DataPair("IP Address", values[0] + "." + values[1] + "." + values[2] + "." + values[3], idxs, values));

            // The same idxs and values lists are cleared and refilled for the mask and then for
            // the gateway.
            idxs.Clear();
            values.Clear();
            for (int i = 0; i < 4; i++)
            {
                idxs.Add(IP_mask + i);
                values.Add(data[IP_mask + i]);
            }
            
            rec.Add(new DataPair("IP Mask", values[0] + "." + values[1] + "." + values[2] + "." + values[3], idxs, values));
            idxs.Clear();
            values.Clear();

            for (int i = 0; i < 4; i++)
            {
                idxs.Add(IP_gate + i);
                values.Add(data[IP_gate + i]);
            }
            rec.Add(new DataPair("IP Gateway", values[0] + "." + values[1] + "." + values[2] + "." + values[3], idxs, values));

             return rec;
        }
        private List<DataPair> Configuration(ref Int16[] data)
        {
            List<DataPair> rec = new List<DataPair>();
            
            StandardMap();

            
            // A single row with the temperature unit, carrying the degree register's address and
            // raw value.
            rec.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), BrasaTec.Instrument.VR.degree, data[BrasaTec.Instrument.VR.degree]));

           
              return rec;
        }
        private List<DataPair> RangeSetup(ref Int16[] data, int sel)
        {
            List<DataPair> rec = new List<DataPair>();
            // pass turns the board number into its first input. For example, sel = 2 gives inputs
            // 6 to 8 and type addresses 1356 to 1358.
            int pass = 3 * sel;
             
            StandardMap();

            for (int i = 0; i < 3; i++)
            {
                // Labels count from 0 within the board, unlike the 1-based labels in InputOffset.
                rec.Add(new DataPair("Input type " + i.ToString(), _df.BrasaTecAIType(data[AIB_IN_type1 + pass + i]),
                    AIB_IN_type1 + pass + i, data[AIB_IN_type1 + pass + i]));
            }

            return rec;
        }
        private List<DataPair> InputOffset(ref Int16[] data, int sel)
        {
            List<DataPair> rec = new List<DataPair>();

            // Uses the same three-inputs-per-board arithmetic as RangeSetup; sel = 2 reads offsets
            // at 1156 to 1158.
            int pass = sel * 3;

            for (int i = 0; i < 3; i++)
            {
                // These rows hold only formatted text, with no address or raw value.
                // EditInputOffsets rebuilds the address from the menu indexes instead.
                rec.Add(new DataPair("Input " + (i + 1).ToString(), _df.FormatBRASATECRangeData(
                data[ADJ_OFF1 + pass + i], data[AIB_IN_type1 + pass + i])));//select the IN type to switch formatting decimals or not
            }


            lock (_pollmap)
            {
                StandardMap();
            }
            return rec;
        }
        private List<DataPair> AuxInstrumentSetup(ref Int16[] data)
        {
            List<DataPair> rec = new List<DataPair>();
            List<int> idxs = new List<int>();
            List<Int16> values = new List<Int16>();


            // 26 slots of two words each, starting at Inst_SU. For i = 3 the address word is 257
            // and the type word is 256.
            for (int i = 0; i < 26; i++)
            {
                // Fresh lists are made for each slot, so each row keeps its own indexes and
                // values.
                idxs = new List<int>();
                values = new List<Int16>();
                // The address word comes before the type word in both idxs and values.
                idxs.Add(Inst_SU + 2 * i + 1);
                idxs.Add(Inst_SU + 2 * i);
                values.Add(data[Inst_SU + 2 * i + 1]);
                values.Add(data[Inst_SU + 2 * i]);
                // A non-zero address shows as type name @ address. A zero address leaves the text
                // empty but still keeps the indexes.
                if (data[Inst_SU + 2 * i + 1] != 0)
                {
                    rec.Add(new DataPair("Instrument " + (i + 1).ToString(), _df.VRInstrumentName(data[Inst_SU + 2 * i]) + " @ " + data[Inst_SU + 2 * i + 1].ToString(), idxs, values));
                }
                else
                {
                    rec.Add(new DataPair("Instrument " + (i + 1).ToString(), "", idxs, values));
                }
            }          

            lock (_pollmap)
            {
                StandardMap();
            }
            return rec;
        }
        
        private List<DataPair> Calibration(ref Int16[] data)
        {
            List<DataPair> rec = new List<DataPair>();

            // A single action row; editing it goes to EditCalibration, which opens the calibration
            // form.
            rec.Add(new DataPair("Calibrate Aux Analog Input", "click"));
       
            return rec;
        }
       
        ////////////////////////////////////////////////////////////////////////////////////////////
        private string CorrectionCurve(Int16 data)
        {
            // The value is shifted right by modeA (12), which keeps the top four bits, so 0x3000
            // gives 3 and curve 3. A non-negative Int16 can only yield 0 to 7. A set sign bit
            // shifts in ones and gives a negative number, which falls to **error**.
            switch (data >> modeA)
            {
                case 0:
                    return "not used";
                case 1:
                    return "curve 1";
                case 2:
                    return "curve 2";
                case 3:
                    return "curve 3";
                case 4:
                    return "curve 4";
                case 5:
                    return "curve 5";
                case 6:
                    return "curve 6";
                case 7:
                    return "curve 7";
                default:
                    return "**error**";
            }
        }
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref Int16[] data, Configurator.LoginLevel ll)
        {
            // Uses the same menu indexes as GetMenuDetails. Menus 0, 1 and 3 offer nothing to edit
            // here and return an empty list.
            switch (menuidx)
            {
                case 0:
                    return new List<DataPair>();//input values edited somwhere else
                case 1:
                    return new List<DataPair>();
                case 2:
                    return EditCommunicationSetup(idx, ref data);
                case 3:
                    return new List<DataPair>();
                case 4:
                    return EditRanges(idx, ref data, submenuidx);
                case 5:
                    return EditInputOffsets(idx, ref data, submenuidx);
                case 6:
                    return EditInstrumentSetup(idx, ref data);
                case 7:
                    return EditCalibration(idx, ref data);
                default:
                    return new List<DataPair>();
            }
        }


        private List<DataPair> EditRanges(int idx, ref Int16[] data, int sub_idx)
        {
            // The address is AIB_IN_type1 plus board times three plus input; board 2, input 1
            // gives 1357.
            return _df.EditAIBTypes(ref data, sub_idx * 3 + idx + AIB_IN_type1);
        }
        private List<DataPair> EditCommunicationSetup(int idx, ref Int16[] data)
        {
            List<DataPair> temp = new List<DataPair>();
            List<string> items= new List<string>();
            List<Int16> values = new List<Int16>();
            Configurator.Editing_Forms.frmEditIP eip = null;
            Configurator.frmEditList fel;

            // idx is the row position from CommunicationsSetup. Cases 0, 2 and 4 pass the literal
            // addresses 9, 1 and 3, which equal baudE, baudC and baudD.
            switch (idx)
            {
                case 0:
                    temp = _df.EditBaudRate(ref data, 9);
                    break;
                case 1:
                    temp = _df.EditBaudRate(ref data, baudA);
                    break;
                case 2:
                    temp = _df.EditBaudRate(ref data, 1);
                    break;
                case 3:
                    // Passes 0 decimal places and bounds of 1 to 249, the same argument pattern
                    // EditInputOffsets uses.
                    temp = _df.EditNumber("Enter new address", our_addr, 0, 1, 249);
                    break;
                case 4:
                    temp = _df.EditBaudRate(ref data, 3);
                    break;
                case 5:
                    // The mode choices map Modbus to 1 and Modbus Host to 9. Changed values are
                    // returned only when the list dialog closes with OK.
                    items.Add("Modbus");items.Add("Modbus Host");
                    values.Add(1);values.Add(9);
                    fel = new Configurator.frmEditList(ref data, modeD, -1, LED_ON, items, values);
                    if (fel.ShowDialog() == DialogResult.OK)
                    {
                        temp = fel.WriteValues();
                    }
                    break;

                // All three IP rows open one editor with the twelve words in address, mask,
                // gateway order and IP_addr as its base. temp stays empty, so this path returns no
                // pairs.
                case 6:
                case 7:
                case 8:
                    values = new List<Int16>();
                    values.Add(data[IP_addr]);
                    values.Add(data[IP_addr + 1]);
                    values.Add(data[IP_addr + 2]);
                    values.Add(data[IP_addr + 3]);

                    values.Add(data[IP_mask]);
                    values.Add(data[IP_mask + 1]);
                    values.Add(data[IP_mask + 2]);
                    values.Add(data[IP_mask + 3]);

                    values.Add(data[IP_gate]);
                    values.Add(data[IP_gate + 1]);
                    values.Add(data[IP_gate + 2]);
                    values.Add(data[IP_gate + 3]);
                    eip = new Configurator.Editing_Forms.frmEditIP(values, IP_addr);
                    eip.ShowDialog();
                    break;


                default:
                    return new List<DataPair>();
            }

            return temp;
        }
        private List<DataPair> EditInputOffsets(int idx, ref Int16[] data, int sub_idx)
        {
            // The offset address uses the same board arithmetic as InputOffset. The decimal places
            // come from that input's type, so entry matches the displayed format, and the full
            // Int16 range is allowed.
            return _df.EditNumber("", ADJ_OFF1 + sub_idx * 3 + idx, _df.AIBDecimalPlaces(data[AIB_IN_type1 + sub_idx * 3 + idx]), -32768, 32767);
        }
        private List<DataPair> EditInstrumentSetup(int idx, ref Int16[] data)
        {
            List<DataPair> temp = new List<DataPair>();
            // The form gets only the slot index. On OK its values are returned; otherwise the
            // empty list is returned.
            Configurator.Editing_Forms.frmEditVRSlaveInstrument fei = new Configurator.Editing_Forms.frmEditVRSlaveInstrument(idx);
            if (fei.ShowDialog() == DialogResult.OK)
            {
                return fei.WriteValues();
            }

            return temp;
        }
        private List<DataPair> EditCalibration(int idx, ref Int16[] data)
        {
            // The calibration form gets the register array by reference and runs modally; no pairs
            // are returned for the caller to write.
            Configurator.Calibration_Forms.frmAIBoardCalibration fc = new Configurator.Calibration_Forms.frmAIBoardCalibration(ref data);
            fc.ShowDialog();
            return new List<DataPair>();
        }

        public override List<int> BackupPoll()
        {
            // Block start addresses read for a backup: the StandardMap blocks plus 100 (poll_size)
            // and 300 to 800, in ascending order.
            List<int> rec = new List<int>();
            rec.Add(0);
            rec.Add(poll_size);
            rec.Add(200);
            rec.Add(300);
            rec.Add(400);
            rec.Add(500);
            rec.Add(600);
            rec.Add(700);
            rec.Add(Adj_DP1);
            rec.Add(product_ID);
            rec.Add(ADJ_TC1);
            rec.Add(1200);
            rec.Add(AIB_TC1);
            rec.Add(AIB_CJ_IN1);
            rec.Add(1500); 
            rec.Add(1600);
            rec.Add(AIB_IN_state);
            rec.Add(slave_inst_data);
            
            return rec;
        }




        public override List<int> DoNotRestore()
        {
            // Addresses a restore should leave untouched: the device address and the B, C, D and E
            // port bauds and modes. baudA, modeA, baudF and modeF are not listed.
            List<int> rec = new List<int>();
            rec.Add(our_addr);
            rec.Add(baudB);
            rec.Add(baudC);
            rec.Add(baudD);
            rec.Add(baudE);
            rec.Add(modeB);
            rec.Add(modeC);
            rec.Add(modeD);
            rec.Add(modeE);
            // modeA (12) serves as the count here, covering words 914 to 925: the IP address, mask
            // and gateway.
            for (int i = 0; i < modeA; i++)
            {
                rec.Add(IP_addr + i);
            }
            return rec;
        }
        public override List<DataPair> Backup(ref Int16[] data)
        {
            List<DataPair> rec = new List<DataPair>();

            // Blue rows with empty values act as section headers in the listing.
            AddToList(ref rec, new DataPair("Revision", "", System.Drawing.Color.Blue));
            // The revision is the register at 0 divided by 100, so 123 prints as 1.23.
            AddToList(ref rec, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100.0).ToString("0.00"),0,data[0]));
            AddToList(ref rec, new DataPair("Communications Setup", "", System.Drawing.Color.Blue));
            // Reuses the display methods, so each of these calls also runs StandardMap as those
            // methods do.
            AddToList(ref rec, CommunicationsSetup(ref data));
            AddToList(ref rec, new DataPair("Device Configuration", "", System.Drawing.Color.Blue));
            AddToList(ref rec, Configuration(ref data));

            // Sixteen groups of three input types, one per board; the n in Analog Input n counts
            // boards, not inputs.
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref rec, new DataPair("Analog Input " + (i + 1).ToString() +" Setup", "", System.Drawing.Color.Blue));
                AddToList(ref rec, RangeSetup(ref data, i));
            }
            // Sixteen groups of three offsets, using the same board numbering as the range groups
            // above.
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref rec, new DataPair("Input Offset " + (i + 1).ToString() +" Setup", "", System.Drawing.Color.Blue));
                AddToList(ref rec, InputOffset(ref data, i));
            }
            
            AddToList(ref rec, new DataPair("Slave Instrument Setup", "", System.Drawing.Color.Blue));
            // The slave setup rows come last, including blank rows for slots with a zero address.
            AddToList(ref rec, AuxInstrumentSetup(ref data));
            return rec;
        }

        /// <summary>
        /// Appends every item of add in order. receive is passed by ref, though only its contents
        /// change.
        /// </summary>
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            foreach (DataPair addition in add)
            {
                receive.Add(addition);
            }
        }

        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }
    }
}
