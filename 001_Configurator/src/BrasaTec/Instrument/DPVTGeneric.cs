namespace BrasaTec.Instrument
{
	/// <summary>
	/// Summary description for DPVTGeneric.
	/// </summary>
	/// 
	public class DPVTGeneric
	{
		/// <summary>
		/// Offsets 11 and 31 are not assigned in this block. No_tune_pts is declared before
		/// PVT_type even though its offset is higher. Keep each offset with its name rather than
		/// renumbering by declaration order.
		/// </summary>
		public const int rel_no = 0; //= 94 HSC24 only how many relay outputs are listed
		public const int baudC = 1; //= 95
		public const int modeC = 2; //= 96
		public const int baudD = 3; //= 97
		public const int modeD = 4; //= 98
		public const int baudB = 5; //= 99
		public const int modeB = 6; //= 100
		public const int baudF = 7; //= 101
		public const int modeF = 8; //= 102
		public const int baudE = 9; //= 103
		public const int modeE = 10; //= 104
		public const int No_tune_pts = 13; //= 107
		public const int PVT_type = 12; //= 106
		public const int our_addr = 14; //= 108
		public const int degree = 15; //= 109
		public const int IN1_type = 16; //= 110
		public const int AD1_fil_time = 17; //= 111
		public const int IN1_Init_scale = 18; //= 112
		public const int IN1_Full_scale = 19; //= 113
		public const int IN1_DP = 20; //= 114
		public const int IN2_type = 21; //= 115
		public const int AD2_fil_time = 22; //= 116
		public const int IN2_Init_scale = 23; //= 117
		public const int IN2_Full_scale = 24; //= 118
		public const int IN2_DP = 25; //= 119
		public const int IN3_type = 26; //= 120
		public const int AD3_fil_time = 27; //= 121
		public const int IN3_Init_scale = 28; //= 122
		public const int IN3_Full_scale = 29; //= 123
		public const int IN3_DP = 30; //= 124
		public const int CC_SP_LL = 32; //= 126 v1.1 moved to after input 3
		public const int CC_SP_UL = 33; //= 127 v1.1 moved to after input 3
		public const int CC_LR_end = 34; //= 128
		public const int CC_UR_end = 35; //= 129
		public const int alarm_polarity = 36; 
		public const int Alarm1_setpt = 37; 
		public const int Alarm1_type = 38;
		public const int Alarm1_hys = 39; 
		public const int Alarm2_setpt = 40; 
		public const int Alarm2_type = 41;
		public const int Alarm2_hys = 42; 
		public const int Alarm3_setpt = 43; 
		public const int Alarm3_type = 44;
		public const int Alarm3_hys = 45; 
		public const int Prop_band = 46; //= 146
		public const int Reset = 47; //= 147
		public const int Rate = 48; //= 148
		public const int Cycle_time = 49; //= 149
		public const int Control_out = 50; //= 150
		public const int Sec_Prop_band = 51; //= 151
		public const int Sec_Reset = 52; //= 152
		public const int Sec_Rate = 53; //= 153
		public const int Sec_Cycle_time = 54; //= 154
		public const int Sec_Control_out = 55; //= 155
		public const int PIC_Que_status = 61; // PIC queue status reg
		public const int DAC1_assign = 67; //= 167
		public const int AOut1_off = 68; //= 168
		public const int AOut1_rng = 69;
		public const int DAC2_assign = 70;
		public const int AOut2_off = 71;
		public const int AOut2_rng = 72; //= 172
		public const int Web_CH_enable = 83; //= 183V1.1
		public const int relay1_assign = 84; 
		public const int relay2_assign = 85;
		public const int relay3_assign = 86;
		public const int relay4_assign = 87;
		public const int relay5_assign = 88;
		public const int relay6_assign = 89;
		public const int relay7_assign = 90;
		public const int relay8_assign = 91; //= 191
		
		public const int PV_man = 124; //= 224
		public const int PV_expo = 125; //= 225
		public const int Process_var = 126;
		public const int PV_DP = 127;
		public const int Setpoint = 128;
		public const int auto_man = 129;
		public const int output_percent = 130; //= 230
		public const int Sec_Process_var = 131;
		public const int Sec_PV_DP = 132;
		public const int Sec_Setpoint = 133;
		public const int Sec_auto_man = 134;
		public const int Sec_output_percent = 135; //= 235
		/// <summary>
		/// This offset has the same value as its trailing note, unlike the neighbouring entries,
		/// whose notes differ from the offset.
		/// </summary>
		public const int Alarm_word = 141; //= 141 V1.1
		public const int INT_EVT_IN = 175; //= 275
		public const int INT_EVT_RLY = 176; //= 276
		public const int CJ_temperature = 177; //= 277 V1.1
		public const int Hydrogen = 179; //= 279 hydrogen detected V1.1
		public const int Event_Time = 185; //= 285 V1.0.3
		// errors which break data communication
		public const int error_page = 186; //= 286
		public const int com_stat = 187;
		public const int System_error = 199; //= 299
		//control
		public const int integral_preset = 220;
		public const int Control_low_limit = 221;
		public const int Control_high_limit = 222;
		public const int Control_mode = 223;
		public const int Sec_integral_preset = 224;
		public const int Sec_Control_low_limit = 225;
		public const int Sec_Control_high_limit = 226;
		public const int Sec_Control_mode = 227;
		public const int O2_offsetlog = 232; // reduce O2 reported value by this amount V1.1
		public const int DAC_out1 = 234;
		public const int DAC_out2 = 235;
		public const int AD1_set_range = 236;
		public const int AD2_set_range = 237;
		public const int AD3_set_range = 238;
		public const int cal_port = 239;
		public const int cal_enable = 240;
		public const int cal_F_man = 241;
		public const int cal_F_expo = 242;
		public const int cal_request = 243;
		public const int H2_com_stat = 248;
		public const int PIC_com_stat = 249;
		public const int Inst_SU = 250;
		public const int PID_1_SW_1 = 460;
		public const int PID_1_SW_2 = 461;
		public const int PID_1_state = 464;
		public const int PID_2_SW_1 = 465;
		public const int PID_2_SW_2 = 466;
		public const int PID_2_state = 469;
		public const int PID_3_SW_1 = 470;
		public const int PID_3_SW_2 = 471;
		public const int PID_3_state = 474;
		public const int tune_PID_PB_UD = 480; // PID tuning values
		public const int tune_PID_Reset_UD = 481; // PID tuning values
		public const int tune_PID_Rate_UD = 482; // PID tuning values
		public const int tune_PID_PB_CD = 483; // PID tuning values
		public const int tune_PID_Reset_CD = 484; // PID tuning values
		public const int tune_PID_Rate_CD = 485; // PID tuning values
		public const int tune_PID_PB_OD = 486; // PID tuning values
		public const int tune_PID_Reset_OD = 487; // PID tuning values
		public const int tune_PID_Rate_OD = 488; // PID tuning values
		public const int tune_PI_PB = 489; // PI tuning values
		public const int tune_PI_Reset = 490; // PI tuning values
		public const int LP_SP_LL = 491; // low power lower limit
		public const int LP_SP_UL = 492; // low power upper limit
		public const int Sec_LP_SP_LL = 493;
		public const int Sec_LP_SP_UL = 494;
		public const int mode_250 = 497; // data link 250 only last part of message
		public const int mode_250_tmr = 498; // data link 250 timeout
		public const int system_err_tmr = 499; // system error clear timer
		public const int HLA1_SP = 500; // high limit alarm set point
		public const int HLA2_SP = 501; // high limit alarm set point
		public const int HLA3_SP = 502; // high limit alarm set point
		public const int HLA1_HYS = 503; // high limit alarm set point hysteresis
		public const int HLA2_HYS = 504; // high limit alarm set point hysteresis
		public const int HLA3_HYS = 505; // high limit alarm set point hysteresis
		public const int OSL_gain1 = 640; // old setpoint limit safety ratio
		public const int OSL_gain2 = 641; 
		public const int OSL_gain3 = 642; 
		public const int IN1_TP1_SP = 646; // two point standardiaation of analogue inputs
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
		public const int IN1_value = 700; // reading
		public const int IN2_value = 701; // reading
		public const int IN3_value = 702; // reading
		/// <summary>
		/// The float readings are spaced two registers apart, so each one occupies a two-word pair.
		/// Inserting a register at an odd offset between them would overlap a value.
		/// </summary>
		public const int AD1_Float = 704; // temperature input status and reading
		public const int AD2_Float = 706; // temperature input status and reading
		public const int AD3_Float = 708; // temperature input status and reading
		public const int O2_Float = 710; //  status and reading
		public const int SL_PV1 = 729; // sum of 12 inputs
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
		public const int CO_comp = 745;
		public const int CO2_comp = 746;
		public const int CH4_comp = 747;
		public const int tune_ptr = 824; // cycling tune status data
		public const int tune_act = 825; // cycling tune status data
		public const int tune_stage = 826; // cycling tune status data
		public const int tune_KU = 827; // cycling tune status data
		public const int tune_PU = 828; // cycling tune status data
		public const int tune_delta = 829; // cycling tune status data
		public const int IN1_OFFSET = 830;
		public const int IN2_OFFSET = 831;
		public const int IN3_OFFSET = 832;
		public const int Adav_security = 872;
		public const int Event_Time_MS = 880; // V1.0.3
		public const int open_TC1 = 882; // open TC1 this scan
		public const int open_TC2 = 883; // open TC2 this scan
		public const int open_TC3 = 884; // open TC3 this scan
		public const int Relay_Out = 885; // relay content
		public const int Input1_err = 886;
		public const int Input2_err = 887;
		public const int Input3_err = 888;
		/// <summary>
		/// cal_diff and cal_target are each followed by a two-register gap. Each therefore spans
		/// two words, while cal_command, cal_stage and cal_count are single words.
		/// </summary>
		public const int cal_dly_tmr = 889; //V1.2.38
		public const int cal_diff = 890; //V1.2.38
		public const int cal_target = 892; //V1.2.38
		public const int cal_command = 894; // V1.2.38
		public const int cal_stage = 895; // V1.2.38
		public const int cal_count = 896; // V1.2.38
		public const int Digital_IN_old = 897; // external input bit pattern old
		public const int Digital_IN = 898; // external inputs bit pattern
		public const int calc_task_seq = 899; // test calc task sequencing
		public const int product_ID = 900; // PVT version number and product identifier V1.2.2
		public const int err_log = 901; // error log 1 = LATCHED read once 2 = NOT LATCHED
		public const int comp_ver = 902; // compile version for old program checking 
		/// <summary>
		/// A 32-bit compile stamp is split across two registers, low word first. Read both before
		/// combining them, for example high 0x0001 and low 0x0002 give 0x00010002.
		/// </summary>
		public const int comp_stampL = 903; // low word for compile stamp V1.2.19
		public const int comp_stampH = 904; // high word for compile stamp V1.2.19
		public const int Hacker = 905; //hacker
		public const int Web_code0 = 906; // last web code entered
		public const int Web_code1 = 907; // last web code entered
		public const int currSession = 908;	// current session
		public const int Set_Fact_Def = 909; // Set all factory defaults
		public const int Force_UBW = 910; //v1.2.42 force update of UBW card type on polling
		public const int RAB_ID = 911;	// FAB ID 
		/// <summary>
		/// IP_addr, IP_mask and IP_gate are four registers apart, so each block is four words wide.
		/// IP_gate is followed by a single spare register before modE_timer.
		/// </summary>
		public const int IP_addr = 914; // set network mask
		public const int IP_mask = 918; // set network mask
		public const int IP_gate = 922;	// set deault gateway address
		public const int modE_timer = 927;	// modbus mode E timer
		public const int modE_timer1 = 928;	// modbus mode E timer
		public const int modE_timer2 = 929;	// modbus mode E timer
		public const int server_states = 930;	// servers that are running
		/// <summary>
		/// Each input has four ranges with a zero and a span each, which is eight registers per
		/// input. Input 2 starts at 948 = 940 + 8, and input 3 at 956 = 948 + 8.
		/// </summary>
		public const int AD1_R0_zero = 940;	// input 1 range 0 calibration
		public const int AD1_R0_span = 941;
		public const int AD1_R1_zero = 942; // input 1 range 1 calibration
		public const int AD1_R1_span = 943;
		public const int AD1_R2_zero = 944; // input 1 range 2 calibration
		public const int AD1_R2_span = 945;
		public const int AD1_R3_zero = 946; // input 1 range 3 calibration
		public const int AD1_R3_span = 947;
		public const int AD2_R0_zero = 948;	// input 2 range 0 calibration
		public const int AD2_R0_span = 949;
		public const int AD2_R1_zero = 950; // input 2 range 1 calibration
		public const int AD2_R1_span = 951;
		public const int AD2_R2_zero = 952; // input 2 range 2 calibration
		public const int AD2_R2_span = 953;
		public const int AD2_R3_zero = 954; // input 2 range 3 calibration
		public const int AD2_R3_span = 955;
		public const int AD3_R0_zero = 956;	// input 3 range 0 calibration
		public const int AD3_R0_span = 957;
		public const int AD3_R1_zero = 958; // input 3 range 1 calibration
		public const int AD3_R1_span = 959;
		public const int AD3_R2_zero = 960; // input 3 range 2 calibration
		public const int AD3_R2_span = 961;
		public const int AD3_R3_zero = 962; // input 3 range 3 calibration
		public const int AD3_R3_span = 963;
		/// <summary>
		/// The JMP standard zero and span pairs follow the per-range blocks. They are two registers
		/// per input, and the DAC outputs follow on at 970.
		/// </summary>
		public const int AD1_JMP_zero = 964; // input 1 JMP zero standard cal
		public const int AD1_JMP_span = 965;
		public const int AD2_JMP_zero = 966; // input 2 JMP zero standard cal
		public const int AD2_JMP_span = 967;
		public const int AD3_JMP_zero = 968; // input 3 JMP zero standard cal
		public const int AD3_JMP_span = 969;
		public const int DAC1_zero = 970; // output 1 zero JMP standard cal
		public const int DAC1_span = 971;
		public const int DAC2_zero = 972; // output 2 zero JMP standard cal
		public const int DAC2_span = 973;
		public const int CJ_trim = 974;		// cold junction compensation trimming offset
		/// <summary>
		/// The cal validity check spans two registers, 976 and 977, and cal_WR_req follows directly
		/// after them.
		/// </summary>
		public const int cal_valid = 976; // validity check for cal data
		public const int cal_valid1 = 977; // validity check for cal data
		public const int cal_WR_req = 978;	// request to write quick to PIC cal
		public const int cal_WR_zero = 979; // data to be written to zero for this range
		public const int cal_WR_span = 980; // data to be written to span for this range
		public const int AD1_TC = 981;		// TC type mode in which analog in 1 is operating
		public const int AD2_TC = 982;		// TC type mode in which analog in 2 is operating
		public const int AD3_TC = 983;		// TC type mode in which analog in 3 is operating
		public const int AD1_value = 984;	// calulated TC value in units of +++
		public const int AD2_value = 985;	// calulated TC value in units of +++
		public const int AD3_value = 986;	// calulated TC value in units of +++
		public const int Web_port_flag = 996; // Web port number change
		/// <summary>
		/// This offset is the first of a ten-word table that runs from 9110 to 9119. Nothing else
		/// may be placed in that range.
		/// </summary>
		public const int ADAM_offset1 = 9110; //9110-9119 10 word offset table for OG2 ADAM connection

		// AIB cold junction
		public const int AIB_CJ_trim1 = 9145; // AIB CJ manual offset
		public const int AIB_CJ_trim2 = 9146; 
		public const int AIB_CJ_trim3 = 9147; 
		public const int AIB_CJ_trim4 = 9148;
		public const int AIB_CJ_trim5 = 9149;
		// alarms at next set of addresses
		public const int Alarm1_ON_dly = 9150;
		public const int Alarm2_ON_dly = 9151; 
		public const int Alarm3_ON_dly = 9152;
		public const int Alarm1_con = 9153;
		public const int Alarm2_con = 9154;
		public const int Alarm3_con = 9155;
		// AIB cal data  copies of data writted to queue added V1.27 IOP
		public const int AIB_cal_action_copy = 9156; // 1 = write 2 = read V1.39.1
		public const int AIB_cal_stage_copy = 9157; // cal_stage V1.39.1
		public const int AIB_ave_count_copy = 9158; // average_count_V1.39.1
		public const int AIB_cal_request = 9159;
		public const int AIB_cal_mod = 9160;
		public const int AIB_cal_range = 9161;
		public const int AIB_cal_chans = 9162;
		public const int AIB_cal_target = 9163;
		public const int AIB_cal_enable = 9164;
		// calibration variables and reply data filled by AIB via queue
		public const int AIB_cal_err_ch1 = 9165;
		public const int AIB_cal_err_ch2 = 9166;
		public const int AIB_cal_err_ch3 = 9167;
		public const int AIB_cal_err_ch4 = 9168;
		public const int AIB_cal_err_ch5 = 9169;
		public const int AIB_cal_CJ_ave = 9170;// AIB cal diode average forwarded from AIB current CJ reading
		// calibration constants returned from AIB read calibration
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
		public const int AIB_EE_RD_CON = 9184; // bad name should be request not condition
		public const int AIB_zero_RD = 9185;
		public const int AIB_span_RD = 9186;
		public const int AIB_EE_WR_CON = 9187; // bad name should be request not condition
		public const int AIB_zero_WR = 9188;
		public const int AIB_span_WR = 9189;
		public const int AIB_EE_RD_temp = 9190;
		public const int AIB_EE_WR_temp = 9191;
		// AIB queue control
		public const int AIB_que_I = 9192; // next que pointer for preset
		public const int AIB_que_R = 9193; // next que pointer for reading
		public const int AIB_que_D = 9194; // next que pointer for deleting
		// queue status and error registers
		public const int que_0_status = 9195; // 0 or 1 pervasive que(AIB?)
		public const int que_A_status = 9196; // AIB queue overrun
		// general queue control
		public const int gen_que_I = 9197; //next gen que pointer for preset
		public const int gen_que_R = 9198; // next gen que poointer for reading
		public const int gen_que_D = 9199; // next gen que pointer for deleting

		// PIC register map
		public const int PIC_status = 0;
		public const int AD1_range = 1;
		public const int AD1_reading = 2;
		public const int AD2_range = 4;
		public const int AD2_reading = 5;
		public const int AD3_range = 7;
		public const int AD3_reading = 8;
		public const int DAC_Out1 = 10;
		public const int DAC_Out2 = 11;
		public const int thermistor = 12;
		public const int dig_status = 13; //reading on config pc
		public const int PT_relay = 14;
		// diode sensor support software (EEPROM)
		public const int EE_RD_CON = 15;
		public const int zero_RD = 16;
		public const int span_RD = 17;
		public const int EE_WR_CON = 18;
		public const int zero_WR = 19;
		public const int span_WR = 20;
		public const int EE_WR_temp = 22;
		// diagnostics and status
		public const int SPI_status = 28;
		// readings and autoranging control
		public const int PIC_update = 40;
		public const int PIC_update_max = 41;
		public const int PIC_SPI_old = 45;
		public const int PIC_SPI_status = 46;
		public const int PIC_diff_reset = 50;
		public const int PIC_therm_max = 51;
		public const int PIC_therm_min = 52;
		public const int PIC_therm_diff = 53;
		/// <summary>
		/// Each averaging block has max, min, diff, a buffer of five words and an average. For the
		/// thermistor that is buffer 54 to 58 and average 59, with AD1 to AD3 following the same
		/// layout at 60, 70 and 80.
		/// </summary>
		public const int PIC_therm_buf = 54;
		public const int PIC_therm_ave = 59;
		public const int PIC_AD1_max = 60;
		public const int PIC_AD1_min = 61;
		public const int PIC_AD1_diff = 62;
		public const int PIC_AD1_buf = 64;
		public const int PIC_AD1_ave = 69;
		public const int PIC_AD2_max = 70;
		public const int PIC_AD2_min = 71;
		public const int PIC_AD2_diff = 72;
		public const int PIC_AD2_buf = 74;
		public const int PIC_AD2_ave = 79;
		public const int PIC_AD3_max = 80;
		public const int PIC_AD3_min = 81;
		public const int PIC_AD3_diff = 82;
		public const int PIC_AD3_buf = 84;
		public const int PIC_AD3_ave = 89;
		public const int Adav_play = 90;
		// queue data offests 
		public const int q_AD1_set = 16;
		public const int q_AD2_set = 19;
		public const int q_AD3_set = 22;
		public const int q_DAC_out1 = 25;
		public const int q_DAC_out2 = 26;
		public const int q_PT_rly = 29;
		public const int q_RD_con = 30;
		public const int q_zero_RD = 31;
		public const int q_span_RD = 32;
		public const int q_WR_con = 33;
		public const int q_zero_WR = 34;
		public const int q_span_WR = 35;
		public const int q_WR_temp = 37;

		//VAC Services processor working area
		public const int VAC_com_stat = 0; // 32 bit status and 1 bit for each sensor
		/// <summary>
		/// Each gauge value is held as a mantissa and exponent pair in consecutive registers. Gauge
		/// n's mantissa is at 2*n, for example gauge 3 uses 6 and 7.
		/// </summary>
		public const int VAC_man_gage1 = 2; // gage 1 mantissa
		public const int VAC_exp_gage1 = 3; // gage 1 exponent
		public const int VAC_man_gage2 = 4; // gage 2 mantissa
		public const int VAC_exp_gage2 = 5; // gage 2 exponent
		public const int VAC_man_gage3 = 6; // gage 3 mantissa
		public const int VAC_exp_gage3 = 7; // gage 3 exponent
		public const int VAC_man_gage4 = 8; // gage 4 mantissa
		public const int VAC_exp_gage4 = 9; // gage 4 exponent
		public const int VAC_gage_type1 = 10; // type of gage 1 type code
		public const int VAC_gage_type2 = 11; // type of gage 2 type code
		public const int VAC_gage_type3 = 12; // type of gage 3 type code
		public const int VAC_gage_type4 = 13; // type of gage 4 type code
		public const int VAC_relay_ST = 14; // vacuum gages relay outout status

		//Vacuum Processor
		public const int VAC_gage_unit1 = 15; // unit selected for this gage
		public const int VAC_gage_unit2 = 16; // unit selected for this gage
		public const int VAC_gage_unit3 = 17; // unit selected for this gage
		public const int VAC_gage_unit4 = 18; // unit selected for this gage

		// AIB ext registers that enable access to other internal values
		public const int AIB_TC_ext1_T1 =40; //Temp 
		public const int AIB_TC_ext1_E1= 41; // EMF

		public const int AIB_TC_ext1_T2 =42;
		public const int AIB_TC_ext1_E2= 43;

		public const int AIB_TC_ext1_T3 =44;
		public const int AIB_TC_ext1_E3= 45;

		public const int AIB_TC_ext1_T4 =46;
		public const int AIB_TC_ext1_E4= 47;

		public const int AIB_TC_ext1_T5 =48;
		public const int AIB_TC_ext1_E5= 49;

		public const int AIB_TC_ext1_T6 =50;
		public const int AIB_TC_ext1_E6= 51;

		public const int AIB_TC_ext1_T7 =52;
		public const int AIB_TC_ext1_E7= 53;

		public const int AIB_TC_ext1_T8 =54;
		public const int AIB_TC_ext1_E8= 55;

		public const int AIB_TC_ext1_T9 =56;
		public const int AIB_TC_ext1_E9= 57;

		public const int AIB_TC_ext1_T10 =58;
		public const int AIB_TC_ext1_E10= 59;


		public const int AIB_TC_ext2_T1 =60; //Temp 
		public const int AIB_TC_ext2_E1= 61; // EMF

		public const int AIB_TC_ext2_T2 =62;
		public const int AIB_TC_ext2_E2= 63;

		public const int AIB_TC_ext2_T3 =64;
		public const int AIB_TC_ext2_E3= 65;

		public const int AIB_TC_ext2_T4 =66;
		public const int AIB_TC_ext2_E4= 67;

		public const int AIB_TC_ext2_T5 =68;
		public const int AIB_TC_ext2_E5= 69;

		public const int AIB_TC_ext2_T6 =70;
		public const int AIB_TC_ext2_E6= 71;

		public const int AIB_TC_ext2_T7 =72;
		public const int AIB_TC_ext2_E7= 73;

		public const int AIB_TC_ext2_T8 =74;
		public const int AIB_TC_ext2_E8= 75;

		public const int AIB_TC_ext2_T9 =76;
		public const int AIB_TC_ext2_E9= 77;

		public const int AIB_TC_ext2_T10 =78;
		public const int AIB_TC_ext2_E10= 79;

		public const int AIB_TC_ext3_T1 =80; //Temp 
		public const int AIB_TC_ext3_E1= 81; // EMF

		public const int AIB_TC_ext3_T2 =82;
		public const int AIB_TC_ext3_E2= 83;

		public const int AIB_TC_ext3_T3 =84;
		public const int AIB_TC_ext3_E3= 85;

		public const int AIB_TC_ext3_T4 =86;
		public const int AIB_TC_ext3_E4= 87;

		public const int AIB_TC_ext3_T5 =88;
		public const int AIB_TC_ext3_E5= 89;

		public const int AIB_TC_ext3_T6 =90;
		public const int AIB_TC_ext3_E6= 91;

		public const int AIB_TC_ext3_T7 =92;
		public const int AIB_TC_ext3_E7= 93;

		public const int AIB_TC_ext3_T8 =94;
		public const int AIB_TC_ext3_E8= 95;

		public const int AIB_TC_ext3_T9 =96;
		public const int AIB_TC_ext3_E9= 97;

		public const int AIB_TC_ext3_T10 =98;
		public const int AIB_TC_ext3_E10= 99;


		// channel set to specific values
		public const int AIB_TC1 = 0;
		public const int AIB_CJ1 = 40;
		public const int AIB_COM_STAT1 = 48;
		public const int AIB_off_enable = 59;
		public const int AIB_IN_type1 = 60;

		public const int AIB_CJ_IN1 = 0;
		public const int AIB_ver1 = 40;

		/// <summary>
		/// Cal_backA and Cal_backB share identical offsets because each applies to its own area.
		/// </summary>
		public const int Cal_backA_flag = 50;
		public const int Cal_backA_type1 = 60;
		public const int Cal_backB_flag = 50;
		public const int Cal_backB_type1 = 60;
	}
}
