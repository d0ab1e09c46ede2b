using System;
using System.Runtime.Serialization.Formatters.Binary;


namespace BrasaTec.Instrument
{
	public partial class BrasaTec9205 : InstrumentBase
	{
		public const int MY_ID = 9205;

		/// <summary>
		/// Also the size of the instrument table. tc_count holds the same value, 25, but the two
		/// are kept separately, so changing one does not change the other.
		/// </summary>
		public const int num_inst = 25; //Maximum number of instruments the 9205 can have

		/// <summary>
		/// These small numbers (11 to 32) share the range of the setup register addresses below:
		/// Televac and No_tune_pts are both 11, and PLC and IN1_DP are both 20. Because of this, a
		/// bare int cannot show which meaning a caller has in mind.
		/// </summary>
		public const int Televac = 11;
		public const int AIB_instA = 12;
		public const int Cal_backA = 13;
		public const int QDAC_base = 19;
		/// <summary>
		/// PLC and PLCR have the same value, 20, so either name selects the same entry. PLCW and
		/// PLCW2 follow it at 21 and 22.
		/// </summary>
		public const int PLC = 20;
		public const int PLCR = 20;
		public const int PLCW = 21;
		public const int PLCW2 = 22;
		public const int PIC = 26;
		public const int INPUT_EVENTS = 32;
		public const int OUTPUT_EVENTS = 16;
		public const int rel_no = 0; //number of relays the instrument has
		/// <summary>
		/// Each port has a baud and mode pair, with the baud at the lower address and the mode at
		/// the next one. Port A breaks the 1 to 10 run and sits at 216/217.
		/// </summary>
		public const int baudC = 1;//port C (optional)communications baud rate  9600
		public const int modeC = 2;

		public const int baudD = 3;//baud rate used to communicate with the external network 9600
		public const int modeD = 4;

		public const int baudB = 5;//baud rate used to communiate to the Aux in Box or Aux Out Box
		public const int modeB = 6;

		public const int baudF = 7;//serial port F rate
		public const int modeF = 8;

		public const int baudE = 9;//baud rate of modE
		public const int modeE = 10;

		public const int No_tune_pts = 11;//number of points allowed in initial tune

		public const int PVT_Type = 12;//select cascade or master trac(calculated slve)

		public const int cascade_mode = 13;//select cascade or slave mode

		public const int our_addr = 14;//instruemt address
		public const int degree = 15;//type in degress C or degrees F ( 0 = F )

		/// <summary>
		/// Each analog input uses a block of five: type, filter time, initial scale, full scale and
		/// decimal places. IN2 starts 5 above IN1 and IN3 starts 5 above IN2, so input n begins at
		/// 16 + 5*(n-1).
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

		public const int CC_SP_LL = 32;//lower setpoint limitd on CC mode
		public const int CC_SP_UL = 33;//upper setpoint limit on CC mode; accepted range -9999 through 9999
		public const int CC_LR_end = 34;
		public const int CC_UR_end = 35;

		public const int Alarm_polarity = 36; //enables normal or inverted alarm operation relay operation

		/// <summary>
		/// Each alarm takes three addresses (setpoint, type, hysteresis), starting at 37, 40 and
		/// 43. Their ON delays are at 9150 to 9152, and their _con values are at 9153 to 9155.
		/// </summary>
		public const int Alarm1_setpt = 37;	
		public const int Alarm1_type = 38;
		
		public const int Alarm1_hys = 39;
		public const int Alarm2_setpt = 40;

		public const int Alarm2_type = 41;
		
		public const int Alarm2_hys = 42;
		public const int Alarm3_setpt = 43;
		
		public const int Alarm3_type = 44;
		public const int Alarm3_hys = 45;

		/// <summary>
		/// The three loops use the same five-field layout at a stride of 5. For example, Sec_Reset
		/// = Reset + 5 = 52, and Thrd_Reset = Reset + 10 = 57.
		/// </summary>
		public const int Prop_band = 46;//PID parameters
		public const int Reset = 47;         // accepted range for all loops 0 to 100; units are resets per minute; valid if proportional band is not 0
		public const int Rate = 48;              // accepted range for all loops 0 to 100; units are minutes; valid if proportional band is not 0
		public const int Cycle_time = 49;
		public const int Control_out = 50;

		public const int Sec_Prop_band = 51;//PID parameters
		public const int Sec_Reset = 52;
		public const int Sec_Rate = 53;
		public const int Sec_Cycle_time = 54;
		public const int Sec_Control_out = 55;

		public const int Thrd_Prop_band = 56;//PID parameters
		public const int Thrd_Reset = 57;
		public const int Thrd_Rate = 58;
		public const int Thrd_Cycle_time = 59;
		public const int Thrd_Control_out = 60;

		public const int PIC_Que_status = 61;


		public const int BO_time = 62;//burn off time (for LCD display)
		public const int BO_rec_wait = 63;//burnoff recovery wait time
		public const int BO_interval = 64;//time between burnoffs
		public const int BO_min_MV = 65;//minimum reading during burnoff ie. crossover indicator
		public const int BO_max_TC = 66;//maximum value read during burnoff

		public const int DAC1_assign = 67;// read remote value
		public const int AOut1_off = 68;
		public const int AOut1_rng = 69;

		public const int DAC2_assign = 70;//read remote value
		public const int AOut2_off = 71;
		public const int AOut2_rng = 72;

		public const int FT_logic_enable = 73;//used to tell if web pages enabled

		public const int WEB_CH_enable = 83;//disable or enable modE changes to setpoint value


		public const int Relay1_assign = 84;
		public const int Relay2_assign = 85;
		public const int Relay3_assign = 86;
		public const int Relay4_assign = 87;
		public const int Relay5_assign = 88;
		public const int Relay6_assign = 89;
		public const int Relay7_assign = 90;
		public const int Relay8_assign = 91;


		public const int Dig_IN_usage = 98;

		public const int PROG24_size = 99;

		/// <summary>
		/// The recipe block starts here and has 24 spaces, covering 100 to 123, so it ends just
		/// before PV_man at 124. recipe_steps holds that same count of 24.
		/// </summary>
		public const int prog_loop_data1 = 100;//24 spaces each one a recipe component
		//time, ramp rate,start setpt,end_setpt,step,cycles,jump_prog ,end)tune,sec_inst,start_gas,mid_gas,end_gas,evt,temperature_compensated_ramp_rate





		//*************************Operating Parameters*********************	

		public const int PV_man = 124;//mantissa of PV value
		/// <summary>
		/// PV_man and PV_expo are read together as a mantissa and exponent pair. PV_DP separately
		/// holds the decimal places for Process_var.
		/// </summary>
		public const int PV_expo = 125;//exponent of PV value
		public const int Process_var = 126;//actual process variable value (read only in computer mode )
		public const int PV_DP = 127;//decimal points in PV value
		/// <summary>
		/// When degree is 0 (degrees F) and the input is a thermocouple, this value is ten times
		/// the reading. For example, 1500.0 F is returned as 15000.
		/// </summary>
		public const int Setpoint = 128;//the current instrument setpoint
		//if the thermocouple input is in F then the value on call will be x10
		public const int auto_man = 129;//auto/manual control bit  1 = auto
		public const int output_percent = 130;//control outupt when dual PID is active (read only)

		//*************Operating Parameters Sec******************
		public const int Sec_Process_var = 131;//secondary variable value 
		public const int Sec_PV_DP = 132;//decimal points in secondary variable value
		public const int Sec_Setpoint = 133;//the current secondary instrument setpoint 
		public const int Sec_auto_man = 134;//secondary auto/man control
		public const int Sec_output_percent = 135;//duty cycle of secondary control output

		//*************Operating Parameters Third******************
		public const int Thrd_Process_var = 136;//secondary variable value 
		public const int Thrd_PV_DP = 137;//decimal points in secondary variable value
		public const int Thrd_Setpoint = 138;//the current secondary instrument setpoint 
		public const int Thrd_auto_man = 139;//secondary auto/man control
		public const int Thrd_output_percent = 140;//duty cycle of secondary control output


		public const int Alarm_word = 141;//alarm bit 

		//************Various things**************************
		public const int CO_factor = 142;
		public const int H_factor = 143;

		//Probe Values
		public const int Probe_MV = 144;
		public const int Probe_temperature = 145;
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
		public const int PT_quick = 162;



		// Hydrogen
		public const int Process_var_calc = 170;//chamber temperature passed to 9200 for H2 calc
		public const int INT_EVT_IN = 175;
		public const int INT_EVT_RLY = 176;
		public const int CJ_temperature = 177;

		public const int Hydrogen = 179;//actual hydrogen value

		//NEW END OF RUN  EVENT
		public const int EVT_one_cntr = 183;//used to flip bit at end of the last step
		public const int EVT_one_CNTS = 184;//

		public const int Event_Time = 185;
		/// <summary>
		/// This has no link by address to Event_Time at 185. Code that reads milliseconds must use
		/// 880, not an offset from 185.
		/// </summary>
		public const int Event_Time_MS = 880; // Lib 2.0.0.1

		public const int error_page = 186;//number of internal errors since last '/Z' command
		public const int com_stat = 187;//shows current state of port D
		public const int System_error = 199;//system error value.

		// 2nd Bank of analog Outs
		public const int DAC3_assign = 201;//AO3 variable assignment
		/// <summary>
		/// The offset accepts 0 to 1000, but the range accepts only 1 to 1000. Zero is therefore
		/// not a valid range, although it is a valid offset. AO3 to AO6 use triples starting at
		/// 201, 204, 207 and 210.
		/// </summary>
		public const int AOut3_off = 202;//AO3 zero value (0 to 1000)
		public const int AOut3_rng = 203;//AO3 range (1 to 1000)
		public const int DAC4_assign = 204;//AO4 variable assignment
		public const int AOut4_off = 205;//AO4 zero value (0 to 1000)
		public const int AOut4_rng = 206;//AO4 range (1 to 1000)
		public const int DAC5_assign = 207;//AO5 variable assignment
		public const int AOut5_off = 208;//AO5 zero value (0 to 1000)
		public const int AOut5_rng = 209;//AO5 range (1 to 1000)
		public const int DAC6_assign = 210;//AO6 variable assignment
		public const int AOut6_off = 211;//AO6 zero value (0 to 1000)
		public const int AOut6_rng = 212;//AO6 range (1 to 1000)

		public const int COF_use_tbl = 214;//allows for a user defined correction factor table
		public const int COF_restore = 215;//restore default table

		public const int baudA = 216;//port A (standard easyZone) communications
		public const int modeA = 217;

		/// <summary>
		/// Each loop uses four addresses here (preset, low limit, high limit, mode): 220, 224 and
		/// 228.
		/// </summary>
		public const int integral_preset = 220;
		public const int Control_low_limit = 221;
		public const int Control_high_limit = 222;
		public const int Control_mode = 223; //dual reverse, single reverse, dual direct, single direct

		public const int Sec_integral_preset = 224;
		public const int Sec_Control_low_limit = 225;
		public const int Sec_Control_high_limit = 226;
		public const int Sec_Control_mode = 227;

		public const int Thrd_integral_preset = 228;
		public const int Thrd_Control_low_limit = 229;
		public const int Thrd_Control_high_limit = 230;
		public const int Thrd_Control_mode = 231;

		//****************** INTERNAL VARIABLES ********************
		public const int PROBE_test = 233;	//PROBE test
		public const int DAC_out1 = 234;	//test analog out 1
		public const int DAC_out2 = 235;	//test analog out 2
		public const int AD1_set_range = 236;	//set range to be calibrated
		public const int AD2_set_range = 237;
		public const int AD3_set_range = 238;
		public const int cal_port = 239;	//port sending calibration commands
		public const int cal_enable = 240;	//Unit is in calibration mode
		public const int cal_F_man = 241;	//Calibration factor and exponent
		public const int cal_F_expo = 242;	//Calibration factor and exponent
		public const int cal_request = 243;	//Keep track of factory commands

		public const int PB_MV_U = 246;
		public const int PB_TC_U = 247;
		public const int H2_com_stat = 248;	//BTI P2 
		/// <summary>
		/// This has the same address as H2_com_stat, 248. Reading either name returns the same
		/// register.
		/// </summary>
		public const int Tele_com_stat = 248;// //BTZ J2 of first TC
		public const int PIC_com_stat = 249;//BTV J2 primary PIC port FO
		public const int Inst_SU = 250;//BTW secondary instrument port 9A (optional input & OSL)

		/// <summary>
		/// Each loop name is given 10 addresses (340, 350, 360, 370). A name longer than that space
		/// would run into the next one.
		/// </summary>
		public const int PVT_name = 340;		//"MASTER"	(never changes in C-Trac)
		public const int PV1_name = 350;		//
		public const int PV2_name = 360;		//
		public const int PV3_name = 370;		//

		/// <summary>
		/// Each passcode takes 3 addresses. The P set is at 400 to 406 and the plain set follows at
		/// 409 to 415.
		/// </summary>
		public const int PO_acc1P = 400;//SW9200 Passcode
		public const int PO_acc2P = 403;//SW9200 Passcode
		public const int PO_acc3P = 406;//SW9200 Passcode

		public const int PO_acc1 = 409;//SW9200 Passcode
		public const int PO_acc2 = 412;//SW9200 Passcode
		public const int PO_acc3 = 415;//SW9200 Passcode



		public const int pass_code = 442;//pass number for accessing configurator



		public const int ser_num = 444;
		/// <summary>
		/// The serial number is read at 444 and written at 453, so writes and reads use different
		/// addresses.
		/// </summary>
		public const int ser_num_write = 453;//8 byte  SERIAL NUMBER


		/// <summary>
		/// Each PID uses a group of 5, with the state 4 above SW_1: 460/464, 465/469 and 470/474.
		/// </summary>
		public const int PID_1_SW_1 = 460;//mask 1 PID2
		public const int PID_1_SW_2 = 461;//mask 2 PID2
		public const int PID_1_state = 464;//state PID2

		public const int PID_2_SW_1 = 465;//mask 1 PID2
		public const int PID_2_SW_2 = 466;//mask 2 PID2
		public const int PID_2_state = 469;//state PID2

		public const int PID_3_SW_1 = 470;//mask 1 PID3
		public const int PID_3_SW_2 = 471;//mask 2 PID3
		public const int PID_3_state = 474;//state PID3

		public const int TC_CK_SRC = 475;//TC_B used for global mV correction..
		public const int TC_CK_BND = 476;//  can not be used as die check
		public const int TC_CK_OFF2 = 477;//2nd Die Check Allowed TC Deviation
		public const int TC_CK_OFF3 = 478;//3rd Die Check Allowed TC Deviation

		public const int Televac_delay = 479;//PIC initialization delay for the first TC board

		public const int tune_PID_PB_UD = 480;//PID value from unstable scheme up SP jump tune
		public const int tune_PID_Reset_UD = 481;
		public const int tune_PID_Rate_UD = 482;

		public const int tune_PID_PB_CD = 483;//PID value from closeout scheme up SP jump tune
		public const int tune_PID_Reset_CD = 484;
		public const int tune_PID_Rate_CD = 485;

		public const int tune_PID_PB_OD = 486;//PID value from oscillate (critical damping) scheme up SP jump tune
		public const int tune_PID_Reset_OD = 487;
		public const int tune_PID_Rate_OD = 488;

		public const int tune_PI_PB = 489;
		public const int tune_PI_Reset = 490;

		public const int LP_SP_LL = 491;//Lo power lower SP limit
		public const int LP_SP_UL = 492;
		public const int Sec_LP_SP_LL = 493;
		public const int Sec_LP_SP_UL = 494;
		public const int Thrd_LP_SP_LL = 495;
		public const int Thrd_LP_SP_UL = 496;

		public const int mode_250 = 497;//enables/disables the 250 command//resend 250 crystal string
		/// <summary>
		/// This counter goes with mode_250, which resends its string every 30 commands.
		/// </summary>
		public const int mode_250_tmr = 498;	// every 30 commands.
		public const int system_err_tmr = 499;

		/// <summary>
		/// The year holds two digits only (0 to 99).
		/// </summary>
		public const int tm_year = 514;// year (0 - 99)
		public const int tm_mon = 515;// Month (1 - 12)
		public const int tm_mday = 516;// Day (1 - 31)
		public const int tm_wday = 517;// Day of week
		public const int tm_hour = 518;// Hour (0 - 23)
		public const int tm_min = 519;// Minute (0 - 59)
		public const int tm_sec = 520;// Second (0 - 59)

		//AIB based com_stats
		public const int COM_statX = 550; //+ Index * 10, where index = 0 Televac, 1 VAC, 2 AIB

		public const int TCR_band = 631;	//T/C Fault Recorovery variables
		public const int TCR_delay = 632;
		public const int TCR_timer = 633;
		public const int TCR_AL_con = 634;
		public const int TCR_TC_sel = 635;
		public const int TCR_ALM_LED = 636;
		public const int TCR_TCS_mode = 637;
		public const int TCR_Old_state = 638;
		public const int TCR_New_state = 639;

		public const int OSL_gain1 = 640;//Soft Limit Gain Reduction Variables
		public const int OSL_gain2 = 641;
		public const int OSL_gain3 = 642;

		/// <summary>
		/// Each input uses four consecutive soft-limit values (TP1 SP/FV, then TP2 SP/FV). IN1
		/// starts at 646, IN2 at 650 and IN3 at 654. The SLA, SLB and SLC notes below refer to
		/// these addresses.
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

		public const int Inst_calc_enable = 659;//BTE0 secondary value tuple to calculate the primary
		public const int IN1_value = 700;
		public const int IN2_value = 701;
		public const int IN3_value = 702;
		/// <summary>
		/// Each float is given two addresses, so AD2_Float is 706 and not 705.
		/// </summary>
		public const int AD1_Float = 704;
		public const int AD2_Float = 706;
		public const int AD3_Float = 708;

		//flow meter inputs
		//flag 1 = 9200 can use calc input otherwise 0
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

		public const int web_pnum = 741;//web memory number mantissa
		public const int web_pnum1 = 742;
		public const int web_pnum2 = 743;
		public const int web_pnum3 = 744;

		//compensation values for co2 and methane
		// Sensor 1 =  10 * Percent compensation  
		public const int CO_comp = 745;
		public const int CO2_comp = 746;
		public const int CH4_comp = 747;

		//******** Variables used during Tuning ***************
		public const int tune_ptr = 824;
		public const int tune_act = 825;
		public const int tune_stage = 826;
		public const int tune_KU = 827;
		public const int tune_PU = 828;
		public const int tune_delta = 829;

		public const int IN1_OFFSET = 830;
		public const int IN2_OFFSET = 831;
		public const int IN3_OFFSET = 832;

		//******** Variables used in Soft Limits *****************
		// SLA uses IN1_TP1_SP, IN1_TP1_FV, IN1_TP2_SP, and IN1_TP2_FV
		// SLB uses IN2_TP1_SP, IN2_TP1_FV, IN2_TP2_SP, and IN2_TP2_FV
		// SLC uses IN3_TP1_SP, IN3_TP1_FV, IN3_TP2_SP, and IN3_TP2_FV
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


		public const int PLCMyNode = 860;//data repordwrite node ID
		public const int PLCNode = 861;//data read-write node ID       
		public const int PLCTbl = 862;//data read-write byte address
		public const int PLC_IMD_V = 863;//indirect bit for PLCTbl
		public const int PLCnum2rd = 865;//PLC VAR to READ

		public const int PLCnum2wr = 866;//PLC VAR to Write
		public const int PLCTblOfstWrx = 867;
		public const int PLCnum2wrx = 868;


		public const int SL_Map_EN = 869;//enables/disables the 600/250 ptr



		public const int Adav_security = 872;

		public const int open_TC1 = 882;//check open TC
		public const int open_TC2 = 883;//check open TC
		public const int open_TC3 = 884;//check open TC


		public const int Input1_err = 886;//input status values
		public const int Input2_err = 887;//input status values
		public const int Input3_err = 888;//input status values
		public const int cal_diff = 890;//storage for 600 detect forward travel



		//calc task failed
		public const int cal_target = 892;//gets set to calc task value to be skipped
		/// <summary>
		/// 0xFF means skip, and 0xAA or 0xBB means restart. Other values are not assigned a meaning
		/// here.
		/// </summary>
		public const int cal_command = 894;//FF if should skip..AA and BB if restarting
		public const int cal_stage = 895;
		public const int cal_count = 896;
		public const int cal_dly_tmr = 897;
		public const int calc_task_seq = 899;//sequence for calc task
		public const int product_ID = 900;
		public const int err_log = 901;

		public const int Hacker = 905;

		public const int Web_code0 = 906;//Web Pass code
		public const int Web_code1 = 907;
		public const int currSession = 908;//Web interface number 1 to 5


		public const int Set_Fact_Def = 909;//put in factory defaults





		/// <summary>
		/// The address, mask and gateway are each given four consecutive addresses (914, 918, 922).
		/// </summary>
		public const int IP_addr = 914;
		public const int IP_mask = 918;

		public const int IP_gate = 922;
		public const int modE_timer = 927;

		//modE serial port timers
		public const int modE_timer1 = 928;
		public const int modE_timer2 = 929;
		public const int server_states = 930;

		//Calibration Data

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
		public const int CJ_trim = 974;

		// BTV DSL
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

		public const int Web_port_flag1 = 996;
		public const int Web_port_flag2 = 997;
		public const int Web_port_flag3 = 998;
		public const int Web_port_flag4 = 999;

		public const int Slave_instrument_data = 1000;//600


		public const int Inst_calc = 4000;//calc value

		// Variables to 3500
		public const int PIC_status = 3500;//PIC status value (see enumerations)
		/// <summary>
		/// The range and reading repeat at a stride of 3 (3501, 3504, 3507). This leaves one
		/// unnamed address after each reading.
		/// </summary>
		public const int AD1_range = 3501;
		public const int AD1_reading = 3502;
		public const int AD2_range = 3504;
		public const int AD2_reading = 3505;
		public const int AD3_range = 3507;
		public const int AD3_reading = 3508;
		public const int DAC_Out1 = 3510;
		public const int DAC_Out2 = 3511;
		public const int thermistor = 3512;

		public const int dig_status = 3513;
		public const int PT_relay = 3514;
		public const int EE_RD_CON = 3515; //EEPROM READ FROM CONTROLLER
		public const int zero_RD = 3516;	//Zero Value read from 9150
		public const int span_RD = 3517;	//Span Value read from 9150
		public const int EE_WR_CON = 3518; //EEPROM WRITE TO 9150
		public const int zero_WR = 3519;	//Zero Value to write to 9150
		public const int span_WR = 3520;	//Span Value to write to 9150
		public const int EE_WR_temp = 3522;	//TEMP VALUE
		public const int SPI_status = 3528;

		public const int SL_RT_enable1 = 3531;	//SL RateTrol enable
		public const int SL_RT_enable2 = 3532;
		public const int SL_RT_enable3 = 3533;

		public const int SL_RT_offset1 = 3534;	//SL Offset value for SoftLimit Ratetrol
		public const int SL_RT_offset2 = 3535;
		public const int SL_RT_offset3 = 3536;

		public const int SL_RT_delay1 = 3537;	//SL Delay value for SoftLimit Ratetrol
		public const int SL_RT_delay2 = 3538;
		public const int SL_RT_delay3 = 3539;

		public const int PIC_update = 3540;//time since last communication with PIC
		public const int PIC_update_max = 3541;//largest time since last communication with PIC
		public const int PIC_SPI_old = 3545;//count of old PIC spi packets from PICtoANA task
		public const int PIC_SPI_status = 3546; //bit mapped bad packet reasons

		public const int PIC_diff_reset = 3550;//max diff ever in PIC A/D averages...
		public const int PIC_therm_max = 3551;//thermistor max
		public const int PIC_therm_min = 3552; //thermistor min
		public const int PIC_therm_diff = 3553;//longest time between their consecutive packets
		/// <summary>
		/// The buffer takes five addresses (3554 to 3558) before the average at 3559. Each PIC A/D
		/// channel uses a block of 10 starting at 3560, 3570 and 3580.
		/// </summary>
		public const int PIC_therm_buf = 3554;//last reading                                  
		public const int PIC_therm_ave = 3559;//averaged val..normlly updated            
		public const int PIC_AD1_max = 3560;   //analog ch 1 max
		public const int PIC_AD1_min = 3561;  //min 
		public const int PIC_AD1_diff = 3562; //time diff
		public const int PIC_AD1_buf = 3564; //latest
		public const int PIC_AD1_ave = 3569; //ave

		public const int PIC_AD2_max = 3570;   //analog ch 2 max
		public const int PIC_AD2_min = 3571;  //min 
		public const int PIC_AD2_diff = 3572; //time diff
		public const int PIC_AD2_buf = 3574; //latest
		public const int PIC_AD2_ave = 3579; //ave

		public const int PIC_AD3_max = 3580;   //analog ch 3 max
		public const int PIC_AD3_min = 3581;  //min 
		public const int PIC_AD3_diff = 3582; //time diff
		public const int PIC_AD3_buf = 3584; //latest
		public const int PIC_AD3_ave = 3589; //ave

		public const int Adav_play = 3590;

		// Variables to 2300

		public const int VAC_com_stat = 2000; // from VACtoAnalog
		/// <summary>
		/// Each gauge value is a mantissa at an even address with its exponent at the next odd
		/// address. Gauge n's mantissa is at 2000 + 2n.
		/// </summary>
		public const int VAC_man_gage1 = 2002; // Sensor #1 Mantissa
		public const int VAC_exp_gage1 = 2003; // Sensor #1 Exponent
		public const int VAC_man_gage2 = 2004; // Sensor #2 Mantissa
		public const int VAC_exp_gage2 = 2005; // Sensor #2 Exponent
		public const int VAC_man_gage3 = 2006; // Sensor #3 Mantissa
		public const int VAC_exp_gage3 = 2007; // Sensor #3 Exponent
		public const int VAC_man_gage4 = 2008; // Sensor #4 Mantissa
		public const int VAC_exp_gage4 = 2009; // Sensor #4 Exponent
		public const int VAC_gage_type1 = 2010; // Represents the Sensor's Type
		public const int VAC_gage_type2 = 2011;
		public const int VAC_gage_type3 = 2012;
		public const int VAC_gage_type4 = 2013;
		public const int VAC_relay_ST = 2014; // Tells whether we have enabled the VAC cals or not
		public const int VAC_gage_unit1 = 2015; // Sensor #1 Unit
		public const int VAC_gage_unit2 = 2016; // Sensor #2 Unit
		public const int VAC_gage_unit3 = 2017; // Sensor #3 Unit
		public const int VAC_gage_unit4 = 2018; // Sensor #4 Unit


		//*************   Variables to 2200   ******************
		public const int AIB_TC_ext1_T1 = 2040; //10 entries each for External TCs 1, 2, and 3
		public const int AIB_TC_ext1_E1 = 2041;		// Mantissa is in T, Exponent is in E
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
		public const int AIB_TC_ext1_E10 = 2059;	//We can track up to 10 entries per TC

		public const int AIB_TC_ext2_T1 = 2060;		// Mantissa is in T, Exponent is in E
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
		public const int AIB_TC_ext2_E10 = 2079;  //We can track up to 10 entries per TC

		public const int AIB_TC_ext3_T1 = 2080;		// Mantissa is in T, Exponent is in E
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
		public const int AIB_TC_ext3_E10 = 2099;  //We can track up to 10 entries per TC

		// Variables based to 3060
		public const int DW9205_furn_Q_SP = 2906;

		// AGA Calculations (Var 2910-2939)
		public const int DW9205_furn_Q_PV = 2913;
		// AGA Q PV (Calc result)
		public const int ENDO_flow_setpt = 2914;
		// Endo Setpt (wrote by PLC, used by Parser)
		public const int ENDO_flow_actual = 2915;
		// Endo Actual (written by PLC Poll, read by Parser)
		public const int NH3_flow_setpt = 2916;
		public const int NH3_flow_actual = 2917;
		public const int N2_flow_setpt = 2918;
		public const int N2_flow_actual = 2919;
		public const int METH_flow_setpt = 2920;
		public const int METH_flow_actual = 2921;
		public const int NatGas_flow_actual = 2922;
		public const int Air_add_flow_actual = 2923;

		public const int Quench_time_setpt = 2924;
		public const int Quench_time_actual = 2925;
		public const int Quench_speed_setpt = 2926;
		public const int Quench_speed_actual = 2927;
		public const int Drain_time_setpt = 2928;
		public const int Drain_time_actual = 2929;
		public const int Top_cool_ENDO_flow_setpt = 2930;
		public const int Top_cool_ENDO_flow_actual = 2931;
		public const int Top_cool_N2_flow_setpt = 2932;
		public const int Top_cool_N2_flow_actual = 2933;
		public const int FNC_NH3_flow_setpt = 2934;
		public const int FNC_NH3_flow_actual = 2935;
		public const int Top_cool_time_setpt = 2936;
		public const int Top_cool_time_actual = 2937;

		// 600 Event and Alarm Variables, VaraibleAssignments (Vars 2950-2990)
		public const int PLC_EVTS_actual0 = 2961; // Output Event Packet 0
		public const int PLC_EVTS_actual1 = 2962; // Output Event Packet 1
		public const int PLC_EVTS_actual2 = 2963; // Output Event Packet 2

		public const int PLC_EVTS_input0 = 2964; // Input Event Packet 0 - ReadOnly
		public const int PLC_EVTS_input1 = 2965; // Input Event Packet 1 - ReadOnly

		public const int PLC_Alarms1 = 2986; // Alarm Packet 0
		public const int PLC_Alarms2 = 2987; // Alarm Packet 1
		public const int PLC_Alarms3 = 2988; // Alarm Packet 2
		public const int PLC_Alarms4 = 2989; // Alarm Packet 3
		public const int PLC_Alarms5 = 2990; // Alarm Packet 4
		public const int PLC_Alarms6 = 2991; // Alarm Packet 5
		public const int PLC_Alarms7 = 2992; // Alarm Packet 6
		public const int PLC_Alarms8 = 2993; // Alarm Packet 7
		public const int PLC_Alarms9 = 2994; // Alarm Packet 8
		public const int PLC_Alarms10 = 2995; // Alarm Packet 9

		public const int PLC_dog_word = 2996;

		// Need PLC_Statusx vars for 600
		public const int PLC_Status1 = 2986; // Alarm Packet 0
		public const int PLC_Status2 = 2987; // Alarm Packet 1

		// Variable List 3000-3075, Writeable (MODE_COM == 0x5A)
		public const int wDW9205_furn_TC_SP = 3000;
		public const int wDW9205_furn_TC_PV = 3001;
		public const int wDW9205_furn_TC_OP = 3002;

		public const int wDW9205_furn_PC_SP = 3003;
		public const int wDW9205_furn_PC_PV = 3004;
		public const int wDW9205_furn_PC_OP = 3005;

		public const int wDW9205_furn_Q_SP = 3006;
		public const int wDW9205_furn_Q_PV = 3007;

		/// <summary>
		/// The flow and time setpoints here are two addresses apart (3008, 3010 and so on), so the
		/// odd addresses between them are left unnamed.
		/// </summary>
		public const int wENDO_flow_setpt = 3008;
		public const int wNH3_flow_setpt = 3010;
		public const int wN2_flow_setpt = 3012;
		public const int wMETH_flow_setpt = 3014;

		public const int wQuench_time_setpt = 3018;
		public const int wQuench_speed_setpt = 3020;
		public const int wDrain_time_setpt = 3022;

		public const int wTop_cool_ENDO_flow_setpt = 3024;
		public const int wTop_cool_N2_flow_setpt = 3026;
		public const int wFNC_NH3_flow_setpt = 3028;
		public const int wTop_cool_time_setpt = 3030;

		// RCS
		public const int RCS_select = 3036;

		public const int RCS_C_dev = 3037;
		public const int RCS_C_time = 3038;
		public const int RCS_int_PC = 3039;
		public const int RCS_int_MV = 3040;
		public const int RCS_int_TC = 3041;
		public const int RCS_int_COF = 3042;
		public const int RCS_ext_PC = 3043;
		public const int RCS_ext_MV = 3044;
		public const int RCS_ext_TC = 3045;
		public const int RCS_ext_COF = 3046;
		public const int RCS_alarm = 3047;

		/// <summary>
		/// Select the program here, then send the run variables, then set this back to 0.
		/// </summary>
		public const int SPP_prognum = 3050; // SPP program to be selected for run, after RUn send of vars, set to 0 for SPP.
		public const int SPP_progstep = 3051;
		public const int SPP_step_rem = 3052;
		/// <summary>
		/// 1 means run. This is the value the PLC sees as its recipe-execute bit.
		/// </summary>
		public const int SPP_prog_run = 3053; // 1 for "run", this is "execiterecipe bit" in PLC
		public const int SPP_progrem = 3054;
		public const int SPP_EVTS_SP0 = 3055;
		public const int SPP_EVTS_SP1 = 3056;
		public const int SPP_EVTS_SP2 = 3057;

		// Additional Variables
		public const int DW9205_PB_MV = 3060;
		public const int DW9205_PB_temp = 3061;
		public const int DW9205_CO_fact = 3062;
		public const int DW9205_H2_fact = 3063;

		// Gasline Compensation and Overrides
		public const int Furn_H2 = 3070;
		public const int Furn_CO = 3071;
		public const int Furn_CO2 = 3072;
		public const int Furn_CH4 = 3073;
		public const int MGA_furn_AL = 3074;
		public const int MGA_furn_SS = 3075;
		public const int DW9205_AL_word = 3080;

		public const int PLC_dog_word2 = 3090;

		// Additional PLC Communication Variables
		public const int W2_SL_PV1 = 3100;
		public const int W2_SL_SP1 = 3101;
		public const int W2_SL_OP1 = 3102;
		public const int W2_loop1_PV = 3175;
		public const int W2_loop1_SP = 3176;
		public const int W2_loop1_OP = 3177;
		public const int W2_loop2_PV = 3178;
		public const int W2_loop2_SP = 3179;
		public const int W2_loop2_OP = 3180;
		public const int W2_loop3_PV = 3181;
		public const int W2_loop3_SP = 3182;
		public const int W2_loop3_OP = 3183;

		//*************************USED FOR A.I.B.**********************************
		public const int AIB_TC1 = 2100;
		public const int AIB_CJ1 = 2140;
		public const int AIB_COM_STAT1 = 2148;
		public const int AIB_off_enable = 2159;
		public const int AIB_IN_type1 = 2160;
		//CusCal Back (aka 9300 AIB) Variables
		public const int Cal_back = 4300;

		//BrasaTec 9250 Add-On Board Variables
		public const int DAC_addr = 2800;
		public const int DAC_baud = 2801;
		/// <summary>
		/// Each zero/span pair takes two consecutive addresses: output k's zero is at 2802 + 2k and
		/// its span is the next address.
		/// </summary>
		public const int DACzero0 = 2802;	//Zero values and span values
		public const int DACspan0 = 2803;	//Zero values and span values
		public const int DACzero1 = 2804;//Zero values and span values
		public const int DACspan1 = 2805;//Zero values and span values
		public const int DACzero2 = 2806;//Zero values and span values
		public const int DACspan2 = 2807;//Zero values and span values
		public const int DACzero3 = 2808;//Zero values and span values
		public const int DACspan3 = 2809;	//Zero values and span values
		public const int DACval3 = 2810; //D/A values
		public const int DACval4 = 2811;//D/A values
		public const int DACval5 = 2812;//D/A values
		public const int DACval6 = 2813;//D/A values
		public const int DACver = 2814;//DSL ver
		public const int DAC_out3 = 2830;	//from 4v ku to ti
		public const int DAC_out4 = 2831;
		public const int DAC_out5 = 2832;
		public const int DAC_out6 = 2833;
		/// <summary>
		/// These four have the same addresses as DACval3 to DACval6 (2810 to 2813). The q_ names
		/// and the DACval names therefore read and write the same registers.
		/// </summary>
		public const int q_DAC_out3 = 2810; //from TI to 4V KU
		public const int q_DAC_out4 = 2811;
		public const int q_DAC_out5 = 2812;
		public const int q_DAC_out6 = 2813;


		/// <summary>
		/// Each curve holds 10 points as T/E pairs, so one curve takes 20 addresses. The curves
		/// start at 2840, 2860 and 2880, which is the same layout as the AIB external TC blocks.
		/// </summary>
		public const int TC_CORR1_T1 = 2840;		// AIB Correlation Curves for C/F conversions, 10 points (TEMP, EMF) = 20
		public const int TC_CORR1_E1 = 2841;		// Mantissa is in T, Exponent is in E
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

		public const int TC_CORR2_T1 = 2860;		// Mantissa is in T, Exponent is in E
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

		public const int TC_CORR3_T1 = 2880;		// Mantissa is in T, Exponent is in E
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

		public const int AIB_CJ_IN1 = 2200; // New start of the AIB PID variables.
		public const int AIB_ver1 = 2240;

		public const int Cal_backA_flag = 2250;
		public const int Cal_backA_type1 = 2260;  //AIB with Chamber Calibration
		/// <summary>
		/// Bank B uses the same flag and type addresses as bank A (2250 and 2260). Writing either
		/// bank's value therefore changes both.
		/// </summary>
		public const int Cal_backB_flag = 2250;
		public const int Cal_backB_type1 = 2260;  //AIB with Chamber Calibration


		//****************** SM - VARIABLES *************************

		public const int SM_num_brds = 8901;
		public const int SM_relay_CS1 = 8902;//board id for chiller 1
		public const int SM_relay_CS2 = 8903;
		public const int SM_relay_CS3 = 8904;
		public const int SM_relay_CS4 = 8905;

		public const int SM_relay_ACT1 = 8910;//SM store relay action   on or off
		public const int SM_relay_ACT2 = 8911;
		public const int SM_relay_ACT3 = 8912;
		public const int SM_relay_ACT4 = 8913;
		public const int SM_relay_SP1 = 8914;//setpoint that causes its action
		public const int SM_relay_SP2 = 8915;
		public const int SM_relay_SP3 = 8916;
		public const int SM_relay_SP4 = 8917;
		public const int SM_relay_IN1 = 8918;//input variable that caused its action
		public const int SM_relay_IN2 = 8919;
		public const int SM_relay_IN3 = 8920;
		public const int SM_relay_IN4 = 8921;
		/// <summary>
		/// The tens digit of the name's index picks the group (1 for digital input, 2 to 4 for PID
		/// 2 to 4 automatic). Each group has eight relays at 8930, 8940, 8950 and 8960, and the
		/// ones digit matches the last digit of the address.
		/// </summary>
		public const int SM_relay_assign10 = 8930;//assign to digital input 
		public const int SM_relay_assign11 = 8931;
		public const int SM_relay_assign12 = 8932;
		public const int SM_relay_assign13 = 8933;
		public const int SM_relay_assign14 = 8934;
		public const int SM_relay_assign15 = 8935;
		public const int SM_relay_assign16 = 8936;
		public const int SM_relay_assign17 = 8937;
		public const int SM_relay_assign20 = 8940;//assign to PID 2 set automatic
		public const int SM_relay_assign21 = 8941;
		public const int SM_relay_assign22 = 8942;
		public const int SM_relay_assign23 = 8943;
		public const int SM_relay_assign24 = 8944;
		public const int SM_relay_assign25 = 8945;
		public const int SM_relay_assign26 = 8946;
		public const int SM_relay_assign27 = 8947;
		public const int SM_relay_assign30 = 8950;//assign to PID 3 set automatic
		public const int SM_relay_assign31 = 8951;
		public const int SM_relay_assign32 = 8952;
		public const int SM_relay_assign33 = 8953;
		public const int SM_relay_assign34 = 8954;
		public const int SM_relay_assign35 = 8955;
		public const int SM_relay_assign36 = 8956;
		public const int SM_relay_assign37 = 8957;
		public const int SM_relay_assign40 = 8960;//assign to PID 4 set automatic
		public const int SM_relay_assign41 = 8961;
		public const int SM_relay_assign42 = 8962;
		public const int SM_relay_assign43 = 8963;
		public const int SM_relay_assign44 = 8964;
		public const int SM_relay_assign45 = 8965;
		public const int SM_relay_assign46 = 8966;
		public const int SM_relay_assign47 = 8967;

		public const int SM_input_assign1 = 8970;//assign to 9200's slave input
		public const int SM_input_assign2 = 8971;
		public const int SM_input_assign3 = 8972;
		public const int SM_input_assign4 = 8973;

		//***************** HIGH TEMP ALARM ****************************
		public const int Hi_time_PV1_SP = 9101;//setpoint to trip high temp count
		public const int Hi_time_PV1_min = 9102;//minutes at high temp
		public const int Hi_time_PV1_day = 9103;//days at high temp
		public const int Hi_time_PV2_SP = 9104;
		public const int Hi_time_PV2_min = 9105;
		public const int Hi_time_PV2_day = 9106;
		public const int Hi_time_PV3_SP = 9107;
		public const int Hi_time_PV3_min = 9108;
		public const int Hi_time_PV3_day = 9109;

		//ADAM variables
		public const int ADAM_offset1 = 9110;

		//AIB setup variable assignments
		public const int AIB_CJ_trim1 = 9145;
		public const int AIB_CJ_trim2 = 9146;
		public const int AIB_CJ_trim3 = 9147;
		public const int AIB_CJ_trim4 = 9148;
		public const int AIB_CJ_trim5 = 9149;

		public const int Alarm1_ON_dly = 9150;
		public const int Alarm2_ON_dly = 9151;
		public const int Alarm3_ON_dly = 9152;

		public const int Alarm1_con = 9153;
		public const int Alarm2_con = 9154;
		public const int Alarm3_con = 9155;

		//AIB Cal Variables
		public const int AIB_cal_action_copy = 9156;
		public const int AIB_cal_stage_copy = 9157;
		public const int AIB_ave_count_copy = 9158;
		public const int AIB_cal_request = 9159;

		public const int AIB_cal_mod = 9160;
		public const int AIB_cal_range = 9161;
		public const int AIB_cal_chans = 9162;
		public const int AIB_cal_target = 9163;
		public const int AIB_cal_enable = 9164;

		public const int AIB_cal_err_ch1 = 9165;	//Difference value between values read and stored value
		public const int AIB_cal_err_ch2 = 9166;
		public const int AIB_cal_err_ch3 = 9167;
		public const int AIB_cal_err_ch4 = 9168;
		public const int AIB_cal_err_ch5 = 9169;

		public const int AIB_cal_CJ_ave = 9170;

		/// <summary>
		/// The zero/span pairs for the AIB channels are interleaved, so channel n's zero is at 9171
		/// + 2(n-1). For example, ch4 zero = 9177.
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

		//AIB Hardware Status bits
		public const int AIB_dig_status = 9183;

		//AIB Bank A Calibration variables
		public const int AIB_EE_RD_CON = 9184; //EEPROM READ FROM CONTROLLER
		public const int AIB_zero_RD = 9185;	//Zero Value read from 9150
		public const int AIB_span_RD = 9186;	//Span Value read from 9150
		public const int AIB_EE_WR_CON = 9187; //EEPROM WRITE TO 9150
		public const int AIB_zero_WR = 9188;	//Zero Value to write to 9150
		public const int AIB_span_WR = 9189;	//Span Value to write to 9150

		public const int AIB_EE_RD_temp = 9190;
		public const int AIB_EE_WR_temp = 9191;

		public const int AIB_que_I = 9192; //init AIB A queue
		public const int AIB_que_R = 9193; //read queue value
		public const int AIB_que_D = 9194; //disable queueing

		public const int que_0_status = 9195; //status for the board
		/// <summary>
		/// The low 9 bits give the number of commands in the queue, which is the value &amp; 0x1FF.
		/// For example, 0x205 gives 5.
		/// </summary>
		public const int que_A_status = 9196;//9LSB = number of queued commands
		public const int gen_que_I = 9197; //initialize a general queue
		public const int gen_que_R = 9198; //read a general queue
		public const int gen_que_D = 9199; //disable the general command queue

		public const int PID_data = 9200;


		/// <summary>
		/// Incoming recipe data is staged here before it is used. The buffer holds recipe_steps
		/// (24) steps.
		/// </summary>
		public const int recipe_edit_buffer = 9800;//code to hold incoming recipe data
		public const int recipe_steps = 24;

		//customized variable names
		public const int Cus_curves = 19100;

		public const int Curve_Data = 19000;

		// LIST Structure
		// Start
		public const int gen_list = 24000;
		/// <summary>
		/// The list structures are 200 apart (24000, 24200, 24400). Block write is at 24500, which
		/// is below programmer_offset at 25000.
		/// </summary>
		public const int gen_inst_map = 24200;
		public const int gen_IP_info = 24400;
		public const int gen_blk_wr = 24500;

		public const int CAL_log = 28512;
		public const int FD_log = 31600;

		/// <summary>
		/// This size is counted in characters, not registers.
		/// </summary>
		public const int poll_size = 100;//in charecters

		/// <summary>
		/// CAL_log (28512) and FD_log (31600) are above this base. Programmer addresses calculated
		/// from it must stay clear of those logs.
		/// </summary>
		public const int programmer_offset = 25000;

		public const int tc_count = 25;
		/// <summary>
		/// Set per instance. Nothing here sets it, so it starts as false.
		/// </summary>
		bool _use_extended_mb;

		int _menucount;


	}
}
