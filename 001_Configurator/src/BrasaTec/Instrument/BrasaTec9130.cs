/*
 * Maps the register layout of one controller model onto the configurator's menus, editors, recipe
 * commands and backup list. The constants name register addresses, and every data array passed in
 * is indexed directly by those addresses, so data[PV_SW_state] is register 245. GetMenuDetails
 * picks a page builder by menu index, and each builder turns registers into DataPair rows (label,
 * text, register, raw value); most builders also rebuild the shared _pollmap with StandardMap, add
 * their own blocks and call UpdatePollmap. EditMenuItem passes the same menu index and the chosen
 * row position to a matching editor, and recipe and generic-table methods write through
 * Configurator.Global.I.DC.ConfirmRequest, often via the shared _w list. Backup joins the page
 * builders' rows, so the caption order set in the constructor ties all three switches together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrasaTec.Instrument;
using BrasaTec.Recipe;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// This class encodes and decodes Modbus data for a BrasaTec9130
    /// </summary>
    public class BrasaTec9130 : InstrumentBase
    {
        // new CAL.bin format  2011/04/06

        public const int MY_ID = 9130, // unique

                            num_inst = 25,
                            Televac = 11,
                            AIB_instA = 12,
                            Cal_backA = 13,
                            QDAC_base = 19,
                            PIC = 26,    // reserved modbus device number used by everybody


                            recipe_steps = 24,
                            poll_size = 100,

                            tc_count = 32,                  // for upgraded 9110 and 9130 5/04

                            INPUT_EVENTS = 32,                // in addition to the OUTPUT event bits
                                                          // 16 bits here and 16 in the block below
                            OUTPUT_EVENTS = 16,               // event output bits 0 to 15

                            rel_no = 0,                       // auto-in-man relay
                            baudC = 1,
                            modeC = 2,
                            baudD = 3,
                            modeD = 4,
                            baudB = 5,
                            modeB = 6,
                            baudF = 7,
                            modeF = 8,
                            baudE = 9,
                            modeE = 10,                    // com ports

                          No_tune_pts = 11,                   // is no_points
                          cascade_mode = 13,
                          our_addr = 14,
                                                        // BrasaTec AI board size
                          degree = 15,                    // hold here for opcodes

                          IN1_type = 16,
                              AD1_fil_time = 17,
                                  IN1_Init_scale = 18,
                                      IN1_Full_scale = 19,
                                          IN1_DP = 20,
                                      IN2_type = 21,
                                          AD2_fil_time = 22,
                                              IN2_Init_scale = 23,
                                                  IN2_Full_scale = 24,
                                                  IN2_DP = 25,
                                              IN3_type = 26,
                                                  AD3_fil_time = 27,
                                                      IN3_Init_scale = 28,
                                                          IN3_Full_scale = 29,
                                                          IN3_DP = 30,
                                                        // end BrasaTec AI board

                          CC_SP_LL = 32,
                          CC_SP_UL = 33,
                              CC_LR_end = 34,
                                  CC_UR_end = 35,

                          Alarm_polarity = 36,              // alarms and event outputs, 2002/05/16

                              Alarm1_setpt = 37, // let these be the low addresses 1 2 3
                                  Alarm1_type = 38, // same as above... "type" includes hysteresis
                              Alarm1_hys = 39,
                                  Alarm2_setpt = 40,
                              Alarm2_type = 41,
                          Alarm2_hys = 42,
                              Alarm3_setpt = 43,
                                  Alarm3_type = 44,
                          Alarm3_hys = 45,
                                  Prop_band = 46, // the following two are 'back to back' in this order for loop selection
                              Reset = 47,
                                  Rate = 48, // for now the '2' params are not PW settable
                              Cycle_time = 49,
                                  Control_out = 50,

                          Sec_Prop_band = 51,
                              Sec_Reset = 52,
                                  Sec_Rate = 53,
                              Sec_Cycle_time = 54,
                                  Sec_Control_out = 55,

                          PIC_Que_status = 61,  // except product this is the statat from PIC

                          DAC1_assign = 67,
                              AOut1_off = 68,
                                  AOut1_rng = 69,
                              DAC2_assign = 70,
                                  AOut2_off = 71,
                                  AOut2_rng = 72,
                              WEB_CH_enable = 83,                // after 8 relays

                            Relay1_assign = 84,
                            Relay2_assign = 85,
                            Relay3_assign = 86,                   // program run
                            Relay4_assign = 87,
                            Relay5_assign = 88,
                            Relay6_assign = 89,
                            Relay7_assign = 90,
                            Relay8_assign = 91,                 // hold and recocde done

                          Dig_IN_usage = 98,                // this guy now has control over which event needs 1+2

                        // these 'program 24' things are of no concern here but get written down for backup purposes

                          PROG24_size = 99,
                          prog_loop_data1 = 100,

                          // desired PV's and readings
                          PV_man = 124,
                               PV_expo = 125,                   // PV is thus an 8.8 number
                          Process_var = 126,
                           PV_DP = 127,
                          Setpoint = 128,
                              auto_man = 129,
                          output_percent = 130,

                          Sec_Process_var = 131,
                          Sec_PV_DP = 132,
                          Sec_Setpoint = 133,
                              Sec_auto_man = 134,
                          Sec_output_percent = 135,

                          Timer_PV_H = 136,
                              Timer_PV_M = 137,
                          Timer_PV_sec = 138,
                              Timer_SP_H = 139,
                          Timer_SP_M = 140,       // do not update auto man when in SP PWR DN

                          Alarm_word = 141,


                            INT_EVT_IN = 175,                     // every event in that was 'created' by this instrument
                          INT_EVT_RLY = 176,                    // and what goes out

                          CJ_temperature = 177,                      // AI board CJ temp

                          EVT_one_cntr = 183,
                           EVT_one_CNTS = 184,

                          Event_Time = 185,

                          error_page = 186,
                              com_stat = 187,

                              System_error = 199,                       // error on power up among other things


                          baudA = 216,
                              modeA = 217,                          // serial port 3

                          integral_preset = 220, // some new additions here Febuary 2002

                          Control_low_limit = 221,    // and therefore its not a integer number
                              Control_high_limit = 222,
                              Control_mode = 223,
                          Sec_integral_preset = 224,
                              Sec_Control_low_limit = 225,
                              Sec_Control_high_limit = 226,
                              Sec_Control_mode = 227,

                          PROBE_test = 233,

                          DAC_out1 = 234,
                              DAC_out2 = 235,

                            AD1_set_range = 236,                // set the range for PW cal
                          AD2_set_range = 237,
                          AD3_set_range = 238,
                                      cal_port = 239,
                              cal_enable = 240,
                                  cal_F_man = 241,      // used to be spa man
                          cal_F_expo = 242,     // used to be the non existant spa expo
                          cal_request = 243,    // was never used but now it shall

                          PV_SW_state = 245,                                   // combined recipe


                          PIC_com_stat = 249,
                              Inst_SU = 250,





                              PVT_name = 340,         // which instrument this is
                              PV1_name = 350,         // 350 351 etc
                              PV2_name = 360,
                              PV3_name = 370,

                              PO_acc1P = 400, // the three low bytes
                                  PO_acc2P = 403,
                                  PO_acc3P = 406,

                              PO_acc1 = 409, // the three low bytes
                                  PO_acc2 = 412,
                                  PO_acc3 = 415,


                          pass_code = 442,                        // master passcode
                          ser_num = 444,

                              ser_num_write = 453,  // 20 words or 40 characters plus one

                              PID_1_SW_1 = 460,                   // rename POINTs for easier reading
                          PID_1_SW_2 = 461, // last word for PID sw points 2001/01/19

                            PID_1_state = 464,
                              PID_2_SW_1 = 465,                   // loop 2 sw points

                            PID_2_SW_2 = 466,
                                  PID_2_state = 469,

                          TC_CK_SRC = 475,
                              TC_CK_BND = 476,
                              TC_CK_OFF2 = 477,
                              TC_CK_OFF3 = 478,
                              tune_PID_PB_UD = 480,
                              tune_PID_Reset_UD = 481,
                              tune_PID_Rate_UD = 482,
                          tune_PID_PB_CD = 483,
                          tune_PID_Reset_CD = 484,
                             tune_PID_Rate_CD = 485,
                              tune_PID_PB_OD = 486,
                          tune_PID_Reset_OD = 487,
                              tune_PID_Rate_OD = 488,
                                  tune_PI_PB = 489,
                              tune_PI_Reset = 490,
                          LP_SP_LL = 491,
                              LP_SP_UL = 492,
                          Sec_LP_SP_LL = 493,
                              Sec_LP_SP_UL = 494,                     // for BCU / APC furnace 2001/03/13

                        mode_250 = 497,                   // Febuary 2001 some CLnet stuff
                              mode_250_tmr = 498,
                              system_err_tmr = 499,
                              tm_year = 514,
                          tm_mon = 515,
                              tm_mday = 516,
                          tm_wday = 517,
                              tm_hour = 518,
                          tm_min = 519,
                              tm_sec = 520,
                          COM_statX = 550,                         // 550 - 550+25 in byte form

                        // alarm phase delay stuff

                              LP1_min_FWD_ON = 610,
                          LP1_min_FWD_OFF = 611,
                              LP1_min_REV_ON = 612,
                          LP1_min_REV_OFF = 613,
                              LP2_min_FWD_ON = 614,
                          LP2_min_FWD_OFF = 615,
                              LP2_min_REV_ON = 616,
                          LP2_min_REV_OFF = 617,

                          TCR_band = 631,
                              TCR_delay = 632,
                              TCR_timer = 633,
                              TCR_AL_con = 634,
                          TCR_TC_sel = 635,
                              TCR_ALM_LED = 636,
                              TCR_TCS_mode = 637,
                          TCR_Old_state = 638,
                              TCR_New_state = 639,

                          OSL_gain1 = 640, // were the new one core as solitron appilcations
                              OSL_gain2 = 641,

                          IN1_TP1_SP = 646,
                              IN1_TP1_FV = 647,
                          IN1_TP2_SP = 648,
                              IN1_TP2_FV = 649,

                          IN2_TP1_SP = 650,
                              IN2_TP1_FV = 651,
                          IN2_TP2_SP = 652,
                              IN2_TP2_FV = 653,

                          IN3_TP1_SP = 654,
                              IN3_TP1_FV = 655,
                          IN3_TP2_SP = 656,
                              IN3_TP2_FV = 657,                       // end of other 'solitron' '

                        Inst_calc_enable = 659,                  // stuff added in 2005 / 06 / 15

                        IN1_value = 700, // same as definitions in generic instrument pollmaps
                                  IN2_value = 701,
                                  IN3_value = 702,
                              AD1_Float = 704,
                                  AD2_Float = 706,
                                  AD3_Float = 708,                 // Solitron inputs

                          SL_PV1 = 729,                           // generic things
                              SL_PV2 = 730,
                              SL_PV3 = 731,
                                  SL_PV4 = 732,
                              SL_PV5 = 733,
                                  SL_PV6 = 734,
                          SL_PV7 = 735,
                              SL_PV8 = 736,
                                  SL_PV9 = 737,
                          SL_PV10 = 738,
                              SL_PV11 = 739,
                                  SL_PV12 = 740,                      // 12 of them

                        web_pnum = 741,                   // week 6
                              web_pnum1 = 742,
                              web_pnum2 = 743,
                              web_pnum3 = 744,

                        Total_run_min = 750,                     // week 8 hour meters
                              Total_run_day = 751,
                          Total_prog_min0 = 752,
                              Total_prog_day0 = 753,
                          Total_prog_min1 = 754,
                              Total_prog_day1 = 755,

                          UTC_IP_addr = 800,      // what to add to time()-TZ from the '70 UTC' to get local
                                UTC_zone = 804,
                              UTC_up_int = 805,       // update interval, 0 is off, set it
                          UTC_update = 806,       // write 1 to update
                              UTC_result = 807,       // the server response

                          tune_ptr = 824,   // gui addition 2006/04/05
                                tune_act = 825,
                            tune_stage = 826,
                              tune_KU = 827,
                                  tune_PU = 828,
                            tune_delta = 829,

                        IN1_OFFSET = 830,                        // new 2006/04/05
                                  IN2_OFFSET = 831,
                                  IN3_OFFSET = 832,

                        Adav_security = 872,                        // Average of 10, see Adav_play at 3590

                          Event_Time_MS = 880,

                        open_TC1 = 882, // new offsets 2004/08/02 and the new filter states
                                  open_TC2 = 883,
                                  open_TC3 = 884,
                              Input1_err = 886,
                                  Input2_err = 887,
                              Input3_err = 888,

                          cal_diff = 890,
                              cal_target = 892,
                              cal_command = 894,
                          cal_stage = 895,
                              cal_count = 896,
                          cal_dly_tmr = 897,

                          calc_task_seq = 899,                     // calc feature

                        product_ID = 900,
                              err_log = 901,

                         // Web page hacker savety try

                        Hacker = 905,
                                  Web_code0 = 906,
                                      Web_code1 = 907,
                                          currSession = 908,
                                  Set_Fact_Def = 909,

                                IP_addr = 914,               // IP and subnets, IPv4 has eight of these guys
                              IP_mask = 918,
                                  IP_gate = 922,

                              modE_timer = 927,
                                  modE_timer1 = 928,
                              modE_timer2 = 929,
                                  server_states = 930,

                              AD1_R0_zero = 940,
                                  AD1_R0_span = 941,
                                  AD1_R1_zero = 942,
                                  AD1_R1_span = 943,
                                  AD1_R2_zero = 944,
                                  AD1_R2_span = 945,
                                  AD1_R3_zero = 946,
                                  AD1_R3_span = 947,
                              AD2_R0_zero = 948,
                                  AD2_R0_span = 949,
                                  AD2_R1_zero = 950,
                                  AD2_R1_span = 951,
                                  AD2_R2_zero = 952,
                                  AD2_R2_span = 953,
                                  AD2_R3_zero = 954,
                                  AD2_R3_span = 955,
                              AD3_R0_zero = 956,
                                  AD3_R0_span = 957,
                                  AD3_R1_zero = 958,
                                  AD3_R1_span = 959,
                                  AD3_R2_zero = 960,
                                  AD3_R2_span = 961,
                                  AD3_R3_zero = 962,
                                  AD3_R3_span = 963,
                              AD1_JMP_zero = 964,
                                  AD1_JMP_span = 965,
                              AD2_JMP_zero = 966,
                                  AD2_JMP_span = 967,
                              AD3_JMP_zero = 968,
                                  AD3_JMP_span = 969,
                              DAC1_zero = 970,
                                  DAC1_span = 971,
                              DAC2_zero = 972,
                                  DAC2_span = 973,
                              CJ_trim = 974,

                              cal_valid = 976,
                              cal_valid1 = 977,
                                  cal_WR_req = 978,
                                  cal_WR_zero = 979,
                                  cal_WR_span = 980,

                              AD1_TC = 981,
                                  AD2_TC = 982,
                                  AD3_TC = 983,
                                  AD1_value = 984,
                                  AD2_value = 985,
                                  AD3_value = 986,
                              PV_SW_TCR_ACT = 987,
                                  PV_SW_value = 988,
                              PV_SW_HYS = 989,

                              CAL_log_flag = 990,
                                  CAL_log_date = 991,
                                  CAL_log_db = 992,
                                  CAL_log_bits = 993,
                                  CAL_log_CJ = 994,

                        Web_port_flag = 996
            ;


        //===================================================
        // done with the common stuff, now the parts that are
        // specific for the 9130s or gui opcodes and jumps, too


        public const int PIC_status = 3500, // at last


                          AD1_range = 3501, // At 3501 this is the original 9130 EPROM 'special pw' calibration area
                                  AD1_reading = 3502, //  these guys still apply to the PIC (slave) cal (PV1 thermistor JMP on the dedicated board)
                              AD2_range = 3504,
                                  AD2_reading = 3505,
                                  AD3_range = 3507,
                              AD3_reading = 3508, // end of old stuff

                              DAC_Out1 = 3510, // DAC outputs 2002/08/04
                                  DAC_Out2 = 3511,

                          thermistor = 3512, // dig status and the ICBOB open stuff now at 2140 and up the AIB instances at are 20x0

                          // new from 2002/01/14

                          dig_status = 3513,
                              PT_relay = 3514,

                          EE_RD_CON = 3515,
                              zero_RD = 3516, // per input EEPROM calibration constants
                              span_RD = 3517,

                          EE_WR_CON = 3518,
                              zero_WR = 3519,
                              span_WR = 3520,

                          EE_WR_temp = 3522, // see the relay testing section

                          SPI_status = 3528, // Better yet put this down to 3528 to be in the same place under both the PIC and 9130


                          SL_RT_enable1 = 3531, // added here since the reading can be jammed due to no room...
                              SL_RT_enable2 = 3532, // this is a good spot
                              SL_RT_enable3 = 3533,
                                  SL_RT_offset1 = 3534, // Retansmit setpoint offset
                              SL_RT_offset2 = 3535,
                              SL_RT_offset3 = 3536,
                                  SL_RT_delay1 = 3537,
                              SL_RT_delay2 = 3538,
                              SL_RT_delay3 = 3539,     // end of Solitron stuff sprinkled about

                          PIC_update = 3540,
                              PIC_update_max = 3541,

                          PIC_SPI_old = 3545, // last message from the slave
                              PIC_SPI_status = 3546,

                          PIC_diff_reset = 3550,
                              PIC_therm_max = 3551,       // temp diff parameters start here
                              PIC_therm_min = 3552,
                              PIC_therm_diff = 3553,
                              PIC_therm_buf = 3554,  // ave buff goes to 3559
                              PIC_therm_ave = 3559,

                          PIC_AD1_max = 3560,       // temp diff parameters start here
                              PIC_AD1_min = 3561,
                              PIC_AD1_diff = 3562,
                              PIC_AD1_buf = 3564,  // ave buff goes to 3559
                              PIC_AD1_ave = 3569,

                          PIC_AD2_max = 3570,       // temp diff parameters start here
                              PIC_AD2_min = 3571,
                              PIC_AD2_diff = 3572,
                              PIC_AD2_buf = 3574,  // ave buff goes to 3559
                              PIC_AD2_ave = 3579,

                          PIC_AD3_max = 3580,       // temp diff parameters start here
                              PIC_AD3_min = 3581,
                              PIC_AD3_diff = 3582,
                              PIC_AD3_buf = 3584,  // ave buff goes to 3559
                              PIC_AD3_ave = 3589,

                              Adav_play = 3590;                        // play 76 regs instead of the slaves, sort of a core dup


        // backup defs

        const int TelevacOffset = 2000;                        // AIB is after the PIC

        /// <summary>
        /// Three extension correction curves of ten temperature/error pairs start at 2040, 2060 and
        /// 2080, twenty registers per curve; EditTCCorrection opens curve idx at AIB_TC_ext1_T1 +
        /// idx * 20, and Backup reads point y of curve x at 2040 + x * 20 + y * 2, e.g. curve 2
        /// point 3 at 2064. Addresses in the rest of this block are not in order and some names
        /// share a value, such as DACval3 and q_DAC_out3 at 2810, so check by value before picking
        /// a new address.
        /// </summary>
        public const int AIB_TC_ext1_T1 = 2040,
                            AIB_TC_ext1_E1 = 2041,
                              AIB_TC_ext1_T2 = 2042,
                             AIB_TC_ext1_E2 = 2043,
                            AIB_TC_ext1_T3 = 2044,
                              AIB_TC_ext1_E3 = 2045,
                            AIB_TC_ext1_T4 = 2046,
                             AIB_TC_ext1_E4 = 2047,
                             AIB_TC_ext1_T5 = 2048,
                                AIB_TC_ext1_E5 = 2049,
                                 AIB_TC_ext1_T6 = 2050,
                              AIB_TC_ext1_E6 = 2051,
                             AIB_TC_ext1_T7 = 2052,
                                AIB_TC_ext1_E7 = 2053,
                             AIB_TC_ext1_T8 = 2054,
                                AIB_TC_ext1_E8 = 2055,
                             AIB_TC_ext1_T9 = 2056,
                                AIB_TC_ext1_E9 = 2057,
                             AIB_TC_ext1_T10 = 2058,
                            AIB_TC_ext1_E10 = 2059,

                          AIB_TC_ext2_T1 = 2060,
                                AIB_TC_ext2_E1 = 2061,
                              AIB_TC_ext2_T2 = 2062,
                                AIB_TC_ext2_E2 = 2063,
                              AIB_TC_ext2_T3 = 2064,
                                AIB_TC_ext2_E3 = 2065,
                              AIB_TC_ext2_T4 = 2066,
                                AIB_TC_ext2_E4 = 2067,
                                 AIB_TC_ext2_T5 = 2068,
                            AIB_TC_ext2_E5 = 2069,
                              AIB_TC_ext2_T6 = 2070,
                                AIB_TC_ext2_E6 = 2071,
                              AIB_TC_ext2_T7 = 2072,
                                AIB_TC_ext2_E7 = 2073,
                              AIB_TC_ext2_T8 = 2074,
                                AIB_TC_ext2_E8 = 2075,
                              AIB_TC_ext2_T9 = 2076,
                                AIB_TC_ext2_E9 = 2077,
                              AIB_TC_ext2_T10 = 2078,
                            AIB_TC_ext2_E10 = 2079,

                          AIB_TC_ext3_T1 = 2080,
                                 AIB_TC_ext3_E1 = 2081,
                              AIB_TC_ext3_T2 = 2082,
                                AIB_TC_ext3_E2 = 2083,
                              AIB_TC_ext3_T3 = 2084,
                                AIB_TC_ext3_E3 = 2085,
                              AIB_TC_ext3_T4 = 2086,
                                AIB_TC_ext3_E4 = 2087,
                                 AIB_TC_ext3_T5 = 2088,
                                AIB_TC_ext3_E5 = 2089,
                              AIB_TC_ext3_T6 = 2090,
                                AIB_TC_ext3_E6 = 2091,
                              AIB_TC_ext3_T7 = 2092,
                                AIB_TC_ext3_E7 = 2093,
                              AIB_TC_ext3_T8 = 2094,
                                AIB_TC_ext3_E8 = 2095,
                              AIB_TC_ext3_T9 = 2096,
                                AIB_TC_ext3_E9 = 2097,
                              AIB_TC_ext3_T10 = 2098,
                            AIB_TC_ext3_E10 = 2099,


                          DAC_addr = 2800, // some DAC information
                          DAC_baud = 2801,

                                        DACzero0 = 2802,
                                  DACspan0 = 2803, // Greyhill 24 bit DAC 2007/08/24
                                DACzero1 = 2804,
                                  DACspan1 = 2805,
                                DACzero2 = 2806,
                                  DACspan2 = 2807,
                                DACzero3 = 2808,
                                  DACspan3 = 2809,

                              DACval3 = 2810,
                                  DACval4 = 2811,
                                  DACval5 = 2812,
                                  DACval6 = 2813,
                              DACver = 2814, // end DAC, first the unit number then the version
                              DAC_out3 = 2830,                   // these guys so the cal can save its output fractions
                          DAC_out4 = 2831,
                                  DAC_out5 = 2832,
                              DAC_out6 = 2833,                    // end save area

                              q_DAC_out3 = 2810,
                              q_DAC_out4 = 2811,
                              q_DAC_out5 = 2812,
                              q_DAC_out6 = 2813, // moved quench (DAC3-6) stuff to 2810

                          TC_CORR1_T1 = 2840,
                                TC_CORR1_E1 = 2841, // per input correction curves and the 10 point table
                            TC_CORR1_T2 = 2842,
                                 TC_CORR1_E2 = 2843,
                           TC_CORR1_T3 = 2844,
                                 TC_CORR1_E3 = 2845,
                             TC_CORR1_T4 = 2846,
                                 TC_CORR1_E4 = 2847,
                            TC_CORR1_T5 = 2848,
                                TC_CORR1_E5 = 2849,
                            TC_CORR1_T6 = 2850,
                                TC_CORR1_E6 = 2851,
                            TC_CORR1_T7 = 2852,
                                TC_CORR1_E7 = 2853,
                            TC_CORR1_T8 = 2854,
                                TC_CORR1_E8 = 2855,
                            TC_CORR1_T9 = 2856,
                                TC_CORR1_E9 = 2857,
                          TC_CORR1_T10 = 2858,
                                TC_CORR1_E10 = 2859,

                          TC_CORR2_T1 = 2860, // 1st to 2nd curve
                                TC_CORR2_E1 = 2861,
                            TC_CORR2_T2 = 2862,
                                 TC_CORR2_E2 = 2863,
                            TC_CORR2_T3 = 2864,
                                TC_CORR2_E3 = 2865,
                             TC_CORR2_T4 = 2866,
                                 TC_CORR2_E4 = 2867,
                            TC_CORR2_T5 = 2868,
                                TC_CORR2_E5 = 2869,
                            TC_CORR2_T6 = 2870,
                                TC_CORR2_E6 = 2871,
                            TC_CORR2_T7 = 2872,
                                TC_CORR2_E7 = 2873,
                           TC_CORR2_T8 = 2874,
                                TC_CORR2_E8 = 2875,
                            TC_CORR2_T9 = 2876,
                                TC_CORR2_E9 = 2877,
                          TC_CORR2_T10 = 2878,
                                TC_CORR2_E10 = 2879,

                          TC_CORR3_T1 = 2880, // 2nd to third
                                 TC_CORR3_E1 = 2881,
                              TC_CORR3_T2 = 2882,
                                TC_CORR3_E2 = 2883,
                              TC_CORR3_T3 = 2884,
                                TC_CORR3_E3 = 2885,
                              TC_CORR3_T4 = 2886,
                                 TC_CORR3_E4 = 2887,
                            TC_CORR3_T5 = 2888,
                                TC_CORR3_E5 = 2889,
                            TC_CORR3_T6 = 2890,
                                TC_CORR3_E6 = 2891,
                            TC_CORR3_T7 = 2892,
                                 TC_CORR3_E7 = 2893,
                           TC_CORR3_T8 = 2894,
                                TC_CORR3_E8 = 2895,
                           TC_CORR3_T9 = 2896,
                                TC_CORR3_E9 = 2897,
                            TC_CORR3_T10 = 2898,
                            TC_CORR3_E10 = 2899,

                          AIB_TC1 = 2100, // AIB instance A
                          AIB_CJ1 = 2140,
                          AIB_COM_STAT1 = 2148,
                          AIB_off_enable = 2159,
                            AIB_IN_type1 = 2160,

                          Cal_back = 4300, // from AIB backup code
                          AIB_CJ_IN1 = 2200,
                          AIB_ver1 = 2240,
                          Cal_backA_flag = 2250,
                            Cal_backA_type1 = 2260,

                          Cal_backB_flag = 2250,
                            Cal_backB_type1 = 2260,          // fixed

                          Hi_time_PV1_SP = 9101, // high PV timers
                          Hi_time_PV1_min = 9102,
                          Hi_time_PV1_day = 9103,
                          Hi_time_PV2_SP = 9104,
                          Hi_time_PV2_min = 9105,
                          Hi_time_PV2_day = 9106,
                          Hi_time_PV3_SP = 9107,
                          Hi_time_PV3_min = 9108,
                          Hi_time_PV3_day = 9109,

                          ADAM_offset1 = 9110, // Aux AI board offsets up to 35
                          AIB_CJ_trim1 = 9145, // trims for the more than one board scenario

                          AIB_CJ_trim2 = 9146,
                          AIB_CJ_trim3 = 9147,
                          AIB_CJ_trim4 = 9148,
                              AIB_CJ_trim5 = 9149,

                          Alarm1_ON_dly = 9150, // finished 2008/09/30 not as integer so non real time assumed
                          Alarm2_ON_dly = 9151, // solitron acdc lpup
                          Alarm3_ON_dly = 9152,

                              Alarm1_con = 9153, //connectedness
                          Alarm2_con = 9154,
                          Alarm3_con = 9155,

                              AIB_cal_action_copy = 9156,           // stage display
                          AIB_cal_stage_copy = 9157,
                              AIB_ave_count_copy = 9158,
                          AIB_cal_request = 9159,            // start with a request from the instrument
                                AIB_cal_mod = 9160,

                              AIB_cal_range = 9161,
                                  AIB_cal_chans = 9162,
                              AIB_cal_target = 9163, //output backup's is 9164

                              AIB_cal_enable = 9164, //port 5 in factory test mode

                          AIB_cal_err_ch1 = 9165, // instrument to PC
                              AIB_cal_err_ch2 = 9166,
                                  AIB_cal_err_ch3 = 9167,
                              AIB_cal_err_ch4 = 9168,
                                  AIB_cal_err_ch5 = 9169,
                                  AIB_cal_CJ_ave = 9170,

                                AIB_zero_ch1 = 9171,
                                  AIB_span_ch1 = 9172,
                              AIB_zero_ch2 = 9173,
                                  AIB_span_ch2 = 9174,
                              AIB_zero_ch3 = 9175,
                                  AIB_span_ch3 = 9176,
                              AIB_zero_ch4 = 9177,
                                  AIB_span_ch4 = 9178,
                              AIB_zero_ch5 = 9179,
                                  AIB_span_ch5 = 9180,

                              AIB_CJ_trim = 9181,

                              AIB_dig_status = 9183, // this has only been put here for the programmers

                              AIB_EE_RD_CON = 9184, // Copies of the dig board EEPROMS from the slave
                                  AIB_zero_RD = 9185,
                                  AIB_span_RD = 9186,
                              AIB_EE_WR_CON = 9187,
                                  AIB_zero_WR = 9188,
                                  AIB_span_WR = 9189,
                              AIB_EE_RD_temp = 9190,
                                  AIB_EE_WR_temp = 9191,

                        // new bitfields for 9130+

                        AIB_que_I = 9192,
                              AIB_que_R = 9193,
                                  AIB_que_D = 9194,
                              que_0_status = 9195,
                                  que_A_status = 9196,
                                gen_que_I = 9197,
                                  gen_que_R = 9198,
                              gen_que_D = 9199,

                              Inst_calc = 4000,                     // special tools 2005/06/15 to 8000

                              PID_data = 9200,                     // per loop 6 parameters

                            recipe_edit_buffer = 9800, // THIS IS NOT THE ONE THAT MATTERS FOR RECIPE RUNNING!!!

                        Cus_curves = 19100,         // all the curve data is a consequtive time stream
                            // 2 bytes every 100, first all the 0's then all the 10's
                            // second byte at 19200...

                        Curve_Data = 19000,

                                gen_list = 24000,

                                gen_inst_map = 24200,
                              gen_IP_info = 24400,
                              gen_blk_wr = 24500,

                          CAL_log = 28512,

                        FD_log = 31600,

                        programmer_offset = 25000;           // start of programmer 'map' items

        /// <summary>
        /// Number of menu captions, taken from _menuitems once the constructor has added them all.
        /// </summary>
        private int _menucount;
        private PROG24 eSPP = new PROG24();

        /// <summary>
        /// Supplies the instrument names on the slave instrument page; InstrumentSetup hands it the
        /// first of each slot's three setup registers.
        /// </summary>
        private SlaveControllers _sc = new SlaveControllers();


        /// <summary>
        /// Fills _menuitems in a fixed order. Each caption's position is the menu index that
        /// GetMenuDetails, GetSubmenuDetails and EditMenuItem switch on, and GetDefaultMenu hands
        /// out the first 3 or first 7 positions by login level. A caption cannot be inserted or
        /// moved without renumbering all of those switches and the default menu ranges.
        /// </summary>
        public BrasaTec9130()
        {
            // Index 0 has no rows of its own; ProgramDisplay only makes sure the poll map is set
            // up.
            _menuitems.Add("(menu)");
            _menuitems.Add("Slave Instruments");
            _menuitems.Add("Auxiliary Analog Input");
            // Index 3; its page ends with two action rows that EditManualEvent reads as positions
            // 16 and 17.
            _menuitems.Add("Manual Event Control");
            // Index 4 has the submenus Loop 1 and Loop 2, whose position becomes the loop number
            // for the per-loop register strides.
            _menuitems.Add("PID Loop Setup");
            _menuitems.Add("Event Run Program Setup");
            _menuitems.Add("Zone/Load TC Setup");
            // Index 7; from here on entries lie outside the supervisor default menu, which stops
            // at index 6.
            _menuitems.Add("Port Setup");
            _menuitems.Add("Slave Instrument Setup");
            _menuitems.Add("Zone Assignments");
            _menuitems.Add("Furnace Setup");
            _menuitems.Add("Default Wait Limits");
            _menuitems.Add("Alarm Setup");
            _menuitems.Add("Relay Assignments");
            _menuitems.Add("Analog Input Setup");
            _menuitems.Add("Analog Output Setup");
            _menuitems.Add("Passcode and Alarm");
            _menuitems.Add("IP Address");
            _menuitems.Add("Redundant TC Setup");
            _menuitems.Add("Event Control");
            _menuitems.Add("Curve Entry");
            _menuitems.Add("Alternate PID Setup");
            _menuitems.Add("BrasaTec Analog Input Setup");
            // Index 23; its row positions depend on whether register 10 (modeE) holds 3, see
            // AICalibration and EditAIConfiguration.
            _menuitems.Add("BrasaTec Configuration and Calibration");
            _menuitems.Add("A/I Module Offset Correction");
            _menuitems.Add("PV Switching");
            _menuitems.Add("Aux Setpoint Configuration");
            _menuitems.Add("TC Extension Correction Curves");
            _menuitems.Add("Generic Instrument Setups");
            _menuitems.Add("Tuning Assistant");
            _menuitems.Add("Calibration Log");
            _menuitems.Add("Analog Input Correction Curves");
            _menuitems.Add("Timer Setup");
            // Index 33, the last caption; GetMenuDetails and EditMenuItem both end their case
            // lists at 33.
            _menuitems.Add("Instrument Calculation");

            _menucount = _menuitems.Count;

            // BrasaTecAIInputs = 3 selects the three-inputs-per-module layout in AuxAnalogInput.
            BrasaTecAIInputs = 3;
        }

        #region map handlers

        /// <summary>
        /// Adds specific instrument data to the pollmap in preparation for postreset polling operations
        /// </summary>
        private void StandardMap()
        {
            // StandardMap clears the poll map and loads the blocks every page needs: registers
            // from 0, 100, 200 and 600, the input values at 700, product_ID at 900, and the five
            // recipe blocks from 25000 to 25400. Page builders call it first and add their own
            // blocks afterwards; calling it after those additions would drop them because of the
            // Clear. Callers that already hold the lock can enter again, because C# locks are
            // re-entrant on the same thread.
            lock (_pollmap)
            {
                _pollmap.Clear();
                _pollmap.Add(0);
                _pollmap.Add(100);
                _pollmap.Add(200);
                _pollmap.Add(600);
                _pollmap.Add(IN1_value);
                _pollmap.Add(product_ID);
                // 25000 to 25499 hold the recipe registers that GetProcessData,
                // GetRecipeControlData, RecipeRunning and the programmer alarm methods index
                // directly, so these five blocks have to stay in the standard map.
                _pollmap.Add(programmer_offset);
                _pollmap.Add(25100);
                _pollmap.Add(25200);
                _pollmap.Add(25300);
                _pollmap.Add(25400);
            }
        }
        #endregion
        #region IInstrument Members

        /// <summary>
        /// Indicates that a device is able to be programmed
        /// </summary>
        /// <returns>True if the instrument is programmable</returns>
        public override bool Programmable()
        {
            // Always true for this model, regardless of its data.
            return true;
        }

        /// <summary>
        /// Returns the offset where the programming data resides
        /// </summary>
        /// <returns>a data pair containing the offset and the size</returns>
        public override DataPair ProgramBuffer()
        {
            // Returns the edit buffer address 9800 and the step count 24, both as strings.
            return new DataPair(recipe_edit_buffer.ToString(), recipe_steps.ToString());
        }

        /// <summary>
        /// Specifies based on analysis of the instrument data/status how to decode the process data for this instrument and what
        //  should be displayed in the diagram.
        /// </summary>
        /// <param name="data">The current set of data from the instrument</param>
        /// <returns>An enumerated value for the process data type</returns>
        public DPVTType GetDPVTType(ref short[] data)
        {
            // A nonzero cal_enable (register 240) switches the display to the test view; any other
            // data gives the multiloop view.
            if (data[cal_enable] != 0)
                return DPVTType.test;

            return DPVTType.multiloop;
        }
        /// <summary>
        /// Returns the data communication type based on the programmer's status
        /// </summary>
        /// <param name="data">BrasaTec.Recipe.SPPType.nadaProg</param>
        /// <returns></returns>
        public override SPPType GetSPPType(ref short[] data)
        {
            // The data is not read; this model always reports the same programmer type.
            return SPPType.prog24_BrasaTec;
        }
        /// <summary>
        /// Returns the number of active loops for this instrument
        /// </summary>
        /// <param name="data">The instrument's current data set</param>
        /// <returns>An integer value representing the # of active loops</returns>
        public override int ActiveLoops(ref short[] data)
        {
            // Fixed at one loop; neither the data nor the secondary loop registers are consulted.
            return 1;
        }
        /// <summary>
        /// Returns the formatted process data for a given loop
        /// </summary>
        /// <param name="loop">The loop number to work with</param>
        /// <param name="data">The instrument's current data set</param>
        /// <returns>A list of formatted process data values for the specified loop</returns>
        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            // Builds four values in a fixed order: register 25007, register 25008, register 25012
            // scaled down by ten, and the auto/manual word of whichever loop PV switching has
            // selected. The loop argument is not used.
            List<short> v = new List<short>();

            v.Add(data[25007]);
            v.Add(data[25008]);
            // Math.Round uses banker's rounding by default, so 1234 gives 123, 1235 gives 124 and
            // 1245 also gives 124.
            v.Add((short)Math.Round((data[25012] / 10.0)));          // for AD1

            // PV_SW_state 2 means loop 2 is active, as PVSwitchingSetup labels it, so the
            // secondary auto/manual word at 134 replaces the one at 129; states 0 and 1 both use
            // loop 1.
            if (data[PV_SW_state] == 2)
                v.Add(data[Sec_auto_man]);
            else
                v.Add(data[auto_man]);
            return v;
        }
        /// <summary>
        /// Returns the raw data fields for a given loop
        /// </summary>
        /// <param name="loop">The loop number to work with</param>
        /// <param name="data">The instrument's current data set</param>
        /// <returns>A list of raw process data values for the specified loop</returns>
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            // Raw and formatted process data are the same list for this model.
            return GetProcessData(loop, ref data);
        }
        /// <summary>
        /// Returns the instrument's recipe control data fields
        /// </summary>
        /// <param name="data">The instrument's current data set</param>
        /// <returns>A list of data representing the instrument's recipe control area 
        /// combining programmer and resume state</returns>
        public override List<short> GetRecipeControlData(ref short[] data)
        {
            // Positions are fixed for consumers: indices 0 to 99 are registers 25106 to 25205,
            // then step, recipe, counter, error code, hold and resume state occupy indices 100 to
            // 105.
            List<short> v = new List<short>();
            for (int x = 0; x < 100; x++)
                v.Add(data[25106 + x]);                                              // 25106 25205 ...
            v.Add(data[25025]);     // step
            v.Add(data[25026]);     // recipe
            v.Add(data[25027]);     // in process counter
            v.Add(data[25028]);     // error code
            v.Add(data[25021]);     // hold
            v.Add(data[25002]);     // resume state
            return v;
        }
        #endregion
        #region IP Address

        /// <summary>
        /// Twelve consecutive registers from IP_addr (914 to 925): four for the address, four for
        /// the mask at 918 and four for the gateway at 922, the same range DoNotRestore protects.
        /// </summary>
        public override List<short> GetIPData(ref short[] data)
        {
            List<short> ip = new List<short>();
            for (int x = 0; x < 12; x++)
                ip.Add(data[IP_addr + x]);
            return ip;
        }

        public override bool PutIPData(List<short> ip)
        {
            // Writes the list starting at IP_addr and returns ConfirmRequest's result; the length
            // is not checked here, so callers must pass the twelve words GetIPData returned.
            return Configurator.Global.I.DC.ConfirmRequest(IP_addr, ip);
        }
        #endregion
        #region programmer control

        // no support for the old 97 code or the old start recipe just yet / ever

        /// <summary>
        /// Determines if a recipe is running on the controller
        /// </summary>
        /// <param name="data">Specifies this model's current data set</param>
        /// <returns>True if a recipe is running</returns>
        public override bool RecipeRunning(ref short[] data)
        {
            // Register 25025 counts as running when above 2048 or negative. ClearProgrammerAlarm
            // divides it by 2048 to get the step, so 0 to 2048 reads as idle, 4096 as running at
            // step 2, and any value with the sign bit set as running.
            short s = data[25025];
            if ((s > 2048) || (s < 0))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Starts the specified recipe step/control sequence
        /// </summary>
        /// <param name="p_num_step">The program number / step to start</param>
        public override void StartRecipe(short p_num_step)
        {
            // Writes two words from register 434: the program/step number, then the fixed value
            // 80. _w is a shared field replaced on every command, so one call's list is never
            // reused by the next.
            _w = new List<short>();
            _w.Add(p_num_step);
            _w.Add(80);
            Configurator.Global.I.DC.ConfirmRequest(434, _w);
        }
        /// <summary>
        /// Advance, hold, resume and stop each write one word to register 435 and differ only in
        /// the value: 104, 92, 98 and 86.
        /// </summary>
        public override void AdvanceRecipe()
        {
            _w = new List<short>();
            _w.Add(104);
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }


        public override bool RecipeInHold(ref short[] data)
        {
            // Unlike RecipeRunning, a negative 25025 does not count here; the recipe word must be
            // above 2048 and the resume state at 25002 must be exactly 1.
            if ((data[25025] > 2048) && (data[25002] == 1))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Holds the active control sequence
        /// </summary>
        public override void HoldRecipe()
        {
            _w = new List<short>();
            _w.Add(92);
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }
        /// <summary>
        /// Resumes a paused control sequence
        /// </summary>
        public override void ResumeRecipe()
        {
            _w = new List<short>();
            _w.Add(98);
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }
        /// <summary>
        /// Stops a running control sequence
        /// </summary>
        public override void StopRecipe()
        {
            _w = new List<short>();
            _w.Add(86);
            Configurator.Global.I.DC.ConfirmRequest(435, _w);
        }
        /// <summary>
        /// Returns the actual soak time in progress on the controller
        /// </summary>
        /// <param name="data">The instrument's current dataset</param>
        /// <returns>The soak time in progress</returns>
        public override short SoakTime(ref short[] data)
        {
            // Register 25027 is shared with SetSoakTime and with the overflow case of
            // ClearProgrammerAlarm.
            return data[25027];
        }
        /// <summary>
        /// Gets an error code associated with a recipe execution problem
        /// </summary>
        /// <param name="data">The instrument's current dataset</param>
        /// <returns>The error code being reported</returns>
        public override short ProgrammerAlarm(ref short[] data)
        {
            // Register 25028, the code that ClearProgrammerAlarm writes back to 0 at its end.
            return data[25028];
        }
        /// <summary>
        /// Clears an interpreter largely caused by events on the device being programmed
        /// </summary>
        public override void ClearProgrammerAlarm()
        {
            // Works from Global.I.ActiveDevice data rather than a passed array, so it acts on
            // whichever device is currently active.
            _w = new List<short>();
            switch (Configurator.Global.I.ActiveDevice.data[25028])
            {
                case 112:     // overflow
                    // Each step occupies four registers from 25106. For 25025 = 6144 the step is
                    // 3, so the check reads 25122 and the value to restore comes from 25125; step
                    // 0 is skipped by the soakStep > 0 test.
                    int soakStep = Configurator.Global.I.ActiveDevice.data[25025] / 2048;
                    if ((soakStep > 0) && (Configurator.Global.I.ActiveDevice.data[25106 + soakStep * 4 + 4] == 17))
                    {   // soak command
                        // Only a positive stored value is written back to 25027; zero or negative
                        // leaves the soak time as it is.
                        if (Configurator.Global.I.ActiveDevice.data[25106 + soakStep * 4 + 7] > 0)
                        {
                            _w.Add(Configurator.Global.I.ActiveDevice.data[25106 + soakStep * 4 + 7]);
                            Configurator.Global.I.DC.ConfirmRequest((short)25027, _w);
                            // Emptying _w after each write keeps the final request down to the
                            // single zero that clears the error code.
                            _w.Clear();
                        }
                    }
                    break;
                case 115:     // fuzzy scale, recipe reset?  needed it but not sure why
                    _w.Add(1);
                    // Writes 1 to register 25098 before the error code itself is cleared.
                    Configurator.Global.I.DC.ConfirmRequest((short)25098, _w);
                    _w.Clear();
                    break;
                default:
                    break;
            }
            // Every path ends here, so the error code at 25028 is set to 0 after any case-specific
            // write, including codes the switch does not handle.
            _w.Add(0);
            Configurator.Global.I.DC.ConfirmRequest((short)25028, _w);
        }
        /// <summary>
        /// Changes the current soak time in process
        /// </summary>
        /// <param name="time"></param>
        public override void SetSoakTime(short time)
        {
            _w = new List<short>();
            _w.Add(time);
            // Sets register 25027 directly; the running soak is changed on the instrument without
            // checking whether a recipe is active.
            Configurator.Global.I.DC.ConfirmRequest(25027, _w);
        }
        /// <summary>
        /// Sets the quench time to the passed value
        /// </summary>
        /// <param name="time">The quench time value / min</param>
        public override void SetQuenchTime(short time)
        {
            _w = new List<short>();
            _w.Add(time);
            // Register 25022 is the quench time; DisplayDataEx shows a quench row with the
            // remaining time whenever it is above zero.
            Configurator.Global.I.DC.ConfirmRequest((short)25022, _w);
        }
        #endregion
        #region generic instrument

        /// <summary>
        /// Gets the generic map section for a specified instrument - used only by the ASCII code
        /// </summary>
        /// <param name="idx">The 0 based generic instrument number</param>
        /// <returns>A list of data containing the map data for the instrument</returns>
        public override List<short> GetGenericMap(int idx)
        {
            // Each generic instrument has a 12-register map entry from 24200, so idx 2 covers
            // 24224 to 24235; the request refreshes those registers and GetData then reads them
            // from the global store.
            Configurator.Global.I.DC.ConfirmRequest((short)(gen_inst_map + idx * 12), 12);
            return Configurator.Global.I.GetData(gen_inst_map + idx * 12, 12);
        }
        /// <summary>
        /// Gets the generic list section for a specified instrument - used only by the ASCII code
        /// </summary>
        /// <param name="inst">The 0 based generic instrument number</param>
        /// <param name="idx">The offset associated with 'inst'</param>
        /// <returns>A list of data containing the list data for the instrument</returns>
        public override List<short> GetGenericList(int inst, int idx)
        {
            // List entries are three registers, four entries per instrument, from 24000:
            // instrument 1 entry 2 starts at 24000 + 12 + 6 = 24018.
            Configurator.Global.I.DC.ConfirmRequest((short)(gen_list + inst * 12 + idx * 3), 3);
            return Configurator.Global.I.GetData(gen_list + inst * 12 + idx * 3, 3);
        }
        public override List<short> GetGenericIP(int idx)
        {
            // Five registers per entry from 24400; Backup labels them as four octets and a port.
            Configurator.Global.I.DC.ConfirmRequest((short)(gen_IP_info + idx * 5), 5);
            return Configurator.Global.I.GetData(gen_IP_info + idx * 5, 5);
        }
        public override List<short> GetGenericBlockWrite(int idx)
        {
            // Five registers per block write from 24500, labelled by Backup as instrument,
            // interval, data start, data target and count.
            Configurator.Global.I.DC.ConfirmRequest((short)(gen_blk_wr + idx * 5), 5);
            return Configurator.Global.I.GetData(gen_blk_wr + idx * 5, 5);
        }
        /// <summary>
        /// Returns the offset caused by the generic list instrument configuration
        /// </summary>
        /// <returns>The integer specifying the backup/restore offset</returns>
        public override int GenericOffset()
        {
            // 24000 is the start of the generic tables; BackupPoll reads six blocks from here,
            // 24000 to 24599, which covers the list, map, IP and block-write tables.
            return gen_list;
        }
        /// <summary>
        /// Puts the map data for a generic device into the database and to the instrument asynchronously
        /// </summary>
        /// <param name="idx">The 0 based instrument the map is intended for</param>
        /// <param name="data">The list of data containing the map entry</param>
        public override void PutGenericMap(int idx, List<short> data)
        {
            // A list of any other length is dropped with no write and no error, so a partial entry
            // never reaches the instrument.
            if (data.Count == 12)
            {
                Configurator.Global.I.DC.ConfirmRequest((short)(gen_inst_map + idx * 12), data);
            }
        }
        /// <summary>
        /// Puts the list data for a generic device into the database and to the instrument asynchronously
        /// </summary>
        /// <param name="inst">The 0 based instrument number the list data is intended for</param>
        /// <param name="idx">The 0 based list item within the instrument</param>
        /// <param name="data">The list of data containing the list entry</param>
        public override void PutGenericList(int inst, int idx, List<short> data)
        {
            // Exactly three words, one list entry; any other count is ignored.
            if (data.Count == 3)
            {
                Configurator.Global.I.DC.ConfirmRequest((short)(gen_list + inst * 12 + idx * 3), data);
            }
        }
        public override void PutGenericIP(int idx, List<short> data)
        {
            // Five words or nothing, the same rule as the block-write table below.
            if (data.Count == 5)
            {
                Configurator.Global.I.DC.ConfirmRequest((short)(gen_IP_info + idx * 5), data);
            }
        }
        public override void PutGenericBlockWrite(int idx, List<short> data)
        {
            if (data.Count == 5)
            {
                Configurator.Global.I.DC.ConfirmRequest((short)(gen_blk_wr + idx * 5), data);
            }
        }

        public override int SetFactoryDefaultOffset()
        {
            // Returns FD_log, register 31600.
            return FD_log;
        }
        #endregion

        // NI control board specific controls
        public PVSwitchingMode SwitchMode
        {
            get
            {
                // Reads register 987 from the active device, not from an array a caller holds, and
                // casts it to the enum. Values outside 0 to 3 match no named member and fall
                // through to the default branches of the callers.
                return (PVSwitchingMode)Configurator.Global.I.ActiveDevice.data[PV_SW_TCR_ACT];
            }
        }

        #region graphical user interface
        /// <summary>
        /// Returns a specific instrument's menu item set
        /// </summary>
        /// <param name="ll">Specifies the login level</param>
        /// <param name="c">The controller this instrument is associated with</param>
        /// <returns>A list of data pairs representing the menu items</returns>
        public override List<DataPair> GetMenuItems(Configurator.LoginLevel ll, Configurator.Controller c)
        {
            // Login and controller filtering is left to _df, given this model's captions.
            return _df.GetMenuItems(ll, c, _menuitems);
        }
        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> list = new List<DataPair>();
            for (int x = 0; x < _menuitems.Count; x++)
            {
                // The value string is the menu index, the number GetMenuDetails and EditMenuItem
                // expect back.
                list.Add(new DataPair(_menuitems[x], x.ToString()));
            }
            return list;
        }
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> list = new List<DataPair>();
            foreach (int i in menu)
            {
                // Indices outside the caption list are skipped silently; duplicates and the
                // caller's order are kept.
                if ((i > -1) && (i < _menuitems.Count))
                {
                    list.Add(new DataPair(_menuitems[i], i.ToString()));
                }
            }
            return list;
        }
        /// <summary>
        /// Provides a default menu for legacy compatibility
        /// </summary>
        /// <param name="ll"></param>
        /// <returns></returns>
        public override List<int> GetDefaultMenu(Configurator.LoginLevel ll)
        {
            List<int> menu = new List<int>();
            // NLI gets indices 0 to 2, supervisor 0 to 6, administrator and uberuser every entry;
            // any other login level gets an empty menu.
            switch (ll)
            {
                case Configurator.LoginLevel.NLI:
                    for (int x = 0; x < 3; x++)
                    {
                        menu.Add(x);
                    }
                    break;
                case Configurator.LoginLevel.supervisor:
                    for (int x = 0; x < 7; x++)
                    {
                        menu.Add(x);
                    }
                    break;
                case Configurator.LoginLevel.administrator:
                case Configurator.LoginLevel.uberuser:
                    for (int x = 0; x < _menuitems.Count; x++)
                    {
                        menu.Add(x);
                    }
                    break;
            }
            return menu;
        }
        /// <summary>
        /// Case numbers are the caption positions set in the constructor. Each builder returns rows
        /// whose position is the idx EditMenuItem later receives, so row order in a builder and
        /// case order in its editor must change together. selection is the submenu position from
        /// GetSubmenuDetails.
        /// </summary>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Configurator.Controller c)
        {
            switch (menuidx)
            {
                case 0:
                    return ProgramDisplay(ref data);
                case 1:
                    return AuxInstruments(ref data, c);
                case 2:
                    return AuxAnalogInput(ref data, c);
                case 3:
                    return ManualEvent(ref data,ref c);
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
                    return AlarmSetup(ref data, selection);
                case 13:
                    return RelayAssignment(ref data);
                case 14:
                    return InputSetup(ref data, selection);
                case 15:
                    return OutputSetup(ref data, selection);
                case 16:
                    return Passcode(ref data);
                case 17:
                    return IPAddress(ref data);
                case 18:
                    return RedundantTCSetup(ref data);
                case 19:
                    return EventControl(ref data);
                case 20:
                    return CurveEntry(ref data, selection);
                case 21:
                    return AlternatePID(ref data, selection);
                case 22:
                    return AISetup(ref data, selection);
                case 23:
                    return AICalibration(ref data);
                case 24:
                    return ADAMOffset(ref data);
                case 25:
                    return PVSwitchingSetup(ref data);
                case 26:
                    return AuxSPConfig(ref data);
                case 27:
                    return TCCorrectionCurves(ref data);
                case 28:
                    return GenericInstrumentSetup(ref data);
                case 29:
                    return TuningAssistant(ref data);
                case 30:
                    return CalibrationLog(ref data);
                case 31:
                    return AICorrectionCurves(ref data);
                case 32:
                    return TimerSetup(ref data);
                case 33:
                    return InstrumentCalculations(ref data);
                default:
                    return new List<DataPair>();
            }
        }
        /// <summary>
        /// Only menus 4, 9, 12, 14, 15, 20, 21 and 22 have submenus; the position picked here
        /// becomes selection in GetMenuDetails and submenuidx in EditMenuItem.
        /// </summary>
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> list = new List<string>();
            switch (menuidx)
            {
                case 4:
                    list.Add("Loop 1");
                    list.Add("Loop 2");
                    break;
                case 9:
                    // modeE is the constant 10, so ten zone assignments are listed, matching the
                    // ten zones Backup walks.
                    for (int x = 0; x < modeE; x++)
                        list.Add("Assignment " + (x + 1).ToString());
                    break;
                case 12:
                    // Positions 0 to 2 are the alarms and position 3 is the thermocouple check,
                    // which AlarmSetup and EditAlarmSetup treat as a separate layout.
                    for (int x = 1; x <= 3; x++)
                        list.Add("Alarm " + x.ToString());
                    list.Add("Thermocouple Check");
                    break;
                case 14:
                    for (int x = 1; x <= 3; x++)
                        list.Add("Input " + x.ToString());
                    break;
                case 15:
                    for (int x = 1; x <= 2; x++)
                        list.Add("Output " + x.ToString());
                    break;
                case 20:
                    for (int x = 1; x <= 5; x++)
                        list.Add("Curve " + x.ToString());
                    break;
                case 21:
                    // Sixteen PID sets followed by six loop sets give 22 entries; AlternatePID
                    // reads six registers per position from 9200, so position 21 covers 9326 to
                    // 9331.
                    for (int x = 1; x <= 16; x++)
                        list.Add("PID " + x.ToString());
                    list.Add("LP1 set 1");
                    list.Add("LP1 set 2");
                    list.Add("LP1 set 3");
                    list.Add("LP2 set 1");
                    list.Add("LP2 set 2");
                    list.Add("LP2 set 3");
                    break;
                case 22:
                    // Eight modules of three inputs each, as AISetup uses sel * 3.
                    for (int x = 1; x <= 8; x++)
                        list.Add("Module " + x.ToString());
                    break;
            }
            return list;
        }
        private List<DataPair> ProgramDisplay(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // PollmapInitialized is global; in this class only AICorrectionCurves sets it, and
            // while it is true the page builders that test it leave the poll map alone.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }

                // UpdatePollmap runs after the lock is released.
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> AuxInstruments(ref short[] data, Configurator.Controller c)
        {
            // Rows for 25 slave instruments come from _df, given the byte-form status area at 550
            // and the PV area at 729.
            List<DataPair> list = _df.AuxInstruments(c, 25, COM_statX, SL_PV1);
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    // Blocks 500 and 700 are added; 700 is already part of the standard map.
                    _pollmap.Add(500);
                    _pollmap.Add(IN1_value);
                }
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> AuxAnalogInput(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> list = new List<DataPair>();
            // k counts module headers and name carries the current row label; both live across all
            // forty iterations.
            int k = 0;
            string name = "";
            for (int x = 0; x < 3; x++)
            {
                // Each built-in input owns five setup registers, so the decimal point for input x
                // is at 20 + x * 5, that is 20, 25 and 30.
                list.Add(new DataPair("Input " + (x + 1).ToString(), _df.FormatData(data[IN1_value + x], data[IN1_DP + x * 5])));
            }
            // modeE 3 is the BrasaTec AI board layout with three inputs per module. Any other mode
            // uses the eight-per-module layout.
            switch (data[modeE])
            {
                case 3:
                    // Forty inputs, three per module: x = 0, 3, 6 and so on up to 39 start a
                    // module, which gives fourteen header rows with k running from 0 to 13.
                    for (int x = 0; x < 40; x++)
                    {
                        if (c.ai_descriptors.Count > x)                 // only works for BrasaTec ident so 2 and 3 may not happen
                        {
                            // An empty descriptor falls back to the generated TC name, just as a
                            // missing one does.
                            if (c.ai_descriptors[x].Length > 0)
                                name = c.ai_descriptors[x];
                            else
                                name = ("TC " + (x + 1).ToString());
                        }
                        else
                            name = ("TC " + (x + 1).ToString());
                        if (x % 3 == 0)
                        {
                            // The input count is set to 3 in the constructor, so the first form is
                            // taken: module status from 2148 + k and the cold-junction value from
                            // Cal_back plus the CJ offset field plus k, converted with the degree
                            // setting. The other form divides register 2140 + k by ten instead.
                            if (BrasaTecAIInputs == 3)
                                list.Add(new DataPair("[M" + (k + 1).ToString() + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + k]).value + 
                                                      " | " + ConvertCJTemp(data[Cal_back+BrasaTecAICJ+k],data[degree]) + "]" + name, _df.FormatBRASATECRangeData(data[AIB_TC1 + x], data[AIB_IN_type1 + x])));
                            else
                                list.Add(new DataPair("[M" + (k + 1).ToString() + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + k]).value + 
                                                      " | " + Convert.ToSingle(data[AIB_CJ1 + k] / 10.0f).ToString("0.0") + "]" + name, _df.FormatBRASATECRangeData(data[AIB_TC1 + x], data[AIB_IN_type1 + x])));
                            // k moves on only after a header row, so the other inputs of the same
                            // module need no module number.
                            k++;
                        }
                        else
                        {
                            // Each input value at 2100 + x is formatted with its own type register
                            // at 2160 + x.
                            list.Add(new DataPair(name, _df.FormatBRASATECRangeData(data[AIB_TC1 + x], data[AIB_IN_type1 + x])));
                        }
                    }
                    break;
                default:                               // This is legacy ADAM code and may never get called now there should only be 3 ID elements
                    for (int x = 0; x < 40; x++)
                    {
                        if (c.ai_descriptors.Count > x)
                        {
                            if (c.ai_descriptors[x].Length > 0)
                                name = c.ai_descriptors[x];
                            else
                                name = ("TC " + (x + 1).ToString());
                        }
                        else
                            name = ("TC " + (x + 1).ToString());
                        // The other layout uses eight inputs per module, five modules for forty
                        // inputs.
                        if (x % 8 == 0)
                        {
                            // A status above 8 is taken as working communication; anything else
                            // replaces the header with a bad coms row.
                            if (data[AIB_COM_STAT1 + k] > 8)        // when disconnected the 
                                list.Add(new DataPair("[M " + (k + 1).ToString() + " | " + _df.ADAMRange((short)(data[AIB_IN_type1 + k] & 255))
                                  + " | OK |" + Convert.ToSingle(data[AIB_CJ1 + k] / 10.0f).ToString("0.0") + "] " + name, _df.ADAMRangeFormat(data[AIB_TC1 + x], (short)(data[AIB_IN_type1 + k] & 255))));
                            else
                                list.Add(new DataPair("bad coms", ""));
                            // After k++ the current module is k - 1, which is why the rows below
                            // read status and type from there; in this layout the type register is
                            // per module, masked to its low byte.
                            k++;
                        }
                        else if (data[AIB_COM_STAT1 + k - 1] > 8)                 // this previous version is always false
                            list.Add(new DataPair(name, _df.ADAMRangeFormat(data[AIB_TC1 + x], (short)(data[AIB_IN_type1 + k - 1] & 255))));
                        else
                            list.Add(new DataPair("bad coms", ""));
                    }
                break;
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // StandardMap runs outside the lock here; the lock only guards the two additions.
                StandardMap();
                lock (_pollmap)
                {
                    _pollmap.Add(IN1_value);
                    _pollmap.Add(AIB_TC1);
                }
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> ManualEvent(ref short[] data, ref Configurator.Controller c)
        {
            List<DataPair> list = new List<DataPair>();
            int k = 0;
            // Sixteen rows, one per bit of register 25013; x is always below 16, so k stays 0 and
            // the bit index is simply x.
            for (int x = 0; x < 16; x++)
            {
                if (c.output_events.Count > x)
                {
                    if (x < 16) k = 0;
                    else if ((x > 15) && (x < 32)) k = 1;
                    else k = 2;
                    if (c.output_events[x].Length > 0)
                        list.Add(new DataPair(c.output_events[x], _df.BinaryString(data[25013], (x - 16 * k), "ON", "off")));
                    else
                        list.Add(new DataPair("Event " + x.ToString(), _df.BinaryString(data[25013], (x - 16 * k), "ON", "off")));
                }
                else
                    list.Add(new DataPair("Event " + x.ToString(), _df.BinaryString(data[25013], x, "ON", "off")));
            }
            // These two rows sit at positions 16 and 17, which EditManualEvent reads as all-off
            // and all-on. The page shows bits of 25013, while those edits write 25014.
            list.Add(new DataPair("Turn off all events", ""));
            list.Add(new DataPair("Turn ON all events", ""));
            // The standard map is rebuilt on every call whatever PollmapInitialized says, and
            // UpdatePollmap is not called here.
            StandardMap();
            return list;
        }
        /// <summary>
        /// sel is the loop: 0 uses the first loop's registers and 1 the secondary ones. Stride-5
        /// registers (band, reset, rate, cycle time, switch points) move from 46 to 51 and from 460
        /// to 465; stride-4 registers (control mode, preset, limits) from 223 to 227; setpoint
        /// limits step by 2 and accumulators by 3. Backup also calls it with sel 2.
        /// </summary>
        private List<DataPair> PIDSetup(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            double d = 0.0;
            list.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[Prop_band + sel * 5], 1), (Prop_band + sel * 5), data[Prop_band + sel * 5]));
            // A proportional band of 0 means on/off control, so reset and rate are shown as plain
            // integers, the hysteresis and deadband that EditPIDSetup prompts for in that case;
            // otherwise both carry two decimals.
            if (data[Prop_band + sel * 5] == 0)
            {
                list.Add(new DataPair("Reset", data[Reset + sel * 5].ToString(), (Reset + sel * 5), data[Reset + sel * 5]));
                list.Add(new DataPair("Rate", data[Rate + sel * 5].ToString(), (Rate + sel * 5), data[Rate + sel * 5]));
            }
            else
            {
                list.Add(new DataPair("Reset", _df.FormatData(data[Reset + sel * 5], 2), (Reset + sel * 5), data[Reset + sel * 5]));
                list.Add(new DataPair("Rate", _df.FormatData(data[Rate + sel * 5], 2), (Rate + sel * 5), data[Rate + sel * 5]));
            }
            // The low two bits of the control mode word pick one of four modes, in the same order
            // as the edit list: 0 dual reverse, 1 single reverse, 2 dual direct, 3 single direct.
            switch (data[Control_mode + sel * 4] & 3)
            {
                case 1:
                    list.Add(new DataPair("Mode", "Single Reverse", (Control_mode + sel * 4), data[Control_mode + sel * 4]));
                    break;
                case 2:
                    list.Add(new DataPair("Mode", "Dual Direct", (Control_mode + sel * 4), data[Control_mode + sel * 4]));
                    break;
                case 3:
                    list.Add(new DataPair("Mode", "Single Direct", (Control_mode + sel * 4), data[Control_mode + sel * 4]));
                    break;
                default:
                    list.Add(new DataPair("Mode", "Dual Reverse", (Control_mode + sel * 4), data[Control_mode + sel * 4]));
                    break;
            }
            // Preset, limits and mode step by 4 per loop, so loop 2 reads 224, 225, 226 and 227.
            list.Add(new DataPair("Integral Preset", data[integral_preset + sel * 4].ToString(), (integral_preset + sel * 4), data[integral_preset + sel * 4]));     // 0 to 200 but so far ummm still its working
            list.Add(new DataPair("Cycle Time", data[Cycle_time + sel * 5].ToString(), (Cycle_time + sel * 5), data[Cycle_time + sel * 5]));

            // Bits 9 to 11 (mask 3584) hold the setpoint change limit step: 1 shows 80%, 7 shows
            // 20% and 0 shows OFF, matching the OFF, 80% ... 20% list that EditPIDSetup opens on
            // this register with 9 and 3.
            int k = (data[Control_mode + sel * 4] & 3584) >> 9;
            if (k > 0)
                list.Add(new DataPair("Setpoint Change Limit", (90 - k * 10).ToString("0") + "%", (Control_mode + sel * 4), data[Control_mode + sel * 4]));
            else
                list.Add(new DataPair("Setpoint Change Limit", "OFF", (Control_mode + sel * 4), data[Control_mode + sel * 4]));

            list.Add(new DataPair("Low Limit", data[Control_low_limit + sel * 4].ToString(), (Control_low_limit + sel * 4), data[Control_low_limit + sel * 4]));
            list.Add(new DataPair("High Limit", data[Control_high_limit + sel * 4].ToString(), (Control_high_limit + sel * 4), data[Control_high_limit + sel * 4]));
            // Bit 8 (256) of the control mode word; EditPIDSetup toggles the same bit.
            list.Add(new DataPair("0 set point stops control", _df.YN(data[Control_mode + sel * 4] & 256), ((Control_mode + sel * 4)), data[(Control_mode + sel * 4)]));

            // Two extra rows appear only in cascade mode; they push every later row down by two,
            // which is why EditPIDSetup keeps a separate case table for cascade.
            if (SwitchMode == PVSwitchingMode.Cascade)
            {
                list.Add(new DataPair("Cascade SP Lower Limit", data[CC_SP_LL].ToString(), (CC_SP_LL), data[CC_SP_LL]));
                list.Add(new DataPair("Cascade SP Upper Limit", data[CC_SP_UL].ToString(), (CC_SP_UL), data[CC_SP_UL]));
            }


            // Bits 5, 6 and 7 (32, 64, 128) are the IN1 to IN3 high-limit shutdowns; bit 3 (8),
            // read next, is the PID auto switch.
            list.Add(new DataPair("IN1 high limit shuts down ctrl", _df.YN(data[Control_mode + sel * 4] & 32), ((Control_mode + sel * 4)), data[(Control_mode + sel * 4)]));
            list.Add(new DataPair("IN2 high limit shuts down ctrl", _df.YN(data[Control_mode + sel * 4] & 64), ((Control_mode + sel * 4)), data[(Control_mode + sel * 4)]));
            list.Add(new DataPair("IN3 high limit shuts down ctrl", _df.YN(data[Control_mode + sel * 4] & 128), ((Control_mode + sel * 4)), data[(Control_mode + sel * 4)]));

            list.Add(new DataPair("PID auto switch", _df.YN(data[Control_mode + sel * 4] & 8), ((Control_mode + sel * 4)), data[(Control_mode + sel * 4)]));
            // Switch points step by 5, so loop 2 reads 465 and 466.
            list.Add(new DataPair("Switch Point PID 1->2", data[PID_1_SW_1 + sel * 5].ToString(), (PID_1_SW_1 + sel * 5), data[PID_1_SW_1 + sel * 5]));
            list.Add(new DataPair("Switch Point PID 2->3", data[PID_1_SW_2 + sel * 5].ToString(), (PID_1_SW_2 + sel * 5), data[PID_1_SW_2 + sel * 5]));

            // Setpoint limits step by 2: 491 and 492 for loop 1, 493 and 494 for loop 2.
            list.Add(new DataPair("Setpoint Lower Limit", data[LP_SP_LL + sel * 2].ToString(), (LP_SP_LL + sel * 2), data[LP_SP_LL + sel * 2]));
            list.Add(new DataPair("Setpoint Upper Limit", data[LP_SP_UL + sel * 2].ToString(), (LP_SP_UL + sel * 2), data[LP_SP_UL + sel * 2]));

            // A result of -1.0 marks firmware revision 102 or lower, where the accumulator cannot
            // be shown.
            d = CalculateAccumulatedOutput(sel, true);
            if (d == -1.0)
                list.Add(new DataPair("Positive Output Accumulator", "Not available", ((PO_acc1P + sel * 3)), data[(PO_acc1P + sel * 3)]));
            else
                list.Add(new DataPair("Positive Output Accumulator", d.ToString("0.0"), ((PO_acc1P + sel * 3)), data[(PO_acc1P + sel * 3)]));

            d = CalculateAccumulatedOutput(sel, false);
            if (d == -1.0)
                list.Add(new DataPair("Negative Output Accumulator", "Not available", ((PO_acc1 + sel * 3)), data[(PO_acc1 + sel * 3)]));
            else
                list.Add(new DataPair("Negative Output Accumulator", d.ToString("0.0"), ((PO_acc1 + sel * 3)), data[(PO_acc1 + sel * 3)]));

            // Block 400 holds both accumulators; 0 and 200 repeat blocks already in the standard
            // map.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                lock (_pollmap)
                {
                    _pollmap.Add(0);
                    _pollmap.Add(200);
                    _pollmap.Add(PO_acc1P);
                }
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> EventRunProgramSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // One row for register 25322, edited from 0 to 300 with 0 meaning the buffered
            // program.
            list.Add(new DataPair("Program number to run", data[25322].ToString(), (25322), data[25322]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> LoadTCSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // 0 and any value other than 1 or 2 show as off.
            switch (data[25093])
            {
                case 1:
                    list.Add(new DataPair("Load TC Enable", "on", (25093), data[25093]));
                    break;
                case 2:
                    list.Add(new DataPair("Load TC Enable", "on + alarms", (25093), data[25093]));
                    break;
                default:
                    list.Add(new DataPair("Load TC Enable", "off", (25093), data[25093]));
                    break;
            }
            // 25094 is the low word and 25095 the high word of a 32-bit mask. Adding 65536 to a
            // negative short restores its unsigned value, so -1 becomes 65535 and bit 15 does not
            // spill sign bits into the high word.
            Int64 l1 = (Int64)data[25094];
            Int64 l2 = (Int64)data[25095];
            if (l1 < 0L)
                l1 += 65536L;
            if (l2 < 0L)
                l2 += 65536L;
            // l2 fills bits 16 to 31 and l1 bits 0 to 15.
            Int64 i64 = ((Int64)l2 << 16) + l1;

            // Row 1 is bit 0, the control TC, after the enable row at position 0. Each later row x
            // shows bit x after one more shift, so a row's position is x + 1, the mapping
            // EditLoadTCSetup relies on.
            list.Add(new DataPair("Control TC", _df.BinaryString((int)(i64 & 1L), "active", ""), (25094), data[25094]));
            for (int x = 1; x < tc_count; x++)
            {
                i64 = (i64 >> 1);
                // Above bit 15 the row carries the high word 25095 for editing.
                if (x > 15)
                {
                    // On revisions above 100, bits 28 to 30 are labelled as analog inputs 1 to 3
                    // instead of TCs.
                    if (data[0] > 100)                                         // new
                    {
                        if ((x > 27) && (x < 31))
                        {
                            // In a custom numeric format the # is a digit placeholder, so 1
                            // formats as Analog Input 1 and x = 5 with the TC # format gives TC 5.
                            list.Add(new DataPair(((x - 27)).ToString("Analog Input #"), _df.BinaryString((int)(i64 & 1L), "active", ""), (25095), data[25095]));
                        }
                        else
                            list.Add(new DataPair(x.ToString("TC #"), _df.BinaryString((int)(i64 & 1L), "active", ""), (25095), data[25095]));
                    }
                    else
                        list.Add(new DataPair(x.ToString("TC #"), _df.BinaryString((int)(i64 & 1L), "active", ""), (25095), data[25095]));
                }
                else
                    list.Add(new DataPair(x.ToString("TC #"), _df.BinaryString((int)(i64 & 1L), "active", ""), (25094), data[25094]));
            }
            // Rebuilt on every call without UpdatePollmap, as in ManualEvent.
            StandardMap();
            return list;
        }
        private List<DataPair> PortSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();

            // The raw addresses 5, 6, 1, 2, 3, 4 and 9 are baudB, modeB, baudC, modeC, baudD,
            // modeD and baudE; rows run 0 to 10 in the order EditPortSetup switches on.
            list.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[5]), (5), data[5]));
            // Only modes 1, 5 and 9 are named; anything else shows as error.
            switch (data[6])
            {
                case 1:
                    list.Add(new DataPair("Host 232 Mode", "Modbus", (6), data[6]));
                    break;
                case 5:
                    list.Add(new DataPair("Host 232 Mode", "cal term", (6), data[6]));
                    break;
                case 9:
                    list.Add(new DataPair("Host 232 Mode", "Modbus/DF1 master", (6), data[6]));
                    break;
                default:
                    list.Add(new DataPair("Host 232 Mode", "error", (6), data[6]));
                    break;
            }
            list.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[1]), (1), data[1]));
            list.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[2]), (2), data[2]));
            list.Add(new DataPair("Host 485 Address", data[our_addr].ToString(), (our_addr), data[our_addr]));
            list.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[3]), (3), data[3]));
            list.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[4]), (4), data[4]));
            list.Add(new DataPair("Slave 2 (22,23) Baud", _df.BaudRate(data[9]), (9), data[9]));
            // modeE is register 10, whose value 3 selects the three-input module layout used by
            // AuxAnalogInput and AICalibration.
            list.Add(new DataPair("Slave 2 (22,23) Mode", _df.PortMode(data[modeE]), modeE, data[modeE]));
            list.Add(new DataPair("Host 232-2 Baud", _df.BaudRate(data[baudA]), baudA, data[baudA]));
            switch (data[modeA])
            {
                case 1:
                    list.Add(new DataPair("Host 232-2 Mode", "Modbus", modeA, data[modeA]));
                    break;
                case 5:
                    list.Add(new DataPair("Host 232-2 Mode", "cal term", modeA, data[modeA]));
                    break;
                case 9:
                    list.Add(new DataPair("Host 232-2 Mode", "Televac", modeA, data[modeA]));
                    break;
                default:
                    list.Add(new DataPair("Host 232-2 Mode", "error", modeA, data[modeA]));
                    break;
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                // These additions come after StandardMap and outside any lock.
                _pollmap.Add(0);
                _pollmap.Add(200);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> InstrumentSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            List<int> mb = new List<int>();
            List<short> d = new List<short>();
            // Twenty-five slots of three registers from Inst_SU (250): slot x uses 250 + 3x, plus
            // 1 and plus 2.
            for (int x = 0; x < 25; x++)
            {
                mb = new List<int>();
                d = new List<short>();
                // Addresses and values are stored highest first (+2, +1, +0), and both lists keep
                // that same order.
                mb.Add(Inst_SU + x * 3 + 2);
                mb.Add(Inst_SU + x * 3 + 1);
                mb.Add(Inst_SU + x * 3);
                d.Add(data[Inst_SU + x * 3 + 2]);
                d.Add(data[Inst_SU + x * 3 + 1]);
                d.Add(data[Inst_SU + x * 3]);

                // 252 + 3x is the slot's third register: 0 means unset and gives an empty row, 251
                // marks the slot reserved, a negative second register (251 + 3x) marks a passive
                // slot, and otherwise the port is named from that second register.
                if (data[252 + x * 3] != 0)
                {
                    if (data[252 + x * 3] == 251)
                        list.Add(new DataPair(("Instrument " + (x + 1).ToString()), "Reserved"));
                    else if (data[251 + x * 3] < 0)
                        list.Add(new DataPair(("Instrument " + (x + 1).ToString()), _sc.InstrumentName(data[Inst_SU + x * 3]) + " @ " + data[252 + x * 3].ToString() + " on Slave 1(Passive)"));
                    else
                        list.Add(new DataPair(("Instrument " + (x + 1).ToString()), _sc.InstrumentName(data[Inst_SU + x * 3]) + " @ " + data[252 + x * 3].ToString() +
                            " on " + _df.SlavePort(data[251 + x * 3], MY_ID), mb, d));
                }
                else
                {
                    list.Add(new DataPair(("Instrument " + (x + 1).ToString()), "", mb, d));       // for some reason not previously set
                }
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(200);
                _pollmap.Add(300);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> ZoneAssignment(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Each zone has three registers from 25257 (instrument, then zone number) plus an
            // offset at 25296 + sel; zone index 2 uses 25263, 25264 and 25298.
            list.Add(new DataPair("Temp Instrument", _df.ILZoneSelection(data[25257 + sel * 3]), (25257 + sel * 3), data[25257 + sel * 3]));
            list.Add(new DataPair("Temp Zone Number", data[25258 + sel * 3].ToString(), (25258 + sel * 3), data[25258 + sel * 3]));
            list.Add(new DataPair("Default Zone Offset, temp", data[25296 + sel].ToString(), (25296 + sel), data[25296 + sel]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> FurnaceSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            List<int> mb = new List<int>();
            List<short> d = new List<short>();

            // Rows 0 to 20 follow the case order in EditFurnaceSetup.
            list.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), degree, data[degree]));
            // Loop 2, event and quench instruments are chosen among 25 slots; MY_ID selects this
            // model's labels.
            list.Add(new DataPair("Loop 2 Instrument", _df.InstrumentAssignment(data[25252], MY_ID), (25252), data[25252]));
            list.Add(new DataPair("Event Instrument", _df.EventInstrumentAssignment(data[25253], MY_ID), (25253), data[25253]));
            list.Add(new DataPair("Quench Instrument", _df.InstrumentAssignment(data[25254], MY_ID), (25254), data[25254]));
            // Register 25255 packs four 4-bit event numbers: bits 0-3 end of quench, 4-7 quench
            // speed, 8-11 quench run and 12-15 quench hold. For 0x1234 the rows show 4, 3, 2 and
            // 1.
            list.Add(new DataPair("End of quench event", (data[25255] & 15).ToString(), (25255), data[25255]));
            list.Add(new DataPair("Quench speed event", ((data[25255] & 240) >> 4).ToString(), (25255), data[25255]));
            list.Add(new DataPair("Quench run event", ((data[25255] & 3840) >> 8).ToString(), (25255), data[25255]));
            try
            {
                // DateTime throws for impossible parts such as month 0 or hour 25, and the catch
                // turns that into an invalid row instead of failing the whole page.
                list.Add(new DataPair("Date and Time", new DateTime((int)data[tm_year], (int)data[tm_mon], (int)data[tm_mday],
                    (int)data[tm_hour], (int)data[tm_min], (int)data[tm_sec]).ToString()));
            }
            catch
            {
                list.Add(new DataPair("Date and Time", "invalid"));
            }
            // Bit 0 of register 13 (cascade_mode) is cascade inhibit and bit 1 PV difference
            // cutback; EditFurnaceSetup rows 8 and 9 toggle the same bits.
            list.Add(new DataPair("Cascade Inhibit", _df.BinaryString(data[13] & 1, "enabled", "disabled"), (13), data[13]));
            list.Add(new DataPair("PV Difference Cutback", _df.BinaryString(data[13] & 2, "enabled", "disabled"), (13), data[13]));
            list.Add(new DataPair("Cascade Lower Range EOPV", data[34].ToString(), (34), data[34]));
            list.Add(new DataPair("Cascade Upper Range EOPV", data[35].ToString(), (35), data[35]));
            list.Add(new DataPair("Default Hold Time", data[25316].ToString(), (25316), data[25316]));
            list.Add(new DataPair("Deviation Alarm Delay", data[25327].ToString(), (25327), data[25327]));

            // Ten name registers from 340 (modeE is 10); the register list and values travel with
            // the row.
            for (int x = 0; x < modeE; x++)
            {
                mb.Add(PVT_name + x);
                d.Add(data[PVT_name + x]);
            }
            // FurnaceName gets the constant IN1_DP (20) as its third argument, the same value
            // EditText receives for these names.
            list.Add(new DataPair("Furnace Name", _df.FurnaceName(ref data, PVT_name, IN1_DP), mb, d));
            mb = new List<int>();
            d = new List<short>();
            for (int x = 0; x < modeE; x++)
            {
                mb.Add(PV1_name + x);
                d.Add(data[PV1_name + x]);
            }
            list.Add(new DataPair("PV1 Name", _df.FurnaceName(ref data, PV1_name, IN1_DP), mb, d));
            // Bit 0 of register 25338.
            list.Add(new DataPair("Clear Events, end of recipe", _df.BinaryString(data[25338] & 1, "yes", "no"), 25338, data[25338]));

            // 0 starts quench on the recipe opcode, 1 to 31 name an input, and anything outside 0
            // to 31 shows as never.
            if ((data[25339] >= 0) && (data[25339] <= 31))
            {
                switch (data[25339])
                {
                    case 0:
                        list.Add(new DataPair("Start Quench", "On recipe opcode"));
                        break;
                    default:
                        list.Add(new DataPair("Start Quench", "Input " + data[25339].ToString()));
                        break;
                }
            }
            else
                list.Add(new DataPair("Start Quench", "Never"));

            // The hold nibble is masked before shifting, so a negative register still yields 0 to
            // 15.
            list.Add(new DataPair("Quench hold event", _df.QuenchHoldInput((data[25255] & 0xf000)>>12), 25255 , data[25255]));
            list.Add(new DataPair("Quench/EVT transfer time configuration", _df.BinaryString(data[Dig_IN_usage] & 2, 
                "Event 2 active time", "Event 1 active to event 2 active"), Dig_IN_usage, data[Dig_IN_usage]));

            // Values 0 to 3 are the PVSwitchingMode numbers that SwitchMode reads from this
            // register.
            switch (data[PV_SW_TCR_ACT])
            {
                case 1:
                    list.Add(new DataPair("PV Switch Action", "PV Switching (LP 1 low, LP2 high)", PV_SW_TCR_ACT, data[PV_SW_TCR_ACT]));
                    break;
                case 2:
                    list.Add(new DataPair("PV Switch Action", "TC Redundancy", PV_SW_TCR_ACT, data[PV_SW_TCR_ACT]));
                    break;
                case 3:
                    list.Add(new DataPair("PV Switch Action", "Cascade Control", PV_SW_TCR_ACT, data[PV_SW_TCR_ACT]));
                    break;
                default:
                    list.Add(new DataPair("PV Switch Action", "none", PV_SW_TCR_ACT, data[PV_SW_TCR_ACT]));
                    break;
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(300);
                _pollmap.Add(500);

                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> WaitLimits(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // Register 25326, edited from 0 to 4000.
            list.Add(new DataPair("Temp Wait Limit", data[25326].ToString(), (25326), data[25326]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// sel 0 to 2 pick an alarm with three registers from 37 (setpoint, type, hysteresis); sel
        /// 3 shows the thermocouple check instead. The branches treat the poll map differently: the
        /// check branch only rebuilds it, while the alarm branch rebuilds it and calls
        /// UpdatePollmap on every call.
        /// </summary>
        private List<DataPair> AlarmSetup(ref short[] data, int sel)           // 0, 1, 2 alarms, 3 tc check
        {
            List<DataPair> list = new List<DataPair>();
            CMath m = new CMath();

            if (sel == 3)       // TC check for 3 ADAM inputs
            {
                // TC_CK_SRC holds three source fields, read from bits 0-4, 5-9 and 10-14.
                list.Add(new DataPair("Source 1", _df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC],0,4)), (TC_CK_SRC), data[TC_CK_SRC]));
                list.Add(new DataPair("Source 2", _df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC], 5, 9)), (TC_CK_SRC), data[TC_CK_SRC]));
                list.Add(new DataPair("Source 3", _df.TCCheckSource(m.ValueOfBits(data[TC_CK_SRC], 10, 14)), (TC_CK_SRC), data[TC_CK_SRC]));
                list.Add(new DataPair("Tolerance Band", _df.FormatData(data[TC_CK_BND], 0), (TC_CK_BND), data[TC_CK_BND]));
                list.Add(new DataPair("Source 2 Offset", _df.FormatData(data[TC_CK_OFF2], 0), (TC_CK_OFF2), data[TC_CK_OFF2]));
                list.Add(new DataPair("Source 3 Offset", _df.FormatData(data[TC_CK_OFF3], 0), (TC_CK_OFF3), data[TC_CK_OFF3]));
                StandardMap();
                _pollmap.Add(PO_acc1P);
            }
            else
            {
                // The type word packs the source in bits 3-6 (mask 120, divided by 8) and the
                // alarm kind in bits 0-2. For 273 the source is 2, PV3, the kind is 1, proc low,
                // and bit 8 switches smart alarm on.
                int k = (data[Alarm1_type + sel * 3] & 120) / 8;
                int i = data[Alarm1_type + sel * 3] & 7;
                string s = "";
                // The source also picks the setpoint's decimal places through AlarmDP.
                list.Add(new DataPair("Setpoint", _df.FormatData(data[Alarm1_setpt + sel * 3], AlarmDP((short)k, ref data)), (Alarm1_setpt + sel * 3), data[Alarm1_setpt + sel * 3]));
                switch (k)
                {
                    case 1:
                        s = "PV2 ";
                        break;
                    case 2:
                        s = "PV3 ";

                        break;
                    case 3:
                        s = "IN1 ";
                        break;
                    case 4:
                        s = "IN2 ";

                        break;
                    case 5:
                        s = "IN3 ";
                        break;
                    case 6:
                        s = "PO1 ";
                        break;
                    case 7:
                        s = "PO2 ";
                        break;
                    case 8:
                        s = "PO3 ";
                        break;
                    // Source 0 and any value from 9 to 15 are labelled PV1.
                    default:
                        s = "PV1 ";
                        break;
                }
                switch (i)
                {
                    case 1:
                        s += "proc low";
                        break;
                    case 2:
                        s += "band";
                        break;
                    case 3:
                        s += "NC/in band";
                        break;
                    case 4:
                        s += "dev";
                        break;
                    case 5:
                        s += "NC/inside dev";
                        break;
                    // Kind 0 and the unnamed kinds 6 and 7 read as proc high.
                    default:
                        s += "proc high";
                        break;
                }
                list.Add(new DataPair("Alarm Type", s, (Alarm1_type + sel * 3), data[Alarm1_type + sel * 3]));
                list.Add(new DataPair("Hysteresis", data[Alarm1_hys + sel * 3].ToString(), (Alarm1_hys + sel * 3), data[Alarm1_hys + sel * 3]));
                // Bit 8 (256) is smart alarm; bits 7, 10 and 9 below are zero-setpoint blocking,
                // burnout/impedance inhibit and disable on open, and the inhibit source is read
                // from bit 11 to our_addr, which is 14.
                list.Add(new DataPair("Smart Alarm", _df.BinaryString(data[Alarm1_type + sel * 3] & 256, "enabled", "disabled"), (Alarm1_type + sel * 3), data[Alarm1_type + sel * 3]));
                // ON delays live apart from the alarm block, one register each at 9150 + sel,
                // which is why block 9100 is polled.
                list.Add(new DataPair("ON Delay Time (sec)", data[Alarm1_ON_dly + sel].ToString(), (Alarm1_ON_dly + sel), data[Alarm1_ON_dly + sel]));
                list.Add(new DataPair("0 SP blocks alarm", _df.YN(data[Alarm1_type + sel * 3] & 128), (Alarm1_type + sel * 3), data[Alarm1_type + sel * 3]));
                list.Add(new DataPair("BO/Impedance inhibits alarm", _df.YN(data[Alarm1_type + sel * 3] & 1024), (Alarm1_type + sel * 3), data[Alarm1_type + sel * 3]));
                list.Add(new DataPair("Inhibit source", _df.AlarmInhibit(m.ValueOfBits(data[Alarm1_type + sel * 3], 11, our_addr)), (Alarm1_type + sel * 3), data[Alarm1_type + sel * 3]));
                list.Add(new DataPair("Disable on open input", _df.YN(data[Alarm1_type + sel * 3] & 512), (Alarm1_type + sel * 3), data[Alarm1_type + sel * 3]));

                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(9100);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> RelayAssignment(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            for (int x = 0; x < 8; x++)
            {
                // Relays 1 to 8 use registers 84 to 91; MY_ID lets _df choose this model's
                // assignment names.
                list.Add(new DataPair("Relay " + (x + 1).ToString(), _df.RelayAssignmentValue(data[Relay1_assign + x], MY_ID), (Relay1_assign + x), data[Relay1_assign + x]));
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> InputSetup(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Each input has five registers from 16: type, filter time, initial scale, full scale
            // and decimal point, so input 2 (sel 1) uses 21 to 25.
            int k = 5 * sel;
            // This decimal point register formats every scaled value on the page.
            short dp = data[IN1_DP + k];
            list.Add(new DataPair("Input Type", _df.InputType(data[16 + k]), (16 + k), data[16 + k]));
            list.Add(new DataPair("Filter Time", data[AD1_fil_time + k].ToString(), (AD1_fil_time + k), data[AD1_fil_time + k]));
            list.Add(new DataPair("Initial Scale", _df.FormatData(data[IN1_Init_scale + k], dp), (IN1_Init_scale + k), data[IN1_Init_scale + k]));
            list.Add(new DataPair("Full Scale", _df.FormatData(data[19 + k], dp), (19 + k), data[19 + k]));
            list.Add(new DataPair("Decimal Point Location", data[IN1_DP + k].ToString(), (IN1_DP + k), data[IN1_DP + k]));
            // Bits 0-1 of open_TC1 + sel select the open-input action; bits 8 and 9 of the same
            // register are the two trip point directions.
            switch (data[open_TC1 + sel] & 3)           // why this was 255 for so long i have no idea
            {
                case 0:
                    list.Add(new DataPair("Open Input", "up scale", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                case 1:
                    list.Add(new DataPair("Open Input", "down scale", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                case 2:
                    list.Add(new DataPair("Open Input", "one trip point", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                case 3:
                    list.Add(new DataPair("Open Input", "two trip points", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
                default:
                    list.Add(new DataPair("Open Input", "error", open_TC1 + sel, data[open_TC1 + sel]));
                    break;
            }
            // Offsets sit at 830 + sel and trip points four per input from 646 (setpoint, force
            // value, setpoint, force value), so input 3's trip point 2 force value is 646 + 8 + 3
            // = 657.
            list.Add(new DataPair("Input Offset", _df.FormatData(data[IN1_OFFSET + sel], dp), IN1_OFFSET + sel, data[IN1_OFFSET + sel]));
            list.Add(new DataPair("Trip Point 1 Setpoint", _df.FormatData(data[IN1_TP1_SP + sel * 4], dp), IN1_TP1_SP + sel * 4, data[IN1_TP1_SP + sel * 4]));
            list.Add(new DataPair("Trip Point 1 Force Value", _df.FormatData(data[IN1_TP1_FV + sel * 4], dp), IN1_TP1_FV + sel * 4, data[IN1_TP1_FV + sel * 4]));
            list.Add(new DataPair("Trip Point 1 Direction", _df.BinaryString((data[open_TC1 + sel] & 256) >> 8, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
            list.Add(new DataPair("Trip Point 2 Setpoint", _df.FormatData(data[IN1_TP2_SP + sel * 4], dp), IN1_TP2_SP + sel * 4, data[IN1_TP2_SP + sel * 4]));
            list.Add(new DataPair("Trip Point 2 Force Value", _df.FormatData(data[IN1_TP2_FV + sel * 4], dp), IN1_TP2_FV + sel * 4, data[IN1_TP2_FV + sel * 4]));
            list.Add(new DataPair("Trip Point 2 Direction", _df.BinaryString((data[open_TC1 + sel] & 512) >> 9, "input below setpoint", "input above setpoint"), open_TC1 + sel, data[open_TC1 + sel]));
            // The high input limit and its hysteresis are at 500 + sel and 503 + sel, which is why
            // block 500 is polled.
            list.Add(new DataPair("High Input Limit Setpoint", _df.FormatData(data[500 + sel], dp), (500 + sel), data[500 + sel]));
            list.Add(new DataPair("High Input Limit Hysteresis", _df.FormatData(data[503 + sel], dp), (503 + sel), data[503 + sel]));
            // Bit 14 (16384) of the input type register switches the correction curve on;
            // EditInputSetup row 15 toggles it.
            list.Add(new DataPair("Use Input Correction Curve", _df.YN(data[16 + k] & 16384), (16 + k), data[16 + k]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(500);
                _pollmap.Add(600);
                // Block 800 holds the input offsets at 830 to 832.
                _pollmap.Add(UTC_IP_addr);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> OutputSetup(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Outputs are three registers apart from 67 (assignment, offset, range). sel above 1
            // adds 128, so sel 2 would start at 201; the submenu and Backup only use sel 0 and 1,
            // i.e. 67 and 70.
            int k = sel * 3;
            if (sel > 1) k += 128;           // setpoint could be 2 based
            // Bit 15 of the assignment holds the current range, so it is cleared before the
            // assignment is named and read on its own for the Current Selection row.
            list.Add(new DataPair("Assignment", _df.OutputType(_df.BitF.ResetBit(data[DAC1_assign + k], 15), MY_ID), DAC1_assign + k, data[DAC1_assign + k]));

            list.Add(new DataPair("Offset", data[AOut1_off + k].ToString(), AOut1_off + k, data[AOut1_off + k]));
            list.Add(new DataPair("Range", data[AOut1_rng + k].ToString(), AOut1_rng + k, data[AOut1_rng + k]));
            list.Add(new DataPair("Current Selection", _df.BinaryString(data[DAC1_assign + k], 15, "0 - 20 mA", "4 - 20 mA"), DAC1_assign + k, data[DAC1_assign + k]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(200);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> Passcode(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code]));
            // Register 443 is the word after pass_code and holds the level 2 code.
            list.Add(new DataPair("Level 2 Code", data[443].ToString(), 443, data[443]));
            list.Add(new DataPair("Web Level 1 Code", data[Web_code0].ToString(), Web_code0, data[Web_code0]));
            list.Add(new DataPair("Web Level 2 Code", data[Web_code1].ToString(), Web_code1, data[Web_code1]));
            list.Add(new DataPair("Web Change Enable", data[WEB_CH_enable].ToString(), WEB_CH_enable, data[WEB_CH_enable]));
            // Alarm_polarity bits 0 to 3 are the programmer alarm and alarms 1 to 3; EditPasscode
            // rows 5 to 8 toggle the same bits.
            list.Add(new DataPair("Programmer Alarm", _df.BinaryString(data[Alarm_polarity], 0, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            list.Add(new DataPair("Alarm 1", _df.BinaryString(data[Alarm_polarity], 1, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            list.Add(new DataPair("Alarm 2", _df.BinaryString(data[Alarm_polarity], 2, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            list.Add(new DataPair("Alarm 3", _df.BinaryString(data[Alarm_polarity], 3, "normally closed", "normally open"), Alarm_polarity, data[Alarm_polarity]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(0);
                _pollmap.Add(PO_acc1P);
                _pollmap.Add(product_ID);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> IPAddress(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            List<int> mb = new List<int>();
            List<short> vals = new List<short>();
            // Three rows of four registers each: address at 914, mask at 918, gateway at 922.
            // Joining the shorts with dots gives text such as 192.168.1.10.
            for (int x = 0; x < 4; x++)
            {
                mb.Add(IP_addr + x);
                vals.Add(data[IP_addr + x]);
            }
            list.Add(new DataPair("IP Address", vals[0] + "." + vals[1] + "." + vals[2] + "." + vals[3], mb, vals));
            mb.Clear();
            vals.Clear();
            for (int x = 0; x < 4; x++)
            {
                mb.Add(IP_mask + x);
                vals.Add(data[IP_mask + x]);
            }
            list.Add(new DataPair("IP Mask", vals[0] + "." + vals[1] + "." + vals[2] + "." + vals[3], mb, vals));
            mb.Clear();
            vals.Clear();
            for (int x = 0; x < 4; x++)
            {
                mb.Add(IP_gate + x);
                vals.Add(data[IP_gate + x]);
            }
            list.Add(new DataPair("IP Gateway", vals[0] + "." + vals[1] + "." + vals[2] + "." + vals[3], mb, vals));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(product_ID);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> RedundantTCSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // The band is edited from -4000 to 4000 and the delay from 0 to 32000 minutes.
            list.Add(new DataPair("Band", data[TCR_band].ToString(), (TCR_band), data[TCR_band]));
            list.Add(new DataPair("Delay Time", data[TCR_delay].ToString(), (TCR_delay), data[TCR_delay]));
            // Selection 1 shows TC 2 and any other value TC 1; the select mode shows 1 as lowest,
            // 2 as manual and anything else as highest, the same order as the list
            // EditRedundantTCSetup writes (highest, lowest, manual).
            switch (data[TCR_TC_sel])
            {
                case 1:
                    list.Add(new DataPair("TC Selection", "TC 2", (TCR_TC_sel), data[TCR_TC_sel]));
                    break;
                default:
                    list.Add(new DataPair("TC Selection", "TC 1", (TCR_TC_sel), data[TCR_TC_sel]));
                    break;
            }
            switch (data[TCR_TCS_mode])
            {
                case 1:
                    list.Add(new DataPair("Select Mode", "lowest", (TCR_TCS_mode), data[TCR_TCS_mode]));
                    break;
                case 2:
                    list.Add(new DataPair("Select Mode", "manual", (TCR_TCS_mode), data[TCR_TCS_mode]));
                    break;
                default:
                    list.Add(new DataPair("Select Mode", "highest", (TCR_TCS_mode), data[TCR_TCS_mode]));
                    break;
            }
            // Bit 0 of Dig_IN_usage enables the manual override through inputs 2 and 3.
            list.Add(new DataPair("TC Redundancy Manual Override", _df.BinaryString(data[Dig_IN_usage] & 1, "IN2, 3 select TC1 or 2", "none"), Dig_IN_usage, data[Dig_IN_usage]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(600);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> EventControl(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // Rows 0 to 4 are the single registers 25319, 25320, 25321, 25323 and 25324; the
            // sixteen event rows after them are positions 5 to 20.
            list.Add(new DataPair("Hold instrument number", data[25319].ToString(), (25319), data[25319]));
            list.Add(new DataPair("Hold Minimum PV", data[25320].ToString(), (25320), data[25320]));
            list.Add(new DataPair("Hold Maximum PV", data[25321].ToString(), (25321), data[25321]));
            list.Add(new DataPair("Event for Program Run", data[25323].ToString(), (25323), data[25323]));
            list.Add(new DataPair("Event for Program Reset", data[25324].ToString(), (25324), data[25324]));
            int on = data[25317];
            int open = data[25318];
            string s;
            List<int> mb = new List<int>();
            List<short> v = new List<short>();
            mb.Add(25317);
            mb.Add(25318);
            v.Add(data[25317]);
            v.Add(data[25318]);
            // Bit x of 25317 marks event x active and bit x of 25318 marks it open, giving active,
            // open with a leading space, or active open. Every event row carries both registers so
            // the editor can write either one using bit idx - 5.
            for (int x = 0; x < 16; x++)
            {
                s = "";
                if ((on & 1) == 1)
                    s = "active";
                if ((open & 1) == 1)
                    s += " open";
                list.Add(new DataPair("Event " + x.ToString(), s, mb, v));
                on = on >> 1;
                open = open >> 1;
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> CurveEntry(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Curves are 68 registers apart from 19000: type, control range, then 32 mV/Vac pairs
            // at k + 2x and k + 2x + 1 for x = 1 to 32, since CC_SP_UL is 33. A row's position is
            // thus its offset from the curve start, e.g. curve 2 row 5 is Vac 2 at 19073.
            int k = sel * 68;
            list.Add(new DataPair("Curve Type", _df.BinaryString(data[Curve_Data + k], 0, "linear", "none"), (Curve_Data + k), data[(Curve_Data + k)]));
            list.Add(new DataPair("Control Range", data[Curve_Data + k + 1].ToString(), (Curve_Data + k + 1), data[(Curve_Data + k + 1)]));
            for (int x = 1; x < CC_SP_UL; x++)
            {
                list.Add(new DataPair("mV " + x.ToString(), data[Curve_Data + k + x * 2].ToString(), (Curve_Data + k + x * 2), data[(Curve_Data + k + x * 2)]));
                list.Add(new DataPair("Vac " + x.ToString(), data[Curve_Data + k + (x * 2 + 1)].ToString(), (Curve_Data + k + (x * 2 + 1)), data[(Curve_Data + k + (x * 2 + 1))]));
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                // The four blocks reach 19399, past the last register of curve 5 at 19000 + 4 * 68
                // + 65 = 19337.
                for (int i = 0; i < 4; i++)
                    _pollmap.Add(Curve_Data + i * 100);  // the blocks of all five 68-register curves
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> AlternatePID(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Each alternate set has six registers from 9200: band, reset, rate, integral preset,
            // high limit and low limit; set 21 starts at 9326.
            int k = sel * 6;
            list.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[PID_data + k], 1), (PID_data + k), data[PID_data + k]));
            list.Add(new DataPair("Reset", _df.FormatData(data[PID_data + k + 1], 2), (PID_data + k + 1), data[(PID_data + k + 1)]));
            list.Add(new DataPair("Rate", _df.FormatData(data[PID_data + k + 2], 2), (PID_data + k + 2), data[(PID_data + k + 2)]));
            list.Add(new DataPair("Integral Preset", data[PID_data + k + 3].ToString(), (PID_data + k + 3), data[(PID_data + k + 3)]));
            list.Add(new DataPair("High Limit", data[PID_data + k + 4].ToString(), (PID_data + k + 4), data[(PID_data + k + 4)]));
            list.Add(new DataPair("Low Limit", data[PID_data + k + 5].ToString(), (PID_data + k + 5), data[(PID_data + k + 5)]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                // The 22 submenu sets end at 9331, and Backup walks 25 sets up to 9349, so both
                // 9200 and 9300 are polled.
                _pollmap.Add(PID_data);
                _pollmap.Add(9300);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> AISetup(ref short[] data, int sel)
        {
            List<DataPair> list = new List<DataPair>();
            // Module sel owns type registers 2160 + 3 * sel to + 2. Each register is listed twice,
            // first as input type and then as correction curve setting, so rows 0-2 and 3-5 edit
            // different parts of the same three registers.
            int k = sel * 3;
            for (int x = 0; x < 3; x++)
            {
                list.Add(new DataPair("Input type " + x.ToString(), _df.BrasaTecAIType(data[AIB_IN_type1 + k + x]), (AIB_IN_type1 + k + x), data[(AIB_IN_type1 + k + x)]));
            }
            for (int x = 0; x < 3; x++)
            {
                list.Add(new DataPair("Input " + x.ToString() + " Correction", _df.AICorrectionCurve(data[AIB_IN_type1 + k + x]), (AIB_IN_type1 + k + x), data[(AIB_IN_type1 + k + x)]));
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(AIB_TC1);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> AICalibration(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            switch (data[modeE])
            {
                // Only when register 10 holds 3 is the extra first row added, which moves the two
                // calibration rows down by one.
                case 3:
                    list.Add(new DataPair("Calibrate Aux Analog Input", "click"));
                    break;
            }
            // These two rows are always present; in mode 3 they are at positions 1 and 2.
            list.Add(new DataPair("9130 User Calibration", "click"));
            list.Add(new DataPair("9130 Full Calibration", "click"));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(AIB_TC1);
                _pollmap.Add(AIB_CJ_IN1);
                Configurator.Global.I.DC.ConfirmRequest((short)(AIB_CJ_IN1), 100);          // add this so its read in for the 1st time
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Retrieves a list of data that represents a specific instrument's method of offset adjustment.
        /// Since some instruments may use a thermistor for CJ calculation, not all instruments offer normal
        /// tc gain and offset input editing as part of their Generic view.  Under these situations an 
        /// alternate method is defined to service the user's needs.
        /// </summary>
        /// <param name="data">The current set of device data/status</param>
        /// <returns>A list of data pairs that specifies the current offset adjustments.</returns>
        private List<DataPair> ADAMOffset(ref short[] data)
        {
            // Row 0 is the enable flag at 2159, rows 1 to 40 the offsets at 9110 to 9149 shown in
            // tenths (raw -15 shows -1.5), and rows 41 to 80 the correction setting of inputs 2160
            // to 2199; EditADAMOffset splits idx at 0, 40 and 41 in the same way.
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Enable offsets for BrasaTec AIB", _df.YN(data[AIB_off_enable]), AIB_off_enable, data[AIB_off_enable]));
            for (int x = 0; x < 40; x++)
            {
                list.Add(new DataPair("Input " + (x + 1).ToString(), ((float)(data[ADAM_offset1 + x]) / 10.0).ToString("0.0"), (ADAM_offset1 + x), data[(ADAM_offset1 + x)]));
            }
            for (int x = 0; x < 40; x++)
            {
                // These labels count from 0 while the offset rows above count from 1.
                list.Add(new DataPair("Input " + x.ToString() + " Correction", _df.AICorrectionCurve(data[AIB_IN_type1 + x]), (AIB_IN_type1 + x), data[(AIB_IN_type1 + x)]));
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(AIB_TC1);
                _pollmap.Add(ADAM_offset1);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> AuxSPConfig(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // Three slaves each have an enable (3531-3533), an offset (3534-3536) and a delay
            // (3537-3539); rows 0 to 8 map to 3531 to 3539 in order, which EditAuxSPConfig relies
            // on by writing SL_RT_enable1 + idx.
            list.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[SL_RT_enable1]), (SL_RT_enable1), data[(SL_RT_enable1)]));
            list.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[SL_RT_enable2]), (SL_RT_enable2), data[(SL_RT_enable2)]));
            list.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[SL_RT_enable3]), (SL_RT_enable3), data[(SL_RT_enable3)]));
            list.Add(new DataPair("Setpoint Offset Sl 1", data[SL_RT_offset1].ToString(), (SL_RT_offset1), data[(SL_RT_offset1)]));
            list.Add(new DataPair("Setpoint Offset Sl 2", data[SL_RT_offset2].ToString(), (SL_RT_offset2), data[(SL_RT_offset2)]));
            list.Add(new DataPair("Setpoint Offset Sl 3", data[SL_RT_offset3].ToString(), (SL_RT_offset3), data[(SL_RT_offset3)]));
            list.Add(new DataPair("Setpoint Delay Sl 1", data[SL_RT_delay1].ToString(), (SL_RT_delay1), data[(SL_RT_delay1)]));
            list.Add(new DataPair("Setpoint Delay Sl 2", data[SL_RT_delay2].ToString(), (SL_RT_delay2), data[(SL_RT_delay2)]));
            list.Add(new DataPair("Setpoint Delay Sl 3", data[SL_RT_delay3].ToString(), (SL_RT_delay3), data[(SL_RT_delay3)]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                // 3531 is added as given, not as a hundred-register block start.
                _pollmap.Add(SL_RT_enable1);
                UpdatePollmap();
            }
            return list;
        }
        /// <summary>
        /// Returns the decimal point location for a specified alarm type.  Called by the editor.
        /// </summary>
        /// <param name="alm_type">An integer value representing the process variable associated with the alarm</param>
        /// <param name="data">The instrument's current dataset</param>
        /// <returns>An integer value specifying the decimal point location for the process variable associated with the alarm</returns>
        public short AlarmDP(int alm_type, ref short[] data)
        {
            // Returns the decimal places for an alarm source. Sources 0 to 5 each read a decimal
            // point register and pass its value through only when it lies from 0 to 3, falling
            // back to 0 otherwise; sources 6 and above always give 0.
            switch (alm_type)
            {
                case 0:     // PV1
                    if ((data[PV_DP] > -1) && (data[PV_DP] < 4)) return data[PV_DP];
                    else return 0;
                case 1:     // PV2  core device so we now have TWO because of the control board way of doing things
                    if ((data[Sec_PV_DP] > -1) && (data[Sec_PV_DP] < 4)) return data[Sec_PV_DP];
                    else return 0; 
                case 2:     // PV3

                    if ((data[Timer_PV_M] > -1) && (data[Timer_PV_M] < 4)) return data[Timer_PV_M];
                    else return 0;

                case 3:     // IN1
                    if ((data[IN1_DP] > -1) && (data[IN1_DP] < 4)) return data[IN1_DP];
                    else return 0;
                case 4:     // IN2
                    if ((data[IN2_DP] > -1) && (data[IN2_DP] < 4)) return data[IN2_DP];
                    else return 0;

                case 5:     // IN3
                    if ((data[IN3_DP] > -1) && (data[IN3_DP] < 4)) return data[IN3_DP];
                    else return 0;

                default:
                    return 0;

            }
        }
        /// <summary>
        /// Three rows for the extension curves; the editor opens curve idx at 2040 + idx * 20. The
        /// poll map is rebuilt on every call.
        /// </summary>
        private List<DataPair> TCCorrectionCurves(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Curve 1", "click"));
            list.Add(new DataPair("Curve 2", "click"));
            list.Add(new DataPair("Curve 3", "click"));
            StandardMap();
            _pollmap.Add(AIB_TC_ext1_T1);
            UpdatePollmap();
            return list;
        }
        private List<DataPair> GenericInstrumentSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // Three click rows; EditGenericInstrumentSetup opens one form per row and prepares the
            // generic blocks.
            list.Add(new DataPair("Configure Generic Instruments", "click"));
            list.Add(new DataPair("Configure IP Addresses", "click"));
            list.Add(new DataPair("Configure Block Writes", "click"));
            return list;
        }
        private List<DataPair> TuningAssistant(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Tuning Assistant", "click"));
            return list;
        }
        /// <summary>
        /// Shows a single text row and, on every call, puts the two log blocks 28512 and 28612
        /// after the standard map without calling UpdatePollmap.
        /// </summary>
        private List<DataPair> CalibrationLog(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("This feature not yet implemented", ""));
            StandardMap();
            _pollmap.Add(CAL_log);
            _pollmap.Add((CAL_log + 100));
            return list;
        }
        private List<DataPair> AICorrectionCurves(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            list.Add(new DataPair("Input 1", "click"));
            list.Add(new DataPair("Input 2", "click"));
            list.Add(new DataPair("Input 3", "click"));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    // After UpdatePollmap the global flag is set, so every page builder that tests
                    // it keeps this map until the flag is cleared.
                    _pollmap.Clear();
                    StandardMap();
                    // 2840 is the start of the analog input correction curves.
                    _pollmap.Add(TC_CORR1_T1);
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }
            return list;
        }
        private List<DataPair> InstrumentCalculations(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // Always rebuilds: standard map, block 600 for the enable register 659, and sixteen
            // 100-register blocks from 4000 to 5599 for the calculation text.
            StandardMap();
            _pollmap.Add(600);
            for (int x = 0; x < 16; x++)
                _pollmap.Add(Inst_calc + x * 100);
            UpdatePollmap();
            // Row 0 shows register 659 as a plain number.
            list.Add(new DataPair("Calculation Time (0 = disabled)", data[Inst_calc_enable].ToString(), Inst_calc_enable, data[Inst_calc_enable]));
            list.Add(new DataPair("Configure Instrument Calculations", "click"));
            return list;
        }


        private List<DataPair> PVSwitchingSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // Only the value (988) and hysteresis (989) rows are editable; the active-loop row
            // comes from PV_SW_state (245) and has no edit case.
            list.Add(new DataPair("PV Switch Value", data[PV_SW_value].ToString(), (PV_SW_value), data[(PV_SW_value)]));
            list.Add(new DataPair("PV Switch Hysteresis", data[PV_SW_HYS].ToString(), (PV_SW_HYS), data[(PV_SW_HYS)]));
            switch (data[PV_SW_state])
            {
                case 1:
                    list.Add(new DataPair("PV Switch Active Loop", "loop 1", (PV_SW_state), data[(PV_SW_state)]));
                    break;
                case 2:
                    list.Add(new DataPair("PV Switch Active Loop", "loop 2", (PV_SW_state), data[(PV_SW_state)]));
                    break;
                default:
                    list.Add(new DataPair("PV Switch Active Loop", "none", (PV_SW_state), data[(PV_SW_state)]));
                    break;
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(200);
                _pollmap.Add(product_ID);
                UpdatePollmap();
            }
            return list;
        }
        private List<DataPair> TimerSetup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            // One click row carrying register 57; EditTimerSetup opens the timer editor for it.
            list.Add(new DataPair("Timer Configuration", "click", (57), data[(57)]));
            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
            }            
            return list;
        }

        /// <summary>
        /// Provides a control percentage in PWM mode for positive and negative directions in seconds
        /// A negative number is returned if calculation of output seconds is not supported.
        /// </summary>
        /// <param name="Loop">this is a zero based index</param>
        /// <param name="positive">Specify whether the direction is positive</param>
        /// <returns>Number in seconds output</returns>
        private double CalculateAccumulatedOutput( int Loop, bool positive )
        {
            // Starts at -1.0 and keeps it unless register 0, the revision, is above 102. Each loop
            // has three words, loop 0 at 400-402 for positive or 409-411 for negative, loop 1
            // three higher. Word x is made unsigned, shifted left by 16x and added in tenths:
            // words 100, 1, 0 give (100 + 65536) / 10 = 6563.6. Values come from
            // Global.I.ActiveDevice, not from the array a caller is formatting.
            double retVal = -1.0;
            Int64 n64 = 0; 

            if (Configurator.Global.I.ActiveDevice.data[0] > 102)
            {
                retVal = 0.0;
                if (positive)           // positive bytes
                {                    
                    for (int x = 0; x < 3; x++)
                    {                                                
                        // Adding 0x10000 undoes sign extension, so -1 counts as 65535.
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1P + Loop * 3 + x] < 0) n64 = (Int64)(Configurator.Global.I.ActiveDevice.data[PO_acc1P + Loop * 3 + x] + 0x10000);
                        else n64 = (Int64)Configurator.Global.I.ActiveDevice.data[PO_acc1P + Loop * 3 + x];
                        // Shifts by 0, 16 and 32 bits; Int64 holds the full 48 bits without
                        // overflow.
                        if (x > 0)
                            n64 = n64 << (16 * x);
                        retVal += Convert.ToDouble(n64) / 10.0;
                    }
                }
                else                    // negative bytes
                {
                    for (int x = 0; x < 3; x++)
                    {
                        if (Configurator.Global.I.ActiveDevice.data[PO_acc1 + Loop * 3 + x ] < 0) n64 = (Int64)(Configurator.Global.I.ActiveDevice.data[PO_acc1 + Loop * 3 + x] + 0x10000);
                        else n64 = (Int64)Configurator.Global.I.ActiveDevice.data[PO_acc1 + Loop * 3 + x];

                        if (x > 0)
                            n64 = n64 << (16 * x);
                        retVal += Convert.ToDouble(n64) / 10.0;
                    }
                }
                // Summing three scaled parts can leave tiny binary fractions; rounding to one
                // place returns a clean tenth.
                retVal = Math.Round(retVal, 1);
            }
            return retVal;
        }

        #endregion
        #region edit handler
        /// <summary>
        /// Cases mirror GetMenuDetails; idx is the row position in that page's list and submenuidx
        /// the submenu position. Pages without editable rows, and the calibration log, return an
        /// empty list.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            switch (menuidx)
            {
                case 0:
                    return new List<DataPair>();        // for now
                case 1:
                    return new List<DataPair>();
                case 2:
                    return new List<DataPair>();
                case 3:
                    return EditManualEvent(idx, ref data);
                case 4:
                    return EditPIDSetup(idx, ref data, submenuidx);
                case 5:
                    return EditEventRunProgramSetup(idx, ref data);
                case 6:
                    return EditLoadTCSetup(idx, ref data);
                case 7:
                    return EditPortSetup(idx, ref data);
                case 8:
                    return EditInstrumentSetup(idx, ref data);
                case 9:
                    return EditZoneAssignment(idx, ref data, submenuidx);
                case 10:
                    return EditFurnaceSetup(idx, ref data);             
                case 11:
                    return EditWaitLimits(idx, ref data);
                case 12:
                    return EditAlarmSetup(idx, ref data, submenuidx);
                case 13:
                    return EditRelayAssignment(idx, ref data);          // special tools
                case 14:
                    return EditInputSetup(idx, ref data, submenuidx);
                case 15:
                    return EditOutputSetup(idx, ref data, submenuidx);
                case 16:
                    return EditPasscode(idx, ref data);
                case 17:
                    return EditIPAddress(idx, ref data);
                case 18:
                    return EditRedundantTCSetup(idx, ref data);
                case 19:
                    return EditEventControl(idx, ref data);
                case 20:
                    return EditCurveEntry(idx, ref data, submenuidx);
                case 21:
                    return EditAlternatePID(idx, ref data, submenuidx);
                case 22:
                    return EditAISetup(idx, ref data, submenuidx);
                case 23:
                    return EditAIConfiguration(idx, ref data, ll);
                case 24:
                    return EditADAMOffset(idx, ref data);
                case 25:
                    return EditPVSwitchingSetup(idx, ref data);
                case 26:
                    return EditAuxSPConfig(idx, ref data);
                case 27:
                    return EditTCCorrection(idx, ref data);
                case 28:
                    return EditGenericInstrumentSetup(idx, ref data);
                case 29:
                    return EditTuningAssistant(idx, ref data, ll);
                case 30:
                    return new List<DataPair>();
                case 31:
                    return EditAICorrection(idx, ref data);
                case 32:
                    return EditTimerSetup(idx, ref data);
                case 33:
                    return EditInstrumentCalculations(idx, ref data);
                default:
                    return new List<DataPair>();
            }
        }
        /// <summary>
        /// Rows 0 to 15 toggle bit idx of 25014 through EditOnOff; row 16 writes 0 and any higher
        /// row writes -1, which sets all sixteen bits, each only after the user answers Yes. _w is
        /// the shared command list.
        /// </summary>
        private List<DataPair> EditManualEvent(int idx, ref short[] data)
        {
            _w = new List<short>() ;
            List<DataPair> retVal = new List<DataPair>();
            if (idx < 16)
            {
                return _df.EditOnOff(ref data, 25014, idx);
            }
            else if (idx == 16)
            {
                if (MessageBox.Show("Force all events off.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _w.Add((short)0);
                    Configurator.Global.I.DC.ConfirmRequest((short)25014, _w);
                }
            }
            else
            {
                if (MessageBox.Show("Force all events ON.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _w.Add((short)-1);
                    Configurator.Global.I.DC.ConfirmRequest((short)25014, _w);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Row positions differ by mode: in cascade mode rows 10 and 11 are the cascade setpoint
        /// limits and everything after them moves down two, so SwitchMode has to read the same here
        /// as in PIDSetup. k is the stride-5 offset; stride-4 and stride-2 registers use sub_idx
        /// directly.
        /// </summary>
        private List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> retVal = new List<DataPair>();
            Configurator.frmEditList fel;
            List<string> list;
            int k = sub_idx * 5;
            List<short> nulz = new List<short>();
            if (SwitchMode == PVSwitchingMode.Cascade)
            {
                switch (idx)
                {
                    case 0:
                        retVal = _df.EditNumber("Enter new proportional band", (Prop_band + k), 1, 999);
                        break;
                    case 1:
                        if (data[Prop_band + k] == 0)
                            retVal = _df.EditNumber("Enter new hysteresis", (Reset + k), 1, 100);
                        else
                            retVal = _df.EditNumber("Enter new reset", (Reset + k), 2, 100);
                        break;
                    case 2:
                        if (data[Prop_band + k] == 0)
                            retVal = _df.EditNumber("Enter new deadband", (Rate + k), 0, 1000);
                        else
                            retVal = _df.EditNumber("Enter new rate", (Rate + k), 2, 100);
                        break;
                    case 3:
                        list = new List<string>();
                        list.Add("dual reverse; gas/air or heat/cool");
                        list.Add("single reverse; heat");
                        list.Add("dual direct; dewpoint gas/air");
                        list.Add("single direct; cool");
                        // The control mode register is opened with 0 and 2, the bit field holding
                        // the four modes in list order.
                        fel = new Configurator.frmEditList(ref data, (Control_mode + sub_idx * 4), 0, 2, list);
                        if (fel.ShowDialog() == DialogResult.OK)
                            retVal = fel.WriteValues();
                        break;
                    case 4:
                        // Integral preset and both output limits accept -100 to 100.
                        retVal = _df.EditNumber("Enter new integral preset", (integral_preset + sub_idx * 4), 0, -100, 100);
                        break;
                    case 5:
                        retVal = _df.EditNumber("Enter new cycle time", (Cycle_time + k), 0, 300);
                        break;
                    case 6:
                        list = new List<string>();
                        list.Add("OFF"); list.Add("80%"); list.Add("70%"); list.Add("60%"); list.Add("50%"); list.Add("40%"); list.Add("30%"); list.Add("20%");
                        // The same register with 9 and 3, the setpoint change limit field that
                        // PIDSetup decodes.
                        fel = new Configurator.frmEditList(ref data, (Control_mode + sub_idx * 4), 9, 3, list);
                        if (fel.ShowDialog() == DialogResult.OK)
                            retVal = fel.WriteValues();
                        break;
                    case 7:
                        retVal = _df.EditNumber("Enter new low limit", (Control_low_limit + sub_idx * 4), 0, -100, 100);
                        break;
                    case 8:
                        retVal = _df.EditNumber("Enter new high limit", (Control_high_limit + sub_idx * 4), 0, -100, 100);
                        break;
                    case 9:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 8);
                        break;
                    case 10:
                        // The cascade setpoint limits are single registers, not per loop, and are
                        // written only from loop 2's page (sub_idx 1); on loop 1 these rows return
                        // an empty list.
                        if (sub_idx == 1)
                            retVal = _df.EditNumber("Enter new SP lower limit (cascade)", (CC_SP_LL), 0, -9999, 9999);
                        break;
                    case 11:
                        if (sub_idx == 1)
                            retVal = _df.EditNumber("Enter new SP upper limit (cascade)", (CC_SP_UL), 0, -9999, 9999);
                        break;
                    case 12:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 5);      // In1 high limit 2011/10/18 (7+32+256)
                        break;
                    case 13:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 6);      // In2
                        break;
                    case 14:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 7);      // In3
                        break;
                    case 15:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 3);
                        break;
                    case 16:
                        retVal = _df.EditNumber("Enter new PID switch point 1->2", (PID_1_SW_1 + k), 0, -9999, 9999);
                        break;
                    case 17:
                        retVal = _df.EditNumber("Enter new PID switch point 2->3", (PID_1_SW_2 + k), 0, -9999, 9999);
                        break;
                    case 18:
                        retVal = _df.EditNumber("Setpoint Lower Limit", (LP_SP_LL + sub_idx * 2), 0, -9999, 9999);
                        break;
                    case 19:
                        retVal = _df.EditNumber("Setpoint Upper Limit", (LP_SP_UL + sub_idx * 2), 0, -29999, 29999);
                        break;
                    case 20:
                        // Accumulators can be reset only on revisions above 102, the same test
                        // CalculateAccumulatedOutput uses. Three zero words clear one loop's
                        // 48-bit count from 400 + 3 * sub_idx, and No is the default button.
                        if (data[0] > 102)
                        {
                            if (MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                nulz.Add(0);
                                nulz.Add(0);
                                nulz.Add(0);
                                Configurator.Global.I.DC.ConfirmRequest((short)(PO_acc1P + sub_idx * 3), nulz);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        }
                        break;
                    case 21:
                        // Negative accumulators start at 409, three words per loop.
                        if (data[0] > 102)
                        {
                            if (MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                nulz.Add(0);
                                nulz.Add(0);
                                nulz.Add(0);
                                Configurator.Global.I.DC.ConfirmRequest((short)(PO_acc1 + sub_idx * 3), nulz);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        }
                        break;

                    default:
                        return new List<DataPair>();
                }
            }
            else
            {
                // Without cascade, rows 10 to 19 are the IN1 to IN3 shutdowns, the auto switch,
                // the two switch points, the setpoint limits and the two accumulator resets.
                switch (idx)
                {
                    case 0:
                        retVal = _df.EditNumber("Enter new proportional band", (Prop_band + k), 1, 999);
                        break;
                    case 1:
                        if (data[Prop_band + k] == 0)
                            retVal = _df.EditNumber("Enter new hysteresis", (Reset + k), 1, 100);
                        else
                            retVal = _df.EditNumber("Enter new reset", (Reset + k), 2, 100);
                        break;
                    case 2:
                        if (data[Prop_band + k] == 0)
                            retVal = _df.EditNumber("Enter new deadband", (Rate + k), 0, 1000);
                        else
                            retVal = _df.EditNumber("Enter new rate", (Rate + k), 2, 100);
                        break;
                    case 3:
                        list = new List<string>();
                        list.Add("dual reverse; gas/air or heat/cool");
                        list.Add("single reverse; heat");
                        list.Add("dual direct; dewpoint gas/air");
                        list.Add("single direct; cool");
                        fel = new Configurator.frmEditList(ref data, (Control_mode + sub_idx * 4), 0, 2, list);
                        if (fel.ShowDialog() == DialogResult.OK)
                            retVal = fel.WriteValues();
                        break;
                    case 4:
                        retVal = _df.EditNumber("Enter new integral preset", (integral_preset + sub_idx * 4), 0, -100, 100);

                        break;
                    case 5:
                        retVal = _df.EditNumber("Enter new cycle time", (Cycle_time + k), 0, 300);
                        break;
                    case 6:
                        list = new List<string>();
                        list.Add("OFF"); list.Add("80%"); list.Add("70%"); list.Add("60%");
                        list.Add("50%"); list.Add("40%"); list.Add("30%"); list.Add("20%");
                        fel = new Configurator.frmEditList(ref data, (Control_mode + sub_idx * 4), 9, 3, list);
                        if (fel.ShowDialog() == DialogResult.OK)
                            retVal = fel.WriteValues();
                        break;
                    case 7:
                        retVal = _df.EditNumber("Enter new low limit", (Control_low_limit + sub_idx * 4), 0, -100, 100);
                        break;
                    case 8:
                        retVal = _df.EditNumber("Enter new high limit", (Control_high_limit + sub_idx * 4), 0, -100, 100);
                        break;
                    case 9:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 8);
                        break;
                    case 10:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 5);      // In1 
                        break;
                    case 11:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 6);      // In2
                        break;
                    case 12:
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 7);      // In3
                        break;                        
                    case 13:            
                        retVal = _df.EditYesNo(ref data, (Control_mode + sub_idx * 4), 3);
                        break;
                    case 14:
                        retVal = _df.EditNumber("Enter new PID switch point 1->2", (PID_1_SW_1 + k), 0, -9999, 9999);
                        break;
                    case 15:
                        retVal = _df.EditNumber("Enter new PID switch point 2->3", (PID_1_SW_2 + k), 0, -9999, 9999);
                        break;
                    case 16:
                        retVal = _df.EditNumber("Setpoint Lower Limit", (LP_SP_LL + sub_idx * 2), 0, -9999, 9999);
                        break;
                    case 17:
                        retVal = _df.EditNumber("Setpoint Upper Limit", (LP_SP_UL + sub_idx * 2), 0, -9999, 29999);
                        break;
                    case 18:
                        if (data[0] > 102)
                        {
                            if (MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                nulz.Add(0);
                                nulz.Add(0);
                                nulz.Add(0);
                                Configurator.Global.I.DC.ConfirmRequest((short)(PO_acc1P + sub_idx * 3), nulz);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        }
                        break;
                    case 19:
                        if (data[0] > 102)
                        {
                            if (MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                nulz.Add(0);
                                nulz.Add(0);
                                nulz.Add(0);
                                Configurator.Global.I.DC.ConfirmRequest((short)(PO_acc1 + sub_idx * 3), nulz);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Not available", "Reset Output Accumulators", MessageBoxButtons.OK);
                        }
                        break;
                    default:
                        return new List<DataPair>();
                }
            }
            return retVal;
        }
        private List<DataPair> EditEventRunProgramSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    // Program 0 to 300, where 0 means the buffered program.
                    retVal = _df.EditNumber("Enter program to run (0 for buffered)", 25322, 0, 0, 300);
                    break;
                default:
                    return new List<DataPair>();
            }
            return retVal;
        }
        private List<DataPair> EditLoadTCSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list;
            Configurator.frmEditList fel;
            switch (idx)
            {
                case 0:
                    list = new List<string>();
                    list.Add("off"); list.Add("on"); list.Add("on + alarms");
                    // The enable list writes 0, 1 or 2 to 25093.
                    fel = new Configurator.frmEditList(ref data, 25093, -1, 16, list);
                    if (fel.ShowDialog() == DialogResult.OK) retVal = fel.WriteValues();
                    break;
                default:
                    // Row idx shows bit idx - 1 of the 32-bit mask: rows 1 to 16 are bits 0-15 of
                    // 25094 and rows 17 to 32 bits 0-15 of 25095.
                    if (idx > 16)
                        retVal = _df.ToggleEdit(ref data, 25095, "not active", "active", (idx - 17));
                    else
                        retVal = _df.ToggleEdit(ref data, 25094, "not active", "active", (idx - 1));
                    break;
            }
            return retVal;
        }
        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list = new List<string>();
            List<short> values = new List<short>();
            Configurator.frmEditList fel;
            // Cases follow PortSetup's row order; row 3, the 485 mode, has no editor and returns
            // an empty list.
            switch (idx)
            {
                case 0:
                    retVal = _df.EditBaudRate(ref data, baudB);
                    break;
                case 1:
                    list.Add("Modbus");
                    list.Add("Cal term");
                    list.Add("Modbus/DF1 master");
                    values.Add(1);
                    values.Add(5);
                    values.Add(9);
                    // Labels are paired by position with values, so choosing Modbus/DF1 master
                    // writes 9 to register 6.
                    fel = new Configurator.frmEditList(ref data, 6, -1, 16, list, values);
                    if (fel.ShowDialog() == DialogResult.OK) retVal = fel.WriteValues();
                    break;
                case 2:
                    retVal = _df.EditBaudRate(ref data, baudC);
                    break;
                case 3:
                    break;
                case 4:
                    // Address range 1 to 249.
                    retVal = _df.EditNumber("Enter new address", our_addr, 0, 1, 249);
                    break;
                case 5:
                    retVal = _df.EditBaudRate(ref data, baudD);
                    break;
                case 6:
                    list.Add("MMI"); list.Add("Modbus Master"); list.Add("Yokogawa"); list.Add("Modbus Host");
                    values.Add(0); values.Add(1); values.Add(4); values.Add(9);
                    fel = new Configurator.frmEditList(ref data, modeD, -1, 16, list, values);
                    if (fel.ShowDialog() == DialogResult.OK) retVal = fel.WriteValues();
                    break;
                case 7:
                    retVal = _df.EditBaudRate(ref data, baudE);
                    break;
                case 8:
                    // Choosing the analog input board writes 3, the value that switches
                    // AuxAnalogInput and AICalibration to the three-input layout.
                    list.Add("Modbus"); list.Add("ADAM"); list.Add("BrasaTec Analog Input Board"); list.Add("Yokogawa");
                    values.Add(1); values.Add(2); values.Add(3); values.Add(4);
                    fel = new Configurator.frmEditList(ref data, modeE, -1, 16, list, values);
                    if (fel.ShowDialog() == DialogResult.OK) retVal = fel.WriteValues();
                    break;
                case 9:
                    retVal = _df.EditBaudRate(ref data, baudA);
                    break;
                case 10:
                    list.Add("Modbus"); list.Add("Cal term");
                    values.Add(1); values.Add(5);
                    fel = new Configurator.frmEditList(ref data, modeA, -1, 16, list, values);
                    if (fel.ShowDialog() == DialogResult.OK) retVal = fel.WriteValues();
                    break;
                default:
                    return new List<DataPair>();
            }
            return retVal;
        }
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list = new List<string>();
            // The RS-232 entry is offered only when register 6 (host 232 mode) is 9, so the port
            // list shifts by one entry depending on that mode.
            list.Add("Slave 1"); list.Add("Slave 2");
            if (data[6] == 9) list.Add("RS-232");
            list.Add("IP Address 1@10"); list.Add("IP Address 2@11"); list.Add("IP Address 3@12"); list.Add("IP Address 4@13");
            list.Add("Passive@-1"); list.Add("Slave 3/RS-232");
            // The dialog gets the slot's base register 250 + 3 * idx and its three current values
            // in register order.
            Configurator.Editing_Forms.frmEditSlaveInstrumentSetup fsis = new Configurator.Editing_Forms.frmEditSlaveInstrumentSetup(ref data, Inst_SU + idx * 3,
                Configurator.Editing_Forms.frmEditSlaveInstrumentSetup.InstrumentType.all, list, MY_ID,
                data[Inst_SU + idx * 3], data[Inst_SU + idx * 3 + 1], data[Inst_SU + idx * 3 + 2]);
            if (fsis.ShowDialog() == DialogResult.OK)
                retVal = fsis.WriteValues();
            return retVal;
        }
        private List<DataPair> EditZoneAssignment(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list = new List<string>();
            Configurator.frmEditList fel;
            switch (idx)
            {
                case 0:
                    list.Add("Loop 1");
                    // List index 0 is loop 1 and index n is instrument n, written to 25257 + 3 *
                    // sub_idx.
                    for (int x = 1; x <= 25; x++)
                        list.Add("Instrument " + x.ToString());
                    fel = new Configurator.frmEditList(ref data, 25257 + sub_idx * 3, -1, 16, list);
                    if (fel.ShowDialog() == DialogResult.OK)
                        retVal = fel.WriteValues();
                    break;
                case 1:
                    // Zone number 0 to 10; the default offset accepts -32000 to 32000.
                    retVal = _df.EditNumber("Enter temp zone number", 25258 + sub_idx * 3, 0, 0, 10);
                    break;
                case 2:
                    retVal = _df.EditNumber("Enter default temp zone offset", 25296 + sub_idx, 0, -32000, 32000);
                    break;
                default:
                    return new List<DataPair>();
            }

            return retVal;
        }
        private List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list = new List<string>();
            switch (idx)
            {
                case 0:
                    // Register 15 toggles between °F and °C.
                    retVal = _df.ToggleEdit(ref data, degree, "°F", "°C");
                    break;
                case 1:
                    // Instrument assignments offer 25 slots.
                    retVal = _df.EditLCInstrumentAssignments(ref data, 25252, 25);
                    break;
                case 2:
                    retVal = _df.EditLCEventInstrumentAssignments(ref data, 25253, 25);
                    break;
                case 3:
                    retVal = _df.EditLCInstrumentAssignments(ref data, 25254, 25);
                    break;
                case 4:
                    // Fifteen event numbers, 0 to 14, for the 4-bit field from bit 0; rows 5 and 6
                    // use the fields from bits 4 and 8.
                    for (int x = 0; x < 15; x++) list.Add(x.ToString());            // add for event 13 and 14
                    retVal = _df.EditList(ref data, 25255, list, 0, 4);
                    break;
                case 5:
                    for (int x = 0; x < 15; x++) list.Add(x.ToString());
                    retVal = _df.EditList(ref data, 25255, list, 4, 4);
                    break;
                case 6:
                    for (int x = 0; x < 15; x++) list.Add(x.ToString());
                    retVal = _df.EditList(ref data, 25255, list, 8, 4);
                    break;
                case 7:
                    // Starts the date editor at tm_year (514) with the PC clock's current time.
                    retVal = _df.EditNumber("Enter new Date and Time", tm_year, DateTime.Now);
                    break;
                case 8:
                    // Rows 8 and 9 toggle bits 0 and 1 of register 13.
                    retVal = _df.ToggleEdit(ref data, 13, "disabled", "enabled");
                    break;
                case 9:
                    retVal = _df.ToggleEdit(ref data, 13, "disabled", "enabled", 1);
                    break;
                case 10:
                    retVal = _df.EditNumber("Enter Cascade lower range EOPV", 34, 0, -300, 10000);
                    break;
                case 11:
                    retVal = _df.EditNumber("Enter Cascade upper range EOPV", 35, 0, -300, 10000);
                    break;
                case 12:
                    retVal = _df.EditNumber("Enter new hold time (min)", 25316, 0, 10000);
                    break;
                case 13:
                    retVal = _df.EditNumber("enter new dev alarm delay (min)", 25327, 0, 10000);
                    break;
                case 14:
                    // The name edits return directly with the same length argument FurnaceSetup
                    // uses.
                    return _df.EditText("Enter new furnace name", PVT_name, IN1_DP);
                case 15:
                    return _df.EditText("Enter new PV1 name", PV1_name, IN1_DP);
                case 16:
                    retVal = _df.ToggleEdit(ref data, 25338, "no", "yes");
                    break;
                case 17:
                    list = new List<string>();
                    list.Add("On recipe opcode");

                    // Thirty-two entries: 0 for the recipe opcode and 1 to 31 for inputs.
                    for (int x = 1; x < 32; x++) list.Add("Input " + x.ToString());
                    return _df.EditList(ref data, 25339, list, 0, 16);
                case 18:
                    list.Add("none");
                    // degree is the constant 15, so the list is none plus inputs 1 to 14, written
                    // to bits 12-15 of 25255.
                    for (int x = 1; x < degree; x++) list.Add("Input " + x.ToString());
                    retVal = _df.EditList(ref data, 25255, list, 12, 4);
                    break;
                case 19:
                    // Bit 1 of Dig_IN_usage, shown by FurnaceSetup row 19.
                    retVal = _df.ToggleEdit(ref data, Dig_IN_usage, "Event 1 active to event 2 active", "Event 2 active time", 1);
                    break;
                
                case 20:            // PV switch
                    list = new List<string>();
                    list.Add("none");
                    list.Add("PV Switch");
                    list.Add("TC Redundancy");
                    list.Add("Cascade Control");

                    // List position is the value written, 0 to 3, the PVSwitchingMode numbers.
                    return _df.EditList(ref data, PV_SW_TCR_ACT, list, 0, 16);
                default:
                    return new List<DataPair>();
            }
            return retVal;
        }
        private List<DataPair> EditWaitLimits(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    // Range 0 to 4000.
                    retVal = _df.EditNumber("Enter new temperature wait limit", 25326, 0, 0, 4000);
                    break;
                default:
                    return new List<DataPair>();
            }
            return retVal;
        }
        private List<DataPair> EditAlarmSetup(int idx, ref short[] data, int sub_idx)
        {

            // Row positions follow AlarmSetup: the thermocouple check page (sub_idx 3) has six
            // rows and each alarm page nine.
            if (sub_idx == 3)
            {
                switch (idx)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Rows 0 to 2 share one register; idx tells the editor which source field
                        // to change.
                        return _df.EditTCCheck(ref data, TC_CK_SRC, idx);         // 1, 2, 4 bits
                    case 3:
                        return _df.EditNumber("Enter new tolerance band", TC_CK_BND, 0, -9999, 9999);
                    case 4:
                        return _df.EditNumber("Enter new source 2 offset", TC_CK_OFF2, 0, -9999, 9999);
                    case 5:
                        return _df.EditNumber("Enter new source 3 offset", TC_CK_OFF3, 0, -9999, 9999);
                    default:
                        return new List<DataPair>();
                }
            }
            else
            {
                // The source is decoded as in AlarmSetup so the setpoint is edited with the same
                // decimal places it is shown with.
                int i = data[Alarm1_type + 3 * sub_idx] & 120;       // alarm type number
                i = i >> 3;
                switch (idx)
                {
                    case 0:
                        return _df.EditNumber("Enter new alarm setpoint", Alarm1_setpt + 3 * sub_idx, AlarmDP(i, ref data), -9999, 9999);
                    case 1:
                        // The extra flag is true for revisions above 214.
                        return _df.EditSLPAlarmTypes(ref data, (Alarm1_type + 3 * sub_idx), (data[0] > 214));
                    case 2:
                        return _df.EditNumber("Enter new alarm hysteresis", Alarm1_hys + 3 * sub_idx, 0, 9999);
                    case 3:
                        // Row 3 toggles bit 8, smart alarm.
                        return _df.ToggleEdit(ref data, (Alarm1_type + 3 * sub_idx), "disabled", "enabled", 8);
                    case 4:
                        return _df.EditNumber("Enter new alarm ON delay", (Alarm1_ON_dly + sub_idx), 0, 9999);
                    case 5:
                        return _df.EditYesNo(ref data, Alarm1_type + 3 * sub_idx, 7);               // block alarm w/o set point
                    case 6:
                        return _df.EditYesNo(ref data, Alarm1_type + 3 * sub_idx, 10);              // BO Imp
                    case 7:
                        return _df.EditAlarmInhibits(ref data, Alarm1_type + 3 * sub_idx);
                    case 8:
                        return _df.EditYesNo(ref data, Alarm1_type + 3 * sub_idx, 9);               // block w open
                    default:
                        return new List<DataPair>();
                }
            }
        }
        private List<DataPair> EditRelayAssignment(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            // frmRelaySelect gets the relay index and the base register 84.
            Configurator.Editing_Forms.frmRelaySelect frs = new Configurator.Editing_Forms.frmRelaySelect(ref data, MY_ID, idx, Relay1_assign);
            if (frs.ShowDialog() == DialogResult.OK)
                retVal = frs.WriteData();
            return retVal;
        }
        private List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
        {
            List<string> list;
            // k repeats InputSetup's stride of five registers per input; offsets and trip points
            // use sub_idx and sub_idx * 4 as there.
            int k = 5 * sub_idx;
            short dp = data[IN1_DP + k];
            switch (idx)
            {
                case 0:
                    return _df.EditInputTypes(ref data, 16 + k);
                case 1:
                    return _df.EditNumber("Set new filter time", AD1_fil_time + k, 0, 0, 32767);
                case 2:
                    return _df.EditNumber("Set new init scale", IN1_Init_scale + k, dp, -32768, 32767);
                case 3:
                    return _df.EditNumber("Set new full scale", 19 + k, dp, -32768, 32767);
                case 4:
                    // The decimal point location accepts 0 through 4.
                    return _df.EditNumber("Set decimal point location", IN1_DP + k, 0, 0, 4);
                case 5:
                    list = new List<string>();
                    list.Add("up scale");
                    list.Add("down scale");
                    list.Add("one trip point");
                    list.Add("two trip points");
                    return _df.EditList(ref data, open_TC1 + sub_idx, list, 0, 2);              // write back to bit 0-1
                case 6:
                    return _df.EditNumber("Set input offset", IN1_OFFSET + sub_idx, dp, -5000, 5000);
                case 7:
                    return _df.EditNumber("Set Trip Point 1 Setpoint", IN1_TP1_SP + sub_idx * 4, dp, -32768, 32768);
                case 8:
                    return _df.EditNumber("Set Trip Point 1 Force Value", IN1_TP1_FV + sub_idx * 4, dp, -32768, 32768);
                case 9:
                    // Rows 9 and 12 toggle bits 8 and 9 of the same register, the two trip point
                    // directions.
                    return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 8);
                case 10:
                    return _df.EditNumber("Set Trip Point 2 Setpoint", IN1_TP2_SP + sub_idx * 4, dp, -32768, 32768);
                case 11:
                    return _df.EditNumber("Set Trip Point 2 Force Value", IN1_TP2_FV + sub_idx * 4, dp, -32768, 32768);
                case 12:
                    return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 9);
                case 13:
                    return _df.EditNumber("Set High Input Limit Setpoint", 500 + sub_idx, dp, -32768, 32768);
                case 14:
                    return _df.EditNumber("Set High Input Limit Hysteresis", 503 + sub_idx, dp, -32768, 32768);
                case 15:
                    // Row 15 toggles bit 14 of the input type register, the correction curve
                    // switch.
                    return _df.EditYesNo(ref data, 16 + k, 14);
                default:
                    return new List<DataPair>();

            }
        }
        private List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
        {
            // Same register offset as OutputSetup, so sub_idx 1 edits registers 70 to 72.
            int k = sub_idx * 3;
            if (sub_idx > 1) k += 128;           // the setpoint outputs are set up differently
            switch (idx)
            {
                case 0:
                    // Output types are offered for this model through MY_ID.
                    return _df.EditOutputTypes(ref data, DAC1_assign + k, MY_ID);           // 67
                case 1:
                    return _df.EditNumber("Set output offset", AOut1_off + k, 0, -32768, 32767);
                case 2:
                    return _df.EditNumber("Set output range", AOut1_rng + k, 0, -32768, 32767);
                case 3:
                    // Bit 15 of the assignment word selects the current range.
                    return _df.ToggleEdit(ref data, DAC1_assign + k, "4 - 20 mA", "0 - 20 mA", 15);
                default:
                    return new List<DataPair>();
            }
        }
        private List<DataPair> EditPasscode(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                    // Instrument passcodes take any short value; web passcodes are limited to
                    // 0-9999.
                    return _df.EditNumber("Enter new level 1 passcode", pass_code, 0, -32768, 32767);
                case 1:
                    return _df.EditNumber("Enter new level 2 passcode", 443, 0, -32768, 32767);
                case 2:
                    return _df.EditNumber("Enter new level 1 web passcode", Web_code0, 0, 0, 9999);
                case 3:
                    return _df.EditNumber("Enter new level 2 web passcode", Web_code1, 0, 0, 9999);
                case 4:
                    return _df.ToggleEdit(ref data, WEB_CH_enable, "0", "1");
                case 5:
                    // Rows 5 to 8 toggle bits 0 to 3 of Alarm_polarity.
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 0);
                case 6:
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 1);
                case 7:
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 2);
                case 8:
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 3);
                default:
                    return new List<DataPair>();
            }
        }
        private List<DataPair> EditIPAddress(int idx, ref short[] data)
        {
            Configurator.Editing_Forms.frmEditIP fip = null;
            // The dialog gets all twelve address, mask and gateway words and the base address 914;
            // this method returns an empty list whatever the dialog result.
            List<short> vals = new List<short>();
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
            fip = new Configurator.Editing_Forms.frmEditIP(vals, IP_addr);
            fip.ShowDialog();
            return new List<DataPair>();
        }
        private List<DataPair> EditRedundantTCSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list = new List<string>();
            switch (idx)
            {
                case 0:
                    // The raw registers 631, 632, 635 and 637 are TCR_band, TCR_delay, TCR_TC_sel
                    // and TCR_TCS_mode.
                    return _df.EditNumber("Enter new band", 631, 0, -4000, 4000);
                case 1:
                    return _df.EditNumber("Enter new delay, in minutes", 632, 0, 0, 32000);
                case 2:
                    // TC selection is editable only when select mode (637) is 2, manual; otherwise
                    // the row returns an empty list.
                    if (data[637] == 2)
                    {
                        list = new List<string>();
                        list.Add("TC 1"); list.Add("TC 2");
                        retVal = _df.EditList(ref data, 635, list, -1, 16);
                    }
                    break;
                case 3:
                    list = new List<string>();
                    list.Add("highest"); list.Add("lowest"); list.Add("manual");
                    // The list order highest, lowest, manual writes 0, 1 and 2, the values
                    // RedundantTCSetup decodes.
                    retVal = _df.EditList(ref data, 637, list, -1, 16);
                    break;
                case 4:
                    // Bit 0 of Dig_IN_usage.
                    return _df.ToggleEdit(ref data, Dig_IN_usage, "none", "IN2, 3 select TC1 or 2", 0);
            }
            return retVal;
        }
        private List<DataPair> EditEventControl(int idx, ref short[] data)
        {
            List<string> list;
            List<string> list2;

            switch (idx)
            {
                case 0:
                    // Hold instrument 0 to 25 and PVs 0 to 4000; the run and reset events below
                    // take -1 to degree, which is 15.
                    return _df.EditNumber("Enter hold instrument number", 25319, 0, 0, 25);
                case 1:
                    return _df.EditNumber("Enter minimum PV", 25320, 0, 0, 4000);
                case 2:
                    return _df.EditNumber("Enter maximum PV", 25321, 0, 0, 4000);
                case 3:
                    return _df.EditNumber("Enter event for program run", 25323, 0, -1, degree);
                case 4:
                    return _df.EditNumber("Enter event for program reset", 25324, 0, -1, degree);
                default:
                    list = new List<string>();
                    list2 = new List<string>();
                    list.Add("inactive");
                    list.Add("active");
                    list2.Add("closed");
                    list2.Add("open");
                    // Event rows start at position 5, so idx - 5 is the event bit in both 25317
                    // (active) and 25318 (open).
                    return _df.EditDoubleList(ref data, 25317, list, 25318, list2, (idx - 5), 1, (idx - 5), 1, false);
            }
        }
        private List<DataPair> EditCurveEntry(int idx, ref short[] data, int sub_idx)
        {
            int k = sub_idx * 68;
            switch (idx)
            {
                case 0:
                    // Row 0 toggles the curve type in the curve's first register.
                    return _df.ToggleEdit(ref data, Curve_Data + k, "none", "linear");
                default:
                    // Every later row edits Curve_Data + k + idx, which works because CurveEntry
                    // lists row r at offset r.
                    return _df.EditNumber("", (Curve_Data + k + idx), 0, 0, 32000);
            }
        }
        private List<DataPair> EditAlternatePID(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> retVal = new List<DataPair>();
            int k = sub_idx * 6;
            switch (idx)
            {
                case 0:
                    // Row positions match AlternatePID's offsets 0 to 5 within the set; reset and
                    // rate take 0 to modeE, i.e. 10, with two decimals.
                    return _df.EditNumber("Enter new proportional band", PID_data + k, 1, -1, 999);
                case 1:
                    return _df.EditNumber("Enter new reset", PID_data + k + 1, 2, 0, modeE);
                case 2:
                    return _df.EditNumber("Enter new rate", PID_data + k + 2, 2, 0, modeE);
                case 3:
                    return _df.EditNumber("Enter new integral preset", PID_data + k + 3, 0, -100, 100);
                case 4:
                    return _df.EditNumber("Enter new high limit", PID_data + k + 4, 0, -100, 100);
                case 5:
                    return _df.EditNumber("Enter new low limit", PID_data + k + 5, 0, -100, 100);
                default:
                    break;
            }
            return retVal;
        }
        private List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
        {
            // idx 0 to 2 edit the input types and 3 to 5 the correction setting of the same three
            // registers, e.g. sel 2 idx 4 is register 2167.
            if (idx > -1)
            {
                if (idx < 3)
                    return _df.EditAIBTypes(ref data, ((sub_idx * 3) + idx + AIB_IN_type1));
                else
                    return _df.EditAICorrectionCurves(ref data, ((sub_idx * 3) + (idx - 3) + AIB_IN_type1));
            }
            else
                return new List<DataPair>();
        }
        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            // With the BrasaTec AI board (modeE 3) the menu has an extra first row. The user and
            // full calibration rows therefore move from 0/1 to 1/2.
            switch (data[modeE])
            {
                case 3:
                    switch (idx)
                    {
                        case 0:
                            StandardMap();
                            _pollmap.Add(AIB_TC1);
                            _pollmap.Add(9100);
                            UpdatePollmap();
                            // The module board calibration first puts blocks 2100 and 9100 into
                            // the map, then runs as a modal dialog.
                            Configurator.Calibration_Forms.frmAIBoardCalibrationPVT aicf = new Configurator.Calibration_Forms.frmAIBoardCalibrationPVT(ref data, MY_ID);
                            aicf.ShowDialog();
                            return new List<DataPair>();
                        case 1:
                            StandardMap();
                            _pollmap.Add(100);
                            _pollmap.Add(200);
                            _pollmap.Add(IN1_value);
                            _pollmap.Add(UTC_IP_addr);
                            UpdatePollmap();
                            // User and full calibration share form and setup and differ only in
                            // CalMode; 9205 is passed to both unchanged.
                            Configurator.Calibration_Forms.frmBrasaTecAIBCalibration sfsc = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, 9205);
                            sfsc.ShowDialog();
                            return new List<DataPair>();
                        case 2:
                            // Full calibration requires uberuser; any other level gets a warning
                            // and no form.
                            if (ll == Configurator.LoginLevel.uberuser)
                            {
                                StandardMap();
                                _pollmap.Add(100);
                                _pollmap.Add(200);
                                _pollmap.Add(IN1_value);
                                _pollmap.Add(UTC_IP_addr);
                                UpdatePollmap();
                                sfsc = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, 9205);
                                sfsc.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            return new List<DataPair>();
                        default:
                            return new List<DataPair>();
                    }
                    
                default:
                    switch (idx)
                    {
                        case 0:
                            StandardMap();
                            _pollmap.Add(100);
                            _pollmap.Add(200);
                            _pollmap.Add(IN1_value);
                            _pollmap.Add(UTC_IP_addr);
                            UpdatePollmap();
                            Configurator.Calibration_Forms.frmBrasaTecAIBCalibration sfsc = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, 9205);
                            sfsc.ShowDialog();
                            return new List<DataPair>();
                        case 1:
                            if (ll == Configurator.LoginLevel.uberuser)
                            {
                                StandardMap();
                                _pollmap.Add(100);
                                _pollmap.Add(200);
                                _pollmap.Add(IN1_value);
                                _pollmap.Add(UTC_IP_addr);
                                UpdatePollmap();
                                sfsc = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, 9205);
                                sfsc.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            return new List<DataPair>();
                        default:
                            return new List<DataPair>();
                    }
            }
        }
        private List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            // idx 0 toggles the enable flag, 1 to 40 edit offset idx - 1 with one decimal and
            // limits -50 and 50, and 41 upward edit the correction setting of input idx - 41.
            if (idx <= 40)
            {
                if (idx == 0)
                    return _df.ToggleEdit(ref data, AIB_off_enable, "no", "yes");
                else
                    return _df.EditNumber("Enter new offset value", ADAM_offset1 + idx - 1, 1, -50, 50);
            }
            else
                return _df.EditAICorrectionCurves(ref data, ((idx - 41) + AIB_IN_type1));
        }
        private List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            List<string> list;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    list = new List<string>();
                    list.Add("Off");
                    list.Add("Loop 1");
                    // Rows 0 to 2 pick Off or Loop 1; rows 3 to 8 land on the offsets and delays
                    // at 3534 to 3539 because the register is SL_RT_enable1 + idx.
                    return _df.EditList(ref data, SL_RT_enable1 + idx, list, -1, 16);
                default:
                    return _df.EditNumber("Enter new offset value", SL_RT_enable1 + idx, 0, -32768, 32767);
            }
        }
        private List<DataPair> EditTCCorrection(int idx, ref short[] data)
        {
            // Uses the TCCorrection pair type with the curve number.
            Configurator.Editing_Forms.frmEditNumericDataPairList dp = new Configurator.Editing_Forms.frmEditNumericDataPairList(Configurator.Editing_Forms.frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            // Curve idx starts twenty registers apart from 2040.
            dp.Offset = (AIB_TC_ext1_T1 + (idx * 20));
            dp.ShowDialog();
            return new List<DataPair>();
        }
        private List<DataPair> EditGenericInstrumentSetup(int idx, ref short[] data)
        {
            StandardMap();
            // Six blocks from 24000 cover all generic tables; the map is rebuilt here but
            // UpdatePollmap is not called in this method.
            for (int x = 0; x < 6; x++)
            {
                _pollmap.Add(gen_list + x * 100);
            }
            Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup frm;
            Configurator.Editing_Forms.Generics.frmIPAddressTable frmIP;
            Configurator.Editing_Forms.Generics.frmBlockWrite frmBW;
            switch (idx)
            {
                case 0:
                    frm = new Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup();
                    frm.ShowDialog();
                    break;
                case 1:
                    frmIP = new Configurator.Editing_Forms.Generics.frmIPAddressTable();
                    frmIP.ShowDialog();
                    break;
                case 2:
                    frmBW = new Configurator.Editing_Forms.Generics.frmBlockWrite();
                    frmBW.ShowDialog();
                    break;
                default:
                    break;
            }
            return new List<DataPair>();
        }
        private List<DataPair> EditTuningAssistant(int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            // Polls the loop, setup and both alternate PID blocks before opening the tuning form.
            StandardMap();
            _pollmap.Add(0);
            _pollmap.Add(100);
            _pollmap.Add(200);
            _pollmap.Add(PO_acc1P);
            _pollmap.Add(UTC_IP_addr);
            _pollmap.Add(PID_data);
            _pollmap.Add(9300);
            UpdatePollmap();
            Configurator.Tuning.frmTuningAssistant fta = new Configurator.Tuning.frmTuningAssistant(ref data, 9205);
            fta.ShowDialog();
            return new List<DataPair>();
        }
        private List<DataPair> EditAICorrection(int idx, ref short[] data)
        {
            Configurator.Editing_Forms.frmEditNumericDataPairList dp = new Configurator.Editing_Forms.frmEditNumericDataPairList(Configurator.Editing_Forms.frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            // Analog input correction curve idx starts at 2840 + idx * 20, twenty registers per
            // curve like the extension curves.
            dp.Offset = (TC_CORR1_T1 + (idx * 20));
            dp.ShowDialog();
            return new List<DataPair>();
        }
        private List<DataPair> EditInstrumentCalculations(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<Configurator.Editing_Forms.Request> list;
            switch (idx)
            {
                case 0:
                    // Row 0 edits the calculation time at 659, 0 to 10000, where 0 disables it as
                    // the page says.
                    return _df.EditNumber("Enter new offset value", Inst_calc_enable, 0, 0, 10000);
                case 1:
                    list = new List<Configurator.Editing_Forms.Request>();
                    // Sixteen read requests of 100 registers each from 4000.
                    for (int x = 0; x < 16; x++)
                    {
                        list.Add(new Configurator.Editing_Forms.Request((Inst_calc + x * 100), 100));
                    }
                    // frmWait is shown modally with the read requests before the decode below
                    // runs.
                    Configurator.Editing_Forms.frmWait wait = new Configurator.Editing_Forms.frmWait(list);
                    wait.ShowDialog();
                    short[] tmp = new short[16];
                    string[] text = new string[50];
                    int used = 0;
                    // Decodes fifty lines of sixteen registers packed back to back from 4000 (4000
                    // to 4799); used ends as the last non-empty line, so an all-empty area still
                    // hands the editor one line.
                    for (int x = 0; x < 50; x++)
                    {
                        for (int y = 0; y < 16; y++)
                            tmp[y] = Configurator.Global.I.ActiveDevice.data[Inst_calc + x * 16 + y];
                        // CharacterConverter turns sixteen registers into one line of text; an
                        // empty result marks an unused line.
                        text[x] = CharacterConverter.Convert(tmp);
                        if (text[x].Length > 0) used = x;
                    }
                    string[] tex = new string[used + 1];
                    for (int x = 0; x < tex.Length; x++)
                        tex[x] = text[x];
                    // The editor gets the lines and the current calculation time.
                    InstrumentCalculation.Editor editor = new InstrumentCalculation.Editor(tex, data[Inst_calc_enable]);
                    editor.ShowDialog();
                    if (editor.DialogResult == DialogResult.OK)
                    {
                        list.Clear();
                        List<short> d = new List<short>();
                        tex = editor.GetLines();
                        for (int x = 0; x < tex.Length; x++)
                        {
                            // Each edited line is converted back into sixteen registers and
                            // written at 4000 + 16 * x.
                            d = CharacterConverter.Convert(tex[x], 16);
                            list.Add(new Configurator.Editing_Forms.Request((Inst_calc + x * 16), d));
                        }
                        d.Clear();
                        for (int x = 0; x < 16; x++)
                            d.Add(0);
                        for (int x = tex.Length; x < 50; x++)
                            list.Add(new Configurator.Editing_Forms.Request((Inst_calc + x * 16), d));
                        wait = new Configurator.Editing_Forms.frmWait(list);
                        wait.ShowDialog();
                    }
                    break;
            }
            return retVal;
        }
        private List<DataPair> EditPVSwitchingSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list = new List<string>();
            switch (idx)
            {
                case 0:
                    // Switch value -300 to 30000 at 988; hysteresis 0 to 30000 at 989.
                    retVal = _df.EditNumber("Enter switch temperature", PV_SW_value, 0, -300, 30000);
                    break;
                case 1:
                    retVal = _df.EditNumber("Enter switch hysteresis", PV_SW_HYS, 0, 0, 30000);
                    break;
                default:
                    return new List<DataPair>();
            }
            return retVal;
        }
        private List<DataPair> EditTimerSetup(int idx, ref short[] data)
        {
            List<DataPair> retVal = new List<DataPair>();
            List<string> list = new List<string>();
            switch (idx)
            {
                case 0:
                    // Only row 0 exists; the timer editor is opened without a register argument.
                    Configurator.Editing_Forms.frmTimerEditor tmr = new Configurator.Editing_Forms.frmTimerEditor();
                    tmr.ShowDialog();
                    break;
                
            }
            return retVal;
        }
        #endregion
        #region new UI interface
        /// <summary>
        /// Finds the degree symbol in a device's data set and returns it
        /// </summary>
        /// <param name="c">A controller class</param>
        /// <returns>The degree symbol</returns>
        public override short Degree(Configurator.Controller c)
        {
            // Degree setting from register 15 of the given controller.
            return c.data[degree];
        }
        /// <summary>
        /// Returns the display panel extended data information for a specific controller - event and alarm data comprising the top 
        /// third of the controller main form.
        /// </summary>
        /// <param name="c">The controller to extract the information from</param>
        /// <returns>A DataEx data class containing the parsed information</returns>
        public override Configurator.DataEx DisplayDataEx(Configurator.Controller c)
        {
            Configurator.DataEx dex = new Configurator.DataEx();
            short alarm;
            int in_evt, rly_evt, x, evt_word;

            // Bit 7 of register 56 switches the two timer rows on; their values come from
            // Global.I.ActiveDevice, while the switching, quench, event and alarm rows below read
            // c.data.
            if ((c.data[56] & 128) == 128)
            {
                dex.data_ex.Add(new DataPair(Configurator.Controllers.BrasaTecTimer.TimerStatus(Configurator.Global.I.ActiveDevice.data[56], Configurator.Global.I.ActiveDevice.data[Dig_IN_usage],
                           Configurator.Global.I.ActiveDevice.data[INT_EVT_IN], Configurator.Global.I.ActiveDevice.data[229]),
                           Configurator.Controllers.BrasaTecTimer.TimerPV(Configurator.Global.I.ActiveDevice.data[Timer_PV_H], Configurator.Global.I.ActiveDevice.data[Timer_PV_M],
                           Configurator.Global.I.ActiveDevice.data[Timer_PV_sec]).ToString(), (Timer_PV_H), 0));

                dex.data_ex.Add(new DataPair("Timer Set Point", Configurator.Controllers.BrasaTecTimer.TimerSetpoint(Configurator.Global.I.ActiveDevice.data[Timer_SP_H], 
                    Configurator.Global.I.ActiveDevice.data[Timer_SP_M]).ToString(), (Timer_SP_H), 0));
            }
            // This row is always present; EditDataEx opens timer control when a row with this
            // exact name is chosen.
            dex.data_ex.Add(new DataPair("Timer Control", "", (56), 0));        // combined because we've run out of room

            switch (SwitchMode)
            {
                case PVSwitchingMode.PVSwitch:

                    // The row shows the loop that is not in control: state 1 shows the secondary
                    // PV at 131, state 2 the primary PV at 126, and state 0 only a notice.
                    switch (c.data[PV_SW_state])
                    {
                        case 0:
                            dex.data_ex.Add(new DataPair("PV Switch no loop selected", "", (Sec_Process_var), 0));
                            break;
                        case 1:
                            dex.data_ex.Add(new DataPair("PV Switch alt loop 2", c.data[Sec_Process_var].ToString() + "°", (Sec_Process_var), 0));
                            break;
                        case 2:
                            dex.data_ex.Add(new DataPair("PV Switch alt loop 1", c.data[Process_var].ToString() + "°", (Process_var), 0));
                            break;
                        default:
                            break;
                    }
                    break;
                case PVSwitchingMode.TCRedundancy:
                    // Selection 0 shows IN2 at 701 and selection 1 shows IN1 at 700, the input not
                    // in use.
                    switch (c.data[TCR_TC_sel])
                    {
                        case 0:
                            dex.data_ex.Add(new DataPair("TC Redundancy alt TC2", c.data[IN2_value].ToString() + "°", (IN2_value), 0));
                            break;
                        case 1:
                            dex.data_ex.Add(new DataPair("TC Redundancy alt TC1", c.data[IN1_value].ToString() + "°", (IN1_value), 0));
                            break;
                        default:
                            break;
                    }
                    break;
                case PVSwitchingMode.Cascade:
                    dex.data_ex.Add(new DataPair("Cascade TC2", c.data[Sec_Process_var].ToString() + "°", (Sec_Process_var), 0));
                    break;
                default:
                    break;
            }
            // 25020 is shown as minutes:seconds and 25022 minus one as the remainder: 125 gives
            // 02:05 and 61 remaining gives 01:00. Bit 6 of 25013 chooses the high or low suffix.
            if (c.data[25022] > 0)  //quench time
            {
                if ((c.data[25013] & 64) != 0)
                {
                    dex.data_ex.Add(new DataPair("Quench Time: " + (c.data[25020]/60).ToString("00") + ":" + (c.data[25020]%60).ToString("00"),
                       "Remaining: " + ((c.data[25022]-1) / 60).ToString("00") + ":" + ((c.data[25022]-1) % 60).ToString("00") + " high", (25022), 0));
                }
                else
                {
                    dex.data_ex.Add(new DataPair("Quench Time: " + (c.data[25020]/60).ToString("00") + ":" + (c.data[25020]%60).ToString("00"),
                       "Remaining: " + ((c.data[25022]-1) / 60).ToString("00") + ":" + ((c.data[25022]-1) % 60).ToString("00") + " low", (25022), 0));
                }

                // Colours only the quench row just added, the last entry.
                dex.data_ex[dex.data_ex.Count - 1].forecolor = System.Drawing.Color.Orange;
            }

            // Masking with 65535 turns a sign-extended short into 0 to 65535; without it a
            // negative word stays negative under >>= and the inner loop would never end.
            in_evt = c.data[25015] & 65535;
            x = 0;
            evt_word = 0;
            dex.input_events.Add(new DataPair("INPUTS", ""));
            // The inner loop stops once no bits remain, so x can stop short of 16; the second word
            // then restarts at x = 16. With ten input names, bit 12 of the first word still lists
            // as Event 12, but the outer test 16 < 10 fails and 25033 is never read.
            while (x < c.input_events.Count)
            {
                while (in_evt != 0)
                {
                    if ((in_evt & 1) == 1)
                    {
                        if ((c.input_events.Count > x) && (x > -1))
                        {
                            if (c.input_events[x].Length > 0)
                                dex.input_events.Add(new DataPair(c.input_events[x] + " [" + x.ToString() + "]", x.ToString()));
                            else
                                dex.input_events.Add(new DataPair("Event " + (x).ToString(), x.ToString()));
                        }
                        else
                            dex.input_events.Add(new DataPair("Event " + (x).ToString(),x.ToString()));
                    }
                    in_evt >>= 1;
                    x++;
                }
                // evt_word tracks which word is being walked: 0 for the first, 1 for the second.
                if (evt_word == 0)
                {
                    evt_word = 1;
                    x = 16;
                    in_evt = c.data[25033] & 65535;
                }
                else
                    x = c.input_events.Count;
            }
            ////////////////////
            rly_evt = c.data[25013] & 65535;            // 25031 25032 now
            // Output bits come from 25013 (0-15), 25031 (16-31) and 25032 (32-47); the break ends
            // the walk after the third word.
            x = 0;
            evt_word = 0;
            dex.output_events.Add(new DataPair("OUTPUTS", ""));
            while (x < c.output_events.Count)
            {
                while (rly_evt != 0)
                {
                    if ((rly_evt & 1) == 1)
                    {
                        if ((c.output_events.Count > x) && (x > -1))
                        {
                            if (c.output_events[x].Length > 0)
                                dex.output_events.Add(new DataPair(c.output_events[x] + " [" + x.ToString() + "]", x.ToString()));
                            else
                                dex.output_events.Add(new DataPair("Event " + (x).ToString(), x.ToString()));
                        }
                        else
                            dex.output_events.Add(new DataPair("Event " + (x).ToString(), x.ToString()));
                    }
                    rly_evt >>= 1;
                    x = x + 1;
                }
                if (evt_word == 0)
                {
                    evt_word = 1;
                    x = 16;
                    rly_evt = c.data[25031] & 65535;
                }
                else if (evt_word == 1)
                {
                    evt_word = 2;
                    x = 32;
                    rly_evt = c.data[25032] & 65535;
                }
                else break;
            }
            // Bits 0-3 are the programmer alarm and alarms 1-3, bit 7 TC redundancy, bit 8
            // internal system and bits 9-11 the three TC check pairs; other bits are not listed.
            alarm = c.data[Alarm_word];
            if (alarm != 0)
            {
                if ((alarm & 1) != 0)
                {
                    dex.user_alarms.Add(new DataPair("Programmer alarm", ""));
                }
                if ((alarm & 2) != 0)
                {
                    dex.user_alarms.Add(new DataPair("Alarm 1", ""));
                }
                if ((alarm & 4) != 0)
                {
                    dex.user_alarms.Add(new DataPair("Alarm 2", ""));
                }
                if ((alarm & 8) != 0)
                {
                    dex.user_alarms.Add(new DataPair("Alarm 3", ""));
                }
                if ((alarm & 128) != 0)
                {
                    dex.user_alarms.Add(new DataPair("TC redundancy alarm", ""));
                }
                if ((alarm & 256) != 0)
                {
                    dex.user_alarms.Add(new DataPair("Internal system alarm", ""));
                }
                if ((alarm & 512) != 0)
                {
                    dex.user_alarms.Add(new DataPair("TC check 1 to 2 out of band", ""));
                }
                if ((alarm & 1024) != 0)
                {
                    dex.user_alarms.Add(new DataPair("TC check 1 to 3 out of band", ""));
                }
                if ((alarm & 2048) != 0)
                {
                    dex.user_alarms.Add(new DataPair("TC check 2 to 3 out of band", ""));
                }
            }
            return dex;
        }
        /// <summary>
        /// Returns data specific to aux analog inputs
        /// </summary>
        /// <param name="c">The controller this data is associated with</param>
        /// <returns>A list of all raw AI data</returns>
        public override List<short > AuxAnalogInputData( Configurator.Controller c )
        {
            // One hundred registers from 2100, up to 2199.
            List<short> v = new List<short>();
            for (int x = 0; x < 100; x++)
                v.Add(c.data[AIB_TC1 + x]);
            return v;
        }

        public override void EditSetpoint( ref short[] data, int loop)
        {
            // The setpoint edit always targets 25008, the register GetProcessData returns second,
            // whatever loop is asked for.
            Configurator.frmEditNumber fen = new Configurator.frmEditNumber("Edit Setpoint", 25008, 0, 4000, -300);
            if (fen != null)
                fen.ShowDialog();
        }
        public override void EditAutoManual( ref short[] data, int loop)
        {
            // loop is 1-based: loop 2 gives n = 5 and edits 134, the secondary auto/manual
            // register. List position 0 writes manual and 1 auto.
            int n = (loop - 1) * 5;
            List<string> list = new List<string>();
            list.Add("manual");
            list.Add("auto");
            Configurator.frmEditList fel = new Configurator.frmEditList(ref data, (auto_man + n), -1, 0, list);
             fel.ShowDialog();
        }
        public override void EditOutput( ref short[] data, int loop)
        {
            int n = (loop - 1) * 5;
            // The output can be edited only while the loop's auto/manual register is 0, manual;
            // loop 2 edits register 55.
            if (data[auto_man + n] == 0)
            {
                Configurator.frmEditNumber fen = new Configurator.frmEditNumber("Edit Output", Control_out + n, 40.96, 100, -100);
                fen.ShowDialog();
            }
        }
        public override void EditDataEx(DataPair _dp)
        {
            Configurator.Editing_Forms.frmEditSoak fesk = null;
            Configurator.Special_Tools.frmTimerControl tc;
            Configurator.Editing_Forms.frmEditTimerSetPoint tful;
            // Rows are matched by name first and then by their first register, so a row carrying
            // 25022, the quench row, opens the soak editor with the current value.
            switch (_dp.name)
            {
                case "Timer Control":
                    tc = new Configurator.Special_Tools.frmTimerControl();
                    tc.ShowDialog();
                    break;
                case "Timer Set Point":
                    tful = new Configurator.Editing_Forms.frmEditTimerSetPoint(Configurator.Global.I.ActiveDevice.data[Timer_SP_H], Configurator.Global.I.ActiveDevice.data[Timer_SP_M], Timer_SP_H);
                    tful.ShowDialog();
                    break;
                default:
                    break;
            }
            if (_dp.mb.Count > 0)
            {
                int r = _dp.mb[0];
                switch (r)
                {
                    case 25022:
                        fesk = new Configurator.Editing_Forms.frmEditSoak(Configurator.Global.I.ActiveDevice.data[25022], true);
                        break;
                    default:
                        break;
                }
                if (fesk != null)
                    fesk.ShowDialog();
            }


        }
        #endregion

        #region backup and restore
        public override List<int> BackupPoll()
        {
            List<int> list = new List<int>();
            // Backup reads blocks 0 to 900, then 2000, 2100, 2800, 3400, 3500, 9100 to 9300, the
            // curve blocks 19000 and 19100, the two log blocks, recipe blocks 25000 to 25400 and
            // generic blocks 24000 to 24500.
            for (int x = 0; x < 10; x++)
            {
                list.Add(x * 100);
            }
            list.Add(TelevacOffset);

            list.Add(AIB_TC1);          // Instance A
            list.Add(DAC_addr);
            list.Add(3400);
            list.Add(PIC_status);
            list.Add(9100);
            list.Add(PID_data);         // Alternate PID setup
            list.Add(9300);
            list.Add(Curve_Data);       // User Curves
            list.Add(Cus_curves);
            list.Add(CAL_log);
            list.Add((CAL_log + 100));
            for (int x = 0; x < 5; x++)
            {
                list.Add((programmer_offset + x * 100));
            }
            for (int x = 0; x < 6; x++)
            {
                list.Add(gen_list + x * 100);
            }
            return list;
        }
        public override List<int> DoNotRestore()
        {
            // Registers left out when restoring: the port address at 14, the baud and mode words 1
            // to 8, and the twelve IP words at 914 to 925, so a restored backup keeps this unit's
            // port and network settings.
            List<int> list = new List<int>();
            list.Add(our_addr);
            list.Add(5);
            list.Add(1);
            list.Add(3);
            list.Add(7);
            list.Add(6);
            list.Add(2);
            list.Add(4);
            list.Add(8);
            for (int x = 0; x < 12; x++)
                list.Add(IP_addr + x);              // and the IP_info table 
            return list;
        }
        /// <summary>
        /// Joins each page builder's rows behind a blue header row. The builders still touch the
        /// shared poll map as they do on screen: some rebuild it on every call and AlarmSetup also
        /// calls UpdatePollmap, so the map after a backup is whatever the last builder left.
        /// </summary>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> list = new List<DataPair>();
            AddToList(ref list, new DataPair("Revision", "", System.Drawing.Color.Blue));
            // Register 0 is the revision in hundredths: 215 shows as 2.15.
            double d = Convert.ToDouble(data[0]) / 100.0;
            AddToList(ref list, new DataPair("Revision", d.ToString("0.00"), (0), data[0]));
            for (int x = 0; x < 3; x++)
            {
                AddToList(ref list, new DataPair("PID Loop " + (x + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                // Loops 0 to 2; sel 2 applies the per-loop strides one step past the secondary
                // loop.
                AddToList(ref list, PIDSetup(ref data, x));
            }
            AddToList(ref list, new DataPair("Event Run Program Setup", "", System.Drawing.Color.Blue));
            AddToList(ref list, EventRunProgramSetup(ref data));
            AddToList(ref list, new DataPair("Load TC Setup", "", System.Drawing.Color.Blue));
            AddToList(ref list, LoadTCSetup(ref data));
            AddToList(ref list, new DataPair("Port Setup", "", System.Drawing.Color.Blue));
            AddToList(ref list, PortSetup(ref data));       // check againt comm.stat + ... 
            AddToList(ref list, new DataPair("Slave Instrument Setup", "", System.Drawing.Color.Blue));
            AddToList(ref list, InstrumentSetup(ref data));


            // Ten zones, modeE being 10.
            for (int x = 0; x < modeE; x++)
            {
                AddToList(ref list, new DataPair("Zone " + (x + 1).ToString() + " Assignment", "", System.Drawing.Color.Blue));
                AddToList(ref list, ZoneAssignment(ref data, x));
            }
            AddToList(ref list, new DataPair("Furnace Setup", "", System.Drawing.Color.Blue));
            AddToList(ref list, FurnaceSetup(ref data));
            AddToList(ref list, new DataPair("Wait Limits", "", System.Drawing.Color.Blue));
            AddToList(ref list, WaitLimits(ref data));
            AddToList(ref list, new DataPair("Furnace Name", "", System.Drawing.Color.Blue));
            for (int x = 0; x < 3; x++)
            {
                AddToList(ref list, new DataPair("Alarm " + (x + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                // Only the three alarms are listed; the thermocouple check page (sel 3) is not
                // included.
                AddToList(ref list, AlarmSetup(ref data, x));
            }
            AddToList(ref list, new DataPair("Relay Assignments", "", System.Drawing.Color.Blue));
            AddToList(ref list, RelayAssignment(ref data));
            for (int x = 0; x < 3; x++)
            {
                AddToList(ref list, new DataPair("Input " + (x + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref list, InputSetup(ref data, x));
            }
            for (int x = 0; x < 2; x++)
            {
                AddToList(ref list, new DataPair("Output " + (x + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref list, OutputSetup(ref data, x));
            }
            AddToList(ref list, new DataPair("Passcodes", "", System.Drawing.Color.Blue));
            AddToList(ref list, Passcode(ref data));
            AddToList(ref list, new DataPair("IP Address", "", System.Drawing.Color.Blue));
            AddToList(ref list, IPAddress(ref data));
            AddToList(ref list, new DataPair("Redundant TC Setup", "", System.Drawing.Color.Blue));
            AddToList(ref list, RedundantTCSetup(ref data));
            AddToList(ref list, new DataPair("Event Control", "", System.Drawing.Color.Blue));
            AddToList(ref list, EventControl(ref data));
            // Five user curves at 68-register spacing.
            for (int x = 0; x < 5; x++)
            {
                AddToList(ref list, new DataPair("Curve " + (x + 1).ToString() + " Entry", "", System.Drawing.Color.Blue));
                AddToList(ref list, CurveEntry(ref data, x));
            }
            for (int x = 0; x < 25; x++)           // 9300 table
            {
                AddToList(ref list, new DataPair("Alternate PID " + (x + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                // Twenty-five alternate sets, 9200 to 9349.
                AddToList(ref list, AlternatePID(ref data, x));
            }
            for (int x = 0; x < 8; x++)
            {
                // Eight modules of three type registers, 2160 to 2183.
                AddToList(ref list, new DataPair("Analog Input " + (x + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
                AddToList(ref list, AISetup(ref data, x));
            }
            AddToList(ref list, new DataPair("Aux A/I Offset", "", System.Drawing.Color.Blue));
            AddToList(ref list, ADAMOffset(ref data));
            AddToList(ref list, new DataPair("PV Switching", "", System.Drawing.Color.Blue));
            AddToList(ref list, PVSwitchingSetup(ref data));
            AddToList(ref list, new DataPair("Auxiliary Setpoint Configuration", "", System.Drawing.Color.Blue));
            AddToList(ref list, AuxSPConfig(ref data));

            AddToList(ref list, new DataPair("TC Extension Correction Curves", "", System.Drawing.Color.Blue));
            int recNum = 0;
            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 10; y++)
                {
                    // recNum = 2040 + 20 * curve + 2 * point; the temperature is shown with 0
                    // decimals and the offset after it with 3.
                    recNum = AIB_TC_ext1_T1 + (x * 20) + (y * 2);
                    AddToList(ref list, new DataPair("Curve " + (x + 1).ToString() + ": Point " + (y + 1).ToString() + " Temp", _df.FormatData(data[recNum], 0), recNum, data[recNum]));
                    AddToList(ref list, new DataPair("Curve " + (x + 1).ToString() + ": Point " + (y + 1).ToString() + " Offset", _df.FormatData(data[recNum + 1], 3), (recNum + 1), data[(recNum + 1)]));
                }
            }
            AddToList(ref list, new DataPair("Generic Instrument Configuration", "", System.Drawing.Color.Blue));
            for (int x = 0; x < 16; x++)            // 24000+x*
            {
                for (int y = 0; y < 4; y++)     // extra space added per feedback 2016/06/25
                {
                    // Instrument x entry y is at 24000 + 12x + 3y, the layout GetGenericList uses.
                    AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " Register Read " + (y + 1).ToString(), data[(gen_list + x * 12 + y * 3)].ToString(), (gen_list + x * 12 + y * 3), data[(gen_list + x * 12 + y * 3)]));
                    AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " Count " + (y + 1).ToString(), data[(gen_list + x * 12 + y * 3 + 1)].ToString(), (gen_list + x * 12 + y * 3 + 1), data[(gen_list + x * 12 + y * 3 + 1)]));
                    AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " Storage " + (y + 1).ToString(), data[(gen_list + x * 12 + y * 3 + 2)].ToString(), (gen_list + x * 12 + y * 3 + 2), data[(gen_list + x * 12 + y * 3 + 2)]));
                }
                // Twelve map registers per instrument from 24200: PV, SP and output, each with
                // memory, register, in scale and out scale.
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " PV Memory", data[(gen_inst_map + x * 12)].ToString(), (gen_inst_map + x * 12), data[(gen_inst_map + x * 12)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " PV Register", data[(gen_inst_map + x * 12 + 1)].ToString(), (gen_inst_map + x * 12 + 1), data[(gen_inst_map + x * 12 + 1)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " PV In Scale", data[(gen_inst_map + x * 12 + 2)].ToString(), (gen_inst_map + x * 12 + 2), data[(gen_inst_map + x * 12 + 2)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " PV Out Scale", data[(gen_inst_map + x * 12 + 3)].ToString(), (gen_inst_map + x * 12 + 3), data[(gen_inst_map + x * 12 + 3)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " SP Memory", data[(gen_inst_map + x * 12 + 4)].ToString(), (gen_inst_map + x * 12 + 4), data[(gen_inst_map + x * 12 + 4)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " SP Register", data[(gen_inst_map + x * 12 + 5)].ToString(), (gen_inst_map + x * 12 + 5), data[(gen_inst_map + x * 12 + 5)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " SP In Scale", data[(gen_inst_map + x * 12 + 6)].ToString(), (gen_inst_map + x * 12 + 6), data[(gen_inst_map + x * 12 + 6)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " SP Out Scale", data[(gen_inst_map + x * 12 + 7)].ToString(), (gen_inst_map + x * 12 + 7), data[(gen_inst_map + x * 12 + 7)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " Output Memory", data[(gen_inst_map + x * 12 + 8)].ToString(), (gen_inst_map + x * 12 + 8), data[(gen_inst_map + x * 12 + 8)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " Output Register", data[(gen_inst_map + x * 12 + 9)].ToString(), (gen_inst_map + x * 12 + 9), data[(gen_inst_map + x * 12 + 9)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " Output In Scale", data[(gen_inst_map + x * 12 + 10)].ToString(), (gen_inst_map + x * 12 + 10), data[(gen_inst_map + x * 12 + 10)]));
                AddToList(ref list, new DataPair("Instrument " + (x + 1).ToString() + " Output Out Scale", data[(gen_inst_map + x * 12 + 11)].ToString(), (gen_inst_map + x * 12 + 11), data[(gen_inst_map + x * 12 + 11)]));
            }
            AddToList(ref list, new DataPair("Generic Block Write Table", "", System.Drawing.Color.Blue));
            for (int x = 0; x < 16; x++)        // 24500 + x*5
            {
                // Sixteen block writes of five registers each from 24500.
                AddToList(ref list, new DataPair("Block Write " + (x + 1).ToString() + " Instrument", data[(gen_blk_wr + x * 5)].ToString(), (gen_blk_wr + x * 5), data[(gen_blk_wr + x * 5)]));
                AddToList(ref list, new DataPair("Block Write " + (x + 1).ToString() + " Interval", data[(gen_blk_wr + x * 5 + 1)].ToString(), (gen_blk_wr + x * 5 + 1), data[(gen_blk_wr + x * 5 + 1)]));
                AddToList(ref list, new DataPair("Block Write " + (x + 1).ToString() + " Data Start", data[(gen_blk_wr + x * 5 + 2)].ToString(), (gen_blk_wr + x * 5 + 2), data[(gen_blk_wr + x * 5 + 2)]));
                AddToList(ref list, new DataPair("Block Write " + (x + 1).ToString() + " Data Target", data[(gen_blk_wr + x * 5 + 3)].ToString(), (gen_blk_wr + x * 5 + 3), data[(gen_blk_wr + x * 5 + 3)]));
                AddToList(ref list, new DataPair("Block Write " + (x + 1).ToString() + " Count", data[(gen_blk_wr + x * 5 + 4)].ToString(), (gen_blk_wr + x * 5 + 4), data[(gen_blk_wr + x * 5 + 4)]));
            }
            AddToList(ref list, new DataPair("Generic IP Address Table", "", System.Drawing.Color.Blue));       // 24400
            for (int x = 0; x < 16; x++)        // 24400 + x*5
            {
                AddToList(ref list, new DataPair("IP Address " + (x + 1).ToString() + " Octet 1", data[(gen_IP_info + x * 5)].ToString(), (gen_IP_info + x * 5), data[(gen_IP_info + x * 5)]));
                AddToList(ref list, new DataPair("IP Address " + (x + 1).ToString() + " Octet 2", data[(gen_IP_info + x * 5 + 1)].ToString(), (gen_IP_info + x * 5 + 1), data[(gen_IP_info + x * 5 + 1)]));
                AddToList(ref list, new DataPair("IP Address " + (x + 1).ToString() + " Octet 3", data[(gen_IP_info + x * 5 + 2)].ToString(), (gen_IP_info + x * 5 + 2), data[(gen_IP_info + x * 5 + 2)]));
                AddToList(ref list, new DataPair("IP Address " + (x + 1).ToString() + " Octet 4", data[(gen_IP_info + x * 5 + 3)].ToString(), (gen_IP_info + x * 5 + 3), data[(gen_IP_info + x * 5 + 3)]));
                AddToList(ref list, new DataPair("IP Address " + (x + 1).ToString() + " Port", data[(gen_IP_info + x * 5 + 4)].ToString(), (gen_IP_info + x * 5 + 4), data[(gen_IP_info + x * 5 + 4)]));
            }

            AddToList(ref list, new DataPair("Analog Input Correction Curves", "", System.Drawing.Color.Blue));
            recNum = 0;
            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 10; y++)
                {
                    // Same point layout as the extension curves, from 2840.
                    recNum = (TC_CORR1_T1 + (x * 20) + (y * 2));
                    AddToList(ref list, new DataPair("Curve " + (x + 1).ToString() + ": Point " + (y + 1).ToString() + " Temp", _df.FormatData(data[recNum], 0), recNum, data[recNum]));
                    AddToList(ref list, new DataPair("Curve " + (x + 1).ToString() + ": Point " + (y + 1).ToString() + " Offset", _df.FormatData(data[(recNum + 1)], 3), (recNum + 1), data[(recNum + 1)]));
                }
            }
            AddToList(ref list, new DataPair("Timer Setup", "", System.Drawing.Color.Blue));
            AddToList(ref list, TimerSetup(ref data));

            return list;
        }
        /// <summary>
        /// Adds data to the restore/backup list
        /// </summary>
        /// <param name="receive">The list to place the data in</param>
        /// <param name="add">The list of items to place in the receiver</param>
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            // Appends every row of add in order.
            foreach (DataPair d in add)
                receive.Add(d);
        }
        /// <summary>
        /// Adds data to the restore/backup list
        /// </summary>
        /// <param name="receive">The list to place the data in</param>
        /// <param name="add">The item to be added</param>
        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }
        #endregion

        /// <summary>
        /// The numbers match register 987 (PV_SW_TCR_ACT) and the FurnaceSetup labels, so members
        /// must keep these values.
        /// </summary>
        public enum PVSwitchingMode
        {
            none = 0,
            PVSwitch = 1,
            TCRedundancy = 2,
            Cascade = 3
        }
    }
}
