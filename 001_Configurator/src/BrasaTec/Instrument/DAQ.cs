/*
 * Presents a unit with 48 analog inputs, grouped as 16 boards of three, as configurator menus
 * built from a short[] register image indexed by the constants below. A menu index chosen through
 * GetMenuItems or GetDefaultMenu goes to GetMenuDetails, which builds display rows. The same menu,
 * sub-selection and row index later go to EditMenuItem, so each editor relies on the row order its
 * page builder produced. Most page builders reset the shared _pollmap to StandardMap under a lock
 * and then call UpdatePollmap, while the custom curve page adds curve entries on top. Backup
 * reuses the same builders to produce a profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Configurator;
using Configurator.Editing_Forms;
using Configurator.Calibration_Forms;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// Reports Programmable as false and keeps its menu text in _menuitems, whose positions are the
    /// menu indices that the switch statements below dispatch on.
    /// </summary>
    class DAQ : InstrumentBase
    {
        #region const_3

/// <summary>
/// Register numbers into the short[] data array that the page builders read and the editors write;
/// the trailing comments repeat the values. Some constants serve other roles: modeA (12) is also
/// the bit shift used by CorrectionCurve, poll_size (100) appears as an entry in BackupPoll, and
/// instruments (10) is a count passed to AuxInstrumentsVR.
/// </summary>
public const int model_num = 9021; //0
public const int num_inst = 2; //1
public const int ADJ_instA = 2; //2
public const int AIB_instA = 4; //3
public const int AIB_CJ_X = 5; //4
public const int rel_no = 0; //0
public const int baudC = 1; //1
public const int modeC = 2; //2
public const int baudD = 3; //3
public const int modeD = 4; //4
public const int baudB = 5; //5
public const int modeB = 6; //6
public const int baudF = 7; //7
public const int modeF = 8; //8
public const int baudE = 9; //9
public const int modeE = 10; //10
public const int baudA = 11; //11
public const int modeA = 12; //12
public const int our_addr = 14; //14
public const int degree = 15; //15
public const int LED_ON = 16; //16
public const int LED_OFF = 17; //17
public const int Web_CH_enable = 18; //18
public const int CALC_setup1 = 130; //130
public const int CALC_fact1 = 160; //160
public const int cal_port = 199; //199
public const int MAX_AI_boards = 202; //202
public const int com_stat = 210; //210
public const int UDPDL_ret = 232; //232
public const int Inst_SU = 250; //250
public const int mode_250 = 497; //497
public const int mode_250_tmr = 498; //498
public const int Scrn_security = 796; //796
public const int Adj_DP1 = 800; //800
public const int product_ID = 900; //900
public const int err_log = 901; //901
public const int comp_ver = 902; //902
public const int comp_stampL = 903; //903
public const int comp_stampH = 904; //904
public const int Hacker = 905; //905
public const int Web_code0 = 906; //906
public const int Web_code1 = 907; //907
public const int currSession = 908; //908
public const int Set_Fact_Def = 909; //909
public const int Force_UBW = 910; //910
public const int RAB_ID = 911; //911
/// <summary>
/// Address, mask and gateway take four registers each, one per dotted part, so the block runs from
/// 914 to 925. GetIPData, CommunicationsSetup and the IP editor all rely on this layout.
/// </summary>
public const int IP_addr = 914; //914
public const int IP_mask = 918; //918
public const int IP_gate = 922; //922
public const int modE_timer = 927; //927
public const int modE_timer1 = 928; //928
public const int modE_timer2 = 929; //929
public const int server_states = 930; //930
public const int IP_addr_1 = 940; //940
public const int IP_mask_1 = 944; //944
public const int IP_gate_1 = 948; //948
public const int Web_port_flag = 996; //996
public const int ADJ_TC1 = 1100; //1100
public const int ADJ_OFF1 = 1150; //1150
public const int AIB_TC1 = 1300; //1300
/// <summary>
/// Holds one input type register per channel, 1350-1397 for the 48 channels. Its top four bits also
/// carry the linearization curve number that CorrectionCurve reads.
/// </summary>
public const int AIB_IN_type1 = 1350; //1350
public const int AIB_CJ_IN1 = 1400; //1400
public const int AIB_ver1 = 1450; //1450
/// <summary>
/// Holds one communication status register per board, 1470-1485. AIData shows each one at the head
/// of its board.
/// </summary>
public const int AIB_COM_STAT1 = 1470; //1470
public const int Cal_backA = 6; //6
public const int Cal_backA_flag = 1549; //1549
public const int Cal_backA_type1 = 1550; //1550
public const int AIB_CJ_trim1 = 8851; //8851
public const int AIB_CJ_trim2 = 8852; //8852
public const int AIB_CJ_trim3 = 8853; //8853
public const int AIB_CJ_trim4 = 8854; //8854
public const int AIB_CJ_trim5 = 8855; //8855
public const int AIB_cal_action_copy = 8856; //8856
public const int AIB_cal_stage_copy = 8857; //8857
public const int AIB_ave_count_copy = 8858; //8858
public const int AIB_cal_request = 8859; //8859
public const int AIB_cal_mod = 8860; //8860
public const int AIB_cal_range = 8861; //8861
public const int AIB_cal_chans = 8862; //8862
public const int AIB_cal_target = 8863; //8863
public const int AIB_cal_enable = 8864; //8864
public const int AIB_cal_err_ch1 = 8865; //8865
public const int AIB_cal_err_ch2 = 8866; //8866
public const int AIB_cal_err_ch3 = 8867; //8867
public const int AIB_cal_err_ch4 = 8868; //8868
public const int AIB_cal_err_ch5 = 8869; //8869
public const int AIB_cal_CJ_ave = 8870; //8870
public const int AIB_zero_ch1 = 8871; //8871
public const int AIB_span_ch1 = 8872; //8872
public const int AIB_zero_ch2 = 8873; //8873
public const int AIB_span_ch2 = 8874; //8874
public const int AIB_zero_ch3 = 8875; //8875
public const int AIB_span_ch3 = 8876; //8876
public const int AIB_zero_ch4 = 8877; //8877
public const int AIB_span_ch4 = 8878; //8878
public const int AIB_zero_ch5 = 8879; //8879
public const int AIB_span_ch5 = 8880; //8880
public const int AIB_CJ_trim = 8881; //8881
public const int AIB_dig_status = 8883; //8883
public const int AIB_EE_RD_CON = 8884; //8884
public const int AIB_zero_RD = 8885; //8885
public const int AIB_span_RD = 8886; //8886
public const int AIB_EE_WR_CON = 8887; //8887
public const int AIB_zero_WR = 8888; //8888
public const int AIB_span_WR = 8889; //8889
public const int AIB_EE_RD_temp = 8890; //8890
public const int AIB_EE_WR_temp = 8891; //8891
public const int AIB_que_I = 8892; //8892
public const int AIB_que_R = 8893; //8893
public const int AIB_que_D = 8894; //8894
public const int que_0_status = 8895; //8895
public const int que_A_status = 8896; //8896
public const int slave_inst_data = 8900; //8900
public const int extra_slots = 8930; //8930
public const int SL_que_I = 8937; //8937
public const int SL_que_R = 8938; //8938
public const int SL_que_D = 8939; //8939
public const int Slave_com_stat = 8940; //8940
/// <summary>
/// Holds seven custom curves of 68 registers each, starting here. Curve n (counting from 1) begins
/// at 19000 + 68*(n-1), so curve 7 begins at 19408.
/// </summary>
public const int Curve_Data = 19000; //19000
public const int poll_size = 100; //100
public const int instruments = 10; //10
        #endregion
        public DAQ()
        {
            // Order matters: each item's position is the menuidx used by GetMenuDetails,
            // GetSubmenuDetails and EditMenuItem. GetDefaultMenu gives the lower login levels only
            // positions 0 and 1.
            _menuitems.Add("Input Values"); //0
            _menuitems.Add("Aux Instruments"); //1
            _menuitems.Add("Communication Setup"); //2
            _menuitems.Add("Device Configuration"); //3
            _menuitems.Add("Range Setups"); //4
            _menuitems.Add("Input Offsets"); //5
            _menuitems.Add("Aux Instrument Setup"); //6
            _menuitems.Add("Custom Curves"); //7
            _menuitems.Add("Calibration"); //8

            // Fills the poll list before any page is shown.
            StandardMap();
        }
        private void StandardMap()
        {
            // Rebuilds the shared poll list from scratch, which drops any curve entries that
            // CustomCurve added. All eleven entries are register numbers; 1200, 1500, 1600 and
            // 8800 have no named constant.
            _pollmap.Clear();
            _pollmap.Add(0);
            _pollmap.Add(200);
            _pollmap.Add(product_ID); //product_ID
            _pollmap.Add(ADJ_TC1); //ADJ_TC1
            _pollmap.Add(1200); //ADJ_CJ_IN1
            _pollmap.Add(AIB_TC1); //AIB_TC1
            _pollmap.Add(AIB_CJ_IN1); //AIB_CJ_IN1
            _pollmap.Add(1500);
            _pollmap.Add(1600);
            _pollmap.Add(8800);
            _pollmap.Add(slave_inst_data);
        }
        public override bool Programmable()
        {
            return false;
        }
        public override List<DataPair> GetMenuItems(LoginLevel ll, Controller c)
        {
            // Filtering by login level and controller is left to _df.
            return _df.GetMenuItems(ll,c,_menuitems);
        }
        public override List<DataPair> GetMenuItems()
        {
             // Lists every menu item with its position as the value text, for example
             // ("Calibration", "8").
             List<DataPair> Submenu = new List<DataPair>();
             for (int i = 0; i < _menuitems.Count; i++)
             {
                Submenu.Add(new DataPair(_menuitems[i], i.ToString()));
             }
             return Submenu;
        }
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
             // Keeps the order given in menu, including any repeats. Indices outside 0 to 8 are
             // dropped silently, so a saved menu list can never index past _menuitems.
             List<DataPair> Submenu = new List<DataPair>();
             foreach (int i in menu)
             {
                 if (i > -1 && i < _menuitems.Count)
                 {
                     Submenu.Add(new DataPair(_menuitems[i], i.ToString()));
                 }
             }
             return Submenu;
        }
        public override List<int> GetDefaultMenu(LoginLevel ll)
        {
            // NLI and supervisor see only "Input Values" and "Aux Instruments" (positions 0 and
            // 1). Administrator and uberuser see all nine items, and any other level gets an empty
            // menu.
            List<int> menu = new List<int>();
            switch (ll)
            {
                case LoginLevel.NLI: //nli
                    for (int i = 0; i < 2; i++)
                    {
                        menu.Add(i);
                    }
                    break;
                case LoginLevel.supervisor: //supervisor
                    for (int i = 0; i < 2; i++)
                    {
                        menu.Add(i);
                    }
                    break;
                case LoginLevel.administrator: //administrator
                case LoginLevel.uberuser: //uberuser
                    for (int i = 0; i < _menuitems.Count; i++)
                    {
                        menu.Add(i);
                    }
                    break;
            }
            return menu;
        }
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Controller c)
        {
            // selection is the entry picked from GetSubmenuDetails, and only the range, offset and
            // curve pages use it. An unknown menu index gives an empty page.
            switch (menuidx)
            {
                case 0: //AI Values
                    return AIData(ref data, c);
                case 1: //Aux Analog Input
                    return AuxInstrumentData(ref data, c);
                case 2: //Communications Setup
                    return CommunicationsSetup(ref data);
                case 3: //Configuration
                    return Configuration(ref data);
                case 4: //Range Setup
                    return RangeSetup(ref data, selection);
                case 5: //Input Offset
                    return InputOffset(ref data, selection);
                case 6: //Aux Instrument Setup
                    return AuxInstrumentSetup(ref data);
                case 7: //Custom Curve Setup
                    return CustomCurve(ref data, selection);
                case 8: //Aux Input Calibration
                    return Calibration(ref data);
                default:
                    return new List<DataPair>();
            }
        }
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            // Menus 4 and 5 list 16 boards, and the range and offset pages read three inputs per
            // selection, so selections 0-15 cover all 48 inputs. Menu 7 lists seven curves. Other
            // menus have no submenu.
            List<string> submenu = new List<string>();
            switch (menuidx)
            {
                case 4:
                    for (int i = 1; i <= 16; i++)
                    {
                        submenu.Add("Board " + i.ToString());
                    }
                    break;
                case 5:
                    for (int i = 1; i <= 16; i++)
                    {
                        submenu.Add("Board " + i.ToString());
                    }
                    break;
                case 7:
                    for (int i = 1; i <= 7; i++)
                    {
                        submenu.Add("Curve " + i.ToString());
                    }
                    break;
            }
            return submenu;
        }
        public override List<short> GetIPData(ref short[] data)
        {
            // Returns the twelve IP registers 914-925 in address, mask, gateway order.
            List<short> addr = new List<short>();
            for (int i = 0; i < 12; i++)
            {
                addr.Add(data[IP_addr + i]);
            }
            return addr;
        }
        private List<DataPair> AIData(ref short[] data, Controller c)
        {
            List<DataPair> values = new List<DataPair>();
            // bcnt counts boards and is incremented before it is used, so it is 1 for channel 0
            // and 16 for channel 45.
            int bcnt = 0;
            string desc = "";
            for (int i = 0; i < 48; i++)
            {
                // A controller descriptor replaces the default label only when it exists and is
                // non-empty. A shorter descriptor list, or an empty entry, falls back to "TC n"
                // with n counted from 1.
                if (c.ai_descriptors.Count > i)
                {
                    if (c.ai_descriptors[i].Length > 0)
                    {
                        desc = c.ai_descriptors[i]; //set description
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

                // Every third channel starts a board. Channel index 6, for example, sets bcnt to
                // 3, so its label is prefixed with the status from register 1470 + 3 - 1 = 1472.
                // Each reading at 1100 + i is formatted together with the type at 1350 + i, so the
                // input type decides how the value looks.
                if (i % 3 == 0)
                {
                    values.Add(new DataPair("[B" + (++bcnt) + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + bcnt -1]).value + "]" + desc, _df.FormatBRASATECRangeData(data[ADJ_TC1 + i],data[AIB_IN_type1 + i])));
                }
                else
                {
                    values.Add(new DataPair(desc,_df.FormatBRASATECRangeData(data[ADJ_TC1 + i],data[AIB_IN_type1 + i])));
                }
            }
            // Resets the shared poll list under its lock, so a page opened after the curve page
            // stops polling the curve entries. UpdatePollmap is called after the lock is released.
            lock (_pollmap)
            {
                _pollmap.Clear();
                StandardMap();
            }
            UpdatePollmap();
            return values;
        }
        private List<DataPair> AuxInstrumentData(ref short[] data, Controller c)
        {
            List<DataPair> values = new List<DataPair>();
            // data[0] is the revision, which Backup shows as data[0] / 100, so 203 means "2.03".
            // Below that value the page stays empty and the poll list is left as it was.
            if (data[0] >= 203) //203 and higher have the ability
            {
                values = _df.AuxInstrumentsVR(c,instruments,Slave_com_stat,slave_inst_data);

                lock (_pollmap)
                {
                    _pollmap.Clear();
                    StandardMap();
                }
                UpdatePollmap();
            }
            return values;
        }
        private List<DataPair> CommunicationsSetup(ref short[] data)
        {
            List<DataPair> values = new List<DataPair>();
            // Row order here is the idx that EditCommunicationSetup switches on: 0 is host 232
            // baud (baudE), 1 slave 232 (baudA), 2 host 485 baud (baudC), 3 the address, 4 and 5
            // the slave port baud and mode, and 6 to 8 the IP address, mask and gateway. Each row
            // carries its register and its current raw value.
            values.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[baudE]), baudE, data[baudE]));
            values.Add(new DataPair("Slave 232 Baud", _df.BaudRate(data[baudA]), baudA, data[baudA]));
            values.Add(new DataPair("Host 485 Baud", _df.BaudRate(data[baudC]), baudC, data[baudC]));
            values.Add(new DataPair("Host 485 Address", data[our_addr].ToString(), our_addr, data[our_addr]));
            values.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[baudD]), baudD, data[baudD]));
            values.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[modeD]), modeD, data[modeD]));
            List<int> addrs = new List<int>();
            List<short> addr = new List<short>();
            for (int i = 0; i < 4; i++)
            {
                addrs.Add(IP_addr + i);
                addr.Add(data[IP_addr + i]);
            }           
            values.Add(new DataPair("IP Address", addr[0] + "." + addr[1] + "." + addr[2] + "." + addr[3],addrs,addr));
            addrs.Clear();
            addr.Clear();
            for (int i = 0; i < 4; i++)
            {
                addrs.Add(IP_mask + i);
                addr.Add(data[IP_mask + i]);
            }
            values.Add(new DataPair("IP Mask", addr[0] + "." + addr[1] + "." + addr[2] + "." + addr[3],addrs,addr));
            addrs.Clear();
            addr.Clear();
            for (int i = 0; i < 4; i++)
            {
                addrs.Add(IP_gate + i);
                addr.Add(data[IP_gate + i]);
            }
            values.Add(new DataPair("IP Gateway", addr[0] + "." + addr[1] + "." + addr[2] + "." + addr[3],addrs,addr));
            return values;
        }
        private List<DataPair> Configuration(ref short[] data)
        {
            List<DataPair> values = new List<DataPair>();
            // Builds a single row, so EditConfiguration handles only idx 0.
            values.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), degree, data[degree]));
            return values;
        }
        private List<DataPair> RangeSetup(ref short[] data, int sel)
        {
            List<DataPair> values = new List<DataPair>();
            // sel picks a board, whose three inputs start at 1350 + 3*sel; sel 2 reads type
            // registers 1356-1358. Rows 0-2 show the input type and rows 3-5 show the
            // linearization curve from the same registers, matching the idx < 3 split in
            // EditRanges.
            int offset = 3 * sel;
            for (int i = 0; i < 3; i++)
            {
                values.Add(new DataPair("Input type "+ i.ToString(), _df.BrasaTecAIType(data[AIB_IN_type1 + offset + i]), AIB_IN_type1 + offset + i, data[AIB_IN_type1 + offset + i]));
            }
            for (int i = 0; i < 3; i++)
            {
                values.Add(new DataPair("Input " + (i + 1) + " Linearization", CorrectionCurve(data[AIB_IN_type1 + offset + i]), AIB_IN_type1 + offset + i, data[AIB_IN_type1 + offset + i]));
            }
            lock (_pollmap)
            {
                _pollmap.Clear();
                StandardMap();
            }
            UpdatePollmap();
            return values;
        }
        private string CorrectionCurve(short data)
        {
            
            // Shifting right by modeA (12) leaves bits 12-15 of the type register, so 0x3005 gives
            // 3, shown as "curve 3". Because short is signed and the shift is arithmetic, the
            // result lies between -8 and 7, so "**error**" appears only when bit 15 is set.
            switch (data>>modeA)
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
        private List<DataPair> InputOffset(ref short[] data, int sel)
        {
            List<DataPair> values = new List<DataPair>();
            // Board sel keeps its offsets at 1150 + 3*sel, each formatted with its matching type
            // register. For sel 1 the page shows 1153-1155 using types 1353-1355.
            int offset = sel * 3;
            for (int i = 0; i < 3; i++)
            {
                values.Add(new DataPair("Input " + (i + 1), _df.FormatBRASATECRangeData(data[ADJ_OFF1 + offset + i], data[AIB_IN_type1 + offset + i])));
            }
            lock (_pollmap)
            {
                _pollmap.Clear();
                StandardMap();
            }
            UpdatePollmap();
            return values;
        }
        private List<DataPair> CustomCurve(ref short[] data, int sel)
        {
            //format 1 value type (0/1 linear/none)
            // 32 mV, offset pairs
            List<DataPair> values = new List<DataPair>();
            // Each curve takes 68 registers. Register 0 holds the interpolation flag in bit 0,
            // register 1 is not shown, and point i (1-32) keeps its mV at 2i and its offset at
            // 2i+1, so a curve's last point sits at 65. For sel 6 that is 19000 + 408 + 65 =
            // 19473.
            int offset = sel * 68;
            values.Add(new DataPair("Interpolation Type", _df.BinaryString(data[Curve_Data + offset],0,"linear","none"),Curve_Data + offset,data[Curve_Data + offset]));
            for (int i = 1; i <= 32; i++)
            {
                // Rows come out as the flag first, then mV i at row 2i-1 and Offset i at row 2i.
                // EditCustomCurves maps these rows back to registers by adding 1.
                values.Add(new DataPair("mV " + i.ToString(), data[Curve_Data + offset + i*2].ToString(),Curve_Data + offset + i*2,data[Curve_Data + offset + i*2]));
                values.Add(new DataPair("Offset " + i.ToString(), data[Curve_Data + offset + (i*2+1)].ToString(),Curve_Data + offset + (i*2+1),data[Curve_Data + offset + (i*2+1)]));
            }
            // StandardMap clears the list first, and then the five curve entries 19000-19400 are
            // appended. The curve entries therefore stay polled only until another page resets the
            // map.
            lock (_pollmap)
            {
                StandardMap();
                _pollmap.Add(Curve_Data);
                _pollmap.Add(Curve_Data + 100);
                _pollmap.Add(Curve_Data + 200);
                _pollmap.Add(Curve_Data + 300);
                _pollmap.Add(Curve_Data + 400);
            }
            UpdatePollmap();
            return values;
        }
        private List<DataPair> AuxInstrumentSetup(ref short[] data)
        {
            List<DataPair> values = new List<DataPair>();
            // Each of the 26 instruments uses two registers starting at 250. The even register
            // (250 + 2i) holds the code passed to VRInstrumentName, and the odd one (251 + 2i)
            // holds the number shown after "@"; instrument 4, for example, uses 256 and 257. A
            // zero in the odd register blanks the text, but both registers, odd first, are still
            // attached for editing.
            for (int i = 0; i < 26; i++)
            {
                List<int> addrs = new List<int>();
                List<short> vals = new List<short>();
                addrs.Add(Inst_SU + 2 * i + 1);
                addrs.Add(Inst_SU + 2 * i);
                vals.Add(data[Inst_SU + 2 * i + 1]);
                vals.Add(data[Inst_SU + 2 * i]);
                if (data[Inst_SU + 2 * i + 1] != 0)
                {
                    values.Add(new DataPair("Instrument " + (i + 1), _df.VRInstrumentName(data[Inst_SU + 2 * i]) + " @ " + data[Inst_SU + 2 * i + 1].ToString(), addrs, vals));
                }
                else
                {
                    values.Add(new DataPair("Instrument " + (i + 1), "", addrs, vals));
                }
            }
            lock (_pollmap)
            {
                _pollmap.Clear();
                StandardMap();
            }
            UpdatePollmap();

            return values;
        }
        private List<DataPair> Calibration(ref short[] data)
        {
            List<DataPair> values = new List<DataPair>();
            // Builds one clickable row, and editing it opens the calibration dialog through
            // EditCalibration.
            values.Add(new DataPair("Calibrate Aux Analog Input", "click"));
            lock (_pollmap)
            {
                _pollmap.Clear();
                StandardMap();
            }
            UpdatePollmap();
            return values;
        }
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, LoginLevel ll)
        {
            // menuidx, submenuidx and idx are the same menu, selection and row index that were
            // used to build the page. Menus 0 and 1 are read-only and return no writes.
            switch (menuidx)
            {
                case 0: //Analog Input
                    return new List<DataPair>();
                case 1: //Aux Instrument
                    return new List<DataPair>();
                case 2: //Communication setup
                    return EditCommunicationSetup(idx, ref data);
                case 3: //Configuration
                    return EditConfiguration(idx, ref data);
                case 4: //Range Setup
                    return EditRanges(idx, ref data, submenuidx);
                case 5: //Input Offset
                    return EditInputOffsets(idx, ref data, submenuidx);
                case 6: //Aux instrument Setup
                    return EditInstrumentSetup(idx, ref data);
                case 7: //Curve Setup
                    return EditCustomCurves(idx, ref data, submenuidx);
                case 8: //Cal
                    return EditCalibration(idx, ref data);
                default:
                    return new List<DataPair>();
            }
        }
        private List<DataPair> EditRanges(int idx, ref short[] data, int sub_idx)
        {
            // Rows 0-2 edit the input type, and rows 3-5 edit the curve held in the same register.
            // For example, sub_idx 2 with idx 4 gives 1350 + 6 + 4 - 3 = 1357.
            if (idx < 3)
            {
                return _df.EditAIBTypes(ref data, sub_idx*3 + idx + AIB_IN_type1);
            }
            else
            {
                return EditCorrectionCurves(ref data,sub_idx * 3 + idx + AIB_IN_type1 - 3,7); //number of curves
            }
        }
        private List<DataPair> EditCorrectionCurves(ref short[] data, int offset, int curvecount)
        {
            // Each list position equals the curve value that CorrectionCurve decodes: 0 is "not
            // used" and k is "curve k". modeA is the same value that CorrectionCurve shifts by.
            List<string> cb = new List<string>();
            cb.Add("not used");
            for (int i = 1; i <= curvecount; i++)
            {
                cb.Add("curve " + i.ToString());
            }
            return _df.EditList(ref data, offset, cb, modeA,4);
        }
        private List<DataPair> EditCommunicationSetup(int idx, ref short[] data)
        {
            List<DataPair> editlist = new List<DataPair>();
            List<string> cb = new List<string>();
            List<short> vals = new List<short>();
            // Each case either returns the writes to apply or leaves editlist empty.
            frmEditIP f = null;
            frmEditList t;
            switch (idx)
            {
                case 0:
                    editlist = _df.EditBaudRate(ref data, baudE);
                    break;
                case 1:
                    editlist = _df.EditBaudRate(ref data, baudA);
                    break;
                case 2:
                    editlist = _df.EditBaudRate(ref data, baudC);
                    break;
                case 3:
                    // Accepts an address from 1 to 249 with no decimal places.
                    editlist = _df.EditNumber("Enter new address", our_addr, 0, 1, 249);
                    break;
                case 4:
                    editlist = _df.EditBaudRate(ref data, baudD);
                    break;
                case 5: //slave port mode
                    // The two choices map to raw mode values 1 and 9, stored in modeD (register
                    // 4). If the dialog is cancelled, no writes are returned.
                    cb.Add("Modbus");
                    cb.Add("Modbus Host");
                    vals.Add(1);
                    vals.Add(9);

                    t = new frmEditList(ref data, modeD, -1, 16, cb, vals);
                    if (t.ShowDialog() == DialogResult.OK)
                    {
                        editlist = t.WriteValues();
                    }
                    break;
                case 6:
                case 7:
                case 8: //editing our address
                    // Rows 6, 7 and 8 all open the same dialog, which receives all twelve IP
                    // values (address, then mask, then gateway) with base register 914. This
                    // method returns the empty list after the dialog closes.
                    vals = new List<short>();
                    vals.Add(data[IP_addr]);
                    vals.Add(data[IP_addr + 1]);
                    vals.Add(data[IP_addr + 2]);
                    vals.Add(data[IP_addr + 3]);
                    vals.Add(data[IP_mask]);
                    vals.Add(data[IP_mask + 1]);
                    vals.Add(data[IP_mask + 2]);
                    vals.Add(data[IP_mask + 3]);
                    vals.Add(data[IP_gate]);
                    vals.Add(data[IP_gate + 1]);
                    vals.Add(data[IP_gate + 2]);
                    vals.Add(data[IP_gate + 3]);
                    f = new frmEditIP(vals, IP_addr);
                    f.ShowDialog();
                    break;

                default:
                     return new List<DataPair>();
            }
            return editlist;
        }
        private List<DataPair> EditConfiguration(int idx, ref short[] data)
        {
            List<DataPair> editlist = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    // Toggles register 15 between °F and °C.
                    editlist = _df.ToggleEdit(ref data, degree,"°F","°C", 0);
                    break;
                default:
                    return new List<DataPair>();
            }
            return editlist;
        }
        private List<DataPair> EditInputOffsets(int idx, ref short[] data, int sub_idx)
        {
            // Offset register 1150 + 3*sub_idx + idx takes the decimal places of its matching
            // input type, so the edited number is scaled the same way as the displayed one. Any
            // short value is accepted.
            return _df.EditNumber("", ADJ_OFF1 + sub_idx * 3 + idx , _df.AIBDecimalPlaces(data[AIB_IN_type1 + sub_idx*3 + idx]),-32768,32767);
        }
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> editlist = new List<DataPair>();
            // The dialog receives only the row index, not data. Its writes are returned on OK;
            // otherwise the result is the empty list.
            frmEditVRSlaveInstrument f = new frmEditVRSlaveInstrument(idx);
            if (f.ShowDialog() == DialogResult.OK)
            {
                return f.WriteValues();
            }
            return editlist;
        }
        private List<DataPair> EditCustomCurves(int idx, ref short[] data, int sub_idx)
        {
            // Row 0 toggles the interpolation flag, and any other row idx maps to register offset
            // + idx + 1. Row 1 (mV 1) therefore writes offset + 2 and row 2 (Offset 1) writes
            // offset + 3, matching the layout that CustomCurve reads.
            int offset = sub_idx*68;
            switch (idx)
            {
                case 0: //value type
                    return _df.ToggleEdit(ref data,Curve_Data + offset,"none","linear");
                default:
                    return _df.EditNumber("", Curve_Data + offset + idx + 1, 0, -32768, 32767);
            }
        }
        private List<DataPair> EditCalibration(int idx, ref short[] data)
        {
            // The modal dialog gets the register array by reference, and this method itself always
            // returns no writes.
            frmAIBoardCalibration ff = new frmAIBoardCalibration(ref data);
            ff.ShowDialog();
            return new List<DataPair>();
        }
        public override List<int> BackupPoll()
        {
            // Builds the poll list used for backups: entries 0 to 700 in steps of 100 (poll_size
            // is 100), Adj_DP1 (800), the standard map's entries, the type block at 1350 and the
            // five curve entries from 19000 to 19400.
            List<int> restorepoll = new List<int>();
            restorepoll.Add(0); 
            restorepoll.Add(poll_size); 
            restorepoll.Add(200); 
            restorepoll.Add(300);
            restorepoll.Add(400);
            restorepoll.Add(500); 
            restorepoll.Add(600);
            restorepoll.Add(700); 
            restorepoll.Add(Adj_DP1); 
            restorepoll.Add(product_ID); 
            restorepoll.Add(ADJ_TC1); 
            restorepoll.Add(1200); 
            restorepoll.Add(AIB_TC1);
            restorepoll.Add(AIB_CJ_IN1); 
            restorepoll.Add(1500);
            restorepoll.Add(1600);
            restorepoll.Add(8800);
            restorepoll.Add(slave_inst_data);
            restorepoll.Add(ADJ_TC1);
            restorepoll.Add(AIB_IN_type1);
            restorepoll.Add(AIB_CJ_IN1);
            restorepoll.Add(Curve_Data);
            restorepoll.Add(Curve_Data + 100);
            restorepoll.Add(Curve_Data + 200);
            restorepoll.Add(Curve_Data + 300);
            restorepoll.Add(Curve_Data + 400);
            return restorepoll;
        }
        /// <summary>
        /// These registers are left untouched when a profile is restored: the unit's own address,
        /// the B, C, D and E (host 232) port baud and mode settings, and the 12 IP registers (address 914-917,
        /// mask 918-921, gateway 922-925). The unit keeps how it is reached.
        /// </summary>
        public override List<int> DoNotRestore()
        {
            // The port A and F settings (registers 7, 8, 11 and 12) are not in this list.
            List<int> restorepoll = new List<int>();
            restorepoll.Add(our_addr);
            restorepoll.Add(baudB);
            restorepoll.Add(baudC);
            restorepoll.Add(baudD);
            restorepoll.Add(baudE);
            restorepoll.Add(modeB);
            restorepoll.Add(modeC);
            restorepoll.Add(modeD);
            restorepoll.Add(modeE);
            for (int i = 0; i < 12; i++)
            {
                restorepoll.Add(IP_addr + i);
            }
            return restorepoll;
        }
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> profile = new List<DataPair>();

            // The profile is a flat list in which each section starts with a blue header row with
            // an empty value, followed by the rows from the same page builders the menus use.
            // Revision divides data[0] by 100 and shows two decimals, so 210 appears as "2.10".
            AddToList(ref profile, new DataPair("Revision", "", System.Drawing.Color.Blue));
            AddToList(ref profile, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100).ToString("0.00"), 0, data[0]));

            AddToList(ref profile, new DataPair("Communications Setup", "", System.Drawing.Color.Blue));
            AddToList(ref profile, CommunicationsSetup(ref data));

            AddToList(ref profile, new DataPair("Device Configuration", "", System.Drawing.Color.Blue));
            AddToList(ref profile, Configuration(ref data));

            // Sixteen boards are covered for both ranges and offsets, matching GetSubmenuDetails.
            // Each builder call also resets _pollmap and calls UpdatePollmap, and the curve loop
            // runs last, so the poll list still holds the curve entries after a backup. Live
            // readings, aux instrument data and the calibration page are not part of the profile.
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref profile, new DataPair("Analog Input " + (i + 1) + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref profile, RangeSetup(ref data, i));
            }
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref profile, new DataPair("Input Offset " + (i + 1) + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref profile, InputOffset(ref data, i));
            }
            AddToList(ref profile, new DataPair("Slave Instrument Setup", "", System.Drawing.Color.Blue));
            AddToList(ref profile, AuxInstrumentSetup(ref data));
            for (int i = 0; i < 7; i++)
            {
                AddToList(ref profile, new DataPair("Custom Curve " + (i + 1), "", System.Drawing.Color.Blue));
                AddToList(ref profile, CustomCurve(ref data, i));
            }
            return profile;
        }
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            // Appends in order, so each section keeps its rows in sequence after its header.
            foreach (DataPair dp in add)
            {
                receive.Add(dp);
            }
        }
        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }    
    }
}
