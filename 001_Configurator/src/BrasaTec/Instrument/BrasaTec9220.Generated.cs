/*
 * Gives BrasaTec9220, a subclass of InstrumentBase, a long table of public named int constants
 * and, at the very end, four mutable int instance fields. No methods are declared here, so no data
 * or control flows through this code. Other code writes a name, such as BrasaTec9220.Setpoint,
 * instead of the number 128. Many constants form regular blocks in which an index and a fixed
 * stride give the value, and several numbers are held by two different names, as traced below.
 * Because these are const, code in another assembly that reads one keeps the old number until that
 * assembly is rebuilt.
 */
namespace BrasaTec.Instrument
{
	using System.Windows.Forms;

	public partial class BrasaTec9220 : InstrumentBase
	{
		/// <summary>
		/// MY_ID carries the same digits as the class name, 9220, and no other constant in this
		/// class has that value.
		/// </summary>
		public const int MY_ID = 9220;
		/// <summary>
		/// INPUT_EVENTS (32) and OUTPUT_EVENTS (48) are plain numbers. 32 is also the value of
		/// VLUP_evt and tc_count, so a search by number alone finds all three.
		/// </summary>
		public const int INPUT_EVENTS = 32;
		public const int OUTPUT_EVENTS = 48;
		/// <summary>
		/// rel_no is the only constant in this class whose value is 0.
		/// </summary>
		public const int rel_no = 0;
		public const int PVT_Type = 12;
		public const int Input_scale = 13;
		public const int degree = 15;
		/// <summary>
		/// PLC_type and IN4_type both equal 31. C# rejects two case labels with the same constant
		/// value in one switch, so a switch over these numbers can list only one of the two names.
		/// </summary>
		public const int PLC_type = 31;
		public const int VLUP_evt = 32;
		public const int VLUP_M_rate = 33;
		public const int VLUP_R_tst = 34;
		public const int VLUP_gage = 35;
		/// <summary>
		/// programbuffer (20000) is a different constant from prog_buffer (382) despite the similar
		/// name, and neither takes part in any index arithmetic here.
		/// </summary>
		public const int programbuffer = 20000;
		public const int recipe_edit_buffer = 3800;
		/// <summary>
		/// The on-delays for alarms 1-3 sit at 9150-9152, far from the on-delays for alarms 4-7 at
		/// 860-863. Code that picks an alarm's delay by index therefore needs two bases rather than
		/// one stride.
		/// </summary>
		public const int Alarm1_ON_dly = 9150;
		public const int Alarm2_ON_dly = 9151;
		public const int Alarm3_ON_dly = 9152;
		/// <summary>
		/// Each of four gauges gets five consecutive numbers in the order Log_Torr, Torr, Micron,
		/// mBars, Pascals. Gauge n's Log_Torr is 178 + (n - 1) * 5, and the others follow at
		/// offsets 1 to 4; for example Torr_3 = 178 + 10 + 1 = 189.
		/// </summary>
		public const int Log_Torr_1 = 178;
		public const int Torr_1 = 179;
		public const int Micron_1 = 180;
		public const int mBars_1 = 181;
		public const int Pascals_1 = 182;
		public const int Log_Torr_2 = 183;
		public const int Torr_2 = 184;
		public const int Micron_2 = 185;
		public const int mBars_2 = 186;
		public const int Pascals_2 = 187;
		public const int Log_Torr_3 = 188;
		public const int Torr_3 = 189;
		public const int Micron_3 = 190;
		public const int mBars_3 = 191;
		public const int Pascals_3 = 192;
		public const int Log_Torr_4 = 193;
		public const int Torr_4 = 194;
		public const int Micron_4 = 195;
		public const int mBars_4 = 196;
		public const int Pascals_4 = 197;
		/// <summary>
		/// The four name constants are spaced ten apart (340, 350, 360, 370), and no other constant
		/// in the class falls between 340 and 379.
		/// </summary>
		public const int PVT_name = 340;
		public const int PV1_name = 350;
		public const int PV2_name = 360;
		public const int PV3_name = 370;
		/// <summary>
		/// The PO_acc constants are three apart. The P-suffixed set is 400, 403, 406, and the plain
		/// set continues at 409, 412, 415, so PO_accn = 409 + (n - 1) * 3; for example PO_acc2 =
		/// 412.
		/// </summary>
		public const int PO_acc1P = 400;
		public const int PO_acc2P = 403;
		public const int PO_acc3P = 406;
		public const int PO_acc1 = 409;
		public const int PO_acc2 = 412;
		public const int PO_acc3 = 415;
		/// <summary>
		/// ser_num_write sits nine above ser_num. No constant here takes 443 or 445-452.
		/// </summary>
		public const int pass_code = 442;
		public const int ser_num = 444;
		public const int ser_num_write = 453;
		/// <summary>
		/// The HLA values are grouped by field, not by alarm: the three set points come first
		/// (500-502), then the three hystereses. HLAn_HYS is therefore HLAn_SP + 3; for example
		/// HLA2_HYS = 501 + 3 = 504.
		/// </summary>
		public const int HLA1_SP = 500;
		public const int HLA2_SP = 501;
		public const int HLA3_SP = 502;
		public const int HLA1_HYS = 503;
		public const int HLA2_HYS = 504;
		public const int HLA3_HYS = 505;
		/// <summary>
		/// The seven tm_ entries take consecutive numbers 514-520 in the order tm_year, tm_mon,
		/// tm_mday, tm_wday, tm_hour, tm_min, tm_sec, so tm_min = 514 + 5 = 519.
		/// </summary>
		public const int tm_year = 514;
		public const int tm_mon = 515;
		public const int tm_mday = 516;
		public const int tm_wday = 517;
		public const int tm_hour = 518;
		public const int tm_min = 519;
		public const int tm_sec = 520;
		/// <summary>
		/// PID_fstate, PID_WSP and PID_Counter each hold three loops in a row, and a new field
		/// starts every three numbers. Loop n of a field is that field's first entry plus n - 1;
		/// for example PID_WSP3 = 603 + 2 = 605. Nothing here is numbered 609.
		/// </summary>
		public const int PID_fstate1 = 600;
		public const int PID_fstate2 = 601;
		public const int PID_fstate3 = 602;
		public const int PID_WSP1 = 603;
		public const int PID_WSP2 = 604;
		public const int PID_WSP3 = 605;
		public const int PID_Counter1 = 606;
		public const int PID_Counter2 = 607;
		public const int PID_Counter3 = 608;
		public const int zone_def_off_t = 610;
		public const int SPP_run_ID = 620;
		/// <summary>
		/// PID_out_CHG1-3 take 622-624. The PID_SPA B/T pairs then alternate per loop: loop n's B
		/// is 625 + (n - 1) * 2 and its T is one higher, so PID_SPA_T3 = 625 + 4 + 1 = 630.
		/// PID_SPA_RT closes the run at 631.
		/// </summary>
		public const int PID_out_CHG1 = 622;
		public const int PID_out_CHG2 = 623;
		public const int PID_out_CHG3 = 624;
		public const int PID_SPA_B1 = 625;
		public const int PID_SPA_T1 = 626;
		public const int PID_SPA_B2 = 627;
		public const int PID_SPA_T2 = 628;
		public const int PID_SPA_B3 = 629;
		public const int PID_SPA_T3 = 630;
		public const int PID_SPA_RT = 631;
		/// <summary>
		/// UTC_IP_addr is 632 and the next constant, UTC_zone, is 636, so no name in this class
		/// holds 633-635.
		/// </summary>
		public const int UTC_IP_addr = 632;
		public const int UTC_zone = 636;
		public const int UTC_up_int = 637;
		public const int UTC_update = 638;
		public const int UTC_result = 639;
		public const int OSL_gain1 = 640;
		public const int OSL_gain2 = 641;
		public const int OSL_gain3 = 642;
		public const int load_TC_alm_con = 643;
		public const int load_TC_alm_dly = 644;
		public const int load_TC_alm_tmr = 645;
		/// <summary>
		/// Each of three inputs has two test points, and each test point is an SP followed by an
		/// FV. INn_TPt_SP = 646 + (n - 1) * 4 + (t - 1) * 2, and the FV is one higher; for example
		/// IN3_TP2_FV = 646 + 8 + 2 + 1 = 657. Inst_calc_enable follows at 659, leaving 658
		/// unnamed.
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
		/// tune_cnt (698) stands apart from the rest of the tune_ entries, which run 824-829.
		/// </summary>
		public const int tune_cnt = 698;
		/// <summary>
		/// Dig_IN3_assign (98) and O2_mode (99) fill the gap between q_inst (97) and vac_act (100),
		/// even though they are listed here rather than beside those.
		/// </summary>
		public const int Dig_IN3_assign = 98;
        public const int O2_mode = 99;
		/// <summary>
		/// PLCMyNode, PLCNode, PLCTbl and PLC_IMD_V take 750-753. Their values are unrelated to the
		/// PLC_-prefixed block that starts at 2500.
		/// </summary>
		public const int PLCMyNode = 750;
		public const int PLCNode = 751;
		public const int PLCTbl = 752;
		public const int PLC_IMD_V = 753;
		/// <summary>
		/// alarm_states is 759, the eight alarm timers follow as alarmn_timer = 759 + n, and
		/// alarm1's settings continue at 768-774. C# names are case-sensitive, so alarm1_setpt
		/// (769) and Alarm1_Setpt (37) are different constants.
		/// </summary>
		public const int alarm_states = 759;
		public const int alarm1_timer = 760;
		public const int alarm2_timer = 761;
		public const int alarm3_timer = 762;
		public const int alarm4_timer = 763;
		public const int alarm5_timer = 764;
		public const int alarm6_timer = 765;
		public const int alarm7_timer = 766;
		public const int alarm8_timer = 767;
		public const int alarm1_type_con = 768;
		public const int alarm1_setpt = 769;
		public const int alarm1_hys = 770;
		public const int alarm1_src0 = 771;
		public const int alarm1_src1 = 772;
		public const int alarm1_delay = 773;
		public const int alarm1_base = 774;
		/// <summary>
		/// Each baud/mode pair takes two consecutive numbers, baud first. Letters C, D, B, F, E run
		/// 1-10 in that order, while A sits at 62-63. The values 1-10 are reused by the VAC_ block
		/// further down; for example baudC and VAC_source are both 1.
		/// </summary>
		public const int baudC = 1;
		public const int modeC = 2;
		public const int baudD = 3;
		public const int modeD = 4;
		public const int baudB = 5;
		public const int modeB = 6;
		public const int baudF = 7;
		public const int modeF = 8;
		public const int baudE = 9;
		public const int modeE = 10;
		public const int baudA = 62;
		public const int modeA = 63;
		public const int EVT_CLEAR = 64;
		public const int TC_SP_CLEAR = 65;
		public const int our_addr = 14;
		/// <summary>
		/// Inputs 1-3 each take five consecutive numbers (INn_type, ADn_fil_time, INn_Init_scale,
		/// INn_Full_scale, INn_DP), so INn_type = 16 + (n - 1) * 5; for example IN2_Full_scale = 21
		/// + 3 = 24. IN4_type keeps the stride at 31 but has no companions.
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
		public const int IN4_type = 31;
		/// <summary>
		/// ADn_set_range is 235 + n for n = 1 to 4, starting directly after DAC_out2 (235).
		/// </summary>
		public const int AD1_set_range = 236;
		public const int AD2_set_range = 237;
		public const int AD3_set_range = 238;
		public const int AD4_set_range = 239;
		/// <summary>
		/// INn_value is 699 + n for four inputs. The three ADn_Float entries step by two from 704,
		/// so AD3_Float is 708, and the next even number, 710, already belongs to Alarm4_setpt.
		/// </summary>
		public const int IN1_value = 700;
		public const int IN2_value = 701;
		public const int IN3_value = 702;
		public const int IN4_value = 703;
		public const int AD1_Float = 704;
		public const int AD2_Float = 706;
		public const int AD3_Float = 708;
		/// <summary>
		/// Alarms 4-7 take three numbers each (setpt, type, hys), so Alarmn_setpt = 710 + (n - 4) *
		/// 3; for example Alarm6_hys = 710 + 6 + 2 = 718. The numbers 712-721 are also named by
		/// Flow_meter_flag, Flow_meter1-8 and Flow_name1.
		/// </summary>
		public const int Alarm4_setpt = 710;
		public const int Alarm4_type = 711;
		public const int Alarm4_hys = 712;
		public const int Alarm5_setpt = 713;
		public const int Alarm5_type = 714;
		public const int Alarm5_hys = 715;
		public const int Alarm6_setpt = 716;
		public const int Alarm6_type = 717;
		public const int Alarm6_hys = 718;
		public const int Alarm7_setpt = 719;
		public const int Alarm7_type = 720;
		public const int Alarm7_hys = 721;
		/// <summary>
		/// INn_OFFSET is 829 + n. Numbers 833-835 are unnamed before the relay set-point block
		/// begins.
		/// </summary>
		public const int IN1_OFFSET = 830;
		public const int IN2_OFFSET = 831;
		public const int IN3_OFFSET = 832;
		/// <summary>
		/// Each of four inputs gets six relay set-point numbers: A ON/OFF, B ON/OFF, C ON/OFF. The
		/// value is 836 + (input - 1) * 6 + letter * 2 + (OFF ? 1 : 0) with A = 0; for example
		/// RLY_SPB_IN3_OFF = 836 + 12 + 2 + 1 = 851. RLY_SPA_IN4_ON shares 854 with Option_BD.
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
		public const int RLY_SPA_IN4_ON = 854;
		public const int RLY_SPA_IN4_OFF = 855;
		public const int RLY_SPB_IN4_ON = 856;
		public const int RLY_SPB_IN4_OFF = 857;
		public const int RLY_SPC_IN4_ON = 858;
		public const int RLY_SPC_IN4_OFF = 859;
		/// <summary>
		/// The on-delays for alarms 4-7 are 856 + n, and each _con sits four higher, so Alarm6_con
		/// = 862 + 4 = 866.
		/// </summary>
		public const int Alarm4_ON_dly = 860;
		public const int Alarm5_ON_dly = 861;
		public const int Alarm6_ON_dly = 862;
		public const int Alarm7_ON_dly = 863;
		public const int Alarm4_con = 864;
		public const int Alarm5_con = 865;
		public const int Alarm6_con = 866;
		public const int Alarm7_con = 867;
		/// <summary>
		/// Event_Time_MS (880) is a separate number from Event_Time (185).
		/// </summary>
		public const int Event_Time_MS = 880;
		/// <summary>
		/// open_TCn is 881 + n and Inputn_err is 885 + n, with def_hold_time at 885 between them
		/// and hold_timer at 889 after.
		/// </summary>
		public const int open_TC1 = 882;
		public const int open_TC2 = 883;
		public const int open_TC3 = 884;
		public const int def_hold_time = 885;
		public const int Input1_err = 886;
		public const int Input2_err = 887;
		public const int Input3_err = 888;
		public const int hold_timer = 889;
		public const int q_events = 898;
		public const int Calc_task_seq = 899;
		public const int product_ID = 900;
		public const int err_log = 901;
		public const int Set_Fact_Def = 909;
		/// <summary>
		/// CJ_trim (974) sits between DAC2_span (973) and cal_valid (976), and 975 carries no name.
		/// </summary>
		public const int CJ_trim = 974;
		/// <summary>
		/// Cus_curves is exactly 100 above Curve_Data (19000).
		/// </summary>
		public const int Cus_curves = 19100;
		/// <summary>
		/// DAC1 and DAC2 each take three numbers (assign, off, rng) starting at 67, so DACn_assign
		/// = 67 + (n - 1) * 3. DAC3-6 repeat this layout from 8981.
		/// </summary>
		public const int DAC1_assign = 67;
		public const int AOut1_off = 68;
		public const int AOut1_rng = 69;
		public const int DAC2_assign = 70;
		public const int AOut2_off = 71;
		public const int AOut2_rng = 72;
		public const int DAC_out1 = 234;
		public const int DAC_out2 = 235;



		/// <summary>
		/// Alarm_polarity (36) is followed by three alarms of three numbers each (Setpt, type,
		/// hys), so Alarmn_Setpt = 37 + (n - 1) * 3; for example Alarm3_hys = 37 + 6 + 2 = 45.
		/// </summary>
		public const int Alarm_polarity = 36;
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
		/// Relayn_assign is 83 + n for eight relays; 83 itself is WEB_CH_enable.
		/// </summary>
		public const int Relay1_assign = 84;
		public const int Relay2_assign = 85;
		public const int Relay3_assign = 86;
		public const int Relay4_assign = 87;
		public const int Relay5_assign = 88;
		public const int Relay6_assign = 89;
		public const int Relay7_assign = 90;
		public const int Relay8_assign = 91;
		/// <summary>
		/// The first, Sec and Thrd loops each use five consecutive numbers (Prop_band, Reset, Rate,
		/// Cycle_time, Control_out). A loop's entry is the first loop's value plus 5 per loop, so
		/// Thrd_Rate = 48 + 10 = 58.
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
		public const int Thrd_Prop_band = 56;
		public const int Thrd_Reset = 57;
		public const int Thrd_Rate = 58;
		public const int Thrd_Cycle_time = 59;
		public const int Thrd_Control_out = 60;
		/// <summary>
		/// PV_man and PV_expo (124, 125) precede three five-number blocks starting at 126, 131 and
		/// 136, each ordered Process_var, PV_DP, Setpoint, auto_man, output_percent; for example
		/// Sec_Setpoint = 128 + 5 = 133.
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
		/// Event_Time (185) is the same number as Micron_2, so a lookup from 185 back to a name
		/// can't tell which one applies.
		/// </summary>
		public const int CJ_temperature = 177;
		public const int Event_Time = 185;
		public const int System_error = 199;
		/// <summary>
		/// Relay states A-C take three numbers per input, so RLY_STATE_Xn = 200 + (n - 1) * 3 +
		/// letter with A = 0; for example RLY_STATE_B3 = 200 + 6 + 1 = 207. RLY_STATE_BM closes the
		/// run at 212.
		/// </summary>
		public const int RLY_STATE_A1 = 200;
		public const int RLY_STATE_B1 = 201;
		public const int RLY_STATE_C1 = 202;
		public const int RLY_STATE_A2 = 203;
		public const int RLY_STATE_B2 = 204;
		public const int RLY_STATE_C2 = 205;
		public const int RLY_STATE_A3 = 206;
		public const int RLY_STATE_B3 = 207;
		public const int RLY_STATE_C3 = 208;
		public const int RLY_STATE_A4 = 209;
		public const int RLY_STATE_B4 = 210;
		public const int RLY_STATE_C4 = 211;
		public const int RLY_STATE_BM = 212;
		public const int SPP_type = 213;
		public const int SP_bump_ACT = 214;
		public const int SP_bump_value = 215;
		public const int SP_bump_Mstep = 216;
		public const int SP_bump_max = 217;
		public const int SP_bump_time = 218;
		public const int SP_bump_timer = 219;
		/// <summary>
		/// Each loop's four entries (preset, low limit, high limit, mode) use four numbers, so the
		/// Sec and Thrd sets start at 224 and 228; for example Thrd_Control_high_limit = 222 + 8 =
		/// 230.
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
		/// tune_ptr through tune_delta take 824-829 in a row, and IN1_OFFSET follows directly at
		/// 830.
		/// </summary>
		public const int tune_ptr = 824;
		public const int tune_act = 825;
		public const int tune_stage = 826;
		public const int tune_KU = 827;
		public const int tune_PU = 828;
		public const int tune_delta = 829;
		public const int WEB_CH_enable = 83;
		public const int web_pnum = 741;
		public const int web_pnum1 = 742;
		public const int web_pnum2 = 743;
		public const int web_pnum3 = 744;
		public const int Hacker = 905;
		public const int Web_code0 = 906;
		public const int Web_code1 = 907;
		public const int currSession = 908;
		/// <summary>
		/// IP_addr, IP_mask and IP_gate are spaced four apart (914, 918, 922). No other constant in
		/// the class takes 915-917 or 919-921, and modE_timer starts at 927.
		/// </summary>
		public const int IP_addr = 914;
		public const int IP_mask = 918;
		public const int IP_gate = 922;
		public const int modE_timer = 927;
		public const int modE_timer1 = 928;
		public const int modE_timer2 = 929;
		public const int server_states = 930;
		public const int Web_port_flag1 = 996;
		public const int Web_port_flag2 = 997;
		public const int Web_port_flag3 = 998;
		public const int Web_port_flag4 = 999;
		/// <summary>
		/// event_hold through load_TC_Act1 fill 73-82 without gaps, right after AOut2_rng (72) and
		/// before WEB_CH_enable (83).
		/// </summary>
		public const int event_hold = 73;
		public const int event_hold_pol = 74;
		public const int hold_inst = 75;
		public const int hold_PV_min = 76;
		public const int hold_PV_max = 77;
		public const int event_run = 78;
		public const int event_reset = 79;
		public const int load_TC_enable = 80;
		public const int load_TC_Act = 81;
		public const int load_TC_Act1 = 82;
		public const int def_limit_t = 92;
		public const int def_limit_c = 93;
		public const int SPP_inst_ATM = 94;
		public const int SPP_inst_TC = 95;
		public const int SPP_inst_EVT = 96;
		public const int q_inst = 97;
		/// <summary>
		/// vac_act through tc_sp take 100-103, then tc_po jumps to 106; no constant here is 104 or
		/// 105.
		/// </summary>
		public const int vac_act = 100;
		public const int vac_sp = 101;
		public const int tc_act = 102;
		public const int tc_sp = 103;
		public const int tc_po = 106;
		/// <summary>
		/// evts_out0-2 (107-109) and evts_in0-1 (110-111) are consecutive. 112 and 113 carry no
		/// name before G_hold_time at 114.
		/// </summary>
		public const int evts_out0 = 107;
		public const int evts_out1 = 108;
		public const int evts_out2 = 109;
		public const int evts_in0 = 110;
		public const int evts_in1 = 111;
		public const int G_hold_time = 114;
		public const int Q_time = 115;
		public const int total_rem_time = 116;
		public const int Q_timer = 117;
		public const int ID_num = 118;
		public const int alarm_bits = 119;
		public const int prog_num_st = 120;
		public const int run_time = 121;
		public const int soak_timer = 122;
		public const int alarm_value = 123;
		public const int load_TC_hold = 162;
		public const int zone_chart_tc = 163;
		public const int OGhold_flag = 169;
		public const int OGhold_SP = 170;
		public const int OGhold_Gage = 171;
		public const int error_page = 172;
		public const int soak_enable = 173;
		public const int prog_hold = 174;
		public const int INT_EVT_IN = 175;
		public const int INT_EVT_RLY = 176;
		/// <summary>
		/// com_stat (187) is the same number as Pascals_2.
		/// </summary>
		public const int com_stat = 187;
		public const int Inst_SU = 250;
        public const int zone_map_t = 521;
		/// <summary>
		/// Run_prog (671) and Prog_step (677) are six apart. prog_buffer, prog_ctrl, RUN_BUFFER and
		/// ER_Prog_No are scattered values with no shared stride.
		/// </summary>
		public const int Run_prog = 671;
		public const int Prog_step = 677;
		public const int prog_buffer = 382;
		public const int prog_ctrl = 434;
		public const int RUN_BUFFER = 748;
		public const int ER_Prog_No = 995;
		public const int cal_enable = 240;
		public const int cal_F_man = 241;
		public const int cal_F_expo = 242;
		public const int cal_request = 243;
		public const int cal_base_req = 244;
		public const int PV_SW_state = 245;
		/// <summary>
		/// cal_diff, cal_target and cal_command step by two (890, 892, 894), then cal_stage and
		/// cal_counter continue singly at 895 and 896. 891 and 893 carry no name.
		/// </summary>
		public const int cal_diff = 890;
		public const int cal_target = 892;
		public const int cal_command = 894;
		public const int cal_stage = 895;
		public const int cal_counter = 896;
		/// <summary>
		/// Each of three converters has four ranges R0-R3, and each range is a zero followed by a
		/// span. ADn_Rr_zero = 940 + (n - 1) * 8 + r * 2, with the span one higher; for example
		/// AD2_R3_span = 940 + 8 + 6 + 1 = 955.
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
		/// The JMP zero/span pairs keep the same two-number layout, with ADn_JMP_zero = 962 + n *
		/// 2. The DAC1 and DAC2 pairs follow at 970-973.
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
		/// <summary>
		/// ADn_TC is 980 + n and ADn_value is 983 + n, both separate from INn_value (699 + n).
		/// </summary>
		public const int AD1_TC = 981;
		public const int AD2_TC = 982;
		public const int AD3_TC = 983;
		public const int AD1_value = 984;
		public const int AD2_value = 985;
		public const int AD3_value = 986;
		/// <summary>
		/// PV_SW_ACT, PV_SW_value and PV_SW_HYS take 987-989, well away from PV_SW_state at 245.
		/// </summary>
		public const int PV_SW_ACT = 987;
		public const int PV_SW_value = 988;
		public const int PV_SW_HYS = 989;
		/// <summary>
		/// Each of Flow_meter_flag and Flow_meter1-8 (712-720) shares its number with an alarm 4-7
		/// constant; for example Flow_meter5 and Alarm6_type are both 717. A switch over these
		/// numbers can list only one name per value.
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
		/// <summary>
		/// Flow_namen is 720 + n for eight names, so Flow_name1 (721) equals Alarm7_hys and SL_PV1
		/// starts at 729.
		/// </summary>
		public const int Flow_name1 = 721;
		public const int Flow_name2 = 722;
		public const int Flow_name3 = 723;
		public const int Flow_name4 = 724;
		public const int Flow_name5 = 725;
		public const int Flow_name6 = 726;
		public const int Flow_name7 = 727;
		public const int Flow_name8 = 728;
		/// <summary>
		/// SL_PVn is 728 + n for twelve entries, so SL_PV12 = 740, one below web_pnum (741).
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
		/// <summary>
		/// Slave_instrument_data (1000), Zero_SP_Ctrl (3000), AIB_CJ_IN1 (3600) and Inst_calc
		/// (4000) are standalone numbers, and none of them has index arithmetic shown here.
		/// </summary>
		public const int Slave_instrument_data = 1000;
		public const int AIB_CJ_IN1 = 3600;
		/// <summary>
		/// Act_TC_auto_chk, Act_TC_hold_tmr_lo and Act_TC_hold_tmr_hi take 3637-3639, 37 to 39
		/// above AIB_CJ_IN1.
		/// </summary>
		public const int Act_TC_auto_chk = 3637;
		public const int Act_TC_hold_tmr_lo = 3638;
		public const int Act_TC_hold_tmr_hi = 3639;
		public const int Zero_SP_Ctrl = 3000;
		public const int ADAM_Offset = 9110;
		public const int Security = 872;
		/// <summary>
		/// Torr and Micron repeat the values of Torr_1 (179) and Micron_1 (180), so either name
		/// gives the same number.
		/// </summary>
		public const int Torr = 179;
		public const int Micron = 180;
		public const int PID_Data = 9200;
		public const int Curve_Data = 19000;
		/// <summary>
		/// No_tune_pts is the only name for 11, while VAC_mode (13) shares its number with
		/// Input_scale.
		/// </summary>
		public const int No_tune_pts = 11;
		public const int VAC_mode = 13;
		public const int PIC_Que_status = 61;
		public const int Tele_com_stat = 248;
		public const int PIC_com_stat = 249;
		/// <summary>
		/// comp_time (580) is the only constant here between 551 and 599.
		/// </summary>
		public const int comp_time = 580;
		/// <summary>
		/// Option_BD (854) has the same value as RLY_SPA_IN4_ON.
		/// </summary>
		public const int Option_BD = 854;
        																/// <summary>
        																/// The PLC_ block starts with three EVTS_actual
        																/// words, RLY_STATE_BM, prog_Al_bits and Alarm_word
        																/// at 2500-2505. A Torr/micron pair per gauge
        																/// follows, with PLC_Torr_n = 2506 + (n - 1) * 2; for
        																/// example PLC_micron_3 = 2506 + 4 + 1 = 2511.
        																/// </summary>
        																public const int PLC_EVTS_actual0 = 2500;
        																public const int PLC_EVTS_actual1 = 2501;
        																public const int PLC_EVTS_actual2 = 2502;
        																public const int PLC_RLY_STATE_BM = 2503;
        																public const int PLC_prog_Al_bits = 2504;
        																public const int PLC_Alarm_word = 2505;
        																public const int PLC_Torr_1 = 2506;
        																public const int PLC_micron_1 = 2507;
        																public const int PLC_Torr_2 = 2508;
        																public const int PLC_micron_2 = 2509;
        																public const int PLC_Torr_3 = 2510;
        																public const int PLC_micron_3 = 2511;
        																public const int PLC_Torr_4 = 2512;
        																public const int PLC_micron_4 = 2513;
        																/// <summary>
        																/// PLC_dog_word jumps to 2519, leaving 2514-2518
        																/// unnamed. PLC_Alarms1-4, the two EVTS_input words
        																/// and PLC_load_TC1 follow at 2520-2528, with 2526
        																/// and 2527 unnamed.
        																/// </summary>
        																public const int PLC_dog_word = 2519;
        																public const int PLC_Alarms1 = 2520;
        																public const int PLC_Alarms2 = 2521;
        																public const int PLC_Alarms3 = 2522;
        																public const int PLC_Alarms4 = 2523;
        																public const int PLC_EVTS_input0 = 2524;
        																public const int PLC_EVTS_input1 = 2525;
        																public const int PLC_load_TC1 = 2528;
        																/// <summary>
        																/// Each DW9220_ entry whose suffix also appears under
        																/// PLC_ is exactly 100 higher; for example
        																/// PLC_dog_word is 2519 and DW9220_dog_word is 2619.
        																/// PLC_Alarms1-4 have no DW9220_ counterpart at
        																/// 2620-2623.
        																/// </summary>
        																public const int DW9220_EVTS_actual0 = 2600;
        																public const int DW9220_EVTS_actual1 = 2601;
        																public const int DW9220_EVTS_actual2 = 2602;
        																public const int DW9220_RLY_STATE_BM = 2603;
        																public const int DW9220_prog_Al_bits = 2604;
        																public const int DW9220_Alarm_word = 2605;
        																public const int DW9220_Torr_1 = 2606;
        																public const int DW9220_micron_1 = 2607;
        																public const int DW9220_Torr_2 = 2608;
        																public const int DW9220_micron_2 = 2609;
        																public const int DW9220_Torr_3 = 2610;
        																public const int DW9220_micron_3 = 2611;
        																public const int DW9220_Torr_4 = 2612;
        																public const int DW9220_micron_4 = 2613;
        																public const int DW9220_dog_word = 2619;
        																public const int DW9220_EVTS_input0 = 2624;
        																public const int DW9220_EVTS_input1 = 2625;
        																public const int DW9220_load_TC1 = 2628;
        																/// <summary>
        																/// The DW9220_prog_TC trio (2640-2642),
        																/// DW9220_AIB_alarms (2650) and DW9220_SM_IN1-4
        																/// (2651-2654) have no PLC_ counterpart.
        																/// </summary>
        																public const int DW9220_prog_TC_act = 2640;
        																public const int DW9220_prog_TC_SP = 2641;
        																public const int DW9220_prog_TC_PO = 2642;
        																public const int DW9220_AIB_alarms = 2650;
        																public const int DW9220_SM_IN1 = 2651;
        																public const int DW9220_SM_IN2 = 2652;
        																public const int DW9220_SM_IN3 = 2653;
        																public const int DW9220_SM_IN4 = 2654;
        																/// <summary>
        																/// The SL_RT entries are grouped by field: three
        																/// enables, then three offsets, then three delays.
        																/// Loop n's offset is SL_RT_enablen + 3 and its delay
        																/// is + 6; for example SL_RT_delay2 = 3532 + 6 =
        																/// 3538.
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
        																public const int Inst_calc = 4000;
        																/// <summary>
        																/// DAC_addr and DAC_baud (2400, 2401) are followed by
        																/// four zero/span pairs, with DACzeron = 2402 + n * 2
        																/// for n = 0 to 3; for example DACspan2 = 2406 + 1 =
        																/// 2407.
        																/// </summary>
        																public const int DAC_addr = 2400;
        																public const int DAC_baud = 2401;
        																public const int DACzero0 = 2402;
        																public const int DACspan0 = 2403;
        																public const int DACzero1 = 2404;
        																public const int DACspan1 = 2405;
        																public const int DACzero2 = 2406;
        																public const int DACspan2 = 2407;
        																public const int DACzero3 = 2408;
        																public const int DACspan3 = 2409;
        																/// <summary>
        																/// DACval3-6 take 2410-2413, DACver closes that run
        																/// at 2414, and DAC_out3-6 form a separate run at
        																/// 2430-2433.
        																/// </summary>
        																public const int DACval3 = 2410;
        																public const int DACval4 = 2411;
        																public const int DACval5 = 2412;
        																public const int DACval6 = 2413;
        																public const int DACver = 2414;
        																public const int DAC_out3 = 2430;
        																public const int DAC_out4 = 2431;
        																public const int DAC_out5 = 2432;
        																public const int DAC_out6 = 2433;
        																/// <summary>
        																/// q_DAC_outn equals DACvaln for n = 3 to 6 (2407 +
        																/// n), so each of these four numbers has two names.
        																/// </summary>
        																public const int q_DAC_out3 = 2410;
        																public const int q_DAC_out4 = 2411;
        																public const int q_DAC_out5 = 2412;
        																public const int q_DAC_out6 = 2413;
        																/// <summary>
        																/// The D-F relay set points repeat the A-C layout
        																/// from 2450: 2450 + (input - 1) * 6 + letter * 2 +
        																/// (OFF ? 1 : 0) with D = 0; for example
        																/// RLY_SPE_IN2_ON = 2450 + 6 + 2 + 0 = 2458.
        																/// </summary>
        																public const int RLY_SPD_IN1_ON = 2450;
        																public const int RLY_SPD_IN1_OFF = 2451;
        																public const int RLY_SPE_IN1_ON = 2452;
        																public const int RLY_SPE_IN1_OFF = 2453;
        																public const int RLY_SPF_IN1_ON = 2454;
        																public const int RLY_SPF_IN1_OFF = 2455;
        																public const int RLY_SPD_IN2_ON = 2456;
        																public const int RLY_SPD_IN2_OFF = 2457;
        																public const int RLY_SPE_IN2_ON = 2458;
        																public const int RLY_SPE_IN2_OFF = 2459;
        																public const int RLY_SPF_IN2_ON = 2460;
        																public const int RLY_SPF_IN2_OFF = 2461;
        																public const int RLY_SPD_IN3_ON = 2462;
        																public const int RLY_SPD_IN3_OFF = 2463;
        																public const int RLY_SPE_IN3_ON = 2464;
        																public const int RLY_SPE_IN3_OFF = 2465;
        																public const int RLY_SPF_IN3_ON = 2466;
        																public const int RLY_SPF_IN3_OFF = 2467;
        																public const int RLY_SPD_IN4_ON = 2468;
        																public const int RLY_SPD_IN4_OFF = 2469;
        																public const int RLY_SPE_IN4_ON = 2470;
        																public const int RLY_SPE_IN4_OFF = 2471;
        																public const int RLY_SPF_IN4_ON = 2472;
        																public const int RLY_SPF_IN4_OFF = 2473;
        																/// <summary>
        																/// RLY_STATE_D1-F4 repeat the A-C state layout from
        																/// 2474, three per input, so RLY_STATE_F3 = 2474 + 6
        																/// + 2 = 2482. RLY_STATE_BM1 closes the run at 2486,
        																/// just as RLY_STATE_BM closes the first run at 212.
        																/// </summary>
        																public const int RLY_STATE_D1 = 2474;
        																public const int RLY_STATE_E1 = 2475;
        																public const int RLY_STATE_F1 = 2476;
        																public const int RLY_STATE_D2 = 2477;
        																public const int RLY_STATE_E2 = 2478;
        																public const int RLY_STATE_F2 = 2479;
        																public const int RLY_STATE_D3 = 2480;
        																public const int RLY_STATE_E3 = 2481;
        																public const int RLY_STATE_F3 = 2482;
        																public const int RLY_STATE_D4 = 2483;
        																public const int RLY_STATE_E4 = 2484;
        																public const int RLY_STATE_F4 = 2485;
        																public const int RLY_STATE_BM1 = 2486;
        															/// <summary>
        															/// The VAC_ and VLUP_ entries restart at 1 and run to
        															/// 49, reusing values named above; for example
        															/// VAC_units and modeC are both 2, and VAC_disp_scale
        															/// and Alarm1_type are both 38. Only the name tells
        															/// these apart.
        															/// </summary>
        															public const int VAC_source = 1;
        															public const int VAC_units = 2;
        															public const int VAC_OUT_type = 3;
        															public const int VAC_zero_scale = 4;
        															public const int VAC_span_scale = 5;
        															public const int VAC_gas = 6;
        															public const int VAC_calc_type = 7;
        															public const int VAC_disp_max = 8;
        															public const int VAC_disp_min = 9;
        															public const int VAC_raw_float = 10;
        															public const int VAC_cor_float = 12;
        															/// <summary>
        															/// VAC_gas_factn is 19 + n for nine factors (20-28).
        															/// </summary>
        															public const int VAC_gas_fact1 = 20;
        															public const int VAC_gas_fact2 = 21;
        															public const int VAC_gas_fact3 = 22;
        															public const int VAC_gas_fact4 = 23;
        															public const int VAC_gas_fact5 = 24;
        															public const int VAC_gas_fact6 = 25;
        															public const int VAC_gas_fact7 = 26;
        															public const int VAC_gas_fact8 = 27;
        															public const int VAC_gas_fact9 = 28;
        															public const int VAC_disp_scale = 38;
        															/// <summary>
        															/// VLUP_ptr through VLUP_flag fill 39-49 without
        															/// gaps. The VLUP_ names near the top of the class
        															/// (32-35) are outside this run.
        															/// </summary>
        															public const int VLUP_ptr = 39;
        															public const int VLUP_date = 40;
        															public const int VLUP_time = 41;
        															public const int VLUP_data = 42;
        															public const int VLUP_rate = 43;
        															public const int VLUP_max_allow = 44;
        															public const int VLUP_T_len = 45;
        															public const int VLUP_ST_vac = 46;
        															public const int VLUP_misc = 47;
        															public const int VLUP_fut1 = 48;
        															public const int VLUP_flag = 49;
        																public const int COM_statX = 550;
        																/// <summary>
        																/// Each of three PID loops takes five numbers from
        																/// 460: SW_1, SW_2, two unnamed numbers, then state.
        																/// PID_n_SW_1 = 460 + (n - 1) * 5 and PID_n_state is
        																/// that value + 4; for example PID_2_state = 465 + 4
        																/// = 469.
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
        																public const int TC_CK_SRC = 475;
        																public const int TC_CK_BND = 476;
        																public const int TC_CK_OFF2 = 477;
        																public const int TC_CK_OFF3 = 478;
        																/// <summary>
        																/// The tune PID constants come in three PB/Reset/Rate
        																/// triples (UD from 480, CD from 483, OD from 486),
        																/// followed by a PI pair at 489-490.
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
        																/// The LP_SP limits come as LL/UL pairs per loop,
        																/// with base 491 + (loop - 1) * 2; for example
        																/// Thrd_LP_SP_UL = 491 + 4 + 1 = 496.
        																/// </summary>
        																public const int LP_SP_LL = 491;
        																public const int LP_SP_UL = 492;
        																public const int Sec_LP_SP_LL = 493;
        																public const int Sec_LP_SP_UL = 494;
        																public const int Thrd_LP_SP_LL = 495;
        																public const int Thrd_LP_SP_UL = 496;
        																public const int mode_250 = 497;
        																public const int mode_250_tmr = 498;
        																public const int system_err_tmr = 499;
        																/// <summary>
        																/// SM_num_brds is 8901. The CS group takes 8902-8905,
        																/// and the ACT, SP and IN groups, four entries each,
        																/// run without gaps from 8910, so SM_relay_SPn = 8913
        																/// + n.
        																/// </summary>
        																public const int SM_num_brds = 8901;
        																public const int SM_relay_CS1 = 8902;
        																public const int SM_relay_CS2 = 8903;
        																public const int SM_relay_CS3 = 8904;
        																public const int SM_relay_CS4 = 8905;
        																public const int SM_relay_ACT1 = 8910;
        																public const int SM_relay_ACT2 = 8911;
        																public const int SM_relay_ACT3 = 8912;
        																public const int SM_relay_ACT4 = 8913;
        																public const int SM_relay_SP1 = 8914;
        																public const int SM_relay_SP2 = 8915;
        																public const int SM_relay_SP3 = 8916;
        																public const int SM_relay_SP4 = 8917;
        																public const int SM_relay_IN1 = 8918;
        																public const int SM_relay_IN2 = 8919;
        																public const int SM_relay_IN3 = 8920;
        																public const int SM_relay_IN4 = 8921;
        																/// <summary>
        																/// The two digits after SM_relay_assign give a value
        																/// of 8930 + (first - 1) * 10 + second, with the
        																/// second digit 0-7. For example SM_relay_assign34 =
        																/// 8930 + 20 + 4 = 8954, and the last two numbers of
        																/// each ten stay unnamed.
        																/// </summary>
        																public const int SM_relay_assign10 = 8930;
        																public const int SM_relay_assign11 = 8931;
        																public const int SM_relay_assign12 = 8932;
        																public const int SM_relay_assign13 = 8933;
        																public const int SM_relay_assign14 = 8934;
        																public const int SM_relay_assign15 = 8935;
        																public const int SM_relay_assign16 = 8936;
        																public const int SM_relay_assign17 = 8937;
        																public const int SM_relay_assign20 = 8940;
        																public const int SM_relay_assign21 = 8941;
        																public const int SM_relay_assign22 = 8942;
        																public const int SM_relay_assign23 = 8943;
        																public const int SM_relay_assign24 = 8944;
        																public const int SM_relay_assign25 = 8945;
        																public const int SM_relay_assign26 = 8946;
        																public const int SM_relay_assign27 = 8947;
        																public const int SM_relay_assign30 = 8950;
        																public const int SM_relay_assign31 = 8951;
        																public const int SM_relay_assign32 = 8952;
        																public const int SM_relay_assign33 = 8953;
        																public const int SM_relay_assign34 = 8954;
        																public const int SM_relay_assign35 = 8955;
        																public const int SM_relay_assign36 = 8956;
        																public const int SM_relay_assign37 = 8957;
        																public const int SM_relay_assign40 = 8960;
        																public const int SM_relay_assign41 = 8961;
        																public const int SM_relay_assign42 = 8962;
        																public const int SM_relay_assign43 = 8963;
        																public const int SM_relay_assign44 = 8964;
        																public const int SM_relay_assign45 = 8965;
        																public const int SM_relay_assign46 = 8966;
        																public const int SM_relay_assign47 = 8967;
        																/// <summary>
        																/// SM_input_assignn is 8969 + n for four entries.
        																/// </summary>
        																public const int SM_input_assign1 = 8970;
        																public const int SM_input_assign2 = 8971;
        																public const int SM_input_assign3 = 8972;
        																public const int SM_input_assign4 = 8973;
        																/// <summary>
        																/// DAC3-6 keep the DAC1/2 triple layout (assign, off,
        																/// rng): DACn_assign = 8981 + (n - 3) * 3, so
        																/// DAC5_assign = 8987 and AOut6_rng ends the run at
        																/// 8992.
        																/// </summary>
        																public const int DAC3_assign = 8981;
        																public const int AOut3_off = 8982;
        																public const int AOut3_rng = 8983;
        																public const int DAC4_assign = 8984;
        																public const int AOut4_off = 8985;
        																public const int AOut4_rng = 8986;
        																public const int DAC5_assign = 8987;
        																public const int AOut5_off = 8988;
        																public const int AOut5_rng = 8989;
        																public const int DAC6_assign = 8990;
        																public const int AOut6_off = 8991;
        																public const int AOut6_rng = 8992;
        																/// <summary>
        																/// The gen_ entries are spaced 200, 200 and 100 apart
        																/// from 24000. FD_log stands alone at 31600, the
        																/// largest value in the class.
        																/// </summary>
        																public const int gen_list = 24000;
        																public const int gen_inst_map = 24200;
        																public const int gen_IP_info = 24400;
        																public const int gen_blk_wr = 24500;
        																public const int FD_log = 31600;
        																/// <summary>
        																/// The values of recipe_steps through poll_size are
        																/// shared with other constants: 24 with
        																/// IN2_Full_scale and VAC_gas_fact5, 28 with
        																/// IN3_Init_scale and VAC_gas_fact9, 32 with
        																/// INPUT_EVENTS, and 100 with vac_act.
        																/// </summary>
        																public const int recipe_steps = 24;
        																public const int instruments = 28;
        																public const int tc_count = 32;
        																public const int poll_size = 100;
        														/// <summary>
        														/// Unlike everything above, these four are mutable
        														/// instance fields rather than constants. Each
        														/// BrasaTec9220 object holds its own copy, which
        														/// stays 0 until some code assigns it.
        														/// </summary>
        														public int Cal_back;
        														public int BrasaTec_ai;
        														public int VAC_com_stat;
        														public int VAC_enable;
	}
}
