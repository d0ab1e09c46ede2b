/*
 * Adapts InstrumentBase to a programmable controller: it sets which register blocks to poll, which
 * menu pages to offer, and how to read and write recipe, process, IP and generic-instrument
 * registers. Reads pick words out of a short[] snapshot of the device registers by offset. Writes
 * build a short list and pass it to Global.I.DC.ConfirmRequest with a start register. The
 * constructor fills the poll map, the menu names and the vacuum gauge table, and menu pages such
 * as ProgramDisplay and AuxInstruments may replace that poll map and then call UpdatePollmap.
 * AIBBase rewrites several public register fields from a revision value, so those fields hold
 * different numbers once it has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using BrasaTec.Recipe;
using Configurator;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9220 : InstrumentBase
    {
        #region variables
        /// <summary>
        /// Public register numbers and offsets for this controller; they are plain mutable fields,
        /// and AIBBase overwrites BrasaTec_ai_status, BrasaTec_ai_type, BrasaTec_ai_cj, AIB_ver1
        /// and AIB_off_enable, so their initial values only hold until it runs.
        /// </summary>
        public int Televac = 19;
        public int Cal_backA = 18;
        public int PLC = 20;
        public int PLCR = 31;
        public int PLCW = 32;
        public int PLCRW = 33;
        public int PLCW2 = 33;
        public int PLCMAP = 35;
        public int AIB_instA = 21;
        public int VAC_gage1 = 22;
        public int VAC_gage2 = 23;
        public int VAC_gage3 = 24;
        public int VAC_gage4 = 25;
        public int PIC = 26;
        public int BrasaTec_ai_status = 48;
        public int Act_TC_min = 56;
        public int Act_TC_max = 57;
        public int Act_TC_ave = 58;
        public int AIB_off_enable = 59;
        public int BrasaTec_ai_type = 60;
        public int BrasaTec_ai_cj = 40;
        public int AIB_ver1 = 40;
        /// <summary>
        /// Per-gauge vacuum values come in a fixed pattern: mantissa and exponent pairs for gauges
        /// 1 to 4 at 2 through 9, then gauge types at 10 to 13, and units at 15 to 18.
        /// </summary>
        public int VAC_man_gage1 = 2;
        public int VAC_exp_gage1 = 3;
        public int VAC_man_gage2 = 4;
        public int VAC_exp_gage2 = 5;
        public int VAC_man_gage3 = 6;
        public int VAC_exp_gage3 = 7;
        public int VAC_man_gage4 = 8;
        public int VAC_exp_gage4 = 9;
        public int VAC_gage_type1 = 10;
        public int VAC_gage_type2 = 11;
        public int VAC_gage_type3 = 12;
        public int VAC_gage_type4 = 13;
        public int VAC_relay_ST = 14;
        public int VAC_gage_unit1 = 15;
        public int VAC_gage_unit2 = 16;
        public int VAC_gage_unit3 = 17;
        public int VAC_gage_unit4 = 18;
        /// <summary>
        /// Three groups of ten T/E pairs with consecutive numbers, so pair n of group g sits at 40
        /// + (g - 1) * 20 + (n - 1) * 2; for example, group 2 pair 3 gives T at 64 and E at 65.
        /// </summary>
        public int AIB_TC_ext1_T1 = 40;
        public int AIB_TC_ext1_E1 = 41;
        public int AIB_TC_ext1_T2 = 42;
        public int AIB_TC_ext1_E2 = 43;
        public int AIB_TC_ext1_T3 = 44;
        public int AIB_TC_ext1_E3 = 45;
        public int AIB_TC_ext1_T4 = 46;
        public int AIB_TC_ext1_E4 = 47;
        public int AIB_TC_ext1_T5 = 48;
        public int AIB_TC_ext1_E5 = 49;
        public int AIB_TC_ext1_T6 = 50;
        public int AIB_TC_ext1_E6 = 51;
        public int AIB_TC_ext1_T7 = 52;
        public int AIB_TC_ext1_E7 = 53;
        public int AIB_TC_ext1_T8 = 54;
        public int AIB_TC_ext1_E8 = 55;
        public int AIB_TC_ext1_T9 = 56;
        public int AIB_TC_ext1_E9 = 57;
        public int AIB_TC_ext1_T10 = 58;
        public int AIB_TC_ext1_E10 = 59;
        public int AIB_TC_ext2_T1 = 60;
        public int AIB_TC_ext2_E1 = 61;
        public int AIB_TC_ext2_T2 = 62;
        public int AIB_TC_ext2_E2 = 63;
        public int AIB_TC_ext2_T3 = 64;
        public int AIB_TC_ext2_E3 = 65;
        public int AIB_TC_ext2_T4 = 66;
        public int AIB_TC_ext2_E4 = 67;
        public int AIB_TC_ext2_T5 = 68;
        public int AIB_TC_ext2_E5 = 69;
        public int AIB_TC_ext2_T6 = 70;
        public int AIB_TC_ext2_E6 = 71;
        public int AIB_TC_ext2_T7 = 72;
        public int AIB_TC_ext2_E7 = 73;
        public int AIB_TC_ext2_T8 = 74;
        public int AIB_TC_ext2_E8 = 75;
        public int AIB_TC_ext2_T9 = 76;
        public int AIB_TC_ext2_E9 = 77;
        public int AIB_TC_ext2_T10 = 78;
        public int AIB_TC_ext2_E10 = 79;
        public int AIB_TC_ext3_T1 = 80;
        public int AIB_TC_ext3_E1 = 81;
        public int AIB_TC_ext3_T2 = 82;
        public int AIB_TC_ext3_E2 = 83;
        public int AIB_TC_ext3_T3 = 84;
        public int AIB_TC_ext3_E3 = 85;
        public int AIB_TC_ext3_T4 = 86;
        public int AIB_TC_ext3_E4 = 87;
        public int AIB_TC_ext3_T5 = 88;
        public int AIB_TC_ext3_E5 = 89;
        public int AIB_TC_ext3_T6 = 90;
        public int AIB_TC_ext3_E6 = 91;
        public int AIB_TC_ext3_T7 = 92;
        public int AIB_TC_ext3_E7 = 93;
        public int AIB_TC_ext3_T8 = 94;
        public int AIB_TC_ext3_E8 = 95;
        public int AIB_TC_ext3_T9 = 96;
        public int AIB_TC_ext3_E9 = 97;
        public int AIB_TC_ext3_T10 = 98;
        public int AIB_TC_ext3_E10 = 99;
        /// <summary>
        /// Twenty consecutive registers starting at 9500, holding ten T/E pairs in the same
        /// interleaved layout as the groups above.
        /// </summary>
        public int TC_CORR1_T1 = 9500;
        public int TC_CORR1_E1 = 9501;
        public int TC_CORR1_T2 = 9502;
        public int TC_CORR1_E2 = 9503;
        public int TC_CORR1_T3 = 9504;
        public int TC_CORR1_E3 = 9505;
        public int TC_CORR1_T4 = 9506;
        public int TC_CORR1_E4 = 9507;
        public int TC_CORR1_T5 = 9508;
        public int TC_CORR1_E5 = 9509;
        public int TC_CORR1_T6 = 9510;
        public int TC_CORR1_E6 = 9511;
        public int TC_CORR1_T7 = 9512;
        public int TC_CORR1_E7 = 9513;
        public int TC_CORR1_T8 = 9514;
        public int TC_CORR1_E8 = 9515;
        public int TC_CORR1_T9 = 9516;
        public int TC_CORR1_E9 = 9517;
        public int TC_CORR1_T10 = 9518;
        public int TC_CORR1_E10 = 9519;

        /// <summary>
        /// Starts at -1.
        /// </summary>
        int _rt_gauge_idx = -1;
        SlaveControllers _sc = new SlaveControllers();
        /// <summary>
        /// Lookup table for VacGauge, pairing a display name with a code string; it is filled once
        /// in the constructor.
        /// </summary>
        public List<DataPair> vac_gauge_types = new List<DataPair>();
        #endregion variables

        #region init
        public BrasaTec9220()
        {
            // Queues the block starts 0, 100, ... 900 first, then the other polled addresses in
            // the order listed; 100 is added a second time below.
            for (int i = 0; i < 10; i++)
            {
                _pollmap.Add(i * 100);
            }
            _pollmap.Add(programbuffer);
            _pollmap.Add(Slave_instrument_data);
            _pollmap.Add(1600);
            _pollmap.Add(2000);
            _pollmap.Add(2100);
            _pollmap.Add(2200);
            _pollmap.Add(Zero_SP_Ctrl);
            _pollmap.Add(9100);
            _pollmap.Add(100);
            _pollmap.Add(PID_Data);
            _pollmap.Add(9300);
            _pollmap.Add(10000);
            _pollmap.Add(11800);
            _pollmap.Add(13600);
            _pollmap.Add(16100);
            _pollmap.Add(Curve_Data);

            // The position of each name is its menu index: GetMenuDetails dispatches on indexes 0
            // to 35 in this same order, and GetDefaultMenu grants the first 3 or 8 entries by
            // login level, so inserting or reordering names shifts which page each index opens.
            _menuitems.Add("(menu)");
            _menuitems.Add("Slave Instruments");
            _menuitems.Add("Auxiliary Analog Input");
            _menuitems.Add("Manual Event Control");
            _menuitems.Add("PID Loop Setup");
            _menuitems.Add("Event Run Program Setup");
            _menuitems.Add("Zone/Load TC Setup");
            _menuitems.Add("Port Setup");
            _menuitems.Add("Slave Instrument Setup");
            _menuitems.Add("Zone Assignments");
            _menuitems.Add("Furnace Setup");
            _menuitems.Add("Default Wait Limits");
            _menuitems.Add("Furnace Name");
            _menuitems.Add("Alarm Setup");
            _menuitems.Add("Relay Assignments");
            _menuitems.Add("Relay Setpoints");
            _menuitems.Add("Analog Input Setup");
            _menuitems.Add("Analog Output Setup");
            _menuitems.Add("Passcode and Alarm");
            _menuitems.Add("IP Address");
            _menuitems.Add("Event Control");
            _menuitems.Add("Vacuum Gauge Setup");
            _menuitems.Add("Set Menu Security");
            _menuitems.Add("Custom Curves");
            _menuitems.Add("Alternate PID Setup");
            _menuitems.Add("BrasaTec Analog Input Setup");
            _menuitems.Add("BrasaTec Configuration and Calibration");
            _menuitems.Add("Aux Input Module Offset Correction");
            _menuitems.Add("Aux Setpoint Configuration");
            _menuitems.Add("TC Extension Correction Curves");
            _menuitems.Add("Tuning Assistant");
            _menuitems.Add("DF1 Configuration");
            _menuitems.Add("PV Switching");
            _menuitems.Add("Vacuum Leak-up Testing");
            _menuitems.Add("Generic Instrument Setups");
            _menuitems.Add("Instrument Calculation");

            // When VacGauge searches this table for a code, the first entry with that code wins;
            // code 5570 appears twice, so it always resolves to "1 cold cath" and never to
            // "7ER/7FR int".
            vac_gauge_types.Add(new DataPair("", ""));
            vac_gauge_types.Add(new DataPair("dual diaphragm", "4969"));
            vac_gauge_types.Add(new DataPair("dual tc", "5065"));
            vac_gauge_types.Add(new DataPair("1 hot cath/J", "5168"));
            vac_gauge_types.Add(new DataPair("1 hot cath/EB", "5169"));
            vac_gauge_types.Add(new DataPair("dual conv", "5265"));
            vac_gauge_types.Add(new DataPair("1 cold cath", "5566"));
            vac_gauge_types.Add(new DataPair("1 cold cath", "5569"));
            vac_gauge_types.Add(new DataPair("1 cold cath", "5570"));
            vac_gauge_types.Add(new DataPair("7ER/7FR int", "5570"));
            vac_gauge_types.Add(new DataPair("4 relay ProcCtrl", "8380"));
        }

        public override bool Programmable()
        {
            return true;
        }

        /// <summary>
        /// Sub-menu alarm count: 7 when the first register of the active device exceeds
        /// SP_bump_max, otherwise 3. GetSubmenuDetails uses it to list the alarm pages.
        /// </summary>
        int AlarmCount
        {
            get
            {
                // Reads Global.I.ActiveDevice directly instead of a passed snapshot, so the result
                // follows whichever device is active at call time.
                if (Global.I.ActiveDevice.data[0] > SP_bump_max) return 7;
                else
                    return 3;
            }
        }

        #endregion init

        #region query_data

        public override DataPair ProgramBuffer()
        {
            // Pairs the recipe_edit_buffer register number, as a string, with the fixed length 24.
            return new DataPair(((int)recipe_edit_buffer).ToString(), 24.ToString());
        }

        public override PVTType GetPVTType(ref short[] data)
        {
            // The PVT type comes straight from word 12 of the snapshot, with no range check on the
            // cast.
            return (PVTType)data[12];
        }

        public override BrasaTec.Recipe.SPPType GetSPPType(ref short[] data)
        {
            // Fixed setpoint-program type, whatever the data holds.
            return (SPPType)5;
        }

        /// <summary>
        /// Maps the PV switching mode to a loop count: modes 1 and 3 give 3 loops, 2 and 5 give 5,
        /// 4 and 6 give 6, and any other value gives 1.
        /// </summary>
        public override int ActiveLoops(ref short[] data)
        {
            // Uses the active device's registers, not the data argument.
            switch (Global.I.ActiveDevice.data[PV_SW_ACT])
            {
                case 1:
                    return 3;
                case 2:
                    return 5;
                case 3:
                    return 3;
                case 4:
                    return 6;
                case 5:
                    return 5;
                case 6:
                    return 6;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Returns four words per loop: PV, setpoint, output and auto/manual. Loops 2 and 3 use
        /// their own register sets, and every other loop number falls to the default set.
        /// </summary>
        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            List<short> pd = new List<short>();

            switch (loop)
            {
                case 2:
                    pd.Add(data[Sec_Process_var]);
                    pd.Add(data[Sec_Setpoint]);
                    // Divides by 10.0 and rounds with Math.Round's default to-even rule: 456 gives
                    // 45.6 and then 46, 455 gives 45.5 and then 46, while 465 gives 46.5 and then
                    // 46.
                    pd.Add(Convert.ToInt16(Math.Round(Convert.ToDouble(data[Sec_output_percent] / 10.0), 0)));
                    pd.Add(data[Sec_auto_man]);
                    break;
                case 3:
                    pd.Add(data[Thrd_Process_var]);
                    pd.Add(data[Thrd_Setpoint]);
                    pd.Add(Convert.ToInt16(Math.Round(Convert.ToDouble(data[Thrd_output_percent] / 10.0), 0)));
                    pd.Add(data[Thrd_auto_man]);
                    break;
                default:
                    pd.Add(data[tc_act]);
                    pd.Add(data[tc_sp]);
                    pd.Add(data[tc_po]);
                    // The auto/manual word is reported only while SPP_inst_TC is below 3;
                    // otherwise a 0 is sent in its place, so the list still has four entries.
                    if (data[SPP_inst_TC] < 3)
                    {
                        pd.Add(data[auto_man]);
                    }
                    else
                    {
                        pd.Add(0);
                    }
                    break;
            }
            return pd;
        }

        /// <summary>
        /// Only loop 2 is handled; any other loop returns an empty list.
        /// </summary>
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> pd = new List<short>();

            switch (loop)
            {
                case 2:
                    pd.Add(data[Sec_Process_var]);
                    pd.Add(data[Sec_Setpoint]);
                    // Integer division truncates instead of rounding: 459 gives 45, not 46.
                    pd.Add((short)(data[Sec_output_percent] / 10));
                    pd.Add(data[Sec_auto_man]);
                    break;
            }
            return pd;
        }

        /// <summary>
        /// Builds a 106-word list: the 100 words starting at programbuffer, then six status words
        /// in a fixed order that callers must index by position.
        /// </summary>
        public override List<short> GetRecipeControlData(ref short[] data)
        {
            List<short> pd = new List<short>();

            for (int i = 0; i < 100; i++)
            {
                pd.Add(data[programbuffer + i]);
            }

            pd.Add(data[prog_num_st]);
            pd.Add(data[run_time]);
            pd.Add(data[soak_timer]);
            pd.Add(data[alarm_value]);
            pd.Add(data[total_rem_time]);
            pd.Add(data[prog_hold]);

            return pd;
        }

        /// <summary>
        /// Copies the 12 consecutive words starting at IP_addr.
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

        public override bool PutIPData(List<short> ip)
        {
            // Writes all given words from IP_addr onward and returns ConfirmRequest's result; the
            // list length is not checked against the 12 that GetIPData reads.
            return Global.I.DC.ConfirmRequest(IP_addr, ip);
        }

        #endregion query_data

        #region programmer_control

        /// <summary>
        /// Treats the recipe as running when prog_num_st is above 0x0800 or negative; a value of
        /// 0x0800 itself, or anything from 0 to 0x0800, counts as stopped.
        /// </summary>
        public override bool RecipeRunning(ref short[] data)
        {
            if (data[prog_num_st] > 0x0800 || data[prog_num_st] < 0)
                return true;
            return false;
        }

        /// <summary>
        /// Advance, hold, resume and stop all write a single command word to register 435; each
        /// builds a fresh _w list so earlier contents are never sent.
        /// </summary>
        public override void AdvanceRecipe()
        {
            _w = new List<short>();

            _w.Add(104); //Cmmd_advance

            Global.I.DC.ConfirmRequest(435, _w);
        }

        public override void StartRecipe(short p_num_step)
        {
            _w = new List<short>();

            _w.Add(p_num_step);
            // Two consecutive words are written from prog_ctrl: the program/step value, then the
            // load_TC_enable register number as the second word.
            _w.Add(load_TC_enable);

            Global.I.DC.ConfirmRequest(prog_ctrl, _w);
        }

        public override bool RecipeInHold(ref short[] data)
        {
            // A hold flag only counts while RecipeRunning is true, so a stale prog_hold of 1 on a
            // stopped recipe returns false.
            if (RecipeRunning(ref data) && data[prog_hold] == 1)
                return true;
            return false;
        }

        public override void HoldRecipe()
        {
            _w = new List<short>();

            // The command word written here is the value of def_limit_t.
            _w.Add(def_limit_t); //Cmmd_hold

            Global.I.DC.ConfirmRequest(435, _w);
        }

        public override void ResumeRecipe()
        {
            _w = new List<short>();

            // The command word written here is the value of Dig_IN3_assign.
            _w.Add(Dig_IN3_assign); //Cmmd_resume

            Global.I.DC.ConfirmRequest(435, _w);
        }

        public override void StopRecipe()
        {
            _w = new List<short>();

            // The command word written here is the value of Relay3_assign.
            _w.Add(Relay3_assign); //Cmmd_stop

            Global.I.DC.ConfirmRequest(435, _w);
        }

        public override short SoakTime(ref short[] data)
        {
            return data[soak_timer];
        }

        public override short ProgrammerAlarm(ref short[] data)
        {
            return data[alarm_value];
        }

        /// <summary>
        /// Handles two alarm codes with an extra write before the alarm register is cleared, then
        /// always writes 0 to alarm_value, whatever the code was.
        /// </summary>
        public override void ClearProgrammerAlarm()
        {
            _w = new List<short>();

            int step;
            switch (Global.I.ActiveDevice.data[alarm_value])
            {
                case 112:                   // soak alarm
                    // The step is the integer quotient of prog_num_st and 0x0800; for example,
                    // 0x1805 (6149) gives step 3.
                    step = Global.I.ActiveDevice.data[prog_num_st] / 0x0800;
                    // Each step takes four words in the program buffer. For step 2, the code
                    // checks the word at programbuffer + 12 for 4 and the word at programbuffer +
                    // 15 for a positive value, then writes that value into soak_timer. Step 0 is
                    // skipped.
                    if (step > 0 && Global.I.ActiveDevice.data[programbuffer + step * 4 + 4] == 4 && Global.I.ActiveDevice.data[programbuffer + step * 4 + 7] > 0)
                    {
                        _w.Add(Global.I.ActiveDevice.data[programbuffer + step * 4 + 7]);
                        Global.I.DC.ConfirmRequest(soak_timer, _w);
                        // _w is reused for the final write, so it must be emptied here; otherwise
                        // the alarm_value write would also carry this word into the following
                        // register.
                        _w.Clear();
                    }
                    break;
                case Q_time:
                    // Writes 1 to hold_timer; Q_time must be a constant because it is used as a
                    // case label.
                    _w.Add(1);
                    Global.I.DC.ConfirmRequest((int)BrasaTec9220.hold_timer, _w);
                    _w.Clear();
                    break;
            }


            // This write runs after either branch and also for any other alarm code.
            _w.Add(0);

            Global.I.DC.ConfirmRequest(alarm_value, _w);
        }

        /// <summary>
        /// Writes one word to soak_timer; the value is passed through unchanged.
        /// </summary>
        public override void SetSoakTime(short time)
        {
            _w = new List<short>();

            _w.Add(time);

            Global.I.DC.ConfirmRequest(soak_timer, _w);
        }

        public override void SetQuenchTime(short time)
        {
            _w = new List<short>();

            _w.Add(time);

            // The same single-word write, aimed at Q_timer.
            Global.I.DC.ConfirmRequest(Q_timer, _w);
        }

        #endregion programmer_control

        #region generics

        /// <summary>
        /// Each generic instrument has a 12-word map block, so index 3 starts at gen_inst_map + 36.
        /// The request with a count is issued before GetData returns the same range.
        /// </summary>
        public override List<short> GetGenericMap(int idx)
        {
            Global.I.DC.ConfirmRequest(gen_inst_map + (idx * 12), 12);
            return Global.I.GetData(gen_inst_map + (idx * 12), 12);
        }

        public override List<short> GetGenericList(int inst, int idx)
        {
            // Each instrument owns 12 list words holding four 3-word entries; inst 2, idx 1
            // addresses gen_list + 27.
            Global.I.DC.ConfirmRequest(gen_list + (inst * 12) + (idx * 3), 3);
            return Global.I.GetData(gen_list + (inst * 12) + (idx * 3), 3);
        }

        public override List<short> GetGenericIP(int idx)
        {
            // Each IP record is 5 words wide, so idx 2 starts at gen_IP_info + 10.
            Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), 5);
            return Global.I.GetData(gen_IP_info + (idx * 5), 5);
        }

        public override List<short> GetGenericBlockWrite(int idx)
        {
            // Block-write records use the same 5-word stride as the IP records.
            Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), 5);
            return Global.I.GetData(gen_blk_wr + (idx * 5), 5);
        }

        public override int GenericOffset()
        {
            return gen_list;
        }

        /// <summary>
        /// Lists that are not exactly 12 words long are dropped without any write or error, and
        /// none of the Put methods checks idx.
        /// </summary>
        public override void PutGenericMap(int idx, List<short> data)
        {
            if (data.Count == 12)
            {
                Global.I.DC.ConfirmRequest(gen_inst_map + (idx * 12), data);
            }
        }

        public override void PutGenericList(int inst, int idx, List<short> data)
        {
            // Only exact 3-word entries are written, at the same address GetGenericList computes.
            if (data.Count == 3)
            {
                Global.I.DC.ConfirmRequest(gen_list + (inst * 12) + (idx * 3), data);
            }
        }

        public override void PutGenericIP(int idx, List<short> data)
        {
            // Requires exactly 5 words; anything else is ignored without notice.
            if (data.Count == 5)
            {
                Global.I.DC.ConfirmRequest(gen_IP_info + (idx * 5), data);
            }
        }

        public override void PutGenericBlockWrite(int idx, List<short> data)
        {
            if (data.Count == 5)
            {
                Global.I.DC.ConfirmRequest(gen_blk_wr + (idx * 5), data);
            }
        }

        #endregion generics

        #region vac_gauge
        /// <summary>
        /// Returns the name of the first table entry whose code parses as a short equal to value;
        /// returns "" when nothing matches.
        /// </summary>
        string VacGauge(short value)
        {
            foreach (DataPair dp in vac_gauge_types)
            {
                short v;
                if (short.TryParse(dp.value, out v) && value == v) return dp.name;
            }
            return "";

        }

        #endregion vac_gauge

        #region misc_functions

        public override int SetFactoryDefaultOffset()
        {
            return FD_log;
        }

        #endregion misc_functions

        #region (menu)

        //---(menu)
        public override List<DataPair> GetMenuItems(Configurator.LoginLevel ll, Configurator.Controller c)
        {
            // Filtering by login level and controller is left to _df, which receives the full name
            // list.
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        //completely unfiltered menu
        public override List<DataPair> GetMenuItems()
        {
            // Each pair's second field is the menu index as a string, which is the number
            // GetMenuDetails later dispatches on.
            List<DataPair> dp = new List<DataPair>();
            for (int i = 0; i < _menuitems.Count; i++)
            {
                dp.Add(new DataPair(_menuitems[i], i.ToString()));
            }
            return dp;
        }

        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> dp = new List<DataPair>();
            foreach (int i in menu)
            {
                // Indexes outside 0 to Count - 1 are skipped; duplicates are kept, and the
                // caller's order is preserved.
                if (i > -1 && i < _menuitems.Count)
                {
                    dp.Add(new DataPair(_menuitems[i], i.ToString()));
                }
            }
            return dp;
        }

        /// <summary>
        /// NLI gets indexes 0 to 2, supervisor gets 0 to 7, administrator and uberuser get every
        /// index, and any other level gets an empty list.
        /// </summary>
        public override List<int> GetDefaultMenu(Configurator.LoginLevel ll)
        {
            List<int> menuitems = new List<int>();

            //always show program display
            switch (ll)
            {
                case Configurator.LoginLevel.NLI:
                    for (int i = 0; i < 3; i++)
                    {
                        menuitems.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.supervisor:
                    for (int i = 0; i < 8; i++)
                    {
                        menuitems.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.administrator:
                case Configurator.LoginLevel.uberuser:
                    for (int i = 0; i < _menuitems.Count; i++)
                    {
                        menuitems.Add(i);
                    }
                    break;
            }
            return menuitems;
        }

        //---(menu) detals (menu sections)
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Configurator.Controller c)
        {
            // Each index must match the name at the same position in _menuitems; an unknown index
            // returns an empty list instead of throwing.
            switch (menuidx)
            {
                case 0:
                    return ProgramDisplay(ref data);
                case 1:
                    return AuxInstruments(ref data, c);
                case 2:
                    return AuxAnalogInput(ref data, c);
                case 3:
                    return ManualEvent(ref data, ref c);
                case 4:
                    return PIDSetup(ref data, selection);
                case 5:
                    return EventRunProgramSetup(ref data);
                case 6:
                    return LoadTCSetup(ref data);
                case 7:
                    return PortSetup(ref data);
                case 8:
                    return InstrumentSetup(ref data);
                case 9:
                    return ZoneAssignment(ref data, selection);
                case 10:
                    return FurnaceSetup(ref data);
                case 11:
                    return WaitLimits(ref data);
                case 12:
                    return FurnaceName(ref data);
                case 13:
                    return AlarmSetup(ref data, selection);
                case 14:
                    return RelayAssignment(ref data);
                case 15:
                    return RelaySetpoints(ref data);
                case 16:
                    return InputSetup(ref data, selection);
                case 17:
                    return OutputSetup(ref data, selection);
                case 18:
                    return Passcode(ref data);
                case 19:
                    return IPAddress(ref data);
                case 20:
                    return EventControl(ref data);
                case 21:
                    return VacGaugeSetup(ref data, selection);
                case 22:
                    return MenuSecurity(ref data);
                case 23:
                    return CurveEntry(ref data, selection);
                case 24:
                    return AlternatePID(ref data, selection);
                case 25:
                    return AISetup(ref data, selection);
                case 26:
                    return AICalibration(ref data, c);
                case 27:
                    return ADAMOffset(ref data);
                case 28:
                    return AuxSPConfig(ref data);
                case 29:
                    return TCCorrectionCurves(ref data);
                case 30:
                    return TuningAssistant(ref data);
                case 31:
                    return DF1Setup(ref data);
                case 32:
                    return PVSwitchingSetup(ref data);
                case 33:
                    return LeakUpSetup(ref data);
                case 34:
                    return GenericInstrumentSetup(ref data);
                case 35:
                    return InstrumentCalculations(ref data);
                default:
                    return new List<DataPair>();
            }
        }

        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> sl = new List<string>();
            // Builds the sub-page names for menus that have them; any other index gives an empty
            // list.
            switch (menuidx)
            {
                case 4:
                    sl.Add("Loop 1");
                    sl.Add("Loop 2");
                    sl.Add("Loop 3");
                    break;
                case 9:
                    for (int i = 0; i < 5; i++)
                    {
                        sl.Add("Assignment " + (i + 1).ToString());
                    }
                    break;
                case 13:
                    // Lists 3 or 7 alarms, depending on AlarmCount, with a thermocouple check page
                    // always last, so it sits at index AlarmCount.
                    for (int i = 1; i <= AlarmCount; i++)
                    {
                        sl.Add("Alarm " + i.ToString());
                    }
                    sl.Add("Thermocouple Check");
                    break;
                case 16:
                    for (int i = 1; i <= 3; i++)
                    {
                        sl.Add("Input " + i.ToString());
                    }
                    break;
                case 17:
                    for (int i = 1; i <= 2; i++)
                    {
                        sl.Add("Output " + i.ToString());
                    }
                    // Outputs 3 to 6 appear only when the snapshot's first word exceeds
                    // SP_bump_value; this check uses the passed data, unlike AlarmCount.
                    if (data[0] > SP_bump_value)
                    {
                        for (int i = 3; i <= 6; i++)
                            sl.Add("Output " + i.ToString());
                    }
                    break;
                case 21:
                    for (int i = 1; i <= 4; i++)
                    {
                        sl.Add("Vacuum Gauge " + i.ToString());
                    }
                    break;
                case 23:
                    for (int i = 1; i <= 5; i++)
                    {
                        sl.Add("Curve " + i.ToString());
                    }
                    break;
                case 24:
                    for (int i = 1; i <= 16; i++)
                    {
                        sl.Add("PID " + i.ToString());
                    }
                    // The nine loop/set entries follow the sixteen PID entries, so "LP1 set 1" is
                    // at sub-index 16.
                    sl.Add("LP1 set 1");
                    sl.Add("LP1 set 2");
                    sl.Add("LP1 set 3");
                    sl.Add("LP2 set 1");
                    sl.Add("LP2 set 2");
                    sl.Add("LP2 set 3");
                    sl.Add("LP3 set 1");
                    sl.Add("LP3 set 2");
                    sl.Add("LP3 set 3");
                    break;
                case 25:
                    for (int i = 1; i <= 8; i++)
                    {
                        sl.Add("Module " + i.ToString());
                    }
                    break;
            }
            return sl;
        }
        /// <summary>
        /// Replaces the whole poll list with the blocks used by the program display; unlike
        /// AuxInstruments, it does not lock _pollmap while rebuilding it.
        /// </summary>
        void StandardMap()
        {
            _pollmap.Clear();
            _pollmap.Add(0);
            _pollmap.Add(100);
            _pollmap.Add(RLY_STATE_A1);
            _pollmap.Add(IN1_value);
            _pollmap.Add(800);
            _pollmap.Add(product_ID);
            _pollmap.Add(DW9220_EVTS_actual0);
            _pollmap.Add(Zero_SP_Ctrl);
            _pollmap.Add(3100);
            _pollmap.Add(3200);
            _pollmap.Add(3300);
            _pollmap.Add(3400);
            _pollmap.Add(recipe_edit_buffer);
            _pollmap.Add(programbuffer);
        }
        /// <summary>
        /// Always returns an empty list; its only effect is to install StandardMap and push it with
        /// UpdatePollmap when the poll map is not yet initialized.
        /// </summary>
        List<DataPair> ProgramDisplay(ref short[] data)
        {
            List<DataPair> program = new List<DataPair>();

            if (!Global.I.PollmapInitialized)
            {
                StandardMap();
                UpdatePollmap();
            }

            return program;
        }
        List<DataPair> AuxInstruments(ref short[] data, Configurator.Controller c)
        {
            // COM_statX is the default status register; when the first word is below 148, register
            // 187 is passed instead.
            int COM_stat = COM_statX;
            if (data[0] < 148)
            {
                COM_stat = 187;
            }
            List<DataPair> local_list = _df.AuxInstruments(c, 28, COM_stat, SL_PV1);

            // Slave event module rows are added only when the first word exceeds
            // Control_low_limit, one row for each board counted in SM_num_brds.
            if (data[0] > Control_low_limit)
            {
                for (int i = 0; i < data[SM_num_brds]; i++)
                {
                    // A status of 0 or 1 shows the module as Bad in red, 2 as N/A in black, and
                    // anything else as OK in green.
                    switch (Convert.ToInt32(data[SM_relay_CS1 + i]))
                    {
                        case 0:
                        case 1:
                            local_list.Add(new DataPair("Slave event module " + (i + 1).ToString() + " [Bad]", "", Color.Red));
                            break;
                        case 2:
                            local_list.Add(new DataPair("Slave event module " + (i + 1).ToString() + " [N/A]", "", Color.Black));
                            break;
                        default:
                            local_list.Add(new DataPair("Slave event module " + (i + 1).ToString() + " [OK]", "", Color.Green));
                            break;
                    }
                }
            }
            if (!Global.I.PollmapInitialized)
            {
                // The list is rebuilt under a lock on _pollmap, and UpdatePollmap is called after
                // the lock is released.
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(RLY_STATE_A1);
                    _pollmap.Add(HLA1_SP);
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(8900);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return local_list;
        }
        #endregion

        #region sub_menu utility functions

        /// <summary>
        /// Recomputes the analog-input register fields from rev. vf is always 21, while TC_base
        /// stays IN1_Init_scale unless rev exceeds System_error, in which case it becomes 27 or 25.
        /// </summary>
        private void AIBBase(short rev)
        {
            int TC_base = IN1_Init_scale;
            int vf = 21;
            if (rev > BrasaTec9220.System_error)
            {
                vf = 21;
                // When rev also exceeds RLY_STATE_B1, TC_base is 27, so Cal_back is 2700 +
                // product_ID and AIB_ver1 is 2760 + product_ID; otherwise those are 2500 and 2560
                // above it.
                if (rev > BrasaTec9220.RLY_STATE_B1)
                    TC_base = 27;
                else
                    TC_base = 25;

                // Bases are block numbers times 100 plus product_ID. With vf 21, BrasaTec_ai is
                // 2100 + product_ID, and the status register is 48 above that.
                BrasaTec_ai = vf * 100 + BrasaTec9220.product_ID;
                Cal_back = TC_base * 100 + BrasaTec9220.product_ID;

                BrasaTec_ai_status = BrasaTec_ai + 48;
                BrasaTec_ai_type = BrasaTec_ai + 60;
                // In this branch the cold-junction register is Cal_back itself; in the other
                // branch it is 40 above BrasaTec_ai.
                BrasaTec_ai_cj = Cal_back;
                AIB_ver1 = Cal_back + 60;
                AIB_off_enable = BrasaTec_ai + 59;
            }
            else
            {
                BrasaTec_ai = vf * 100 + BrasaTec9220.product_ID;
                Cal_back = TC_base * 100 + BrasaTec9220.product_ID;

                BrasaTec_ai_cj = BrasaTec_ai + 40;
                BrasaTec_ai_status = BrasaTec_ai + 48;
                BrasaTec_ai_type = BrasaTec_ai + 60;
                AIB_ver1 = Cal_back + 60;
                AIB_off_enable = BrasaTec_ai + 59;
            }
        }

        #endregion sub_menu utility functions
    }
}
