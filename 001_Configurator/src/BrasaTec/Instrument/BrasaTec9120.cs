/*
 * Turns the 9120 controller's register image, a short[] indexed by register number, into labelled
 * DataPair rows for each configurator menu page, and turns a clicked row into an edit dialog or a
 * register write. The position of each entry in _menuitems is the menu index: GetMenuDetails uses
 * it to pick a page builder and EditMenuItem to pick the matching Edit method, and each builder's
 * row order has to agree with the idx cases of its editor. Most builders also rebuild the shared
 * _pollmap under its lock and call UpdatePollmap, so opening a page changes which register blocks
 * are polled. The PVT type code in register AIB_instA selects loop labels, process values and
 * setpoint limits in many methods. Backup reuses the builders to produce a full settings listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using JalriTec;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// Takes _pollmap, _menuitems, _df and UpdatePollmap from InstrumentBase. The public overrides
    /// are the calls the configurator makes for display rows, edits, live readings and backups of
    /// this model.
    /// </summary>
    public class BrasaTec9120 : InstrumentBase
    {
        /// <summary>
        /// PVT type codes, stored in register AIB_instA. They match the PVT9120Type cases used in
        /// the switches below.
        /// </summary>
        public const int CARBON = 0;
        /// <summary>
        /// These codes are also the positions in EditFurnaceSetup's PVT type list. FurnaceSetup
        /// also shows the extra code 63 as Test Mode, but that list does not offer it.
        /// </summary>
        public const int DEWPOINT = 1;
        public const int OXYGEN = 2;
        public const int MILLIVOLTS = 3;
        public const int PROBEREDUNDANCY = 4;
        public const int SIMPLENITRIDER = 5;
        public const int DUALLOOP = 6;

        /// <summary>
        /// The model number is passed with the register data to _df helpers and to the relay,
        /// calibration and tuning forms.
        /// </summary>
        public const int MY_ID = 9120;
        public const int INPUT_EVENTS = 4;
        public const int OUTPUT_EVENTS = 8;
        /// <summary>
        /// Sizes the slave instrument table handed to _df.AuxInstruments. It is also the number of
        /// alternate PID sets that Backup lists, 25, which equals the 16 PID plus 9 LP entries of
        /// the Alt PID submenu.
        /// </summary>
        public const int num_inst = 25;
        public const int Televac = 11;
        /// <summary>
        /// Register holding the PVT type code. Many switches below read it to choose labels,
        /// process values and setpoint limits.
        /// </summary>
        public const int AIB_instA = 12;
        public const int AIB_instB = 13;
        /// <summary>
        /// Register 14 is shown and edited as the Host 485 address on the communications page, and
        /// FurnaceSetup attaches it to its fixed input description rows.
        /// </summary>
        public const int Cal_backA = 14;
        /// <summary>
        /// Register 15 holds the temperature unit that Degree returns and EditFurnaceSetup toggles.
        /// The number 15 is also used as a bit position, the current selection bit of the analog
        /// output assignment registers.
        /// </summary>
        public const int Cal_backB = 15;
        /// <summary>
        /// Input 3's type register. It follows the five-registers-per-input layout that starts at
        /// 16 (16 + 5 × 2 = 26).
        /// </summary>
        public const int PIC = 26;
        /// <summary>
        /// Loop 1 tuning registers 46–50 and loop 2 registers 51–55 have the same order, so each
        /// Sec_ constant is its loop 1 twin plus 5.
        /// </summary>
        public const int Prop_band = 46;
        public const int Reset = 47;
        public const int Rate = 48;
        public const int Cycle_time = 49;
        public const int Control_out = 50;
        public const int Sec_Prop_band = 51;
        public const int Sec_Reset = 52;
        public const int Sec_Rate = 53;
        public const int Sec_Cycle_time = 54;
        public const int Sec_Control_out = 55;
        public const int PV_man = 124;
        public const int PV_expo = 125;
        /// <summary>
        /// Loop 1 live values at 126–130 and loop 2 values at 131–135 have the same order: PV,
        /// decimal point, setpoint, auto/manual, output. The loop 2 constants are the loop 1 ones
        /// plus 5.
        /// </summary>
        public const int Process_var = 126;
        public const int PV_DP = 127;
        public const int Setpoint = 128;
        public const int auto_man = 129;
        public const int output_percent = 130;
        public const int Sec_Process_var = 131;
        public const int Sec_PV_DP = 132;
        public const int Sec_Setpoint = 133;
        public const int Sec_auto_man = 134;
        public const int Sec_output_percent = 135;
        /// <summary>
        /// DisplayDataEx reads bit 0 of this word as End of Cycle. Any other non-zero value shows a
        /// plain ALARM row.
        /// </summary>
        public const int Alarm_word = 141;
        public const int CO_factor = 142;
        public const int H_factor = 143;
        public const int Probe_MV = 144;
        public const int Probe_temperature = 145;
        /// <summary>
        /// Baud and mode registers of the second RS-232 port. PortSetup and EditPortSetup address
        /// them by the literal numbers 216 and 217.
        /// </summary>
        public const int baudA = 216;
        public const int modeA = 217;
        /// <summary>
        /// Loop 1 preset, limits and mode at 220–223 pair one-to-one with loop 2's at 224–227,
        /// offset by 4.
        /// </summary>
        public const int integral_preset = 220;
        public const int Control_low_limit = 221;
        public const int Control_high_limit = 222;
        /// <summary>
        /// Packs several settings that PIDSetup decodes. Bits 0–1 are the mode, bit 3 the PID auto
        /// switch, bits 5–7 the IN1–IN3 high limit shutdown, bit 8 the zero-setpoint stop, and bits
        /// 9–11 the setpoint change limit step. For loop 2, bit 12 selects input 3 as the PV
        /// source.
        /// </summary>
        public const int Control_mode = 223;
        public const int Sec_integral_preset = 224;
        public const int Sec_Control_low_limit = 225;
        public const int Sec_Control_high_limit = 226;
        public const int Sec_Control_mode = 227;
        /// <summary>
        /// Each name takes ten registers, so the furnace, PV1 and PV2 names sit back to back at
        /// 340, 350 and 360.
        /// </summary>
        public const int PVT_name = 340;
        public const int PV1_name = 350;
        public const int PV2_name = 360;
        /// <summary>
        /// Each loop's accumulator is three consecutive registers, low word first. Positive
        /// accumulators start at 400 and negative ones at 409, and loop n's block is its base plus
        /// 3n.
        /// </summary>
        public const int PO_acc1P = 400;
        public const int PO_acc2P = 403;
        public const int PO_acc3P = 406;
        public const int PO_acc1 = 409;
        public const int PO_acc2 = 412;
        public const int PO_acc3 = 415;
        /// <summary>
        /// Level 1 passcode. The level 2 passcode is the next register, 443, which EditFurnaceSetup
        /// addresses directly.
        /// </summary>
        public const int pass_code = 442;
        public const int ser_num = 444;
        /// <summary>
        /// Per-loop PID switch points sit in blocks of five starting at 460, 465 and 470. PIDSetup
        /// reads the first two of the loop 1 and loop 2 blocks.
        /// </summary>
        public const int PID_1_SW_1 = 460;
        public const int PID_1_SW_2 = 461;
        public const int PID_1_state = 464;
        public const int PID_2_SW_1 = 465;
        public const int PID_2_SW_2 = 466;
        public const int PID_2_state = 469;
        public const int PID_3_SW_1 = 470;
        public const int PID_3_SW_2 = 471;
        public const int PID_3_state = 474;
        public const int tune_PID_PB_UD = 480;
        public const int tune_PID_Reset_UD = 481;
        public const int tune_PID_Rate_UD = 482;
        public const int tune_PID_PB_CD = 483;
        public const int tune_PID_Reset_CD = 484;
        public const int tune_PID_Rate_CD = 485;
        public const int tune_PID_PB_OD = 486;
        public const int tune_PID_Reset_OD = 487;
        public const int tune_PID_Rate_OD = 488;
        public const int tune_PI_PB = 489;
        public const int tune_PI_Reset = 490;
        /// <summary>
        /// Setpoint lower and upper limits for loop 1 at 491–492 and for loop 2 at 493–494.
        /// </summary>
        public const int LP_SP_LL = 491;
        public const int LP_SP_UL = 492;
        public const int Sec_LP_SP_LL = 493;
        public const int Sec_LP_SP_UL = 494;
        /// <summary>
        /// Clock registers that FurnaceSetup passes straight into a DateTime. The edit hands
        /// tm_year and DateTime.Now to _df.EditNumber.
        /// </summary>
        public const int tm_year = 514;
        public const int tm_mon = 515;
        public const int tm_mday = 516;
        public const int tm_wday = 517;
        public const int tm_hour = 518;
        public const int tm_min = 519;
        public const int tm_sec = 520;
        public const int comp_tm_year = 580;
        public const int comp_tm_mon = 581;
        public const int comp_tm_mday = 582;
        public const int comp_tm_wday = 583;
        public const int comp_tm_hour = 584;
        public const int comp_tm_min = 585;
        public const int comp_tm_sec = 586;
        /// <summary>
        /// Shares the value 13 with AIB_instB. FurnaceSetup shows bit 0 of register 13 as the
        /// sample pump mode, and EditDataEx compares register 13 with 2.
        /// </summary>
        public const int S_pump_mode = 13;
        public const int S_pump_status = 31;
        public const int BO_time = 62;
        public const int BO_rec_wait = 63;
        public const int BO_interval = 64;
        public const int BO_min_MV = 65;
        public const int BO_max_TC = 66;
        /// <summary>
        /// Each analog output uses three registers (assignment, offset, range), so output 2's set
        /// at 70–72 is output 1's plus 3.
        /// </summary>
        public const int DAC1_assign = 67;
        public const int AOut1_off = 68;
        public const int AOut1_rng = 69;
        public const int DAC2_assign = 70;
        public const int AOut2_off = 71;
        public const int AOut2_rng = 72;
        public const int Timed_event_time = 80;
        public const int Timed_event_timer = 81;
        /// <summary>
        /// Relays 1–8 are assigned in registers 84–91, addressed as Relay1_assign plus the
        /// zero-based relay number.
        /// </summary>
        public const int Relay1_assign = 84;
        public const int Relay2_assign = 85;
        public const int Relay3_assign = 86;
        public const int Relay4_assign = 87;
        public const int Relay5_assign = 88;
        public const int Relay6_assign = 89;
        public const int Relay7_assign = 90;
        public const int Relay8_assign = 91;
        public const int Relay_states = 92;
        public const int Rem_SP_SRC = 93;
        public const int Rem_SP_hys = 94;
        public const int Pump_min_TC = 95;
        public const int O2_disp_mode = 98;
        public const int O2_mode = 99;
        /// <summary>
        /// SGA_data and MEAS_V name the same register, 100. DisplayDataEx reads it as the voltage
        /// of the mode 20 readout.
        /// </summary>
        public const int SGA_data = 100;
        public const int MEAS_V = 100;
        public const int MEAS_I = 101;
        public const int SGA_LOCAL = 102;
        public const int MV_com_stat = 105;
        public const int MI_com_stat = 106;
        public const int SL_com_stat = 107;
        public const int IM_delay = 110;
        public const int Wait_delay = 111;
        /// <summary>
        /// Shown on the Burnoff page as "Next Burnoff In".
        /// </summary>
        public const int BO_int_tmr = 149;
        public const int Probe_timer = 150;
        /// <summary>
        /// Step of the burnoff/impedance sequence. Burnoff maps it to a status text, and
        /// EditBurnoff writes 1 to start or 0 to cancel.
        /// </summary>
        public const int Probe_seq = 151;
        public const int Probe_st_MV = 152;
        public const int Probe_st_TC = 153;
        /// <summary>
        /// Packed start date: the high byte is years since 1900 and the low byte the month.
        /// Registers 155 and 156 pack day/hour and minute/second the same way.
        /// </summary>
        public const int Probe_st_DT = 154;
        public const int Probe_BO_MV = 157;
        public const int Probe_BO_TC = 158;
        /// <summary>
        /// DisplayDataEx reads bits 0 and 1 as digital inputs 1 and 2 forcing the redundant probe
        /// selection.
        /// </summary>
        public const int INT_EVT_IN = 175;
        public const int INT_EVT_RLY = 176;
        public const int CJ_temperature = 177;
        public const int Hydrogen = 179;
        public const int Nit_pot = 182;
        public const int Dissoc = 183;
        public const int Event_Time = 185;
        public const int error_page = 186;
        public const int com_stat = 187;
        public const int System_error = 199;
        public const int O2_DAC1_PV_rng = 214;
        public const int O2_DAC2_PV_rng = 215;
        public const int O2_offsetlog = 232;
        public const int PB_MV_U = 246;
        public const int PB_TC_U = 247;
        /// <summary>
        /// High input limit setpoints for inputs 1–3 are at 500–502 and their hysteresis at
        /// 503–505, both indexed by the zero-based input.
        /// </summary>
        public const int HLA1_SP = 500;
        public const int HLA2_SP = 501;
        public const int HLA3_SP = 502;
        public const int HLA1_HYS = 503;
        public const int HLA2_HYS = 504;
        public const int HLA3_HYS = 505;
        /// <summary>
        /// Redundant probe settings and state live in 630–639. RPSSetup edits the band, delay,
        /// selection and modes, and DisplayDataEx reads the timer and the new state.
        /// </summary>
        public const int PR_PV_mode = 630;
        public const int PR_band = 631;
        public const int PR_delay = 632;
        public const int PR_timer = 633;
        public const int PR_AL_con = 634;
        public const int PR_PRB_sel = 635;
        public const int PR_ALM_LED = 636;
        public const int PR_PS_mode = 637;
        public const int PR_Old_state = 638;
        public const int PR_New_state = 639;
        /// <summary>
        /// Calculation time shown by InstrumentCalculations; 0 means disabled.
        /// </summary>
        public const int Inst_calc_enable = 659;
        public const int tune_cnt = 698;
        public const int O2_Float = 710;
        public const int tune_ptr = 824;
        public const int tune_act = 825;
        public const int tune_stage = 826;
        public const int tune_KU = 827;
        public const int tune_PU = 828;
        public const int tune_delta = 829;
        /// <summary>
        /// Register 900 is passed to frmRelaySelect. As a number it is also the 900 poll block
        /// start used in the maps.
        /// </summary>
        public const int product_ID = 900;
        /// <summary>
        /// The nine retransmission registers are consecutive and in the same order as AuxSPConfig's
        /// rows. This is what lets EditAuxSPConfig address row idx as SL_RT_enable1 + idx.
        /// </summary>
        public const int SL_RT_enable1 = 3531;
        public const int SL_RT_enable2 = 3532;
        public const int SL_RT_enable3 = 3533;
        public const int SL_RT_offset1 = 3534;
        public const int SL_RT_offset2 = 3535;
        public const int SL_RT_offset3 = 3536;
        public const int SL_RT_delay1 = 3537;
        public const int SL_RT_delay2 = 3538;
        public const int SL_RT_delay3 = 3539;
        /// <summary>
        /// Start of the instrument calculation text: 50 lines of 16 registers. The value 4000 is
        /// also passed as a bound to several frmEditNumber dialogs.
        /// </summary>
        public const int Inst_calc = 4000;
        /// <summary>
        /// Forty offset registers, one per aux analog input, shown in tenths by ADAMOffset.
        /// </summary>
        public const int ADAM_offset1 = 9100;
        /// <summary>
        /// Alternate PID sets of six registers each. The 25 sets fill 9200–9349, which is why 9300
        /// is polled along with 9200.
        /// </summary>
        public const int PID_data = 9200;

        /// <summary>
        /// Register offset that SetFactoryDefaultOffset reports.
        /// </summary>
        public const int FD_log = 28600;

        public const int recipe_steps = 0;

        public const int poll_size = 100;

        /// <summary>
        /// Looks up slave instrument names from the type register in InstrumentSetup.
        /// </summary>
        SlaveControllers _sc = new SlaveControllers();

        public List<DataPair> vac_gauge_types = new List<DataPair>();

        /// <summary>
        /// Sets up the initial poll blocks and the menu. Later page visits replace the poll map
        /// through StandardMap or their own lists.
        /// </summary>
        public BrasaTec9120()
        {
            // The initial map covers the low register blocks, the product ID, the 1000/1400/3000
            // blocks and the input offsets, before any page narrows it.
            _pollmap.Add(0);
            _pollmap.Add(100);
            _pollmap.Add(200);
            _pollmap.Add(300);
            _pollmap.Add(400);
            _pollmap.Add(500);
            _pollmap.Add(700);
            _pollmap.Add(800);
            _pollmap.Add(product_ID);
            _pollmap.Add(1000);
            _pollmap.Add(1400);
            _pollmap.Add(3000);
            _pollmap.Add(ADAM_offset1);


            // The position of each item is its menu index in GetMenuDetails, EditMenuItem,
            // GetSubmenuDetails and GetDefaultMenu. Inserting or reordering an item shifts the
            // case numbers in all of those switches.
            _menuitems.Add("(menu)");
            _menuitems.Add("Burnoff");
            _menuitems.Add("Slave Instruments");
            _menuitems.Add("Aux Analog Inputs");
            _menuitems.Add("Burnoff Setup");
            _menuitems.Add("PID Loop Setup");
            _menuitems.Add("Furnace Setup");
            _menuitems.Add("Communications Setup");
            _menuitems.Add("Slave Instrument Setup");
            _menuitems.Add("Analog Input Setup");
            _menuitems.Add("Analog Output Setup");
            _menuitems.Add("Relay Assignments");
            _menuitems.Add("Alarm Setup");
            _menuitems.Add("Calibration");
            _menuitems.Add("Alternate PID Setup");
            _menuitems.Add("RPS Configuration");
            _menuitems.Add("Aux Input Module Offset Correction");
            _menuitems.Add("Aux Setpoint Configuration");
            _menuitems.Add("Instrument Calculation");
            _menuitems.Add("Tuning Assistant");
        }

        /// <summary>
        /// The 9120 reports itself as not programmable, and ProgramBuffer returns an empty pair.
        /// </summary>
        public override bool Programmable()
        {
            return false;
        }

        public override DataPair ProgramBuffer()
        {
            return new DataPair();
        }

        /// <summary>
        /// Casts the raw type register to PVTType without mapping, so a code such as 63 passes
        /// through as its number.
        /// </summary>
        public override PVTType GetPVTType(ref short[] data)
        {
            return (PVTType)data[AIB_instA];
        }

        /// <summary>
        /// Carbon, dewpoint, oxygen, millivolts, probe redundancy and dual loop report three loops.
        /// Simple nitrider and any code not listed report one.
        /// </summary>
        public override int ActiveLoops(ref short[] data)
        {
            switch ((PVT9120Type)data[AIB_instA])
            {
                case PVT9120Type.carbon:
                case PVT9120Type.dewpoint:
                case PVT9120Type.oxygen:
                case PVT9120Type.millivolts:
                case PVT9120Type.probe_redundancy:
                case PVT9120Type.dual_loop:
                    return 3;
                case PVT9120Type.simple_nitrider:
                default:
                    return 1;
            }
        }

        /// <summary>
        /// No setpoint programmer type is reported for this model.
        /// </summary>
        public override BrasaTec.Recipe.SPPType GetSPPType(ref short [] data)
        {
            return BrasaTec.Recipe.SPPType.none;
        }

        /// <summary>
        /// Gives four values per loop in the order PV, setpoint, output, auto/manual. The output is
        /// divided by 10 in integer arithmetic, so 567 becomes 56. Loop numbers other than 1 and 2
        /// give an empty list.
        /// </summary>
        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            List<short> ret = new List<short>();

            switch ((PVT9120Type)data[AIB_instA])
            {
                case PVT9120Type.oxygen:
                    switch (loop)
                    {
                        case 1:
                            // O2_mode 2 is the "offset log with control" choice in FurnaceSetup.
                            // In that mode loop 1 reports the normal four values whatever the PV
                            // is.
                            if (data[O2_mode] == 2)
                            {
                                ret.Add(data[Process_var]);
                                ret.Add(data[Setpoint]);
                                ret.Add((short)(data[output_percent] / 10));
                                ret.Add(data[auto_man]);
                            }
                            else
                            {
                                // In the other O2 modes, a PV below 1 replaces the setpoint and
                                // output slots with the PV_man and PV_expo registers and reports 0
                                // in the auto/manual slot.
                                if (data[Process_var] >= 1)
                                {
                                    ret.Add(data[Process_var]);
                                    ret.Add(data[Setpoint]);
                                    ret.Add((short)(data[output_percent] / 10));
                                    ret.Add(data[auto_man]);
                                }
                                else
                                {
                                    ret.Add(data[Process_var]);
                                    ret.Add(data[PV_man]);
                                    ret.Add(data[PV_expo]);
                                    ret.Add(0);
                                }
                            }
                            break;
                        case 2:
                            ret.Add(data[Sec_Process_var]);
                            ret.Add(data[Sec_Setpoint]);
                            ret.Add((short)(data[Sec_output_percent] / 10));
                            ret.Add(data[Sec_auto_man]);
                            break;
                    }
                    break;
                // Redundant probe loops report registers 700 and 701, padded with three zeros so
                // callers still get four entries.
                case PVT9120Type.probe_redundancy:
                    switch (loop)
                    {
                        case 1:
                            ret.Add(data[700]);
                            ret.Add(0);
                            ret.Add(0);
                            ret.Add(0);
                            break;
                        case 2:
                            ret.Add(data[701]);
                            ret.Add(0);
                            ret.Add(0);
                            ret.Add(0);
                            break;
                    }
                    break;
                // Carbon, dewpoint, dual loop, simple nitrider and unknown codes also take this
                // path, because only oxygen and probe redundancy have their own cases.
                case PVT9120Type.millivolts:
                default:
                    switch (loop)
                    {
                        case 1:
                            ret.Add(data[Process_var]);
                            ret.Add(data[Setpoint]);
                            ret.Add((short)(data[output_percent] / 10));
                            ret.Add(data[auto_man]);
                            break;
                        case 2:
                            ret.Add(data[Sec_Process_var]);
                            ret.Add(data[Sec_Setpoint]);
                            ret.Add((short)(data[Sec_output_percent] / 10));
                            ret.Add(data[Sec_auto_man]);
                            break;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Unlike GetProcessData, only carbon is split by loop. Every other type returns loop 1's
        /// registers whatever loop is asked for, with the output not divided by 10.
        /// </summary>
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> ret = new List<short>();

            switch ((PVT9120Type)data[AIB_instA])
            {
                case PVT9120Type.carbon:
                    switch (loop)
                    {
                        case 1:
                            ret.Add(data[Process_var]);
                            ret.Add(data[Setpoint]);
                            ret.Add((short)(data[output_percent] / 10));
                            ret.Add(data[auto_man]);
                            break;
                        case 2:
                            ret.Add(data[Sec_Process_var]);
                            ret.Add(data[Sec_Setpoint]);
                            ret.Add((short)(data[Sec_output_percent] / 10));
                            ret.Add(data[Sec_auto_man]);
                            break;
                    }
                    break;
                default:
                    ret.Add(data[Process_var]);
                    ret.Add(data[Setpoint]);
                    ret.Add(data[output_percent]);
                    ret.Add(data[auto_man]);
                    break;

            }

            return ret;
        }

        /// <summary>
        /// No recipe control data exists for this model, so the list is always empty.
        /// </summary>
        public override List<short> GetRecipeControlData(ref short[] data)
        {
            return new List<short>();
        }

        /// <summary>
        /// Copies the twelve network registers 914–925, which PortSetup shows as IP address, mask
        /// and gateway, four octets each.
        /// </summary>
        public override List<short> GetIPData(ref short[] data)
        {
            List<short> ret = new List<short>();

            for (int i = 0; i < 12; i++)
            {
                ret.Add(data[914 + i]);
            }
            return ret;

        }

        /// <summary>
        /// Sends the list as one request starting at 914, so its order must follow GetIPData's
        /// layout. The result is whatever ConfirmRequest reports.
        /// </summary>
        public override bool PutIPData(List<short> ip)
        {
            return Configurator.Global.I.DC.ConfirmRequest(914, ip);
        }


        #region Recipe
        /// <summary>
        /// There is no recipe programmer here: queries answer false or 0, and the start, hold, stop
        /// and time setters do nothing.
        /// </summary>
        public override bool RecipeRunning(ref short[] data)
        {
            return false;
        }

        public override void AdvanceRecipe()
        {

        }

        public override void StartRecipe(short p_num_step)
        { }

        public override bool RecipeInHold(ref short[] data)
        {
            return false;
        }

        public override void HoldRecipe()
        { }

        public override void ResumeRecipe()
        { }

        public override void StopRecipe()
        { }

        public override short SoakTime(ref short[] data)
        {
            return 0;
        }

        public override short ProgrammerAlarm(ref short[] data)
        {
            return 0;
        }

        public override void ClearProgrammerAlarm()
        { }

        public override void SetSoakTime(short time)
        { }

        public override void SetQuenchTime(short time)
        { }

        #endregion

        /// <summary>
        /// Reports register 28600 as the offset for factory defaults.
        /// </summary>
        public override int SetFactoryDefaultOffset()
        {
            return FD_log;
        }

        /// <summary>
        /// Lists every menu item with its index as the value string, which callers hand back as
        /// menuidx.
        /// </summary>
        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> items = new List<DataPair>();
            for (int i = 0; i < _menuitems.Count; i++)
            {
                items.Add(new DataPair(_menuitems[i], i.ToString()));
            }
            return items;
        }

        /// <summary>
        /// Filtering by login level and controller is done by _df over this model's menu names.
        /// </summary>
        public override List<DataPair> GetMenuItems(Configurator.LoginLevel ll, Configurator.Controller c)
        {
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        /// <summary>
        /// Builds rows from a caller's index list and skips indices outside the menu. Duplicates in
        /// the list give duplicate rows.
        /// </summary>
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> items = new List<DataPair>();
            foreach (int i in menu)
            {
                if (i > -1 && i < _menuitems.Count)
                {
                    items.Add(new DataPair(_menuitems[i], i.ToString()));
                }
            }
            return items;
        }

        /// <summary>
        /// NLI gets items 0–3 (up to Aux Analog Inputs), supervisor gets 0–5 (up to PID Loop
        /// Setup), and administrator and uberuser get every item. Any other level gets an empty
        /// menu.
        /// </summary>
        public override List<int> GetDefaultMenu(Configurator.LoginLevel ll)
        {
            List<int> r = new List<int>();

            switch (ll)
            {
                case Configurator.LoginLevel.NLI:
                    for (int i = 0; i < 4; i++)
                    {
                        r.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.supervisor:
                    for (int i = 0; i < 6; i++)
                    {
                        r.Add(i);
                    }
                    break;
                case Configurator.LoginLevel.administrator:
                case Configurator.LoginLevel.uberuser:
                    for (int i = 0; i < _menuitems.Count; i++)
                    {
                        r.Add(i);
                    }
                    break;
            }
            return r;
        }

        /// <summary>
        /// Dispatches by menu index to the page builders. Only pages with sub-pages (PID, input,
        /// output, alarm, alternate PID) receive selection, and an unknown index yields an empty
        /// page.
        /// </summary>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Configurator.Controller c)
        {
            switch (menuidx)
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
                    return ProbeSetup(ref data);
                case 5:
                    return PIDSetup(ref data, selection);
                case 6:
                    return FurnaceSetup(ref data);
                case 7:
                    return PortSetup(ref data);
                case 8:
                    return InstrumentSetup(ref data);
                case 9:
                    return InputSetup(ref data, selection);
                case 10:
                    return OutputSetup(ref data, selection);
                case 11:
                    return RelayAssignments(ref data);
                case 12:
                    return AlarmSetup(ref data, selection);
                case 13:
                    return Calibration(ref data);
                case 14:
                    return AlternatePID(ref data, selection);
                case 15:
                    return RPSSetup(ref data);
                case 16:
                    return ADAMOffset(ref data);
                case 17:
                    return AuxSPConfig(ref data);
                case 18:
                    return InstrumentCalculations(ref data);
                case 19:
                    return TuningAssistant(ref data);
                default:
                    return new List<DataPair>();
            }
        }


        /// <summary>
        /// Supplies sub-page names. A name's position becomes the selection passed to the builder
        /// and the submenuidx passed to the editor.
        /// </summary>
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> ret = new List<string>();

            switch (menuidx)
            {
                case 5: // PID
                    // Redundant probe and simple nitrider add no entries here, so those types get
                    // no PID sub-pages.
                    switch ((PVT9120Type)data[AIB_instA])
                    {
                        case PVT9120Type.carbon:
                            ret.Add("Loop 1 - %C");
                            ret.Add("Loop 2 - Temperature");
                            break;
                        case PVT9120Type.dewpoint:
                            ret.Add("Loop 1 - Dewpoint");
                            ret.Add("Loop 2 - Temperature");
                            break;
                        case PVT9120Type.oxygen:
                            ret.Add("Loop 1 - O2");
                            ret.Add("Loop 2 - Temperature");
                            break;
                        case PVT9120Type.millivolts:
                            ret.Add("Loop 1 - Millivolts");
                            ret.Add("Loop 2 - Temperature");
                            break;
                        case PVT9120Type.dual_loop:
                            ret.Add("Loop 1");
                            ret.Add("Loop 2");
                            break;
                    }
                    break;
                case 9: // Input
                    for (int i = 1; i <= 3; i++)
                    {
                        ret.Add("Input " + i.ToString());
                    }
                    break;
                case 10: // Output
                    for (int i = 1; i <= 2; i++)
                    {
                        ret.Add("Output " + i.ToString());
                    }
                    break;
                case 12: // Alarm
                    for (int i = 1; i <= 3; i++)
                    {
                        ret.Add("Alarm " + i.ToString());
                    }
                    break;
                case 14: // Alt PID
                    // Sixteen PID entries plus the nine LP sets make 25 entries, the count
                    // num_inst gives Backup's alternate PID loop.
                    for (int i = 1; i <= 16; i++)
                    {
                        ret.Add("PID " + i.ToString());
                    }
                    ret.Add("LP1 set 1");
                    ret.Add("LP1 set 2");
                    ret.Add("LP1 set 3");
                    ret.Add("LP2 set 1");
                    ret.Add("LP2 set 2");
                    ret.Add("LP2 set 3");
                    ret.Add("LP3 set 1");
                    ret.Add("LP3 set 2");
                    ret.Add("LP3 set 3");
                    break;
            }
            return ret;
        }
        
        /// <summary>
        /// Resets _pollmap to the base blocks used by most pages; it does not call UpdatePollmap
        /// itself. Callers usually add their own block inside their own lock on _pollmap. The
        /// nested lock here re-enters without blocking on the same thread, and the outer lock keeps
        /// the clear and the added block together.
        /// </summary>
        void StandardMap()
        {
            lock(_pollmap)
            {
                _pollmap.Clear();
                _pollmap.Add(0);
                _pollmap.Add(100);
                _pollmap.Add(200);
                _pollmap.Add(600);
                _pollmap.Add(700);
                _pollmap.Add(product_ID);
            }
        }

        /// <summary>
        /// The program display page shows no rows. Opening it only restores the standard poll map
        /// and pushes it out.
        /// </summary>
        List<DataPair> ProgramDisplay(ref short[] data)
        {
            StandardMap();

            UpdatePollmap();
            return new List<DataPair>();
        }

        /// <summary>
        /// Rows come from _df.AuxInstruments, given the slave count, the com_stat register and the
        /// 729 block. That block is then added to the standard map.
        /// </summary>
        List<DataPair> AuxInstruments(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> ret = _df.AuxInstruments(c, num_inst, com_stat, 729);
            lock(_pollmap)
            {
                StandardMap();
                _pollmap.Add(729);
            }
            UpdatePollmap();
            return ret;
        }

        /// <summary>
        /// Each of the 25 slave slots uses three registers from 250: type at 250+3i, port at +1,
        /// address at +2. Slot 3 (i = 2), for example, uses 256, 257 and 258.
        /// </summary>
        List<DataPair> InstrumentSetup(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            List<int> addr = new List<int>();
            List<short> virt = new List<short>();

            for (int i = 0; i < 25; i++)
            {
                addr = new List<int>();
                virt = new List<short>();

                // The row's register and value lists run in reverse register order: address, port,
                // type.
                addr.Add(250 + 3 * i + 2);
                addr.Add(250 + 3 * i + 1);
                addr.Add(250 + 3 * i);

                virt.Add(data[250 + 3 * i + 2]);
                virt.Add(data[250 + 3 * i + 1]);
                virt.Add(data[250 + 3 * i]);

                // An address of 0 marks an empty slot, which still gets a blank row with its
                // registers, and 251 a reserved one. Other slots are named from type, address and
                // port.
                if (data[250 + 3 * i + 2] != 0)
                {
                    if (data[250 + 3 * i + 2] == 251)
                    {
                        ret.Add(new DataPair("Instrument " + (i + 1).ToString(), "Reserved"));
                    }
                    else
                    {
                        ret.Add(new DataPair("Instrument " + (i+1).ToString(), _sc.InstrumentName(data[250 + 3 * i]) + " @ " + data[250 + 3 * i + 2].ToString() + " on " + _df.SlavePort(data[250 + 3 * i + 1], MY_ID), addr, virt));
                    }
                }
                else
                {
                    ret.Add(new DataPair("Instrument " + (i + 1).ToString(), "",addr, virt));
                }
            }
            lock(_pollmap)
            {
                StandardMap();
                // Adds the slave table block at 250 to the standard map.
                _pollmap.Add(250);
            }
            UpdatePollmap();
            return ret;
        }


        /// <summary>
        /// Builds the burnoff status page. Its first two rows act as buttons that EditBurnoff turns
        /// into writes to Probe_seq.
        /// </summary>
        List<DataPair> Burnoff(ref short[] data)
        {
            List<DataPair> req = new List<DataPair>();

            int test_seq = data[Probe_seq];
            req.Add(new DataPair("Burnoff", ""));
            req.Add(new DataPair("Cancel", ""));
            req.Add(new DataPair("Next Burnoff In", data[BO_int_tmr].ToString()));

            // Sequence steps 1–3 read as burnoff, 4–5 as recovery, 6–7 as impedance test, and 8 or
            // more as impedance recovery. Zero or negative means idle and blanks the live fields.
            if (test_seq > 0)
            {
                if (test_seq <= 3)
                {
                    req.Add(new DataPair("Test Status", "Burnoff"));
                }
                else if (test_seq <= 5)
                {
                    req.Add(new DataPair("Test Status", "Burnoff recovery"));
                }
                else if (test_seq <= 7)
                {
                    req.Add(new DataPair("Test Status", "Impedance test"));
                }
                else
                {
                    req.Add(new DataPair("Test Status", "Impedance recovery"));
                }
                req.Add(new DataPair("Timer (sec)", data[Probe_timer].ToString()));
                req.Add(new DataPair("mV", data[PB_MV_U].ToString()));
                req.Add(new DataPair("TC", data[PB_TC_U].ToString()));
                req.Add(new DataPair("Start mV", data[Probe_st_MV].ToString()));
                req.Add(new DataPair("Start TC", data[Probe_st_TC].ToString()));
            }
            else
            {
                req.Add(new DataPair("Test Status", "idle"));
                req.Add(new DataPair("Timer (sec)", ""));
                req.Add(new DataPair("mV", ""));
                req.Add(new DataPair("TC", ""));
                req.Add(new DataPair("Start mV", ""));
                req.Add(new DataPair("Start TC", ""));
            }

            try
            {
                // Each register packs two fields, high byte then low byte. For example, register
                // 155 holding 0x050C gives day 5, hour 12. The year is the high byte of
                // Probe_st_DT plus 1900.
                req.Add(new DataPair("Last Burnoff", new DateTime((int)(data[Probe_st_DT] / 256) + 1900, (int)(data[Probe_st_DT] % 256), (int)(data[155] / 256), (int)(data[155] % 256), (int)(data[156] / 256), (int)(data[156] % 256)).ToString()));
            }
            catch
            {
                // Impossible fields such as month 0 or hour 24, including those from negative
                // registers, make the DateTime constructor throw and land here.
                req.Add(new DataPair("Last Burnoff", "invalid"));
            }
            req.Add(new DataPair("Last Min mV", data[Probe_BO_MV].ToString()));
            req.Add(new DataPair("Last Max TC", data[Probe_BO_TC].ToString()));

            // Restores the standard map without adding a block for this page.
            lock(_pollmap)
            {
                StandardMap();
            }

            return req;
        }


        /// <summary>
        /// Lists input 1, then 40 aux inputs laid out from 2100. Values are at 2100+i and per-input
        /// format codes at 2160+i. Per-module status is at 2148+m, using the constant Rate (48) as
        /// the offset, and a per-module value at 2140+m is shown in tenths.
        /// </summary>
        List<DataPair> AuxAnalogInput(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> ip = new List<DataPair>();
            int offset_idx = 0;
            string name = "";
            int base_addr = 2100;
            // The loop runs once, showing register 700 formatted with input 1's decimal point
            // register, 20.
            for (int i = 0; i < 1; i++)
            {
                ip.Add(new DataPair("Input " + (i + 1).ToString(), _df.FormatData(data[700 + i], data[20 + i * 3])));
            }

            // Register 10 is the Slave 2 port mode. Code 3 is the analog input board entry in
            // EditPortSetup's list, which groups the 40 inputs five to a module, eight modules in
            // all.
            if (data[10] == 3)
            {
                for (int i = 0; i < 40; i++)
                {
                    // Falls back to "TC n" when the controller has no descriptor for the input or
                    // the descriptor is empty.
                    if (c.ai_descriptors.Count > i)
                    {
                        if (c.ai_descriptors[i].Length > 0)
                        {
                            name = c.ai_descriptors[i];
                        }
                        else
                        {
                            name = "TC " + (i + 1).ToString();
                        }
                    }
                    else
                    {
                        name = "TC " + (i + 1).ToString();
                    }

                    // Every fifth input opens a new module, so its row carries module m's status
                    // and tenths value and offset_idx moves on. For example, i = 10 heads the
                    // third module.
                    if (i % 5 == 0)
                    {
                        ip.Add(new DataPair("[M" + (offset_idx + 1).ToString() + " | " + _df.ComsStatus(data[base_addr + Rate + offset_idx]).value + " | " + (Convert.ToSingle(data[base_addr + 40 + offset_idx]) / 10).ToString("0.0") + "]" + name, _df.FormatBRASATECRangeData(data[base_addr + i], data[base_addr + 60 + i])));
                        offset_idx++;
                    }
                    else
                    {
                        ip.Add(new DataPair(name, _df.FormatBRASATECRangeData(data[base_addr + i], data[base_addr + 60 + i])));
                    }
                }
            }
            else
            {
                // Other Slave 2 modes use eight inputs per module, five modules in all, with the
                // range code taken per module rather than per input.
                for (int i = 0; i < 40; i++)
                {
                    if ((int)c.ai_descriptors.Count > i)
                    {
                        if (c.ai_descriptors[i].Length > 0)
                        {
                            name = c.ai_descriptors[i];
                        }
                        else
                        {
                            name = "TC " + (i + 1).ToString();
                        }
                    }
                    else
                    {
                        name = "TC " + (i + 1).ToString();
                    }

                    if (i % 8 == 0)
                    {
                        // A status word above 8 counts as working communication; anything else
                        // replaces the row with "bad coms". The low byte of 2160+m is the module's
                        // range code, given to ADAMRange and ADAMRangeFormat.
                        if (data[base_addr + Rate + offset_idx] > 8)
                        {
                            ip.Add(new DataPair("[M " + (offset_idx + 1).ToString() + " | " + _df.ADAMRange((short)(data[base_addr + 60 + offset_idx] & 0xff)) + " | OK |" + (Convert.ToSingle(data[base_addr + 40 + offset_idx]) / 10).ToString("0.0") + "] " + name, _df.ADAMRangeFormat(data[base_addr + i], (short)(data[base_addr + 60 + offset_idx] & 0xff))));
                        }
                        else
                        {
                            ip.Add(new DataPair("bad coms", ""));
                        }
                        offset_idx++;
                    }
                    else
                    {
                        // Rows inside a module use offset_idx − 1, the module counted at its
                        // header. For example, i = 13 reads the second module's status at 2149 and
                        // range at 2161.
                        if (data[base_addr + Rate + offset_idx - 1] > 8)
                        {
                            ip.Add(new DataPair(name, _df.ADAMRangeFormat(data[base_addr + i], (short)(data[base_addr + 60 + offset_idx - 1] & 0xff))));
                        } 
                        else
                        {
                            ip.Add(new DataPair("bad coms", ""));
                        }
                    }
                }
            }

            // Adds base_addr, the start of the aux input registers, to the standard map.
            lock(_pollmap)
            {
                StandardMap();
                _pollmap.Add(base_addr);
            }
            UpdatePollmap();

            return ip;
        }

        /// <summary>
        /// Shows the five burnoff settings at 62–66, each row carrying its register and value. The
        /// row order matches EditProbeSetup's idx 0–4.
        /// </summary>
        List<DataPair> ProbeSetup(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            ret.Add(new DataPair("Burnoff Time (sec)", data[BO_time].ToString(), BO_time, data[BO_time]));
            ret.Add(new DataPair("Burnoff Rec. Wait Time (sec)", data[BO_rec_wait].ToString(), BO_rec_wait, data[BO_rec_wait]));
            ret.Add(new DataPair("Burnoff Interval (min)", data[BO_interval].ToString(), BO_interval, data[BO_interval]));
            ret.Add(new DataPair("Burnoff Minimum Millivolts", data[BO_min_MV].ToString(), BO_min_MV, data[BO_min_MV]));
            ret.Add(new DataPair("Burnoff Maximum Temperature", data[BO_max_TC].ToString(), BO_max_TC, data[BO_max_TC]));

            StandardMap();
            return ret;
        }

        /// <summary>
        /// Eight rows name each relay's assignment code through _df for this model. Row index is
        /// relay number minus one, which EditRelayAssignment relies on.
        /// </summary>
        List<DataPair> RelayAssignments(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            for (int i = 0; i < 8; i++)
            {
                ret.Add(new DataPair("Relay " + (i + 1).ToString(), _df.RelayAssignmentValue(data[Relay1_assign + i], MY_ID), Relay1_assign + i, data[Relay1_assign + i]));
            }

            // Register 0 is the revision that Backup shows divided by 100, so the relay 5 timer
            // row needs a revision above 1.20. Without it there is no row 8 for
            // EditRelayAssignment's timer case.
            if (data[0] > 120)
            {
                ret.Add(new DataPair("Relay 5 Timer (minutes, 0 = disabled)", data[Timed_event_time].ToString("0"), Timed_event_time, data[Timed_event_time]));
            }
            // Rebuilds the standard map only while the global PollmapInitialized flag is false,
            // then sets it. Later visits skip the rebuild while the flag stays set.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock(_pollmap)
                {
                    StandardMap();
                }
                Configurator.Global.I.PollmapInitialized = true;
            }
            return ret;
        }


        /// <summary>
        /// sel is the loop, 0 or 1, choosing the plain or Sec_ registers. Row order here must match
        /// EditPIDSetup's idx cases for the same loop.
        /// </summary>
        List<DataPair> PIDSetup(ref short[] data, int sel)
        {
            List<DataPair> ret = new List<DataPair>();
            int dp = 0;
            double accum = 0;

            switch (sel)
            {
                case 0:
                    // Prop band has one decimal. When it is 0 the loop is on/off, and reset and
                    // rate are shown raw, matching EditPIDSetup's hysteresis and deadband prompts;
                    // otherwise both show two decimals.
                    ret.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[Prop_band], 1), Prop_band, data[Prop_band]));
                    if (data[Prop_band] == 0)
                    {
                        ret.Add(new DataPair("Reset", data[Reset].ToString(), Reset, data[Reset]));
                        ret.Add(new DataPair("Rate", data[Rate].ToString(), Rate, data[Rate]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Reset", _df.FormatData(data[Reset], 2), Reset, data[Reset]));
                        ret.Add(new DataPair("Rate", _df.FormatData(data[Rate], 2), Rate, data[Rate]));
                    }
                    // The low two bits give the mode: 0 dual reverse, 1 single reverse, 2 dual
                    // direct, 3 single direct. This is the same order as the edit list.
                    switch (data[Control_mode] & 3)
                    {
                        case 1:
                            ret.Add(new DataPair("Mode", "Single Reverse", Control_mode, data[Control_mode]));
                            break;
                        case 2:
                            ret.Add(new DataPair("Mode", "Dual Direct", Control_mode, data[Control_mode]));
                            break;
                        case 3:
                            ret.Add(new DataPair("Mode", "Single Direct", Control_mode, data[Control_mode]));
                            break;
                        default:
                            ret.Add(new DataPair("Mode", "Dual Reverse", Control_mode, data[Control_mode]));
                            break;
                    }
                    ret.Add(new DataPair("Integral Preset", data[integral_preset].ToString(), integral_preset, data[integral_preset]));
                    ret.Add(new DataPair("Cycle Time", data[Cycle_time].ToString(), Cycle_time, data[Cycle_time]));
                    // Bits 9–11 give a step from 0 to 7, and 0 shows OFF.
                    dp = (data[Control_mode] & 0xe00) >> 9;
                    if (dp > 0)
                    {
                        // The percentage is the constant Relay7_assign (90) minus 10 per step, so
                        // step 1 gives 80% and step 7 gives 20%. This lines up with the
                        // OFF/80%…20% list in EditPIDSetup.
                        ret.Add(new DataPair("Setpoint Change Limit", (Relay7_assign - dp * 10).ToString("0") + "%", Control_mode, data[Control_mode]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Setpoint Change Limit", "OFF", Control_mode, data[Control_mode]));
                    }
                    ret.Add(new DataPair("Low Limit", data[Control_low_limit].ToString(), Control_low_limit, data[Control_low_limit]));
                    ret.Add(new DataPair("High Limit", data[Control_high_limit].ToString(), Control_high_limit, data[Control_high_limit]));
                    ret.Add(new DataPair("0 set point stops control", _df.YN(data[Control_mode] & 0x100), Control_mode, data[Control_mode]));
                    ret.Add(new DataPair("IN1 high limit shuts down ctrl", _df.YN(data[Control_mode] & 0x20), Control_mode, data[Control_mode]));
                    ret.Add(new DataPair("IN2 high limit shuts down ctrl", _df.YN(data[Control_mode] & 0x40), Control_mode, data[Control_mode]));
                    ret.Add(new DataPair("IN3 high limit shuts down ctrl", _df.YN(data[Control_mode] & 0x80), Control_mode, data[Control_mode]));
                    ret.Add(new DataPair("PID auto switch", _df.YN(data[Control_mode] & 8), Control_mode, data[Control_mode]));
                    // Switch points and setpoint limits are formatted with the loop's live decimal
                    // point register, PV_DP for loop 1.
                    ret.Add(new DataPair("Switch Point PID 1->2", _df.FormatData(data[PID_1_SW_1], data[PV_DP]), PID_1_SW_1, data[PID_1_SW_1]));
                    ret.Add(new DataPair("Switch Point PID 2->3", _df.FormatData(data[PID_1_SW_2], data[PV_DP]), PID_1_SW_2, data[PID_1_SW_2]));
                    ret.Add(new DataPair("Setpoint Lower Limit", _df.FormatData(data[LP_SP_LL], data[PV_DP]), LP_SP_LL, data[LP_SP_LL]));
                    ret.Add(new DataPair("Setpoint Upper Limit", _df.FormatData(data[LP_SP_UL], data[PV_DP]), LP_SP_UL, data[LP_SP_UL]));

                    // On revisions up to 1.23 the calculation returns −1, shown as "Not
                    // available". The row still carries the first accumulator register, 400 +
                    // 3·sel.
                    accum = CalculateAccumulatedOutput(sel, true);
                    if (accum == -1)
                    {
                        ret.Add(new DataPair("Positive Output Accumulator", "Not available", PO_acc1P + (sel * 3), data[PO_acc1P + (sel * 3)]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Positive Output Accumulator", accum.ToString("0.0"), PO_acc1P + (sel * 3), data[PO_acc1P + (sel * 3)]));
                    }

                    accum = CalculateAccumulatedOutput(sel, false);
                    if (accum == -1)
                    {
                        ret.Add(new DataPair("Negative Output Accumulator", "Not available", PO_acc1 + (sel * 3), data[PO_acc1 + (sel * 3)]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Negative Output Accumulator", accum.ToString("0.0"), PO_acc1 + (sel * 3), data[PO_acc1 + (sel * 3)]));
                    }
                    break;
                case 1:
                    ret.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[Sec_Prop_band], 1), Sec_Prop_band, data[Sec_Prop_band]));
                    if (data[Sec_Prop_band] == 0)
                    {
                        ret.Add(new DataPair("Reset", data[Sec_Reset].ToString(), Sec_Reset, data[Sec_Reset]));
                        ret.Add(new DataPair("Rate", data[Sec_Rate].ToString(), Sec_Rate, data[Sec_Rate]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Reset", _df.FormatData(data[Sec_Reset], 2), Sec_Reset, data[Sec_Reset]));
                        
                        ret.Add(new DataPair("Rate", _df.FormatData(data[Sec_Rate], 2), Sec_Rate, data[Sec_Rate]));
                    }
                    switch (data[Sec_Control_mode] & 3)
                    {
                        case 1:
                            ret.Add(new DataPair("Mode", "Single Reverse", Sec_Control_mode, data[Sec_Control_mode]));
                            break;
                        case 2:
                            ret.Add(new DataPair("Mode", "Dual Direct", Sec_Control_mode, data[Sec_Control_mode]));
                            break;
                        case 3:
                            ret.Add(new DataPair("Mode", "Single Direct", Sec_Control_mode, data[Sec_Control_mode]));
                            break;
                        default:
                            ret.Add(new DataPair("Mode", "Dual Reverse", Sec_Control_mode, data[Sec_Control_mode]));
                            break;
                    }
                    ret.Add(new DataPair("Integral Preset", data[Sec_integral_preset].ToString(), Sec_integral_preset, data[Sec_integral_preset]));
                    ret.Add(new DataPair("Cycle Time", data[Sec_Cycle_time].ToString(), Sec_Cycle_time, data[Sec_Cycle_time]));
                    dp = (data[Sec_Control_mode] & 0xe00) >> 9;
                    if (dp > 0)
                    {
                        ret.Add(new DataPair("Setpoint Change Limit", (Relay7_assign - dp * 10).ToString("0") + "%", Sec_Control_mode, data[Sec_Control_mode]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Setpoint Change Limit", "OFF", Sec_Control_mode, data[Sec_Control_mode]));
                    }
                    ret.Add(new DataPair("Low Limit", data[Sec_Control_low_limit].ToString(), Sec_Control_low_limit, data[Sec_Control_low_limit]));
                    ret.Add(new DataPair("High Limit", data[Sec_Control_high_limit].ToString(), Sec_Control_high_limit, data[Sec_Control_high_limit]));
                    ret.Add(new DataPair("0 set point stops control", _df.YN(data[Sec_Control_mode] & 0x100), Sec_Control_mode, data[Sec_Control_mode]));
                    ret.Add(new DataPair("IN1 high limit shuts down ctrl", _df.YN(data[Sec_Control_mode] & 0x20), Sec_Control_mode, data[Sec_Control_mode]));
                    ret.Add(new DataPair("IN2 high limit shuts down ctrl", _df.YN(data[Sec_Control_mode] & 0x40), Sec_Control_mode, data[Sec_Control_mode]));
                    ret.Add(new DataPair("IN3 high limit shuts down ctrl", _df.YN(data[Sec_Control_mode] & 0x80), Sec_Control_mode, data[Sec_Control_mode]));
                    ret.Add(new DataPair("PID auto switch", _df.YN(data[Sec_Control_mode] & 8), Sec_Control_mode, data[Sec_Control_mode]));
                    ret.Add(new DataPair("Switch Point PID 1->2", _df.FormatData(data[PID_2_SW_1], data[Sec_PV_DP]), PID_2_SW_1, data[PID_2_SW_1]));
                    ret.Add(new DataPair("Switch Point PID 2->3", _df.FormatData(data[PID_2_SW_2], data[Sec_PV_DP]), PID_2_SW_2, data[PID_2_SW_2]));
                    ret.Add(new DataPair("Setpoint Lower Limit", _df.FormatData(data[Sec_LP_SP_LL], data[Sec_PV_DP]), Sec_LP_SP_LL, data[Sec_LP_SP_LL]));
                    ret.Add(new DataPair("Setpoint Upper Limit", _df.FormatData(data[Sec_LP_SP_UL], data[Sec_PV_DP]), Sec_LP_SP_UL, data[Sec_LP_SP_UL]));

                    // Only PVT codes 0–3 (carbon, dewpoint, oxygen, millivolts) get the input 3
                    // row. When it is absent, EditPIDSetup shifts its later indices by one.
                    if (data[AIB_instA] < 4)
                    {
                        ret.Add(new DataPair("Use Input 3 as loop 2 PV source", _df.YN(data[Sec_Control_mode] & 0x1000), Sec_Control_mode, data[Sec_Control_mode]));
                    }

                    accum = CalculateAccumulatedOutput(sel, true);
                    if (accum == -1)
                    {
                        ret.Add(new DataPair("Positive Output Accumulator", "Not available", PO_acc1P + (sel * 3), data[PO_acc1P + (sel * 3)]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Positive Output Accumulator", accum.ToString("0.0"), PO_acc1P + (sel * 3), data[PO_acc1P + (sel * 3)]));
                    }

                    accum = CalculateAccumulatedOutput(sel, false);
                    if (accum == -1)
                    {
                        ret.Add(new DataPair("Negative Output Accumulator", "Not available", PO_acc1 + (sel * 3), data[PO_acc1 + (sel * 3)]));
                    }
                    else
                    {
                        ret.Add(new DataPair("Negative Output Accumulator", accum.ToString("0.0"), PO_acc1 + (sel * 3), data[PO_acc1 + (sel * 3)]));
                    }
                    break;
            }

            // Adds the accumulator block starting at 400 to the standard map.
            lock(_pollmap)
            {
                StandardMap();
                _pollmap.Add(PO_acc1P);
            }
            UpdatePollmap();
            return ret;
        }

        /// <summary>
        /// Port settings come from low registers: 5/6 host RS-232 baud and mode, 1/2 host RS-485,
        /// 14 its address, 3/4 slave 1 and 9/10 slave 2. The network and second RS-232 settings
        /// follow.
        /// </summary>
        List<DataPair> PortSetup(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            ret.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[5]), 5, data[5]));

            // Mode codes 1, 5, 7, 9 and 20 match the values EditPortSetup writes. Any other code
            // shows "error".
            switch (data[6])
            {
                case 1:
                    ret.Add(new DataPair("Host 232 Mode", "Modbus", 6, data[6]));
                    break;
                case 5:
                    ret.Add(new DataPair("Host 232 Mode", "cal term", 6, data[6]));
                    break;
                case 7:
                    ret.Add(new DataPair("Host 232 Mode", "Televac", 6, data[6]));
                    break;
                case 9:
                    ret.Add(new DataPair("Host 232 Mode", "Modbus Master", 6, data[6]));
                    break;
                case 20:
                    ret.Add(new DataPair("Host 232 Mode", "Sorensen", 6, data[6]));
                    break;
                default:
                    ret.Add(new DataPair("Host 232 Mode", "error", 6, data[6]));
                    break;
            }
            ret.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[1]), 1, data[1]));
            ret.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[2]), 2, data[2]));
            ret.Add(new DataPair("Host 485 Address", data[Cal_backA].ToString(), Cal_backA, data[Cal_backA]));
            ret.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[3]), 3, data[3]));
            ret.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[4]), 4, data[4]));
            ret.Add(new DataPair("Slave 2 (22,23) Baud", _df.BaudRate(data[9]), 9, data[9]));
            ret.Add(new DataPair("Slave 2 (22,23) Mode", _df.PortMode(data[10]), 10, data[10]));

            // Each network setting is four registers shown dotted: 914–917 address, 918–921 mask,
            // 922–925 gateway.
            List<int> addrs = new List<int>();
            List<short> vals = new List<short>();
            for (int i = 0; i < 4; i++)
            {
                addrs.Add(914 + i);
                vals.Add(data[914 + i]);
            }
            ret.Add(new DataPair("IP Address", vals[0].ToString() + "." + vals[1].ToString() + "." + vals[2].ToString() + "." + vals[3].ToString(), addrs, vals));

            addrs.Clear();
            vals.Clear();
            for (int i = 0; i < 4; i++)
            {
                addrs.Add(918 + i);
                vals.Add(data[918 + i]);
            }
            ret.Add(new DataPair("IP Mask", vals[0].ToString() + "." + vals[1].ToString() + "." + vals[2].ToString() + "." + vals[3].ToString(), addrs, vals));

            addrs.Clear();
            vals.Clear();
            for (int i = 0; i < 4; i++)
            {
                addrs.Add(922 + i);
                vals.Add(data[922 + i]);
            }
            ret.Add(new DataPair("IP Gateway", vals[0].ToString() + "." + vals[1].ToString() + "." + vals[2].ToString() + "." + vals[3].ToString(), addrs, vals));

            // Rebuilds the map only while the global flag is clear; this page does not set the
            // flag itself.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(product_ID);
                UpdatePollmap();
            }

            ret.Add(new DataPair("232-2 Baud", _df.BaudRate(data[216]), 216, data[216]));

            // Second RS-232 mode codes 1, 5, 6 and 7 match EditPortSetup's list for that port.
            switch (data[217])
            {
                case 1:
                    ret.Add(new DataPair("232-2 Mode", "Modbus", 217, data[217]));
                    break;
                case 5:
                    ret.Add(new DataPair("232-2 Mode", "cal term", 217, data[217]));
                    break;
                case 6:
                    ret.Add(new DataPair("232-2 Mode", "H2 cell", 217, data[217]));
                    break;
                case 7:
                    ret.Add(new DataPair("232-2 Mode", "Televac", 217, data[217]));
                    break;
                default:
                    ret.Add(new DataPair("232-2 Mode", "error", 217, data[217]));
                    break;
            }

            lock(_pollmap)
            {
                StandardMap();
            }

            return ret;
        }

        /// <summary>
        /// EditFurnaceSetup handles idx 0–15, from the date through the minimum pump temperature.
        /// The per-type input rows after those have no edit case.
        /// </summary>
        List<DataPair> FurnaceSetup(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            List<int> addresses = new List<int>();
            List<short> values = new List<short>();

            try
            {
                // Clock registers go straight into DateTime, so a zero month or any out-of-range
                // field throws and shows "invalid".
                ret.Add(new DataPair("Date and Time", new DateTime((int)data[tm_year], (int)data[tm_mon], (int)data[tm_mday], (int)data[tm_hour], (int)data[tm_min], (int)data[tm_sec]).ToString()));
            }
            catch
            {
                ret.Add(new DataPair("Date and Time", "invalid"));
            }

            // Each name row carries all ten of its registers and values, with a length of 20 given
            // to FurnaceName.
            for (int i = 0; i < 10; i++)
            {
                addresses.Add(PVT_name + i);
                values.Add(data[PVT_name + i]);
            }

            ret.Add(new DataPair("Furnace Name", _df.FurnaceName(ref data, PVT_name, 20), addresses, values));
            addresses = new List<int>();
            values = new List<short>();

            for (int i = 0; i < 10; i++)
            {
                addresses.Add(PV1_name + i);
                values.Add(data[PV1_name + i]);
            }

            ret.Add(new DataPair("PV1 Name", _df.FurnaceName(ref data, PV1_name, 20), addresses, values));
            addresses = new List<int>();
            values = new List<short>();

            for (int i = 0; i < 10; i++)
            {
                addresses.Add(PV2_name + i);
                values.Add(data[PV2_name + i]);
            }

            ret.Add(new DataPair("PV2 Name", _df.FurnaceName(ref data, PV2_name, 20), addresses, values));

            // Codes 0–6 follow the constants at the top. 63 is shown as Test Mode but is not among
            // EditFurnaceSetup's choices.
            switch (data[AIB_instA])
            {
                case 0:
                    ret.Add(new DataPair("PVT Type", "% Carbon", AIB_instA, data[AIB_instA]));
                    break;
                case 1:
                    ret.Add(new DataPair("PVT Type", "Dewpoint", AIB_instA, data[AIB_instA]));
                    break;
                case 2:
                    ret.Add(new DataPair("PVT Type", "Oxygen", AIB_instA, data[AIB_instA]));
                    break;
                case 3:
                    ret.Add(new DataPair("PVT Type", "Millivolts", AIB_instA, data[AIB_instA]));
                    break;
                case 4:
                    ret.Add(new DataPair("PVT Type", "Redundant probe", AIB_instA, data[AIB_instA]));
                    break;
                case 5:
                    ret.Add(new DataPair("PVT Type", "Simple Nitrider", AIB_instA, data[AIB_instA]));
                    break;
                case 6:
                    ret.Add(new DataPair("PVT Type", "Dual Loop", AIB_instA, data[AIB_instA]));
                    break;
                case 63:
                    ret.Add(new DataPair("PVT Type", "Test Mode", AIB_instA, data[AIB_instA]));
                    break;
                default:
                    ret.Add(new DataPair("PVT Type", "error", AIB_instA, data[AIB_instA]));
                    break;

            }
            ret.Add(new DataPair("Temperature Mode", _df.Degree(data[Cal_backB]), Cal_backB, data[Cal_backB]));
            ret.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code]));
            ret.Add(new DataPair("Level 2 Code", data[pass_code + 1].ToString(), pass_code + 1, data[pass_code + 1]));
            ret.Add(new DataPair("Web Level 1 Code", data[906].ToString(), 906, data[906]));
            ret.Add(new DataPair("Web Level 2 Code", data[907].ToString(), 907, data[907]));
            ret.Add(new DataPair("Web Change Enable", data[83].ToString(), 83, data[83]));

            // O2_mode values outside 0–2 add no row.
            switch (data[O2_mode])
            {
                case 0:
                    ret.Add(new DataPair("O2 Mode", "% with control", O2_mode, data[O2_mode]));
                    break;
                case 1:
                    ret.Add(new DataPair("O2 Mode", "monitor", O2_mode, data[O2_mode]));
                    break;
                case 2:
                    ret.Add(new DataPair("O2 Mode", "offset log with control", O2_mode, data[O2_mode]));
                    break;
            }

            // This row has no register attached, though EditFurnaceSetup's idx 12 edits bit 0 of
            // register 13.
            ret.Add(new DataPair("Sample Pump Mode", _df.BinaryString(data[S_pump_mode], 0, "ON", "off")));

            switch (data[Rem_SP_SRC])
            {
                case 0:
                    ret.Add(new DataPair("Remote Setpoint", "none", Rem_SP_SRC, data[Rem_SP_SRC]));
                    break;
                case 1:
                    ret.Add(new DataPair("Remote Setpoint", "Slave 1 PV", Rem_SP_SRC, data[Rem_SP_SRC]));
                    break;
                case 2:
                    ret.Add(new DataPair("Remote Setpoint", "Slave 2 PV", Rem_SP_SRC, data[Rem_SP_SRC]));
                    break;
                case 3:
                    ret.Add(new DataPair("Remote Setpoint", "Slave 1 SP", Rem_SP_SRC, data[Rem_SP_SRC]));
                    break;
                case 4:
                    ret.Add(new DataPair("Remote Setpoint", "Slave 2 SP", Rem_SP_SRC, data[Rem_SP_SRC]));
                    break;
                case 5:
                    ret.Add(new DataPair("Remote Setpoint", "Input 3", Rem_SP_SRC, data[Rem_SP_SRC]));
                    break;
                default:
                    ret.Add(new DataPair("Remote Setpoint", "error", Rem_SP_SRC, data[Rem_SP_SRC]));
                    break;
            }

            ret.Add(new DataPair("Remote Setpoint Hysteresis", data[Rem_SP_hys].ToString(), Rem_SP_hys, data[Rem_SP_hys]));

            // A minimum pump temperature of 0 reads as off.
            if (data[Pump_min_TC] == 0)
            {
                ret.Add(new DataPair("Minimum temp/pump run", "off", Pump_min_TC, data[Pump_min_TC]));
            }
            else
            {
                ret.Add(new DataPair("Minimum temp/pump run", data[Pump_min_TC].ToString(), Pump_min_TC, data[Pump_min_TC]));
            }

            // Describes the fixed input wiring for each PVT type. These rows point at register 14,
            // or, for 63 and unknown codes, at the type register.
            switch (data[AIB_instA])
            {
                case 0:
                    ret.Add(new DataPair("Input 1", "2.5v Fixed", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 2", "TC Input", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 3", "Ctrl loop 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 1 PV", "%C from Inputs 1 & 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 2 PV", "Temperature from Input 2", Cal_backA, data[Cal_backA]));
                    break;
                case 1:
                    ret.Add(new DataPair("Input 1", "2.5v Fixed", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 2", "HP/TC Input", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 3", "Ctrl loop 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 1 PV", "Dewpoint from Inputs 1 & 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 2 PV", "Temperature from Input 2", Cal_backA, data[Cal_backA]));
                    break;
                case 2:
                    ret.Add(new DataPair("Input 1", "1.25v Fixed", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 2", "TC Input", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 3", "Ctrl loop 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 1 PV", "%C from Inputs 1 & 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 2 PV", "Temperature from Input 2", Cal_backA, data[Cal_backA]));
                    break;
                case 3:
                    ret.Add(new DataPair("Input 1", "2.5v Fixed", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 2", "TC Input", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 3", "Ctrl loop 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 1 PV", "%C from Inputs 1 & 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 2 PV", "Temperature from Input 2", Cal_backA, data[Cal_backA]));
                    break;
                case 4:
                    ret.Add(new DataPair("Input 1", "2.5v Fixed", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 2", "2.5v Fixed", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 3", "Ctrl loop 1", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 1 PV", "Universal from Input 3", Cal_backA, data[Cal_backA]));
                    break;
                case 5:
                    ret.Add(new DataPair("Input 1", "not used", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 2", "not used", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 3", "not used", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Out 1", "DA 0 - 100%", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Out 2", "H2 0 - 100%", Cal_backA, data[Cal_backA]));
                    break;
                case 6:
                    ret.Add(new DataPair("Input 1", "Universal, Loop 1", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 2", "Universal, Loop 2", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Input 3", "Universal, not used", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 1 PV", "Millivolts from Input 1", Cal_backA, data[Cal_backA]));
                    ret.Add(new DataPair("Loop 2 PV", "Temperature from Input 2", Cal_backA, data[Cal_backA]));
                    break;
                case 63:
                    ret.Add(new DataPair("Setup", "Only used when in Calibration mode", AIB_instA, data[AIB_instA]));
                    break;
                default:
                    ret.Add(new DataPair("Setup", "Error", AIB_instA, data[AIB_instA]));
                    break;
            }


            // Adds the blocks starting at 340 (names) and 442 (passcodes) to the standard map.
            lock(_pollmap)
            {
                StandardMap();
                _pollmap.Add(PVT_name);
                _pollmap.Add(pass_code);
            }

            UpdatePollmap();
            return ret;
        }

        /// <summary>
        /// sel picks alarm 1–3. Each alarm has a setpoint, type word and hysteresis at 37+3·sel,
        /// 38+3·sel and 39+3·sel, plus an ON delay at 9150+sel.
        /// </summary>
        List<DataPair> AlarmSetup(ref short[] data, int sel)
        {
            List<DataPair> ret = new List<DataPair>();
            CMath cm = new CMath();
            string type;

            // Type word bits 3–6 are the source and bits 0–2 the action. For example, 25 (binary
            // 11001) gives source 3, IN1, and action 1, proc low, shown as "IN1 proc low".
            int a_type = (data[38 + (sel * 3)] & 0x78) >> 3;
            int act = data[38 + (sel * 3)] & 7;

            // The setpoint uses the decimal point of the alarm's source, chosen by AlarmDP.
            ret.Add(new DataPair("Setpoint", _df.FormatData(data[37 + (sel * 3)], AlarmDP((short)a_type, ref data)), 37 + (sel * 3), data[37 + (sel * 3)]));
            switch (a_type)
            {
                case 1:
                    type = "PV2 ";
                    break;
                case 2:
                    type = "PV3 ";
                    break;
                case 3:
                    type = "IN1 ";
                    break;
                case 4:
                    type = "IN2 ";
                    break;
                case 5:
                    type = "IN3 ";
                    break;
                case 6:
                    type = "PO1 ";
                    break;
                case 7:
                    type = "PO2 ";
                    break;
                case 8:
                    type = "PO3 ";
                    break;
                default:
                    type = "PV1 ";
                    break;
            }
            switch (act)
            {
                case 1:
                    type += "proc low";
                    break;
                case 2:
                    type += "band NO";
                    break;
                case 3:
                    type += "band NC";
                    break;
                case 4:
                    type += "dev NO";
                    break;
                case 5:
                    type += "dev NC";
                    break;
                default:
                    type += "proc high";
                    break;
            }
            ret.Add(new DataPair("Alarm Type", type, 38 + (sel * 3), data[38 + (sel * 3)]));
            ret.Add(new DataPair("Hysteresis", data[39 + (sel * 3)].ToString(), 39 + (sel * 3), data[39 + (sel * 3)]));
            // Bit 8 is Smart Alarm and bit 7 the zero-setpoint block; EditAlarmSetup toggles the
            // same two bits.
            ret.Add(new DataPair("Smart Alarm", _df.BinaryString(data[38 + (sel * 3)] & 0x100, "enabled", "disabled"), 38 + (sel * 3), data[38 + (sel * 3)]));
            ret.Add(new DataPair("ON Delay Time (sec)", data[9150 + sel].ToString(), 9150 + sel, data[9150 + sel]));
            ret.Add(new DataPair("0 SP blocks alarm", _df.YN(data[38+(sel*3)] & 0x80), 38+(sel*3), data[38+(sel*3)]));

            lock(_pollmap)
            {
                StandardMap();
            }
            return ret;
        }

        /// <summary>
        /// Input sel (0–2) has five registers from 16+5·sel: type, filter, initial scale, full
        /// scale, decimal point. Open-input mode is at 882+sel, offset at 830+sel, trip values at
        /// 646+4·sel, and high limit pairs at 500+sel and 503+sel. Input 2 therefore uses 21–25,
        /// 883, 831 and 650–653.
        /// </summary>
        List<DataPair> InputSetup(ref short[] data, int sel)
        {
            List<DataPair> ret = new List<DataPair>();
            int offset = 5 * sel;
            // Scales, offset, trip values and high limit values are all shown with this input's
            // decimal point.
            short dp = data[20 + offset];

            ret.Add(new DataPair("Input Type", _df.InputType(data[16 + offset]), 16 + offset, data[16 + offset]));
            ret.Add(new DataPair("Filter Time", data[17+offset].ToString(), 17+offset, data[17+offset]));
            ret.Add(new DataPair("Initial Scale", _df.FormatData(data[18+offset], dp), 18+offset, data[18+offset]));
            ret.Add(new DataPair("Full Scale", _df.FormatData(data[19+offset], dp), 19+offset, data[19+offset]));
            ret.Add(new DataPair("Decimal Point Location", data[20+offset].ToString(), 20+offset, data[20+offset]));
            // Bits 0–1 hold the open-input action, in the order of EditInputSetup's list. Bits 8
            // and 9 of the same register hold the two trip directions.
            switch (data[882 + sel] & 0x3)
            {
                case 0:
                    ret.Add(new DataPair("Open Input", "up scale", 882 + sel, data[882 + sel]));
                    break;
                case 1:
                    ret.Add(new DataPair("Open Input", "down scale", 882 + sel, data[882 + sel]));
                    break;
                case 2:
                    ret.Add(new DataPair("Open Input", "one trip point", 882 + sel, data[882 + sel]));
                    break;
                case 3:
                    ret.Add(new DataPair("Open Input", "two trip points", 882 + sel, data[882 + sel]));
                    break;
                default:
                    ret.Add(new DataPair("Open Input", "error", 882 + sel, data[882 + sel]));
                    break;
            }

            ret.Add(new DataPair("Input Offset", _df.FormatData(data[830 + sel], dp), 830 + sel, data[830 + sel]));
            ret.Add(new DataPair("Trip Point 1 Setpoint", _df.FormatData(data[646 + (sel * 4)], dp), 646 + (sel * 4), data[646 + (sel * 4)]));
            ret.Add(new DataPair("Trip Point 1 Force Value", _df.FormatData(data[647 + (sel * 4)], dp), 647 + (sel * 4), data[647 + (sel * 4)]));
            ret.Add(new DataPair("Trip Point 1 Direction", _df.BinaryString((data[882 + sel] >> 8) & 1, "input below setpoint", "input above setpoint"), 882 + sel, data[882 + sel]));
            ret.Add(new DataPair("Trip Point 2 Setpoint", _df.FormatData(data[648 + (sel * 4)], dp), 648 + (sel * 4), data[648 + (sel * 4)]));
            ret.Add(new DataPair("Trip Point 2 Force Value", _df.FormatData(data[649 + (sel * 4)], dp), 649 + (sel * 4), data[649 + (sel * 4)]));
            ret.Add(new DataPair("Trip Point 2 Direction", _df.BinaryString((data[882 + sel] >>9) & 1, "input below setpoint", "input above setpoint"), 882 + sel, data[882 + sel]));
            ret.Add(new DataPair("High Input Limit Setpoint", _df.FormatData(data[HLA1_SP + sel], dp), HLA1_SP + sel, data[HLA1_SP + sel]));
            ret.Add(new DataPair("High Input Limit Hysteresis", _df.FormatData(data[HLA1_HYS + sel], dp), HLA1_HYS + sel, data[HLA1_HYS + sel]));

            lock(_pollmap)
            {
                StandardMap();
                // Adds the 800 block to the standard map.
                _pollmap.Add(800);
            }
            UpdatePollmap();
            return ret;
        }

        /// <summary>
        /// Output sel uses three registers at 67+3·sel. ResetBit clears bit 15, the position given
        /// by the constant Cal_backB, before the assignment is named, because that bit is shown
        /// separately as the current selection.
        /// </summary>
        List<DataPair> OutputSetup(ref short[] data, int sel)
        {
            List<DataPair> ret = new List<DataPair>();

            ret.Add(new DataPair("Assignment", _df.OutputType(_df.BitF.ResetBit(data[DAC1_assign + (sel * 3)], Cal_backB), MY_ID), DAC1_assign + (sel * 3), data[DAC1_assign + (sel * 3)]));
            ret.Add(new DataPair("Offset", data[AOut1_off + (sel * 3)].ToString(), AOut1_off + (sel * 3), data[AOut1_off + (sel * 3)]));
            ret.Add(new DataPair("Range", data[AOut1_rng + (sel * 3)].ToString(), AOut1_rng + (sel * 3), data[AOut1_rng + (sel * 3)]));
            ret.Add(new DataPair("Current Selection", _df.BinaryString(data[DAC1_assign + (sel * 3)], Cal_backB, "0 - 20 mA", "4 - 20 mA"), DAC1_assign + (sel * 3), data[DAC1_assign + (sel * 3)]));
            // O2 exponent range registers are 214 and 215, one per output.
            ret.Add(new DataPair("O2 Exponent Range", data[O2_DAC1_PV_rng + sel].ToString(), O2_DAC1_PV_rng + sel, data[O2_DAC1_PV_rng + sel]));

            lock(_pollmap)
            {
                StandardMap();
            }
            return ret;
        }

        /// <summary>
        /// With the analog input board on Slave 2 (register 10 = 3), an extra first row appears.
        /// EditAIConfiguration therefore reads idx 0 as the aux board, 1 as user and 2 as full in
        /// that case, and 0 as user and 1 as full otherwise.
        /// </summary>
        List<DataPair> Calibration(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            // This applies only to 9120AIB
            if (data[10] == 3)
            {
                ret.Add(new DataPair("Calibrate Aux Analog Input", "click"));
            }

            ret.Add(new DataPair("9120 User Calibration", "click"));
            ret.Add(new DataPair("9120 Full Calibration", "click"));

            return ret;
        }

        /// <summary>
        /// Set sel occupies six registers from 9200+6·sel: prop band (one decimal), reset and rate
        /// (two decimals), integral preset, high limit and low limit. Set 4 (sel 3), for example,
        /// is 9218–9223.
        /// </summary>
        List<DataPair> AlternatePID(ref short[] data, int sel)
        {
            List<DataPair> ret = new List<DataPair>();

            int offset = sel * 6;
            ret.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[PID_data + offset], 1), PID_data + offset, data[PID_data + offset]));
            ret.Add(new DataPair("Reset", _df.FormatData(data[PID_data + offset + 1], 2), PID_data + offset + 1, data[PID_data + offset + 1]));
            ret.Add(new DataPair("Rate", _df.FormatData(data[PID_data + offset + 2], 2), PID_data + offset + 2, data[PID_data + offset + 2]));
            ret.Add(new DataPair("Integral Preset", data[PID_data + offset + 3].ToString(), PID_data + offset + 3, data[PID_data + offset + 3]));
            ret.Add(new DataPair("High Limit", data[PID_data + offset + 4].ToString(), PID_data + offset + 4, data[PID_data + offset + 4]));
            ret.Add(new DataPair("Low Limit", data[PID_data + offset + 5].ToString(), PID_data + offset + 5, data[PID_data + offset + 5]));

            // The 25 sets run to 9349, so both 9200 and 9300 are added. This happens only while
            // the global flag is clear.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(PID_data);
                _pollmap.Add(9300);
                UpdatePollmap();
            }
            return ret;
        }

        List<DataPair> RPSSetup(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            ret.Add(new DataPair("Alarm band (mV)", data[PR_band].ToString(), PR_band, data[PR_band]));
            ret.Add(new DataPair("Alarm delay (min)", data[PR_delay].ToString(), PR_delay, data[PR_delay]));
            // The selected probe is stored 0-based and shown 1-based. Unknown mode codes in the
            // two switches below add no row.
            ret.Add(new DataPair("Selected probe", (data[PR_PRB_sel] + 1).ToString(), PR_PRB_sel, data[PR_PRB_sel]));

            switch (data[PR_PS_mode])
            {
                case 0:
                    ret.Add(new DataPair("Probe select mode", "highest mV", PR_PS_mode, data[PR_PS_mode]));
                    break;
                case 1:
                    ret.Add(new DataPair("Probe select mode", "lowest mV", PR_PS_mode, data[PR_PS_mode]));
                    break;
                case 2:
                    ret.Add(new DataPair("Probe select mode", "no auto switch", PR_PS_mode, data[PR_PS_mode]));
                    break;
            }

            switch (data[PR_PV_mode])
            {
                case 0:
                    ret.Add(new DataPair("RPS PV mode", "%C (950 - 1300 mV)", PR_PV_mode, data[PR_PV_mode]));
                    break;
                case 1:
                    ret.Add(new DataPair("RPS PV mode", "%O2 (0 - 600 mV)", PR_PV_mode, data[PR_PV_mode]));
                    break;
                case 2:
                    ret.Add(new DataPair("RPS PV mode", "mV (0 - 1300 mV)", PR_PV_mode, data[PR_PV_mode]));
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Row 0 is the enable flag at 2159, and rows 1–40 show offsets 9100–9139 in tenths.
        /// EditADAMOffset therefore maps row n to 9100 + n − 1.
        /// </summary>
        List<DataPair> ADAMOffset(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            int base_addr = 2100;

            ret.Add(new DataPair("Enable offsets for BrasaTec AIB", _df.YN(data[base_addr + 59]), base_addr + 59, data[base_addr + 59]));

            for (int i = 0; i < 40; i++)
            {
                ret.Add(new DataPair("Input " + (i + 1).ToString(), (Convert.ToDouble(data[ADAM_offset1 + i]) / 10).ToString("0.0"), ADAM_offset1 + i, data[ADAM_offset1 + i]));
            }

            // Replaces the whole map, rather than starting from StandardMap, with the blocks this
            // page uses including 20000, and then sets the global flag.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock(_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(base_addr);
                    _pollmap.Add(ADAM_offset1);
                    _pollmap.Add(20000);
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }
            
            return ret;
        }

        /// <summary>
        /// Rows are enable 1–3, offset 1–3 and delay 1–3, the register order from 3531, so row idx
        /// is register SL_RT_enable1 + idx.
        /// </summary>
        List<DataPair> AuxSPConfig(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            ret.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[SL_RT_enable1]), SL_RT_enable1, data[SL_RT_enable1]));
            ret.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[SL_RT_enable2]), SL_RT_enable2, data[SL_RT_enable2]));
            ret.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[SL_RT_enable3]), SL_RT_enable3, data[SL_RT_enable3]));
            ret.Add(new DataPair("Setpoint Offset Sl 1", data[SL_RT_offset1].ToString(), SL_RT_offset1, data[SL_RT_offset1]));
            ret.Add(new DataPair("Setpoint Offset Sl 2", data[SL_RT_offset2].ToString(), SL_RT_offset2, data[SL_RT_offset2]));
            ret.Add(new DataPair("Setpoint Offset Sl 3", data[SL_RT_offset3].ToString(), SL_RT_offset3, data[SL_RT_offset3]));
            ret.Add(new DataPair("Setpoint Delay Sl 1", data[SL_RT_delay1].ToString(), SL_RT_delay1, data[SL_RT_delay1]));
            ret.Add(new DataPair("Setpoint Delay Sl 2", data[SL_RT_delay2].ToString(), SL_RT_delay2, data[SL_RT_delay2]));
            ret.Add(new DataPair("Setpoint Delay Sl 3", data[SL_RT_delay3].ToString(), SL_RT_delay3, data[SL_RT_delay3]));

            // Rebuilds the map only while the global flag is clear; this page does not set it.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(SL_RT_enable1);
                UpdatePollmap();
            }

            return ret;
        }

        /// <summary>
        /// Polls block 600 and sixteen blocks 100 apart from 4000 to 5500 before showing the
        /// calculation time and the editor button.
        /// </summary>
        List<DataPair> InstrumentCalculations(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            StandardMap();
            _pollmap.Add(600);
            for (int i = 0; i < 16; i++)
            {
                _pollmap.Add(Inst_calc + (i * 100));
            }
            UpdatePollmap();

            ret.Add(new DataPair("Calculation Time (0 = disabled)", data[Inst_calc_enable].ToString(), Inst_calc_enable, data[Inst_calc_enable]));
            ret.Add(new DataPair("Configure Instrument Calculations", "click"));

            return ret;
        }

        /// <summary>
        /// The single row acts as a button; EditTuningAssistant opens the form.
        /// </summary>
        List<DataPair> TuningAssistant(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            ret.Add(new DataPair("Tuning Assistant", "click"));

            return ret;
        }

        /// <summary>
        /// Maps an alarm source code to that source's decimal point. Stored values outside 0–3 are
        /// replaced by 0, and source codes other than 0–5 (including the outputs, 6–8) return 0.
        /// </summary>
        public short AlarmDP(int alm_type, ref short[] data)
        {
            switch (alm_type)
            {
                case 0:
                    if (data[PV_DP] > -1 && data[PV_DP] < 4)
                    {
                        return data[PV_DP];
                    }
                    else
                    {
                        return 0;
                    }
                case 1:
                    if (data[Sec_PV_DP] > -1 && data[Sec_PV_DP] < 4)
                    {
                        return data[Sec_PV_DP];
                    }
                    else
                    {
                        return 0;
                    }
                case 2:
                    // Source 2 (PV3) reads register 137.
                    if (data[137] > -1 && data[137] < 4)
                    {
                        return data[137];
                    }
                    else
                    {
                        return 0;
                    }
                // Sources 3–5 (IN1–IN3) use the input decimal point registers 20, 25 and 30 that
                // InputSetup shows.
                case 3:
                    if (data[20] > -1 && data[20] < 4)
                    {
                        return data[20];
                    }
                    else
                    {
                        return 0;
                    }
                case 4:
                    if (data[25] > -1 && data[25] < 4)
                    {
                        return data[25];
                    }
                    else
                    {
                        return 0;
                    }
                case 5:
                    if (data[30] > -1 && data[30] < 4)
                    {
                        return data[30];
                    }
                    else
                    {
                        return 0;
                    }
                default:
                    return 0;

            }
        }

        /// <summary>
        /// Reads from the global active device rather than a passed array, and needs its revision
        /// register above 123. Otherwise it returns −1, which callers show as "Not available".
        /// </summary>
        double CalculateAccumulatedOutput(int Loop, bool positive)
        {
            double ret = -1;
            long number = 0;

            if (Configurator.Global.I.ActiveDevice.data[0] > 123)
            {
                ret = 0;
                if (positive)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // Adding 65536 to a negative short gives its unsigned 16-bit value, so −1
                        // becomes 65535.
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i] < 0)
                        {
                            number = Configurator.Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i] + 65536;
                        }
                        else
                        {
                            number = Configurator.Global.I.ActiveDevice.data[PO_acc1P + (Loop * 3) + i];
                        }

                        // Word i is scaled by 65536^i. Words 5, 1, 0 make 5 + 65536 = 65541, and
                        // the division by 10 turns that into 6554.1. A long holds the third word's
                        // 2^32 scaling without overflowing.
                        for (int k = 0; k < i; k++)
                        {
                            number = number * 65536;
                        }
                        ret = ret + (Convert.ToDouble(number) / 10);
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i] < 0)
                        {
                            number = Configurator.Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i] + 65536;
                        }
                        else
                        {
                            number = Configurator.Global.I.ActiveDevice.data[PO_acc1 + (Loop * 3) + i];
                        }

                        for (int k = 0; k < i; k++)
                        {
                            number = number * 65536;
                        }
                        ret = ret + (Convert.ToDouble(number) / 10);
                    }
                }
                // Rounds to one decimal, matching the "0.0" format callers use.
                ret = Math.Round(ret, 1);
            }
            return ret;
        }

        #region EDIT MENU
        /// <summary>
        /// Dispatches an edit by menu index, with idx the clicked row and submenuidx the chosen
        /// sub-page. A negative submenuidx (no sub-page chosen) becomes 0. Display-only pages
        /// return an empty list.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            if (submenuidx < 0)
            {
                submenuidx = 0;
            }

            switch (menuidx)
            {
                case 0: // program display
                    return new List<DataPair>();
                case 1: // burnoff display
                    return EditBurnoff(idx, ref data);
                case 2: //slave instruments
                    return new List<DataPair>();
                case 3: // aux inputs
                    return new List<DataPair>();
                case 4: // burnoff setup
                    return EditProbeSetup(idx, ref data);
                case 5: // pid setup
                    return EditPIDSetup(idx, ref data, submenuidx);
                case 6: // furnace setup
                    return EditFurnaceSetup(idx, ref data);
                case 7: // port setup
                    return EditPortSetup(idx, ref data);
                case 8: // instruments setup
                    return EditInstrumentSetup(idx, ref data);
                case 9: // input setup
                    return EditInputSetup(idx, ref data, submenuidx);
                case 10: // output setup
                    return EditOutputSetup(idx, ref data, submenuidx);
                case 11: // relay assignment
                    return EditRelayAssignment(idx, ref data);
                case 12:// alarm setup
                    return EditAlarmSetup(idx, ref data, submenuidx);
                case 13: // calibration
                    return EditAIConfiguration(idx, ref data, ll);
                case 14: // alt pid setup
                    return EditAlternatePID(idx, ref data, submenuidx);
                case 15: // rps setup
                    return EditRPSSetup(idx, ref data);
                case 16: // adam offset
                    return EditADAMOffset(idx, ref data);
                case 17: // aux sp config
                    return EditAuxSPConfig(idx, ref data);
                case 18: // insturment calculations
                    return EditInstrumentCalculations(idx, ref data);
                case 19: // Tuning Assistant
                    return EditTuningAssistant(idx, ref data, ll);
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// Row 0 starts a burnoff by writing 1 to Probe_seq, and row 1 cancels it with 0, each
        /// after a Yes/No prompt. The returned pair names the register and value written; it is
        /// empty if the user answered No.
        /// </summary>
        List<DataPair> EditBurnoff(int idx, ref short[] data)
        {
            List<short> write = new List<short>();
            List<DataPair> ret = new List<DataPair>();

            switch (idx)
            {
                case 0:
                    if (System.Windows.Forms.MessageBox.Show("Initiate probe burnoff?", "Probe Burnoff", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        write.Add(1);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, write);
                    }
                    break;
                case 1:
                    if (System.Windows.Forms.MessageBox.Show("Cancel probe test?", "Probe Burnoff", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        write.Add(0);
                        Configurator.Global.I.DC.ConfirmRequest(Probe_seq, write);
                    }
                    break;
                default:
                    return new List<DataPair>();
            }

            if (write.Count > 0)
            {
                ret.Add(new DataPair(Probe_seq.ToString(), write[0].ToString()));
            }
            return ret;
        }

        /// <summary>
        /// Each row passes its own limit to frmEditNumber: 600 and 300 seconds, 10080 minutes (one
        /// week), 2000 mV, and the value of Inst_calc, 4000, for the temperature.
        /// </summary>
        List<DataPair> EditProbeSetup(int idx, ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            Configurator.frmEditNumber dlg;

            switch (idx)
            {
                case 0:
                    dlg = new Configurator.frmEditNumber("Enter new burnoff time (sec)", BO_time, 0, 600);

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret.Add(new DataPair(BO_time.ToString(), dlg.NewValue().ToString()));
                    }
                    break;
                case 1:
                    dlg = new Configurator.frmEditNumber("Enter new burnoff recovery wait time (sec)", BO_rec_wait, 0, 300);

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret.Add(new DataPair(BO_rec_wait.ToString(), dlg.NewValue().ToString()));
                    }
                    break;
                case 2:
                    dlg = new Configurator.frmEditNumber("Enter new burnoff interval (min)", BO_interval, 0, 10080);

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret.Add(new DataPair(BO_interval.ToString(), dlg.NewValue().ToString()));
                    }
                    break;
                case 3:
                    dlg = new Configurator.frmEditNumber("Enter new minimum millivolts", BO_min_MV, 0, 2000);

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret.Add(new DataPair(BO_min_MV.ToString(), dlg.NewValue().ToString()));
                    }
                    break;
                case 4:
                    dlg = new Configurator.frmEditNumber("Enter new maximum temperature", BO_max_TC, 0, Inst_calc);

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret.Add(new DataPair(BO_max_TC.ToString(), dlg.NewValue().ToString()));
                    }
                    break;
                default:
                    return new List<DataPair>();
            }
            return ret;
        }

        /// <summary>
        /// sub_idx is the loop (0 or 1) and idx the PIDSetup row. Numeric rows go through
        /// _df.EditNumber with the decimal count the page shows, and flag rows through EditYesNo
        /// with the bit numbers PIDSetup decodes.
        /// </summary>
        List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> ret = new List<DataPair>();
            Configurator.frmEditList dlg;
            List<string> lst_options;
            List<short> write = new List<short>();

            switch (sub_idx)
            {
                case 0:
                    switch (idx)
                    {
                        case 0:
                            ret = _df.EditNumber("Enter new proportional band", Prop_band, 1, 999);
                            break;
                        case 1:
                            // In on/off mode (prop band 0), reset and rate hold hysteresis and
                            // deadband, so the prompt changes and the deadband gets its own range.
                            if (data[Prop_band] == 0)
                            {
                                ret = _df.EditNumber("Enter new hysteresis", Reset, 2, 100);
                            }
                            else
                            {
                                ret = _df.EditNumber("Enter new reset", Reset, 2, 100);
                            }
                            break;
                        case 2:
                            if (data[Prop_band] == 0)
                            {
                                ret = _df.EditNumber("Enter new deadband", Rate, 0, 1000);
                            }
                            else
                            {
                                ret = _df.EditNumber("Enter new rate", Rate, 2, 100);
                            }
                            break;
                        case 3:
                            lst_options = new List<string>();
                            lst_options.Add("dual reverse; gas/air or heat/cool");
                            lst_options.Add("single reverse; heat");
                            lst_options.Add("dual direct; dewpoint gas/air");
                            lst_options.Add("single direct; cool");
                            // Edits the two-bit field at bit 0 of Control_mode. The list position
                            // is the code PIDSetup decodes, 0 being dual reverse.
                            dlg = new Configurator.frmEditList(ref data, Control_mode, 0, 2, lst_options);
                            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                ret = dlg.WriteValues();
                            }
                            break;
                        case 4:
                            ret = _df.EditNumber("Enter new integral preset", integral_preset, 0, -100, 100);
                            break;
                        case 5:
                            ret = _df.EditNumber("Enter new cycle time", Cycle_time, 0, 300);
                            break;
                        case 6:
                            lst_options = new List<string>();
                            lst_options.Add("OFF");
                            lst_options.Add("80%");
                            lst_options.Add("70%");
                            lst_options.Add("60%");
                            lst_options.Add("50%");
                            lst_options.Add("40%");
                            lst_options.Add("30%");
                            lst_options.Add("20%");
                            // Three-bit field at bit 9. Position 0 is OFF and position n is 90 −
                            // 10n percent, as PIDSetup shows it.
                            dlg = new Configurator.frmEditList(ref data, Control_mode, 9, 3, lst_options);
                            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                ret = dlg.WriteValues();
                            }
                            break;
                        case 7:
                            ret = _df.EditNumber("Enter new low limit", Control_low_limit, 0, -100, 100);
                            break;
                        case 8:
                            ret = _df.EditNumber("Enter new high limit", Control_high_limit, 0, -100, 100);
                            break;
                        case 9:
                            // Bits 8, 5, 6, 7 and 3 are the zero-setpoint stop, IN1–IN3 high limit
                            // shutdown and PID auto switch flags, in page order.
                            ret = _df.EditYesNo(ref data, Control_mode, 8);
                            break;
                        case 10:
                            ret = _df.EditYesNo(ref data, Control_mode, 5);
                            break;
                        case 11:
                            ret = _df.EditYesNo(ref data, Control_mode, 6);
                            break;
                        case 12:
                            ret = _df.EditYesNo(ref data, Control_mode, 7);
                            break;
                        case 13:
                            ret = _df.EditYesNo(ref data, Control_mode, 3);
                            break;
                        case 14:
                            ret = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1, (int)data[PV_DP], -999, 9999);
                            break;
                        case 15:
                            ret = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2, (int)data[PV_DP], -999, 9999);
                            break;
                        case 16:
                            ret = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL, (int)data[PV_DP], -999, 9999);
                            break;
                        case 17:
                            ret = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL, (int)data[PV_DP], -999, 9999);
                            break;
                        case 18:
                            // Revisions up to 1.23 have no accumulators. Otherwise a confirmed
                            // reset writes three zero words to the loop's block, 400 for loop 1,
                            // with No as the default button.
                            if (data[0] > 123)
                            {
                                if (System.Windows.Forms.MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    write.Add(0);
                                    write.Add(0);
                                    write.Add(0);
                                    Configurator.Global.I.DC.ConfirmRequest(PO_acc1P + (sub_idx * 3), write);
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Not available", "Reset Output Accumulators", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                            break;
                        case 19:
                            if (data[0] > 123)
                            {
                                if (System.Windows.Forms.MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    write.Add(0);
                                    write.Add(0);
                                    write.Add(0);
                                    Configurator.Global.I.DC.ConfirmRequest(PO_acc1 + (sub_idx * 3), write);
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Not available", "Reset Output Accumulators", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;
                case 1:
                    // Without the input 3 row, later rows sit one position earlier.
                    if (data[AIB_instA] >= 4 && idx >= 18)
                    {
                        idx++;
                    }
                    switch (idx)
                    {
                        case 0:
                            ret = _df.EditNumber("Enter new proportional band", Sec_Prop_band, 1, 999);
                            break;
                        case 1:
                            if (data[Sec_Prop_band] == 0)
                            {
                                ret = _df.EditNumber("Enter new hysteresis", Sec_Reset, 1, 100);
                            }
                            else
                            {
                                ret = _df.EditNumber("Enter new reset", Sec_Reset, 2, 100);
                            }
                            break;
                        case 2:
                            if (data[Sec_Prop_band] == 0)
                            {
                                ret = _df.EditNumber("Enter new deadband", Sec_Rate, 0, 1000);
                            }
                            else
                            {
                                ret = _df.EditNumber("Enter new rate", Sec_Rate, 2, 100);
                            }
                            break;
                        case 3:
                            lst_options = new List<string>();
                            lst_options.Add("dual reverse; gas/air or heat/cool");
                            lst_options.Add("single reverse; heat");
                            lst_options.Add("dual direct; dewpoint gas/air");
                            lst_options.Add("single direct; cool");
                            dlg = new Configurator.frmEditList(ref data, Sec_Control_mode, 0, 2, lst_options);
                            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                ret = dlg.WriteValues();
                            }
                            break;
                        case 4:
                            ret = _df.EditNumber("Enter new integral preset", Sec_integral_preset, 0, -100, 100);
                            break;
                        case 5:
                            ret = _df.EditNumber("Enter new cycle time", Sec_Cycle_time, 0, 300);
                            break;
                        case 6:
                            lst_options = new List<string>();
                            lst_options.Add("OFF");
                            lst_options.Add("80%");
                            lst_options.Add("70%");
                            lst_options.Add("60%");
                            lst_options.Add("50%");
                            lst_options.Add("40%");
                            lst_options.Add("30%");
                            lst_options.Add("20%");
                            dlg = new Configurator.frmEditList(ref data, Sec_Control_mode, 9, 3, lst_options);
                            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                ret = dlg.WriteValues();
                            }
                            break;
                        case 7:
                            ret = _df.EditNumber("Enter new low limit", Sec_Control_low_limit, 0, -100, 100);
                            break;
                        case 8:
                            ret = _df.EditNumber("Enter new high limit", Sec_Control_high_limit, 0, -100, 100);
                            break;
                        case 9:
                            ret = _df.EditYesNo(ref data, Sec_Control_mode, 8);
                            break;
                        case 10:
                            ret = _df.EditYesNo(ref data, Sec_Control_mode, 5);
                            break;
                        case 11:
                            ret = _df.EditYesNo(ref data, Sec_Control_mode, 6);
                            break;
                        case 12:
                            ret = _df.EditYesNo(ref data, Sec_Control_mode, 7);
                            break;
                        case 13:
                            ret = _df.EditYesNo(ref data, Sec_Control_mode, 3);
                            break;
                        case 14:
                            ret = _df.EditNumber("Enter new PID switch point 1->2", PID_2_SW_1, (int)data[Sec_PV_DP], -999, 9999);
                            break;
                        case 15:
                            ret = _df.EditNumber("Enter new PID switch point 2->3", PID_2_SW_2, (int)data[Sec_PV_DP], -999, 9999);
                            break;
                        case 16:
                            ret = _df.EditNumber("Setpoint Lower Limit", Sec_LP_SP_LL, (int)data[Sec_PV_DP], -999, 9999);
                            break;
                        case 17:
                            ret = _df.EditNumber("Setpoint Upper Limit", Sec_LP_SP_UL, (int)data[Sec_PV_DP], -999, 9999);
                            break;
                        case 18:
                            // Bit 12 of Sec_Control_mode makes input 3 loop 2's PV source.
                            ret = _df.EditYesNo(ref data, Sec_Control_mode, 12);
                            break;
                        case 19:
                            if (data[0] > 123)
                            {
                                if (System.Windows.Forms.MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    write.Add(0);
                                    write.Add(0);
                                    write.Add(0);
                                    // Loop 2's positive accumulator block is 403, PO_acc1P + 3.
                                    Configurator.Global.I.DC.ConfirmRequest(PO_acc1P + (sub_idx * 3), write);
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Not available", "Reset Output Accumulators", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                            break;
                        case 20:
                            if (data[0] > 123)
                            {
                                if (System.Windows.Forms.MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    write.Add(0);
                                    write.Add(0);
                                    write.Add(0);
                                    Configurator.Global.I.DC.ConfirmRequest(PO_acc1 + (sub_idx * 3), write);
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Not available", "Reset Output Accumulators", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;
            }
            return ret;
        }


        /// <summary>
        /// idx follows PortSetup's rows. Where droppicks is given, it lists the stored code for
        /// each choice in list order.
        /// </summary>
        List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            List<string> droplist = new List<string>();
            List<short> droppicks = new List<short>();
            Configurator.frmEditList dlg;

            switch (idx)
            {
                case 0://""Host 232 Baud"GT ;//5
                    droplist.Add("9600");
                    droplist.Add("19200");
                    droplist.Add("115200");
                    // The three baud choices are stored as codes 3, 5 and 10.
                    droppicks.Add(3);
                    droppicks.Add(5);
                    droppicks.Add(10);
                    dlg = new Configurator.frmEditList(ref data, 5, -1, 16, droplist, droppicks);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 1://"Host 232 Mode"GT ;//6
                    droplist.Add("Modbus");
                    droplist.Add("cal term");
                    droplist.Add("Televac");
                    droplist.Add("Modbus master");
                    droplist.Add("Sorensen");
                    droppicks.Add(1);
                    droppicks.Add(5);
                    droppicks.Add(7);
                    droppicks.Add(9);
                    droppicks.Add(20);
                    dlg = new Configurator.frmEditList(ref data, 6, -1, 16, droplist, droppicks);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 2: //"Host 485 (3,4) Baud"GT ;//1
                    ret = _df.EditBaudRate(ref data, 1);
                    break;
                case 3: //""Host 485 (3,4) Mode"GT ;//2
                    droplist.Add("MMI");
                    droplist.Add("Modbus");
                    droplist.Add("ADAM");
                    dlg = new Configurator.frmEditList(ref data, 2, -1, 16, droplist);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 4: //"Host 485 Address"GT ;//14
                    // Address register 14, limited to 1–249.
                    ret = _df.EditNumber("Enter new address", 14, 0, 1, 249);
                    break;
                case 5: //""Slave 1 (5,6) Baud"GT ;//3
                    ret = _df.EditBaudRate(ref data, 3);
                    break;
                case 6: //""Slave 1 (5,6) Mode"GT ;//4
                    droplist.Add("MMI");
                    droplist.Add("Modbus");
                    droplist.Add("ADAM");
                    droplist.Add("Yokogawa");
                    droplist.Add("Modbus Host");
                    droppicks.Add(0);
                    droppicks.Add(1);
                    droppicks.Add(2);
                    droppicks.Add(4);
                    droppicks.Add(9);
                    dlg = new Configurator.frmEditList(ref data, 4, -1, 16, droplist, droppicks);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 7: //""Slave 2 (22,23) Baud"GT ;//9  
                    ret = _df.EditBaudRate(ref data, 9);
                    break;
                case 8: //""Slave 2 (22,23) Mode"GT ;//10
                    droplist.Add("MMI");
                    droplist.Add("Modbus");
                    droplist.Add("ADAM");
                    // This choice sits at position 3, the value AuxAnalogInput, Calibration and
                    // EditAIConfiguration test in register 10.
                    droplist.Add("BrasaTec Analog Input Board");
                    droplist.Add("Yokogawa");
                    dlg = new Configurator.frmEditList(ref data, 10, -1, 16, droplist);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                // All three network rows open one dialog holding the twelve registers from 914. No
                // pair is returned from this case.
                case 9:
                case 10:
                case 11:
                    Configurator.Editing_Forms.frmEditIP ip = null;
                    droppicks = new List<short>();
                    droppicks.Add(data[914]);
                    droppicks.Add(data[915]);
                    droppicks.Add(data[916]);
                    droppicks.Add(data[917]);
                    droppicks.Add(data[918]);
                    droppicks.Add(data[919]);
                    droppicks.Add(data[920]);
                    droppicks.Add(data[921]);
                    droppicks.Add(data[922]);
                    droppicks.Add(data[923]);
                    droppicks.Add(data[924]);
                    droppicks.Add(data[925]);

                    ip = new Configurator.Editing_Forms.frmEditIP(droppicks, 914);

                    ip.ShowDialog();
                    break;
                case 12:
                    ret = _df.EditBaudRate(ref data, 216);
                    break;
                case 13:
                    droplist.Add("Modbus");
                    droplist.Add("cal term");
                    droplist.Add("H2 cell");
                    droplist.Add("Televac");
                    droppicks.Add(1);
                    droppicks.Add(5);
                    droppicks.Add(6);
                    droppicks.Add(7);
                    dlg = new Configurator.frmEditList(ref data, 217, -1, 16, droplist, droppicks);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                default:
                    return new List<DataPair>();
            }
            return ret;
        }

        /// <summary>
        /// idx follows FurnaceSetup's rows 0–15; rows after those fall to the default case and
        /// return an empty list.
        /// </summary>
        List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            List<string> droplist = new List<string>();
            Configurator.frmEditList dlg;

            switch (idx)
            {
                case 0:
                    // The clock is edited from tm_year with the current time passed to
                    // _df.EditNumber.
                    ret = _df.EditNumber("Enter new Date and Time", tm_year, DateTime.Now);
                    break;
                case 1:
                    ret = _df.EditText("Enter new furnace name", PVT_name, 20);
                    break;
                case 2:
                    ret = _df.EditText("Enter new PV1 name", PV1_name, 20);
                    break;
                case 3:
                    ret = _df.EditText("Enter new PV2 name", PV2_name, 20);
                    break;
                case 4:
                    droplist.Add("% Carbon");
                    droplist.Add("Dewpoint");
                    droplist.Add("Oxygen");
                    droplist.Add("Millivolt");
                    droplist.Add("Redundant Probe");
                    droplist.Add("Simple Nitrider");
                    droplist.Add("Dual Loop");
                    // List positions 0–6 are the PVT type codes; code 63 is not offered.
                    ret = _df.EditList(ref data, AIB_instA, droplist, -1, 16);
                    break;
                case 5:
                    // Toggles register 15 between °F and °C, the unit Degree reports.
                    ret = _df.ToggleEdit(ref data, Cal_backB, "°F", "°C", 0);
                    break;
                case 6:
                    ret = _df.EditNumber("Enter new level 1 passcode", pass_code, 0, -32768, 32767);
                    break;
                case 7:
                    // The level 2 code is register 443, pass_code + 1.
                    ret = _df.EditNumber("Enter new level 2 passcode", 443, 0, -32768, 32767);
                    break;
                case 8:
                    ret = _df.EditNumber("Enter new level 1 web passcode", 906, 0, 0, 9999);
                    break;
                case 9:
                    ret = _df.EditNumber("Enter new level 2 web passcode", 907, 0, 0, 9999);
                    break;
                case 10:
                    ret = _df.ToggleEdit(ref data, 83, "0", "1");
                    break;
                case 11:
                    droplist.Add("% with control");
                    droplist.Add("monitor");
                    droplist.Add("offset with control");
                    dlg = new Configurator.frmEditList(ref data, O2_mode, -1, 16, droplist);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 12:
                    // Edits bit 0 of register 13, the sample pump mode FurnaceSetup reads.
                    ret = _df.EditOnOff(ref data, 13, 0); ;
                    break;
                case 13:
                    droplist.Add("none");
                    droplist.Add("Slave 1 PV");
                    droplist.Add("Slave 2 PV");
                    droplist.Add("Slave 1 SP");
                    droplist.Add("Slave 2 SP");
                    droplist.Add("input 3 value");
                    dlg = new Configurator.frmEditList(ref data, Rem_SP_SRC, -1, 16, droplist);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 14:
                    ret = _df.EditNumber("Enter remote setpoint hysteresis", Rem_SP_hys, 0, 0, 9999);
                    break;
                case 15:
                    ret = _df.EditNumber("Enter minimum temperature for pump run", Pump_min_TC, 0, 0, 9999);
                    break;
                // Rows 16 and up, the fixed input descriptions, have no editor.
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// sub_idx picks the input, whose registers follow InputSetup's layout. Each scaled row is
        /// edited with that input's decimal point register: 20, 25 or 30.
        /// </summary>
        List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
        {
            List<string> droplist;
            switch (sub_idx)
            {
                case 0:
                    switch (idx)
                    {
                        case 0:
                            return _df.EditInputTypes(ref data, 16);
                        case 1:
                            return _df.EditNumber("Set new filter time", 17, 0, 0, 32767);
                        case 2:
                            return _df.EditNumber("Set new init scale", 18, 0, -32768, 32767);
                        case 3:
                            return _df.EditNumber("Set new full scale", 19, 0, -32768, 32767);
                        case 4:
                            return _df.EditNumber("Set decimal point location", 20, 0, 0, 4);
                        case 5:
                            droplist = new List<string>();
                            droplist.Add("up scale");
                            droplist.Add("down scale");
                            droplist.Add("one trip point");
                            droplist.Add("two trip points");
                            // The 0, 2 arguments address the two-bit open-input field that
                            // InputSetup reads from bits 0–1.
                            return _df.EditList(ref data, 882, droplist, 0, 2);
                        case 6:
                            return _df.EditNumber("Set input offset", 830, (int)data[20], -5000, 5000);
                        case 7:
                            return _df.EditNumber("Set Trip Point 1 Setpoint", 646, (int)data[20], -32768, 32768);
                        case 8:
                            return _df.EditNumber("Set Trip Point 1 Force Value", 647, (int)data[20], -32768, 32768);
                        case 9:
                            // Bits 8 and 9 hold the trip directions InputSetup shows.
                            return _df.ToggleEdit(ref data, 882, "input above setpoint", "input below setpoint", 8);
                        case 10:
                            return _df.EditNumber("Set Trip Point 2 Setpoint", 648, (int)data[20], -32768, 32768);
                        case 11:
                            return _df.EditNumber("Set Trip Point 2 Force Value", 649, (int)data[20], -32768, 32768);
                        case 12:
                            return _df.ToggleEdit(ref data, 882, "input above setpoint", "input below setpoint", 9);
                        case 13:
                            return _df.EditNumber("Set High Input Limit Setpoint", HLA1_SP, (int)data[20], -32768, 32768);
                        case 14:
                            return _df.EditNumber("Set High Input Limit Hysteresis", HLA1_HYS, (int)data[20], -32768, 32768);
                    }
                    break;
                case 1:
                    switch (idx)
                    {
                        case 0:
                            // Input 2's type is fixed for redundant probe. Dual loop allows any
                            // input type, and every other PVT type allows thermocouple types only.
                            switch ((PVT9120Type)data[AIB_instA])
                            {
                                case PVT9120Type.probe_redundancy:
                                    System.Windows.Forms.MessageBox.Show("Setting is fixed by the PVT Type selection.");
                                    return new List<DataPair>();
                                case PVT9120Type.dual_loop:
                                    return _df.EditInputTypes(ref data, 21);
                                case PVT9120Type.simple_nitrider:
                                default:
                                    return _df.EditInputTypesTCOnly(ref data, 21);
                            }
                        case 1:
                            return _df.EditNumber("Set new filter time", 22, 0, 0, 32767);
                        case 2:
                            return _df.EditNumber("Set new init scale", 23, 0, -32768, 32767);
                        case 3:
                            return _df.EditNumber("Set new full scale", 24, 0, -32768, 32767);
                        case 4:
                            return _df.EditNumber("Set decimal point location", 25, 0, 0, 4);
                        case 5:
                            droplist = new List<string>();
                            droplist.Add("up scale");
                            droplist.Add("down scale");
                            droplist.Add("one trip point");
                            droplist.Add("two trip points");
                            return _df.EditList(ref data, 883, droplist, 0, 2);
                        case 6:
                            return _df.EditNumber("Set input offset", 831, (int)data[25], -5000, 5000);
                        case 7:
                            return _df.EditNumber("Set Trip Point 1 Setpoint", 650, (int)data[25], -32768, 32768);
                        case 8:
                            return _df.EditNumber("Set Trip Point 1 Force Value", 651, (int)data[25], -32768, 32768);
                        case 9:
                            return _df.ToggleEdit(ref data, 883, "input above setpoint", "input below setpoint", 8);
                        case 10:
                            return _df.EditNumber("Set Trip Point 2 Setpoint", 652, (int)data[25], -32768, 32768);
                        case 11:
                            return _df.EditNumber("Set Trip Point 2 Force Value", 653, (int)data[25], -32768, 32768);
                        case 12:
                            return _df.ToggleEdit(ref data, 883, "input above setpoint", "input below setpoint", 9);
                        case 13:
                            return _df.EditNumber("Set High Input Limit Setpoint", HLA2_SP, (int)data[25], -32768, 32768);
                        case 14:
                            return _df.EditNumber("Set High Input Limit Hysteresis", HLA2_HYS, (int)data[25], -32768, 32768);
                    }
                    break;
                case 2:
                    switch(idx)
                    {
                        case 0:
                            return _df.EditInputTypes(ref data, PIC);
                        case 1:
                            return _df.EditNumber("Set new filter time", 27, 0, 0, 32767);
                        case 2:
                            return _df.EditNumber("Set new init scale", 28, 0, -32768, 32767);
                        case 3:
                            return _df.EditNumber("Set new full scale", 29, 0, -32768, 32767);
                        case 4:
                            return _df.EditNumber("Set decimal point location", 30, 0, 0, 4);
                        case 5:
                            droplist = new List<string>();
                            droplist.Add("up scale");
                            droplist.Add("down scale");
                            droplist.Add("one trip point");
                            droplist.Add("two trip points");
                            return _df.EditList(ref data, 884, droplist, 0, 2);
                        case 6:
                            return _df.EditNumber("Set input offset", 832, (int)data[30], -5000, 5000);
                        case 7:
                            return _df.EditNumber("Set Trip Point 1 Setpoint", 654, (int)data[30], -32768, 32768);
                        case 8:
                            return _df.EditNumber("Set Trip Point 1 Force Value", 655, (int)data[30], -32768, 32768);
                        case 9:
                            return _df.ToggleEdit(ref data, 884, "input above setpoint", "input below setpoint", 8);
                        case 10:
                            return _df.EditNumber("Set Trip Point 2 Setpoint", 656, (int)data[30], -32768, 32768);
                        case 11:
                            return _df.EditNumber("Set Trip Point 2 Force Value", 657, (int)data[30], -32768, 32768);
                        case 12:
                            return _df.ToggleEdit(ref data, 884, "input above setpoint", "input below setpoint", 9);
                        case 13:
                            return _df.EditNumber("Set High Input Limit Setpoint", HLA3_SP, (int)data[30], -32768, 32768);
                        case 14:
                            return _df.EditNumber("Set High Input Limit Hysteresis", HLA3_HYS, (int)data[30], -32768, 32768);
                    }
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// idx follows OutputSetup's rows and sub_idx the output, with register offsets of 3 per
        /// output.
        /// </summary>
        List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
        {
            switch (idx)
            {
                case 0:
                    return _df.EditOutputTypes(ref data, DAC1_assign + (3 * sub_idx), MY_ID);
                case 1:
                    return _df.EditNumber("Set output offset", AOut1_off + (3 * sub_idx), 0, -32768, 32767);
                case 2:
                    return _df.EditNumber("Set output range", AOut1_rng + (3 * sub_idx), 0, -32768, 32767);
                case 3:
                    // Bit 15 of the assignment register selects the current range, the same bit
                    // OutputSetup reads.
                    return _df.ToggleEdit(ref data, DAC1_assign + (3 * sub_idx), "4 - 20 mA", "0 - 20 mA", Cal_backB);
                case 4: // O2 Exponent Range
                    return _df.EditNumber("Set O2 Exponent", O2_DAC1_PV_rng + sub_idx, 0, 0, 10);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Mask 120 is 0x78, the same source field AlarmSetup decodes, so the setpoint is edited
        /// with the source's decimal point.
        /// </summary>
        List<DataPair> EditAlarmSetup(int idx, ref short[] data, int sub_idx)
        {
            int a_type;
            switch (idx)
            {
                case 0:
                    a_type = (data[38 + (sub_idx * 3)] & 120) >> 3;
                    return _df.EditNumber("Enter new alarm setpoint", 37 + (sub_idx * 3), AlarmDP(a_type, ref data), -9999, 9999);
                case 1:
                    // Alarm 1's type is fixed. Alarms 2 and 3 go through _df.EditAlarmTypes on
                    // their type word.
                    if (sub_idx == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Fixed as process high on Input 2");
                        return new List<DataPair>();
                    }
                    else
                    {
                        return _df.EditAlarmTypes(ref data, 38 + (sub_idx * 3));
                    }
                case 2:
                    return _df.EditNumber("Enter new alarm hysteresis", 39 + (sub_idx * 3), 0, 9999);
                case 3:
                    // Bit 8 is Smart Alarm; row 5 below uses bit 7, the zero-setpoint block.
                    return _df.ToggleEdit(ref data, 38 + (sub_idx * 3), "disabled", "enabled", 8);
                case 4:
                    return _df.EditNumber("Enter new alarm ON delay", 9150 + sub_idx, 0, 9999);
                case 5:
                    return _df.EditYesNo(ref data, 38 + (3 * sub_idx), 7);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Each calibration dialog gets a map cut down to the blocks it needs, replacing the page's
        /// map instead of adding to StandardMap. With the aux board present (register 10 = 3), idx
        /// 0 opens the aux board calibration.
        /// </summary>
        List<DataPair> EditAIConfiguration(int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            Configurator.Calibration_Forms.frmBrasaTecAIBCalibration dlg2;
            Configurator.Calibration_Forms.frmAIBoardCalibrationPVT dlg3;
            // This applies only to 9120AIB
            if (data[10] == 3)
            {
                switch (idx)
                {
                    case 0:
                        lock(_pollmap)
                        {
                            _pollmap.Clear();
                            _pollmap.Add(100);
                            _pollmap.Add(2100);
                            _pollmap.Add(ADAM_offset1);
                        }
                        UpdatePollmap();
                        dlg3 = new Configurator.Calibration_Forms.frmAIBoardCalibrationPVT(ref data, MY_ID);
                        dlg3.ShowDialog();
                        return new List<DataPair>();
                    case 1:
                        lock(_pollmap)
                        {
                            _pollmap.Clear();
                            _pollmap.Add(100);
                            _pollmap.Add(200);
                            _pollmap.Add(700);
                            _pollmap.Add(800);
                        }
                        UpdatePollmap();
                        dlg2 = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, MY_ID);
                        dlg2.ShowDialog();
                        break;
                    case 2:
                        lock(_pollmap)
                        {
                            _pollmap.Clear();
                            _pollmap.Add(100);
                            _pollmap.Add(200);
                            _pollmap.Add(700);
                            _pollmap.Add(800);
                        }
                        // Full calibration opens only for uberuser; other levels get a warning.
                        if (ll == Configurator.LoginLevel.uberuser)
                        {
                            UpdatePollmap();
                            dlg2 = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, MY_ID);
                            dlg2.ShowDialog();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Full calibration not available", "Factory Calibration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    default:
                        return new List<DataPair>();
                }
            }
            else
            {
                lock(_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(100);
                    _pollmap.Add(200);
                    _pollmap.Add(700);
                    _pollmap.Add(800);
                }
                UpdatePollmap();
                switch (idx)
                {
                    case 0:
                        dlg2 = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, MY_ID);
                        dlg2.ShowDialog();
                        break;
                    case 1:
                        if (ll == Configurator.LoginLevel.uberuser)
                        {
                            dlg2 = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, MY_ID);
                            dlg2.ShowDialog();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Full calibration not available", "Factory Calibration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        break;
                    default:
                        return new List<DataPair>();
                }
            }
            return new List<DataPair>();
        }


        /// <summary>
        /// Uses the same six-register layout as AlternatePID, with sub_idx selecting the set.
        /// </summary>
        List<DataPair> EditAlternatePID(int idx, ref short[] data, int sub_idx)
        {
            int offset = sub_idx * 6;

            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new proportional band", PID_data + offset, 1, -1, 999);
                case 1:
                    return _df.EditNumber("Enter new reset", PID_data + offset + 1, 2, 0, 10);
                case 2:
                    return _df.EditNumber("Enter new rate", PID_data + offset + 2, 2, 0, 10);
                case 3:
                    return _df.EditNumber("Enter new integral preset", PID_data + offset + 3, 0, -100, 100);
                case 4:
                    return _df.EditNumber("Enter new high limit", PID_data + offset + 4, 0, -100, 100);
                case 5:
                    return _df.EditNumber("Enter new low limit", PID_data + offset + 5, 0, -100, 100);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Opens the slave editor for slot idx at 250+3·idx with its current type, port and
        /// address. Only "Slave 1" is offered as a port.
        /// </summary>
        List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            List<string> ports = new List<string>();

            ports.Add("Slave 1");


            Configurator.Editing_Forms.frmEditSlaveInstrumentSetup dlg = new Configurator.Editing_Forms.frmEditSlaveInstrumentSetup(ref data, 250 + (3 * idx), Configurator.Editing_Forms.frmEditSlaveInstrumentSetup.InstrumentType.all, ports, data[250 + (3 * idx)], data[250 + (3 * idx) + 1], data[250 + (3 * idx) + 2]);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return dlg.WriteValues();
            }
            return ret;
        }

        /// <summary>
        /// List positions are the codes RPSSetup decodes, so probe 1 is stored as 0.
        /// </summary>
        List<DataPair> EditRPSSetup(int idx, ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();
            List<string> droplist = new List<string>();
            List<short> droppicks = new List<short>();
            Configurator.frmEditList dlg;

            switch (idx)
            {
                case 0:
                    ret = _df.EditNumber("Enter new mV band", PR_band, 0, 0, 600);
                    break;
                case 1:
                    ret = _df.EditNumber("Enter new delay in minutes", PR_delay, 0, 0, 9999);
                    break;
                case 2:
                    droplist.Add("Probe 1");
                    droplist.Add("Probe 2");
                    dlg = new Configurator.frmEditList(ref data, PR_PRB_sel, -1, 16, droplist);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 3:
                    droplist.Add("highest mV");
                    droplist.Add("lowest mV");
                    droplist.Add("no auto switch");
                    dlg = new Configurator.frmEditList(ref data, PR_PS_mode, -1, 16, droplist);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                case 4:
                    droplist.Add("%C (950 - 1300 mV)");
                    droplist.Add("%O2 (0 - 600 mV)");
                    droplist.Add("mV (0 - 1300 mV)");
                    dlg = new Configurator.frmEditList(ref data, PR_PV_mode, -1, 16, droplist);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = dlg.WriteValues();
                    }
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// idx 0 toggles the enable at 2159, and idx 1–40 edit 9100–9139 (idx 1 is 9100). Anything
        /// higher returns an empty list.
        /// </summary>
        List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            int base_addr = 2100;
            if (idx == 0)
            {
                return _df.ToggleEdit(ref data, base_addr + 59, "no", "yes", 0);
            }
            else
            {
                if (idx < 41)
                {
                    return _df.EditNumber("Enter new offset value", ADAM_offset1 + idx - 1, 1, -50, 50);
                }
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// Adds the blocks the tuning form reads on top of the standard map, including the
        /// accumulators at 400 and both alternate PID blocks, before opening it.
        /// </summary>
        List<DataPair> EditTuningAssistant(int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            StandardMap();
            _pollmap.Add(0);
            _pollmap.Add(100);
            _pollmap.Add(200);
            _pollmap.Add(PO_acc1P);
            _pollmap.Add(800);
            _pollmap.Add(PID_data);
            _pollmap.Add(9300);
            UpdatePollmap();

            Configurator.Tuning.frmTuningAssistant dlg = new Configurator.Tuning.frmTuningAssistant(ref data, MY_ID);
            dlg.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// Returns register 15, which EditFurnaceSetup toggles between °F and °C.
        /// </summary>
        public override short Degree(Configurator.Controller c)
        {
            return c.data[Cal_backB];
        }
        #endregion

        /// <summary>
        /// Builds the extra live rows for a controller: alarm state, readings for the PVT type, a
        /// mode 20 readout on the host RS-232 port, and active relay outputs. Rows carry a register
        /// so EditDataEx can act on a click.
        /// </summary>
        public override Configurator.DataEx DisplayDataEx(Configurator.Controller c)
        {
            Configurator.DataEx ret = new Configurator.DataEx();

            if (c.data[Alarm_word] != 0)
            {
                // Bit 0 shows End of Cycle carrying Alarm_word, which EditDataEx acknowledges. Any
                // other set bit shows plain ALARM.
                if (Convert.ToBoolean(c.data[Alarm_word] & 0x1))
                {
                    ret.data_ex.Add(new DataPair("End of Cycle", "", Alarm_word, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Red;
                }
                else
                {
                    ret.data_ex.Add(new DataPair("ALARM", "", System.Drawing.Color.Red));
                }
            }
            switch ((PVT9120Type)c.data[AIB_instA])
            {
                case PVT9120Type.carbon:
                    // The %C value is stored in hundredths, so 85 shows as 0.85.
                    ret.data_ex.Add(new DataPair("%C", (c.data[Process_var] / 100d).ToString("0.00"), Process_var, 0));
                    ret.data_ex.Add(new DataPair("Temp", c.data[Sec_Process_var].ToString(), Sec_Process_var, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Red;
                    ret.data_ex.Add(new DataPair("CO Factor", c.data[CO_factor].ToString(), CO_factor, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Teal;
                    break;
                case PVT9120Type.dewpoint:
                    ret.data_ex.Add(new DataPair("Dewpoint", c.data[Process_var].ToString(), Process_var, 0));
                    ret.data_ex.Add(new DataPair("Temp", c.data[701].ToString(), 701, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Red;
                    ret.data_ex.Add(new DataPair("H Factor", c.data[H_factor].ToString(), H_factor, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Blue;
                    break;
                case PVT9120Type.oxygen:
                    // Probe_MV is divided by 10 in integer arithmetic, so the tenth is dropped;
                    // the millivolts PV below is treated the same way.
                    ret.data_ex.Add(new DataPair("Sensor mV", (c.data[Probe_MV] / 10).ToString(), Probe_MV, 0));
                    ret.data_ex.Add(new DataPair("Sensor TC", c.data[Sec_Process_var].ToString(), Sec_Process_var, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Red;
                    break;
                case PVT9120Type.millivolts:
                    ret.data_ex.Add(new DataPair("Sensor mV", (c.data[Process_var] / 10).ToString(), Process_var, 0));
                    ret.data_ex.Add(new DataPair("Sensor TC", c.data[Sec_Process_var].ToString(), Sec_Process_var, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Red;
                    // Pump status is bit 0 of register 31.
                    ret.data_ex.Add(new DataPair("Pump:", _df.BinaryString(c.data[S_pump_status], 0, "ON", "off"), S_pump_status, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.Black;
                    break;
                case PVT9120Type.simple_nitrider:
                    // Register 248 below 1 is read as failed communication for the hydrogen value.
                    if (c.data[248] < 1)
                    {
                        ret.data_ex.Add(new DataPair("H2", "bad coms", Hydrogen, 0));
                    }
                    else
                    {
                        // The H2 value is stored in hundredths, so 235 shows as 2.35%.
                        ret.data_ex.Add(new DataPair("H2", (c.data[Hydrogen] / 100d).ToString("0.00") + "%", Hydrogen, 0));
                    }
                    break;
                case PVT9120Type.probe_redundancy:
                    if (c.data[PR_PRB_sel] == 0)
                    {
                        ret.data_ex.Add(new DataPair("Probe 1", "Selected", PR_PRB_sel, 0));
                    }
                    else
                    {
                        ret.data_ex.Add(new DataPair("Probe 2", "Selected", PR_PRB_sel, 0));
                    }
                    // ps is the redundant probe state that the timer and alert checks below
                    // compare against.
                    int ps = c.data[PR_New_state];
                    // Digital input 1 outranks input 2, which outranks manual mode 2, so at most
                    // one forcing reason is shown.
                    if ((c.data[INT_EVT_IN] & 0x1) == 1)
                    {
                        ret.data_ex.Add(new DataPair("Selection forced", "digital input 1", INT_EVT_IN, 0));
                    }
                    else if ((c.data[INT_EVT_IN] & 0x2) == 0x2)
                    {
                        ret.data_ex.Add(new DataPair("Selection forced", "digital input 2", INT_EVT_IN, 0));
                    }
                    else if (c.data[PR_PS_mode] == 2)
                    {
                        ret.data_ex.Add(new DataPair("Selection forced", "User Controlled", PR_PS_mode, 0));
                    }

                    // While PR_timer runs, a pending switch is shown only when the timer is above
                    // 1 and the target probe is not already selected.
                    if (c.data[PR_timer] > 0)
                    {
                        // In highest-mV mode, states 4 and 5 move to probe 1 and other states to
                        // probe 2. In lowest-mV mode, states 7 and 8 move to probe 1.
                        if (c.data[PR_PS_mode] == 0)
                        {
                            if (ps == 4 || ps == 5)
                            {
                                if (c.data[PR_timer] > 1 && c.data[PR_PRB_sel] != 0)
                                {
                                    ret.data_ex.Add(new DataPair("Selection changing", "to probe 1 in " + Configurator.Global.FormatMinSec(c.data[PR_timer]), PR_PS_mode, 0));
                                }
                            }
                            else if (c.data[PR_timer] > 1 && c.data[PR_PRB_sel] != 1)
                                {
                                    ret.data_ex.Add(new DataPair("Selection changing", "to probe 2 in " + Configurator.Global.FormatMinSec(c.data[PR_timer]), PR_PS_mode, 0));
                                }
                        }
                        else if (c.data[PR_PS_mode] == 1)
                        {
                            if (ps == 7 || ps == 8)
                            {
                                if (c.data[PR_timer] > 1 && c.data[PR_PRB_sel] != 0)
                                {
                                    ret.data_ex.Add(new DataPair("Selection changing", "to probe 1 in " + Configurator.Global.FormatMinSec(c.data[PR_timer]), PR_PS_mode, 0));
                                }
                            }
                            else if (c.data[PR_timer] > 1 && c.data[PR_PRB_sel] != 1)
                                {
                                    ret.data_ex.Add(new DataPair("Selection changing", "to probe 2 in " + Configurator.Global.FormatMinSec(c.data[PR_timer]), PR_PS_mode, 0));
                                }
                        }
                    }
                    else
                    {
                        // With no timer running, states 1–11 may add a row. States 4, 5, 7 and 8
                        // have no text and add nothing.
                        if (ps > 0 && ps < 12)
                        {
                            switch (c.data[PR_New_state])
                            {
                                case 1:
                                    ret.data_ex.Add(new DataPair("PR Alert", "Both IN < 950 mV", PR_New_state, 0));
                                    break;
                                case 2:
                                    ret.data_ex.Add(new DataPair("PR State", "Inputs in band", PR_New_state, 0));
                                    break;
                                case 3:
                                case 6:
                                    ret.data_ex.Add(new DataPair("PR Alert", "Out of band condition detected", PR_New_state, 0));
                                    break;
                                case 9:
                                    ret.data_ex.Add(new DataPair("PR Alert", "IN1 > 1300 mV", PR_New_state, 0));
                                    break;
                                case 10:
                                    ret.data_ex.Add(new DataPair("PR Alert", "IN2 > 1300 mV", PR_New_state, 0));
                                    break;
                                case 11:
                                    ret.data_ex.Add(new DataPair("PR Alert", "Both IN > 1300 mV", PR_New_state, 0));
                                    break;
                            }
                        }
                    }

                    break;
            }

            switch (c.data[6])
            {
                case 20:
                    // Voltage from register 100 and current from 101 are both in hundredths, so
                    // 1234 shows 12.34.
                    ret.data_ex.Add(new DataPair("Sorensen (" + _df.BinaryString(c.data[SGA_LOCAL], 0, "local", "remote") + "):", (c.data[SGA_data] / 100d).ToString("0.00") + "V, " + (c.data[MEAS_I] / 100d).ToString("0.00") + "A", SGA_data, 0));
                    ret.data_ex[ret.data_ex.Count - 1].forecolor = System.Drawing.Color.DarkViolet;
                    break;
            }
            // Masking with 0xffff turns a negative register into its 16-bit pattern, so the right
            // shifts reach zero after at most 16 steps.
            int output_word = c.data[Relay_states] & 0xffff;
            int idx = 0;
            ret.output_events.Add(new DataPair("OUTPUTS", ""));
            // Each set bit i adds a row named from the controller's output_events, or "Event i"
            // when that name is empty. Bits at or beyond the descriptor count are not scanned. For
            // example, word 0b101 lists events 0 and 2.
            while (output_word != 0 && idx < c.output_events.Count)
            {
                if ((output_word & 1) == 1)
                {
                    if (c.output_events.Count > idx)
                    {
                        if (c.output_events[idx].Length > 0)
                        {
                            ret.output_events.Add(new DataPair(c.output_events[idx] + " [" + idx.ToString() + "]", idx.ToString()));
                        }
                        else
                        {
                            ret.output_events.Add(new DataPair("Event " + idx.ToString(), idx.ToString()));
                        }
                    }
                    else
                    {
                        ret.output_events.Add(new DataPair("Event " + idx.ToString(), idx.ToString()));
                    }
                }

                idx++;
                output_word = output_word >> 1;
            }
            return ret;
        }

        /// <summary>
        /// Copies registers 2100–2199, which hold AuxAnalogInput's values, module data and format
        /// codes.
        /// </summary>
        public override List<short> AuxAnalogInputData(Configurator.Controller c)
        {
            List<short> ret = new List<short>();

            int base_addr = 2100;
            for (int i = 0; i < 100; i++)
            {
                ret.Add(c.data[base_addr + i]);
            }
            return ret;
        }

        /// <summary>
        /// Loop 1 limits depend on the PVT type. Loop 2 uses Sec_Setpoint with 0 decimals and the
        /// values 4000 and −300. Simple nitrider opens no setpoint editor.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            Configurator.frmEditNumber edit_sp = null;

            switch ((PVT9120Type)data[AIB_instA])
            {
                case PVT9120Type.carbon:
                    switch (loop)
                    {
                        case 1:
                            edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Setpoint, 2, 40);
                            break;
                        case 2:
                            edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Sec_Setpoint, 0, Inst_calc, -300);
                            break;
                    }
                    break;
                case PVT9120Type.dewpoint:
                    switch (loop)
                    {
                        case 1:
                            // For dewpoint, register 15 equal to 1 gives the setpoint one decimal;
                            // otherwise it has none.
                            if (data[Cal_backB] == 1)
                            {
                                edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Setpoint, 1, 1000);
                            }
                            else
                            {
                                edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Setpoint, 0, 1000);
                            }
                            break;
                        case 2:
                            edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Sec_Setpoint, 0, Inst_calc, -300);
                            break;
                    }
                    break;
                case PVT9120Type.oxygen:
                    switch (loop)
                    {
                        case 1:
                            edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Setpoint, 1, 100);
                            break;
                        case 2:
                            edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Sec_Setpoint, 0, Inst_calc, -300);
                            break;
                    }
                    break;
                case PVT9120Type.millivolts:
                case PVT9120Type.probe_redundancy:
                case PVT9120Type.dual_loop:
                case PVT9120Type.test:
                    switch (loop)
                    {
                        case 1:
                            edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Setpoint, 0, Inst_calc, -300);
                            break;
                        case 2:
                            edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Sec_Setpoint, 0, Inst_calc, -300);
                            break;
                    }
                    break;
                case PVT9120Type.simple_nitrider:
                    return;
                default:
                    // Codes without a case edit loop 1's setpoint whatever loop was asked.
                    edit_sp = new Configurator.frmEditNumber("Edit Setpoint", Setpoint, 0, Inst_calc, -300);
                    break;
            }
            if (edit_sp != null)
            {
                edit_sp.ShowDialog();
            }
        }

        /// <summary>
        /// Position 0 is manual and 1 auto, so auto_man 0 means manual, the state EditOutput
        /// checks.
        /// </summary>
        public override void EditAutoManual(ref short[] data, int loop)
        {
            List<string> droplist = new List<string>();
            Configurator.frmEditList edit_list = null;

            droplist.Add("manual");
            droplist.Add("auto");

            if (loop == 1)
            {
                edit_list = new Configurator.frmEditList(ref data, auto_man, -1, 0, droplist);
            }
            else
            {
                edit_list = new Configurator.frmEditList(ref data, Sec_auto_man, -1, 0, droplist);
            }
            edit_list.ShowDialog();
        }

        /// <summary>
        /// The output opens for editing only while that loop is in manual (auto/manual register 0).
        /// Otherwise nothing happens.
        /// </summary>
        public override void EditOutput(ref short[] data, int loop)
        {
            Configurator.frmEditNumber edit_output = null;

            if (loop == 1)
            {
                if (data[auto_man] == 0)
                {
                    edit_output = new Configurator.frmEditNumber("Edit Output", Control_out, 40.96, 100, -100);
                    edit_output.ShowDialog();
                }
            }
            else
                if (data[Sec_auto_man] == 0)
            {
                edit_output = new Configurator.frmEditNumber("Edit Output", Sec_Control_out, 40.96, 100, -100);
                edit_output.ShowDialog();
            }
        }

        /// <summary>
        /// Picks the action from the first register on the clicked row. CO and H factors open a
        /// number editor, and the End of Cycle row writes 0 to register 13 when the active device
        /// holds 2 there.
        /// </summary>
        public override void EditDataEx(DataPair _dp)
        {
            Configurator.frmEditNumber edit_num = null;
            Configurator.Editing_Forms.frmEditSoak edit_soak = null;
            if (_dp.mb.Count > 0)
            {
                switch (_dp.mb[0])
                {
                    case CO_factor:
                        edit_num = new Configurator.frmEditNumber("Edit CO Factor", CO_factor, 0, Inst_calc, -300);
                        break;
                    case H_factor:
                        edit_num = new Configurator.frmEditNumber("Edit H Factor", H_factor, 0, Inst_calc, -300);
                        break;
                    case Alarm_word:
                        if (_dp.name == "End of Cycle")
                        {
                            if (Configurator.Global.I.ActiveDevice.data[13] == 2)
                            {
                                List<short> w = new List<short>();
                                w.Add((short)0);
                                Configurator.Global.I.DC.ConfirmRequest(13, w);
                            }
                        }
                        break;
                }
            }

            if (edit_num != null)
            {
                edit_num.ShowDialog();
            }
            else if (edit_soak != null)
            {
                edit_soak.ShowDialog();
            }
        }


        /// <summary>
        /// Only rows 4 and 6 (relays 5 and 7) open the relay selector, and row 8, the timer row,
        /// opens the timer editor. Any other relay shows a fixed message.
        /// </summary>
        List<DataPair> EditRelayAssignment(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 4: //CONTROLxRELAY4_ASSIGNMENT
                        Configurator.Editing_Forms.frmRelaySelect dlg = new Configurator.Editing_Forms.frmRelaySelect(ref data, data[product_ID], idx, Relay1_assign);
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            return dlg.WriteData();
                        }
                        break;
                case 6: //CONTROLxRELAY6_ASSIGNMENT
                        dlg = new Configurator.Editing_Forms.frmRelaySelect(ref data, data[product_ID], idx, Relay1_assign);
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            return dlg.WriteData();
                        }
                        break;
                case 8:
                    Configurator.frmEditNumber dlg2 = new Configurator.frmEditNumber("Edit Timer (mintues)", Timed_event_time, 0, 32767, 0);
                    dlg2.ShowDialog();
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("Selected relay assignment is fixed.");
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// Rows 0–2 pick off or loop 1–3. Rows 3–8 edit offsets and delays, relying on the nine
        /// registers lying in row order.
        /// </summary>
        List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            List<string> droplist;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    droplist = new List<string>();
                    droplist.Add("Off");
                    droplist.Add("Loop 1");
                    droplist.Add("Loop 2");
                    droplist.Add("Loop 3");
                    return _df.EditList(ref data, SL_RT_enable1 + idx, droplist, -1, 16);
                default:
                    return _df.EditNumber("Enter new offset value", SL_RT_enable1 + idx, 0, -32768, 32767);
            }
        }

        List<DataPair> EditInstrumentCalcaultions()
        {
            lock(_pollmap)
            {
                _pollmap.Clear();
                _pollmap.Add(0);
                _pollmap.Add(100);
                _pollmap.Add(600);
                _pollmap.Add(600);
                _pollmap.Add(600);
                _pollmap.Add(600);
                _pollmap.Add(600);
                _pollmap.Add(600);
            }
            UpdatePollmap();

            return EditInstrumentCalculations(1, ref Configurator.Global.I.ActiveDevice.data);
        }

        /// <summary>
        /// Row 0 edits the calculation time, 0–10000. Row 1 reads the calculation text, runs the
        /// editor and writes the result back.
        /// </summary>
        List<DataPair> EditInstrumentCalculations(int idx, ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new offset value", Inst_calc_enable, 0, 0, 10000);

                case 1:
                    // Sixteen 100-register requests from 4000 refresh the text through frmWait
                    // before the editor opens.
                    List<Configurator.Editing_Forms.Request> req = new List<Configurator.Editing_Forms.Request>();
                    for (int i = 0; i < 16; i++)
                    {
                        req.Add(new Configurator.Editing_Forms.Request(Inst_calc + (i * 100), 100));
                    }
                    Configurator.Editing_Forms.frmWait w = new Configurator.Editing_Forms.frmWait(req);
                    w.ShowDialog();

                    short[] char_array = new short[16];
                    string[] lines = new string[50];
                    int count = 0;
                    // The text is 50 lines of 16 registers from 4000. count ends at the last
                    // non-empty line, so blank lines before it are kept and an all-blank text
                    // still gives one line.
                    for (int j = 0; j < 50; j++)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            char_array[i] = Configurator.Global.I.ActiveDevice.data[Inst_calc + (j * 16) + i];
                        }
                        lines[j] = CharacterConverter.Convert(char_array);
                        if (lines[j].Length > 0)
                        {
                            count = j;
                        }
                    }

                    string[] use_lines = new string[count + 1];
                    for (int i = 0; i < use_lines.Length; i++)
                    {
                        use_lines[i] = lines[i];
                    }
                    InstrumentCalculation.Editor dlg = new InstrumentCalculation.Editor(use_lines, data[Inst_calc_enable]);
                    dlg.ShowDialog();
                    if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        req.Clear();
                        List<short> values = new List<short>();
                        use_lines = dlg.GetLines();

                        // Each edited line is converted back to 16 registers at 4000 + 16i.
                        for (int i = 0; i < use_lines.Length; i++)
                        {
                            values = CharacterConverter.Convert(use_lines[i], 16);

                            req.Add(new Configurator.Editing_Forms.Request(Inst_calc + (i * 16), values));
                        }

                        values.Clear();
                        for (int i = 0; i < 16; i++)
                        {
                            values.Add(0);;
                        }
                        for (int i = use_lines.Length; i < 50; i++)
                        {
                            req.Add(new Configurator.Editing_Forms.Request(Inst_calc + (i * 16), values));
                        }
                        w = new Configurator.Editing_Forms.frmWait(req);
                        w.ShowDialog();
                    }
                    break;
            }
            return ret;
        }
        
        /// <summary>
        /// Backup reads blocks 0–900 in steps of 100, plus 1000, 1400, 2100, 3000, 9100 and both
        /// alternate PID blocks.
        /// </summary>
        public override List<int> BackupPoll()
        {
            List<int> ret = new List<int>();

            for (int i = 0; i < 10; i++)
            {
                ret.Add(i * 100);
            }

            ret.Add(1000);
            ret.Add(1400);
            ret.Add(2100);
            ret.Add(3000);
            ret.Add(ADAM_offset1);
            ret.Add(PID_data);
            ret.Add(9300);

            return ret;
        }

        /// <summary>
        /// Restores skip the port and network registers shown on the communications page (1–6, 9,
        /// 10, 14 and 914–925), along with registers 7 and 8.
        /// </summary>
        public override List<int> DoNotRestore()
        {
            List<int> ret = new List<int>();

            ret.Add(14);
            ret.Add(5);
            ret.Add(1);
            ret.Add(3);
            ret.Add(9);
            ret.Add(7);
            ret.Add(6);
            ret.Add(2);
            ret.Add(4);
            ret.Add(10);
            ret.Add(8);

            for (int i = 0; i < 12; i++)
            {
                ret.Add(914 + i);
            }

            return ret;
        }

        /// <summary>
        /// Builds a readable settings listing by calling the page builders section by section under
        /// blue headings. Those builders also change _pollmap as they run.
        /// </summary>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> ret = new List<DataPair>();

            AddToList(ref ret, new DataPair("Revision", "", System.Drawing.Color.Blue));
            // The revision is data[0] / 100, so 124 shows as 1.24.
            AddToList(ref ret, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100).ToString("0.00"), 0, data[0]));
            for (int i = 0; i < 2; i++)
            {
                AddToList(ref ret, new DataPair("PID Loop " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref ret, PIDSetup(ref data, i));
            }

            AddToList(ref ret, new DataPair("Probe Setup", "", System.Drawing.Color.Blue));
            AddToList(ref ret, ProbeSetup(ref data));

            AddToList(ref ret, new DataPair("Furnace Setup", "", System.Drawing.Color.Blue));
            AddToList(ref ret, FurnaceSetup(ref data));

            AddToList(ref ret, new DataPair("Port Setup", "", System.Drawing.Color.Blue));
            AddToList(ref ret, PortSetup(ref data));

            AddToList(ref ret, new DataPair("Instrument Setup", "", System.Drawing.Color.Blue));
            AddToList(ref ret, InstrumentSetup(ref data));

            for (int i = 0; i < 3; i++)
            {
                AddToList(ref ret, new DataPair("Input " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref ret, InputSetup(ref data, i));
            }

            for (int i = 0; i < 2; i++)
            {
                AddToList(ref ret, new DataPair("Output " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref ret, OutputSetup(ref data, i));
            }

            for (int i = 0; i < 3; i++)
            {
                AddToList(ref ret, new DataPair("Alarm " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref ret, AlarmSetup(ref data, i));
            }

            AddToList(ref ret, new DataPair("Auxiliary Setpoint Configuration", "", System.Drawing.Color.Blue));

            // num_inst (25) alternate sets, one for each entry of the Alt PID submenu.
            for (int i = 0; i < num_inst; i++)
            {
                AddToList(ref ret, new DataPair("Alternate PID " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref ret, AlternatePID(ref data, i));
            }
            AddToList(ref ret, new DataPair("ADAM Offset", "", System.Drawing.Color.Blue));
            AddToList(ref ret, ADAMOffset(ref data));

            AddToList(ref ret, new DataPair("Auxiliary Setpoint Configuration", "", System.Drawing.Color.Blue));
            AddToList(ref ret, AuxSPConfig(ref data));
            return ret;
        }

        /// <summary>
        /// Appends every row of a builder's output to the listing, keeping their order.
        /// </summary>
        void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            foreach (DataPair dp in add)
            {
                receive.Add(dp);
            }
        }

        void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }
    }

}
