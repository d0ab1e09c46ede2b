/*
 * Builds the rows for several setup screens of this instrument from an array of raw 16-bit words,
 * and routes edit requests for each menu index to its handler. Each screen method reads words by
 * address constant and wraps them in DataPair rows that pair a label and display text with the
 * word's address and raw value. Most screens also rebuild the shared _pollmap list and call
 * UpdatePollmap while the global poll map is not yet initialized. TelevacBase derives a long run
 * of address fields from one base address, and the TC correction screen calls it before it uses
 * that base. Helper methods decode accumulated output, fuzzy-logic status and control source
 * codes, and clamp alarm DP values from the device words.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9220 : InstrumentBase
    {
        //-----------------  ADAM Offset ---------------------
        private List<DataPair> ADAMOffset(ref short[] data)
        {
            // Rows come in a fixed order: the enable flag, then 40 offsets, then 40 correction
            // settings. The offsets are read from ADAM_Offset through ADAM_Offset+39 and the curve
            // words from BrasaTec_ai_type through BrasaTec_ai_type+39.
            List<DataPair> w = new List<DataPair>();

            // The enable word is shown through _df.YN, but the row still carries its address and
            // raw value, so an editor can write back to the same word.
            w.Add(new DataPair("Enable offsets for BrasaTec AIB", _df.YN(data[AIB_off_enable]), AIB_off_enable, data[AIB_off_enable]));
            for (int i = 0; i < 40; i++)
            {
                // Offsets are stored in tenths and shown with one decimal: a raw 125 reads 12.5
                // and a raw -3 reads -0.3. The label counts from 1, so i = 0 is Input 1.
                w.Add(new DataPair("Input " + (i + 1), (data[ADAM_Offset + i] / 10.0).ToString("0.0"), ADAM_Offset + i, data[ADAM_Offset + i]));
            }
            for (int i = 0; i < 40; i++)
            {
                // Each correction word is decoded through _df.AICorrectionCurve; this label uses i
                // as it stands, so the first row reads Input 0 Correction.
                w.Add(new DataPair("Input " + i + " Correction", _df.AICorrectionCurve(data[BrasaTec_ai_type + i]), BrasaTec_ai_type + i, data[BrasaTec_ai_type + i]));
            }
            // The poll map is rebuilt only while the global flag says it has not been initialized;
            // once the flag is set, this screen leaves the existing entries alone.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // Clearing and refilling happen under one lock on _pollmap, so other code that
                // locks the same list never sees it half built.
                lock (_pollmap)
                {
                    // Clearing first drops the previous screen's entries, so the list holds only
                    // the entries added below.
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(BrasaTec_ai);
                    _pollmap.Add(9100);
                    _pollmap.Add(programbuffer);
                }
                // UpdatePollmap runs after the lock is released, when the list is already
                // complete.
                UpdatePollmap();
            }
            return w;
        }
        //-----------------  Aux SP ---------------------
        private List<DataPair> AuxSPConfig(ref short[] data)
        {
            // Three slaves each get a retrans row, a setpoint offset and a setpoint delay, grouped
            // by kind: all three retrans rows, then all offsets, then all delays.
            List<DataPair> w = new List<DataPair>();

            // Retrans words are decoded through _df.AuxSPRetrans; the offsets and delays below are
            // shown as the plain signed word with no scaling.
            w.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[SL_RT_enable1]), SL_RT_enable1, data[SL_RT_enable1]));
            w.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[SL_RT_enable2]), SL_RT_enable2, data[SL_RT_enable2]));
            w.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[SL_RT_enable3]), SL_RT_enable3, data[SL_RT_enable3]));
            w.Add(new DataPair("Setpoint Offset Sl 1", data[SL_RT_offset1].ToString(), SL_RT_offset1, data[SL_RT_offset1]));
            w.Add(new DataPair("Setpoint Offset Sl 2", data[SL_RT_offset2].ToString(), SL_RT_offset2, data[SL_RT_offset2]));
            w.Add(new DataPair("Setpoint Offset Sl 3", data[SL_RT_offset3].ToString(), SL_RT_offset3, data[SL_RT_offset3]));
            w.Add(new DataPair("Setpoint Delay Sl 1", data[SL_RT_delay1].ToString(), SL_RT_delay1, data[SL_RT_delay1]));
            w.Add(new DataPair("Setpoint Delay Sl 2", data[SL_RT_delay2].ToString(), SL_RT_delay2, data[SL_RT_delay2]));
            w.Add(new DataPair("Setpoint Delay Sl 3", data[SL_RT_delay3].ToString(), SL_RT_delay3, data[SL_RT_delay3]));
            // Same locked rebuild as the ADAM offset screen, with five entries and 3500 in the
            // fourth place.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(3500);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return w;
        }
        //----------------     Televac  System Commands    ------------//
        private void TelevacBase(int rev)
        {
            // Televac is taken from IN1_Full_scale, then multiplied by 100 and added to product_ID
            // to form VAC_com_stat, the base that every field below is an offset from.
            // TCCorrectionCurves repeats the same sum when it builds its poll map.
            if (rev > System_error)
            { Televac = IN1_Full_scale; }
            else                        //--- Base Locations ---
            { Televac = IN1_Full_scale; }

            //--- System Commands ---  
            VAC_com_stat = (Televac * 100) + product_ID;
            // Gauge fields sit in pairs at consecutive offsets: gauge 1 at +2 and +3, gauge 2 at
            // +4 and +5, up to gauge 4 at +8 and +9.
            VAC_man_gage1 = VAC_com_stat + 2;
            VAC_exp_gage1 = VAC_com_stat + 3;
            VAC_man_gage2 = VAC_com_stat + 4;
            VAC_exp_gage2 = VAC_com_stat + 5;
            VAC_man_gage3 = VAC_com_stat + 6;
            VAC_exp_gage3 = VAC_com_stat + 7;
            VAC_man_gage4 = VAC_com_stat + 8;
            VAC_exp_gage4 = VAC_com_stat + 9;
            // From here on, several offsets come from other address constants rather than from
            // literals, so this layout follows whatever values those constants hold; changing one
            // of them also moves the matching field here.
            VAC_gage_type1 = VAC_com_stat + 10;
            VAC_gage_type2 = VAC_com_stat + No_tune_pts;
            VAC_gage_type3 = VAC_com_stat + 12;
            VAC_gage_type4 = VAC_com_stat + 13;
            VAC_relay_ST = VAC_com_stat + our_addr;
            VAC_gage_unit1 = VAC_com_stat + degree;
            VAC_gage_unit2 = VAC_com_stat + IN1_type;
            VAC_gage_unit3 = VAC_com_stat + AD1_fil_time;
            VAC_gage_unit4 = VAC_com_stat + IN1_Init_scale;

            //--- Table 1 ---
            AIB_TC_ext1_T1 = VAC_com_stat + 40;
            // Table 1 alternates T and E fields over ten consecutive words, +40 through +49,
            // pairing T1 with E1 up to T5 with E5. VAC_com_stat + 40 is also the address that
            // TCCorrectionCurves adds to the poll map.
            AIB_TC_ext1_E1 = VAC_com_stat + 41;
            AIB_TC_ext1_T2 = VAC_com_stat + 42;
            AIB_TC_ext1_E2 = VAC_com_stat + 43;
            AIB_TC_ext1_T3 = VAC_com_stat + 44;
            AIB_TC_ext1_E3 = VAC_com_stat + 45;
            AIB_TC_ext1_T4 = VAC_com_stat + 46;
            AIB_TC_ext1_E4 = VAC_com_stat + 47;
            AIB_TC_ext1_T5 = VAC_com_stat + 48;
            AIB_TC_ext1_E5 = VAC_com_stat + 49;

            //--- Table 2 ---
            AIB_TC_ext1_T6 = VAC_com_stat + Control_out;
            // Tables 2 to 6 keep the same T-then-E alternation, five pairs per table, but take
            // each offset from a named constant.
            AIB_TC_ext1_E6 = VAC_com_stat + Sec_Prop_band;
            AIB_TC_ext1_T7 = VAC_com_stat + Sec_Reset;
            AIB_TC_ext1_E7 = VAC_com_stat + Sec_Rate;
            AIB_TC_ext1_T8 = VAC_com_stat + Sec_Cycle_time;
            AIB_TC_ext1_E8 = VAC_com_stat + Sec_Control_out;
            AIB_TC_ext1_T9 = VAC_com_stat + Thrd_Prop_band;
            AIB_TC_ext1_E9 = VAC_com_stat + Thrd_Reset;
            AIB_TC_ext1_T10 = VAC_com_stat + Thrd_Rate;
            AIB_TC_ext1_E10 = VAC_com_stat + Thrd_Cycle_time;


            //--- Table 3 ---
            AIB_TC_ext2_T1 = VAC_com_stat + Thrd_Control_out;
            // Table 3 starts the ext2 set; the offset for T4 is the only literal here, 66.
            AIB_TC_ext2_E1 = VAC_com_stat + PIC_Que_status;
            AIB_TC_ext2_T2 = VAC_com_stat + baudA;
            AIB_TC_ext2_E2 = VAC_com_stat + modeA;
            AIB_TC_ext2_T3 = VAC_com_stat + EVT_CLEAR;
            AIB_TC_ext2_E3 = VAC_com_stat + TC_SP_CLEAR;
            AIB_TC_ext2_T4 = VAC_com_stat + 66;
            AIB_TC_ext2_E4 = VAC_com_stat + DAC1_assign;
            AIB_TC_ext2_T5 = VAC_com_stat + AOut1_off;
            AIB_TC_ext2_E5 = VAC_com_stat + AOut1_rng;

            //--- Table 4 ---
            AIB_TC_ext2_T6 = VAC_com_stat + DAC2_assign;
            // Table 4 completes ext2 pairs 6 to 10.
            AIB_TC_ext2_E6 = VAC_com_stat + AOut2_off;
            AIB_TC_ext2_T7 = VAC_com_stat + AOut2_rng;
            AIB_TC_ext2_E7 = VAC_com_stat + event_hold;
            AIB_TC_ext2_T8 = VAC_com_stat + event_hold_pol;
            AIB_TC_ext2_E8 = VAC_com_stat + hold_inst;
            AIB_TC_ext2_T9 = VAC_com_stat + hold_PV_min;
            AIB_TC_ext2_E9 = VAC_com_stat + hold_PV_max;
            AIB_TC_ext2_T10 = VAC_com_stat + event_run;
            AIB_TC_ext2_E10 = VAC_com_stat + event_reset;

            //--- Table 5 ---
            AIB_TC_ext3_T1 = VAC_com_stat + load_TC_enable;
            // Tables 5 and 6 fill the ext3 set in the same pattern.
            AIB_TC_ext3_E1 = VAC_com_stat + load_TC_Act;
            AIB_TC_ext3_T2 = VAC_com_stat + load_TC_Act1;
            AIB_TC_ext3_E2 = VAC_com_stat + WEB_CH_enable;
            AIB_TC_ext3_T3 = VAC_com_stat + Relay1_assign;
            AIB_TC_ext3_E3 = VAC_com_stat + Relay2_assign;
            AIB_TC_ext3_T4 = VAC_com_stat + Relay3_assign;
            AIB_TC_ext3_E4 = VAC_com_stat + Relay4_assign;
            AIB_TC_ext3_T5 = VAC_com_stat + Relay5_assign;
            AIB_TC_ext3_E5 = VAC_com_stat + Relay6_assign;

            //--- Table 6 ---
            AIB_TC_ext3_T6 = VAC_com_stat + Relay7_assign;
            AIB_TC_ext3_E6 = VAC_com_stat + Relay8_assign;
            AIB_TC_ext3_T7 = VAC_com_stat + def_limit_t;
            AIB_TC_ext3_E7 = VAC_com_stat + def_limit_c;
            AIB_TC_ext3_T8 = VAC_com_stat + SPP_inst_ATM;
            AIB_TC_ext3_E8 = VAC_com_stat + SPP_inst_TC;
            AIB_TC_ext3_T9 = VAC_com_stat + SPP_inst_EVT;
            AIB_TC_ext3_E9 = VAC_com_stat + q_inst;
            AIB_TC_ext3_T10 = VAC_com_stat + Dig_IN3_assign;
            AIB_TC_ext3_E10 = VAC_com_stat + O2_mode;

        }
        //----------------     TC Correction Curves    ------------//
        private List<DataPair> TCCorrectionCurves(ref short[] data)
        {
            // TelevacBase must run first so that Televac holds a value before the poll map sum
            // below uses it.
            TelevacBase(data[0]);
            List<DataPair> w = new List<DataPair>();

            // The six curve rows carry only a label and the text click, with no address or raw
            // value.
            w.Add(new DataPair("Curve 1", "click"));
            w.Add(new DataPair("Curve 2", "click"));
            w.Add(new DataPair("Curve 3", "click"));
            w.Add(new DataPair("Aux Curve 1", "click"));
            w.Add(new DataPair("Aux Curve 2", "click"));
            w.Add(new DataPair("Aux Curve 3", "click"));


            // Inside the lock, StandardMap adds its entries after the clear, and then two more
            // addresses follow.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    StandardMap();
                    // Televac * 100 + product_ID + 40 is the same sum that TelevacBase uses for
                    // AIB_TC_ext1_T1, the start of Table 1.
                    _pollmap.Add(Televac * 100 + product_ID + 40);
                    _pollmap.Add(TC_CORR1_T1);
                }
                UpdatePollmap();
            }
            return w;
        }

        //-----------------  DFI 1 Setup ---------------------//
        private List<DataPair> DF1Setup(ref short[] data)
        {
            // Five rows come from four words; the read table and write table rows both point at
            // PLCTbl.
            List<DataPair> w = new List<DataPair>();

            w.Add(new DataPair("My node", data[PLCMyNode].ToString(), PLCMyNode, data[PLCMyNode]));
            w.Add(new DataPair("PLC node", data[PLCNode].ToString(), PLCNode, data[PLCNode]));
            // PLCTbl packs two byte values: the low byte is the read table and the high byte is
            // the write table. A raw 0x0305 shows read 5 and write 3.
            w.Add(new DataPair("PLC read table", (data[PLCTbl] & 0xff).ToString(), PLCTbl, data[PLCTbl]));
            // The short is widened to int before masking, so a negative raw value still yields 0
            // to 255; raw -1 shows 255 in both rows. Because both rows share one address, an edit
            // to either row touches the same word.
            w.Add(new DataPair("PLC write table", ((data[PLCTbl] & 0xff00) >> 8).ToString(), PLCTbl, data[PLCTbl]));
            w.Add(new DataPair("PLC intermessage delay (ms)", data[PLC_IMD_V].ToString(), PLC_IMD_V, data[PLC_IMD_V]));

            // StandardMap supplies the common entries, and IN1_value is appended after them before
            // UpdatePollmap.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(IN1_value);
                UpdatePollmap();
            }
            return w;
        }
        //-----------------  PV Switching Setup ---------------//
        private List<DataPair> PVSwitchingSetup(ref short[] data)
        {
            List<DataPair> w = new List<DataPair>();

            // Only 1, 2 and 3 name a loop; 0, negative values and anything above 3 show none.
            short idx = data[PV_SW_state];
            switch (idx)
            {
                case 1:
                    {
                        w.Add(new DataPair("PV Switch Active Loop", "loop 1", PV_SW_state, data[PV_SW_state]));
                        break;
                    }
                case 2:
                    {
                        w.Add(new DataPair("PV Switch Active Loop", "loop 2", PV_SW_state, data[PV_SW_state]));
                        break;
                    }
                case 3:
                    {
                        w.Add(new DataPair("PV Switch Active Loop", "loop 3", PV_SW_state, data[PV_SW_state]));
                        break;
                    }
                default:
                    {
                        w.Add(new DataPair("PV Switch Active Loop", "none", PV_SW_state, data[PV_SW_state]));
                        break;
                    }
            }
            // Action codes 1 to 6 cover every ordered pair of two different loops, with the low
            // loop first; 0 and any other value show none. For example, 4 shows LP 2 low, LP3
            // high.
            idx = data[PV_SW_ACT];
            switch (idx)
            {
                case 1:
                    {
                        w.Add(new DataPair("PV Switch Action", "LP 1 low, LP2 high", PV_SW_ACT, data[PV_SW_ACT]));
                        break;
                    }
                case 2:
                    {
                        w.Add(new DataPair("PV Switch Action", "LP 1 low, LP3 high", PV_SW_ACT, data[PV_SW_ACT]));
                        break;
                    }
                case 3:
                    {
                        w.Add(new DataPair("PV Switch Action", "LP 2 low, LP1 high", PV_SW_ACT, data[PV_SW_ACT]));
                        break;
                    }
                case 4:
                    {
                        w.Add(new DataPair("PV Switch Action", "LP 2 low, LP3 high", PV_SW_ACT, data[PV_SW_ACT]));
                        break;
                    }
                case 5:
                    {
                        w.Add(new DataPair("PV Switch Action", "LP 3 low, LP1 high", PV_SW_ACT, data[PV_SW_ACT]));
                        break;
                    }
                case 6:
                    {
                        w.Add(new DataPair("PV Switch Action", "LP 3 low, LP2 high", PV_SW_ACT, data[PV_SW_ACT]));
                        break;
                    }
                default:
                    {
                        w.Add(new DataPair("PV Switch Action", "none", PV_SW_ACT, data[PV_SW_ACT]));
                        break;
                    }
            }
            // Value and hysteresis are shown as the raw signed word with no scaling.
            w.Add(new DataPair("PV Switch Value", data[PV_SW_value].ToString(), PV_SW_value, data[PV_SW_value]));
            w.Add(new DataPair("PV Switch Hysteresis", data[PV_SW_HYS].ToString(), PV_SW_HYS, data[PV_SW_HYS]));

            // The poll map for this screen is StandardMap plus product_ID.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(product_ID);
                UpdatePollmap();
            }
            return w;
        }
        //-----------------  Leakup Setup ---------------------//
        private List<DataPair> LeakUpSetup(ref short[] data)
        {
            List<DataPair> w = new List<DataPair>();

            // The event word is read at the literal address 32. Zero shows off, and any other
            // value shows its number, so 5 shows 5.
            short idx = data[32];
            if (idx == 0)
            {
                w.Add(new DataPair("Vacuum leak up event", "off", 32, data[32]));
            }
            else
            {
                w.Add(new DataPair("Vacuum leak up event", data[32].ToString(), 32, data[32]));
            }
            w.Add(new DataPair("Max rate µ/hr", data[VLUP_M_rate].ToString(), VLUP_M_rate, data[VLUP_M_rate]));
            w.Add(new DataPair("Number of tests", data[VLUP_R_tst].ToString(), VLUP_R_tst, data[VLUP_R_tst]));
            // The gauge is stored zero-based and shown one-based: raw 0 shows 1 and raw 3 shows 4,
            // while the row keeps the raw value unchanged.
            w.Add(new DataPair("Test gauge", (data[VLUP_gage] + 1).ToString(), VLUP_gage, data[VLUP_gage]));

            // No addresses beyond StandardMap are polled for this screen.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                UpdatePollmap();
            }
            return w;
        }
        //----------------- Instrument Calculations ------------//
        private List<DataPair> InstrumentCalculations()
        {
            // This overload takes no data, leaves the poll map alone and returns a single click
            // row; the overload further down that takes data also builds the poll map.
            List<DataPair> w = new List<DataPair>();
            w.Add(new DataPair("Instrument Calculations", "click"));

            return w;
        }
        //-----------------  Generic Instrument -----------------------//
        private List<DataPair> GenericInstrumentSetup(ref short[] data)
        {
            // The data array is not read; the screen consists of three click rows.
            List<DataPair> w = new List<DataPair>();
            w.Add(new DataPair("Configure Generic Instruments", "click"));
            w.Add(new DataPair("Configure IP Addresses", "click"));
            w.Add(new DataPair("Configure Block Writes", "click"));

            return w;
        }
        /****************************END SETUP SCREENS***********************************************/
        public short AlarmDP(int alm_type, ref short[] data)
        {
            // Each alarm type reads its own word and returns it only when it lies in 0 to 3. A
            // value outside that range, such as 5 or -1, returns 0, as does any alm_type other
            // than 0 to 5. Types 3 and 4 read the literal words 20 and 25.
            switch (alm_type)
            {
                case 0:
                    {
                        return (data[PV_DP] > -1 && data[PV_DP] < 4) ? data[PV_DP] : (short)0;
                    }
                case 1:
                    {
                        return (data[Sec_PV_DP] > -1 && data[Sec_PV_DP] < 4) ? data[Sec_PV_DP] : (short)0;
                    }
                case 2:
                    {
                        return (data[Thrd_PV_DP] > -1 && data[Thrd_PV_DP] < 4) ? data[Thrd_PV_DP] : (short)0;
                    }
                case 3:
                    {
                        return (data[20] > -1 && data[20] < 4) ? data[20] : (short)0;
                    }
                case 4:
                    {
                        return (data[25] > -1 && data[25] < 4) ? data[25] : (short)0;
                    }
                case 5:
                    {
                        return (data[IN3_DP] > -1 && data[IN3_DP] < 4) ? data[IN3_DP] : (short)0;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }
        //-----------------  Control Source -------------------//
        private string ControlSource(short data)
        {
            // Codes 0 to 3 are off and the three inputs. Codes 4 to 11 cover four vacuum gauges
            // with two codes each, torr on the even code and micron on the odd one, so 7 is Vac G2
            // micron. Any other code returns error.
            switch (data)
            {
                case 0:
                    {
                        return "off";
                    }
                case 1:
                    {
                        return "input 1";
                    }
                case 2:
                    {
                        return "input 2";
                    }
                case 3:
                    {
                        return "input 3";
                    }
                case 4:
                    {
                        return "Vac G1 torr";
                    }
                case 5:
                    {
                        return "Vac G1 micron";
                    }
                case 6:
                    {
                        return "Vac G2 torr";
                    }
                case 7:
                    {
                        return "Vac G2 micron";
                    }
                case 8:
                    {
                        return "Vac G3 torr";
                    }
                case 9:
                    {
                        return "Vac G3 micron";
                    }
                case 10:
                    {
                        return "Vac G4 torr";
                    }
                case 11:
                    {
                        return "Vac G4 micron";
                    }
                default:
                    {
                        return "error";
                    }
            }
        }
        //-----------------  Instrument Calculations ------------------//
        private List<DataPair> InstrumentCalculations(ref short[] data)
        {
            List<DataPair> w = new List<DataPair>();
            // This overload rebuilds the poll map on each call, without the PollmapInitialized
            // check that the other screens use.
            StandardMap();
            _pollmap.Add(PID_fstate1);
            // One entry is added per block, with blocks 100 words apart, so i = 2 adds Inst_calc +
            // 200. The block count comes from IN1_type, the same constant used as an offset
            // elsewhere in this class.
            for (int i = 0; i < IN1_type; i++)
            {
                _pollmap.Add(Inst_calc + (i * 100));
            }

            UpdatePollmap();
            // The calculation time is shown raw; the label gives 0 as the disabled value.
            w.Add(new DataPair("Calculation Time (0 = disabled)", data[Inst_calc_enable].ToString(), Inst_calc_enable, data[Inst_calc_enable]));
            w.Add(new DataPair("Configure Instrument Calculations", "click"));

            return w;
        }

        /// <summary>
        /// Returns -1.0 when word 0 of the active device is not above Thrd_Control_high_limit;
        /// otherwise it decodes three words into one value. Loop selects a group of three
        /// consecutive words, so Loop 2 reads base + 6 to base + 8. The base is PO_acc1P when
        /// positive is true and PO_acc1 otherwise.
        /// </summary>
        private double CalculateAccumulatedOutput(int Loop, bool positive)
        {
            double result = -1.0;
            long idx = 0;
            if (Configurator.Global.I.ActiveDevice.data[0] > Thrd_Control_high_limit)
            {
                result = 0;
                if (positive)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // A negative short is converted to its unsigned 16-bit value by adding
                        // 65536, so raw -1 becomes 65535 before it is shifted.
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i] < 0)
                        {
                            idx = Configurator.Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i] + 65536;
                        }
                        else
                        {
                            idx = Configurator.Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i];
                        }
                        if (i > 0)
                        {
                            // Words after the first are scaled by 65536 to the power i, so the
                            // third word gets 65536 squared. With raw words 5, 1, 0 the sum is
                            // 5 + 65536 + 0, and after the divide by ten the result is 6554.1.
                            idx <<= 16 * i;
                        }
                        // Each shifted word is divided by ten in double arithmetic before it is
                        // added, so the sum is the whole stored value expressed in tenths.
                        result += (double)(Convert.ToDouble(idx) / 10.0);   //Must shift off since there is no float calculation
                    }
                }
                else
                {
                    // The other branch repeats the same three-word decode against PO_acc1.
                    for (int i = 0; i < 3; i++)
                    {
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i] < 0)
                        {
                            idx = Configurator.Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i] + 65536;
                        }
                        else
                        {
                            idx = Configurator.Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i];
                        }
                        if (i > 0)
                        {
                            idx <<= 16 * i;
                        }
                        result += (double)(Convert.ToDouble(idx) / 10.0);   //Must shift off since there is no float calculation
                    }
                }
                // Rounding to one decimal brings the sum of three separately divided doubles back
                // to whole tenths.
                result = Math.Round(result, 1);
            }
            return result;
        }
        /// <summary>
        /// Reads the status, working setpoint and counter for the loop from three parallel runs of
        /// words, offset by Loop from PID_fstate1, PID_WSP1 and PID_Counter1. The text is available
        /// only when word 0 is above Thrd_Control_mode; otherwise it reads Not available.
        /// </summary>
        private string FuzzyLogicStatus(int Loop)
        {

            var sb = new StringBuilder();
            if (Configurator.Global.I.ActiveDevice.data[0] > Thrd_Control_mode)
            {
                short fStatus = Configurator.Global.I.ActiveDevice.data[PID_fstate1 + Loop];
                short fWSP = Configurator.Global.I.ActiveDevice.data[PID_WSP1 + Loop];
                short fCounter = Configurator.Global.I.ActiveDevice.data[PID_Counter1 + Loop];

                // Status codes 1 to 3 and 11 to 13 share text pairwise, so 12 reads like 2, and
                // codes 2 and 3 also show the counter. Any other code, 0 included, reads Normal
                // operation. For status 2 with counter 30 and wsp 1500, the text is Stabilizing at
                // band edge, timer = 30, wsp = 1500.
                switch (fStatus)
                {
                    case 1:
                    case 11:
                        sb.Append("Approaching band SP");
                        break;
                    case 2:
                    case 12:
                        sb.Append("Stabilizing at band edge").Append(", timer = ").Append(fCounter.ToString("0"));
                        break;
                    case 3:
                    case 13:
                        sb.Append("Ramping to final SP").Append(", timer = ").Append(fCounter.ToString("0"));
                        break;
                    default:
                        sb.Append("Normal operation");
                        break;
                }
                // The working setpoint is appended in every available case, after whichever status
                // text was chosen.
                sb.Append(", wsp = ").Append(fWSP.ToString("0"));
            }
            else
            {
                sb.Append("Not available.");
            }
            return sb.ToString();
        }
        /****************************EDIT FUNCTIONS***********************************************/
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            // Dispatches on menuidx to the edit handler for that menu, where idx is the row chosen
            // on the screen. Menus 0 to 2 and any index outside 0 to 35 return an empty list.
            switch (menuidx)
            {
                case (0):   //------- Process
                    {
                        return new List<DataPair>();
                    }
                case (1):   //------- Ramp
                    {
                        return new List<DataPair>();
                    }
                case (2):   //------- Runtime
                    {
                        return new List<DataPair>();
                    }
                case (3):   //------- Manual Event
                    {
                        return EditManualEvent(idx, ref data);
                    }
                case (4):   //------- PID Setup
                    {
                        // A negative submenuidx falls back to 0 for PID setup only; the other
                        // handlers receive submenuidx as passed.
                        if (submenuidx < 0)
                        {
                            return EditPIDSetup(idx, ref data, 0);
                        }
                        else
                        {
                            return EditPIDSetup(idx, ref data, submenuidx);
                        }
                    }
                case (5):   //------- Program Setup
                    {
                        return EditEventRunProgramSetup(idx, ref data);
                    }
                case (6):   //------- Load TC Setup
                    {
                        return EditLoadTCSetup(idx, ref data);
                    }
                case (7):   //------- Port Setup
                    {
                        return EditPortSetup(idx, ref data);
                    }
                case (8):   //------- Instrument Setup
                    {
                        return EditInstrumentSetup(idx, ref data);
                    }
                case (9):   //------- Zone Assignment
                    {
                        return EditZoneAssignment(idx, ref data, submenuidx);
                    }
                case (10):   //------- Furnace Setup
                    {
                        return EditFurnaceSetup(idx, ref data);
                    }
                case (11):   //------- Wait Limits
                    {
                        return EditWaitLimits(idx, ref data);
                    }
                case (12):  //----- furnace name
                    {
                        return EditFurnaceName(idx, ref data);
                    }
                case (13):  //----- Alarm Setup
                    {
                        return EditAlarmSetup(idx, ref data, submenuidx);
                    }
                case (14):  //----- Relay Assignment
                    {
                        return EditRelayAssignment(idx, ref data);
                    }
                case (15):  //----- Relay Setpoints
                    {
                        return EditRelaySetpoints(idx, ref data);
                    }
                case (16):  //------- Input Setup
                    {
                        return EditInputSetup(idx, ref data, submenuidx);
                    }
                case (17):  //------- Output Setup
                    {
                        return EditOutputSetup(idx, ref data, submenuidx);
                    }
                case (18):  //------- Passcode
                    {
                        return EditPasscode(idx, ref data);
                    }
                case (19):  //------- IP Address
                    {
                        return EditIPAddress(idx, ref data);
                    }
                case (20):  //------- Event Control
                    {
                        return EditEventControl(idx, ref data);
                    }
                case (21):  //------- Vacuum Gauge Setup
                    {
                        return EditVacuumGaugeSetup(idx, ref data, submenuidx);
                    }
                case (22):   //------- Menu Security
                    {
                        return EditMenuSecurity(idx, ref data);
                    }
                case (23):  //----- Curve Entry
                    {
                        return EditCurveEntry(idx, ref data, submenuidx);
                    }
                case (24):  //----- Alternate PID Setup
                    {
                        return EditAlternatePID(idx, ref data, submenuidx);
                    }
                case (25):  //------- AI Setup
                    {
                        return EditAISetup(idx, ref data, submenuidx);
                    }
                case (26):  //------- AI Configuration
                    {
                        // Only AI configuration and the tuning assistant receive the login level.
                        return EditAIConfiguration(idx, ref data, ll);
                    }
                case (27):  //------- ADAM Offset
                    {
                        return EditADAMOffset(idx, ref data);
                    }
                case (28):  //------- Aux SP Configuration
                    {
                        return EditAuxSPConfig(idx, ref data);
                    }
                case (29):  //------- TC Correction Curves
                    {
                        return EditTCCorrection(idx, ref data);
                    }
                case (30):  //------- Tuning Assistant
                    {
                        return EditTuningAssistant(idx, ref data, ll);
                    }
                case (31):  //-------  DF1 Setup
                    {
                        return EditDF1Setup(idx, ref data);
                    }
                case (32):  //------- PV Switching Setup
                    {
                        return EditPVSwitchingSetup(idx, ref data);
                    }
                case (33):  //------- Leakup Setup
                    {
                        return EditLeakUpSetup(idx, ref data);
                    }
                case (34):  //------- Generic Instrument Setup
                    {
                        return EditGenericInstrumentSetup(idx, ref data);
                    }
                case(35):  //------- Instrument Calculations
                    {
                        return EditInstrumentCalculations(idx, ref data);
                    }
                default:
                    {
                        return new List<DataPair>();
                    }
            }
        }
        //------------Manual Event---------------//
        private List<DataPair> EditManualEvent(int idx, ref short[] data)
        {
            // _w is a field, reset here so that each confirm request gets a fresh list of words.
            _w = new List<short>();
            List<DataPair> temp = new List<DataPair>();
            switch (idx)
            {
                case (48):
                    {
                        // Rows 48 and 49 are the force-all rows. Each asks for confirmation and
                        // does nothing on No, so the returned list stays empty.
                        if (System.Windows.Forms.MessageBox.Show("Force all events off.  Are you sure?", "Event Control", System.Windows.Forms.MessageBoxButtons.YesNo) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {
                            // Three zero words are sent to both evts_out0 and DW9220_EVTS_actual0,
                            // and the returned pair records the address as text together with the
                            // value 0.
                            _w.Add(0);
                            _w.Add(0);
                            _w.Add(0);
                            Configurator.Global.I.DC.ConfirmRequest(evts_out0, _w);
                            Configurator.Global.I.DC.ConfirmRequest(DW9220_EVTS_actual0, _w);
                            temp.Add(new DataPair(evts_out0.ToString(), "0"));
                        }
                        break;
                    }
                case (49):
                    {
                        if (System.Windows.Forms.MessageBox.Show("Force all events on.  Are you sure?", "Event Control", System.Windows.Forms.MessageBoxButtons.YesNo) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {
                            // Here each word is -1, which sets all sixteen bits of a short.
                            _w.Add(-1);
                            _w.Add(-1);
                            _w.Add(-1);
                            Configurator.Global.I.DC.ConfirmRequest(evts_out0, _w);
                            Configurator.Global.I.DC.ConfirmRequest(DW9220_EVTS_actual0, _w);
                            temp.Add(new DataPair(evts_out0.ToString(), "-1"));
                        }
                        break;
                    }
                default:
                    {
                        // Any other idx edits a single on/off bit. The target block is
                        // DW9220_EVTS_actual0 when SPP_inst_EVT is nonzero and word 0 is above
                        // Sec_Control_mode, and evts_out0 otherwise.
                        if (data[SPP_inst_EVT] != 0 && data[0] > Sec_Control_mode)
                        {
                            Configurator.Global.I.DC.ConfirmRequest(DW9220_EVTS_actual0, 100);
                            // idx is split by IN1_type: the quotient selects the word after the
                            // base address, and the remainder is the index passed to
                            // _df.EditOnOff. The confirm request with 100 is issued before the
                            // edit.
                            return (_df.EditOnOff(ref data, DW9220_EVTS_actual0 + (idx / IN1_type), idx % IN1_type));
                        }
                        else
                        {
                            Configurator.Global.I.DC.ConfirmRequest(evts_out0, 100);
                            return (_df.EditOnOff(ref data, evts_out0 + (idx / IN1_type), idx % IN1_type));
                        }
                    }
            }

            // Only the two force rows reach this point; the list holds one pair if the user
            // confirmed and is empty otherwise.
            return temp;
        }
    }
}
