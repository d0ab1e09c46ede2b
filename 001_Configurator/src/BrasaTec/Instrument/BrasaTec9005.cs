/*
 * Describes one 9005 programmer controller to the configurator. It holds a map of named word
 * addresses and the InstrumentBase overrides that turn the polled register array into labelled
 * display rows, edit dialogs and write requests. Nearly every method indexes the shared short[]
 * image (data or c.data) with these constants, so each address must match the device map exactly.
 * Programmer blocks start at programmer_offset and are 500 words apart. SetProgrammer stores the
 * chosen block in p_num/p_off, and later reads, writes and recipe commands use that state, so a
 * programmer's display method must run before its edits. Display methods also rebuild _pollmap
 * (usually through StandardMap) and call UpdatePollmap while Global.I.PollmapInitialized is false,
 * so the registers they show get polled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Configurator;
using JalriTec;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// Instances keep selection state (p_num, p_off, _rt_gauge_idx, _use_extended_mb) next to the
    /// lists inherited from InstrumentBase. The same call (GetPVTType, SoakTime, StartRecipe, any
    /// Edit method) therefore reads or writes a different 500-word programmer block depending on
    /// which programmer was selected last.
    /// </summary>
    public class BrasaTec9005 : InstrumentBase
    {
        #region constants
        /// <summary>
        /// Values 25–34 form a small number range of their own, apart from the register addresses
        /// further down. Some of them share a value (Televac and LD_CELL are both 29, PLC and PLCR
        /// are both 31), so a lookup by number cannot tell those names apart.
        /// </summary>
        public const int VAC_gage1 = 25;
        public const int VAC_gage2 = 26;
        public const int VAC_gage3 = 27;
        public const int VAC_gage4 = 28;
        public const int Televac = 29;
        public const int LD_CELL = 29;
        public const int AIB_instA = 30;
        public const int PLC = 31;
        public const int PLCR = 31;
        public const int PLCW = 32;
        public const int PLCW2 = 33;
        public const int Cal_backA = 34;


        /// <summary>
        /// Passed as the model argument to _df helpers, to frmEditSlaveInstrumentSetup and to
        /// frmAIBoardCalibrationPVT.
        /// </summary>
        public const int MY_ID = 9005;
        /// <summary>
        /// OUTPUT_EVENTS sets the number of ManualEvent rows (0–47) and the bit ranges in
        /// EditManualEvent, and it is the upper bound passed for the leak-up event number in
        /// EditFurnaceSetup. Row indices 48 and 49, just past it, are the two all-events actions.
        /// </summary>
        public const int INPUT_EVENTS = 32;
        public const int OUTPUT_EVENTS = 48;
        /// <summary>
        /// ProgramBuffer returns this value as text together with recipe_steps, so the caller gets
        /// the pair ("9800", "24").
        /// </summary>
        public const int recipe_edit_buffer = 9800;

        public const int rel_no = 0;

        /// <summary>
        /// Port settings occupy words 1–10 as baud/mode pairs, read by PortSetup and written by
        /// EditPortSetup. Several of these constants also serve as plain counts elsewhere: modeE
        /// (10) is the constructor's block count, degree (12) is the IP word count in GetIPData and
        /// the nibble shift in ProgrammerSetup, and com_stat (15) is the bit-word boundary in
        /// ManualEvent, LoadTCSetup and DisplayDataEx. Changing one of these values changes that
        /// arithmetic as well.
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
        public const int degree = 12;
        public const int num_loops = 13;
        public const int our_addr = 14;
        public const int com_stat = 15;

        /// <summary>
        /// PROG24_size (60) is also the divisor that splits quench times into two two-digit fields
        /// in DisplayDataEx. Bit 0 of alarm_polarity is the programmer alarm contact sense shown by
        /// Passcode.
        /// </summary>
        public const int PLC_type = 59;
        public const int PROG24_size = 60;
        public const int alarm_polarity = 61;

        /// <summary>
        /// Words 62/63 are the RS232 (2) port. PortSetup lists them after PLC_type, and
        /// EditPortSetup rows 10 and 11 edit them.
        /// </summary>
        public const int baudA = 62;
        public const int modeA = 63;

        public const int VLUP_evt = 64;         // leak up test event (0 disables)
        /// <summary>
        /// Leak-up words 64–67 appear as FurnaceSetup rows 4–7. EditFurnaceSetup passes 0–500 as
        /// the bounds for the retry count and 1–4 for the gauge number.
        /// </summary>
        public const int VLUP_M_rate = 65;
        public const int VLUP_R_tst = 66;
        public const int VLUP_gage = 67;

        /// <summary>
        /// FT_logic_enable is the only word in 70–78 that this class shows, as the Y/N "Transfer
        /// Logic Enabled" row edited through _df.EditYesNo.
        /// </summary>
        public const int FT_logic_enable = 70;
        public const int FT_LZ_state = 71;
        public const int FT_Z1_state = 72;
        public const int FT_Z2_state = 73;
        public const int FT_Q_state = 74;
        public const int FT_LZ_old_state = 75;
        public const int FT_Z1_old_state = 76;
        public const int FT_Z2_old_state = 77;
        public const int FT_Q_old_state = 78;

        public const int Web_CH_enable = 83;

        /// <summary>
        /// Relays 1–7 read their assignment from relay1_assign + i, and relay 8 is shown as a fixed
        /// label. relay3_assign (86) is also used as a number: StopRecipe sends relay3_assign +
        /// p_num as its command code.
        /// </summary>
        public const int relay1_assign = 84;
        public const int relay2_assign = 85;
        public const int relay3_assign = 86;
        public const int relay4_assign = 87;
        public const int relay5_assign = 88;
        public const int relay6_assign = 89;
        public const int relay7_assign = 90;
        public const int relay8_assign = 91;

        /// <summary>
        /// LoadTCSetup reads these three words at p_off + address, inside the selected programmer
        /// block. EVT_one_cntr is the load-TC mode, and EVT_one_CNTS and Dig_IN_usage are the low
        /// and high halves of a 32-bit TC mask. FurnaceSetup reads bit 1 of Dig_IN_usage at the
        /// plain address 95.
        /// </summary>
        public const int EVT_one_cntr = 93;
        public const int EVT_one_CNTS = 94;
        public const int Dig_IN_usage = 95;

        public const int INT_EVT_IN = 175;
        public const int INT_EVT_RLY = 176;

        public const int Alarm_word = 194;
        public const int Digital_IN_old = 195;
        public const int Digital_IN = 196;
        public const int Relay_Out = 197;
        public const int Event_Time = 198;

        /// <summary>
        /// RLY_STATE_A1 (200) is a 100-word poll block start in InstrumentSetup and BackupPoll,
        /// covering 200–299.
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
        public const int Tele_com_stat = 229;

        /// <summary>
        /// Each vacuum gauge has five consecutive reading words starting at 230 + 5g for gauge g
        /// (0–3), in this order: log torr, torr, micron, millibar, pascal. DisplayDataEx picks
        /// words with that stride, and FormatLogTorrVacuum reads the log word and the two words
        /// after it.
        /// </summary>
        public const int Log_Torr_1 = 230;
        public const int Torr_1 = 231;
        public const int Micron_1 = 232;
        public const int mBars_1 = 233;
        public const int Pascals_1 = 234;
        public const int Log_Torr_2 = 235;
        public const int Torr_2 = 236;
        public const int Micron_2 = 237;
        public const int mBars_2 = 238;
        public const int Pascals_2 = 239;
        public const int Log_Torr_3 = 240;
        public const int Torr_3 = 241;
        public const int Micron_3 = 242;
        public const int mBars_3 = 243;
        public const int Pascals_3 = 244;
        public const int Log_Torr_4 = 245;
        public const int Torr_4 = 246;
        public const int Micron_4 = 247;
        public const int mBars_4 = 248;
        public const int Pascals_4 = 249;


        /// <summary>
        /// Inst_SU has two roles. On its own it starts the slave table of 32 three-word entries
        /// (250–345) read by InstrumentSetup. Added to p_off it is the programmer type word, the
        /// same offset as PROG24.SPP_type, which GetPVTType, GetSPPType, ZoneAssignment,
        /// ProgrammerSetup, EditSetpoint and DisplayDataEx switch on.
        /// </summary>
        public const int Inst_SU = 250;
        public const int PVT_name = 340;

        /// <summary>
        /// prog_ctrl is the recipe command area. StartRecipe writes two words starting at 434,
        /// while advance, hold, resume and stop each write one command code to 435.
        /// </summary>
        public const int prog_ctrl = 434;
        /// <summary>
        /// Level 1 passcode. The level 2 passcode is the next word, which Passcode and EditPasscode
        /// address as the literal 443.
        /// </summary>
        public const int pass_code = 442;
        public const int ser_num = 444;

        public const int ser_num_write = 453;
        public const int TC_CK_SRC = 475;
        public const int mode_250 = 497;
        public const int mode_250_tmr = 498;
        public const int system_err_tmr = 499;
        /// <summary>
        /// FurnaceSetup builds a DateTime from year, month, day, hour, minute and second; tm_wday
        /// is not used for it. EditFurnaceSetup passes tm_year to the date editor as the start
        /// address.
        /// </summary>
        public const int tm_year = 514;
        public const int tm_mon = 515;
        public const int tm_mday = 516;
        public const int tm_wday = 517;
        public const int tm_hour = 518;
        public const int tm_min = 519;
        public const int tm_sec = 520;
        public const int fw_compile = 581;
        /// <summary>
        /// SL_PV1 is passed to _df.AuxInstruments together with instruments (32) and com_stat.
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
        public const int run_prog = 748;
        /// <summary>
        /// DF1 settings. PLCTbl packs two table numbers into one word, the read table in bits 0–7
        /// and the write table in bits 8–15. That is why both DF1Setup rows carry the same address
        /// and EditDF1Setup edits one byte range at a time.
        /// </summary>
        public const int PLCMyNode = 750;
        public const int PLCNode = 751;
        public const int PLCTbl = 752;
        public const int PLC_IMD_V = 753;
        public const int PLC_dog_Rcnt = 754;

        public const int PLCprogmap = 759;

        /// <summary>
        /// Relay setpoints, six words per input: ON/OFF for A, then for B, then for C. Input n
        /// (1–4) starts at 836 + 6(n − 1). Each word holds a base-10 logarithm times 1000, and the
        /// displays raise 10 to raw/1000. RelaySetpoints lists the words in address order, so
        /// EditRelaySetpoints can use RLY_SPA_IN1_ON + row index.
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
        /// Menu security uses two bits per item and eight items per word. Item n lives in word
        /// Security + n/8 at bit (n % 8) × 2, so item 10 is bits 4–5 of word 873.
        /// </summary>
        public const int Security = 872;
        public const int Event_Time_MS = 880;

        public const int def_hold_time = 885;

        public const int hold_timer = 889;

        /// <summary>
        /// product_ID starts a 100-word block that StandardMap and several screen-specific maps
        /// poll. Its value is also passed to frmRelaySelect.
        /// </summary>
        public const int product_ID = 900;
        public const int err_log = 901;
        public const int comp_ver = 902;
        public const int comp_stampL = 903;
        public const int comp_stampH = 904;
        public const int Hacker = 905;
        public const int Web_code0 = 906;
        public const int Web_code1 = 907;
        public const int currSession = 908;

        public const int Set_Fact_Def = 909;
        public const int Force_UBW = 910;
        /// <summary>
        /// Network settings are three adjacent four-word groups, one octet per word: 914–917
        /// address, 918–921 mask, 922–925 gateway. GetIPData reads all 12 words, IPAddress formats
        /// each group, and DoNotRestore lists all 12.
        /// </summary>
        public const int IP_addr = 914;
        public const int IP_mask = 918;
        public const int IP_gate = 922;
        public const int modE_timer = 927;
        public const int modE_timer1 = 928;
        public const int modE_timer2 = 929;
        public const int server_states = 930;
        public const int sock_tmr = 940;
        /// <summary>
        /// Flow meter assignments use four words per programmer: word FM_assign11 + 4p + k for
        /// programmer p (0–3) and meter k (0–3), with the instrument number in the low byte.
        /// Programmer 3, meter 2 (p 2, k 1) is word 953.
        /// </summary>
        public const int FM_assign11 = 944;
        public const int FM_assign12 = 945;
        public const int FM_assign13 = 946;
        public const int FM_assign14 = 947;
        public const int FM_assign21 = 948;
        public const int FM_assign22 = 949;
        public const int FM_assign23 = 950;
        public const int FM_assign24 = 951;
        public const int FM_assign31 = 952;
        public const int FM_assign32 = 953;
        public const int FM_assign33 = 954;
        public const int FM_assign34 = 955;
        public const int FM_assign41 = 956;
        public const int FM_assign42 = 957;
        public const int FM_assign43 = 958;
        public const int FM_assign44 = 959;
        public const int FM_SPact11 = 960;
        public const int FM_SPact12 = 961;
        public const int FM_SPact13 = 962;
        public const int FM_SPact14 = 963;
        public const int FM_SPact21 = 964;
        public const int FM_SPact22 = 965;
        public const int FM_SPact23 = 966;
        public const int FM_SPact24 = 967;
        public const int FM_SPact31 = 968;
        public const int FM_SPact32 = 969;
        public const int FM_SPact33 = 970;
        public const int FM_SPact34 = 971;
        public const int FM_SPact41 = 972;
        public const int FM_SPact42 = 973;
        public const int FM_SPact43 = 974;
        public const int FM_SPact44 = 975;
        public const int FM_PV11 = 976;
        public const int FM_PV12 = 977;
        public const int FM_PV13 = 978;
        public const int FM_PV14 = 979;
        public const int FM_PV21 = 980;
        public const int FM_PV22 = 981;
        public const int FM_PV23 = 982;
        public const int FM_PV24 = 983;
        public const int FM_PV31 = 984;
        public const int FM_PV32 = 985;
        public const int FM_PV33 = 986;
        public const int FM_PV34 = 987;
        public const int FM_PV41 = 988;
        public const int FM_PV42 = 989;
        public const int FM_PV43 = 990;
        public const int FM_PV44 = 991;

        public const int Web_port_flag = 996;

        /// <summary>
        /// Each vacuum gauge has a 100-word setup block at VAC_enable + 100g (3400, 3500, 3600,
        /// 3700). Within a block: +0 enable, +1 source, +2 units, +4 zero, +5 span, +6 gas, +7
        /// calculation type, +8 display maximum, +38 display scaling. VacGaugeSetup,
        /// EditVacuumGaugeSetup and DisplayDataEx index the block with these offsets.
        /// </summary>
        public const int VAC_enable = 3400;
        public const int VAC_source = 3401;
        public const int VAC_units = 3402;
        public const int VAC_OUT_type = 3403;
        public const int VAC_zero_scale = 3404;
        public const int VAC_span_scale = 3405;
        public const int VAC_gas = 3406;
        public const int VAC_calc_type = 3407;
        public const int VAC_disp_max = 3408;
        public const int VAC_disp_min = 3409;
        public const int VAC_raw_float = 3410;
        public const int VAC_cor_float = 3412;
        public const int VAC_gas_fact1 = 3420;
        public const int VAC_gas_fact2 = 3421;
        public const int VAC_gas_fact3 = 3422;
        public const int VAC_gas_fact4 = 3423;
        public const int VAC_gas_fact5 = 3424;
        public const int VAC_gas_fact6 = 3425;
        public const int VAC_gas_fact7 = 3426;
        public const int VAC_gas_fact8 = 3427;
        public const int VAC_gas_fact9 = 3428;
        public const int VAC_disp_scale = 3438;
        public const int VLUP_ptr = 3439;
        public const int VLUP_date = 3440;
        public const int VLUP_time = 3441;
        public const int VLUP_data = 3442;
        public const int VLUP_rate = 3443;
        public const int VLUP_max_allow = 3444;
        public const int VLUP_T_len = 3445;
        public const int VLUP_ST_vac = 3446;
        public const int VLUP_misc = 3447;
        public const int VLUP_fut1 = 3448;
        public const int VLUP_flag = 3449;


        /// <summary>
        /// VAC_com_stat starts a poll block added by StandardMap, VacGaugeSetup and BackupPoll.
        /// </summary>
        public const int VAC_com_stat = 3800;
        public const int VAC_man_gage1 = 3802;
        public const int VAC_exp_gage1 = 3803;
        public const int VAC_man_gage2 = 3804;
        public const int VAC_exp_gage2 = 3805;
        public const int VAC_man_gage3 = 3806;
        public const int VAC_exp_gage3 = 3807;
        public const int VAC_man_gage4 = 3808;
        public const int VAC_exp_gage4 = 3809;

        public const int VAC_gage_type1 = 3810;
        public const int VAC_gage_type2 = 3811;
        public const int VAC_gage_type3 = 3812;
        public const int VAC_gage_type4 = 3813;
        public const int VAC_relay_ST = 3814;
        public const int VAC_gage_unit1 = 3815;
        public const int VAC_gage_unit2 = 3816;
        public const int VAC_gage_unit3 = 3817;
        public const int VAC_gage_unit4 = 3818;


        /// <summary>
        /// Three TC extension correction curves, each with ten (temperature, offset) pairs. Curve
        /// i, point j has its temperature at 3840 + 20i + 2j and its offset in the next word.
        /// EditTCCorrection passes 3840 + 20 × curve to its form, and one 100-word poll block at
        /// 3840 covers all 60 words.
        /// </summary>
        public const int AIB_TC_ext1_T1 = 3840;
        public const int AIB_TC_ext1_E1 = 3841;
        public const int AIB_TC_ext1_T2 = 3842;
        public const int AIB_TC_ext1_E2 = 3843;
        public const int AIB_TC_ext1_T3 = 3844;
        public const int AIB_TC_ext1_E3 = 3845;
        public const int AIB_TC_ext1_T4 = 3846;
        public const int AIB_TC_ext1_E4 = 3847;
        public const int AIB_TC_ext1_T5 = 3848;
        public const int AIB_TC_ext1_E5 = 3849;
        public const int AIB_TC_ext1_T6 = 3850;
        public const int AIB_TC_ext1_E6 = 3851;
        public const int AIB_TC_ext1_T7 = 3852;
        public const int AIB_TC_ext1_E7 = 3853;
        public const int AIB_TC_ext1_T8 = 3854;
        public const int AIB_TC_ext1_E8 = 3855;
        public const int AIB_TC_ext1_T9 = 3856;
        public const int AIB_TC_ext1_E9 = 3857;
        public const int AIB_TC_ext1_T10 = 3858;
        public const int AIB_TC_ext1_E10 = 3859;
        public const int AIB_TC_ext2_T1 = 3860;
        public const int AIB_TC_ext2_E1 = 3861;
        public const int AIB_TC_ext2_T2 = 3862;
        public const int AIB_TC_ext2_E2 = 3863;
        public const int AIB_TC_ext2_T3 = 3864;
        public const int AIB_TC_ext2_E3 = 3865;
        public const int AIB_TC_ext2_T4 = 3866;
        public const int AIB_TC_ext2_E4 = 3867;
        public const int AIB_TC_ext2_T5 = 3868;
        public const int AIB_TC_ext2_E5 = 3869;
        public const int AIB_TC_ext2_T6 = 3870;
        public const int AIB_TC_ext2_E6 = 3871;
        public const int AIB_TC_ext2_T7 = 3872;
        public const int AIB_TC_ext2_E7 = 3873;
        public const int AIB_TC_ext2_T8 = 3874;
        public const int AIB_TC_ext2_E8 = 3875;
        public const int AIB_TC_ext2_T9 = 3876;
        public const int AIB_TC_ext2_E9 = 3877;
        public const int AIB_TC_ext2_T10 = 3878;
        public const int AIB_TC_ext2_E10 = 3879;
        public const int AIB_TC_ext3_T1 = 3880;
        public const int AIB_TC_ext3_E1 = 3881;
        public const int AIB_TC_ext3_T2 = 3882;
        public const int AIB_TC_ext3_E2 = 3883;
        public const int AIB_TC_ext3_T3 = 3884;
        public const int AIB_TC_ext3_E3 = 3885;
        public const int AIB_TC_ext3_T4 = 3886;
        public const int AIB_TC_ext3_E4 = 3887;
        public const int AIB_TC_ext3_T5 = 3888;
        public const int AIB_TC_ext3_E5 = 3889;
        public const int AIB_TC_ext3_T6 = 3890;
        public const int AIB_TC_ext3_E6 = 3891;
        public const int AIB_TC_ext3_T7 = 3892;
        public const int AIB_TC_ext3_E7 = 3893;
        public const int AIB_TC_ext3_T8 = 3894;
        public const int AIB_TC_ext3_E8 = 3895;
        public const int AIB_TC_ext3_T9 = 3896;
        public const int AIB_TC_ext3_E9 = 3897;
        public const int AIB_TC_ext3_T10 = 3898;
        public const int AIB_TC_ext3_E10 = 3899;

        /// <summary>
        /// AIB_TC1 and BrasaTec_ai are the same word (3900), and Cal_back and AIB_CJ_IN1 are the
        /// same word (4300); the code here uses either name.
        /// </summary>
        public const int AIB_TC1 = 3900;
        public const int Cal_back = 4300;

        /// <summary>
        /// AIB_COM_STAT1 equals BrasaTec_ai_status (3948), so both names address the per-module
        /// status words.
        /// </summary>
        public const int AIB_CJ1 = 3940;
        public const int AIB_COM_STAT1 = 3948;
        public const int AIB_off_enable = 3959;
        public const int AIB_IN_type1 = 3960;

        /// <summary>
        /// Analog input area: channel values from 3900, one cold-junction word per module from
        /// 3940, one status word per module from 3948 and one type word per channel from 3960.
        /// AuxAnalogInputData copies 100 words from 3900, which spans all four parts.
        /// </summary>
        public const int BrasaTec_ai = 3900;
        public const int BrasaTec_ai_cj = 3940;
        public const int BrasaTec_ai_status = 3948;
        // Aux Input
        public const int BrasaTec_ai_type = 3960;


        /// <summary>
        /// The Cal_backA and Cal_backB names share the words 4350 and 4360.
        /// </summary>
        public const int AIB_CJ_IN1 = 4300;
        public const int AIB_ver1 = 4340;
        public const int Cal_backA_flag = 4350;
        public const int Cal_backA_type1 = 4360;

        public const int Cal_backB_flag = 4350;
        public const int Cal_backB_type1 = 4360;

        /// <summary>
        /// ADAM_Offset1 starts 40 per-input offsets held in tenths, so raw -15 shows as -1.5 in
        /// ADAMOffset. EditADAMOffset passes 1, -50 and 50 to EditNumber for each of them.
        /// </summary>
        public const int ADAM_Offset1 = 9110;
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
        /// Generic tables. gen_list holds 16 instruments × four three-word read entries (12 words
        /// each), gen_inst_map holds 12 words per instrument, and gen_IP_info and gen_blk_wr hold
        /// five words per entry. programmer_offset starts four 500-word programmer blocks at 25000,
        /// 25500, 26000 and 26500.
        /// </summary>
        public const int programmer_offset = 25000;
        public const int gen_list = 24000;
        public const int gen_inst_map = 24200;
        public const int gen_IP_info = 24400;
        public const int gen_blk_wr = 24500;

        /// <summary>
        /// poll_size (100) is the poll block length and also the stride between vacuum gauge
        /// blocks. tc_count (25) gives LoadTCSetup one control TC row plus TC #1–24.
        /// </summary>
        public const int recipe_steps = 24;
        public const int instruments = 32;
        public const int tc_count = 25;
        public const int poll_size = 100;
        #endregion constants

        #region enums

        /// <summary>
        /// Extended poll codes are 1000000 plus a small number, far above any register address in
        /// this class, so the same int _pollmap list can hold either kind of entry without the two
        /// overlapping.
        /// </summary>
        public enum ExtendedModbusFunction
        {


            eSPP1 = 1000000 + 81,
            eSPP2 = 1000000 + 82,
            eSPP3 = 1000000 + 83,
            eSPP4 = 1000000 + 84,

            file0 = 1000000 + 90,
            file1 = 1000000 + 91,
            file2 = 1000000 + 92,

            slave1 = 1000000 + 100,
            slave2 = 1000000 + 101,
            slave3 = 1000000 + 102,
            slave4 = 1000000 + 103,
            slave5 = 1000000 + 104,
            slave6 = 1000000 + 105,
            slave7 = 1000000 + 106,
            slave8 = 1000000 + 107,
            slave9 = 1000000 + 108,
            slave10 = 1000000 + 109,
        }

        public const bool ExtendedModbus = true;

        #endregion enums

        #region classes

        /// <summary>
        /// Model of one programmer's 500-word block; its constants are word offsets within the
        /// block. Against the flat data array they are used in two ways: the SPP_* loop values
        /// (0–28) and the evts_* words are added to p_off + 5, and the rest are added to p_off
        /// directly. Some offsets share a value: SPP_pc_act and SPP_state are both 0, and evts_out1
        /// and SPP_Flags are both 26.
        /// </summary>
        public class PROG24
        {
            public const int SPP_pc_act = 0;
            public const int SPP_pc_sp = 1;
            public const int SPP_tc_act = 2;
            public const int SPP_tc_sp = 3;
            public const int SPP_prb_tc = 4;
            public const int SPP_prb_mv = 5;
            public const int SPP_pc_po = 6;
            public const int SPP_tc_po = 7;
            public const int SPP_evts_act = 8;
            public const int SPP_evts_sp = 9;
            public const int SPP_evts_in = 10;
            public const int SPP_co_fact = 11;
            public const int SPP_h_fact = 12;


            public const int SPP_Q_time = 15;
            public const int SPP_total_rem_time = 16;
            public const int SPP_Q_timer = 17;
            public const int SPP_ID_num = 18;
            public const int SPP_alarm_bits = 19;
            public const int SPP_prog_num_st = 20;
            public const int SPP_run_time = 21;
            public const int SPP_soak_timer = 22;
            public const int SPP_alarm_value = 23;
            public const int vac_act = 24;
            public const int vac_sp = 25;
            public const int evts_out1 = 26;
            public const int SPP_Flags = 26;
            public const int evts_out2 = 27;
            public const int evts_in1 = 28;

            /// <summary>
            /// From here on, offsets are added to p_off without the extra 5. For example, prog_hold
            /// (2) is read at p_off + 2 by RecipeInHold and GetRecipeControlData.
            /// </summary>
            public const int SPP_state = 0;

            public const int load_TC_hold = 1;
            public const int prog_hold = 2;
            public const int run_number = 3;

            public const int run_stepx2 = 4;
            public const int loop_data = 5;

            public const int dev_alm_act = 45;
            public const int guar_flag = 46;
            public const int guar_hold_flag = 47;
            public const int bran_flag = 48;
            public const int bran_true = 49;
            public const int bran_false = 50;
            public const int inq_res = 51;
            public const int ramp_diff_t = 52;
            public const int ramp_diff_c = 53;
            public const int ramp_old = 54;
            public const int ramp_timer_st = 55;
            public const int ramp_tmr = 57;
            public const int prog_stk_ptr = 59;
            public const int prog_stk = 60;
            public const int delay_timer = 76;
            public const int lp_TO_timer = 77;
            public const int high_alm_c = 78;
            public const int high_alm_t = 79;
            public const int low_alm_c = 80;
            public const int low_alm_t = 81;
            public const int low_PO_c = 82;
            public const int low_PO_t = 83;
            public const int high_PO_c = 84;
            public const int high_PO_t = 85;

            public const int wait_lim_c = 86;
            public const int wait_lim_t = 87;
            public const int tc_sp_old = 88;
            public const int pc_sp_old = 89;
            public const int Q_TC_flag = 90;

            public const int Q_TC_SP = 91;
            public const int TC_ZONE_FLAG = 92;
            public const int load_TC_enable = 93;
            public const int load_TC_Act = 94;
            public const int load_TC_Act1 = 95;
            public const int load_TC_alm_dly = 96;
            public const int DEV_AL_dly_tmr = 97;
            public const int hold_timer = 98;
            public const int load_TC_flag = 99;
            public const int load_TC_alarm = 100;
            public const int load_TC_old_SP = 101;
            public const int load_TC_alm_con = 102;
            public const int load_TC_alm_tmr = 103;
            public const int tc_up_flag = 104;
            public const int GTDI_flag = 105;

            public const int run_prog = 106;
            public const long Last_Soak_time = 216;
            public const long Last_Soak_timer = 218;
            public const int time_evt_flag = 220;
            public const int load_TC_state = 221;
            public const int prog_alarm_TC_SP = 222;
            public const int prog_alarm_ATM_SP = 223;
            public const int prog_alarm_TC_HLB = 224;
            public const int prog_alarm_ATM_HLB = 225;
            public const int GEN_AIR_SP = 226;
            public const int GEN_GAS_SP = 227;
            public const int GEN_FLOW_inst = 228;
            public const int ID0_timer = 246;
            public const int ID1_timer = 247;
            public const int ID2_timer = 248;
            public const int ID3_timer = 249;



            #region configuration

            /// <summary>
            /// Configuration offsets. SPP_type (250) is the same offset as Inst_SU. zone_map_t and
            /// zone_map_c each start five three-word zone entries, zone_def_off_t and
            /// zone_def_off_c each hold five default offsets, and ESP_name is ten words of name
            /// text.
            /// </summary>
            public const int SPP_type = 250;
            public const int SPP_inst_ATM = 251;
            public const int SPP_inst_TC = 252;
            public const int SPP_inst_EVT = 253;
            public const int q_inst = 254;
            public const int q_events = 255;
            public const int zone_map_t = 256;
            public const int zone_map_c = 271;
            public const int zone_off_t = 286;
            public const int zone_off_c = 291;
            public const int zone_def_off_t = 296;
            public const int zone_def_off_c = 301;
            public const int zone_chart_tc = 306;
            public const int zone_chart_atm = 311;
            public const int def_hold_time = 316;
            public const int event_hold = 317;
            public const int event_hold_pol = 318;
            public const int hold_inst = 319;
            public const int hold_PV_min = 320;
            public const int hold_PV_max = 321;
            public const int ER_Prog_No = 322;
            public const int event_run = 323;
            public const int event_reset = 324;
            public const int def_limit_c = 325;
            public const int def_limit_t = 326;
            public const int DEV_AL_dly = 327;
            public const int ESP_name = 328;
            #endregion configuration



            public const int EVT_CLEAR = 338;

            public const int Q_strt_evt = 339;
            public const int SPP_future_misc = 348;
            public const int SPP_index_ID = 349;


            /// <summary>
            /// Backing store for one block. Its length of 500 matches the stride SetProgrammer uses
            /// between programmer blocks.
            /// </summary>
            private short[] _data = new short[500];

            public PROG24() { }

            /// <summary>
            /// Copies exactly 500 words from the start of data, and words past 500 are ignored.
            /// Array.Copy throws if data is null or shorter than 500.
            /// </summary>
            public void PutData(short[] data)
            {
                System.Array.Copy(data, _data, _data.Length);
            }

            /// <summary>
            /// Writes one word; an index outside 0–499 is ignored without an error.
            /// </summary>
            public void PutData(short value, int idx)
            {
                if (idx < _data.Length && idx > -1)
                {
                    _data[idx] = value;
                }
            }

            /// <summary>
            /// Reads one word; an index outside 0–499 returns 0, which cannot be told apart from a
            /// stored zero.
            /// </summary>
            public short GetData(int idx)
            {
                if (idx < _data.Length && idx > -1)
                {
                    return _data[idx];
                }
                return 0;
            }

        }

        #endregion classes

        /// <summary>
        /// Selected programmer (0–3) and the start of its block, with p_off = programmer_offset +
        /// 500 × p_num; programmer index 2 uses 26000. Both fields start at programmer index 0 and
        /// change only through SetProgrammer.
        /// </summary>
        private int p_num;
        private int p_off = programmer_offset;
        /// <summary>
        /// Chooses polling by ExtendedModbusFunction codes instead of by register block starts. The
        /// constructor reads it, and StandardMap reads it on every call.
        /// </summary>
        private bool _use_extended_mb;

        /// <summary>
        /// Index (0–3) of the vacuum gauge that DisplayDataEx shows. It is -1 until DisplayDataEx
        /// finds the first enabled gauge, and EditDataEx moves it afterwards.
        /// </summary>
        private int _rt_gauge_idx = -1;

        private SlaveControllers _sc = new SlaveControllers();

        /// <summary>
        /// Gauge type choices as (label, code text) pairs, with a blank entry first. Both labels
        /// and codes repeat (three "1 cold cath" entries, two "5570" codes), so neither works as a
        /// unique key.
        /// </summary>
        public List<DataPair> vac_gauge_types = new List<DataPair>();

        /// <summary>
        /// Four slots, one per programmer. Because PROG24 is a class, the elements start as null.
        /// </summary>
        private BrasaTec.Instrument.PROG24[] eSPP = new BrasaTec.Instrument.PROG24[4];

        #region object creation

        /// <summary>
        /// Builds the starting poll map and the fixed menu list. GetMenuDetails and the screen
        /// methods replace the poll map later.
        /// </summary>
        public BrasaTec9005()
        {
            // PollMap
            if (_use_extended_mb)
            {
                _pollmap.Add((int)ExtendedModbusFunction.eSPP1);
                _pollmap.Add((int)ExtendedModbusFunction.eSPP2);
                _pollmap.Add((int)ExtendedModbusFunction.eSPP3);
                _pollmap.Add((int)ExtendedModbusFunction.eSPP4);
                _pollmap.Add((int)ExtendedModbusFunction.file0);
                _pollmap.Add((int)ExtendedModbusFunction.file2);
            }
            else
            {
                // modeE is 10 here, so this polls ten 100-word blocks: 0, 100, …, 900.
                for (int i = 0; i < modeE; i++)
                {
                    _pollmap.Add(i * poll_size);
                }
                // p_num is still 0 during construction, so this adds 25000, the first 100 words of
                // programmer 1's block.
                _pollmap.Add(programmer_offset + p_num * poll_size);
                _pollmap.Add(2000);
                _pollmap.Add(9100);
            }


            // Menu positions are the menuidx values used by GetMenuDetails, GetSubmenuDetails and
            // EditMenuItem, and GetDefaultMenu grants the first 6 or 8 items by position.
            // Inserting or reordering an item shifts every later case in all four methods.
            _menuitems.Add("Programmer 1");
            _menuitems.Add("Programmer 2");
            _menuitems.Add("Programmer 3");
            _menuitems.Add("Programmer 4");
            _menuitems.Add("Slave Instruments");
            _menuitems.Add("Auxiliary A/I");
            _menuitems.Add("Manual Event Control");
            _menuitems.Add("Event Run Program Setup");
            _menuitems.Add("Port Setup");
            _menuitems.Add("Slave Instrument Setup");
            _menuitems.Add("Zone Assignments - Programmer 1");
            _menuitems.Add("Zone Assignments - Programmer 2");
            _menuitems.Add("Zone Assignments - Programmer 3");
            _menuitems.Add("Zone Assignments - Programmer 4");
            _menuitems.Add("Furnace Setup");
            _menuitems.Add("Programmer Setup");
            _menuitems.Add("Passcode and Alarm");
            _menuitems.Add("IP Address");
            _menuitems.Add("Zone/Load TC Setup");
            _menuitems.Add("Event Control");
            _menuitems.Add("Set Menu Security");
            _menuitems.Add("BrasaTec Analog Input Setup");
            _menuitems.Add("Generic Mapping Setups");
            _menuitems.Add("DF1 Configuration");
            _menuitems.Add("Relay Assignments");
            _menuitems.Add("Vacuum Gauge Setup");
            _menuitems.Add("Relay Setpoints");
            _menuitems.Add("TC Extension Correction Curves");
            _menuitems.Add("Auxiliary Analog Input Calibration");
            _menuitems.Add("Aux Input Module Offset Correction");
            _menuitems.Add("Flow Meter Configuration");

            // Index 0 is the blank choice.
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

        #endregion object creation

        #region InstrumentBase overrides

        public bool UseExtendedModbus
        {
            get { return _use_extended_mb; }
            set { _use_extended_mb = value; }
        }

        public override bool Programmable()
        {
            return true;
        }

        public override DataPair ProgramBuffer()
        {
            int temp = recipe_edit_buffer;
            return new DataPair(temp.ToString(), recipe_steps.ToString());
        }

        /// <summary>
        /// Maps the type word of the currently selected programmer (p_off + Inst_SU) to a display
        /// category. Any type not listed, GENERIC included, gives multiloop.
        /// </summary>
        public override PVTType GetPVTType(ref short[] data)
        {
            switch ((BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU])
            {
                case BrasaTec.Recipe.SPP2Type.CARBON:
                    return PVTType.carbon;
                case BrasaTec.Recipe.SPP2Type.DEWPOINT:
                    return PVTType.dewpoint;
                case BrasaTec.Recipe.SPP2Type.MILLIVOLT:
                    return PVTType.millivolts;
                case BrasaTec.Recipe.SPP2Type.TORR:
                    return PVTType.vacuum;
                default:
                    return PVTType.multiloop;
            }
        }

        /// <summary>
        /// Same lookup as GetPVTType, yielding the recipe type instead; unlisted types give
        /// generic.
        /// </summary>
        public override BrasaTec.Recipe.SPPType GetSPPType(ref short[] data)
        {
            switch ((BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU])
            {
                case BrasaTec.Recipe.SPP2Type.CARBON:
                    return BrasaTec.Recipe.SPPType.CO;
                case BrasaTec.Recipe.SPP2Type.DEWPOINT:
                    return BrasaTec.Recipe.SPPType.DP;
                case BrasaTec.Recipe.SPP2Type.MILLIVOLT:
                    return BrasaTec.Recipe.SPPType.mV;
                case BrasaTec.Recipe.SPP2Type.TORR:
                    return BrasaTec.Recipe.SPPType.vac;
                default:
                    return BrasaTec.Recipe.SPPType.generic;
            }
        }

        /// <summary>
        /// Reads from the selected programmer block. Loop 1 returns block words 5, 6 and 11, loop 3
        /// returns an empty list, and every other loop number returns words 7, 8 and 12. A -9999
        /// entry ends each non-empty list. With p_off 25500, loop 1 reads 25505, 25506 and 25511.
        /// </summary>
        public override List<Int16> GetProcessData(int loop, ref short[] data)
        {
            List<short> temp = new List<short>();
            switch (loop)
            {
                case 1:
                    // SP, PV, Output, End
                    temp.Add(data[p_off + 5]); // SP
                    temp.Add(data[p_off + 5 + 1]);  // PV
                    temp.Add(data[p_off + 5 + 6]);   // OUT
                    temp.Add(-9999); // Last
                    break;
                case 3:
                    break;
                default:
                    temp.Add(data[p_off + 5 + 2]);
                    temp.Add(data[p_off + 5 + 3]); //pv2
                    temp.Add(data[p_off + 5 + 7]); //out2
                    temp.Add(-9999);
                    break;
            }
            return temp;
        }

        /// <summary>
        /// For loops 1 and 2 this reads the same words as GetProcessData, but the fourth entry is 0
        /// instead of -9999. Any other loop number, including 3, returns four zeros rather than an
        /// empty list.
        /// </summary>
        public override List<Int16> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> temp = new List<short>();
            switch (loop)
            {
                case 1:
                    // SP, PV, Output, End
                    temp.Add(data[p_off + 5]);
                    temp.Add(data[p_off + 5 + 1]); //pv1
                    temp.Add(data[p_off + 5 + 6]); //out1
                    temp.Add(0); // Last
                    break;
                case 2:
                    temp.Add(data[p_off + 5 + 2]);
                    temp.Add(data[p_off + 5 + 3]); //pv2
                    temp.Add(data[p_off + 5 + 7]); //out2
                    temp.Add(0);
                    break;
                default:
                    temp.Add(0);
                    temp.Add(0);
                    temp.Add(0);
                    temp.Add(0);
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Copies the 100 words from block offset 106 (PROG24.run_prog), then appends six status
        /// words, giving 106 entries in a fixed order that the caller indexes into.
        /// </summary>
        public override List<Int16> GetRecipeControlData(ref short[] data)
        {
            List<short> recipe_control_data = new List<Int16>();
            // copy the buffer in
            for (int i = 0; i < poll_size; i++)
            {
                recipe_control_data.Add(data[p_off + 106 + i]);
            }

            // The appended order is: program number/state, run time, soak timer, alarm value,
            // total remaining time, and last the hold word at p_off + 2.
            recipe_control_data.Add(data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_prog_num_st]);
            recipe_control_data.Add(data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_run_time]);
            recipe_control_data.Add(data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_soak_timer]);
            recipe_control_data.Add(data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_alarm_value]);
            recipe_control_data.Add(data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_total_rem_time]);
            recipe_control_data.Add(data[p_off + BrasaTec.Instrument.PROG24.prog_hold]);

            return recipe_control_data;
        }

        /// <summary>
        /// degree is 12 and serves as a count here, so this returns the address, mask and gateway
        /// octets from 914–925 in that order.
        /// </summary>
        public override List<Int16> GetIPData(ref short[] data)
        {
            List<short> ip_data = new List<Int16>();

            for (int i = 0; i < degree; i++)
            {
                ip_data.Add(data[IP_addr + i]);
            }
            return ip_data;
        }

        /// <summary>
        /// Passes the list to ConfirmRequest starting at IP_addr and returns its result; the list's
        /// length decides how many words from 914 it covers.
        /// </summary>
        public override bool PutIPData(List<Int16> ip)
        {
            return Configurator.Global.I.DC.ConfirmRequest(IP_addr, ip);
        }

        /// <summary>
        /// A status word above 2048, or a negative one, counts as a running recipe; 0 through 2048
        /// inclusive do not. For example, 3000 and -5 count as running, and 2048 does not.
        /// </summary>
        public override bool RecipeRunning(ref short[] data)
        {
            short od = data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_prog_num_st];
            if ((od > 2048) || (od < 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recipe commands go to prog_ctrl + 1 (435) as a single code offset by the programmer
        /// index. Advance is 104 + p_num, so programmer 3 (p_num 2) sends 106.
        /// </summary>
        public override void AdvanceRecipe()
        {
            _w = new List<short>();
            _w.Add((short)(104 + p_num));
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);
        }

        /// <summary>
        /// Writes two consecutive words starting at prog_ctrl (434): the caller's step value, then
        /// the start code 80 + p_num at 435.
        /// </summary>
        public override void StartRecipe(short p_num_step)
        {
            _w = new List<short>();
            _w.Add(p_num_step);
            _w.Add((short)(80 + p_num));
            Configurator.Global.I.DC.ConfirmRequest(BrasaTec9005.prog_ctrl, _w);
        }

        /// <summary>
        /// Needs both a status word above 2048 and the hold word at p_off + 2 equal to exactly 1.
        /// Unlike RecipeRunning, a negative status word is not treated as in hold.
        /// </summary>
        public override bool RecipeInHold(ref short[] data)
        {
            if ((data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_prog_num_st] > 2048) && (data[p_off + BrasaTec.Instrument.PROG24.prog_hold] == 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hold sends code 92 + p_num to 435.
        /// </summary>
        public override void HoldRecipe()
        {
            _w = new List<short>();
            _w.Add((short)(92 + p_num));
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);
        }

        /// <summary>
        /// Resume sends code 98 + p_num to 435.
        /// </summary>
        public override void ResumeRecipe()
        {
            _w = new List<short>();
            _w.Add((short)(98 + p_num));
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);
        }

        /// <summary>
        /// relay3_assign is 86, so the stop code is 86 + p_num at 435: programmer 1 sends 86 and
        /// programmer 4 sends 89.
        /// </summary>
        public override void StopRecipe()
        {
            _w = new List<short>();
            _w.Add((short)(relay3_assign + p_num));
            Configurator.Global.I.DC.ConfirmRequest(prog_ctrl + 1, _w);
        }

        /// <summary>
        /// Soak timer of the selected programmer, at p_off + 27.
        /// </summary>
        public override short SoakTime(ref short[] data)
        {
            return data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_soak_timer];
        }

        /// <summary>
        /// Alarm value at p_off + 28, the same word that ClearProgrammerAlarm switches on and then
        /// zeroes.
        /// </summary>
        public override short ProgrammerAlarm(ref short[] data)
        {
            return data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_alarm_value];
        }

        /// <summary>
        /// Works on Global.I.ActiveDevice.data rather than on a passed array. It switches on the
        /// alarm value word (p_off + 28, which is p_off + 5 + SPP_alarm_value), may send one extra
        /// write for alarm codes 112 or 115, and in every case ends by writing 0 to the alarm word.
        /// </summary>
        public override void ClearProgrammerAlarm()
        {
            List<short> w = new List<short>();
            int aloop;
            switch (Configurator.Global.I.ActiveDevice.data[p_off + 28])
            {
                case 112:
                    // Integer division of the program status word (p_off + 25) by 2048 gives
                    // aloop; for a status of 6150 that is 3, so the checks below read p_off + 122
                    // and p_off + 125. A status of 2047 or less, or a negative one, gives 0 or
                    // less, and the write is skipped.
                    aloop = Configurator.Global.I.ActiveDevice.data[p_off + 25] / 2048;
                    // The entry at p_off + 106 + 4 × aloop is tested at its +4 and +7 words. Only
                    // when +4 holds 17 and +7 is positive is the +7 value copied to p_off + 27,
                    // the soak timer word.
                    if ((aloop > 0) && (Configurator.Global.I.ActiveDevice.data[p_off + 106 + aloop * 4 + 4] == 17) && (Configurator.Global.I.ActiveDevice.data[p_off + 106 + aloop * 4 + 7] > 0))
                    {
                        w.Add(Configurator.Global.I.ActiveDevice.data[p_off + 106 + aloop * 4 + 7]);
                        Configurator.Global.I.DC.ConfirmRequest(p_off + 27, w);
                        // Cleared so that the final write below sends a single word.
                        w.Clear();
                    }
                    break;
                case 115:
                    // Alarm 115 writes 1 to p_off + 98 before the alarm word is zeroed.
                    w.Add(1);
                    Configurator.Global.I.DC.ConfirmRequest(p_off + 98, w);
                    w.Clear();
                    break;

            }

            w.Add(0);
            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.SPP_alarm_value, w);
        }

        /// <summary>
        /// Writes p_off + 27, the word SoakTime reads.
        /// </summary>
        public override void SetSoakTime(short time)
        {
            _w = new List<short>();
            _w.Add(time);
            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.SPP_soak_timer, _w);
        }

        /// <summary>
        /// Writes the quench timer at p_off + 22 (block offset 5 + SPP_Q_timer), the word
        /// DisplayDataEx tests before showing its quench row.
        /// </summary>
        public override void SetQuenchTime(short time)
        {
            _w = new List<short>();
            _w.Add(time);
            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.SPP_Q_timer, _w);
        }
        #endregion InstrumentBase overrides

        #region 9005 subclasses
        /// <summary>
        /// Calls the count form of ConfirmRequest for the 12 map words of generic instrument idx,
        /// then returns GetData for the same range; idx 2 covers 24224–24235.
        /// </summary>
        public override List<Int16> GetGenericMap(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_inst_map + idx * 12, 12);
            return Configurator.Global.I.GetData(gen_inst_map + idx * 12, 12);
        }

        /// <summary>
        /// Each instrument owns 12 list words as four three-word entries, so entry idx of
        /// instrument inst starts at 24000 + 12 × inst + 3 × idx; inst 1, idx 2 starts at 24018.
        /// </summary>
        public override List<Int16> GetGenericList(int inst, int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_list + inst * 12 + idx * 3, 3);
            return Configurator.Global.I.GetData(gen_list + inst * 12 + idx * 3, 3);
        }

        /// <summary>
        /// Five words per IP table entry, starting at 24400.
        /// </summary>
        public override List<Int16> GetGenericIP(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + idx * 5, 5);
            return Configurator.Global.I.GetData(gen_IP_info + idx * 5, 5);
        }

        /// <summary>
        /// Five words per block write entry, starting at 24500.
        /// </summary>
        public override List<Int16> GetGenericBlockWrite(int idx)
        {
            Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + idx * 5, 5);
            return Configurator.Global.I.GetData(gen_blk_wr + idx * 5, 5);
        }

        public override int GenericOffset()
        {
            return BrasaTec9005.gen_list;
        }

        /// <summary>
        /// Sends only when the list holds exactly 12 words; any other length is dropped with no
        /// write and no error.
        /// </summary>
        public override void PutGenericMap(int idx, List<Int16> data)
        {
            if (data.Count == 12)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_inst_map + idx * 12, data);
            }
        }

        /// <summary>
        /// Sends only an exact three-word entry; other lengths do nothing.
        /// </summary>
        public override void PutGenericList(int inst, int idx, List<Int16> data)
        {
            if (data.Count == 3)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_list + inst * 12 + idx * 3, data);
            }
        }

        /// <summary>
        /// Sends only exactly five words; other lengths do nothing.
        /// </summary>
        public override void PutGenericIP(int idx, List<Int16> data)
        {
            if (data.Count == 5)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_IP_info + idx * 5, data);
            }
        }

        /// <summary>
        /// Sends only exactly five words; other lengths do nothing.
        /// </summary>
        public override void PutGenericBlockWrite(int idx, List<Int16> data)
        {
            if (data.Count == 5)
            {
                Configurator.Global.I.DC.ConfirmRequest(gen_blk_wr + idx * 5, data);
            }
        }

        /// <summary>
        /// Pairs each menu label with its index as text, which is the menuidx the other menu
        /// methods take.
        /// </summary>
        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> mi = new List<DataPair>();
            for (int i = 0; i < _menuitems.Count; i++)
            {
                mi.Add(new DataPair(_menuitems[i], i.ToString()));
            }
            return mi;
        }

        public override List<DataPair> GetMenuItems(LoginLevel ll, Controller c)
        {
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        /// <summary>
        /// Keeps the caller's order and any repeated entries; indices outside the menu range are
        /// dropped.
        /// </summary>
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> mi = new List<DataPair>();
            foreach (int item in menu)
            {
                if ((item > -1) && (item < _menuitems.Count))
                {
                    mi.Add(new DataPair(_menuitems[item], item.ToString()));
                }
            }
            return mi;
        }

        /// <summary>
        /// NLI sees items 0–5 (the four programmer displays, slave instruments and auxiliary
        /// inputs), supervisor sees 0–7, and administrator and uberuser see all items. Any other
        /// level gets an empty menu.
        /// </summary>
        public override List<int> GetDefaultMenu(LoginLevel ll)
        {
            List<int> menu = new List<int>();
            switch (ll)
            {
                case LoginLevel.NLI:
                    for (int i = 0; i < 6; i++)
                    {
                        menu.Add(i);
                    }
                    break;
                case LoginLevel.supervisor:
                    for (int i = 0; i < 8; i++)
                    {
                        menu.Add(i);
                    }
                    break;
                case LoginLevel.administrator:
                case LoginLevel.uberuser:
                    for (int i = 0; i < _menuitems.Count; i++)
                    {
                        menu.Add(i);
                    }
                    break;
            }
            return menu;
        }

        /// <summary>
        /// An out-of-range number leaves the previous selection in place, so later reads keep using
        /// the old block. Programmer index 3 gives p_off 26500.
        /// </summary>
        public void SetProgrammer(int programmer_number)
        {
            if ((programmer_number > -1) && (programmer_number < 4))
            {
                p_num = programmer_number;
                p_off = BrasaTec9005.programmer_offset + p_num * 500;
            }
        }

        /// <summary>
        /// Menus 0–3 select the programmer from the menu index itself. Per-programmer submenu
        /// screens select it from selection, and the zone menus 10–13 map to programmers 0–3 with
        /// selection as the zone. Indices without a case return an empty list.
        /// </summary>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Controller c)
        {
            switch (menuidx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    SetProgrammer(menuidx);
                    return ProgramDisplay(ref data);
                case 4:
                    return AuxInstruments(ref data, c);
                case 5:
                    return AuxAnalogInput(ref data, c);
                case 6:
                    return ManualEvent(ref data, ref  c, selection);
                case 7:
                    return EventRunProgramSetup(ref data, selection);
                case 8:
                    return PortSetup(ref data);
                case 9:
                    return InstrumentSetup(ref data);
                case 10:
                    return ZoneAssignment(ref data, 0, selection);
                case 11:
                    return ZoneAssignment(ref data, 1, selection);
                case 12:
                    return ZoneAssignment(ref data, 2, selection);
                case 13:
                    return ZoneAssignment(ref data, 3, selection);
                case 14:
                    return FurnaceSetup(ref data);
                case 15:
                    return ProgrammerSetup(ref data, selection);
                case 16:
                    return Passcode(ref data);
                case 17:
                    return IPAddress(ref data);
                case 18:
                    return LoadTCSetup(ref data, selection);
                case 19:
                    return EventControl(ref data,selection);
                case 20:
                    return MenuSecurity(ref data);
                case 21:
                    return AISetup(ref data, selection);
                case 22:
                    return GenericTables(ref data, c);
                case 23:
                    return DF1Setup(ref data);
                case 24:
                    return RelayAssignment(ref data);
                case 25:
                    return VacGaugeSetup(ref data, selection);
                case 26:
                    return RelaySetpoints(ref data);
                case 27:
                    return TCCorrectionCurves(ref data);
                case 28:
                    return AICalibration(ref data);
                case 29:
                    return ADAMOffset(ref data);
                case 30:
                    return FlowMeterConfiguration();

                default:
                    return new List<DataPair>();

            }
        }

        /// <summary>
        /// Submenu positions are the selection/submenuidx values the screens receive later. Zone
        /// screens offer assignments 0–4, per-programmer screens offer programmers 0–3 (shown as
        /// 1–4), AI setup offers modules 0–7 and vacuum setup offers gauges 0–3. Other menus return
        /// an empty list.
        /// </summary>
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> submenu = new List<string>();
            switch (menuidx)
            {
                case 10:
                case 11:
                case 12:
                case 13:
                    for (int i = 0; i < 5; i++)
                    {
                        submenu.Add("Assignment " + (i + 1));
                    }
                    break;
                case 6:
                case 7:
                case 15:
                case 18:
                case 19:
                    for (int i = 1; i < 5; i++)
                    {
                        submenu.Add("Programmer " + i);
                    }
                    break;
                case 21:
                    for (int i = 1; i <= 8; i++)
                    {
                        submenu.Add("Module " + i);
                    }
                    break;
                case 25:
                    for (int i = 1; i <= 4; i++)
                    {
                        submenu.Add("Vacuum Gauge " + i);
                    }
                    break;
            }
            return submenu;
        }

        /// <summary>
        /// Replaces the poll map with the standard set for the selected programmer. Extended mode
        /// polls one eSPP code chosen by p_num; any value other than 1–3 gives eSPP1. Register mode
        /// polls the five 100-word blocks of the 500-word programmer block, then 800, 0, 900, 3900,
        /// the four gauge setup blocks and 3800. Callers add their screen-specific blocks after it.
        /// </summary>
        private void StandardMap()
        {
            _pollmap.Clear();
            if (_use_extended_mb)
            {
                switch (p_num)
                {
                    case 1:
                        _pollmap.Add((int)ExtendedModbusFunction.eSPP2);
                        break;
                    case 2:
                        _pollmap.Add((int)ExtendedModbusFunction.eSPP3);
                        break;
                    case 3:
                        _pollmap.Add((int)ExtendedModbusFunction.eSPP4);
                        break;
                    default:
                        _pollmap.Add((int)ExtendedModbusFunction.eSPP1);
                        break;
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    _pollmap.Add(p_off + i * poll_size);
                }
                _pollmap.Add(800);
                _pollmap.Add(0);
                _pollmap.Add(product_ID);
                _pollmap.Add(BrasaTec_ai);
                _pollmap.Add((int)VAC_enable);
                _pollmap.Add(VAC_enable + poll_size);
                _pollmap.Add(VAC_enable + 2 * poll_size);
                _pollmap.Add(VAC_enable + 3 * poll_size);
                _pollmap.Add(VAC_com_stat);
            }
        }

        /// <summary>
        /// Returns no rows; its only effect is on the poll map, so the selected programmer's block
        /// gets polled while the map is not yet fixed.
        /// </summary>
        private List<DataPair> ProgramDisplay(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            // Screens guarded this way leave the poll map alone once PollmapInitialized is true;
            // ADAMOffset is where this class sets it.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                // The lock keeps the clear-and-refill of _pollmap from interleaving with other
                // code that locks the same list. UpdatePollmap runs after the lock is released.
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return dp;
        }

        private List<DataPair> AuxInstruments(ref short[] data, Controller c)
        {
            // The rows come from _df.AuxInstruments, given instruments (32), com_stat and SL_PV1.
            // The poll map below covers blocks 0, 100 and 700 and the first 100 words of the
            // selected programmer block.
            List<DataPair> dp = _df.AuxInstruments(c, instruments, com_stat, SL_PV1);
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                    _pollmap.Add(700);
                    _pollmap.Add(p_off);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Builds one row per analog channel, with a layout chosen by data[modeE], the Slave 2 port
        /// mode. Mode 3, which PortSetup names the BrasaTec Analog Input Board, uses
        /// BrasaTecAIInputs channels per module over 8 modules; any other mode uses 40 channels in
        /// 5 groups of 8. The first channel of each module gets a bracketed header with module
        /// number, status and cold-junction value, and j counts modules.
        /// </summary>
        private List<DataPair> AuxAnalogInput(ref short[] data, Controller c)
        {
            List<DataPair> dp = new List<DataPair>();

            int j = 0;
            string s = "";
            int i;

            // In this layout the range type is read per channel (BrasaTec_ai_type + i); the ADAM
            // layout below reads it per module.
            if (data[modeE] == 3)// BrasaTec AI module
            {
                for (i = 0; i < (BrasaTecAIInputs * 8); i++)
                {
                    // Channel labels use a non-empty entry from c.ai_descriptors when there is
                    // one, and otherwise "TC n" with n counted from 1. A descriptor list shorter
                    // than the channel count falls back the same way.
                    if (c.ai_descriptors.Count > i)
                    {
                        if (c.ai_descriptors[i].Length > 0)
                        {
                            s = c.ai_descriptors[i];
                        }
                        else
                        {
                            s = "TC " + (i + 1);
                        }
                    }
                    else
                    {
                        s = "TC " + (i + 1);
                    }

                    if ((i % BrasaTecAIInputs) == 0)
                    {
                        // With three inputs per module, the cold-junction text comes from
                        // ConvertCJTemp on word AIB_CJ_IN1 + BrasaTecAICJ + j together with the
                        // degree setting. Otherwise the CJ word at 3940 + j is shown in tenths, so
                        // 253 reads 25.3.
                        if (BrasaTecAIInputs == 3)
                        {
                            dp.Add(new DataPair("[M" + (j + 1) + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + j]).value + " | " + ConvertCJTemp(data[AIB_CJ_IN1 + BrasaTecAICJ + j], data[degree]) + "]" + s, _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
                        }
                        else
                        {
                            dp.Add(new DataPair("[M" + (j + 1) + " | " + _df.ComsStatus(data[AIB_COM_STAT1 + j]).value + " | " + ((Convert.ToSingle(data[BrasaTec_ai_cj + j])) / 10f).ToString("0.0") + "]" + s, _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
                        }
                        j++;
                    }
                    else
                    {
                        dp.Add(new DataPair(s, _df.FormatBRASATECRangeData(data[BrasaTec_ai + i], data[BrasaTec_ai_type + i])));
                    }
                }
            }
            else
            {
                // ADAM layout: 40 channels, with a module header on channels 0, 8, 16, 24 and 32.
                // A module status above 8 is shown as OK, with the range taken from the low byte
                // of the module's type word. A status of 8 or less shows "bad coms" in place of
                // both the header and the channel readings.
                for (i = 0; i < 40; i++)
                {
                    if (c.ai_descriptors.Count > i)
                    {
                        if (c.ai_descriptors[i].Length > 0)
                        {
                            s = c.ai_descriptors[i];
                        }
                        else
                        {
                            s = "TC " + (i + 1);
                        }
                    }
                    else
                    {
                        s = "TC " + (i + 1);
                    }

                    // At i = 0 the header row is built for module 1 and j becomes 1; channels 1–7
                    // then read status and type at j − 1, which is still module 1.
                    if ((i % 8) == 0)
                    {
                        if (data[AIB_COM_STAT1 + j] > 8)
                        {
                            dp.Add(new DataPair("[M " + (j + 1) + " | " + _df.ADAMRange((short)(data[BrasaTec_ai_type + j] & 0xff)) + " | OK |" + ((Convert.ToSingle(data[BrasaTec_ai_cj + j])) / 10f).ToString("0.0") + "] " + s, _df.ADAMRangeFormat(data[BrasaTec_ai + i], (short)(data[BrasaTec_ai_type + j] & 0xff))));
                        }
                        else
                        {
                            dp.Add(new DataPair("bad coms", ""));
                        }
                        j++;
                    }
                    // j has already moved past this channel's module, so its module is j - 1.
                    else if (data[BrasaTec_ai_status + j - 1] > 8)
                    {
                        dp.Add(new DataPair(s, _df.ADAMRangeFormat(data[BrasaTec_ai + i], (short)(data[BrasaTec_ai_type + j - 1] & 0xff))));
                    }
                    else
                    {
                        dp.Add(new DataPair("bad coms", ""));
                    }
                }
            }
            // Adds the analog input block and the 4300 cold-junction block to the standard map.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(BrasaTec_ai);
                    _pollmap.Add(AIB_CJ_IN1);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Shows 48 output event rows for the programmer in sel_idx, then the two all-events rows
        /// (indices 48 and 49) that EditManualEvent acts on. Unlike most screens, it rebuilds the
        /// poll map on every call regardless of PollmapInitialized. The rows read SPP_evts_act,
        /// while EditManualEvent edits SPP_evts_sp.
        /// </summary>
        private List<DataPair> ManualEvent(ref short[] data, ref Controller c, int sel_idx)
        {
            List<DataPair> dp = new List<DataPair>();
            short d;
            int offset = 0;

            SetProgrammer(sel_idx);

            for (int i = 0; i < OUTPUT_EVENTS; i++)
            {
                if (c.output_events.Count > i)
                {
                    // Events are spread over three 16-bit words: 0–15 in SPP_evts_act (p_off +
                    // 13), 16–31 in evts_out1 (p_off + 31) and 32–47 in evts_out2 (p_off + 32).
                    // com_stat is 15, so i > com_stat is the same as i ≥ 16. The bit within a word
                    // is i − 16 × offset, so event 37 is bit 5 of evts_out2.
                    if (i < 16)
                    {
                        offset = 0;
                        d = data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_evts_act];
                    }
                    else if (i < 32 && i > com_stat)
                    {
                        offset = 1;
                        d = data[p_off + 5 + BrasaTec.Instrument.PROG24.evts_out1];
                    }
                    else
                    {
                        offset = 2;
                        d = data[p_off + 5 + BrasaTec.Instrument.PROG24.evts_out2];
                    }

                    if (c.output_events[i].Length > 0)
                    {
                        dp.Add(new DataPair(c.output_events[i], _df.BinaryString(d, i - (offset * 16), "ON", "off")));
                    }
                    else
                    {
                        dp.Add(new DataPair("Event " + i, _df.BinaryString(d, i - (offset * 16), "ON", "off")));
                    }
                }
                else
                {
                    // When no name is configured for event i, the row reads bit i of SPP_evts_act
                    // directly.
                    dp.Add(new DataPair("Event " + i, _df.BinaryString(data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_evts_act], i, "ON", "off")));
                }
            }
            dp.Add(new DataPair("Turn off all events", ""));
            dp.Add(new DataPair("Turn ON all events", ""));

            lock (_pollmap)
            {
                StandardMap();
            }
            UpdatePollmap();

            return dp;
        }

        /// <summary>
        /// One row: the event-run program number at p_off + 322. EditEventRunProgramSetup passes -1
        /// and 300 as its bounds.
        /// </summary>
        private List<DataPair> EventRunProgramSetup(ref short[] data, int sel_idx)
        {
            List<DataPair> dp = new List<DataPair>();

            SetProgrammer(sel_idx);
            dp.Add(new DataPair("Program number to run", data[p_off + BrasaTec.Instrument.PROG24.ER_Prog_No].ToString(), p_off + BrasaTec.Instrument.PROG24.ER_Prog_No, data[p_off + BrasaTec.Instrument.PROG24.ER_Prog_No]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Shows the load-TC mode and a 25-bit TC selection mask for the programmer in sel.
        /// </summary>
        private List<DataPair> LoadTCSetup(ref short[] data, int sel)
        {
            List<DataPair> dp = new List<DataPair>();

            SetProgrammer(sel);
            // Mode 1 shows "on" and 2 shows "on + alarms"; 0 and any other value show "off".
            switch (data[p_off + EVT_one_cntr])
            {
                case 1:
                    dp.Add(new DataPair("Load TC Enable", "on", p_off + EVT_one_cntr, data[p_off + EVT_one_cntr]));
                    break;
                case 2:
                    dp.Add(new DataPair("Load TC Enable", "on + alarms", p_off + EVT_one_cntr, data[p_off + EVT_one_cntr]));
                    break;
                default:
                    dp.Add(new DataPair("Load TC Enable", "off", p_off + EVT_one_cntr, data[p_off + EVT_one_cntr]));
                    break;
            }

            Int64 w = data[p_off + EVT_one_CNTS];
            Int64 w1 = data[p_off + Dig_IN_usage];

            // Each register is a signed 16-bit value. Adding 65536 to a negative one gives its
            // unsigned form (-1 becomes 65535), so the shift below builds a proper 32-bit mask
            // with Dig_IN_usage as the high half.
            if (w < 0)
            {
                w = w + 65536L;
            }
            if (w1 < 0)
            {
                w1 = w1 + 65536L;
            }

            w = (w1 << 16) + w;

            // Bit 0 is the control TC. Each later pass shifts once, so TC #i reads bit i. Bits
            // 1–15 come from EVT_one_CNTS and bits 16–24 from Dig_IN_usage, which is why rows with
            // i > 15 carry the Dig_IN_usage address.
            dp.Add(new DataPair("Control TC", _df.BinaryString((int)(w & 1), "active", ""), p_off + EVT_one_CNTS, data[p_off + EVT_one_CNTS]));
            for (int i = 1; i < tc_count; i++)
            {
                w = w >> 1;
                if (i > com_stat)
                {
                    // The custom format "TC #" copies the letters and fills # with the number, so
                    // i = 7 prints "TC 7".
                    dp.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(w & 1), "active", ""), p_off + Dig_IN_usage, data[p_off + Dig_IN_usage]));
                }
                else
                {
                    dp.Add(new DataPair(i.ToString("TC #"), _df.BinaryString((int)(w & 1), "active", ""), p_off + EVT_one_CNTS, data[p_off + EVT_one_CNTS]));
                }
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Shows the setup of vacuum gauge sel (0–3) from its 100-word block at VAC_enable + 100 ×
        /// sel. The rows come in the order EditVacuumGaugeSetup numbers them: enable, source,
        /// calculation type, gas, native units, display maximum, zero, span, display scaling.
        /// </summary>
        private List<DataPair> VacGaugeSetup(ref short[] data, int sel)
        {
            List<DataPair> dp = new List<DataPair>();
            int offset;
            int i;

            offset = BrasaTec9005.poll_size * sel;

            dp.Add(new DataPair("Gauge Enable", _df.YN(data[VAC_enable + offset]), VAC_enable + offset, data[VAC_enable + offset]));
            short s = data[VAC_enable + 1 + offset];
            switch (s)
            {
                case 0:
                    dp.Add(new DataPair("Vacuum Source", "Input 1", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
                case 1:
                    dp.Add(new DataPair("Vacuum Source", "Input 2", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
                case 2:
                    dp.Add(new DataPair("Vacuum Source", "Input 3", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
                case 3:
                    dp.Add(new DataPair("Vacuum Source", "Televac Gauge 1", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
                case 4:
                    dp.Add(new DataPair("Vacuum Source", "Televac Gauge 2", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
                case 5:
                    dp.Add(new DataPair("Vacuum Source", "Televac Gauge 3", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
                case 6:
                    dp.Add(new DataPair("Vacuum Source", "Televac Gauge 4", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
                default:
                    dp.Add(new DataPair("Vacuum Source", "error", VAC_enable + 1 + offset, data[VAC_enable + 1 + offset]));
                    break;
            }

            // Calculation type is at +7 and gas compensation at +6, so the display order differs
            // from the word order.
            short s1 = data[VAC_enable + 7 + offset];
            switch (s1)
            {
                case 1:
                    dp.Add(new DataPair("Calculation Type", "linear log", VAC_enable + 7 + offset, data[VAC_enable + 7 + offset]));
                    break;
                case 2:
                    dp.Add(new DataPair("Calculation Type", "Inficon Pirani eq", VAC_enable + 7 + offset, data[VAC_enable + 7 + offset]));
                    break;
                default:
                    dp.Add(new DataPair("Calculation Type", "none", VAC_enable + 7 + offset, data[VAC_enable + 7 + offset]));
                    break;
            }

            // gas compensation
            short s2 = data[VAC_enable + 6 + offset];
            switch (s2)
            {
                case 0:
                    dp.Add(new DataPair("Gas Compensation", "air/CO/O2/N2", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 1:
                    dp.Add(new DataPair("Gas Compensation", "Helium", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 2:
                    dp.Add(new DataPair("Gas Compensation", "Neon", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 3:
                    dp.Add(new DataPair("Gas Compensation", "Argon", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 4:
                    dp.Add(new DataPair("Gas Compensation", "Krypton", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 5:
                    dp.Add(new DataPair("Gas Compensation", "Xeon", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 6:
                    dp.Add(new DataPair("Gas Compensation", "H2", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 7:
                    dp.Add(new DataPair("Gas Compensation", "CO2", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 8:
                    dp.Add(new DataPair("Gas Compensation", "water vapor", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                case 9:
                    dp.Add(new DataPair("Gas Compensation", "freon 12", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
                default:
                    dp.Add(new DataPair("Gas Compensation", "error", VAC_enable + 6 + offset, data[VAC_enable + 6 + offset]));
                    break;
            }
            // Native units at +2 also decide how FormatVacUnits renders the three scaled values
            // below; unknown codes show as torr.
            short s3 = data[VAC_units + offset];
            switch (s3)
            {
                case 0:
                    dp.Add(new DataPair("Native Scaling", "torr", VAC_units + offset, data[VAC_units + offset]));
                    break;
                case 1:
                    dp.Add(new DataPair("Native Scaling", "microns", VAC_units + offset, data[VAC_units + offset]));
                    break;
                case 2:
                    dp.Add(new DataPair("Native Scaling", "millibars", VAC_units + offset, data[VAC_units + offset]));
                    break;
                case 3:
                    dp.Add(new DataPair("Native Scaling", "bars", VAC_units + offset, data[VAC_units + offset]));
                    break;
                case 4:
                    dp.Add(new DataPair("Native Scaling", "pascals", VAC_units + offset, data[VAC_units + offset]));
                    break;
                case 5:
                    dp.Add(new DataPair("Native Scaling", "kilopascals", VAC_units + offset, data[VAC_units + offset]));
                    break;
                case 6:
                    dp.Add(new DataPair("Native Scaling", "log of torr", VAC_units + offset, data[VAC_units + offset]));
                    break;
                default:
                    dp.Add(new DataPair("Native Scaling", "torr", VAC_units + offset, data[VAC_units + offset]));
                    break;
            }
            // Display maximum, zero and span are stored as log values and converted back through
            // FormatVacUnits with this gauge's units.
            dp.Add(new DataPair("Display Maximum", FormatVacUnits(data[VAC_disp_max + offset], data[VAC_units + offset]), VAC_disp_max + offset, data[VAC_disp_max + offset]));
            dp.Add(new DataPair("Zero Scale Value", FormatVacUnits(data[VAC_enable + offset + 4], data[VAC_units + offset]), VAC_enable + offset + 4, data[VAC_enable + offset + 4]));
            dp.Add(new DataPair("Span Value", FormatVacUnits(data[VAC_enable + offset + 5], data[VAC_units + offset]), VAC_enable + offset + 5, data[VAC_enable + offset + 5]));

            s3 = data[VAC_disp_scale + offset];
            switch (s3)
            {
                case 0:
                    dp.Add(new DataPair("Display Scaling", "log torr", VAC_disp_scale + offset, data[VAC_disp_scale + offset]));
                    break;
                case 1:
                    dp.Add(new DataPair("Display Scaling", "torr", VAC_disp_scale + offset, data[VAC_disp_scale + offset]));
                    break;
                case 2:
                    dp.Add(new DataPair("Display Scaling", "microns", VAC_disp_scale + offset, data[VAC_disp_scale + offset]));
                    break;
                case 3:
                    dp.Add(new DataPair("Display Scaling", "millibars", VAC_disp_scale + offset, data[VAC_disp_scale + offset]));
                    break;
                case 4:
                    dp.Add(new DataPair("Display Scaling", "pascals", VAC_disp_scale + offset, data[VAC_disp_scale + offset]));
                    break;
                default:
                    dp.Add(new DataPair("Display Scaling", "torr", VAC_disp_scale + offset, data[VAC_disp_scale + offset]));
                    break;
            }
            // Polls 0, 100, 1600, 900, all four gauge blocks, 3800 and 3900. This list is built
            // from scratch rather than from StandardMap, so the programmer block is not in it.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(BrasaTec9005.poll_size);
                    _pollmap.Add(1600);
                    _pollmap.Add(product_ID);
                    for (i = 0; i < 4; i++)
                    {
                        _pollmap.Add((int)VAC_enable + i * poll_size);
                    }
                    _pollmap.Add((int)VAC_com_stat);
                    _pollmap.Add(BrasaTec_ai);
                }
                UpdatePollmap();
            }
            return dp;
        }

        /// <summary>
        /// Stored values are base-10 logarithms times 1000, and each known unit raises 10 to
        /// data/1000. Microns (1) also multiply by 1000, torr (0) keeps one decimal, the other
        /// units round to whole numbers, and an unknown unit code returns the raw number. Data 1000
        /// with units 0 gives 10.0 t; data -3000 with units 1 gives 1 µm.
        /// </summary>
        private String FormatVacUnits(short data, short units)
        {
            switch (units)
            {
                case 0:
                    double temp = Math.Pow(10, data / 1000.0);
                    return temp.ToString("0.0") + " t";
                case 1:
                    temp = Math.Pow(10, data / 1000.0) * 1000.0;
                    return temp.ToString("0") + " µm";
                case 2:
                    temp = Math.Pow(10, data / 1000.0);
                    return temp.ToString("0") + " mb";
                case 3:
                    temp = Math.Pow(10, data / 1000.0);
                    return temp.ToString("0") + " b";
                case 4:
                    temp = Math.Pow(10, data / 1000.0);
                    return temp.ToString("0") + " p";
                case 5:
                    temp = Math.Pow(10, data / 1000.0);
                    return temp.ToString("0") + " kp";
                case 6:
                    temp = Math.Pow(10, data / 1000.0);
                    return temp.ToString("0") + " logt";
                default:
                    return data.ToString();
            }
        }

        /// <summary>
        /// PLCTbl's low byte is the read table and its high byte the write table, so 0x0503 shows
        /// read 3 and write 5. The poll map adds block 700, which covers 750–754.
        /// </summary>
        private List<DataPair> DF1Setup(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            dp.Add(new DataPair("My node", data[PLCMyNode].ToString(), PLCMyNode, data[PLCMyNode]));
            dp.Add(new DataPair("PLC node", data[PLCNode].ToString(), PLCNode, data[PLCNode]));
            dp.Add(new DataPair("PLC read table", (data[PLCTbl] & 0xff).ToString(), PLCTbl, data[PLCTbl]));
            dp.Add(new DataPair("PLC write table", ((data[PLCTbl] & 0xff00) >> 8).ToString(), PLCTbl, data[PLCTbl]));
            dp.Add(new DataPair("PLC intermessage delay (ms)", data[PLC_IMD_V].ToString(), PLC_IMD_V, data[PLC_IMD_V]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(700);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Rows come in the order EditPortSetup numbers them (0, Host 232 baud, through 13, Slave 3
        /// mode), so a new row must go into both methods at the same position. Mode words use
        /// sparse codes; for example Host 232 knows 1, 5 and 9, and any other value shows "error".
        /// </summary>
        private List<DataPair> PortSetup(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            dp.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[baudB]), baudB, data[baudB]));
            switch (data[modeB])
            {
                case 1:
                    dp.Add(new DataPair("Host 232 Mode", "Modbus", modeB, data[modeB]));
                    break;
                case 5:
                    dp.Add(new DataPair("Host 232 Mode", "Cal term", modeB, data[modeB]));
                    break;
                case 9:
                    dp.Add(new DataPair("Host 232 Mode", "Modbus/DF1 master", modeB, data[modeB]));
                    break;
                default:
                    dp.Add(new DataPair("Host 232 Mode", "error", modeB, data[modeB]));
                    break;
            }

            dp.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[baudC]), baudC, data[baudC]));
            dp.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[modeC]), modeC, data[modeC]));
            dp.Add(new DataPair("Host 485 Address", data[our_addr].ToString(), our_addr, data[our_addr]));

            dp.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[baudD]), baudD, data[baudD]));
            dp.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortModePlusPassive(data[modeD]), modeD, data[modeD]));

            dp.Add(new DataPair("Slave 2 (22,23) Baud", _df.BaudRate(data[baudE]), baudE, data[baudE]));
            switch (data[modeE])
            {
                case 0:
                    dp.Add(new DataPair("Slave 2 (22,23) Mode", "MMI", modeE, data[modeE]));
                    break;
                case 1:
                    dp.Add(new DataPair("Slave 2 (22,23) Mode", "Modbus", modeE, data[modeE]));
                    break;
                case 2:
                    dp.Add(new DataPair("Slave 2 (22,23) Mode", "ADAM", modeE, data[modeE]));
                    break;
                case 3:
                    dp.Add(new DataPair("Slave 2 (22,23) Mode", "BrasaTec Analog Input Board", modeE, data[modeE]));
                    break;
                case 4:
                    dp.Add(new DataPair("Slave 2 (22,23) Mode", "Yokogawa", modeE, data[modeE]));
                    break;
                case 8:
                    dp.Add(new DataPair("Slave 2 (22,23) Mode", "LO DEW cell", modeE, data[modeE]));
                    break;
                default:
                    dp.Add(new DataPair("Slave 2 (22,23) Mode", "error", modeB, data[modeB]));
                    break;
            }

            // PLC_type 1–3 name specific types; 0 and any other value show as Micrologix Modbus.
            switch (data[PLC_type])
            {
                case 1:
                    dp.Add(new DataPair("PLC Type", "MCMmodule Modbus", PLC_type, data[PLC_type]));
                    break;
                case 2:
                    dp.Add(new DataPair("PLC Type", "DF1 PLC5", PLC_type, data[PLC_type]));
                    break;
                case 3:
                    dp.Add(new DataPair("PLC Type", "DF1 Slik", PLC_type, data[PLC_type]));
                    break;
                default:
                    dp.Add(new DataPair("PLC Type", "Micrologix Modbus", PLC_type, data[PLC_type]));
                    break;
            }
            dp.Add(new DataPair("RS232 (2) Baud", _df.BaudRate(data[baudA]), baudA, data[baudA]));
            switch (data[modeA])
            {
                case 1:
                    dp.Add(new DataPair("RS232 (2) Mode", "Modbus", modeA, data[modeA]));
                    break;
                case 5:
                    dp.Add(new DataPair("RS232 (2) Mode", "Cal Term", modeA, data[modeA]));
                    break;
                case 7:
                    dp.Add(new DataPair("RS232 (2) Mode", "Televac", modeA, data[modeA]));
                    break;
                default:
                    dp.Add(new DataPair("RS232 (2) Mode", "**error**", modeA, data[modeA]));
                    break;
            }

            dp.Add(new DataPair("Slave 3 Baud", _df.BaudRate(data[baudF]), baudF, data[baudF]));
            switch (data[modeF])
            {
                case 1:
                    dp.Add(new DataPair("Slave 3 Mode", "Modbus", modeF, data[modeF]));
                    break;
                case 8:
                    dp.Add(new DataPair("Slave 3 Mode", "LO DEW cell", modeF, data[modeF]));
                    break;
                case 9:
                    dp.Add(new DataPair("Slave 3 Mode", "Modbus host port", modeF, data[modeF]));
                    break;
                case 20:
                    dp.Add(new DataPair("Slave 3 Mode", "Contrex Master", modeF, data[modeF]));
                    break;
                default:
                    dp.Add(new DataPair("Slave 3 Mode", "error", modeF, data[modeF]));
                    break;
            }
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return dp;
        }

        /// <summary>
        /// Lists 32 slave instrument slots of three words each at Inst_SU + 3i; slot 5 (i = 4) uses
        /// 262–264. Editable rows carry all three addresses and values, highest word first.
        /// </summary>
        private List<DataPair> InstrumentSetup(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            List<int> mb_addr = new List<int>();
            List<short> mb_data = new List<short>();

            for (int i = 0; i < 32; i++)
            {
                mb_addr = new List<int>();
                mb_data = new List<short>();
                mb_addr.Add(Inst_SU + i * 3 + 2);
                mb_addr.Add(Inst_SU + i * 3 + 1);
                mb_addr.Add(Inst_SU + i * 3);

                mb_data.Add(data[Inst_SU + i * 3 + 2]);
                mb_data.Add(data[Inst_SU + i * 3 + 1]);
                mb_data.Add(data[Inst_SU + i * 3]);

                // A slot shows details only when its third word (252 + 3i) is non-zero or its
                // second word (251 + 3i) is negative. A third word of 251 marks the slot Reserved,
                // and a negative second word marks it Passive. Otherwise the row shows the third
                // word after @ and the port text from _df.SlavePort for the second word. Reserved
                // and Passive rows carry no addresses.
                if ((data[252 + i * 3] != 0) || (data[251 + i * 3] < 0))
                {
                    if (data[252 + i * 3] == 251)
                    {
                        dp.Add(new DataPair("Instrument " + (i + 1), "Reserved"));
                    }
                    else if (data[251 + i * 3] < 0)
                    {
                        dp.Add(new DataPair("Instrument " + (i + 1), _sc.InstrumentName(data[Inst_SU + i * 3]) + " @ " + data[252 + i * 3] + ", Passive"));
                    }
                    else
                    {
                        dp.Add(new DataPair("Instrument " + (i + 1), _sc.InstrumentName(data[Inst_SU + i * 3]) + " @ " + data[252 + i * 3] + " on " + _df.SlavePort(data[251 + i * 3], MY_ID), mb_addr, mb_data));
                    }
                }
                else
                {
                    dp.Add(new DataPair("Instrument " + (i + 1), "", mb_addr, mb_data));
                }
            }

            // Polls 0, 100, 200, 300, 900 and the first 100 words of the selected programmer
            // block; the 200 and 300 blocks cover the slave table at 250–345.
            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                    _pollmap.Add(RLY_STATE_A1);
                    _pollmap.Add(300);
                    _pollmap.Add(product_ID);
                    _pollmap.Add((int)BrasaTec9005.programmer_offset + p_num * BrasaTec9005.poll_size);
                }
                UpdatePollmap();
            }
            return dp;
        }

        /// <summary>
        /// Shows zone sel (0–4) of the given programmer: the atm and temp instrument and zone
        /// numbers from the +1 and +2 words of each three-word zone map entry, and each default
        /// zone offset. The rows follow EditZoneAssignment's index order 0–5.
        /// </summary>
        private List<DataPair> ZoneAssignment(ref short[] data, int programmer, int sel)
        {
            List<DataPair> dp = new List<DataPair>();

            SetProgrammer(programmer);
            // Instrument numbers are stored from 0 and shown from 1. Zone sel 2 reads its atm
            // instrument at p_off + 278.
            dp.Add(new DataPair("Atm Instrument Number", (data[p_off + BrasaTec.Instrument.PROG24.zone_map_c + 1 + sel * 3] + 1).ToString(), p_off + BrasaTec.Instrument.PROG24.zone_map_c + 1 + sel * 3, data[p_off + BrasaTec.Instrument.PROG24.zone_map_c + 1 + sel * 3]));
            dp.Add(new DataPair("Atm Zone Number", data[p_off + BrasaTec.Instrument.PROG24.zone_map_c + 2 + sel * 3].ToString(), p_off + BrasaTec.Instrument.PROG24.zone_map_c + 2 + sel * 3, data[p_off + BrasaTec.Instrument.PROG24.zone_map_c + 2 + sel * 3]));

            switch ((BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU])
            {
                case BrasaTec.Recipe.SPP2Type.CARBON:
                    dp.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sel], 2), p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sel, data[p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sel]));
                    break;
                default:
                    dp.Add(new DataPair("Default Zone Offset, atm", _df.FormatData(data[p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sel], 2), p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sel, data[p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sel]));
                    break;
            }

            dp.Add(new DataPair("Temp Instrument Number", (data[p_off + BrasaTec.Instrument.PROG24.zone_map_t + 1 + sel * 3] + 1).ToString(), p_off + BrasaTec.Instrument.PROG24.zone_map_t + 1 + sel * 3, data[p_off + BrasaTec.Instrument.PROG24.zone_map_t + 1 + sel * 3]));
            dp.Add(new DataPair("Temp Zone Number", data[p_off + BrasaTec.Instrument.PROG24.zone_map_t + 2 + sel * 3].ToString(), p_off + BrasaTec.Instrument.PROG24.zone_map_t + 2 + sel * 3, data[p_off + BrasaTec.Instrument.PROG24.zone_map_t + 2 + sel * 3]));
            dp.Add(new DataPair("Default Zone Offset, temp", data[p_off + BrasaTec.Instrument.PROG24.zone_def_off_t + sel].ToString(), p_off + BrasaTec.Instrument.PROG24.zone_def_off_t + sel, data[p_off + BrasaTec.Instrument.PROG24.zone_def_off_t + sel]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Furnace-wide settings that live outside any programmer block. The row order matches
        /// EditFurnaceSetup's cases 0–8.
        /// </summary>
        private List<DataPair> FurnaceSetup(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            List<int> mb_addr = new List<int>();
            List<short> mb_data = new List<short>();

            for (int i = 0; i < 10; i++)
            {
                mb_addr.Add(PVT_name + i);
                mb_data.Add(data[PVT_name + i]);
            }
            dp.Add(new DataPair("Name", _df.FurnaceName(ref data, PVT_name, 20), mb_addr, mb_data));

            // The DateTime constructor throws for impossible values such as month 0 or day 32, so
            // bad clock registers show "invalid" instead of failing the whole screen.
            try
            {
                dp.Add(new DataPair("Date and Time", new DateTime(data[tm_year], data[tm_mon], data[tm_mday], data[tm_hour], data[tm_min], data[tm_sec]).ToString()));
            }
            catch
            {
                dp.Add(new DataPair("Date and Time", "invalid"));
            }

            dp.Add(new DataPair("Transfer Logic Enabled", _df.YN(data[FT_logic_enable]), FT_logic_enable, data[FT_logic_enable]));
            dp.Add(new DataPair("Temperature Mode", _df.Degree(data[degree]), degree, data[degree]));

            dp.Add(new DataPair("Leak Up Event (0 disables)", data[VLUP_evt].ToString(), VLUP_evt, data[VLUP_evt]));
            dp.Add(new DataPair("Leak Up Rate, max µ/hr", data[VLUP_M_rate].ToString(), VLUP_M_rate, data[VLUP_M_rate]));
            dp.Add(new DataPair("Leak Up Retries, max", data[VLUP_R_tst].ToString(), VLUP_R_tst, data[VLUP_R_tst]));
            dp.Add(new DataPair("Leak Up Vacuum Gauge", data[VLUP_gage].ToString(), VLUP_gage, data[VLUP_gage]));

            // Bit 1 (mask 2) of Dig_IN_usage chooses which quench transfer timing label is shown.
            dp.Add(new DataPair("Quench transfer time configuration", 
                _df.BinaryString(data[Dig_IN_usage] & 2,
                    "Event 2 active time", 
                    "Event 1 active to event 2 active"), Dig_IN_usage, data[Dig_IN_usage]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(300);
                    _pollmap.Add(500);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Per-programmer settings for sel. The rows follow EditProgrammerSetup's cases 0–21 in
        /// order, so the two lists must change together.
        /// </summary>
        private List<DataPair> ProgrammerSetup(ref short[] data, int sel)
        {
            SetProgrammer(sel);
            List<DataPair> dp = new List<DataPair>();
            List<int> mb_addr;
            List<short> mb_data;
            int i;

            switch ((BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU])
            {
                case BrasaTec.Recipe.SPP2Type.CARBON:
                    dp.Add(new DataPair("Programmer " + (sel + 1) + " Type", "% Carbon", p_off + Inst_SU, data[Inst_SU + p_off]));
                    break;
                case BrasaTec.Recipe.SPP2Type.DEWPOINT:
                    dp.Add(new DataPair("Programmer " + (sel + 1) + " Type", "Dewpoint", p_off + Inst_SU, data[Inst_SU + p_off]));
                    break;
                case BrasaTec.Recipe.SPP2Type.MILLIVOLT:
                    dp.Add(new DataPair("Programmer " + (sel + 1) + " Type", "Millivolts", p_off + Inst_SU, data[Inst_SU + p_off]));
                    break;
                case BrasaTec.Recipe.SPP2Type.TORR:
                    dp.Add(new DataPair("Programmer " + (sel + 1) + " Type", "Vacuum in Torr", Inst_SU + p_off, data[Inst_SU + p_off]));
                    break;
                case BrasaTec.Recipe.SPP2Type.GENERIC:
                    dp.Add(new DataPair("Programmer " + (sel + 1) + " Type", "Generic", Inst_SU + p_off, data[Inst_SU + p_off]));
                    break;
                default:
                    dp.Add(new DataPair("Programmer " + (sel + 1) + " Type", "invalid", Inst_SU + p_off, data[Inst_SU + p_off]));
                    break;
            }

            mb_addr = new List<int>();
            mb_data = new List<short>();
            // The programmer name is ten words at p_off + ESP_name, shown through _df.FurnaceName
            // with 20 as the length argument.
            for (i = 0; i < 10; i++)
            {
                mb_addr.Add(p_off + BrasaTec.Instrument.PROG24.ESP_name + i);
                mb_data.Add(data[p_off + BrasaTec.Instrument.PROG24.ESP_name + i]);
            }

            dp.Add(new DataPair("Programmer " + (sel + 1) + " Name", _df.FurnaceName(ref data, p_off + BrasaTec.Instrument.PROG24.ESP_name, 20), mb_addr, mb_data));

            dp.Add(new DataPair("Temp Wait Limit", data[p_off + BrasaTec.Instrument.PROG24.def_limit_t].ToString(), p_off + relay4_assign, data[p_off + relay4_assign]));

            switch ((BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU])
            {
                case BrasaTec.Recipe.SPP2Type.CARBON:
                    dp.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[p_off + BrasaTec.Instrument.PROG24.def_limit_c], 2), p_off + relay3_assign, data[p_off + relay3_assign]));
                    break;
                default:
                    dp.Add(new DataPair("Atm Wait Limit", _df.FormatData(data[p_off + BrasaTec.Instrument.PROG24.def_limit_c], 0), p_off + relay3_assign, data[p_off + relay3_assign]));
                    break;
            }
            dp.Add(new DataPair("Atmosphere Instrument", _df.InstrumentAssignment(data[p_off + BrasaTec.Instrument.PROG24.SPP_inst_ATM], MY_ID), p_off + BrasaTec.Instrument.PROG24.SPP_inst_ATM, data[p_off + BrasaTec.Instrument.PROG24.SPP_inst_ATM]));
            dp.Add(new DataPair("Temperature Instrument", _df.InstrumentAssignment(data[p_off + BrasaTec.Instrument.PROG24.SPP_inst_TC], MY_ID), p_off + BrasaTec.Instrument.PROG24.SPP_inst_TC, data[p_off + BrasaTec.Instrument.PROG24.SPP_inst_TC]));
            dp.Add(new DataPair("Event Instrument", _df.EventInstrumentAssignment(data[p_off + BrasaTec.Instrument.PROG24.SPP_inst_EVT], MY_ID), p_off + BrasaTec.Instrument.PROG24.SPP_inst_EVT, data[p_off + BrasaTec.Instrument.PROG24.SPP_inst_EVT]));
            dp.Add(new DataPair("Quench Instrument", _df.InstrumentAssignment(data[p_off + BrasaTec.Instrument.PROG24.q_inst], MY_ID), p_off + BrasaTec.Instrument.PROG24.q_inst, data[p_off + BrasaTec.Instrument.PROG24.q_inst]));

            // q_events packs four 4-bit fields: bits 0–3 end of quench, 4–7 speed, 8–11 run and
            // 12–15 hold (the hold shift uses degree, which is 12). The value 0x3521 gives 1, 2, 5
            // and a hold field of 3. EditProgrammerSetup cases 8, 9, 10 and 15 edit the same
            // fields.
            dp.Add(new DataPair("End of quench event", (data[p_off + BrasaTec.Instrument.PROG24.q_events] & 0x0f).ToString(), p_off + BrasaTec.Instrument.PROG24.q_events, data[p_off + BrasaTec.Instrument.PROG24.q_events]));
            dp.Add(new DataPair("Quench speed event", ((data[p_off + BrasaTec.Instrument.PROG24.q_events] & 0xf0) >> 4).ToString(), p_off + BrasaTec.Instrument.PROG24.q_events, data[p_off + BrasaTec.Instrument.PROG24.q_events]));
            dp.Add(new DataPair("Quench run event", ((data[p_off + BrasaTec.Instrument.PROG24.q_events] & 0xf00) >> 8).ToString(), p_off + BrasaTec.Instrument.PROG24.q_events, data[p_off + BrasaTec.Instrument.PROG24.q_events]));

            dp.Add(new DataPair("Default Hold Time", data[p_off + BrasaTec.Instrument.PROG24.def_hold_time].ToString(), p_off + BrasaTec.Instrument.PROG24.def_hold_time, data[p_off + BrasaTec.Instrument.PROG24.def_hold_time]));
            dp.Add(new DataPair("Deviation Alarm Delay", data[p_off + BrasaTec.Instrument.PROG24.DEV_AL_dly].ToString(), p_off + BrasaTec.Instrument.PROG24.DEV_AL_dly, data[p_off + BrasaTec.Instrument.PROG24.DEV_AL_dly]));
            dp.Add(new DataPair("Clear events/end of recipe", _df.YN(data[p_off + BrasaTec.Instrument.PROG24.EVT_CLEAR]), p_off + BrasaTec.Instrument.PROG24.EVT_CLEAR, data[p_off + BrasaTec.Instrument.PROG24.EVT_CLEAR]));
            // 0 means the recipe opcode starts the quench and 1–31 name an input number; negative
            // values and values above 31 show "Never".
            if ((data[p_off + BrasaTec.Instrument.PROG24.Q_strt_evt] >= 0) && (data[p_off + BrasaTec.Instrument.PROG24.Q_strt_evt] <= 31))
            {
                switch (data[p_off + BrasaTec.Instrument.PROG24.Q_strt_evt])
                {
                    case 0:
                        dp.Add(new DataPair("Start Quench", "On recipe opcode"));
                        break;
                    default:
                        dp.Add(new DataPair("Start Quench", "Input " + data[p_off + BrasaTec.Instrument.PROG24.Q_strt_evt]));
                        break;
                }
            }
            else
            {
                dp.Add(new DataPair("Start Quench", "Never"));
            }

            dp.Add(new DataPair("Quench hold event", _df.QuenchHoldInput((data[p_off + BrasaTec.Instrument.PROG24.q_events] & 0xf000) >> degree), p_off + BrasaTec.Instrument.PROG24.q_events, data[p_off + BrasaTec.Instrument.PROG24.q_events]));

            // GEN_FLOW_inst holds the gas flow instrument in its low byte and the air flow
            // instrument in its high byte.
            dp.Add(new DataPair("Gas flow instrument", _df.FlowInstrument(data[p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst] & 0xff), p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst, data[p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst]));
            dp.Add(new DataPair("Air flow instrument", _df.FlowInstrument((data[p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst] & 0xff00) >> 8), p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst, data[p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst]));

            // Valve instruments use the flow meter words for programmer sel: the low byte of
            // FM_assign11 + 4 × sel + k.
            dp.Add(new DataPair("Valve 1 Instrument", _df.FlowInstrument(data[FM_assign11 + sel * 4] & 0xff), FM_assign11 + sel * 4, data[FM_assign11 + sel * 4]));
            dp.Add(new DataPair("Valve 2 Instrument", _df.FlowInstrument(data[FM_assign11 + sel * 4 + 1] & 0xff), FM_assign11 + sel * 4 + 1, data[FM_assign11 + sel * 4 + 1]));
            dp.Add(new DataPair("Valve 3 Instrument", _df.FlowInstrument(data[FM_assign11 + sel * 4 + 2] & 0xff), FM_assign11 + sel * 4 + 2, data[FM_assign11 + sel * 4 + 2]));
            dp.Add(new DataPair("Valve 4 Instrument", _df.FlowInstrument(data[FM_assign11 + sel * 4 + 3] & 0xff), FM_assign11 + sel * 4 + 3, data[FM_assign11 + sel * 4 + 3]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(p_off + 200);
                    _pollmap.Add(product_ID);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Passcodes and alarm sense, with rows following EditPasscode's cases 0–5. The alarm row
        /// reads bit 0 of alarm_polarity, and the poll map adds block 400.
        /// </summary>
        private List<DataPair> Passcode(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            dp.Add(new DataPair("Level 1 Code", data[pass_code].ToString(), pass_code, data[pass_code]));
            dp.Add(new DataPair("Level 2 Code", data[443].ToString(), 443, data[443]));
            dp.Add(new DataPair("Web Level 1 Code", data[Web_code0].ToString(), Web_code0, data[Web_code0]));
            dp.Add(new DataPair("Web Level 2 Code", data[Web_code1].ToString(), Web_code1, data[Web_code1]));
            dp.Add(new DataPair("Web Change Enable", data[Web_CH_enable].ToString(), Web_CH_enable, data[Web_CH_enable]));
            dp.Add(new DataPair("Programmer Alarm", _df.BinaryString(data[alarm_polarity], 0, "normally closed", "normally open"), alarm_polarity, data[alarm_polarity]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(400);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Formats address, mask and gateway as dotted text from one word per octet; a negative
        /// word would print with its minus sign.
        /// </summary>
        private List<DataPair> IPAddress(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();
            List<int> mb_addr = new List<int>();
            List<short> mb_data = new List<short>();
            for (int i = 0; i < 4; i++)
            {
                mb_addr.Add(IP_addr + i);
                mb_data.Add(data[IP_addr + i]);
            }
            dp.Add(new DataPair("IP Address", mb_data[0] + "." + mb_data[1] + "." + mb_data[2] + "." + mb_data[3], mb_addr, mb_data));
            mb_addr.Clear();
            mb_data.Clear();

            for (int i = 0; i < 4; i++)
            {
                mb_addr.Add(IP_mask + i);
                mb_data.Add(data[IP_mask + i]);
            }
            dp.Add(new DataPair("IP Mask", mb_data[0] + "." + mb_data[1] + "." + mb_data[2] + "." + mb_data[3], mb_addr, mb_data));
            mb_addr.Clear();
            mb_data.Clear();

            for (int i = 0; i < 4; i++)
            {
                mb_addr.Add(IP_gate + i);
                mb_data.Add(data[IP_gate + i]);
            }
            dp.Add(new DataPair("IP Gateway", mb_data[0] + "." + mb_data[1] + "." + mb_data[2] + "." + mb_data[3], mb_addr, mb_data));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                StandardMap();
                _pollmap.Add(product_ID);
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Hold and run/reset settings for the programmer in sel, then one row per event 0–15 built
        /// from two bit masks. Rows 0–4 and the event rows from 5 on match EditEventControl's
        /// cases.
        /// </summary>
        private List<DataPair> EventControl(ref short[] data, int sel)
        {
            List<DataPair> dp = new List<DataPair>();

            SetProgrammer(sel);
            dp.Add(new DataPair("Hold instrument number", data[p_off + BrasaTec.Instrument.PROG24.hold_inst].ToString(), p_off + BrasaTec.Instrument.PROG24.hold_inst, data[p_off + BrasaTec.Instrument.PROG24.hold_inst]));
            dp.Add(new DataPair("Hold Minimum PV", data[p_off + BrasaTec.Instrument.PROG24.hold_PV_min].ToString(), p_off + BrasaTec.Instrument.PROG24.hold_PV_min, data[p_off + BrasaTec.Instrument.PROG24.hold_PV_min]));
            dp.Add(new DataPair("Hold Maximum PV", data[p_off + BrasaTec.Instrument.PROG24.hold_PV_max].ToString(), p_off + BrasaTec.Instrument.PROG24.hold_PV_max, data[p_off + BrasaTec.Instrument.PROG24.hold_PV_max]));
            dp.Add(new DataPair("Event for Program Run", data[p_off + BrasaTec.Instrument.PROG24.event_run].ToString(), p_off + BrasaTec.Instrument.PROG24.event_run, data[p_off + BrasaTec.Instrument.PROG24.event_run]));

            dp.Add(new DataPair("Event for Program Reset", data[p_off + BrasaTec.Instrument.PROG24.event_reset].ToString(), p_off + BrasaTec.Instrument.PROG24.event_reset, data[p_off + BrasaTec.Instrument.PROG24.event_reset]));

            int activ = data[p_off + BrasaTec.Instrument.PROG24.event_hold];
            int polar = data[p_off + BrasaTec.Instrument.PROG24.event_hold_pol];



            List<int> mb_addr = new List<int>();
            List<short> mb_data = new List<short>();

            mb_addr.Add(p_off + BrasaTec.Instrument.PROG24.event_hold);
            mb_addr.Add(p_off + BrasaTec.Instrument.PROG24.event_hold_pol);
            mb_data.Add(data[p_off + BrasaTec.Instrument.PROG24.event_hold]);
            mb_data.Add(data[p_off + BrasaTec.Instrument.PROG24.event_hold_pol]);

            string s;
            // Bit i of event_hold adds "active" and bit i of event_hold_pol adds " open". With
            // hold 0b101 and polarity 0b100, event 0 shows "active", event 1 shows nothing and
            // event 2 shows "active open".
            for (int i = 0; i < 16; i++)
            {
                s = "";
                if ((activ & 0x1) == 1)
                {
                    s = "active";
                }
                if ((polar & 0x1) == 1)
                {
                    s = s + " open";
                }
                dp.Add(new DataPair("Event " + (i), s, mb_addr, mb_data));

                activ >>= 1;
                polar >>= 1;
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Twenty items in a fixed order; menu_item is the bit-field index, so item n is read from
        /// word Security + n/8 at bit (n % 8) × 2. Items 0–7 sit in 872, 8–15 in 873 and 16–19 in
        /// 874. EditMenuSecurity computes the same word and bit from the row index, so this order
        /// must not change.
        /// </summary>
        private List<DataPair> MenuSecurity(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();
            int menu_item = 0;

            dp.Add(new DataPair("Program Edit", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Shutdown", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Adjust Date and Time", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Slave Communications Status", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Backup Compressed Data", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Manual Event Control", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Event Run Program Setup", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Host Port Setup", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Instrument Assignment", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Aux Instrument Setup", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Zone Assignments", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Furnace Setup", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Passcode and Alarm", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("IP Address", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Zone/Load TC Setup", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Event Hold/Reset", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Programmer Setup", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Recipe Transfer", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Read/Write Raw Data", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));
            menu_item++;

            dp.Add(new DataPair("Set Menu Security", _df.LoginLevelString(data[Security + (menu_item / 8)], ((menu_item % 8) * 2)), Security + (menu_item / 8), data[Security + (menu_item / 8)]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(800);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Module sel owns BrasaTecAIInputs consecutive type words from 3960. The type rows come
        /// first, then correction rows that read the same words.
        /// </summary>
        private List<DataPair> AISetup(ref short[] data, int sel)
        {
            List<DataPair> dp = new List<DataPair>();

            int offset = BrasaTecAIInputs * sel;
            for (int i = 0; i < BrasaTecAIInputs; i++)
            {
                dp.Add(new DataPair("Input type " + (i + 1), _df.BrasaTecAIType(data[BrasaTec_ai_type + offset + i]), BrasaTec_ai_type + offset + i, data[BrasaTec_ai_type + offset + i]));
            }

            for (int i = 0; i < BrasaTecAIInputs; i++)
            {
                dp.Add(new DataPair("Input " + (i + 1) + " Correction", _df.AICorrectionCurve(data[BrasaTec_ai_type + offset + i]), BrasaTec_ai_type + offset + i, data[BrasaTec_ai_type + offset + i]));
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(3900);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Rebuilds the poll map on every call with six 100-word blocks from 24000, covering the
        /// list, map, IP and block write tables. The three rows are the click targets of
        /// EditGenericTables cases 0–2.
        /// </summary>
        private List<DataPair> GenericTables(ref short[] data, Controller c)
        {
            List<DataPair> dp = new List<DataPair>();

            StandardMap();
            for (int i = 0; i < 6; i++)
            {
                _pollmap.Add(gen_list + i * poll_size);
            }
            UpdatePollmap();

            dp.Add(new DataPair("Configure Generic Instruments", "click"));
            dp.Add(new DataPair("Configure IP Addresses", "click"));
            dp.Add(new DataPair("Configure Block Writes", "click"));

            return dp;
        }

        /// <summary>
        /// Rows 0–6 are the editable relays 1–7. Relay 8 shows fixed text, and EditRelayAssignment
        /// returns nothing for its row.
        /// </summary>
        private List<DataPair> RelayAssignment(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            for (int i = 0; i < 7; i++)
            {
                dp.Add(new DataPair("Relay " + (i + 1), _df.RelayAssignmentValue(data[relay1_assign + i], MY_ID), relay1_assign + i, data[relay1_assign + i]));
            }
            dp.Add(new DataPair("Relay 8", "Any programmer alarm", relay8_assign, data[relay8_assign]));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// 24 rows in register order from RLY_SPA_IN1_ON, so row idx is address 836 + idx for
        /// EditRelaySetpoints. Each value is 10 raised to raw/1000 in "e" format, so raw -2500
        /// shows 3.162278e-003.
        /// </summary>
        private List<DataPair> RelaySetpoints(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            for (int i = 0; i < 4; i++)
            {
                dp.Add(new DataPair("Relay ON SP for IN" + (i + 1) + " A", Math.Pow(10, data[RLY_SPA_IN1_ON + (i * 6)] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6), data[RLY_SPA_IN1_ON + (i * 6)]));
                dp.Add(new DataPair("Relay OFF SP for IN" + (i + 1) + " A", Math.Pow(10, data[RLY_SPA_IN1_ON + (i * 6) + 1] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 1, data[RLY_SPA_IN1_ON + (i * 6) + 1]));
                dp.Add(new DataPair("Relay ON SP for IN" + (i + 1) + " B", Math.Pow(10, data[RLY_SPA_IN1_ON + (i * 6) + 2] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 2, data[RLY_SPA_IN1_ON + (i * 6) + 2]));
                dp.Add(new DataPair("Relay OFF SP for IN" + (i + 1) + " B", Math.Pow(10, data[RLY_SPA_IN1_ON + (i * 6) + 3] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 3, data[RLY_SPA_IN1_ON + (i * 6) + 3]));
                dp.Add(new DataPair("Relay ON SP for IN" + (i + 1) + " C", Math.Pow(10, data[RLY_SPA_IN1_ON + (i * 6) + 4] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 4, data[RLY_SPA_IN1_ON + (i * 6) + 4]));
                dp.Add(new DataPair("Relay OFF SP for IN" + (i + 1) + " C", Math.Pow(10, data[RLY_SPA_IN1_ON + (i * 6) + 5] / 1000.0).ToString("e"), RLY_SPA_IN1_ON + (i * 6) + 5, data[RLY_SPA_IN1_ON + (i * 6) + 5]));
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                    _pollmap.Add(800);
                    _pollmap.Add((int)product_ID);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Reports three loops whatever the data.
        /// </summary>
        public override int ActiveLoops(ref short[] data)
        {
            return 3;
        }

        /// <summary>
        /// Three click rows, one per correction curve. The block added at 3840 covers all three
        /// curves.
        /// </summary>
        private List<DataPair> TCCorrectionCurves(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            dp.Add(new DataPair("Curve 1", "click"));
            dp.Add(new DataPair("Curve 2", "click"));
            dp.Add(new DataPair("Curve 3", "click"));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    StandardMap();
                    _pollmap.Add(AIB_TC_ext1_T1);
                }
                UpdatePollmap();
            }

            return dp;
        }

        /// <summary>
        /// Offers calibration only while the Slave 2 mode word is 3; otherwise the menu is empty.
        /// EditAIConfiguration checks the same word.
        /// </summary>
        private List<DataPair> AICalibration(ref short[] data)
        {
            List<DataPair> returnme = new List<DataPair>();
            if (data[modeE] == 3)
            {
                returnme.Add(new DataPair("Calibrate Auxiliary Analog Input", "click"));
            }
            return returnme;
        }

        /// <summary>
        /// Reads Global.I.ActiveDevice.data. Each row shows the low byte of one flow meter word,
        /// programmer 1 meter 1 through programmer 4 meter 4, which is address order 944–959.
        /// EditFlowMeterConfiguration edits FM_assign11 + row index.
        /// </summary>
        private List<DataPair> FlowMeterConfiguration()
        {
            List<DataPair> returnme = new List<DataPair>();
            returnme.Add(new DataPair("Inst No./prog 1, meter 1", (Configurator.Global.I.ActiveDevice.data[FM_assign11] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign11] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 1, meter 2", (Configurator.Global.I.ActiveDevice.data[FM_assign12] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign12] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 1, meter 3", (Configurator.Global.I.ActiveDevice.data[FM_assign13] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign13] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 1, meter 4", (Configurator.Global.I.ActiveDevice.data[FM_assign14] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign14] & 0xff)));

            returnme.Add(new DataPair("Inst No./prog 2, meter 1", (Configurator.Global.I.ActiveDevice.data[FM_assign21] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign21] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 2, meter 2", (Configurator.Global.I.ActiveDevice.data[FM_assign22] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign22] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 2, meter 3", (Configurator.Global.I.ActiveDevice.data[FM_assign23] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign23] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 2, meter 4", (Configurator.Global.I.ActiveDevice.data[FM_assign24] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign24] & 0xff)));

            returnme.Add(new DataPair("Inst No./prog 3, meter 1", (Configurator.Global.I.ActiveDevice.data[FM_assign31] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign31] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 3, meter 2", (Configurator.Global.I.ActiveDevice.data[FM_assign32] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign32] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 3, meter 3", (Configurator.Global.I.ActiveDevice.data[FM_assign33] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign33] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 3, meter 4", (Configurator.Global.I.ActiveDevice.data[FM_assign34] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign34] & 0xff)));

            returnme.Add(new DataPair("Inst No./prog 4, meter 1", (Configurator.Global.I.ActiveDevice.data[FM_assign41] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign41] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 4, meter 2", (Configurator.Global.I.ActiveDevice.data[FM_assign42] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign42] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 4, meter 3", (Configurator.Global.I.ActiveDevice.data[FM_assign43] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign43] & 0xff)));
            returnme.Add(new DataPair("Inst No./prog 4, meter 4", (Configurator.Global.I.ActiveDevice.data[FM_assign44] & 0xff).ToString(), FM_assign11, Convert.ToInt16(Configurator.Global.I.ActiveDevice.data[FM_assign44] & 0xff)));

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    StandardMap();
                }
            }

            return returnme;
        }

        #endregion 9005 subclasses

        #region sub forms
        /// <summary>
        /// Routes an edit to the editor for screen menuidx, with positions matching GetMenuDetails.
        /// idx is the clicked row on that screen. submenuidx goes to the screens whose rows depend
        /// on a zone, programmer, module or gauge; the other editors use the p_off left by the last
        /// display call.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, LoginLevel ll)
        {
            switch (menuidx)
            {
                case 0:
                    // not editable
                    return new List<DataPair>();
                case 1:
                    // not editable
                    return new List<DataPair>();
                case 2:
                    // not editable
                    return new List<DataPair>();
                case 3:
                    // not editable
                    return new List<DataPair>();
                case 4:
                    // not editable
                    return new List<DataPair>();
                case 5:
                    // not editable
                    return new List<DataPair>();
                case 6:
                    return EditManualEvent(idx, ref data);
                case 7:
                    return EditEventRunProgramSetup(idx, ref data);
                case 8:
                    return EditPortSetup(idx, ref data);
                case 9:
                    return EditInstrumentSetup(idx, ref data);
                case 10:
                    return EditZoneAssignment(idx, ref data, 0, submenuidx);
                case 11:
                    return EditZoneAssignment(idx, ref data, 1, submenuidx);
                case 12:
                    return EditZoneAssignment(idx, ref data, 2, submenuidx);
                case 13:
                    return EditZoneAssignment(idx, ref data, 3, submenuidx);
                case 14:
                    return EditFurnaceSetup(idx, ref data);
                case 15:
                    return EditProgrammerSetup(idx, ref data, submenuidx);
                case 16:
                    return EditPasscode(idx, ref data);
                case 17:
                    return EditIPAddress(idx, ref data);
                case 18:
                    return EditLoadTCSetup(idx, ref data);
                case 19:
                    return EditEventControl(idx, ref data);
                case 20:
                    return EditMenuSecurity(idx, ref data);
                case 21:
                    return EditAISetup(idx, ref data, submenuidx);
                case 22:
                    return EditGenericTables(idx, ref data);
                case 23:
                    return EditDF1Setup(idx, ref data);
                case 24:
                    return EditRelayAssignment(idx, ref data);
                case 25:
                    return EditVacuumGaugeSetup(idx, ref data, submenuidx);
                case 26:
                    return EditRelaySetpoints(idx, ref data);
                case 27:
                    return EditTCCorrection(idx, ref data);
                case 28:
                    return EditAIConfiguration(idx, ref data, ll);
                case 29:
                    return EditADAMOffset(idx, ref data);
                case 30:
                    return EditFlowMeterConfiguration(idx);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// The row index picks the word: rows 0–15 edit bit idx of SPP_evts_sp, 16–31 bit idx − 16
        /// of evts_out1, and 32–47 bit idx − 32 of evts_out2. Rows 48 and 49 ask for confirmation,
        /// then send 0 or -1 to all three words.
        /// </summary>
        private List<DataPair> EditManualEvent(int idx, ref short[] data)
        {
            List<short> mb_data = new List<short>();
            List<DataPair> dp = new List<DataPair>();

            if (idx < 16)
            {
                return _df.EditOnOff(ref data, p_off + 5 + BrasaTec.Instrument.PROG24.SPP_evts_sp, idx);
            }
            else if ((idx < 32) && (idx > com_stat))
            {
                return _df.EditOnOff(ref data, p_off + 5 + BrasaTec.Instrument.PROG24.evts_out1, idx - 16);
            }
            else if ((idx > 31) && (idx < OUTPUT_EVENTS))
            {
                return _df.EditOnOff(ref data, p_off + 5 + BrasaTec.Instrument.PROG24.evts_out2, idx - 32);
            }
            else
            {

                switch (idx)
                {
                    case 48:
                        // MessageBox.Show blocks until answered; any answer other than Yes writes
                        // nothing and returns an empty list.
                        if (MessageBox.Show("Force all events off.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {

                            mb_data.Add(0);

                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.SPP_evts_sp, mb_data);
                            dp.Add(new DataPair((p_off + 5) + "9", "0"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.evts_out1, mb_data);
                            dp.Add(new DataPair((p_off + 5) + "26", "0"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.evts_out2, mb_data);
                            dp.Add(new DataPair((p_off + 5) + "27", "0"));
                        }
                        break;
                    case 49:
                        if (MessageBox.Show("Force all events on.  Are you sure?", "Event Control", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // -1 has all sixteen bits set in a short, so every event in each word
                            // is turned on.
                            mb_data.Add(-1);

                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.SPP_evts_sp, mb_data);
                            dp.Add(new DataPair((p_off + 5) + "9", "-1"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.evts_out1, mb_data);
                            dp.Add(new DataPair((p_off + 5) + "26", "-1"));
                            Configurator.Global.I.DC.ConfirmRequest(p_off + 5 + BrasaTec.Instrument.PROG24.evts_out2, mb_data);
                            dp.Add(new DataPair((p_off + 5) + "27", "-1"));
                        }
                        break;
                }
                return dp;
            }
        }

        /// <summary>
        /// Only row 0 is editable; other rows return an empty list.
        /// </summary>
        private List<DataPair> EditEventRunProgramSetup(int idx, ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    dp = _df.EditNumber("Enter program to run (0 for buffered)", p_off + BrasaTec.Instrument.PROG24.ER_Prog_No, 0, -1, 300);
                    break;
                default:
                    return new List<DataPair>();
            }
            return dp;
        }

        /// <summary>
        /// Row 0 picks the mode from three labels. Row 1 is the control TC (bit 0) and row k + 1 is
        /// TC #k. Rows up to 16 toggle bit idx − 1 of EVT_one_CNTS, and rows above 16 toggle bit
        /// idx − 17 of Dig_IN_usage; TC #16 is row 17, which is bit 0 of the high word.
        /// </summary>
        private List<DataPair> EditLoadTCSetup(int idx, ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            switch (idx)
            {
                case 0:
                    List<string> values = new List<string>();
                    values.Add("off");
                    values.Add("on");
                    values.Add("on + alarms");
                    Configurator.frmEditList listEdit = new Configurator.frmEditList(ref data, p_off + EVT_one_cntr, -1, 16, values);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        dp = listEdit.WriteValues();
                    }
                    break;

                default:
                    if (idx > 16)
                    {    // set just one bit
                        dp = _df.ToggleEdit(ref data, p_off + Dig_IN_usage, "not active", "active", idx - 17);
                    }
                    else
                    {   // set just one bit
                        dp = _df.ToggleEdit(ref data, p_off + EVT_one_CNTS, "not active", "active", idx - 1);
                    }
                    break;
            }
            return dp;
        }

        /// <summary>
        /// Rows 2 and 3 open frmEditNumber on the same PLCTbl word with the bit ranges 0–7 and
        /// 8–15, and return NewValue keyed by the address text. Each form is disposed after it
        /// closes. Row 4 passes 50 and 5000 as the delay bounds.
        /// </summary>
        private List<DataPair> EditDF1Setup(int idx, ref short[] data)
        {
            List<DataPair> returnme = new List<DataPair>();

            switch (idx)
            {
                case 0:
                    returnme = _df.EditNumber("Enter new node", PLCMyNode, 0, 0, 30000);
                    break;
                case 1:
                    returnme = _df.EditNumber("Enter new PLC node", PLCNode, 0, 0, 30000);
                    break;
                case 2:
                    Configurator.frmEditNumber editRead = new Configurator.frmEditNumber("Enter new read table", PLCTbl, 0, 255, 8, 0, 7);
                    if (editRead.ShowDialog() == DialogResult.OK)
                    {
                        returnme.Add(new DataPair(PLCTbl.ToString(), editRead.NewValue().ToString()));
                    }
                    editRead.Dispose();
                    break;
                case 3:
                    Configurator.frmEditNumber editWrite = new Configurator.frmEditNumber("Enter new write table", PLCTbl, 0, 255, 8, 8, 15);
                    if (editWrite.ShowDialog() == DialogResult.OK)
                    {
                        returnme.Add(new DataPair(PLCTbl.ToString(), editWrite.NewValue().ToString()));
                    }
                    editWrite.Dispose();
                    break;
                case 4:
                    returnme = _df.EditNumber("Update PLC intermessage delay (50 - 5000 ms)", PLC_IMD_V, 0, 50, 5000);
                    break;
                default:
                    return new List<DataPair>();
            }

            return returnme;
        }

        /// <summary>
        /// The cases mirror PortSetup's rows. Where a code list d is given, each label is paired
        /// with the code at the same position: "19200" with 5 for Host 232 baud, and
        /// "Passive/Listen" with 10 for Slave 1 mode.
        /// </summary>
        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> returnme = new List<DataPair>();
            List<string> s;
            List<short> d;
            Configurator.frmEditList listEdit;

            switch (idx)
            {
                case 0:
                    s = new List<string>();
                    d = new List<short>();
                    s.Add("9600");
                    s.Add("19200");
                    s.Add("115200");
                    d.Add(3);
                    d.Add(5);
                    d.Add(10);
                    listEdit = new Configurator.frmEditList(ref data, baudB, -1, 16, s, d);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;
                case 1:
                    s = new List<string>();
                    d = new List<short>();
                    s.Add("Modbus");
                    s.Add("Cal term");
                    s.Add("Modbus/DF1 master");
                    d.Add(1);
                    d.Add(5);
                    d.Add(9);
                    listEdit = new Configurator.frmEditList(ref data, modeB, -1, 16, s, d);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;
                case 2:
                    returnme = _df.EditBaudRate(ref data, baudC);
                    break;
                case 3:
                    s = new List<string>();
                    s.Add("MMI");
                    s.Add("Modbus");
                    listEdit = new Configurator.frmEditList(ref data, modeC, -1, 16, s);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;
                case 4:
                    returnme = _df.EditNumber("Enter new address", our_addr, 0, 1, 249);
                    break;
                case 5:
                    returnme = _df.EditBaudRate(ref data, baudD);
                    break;
                case 6:
                    s = new List<string>();
                    d = new List<short>();
                    s.Add("MMI");
                    s.Add("Modbus");
                    s.Add("Yokogawa");
                    s.Add("LO DEW cell");
                    s.Add("Modbus Host");
                    s.Add("Passive/Listen");
                    d.Add(0);
                    d.Add(1);
                    d.Add(4);
                    d.Add(7);
                    d.Add(9);
                    d.Add(10);
                    listEdit = new Configurator.frmEditList(ref data, modeD, -1, 16, s, d);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;
                case 7:
                    returnme = _df.EditBaudRate(ref data, baudE);
                    break;
                case 8:
                    s = new List<string>();
                    d = new List<short>();
                    s.Add("MMI");
                    s.Add("Modbus");
                    s.Add("ADAM");
                    s.Add("BrasaTec Analog Input Board");
                    s.Add("Yokogawa");
                    s.Add("LO DEW cell");
                    d.Add(0);
                    d.Add(1);
                    d.Add(2);
                    d.Add(3);
                    d.Add(4);
                    d.Add(8);
                    listEdit = new Configurator.frmEditList(ref data, modeE, -1, 16, s, d);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;
                case 9:
                    s = new List<string>();
                    s.Add("Micrologix Modbus");
                    s.Add("MCMmodule Modbus");
                    s.Add("DF1 PLC5");
                    s.Add("DF1 Slik");
                    returnme = _df.EditList(ref data, PLC_type, s, -1, 15);
                    break;
                case 10:
                    returnme = _df.EditBaudRate(ref data, baudA);
                    break;
                case 11:
                    s = new List<string>();
                    d = new List<short>();
                    s.Add("Modbus");
                    s.Add("Cal term");
                    s.Add("Televac");
                    d.Add(1);
                    d.Add(5);
                    d.Add(7);
                    listEdit = new Configurator.frmEditList(ref data, modeA, -1, 16, s, d);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;
                case 12:
                    returnme = _df.EditBaudRate(ref data, baudF);
                    break;
                case 13:
                    s = new List<string>();
                    d = new List<short>();
                    s.Add("Modbus");
                    s.Add("LO DEW cell");
                    s.Add("Modbus host port");
                    s.Add("Contrex Master");
                    d.Add(1);
                    d.Add(8);
                    d.Add(9);
                    d.Add(20);
                    listEdit = new Configurator.frmEditList(ref data, modeF, -1, 16, s, d);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;
                default:
                    return new List<DataPair>();
            }

            return returnme;
        }

        /// <summary>
        /// Builds the port choices for the slave editor; "RS-232" appears only when the Host 232
        /// mode word is 9. The editor gets the slot's three words at Inst_SU + 3 × idx and their
        /// current values.
        /// </summary>
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> returnme = new List<DataPair>();

            List<string> d = new List<string>();
            d.Add("Slave 1");
            d.Add("Slave 2");
            if (data[modeB] == 9)
            {
                d.Add("RS-232");
            }
            d.Add("Slave 3@3");
            d.Add("IP Address 1@10");
            d.Add("IP Address 2@11");
            d.Add("IP Address 3@12");
            d.Add("IP Address 4@13");
            d.Add("Passive@-1");
            Configurator.Editing_Forms.frmEditSlaveInstrumentSetup editSISU =
                new Configurator.Editing_Forms.frmEditSlaveInstrumentSetup(ref data, (Inst_SU + (3 * idx)), Configurator.Editing_Forms.frmEditSlaveInstrumentSetup.InstrumentType.all,
                d, MY_ID, data[Inst_SU + (3 * idx)], data[Inst_SU + (3 * idx) + 1], data[Inst_SU + (3 * idx) + 2]);
            if (editSISU.ShowDialog() == DialogResult.OK)
            {
                return editSISU.WriteValues();
            }

            return returnme;
        }

        /// <summary>
        /// The cases follow ZoneAssignment's rows, and sub_idx is the zone. For the atm offset,
        /// CARBON programmers pass 2, -100 and 100 to EditNumber, and other types pass 0, -32000
        /// and 32000.
        /// </summary>
        private List<DataPair> EditZoneAssignment(int idx, ref short[] data, int programmer, int sub_idx)
        {
            List<DataPair> returnme = new List<DataPair>();
            List<string> options = new List<string>();


            switch (idx)
            {
                case 0:
                    for (int i = 1; i <= 32; i++)
                    {
                        options.Add(i.ToString());
                    }
                    Configurator.frmEditList listEdit = new Configurator.frmEditList(ref data, p_off + BrasaTec.Instrument.PROG24.zone_map_c + 1 + sub_idx * 3, -1, 16, options);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }

                    break;
                case 1:
                    returnme = _df.EditNumber("Enter atm zone number", p_off + BrasaTec.Instrument.PROG24.zone_map_c + 2 + (sub_idx * 3), 0, 0, 5);
                    break;
                case 2:
                    switch ((BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU])
                    {
                        case BrasaTec.Recipe.SPP2Type.CARBON:
                            returnme = _df.EditNumber("Enter default atm zone offset", p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sub_idx, 2, -100, 100);
                            break;
                        default:
                            returnme = _df.EditNumber("Enter default atm zone offset", p_off + BrasaTec.Instrument.PROG24.zone_def_off_c + sub_idx, 0, -32000, 32000);
                            break;
                    }
                    break;
                case 3:
                    for (int i = 1; i <= 32; i++)
                    {
                        options.Add(i.ToString());
                    }
                    listEdit = new Configurator.frmEditList(ref data, p_off + BrasaTec.Instrument.PROG24.zone_map_t + 1 + sub_idx * 3, -1, 16, options);
                    if (listEdit.ShowDialog() == DialogResult.OK)
                    {
                        returnme = listEdit.WriteValues();
                    }
                    break;

                case 4:
                    returnme = _df.EditNumber("Enter temp zone number", p_off + BrasaTec.Instrument.PROG24.zone_map_t + 2 + (sub_idx * 3), 0, 0, 5);
                    break;
                case 5:
                    returnme = _df.EditNumber("Enter default temp zone offset", p_off + BrasaTec.Instrument.PROG24.zone_def_off_t + sub_idx, 0, -32000, 32000);
                    break;

                default:
                    returnme = new List<DataPair>();
                    break;
            }
            return returnme;
        }

        /// <summary>
        /// The cases follow FurnaceSetup's rows; the date case hands tm_year and the current time
        /// to the editor.
        /// </summary>
        private List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            List<DataPair> returnme = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    returnme = _df.EditText("Enter new device name", PVT_name, 20);
                    break;
                case 1:
                    returnme = _df.EditNumber("Enter new Date and Time", tm_year, DateTime.Now);
                    break;
                case 2:
                    returnme = _df.EditYesNo(ref data, FT_logic_enable, 0);
                    break;
                case 3:
                    returnme = _df.ToggleEdit(ref data, degree, "°F", "°C", 0);
                    break;
                case 4:
                    returnme = _df.EditNumber("Enter leak up event (0 to disable)", VLUP_evt, 0, 0, BrasaTec9005.OUTPUT_EVENTS);
                    break;
                case 5:
                    returnme = _df.EditNumber("Enter maximum leak up rate, µ/hr", VLUP_M_rate, 0, 0, VLUP_M_rate);
                    break;
                case 6:
                    returnme = _df.EditNumber("Enter maximum leak up test repeats", VLUP_R_tst, 0, 0, 500);
                    break;
                case 7:
                    returnme = _df.EditNumber("Enter leak up test gauge number", VLUP_gage, 0, 1, 4);
                    break;
                case 8:
                    returnme = _df.ToggleEdit(ref data, Dig_IN_usage, "Event 1 active to event 2 active", "Event 2 active time", 1);
                    break;

                default:
                    return new List<DataPair>();
            }

            return returnme;
        }

        /// <summary>
        /// The cases follow VacGaugeSetup's rows for gauge sub_idx. The scientific editors for
        /// maximum, zero and span use the vacmicrons form when the gauge units word is 1, and
        /// ssilogtorr otherwise.
        /// </summary>
        private List<DataPair> EditVacuumGaugeSetup(int idx, ref short[] data, int sub_idx)
        {
            List<string> s = new List<string>();
            int offset = BrasaTec9005.poll_size * sub_idx;
            switch (idx)
            {
                case 0:
                    return _df.EditYesNo(ref data, VAC_enable + offset, 0);
                case 1:
                    s.Add("Input 1");
                    s.Add("Input 2");
                    s.Add("Input 3");
                    s.Add("Televac Gauge 1");
                    s.Add("Televac Gauge 2");
                    s.Add("Televac Gauge 3");
                    s.Add("Televac Gauge 4");
                    return _df.EditList(ref data, (VAC_enable + 1) + offset, s, -1, 15);
                case 2:
                    s.Add("none");
                    s.Add("linear log");
                    s.Add("Inficon Pirani eq");
                    return _df.EditList(ref data, (VAC_enable + 7) + offset, s, -1, 15);
                case 3:
                    s.Add("air/CO/O2/N2");
                    s.Add("Helium");
                    s.Add("Neon");
                    s.Add("Argon");
                    s.Add("Krypton");
                    s.Add("Xeon");
                    s.Add("H2");
                    s.Add("CO2");
                    s.Add("water vapor");
                    s.Add("freon 12");
                    return _df.EditList(ref data, (VAC_enable + 6) + offset, s, -1, 15);
                case 4:
                    s.Add("torr");
                    s.Add("microns");
                    s.Add("millibars");
                    s.Add("bars");
                    s.Add("pascals");
                    s.Add("kilopascals");
                    s.Add("log of torr");
                    return _df.EditList(ref data, VAC_units + offset, s, -1, 15);
                case 5:
                    if (data[VAC_units + offset] == 1)
                    {
                        return _df.EditScientificNumber("Enter new display maximum", VAC_disp_max + offset, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.vacmicrons);
                    }
                    else
                    {
                        return _df.EditScientificNumber("Enter new display maximum", VAC_disp_max + offset, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    }
                case 6:
                    if (data[VAC_units + offset] == 1)
                    {
                        return _df.EditScientificNumber("Enter new zero value", (VAC_enable + 4) + offset, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.vacmicrons);
                    }
                    else
                    {
                        return _df.EditScientificNumber("Enter new zero value", (VAC_enable + 4) + offset, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    }
                case 7:
                    if (data[VAC_units + offset] == 1)
                    {
                        return _df.EditScientificNumber("Enter new span value", (VAC_enable + 5) + offset, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.vacmicrons);
                    }
                    else
                    {
                        return _df.EditScientificNumber("Enter new span value", (VAC_enable + 5) + offset, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    }
                case 8:
                    s.Add("log torr");
                    s.Add("torr");
                    s.Add("microns");
                    s.Add("millibars");
                    s.Add("pascals");
                    return _df.EditList(ref data, VAC_disp_scale + offset, s, -1, 15);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// The cases follow ProgrammerSetup's rows. Quench fields pass shift 0, 4, 8 or 12 with
        /// width 4 on q_events, and flow instruments pass shift 0 or 8 with width 8, matching the
        /// fields ProgrammerSetup unpacks. The valve cases index by sub_idx; the others use p_off
        /// from the last selection.
        /// </summary>
        private List<DataPair> EditProgrammerSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> returnme = new List<DataPair>();
            List<string> s;
            int i;
            int j;
            int k;
            int m;
            int l;
            int n;
            int o;
            int p;
            int q;
            int r;
            int t;

            switch (idx)
            {
                case 0:
                    returnme = _df.EditPVTType(ref data, p_off + Inst_SU);
                    break;
                case 1:
                    returnme = _df.EditText("Enter new device name", p_off + BrasaTec.Instrument.PROG24.ESP_name, 20);
                    break;
                case 2:
                    returnme = _df.EditNumber("Enter new temperature wait limit", p_off + BrasaTec.Instrument.PROG24.def_limit_t, 0, 0, 4000);
                    break;
                case 3:
                    switch ((BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU])
                    {
                        case BrasaTec.Recipe.SPP2Type.CARBON:
                            returnme = _df.EditNumber("Enter new atmosphere wait limit", p_off + BrasaTec.Instrument.PROG24.def_limit_c, 2, 0, 40);
                            break;
                        default:
                            returnme = _df.EditNumber("Enter new atmosphere wait limit", p_off + BrasaTec.Instrument.PROG24.def_limit_c, 0, 0, 4000);
                            break;
                    }
                    break;
                case 4:
                    returnme = _df.EditInstrumentAssignments(ref data, p_off + BrasaTec.Instrument.PROG24.SPP_inst_ATM, 25);
                    break;
                case 5:
                    returnme = _df.EditInstrumentAssignments(ref data, p_off + BrasaTec.Instrument.PROG24.SPP_inst_TC, 25);
                    break;
                case 6:
                    returnme = _df.EditLCEventInstrumentAssignments(ref data, p_off + BrasaTec.Instrument.PROG24.SPP_inst_EVT, 25);
                    break;
                case 7:
                    returnme = _df.EditInstrumentAssignments(ref data, p_off + BrasaTec.Instrument.PROG24.q_inst, 25);
                    break;
                case 8:
                    s = new List<string>();
                    for (i = 0; i < 15; i++)
                    {
                        s.Add(i.ToString());
                    }
                    returnme = _df.EditList(ref data, p_off + BrasaTec.Instrument.PROG24.q_events, s, 0, 4);
                    break;
                case 9:
                    s = new List<string>();
                    for (j = 0; j < 15; j++)
                    {
                        s.Add(j.ToString());
                    }
                    returnme = _df.EditList(ref data, p_off + BrasaTec.Instrument.PROG24.q_events, s, 4, 4);
                    break;
                case 10:
                    s = new List<string>();
                    for (k = 0; k < 15; k++)
                    {
                        s.Add(k.ToString());
                    }
                    returnme = _df.EditList(ref data, p_off + BrasaTec.Instrument.PROG24.q_events, s, 8, 4);
                    break;
                case 11:
                    returnme = _df.EditNumber("Enter new hold time (min)", p_off + BrasaTec.Instrument.PROG24.def_hold_time, 0, 10000);
                    break;
                case 12:
                    returnme = _df.EditNumber("enter new dev alarm delay (min)", p_off + BrasaTec.Instrument.PROG24.DEV_AL_dly, 0, 10000);
                    break;
                case 13:
                    returnme = _df.ToggleEdit(ref data, p_off + BrasaTec.Instrument.PROG24.EVT_CLEAR, "no", "yes", 0);
                    break;
                case 14:
                    s = new List<string>();
                    s.Add("On recipe opcode");
                    // The choices line up with the codes ProgrammerSetup shows: 0 is the recipe
                    // opcode, then inputs 1–31.
                    for (l = 1; l < 32; l++)
                    {
                        s.Add("Input " + l);
                    }
                    return _df.EditList(ref data, p_off + BrasaTec.Instrument.PROG24.Q_strt_evt, s, -1, 16);
                case 15:
                    s = new List<string>();
                    s.Add("none");
                    for (m = 1; m < 15; m++)
                    {
                        s.Add("Input " + m);
                    }
                    returnme = _df.EditList(ref data, p_off + BrasaTec.Instrument.PROG24.q_events, s, 12, 4);
                    break;
                case 16:
                    s = new List<string>();
                    s.Add("none");
                    for (n = 1; n <= 32; n++)
                    {
                        s.Add("Slave " + n);
                    }
                    //gas flow instrument
                    returnme = _df.EditList(ref data, p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst, s, 0, 8);
                    break;
                case 17:
                    s = new List<string>();
                    s.Add("none");
                    for (o = 1; o <= 32; o++)
                    {
                        s.Add("Slave " + o);
                    }
                    //air flow instrument
                    returnme = _df.EditList(ref data, p_off + BrasaTec.Instrument.PROG24.GEN_FLOW_inst, s, 8, 8);
                    break;
                case 18:
                    s = new List<string>();
                    s.Add("none");
                    for (p = 1; p <= 32; p++)
                    {
                        s.Add("Slave " + p);
                    }
                    returnme = _df.EditList(ref data, FM_assign11 + sub_idx * 4, s, 0, 8);
                    break;
                case 19:
                    s = new List<string>();
                    s.Add("none");
                    for (q = 1; q <= 32; q++)
                    {
                        s.Add("Slave " + q);
                    }
                    returnme = _df.EditList(ref data, FM_assign11 + sub_idx * 4 + 1, s, 0, 8);
                    break;
                case 20:
                    s = new List<string>();
                    s.Add("none");
                    for (r = 1; r <= 32; r++)
                    {
                        s.Add("Slave " + r);
                    }
                    returnme = _df.EditList(ref data, FM_assign11 + sub_idx * 4 + 2, s, 0, 8);
                    break;
                case 21:
                    s = new List<string>();
                    s.Add("none");
                    for (t = 1; t <= 32; t++)
                    {
                        s.Add("Slave " + t);
                    }
                    returnme = _df.EditList(ref data, FM_assign11 + sub_idx * 4 + 3, s, 0, 8);
                    break;
                default:
                    return new List<DataPair>();
            }

            return returnme;
        }

        /// <summary>
        /// The cases follow Passcode's rows. Device codes get the full short range, and web codes
        /// get 0–9999.
        /// </summary>
        private List<DataPair> EditPasscode(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new level 1 passcode", pass_code, 0, -32768, 32767);
                case 1:
                    return _df.EditNumber("Enter new level 2 passcode", 443, 0, -32768, 32767);
                case 2:
                    return _df.EditNumber("Enter new level 1 web passcode", Web_code0, 0, 0, 9999);
                case 3:
                    return _df.EditNumber("Enter new level 2 web passcode", Web_code1, 0, 0, 9999);
                case 4:
                    return _df.ToggleEdit(ref data, Web_CH_enable, "0", "1");
                case 5:
                    return _df.ToggleEdit(ref data, alarm_polarity, "normally open", "normally closed", 0);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Copies the 12 address, mask and gateway words and opens frmEditIP with IP_addr as its
        /// base. Whatever the form does, the method returns an empty list.
        /// </summary>
        private List<DataPair> EditIPAddress(int idx, ref short[] data)
        {
            List<short> mb_data = new List<short>();

            Configurator.Editing_Forms.frmEditIP editIP = null;
            mb_data = new List<short>();
            mb_data.Add(data[IP_addr]);
            mb_data.Add(data[IP_addr + 1]);
            mb_data.Add(data[IP_addr + 2]);
            mb_data.Add(data[IP_addr + 3]);
            mb_data.Add(data[IP_mask]);
            mb_data.Add(data[IP_mask + 1]);
            mb_data.Add(data[IP_mask + 2]);
            mb_data.Add(data[IP_mask + 3]);
            mb_data.Add(data[IP_gate]);
            mb_data.Add(data[IP_gate + 1]);
            mb_data.Add(data[IP_gate + 2]);
            mb_data.Add(data[IP_gate + 3]);
            editIP = new Configurator.Editing_Forms.frmEditIP(mb_data, IP_addr);
            editIP.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// Rows 5 and up are events 0–15, and idx − 5 is the bit edited in both event_hold and
        /// event_hold_pol.
        /// </summary>
        private List<DataPair> EditEventControl(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter hold instrument number", p_off + BrasaTec.Instrument.PROG24.hold_inst, 0, 0, 32);
                case 1:
                    return _df.EditNumber("Enter minimum PV", p_off + BrasaTec.Instrument.PROG24.hold_PV_min, 0, 0, 4000);
                case 2:
                    return _df.EditNumber("Enter maximum PV", p_off + BrasaTec.Instrument.PROG24.hold_PV_max, 0, 0, 4000);
                case 3:
                    return _df.EditNumber("Enter event for program run", p_off + BrasaTec.Instrument.PROG24.event_run, 0, -1, 15);
                case 4:
                    return _df.EditNumber("Enter event for program reset", p_off + BrasaTec.Instrument.PROG24.event_reset, 0, -1, 15);
                default:
                    List<string> s1 = new List<string>();
                    List<string> s2 = new List<string>();
                    s1.Add("inactive");
                    s1.Add("active");
                    s2.Add("closed");
                    s2.Add("open");
                    return _df.EditDoubleList(ref data, p_off + BrasaTec.Instrument.PROG24.event_hold, s1, p_off + BrasaTec.Instrument.PROG24.event_hold_pol, s2, idx - 5, 1, idx - 5, 1, false);
            }
        }

        /// <summary>
        /// Row idx is the same item number MenuSecurity uses, giving word Security + idx/8 and a
        /// 2-bit field at (idx % 8) × 2.
        /// </summary>
        private List<DataPair> EditMenuSecurity(int idx, ref short[] data)
        {
            List<string> s = new List<string>();
            s.Add("operator");
            s.Add("supervisor");
            s.Add("administrator");

            return _df.EditList(ref data, Security + (idx / 8), s, (idx % 8) * 2, 2);
        }

        /// <summary>
        /// Rows 0–4 edit type words; later rows edit correction curves on the same words, mapped
        /// back by subtracting BrasaTecAIInputs. This matches AISetup's row order when
        /// BrasaTecAIInputs is 5.
        /// </summary>
        private List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
        {
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    return _df.EditAIBTypes(ref data, sub_idx * BrasaTecAIInputs + idx + BrasaTec_ai_type);
                default:
                    return _df.EditAICorrectionCurves(ref data, sub_idx * BrasaTecAIInputs + (idx - BrasaTecAIInputs) + BrasaTec_ai_type);
            }
        }

        /// <summary>
        /// Opens the modal form for the clicked row. Changes are made inside the forms, so the
        /// method returns no pairs.
        /// </summary>
        private List<DataPair> EditGenericTables(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                    Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup editInstrument = new Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup();
                    editInstrument.ShowDialog();
                    break;
                case 1:
                    Configurator.Editing_Forms.Generics.frmIPAddressTable editIPAddress = new Configurator.Editing_Forms.Generics.frmIPAddressTable();
                    editIPAddress.ShowDialog();
                    break;
                case 2:
                    Configurator.Editing_Forms.Generics.frmBlockWrite editBlockWrite = new Configurator.Editing_Forms.Generics.frmBlockWrite();
                    editBlockWrite.ShowDialog();
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// Row 0 toggles the enable word, and rows 1–40 edit ADAM_Offset1 + idx − 1, matching
        /// ADAMOffset's rows. Any other row returns nothing.
        /// </summary>
        private List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                    return _df.ToggleEdit(ref data, AIB_off_enable, "no", "yes", 0);
                default:
                    if (idx < 41)
                    {
                        return _df.EditNumber("Enter new offset value", ADAM_Offset1 + idx - 1, 1, -50, 50);
                    }
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// Only rows 0–6 open the relay selector, which gets the product ID word and relay1_assign
        /// as the base address.
        /// </summary>
        private List<DataPair> EditRelayAssignment(int idx, ref short[] data)
        {
            if (idx < 7)
            {
                Configurator.Editing_Forms.frmRelaySelect editRelay = new Configurator.Editing_Forms.frmRelaySelect(ref data, data[product_ID], idx, relay1_assign);
                if (editRelay.ShowDialog() == DialogResult.OK)
                {
                    return editRelay.WriteData();
                }
            }

            return new List<DataPair>();
        }

        /// <summary>
        /// idx is used directly as the offset from 836, matching RelaySetpoints' row order.
        /// </summary>
        private List<DataPair> EditRelaySetpoints(int idx, ref short[] data)
        {
            return _df.EditScientificNumber("Edit new relay setpoint", RLY_SPA_IN1_ON + idx, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);

        }

        /// <summary>
        /// Curve idx starts at 3840 + 20 × idx. The form is modal and the method returns no pairs.
        /// </summary>
        private List<DataPair> EditTCCorrection(int idx, ref short[] data)
        {
            Configurator.Editing_Forms.frmEditNumericDataPairList edit = new Configurator.Editing_Forms.frmEditNumericDataPairList(Configurator.Editing_Forms.frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            edit.Offset = AIB_TC_ext1_T1 + idx * 20;
            edit.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// Acts only when the Slave 2 mode word is 3 and the row is 0. It replaces the poll map
        /// with 100, 3900, 4300 and 9100 for the calibration form, without checking
        /// PollmapInitialized, and disposes the form after it closes.
        /// </summary>
        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, LoginLevel ll)
        {
            if (data[modeE] == 3)
            {
                switch (idx)
                {
                    case 0:
                        lock (_pollmap)
                        {
                            _pollmap.Clear();
                            _pollmap.Add(poll_size);
                            _pollmap.Add(3900);
                            _pollmap.Add(4300);
                            _pollmap.Add(9100);
                        }
                        UpdatePollmap();

                        Configurator.Calibration_Forms.frmAIBoardCalibrationPVT aib = new Configurator.Calibration_Forms.frmAIBoardCalibrationPVT(ref data, MY_ID);
                        aib.ShowDialog();
                        aib.Dispose();
                        return new List<DataPair>();
                }
            }

            return new List<DataPair>();
        }

        /// <summary>
        /// Row idx edits word FM_assign11 + idx, the same address order as FlowMeterConfiguration's
        /// rows.
        /// </summary>
        private List<DataPair> EditFlowMeterConfiguration(int idx)
        {
            List<DataPair> returnme = new List<DataPair>();
            Configurator.frmEditNumber edit = new Configurator.frmEditNumber("Enter Instrument Number", FM_assign11 + idx, 0, 32, 0, 0, 8);
            if (edit.ShowDialog() == DialogResult.OK)
            {
                returnme.Add(new DataPair((FM_assign11 + idx).ToString(), edit.NewValue().ToString()));
            }
            return returnme;
        }
        #endregion sub forms

        #region data formatting
        /// <summary>
        /// Ignores p and returns p_off + 5, the start of the loop words of the selected programmer.
        /// </summary>
        private int Loop(int p)
        {
            return p_off + 5;
        }

        public override short Degree(Controller c)
        {
            return c.data[degree];
        }

        /// <summary>
        /// Builds extra display rows for the selected programmer: type-specific rows, a quench
        /// timer row, and lists of the input and output events that are set. Rows that carry an
        /// address are what EditDataEx receives when they are clicked.
        /// </summary>
        public override DataEx DisplayDataEx(Controller c)
        {
            DataEx dataex = new DataEx();
            int i, w, j;
            bool first_zero;
            bool output;
            int prog_loop = Loop(p_num);

            // print extended display
            switch ((BrasaTec.Recipe.SPP2Type)c.data[p_off + Inst_SU])
            {
                case BrasaTec.Recipe.SPP2Type.CARBON:
                    dataex.data_ex.Add(new DataPair("CO Factor", c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_co_fact].ToString(), prog_loop + BrasaTec.Instrument.PROG24.SPP_co_fact, 0));
                    dataex.data_ex[dataex.data_ex.Count - 1].forecolor = Color.Teal;
                    // Probe millivolts are stored in tenths and integer-divided, so 8123 shows
                    // 812.
                    dataex.data_ex.Add(new DataPair("Probe mV: " + (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_prb_mv] / 10), "TC: " + c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_prb_tc], 0, 0));
                    break;
                case BrasaTec.Recipe.SPP2Type.DEWPOINT:
                    dataex.data_ex.Add(new DataPair("H Factor", c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_h_fact].ToString(), prog_loop + BrasaTec.Instrument.PROG24.SPP_h_fact, 0));
                    dataex.data_ex[dataex.data_ex.Count - 1].forecolor = Color.Blue;
                    break;

                case BrasaTec.Recipe.SPP2Type.TORR:
                    // For vacuum, the first call picks the lowest enabled gauge, and later clicks
                    // move _rt_gauge_idx through EditDataEx. With no gauge enabled, no vacuum rows
                    // are added.
                    int offset = 0;
                    if (_rt_gauge_idx < 0)
                    {
                        for (i = 0; i < 4; i++)
                        {
                            if (c.data[VAC_enable + i * BrasaTec9005.poll_size] != 0)
                            {
                                _rt_gauge_idx = i;
                                break;
                            }
                        }
                    }
                    if(_rt_gauge_idx > -1)
                    {
                        offset = BrasaTec9005.poll_size * _rt_gauge_idx;
                        if (c.data[VAC_enable + offset] != 0)
                        {
                            // Display scaling 0 and 1 both show the log-torr formatted reading; 2
                            // shows microns, 3 millibars, 4 pascals, and any other value microns.
                            switch (c.data[VAC_disp_scale + offset])
                            {
                                case 0:
                                    dataex.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1), FormatLogTorrVacuum(ref c.data, Log_Torr_1 + (_rt_gauge_idx * 5)), Log_Torr_1 + (_rt_gauge_idx * 5), c.data[Log_Torr_1 + (_rt_gauge_idx * 5)]));
                                    break;
                                case 1:
                                    dataex.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1), FormatLogTorrVacuum(ref c.data, Log_Torr_1 + (_rt_gauge_idx * 5)), Log_Torr_1 + (_rt_gauge_idx * 5), c.data[Log_Torr_1 + (_rt_gauge_idx * 5)]));
                                    break;
                                case 2:
                                    dataex.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1), c.data[Micron_1 + (_rt_gauge_idx * 5)] + " µm", Micron_1 + (_rt_gauge_idx * 5), c.data[Micron_1 + (_rt_gauge_idx * 5)]));
                                    break;
                                case 3:
                                    dataex.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1), c.data[mBars_1 + (_rt_gauge_idx * 5)] + " mB", mBars_1 + (_rt_gauge_idx * 5), c.data[mBars_1 + (_rt_gauge_idx * 5)]));
                                    break;
                                case 4:
                                    dataex.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1), c.data[Pascals_1 + (_rt_gauge_idx * 5)] + " pas", Pascals_1 + (_rt_gauge_idx * 5), c.data[Pascals_1 + (_rt_gauge_idx * 5)]));
                                    break;
                                default:
                                    dataex.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1), c.data[Micron_1 + (_rt_gauge_idx * 5)] + " µm", Micron_1 + (_rt_gauge_idx * 5), c.data[Micron_1 + (_rt_gauge_idx * 5)]));
                                    break;
                            }
                            // The relay setpoint rows for the shown gauge use the six-word group
                            // starting at 836 + 6 × gauge, and both branches build the same three
                            // ON/OFF rows.
                            switch (c.data[offset + VAC_units])
                            {
                                case 0:
                                    dataex.data_ex.Add(new DataPair("A:On:" + FormatScaledVacuum(ref c.data, RLY_SPA_IN1_ON + (6 * _rt_gauge_idx)), "Off:" + FormatScaledVacuum(ref c.data, RLY_SPA_IN1_OFF + (6 * _rt_gauge_idx)), RLY_SPA_IN1_ON + (6 * _rt_gauge_idx), c.data[RLY_SPA_IN1_ON + (6 * _rt_gauge_idx)]));
                                    dataex.data_ex.Add(new DataPair("B:On:" + FormatScaledVacuum(ref c.data, RLY_SPB_IN1_ON + (6 * _rt_gauge_idx)), "Off:" + FormatScaledVacuum(ref c.data, RLY_SPB_IN1_OFF + (6 * _rt_gauge_idx)), RLY_SPB_IN1_ON + (6 * _rt_gauge_idx), c.data[RLY_SPB_IN1_ON + (6 * _rt_gauge_idx)]));
                                    dataex.data_ex.Add(new DataPair("C:On:" + FormatScaledVacuum(ref c.data, RLY_SPC_IN1_ON + (6 * _rt_gauge_idx)), "Off:" + FormatScaledVacuum(ref c.data, RLY_SPC_IN1_OFF + (6 * _rt_gauge_idx)), RLY_SPC_IN1_ON + (6 * _rt_gauge_idx), c.data[RLY_SPC_IN1_ON + (6 * _rt_gauge_idx)]));
                                    break;
                                default:
                                    dataex.data_ex.Add(new DataPair("A:On:" + FormatScaledVacuum(ref c.data, RLY_SPA_IN1_ON + (6 * _rt_gauge_idx)), "Off:" + FormatScaledVacuum(ref c.data, RLY_SPA_IN1_OFF + (6 * _rt_gauge_idx)), RLY_SPA_IN1_ON + (6 * _rt_gauge_idx), c.data[RLY_SPA_IN1_ON + (6 * _rt_gauge_idx)]));
                                    dataex.data_ex.Add(new DataPair("B:On:" + FormatScaledVacuum(ref c.data, RLY_SPB_IN1_ON + (6 * _rt_gauge_idx)), "Off:" + FormatScaledVacuum(ref c.data, RLY_SPB_IN1_OFF + (6 * _rt_gauge_idx)), RLY_SPB_IN1_ON + (6 * _rt_gauge_idx), c.data[RLY_SPB_IN1_ON + (6 * _rt_gauge_idx)]));
                                    dataex.data_ex.Add(new DataPair("C:On:" + FormatScaledVacuum(ref c.data, RLY_SPC_IN1_ON + (6 * _rt_gauge_idx)), "Off:" + FormatScaledVacuum(ref c.data, RLY_SPC_IN1_OFF + (6 * _rt_gauge_idx)), RLY_SPC_IN1_ON + (6 * _rt_gauge_idx), c.data[RLY_SPC_IN1_ON + (6 * _rt_gauge_idx)]));
                                    break;
                            }
                        }
                    }
                    break;
            }

            // A positive quench timer adds a row. PROG24_size is 60, so times split into two
            // fields: a quench time of 125 shows 02:05, and a timer of 61 shows 01:00 remaining
            // because 1 is subtracted first. Bit 6 (value 64) of the active event word chooses the
            // high or low suffix.
            if (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_timer] > 0)
            {

                if ((c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_evts_act] & 64) != 0)
                {
                    dataex.data_ex.Add(new DataPair("Quench Time: " + (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_time] / PROG24_size).ToString("00") + ":" + (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_time] % PROG24_size).ToString("00"), "Remaining: " + ((c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_timer] - 1) / PROG24_size).ToString("00") + ":" + ((c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_timer] - 1) % PROG24_size).ToString("00") + " high", prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_timer, 0));
                }
                else
                {
                    dataex.data_ex.Add(new DataPair("Quench Time: " + (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_time] / PROG24_size).ToString("00") + ":" + (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_time] % PROG24_size).ToString("00"), "Remaining: " + ((c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_timer] - 1) / PROG24_size).ToString("00") + ":" + ((c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_timer] - 1) % PROG24_size).ToString("00") + " low", prog_loop + BrasaTec.Instrument.PROG24.SPP_Q_timer, 0));
                }
                dataex.data_ex[dataex.data_ex.Count - 1].forecolor = Color.Orange;
            }

            // input events
            w = (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_evts_in] & 0xffff);
            // The 0xffff mask makes w non-negative, so each right shift brings it closer to zero.
            // The loop ends as soon as the word being scanned has no set bits left or the name
            // list runs out. At i = 16 (i > com_stat), scanning switches to evts_in1.
            i = 0;
            output = false;
            dataex.input_events.Add(new DataPair("INPUTS", ""));
            while ((w != 0) && (i < c.input_events.Count))
            {

                if (!output && i > com_stat)
                {
                    output = true;
                    w = (c.data[prog_loop + BrasaTec.Instrument.PROG24.evts_in1] & 0xffff);
                }
                if ((w & 0x1) == 1)
                {
                    if (c.input_events.Count > i)
                    {
                        if (c.input_events[i].Length > 0)
                        {
                            dataex.input_events.Add(new DataPair(c.input_events[i] + " [" + i + "]", i.ToString()));
                        }
                        else
                        {
                            dataex.input_events.Add(new DataPair("Event " + i, i.ToString()));
                        }
                    }
                    else
                    {
                        dataex.input_events.Add(new DataPair("Event " + i, i.ToString()));
                    }
                }
                w = w >> 1;
                i++;
            }

            // ouput_events
            first_zero = false;
            output = false;
            // Output events use three words: SPP_evts_act for 0–15, evts_out1 from 16 and
            // evts_out2 from 32. The loop follows the same stop rule as the input loop.
            w = (c.data[prog_loop + BrasaTec.Instrument.PROG24.SPP_evts_act] & 0xffff);
            j = 0;
            dataex.output_events.Add(new DataPair("OUTPUTS", ""));
            while ((w != 0) && (j < c.output_events.Count))
            {
                if (j > com_stat && !first_zero)
                {
                    first_zero = true;
                    w = (c.data[prog_loop + BrasaTec.Instrument.PROG24.evts_out1] & 0xffff);
                }
                if (j > 31 && !output)
                {
                    output = true;
                    w = (c.data[prog_loop + BrasaTec.Instrument.PROG24.evts_out2] & 0xffff);
                }
                if ((w & 0x1) == 1)
                {
                    if (c.output_events.Count > j)
                    {
                        if (c.output_events[j].Length > 0)
                        {
                            dataex.output_events.Add(new DataPair(c.output_events[j] + " [" + j + "]", j.ToString()));
                        }
                        else
                        {
                            dataex.output_events.Add(new DataPair("Event " + j, j.ToString()));
                        }
                    }
                    else
                    {
                        dataex.output_events.Add(new DataPair("Event " + j, j.ToString()));
                    }
                }
                w = w >> 1;
                j++;
            }

            return dataex;
        }

        /// <summary>
        /// Copies 100 words from 3900: the channel values, cold-junction words and status words,
        /// plus the type words up to 3999.
        /// </summary>
        public override List<Int16> AuxAnalogInputData(Controller c)
        {
            List<short> data = new List<short>();
            for (int i = 0; i < 100; i++)
            {
                data.Add(c.data[BrasaTec_ai + i]);
            }

            return data;
        }

        /// <summary>
        /// mb_addr is a gauge's log-torr word; the two words after it hold torr and microns. A
        /// micron value below 1 shows the log word as 10^(raw/1000) in two-decimal exponent form, a
        /// value above 9999 shows the torr word, and anything else shows microns. Log -3500 with
        /// microns 0 gives 3.16e-004t, and microns 500 gives 500µm.
        /// </summary>
        private String FormatLogTorrVacuum(ref short[] data, int mb_addr)
        {
            short t = data[mb_addr + 2];
            if (t < 1)
            {
                return (Math.Pow(10, data[mb_addr] / 1000.0).ToString("e2") + "t");
            }
            else if (t > 9999)
            {
                return (data[mb_addr + 1] + "t");
            }
            else
            {
                return (t.ToString() + "µm");
            }
        }

        /// <summary>
        /// Uses the same thresholds, computed from a single log word. Raw 0 is 1 torr, 1000 when
        /// scaled, shown as 1000µm. Raw 1000 scales to 10000, so it shows 10t. Raw -4000 scales to
        /// 0.1, below 1, so it shows 1.00e-004t.
        /// </summary>
        private String FormatScaledVacuum(ref short[] data, int mb_addr)
        {
            double temp = Math.Pow(10, data[mb_addr] / 1000.0);
            double scaled = temp * 1000;
            if (scaled < 1)
            {
                return (temp.ToString("e2") + "t");
            }
            else if (scaled > 9999)
            {
                return (temp + "t");
            }
            return scaled.ToString() + "µm";
        }

        /// <summary>
        /// Enable row plus 40 offsets, matching EditADAMOffset's rows. This is the method in this
        /// class that sets PollmapInitialized, after which the guarded screens stop rebuilding the
        /// poll map; Backup calls it last.
        /// </summary>
        private List<DataPair> ADAMOffset(ref short[] data)
        {
            List<DataPair> dp = new List<DataPair>();

            dp.Add(new DataPair("Enable offsets for BrasaTec AIB", _df.YN(data[AIB_off_enable]), AIB_off_enable, data[AIB_off_enable]));
            for (int i = 0; i < 40; i++)
            {
                dp.Add(new DataPair("Input " + (i + 1), (data[ADAM_Offset1 + i] / 10.0).ToString("0.0"), ADAM_Offset1 + i, data[ADAM_Offset1 + i]));
            }

            if (!Configurator.Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(BrasaTec9005.poll_size);
                    _pollmap.Add((int)product_ID);
                    _pollmap.Add(BrasaTec_ai);
                    _pollmap.Add(9100);
                    _pollmap.Add(20000);
                }
                UpdatePollmap();
                Configurator.Global.I.PollmapInitialized = true;
            }
            return dp;
        }
        #endregion data formatting

        #region DataEx subclass sub forms
        /// <summary>
        /// Loop 1 edits p_off + 6 (block offset 5 + SPP_pc_sp) and loop 2 edits p_off + 8 (offset 5
        /// + SPP_tc_sp). CARBON programmers use a different argument set for loop 1. Any other loop
        /// number leaves edit null, and no dialog opens.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            Configurator.frmEditNumber edit = null;
            BrasaTec.Recipe.SPP2Type spp2 = (BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU];
            switch (spp2)
            {
                case BrasaTec.Recipe.SPP2Type.CARBON:
                    switch (loop)
                    {
                        case 1:
                            edit = new Configurator.frmEditNumber("Edit Setpoint", p_off + 5 + BrasaTec.Instrument.PROG24.SPP_pc_sp, 2, 40);
                            break;
                        case 2:
                            edit = new Configurator.frmEditNumber("Edit Setpoint", p_off + 5 + BrasaTec.Instrument.PROG24.SPP_tc_sp, 0, 4000, -300);
                            break;
                    }
                    break;
                default:
                    switch (loop)
                    {
                        case 1:
                            edit = new Configurator.frmEditNumber("Edit Setpoint", p_off + 5 + BrasaTec.Instrument.PROG24.SPP_pc_sp, 0, 4000, -300);
                            break;
                        case 2:
                            edit = new Configurator.frmEditNumber("Edit Setpoint", p_off + 5 + BrasaTec.Instrument.PROG24.SPP_tc_sp, 0, 4000, -300);
                            break;
                    }
                    break;
            }
            if (edit != null)
            {
                edit.ShowDialog();
            }
        }

        public override void EditAutoManual(ref short[] data, int loop)
        {
        }

        public override void EditOutput(ref short[] data, int loop)
        {
        }

        /// <summary>
        /// Acts on the first address of the clicked row. The quench timer row opens the soak editor
        /// with the current timer from the active device, the CO and H factor rows open number
        /// editors, and any other address steps the shown vacuum gauge. A row without addresses
        /// does nothing.
        /// </summary>
        override public void EditDataEx(DataPair _dp)
        {
            Configurator.frmEditNumber edit = null;
            Configurator.Editing_Forms.frmEditSoak edit_soak = null;

            if (_dp.mb.Count > 0)
            {
                if (_dp.mb[0] == p_off + 5 + BrasaTec.Instrument.PROG24.SPP_Q_timer)
                {
                    // call edit
                    edit_soak = new Configurator.Editing_Forms.frmEditSoak(Configurator.Global.I.ActiveDevice.data[p_off + 5 + BrasaTec.Instrument.PROG24.SPP_Q_timer], true);
                }
                else if (_dp.mb[0] == p_off + 5 + BrasaTec.Instrument.PROG24.SPP_co_fact)
                {
                    edit = new Configurator.frmEditNumber("Edit CO Factor", p_off + 5 + BrasaTec.Instrument.PROG24.SPP_co_fact, 0, 4000, -300);
                }
                else if (_dp.mb[0] == p_off + 5 + BrasaTec.Instrument.PROG24.SPP_h_fact)
                {
                    edit = new Configurator.frmEditNumber("Edit H Factor", p_off + 5 + BrasaTec.Instrument.PROG24.SPP_h_fact, 0, 4000, -300);
                }
                else
                {
                    // Moves to the next enabled gauge after the current one, wrapping around to
                    // the lowest. With gauges 0 and 2 enabled, 0 moves to 2 and 2 wraps back to 0.
                    // If no other gauge is enabled the index stays put, and from -1 the search
                    // starts at 0.
                    bool found = false;
                    for (int i = _rt_gauge_idx + 1; i < 4; i++)
                    {
                        if (Configurator.Global.I.ActiveDevice.data[VAC_enable + i * poll_size] != 0)
                        {
                            _rt_gauge_idx = i;
                            found=true;
                            break;
                        }
                    }
                    if(!found)
                    {
                        for (int i = 0; i < _rt_gauge_idx; i++)
                        {
                            if (Configurator.Global.I.ActiveDevice.data[VAC_enable + i * poll_size] != 0)
                            {
                                _rt_gauge_idx = i;
                                break;
                            }
                        }
                    }
                }
            }
            if (edit != null)
            {
                edit.ShowDialog();
            }
            else if (edit_soak != null)
            {
                edit_soak.ShowDialog();
            }
        }
        #endregion DataEx subclass sub forms

        #region Backup/Restore
        /// <summary>
        /// Block list for a full backup read: 0–800 in 100-word steps, then 900, 2000, 3900, 9100,
        /// the six generic table blocks, twenty blocks from 25000 that cover all four 500-word
        /// programmer blocks, the four gauge setup blocks and 3800.
        /// </summary>
        public override List<int> BackupPoll()
        {
            List<int> tempPollMap = new List<int>();
            tempPollMap.Add(0);
            tempPollMap.Add(BrasaTec9005.poll_size);
            tempPollMap.Add(BrasaTec9005.RLY_STATE_A1);
            tempPollMap.Add(300);
            tempPollMap.Add(400);
            tempPollMap.Add(500);
            tempPollMap.Add(600);
            tempPollMap.Add(700);
            tempPollMap.Add(800);
            tempPollMap.Add(BrasaTec9005.product_ID);

            tempPollMap.Add(2000);
            tempPollMap.Add(3900);
            tempPollMap.Add(9100);
            for (int i = 0; i < 6; i++)
            {
                tempPollMap.Add(gen_list + i * poll_size);
            }
            for (int i = 0; i < 20; i++)
            {
                tempPollMap.Add(BrasaTec9005.programmer_offset + i * poll_size);
            }
            // configurable vacuum gauges
            for (int i = 0; i < 4; i++)
            {
                tempPollMap.Add(VAC_enable + i * BrasaTec9005.poll_size);
            }
            tempPollMap.Add(VAC_com_stat);

            return tempPollMap;
        }

        /// <summary>
        /// Lists the host address, the Host 232, Host 485 and Slave 1 baud and mode words, and the
        /// twelve IP words 914–925.
        /// </summary>
        public override List<int> DoNotRestore()
        {
            List<int> DoNotRestore = new List<int>();
            DoNotRestore.Add(our_addr);
            DoNotRestore.Add(baudB);
            DoNotRestore.Add(baudC);
            DoNotRestore.Add(baudD);
            DoNotRestore.Add(modeB);
            DoNotRestore.Add(modeC);
            DoNotRestore.Add(modeD);
            for (int i = 0; i < 12; i++)
            {
                DoNotRestore.Add(IP_addr + i);
            }
            return DoNotRestore;
        }

        /// <summary>
        /// Concatenates blue section headers, which carry no address, with the rows of the display
        /// methods. Those calls have side effects: they reselect programmers, so p_num ends at 3
        /// because EventControl runs last with i = 3. They may also rebuild the poll map until
        /// ADAMOffset, called last, sets PollmapInitialized.
        /// </summary>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> backup = new List<DataPair>();

            AddToList(ref backup, new DataPair("Revision", "", Color.Blue));
            // rel_no holds the revision times 100, so 123 shows as 1.23.
            AddToList(ref backup, new DataPair("Revision", (Convert.ToDouble(data[BrasaTec9005.rel_no]) / 100.0).ToString("0.00"), BrasaTec9005.rel_no, data[BrasaTec9005.rel_no]));

            AddToList(ref backup, new DataPair("Event Run Program Setup", "", Color.Blue));
            for (int i = 0; i < 4; i++)
            {
                AddToList(ref backup, new DataPair("Event Run Program Setup, Programmer " + (i + 1), "", Color.Blue));
                AddToList(ref backup, EventRunProgramSetup(ref data, i));
            }

            for (int i = 0; i < 4; i++)
            {
                AddToList(ref backup, new DataPair("Load TC Setup, Programmer " + (i + 1), "", Color.Blue));
                AddToList(ref backup, LoadTCSetup(ref data, i));
            }

            AddToList(ref backup, new DataPair("Port Setup", "", Color.Blue));
            AddToList(ref backup, PortSetup(ref data));

            AddToList(ref backup, new DataPair("Slave Instrument Setup", "", Color.Blue));
            AddToList(ref backup, InstrumentSetup(ref data));

            AddToList(ref backup, new DataPair("Furnace Setup", "", Color.Blue));
            AddToList(ref backup, FurnaceSetup(ref data));

            for (int i = 0; i < 4; i++)
            {
                AddToList(ref backup, new DataPair("Programmer Setup " + (i + 1), "", Color.Blue));
                AddToList(ref backup, ProgrammerSetup(ref data, i));
            }

            AddToList(ref backup, new DataPair("Passcodes", "", Color.Blue));
            AddToList(ref backup, Passcode(ref data));

            AddToList(ref backup, new DataPair("IP Address", "", Color.Blue));
            AddToList(ref backup, IPAddress(ref data));

            // Four programmers × five zones gives 20 zone sections, each one a ZoneAssignment call
            // that reselects the programmer.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    AddToList(ref backup, new DataPair("Programmer " + (i + 1) + "Zone " + (j + 1) + " Assignment", "", Color.Blue));
                    AddToList(ref backup, ZoneAssignment(ref data, i, j));
                }
            }

            for (int i = 0; i < 4; i++)
            {
                AddToList(ref backup, new DataPair("Event Control, Programmer " + (i + 1), "", Color.Blue));
                AddToList(ref backup, EventControl(ref data, i));
            }

            AddToList(ref backup, new DataPair("Menu Security", "", Color.Blue));
            AddToList(ref backup, MenuSecurity(ref data));

            for (int i = 0; i < 8; i++)
            {
                AddToList(ref backup, new DataPair("Analog Input " + (i + 1) + " Setup", "", Color.Blue));
                AddToList(ref backup, AISetup(ref data, i));
            }

            AddToList(ref backup, new DataPair("Generic Instrument Configuration", "", Color.Blue));
            // The generic tables are listed word by word: 12 list words and 12 map words per
            // instrument, then 5 block write words and 5 IP words per entry, each for 16 entries.
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " Register Read " + (j + 1), data[gen_list + ((i * 12) + (j * 3))].ToString(), gen_list + ((i * 12) + (j * 3)), data[gen_list + ((i * 12) + (j * 3))]));
                    AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " Count " + (j + 1), data[gen_list + ((i * 12) + (j * 3) + 1)].ToString(), gen_list + ((i * 12) + (j * 3) + 1), data[gen_list + ((i * 12) + (j * 3) + 1)]));
                    AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " Storage " + (j + 1), data[gen_list + ((i * 12) + (j * 3) + 2)].ToString(), gen_list + ((i * 12) + (j * 3) + 2), data[gen_list + ((i * 12) + (j * 3) + 2)]));
                }
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " PV Memory", data[gen_inst_map + (i * 12)].ToString(), gen_inst_map + (i * 12), data[gen_inst_map + (i * 12)]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " PV Register", data[gen_inst_map + (i * 12) + 1].ToString(), gen_inst_map + (i * 12) + 1, data[gen_inst_map + (i * 12) + 1]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " PV In Scale", data[gen_inst_map + (i * 12) + 2].ToString(), gen_inst_map + (i * 12) + 2, data[gen_inst_map + (i * 12) + 2]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " PV Out Scale", data[gen_inst_map + (i * 12) + 3].ToString(), gen_inst_map + (i * 12) + 3, data[gen_inst_map + (i * 12) + 3]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " SP Memory", data[gen_inst_map + (i * 12) + 4].ToString(), gen_inst_map + (i * 12) + 4, data[gen_inst_map + (i * 12) + 4]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " SP Register", data[gen_inst_map + (i * 12) + 5].ToString(), gen_inst_map + (i * 12) + 5, data[gen_inst_map + (i * 12) + 5]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " SP In Scale", data[gen_inst_map + (i * 12) + 6].ToString(), gen_inst_map + (i * 12) + 6, data[gen_inst_map + (i * 12) + 6]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " SP Out Scale", data[gen_inst_map + (i * 12) + 7].ToString(), gen_inst_map + (i * 12) + 7, data[gen_inst_map + (i * 12) + 7]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " Output Memory", data[gen_inst_map + (i * 12) + 8].ToString(), gen_inst_map + (i * 12) + 8, data[gen_inst_map + (i * 12) + 8]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " Output Register", data[gen_inst_map + (i * 12) + 9].ToString(), gen_inst_map + (i * 12) + 9, data[gen_inst_map + (i * 12) + 9]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " Output In Scale", data[gen_inst_map + (i * 12) + 10].ToString(), gen_inst_map + (i * 12) + 10, data[gen_inst_map + (i * 12) + 10]));
                AddToList(ref backup, new DataPair("Instrument " + (i + 1) + " Output Out Scale", data[gen_inst_map + (i * 12) + 11].ToString(), gen_inst_map + (i * 12) + 11, data[gen_inst_map + (i * 12) + 11]));
            }
            AddToList(ref backup, new DataPair("Generic Block Write Table", "", Color.Blue));
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref backup, new DataPair("Block Write " + (i + 1) + " Instrument", data[gen_blk_wr + (i * 5)].ToString(), gen_blk_wr + (i * 5), data[gen_blk_wr + (i * 5)]));
                AddToList(ref backup, new DataPair("Block Write " + (i + 1) + " Interval", data[gen_blk_wr + (i * 5) + 1].ToString(), gen_blk_wr + (i * 5) + 1, data[gen_blk_wr + (i * 5) + 1]));
                AddToList(ref backup, new DataPair("Block Write " + (i + 1) + " Data Start", data[gen_blk_wr + ((i * 5) + 2)].ToString(), gen_blk_wr + ((i * 5) + 2), data[gen_blk_wr + ((i * 5) + 2)]));
                AddToList(ref backup, new DataPair("Block Write " + (i + 1) + " Data Target", data[gen_blk_wr + ((i * 5) + 3)].ToString(), gen_blk_wr + ((i * 5) + 3), data[gen_blk_wr + ((i * 5) + 3)]));
                AddToList(ref backup, new DataPair("Block Write " + (i + 1) + " Count", data[gen_blk_wr + ((i * 5) + 4)].ToString(), gen_blk_wr + ((i * 5) + 4), data[gen_blk_wr + ((i * 5) + 4)]));
            }

            AddToList(ref backup, new DataPair("Generic IP Address Table", "", Color.Blue));
            for (int i = 0; i < 16; i++)
            {
                AddToList(ref backup, new DataPair("IP Address " + (i + 1) + " Octet 1", data[gen_IP_info + (i * 5)].ToString(), gen_IP_info + (i * 5), data[gen_IP_info + (i * 5)]));
                AddToList(ref backup, new DataPair("IP Address " + (i + 1) + " Octet 2", data[gen_IP_info + (i * 5) + 1].ToString(), gen_IP_info + (i * 5) + 1, data[gen_IP_info + (i * 5) + 1]));
                AddToList(ref backup, new DataPair("IP Address " + (i + 1) + " Octet 3", data[gen_IP_info + (i * 5) + 2].ToString(), gen_IP_info + (i * 5) + 2, data[gen_IP_info + (i * 5) + 2]));
                AddToList(ref backup, new DataPair("IP Address " + (i + 1) + " Octet 4", data[gen_IP_info + (i * 5) + 3].ToString(), gen_IP_info + (i * 5) + 3, data[gen_IP_info + (i * 5) + 3]));
                AddToList(ref backup, new DataPair("IP Address " + (i + 1) + " Port", data[gen_IP_info + (i * 5) + 4].ToString(), gen_IP_info + (i * 5) + 4, data[gen_IP_info + (i * 5) + 4]));
            }

            AddToList(ref backup, new DataPair("DF1 Configuration", "", Color.Blue));
            AddToList(ref backup, DF1Setup(ref data));

            AddToList(ref backup, new DataPair("Relay Assignments", "", Color.Blue));
            AddToList(ref backup, RelayAssignment(ref data));

            for (int i = 0; i < 4; i++)
            {
                AddToList(ref backup, new DataPair("Vacuum Gauge " + (i + 1) + " Setup", "", Color.Blue));
                AddToList(ref backup, VacGaugeSetup(ref data, i));
            }

            AddToList(ref backup, new DataPair("Relay Setpoints", "", Color.Blue));
            AddToList(ref backup, RelaySetpoints(ref data));

            AddToList(ref backup, new DataPair("TC Extension Correction Curves", "", Color.Blue));
            int d = 0;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // Curve i, point j: temperature at 3840 + 20i + 2j, offset in the next word.
                    d = AIB_TC_ext1_T1 + (i * 20) + (j * 2);

                    AddToList(ref backup, new DataPair("Curve " + (i + 1) + ": Point " + (j + 1) + " Temp", _df.FormatData(data[d], 0), d, data[d]));
                    AddToList(ref backup, new DataPair("Curve " + (i + 1) + ": Point " + (j + 1) + " Offset", _df.FormatData(data[d + 1], 3), d + 1, data[d + 1]));

                }
            }

            AddToList(ref backup, new DataPair("ADAM Offset", "", Color.Blue));
            AddToList(ref backup, ADAMOffset(ref data));

            return backup;
        }

        /// <summary>
        /// Appends every row in order to receive, which is changed in place.
        /// </summary>
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            foreach (DataPair dp in add)
            {
                receive.Add(dp);
            }
        }

        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }
        #endregion Backup/Restore
    }
}
