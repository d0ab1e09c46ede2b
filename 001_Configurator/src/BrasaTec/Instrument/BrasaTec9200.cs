/*
 * Gives names to the numbers of instrument parameters, data blocks, route tables and a few sizes,
 * grouped by function. Every member is a public const int with no code behind it. Related values
 * are laid out on fixed strides, so a member of a block is its base plus an offset, as the worked
 * examples at each group show. The same number often appears under several names from different
 * groups: co_data, Hydrogen and Torr are all 179, and PLCTbl and on_dly_tmr are both 862. A value
 * alone therefore cannot tell you which parameter it is, and the class cannot be used to look up a
 * name from a number.
 */
using System.Net.Sockets;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9200 : InstrumentBase
    {
        /// <summary>
        /// The values 11 to 26 in this opening group lie in the same range as the Modbus and analog
        /// input parameter numbers further on. For example, PLC and IN1_DP are both 20, and
        /// QDAC_base and IN1_Full_scale are both 19. Which meaning applies depends on where a value
        /// is passed.
        /// </summary>
        public const int Televac = 11;
        public const int AIB_instA = 12;
        public const int Cal_backA = 13;
        public const int QDAC_base = 19;
        public const int PLC = 20;
        /// <summary>
        /// PLCR repeats PLC (20), and PLCRW repeats PLCW2 (22). Because the values are equal, a
        /// switch statement with case labels for both names of a pair will not compile.
        /// </summary>
        public const int PLCR = 20;
        public const int PLCW = 21;
        public const int PLCRW = 22;
        public const int PLCW2 = 22;
        public const int PLCMAP = 25;
        public const int PIC = 26;
        /// <summary>
        /// MY_ID has the same value, 9200, as PID_Data further on.
        /// </summary>
        public const int MY_ID = 9200;
        public const int INPUT_EVENTS = 8;
        public const int OUTPUT_EVENTS = 16;
        public const int programbuffer = 20000;
        public const int recipe_edit_buffer = 382;
        /// <summary>
        /// The three alarm delays take 9150 to 9152. The three gen_que numbers take 9197 to 9199,
        /// directly under 9200, the value of MY_ID and PID_Data.
        /// </summary>
        public const int Alarm1_ON_dly = 9150;
        public const int Alarm2_ON_dly = 9151;
        public const int Alarm3_ON_dly = 9152;
        public const int gen_que_I = 9197;
        public const int gen_que_R = 9198;
        public const int gen_que_D = 9199;
        public const int rel_no = 0;
        public const int PVT_Type = 12;
        /// <summary>
        /// Nitrider_mode, Input_scale and cascade_mode all hold 13. Cal_backA and VAC_mode also
        /// hold 13, so five names share one number.
        /// </summary>
        public const int Nitrider_mode = 13;
        public const int Input_scale = 13;
        public const int cascade_mode = 13;
        public const int degree = 15;
        public const int Dig_IN3_assign = 98;
        public const int O2_mode = 99;
        public const int CO_factor = 142;
        public const int H_factor = 143;
        public const int Probe_MV = 144;
        public const int Probe_temperature = 145;
        public const int CJ_temperature = 177;
        public const int Event_Time = 185;
        public const int System_error = 199;
        public const int PVT_name = 340;
        public const int PV1_name = 350;
        public const int PV2_name = 360;
        public const int PV3_name = 370;
        public const int pass_code = 442;
        public const int ser_num = 444;
        public const int ser_num_write = 453;
        /// <summary>
        /// The seven time fields are consecutive from 514 to 520, with year first and seconds last.
        /// Months count from zero, so a stored tm_mon of 5 is June, while tm_mday starts at 1.
        /// </summary>
        public const int tm_year = 514;			/*  years since 1900  */
        public const int tm_mon = 515;			/*  months since January - [0,11] */
        public const int tm_mday = 516;			/*  day of the month - [1,31] */
        public const int tm_wday = 517;			/*  days since Sunday - [0,6] */
        public const int tm_hour = 518;			/*  hours since midnight - [0,23] */
        public const int tm_min = 519;			/*  minutes after the hour - [0,59] */
        public const int tm_sec = 520;			/*  seconds after the minute - [0,59] */
        /// <summary>
        /// The decimal point range 800 to 813 spans 14 numbers, so the last entry is DP_block0 +
        /// 13.
        /// </summary>
        public const int DP_block0 = 800;			/* 800 - 813 decimal point */
        public const int DEV_AL_dly_tmr = 834;
        public const int DEV_AL_dly = 835;
        public const int Event_Time_MS = 880;
        public const int def_hold_time = 885;
        public const int hold_timer = 889;
        public const int q_events = 898;
        public const int Calc_task_seq = 899;
        /// <summary>
        /// product_ID through RAB_ID (900 to 911) fall inside the 900 to 1000 range that the
        /// comments further on mark for events and calculated variables.
        /// </summary>
        public const int product_ID = 900;
        public const int err_log = 901;
        public const int Set_Fact_Def = 909;
        public const int RAB_ID = 911;
        /// <summary>
        /// The three setpoints are 500 to 502 and their hysteresis values are 503 to 505. So each
        /// HLA hysteresis is its setpoint number plus 3; for example, HLA2_HYS = 501 + 3 = 504.
        /// </summary>
        public const int HLA1_SP = 500;
        public const int HLA2_SP = 501;
        public const int HLA3_SP = 502;
        public const int HLA1_HYS = 503;
        public const int HLA2_HYS = 504;
        public const int HLA3_HYS = 505;
        public const int zone_def_off_t = 610;
        public const int zone_def_off_c = 615;
        public const int OSL_gain1 = 640;
        public const int OSL_gain2 = 641;
        public const int OSL_gain3 = 642;
        public const int load_TC_alm_con = 643;
        public const int load_TC_alm_dly = 644;
        public const int load_TC_alm_tmr = 645;
        /// <summary>
        /// Each input has four tuning entries, a setpoint and a value for each of two points. Input
        /// n starts at 646 + 4(n - 1), so IN3_TP1_SP = 646 + 8 = 654.
        /// </summary>
        public const int IN1_TP1_SP = 646;
        public const int IN1_TP1_FV = 647;
        public const int IN1_TP2_SP = 648;
        public const int IN1_TP2_FV = 649;
        public const int IN2_TP1_SP = 650;
        public const int IN2_TP1_FV = 651;
        public const int IN2_TP2_SP = 652;
        public const int IN2_TP2_FV = 653;
        public const int IN3_TP1_SP = 654;
        public const int IN3_TP1_FV = 655;
        public const int IN3_TP2_SP = 656;
        public const int IN3_TP2_FV = 657;
        public const int Inst_calc_enable = 659;
        /// <summary>
        /// The BO and Probe names are not one contiguous block. BO_time to BO_max_TC are 62 to 66,
        /// and the Probe entries jump between 146 and 159 around BO_int_tmr at 149.
        /// </summary>
        public const int BO_time = 62;
        public const int BO_rec_wait = 63;
        public const int BO_interval = 64;
        public const int BO_min_MV = 65;
        public const int BO_max_TC = 66;
        public const int Probe_Imp_K = 146;
        public const int Probe_rec_time = 147;
        public const int Probe_TC_PT = 148;
        public const int BO_int_tmr = 149;
        public const int Probe_timer = 150;
        public const int Probe_seq = 151;
        public const int Probe_st_MV = 152;
        public const int Probe_st_TC = 153;
        public const int Probe_st_DT = 154;
        public const int Probe_BO_MV = 157;
        public const int Probe_BO_TC = 158;
        public const int Probe_Imp_DT = 159;
        public const int PROBE_test = 233;
        public const int PB_MV_U = 246;
        public const int PB_TC_U = 247;
        /// <summary>
        /// BO_data and PT_data are 1800 apart. Each date_time entry spans three numbers (13600 and
        /// 13603). Each history pointer sits directly before its history, so BO_history runs from
        /// 13607 up to 16169, 2563 numbers, ending where PT_history_pointer begins.
        /// </summary>
        public const int BO_data = 10000;
        public const int PT_data = 11800;
        public const int BO_date_time = 13600;
        public const int PT_date_time = 13603;
        public const int BO_history_pointer = 13606;
        public const int BO_history = 13607;
        public const int PT_history_pointer = 16170;
        public const int PT_history = 16171;
        /// <summary>
        /// The baud/mode pairs cover 1 to 10, with the ports in the order C, D, B, F, E rather than
        /// alphabetically. The pair in position n has its baud at 2n - 1 and its mode at 2n; for
        /// example, port F is fourth, so baudF = 7 and modeF = 8.
        /// </summary>
        public const int baudC = 1;/* Modbus communication parameters */
        public const int modeC = 2;
        public const int baudD = 3;
        public const int modeD = 4;
        public const int baudB = 5;
        public const int modeB = 6;
        public const int baudF = 7;
        public const int modeF = 8;
        public const int baudE = 9;
        public const int modeE = 10;
        public const int our_addr = 14;
        /// <summary>
        /// Each analog input takes five numbers in the order type, filter time, initial scale, full
        /// scale and decimal point. Input n starts at 16 + 5(n - 1), so IN3_Full_scale = 26 + 3 =
        /// 29.
        /// </summary>
        public const int IN1_type = 16;/* analog input parameters */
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
        public const int CC_SP_LL = 32;/* clean cycle control parameters */
        public const int CC_SP_UL = 33;
        public const int CC_LR_end = 34;
        public const int CC_UR_end = 35;
        public const int AD1_set_range = 236;
        public const int AD2_set_range = 237;
        public const int AD3_set_range = 238;
        public const int AD4_set_range = 239;
        public const int tune_cnt = 698;
        /// <summary>
        /// Live input values are consecutive (700 to 703), but the float entries step by two. This
        /// leaves each float two numbers, so AD3_Float at 708 leaves 709 free, and O2_Float at 710
        /// ends just below Flow_meter_flag at 712.
        /// </summary>
        public const int IN1_value = 700;
        public const int IN2_value = 701;
        public const int IN3_value = 702;
        public const int IN4_value = 703;
        public const int AD1_Float = 704;/* do not write manually */
        public const int AD2_Float = 706;
        public const int AD3_Float = 708;
        public const int O2_Float = 710;
        public const int IN1_OFFSET = 830;
        public const int IN2_OFFSET = 831;
        public const int IN3_OFFSET = 832;
        /// <summary>
        /// The PLC link numbers 860 to 869 are the same numbers used by the VC2 IR parameters and
        /// timers further on. ch4_factor is 860, IR_CO_factor is 861, on_dly_tmr is 862 and
        /// cal_timer is 869.
        /// </summary>
        public const int PLCMyNode = 860;
        public const int PLCNode = 861;
        public const int PLCTbl = 862;
        public const int PLC_IMD_V = 863;
        public const int PLCTblOfstWr = 864;
        public const int PLCnum2rd = 865;
        public const int PLCnum2wr = 866;
        public const int PLCTblOfstWrx = 867;
        public const int PLCnum2wrx = 868;
        public const int SL_Map_EN = 869;
        public const int open_TC1 = 882;
        public const int open_TC2 = 883;
        public const int open_TC3 = 884;
        public const int Input1_err = 886;
        public const int Input2_err = 887;
        public const int Input3_err = 888;
        public const int CJ_trim = 974;
        /// <summary>
        /// Cus_curves is 100 above Curve_Data (19000) and 900 below programbuffer (20000).
        /// </summary>
        public const int Cus_curves = 19100;
        /// <summary>
        /// Each DAC output takes three numbers: assign, offset and range. DAC1 starts at 67 and
        /// DAC2 at 70. The same stride continues for DAC3 to DAC6 from 201, so DAC6_assign = 201 +
        /// 9 = 210.
        /// </summary>
        public const int DAC1_assign = 67;/* analog output parameters */
        public const int AOut1_off = 68;
        public const int AOut1_rng = 69;
        public const int DAC2_assign = 70;
        public const int AOut2_off = 71;
        public const int AOut2_rng = 72;
        public const int DAC_out1 = 234;/* do not write manually */
        public const int DAC_out2 = 235;
        /// <summary>
        /// After Alarm_polarity at 36, each alarm takes three numbers: setpoint, type and
        /// hysteresis. Alarm n starts at 37 + 3(n - 1), so Alarm3_hys = 43 + 2 = 45.
        /// </summary>
        public const int Alarm_polarity = 36;/* alarm parameters */
        public const int Alarm1_Setpt = 37;
        public const int Alarm1_type = 38;
        public const int Alarm1_hys = 39;
        public const int Alarm2_Setpt = 40;
        public const int Alarm2_type = 41;
        public const int Alarm2_hys = 42;
        public const int Alarm3_Setpt = 43;
        public const int Alarm3_type = 44;
        public const int Alarm3_hys = 45;
        public const int Alarm_word = 141;
        /// <summary>
        /// The eight relays are consecutive, so Relay n assign is 83 + n. The numbers just outside
        /// this run are WEB_CH_enable (83) and def_limit_t (92).
        /// </summary>
        public const int Relay1_assign = 84;/* relay parameters */
        public const int Relay2_assign = 85;
        public const int Relay3_assign = 86;
        public const int Relay4_assign = 87;
        public const int Relay5_assign = 88;
        public const int Relay6_assign = 89;
        public const int Relay7_assign = 90;
        public const int Relay8_assign = 91;
        /// <summary>
        /// Each input has six relay setpoint numbers: A, B and C, each as an ON then OFF. Input n
        /// starts at 836 + 6(n - 1), so RLY_SPC_IN2_OFF = 842 + 5 = 847. The whole block ends at
        /// 853, just below Option_BD and co_span.
        /// </summary>
        public const int RLY_SPA_IN1_ON = 836;
        public const int RLY_SPA_IN1_OFF = 837;
        public const int RLY_SPB_IN1_ON = 838;
        public const int RLY_SPB_IN1_OFF = 839;
        public const int RLY_SPC_IN1_ON = 840;
        public const int RLY_SPC_IN1_OFF = 841;
        public const int RLY_SPA_IN2_ON = 842;
        public const int RLY_SPA_IN2_OFF = 843;
        public const int RLY_SPB_IN2_ON = 844;
        public const int RLY_SPB_IN2_OFF = 845;
        public const int RLY_SPC_IN2_ON = 846;
        public const int RLY_SPC_IN2_OFF = 847;
        public const int RLY_SPA_IN3_ON = 848;
        public const int RLY_SPA_IN3_OFF = 849;
        public const int RLY_SPB_IN3_ON = 850;
        public const int RLY_SPB_IN3_OFF = 851;
        public const int RLY_SPC_IN3_ON = 852;
        public const int RLY_SPC_IN3_OFF = 853;
        /// <summary>
        /// The three control loops each take five numbers in the same order: proportional band,
        /// reset, rate, cycle time and control output. Loop k (0 for primary, 1 for Sec_, 2 for
        /// Thrd_) starts at 46 + 5k, so Thrd_Rate = 56 + 2 = 58.
        /// </summary>
        public const int Prop_band = 46;/* instrument control parameters */
        public const int Reset = 47;
        public const int Rate = 48;
        public const int Cycle_time = 49;
        public const int Control_out = 50;
        public const int Sec_Prop_band = 51;
        public const int Sec_Reset = 52;
        public const int Sec_Rate = 53;
        public const int Sec_Cycle_time = 54;
        public const int Sec_Control_out = 55;
        public const int Thrd_Prop_band = 56;
        public const int Thrd_Reset = 57;
        public const int Thrd_Rate = 58;
        public const int Thrd_Cycle_time = 59;
        public const int Thrd_Control_out = 60;
        /// <summary>
        /// After the shared PV_man and PV_expo, each loop has five numbers in the order process
        /// variable, decimal point, setpoint, auto/manual and output percent. The loops start at
        /// 126, 131 and 136, so Sec_Setpoint = 131 + 2 = 133.
        /// </summary>
        public const int PV_man = 124;
        public const int PV_expo = 125;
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
        public const int Thrd_Process_var = 136;
        public const int Thrd_PV_DP = 137;
        public const int Thrd_Setpoint = 138;
        public const int Thrd_auto_man = 139;
        public const int Thrd_output_percent = 140;
        /// <summary>
        /// The limit groups take four numbers per loop, in the order integral preset, low limit,
        /// high limit and mode. They start at 220, 224 and 228. The last, 231, is followed by
        /// O2_offsetlog at 232.
        /// </summary>
        public const int Integral_preset = 220;
        public const int Control_low_limit = 221;
        public const int Control_high_limit = 222;
        public const int Control_mode = 223;
        public const int Sec_Intergral_preset = 224;
        public const int Sec_Control_low_limit = 225;
        public const int Sec_Control_high_limit = 226;
        public const int Sec_Control_mode = 227;
        public const int Thrd_Intergral_preset = 228;
        public const int Thrd_Control_low_limit = 229;
        public const int Thrd_Control_high_limit = 230;
        public const int Thrd_Control_mode = 231;
        public const int O2_offsetlog = 232;
        /// <summary>
        /// The six tuning state numbers 824 to 829 are followed directly by the three input offsets
        /// at 830.
        /// </summary>
        public const int tune_ptr = 824;
        public const int tune_act = 825;
        public const int tune_stage = 826;
        public const int tune_KU = 827;
        public const int tune_PU = 828;
        public const int tune_delta = 829;
        public const int WEB_CH_enable = 83;/* VC */
        public const int web_pnum = 741;
        public const int web_pnum1 = 742;
        public const int web_pnum2 = 743;
        public const int web_pnum3 = 744;
        public const int Hacker = 905;
        public const int Web_code0 = 906;
        public const int Web_code1 = 907;
        public const int currSession = 908;
        /// <summary>
        /// The three network entries are four numbers apart, so IP_addr takes 914 to 917 and
        /// IP_mask takes 918 to 921. IP_gate at 922 is followed by a five-number gap before
        /// modE_timer at 927.
        /// </summary>
        public const int IP_addr = 914;
        public const int IP_mask = 918;
        public const int IP_gate = 922;       

        public const int modE_timer = 927;

        public const int modE_timer1 = 928;
        public const int modE_timer2 = 929;
        /// <summary>
        /// The four web port flags end at 999, directly below Slave_instrument_data at 1000.
        /// ER_Prog_No (995) sits just before them.
        /// </summary>
        public const int server_states = 930;
        public const int Web_port_flag1 = 996;
        public const int Web_port_flag2 = 997;
        public const int Web_port_flag3 = 998;
        public const int Web_port_flag4 = 999;
        /// <summary>
        /// The event control entries run consecutively from 73 to 82, up to WEB_CH_enable at 83.
        /// The default limit selectors continue at 92 and 93, after the eight relay numbers.
        /// </summary>
        public const int event_hold = 73;	/* event control parameters */
        public const int event_hold_pol = 74;	/* event hold polarity 0: on/soak run              */
        public const int hold_inst = 75;	/* instrument to hold soak because of external event */
        public const int hold_PV_min = 76;	/* soak held pv lower value */
        public const int hold_PV_max = 77;	/* soak held pv upper value */
        public const int event_run = 78;	/* 1: running instrument 0: holding instrument */
        public const int event_reset = 79;	/* 1: resets master instrument(9100) for external diag purposes */
        public const int load_TC_enable = 80;	/* enable or disable load thermocouple */
        public const int load_TC_Act = 81;	/* actual load thermocouple source selected by the user */
        public const int load_TC_Act1 = 82;	/* If in dual TC mode this is the 2nd */
        public const int def_limit_t = 92;	/* default limit thermocouple selector */
        public const int def_limit_c = 93;	/* default limit controls */
        public const int SPP_inst_ATM = 94;	/* 1: send instrument to soak in atm units */
        public const int SPP_inst_TC = 95;	/* 1: send instrument to soak in tc units */
        public const int SPP_inst_EVT = 96;	/* see event_run */
        public const int q_inst = 97;
        /// <summary>
        /// The soak values run from 100 to 123. Numbers 113 and 114 have no name here, so
        /// SPP_Q_time is SPP_h_fact + 3 rather than + 1.
        /// </summary>
        public const int SPP_pc_act = 100;	/* actual soak atmosphere value */
        public const int SPP_pc_sp = 101;	/* actual soak atmosphere setpoint */
        public const int SPP_tc_act = 102;	/* actual soak temperature value */
        public const int SPP_tc_sp = 103;	/* actual soak temperature setpoint */
        public const int SPP_prb_tc = 104;	/* probe temperature */
        public const int SPP_prb_mv = 105;	/* probe millivolts */
        public const int SPP_pc_po = 106;	/* Atmosphere control output of soak */
        public const int SPP_tc_po = 107;	/* Temperature control output of soak */
        public const int SPP_evts_act = 108;	/* actual event relays on soak */
        public const int SPP_evts_sp = 109;	/* event output setpoint */
        public const int SPP_evts_in = 110;	/* live events in */
        public const int SPP_co_fact = 111;	/* CO factor */
        public const int SPP_h_fact = 112;	/* H2 factor */
        public const int SPP_Q_time = 115;	/* calculated total time of queue */
        public const int SPP_total_rem_time = 116;	/* total time of all queues */
        public const int SPP_Q_timer = 117;	/* total time remaining in queue */
        public const int SPP_ID_num = 118;	/* part id number being exec. in soak */
        public const int SPP_alarm_bits = 119;	/* current alarms in soak */
        public const int SPP_prog_num_st = 120;	/* program number executing in soak */
        public const int SPP_run_time = 121;	/* run time that has elapsed of step in soak */
        public const int SPP_soak_timer = 122;	/* soak time that has elapsed in soak */
        public const int SPP_alarm_value = 123;	/* alarm setpoint in soak */
        /// <summary>
        /// The chart defaults are five apart, so zone_chart_tc spans 163 to 167 before
        /// zone_chart_atm at 168. soak_enable follows at 173.
        /// </summary>
        public const int load_TC_hold = 162;	/* used for both load and diff tc holds, see bits */
        public const int zone_chart_tc = 163;	/* chart tc default values */
        public const int zone_chart_atm = 168;
        public const int soak_enable = 173;
        public const int prog_hold = 174;
        public const int INT_EVT_IN = 175;	/* INTERNAL_EVENTS read for .25 sec */
        public const int INT_EVT_RLY = 176;	/* INTERNAL_EVENTS written */
        public const int SPP_type = 178;
        public const int error_page = 186;
        public const int com_stat = 187;
        public const int Inst_SU = 250;
        /// <summary>
        /// zone_map_t starts at 521, directly after tm_sec at 520. zone_map_c starts 72 numbers
        /// later, at 593. comp_time (580) lies between the two starts.
        /// </summary>
        public const int zone_map_t = 521;	/* these are the temperature maps for each instrument */
        public const int zone_map_c = 593;	/* these are the atmosphere maps for each instrument */
        public const int Run_prog = 671;
        public const int Prog_step = 677;

        public const int prog_ctrl = 434;

        public const int RUN_BUFFER = 748; // temp buffer
        public const int ER_Prog_No = 995; // program no for external router
        // soak parameters 750 - 850
        // events 900 - 1000

/* all of these vars are write only */

        public const int cal_enable = 240;
        public const int cal_F_man = 241;
        public const int cal_F_expo = 242;
        public const int cal_request = 243;
        public const int cal_base_req = 244;
        public const int cal_keepalive = 245;
        public const int cal_diff = 890;
        public const int cal_target = 892;
        public const int cal_command = 894;
        public const int cal_stage = 895;
        public const int cal_counter = 896;
        /// <summary>
        /// Each converter has eight numbers: a zero and a span for each of ranges R0 to R3. AD n
        /// range r zero is at 940 + 8(n - 1) + 2r, with the span at the next number. So AD2_R3_span
        /// = 948 + 6 + 1 = 955.
        /// </summary>
        public const int AD1_R0_zero = 940;
        public const int AD1_R0_span = 941;
        public const int AD1_R1_zero = 942;
        public const int AD1_R1_span = 943;
        public const int AD1_R2_zero = 944;
        public const int AD1_R2_span = 945;
        public const int AD1_R3_zero = 946;
        public const int AD1_R3_span = 947;
        public const int AD2_R0_zero = 948;
        public const int AD2_R0_span = 949;
        public const int AD2_R1_zero = 950;
        public const int AD2_R1_span = 951;
        public const int AD2_R2_zero = 952;
        public const int AD2_R2_span = 953;
        public const int AD2_R3_zero = 954;
        public const int AD2_R3_span = 955;
        public const int AD3_R0_zero = 956;
        public const int AD3_R0_span = 957;
        public const int AD3_R1_zero = 958;
        public const int AD3_R1_span = 959;
        public const int AD3_R2_zero = 960;
        public const int AD3_R2_span = 961;
        public const int AD3_R3_zero = 962;
        public const int AD3_R3_span = 963;
        /// <summary>
        /// After the range pairs, three jumper zero/span pairs (964 to 969) and two DAC pairs (970
        /// to 973) follow. The validation, write request, TC and value numbers run up to AD3_value
        /// at 986.
        /// </summary>
        public const int AD1_JMP_zero = 964;
        public const int AD1_JMP_span = 965;
        public const int AD2_JMP_zero = 966;
        public const int AD2_JMP_span = 967;
        public const int AD3_JMP_zero = 968;
        public const int AD3_JMP_span = 969;
        public const int DAC1_zero = 970;
        public const int DAC1_span = 971;
        public const int DAC2_zero = 972;
        public const int DAC2_span = 973;
        public const int cal_valid = 976;
        public const int cal_valid1 = 977;
        public const int cal_WR_req = 978;
        public const int cal_WR_zero = 979;
        public const int cal_WR_span = 980;
        public const int AD1_TC = 981;
        public const int AD2_TC = 982;
        public const int AD3_TC = 983;
        public const int AD1_value = 984;
        public const int AD2_value = 985;
        public const int AD3_value = 986;

        /// <summary>
        /// Each flow name is eight above its meter: Flow_name n = Flow_meter n + 8. For example,
        /// Flow_name5 = 717 + 8 = 725.
        /// </summary>
        public const int Flow_meter_flag = 712;
        public const int Flow_meter1 = 713;		
        public const int Flow_meter2 = 714;
        public const int Flow_meter3 = 715;
        public const int Flow_meter4 = 716;
        public const int Flow_meter5 = 717;
        public const int Flow_meter6 = 718;
        public const int Flow_meter7 = 719;
        public const int Flow_meter8 = 720;	
        public const int Flow_name1 = 721;
        public const int Flow_name2 = 722;
        public const int Flow_name3 = 723;
        public const int Flow_name4 = 724;
        public const int Flow_name5 = 725;
        public const int Flow_name6 = 726;
        public const int Flow_name7 = 727; 
        public const int Flow_name8 = 728;
        /// <summary>
        /// The twelve slave PV numbers are consecutive, so SL_PV n = 728 + n. They end at 740, just
        /// under web_pnum at 741.
        /// </summary>
        public const int SL_PV1 = 729;	/* the current setting of the slave instruments analog inputs */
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
        /// <summary>
        /// Slave_instrument_data begins at 1000, while the VC_ names further on begin at 1600.
        /// </summary>
        public const int Slave_instrument_data = 1000; // (external routing) volt chemistry uses 1000+



        //
        // slave AIB and C&B  address offset now in constants
        //
        public const int BrasaTec_ai = 2100;

        /// <summary>
        /// The slave analog input block runs 2100 to 2160, and the calibration back block starts at
        /// 2200. BrasaTec_ai_cj (2140) and BrasaTec_ai_status (2148) are offsets inside the ai block.
        /// </summary>
        public const int Cal_back = 2200;
        /// <summary>
        /// Inside the block that starts at BrasaTec_ai, the cold junction number is base + 40 and
        /// the status number is base + 48. AIB_off_enable (2159) and BrasaTec_ai_type (2160) are
        /// the top two numbers of that range.
        /// </summary>
        public const int BrasaTec_ai_cj = 2140;
        public const int BrasaTec_ai_status = 2148;
        public const int AIB_off_enable = 2159;
        public const int BrasaTec_ai_type = 2160; // 0: old AIB board 1: New atm control 2: temp control

        public const int Zero_SP_Ctrl = 3000;

        // ADAM SL10 Static Value Command Offsets
        public const int ADAM_Offset = 9110;

        // VC2 IR tc maps
        public const int co_data = 179;
        public const int co2_data = 180;
        public const int ch4_data = 181;
        public const int RH_reading = 182;
        public const int IR_carbon = 183;

        public const int base_status = 184;
        public const int def_limit_LTC = 200;
        // VC2 analog output parameters
        public const int DAC3_assign = 201;
        public const int AOut3_off = 202;
        public const int AOut3_rng = 203;
        public const int DAC4_assign = 204;
        public const int AOut4_off = 205;
        public const int AOut4_rng = 206;
        public const int DAC5_assign = 207;
        public const int AOut5_off = 208;
        public const int AOut5_rng = 209;
        public const int DAC6_assign = 210;
        public const int AOut6_off = 211;
        public const int AOut6_rng = 212;
        public const int pump = 213;
        public const int calib_status = 214;
        public const int IR_temperature = 215;
        public const int sample_flow = 216;
        public const int flow_timer = 217;
        public const int alarm_IR_bits = 218;
        public const int digital_in = 219;

        // VC2 IR param
        public const int co_span = 855;
        public const int co2_span = 856;
        public const int ch4_span = 857;
        public const int TC_source = 858;
        public const int IR_factor = 859;
        public const int ch4_factor = 860;
        public const int IR_CO_factor = 861;

        // VC2 Hardware and  digital Processing variables
        public const int on_dly_tmr = 862;
        public const int off_dly_tmr = 863;
        public const int samp_dly_tmr = 864;
        public const int interval_timer = 865;
        public const int pump_control = 866;
        public const int calib_control = 867;
        public const int cal_timer = 869;
        public const int cal_inhibit = 870; // uses same bits as calib_status
        public const int cal_function = 871;

        /// <summary>
        /// Security and TC_IN_zero both hold 872, so code comparing against either name matches the
        /// same number.
        /// </summary>
        public const int Security = 872;

        public const int TC_IN_zero = 872; // RESUSED BY SOFWARE 8/2006 was Security... not prev used.
        public const int TC_IN_span = 873;

        // 900 calculated variables used 900-1000

        // IR IRGA series variables
        public const int IR_sen_1 = 2001;
        public const int IR_sen_2 = 2002;
        public const int IR_sen_3 = 2003;
        public const int IR_sen_4 = 2004;
        public const int IR_sen_5 = 2005;
        public const int IR_sen_6 = 2006;
        // 2007-2008 free
        public const int IR_cal_con = 2009;
        public const int IR_cal_seq = 2010;
        public const int IR_AC_pwr = 2011;
        public const int IR_IN_pwr = 2012;
        public const int IR_RH_sen = 2013;
        public const int IR_diff_pres = 2014;
        public const int IR_thermistor = 2015;
        public const int IR_O2_cell = 2016;
        public const int IR_GP_in = 2017;
        public const int IR_TC_in = 2018;
        public const int IR_dig_status = 2019;
        public const int IR_pump = 2020;
        public const int IR_sen_tmr = 2021;
        public const int IR_GP_in_Full = 2022;
        public const int IR_GP_in_zero = 2023;
        public const int IR_sen1_cal_read = 2024;
        public const int IR_sen1_cal_act = 2025;
        public const int IR_sen2_cal_read = 2026;
        public const int IR_sen2_cal_act = 2027;
        public const int IR_sen3_cal_read = 2028;
        public const int IR_sen3_cal_act = 2029;
        public const int IR_sen4_cal_read = 2030;
        public const int IR_sen4_cal_act = 2031;
        public const int IR_sen5_cal_read = 2032;
        public const int IR_sen5_cal_act = 2033;
        public const int IR_sen6_cal_read = 2034;
        public const int IR_sen6_cal_act = 2035;
        /// <summary>
        /// Each 32-bit date takes two numbers, so the four dates cover 2036 to 2043. The TC input
        /// zero and span that follow, at 2044 and 2045, are the same numbers as AIB_TC_ext1_T3 and
        /// AIB_TC_ext1_E3.
        /// </summary>
        public const int IR_last_NH3_date = 2036; // 32BIT
        public const int IR_last_span_date = 2038; // 32BIT
        public const int IR_last_fact_date = 2040; // 32BIT
        public const int IR_last_zero_date = 2042; // 32BIT	
        public const int IR_TC_in_zero = 2044;
        public const int IR_TC_in_span = 2045;

        /// <summary>
        /// base_temp, base_TC_IN and base_GP_IN (2049 to 2051) are the same numbers as
        /// AIB_TC_ext1_E5, AIB_TC_ext1_T6 and AIB_TC_ext1_E6.
        /// </summary>
        public const int base_temp = 2049;
        public const int base_TC_IN = 2050;
        public const int base_GP_IN = 2051;

        // VOLT_CHEM
        public const int Hydrogen = 179;		/* For all instruments  both VC1 3 relays and 3 probe inputs   */
        public const int NH3_data = 180;
        public const int H2_aux = 181;
        public const int Nit_pot = 182;
        public const int Dissoc = 183;
        public const int nitrider_bias = 184;
        public const int H2_com_stat = 248;
        public const int CO_comp = 745;
        public const int CO2_comp = 746;
        public const int CH4_comp = 747;
        public const int ML_PLC_alm = 1019;
        /// <summary>
        /// From VC_Output2 on, each output number also has a valve name. Valve n enable is 1600 +
        /// 2n and its direction is 1601 + 2n, for n from 1 to 4. For example, VC_Valve3_dir and
        /// VC_Output7 are both 1607. The close numbers are not in valve order: valves 3 and 4 close
        /// at 1611 and 1612, and valves 1 and 2 close at 1618 and 1619.
        /// </summary>
        public const int VC_Output0 = 1600;
        public const int VC_Output1 = 1601;
        public const int VC_Output2 = 1602;
        public const int VC_Valve1_enable = 1602;
        public const int VC_Output3 = 1603;
        public const int VC_Valve1_dir = 1603;
        public const int VC_Output4 = 1604;
        public const int VC_Valve2_enable = 1604;
        public const int VC_Output5 = 1605;
        public const int VC_Valve2_dir = 1605;
        public const int VC_Output6 = 1606;
        public const int VC_Valve3_enable = 1606;
        public const int VC_Output7 = 1607;
        public const int VC_Valve3_dir = 1607;
        public const int VC_Output8 = 1608;
        public const int VC_Valve4_enable = 1608;
        public const int VC_Output9 = 1609;
        public const int VC_Valve4_dir = 1609;
        public const int VC_Hydrogen = 1610;
        public const int VC_Valve3_close = 1611;
        public const int VC_Valve4_close = 1612;
        // following added 3/2006
        public const int VC_H2_com_stat = 1614;
        public const int VC_CO_comp = 1615;
        public const int VC_CO2_comp = 1616;
        public const int VC_CH4_comp = 1617;
        public const int VC_Valve1_close = 1618;
        public const int VC_Valve2_close = 1619;

        /// <summary>
        /// The four VC inputs repeat each field on consecutive numbers: value at 1619 + n, offset
        /// at 1623 + n, linear value at 1629 + n, decimal point at 1633 + n, and further on,
        /// use_cur at 1689 + n and type at 1693 + n. For example, VC_IN3_DP = 1633 + 3 = 1636.
        /// </summary>
        public const int VC_IN1_value = 1620;
        public const int VC_IN2_value = 1621;
        public const int VC_IN3_value = 1622;
        public const int VC_IN4_value = 1623;
        public const int VC_Input1_offset = 1624;
        public const int VC_Input2_offset = 1625;
        public const int VC_Input3_offset = 1626;
        public const int VC_Input4_offset = 1627;
        public const int VC_max_valve1 = 1628;
        public const int VC_max_valve2 = 1629;
        public const int VC_IN1_lin_value = 1630;
        public const int VC_IN2_lin_value = 1631;
        public const int VC_IN3_lin_value = 1632;
        public const int VC_IN4_lin_value = 1633;
        public const int VC_IN1_DP = 1634;
        public const int VC_IN2_DP = 1635;
        public const int VC_IN3_DP = 1636;
        public const int VC_IN4_DP = 1637;
        public const int VC_max_valve3 = 1638;
        public const int VC_max_valve4 = 1639;
        /// <summary>
        /// The alarm bitmap, alarm, and acknowledge numbers run from 1640 to 1646, with the
        /// critical entry before the non-critical one in each pair.
        /// </summary>
        public const int VC_Crit_AL_bitmap = 1640;
        public const int VC_Non_Crit_AL_bitmap = 1641;
        public const int VC_AL_word_9200 = 1642;
        public const int VC_Critical_alarm = 1643;
        public const int VC_Non_Critical_alarm = 1644;
        public const int VC_Critical_ack = 1645;
        public const int VC_Non_Critical_ack = 1646;
        public const int VC_ADC_ave_pts = 1647;
        public const int VC_ADC_max_pts = 1648;
        public const int VC_ADC_pts = 1649;
        /// <summary>
        /// Each of the four VC loops starts ten numbers after the previous one, at 1640 + 10n.
        /// Within a loop the fields use offsets 0 to 8 in the order setpoint, gain, dead band,
        /// enable, percent out, trim enable, target setpoint, trim signal and trim range. So
        /// VC_Enable4 = 1680 + 3 = 1683.
        /// </summary>
        public const int VC_Setpoint1 = 1650;
        public const int VC_Gain1 = 1651;
        public const int VC_DeadBand1 = 1652;
        public const int VC_Enable1 = 1653;
        public const int VC_Percent_out1 = 1654;
        public const int VC_Trim_enable1 = 1655;
        public const int VC_Tar_setpoint1 = 1656;
        public const int VC_Trim_signal1 = 1657;
        public const int VC_Trim_range1 = 1658;
        public const int VC_Setpoint2 = 1660;
        public const int VC_Gain2 = 1661;
        public const int VC_DeadBand2 = 1662;
        public const int VC_Enable2 = 1663;
        public const int VC_Percent_out2 = 1664;
        public const int VC_Trim_enable2 = 1665;
        public const int VC_Tar_setpoint2 = 1666;
        public const int VC_Trim_signal2 = 1667;
        public const int VC_Trim_range2 = 1668;
        public const int VC_Setpoint3 = 1670;
        public const int VC_Gain3 = 1671;
        public const int VC_DeadBand3 = 1672;
        public const int VC_Enable3 = 1673;
        public const int VC_Percent_out3 = 1674;
        public const int VC_Trim_enable3 = 1675;
        public const int VC_Tar_setpoint3 = 1676;
        public const int VC_Trim_signal3 = 1677;
        public const int VC_Trim_range3 = 1678;
        public const int VC_Setpoint4 = 1680;
        public const int VC_Gain4 = 1681;
        public const int VC_DeadBand4 = 1682;
        public const int VC_Enable4 = 1683;
        public const int VC_Percent_out4 = 1684;
        public const int VC_Trim_enable4 = 1685;
        public const int VC_Tar_setpoint4 = 1686;
        public const int VC_Trim_signal4 = 1687;
        public const int VC_Trim_range4 = 1688;
        public const int VC_IN1_use_cur = 1690; // do not write
        public const int VC_IN2_use_cur = 1691; // not write
        public const int VC_IN3_use_cur = 1692; // not write
        public const int VC_IN4_use_cur = 1693; // not write
        public const int VC_IN1_type = 1694;
        public const int VC_IN2_type = 1695;
        public const int VC_IN3_type = 1696;
        public const int VC_IN4_type = 1697;
        public const int VC_Nit_auto_man = 1698;
        public const int VC_Dig_inputs = 1699; // do not write

        // VAC_MOD
        public const int Torr = 179;
        public const int Micron = 180;
        // stuff above is handled in the seq_inst calc

        // pid stuff
        public const int PID_Data = 9200; 
        /// <summary>
        /// No_tune_pts is 11, the same value as Televac, and VAC_mode is 13, shared with the other
        /// 13s. PIC_Que_status (61) sits just under BO_time (62). Tele_com_stat and PIC_com_stat
        /// (248 and 249) follow the PB_ entries at 246 and 247.
        /// </summary>
        public const int Curve_Data = 19000; 
        public const int No_tune_pts = 11;
        public const int VAC_mode = 13; 
        public const int PIC_Que_status = 61; 
        public const int Tele_com_stat = 248;
        public const int PIC_com_stat = 249; // slave pic comm stat
        public const int comp_time = 580;



        // seq_slave.C => TC_change  (2007 thermocouple elements)
        public const int Option_BD = 854;

        /// <summary>
        /// The nine SL_RT numbers form three fields of three channels, in the order enable, offset,
        /// delay. Field f (0 to 2) for channel k is 3531 + 3f + (k - 1), so SL_RT_delay2 = 3537 + 1
        /// = 3538.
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


        // these blocks sent by each instrument
        // 25 chunks of 30 words (seq_cmds.C)
        public const int Inst_calc = 4000;
        /// <summary>
        /// The four gages each have a manual/exponent pair at 2002 + 2(g - 1), a type at 2009 + g
        /// and a unit at 2014 + g. For example, VAC_exp_gage3 = 2006 + 1 = 2007. The relay state
        /// number at 2014 sits between the type and unit runs.
        /// </summary>
        public const int VAC_com_stat = 2000;
        public const int VAC_man_gage1 = 2002;
        public const int VAC_exp_gage1 = 2003;
        public const int VAC_man_gage2 = 2004;
        public const int VAC_exp_gage2 = 2005;
        public const int VAC_man_gage3 = 2006;
        public const int VAC_exp_gage3 = 2007;
        public const int VAC_man_gage4 = 2008;
        public const int VAC_exp_gage4 = 2009;
        public const int VAC_gage_type1 = 2010;
        public const int VAC_gage_type2 = 2011;
        public const int VAC_gage_type3 = 2012;
        public const int VAC_gage_type4 = 2013;
        public const int VAC_relay_ST = 2014;
        public const int VAC_gage_unit1 = 2015;
        public const int VAC_gage_unit2 = 2016;
        public const int VAC_gage_unit3 = 2017;
        public const int VAC_gage_unit4 = 2018; // TELEVAC UNITS : 0-TORR, 1-MICRON

        /// <summary>
        /// The three external TC blocks each take 20 numbers, starting at 2040, 2060 and 2080. In
        /// each block, entry Tn is base + 2(n - 1) and En is Tn + 1. For example, AIB_TC_ext2_T4 =
        /// 2060 + 6 = 2066. The last block ends at 2099, directly under BrasaTec_ai at 2100.
        /// </summary>
        public const int AIB_TC_ext1_T1 = 2040; // TELEVAC EXT TC #1, #2, #3 	
        public const int AIB_TC_ext1_E1 = 2041;
        public const int AIB_TC_ext1_T2 = 2042;
        public const int AIB_TC_ext1_E2 = 2043;
        public const int AIB_TC_ext1_T3 = 2044;
        public const int AIB_TC_ext1_E3 = 2045; 
        public const int AIB_TC_ext1_T4 = 2046; 
        public const int AIB_TC_ext1_E4 = 2047; 
        public const int AIB_TC_ext1_T5 = 2048; 
        public const int AIB_TC_ext1_E5 = 2049; 
        public const int AIB_TC_ext1_T6 = 2050; 
        public const int AIB_TC_ext1_E6 = 2051; 
        public const int AIB_TC_ext1_T7 = 2052; 
        public const int AIB_TC_ext1_E7 = 2053; 
        public const int AIB_TC_ext1_T8 = 2054; 
        public const int AIB_TC_ext1_E8 = 2055; 
        public const int AIB_TC_ext1_T9 = 2056; 
        public const int AIB_TC_ext1_E9 = 2057; 
        public const int AIB_TC_ext1_T10 = 2058; 
        public const int AIB_TC_ext1_E10 = 2059;
 
        public const int AIB_TC_ext2_T1 = 2060; 	
        public const int AIB_TC_ext2_E1 = 2061;
        public const int AIB_TC_ext2_T2 = 2062;
        public const int AIB_TC_ext2_E2 = 2063;
        public const int AIB_TC_ext2_T3 = 2064;
        public const int AIB_TC_ext2_E3 = 2065; 
        public const int AIB_TC_ext2_T4 = 2066; 
        public const int AIB_TC_ext2_E4 = 2067; 
        public const int AIB_TC_ext2_T5 = 2068; 
        public const int AIB_TC_ext2_E5 = 2069; 
        public const int AIB_TC_ext2_T6 = 2070; 
        public const int AIB_TC_ext2_E6 = 2071; 
        public const int AIB_TC_ext2_T7 = 2072; 
        public const int AIB_TC_ext2_E7 = 2073; 
        public const int AIB_TC_ext2_T8 = 2074; 
        public const int AIB_TC_ext2_E8 = 2075; 
        public const int AIB_TC_ext2_T9 = 2076; 
        public const int AIB_TC_ext2_E9 = 2077; 
        public const int AIB_TC_ext2_T10 = 2078; 
        public const int AIB_TC_ext2_E10 = 2079;
 
        public const int AIB_TC_ext3_T1 = 2080; 	
        public const int AIB_TC_ext3_E1 = 2081;
        public const int AIB_TC_ext3_T2 = 2082;
        public const int AIB_TC_ext3_E2 = 2083;
        public const int AIB_TC_ext3_T3 = 2084;
        public const int AIB_TC_ext3_E3 = 2085; 
        public const int AIB_TC_ext3_T4 = 2086; 
        public const int AIB_TC_ext3_E4 = 2087; 
        public const int AIB_TC_ext3_T5 = 2088; 
        public const int AIB_TC_ext3_E5 = 2089; 
        public const int AIB_TC_ext3_T6 = 2090; 
        public const int AIB_TC_ext3_E6 = 2091; 
        public const int AIB_TC_ext3_T7 = 2092; 
        public const int AIB_TC_ext3_E7 = 2093; 
        public const int AIB_TC_ext3_T8 = 2094; 
        public const int AIB_TC_ext3_E8 = 2095; 
        public const int AIB_TC_ext3_T9 = 2096; 
        public const int AIB_TC_ext3_E9 = 2097; 
        public const int AIB_TC_ext3_T10 = 2098; 
        public const int AIB_TC_ext3_E10 = 2099;

        // par7dac.c
        public const int DAC_addr = 2800;
        public const int DAC_baud = 2801;
        public const int DACzero0 = 2802;
        public const int DACspan0 = 2803;
        public const int DACzero1 = 2804;
        public const int DACspan1 = 2805;
        public const int DACzero2 = 2806;
        public const int DACspan2 = 2807;
        public const int DACzero3 = 2808;
        public const int DACspan3 = 2809;
        public const int DACval3 = 2810;
        public const int DACval4 = 2811;
        public const int DACval5 = 2812;
        public const int DACval6 = 2813;
        public const int DACver = 2814;
        public const int DAC_out3 = 2830;
        public const int DAC_out4 = 2831;
        public const int DAC_out5 = 2832;
        public const int DAC_out6 = 2833;

        /// <summary>
        /// q_DAC_out3 to q_DAC_out6 hold the same numbers as DACval3 to DACval6, 2810 to 2813.
        /// </summary>
        public const int q_DAC_out3 = 2810;
        public const int q_DAC_out4 = 2811;
        public const int q_DAC_out5 = 2812;
        public const int q_DAC_out6 = 2813;
        /// <summary>
        /// The correction tables use the same T/E layout as the AIB external TC blocks, 800 numbers
        /// higher. TC_CORR1_T1 is 2840, compared with 2040 for AIB_TC_ext1_T1. So TC_CORR3_E10 =
        /// 2880 + 18 + 1 = 2899.
        /// </summary>
        public const int TC_CORR1_T1 = 2840;
        public const int TC_CORR1_E1 = 2841;
        public const int TC_CORR1_T2 = 2842;
        public const int TC_CORR1_E2 = 2843;
        public const int TC_CORR1_T3 = 2844;
        public const int TC_CORR1_E3 = 2845;
        public const int TC_CORR1_T4 = 2846;
        public const int TC_CORR1_E4 = 2847;
        public const int TC_CORR1_T5 = 2848;
        public const int TC_CORR1_E5 = 2849;
        public const int TC_CORR1_T6 = 2850;
        public const int TC_CORR1_E6 = 2851;
        public const int TC_CORR1_T7 = 2852;
        public const int TC_CORR1_E7 = 2853;
        public const int TC_CORR1_T8 = 2854;
        public const int TC_CORR1_E8 = 2855;
        public const int TC_CORR1_T9 = 2856;
        public const int TC_CORR1_E9 = 2857;
        public const int TC_CORR1_T10 = 2858;
        public const int TC_CORR1_E10 = 2859;

        public const int TC_CORR2_T1 = 2860;
        public const int TC_CORR2_E1 = 2861;
        public const int TC_CORR2_T2 = 2862;
        public const int TC_CORR2_E2 = 2863;
        public const int TC_CORR2_T3 = 2864;
        public const int TC_CORR2_E3 = 2865;
        public const int TC_CORR2_T4 = 2866;
        public const int TC_CORR2_E4 = 2867;
        public const int TC_CORR2_T5 = 2868;
        public const int TC_CORR2_E5 = 2869;
        public const int TC_CORR2_T6 = 2870;
        public const int TC_CORR2_E6 = 2871;
        public const int TC_CORR2_T7 = 2872;
        public const int TC_CORR2_E7 = 2873;
        public const int TC_CORR2_T8 = 2874;
        public const int TC_CORR2_E8 = 2875;
        public const int TC_CORR2_T9 = 2876;
        public const int TC_CORR2_E9 = 2877;
        public const int TC_CORR2_T10 = 2878;
        public const int TC_CORR2_E10 = 2879;

        public const int TC_CORR3_T1 = 2880;
        public const int TC_CORR3_E1 = 2881;
        public const int TC_CORR3_T2 = 2882;
        public const int TC_CORR3_E2 = 2883;
        public const int TC_CORR3_T3 = 2884;
        public const int TC_CORR3_E3 = 2885;
        public const int TC_CORR3_T4 = 2886;
        public const int TC_CORR3_E4 = 2887;
        public const int TC_CORR3_T5 = 2888;
        public const int TC_CORR3_E5 = 2889;
        public const int TC_CORR3_T6 = 2890;
        public const int TC_CORR3_E6 = 2891;
        public const int TC_CORR3_T7 = 2892;
        public const int TC_CORR3_E7 = 2893;
        public const int TC_CORR3_T8 = 2894;
        public const int TC_CORR3_E8 = 2895;
        public const int TC_CORR3_T9 = 2896;
        public const int TC_CORR3_E9 = 2897;
        public const int TC_CORR3_T10 = 2898;
        public const int TC_CORR3_E10 = 2899;

        public const int COM_statX = 550;

        // sequencers are enabled for a specific task
        // usually connected to particular instrument in Volt Chem (VC)
        // this is because each PID has different tasks monitored
        // hence we need names PID1, PID2, & PID3
        // These are for VC only
        //
        public const int PID_1_SW_1 = 460; // AMMONIA nitride temp err
        public const int PID_1_SW_2 = 461; // NH3 nitride Atm error
        public const int PID_1_state = 464;
        public const int PID_2_SW_1 = 465; // CO removal timebase error
        public const int PID_2_SW_2 = 466; // CO removal Atm error
        public const int PID_2_state = 469;
        public const int PID_3_SW_1 = 470; // carb pot timebase error
        public const int PID_3_SW_2 = 471; // carb pot Atm error
        public const int PID_3_state = 474;
        public const int TC_CK_SRC = 475;
        public const int TC_CK_BND = 476;
        public const int TC_CK_OFF2 = 477;
        public const int TC_CK_OFF3 = 478;

        /// <summary>
        /// The tuning numbers 480 to 488 are three sets of PB, reset and rate (UD, CD, OD),
        /// followed by the PI pair at 489 and 490. The LP limits pair up per loop by value,
        /// 491/492, 493/494 and 495/496, even though LP_SP_UL is declared after Sec_LP_SP_LL.
        /// </summary>
        public const int tune_PID_PB_UD = 480;	/* variables for tuning process */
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
        public const int LP_SP_LL = 491;
        public const int Sec_LP_SP_LL = 493;
        public const int LP_SP_UL = 492;
        public const int Sec_LP_SP_UL = 494;
        public const int Thrd_LP_SP_LL = 495;
        public const int Thrd_LP_SP_UL = 496;	/* used so user can modulate output between them */

        /// <summary>
        /// mode_250, its timer and system_err_tmr take 497 to 499, directly below HLA1_SP at 500.
        /// </summary>
        public const int mode_250 = 497;	/* 0: no 250 card, 1: present */				  
        public const int mode_250_tmr = 498;
        public const int system_err_tmr = 499;   /* if set, dislay system error flashing on hmi */
/* comunication status page */

        public const int recipe_steps = 12;     /* max_steps in recipes on AIM =12 */
        public const int instruments = 25;      /* VC */
        public const int tc_count = 25;
        public const int poll_size = 100;       /* MAX POLL SIZE VC 100 , CVC 50 */
/* external routing table */
        public const int gen_list = 24000;    /* start address of general route table */
                                              /* there are 25 internal routes represented 
                                                 in some work order */
        public const int gen_inst_map = 24200; /* start address of general instrument map */
        public const int gen_IP_info = 24400;  /* start of IP address info for each ext route */
        public const int gen_blk_wr = 24500;  /* start of block write for external instrument */
/***************************************************/

        public const int FD_log = 28600; /* the human readable 100 error messages */


    }
}
