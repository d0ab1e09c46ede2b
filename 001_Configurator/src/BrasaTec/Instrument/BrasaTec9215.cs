/*
 * Maps names to indexes in the 9215 instrument's database, as the configurator addresses it. Most
 * members are compile-time constants that name one slot; a few sizes, counts and flags are mixed
 * in, plus two private instance fields. Related entries sit in fixed-stride blocks, so the index
 * for the second or third input, loop, gas or valve is the first one's index plus a constant step.
 * The indexes are grouped by subsystem: the Software_50Byte entries below 100, then status,
 * calibration, VAC, analyser, message and programmer ranges reaching into the tens of thousands.
 * Because the members are const, other assemblies embed their values when they are built and must
 * be rebuilt when an index changes here.
 */
#region Using Directives

using System;


#endregion Using_Directives
namespace BrasaTec.Instrument
{
    /// <summary>
    /// Instrument constants class, contains constants that defines the indexes in the 
    /// instrumnet database, their values may change depends on the version of the instrument.
    /// </summary>
    public partial class BrasaTec9215 : InstrumentBase
    {
        #region Constants


        /// <summary>
        /// Several names in this class hold 0: Input_scale, Curve_Data, PID_Data, rel_no and
        /// VAC_com_stat. A value of 0 alone therefore does not tell which entry a caller meant.
        /// </summary>
        public const int Input_scale = 0;      // Input is mA or mV (9215 only)
        // HL alarm setpoints on/off plus drive value
        public const int HLA1_SP = (500+0); // Values are floating point for HLA1_SP (2 bytes)
        public const int HLA2_SP = (500+1);// 2 bytes
        public const int HLA3_SP = (500+2);// 2 bytes
        public const int HLA1_HYS = (500+3);// 2 bytes
        public const int HLA2_HYS = (500+4);// 2 bytes
        public const int HLA3_HYS = (500+5);// 2 bytes

        /// <summary>
        /// C# names are case-sensitive, so PID_Data (0) and PID_data (9200, further down) are two
        /// separate constants. Typing the wrong case compiles without error and yields a different
        /// index.
        /// </summary>
        public const int Curve_Data = 0;
        public const int PID_Data = 0;

        /// <summary>
        /// VAC_gage1 to VAC_gage4 run from 3 to 6, and VCBase follows at 7. The same numbers also
        /// belong to baudD, modeD, baudB, modeB and baudF in the Software_50Byte range, so equal
        /// values here do not mean the same entry.
        /// </summary>
        public const int VAC_gage1 = 3;
        public const int VAC_gage2 = 4;
        public const int VAC_gage3 = 5;
        public const int VAC_gage4 = 6;
        public const int VCBase = 7;

        /// <summary>
        /// AIB_instA (12) and Cal_backA (14) leave 13 without a name. Cal_backA is a different
        /// constant from Cal_backA_flag and Cal_backA_type1 in the 2300s.
        /// </summary>
        public const int AIB_instA = 12;
        public const int Cal_backA = 14; // backup calibration
        //number of modules of each supported type 32 types * 16 modules each = 512 total

        public const int MGA_IN = 16;
        public const int MGA_OUT = 17;



        /// <summary>
        /// Holds the same number as the suffix of the class name, not an index inside one of the
        /// ranges below.
        /// </summary>
        public const int MY_ID = 9215;

        public const int INPUT_EVENTS = 32;
        public const int OUTPUT_EVENTS = 48;

        public const int max_custom_curves = 5;

        public const int IN_OFF_MAX = 5000;	// table size for input offset

        public const int recipe_edit_buffer = 9800;
        #endregion Constants

        #region Software_Bytes

        //Software_Bytes - From System_Cnst (71bytes) of old instrumnets

        //========[Software_50Byte]=======
        public const int rel_no = 0;
        /// <summary>
        /// Serial port settings come as baud/mode pairs, with the mode right after its baud: C at
        /// 1-2, D at 3-4, B at 5-6, F at 7-8 and E at 9-10. Port A's pair is far away, at 216-217.
        /// </summary>
        public const int baudC = 1;
        public const int modeC = 2;
        public const int baudD = 3;
        public const int modeD = 4;
        public const int baudB = 5;
        public const int modeB = 6;
        public const int baudF = 7;
        public const int modeF = 8; // modE DNLD+
        public const int baudE = 9;
        public const int modeE = 10; // modE Comm
        public const int No_tune_pts = 11;
        public const int PVT_type = 12;
        public const int Option_mode = 13;
        public const int our_addr = 14;
        public const int degree = 15;
        /// <summary>
        /// Each analog input has a five-entry block (type, filter time, initial scale, full scale,
        /// decimal point), and the three blocks follow each other. A field for input n is therefore
        /// the IN1 field plus 5(n-1); for example, IN3_Full_scale = 19 + 10 = 29.
        /// </summary>
        public const int IN1_type = 16;
        public const int AD1_fil_time = 17;
        public const int IN1_Init_scale = 18;
        public const int IN1_Full_scale = 19;
        public const int IN1_DP = 20;
        public const int IN2_type = 21;
        public const int AD2_fil_time = 22;
        public const int IN2_Init_scale = 23;
        public const int IN2_Full_scale = 24;
        public const int IN2_DP = 25;
        public const int IN3_type = 26;
        public const int AD3_fil_time = 27;
        public const int IN3_Init_scale = 28;
        public const int IN3_Full_scale = 29;
        public const int IN3_DP = 30;
        public const int PLC_type = 31;
        /// <summary>
        /// Indexes 33 to 35 have no name in this class, so alarm_polarity at 36 is not the entry
        /// right after sendPoint.
        /// </summary>
        public const int sendPoint = 32;
        public const int alarm_polarity = 36;
        //
        public const int Alarm1_setpt = 37;//<<<<9i replce the use of hi_alarm and lo_alarm
        /// <summary>
        /// Each alarm takes three consecutive indexes (setpoint, type, hysteresis), starting at 37.
        /// The field for alarm n is the Alarm1 field plus 3(n-1); for example, Alarm3_hys = 39 + 6
        /// = 45.
        /// </summary>
        public const int Alarm1_type = 38;
        public const int Alarm1_hys = 39;
        public const int Alarm2_setpt = 40;
        public const int Alarm2_type = 41;
        public const int Alarm2_hys = 42;
        public const int Alarm3_setpt = 43;
        public const int Alarm3_type = 44;
        public const int Alarm3_hys = 45;
        //
        public const int Prop_band = 46;
        public const int Reset = 47;
        public const int Rate = 48;
        public const int Cycle_time = 49;
        public const int Control_out = 50;
        public const int Sec_Prop_band = 51;
        public const int Sec_Reset = 52;
        public const int Sec_Rate = 53;
        public const int Sec_Cycle_time = 54;
        public const int Sec_Control_out = 55; //Byte
        public const int Thrd_Prop_band = 56;
        public const int Thrd_Reset = 57;
        public const int Thrd_Rate = 58;
        public const int Thrd_Cycle_time = 59;
        public const int Thrd_Control_out = 60;  //Byte
        //
        public const int PIC_Que_status = 61; // Byte

        /// <summary>
        /// The five BO_ entries are consecutive, from 62 to 66. They sit right before the analog
        /// output assignments.
        /// </summary>
        public const int BO_time = 62;
        public const int BO_rec_wait = 63;
        public const int BO_interval = 64;
        public const int BO_min_MV = 65;
        public const int BO_max_TC = 66;

        /// <summary>
        /// Each analog output has three consecutive entries (assignment, offset, range). Output 2's
        /// entries are output 1's plus 3: DAC2_assign = 67 + 3 = 70, AOut2_rng = 69 + 3 = 72.
        /// </summary>
        public const int DAC1_assign = 67;//6i9 prog citation from 68
        public const int AOut1_off = 68;//<<<<9i
        public const int AOut1_rng = 69;//<<<<9i
        public const int DAC2_assign = 70;//6i9 prog citation from 71
        public const int AOut2_off = 71;//<<<<9i
        public const int AOut2_rng = 72;//<<<<9i
        public const int FT_logic_enable = 73;

        //new version
        public const int VLUP_evt = 74;
        public const int VLUP_M_rate = 75;
        public const int VLUP_R_tst = 76;
        public const int VLUP_gage = 77;


        public const int Web_CH_enable = 83;

        /// <summary>
        /// The relay assignment for relay n is at 83 + n, so relay8_assign = 91. Indexes 92 to 95
        /// are unnamed before VC_LP1_AM_mode at 96.
        /// </summary>
        public const int relay1_assign = 84;//6i9 prog citation from 67
        public const int relay2_assign = 85;
        public const int relay3_assign = 86;
        public const int relay4_assign = 87;
        public const int relay5_assign = 88;
        public const int relay6_assign = 89;
        public const int relay7_assign = 90;
        public const int relay8_assign = 91;

        public const int VC_LP1_AM_mode = 96;
        public const int FNC_Mode_PVT = 97; // Byte value
        public const int Dig_IN_usage = 98;

        //========[Software_50Byte]=======

        //------[PVT_var_tab]---------

        public const int PV_man = 124; // Byte
        public const int PV_expo = 125; // Byte value
        /// <summary>
        /// The process-variable table repeats a five-entry block per loop: process value, decimal
        /// point, setpoint, auto/manual switch and output percent. Sec_ entries add 5 and Thrd_
        /// entries add 10; for example, Thrd_Setpoint = 128 + 10 = 138.
        /// </summary>
        public const int Process_var = 126;
        public const int PV_DP = 127; // Byte value
        public const int Setpoint = 128;
        public const int auto_man = 129; // Byte mode switch 0=auto, 1=man
        public const int output_percent = 130;
        // New added from 9011L
        public const int Sec_Process_var = 131;
        public const int Sec_PV_DP = 132; // Byte value
        public const int Sec_Setpoint = 133;
        public const int Sec_auto_man = 134; // Byte mode switch 0=auto, 1=man
        public const int Sec_output_percent = 135;

        public const int Thrd_Process_var = 136;
        public const int Thrd_PV_DP = 137; // Byte value
        public const int Thrd_Setpoint = 138;
        public const int Thrd_auto_man = 139; // Byte mode switch 0=auto, 1=man
        public const int Thrd_output_percent = 140;
        //

        public const int Alarm_word = 141;
        public const int CO_factor = 142;
        public const int H_factor = 143;
        public const int Probe_MV = 144;
        public const int Probe_temperature = 145;
        public const int Probe_Imp_K = 146;//float
        public const int Probe_rec_time = 147;
        public const int Probe_TC_PT = 148;
        public const int BO_int_tmr = 149;
        public const int Probe_timer = 150;
        /// <summary>
        /// The Probe_ status entries run consecutively up to Probe_st_DT at 154. After that, 155
        /// and 156 are skipped before Probe_BO_MV at 157, and 160 to 169 are skipped before
        /// Percent_carbon.
        /// </summary>
        public const int Probe_seq = 151;
        public const int Probe_st_MV = 152;
        public const int Probe_st_TC = 153;
        public const int Probe_st_DT = 154;
        public const int Probe_BO_MV = 157;
        public const int Probe_BO_TC = 158;
        public const int Probe_Imp_DT = 159;
        public const int Percent_carbon = 170; //float
        public const int INT_EVT_IN = 175; // Byte
        public const int INT_EVT_RLY = 176; // Byte
        /// <summary>
        /// Going by the stated scale, one count is a tenth of a degree, so a raw 2534 reads as
        /// 253.4 C.
        /// </summary>
        public const int CJ_temperature = 177; //float (+0 to +5000 = 0.0 to 500.0C)
        public const int Hydrogen = 179; //float
        public const int NH3_data = 180; //float
        public const int H2_aux = 181; //float
        public const int Nit_pot = 182; //float
        public const int Dissoc = 183; //float
        public const int Nitrider_bias = 184; //float
        public const int Event_Time = 185; // first word of 4 word read//its 8 bytes for 4 words floats (not CMdWrd)
        //
        public const int error_page = 186; //byte
        //
        public const int Relay_Out = 197; //word
        public const int System_error = 199; //word

        public const int EVT_one_cntr = 200; //long
        public const int EVT_one_CNTS = 201;

        public const int Prog_inst_option = 202; //word

        public const int MIN_ENDO_flow = 203;

        public const int MGA_IN_passive = 212;//6i9
        public const int MGA_OUT_passive = 213;//6i9

        public const int COF_use_tbl = 214;//6i9
        public const int COF_restore = 215;//6i9

        //
        public const int baudA = 216; //word
        public const int modeA = 217; //word
        //
        public const int Probe_SRC = 219; // 1 byte value
        /// <summary>
        /// Each loop's limit block has four entries (integral preset, low limit, high limit, mode).
        /// Sec_ adds 4 and Thrd_ adds 8; for example, Thrd_Control_high_limit = 222 + 8 = 230.
        /// </summary>
        public const int integral_preset = 220;
        public const int Control_low_limit = 221;
        public const int Control_high_limit = 222;
        public const int Control_mode = 223;
        public const int Sec_integral_preset = 224;
        public const int Sec_Control_low_limit = 225;
        public const int Sec_Control_high_limit = 226;
        public const int Sec_Control_mode = 227;
        public const int Thrd_integral_preset = 228;
        public const int Thrd_Control_low_limit = 229;
        public const int Thrd_Control_high_limit = 230;
        public const int Thrd_Control_mode = 231;

        public const int PROBE_test =  233;
        public const int DAC_out1 = 234;
        public const int DAC_out2 = 235;
        /// <summary>
        /// The three AD range-select entries are consecutive, from 236 to 238. The
        /// calibration-request block follows directly at 239.
        /// </summary>
        public const int AD1_set_range = 236;
        public const int AD2_set_range = 237;
        public const int AD3_set_range = 238;

        public const int cal_port = 239; // Byte
        public const int cal_enable = 240;
        public const int cal_F_man = 241;
        public const int cal_F_expo = 242;
        public const int cal_request = 243;
        public const int PB_MV_U = 244;
        public const int PB_TC_U = 245;
        public const int Sys_info = 246; // Byte
        public const int E_N2_purge_ack = 247;
        public const int H2_com_stat = 248; // Byte
        public const int PIC_com_stat = 249; // Byte
        public const int Inst_SU = 250;

        public const int PVT_name = 340;

        /// <summary>
        /// The six PO_acc entries are three apart, from 400 to 415. No other constant here falls
        /// between 401 and 433, so 401-402, 404-405 and so on stay free next to each one.
        /// </summary>
        public const int PO_acc1P = 400;
        public const int PO_acc2P = 403;
        public const int PO_acc3P = 406;
        public const int PO_acc1 = 409;
        public const int PO_acc2 = 412;
        public const int PO_acc3 = 415;

        public const int prog_ctrl = 434;
        public const int pass_code = 442;
        public const int ser_num = 444;
        public const int ser_num_write = 453;

        /// <summary>
        /// Each PID programmer has a five-index stride, with switch 1 at the start, switch 2 next
        /// and the state four past the start. So PID_3_state = 464 + 10 = 474, and the two indexes
        /// after each SW_2 are unnamed.
        /// </summary>
        public const int PID_1_SW_1 = 460;//6i9 programmer
        public const int PID_1_SW_2 = 461;

        public const int PID_1_state = 464;//6i9

        public const int PID_2_SW_1 = 465;//6i9 programmer
        public const int PID_2_SW_2 = 466;//6i9 programmer

        public const int PID_2_state = 469;//6i9

        public const int PID_3_SW_1 = 470;//6i9 programmer
        public const int PID_3_SW_2 = 471;//6i9 programmer

        public const int PID_3_state = 474;//6i9

        public const int TC_CK_SRC = 475;//6i9
        public const int TC_CK_BND = 476;//6i9
        public const int TC_CK_OFF2 = 477;//6i9
        public const int TC_CK_OFF3 = 478;//6i9

        /// <summary>
        /// Tuning results come as PB/reset/rate triples for UD, CD and OD at 480, 483 and 486. The
        /// PI pair follows at 489-490.
        /// </summary>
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
        /// Each loop has its setpoint lower limit at 491 + 2(n-1), with the upper limit right
        /// after. For example, Thrd_LP_SP_UL = 492 + 4 = 496.
        /// </summary>
        public const int LP_SP_LL = 491;
        public const int LP_SP_UL = 492;
        public const int Sec_LP_SP_LL = 493;
        public const int Sec_LP_SP_UL = 494;
        public const int Thrd_LP_SP_LL = 495;
        public const int Thrd_LP_SP_UL = 496;

        public const int mode_250     = 497;//6i8 f9 for f9 compatibility
        public const int mode_250_tmr = 498;
        public const int system_err_tmr = 499;

        /// <summary>
        /// The clock entries are seven consecutive indexes, ordered year, month, day of month,
        /// weekday, hour, minute, second. The weekday sits between the date and the hour, not at
        /// the end.
        /// </summary>
        public const int tm_year = 514; //word
        public const int tm_mon = 515;
        public const int tm_mday = 516;
        public const int tm_wday = 517;
        public const int tm_hour = 518;
        public const int tm_min = 519;
        public const int tm_sec = 520;
        //

        public const int com_statX = 550; //word

        public const int fw_compile = 581; //long


        /// <summary>
        /// The three IN_value entries are one apart (700-702), but the AD_Float entries are two
        /// apart (704, 706, 708). Index 703 has no name, and 705 and 707 are left next to the AD
        /// floats.
        /// </summary>
        public const int IN1_value = 700; // Float
        public const int IN2_value = 701; // Float
        public const int IN3_value = 702; // Float

        public const int AD1_Float = 704;
        public const int AD2_Float = 706;
        public const int AD3_Float = 708;

        // NCM 004 values start here
        //
        public const int Flow_meter_flag = 712; // Word
        /// <summary>
        /// Flow meters 1-8 occupy 713-720, and their names occupy the next eight indexes. So
        /// Flow_nameN = Flow_meterN + 8; for example, Flow_name5 = 717 + 8 = 725.
        /// </summary>
        public const int Flow_meter1 = 713; // Word
        public const int Flow_meter2 = 714; // Word
        public const int Flow_meter3 = 715; // Word
        public const int Flow_meter4 = 716; // Word
        public const int Flow_meter5 = 717; // Word
        public const int Flow_meter6 = 718; // Word
        public const int Flow_meter7 = 719; // Word
        public const int Flow_meter8 = 720; // Word
        public const int Flow_name1 = 721; // Word
        public const int Flow_name2 = 722; // Word
        public const int Flow_name3 = 723; // Word
        public const int Flow_name4 = 724; // Word
        public const int Flow_name5 = 725; // Word
        public const int Flow_name6 = 726; // Word
        public const int Flow_name7 = 727; // Word
        public const int Flow_name8 = 728; // Word

        /// <summary>
        /// SL_PVn is at 728 + n, covering 729 to 740 for the twelve entries.
        /// </summary>
        public const int SL_PV1 = 729;
        public const int SL_PV2 = 730;
        public const int SL_PV3 = 731;
        public const int SL_PV4 = 732;
        public const int SL_PV5 = 733;
        public const int SL_PV6 = 734;
        public const int SL_PV7 = 735;
        public const int SL_PV8 = 736;
        public const int SL_PV9 = 737;
        public const int SL_PV10 = 738;
        public const int SL_PV11 = 739;
        public const int SL_PV12 = 740;

        public const int web_pnum = 741;
        public const int web_pnum1 = 742;
        public const int web_pnum2 = 743;
        public const int web_pnum3 = 744;

        /// <summary>
        /// Index 748 has no name, so VC_disp_DP at 749 is not right after CH4_comp.
        /// </summary>
        public const int CO_comp = 745;
        public const int CO2_comp = 746;
        public const int CH4_comp = 747;
        public const int VC_disp_DP = 749; // Word

        // VC min/max variables
        public const int VC_Valve1_close = 750; // Word
        public const int VC_Valve2_close = 751; // Word
        public const int VC_Valve3_close = 752; // Word
        public const int VC_Valve4_close = 753; // Word

        // Gained up inputs and their types
        public const int VC_IN1_value = 754; // Float
        public const int VC_IN2_value = 755; // Float
        public const int VC_IN3_value = 756; // Float
        public const int VC_IN4_value = 757; // Float

        // Valve SP max values
        public const int VC_max_valve1 = 758;
        public const int VC_max_valve2 = 759;
        public const int VC_max_valve3 = 760;
        public const int VC_max_valve4 = 761;

        // Valve SPs
        public const int VC_Setpoint1 = 762;
        public const int VC_Setpoint2 = 763;
        public const int VC_Setpoint3 = 764;
        public const int VC_Setpoint4 = 765;

        // VC SP Trim SP flags
        public const int VC_Trim_enable1 = 770; // Word
        public const int VC_Trim_enable2 = 771; // Word
        public const int VC_Trim_enable3 = 772; // Word
        public const int VC_Trim_enable4 = 773; // Word

        // VC SP Trim SP Targets
        public const int VC_Tar_setpoint1 = 774; // Float
        public const int VC_Tar_setpoint2 = 775; // Float
        public const int VC_Tar_setpoint3 = 776; // Float
        public const int VC_Tar_setpoint4 = 777; // Float

        // VC SP Trim SP Trim Ranges
        public const int VC_Trim_range1 = 778; // Float
        public const int VC_Trim_range2 = 779; // Float
        public const int VC_Trim_range3 = 780; // Float
        public const int VC_Trim_range4 = 781; // Float

        // VC SP Spans set at startup in VC_S_helper
        public const int VC_flow_span1 = 782; // Float
        public const int VC_flow_span2 = 783; // Float
        public const int VC_flow_span3 = 784; // Float
        public const int VC_flow_span4 = 785; // Float

        // VC SP Zeros set at startup in VC_S_helper
        public const int VC_flow_zero1 = 786; // Float
        public const int VC_flow_zero2 = 787; // Float
        public const int VC_flow_zero3 = 788; // Float
        public const int VC_flow_zero4 = 789; // Float

        // VC SP set at startup in VC_S_helper
        public const int VC_SP_span1 = 790; // Float
        public const int VC_SP_span2 = 791; // Float
        public const int VC_SP_span3 = 792; // Float
        public const int VC_SP_span4 = 793; // Float

        // VC SP set at startup in VC_S_helper
        public const int VC_SP_zero1 = 794; // Float
        public const int VC_SP_zero2 = 795; // Float
        public const int VC_SP_zero3 = 796; // Float
        public const int VC_SP_zero4 = 797; // Float

        // Unprocessed data
        public const int VC_SP_raw1 = 798; // Float
        public const int VC_SP_raw2 = 799; // Float
        public const int VC_SP_raw3 = 800; // Float
        public const int VC_SP_raw4 = 801; // Float

        // How to display flow computations
        public const int VC_DP1 = 802;
        public const int VC_DP2 = 803;
        public const int VC_DP3 = 804;
        public const int VC_DP4 = 805;

        /// <summary>
        /// Index 807 is unnamed, and only GT3 and GT4 have names here (808, 809).
        /// </summary>
        public const int VC_SRC = 806;
        public const int VC_GT3 = 808;
        public const int VC_GT4 = 809;

        public const int VC_con_mode = 810;
        public const int VC_CAM = 811;
        public const int VC_DA_SW = 812;
        // NCM 004 values to here





        // Prog_Map_INST - PLC 10 Data Block
       public const int PLCMyNode          = 813;
       /// <summary>
       /// Two pairs of names share an index: PLC_IMD_V and PLCTblOfstRd are both 816, and
       /// PLC_dog_Rcnt and PLCTblOfstWr are both 817. Code using either name of a pair reads or
       /// writes the same slot.
       /// </summary>
       public const int PLCNode            = 814;
       public const int PLCTbl             = 815;
       public const int PLC_IMD_V          = 816;
       public const int PLCTblOfstRd       = 816;   // read offset for reads
       public const int PLC_dog_Rcnt       = 817;
       public const int PLCTblOfstWr       = 817;   // write offset for writes
       public const int PLCnum2rd          = 818;
       public const int PLCnum2wr          = 819; // set to zero after saving
       public const int PLCTblOfstWrx      = 820;
       public const int PLCnum2wrx         = 821;
       public const int PLCprogmap         = 822;   // pointer to 57200 byte table

        //

        //-------[Tune_Temp_Stage]-----
        // Tune_ctl_inst.c
        public const int tune_ptr		        = 824;
        /// <summary>
        /// The tuning stage entries run consecutively from 824 to 829. That starts one past index
        /// 823, which follows PLCprogmap and has no name here.
        /// </summary>
        public const int tune_act		        = 825;
        public const int tune_stage	            = 826;
        public const int tune_KU		        = 827;
        public const int tune_PU		        = 828;
        public const int tune_delta	            = 829;
        //-------[Tune_Temp_Stage]-----


        //----------[Offset_Tabs]--------------
        
        public const int IN1_OFFSET		    = 830;// start of input offset table for mv
        /// <summary>
        /// Index 833 to 835 have no name. The relay on/off points start at 836.
        /// </summary>
        public const int IN2_OFFSET		    = 831;
        public const int IN3_OFFSET		    = 832;  // end of input offset table
        
        /// <summary>
        /// Each input has six relay setpoint entries, as on/off pairs for A, B and C. The index is
        /// 836 + 6(input - 1) + 2(letter: A=0, B=1, C=2), plus 1 for OFF; for example,
        /// RLY_SPB_IN2_ON = 836 + 6 + 2 = 844.
        /// </summary>
        public const int RLY_SPA_IN1_ON     = 836;
        public const int RLY_SPA_IN1_OFF    = 837;
        public const int RLY_SPB_IN1_ON     = 838;
        public const int RLY_SPB_IN1_OFF    = 839;
        public const int RLY_SPC_IN1_ON     = 840;
        public const int RLY_SPC_IN1_OFF    = 841;
        
        public const int RLY_SPA_IN2_ON     = 842;
        public const int RLY_SPA_IN2_OFF    = 843;
        public const int RLY_SPB_IN2_ON     = 844;
        public const int RLY_SPB_IN2_OFF    = 845;
        public const int RLY_SPC_IN2_ON     = 846;
        public const int RLY_SPC_IN2_OFF    = 847;
        
        public const int RLY_SPA_IN3_ON     = 848;
        public const int RLY_SPA_IN3_OFF    = 849;
        public const int RLY_SPB_IN3_ON     = 850;
        public const int RLY_SPB_IN3_OFF    = 851;
        public const int RLY_SPC_IN3_ON     = 852;
        public const int RLY_SPC_IN3_OFF    = 853;
        //----------[Offset_Tabs]--------------

        // Input 9011_INST CALC VAR
        public const int TC_Kelvin  = 854; // Float value
        /// <summary>
        /// The computed values are consecutive from 854 to 871, with Security right after at 872.
        /// </summary>
        public const int EXPO_pH2O  = 855; // Float value
        public const int p_NH3      = 856; // Float value
        public const int Q_H2_IN    = 857; // Float value
        public const int Q_total_out = 858; // Float value
        public const int Q_H2_D     = 859; // Float value
        public const int pH2O       = 860; // Float value
        public const int pH2_a      = 861; // Float value
        public const int K_ac       = 862; // Float value
        public const int pCO        = 863; // Float value
        public const int act_carb   = 864; // Float value
        public const int K_cp       = 865; // Float value
        public const int carb_pot   = 866; // Float value
        public const int Np_thres   = 867; // Float value
        public const int Nit_pot_Kn = 868; // Float value
        public const int NH3_DA     = 869; // Float value
        public const int Kc         = 870; // Float value
        public const int Ko         = 871; // Float value
        // NCM 004 only from RH50 code
        public const int Security   = 872; // Float value


        // [Event_Clock_1s] misc values
        public const int Event_Time_MS = 880; // Second word of 4 word block

        /// <summary>
        /// The open-thermocouple flags are at 882-884, and each input's error entry is four higher
        /// (Input2_err = 883 + 4 = 887). cal_diff and cal_target are two apart, at 890 and 892.
        /// </summary>
        public const int open_TC1   = 882;
        public const int open_TC2   = 883;
        public const int open_TC3   = 884;
        public const int Input1_err = 886;
        public const int Input2_err = 887;
        public const int Input3_err = 888;
        public const int cal_diff   = 890; // Float value
        public const int cal_target = 892; // Float value

        public const int cal_command    = 894;
        public const int cal_stage      = 895;
        public const int cal_count      = 896;
        public const int cal_dly_tmr    = 897;

        public const int calc_task_seq 	= 899;

        // [IN_KEYPAD]
        public const int product_ID = 900;

        // [IN_KEYPAD]        
        public const int err_log = 901;
        public const int comp_ver = 902;
        public const int comp_stampL = 903;
        public const int comp_stampH = 904;
        public const int Hacker      = 905;
        public const int Web_code0   = 906;
        public const int Web_code1   = 907;
        public const int currSession = 908;
        public const int Set_Fact_Def= 909;
        public const int Force_UBW   = 910;
        /// <summary>
        /// IP_addr, IP_mask and IP_gate are four apart, and no other name falls between them. That
        /// leaves 914 to 925 to these three; modE_timer resumes at 927.
        /// </summary>
        public const int IP_addr     = 914;
        public const int IP_mask     = 918;
        public const int IP_gate = 922;

        public const int modE_timer  = 927;
        public const int modE_timer1 = 928;
        public const int modE_timer2 = 929;
        public const int server_states = 930;

        // marker calibration block variables
        public const int AD1_R0_zero	= 940;
        public const int AD1_R0_span	= 941;
        public const int AD1_R1_zero	= 942;
        public const int AD1_R1_span	= 943;
        public const int AD1_R2_zero	= 944;
        public const int AD1_R2_span	= 945;
        public const int AD1_R3_zero	= 946;
        public const int AD1_R3_span	= 947;

        public const int AD2_R0_zero	= 948;
        public const int AD2_R0_span	= 949;
        public const int AD2_R1_zero	= 950;
        public const int AD2_R1_span	= 951;
        public const int AD2_R2_zero	= 952;
        public const int AD2_R2_span	= 953;
        public const int AD2_R3_zero	= 954;
        public const int AD2_R3_span	= 955;

        public const int AD3_R0_zero	= 956;
        public const int AD3_R0_span	= 957;
        public const int AD3_R1_zero	= 958;
        public const int AD3_R1_span	= 959;
        public const int AD3_R2_zero	= 960;
        public const int AD3_R2_span	= 961;
        public const int AD3_R3_zero	= 962;
        public const int AD3_R3_span	= 963;

        /// <summary>
        /// The jumper zero/span pairs continue the calibration block at 964-969, the two DAC pairs
        /// at 970-973, and CJ_trim at 974.
        /// </summary>
        public const int AD1_JMP_zero	= 964;
        public const int AD1_JMP_span	= 965;
        public const int AD2_JMP_zero	= 966;
        public const int AD2_JMP_span	= 967;
        public const int AD3_JMP_zero	= 968;
        public const int AD3_JMP_span	= 969;
        public const int DAC1_zero	    = 970;
        public const int DAC1_span	    = 971;
        public const int DAC2_zero	    = 972;
        public const int DAC2_span	    = 973;
        public const int CJ_trim	    = 974;

        /// <summary>
        /// The calibration status entries and the AD_TC values run from 976 to 983. The AD_value
        /// entries, at 984 to 986, come after a two-index gap.
        /// </summary>
        public const int cal_valid		= 976;
        public const int cal_valid1		= 977;
        public const int cal_WR_req	    = 978;
        public const int cal_WR_zero	= 979;
        public const int cal_WR_span	= 980;
        public const int AD1_TC		    = 981;
        public const int AD2_TC		    = 982;
        public const int AD3_TC		    = 983;

        public const int AD1_value		= 984;
        public const int AD2_value		= 985;
        public const int AD3_value		= 986;

        public const int Web_port_flag	= 996;
        //

        // Old NCM 004 values
        public const int O2_data            = 1220;

        // New VAC Instrument
        // This is a 26 Byte block VAC_X_INST and 32 word array VLUP_block
        // for each new VAC instrument. It can be repeated 16x to make up
        // the 512 NCM_9215.Bytes allowed for each NCM 00x set

        public const int VAC_enable         = 1200; //byte
        public const int VAC_source         = 1201;
        public const int VAC_units          = 1202;
        public const int VAC_OUT_type       = 1203;
        public const int VAC_zero_scale     = 1204;
        public const int VAC_span_scale     = 1205;
        public const int VAC_gas            = 1206;

        public const int VAC_calc_type      = 1207;
        public const int VAC_disp_max       = 1208;
        public const int VAC_disp_min       = 1209;
        /// <summary>
        /// VAC_raw_float and VAC_cor_float are two apart (1210, 1212). After the nine consecutive
        /// gas factors end at 1228, indexes 1229 to 1237 are unnamed before VAC_disp_scale.
        /// </summary>
        public const int VAC_raw_float      = 1210;
        public const int VAC_cor_float      = 1212;

        public const int VAC_gas_fact1      = 1220;
        public const int VAC_gas_fact2      = 1221;
        public const int VAC_gas_fact3      = 1222;
        public const int VAC_gas_fact4      = 1223;
        public const int VAC_gas_fact5      = 1224;
        public const int VAC_gas_fact6      = 1225;
        public const int VAC_gas_fact7      = 1226;
        public const int VAC_gas_fact8      = 1227;
        public const int VAC_gas_fact9      = 1228;
        public const int VAC_disp_scale     = 1238;

        public const int VLUP_ptr           = 1239;
        public const int VLUP_date          = 1240; // date and time if in RTC mode
        public const int VLUP_time          = 1241;
        public const int VLUP_data          = 1242;
        public const int VLUP_rate          = 1243; // rate of mmhg  / minute
        public const int VLUP_max_allow     = 1244; // allowed MMHg / minute
        public const int VLUP_T_len         = 1245; // number of seconds 60, 120, 300 ect.
        public const int VLUP_ST_vac        = 1246; // vac level when test was started
        public const int VLUP_misc          = 1247; // misc byte(s)
        public const int VLUP_fut1          = 1248; // for future expansion
        public const int VLUP_flag          = 1249; // status flags and byte

        /// <summary>
        /// The flow meter entries are not consecutive: FM_setpoint is two past FM_flow, and
        /// FM_setpoint_q is fifteen past that.
        /// </summary>
        public const int FM_flow            = 1601; // Flow meter ON, Float
        public const int FM_setpoint		= 1603; // Flow meter setpoint (ccm)
        public const int FM_setpoint_q      = 1618;
        #endregion Software_Bytes

        // Instrument Protocol Offset Constants - Comm_Msg
        public const int VAC_com_stat = 0;

        // Inst_Calc_ctl Offset Constants
        public const int AIB_TC_ext1_T1 = 40;
        /// <summary>
        /// The AIB_ analog input block starts at 2100, with the cold junction, status and type
        /// tables at 2140, 2148 and 2160.
        /// </summary>
        public const int AIB_TC1 = 2100;
        public const int AIB_CJ1 = 2140;
        public const int AIB_COM_STAT1 = 2148;
        public const int AIB_IN_type1 = 2160;
        /// <summary>
        /// The BrasaTec_ai names repeat the AIB_TC1, AIB_CJ1, AIB_COM_STAT1 and AIB_IN_type1
        /// addresses one for one: 2100, 2140, 2148, 2160.
        /// </summary>
        public const int BrasaTec_ai = 2100;
        public const int BrasaTec_ai_cj = 2140;
        public const int BrasaTec_ai_status = 2148;
        public const int BrasaTec_ai_type = 2160;
        /// <summary>
        /// AIB_CJ_IN1 and AIB_ver1 extend the AIB_ block at 2300 and 2340.
        /// </summary>
        public const int AIB_CJ_IN1 = 2300;
        public const int AIB_ver1 = 2340;
        public const int Cal_backA_flag = 2350;
        public const int Cal_backA_type1 = 2360;
        /// <summary>
        /// The B backup names have the same values as the A backup names: both flags are 2350 and
        /// both type1 entries are 2360, so A and B resolve to the same slots.
        /// </summary>
        public const int Cal_backB_flag = 2350;
        public const int Cal_backB_type1 = 2360;

        // Inst_Calc_ctl Cooler Offset Constants
        public const int Cooler_ON = 2500;
        public const int Cooler_OFF = 2501;

        // Inst_Calc_ctl Offset Constants
        public const int AUTO_cal_seq = 2502;
        public const int AUTO_CAL_INT = 2503;
        public const int AUTO_ZERO_INT = 2504;
        public const int AUTO_DATA_hold = 2505;
        public const int AUTO_CZ_purge = 2506;

        // Inst_Calc_ctl Gases Offset Constants
        public const int Gas_1_sel = 2510;
        public const int Gas_1_val = 2511;
        public const int Gas_1_range = 2512;
        public const int Gas_1_DP = 2513;
        public const int Gas_1_Span = 2514;
        public const int Gas_1_msg = 2515;
        public const int Gas_1_units = 2516;
        public const int Gas_2_sel = 2520;
        public const int Gas_2_val = 2521;
        public const int Gas_2_range = 2522;
        public const int Gas_2_DP = 2523;
        public const int Gas_2_Span = 2524;
        public const int Gas_2_msg = 2525;
        public const int Gas_2_units = 2526;
        public const int Gas_3_sel = 2530;
        public const int Gas_3_val = 2531;
        public const int Gas_3_range = 2532;
        public const int Gas_3_DP = 2533;
        public const int Gas_3_Span = 2534;
        public const int Gas_3_msg = 2535;
        public const int Gas_3_units = 2536;
        public const int Gas_4_sel = 2540;
        public const int Gas_4_val = 2541;
        public const int Gas_4_range = 2542;
        public const int Gas_4_DP = 2543;
        public const int Gas_4_Span = 2544;
        public const int Gas_4_msg = 2545;
        public const int Gas_4_units = 2546;
        public const int Gas_5_sel = 2550;
        public const int Gas_5_val = 2551;
        public const int Gas_5_range = 2552;
        public const int Gas_5_DP = 2553;
        public const int Gas_5_Span = 2554;
        public const int Gas_5_msg = 2555;
        public const int Gas_5_units = 2556;
        public const int Gas_6_sel = 2560;
        public const int Gas_6_val = 2561;
        public const int Gas_6_range = 2562;
        public const int Gas_6_DP = 2563;
        public const int Gas_6_Span = 2564;
        public const int Gas_6_msg = 2565;
        public const int Gas_6_units = 2566;
        public const int co_data = 2570;
        public const int co2_data = 2571;
        public const int o2_data = 2572;
        public const int ch4_data = 2573;
        public const int Bench_off = 2574;

        // Inst_Calc_ctl MGA Interface Offset Constants
        public const int IR_carbon = 2575;
        public const int IR_COF = 2576;
        public const int IR_PF = 2577;
        public const int IR_MV = 2578;
        public const int probe_MV = 2579;
        public const int probe_COF = 2580;
        public const int probe_temperature = 2581;
        public const int probe_PF = 2582;
        public const int probe_carbon = 2583;
        public const int pump_run_min = 2584;
        public const int pump_run_wks = 2585;
        public const int pump = 2586;
        public const int pump_run_now = 2587;
        public const int pump_run_max = 2588;
        public const int calib_status = 2589;
        public const int IR_temperature = 2590;
        public const int MGA_output_percent = 2591;
        public const int sample_flow = 2592;
        public const int sample_valve = 2593;
        public const int sample_control = 2594;
        public const int flow_timer = 2595;

        // Inst_Msg Offset Constants
        public const int MGA_base_status = 2596;
        public const int MGA_alarm_bits = 2597;
        /// <summary>
        /// Each gas flow is followed by its setpoint: NH3 3700/3701, N2 3702/3703 and ENDO
        /// 3704/3705. NG breaks that pairing slightly, at 3711/3712.
        /// </summary>
        public const int NH3_flow = 3700;
        public const int NH3_setpt = 3701;
        public const int N2_flow = 3702;
        public const int N2_setpt = 3703;
        public const int ENDO_flow = 3704;
        public const int ENDO_setpt = 3705;
        public const int F_temp = 3706;
        public const int F_TC_setpt = 3707;
        public const int PB_temp = 3708;
        public const int PB_MV = 3709;
        public const int Pcarb = 3710;
        public const int NG_flow = 3711;
        public const int NG_setpt = 3712;
        public const int Emer_N2_ON = 3713;
        public const int Purge_N2_ON = 3714;
        public const int FNC_mode = 3716;
        public const int PLC_com_Wdog1 = 3717;
        public const int EVT_Echo_out = 3724;
        public const int EVT_inputs = 3725;
        /// <summary>
        /// The first preset bank holds valves 1 to 4 at 3770-3773, and the second bank adds 4. So
        /// ValveN_PSETk = 3769 + N + 4k; for example, Valve3_PSET1 = 3769 + 3 + 4 = 3776.
        /// </summary>
        public const int Valve1_PSET0 = 3770;
        public const int Valve2_PSET0 = 3771;
        public const int Valve3_PSET0 = 3772;
        public const int Valve4_PSET0 = 3773;
        public const int Valve1_PSET1 = 3774;
        public const int Valve2_PSET1 = 3775;
        public const int Valve3_PSET1 = 3776;
        public const int Valve4_PSET1 = 3777;
        public const int NH3_R_setpt = 3800;
        public const int N2_R_setpt = 3801;
        public const int ENDO_R_setpt = 3802;
        /// <summary>
        /// The furnace and ENDO gas readings use the same order (CO, H2, CO2, CH4), and each ENDO
        /// entry is its furnace entry plus 4 (ENDO_CO2 = 3805 + 4 = 3809).
        /// </summary>
        public const int Furn_CO = 3803;
        public const int Furn_H2 = 3804;
        public const int Furn_CO2 = 3805;
        public const int Furn_CH4 = 3806;
        public const int ENDO_CO = 3807;
        public const int ENDO_H2 = 3808;
        public const int ENDO_CO2 = 3809;
        public const int ENDO_CH4 = 3810;
        public const int MGA_furn_AL = 3811;
        public const int MGA_ENDO_AL = 3812;
        public const int MGA_furn_SS = 3813;
        public const int MGA_ENDO_SS = 3814;
        public const int FNC_9215_AL = 3815;
        public const int PLC_com_Wdog2 = 3817;
        public const int F_TC_R_setpt = 3818;
        /// <summary>
        /// The program status entries run consecutively from 3819 to 3823.
        /// </summary>
        public const int FNC_prognum = 3819;
        public const int FNC_progstep = 3820;
        public const int FNC_step_time = 3821;
        public const int FNC_step_rem = 3822;
        public const int FNC_progrem = 3823;
        public const int EVT_outputs = 3824;
        public const int EVT_Echo_in = 3825;
        public const int Oil_setpt = 3826;
        public const int Agit_setpt = 3827;
        public const int Quench_time = 3828;
        public const int Drain_time = 3829;
        /// <summary>
        /// Inst_calc at 4000 is a single index, separate from Inst_calc_enable at 9599.
        /// </summary>
        public const int Inst_calc = 4000;
        /// <summary>
        /// Each PV has a triple (setpoint, minutes, days), starting at 9101. PVn's field is the PV1
        /// field plus 3(n-1); for example, Hi_time_PV2_min = 9102 + 3 = 9105.
        /// </summary>
        public const int Hi_time_PV1_SP = 9101;
        public const int Hi_time_PV1_min = 9102;
        public const int Hi_time_PV1_day = 9103;
        public const int Hi_time_PV2_SP = 9104;
        public const int Hi_time_PV2_min = 9105;
        public const int Hi_time_PV2_day = 9106;
        public const int Hi_time_PV3_SP = 9107;
        public const int Hi_time_PV3_min = 9108;
        public const int Hi_time_PV3_day = 9109;
        /// <summary>
        /// ADAM_Offset1 stands alone at 9110; the AIB_CJ_trim entries for 1 to 5 start at 9145. The
        /// unsuffixed AIB_CJ_trim is a separate constant at 9181.
        /// </summary>
        public const int ADAM_Offset1 = 9110;
        public const int AIB_CJ_trim1 = 9145;
        public const int AIB_CJ_trim2 = 9146;
        public const int AIB_CJ_trim3 = 9147;
        public const int AIB_CJ_trim4 = 9148;
        public const int AIB_CJ_trim5 = 9149;
        /// <summary>
        /// Each alarm's con entry is its ON_dly entry plus 3; for example, Alarm2_con = 9151 + 3 =
        /// 9154.
        /// </summary>
        public const int Alarm1_ON_dly = 9150;
        public const int Alarm2_ON_dly = 9151;
        public const int Alarm3_ON_dly = 9152;
        public const int Alarm1_con = 9153;
        public const int Alarm2_con = 9154;
        public const int Alarm3_con = 9155;

        // AIB Calibration Mapping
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
        /// <summary>
        /// The zero/span pairs for channels 1 to 5 start at 9171, with AIB_zero_chn = 9171 + 2(n-1)
        /// and the span one higher. For example, AIB_span_ch4 = 9172 + 6 = 9178.
        /// </summary>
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
        /// <summary>
        /// The read group (control, zero, span) is at 9184-9186, and the write group repeats it
        /// three higher, at 9187-9189.
        /// </summary>
        public const int AIB_EE_RD_CON = 9184;
        public const int AIB_zero_RD = 9185;
        public const int AIB_span_RD = 9186;
        public const int AIB_EE_WR_CON = 9187;
        public const int AIB_zero_WR = 9188;
        public const int AIB_span_WR = 9189;
        public const int AIB_EE_RD_temp = 9190;
        public const int AIB_EE_WR_temp = 9191;
        public const int que_0_status = 9195;
        public const int que_1_status = 9196;
        public const int gen_que_I = 9197;
        public const int gen_que_R = 9198;
        public const int gen_que_D = 9199;
        /// <summary>
        /// The next named index after 9200 is TCR_active at 9550, so nothing between them is named
        /// in this class.
        /// </summary>
        public const int PID_data = 9200;

        // Inst_Calc_ctl TC Monitor Offset Constants
        public const int TCR_active = 9550;
        public const int TCR_band = 9551;
        public const int TCR_delay = 9552;
        public const int TCR_timer = 9553;
        public const int TCR_AL_con = 9554;
        public const int TCR_TC_sel = 9555;
        public const int TCR_ALM_LED = 9556;
        public const int TCR_TCS_mode = 9557;
        public const int TCR_Old_state = 9558;
        public const int TCR_New_state = 9559;

        /// <summary>
        /// VF_alarm is at 9561, followed by four groups of four entries for valves 1 to 4 (con,
        /// timer, setpoint, delay) starting at 9562, 9566, 9570 and 9574. For example, VF_alm_SP3 =
        /// 9570 + 2 = 9572.
        /// </summary>
        public const int VF_alarm = 9561;
        public const int VF_alm_con1 = 9562;
        public const int VF_alm_con2 = 9563;
        public const int VF_alm_con3 = 9564;
        public const int VF_alm_con4 = 9565;
        public const int VF_alm_tmr1 = 9566;
        public const int VF_alm_tmr2 = 9567;
        public const int VF_alm_tmr3 = 9568;
        public const int VF_alm_tmr4 = 9569;
        public const int VF_alm_SP1 = 9570;
        public const int VF_alm_SP2 = 9571;
        public const int VF_alm_SP3 = 9572;
        public const int VF_alm_SP4 = 9573;
        public const int VF_alm_dly1 = 9574;
        public const int VF_alm_dly2 = 9575;
        public const int VF_alm_dly3 = 9576;
        public const int VF_alm_dly4 = 9577;
        /// <summary>
        /// The value 31 sits among the 9500 range here but equals PLC_type in the Software_50Byte
        /// range.
        /// </summary>
        public const int SL_RT_enable1 = 31;

        // Inst_Calc_ctl OSL Offset Constants
        public const int OSL_gain1 = 9580;
        public const int OSL_gain2 = 9581;
        public const int OSL_gain3 = 9582;

        // Inst_Calc_ctl IN24 Sensor Trim Points Constants
        public const int IN1_TP1_SP = 9586;
        public const int IN1_TP1_FV = 9587;
        public const int IN1_TP2_SP = 9588;
        public const int IN1_TP2_FV = 9589;
        public const int IN2_TP1_SP = 9590;
        public const int IN2_TP1_FV = 9591;
        public const int IN2_TP2_SP = 9592;
        public const int IN2_TP2_FV = 9593;
        public const int IN3_TP1_SP = 9594;
        public const int IN3_TP1_FV = 9595;
        public const int IN3_TP2_SP = 9596;
        public const int IN3_TP2_FV = 9597;
        public const int Inst_calc_enable = 9599;

        // start CProgram programmer10_class
        public const int programmer_offset = 25000;
        public const int gen_list = 24000;
        public const int gen_inst_map = 24200;
        public const int gen_IP_info = 24400;
        public const int gen_blk_wr = 24500;

        public const int FD_log = 31800;
        /// <summary>
        /// Since this is const, any test on it is fixed at build time to false. The per-object flag
        /// is kept separately in _use_extended_mb.
        /// </summary>
        public const bool ExtendedModbus = false;

        // start CLogLib File Offsets
        public const int recipe_steps = 24;
        public const int tc_count = 25;
        public const int poll_size = 100;
        /// <summary>
        /// Per-instance state in an otherwise all-constant partial class; its use lies in other
        /// parts of BrasaTec9215.
        /// </summary>
        private int p_num;
        /// <summary>
        /// Not assigned in this part, so a new instance starts with the default false, the same as
        /// ExtendedModbus, until other code sets it.
        /// </summary>
        private bool _use_extended_mb;

        // End CLogLib File Offsets
    }
}
