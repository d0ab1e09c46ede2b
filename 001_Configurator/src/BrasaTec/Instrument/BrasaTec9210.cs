/*
 * Holds the fixed numbers the BrasaTec9210 class works with: a model identifier, event counts,
 * Modbus register addresses for the 9210 and a few sizes. Every member is a public const int, so
 * the compiler copies each value into any code that uses it, and no instance or setup order is
 * needed. Related settings for several loops, inputs, channels or valves are laid out in blocks
 * with a fixed stride, so any entry can be derived from the first one in its block. Some names
 * carry the same value, so a read or write through either name reaches the same register word.
 */
using System.Media;
using System.Resources;
using System.Windows.Forms;
using BrasaTec;
using Microsoft.VisualBasic;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9210 : InstrumentBase
    {
        /// <summary>
        /// Because this is a const, code in other assemblies keeps the value it was built with;
        /// changing it means rebuilding those assemblies too.
        /// </summary>
        public const int MY_ID = 9210;

        // Event Definitions
        public const int INPUT_EVENTS = 16;
        /// <summary>
        /// Matches INPUT_EVENTS, and 16 is also the bit width of one Modbus register word, so 16
        /// on/off flags fit in a single register.
        /// </summary>
        public const int OUTPUT_EVENTS = 16;

        //Modbus Address Defines for 9210
        public const int programbuffer = 0x4e20;            /*20000 decimal */
        /// <summary>
        /// Lies 200 registers below Inst_calc (0xfa0, 4000) and well away from programbuffer at
        /// 20000, so the two buffer areas do not touch.
        /// </summary>
        public const int recipe_edit_buffer = 0xed8;        /* 3800 decimal */
        /// <summary>
        /// Shares 0x0c with PVT_Type. Cal_backA and Televac below share 0x0e and 0x0f with our_addr
        /// and degree, so each of these three low registers has two names.
        /// </summary>
        public const int AIB_instA = 0x0c;
        public const int Cal_backA = 0x0e;
        public const int Televac = 0x0f;
        /// <summary>
        /// Register zero, the lowest address in the map; the serial port baud/mode pairs start
        /// right after it at 0x01.
        /// </summary>
        public const int rel_no = 0x00;
        public const int PVT_Type = 0x0c;
        public const int Nitrider_mode = 0x0d;
        public const int degree = 0x0f;
        /// <summary>
        /// Dig_IN3_assign and O2_mode fill the two registers between q_inst (0x61) and SPP_pc_act
        /// (0x64).
        /// </summary>
        public const int Dig_IN3_assign = 0x62;
        public const int O2_mode = 0x63;
        /// <summary>
        /// CO_factor and H_factor sit right after Alarm_word (0x8d), and Probe_MV follows at 0x90.
        /// </summary>
        public const int CO_factor = 0x8e;
        public const int H_factor = 0x8f;
        public const int Probe_MV = 0x90;
        public const int Probe_temperature = 0x91;
        /// <summary>
        /// Sits between INT_EVT_RLY (0xb0) and SPP_type (0xb2).
        /// </summary>
        public const int CJ_temperature = 0xb1;
        public const int Event_Time = 0xb9;
        /// <summary>
        /// The register directly below min_temp (0xc8).
        /// </summary>
        public const int System_error = 0xc7;
        /// <summary>
        /// The four name blocks are 10 registers apart (0x154, 0x15e, 0x168, 0x172), so a read of
        /// up to 10 words from one name stops before the next. The last block ends at 0x17b, just
        /// below prog_buffer at 0x17e.
        /// </summary>
        public const int PVT_name = 0x154;
        public const int PV1_name = 0x15e;
        public const int PV2_name = 0x168;
        public const int PV3_name = 0x172;
        public const int pass_code = 0x1ba;
        /// <summary>
        /// Reading and writing use different addresses: ser_num_write is 9 registers above ser_num
        /// (0x1c5 − 0x1bc). pass_code sits two below ser_num at 0x1ba.
        /// </summary>
        public const int ser_num = 0x1bc;
        public const int ser_num_write = 0x1c5;
        /// <summary>
        /// Grouped by field, not by alarm: the three SP registers come first, then the three HYS
        /// registers. So HLA2_HYS is HLA1_HYS + 1 = 0x1f8, not HLA2_SP + 1.
        /// </summary>
        public const int HLA1_SP = 0x1f4;
        public const int HLA2_SP = 0x1f5;
        public const int HLA3_SP = 0x1f6;
        public const int HLA1_HYS = 0x1f7;
        public const int HLA2_HYS = 0x1f8;
        public const int HLA3_HYS = 0x1f9;
        /// <summary>
        /// Seven consecutive registers from 0x202 to 0x208, in the order tm_year, tm_mon, tm_mday,
        /// tm_wday, tm_hour, tm_min, tm_sec. A single seven-word read starting at tm_year returns
        /// them in that order.
        /// </summary>
        public const int tm_year = 0x202;
        public const int tm_mon = 0x203;
        public const int tm_mday = 0x204;
        public const int tm_wday = 0x205;
        public const int tm_hour = 0x206;
        public const int tm_min = 0x207;
        public const int tm_sec = 0x208;
        /// <summary>
        /// 0x320 is 800 decimal, the same value as VC_SP_raw3, so both names address one register.
        /// </summary>
        public const int DP_block0 = 0x320;
        /// <summary>
        /// DEV_AL_dly_tmr and DEV_AL_dly are directly followed by the relay setpoint block at
        /// 0x344.
        /// </summary>
        public const int DEV_AL_dly_tmr = 0x342;
        public const int DEV_AL_dly = 0x343;
        /// <summary>
        /// The BP_alm and PV_alm blocks use the same four-field layout (con, tmr, SP, dly), and
        /// each PV_alm entry is its BP_alm partner + 4. These addresses also carry the names
        /// off_dly_tmr through cal_inhibit defined further down.
        /// </summary>
        public const int BP_alm_con = 0x35f;
        public const int BP_alm_tmr = 0x360;
        public const int BP_alm_SP = 0x361;
        public const int BP_alm_dly = 0x362;
        public const int PV_alm_con = 0x363;
        public const int PV_alm_tmr = 0x364;
        public const int PV_alm_SP = 0x365;
        public const int PV_alm_dly = 0x366;
        /// <summary>
        /// This is separate from Event_Time at 0xb9; the two are 695 registers apart.
        /// </summary>
        public const int Event_Time_MS = 0x370;
        /// <summary>
        /// open_TC1 to open_TC3 are consecutive (0x372–0x374), so open_TCn = 0x371 + n.
        /// </summary>
        public const int open_TC1 = 0x372;
        public const int open_TC2 = 0x373;
        public const int open_TC3 = 0x374;
        /// <summary>
        /// Input1_err to Input3_err (0x376–0x378) lie between def_hold_time and hold_timer.
        /// </summary>
        public const int def_hold_time = 0x375;
        public const int hold_timer = 0x379;
        public const int q_events = 0x382;
        public const int Calc_task_seq = 0x383;
        public const int product_ID = 0x384;
        public const int err_log = 0x385;
        public const int comp_ver = 0x386;
        /// <summary>
        /// comp_stampL and comp_stampH are consecutive (0x387, 0x388), so a two-register read
        /// starting at comp_stampL returns both.
        /// </summary>
        public const int comp_stampL = 0x387;
        public const int comp_stampH = 0x388;
        /// <summary>
        /// The four registers just below, 0x389–0x38c, belong to Hacker, Web_code0, Web_code1 and
        /// currSession.
        /// </summary>
        public const int Set_Fact_Def = 0x38d;
        public const int force_UBW = 0x38e;
        public const int zone_def_off_t = 0x262;
        public const int zone_def_off_c = 0x267;
        /// <summary>
        /// This PLC block starts at 0x7d0 (2000) and runs to PLC_load_TC1 at 0x7e4 (2020). The IR_
        /// names from 0x7d1 on reuse many of these same addresses.
        /// </summary>
        public const int PLC_EVTS_setpoint = 0x7d0;
        public const int PLC_E_N2_purge_ack = 0x7d3;
        public const int PLC_sys_info = 0x7d4;
        public const int PLC_Alarm_word = 0x7d5;
        /// <summary>
        /// Each reading is its setpoint + 10. For example, PLC_V3_reading = 0x7d8 + 10 = 0x7e2.
        /// </summary>
        public const int PLC_V1_setpoint = 0x7d6;
        public const int PLC_V2_setpoint = 0x7d7;
        public const int PLC_V3_setpoint = 0x7d8;
        public const int PLC_V4_setpoint = 0x7d9;
        public const int PLC_EVTS_actual = 0x7da;
        /// <summary>
        /// PLC_Alarms1 (0x7db) has the same value as ML_PLC_alm and IR_AC_pwr.
        /// </summary>
        public const int PLC_Alarms1 = 0x7db;
        public const int PLC_Alarms2 = 0x7dc;
        public const int PLC_Alarms3 = 0x7dd;
        public const int PLC_Alarms4 = 0x7de;
        public const int PLC_EVTS_inputs = 0x7df;
        public const int PLC_V1_reading = 0x7e0;
        public const int PLC_V2_reading = 0x7e1;
        public const int PLC_V3_reading = 0x7e2;
        public const int PLC_V4_reading = 0x7e3;
        /// <summary>
        /// PLC_load_TC1 is 2020, and the next PLC entry, PLC_SP1_zero, is at 2084, 64 registers
        /// higher.
        /// </summary>
        public const int PLC_load_TC1 = 0x7e4;
        /// <summary>
        /// Four groups of four consecutive registers: SP zero, SP span, IN zero, IN span. From
        /// PLC_SPn_zero, add 4 for the SP span, 8 for the IN zero and 12 for the IN span. For
        /// example, PLC_IN3_span = 0x826 + 12 = 0x832.
        /// </summary>
        public const int PLC_SP1_zero = 0x824;
        public const int PLC_SP2_zero = 0x825;
        public const int PLC_SP3_zero = 0x826;
        public const int PLC_SP4_zero = 0x827;
        public const int PLC_SP1_span = 0x828;
        public const int PLC_SP2_span = 0x829;
        public const int PLC_SP3_span = 0x82a;
        public const int PLC_SP4_span = 0x82b;
        public const int PLC_IN1_zero = 0x82c;
        public const int PLC_IN2_zero = 0x82d;
        public const int PLC_IN3_zero = 0x82e;
        public const int PLC_IN4_zero = 0x82f;
        public const int PLC_IN1_span = 0x830;
        public const int PLC_IN2_span = 0x831;
        public const int PLC_IN3_span = 0x832;
        public const int PLC_IN4_span = 0x833;
        /// <summary>
        /// The register right after modeA (0x3f).
        /// </summary>
        public const int EVT_CLEAR = 0x40;
        /// <summary>
        /// The probe block starts right after Probe_temperature (0x91) and runs up to Probe_Imp_DT
        /// at 0x9f.
        /// </summary>
        public const int Probe_Imp_K = 0x92;
        public const int Probe_rec_time = 0x93;
        public const int Probe_TC_PT = 0x94;
        public const int BO_int_tmr = 0x95;
        public const int Probe_timer = 0x96;
        public const int Probe_seq = 0x97;
        public const int Probe_st_MV = 0x98;
        public const int Probe_st_TC = 0x99;
        public const int Probe_st_DT = 0x9a;
        public const int Probe_BO_MV = 0x9d;
        public const int Probe_BO_TC = 0x9e;
        public const int Probe_Imp_DT = 0x9f;
        /// <summary>
        /// Sits between O2_offsetlog (0xe8) and DAC_out1 (0xea).
        /// </summary>
        public const int PROBE_test = 0xe9;
        /// <summary>
        /// PB_MV_U and PB_TC_U follow cal_keepalive (0xf5) at 0xf6 and 0xf7.
        /// </summary>
        public const int PB_MV_U = 0xf6;
        public const int PB_TC_U = 0xf7;
        /// <summary>
        /// BO_data is 10000 and PT_data is 11800, so each block gets 1800 registers before the next
        /// starts. BO_date_time (13600) and PT_date_time (13603) are only 3 apart.
        /// </summary>
        public const int BO_data = 0x2710;
        public const int PT_data = 0x2e18;
        public const int BO_date_time = 0x3520;
        public const int PT_date_time = 0x3523;
        /// <summary>
        /// Each history block starts right after its pointer register. BO_history runs from 13607
        /// up to 16169, which is 2563 registers, and ends just before PT_history_pointer (16170).
        /// </summary>
        public const int BO_history_pointer = 0x3526;
        public const int BO_history = 0x3527;
        public const int PT_history_pointer = 0x3f2a;
        public const int PT_history = 0x3f2b;
        /// <summary>
        /// Each port has its baud register followed directly by its mode register, so mode = baud +
        /// 1. The ports run in the order C, D, B, F, E from 0x01 to 0x0a, while port A sits apart
        /// at 0x3e/0x3f.
        /// </summary>
        public const int baudC = 0x01;
        public const int modeC = 0x02;
        public const int baudD = 0x03;
        public const int modeD = 0x04;
        public const int baudB = 0x05;
        public const int modeB = 0x06;
        public const int baudF = 0x07;
        public const int modeF = 0x08;
        public const int baudE = 0x09;
        public const int modeE = 0x0a;
        public const int baudA = 0x3e;
        public const int modeA = 0x3f;
        /// <summary>
        /// Same value as Cal_backA (0x0e).
        /// </summary>
        public const int our_addr = 0x0e;
        /// <summary>
        /// Each input has five registers (type, fil_time, Init_scale, Full_scale, DP) at a stride
        /// of 5. For example, IN3_DP = IN1_DP + 2 × 5 = 0x14 + 10 = 0x1e.
        /// </summary>
        public const int IN1_type = 0x10;
        public const int AD1_fil_time = 0x11;
        public const int IN1_Init_scale = 0x12;
        public const int IN1_Full_scale = 0x13;
        public const int IN1_DP = 0x14;
        public const int IN2_type = 0x15;
        public const int AD2_fil_time = 0x16;
        public const int IN2_Init_scale = 0x17;
        public const int IN2_Full_scale = 0x18;
        public const int IN2_DP = 0x19;
        public const int IN3_type = 0x1a;
        public const int AD3_fil_time = 0x1b;
        public const int IN3_Init_scale = 0x1c;
        public const int IN3_Full_scale = 0x1d;
        public const int IN3_DP = 0x1e;
        /// <summary>
        /// The register right after IN3_DP (0x1e).
        /// </summary>
        public const int PLC_type = 0x1f;
        /// <summary>
        /// CC_SP_LL to CC_UR_end take 0x20–0x23, just before Alarm_polarity at 0x24.
        /// </summary>
        public const int CC_SP_LL = 0x20;
        public const int CC_SP_UL = 0x21;
        public const int CC_LR_end = 0x22;
        public const int CC_UR_end = 0x23;
        /// <summary>
        /// AD1_set_range to AD4_set_range are consecutive, so ADn_set_range = 0xeb + n.
        /// </summary>
        public const int AD1_set_range = 0xec;
        public const int AD2_set_range = 0xed;
        public const int AD3_set_range = 0xee;
        public const int AD4_set_range = 0xef;
        /// <summary>
        /// IN1_value to IN4_value are consecutive, 0x2bc–0x2bf.
        /// </summary>
        public const int IN1_value = 0x2bc;
        public const int IN2_value = 0x2bd;
        public const int IN3_value = 0x2be;
        public const int IN4_value = 0x2bf;
        /// <summary>
        /// These entries are spaced two apart (0x2c0, 0x2c2, 0x2c4, 0x2c6), so a two-register read
        /// at each one ends before the next. Flow_meter_flag follows at 0x2c8.
        /// </summary>
        public const int AD1_Float = 0x2c0;
        public const int AD2_Float = 0x2c2;
        public const int AD3_Float = 0x2c4;
        public const int O2_Float = 0x2c6;
        /// <summary>
        /// The offsets sit right after tune_delta (0x33d): INn_OFFSET = 0x33d + n.
        /// </summary>
        public const int IN1_OFFSET = 0x33e;
        public const int IN2_OFFSET = 0x33f;
        public const int IN3_OFFSET = 0x340;
        public const int Input1_err = 0x376;
        public const int Input2_err = 0x377;
        public const int Input3_err = 0x378;
        /// <summary>
        /// Sits between DAC2_span (0x3cd) and cal_valid (0x3d0).
        /// </summary>
        public const int CJ_trim = 0x3ce;
        /// <summary>
        /// 0x4a9c is 19100, which is 100 registers above Curve_Data (19000).
        /// </summary>
        public const int Cus_curves = 0x4a9c;
        /// <summary>
        /// Each output has three registers (assign, off, rng) at a stride of 3, so DAC2_assign =
        /// DAC1_assign + 3 = 0x46.
        /// </summary>
        public const int DAC1_assign = 0x43;
        public const int AOut1_off = 0x44;
        public const int AOut1_rng = 0x45;
        public const int DAC2_assign = 0x46;
        public const int AOut2_off = 0x47;
        public const int AOut2_rng = 0x48;
        public const int DAC_out1 = 0xea;
        public const int DAC_out2 = 0xeb;
        /// <summary>
        /// Each alarm has three registers (Setpt, type, hys) at a stride of 3. For example,
        /// Alarm3_hys = 0x27 + 2 × 3 = 0x2d.
        /// </summary>
        public const int Alarm_polarity = 0x24;
        public const int Alarm1_Setpt = 0x25;
        public const int Alarm1_type = 0x26;
        public const int Alarm1_hys = 0x27;
        public const int Alarm2_Setpt = 0x28;
        public const int Alarm2_type = 0x29;
        public const int Alarm2_hys = 0x2a;
        public const int Alarm3_Setpt = 0x2b;
        public const int Alarm3_type = 0x2c;
        public const int Alarm3_hys = 0x2d;
        /// <summary>
        /// Comes right after Thrd_output_percent (0x8c).
        /// </summary>
        public const int Alarm_word = 0x8d;
        /// <summary>
        /// Eight consecutive registers, with Relayn_assign = 0x53 + n; for example, Relay5_assign =
        /// 0x58. WEB_CH_enable takes 0x53, just below.
        /// </summary>
        public const int Relay1_assign = 0x54;
        public const int Relay2_assign = 0x55;
        public const int Relay3_assign = 0x56;
        public const int Relay4_assign = 0x57;
        public const int Relay5_assign = 0x58;
        public const int Relay6_assign = 0x59;
        public const int Relay7_assign = 0x5a;
        public const int Relay8_assign = 0x5b;
        /// <summary>
        /// Eighteen registers: for each input, A, B and C each come as ON then OFF. The address is
        /// 0x344 + 6(input − 1) + 2(letter index) + 1 for OFF. For example, RLY_SPB_IN2_OFF = 0x344
        /// + 6 + 2 + 1 = 0x34d.
        /// </summary>
        public const int RLY_SPA_IN1_ON = 0x344;
        public const int RLY_SPA_IN1_OFF = 0x345;
        public const int RLY_SPB_IN1_ON = 0x346;
        public const int RLY_SPB_IN1_OFF = 0x347;
        public const int RLY_SPC_IN1_ON = 0x348;
        public const int RLY_SPC_IN1_OFF = 0x349;
        public const int RLY_SPA_IN2_ON = 0x34a;
        public const int RLY_SPA_IN2_OFF = 0x34b;
        public const int RLY_SPB_IN2_ON = 0x34c;
        public const int RLY_SPB_IN2_OFF = 0x34d;
        public const int RLY_SPC_IN2_ON = 0x34e;
        public const int RLY_SPC_IN2_OFF = 0x34f;
        public const int RLY_SPA_IN3_ON = 0x350;
        public const int RLY_SPA_IN3_OFF = 0x351;
        public const int RLY_SPB_IN3_ON = 0x352;
        public const int RLY_SPB_IN3_OFF = 0x353;
        public const int RLY_SPC_IN3_ON = 0x354;
        public const int RLY_SPC_IN3_OFF = 0x355;
        /// <summary>
        /// Each loop has five registers at a stride of 5: Sec_ = first loop + 5 and Thrd_ = first
        /// loop + 10. For example, Thrd_Cycle_time = 0x31 + 10 = 0x3b.
        /// </summary>
        public const int Prop_band = 0x2e;
        public const int Reset = 0x2f;
        public const int Rate = 0x30;
        public const int Cycle_time = 0x31;
        public const int Control_out = 0x32;
        public const int Sec_Prop_band = 0x33;
        public const int Sec_Reset = 0x34;
        public const int Sec_Rate = 0x35;
        public const int Sec_Cycle_time = 0x36;
        public const int Sec_Control_out = 0x37;
        public const int Thrd_Prop_band = 0x38;
        public const int Thrd_Reset = 0x39;
        public const int Thrd_Rate = 0x3a;
        public const int Thrd_Cycle_time = 0x3b;
        public const int Thrd_Control_out = 0x3c;
        /// <summary>
        /// PV_man and PV_expo take the two registers just before Process_var.
        /// </summary>
        public const int PV_man = 0x7c;
        public const int PV_expo = 0x7d;
        /// <summary>
        /// Same stride of 5 as the tuning block: Sec_Setpoint = Setpoint + 5 = 0x85 and
        /// Thrd_Setpoint = 0x80 + 10 = 0x8a.
        /// </summary>
        public const int Process_var = 0x7e;
        public const int PV_DP = 0x7f;
        public const int Setpoint = 0x80;
        public const int auto_man = 0x81;
        public const int output_percent = 0x82;
        public const int Sec_Process_var = 0x83;
        public const int Sec_PV_DP = 0x84;
        public const int Sec_Setpoint = 0x85;
        public const int Sec_auto_man = 0x86;
        public const int Sec_output_percent = 0x87;
        public const int Thrd_Process_var = 0x88;
        public const int Thrd_PV_DP = 0x89;
        public const int Thrd_Setpoint = 0x8a;
        public const int Thrd_auto_man = 0x8b;
        public const int Thrd_output_percent = 0x8c;
        /// <summary>
        /// Here the per-loop stride is 4: Sec_ entries = first loop + 4 and Thrd_ entries = first
        /// loop + 8. For example, Thrd_Control_mode = 0xdf + 8 = 0xe7.
        /// </summary>
        public const int Integral_preset = 0xdc;
        public const int Control_low_limit = 0xdd;
        public const int Control_high_limit = 0xde;
        public const int Control_mode = 0xdf;
        public const int Sec_Intergral_preset = 0xe0;
        public const int Sec_Control_low_limit = 0xe1;
        public const int Sec_Control_high_limit = 0xe2;
        public const int Sec_Control_mode = 0xe3;
        public const int Thrd_Intergral_preset = 0xe4;
        public const int Thrd_Control_low_limit = 0xe5;
        public const int Thrd_Control_high_limit = 0xe6;
        public const int Thrd_Control_mode = 0xe7;
        public const int O2_offsetlog = 0xe8;
        /// <summary>
        /// tune_ptr to tune_delta take six consecutive registers, 0x338–0x33d.
        /// </summary>
        public const int tune_ptr = 0x338;
        public const int tune_act = 0x339;
        public const int tune_stage = 0x33a;
        public const int tune_KU = 0x33b;
        public const int tune_PU = 0x33c;
        public const int tune_delta = 0x33d;
        public const int WEB_CH_enable = 0x53;
        /// <summary>
        /// web_pnum to web_pnum3 follow SL_PV12 (0x2e4) directly, and CO_comp comes next at 0x2e9.
        /// </summary>
        public const int web_pnum = 0x2e5;
        public const int web_pnum1 = 0x2e6;
        public const int web_pnum2 = 0x2e7;
        public const int web_pnum3 = 0x2e8;
        public const int Hacker = 0x389;
        public const int Web_code0 = 0x38a;
        public const int Web_code1 = 0x38b;
        public const int currSession = 0x38c;
        /// <summary>
        /// IP_addr, IP_mask and IP_gate are four registers apart, so a four-word read at each one
        /// stops before the next.
        /// </summary>
        public const int IP_addr = 0x392;
        public const int IP_mask = 0x396;
        public const int IP_gate = 0x39a;
        /// <summary>
        /// The three modE timers are consecutive (0x39f–0x3a1), with server_states right after
        /// them.
        /// </summary>
        public const int modE_timer = 0x39f;
        public const int modE_timer1 = 0x3a0;
        public const int modE_timer2 = 0x3a1;
        public const int server_states = 0x3a2;
        /// <summary>
        /// Web_port_flag1 to Web_port_flag4 (0x3e4–0x3e7) end just below Slave_instrument_data at
        /// 0x3e8.
        /// </summary>
        public const int Web_port_flag1 = 0x3e4;
        public const int Web_port_flag2 = 0x3e5;
        public const int Web_port_flag3 = 0x3e6;
        public const int Web_port_flag4 = 0x3e7;
        /// <summary>
        /// 0x4c4 is 1220, which is 220 registers above Slave_instrument_data (1000).
        /// </summary>
        public const int O2_data = 0x4c4;
        /// <summary>
        /// event_hold through load_TC_Act1 take ten consecutive registers, 0x49–0x52.
        /// </summary>
        public const int event_hold = 0x49;
        public const int event_hold_pol = 0x4a;
        public const int hold_inst = 0x4b;
        public const int hold_PV_min = 0x4c;
        public const int hold_PV_max = 0x4d;
        public const int event_run = 0x4e;
        public const int event_reset = 0x4f;
        public const int load_TC_enable = 0x50;
        public const int load_TC_Act = 0x51;
        public const int load_TC_Act1 = 0x52;
        public const int def_limit_t = 0x5c;
        public const int def_limit_c = 0x5d;
        /// <summary>
        /// The three SPP_inst registers are consecutive, 0x5e–0x60, followed by q_inst.
        /// </summary>
        public const int SPP_inst_ATM = 0x5e;
        public const int SPP_inst_TC = 0x5f;
        public const int SPP_inst_EVT = 0x60;
        public const int q_inst = 0x61;
        public const int SPP_pc_act = 0x64;
        public const int SPP_pc_sp = 0x65;
        public const int SPP_tc_act = 0x66;
        public const int SPP_tc_sp = 0x67;
        public const int SPP_prb_tc = 0x68;
        public const int SPP_prb_mv = 0x69;
        public const int SPP_pc_po = 0x6a;
        public const int SPP_tc_po = 0x6b;
        public const int SPP_evts_act = 0x6c;
        public const int SPP_evts_sp = 0x6d;
        public const int SPP_evts_in = 0x6e;
        public const int SPP_co_fact = 0x6f;
        public const int SPP_h_fact = 0x70;
        /// <summary>
        /// SPP_Q_time through SPP_alarm_value take 0x73–0x7b, ending just below PV_man (0x7c).
        /// </summary>
        public const int SPP_Q_time = 0x73;
        public const int SPP_total_rem_time = 0x74;
        public const int SPP_Q_timer = 0x75;
        public const int SPP_ID_num = 0x76;
        public const int SPP_alarm_bits = 0x77;
        public const int SPP_prog_num_st = 0x78;
        public const int SPP_run_time = 0x79;
        public const int SPP_soak_timer = 0x7a;
        public const int SPP_alarm_value = 0x7b;
        /// <summary>
        /// zone_chart_tc (0xa3) and zone_chart_atm (0xa8) are five registers apart.
        /// </summary>
        public const int load_TC_hold = 0xa2;
        public const int zone_chart_tc = 0xa3;
        public const int zone_chart_atm = 0xa8;
        /// <summary>
        /// soak_enable through INT_EVT_RLY take 0xad–0xb0.
        /// </summary>
        public const int soak_enable = 0xad;
        public const int prog_hold = 0xae;
        public const int INT_EVT_IN = 0xaf;
        public const int INT_EVT_RLY = 0xb0;
        public const int SPP_type = 0xb2;
        public const int error_page = 0xba;
        public const int com_stat = 0xbb;
        public const int Inst_SU = 0xfa;
        /// <summary>
        /// zone_map_c starts 72 (0x48) registers after zone_map_t. zone_def_off_t follows 17
        /// registers after zone_map_c.
        /// </summary>
        public const int zone_map_t = 0x209;
        public const int zone_map_c = 0x251;
        /// <summary>
        /// Grouped by field: VF_alm_&lt;field&gt;n = the field's first entry + n − 1. The first
        /// entries are con at 0x26e, tmr at 0x272, SP at 0x276 and dly at 0x27a. For example,
        /// VF_alm_SP3 = 0x278.
        /// </summary>
        public const int VF_alarm = 0x26d;
        public const int VF_alm_con1 = 0x26e;
        public const int VF_alm_con2 = 0x26f;
        public const int VF_alm_con3 = 0x270;
        public const int VF_alm_con4 = 0x271;
        public const int VF_alm_tmr1 = 0x272;
        public const int VF_alm_tmr2 = 0x273;
        public const int VF_alm_tmr3 = 0x274;
        public const int VF_alm_tmr4 = 0x275;
        public const int VF_alm_SP1 = 0x276;
        public const int VF_alm_SP2 = 0x277;
        public const int VF_alm_SP3 = 0x278;
        public const int VF_alm_SP4 = 0x279;
        public const int VF_alm_dly1 = 0x27a;
        public const int VF_alm_dly2 = 0x27b;
        public const int VF_alm_dly3 = 0x27c;
        public const int VF_alm_dly4 = 0x27d;
        /// <summary>
        /// The OSL gains take 0x280–0x282, and load_TC_alm_con through load_TC_alm_tmr follow at
        /// 0x283–0x285.
        /// </summary>
        public const int OSL_gain1 = 0x280;
        public const int OSL_gain2 = 0x281;
        public const int OSL_gain3 = 0x282;
        public const int load_TC_alm_con = 0x283;
        public const int load_TC_alm_dly = 0x284;
        public const int load_TC_alm_tmr = 0x285;
        /// <summary>
        /// Each input has four registers (TP1_SP, TP1_FV, TP2_SP, TP2_FV) at a stride of 4. For
        /// example, IN2_TP2_FV = 0x286 + 4 + 3 = 0x28d.
        /// </summary>
        public const int IN1_TP1_SP = 0x286;
        public const int IN1_TP1_FV = 0x287;
        public const int IN1_TP2_SP = 0x288;
        public const int IN1_TP2_FV = 0x289;
        public const int IN2_TP1_SP = 0x28a;
        public const int IN2_TP1_FV = 0x28b;
        public const int IN2_TP2_SP = 0x28c;
        public const int IN2_TP2_FV = 0x28d;
        public const int IN3_TP1_SP = 0x28e;
        public const int IN3_TP1_FV = 0x28f;
        public const int IN3_TP2_SP = 0x290;
        public const int IN3_TP2_FV = 0x291;
        /// <summary>
        /// Inst_calc_enable (0x293) is far from Inst_calc (0xfa0, 4000); the two are not next to
        /// each other.
        /// </summary>
        public const int Inst_calc_enable = 0x293;
        public const int Run_prog = 0x29f;
        public const int Prog_step = 0x2a5;
        public const int tune_cnt = 0x2ba;
        /// <summary>
        /// prog_buffer is 52 registers (0x34) below prog_ctrl. It is a different value from
        /// programbuffer (0x4e20); the two names differ only by the underscore.
        /// </summary>
        public const int prog_buffer = 0x17e;
        public const int prog_ctrl = 0x1b2;
        /// <summary>
        /// 0x2ec is 748. The next named address is VC_disp_DP at 0x2ed, and CH4_comp sits just
        /// below at 0x2eb.
        /// </summary>
        public const int RUN_BUFFER = 0x2ec;
        public const int ER_Prog_No = 0x3e3;
        /// <summary>
        /// cal_enable through cal_keepalive are six consecutive registers, 0xf0–0xf5.
        /// </summary>
        public const int cal_enable = 0xf0;
        public const int cal_F_man = 0xf1;
        public const int cal_F_expo = 0xf2;
        public const int cal_request = 0xf3;
        public const int cal_port = 0xf4;
        public const int cal_keepalive = 0xf5;
        /// <summary>
        /// cal_diff and cal_target are two apart (0x37a, 0x37c), and so are cal_target and
        /// cal_command, unlike the single steps around them.
        /// </summary>
        public const int cal_diff = 0x37a;
        public const int cal_target = 0x37c;
        public const int cal_command = 0x37e;
        public const int cal_stage = 0x37f;
        public const int cal_counter = 0x380;
        /// <summary>
        /// Each AD channel has eight registers (ranges R0–R3, each as zero then span). The address
        /// is 0x3ac + 8(channel − 1) + 2(range) + 1 for span. For example, AD3_R2_span = 0x3ac + 16
        /// + 4 + 1 = 0x3c1.
        /// </summary>
        public const int AD1_R0_zero = 0x3ac;
        public const int AD1_R0_span = 0x3ad;
        public const int AD1_R1_zero = 0x3ae;
        public const int AD1_R1_span = 0x3af;
        public const int AD1_R2_zero = 0x3b0;
        public const int AD1_R2_span = 0x3b1;
        public const int AD1_R3_zero = 0x3b2;
        public const int AD1_R3_span = 0x3b3;
        public const int AD2_R0_zero = 0x3b4;
        public const int AD2_R0_span = 0x3b5;
        public const int AD2_R1_zero = 0x3b6;
        public const int AD2_R1_span = 0x3b7;
        public const int AD2_R2_zero = 0x3b8;
        public const int AD2_R2_span = 0x3b9;
        public const int AD2_R3_zero = 0x3ba;
        public const int AD2_R3_span = 0x3bb;
        public const int AD3_R0_zero = 0x3bc;
        public const int AD3_R0_span = 0x3bd;
        public const int AD3_R1_zero = 0x3be;
        public const int AD3_R1_span = 0x3bf;
        public const int AD3_R2_zero = 0x3c0;
        public const int AD3_R2_span = 0x3c1;
        public const int AD3_R3_zero = 0x3c2;
        public const int AD3_R3_span = 0x3c3;
        /// <summary>
        /// ADn_JMP_zero = 0x3c4 + 2(n − 1), and each span is its zero + 1.
        /// </summary>
        public const int AD1_JMP_zero = 0x3c4;
        public const int AD1_JMP_span = 0x3c5;
        public const int AD2_JMP_zero = 0x3c6;
        public const int AD2_JMP_span = 0x3c7;
        public const int AD3_JMP_zero = 0x3c8;
        public const int AD3_JMP_span = 0x3c9;
        /// <summary>
        /// DACn_zero = 0x3ca + 2(n − 1), and each span is its zero + 1.
        /// </summary>
        public const int DAC1_zero = 0x3ca;
        public const int DAC1_span = 0x3cb;
        public const int DAC2_zero = 0x3cc;
        public const int DAC2_span = 0x3cd;
        /// <summary>
        /// cal_valid and cal_valid1 come first, followed by the three cal_WR registers at
        /// 0x3d2–0x3d4.
        /// </summary>
        public const int cal_valid = 0x3d0;
        public const int cal_valid1 = 0x3d1;
        public const int cal_WR_req = 0x3d2;
        public const int cal_WR_zero = 0x3d3;
        public const int cal_WR_span = 0x3d4;
        /// <summary>
        /// The AD TC registers take 0x3d5–0x3d7, and each ADn_value is its ADn_TC + 3.
        /// </summary>
        public const int AD1_TC = 0x3d5;
        public const int AD2_TC = 0x3d6;
        public const int AD3_TC = 0x3d7;
        public const int AD1_value = 0x3d8;
        public const int AD2_value = 0x3d9;
        public const int AD3_value = 0x3da;
        /// <summary>
        /// The flag comes first, followed by eight meters at 0x2c9–0x2d0.
        /// </summary>
        public const int Flow_meter_flag = 0x2c8;
        public const int Flow_meter1 = 0x2c9;
        public const int Flow_meter2 = 0x2ca;
        public const int Flow_meter3 = 0x2cb;
        public const int Flow_meter4 = 0x2cc;
        public const int Flow_meter5 = 0x2cd;
        public const int Flow_meter6 = 0x2ce;
        public const int Flow_meter7 = 0x2cf;
        public const int Flow_meter8 = 0x2d0;
        /// <summary>
        /// Each Flow_namen = Flow_metern + 8; for example, Flow_name3 = 0x2cb + 8 = 0x2d3.
        /// </summary>
        public const int Flow_name1 = 0x2d1;
        public const int Flow_name2 = 0x2d2;
        public const int Flow_name3 = 0x2d3;
        public const int Flow_name4 = 0x2d4;
        public const int Flow_name5 = 0x2d5;
        public const int Flow_name6 = 0x2d6;
        public const int Flow_name7 = 0x2d7;
        public const int Flow_name8 = 0x2d8;
        /// <summary>
        /// Twelve consecutive registers, SL_PVn = 0x2d8 + n.
        /// </summary>
        public const int SL_PV1 = 0x2d9;
        public const int SL_PV2 = 0x2da;
        public const int SL_PV3 = 0x2db;
        public const int SL_PV4 = 0x2dc;
        public const int SL_PV5 = 0x2dd;
        public const int SL_PV6 = 0x2de;
        public const int SL_PV7 = 0x2df;
        public const int SL_PV8 = 0x2e0;
        public const int SL_PV9 = 0x2e1;
        public const int SL_PV10 = 0x2e2;
        public const int SL_PV11 = 0x2e3;
        public const int SL_PV12 = 0x2e4;
        /// <summary>
        /// 0x3e8 is 1000.
        /// </summary>
        public const int Slave_instrument_data = 0x3e8;
        /// <summary>
        /// 0x8fc is 2300. Cal_backA (0x0e) is a separate address.
        /// </summary>
        public const int Cal_back = 0x8fc;
        /// <summary>
        /// 0x834 is 2100. AIB_CJ1 comes 40 registers later at 2140, and AIB_COM_STAT1 8 after that
        /// at 2148.
        /// </summary>
        public const int AIB_TC1 = 0x834;
        public const int AIB_CJ1 = 0x85c;
        public const int AIB_COM_STAT1 = 0x864;
        public const int AIB_off_enable = 0x86f;
        public const int AIB_IN_type1 = 0x870;
        /// <summary>
        /// 0xbb8 is 3000.
        /// </summary>
        public const int Zero_SP_Ctrl = 0xbb8;
        /// <summary>
        /// Same value as ADAM_offset1 (0x2396, 9110), so both names address one register.
        /// </summary>
        public const int ADAM_Offset = 0x2396;
        /// <summary>
        /// co_data through base_status (0xb3–0xb8) share their values with Hydrogen through
        /// nitrider_bias in the same order: co_data = Hydrogen, co2_data = NH3_data, and so on, up
        /// to base_status = nitrider_bias.
        /// </summary>
        public const int co_data = 0xb3;
        public const int co2_data = 0xb4;
        public const int ch4_data = 0xb5;
        public const int RH_reading = 0xb6;
        public const int IR_carbon = 0xb7;
        public const int base_status = 0xb8;
        /// <summary>
        /// min_temp through digital_in take 20 consecutive registers (0xc8–0xdb), ending just below
        /// Integral_preset at 0xdc.
        /// </summary>
        public const int min_temp = 0xc8;
        public const int min_MV = 0xc9;
        public const int MV_Action = 0xca;
        public const int max_adjust = 0xcb;
        public const int max_factor = 0xcc;
        public const int min_factor = 0xcd;
        public const int IR_mode = 0xce;
        public const int RH_cutoff = 0xcf;
        public const int ON_delay = 0xd0;
        public const int OFF_delay = 0xd1;
        /// <summary>
        /// The five DA_offset registers are consecutive, 0xd2–0xd6.
        /// </summary>
        public const int DA_offset50 = 0xd2;
        public const int DA_offset60 = 0xd3;
        public const int DA_offset70 = 0xd4;
        public const int DA_offset80 = 0xd5;
        public const int DA_offset90 = 0xd6;
        public const int IR_temperature = 0xd7;
        public const int sample_flow = 0xd8;
        public const int flow_timer = 0xd9;
        public const int alarm_IR_bits = 0xda;
        public const int digital_in = 0xdb;
        /// <summary>
        /// co_span starts right after Option_BD (0x356).
        /// </summary>
        public const int co_span = 0x357;
        public const int co2_span = 0x358;
        public const int ch4_span = 0x359;
        public const int TC_source = 0x35a;
        public const int IR_factor = 0x35b;
        public const int ch4_factor = 0x35c;
        public const int IR_CO_factor = 0x35d;
        public const int on_dly_tmr = 0x35e;
        /// <summary>
        /// From here to cal_inhibit, the values match the BP_alm and PV_alm names: off_dly_tmr =
        /// BP_alm_con (0x35f), samp_dly_tmr = BP_alm_tmr, interval_timer = BP_alm_SP, pump_control
        /// = BP_alm_dly and calib_control = PV_alm_con.
        /// </summary>
        public const int off_dly_tmr = 0x35f;
        public const int samp_dly_tmr = 0x360;
        public const int interval_timer = 0x361;
        public const int pump_control = 0x362;
        public const int calib_control = 0x363;
        /// <summary>
        /// cal_timer (0x365) equals PV_alm_SP and cal_inhibit (0x366) equals PV_alm_dly.
        /// </summary>
        public const int cal_timer = 0x365;
        public const int cal_inhibit = 0x366;
        public const int cal_function = 0x367;
        /// <summary>
        /// Security and TC_IN_zero on the next line both have the value 0x368.
        /// </summary>
        public const int Security = 0x368;
        public const int TC_IN_zero = 0x368;
        public const int TC_IN_span = 0x369;
        /// <summary>
        /// The IR_sen registers 0x7d1–0x7d6 reuse PLC addresses. IR_sen_3 equals
        /// PLC_E_N2_purge_ack, IR_sen_4 equals PLC_sys_info, IR_sen_5 equals PLC_Alarm_word and
        /// IR_sen_6 equals PLC_V1_setpoint.
        /// </summary>
        public const int IR_sen_1 = 0x7d1;
        public const int IR_sen_2 = 0x7d2;
        public const int IR_sen_3 = 0x7d3;
        public const int IR_sen_4 = 0x7d4;
        public const int IR_sen_5 = 0x7d5;
        public const int IR_sen_6 = 0x7d6;
        /// <summary>
        /// IR_cal_con equals PLC_V4_setpoint and IR_cal_seq equals PLC_EVTS_actual. IR_AC_pwr
        /// through IR_dig_status (0x7db–0x7e3) match PLC_Alarms1 through PLC_V4_reading one for
        /// one, and IR_pump equals PLC_load_TC1.
        /// </summary>
        public const int IR_cal_con = 0x7d9;
        public const int IR_cal_seq = 0x7da;
        public const int IR_AC_pwr = 0x7db;
        public const int IR_IN_pwr = 0x7dc;
        public const int IR_RH_sen = 0x7dd;
        public const int IR_diff_pres = 0x7de;
        public const int IR_thermistor = 0x7df;
        public const int IR_O2_cell = 0x7e0;
        public const int IR_GP_in = 0x7e1;
        public const int IR_TC_in = 0x7e2;
        public const int IR_dig_status = 0x7e3;
        public const int IR_pump = 0x7e4;
        public const int IR_sen_tmr = 0x7e5;
        public const int IR_GP_in_Full = 0x7e6;
        public const int IR_GP_in_zero = 0x7e7;
        /// <summary>
        /// IR_senn_cal_read = 0x7e8 + 2(n − 1), and each act is its read + 1. For example,
        /// IR_sen4_cal_read = 0x7ee.
        /// </summary>
        public const int IR_sen1_cal_read = 0x7e8;
        public const int IR_sen1_cal_act = 0x7e9;
        public const int IR_sen2_cal_read = 0x7ea;
        public const int IR_sen2_cal_act = 0x7eb;
        public const int IR_sen3_cal_read = 0x7ec;
        public const int IR_sen3_cal_act = 0x7ed;
        public const int IR_sen4_cal_read = 0x7ee;
        public const int IR_sen4_cal_act = 0x7ef;
        public const int IR_sen5_cal_read = 0x7f0;
        public const int IR_sen5_cal_act = 0x7f1;
        public const int IR_sen6_cal_read = 0x7f2;
        public const int IR_sen6_cal_act = 0x7f3;
        /// <summary>
        /// The four date entries are spaced two apart (0x7f4, 0x7f6, 0x7f8, 0x7fa).
        /// </summary>
        public const int IR_last_NH3_date = 0x7f4;
        public const int IR_last_span_date = 0x7f6;
        public const int IR_last_fact_date = 0x7f8;
        public const int IR_last_zero_date = 0x7fa;
        /// <summary>
        /// IR_TC_in_zero and IR_TC_in_span are consecutive, and base_temp comes next at 0x801.
        /// </summary>
        public const int IR_TC_in_zero = 0x7fc;
        public const int IR_TC_in_span = 0x7fd;
        public const int base_temp = 0x801;
        public const int base_TC_IN = 0x802;
        public const int base_GP_IN = 0x803;
        /// <summary>
        /// Same value as co_data; the whole 0xb3–0xb8 run carries both sets of names.
        /// </summary>
        public const int Hydrogen = 0xb3;
        public const int NH3_data = 0xb4;
        public const int Nit_pot_Kn = 0xb5;
        public const int Nit_pot = 0xb6;
        public const int Dissoc = 0xb7;
        public const int nitrider_bias = 0xb8;
        /// <summary>
        /// Same value as Tele_com_stat (0xf8).
        /// </summary>
        public const int H2_com_stat = 0xf8;
        public const int CO_comp = 0x2e9;
        public const int CO2_comp = 0x2ea;
        public const int CH4_comp = 0x2eb;
        public const int VC_disp_DP = 0x2ed;
        /// <summary>
        /// Each VC field has four consecutive registers, one per valve, so VC_&lt;field&gt;n =
        /// VC_&lt;field&gt;1 + n − 1. For example, VC_Trim_range3 = 0x30a + 2 = 0x30c.
        /// </summary>
        public const int VC_Valve1_close = 0x2ee;
        public const int VC_Valve2_close = 0x2ef;
        public const int VC_Valve3_close = 0x2f0;
        public const int VC_Valve4_close = 0x2f1;
        public const int VC_IN1_value = 0x2f2;
        public const int VC_IN2_value = 0x2f3;
        public const int VC_IN3_value = 0x2f4;
        public const int VC_IN4_value = 0x2f5;
        public const int VC_max_valve1 = 0x2f6;
        public const int VC_max_valve2 = 0x2f7;
        public const int VC_max_valve3 = 0x2f8;
        public const int VC_max_valve4 = 0x2f9;
        public const int VC_Setpoint1 = 0x2fa;
        public const int VC_Setpoint2 = 0x2fb;
        public const int VC_Setpoint3 = 0x2fc;
        public const int VC_Setpoint4 = 0x2fd;
        public const int VC_Trim_enable1 = 0x302;
        public const int VC_Trim_enable2 = 0x303;
        public const int VC_Trim_enable3 = 0x304;
        public const int VC_Trim_enable4 = 0x305;
        public const int VC_Tar_setpoint1 = 0x306;
        public const int VC_Tar_setpoint2 = 0x307;
        public const int VC_Tar_setpoint3 = 0x308;
        public const int VC_Tar_setpoint4 = 0x309;
        public const int VC_Trim_range1 = 0x30a;
        public const int VC_Trim_range2 = 0x30b;
        public const int VC_Trim_range3 = 0x30c;
        public const int VC_Trim_range4 = 0x30d;
        public const int VC_flow_span1 = 0x30e;
        public const int VC_flow_span2 = 0x30f;
        public const int VC_flow_span3 = 0x310;
        public const int VC_flow_span4 = 0x311;
        public const int VC_flow_zero1 = 0x312;
        public const int VC_flow_zero2 = 0x313;
        public const int VC_flow_zero3 = 0x314;
        public const int VC_flow_zero4 = 0x315;
        public const int VC_SP_span1 = 0x316;
        public const int VC_SP_span2 = 0x317;
        public const int VC_SP_span3 = 0x318;
        public const int VC_SP_span4 = 0x319;
        public const int VC_SP_zero1 = 0x31a;
        public const int VC_SP_zero2 = 0x31b;
        public const int VC_SP_zero3 = 0x31c;
        public const int VC_SP_zero4 = 0x31d;
        public const int VC_SP_raw1 = 0x31e;
        public const int VC_SP_raw2 = 0x31f;
        /// <summary>
        /// Same value as DP_block0 (0x320).
        /// </summary>
        public const int VC_SP_raw3 = 0x320;
        public const int VC_SP_raw4 = 0x321;
        public const int VC_DP1 = 0x322;
        public const int VC_DP2 = 0x323;
        public const int VC_DP3 = 0x324;
        public const int VC_DP4 = 0x325;
        public const int VC_GT1 = 0x326;
        public const int VC_GT2 = 0x327;
        public const int VC_GT3 = 0x328;
        public const int VC_GT4 = 0x329;
        /// <summary>
        /// VC_con_mode, VC_CAM and VC_DA_SW take 0x32a–0x32c. The PLC node registers follow at
        /// 0x32f–0x332.
        /// </summary>
        public const int VC_con_mode = 0x32a;
        public const int VC_CAM = 0x32b;
        public const int VC_DA_SW = 0x32c;
        public const int PLCMyNode = 0x32f;
        public const int PLCNode = 0x330;
        public const int PLCTbl = 0x331;
        public const int PLC_IMD_V = 0x332;
        /// <summary>
        /// Same value as PLC_Alarms1 and IR_AC_pwr (0x7db).
        /// </summary>
        public const int ML_PLC_alm = 0x7db;
        /// <summary>
        /// 0x23f0 is 9200, the register right after gen_que_D (9199).
        /// </summary>
        public const int PID_Data = 0x23f0;
        /// <summary>
        /// 0x4a38 is 19000, which is 100 registers below Cus_curves.
        /// </summary>
        public const int Curve_Data = 0x4a38;
        /// <summary>
        /// Written in decimal, unlike the hexadecimal addresses around it.
        /// </summary>
        public const int No_tune_pts = 11;
        /// <summary>
        /// The register just below baudA (0x3e).
        /// </summary>
        public const int PIC_Que_status = 0x3d;
        /// <summary>
        /// Same value as H2_com_stat; PIC_com_stat follows at 0xf9.
        /// </summary>
        public const int Tele_com_stat = 0xf8;
        public const int PIC_com_stat = 0xf9;
        public const int comp_time = 0x244;
        /// <summary>
        /// Sits between RLY_SPC_IN3_OFF (0x355) and co_span (0x357).
        /// </summary>
        public const int Option_BD = 0x356;
        /// <summary>
        /// Grouped by field, three per field, from 0xdcb to 0xdd3 (3531–3539): SL_RT_offsetn =
        /// SL_RT_enablen + 3 and SL_RT_delayn = SL_RT_enablen + 6.
        /// </summary>
        public const int SL_RT_enable1 = 0xdcb;
        public const int SL_RT_enable2 = 0xdcc;
        public const int SL_RT_enable3 = 0xdcd;
        public const int SL_RT_offset1 = 0xdce;
        public const int SL_RT_offset2 = 0xdcf;
        public const int SL_RT_offset3 = 0xdd0;
        public const int SL_RT_delay1 = 0xdd1;
        public const int SL_RT_delay2 = 0xdd2;
        public const int SL_RT_delay3 = 0xdd3;
        public const int COM_statX = 0x226;
        /// <summary>
        /// Each loop has a stride of 5: PID_n_SW_1 = 0x1cc + 5(n − 1), SW_2 = SW_1 + 1 and state =
        /// SW_1 + 4. For example, PID_3_state = 0x1cc + 10 + 4 = 0x1da.
        /// </summary>
        public const int PID_1_SW_1 = 0x1cc;
        public const int PID_1_SW_2 = 0x1cd;
        public const int PID_1_state = 0x1d0;
        public const int PID_2_SW_1 = 0x1d1;
        public const int PID_2_SW_2 = 0x1d2;
        public const int PID_2_state = 0x1d5;
        public const int PID_3_SW_1 = 0x1d6;
        public const int PID_3_SW_2 = 0x1d7;
        public const int PID_3_state = 0x1da;
        /// <summary>
        /// The TC_CK registers take 0x1db–0x1de, and Televac_delay follows at 0x1df.
        /// </summary>
        public const int TC_CK_SRC = 0x1db;
        public const int TC_CK_BND = 0x1dc;
        public const int TC_CK_OFF2 = 0x1dd;
        public const int TC_CK_OFF3 = 0x1de;
        public const int Televac_delay = 0x1df;
        /// <summary>
        /// Three groups of three (PB, Reset, Rate) take 0x1e0–0x1e8, followed by the two tune_PI
        /// registers at 0x1e9–0x1ea.
        /// </summary>
        public const int tune_PID_PB_UD = 0x1e0;
        public const int tune_PID_Reset_UD = 0x1e1;
        public const int tune_PID_Rate_UD = 0x1e2;
        public const int tune_PID_PB_CD = 0x1e3;
        public const int tune_PID_Reset_CD = 0x1e4;
        public const int tune_PID_Rate_CD = 0x1e5;
        public const int tune_PID_PB_OD = 0x1e6;
        public const int tune_PID_Reset_OD = 0x1e7;
        public const int tune_PID_Rate_OD = 0x1e8;
        public const int tune_PI_PB = 0x1e9;
        public const int tune_PI_Reset = 0x1ea;
        /// <summary>
        /// Each loop has an LL then a UL register, at a stride of 2 from 0x1eb to 0x1f0.
        /// </summary>
        public const int LP_SP_LL = 0x1eb;
        public const int LP_SP_UL = 0x1ec;
        public const int Sec_LP_SP_LL = 0x1ed;
        public const int Sec_LP_SP_UL = 0x1ee;
        public const int Thrd_LP_SP_LL = 0x1ef;
        public const int Thrd_LP_SP_UL = 0x1f0;
        /// <summary>
        /// 0xfa0 is 4000.
        /// </summary>
        public const int Inst_calc = 0xfa0;
        /// <summary>
        /// 0x238c is 9100. After EVT_sel, each PV has three registers (SP, min, day):
        /// Hi_time_PVn_SP = 0x238d + 3(n − 1). For example, Hi_time_PV3_SP = 0x2393.
        /// </summary>
        public const int Hi_time_EVT_sel = 0x238c;
        public const int Hi_time_PV1_SP = 0x238d;
        public const int Hi_time_PV1_min = 0x238e;
        public const int Hi_time_PV1_day = 0x238f;
        public const int Hi_time_PV2_SP = 0x2390;
        public const int Hi_time_PV2_min = 0x2391;
        public const int Hi_time_PV2_day = 0x2392;
        public const int Hi_time_PV3_SP = 0x2393;
        public const int Hi_time_PV3_min = 0x2394;
        public const int Hi_time_PV3_day = 0x2395;
        /// <summary>
        /// AIB_CJ_trim1 starts 35 registers later, at 0x23b9.
        /// </summary>
        public const int ADAM_offset1 = 0x2396;
        /// <summary>
        /// The five trims are consecutive, AIB_CJ_trimn = 0x23b8 + n.
        /// </summary>
        public const int AIB_CJ_trim1 = 0x23b9;
        public const int AIB_CJ_trim2 = 0x23ba;
        public const int AIB_CJ_trim3 = 0x23bb;
        public const int AIB_CJ_trim4 = 0x23bc;
        public const int AIB_CJ_trim5 = 0x23bd;
        /// <summary>
        /// The three ON_dly registers (0x23be–0x23c0) are followed by the three con registers
        /// (0x23c1–0x23c3), so Alarmn_con = Alarmn_ON_dly + 3.
        /// </summary>
        public const int Alarm1_ON_dly = 0x23be;
        public const int Alarm2_ON_dly = 0x23bf;
        public const int Alarm3_ON_dly = 0x23c0;
        public const int Alarm1_con = 0x23c1;
        public const int Alarm2_con = 0x23c2;
        public const int Alarm3_con = 0x23c3;
        public const int AIB_cal_action_copy = 0x23c4;
        public const int AIB_cal_stage_copy = 0x23c5;
        public const int AIB_ave_count_copy = 0x23c6;
        public const int AIB_cal_request = 0x23c7;
        public const int AIB_cal_mod = 0x23c8;
        public const int AIB_cal_range = 0x23c9;
        public const int AIB_cal_chans = 0x23ca;
        public const int AIB_cal_target = 0x23cb;
        public const int AIB_cal_enable = 0x23cc;
        /// <summary>
        /// AIB_cal_err_chn = 0x23cc + n.
        /// </summary>
        public const int AIB_cal_err_ch1 = 0x23cd;
        public const int AIB_cal_err_ch2 = 0x23ce;
        public const int AIB_cal_err_ch3 = 0x23cf;
        public const int AIB_cal_err_ch4 = 0x23d0;
        public const int AIB_cal_err_ch5 = 0x23d1;
        public const int AIB_cal_CJ_ave = 0x23d2;
        /// <summary>
        /// AIB_zero_chn = 0x23d3 + 2(n − 1), and each span is its zero + 1. For example,
        /// AIB_zero_ch5 = 0x23db.
        /// </summary>
        public const int AIB_zero_ch1 = 0x23d3;
        public const int AIB_span_ch1 = 0x23d4;
        public const int AIB_zero_ch2 = 0x23d5;
        public const int AIB_span_ch2 = 0x23d6;
        public const int AIB_zero_ch3 = 0x23d7;
        public const int AIB_span_ch3 = 0x23d8;
        public const int AIB_zero_ch4 = 0x23d9;
        public const int AIB_span_ch4 = 0x23da;
        public const int AIB_zero_ch5 = 0x23db;
        public const int AIB_span_ch5 = 0x23dc;
        /// <summary>
        /// This is a separate register from AIB_CJ_trim1 to AIB_CJ_trim5.
        /// </summary>
        public const int AIB_CJ_trim = 0x23dd;
        public const int AIB_dig_status = 0x23df;
        public const int AIB_EE_RD_CON = 0x23e0;
        public const int AIB_zero_RD = 0x23e1;
        public const int AIB_span_RD = 0x23e2;
        public const int AIB_EE_WR_CON = 0x23e3;
        public const int AIB_zero_WR = 0x23e4;
        public const int AIB_span_WR = 0x23e5;
        public const int AIB_EE_RD_temp = 0x23e6;
        public const int AIB_EE_WR_temp = 0x23e7;
        /// <summary>
        /// Each queue group takes three consecutive registers (I, R, D), and the two status
        /// registers sit between the AIB and gen groups.
        /// </summary>
        public const int AIB_que_I = 0x23e8;
        public const int AIB_que_R = 0x23e9;
        public const int AIB_que_D = 0x23ea;
        public const int que_0_status = 0x23eb;
        public const int que_A_status = 0x23ec;
        public const int gen_que_I = 0x23ed;
        public const int gen_que_R = 0x23ee;
        public const int gen_que_D = 0x23ef;
        /// <summary>
        /// gen_list (24000), gen_inst_map (24200), gen_IP_info (24400) and gen_blk_wr (24500) are
        /// 200, 200 and 100 registers apart. FD_log (28600) is 4100 registers after gen_blk_wr.
        /// </summary>
        public const int gen_list = 0x5dc0;
        public const int gen_inst_map = 0x5e88;
        public const int gen_IP_info = 0x5f50;
        public const int gen_blk_wr = 0x5fb4;
        public const int FD_log = 0x6fb8;

        /// <summary>
        /// Written in decimal, unlike the hexadecimal register addresses above.
        /// </summary>
        public const int recipe_steps = 24;
        /// <summary>
        /// Has the same value as tc_count.
        /// </summary>
        public const int instruments = 25;
        public const int tc_count = 25;
        /// <summary>
        /// Written in decimal, like the other values at the end of the class.
        /// </summary>
        public const int poll_size = 100;

    }
}
