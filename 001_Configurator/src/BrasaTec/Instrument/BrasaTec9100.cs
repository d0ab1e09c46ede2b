/*
 * Describes one controller model to the configurator. It names register positions in the device's
 * short[] data image, turns that image into menu screens made of DataPair rows, and opens edit
 * dialogs for those rows. GetMenuDetails and EditMenuItem both dispatch on the menu index, which
 * is a position in _menuitems (0–13), so a screen's row order and its editor's idx cases must stay
 * aligned. Each screen builder also rebuilds _pollmap when Global.I.PollmapInitialized is false,
 * then calls UpdatePollmap. Backup reuses the same screen builders to dump the configuration as
 * labelled rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Configurator;
using Configurator.Calibration_Forms;
using Configurator.Editing_Forms;
using BrasaTec.Recipe;
using JalriTec;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// Every public const int below is an index into the short[] data image passed to the methods,
    /// as in data[PVT_type] or c.data[degree]. Several methods depend on neighbouring constants
    /// being consecutive, through arithmetic such as IP_addr + idx - 7, Inst_SU + 3 * i,
    /// SL_RT_enable1 + idx and AOut1_off + sel * 2. Renumbering one constant can therefore silently
    /// shift what another screen or editor reads or writes.
    /// </summary>
    public class BrasaTec9100 : InstrumentBase
    {
        // the following #'s are in BOTH levels 1 and 2
        public const int MY_ID = 9100;          // device type identifier
        public const int INPUT_EVENTS = 0;			// number of triggers
        public const int OUTPUT_EVENTS = 0;        // number of alarm outputs
        public const int rel_no = 0;

        // loop 1
        public const int baudD = 1;
        /// <summary>
        /// Indices 1–8 form four baud/mode pairs. PortSetup and EditPortSetup read data[1]..data[5]
        /// by literal number. So data[1]/data[2] are baudD/modeD, data[3]/data[4] are baudA/modeA
        /// and data[5] is baudB. data[4] (modeA) is also the value that AuxAnalogInput, Calibration
        /// and EditAIConfiguration compare with 3 to change their layout.
        /// </summary>
        public const int modeD = 2;
        public const int baudA = 3;
        public const int modeA = 4;
        public const int baudB = 5;
        public const int modeB = 6;
        public const int baudC = 7;       // modbus host
        public const int modeC = 8;
        public const int Que_0_status = 9;
        public const int PIC_Que_status = 10;
        public const int our_addr_2 = 11;           // second modbus address
        /// <summary>
        /// Selects the process type. ActiveLoops, GetProcessData, DisplayDataEx and EditSetpoint
        /// cast it to PVT9100Type. FurnaceSetup maps the raw values 0–9, 16, 17, 32 and 63 to
        /// labels and shows "error" for any other value.
        /// </summary>
        public const int PVT_type = 12;
        public const int dipsw = 13;
        /// <summary>
        /// DoNotRestore lists our_addr together with the eight baud/mode registers and the twelve
        /// IP registers. A restored backup therefore leaves these port settings as they are on the
        /// device.
        /// </summary>
        public const int our_addr = 14;
        /// <summary>
        /// Passed to _df.AuxInstruments as the status register for the slave instrument rows.
        /// </summary>
        public const int com_stat = 15;

        // loop 2
        public const int Rem_SP_SRC = 38;
        /// <summary>
        /// Rem_SP_SRC (38) holds 0–6. FurnaceSetup lists these values with the same seven labels,
        /// in the same order, that EditFurnaceSetup offers, and shows "error" for anything else.
        /// Rem_SP_hys is shown and edited as a plain number.
        /// </summary>
        public const int Rem_SP_hys = 39;
	
        /// <summary>
        /// The two output assignments are adjacent, so OutputSetup and EditOutputSetup reach output
        /// 2's assignment as DAC1_assign + 1.
        /// </summary>
        public const int DAC1_assign = 43;
        public const int DAC2_assign = 44;
	
        /// <summary>
        /// Input 1 uses 45–47 and input 2 uses 48–50, a stride of 3 per input. AuxAnalogInput
        /// relies on that stride when it reads IN1_DP + i * 3.
        /// </summary>
        public const int IN1_init_scale = 45;
        public const int IN1_full_scale = 46;
        public const int IN1_DP = 47;
	
        public const int IN2_init_scale = 48;
        public const int IN2_full_scale = 49;
        public const int IN2_DP = 50;

        /// <summary>
        /// Adjacent, so IN1_value + i selects input i + 1 in AuxAnalogInput.
        /// </summary>
        public const int IN1_value = 51;
        public const int IN2_value = 52;

        /// <summary>
        /// Slave retransmit settings fill 60–68 in order: three enables, three offsets, three
        /// delays. EditAuxSPConfig reaches all nine display rows as SL_RT_enable1 + idx, so this
        /// contiguous order must be kept. For example, idx 3 lands on 63 (SL_RT_offset1) and idx 6
        /// on 66 (SL_RT_delay1).
        /// </summary>
        public const int SL_RT_enable1 = 60;
        public const int SL_RT_enable2 = 61;
        public const int SL_RT_enable3 = 62;
	
        public const int SL_RT_offset1 = 63;
        public const int SL_RT_offset2 = 64;
        public const int SL_RT_offset3 = 65;

        public const int SL_RT_delay1 = 66;
        public const int SL_RT_delay2 = 67;
        public const int SL_RT_delay3 = 68;

        // LOOP 3
        public const int PR_band = 80;
        public const int PR_delay = 81;
        public const int PR_timer = 82;
        public const int PR_AL_con = 83;
        public const int PR_PRB_sel = 84;
        public const int PR_ALM_LED = 85;
        public const int PR_PS_mode = 86;

        public const int CJ_temperature = 90;
        /// <summary>
        /// FurnaceSetup lists the values 0, 1 and 2. GetProcessData's oxygen loop 1 branches on
        /// whether the value is 2. Most loop-1 process lists also append this register as their
        /// fifth entry.
        /// </summary>
        public const int O2_mode = 91;
        public const int open_TC1 = 92;
        public const int open_TC2 = 93;
        public const int Probe_Imp = 94;
        public const int Probe_Imp_expo = 95;
        public const int O2_expoPos = 96;
        /// <summary>
        /// O2_man and O2_expo replace setpoint and output in GetProcessData for boiler_probe loop
        /// 1, and for oxygen when the reading is below 10 outside mode 2.
        /// </summary>
        public const int O2_man = 97;
        public const int O2_expo = 98;
        public const int O2_offsetlog = 99;

        /// <summary>
        /// EditOutput writes Control_out and Sec_control_out only while the matching auto_man
        /// register is 0.
        /// </summary>
        public const int Control_out = 100;
        public const int Sec_control_out = 102;
        public const int Sec_Process_var = 104;
        public const int Sec_PV_DP = 105;

        /// <summary>
        /// AlarmDP returns this for alarm type 0, but only when it lies in 0–3.
        /// </summary>
        public const int PV_DP = 118;
        /// <summary>
        /// Any nonzero value makes DisplayDataEx add a red "ALARM" row at the top.
        /// </summary>
        public const int Alarm_word = 119;

        /// <summary>
        /// DisplayDataEx shows Probe_MV divided by 10 with integer division, so 1237 is displayed
        /// as "123".
        /// </summary>
        public const int Probe_MV = 122;
        public const int Process_var = 123;
        public const int Probe_temperature = 125;

        public const int Probe_Imp_K = 127;

        public const int Probe_rec_time = 128;
        public const int Probe_TC_PT = 129;

        /// <summary>
        /// GetProcessData divides these by 10 with integer division, so 753 becomes 75.
        /// GetRawProcessData passes output_percent unscaled for every type except
        /// generic_dual_loop.
        /// </summary>
        public const int output_percent = 130;
        public const int Sec_output_percent = 131;

        public const int Setpoint = 138;
        public const int Sec_setpoint = 139;
	
        public const int CO_factor = 142;
        public const int H_factor = 143;

        /// <summary>
        /// When this is 0 the loop is on/off. PIDSetup then shows Reset and Rate as plain numbers,
        /// and EditPIDSetup prompts for them as hysteresis and deadband instead of reset and rate.
        /// </summary>
        public const int Prop_band = 148;
        public const int Reset = 150;
        public const int Rate = 151;
        public const int integral_preset = 152;
        public const int Control_low_limit = 153;
        public const int Control_high_limit = 154;
	
        /// <summary>
        /// Bit layout as decoded by PIDSetup. Bits 0–1 pick one of four control modes. Bit 8 (mask
        /// 256) is the "0 set point stops control" flag. Bits 9–11 (mask 3584, shifted right 9)
        /// hold the setpoint change limit step. Sec_control_mode uses the same layout.
        /// </summary>
        public const int Control_mode = 155;

        public const int Input1_err = 156;
        public const int Input2_err = 157;

        // restarted high bit low bit -- no 1 2 3 4
	
        public const int DAC_out1 = 160;
        public const int DAC_out2 = 161;

        public const int RELAY1_ON = 162;
        public const int RELAY2_ON = 163;
        public const int RELAY3_ON = 164;

        public const int PROBE_test = 165;

        public const int RELAY1_OFF = 166;
        public const int RELAY2_OFF = 167;
        public const int RELAY3_OFF = 168;

        // high bit low bit ====> high – low /res + p=f+ p
        public const int AD1_set_range = 169;
        public const int AD2_set_range = 170;
	
        /// <summary>
        /// The five burnoff settings at 171–175 are shown by ProbeSetup and edited by
        /// EditProbeSetup in this same order.
        /// </summary>
        public const int BO_time = 171;
        public const int BO_rec_wait = 172;
        public const int BO_interval = 173;
        public const int BO_min_MV = 174;
        public const int BO_max_TC = 175;
	
        public const int Alarm_setpt = 177;
        public const int IN1_type = 178;
        public const int IN2_type = 179;

        public const int degree = 181;

        /// <summary>
        /// Bits 3–6 (mask 120, divided by 8) select the alarm source, and bits 0–2 (mask 7) select
        /// the action. AlarmSetup and EditAlarmSetup both decode it this way.
        /// </summary>
        public const int Alarm_type = 183;
        public const int Alarm_hys = 184;

        public const int Cycle_time = 186;
        /// <summary>
        /// 0 is manual and 1 is auto, matching the list order in EditAutoManual. EditOutput only
        /// opens its dialog when this is 0.
        /// </summary>
        public const int auto_man = 187;
        public const int Sec_prop_band = 188;
	
        public const int Sec_Reset = 189;
        public const int Sec_Rate = 190;
        public const int Sec_Cycle_time = 191;
        public const int Sec_auto_man = 192;
	
        public const int AD1_fil_time = 193;
        public const int AD2_fil_time = 194;
	
        public const int Sec_integral_preset = 195;
        public const int Sec_control_low_limit = 196;
        public const int Sec_control_high_limit = 197;
	
        public const int Sec_control_mode = 198;

        public const int System_error = 199;	
	
        /// <summary>
        /// Shown as "Next Burnoff In". The value 200 is also a multiple of poll_size and is added
        /// to several pollmaps as a block start.
        /// </summary>
        public const int BO_int_tmr = 200;

        public const int Probe_timer = 201;
	
        /// <summary>
        /// EditBurnoff writes 1 to start a burnoff, 6 to start an impedance test and 0 to cancel.
        /// Burnoff shows 1–3 as burnoff, 4–5 as burnoff recovery, 6–7 as impedance test, higher
        /// values as impedance recovery, and 0 or less as idle.
        /// </summary>
        public const int Probe_seq = 210;
        public const int Probe_st_MV = 211;
        public const int Probe_st_TC = 212;
        /// <summary>
        /// Probe_st_DT, together with the unnamed registers 214 and 215, holds the packed burnoff
        /// start timestamp that Burnoff decodes.
        /// </summary>
        public const int Probe_st_DT = 213;

        public const int Probe_BO_MV = 219;	// < Min mV by seq 2	
        public const int Probe_BO_TC = 220;	// < Max TC by seq 2 from start

        public const int PB_MV_U = 221;
        public const int PB_TC_U = 222;

        // Impedance Data	
        public const int Probe_Imp_DT = 223; // < Burnoff Impedance Time Stamp
	
        /// <summary>
        /// Output offset and range come in pairs with a stride of 2 (230/231 for output 1, 232/233
        /// for output 2). That is why OutputSetup and EditOutputSetup use AOut1_off + sel * 2 and
        /// AOut1_rng + sel * 2.
        /// </summary>
        public const int AOut1_off = 230;
        public const int AOut1_rng = 231;
        public const int AOut2_off = 232;
        public const int AOut2_rng = 233;

        public const int cal_enable = 240;
        public const int cal_F_man = 241;	// < 0 / 100%, no spc
        public const int cal_F_expo = 242;	// < -1 <= expo <= 99, no spc
        public const int cal_request = 243;	// < Calibrate new sensitivity
	
        /// <summary>
        /// Each slave instrument has three registers from here, so the two slots use 250–255.
        /// InstrumentSetup shows +0 through _sc.InstrumentName, +1 through _df.SlavePort, and +2 as
        /// the number after "@".
        /// </summary>
        public const int Inst_SU = 250;
	
        /// <summary>
        /// Each name spans ten registers (for example PVT_name + 0..9). The same length argument,
        /// 20, is passed to both _df.FurnaceName and _df.EditText for every name.
        /// </summary>
        public const int PVT_name = 340;
        public const int PV1_name = 350;
        public const int PV2_name = 360;
	
        /// <summary>
        /// The level 2 passcode sits right after this at 443. FurnaceSetup reads it as 442 + 1 and
        /// EditFurnaceSetup writes it as pass_code + 1.
        /// </summary>
        public const int pass_code = 442;
        public const int ser_num =444;

        /// <summary>
        /// FurnaceSetup passes these straight to DateTime, so tm_year holds the full year. This
        /// differs from the burnoff timestamps, which store an offset from 1900.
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

        // Pulse Output Controller

        public const int AD1_Float = 704; // muV
        public const int AD2_Float = 706; // muV

        public const int Pulse_1_fact = 720;
        public const int Pulse_2_fact = 722;

        public const int Pulse_1_DP = 724;
        public const int Pulse_2_DP = 725;

        public const int Pulse_1_mode = 726;
        public const int Pulse_2_mode = 727;	

        public const int Pulse_1_value = 730;
        public const int Pulse_2_value = 732;

        // Calibration registers

        public const int cal_diff = 890;
        public const int cal_target = 892;
        public const int cal_command = 894;
        public const int cal_stage = 895;
        public const int cal_count = 896;	

        public const int calc_task_seq = 899;

        public const int product_ID = 900;
        public const int err_log = 901;
        public const int comp_ver = 902;
        public const int comp_stampL = 903;
        public const int comp_stampH = 904;

        public const int Hacker = 905;
        /// <summary>
        /// Shown and edited as plain numbers on the Furnace Setup screen.
        /// </summary>
        public const int Web_code0 = 906;
        public const int Web_code1 = 907;
        public const int currSession = 908;
        public const int Set_Fact_Def = 909;
        /// <summary>
        /// Address, mask and gateway are four registers each, at 914, 918 and 922, so 914–925 is
        /// one contiguous run. GetIPData, DoNotRestore and EditPortSetup all walk it as IP_addr +
        /// n.
        /// </summary>
        public const int IP_addr = 914;
        public const int IP_mask = 918;
        public const int IP_gate = 922;
        public const int modE_timer = 927;
        public const int modE_timer1 = 928;
        public const int modE_timer2 = 929;
        public const int server_states = 930;

        public const int AD1_R0_zero = 940;	// < Zero value shifted d/2^15
        public const int AD1_R0_span = 941;	// < Span value * 1/2
        public const int AD1_R1_zero = 942;	// < Zero value shifted d/2^15
        public const int AD1_R1_span = 943;	// < Span value * 1/2
        public const int AD1_R2_zero = 944;	// < Zero value shifted d/2^15
        public const int AD1_R2_span = 945;	// < Span value * 1/2
        public const int AD1_R3_zero = 946;	// < Zero value shifted d/2^15
        public const int AD1_R3_span = 947;	// < Span value * 1/2
        public const int AD2_R0_zero = 948;	// < Zero value shifted d/2^15
        public const int AD2_R0_span = 949;	// < Span value * 1/2
        public const int AD2_R1_zero = 950;	// < Zero value shifted d/2^15
        public const int AD2_R1_span = 951;	// < Span value * 1/2
        public const int AD2_R2_zero = 952;	// < Zero value shifted d/2^15
        public const int AD2_R2_span = 953;	// < Span value * 1/2
        public const int AD2_R3_zero = 954;	// < Zero value shifted d/2^15
        public const int AD2_R3_span = 955;	// < Span value * 1/2
        public const int DAC1_zero = 956;	// < REV. 1.36
        public const int DAC1_span = 957;	// < REV. 1.36
        public const int DAC2_zero = 958;	// < REV. 1.36
        public const int DAC2_span = 959;	// < REV. 1.36
        public const int cal_valid = 960;	// < 0x5555 = valid factory
        public const int cal_WR_req = 961;
        public const int cal_WR_zero = 962;
        public const int cal_WR_span = 963;

        public const int AD1_TC = 964;
        public const int AD2_TC = 965;

        public const int AD1_value = 966;
        public const int AD2_value = 967;
        public const int CJ_trim = 968; // offset this TC cold juncton compenstation on temperature IN & OUT
	
        /// <summary>
        /// Toggled between the values shown as "0" and "1" by EditFurnaceSetup.
        /// </summary>
        public const int Web_CH_enable = 970;

        // New PIC Registers starting at 1000.
        //
        // Starting address 1040 PIC is up to date and our version is 46 behind

        public const int Web_port_flag = 996;

        /// <summary>
        /// Listed in the constructor's pollmap as a block start; no screen in this class reads it
        /// directly.
        /// </summary>
        public const int PIC_status = 1000;

        public const int AD1_range = 1001;
        public const int AD1_reading = 1002;
        public const int AD2_range = 1004;
        public const int AD2_reading = 1005;
	
        public const int _DAC_Out1 = 1007;
        public const int _DAC_Out2 = 1008;

        public const int thermistor = 1009;

        public const int dig_status = 1010;
	
        public const int Relay_1 = 1011;
        public const int Relay_2 = 1012;
        public const int Relay_3 = 1013;
        public const int PT_relay = 1014;
	
        public const int Relay_1_OFF = 1015;
        public const int Relay_2_OFF = 1016;
        public const int Relay_3_OFF = 1017;


        public const int DI1_time = 1019;
        public const int DI2_time = 1020;

        public const int EE_RD_CON = 1021;
        public const int zero_RD = 1022;
        public const int span_RD = 1023;

        public const int EE_WR_CON = 1024;
        public const int zero_WR = 1025;
        public const int span_WR = 1026;

        public const int EE_WR_temp = 1028;
	
        public const int SPI_status = 1034;

        public const int DI1_count = 1036; // added with PIC update
        public const int DI2_count = 1037;

        public const int PIC_update = 1042;
        public const int PIC_update_max = 1043;
	
        public const int PIC_SPI_old = 1045;

        public const int PIC_SPI_status = 1046;

        public const int PIC_diff_reset = 1050;	// < Diff. reset, CMD: Resets Avg. and Peak

        public const int PIC_AD1_max = 1060;	// < SET: Resets to Max, GET: Returns Max
        public const int PIC_AD1_min = 1061;	// < SET: Resets to Min, GET: Returns Min
        public const int PIC_AD1_diff = 1062;	// < GET read or 'clears' on write
        public const int PIC_AD2_max = 1070;	// < SET: Resets to Max, GET: Returns Max
        public const int PIC_AD2_min = 1071;	// < SET: Resets to Min, GET: Returns Min
        public const int PIC_AD2_diff = 1072;	// < GET read or 'clears' on write

        // All of these AIB registers are updated through blk_1400[46]...
        //
        public const int AIB_TC1 = 1400;	// Eight registers for readings...

        // Eight Cold Junction readings	
        public const int AIB_CJ1 = 1440;

        // Communications status for eight AD channels '1st bit' indicates R-type (512)
        public const int AIB_COM_STAT1 = 1448;
	
        // Input Ranges for eight AD channels, 15 = thermocouple, 0..7 = ADAM (AD590)
        public const int AIB_IN_type1 = 1460;

        // INTE('940') ON LY=Authorized purchasers set jumpers, not model 3100
        public const int Zero_SP_Ctrl = 3000;

        // AIB Factory Calibration
        public const int AIB_cal_action_copy = 9156;
        public const int AIB_cal_stage_copy = 9157;
        public const int AIB_cal_ave_count_copy = 9158;
        public const int AIB_cal_request = 9159;
        public const int AIB_cal_mod = 9160;
        public const int AIB_cal_range = 9161;
        public const int AIB_cal_chans = 9162;
        public const int AIB_cal_target = 9163;	
        public const int AIB_cal_enable = 9164;

        // Factory Calibration, Current Errors
        public const int AIB_cal_err_ch1 = 9165;	
        public const int AIB_cal_err_ch2 = 9166;
        public const int AIB_cal_err_ch3 = 9167;
        public const int AIB_cal_err_ch4 = 9168;
        public const int AIB_cal_err_ch5 = 9169;	
        public const int AIB_cal_CJ_ave = 9170;
	
        // Zero / SPAN Calibration Values for each TC ch.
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
	
        // Zero Adjust for Cold Junctions
        public const int AIB_cj_trim = 9181;
	
        // Various Module processes and display for Digital Input testing
        public const int AIB_dig_status = 9183;

        // User Cal Read Command & mV value
        public const int AIB_EE_RD_CON = 9184;
        public const int AIB_zero_RD = 9185;
        public const int AIB_span_RD = 9186;

        // User Cal Write Command, display Temperature & mV data
        public const int AIB_EE_WR_CON = 9187;
        public const int AIB_zero_WR = 9188;
        public const int AIB_span_WR = 9189;

        public const int AIB_EE_RD_temp = 9190;
        public const int AIB_EE_WR_temp = 9191;

        /// <summary>
        /// Only instruments and poll_size among these four are read by the methods in this class.
        /// </summary>
        public const int recipe_steps = 0;
        /// <summary>
        /// Number of slave instrument slots. InstrumentSetup loops this many times, and the value
        /// is passed to _df.AuxInstruments.
        /// </summary>
        public const int instruments = 2;
        public const int tc_count = 25;
        /// <summary>
        /// Spacing between pollmap block starts. Every number added to _pollmap in this class is a
        /// multiple of it, and BackupPoll returns 0 through 9 times it.
        /// </summary>
        public const int poll_size = 100;

        /// <summary>
        /// Used only to turn the first register of each slave block into an instrument name in
        /// InstrumentSetup.
        /// </summary>
        private SlaveControllers _sc = new SlaveControllers();

        public List<DataPair> vac_gauge_types = new List<DataPair>();


        /// <summary>
        /// Starts with the widest pollmap: thirteen block starts from 0 up to 9100. It also
        /// registers the fourteen menu titles. Their positions in _menuitems are the menu indexes
        /// that GetMenuDetails, EditMenuItem and GetDefaultMenu use.
        /// </summary>
        public BrasaTec9100()
        {
            _pollmap.Add(0);
            _pollmap.Add(poll_size);
            _pollmap.Add(BrasaTec9100.BO_int_tmr);
            _pollmap.Add(300);          // pulse
            _pollmap.Add(400);          // dual pulse stuff
            _pollmap.Add(500);          // dual pulse stuff
            _pollmap.Add(700);
            _pollmap.Add(800);
            _pollmap.Add(BrasaTec9100.product_ID);
            _pollmap.Add(BrasaTec9100.PIC_status);
            _pollmap.Add(BrasaTec9100.AIB_TC1);
            _pollmap.Add(BrasaTec9100.Zero_SP_Ctrl);
            _pollmap.Add(MY_ID);

            // Order matters here. Index 0 is the program display, indexes 0–3 are what
            // GetDefaultMenu gives an NLI login, and 0–5 is what a supervisor gets.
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
            _menuitems.Add("Alarm Setup");
            _menuitems.Add("Auxiliary Setpoint Configuration");

            _menuitems.Add("Calibration");
        }

        /// <summary>
        /// Reports that this model has no program buffer. ProgramBuffer returns an empty DataPair
        /// to match.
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
        /// A plain cast with no range check. A raw value the enum does not define still passes
        /// through as that number, because C# enum casts do not validate.
        /// </summary>
        public override PVTType GetPVTType(ref short[] data)
        {
            return (PVTType)data[PVT_type];
        }

        /// <summary>
        /// Eight process types report three loops. All others, including carbon, dewpoint,
        /// millivolts, vacuum, temp1 and heated_probe, report one loop.
        /// </summary>
        public override int ActiveLoops(ref short[] data)
        {
            switch ((PVT9100Type)data[PVT_type])
            {
                case PVT9100Type.oxygen:
                case PVT9100Type.temp2:
                case PVT9100Type.boiler_probe:
                case PVT9100Type.hp_mv_temp:
                case PVT9100Type.generic_dual_loop:
                case PVT9100Type.redundant_probe:
                case PVT9100Type.dual_pulse:
                case PVT9100Type.test:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Always sequential for this model, whatever the data holds.
        /// </summary>
        public override SPPType GetSPPType(ref short[] data)
        {
            return SPPType.sequential;
        }

        /// <summary>
        /// Builds the per-loop summary list. It is normally PV, setpoint, output percent divided by
        /// 10, auto/manual and, for loop 1, O2_mode as a fifth entry. Loop 1 reads the primary
        /// registers and loop 2 the Sec_ registers. A loop number that the current type does not
        /// handle produces an empty list.
        /// </summary>
        public override List<short> GetProcessData(int loop, ref short[] data)
        {
            List<short> res = new List<short>();
            switch ((PVT9100Type)data[PVT_type])
            {
                case PVT9100Type.oxygen:
                    switch (loop)
                    {
                        case 1:
                            // In O2 mode 2 the oxygen loop reports like an ordinary control loop.
                            if (data[O2_mode] == 2)
                            {
                                res.Add(data[Process_var]);
                                res.Add(data[Setpoint]);
                                res.Add((short)(data[output_percent] / 10));
                                res.Add(data[auto_man]);
                                res.Add(data[O2_mode]);
                            }
                            else
                            {
                                // Outside mode 2, the middle entries depend on the reading. A
                                // Process_var of 10 or more shows setpoint, output and
                                // auto/manual. A smaller value shows O2_man and O2_expo with a
                                // fixed 0 in the auto/manual slot. For example, PV 9 gives [9,
                                // O2_man, O2_expo, 0, O2_mode]. Both branches append O2_mode, so
                                // the list always has five entries.
                                if (data[Process_var] >= 10)
                                {
                                    res.Add(data[Process_var]);
                                    res.Add(data[Setpoint]);
                                    res.Add((short)(data[output_percent] / 10));
                                    res.Add(data[auto_man]);
                                }
                                else
                                {
                                    res.Add(data[Process_var]);
                                    res.Add(data[O2_man]);
                                    res.Add(data[O2_expo]);
                                    res.Add((short)0);
                                }
                                res.Add(data[O2_mode]);
                            }
                            break;
                    }
                    break;
                case PVT9100Type.temp2:
                    switch (loop)
                    {
                        case 1:
                            res.Add(data[Process_var]);
                            res.Add(data[Setpoint]);
                            res.Add((short)(data[output_percent] / 10));
                            res.Add(data[auto_man]);
                            res.Add(data[O2_mode]);
                            break;
                        case 2:
                            res.Add(data[Sec_Process_var]);
                            res.Add(data[Sec_setpoint]);
                            res.Add((short)(data[Sec_output_percent] / 10));
                            res.Add(data[Sec_auto_man]);
                            break;
                    }
                    break;
                // The boiler probe's first loop always reports the O2_man/O2_expo pair in place of
                // setpoint and output, whatever the reading.
                case PVT9100Type.boiler_probe:
                    switch (loop)
                    {
                        case 1:
                            res.Add(data[Process_var]);
                            res.Add(data[O2_man]);
                            res.Add(data[O2_expo]);
                            res.Add((short)0);
                            res.Add(data[O2_mode]);
                            break;
                        case 2:
                            res.Add(data[Sec_Process_var]);
                            res.Add(data[Sec_setpoint]);
                            res.Add((short)(data[Sec_output_percent] / 10));
                            res.Add(data[Sec_auto_man]);
                            break;
                    }
                    break;
                case PVT9100Type.hp_mv_temp:
                    switch (loop)
                    {
                        case 1:
                            res.Add(data[Process_var]);
                            res.Add(data[Setpoint]);
                            res.Add((short)(data[output_percent] / 10));
                            res.Add(data[auto_man]);
                            res.Add(data[O2_mode]);
                            break;
                        case 2:
                            res.Add(data[Sec_Process_var]);
                            res.Add(data[Sec_setpoint]);
                            res.Add((short)(data[Sec_output_percent] / 10));
                            res.Add(data[Sec_auto_man]);
                            break;
                    }
                    break;
                case PVT9100Type.generic_dual_loop:
                case PVT9100Type.redundant_probe:
                case PVT9100Type.dual_pulse:
                case PVT9100Type.test:
                    switch (loop)
                    {
                        case 1:
                            res.Add(data[Process_var]);
                            res.Add(data[Setpoint]);
                            res.Add((short)(data[output_percent] / 10));
                            res.Add(data[auto_man]);
                            res.Add(data[O2_mode]);
                            break;
                        case 2:
                            res.Add(data[Sec_Process_var]);
                            res.Add(data[Sec_setpoint]);
                            res.Add((short)(data[Sec_output_percent] / 10));
                            res.Add(data[Sec_auto_man]);
                            break;
                    }
                    break;
                // Single-loop types and unrecognised values fill only loop 1. Any other loop
                // number returns an empty list.
                case PVT9100Type.dewpoint:
                case PVT9100Type.millivolts:
                case PVT9100Type.vacuum:
                case PVT9100Type.temp1:
                case PVT9100Type.heated_probe:
                default:
                    switch (loop)
                    {
                        case 1:
                            res.Add(data[Process_var]);
                            res.Add(data[Setpoint]);
                            res.Add((short)(data[output_percent] / 10));
                            res.Add(data[auto_man]);
                            res.Add(data[O2_mode]);
                            break;
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Unlike GetProcessData, only generic_dual_loop looks at the loop number. Every other type
        /// returns loop 1's four registers for any loop and passes output_percent unscaled, so 753
        /// stays 753. No O2_mode entry is appended in either case.
        /// </summary>
        public override List<short> GetRawProcessData(int loop, ref short[] data)
        {
            List<short> res = new List<short>();

            if ((PVT9100Type)data[PVT_type] == PVT9100Type.generic_dual_loop)
            {
                switch (loop)
                {
                    case 1:
                        res.Add(data[Process_var]);
                        res.Add(data[Setpoint]);
                        res.Add((short)(data[output_percent] / 10));
                        res.Add(data[auto_man]);
                        break;
                    case 2:
                        res.Add(data[Sec_Process_var]);
                        res.Add(data[Sec_setpoint]);
                        res.Add((short)(data[Sec_output_percent] / 10));
                        res.Add(data[Sec_auto_man]);
                        break;
                }
            }
            else
            {
                res.Add(data[Process_var]);
                res.Add(data[Setpoint]);
                res.Add(data[output_percent]);
                res.Add(data[auto_man]);
            }


            return res;
        }

        /// <summary>
        /// Returns an empty list, since this model has no recipe control registers.
        /// </summary>
        public override List<short> GetRecipeControlData(ref short[] data)
        {
            return new List<short>();
        }

        /// <summary>
        /// Copies the twelve contiguous registers from IP_addr: four address bytes, four mask bytes
        /// and four gateway bytes, in that order.
        /// </summary>
        public override List<short> GetIPData(ref short[] data)
        {
            List<short> res = new List<short>();
            for (int i = 0; i < 12; i++)
            {
                res.Add(data[IP_addr + i]);
            }
            return res;
        }

        /// <summary>
        /// Sends the list to Global.I.DC.ConfirmRequest starting at IP_addr and returns that call's
        /// result. The list is expected in the same twelve-register order GetIPData produces.
        /// </summary>
        public override bool PutIPData(List<short> ip)
        {
            return Global.I.DC.ConfirmRequest(IP_addr, ip);
        }


        /// <summary>
        /// The recipe-related overrides from here to SetQuenchTime report no running or held
        /// recipe, return 0 for soak time and programmer alarm, and leave commands without effect.
        /// </summary>
        public override bool RecipeRunning(ref short[] data)
        {
            return false;
        }

        public override void AdvanceRecipe()
        {
        }

        public override void StartRecipe(short p_num_step)
        {
        }

        public override bool RecipeInHold(ref short[] data)
        {
            return false;
        }

        public override void HoldRecipe()
        {
        }

        public override void ResumeRecipe()
        {
        }

        public override void StopRecipe()
        {
        }

        public override short SoakTime(ref short[] data)
        {
            return 0;
        }

        public override short ProgrammerAlarm(ref short[] data)
        {
            return 0;
        }

        public override void ClearProgrammerAlarm()
        {
        }

        public override void SetSoakTime(short time)
        {
        }

        public override void SetQuenchTime(short time)
        {
        }

        /// <summary>
        /// Each entry's value is its index as a string, for example ("Calibration", "13"). Callers
        /// can hand that number back as menuidx.
        /// </summary>
        public override List<DataPair> GetMenuItems()
        {
            List<DataPair> res = new List<DataPair>();
            for (int i = 0; i < _menuitems.Count; i++)
            {
                res.Add(new DataPair(_menuitems[i], i.ToString()));
            }
            return res;
        }

        /// <summary>
        /// Delegates filtering by login level and controller to _df, passing the full title list.
        /// </summary>
        public override List<DataPair> GetMenuItems(LoginLevel ll, Controller c)
        {
            return _df.GetMenuItems(ll, c, _menuitems);
        }

        /// <summary>
        /// Keeps the order of the requested indexes and silently drops any outside
        /// 0.._menuitems.Count-1. A repeated index appears twice.
        /// </summary>
        public override List<DataPair> GetMenuItems(List<int> menu)
        {
            List<DataPair> res = new List<DataPair>();

            foreach (int i in menu)
            {
                if (i > -1 && i < _menuitems.Count)
                {
                    res.Add(new DataPair(_menuitems[i], i.ToString()));
                }
            }

            return res;
        }

        /// <summary>
        /// NLI gets the first four menus and supervisor the first six. Administrator and uberuser
        /// get all fourteen. Any other login level gets an empty list.
        /// </summary>
        public override List<int> GetDefaultMenu(LoginLevel ll)
        {
            List<int> res = new List<int>();
            switch (ll)
            {
                case LoginLevel.NLI:
                    for (int i = 0; i < 4; i++)
                    {
                        res.Add(i);
                    }
                    break;
                case LoginLevel.supervisor:
                    for (int i = 0; i < 6; i++)
                    {
                        res.Add(i);
                    }
                    break;
                case LoginLevel.administrator:
                case LoginLevel.uberuser:
                    for (int i = 0; i < _menuitems.Count; i++)
                    {
                        res.Add(i);
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// selection is the submenu index and is used only by the PID, input and output screens. c
        /// is used only by the two aux screens. An index outside 0–13 returns an empty list.
        /// </summary>
        public override List<DataPair> GetMenuDetails(int menuidx, ref short[] data, int selection, Controller c)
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
                    return AlarmSetup(ref data);
                case 12:
                    return AuxSPConfig(ref data);
                case 13:
                    return Calibration(ref data);
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// PID submenu labels exist only for temp2, boiler_probe and hp_mv_temp; other types return
        /// no labels. Input and output setup always offer two entries each.
        /// </summary>
        public override List<string> GetSubmenuDetails(int menuidx, ref short[] data)
        {
            List<string> res = new List<string>();
            switch (menuidx)
            {
                case 5:     // PID menu
                    switch ((PVT9100Type)data[PVT_type])
                    {
                        case PVT9100Type.temp2:
                            res.Add("Loop 1 - Temperature");
                            res.Add("Loop 2 - Temperature");
                            break;
                        case PVT9100Type.boiler_probe:
                            res.Add("Loop 1 - Heated Probe O2");
                            res.Add("Loop 2 - Temperature");
                            break;
                        case PVT9100Type.hp_mv_temp:
                            res.Add("Loop 1 - Millivolts");
                            res.Add("Loop 2 - Temperature");
                            break;
                    }
                    break;
                case 9:
                    for (int i = 1; i <= 2; i++)
                    {
                        res.Add("Input " + i.ToString());
                    }
                    break;
                case 10:
                    for (int i = 1; i <= 2; i++)
                    {
                        res.Add("Output " + i.ToString());
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Resets the pollmap to the base set used by most screens: 0, poll_size and product_ID.
        /// Every caller holds the _pollmap lock while calling it, and adds any extra blocks before
        /// releasing the lock.
        /// </summary>
        private void StandardMap()
        {
            _pollmap.Clear();
            _pollmap.Add(0);
            _pollmap.Add(poll_size);
            _pollmap.Add(BrasaTec9100.product_ID);
        }

        /// <summary>
        /// Produces no rows. Its only effect is to reset the pollmap to the standard map when it is
        /// not yet initialized.
        /// </summary>
        private List<DataPair> ProgramDisplay(ref short[] data)
        {
            // The rebuild runs inside lock(_pollmap), so other code locking the same list never
            // sees it half-built. UpdatePollmap is called only after the lock is released.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// The rows come from _df.AuxInstruments, given the slot count and the com_stat status
        /// register. The pollmap reset happens after the rows are built.
        /// </summary>
        private List<DataPair> AuxInstruments(ref short[] data, Controller c)
        {
            List<DataPair> l = _df.AuxInstruments(c, instruments, BrasaTec9100.com_stat, -1);
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return l;
        }

        /// <summary>
        /// Produces one row per slave slot. Each row carries the slot's three register numbers and
        /// their current values, so the row can be edited as a unit.
        /// </summary>
        private List<DataPair> InstrumentSetup(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            List<int> dummy = new List<int>();
            List<short> dummy2 = new List<short>();
            for (int i = 0; i < instruments; i++)
            {
                dummy = new List<int>();
                dummy2 = new List<short>();
                // The register list and the value list are filled in the same order (+2, +1, +0),
                // so each value lines up with its register.
                dummy.Add(Inst_SU + (3 * i) + 2);
                dummy.Add(Inst_SU + (3 * i) + 1);
                dummy.Add(Inst_SU + 3 * i);
                dummy2.Add(data[Inst_SU + (3 * i) + 2]);
                dummy2.Add(data[Inst_SU + (3 * i) + 1]);
                dummy2.Add(data[Inst_SU + (3 * i)]);

                // data[252 + 3 * i] is Inst_SU + 2 + 3 * i, the register shown after "@". For slot
                // i = 1 that is 255, with the port at 254 and the type at 253. A value of 0 gives
                // a blank row that still carries its registers. A value of 251 gives "Reserved"
                // with no registers attached.
                if (data[252 + 3 * i] != 0)
                {
                    if (data[252 + 3 * i] == 251)
                    {
                        res.Add(new DataPair("Instrument " + (i + 1).ToString(), "Reserved"));
                    }
                    else
                    {
                        res.Add(new DataPair("Instrument " + (i + 1).ToString(), _sc.InstrumentName(data[Inst_SU + 3 * i]) + " @ " + data[252 + 3 * i].ToString() + " on " + _df.SlavePort(data[251 + 3 * i], MY_ID), dummy, dummy2));
                    }
                }
                else
                {
                    res.Add(new DataPair("Instrument " + (i + 1).ToString(), "", dummy, dummy2));
                }
            }

            // Adds block 200 to the standard map because the slave registers 250–255 lie in that
            // range.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(BrasaTec9100.BO_int_tmr);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// Builds the burnoff status screen. The first three rows are the action rows that
        /// EditBurnoff handles as idx 0–2, followed by the countdown, the live test readings and
        /// the results of the last tests.
        /// </summary>
        private List<DataPair> Burnoff(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            int stat = data[BrasaTec9100.Probe_seq];

            res.Add(new DataPair("Burnoff", ""));
            res.Add(new DataPair("Impedance Test", ""));
            res.Add(new DataPair("Cancel", ""));
            res.Add(new DataPair("Next Burnoff In", data[BrasaTec9100.BO_int_tmr].ToString()));

            // Probe_seq is read into an int, so any value of 0 or less takes the idle branch. That
            // branch shows empty strings for the live readings rather than stale numbers.
            if (stat > 0)
            {
                if (stat <= 3)
                {
                    res.Add(new DataPair("Test Status", "Burnoff"));
                }
                else if (stat <= 5)
                {
                    res.Add(new DataPair("Test Status", "Burnoff recovery"));
                }
                else if (stat <= 7)
                {
                    res.Add(new DataPair("Test Status", "Impedance test"));
                }
                else
                {
                    res.Add(new DataPair("Test Status", "Impedance recovery"));
                }
                res.Add(new DataPair("Timer (sec)", data[BrasaTec9100.Probe_timer].ToString()));
                res.Add(new DataPair("mV", data[BrasaTec9100.PB_MV_U].ToString()));
                res.Add(new DataPair("TC", data[BrasaTec9100.PB_TC_U].ToString()));
                res.Add(new DataPair("Start mV", data[BrasaTec9100.Probe_st_MV].ToString()));
                res.Add(new DataPair("Start TC", data[BrasaTec9100.Probe_st_TC].ToString()));
            }
            else
            {
                res.Add(new DataPair("Test Status", "idle"));
                res.Add(new DataPair("Timer (sec)", ""));
                res.Add(new DataPair("mV", ""));
                res.Add(new DataPair("TC", ""));
                res.Add(new DataPair("Start mV", ""));
                res.Add(new DataPair("Start TC", ""));
            }

            // A timestamp that does not form a valid DateTime, such as month 0, makes the
            // constructor throw ArgumentOutOfRangeException, which the catch turns into "invalid".
            // The data is short, so a register with its top bit set is negative, and both / and %
            // then give negative parts that also throw.
            try
            {
                res.Add(new DataPair("Last Burnoff", new DateTime(data[BrasaTec9100.Probe_st_DT] / 256 + 1900,     // year first 8 bits
                                                    data[BrasaTec9100.Probe_st_DT] % 256,                        // month second 8 bits
                                                    data[214] / 256,                                        // day first 8 bits
                                                    data[214] % 256,                                        // hour second 8 bits
                                                    data[215] / 256,                                        // minutes first 8 bits
                                                    data[215] % 256).ToString()));                          // seconds second 8 bits
            }
            catch
            {
                res.Add(new DataPair("Last Burnoff", "invalid"));
            }

            // The impedance test timestamp uses the same packing, spread over Probe_Imp_DT (223)
            // and the unnamed registers 224 and 225.
            try
            {
                res.Add(new DataPair("Last Impedance Test", new DateTime(data[BrasaTec9100.Probe_Imp_DT] / 256 + 1900,     // year first 8 bits
                                                    data[BrasaTec9100.Probe_Imp_DT] % 256,                        // month second 8 bits
                                                    data[224] / 256,                                          // day first 8 bits
                                                    data[224] % 256,                                          // hour second 8 bits
                                                    data[225] / 256,                                          // minutes first 8 bits
                                                    data[225] % 256).ToString()));                             // seconds second 8 bits
            }
            catch
            {
                res.Add(new DataPair("Last Impedance Test", "invalid"));
            }

            // The last-test results come from 128, 219, 127 and 220, all shown unformatted.
            res.Add(new DataPair("Last Recovery", data[BrasaTec9100.Probe_rec_time].ToString()));
            res.Add(new DataPair("Last Min mV", data[BrasaTec9100.Probe_BO_MV].ToString()));
            res.Add(new DataPair("Last Impedance", data[BrasaTec9100.Probe_Imp_K].ToString()));
            res.Add(new DataPair("Last Max TC", data[BrasaTec9100.Probe_BO_TC].ToString()));

            // Only blocks 100 and 200 are listed, without block 0. Every register this screen
            // reads lies between 127 and 225.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(poll_size);
                    _pollmap.Add(BrasaTec9100.BO_int_tmr);
                }
                UpdatePollmap();
            }

            return res;
        }

        /// <summary>
        /// Shows input 1, then 40 aux channel rows. The grouping depends on data[4]. When it is 3,
        /// the channels are split into eight modules of five with a per-channel range type.
        /// Otherwise they are split into five modules of eight, where the range type comes from the
        /// module and a module with poor communications shows "bad coms".
        /// </summary>
        private List<DataPair> AuxAnalogInput(ref short[] data, Controller c)
        {
            List<DataPair> res = new List<DataPair>();
            int sel = 0;
            string dummy = "";
            // The loop runs once, so only input 1 (IN1_value formatted with IN1_DP) is shown.
            for (int i = 0; i < 1; i++)
            {
                res.Add(new DataPair("Input " + (i + 1).ToString(), _df.FormatData(data[IN1_value + i], data[IN1_DP + i * 3])));
            }
            switch (data[4])
            {
                case 3:
                    // A channel's label is its descriptor from c.ai_descriptors when one exists
                    // and is non-empty, otherwise "TC n" with n counting from 1. The same rule is
                    // repeated in the default branch.
                    for (int i = 0; i < 40; i++)
                    {
                        if (c.ai_descriptors.Count > i)
                        {
                            if (c.ai_descriptors[i].Length > 0)
                            {
                                dummy = c.ai_descriptors[i];
                            }
                            else
                            {
                                dummy = "TC " + (i + 1).ToString();
                            }
                        }
                        else
                        {
                            dummy = "TC " + (i + 1).ToString();
                        }

                        // A module header is prefixed to the label of each fifth channel (i = 0,
                        // 5, …, 35). sel counts modules 0–7, so the status and cold junction reads
                        // reach AIB_COM_STAT1 + 7 and AIB_CJ1 + 7.
                        if (i % 5 == 0)
                        {
                            // The header shows the module number, _df.ComsStatus text and the cold
                            // junction divided by 10 with one decimal, so 253 displays as "25.3".
                            // The reading is formatted with the channel's own type from
                            // AIB_IN_type1 + i.
                            res.Add(new DataPair("[M" + (sel + 1).ToString() + " | " + _df.ComsStatus(data[BrasaTec9100.AIB_COM_STAT1 + sel]).value + " | " + (Convert.ToSingle(data[BrasaTec9100.AIB_CJ1 + sel]) / 10.0f).ToString("0.0") + "]" + dummy, _df.FormatBRASATECRangeData(data[BrasaTec9100.AIB_TC1 + i], data[BrasaTec9100.AIB_IN_type1 + i])));
                            sel++;
                        }
                        else
                        {
                            res.Add(new DataPair(dummy, _df.FormatBRASATECRangeData(data[BrasaTec9100.AIB_TC1 + i], data[BrasaTec9100.AIB_IN_type1 + i])));
                        }
                    }
                    break;
                default:
                    for (int i = 0; i < 40; i++)
                    {
                        if (c.ai_descriptors.Count > i)
                        {
                            if (c.ai_descriptors[i].Length > 0)
                            {
                                dummy = c.ai_descriptors[i];
                            }
                            else
                            {
                                dummy = "TC " + (i + 1).ToString();
                            }
                        }
                        else
                        {
                            dummy = "TC " + (i + 1).ToString();
                        }

                        // Here a header comes every eighth channel (i = 0, 8, …, 32), so sel
                        // counts modules 0–4.
                        if (i % 8 == 0)
                        {
                            // A module whose status is 8 or less contributes "bad coms" rows for
                            // its header and for every one of its channels. Above 8, the range
                            // type is the low byte (& 255) of that module's AIB_IN_type1 entry, so
                            // a register holding 0x0203 gives type 3.
                            if (data[BrasaTec9100.AIB_COM_STAT1 + sel] > 8)
                            {
                                res.Add(new DataPair("[M " + (sel + 1).ToString() + " | " + _df.ADAMRange((short)(data[BrasaTec9100.AIB_IN_type1 + sel] & 255)) + " | OK |" + (Convert.ToSingle(data[BrasaTec9100.AIB_CJ1 + sel]) / 10.0f).ToString("0.0") + "] " + dummy, _df.ADAMRangeFormat(data[BrasaTec9100.AIB_TC1 + i], (short)(data[BrasaTec9100.AIB_IN_type1 + sel] & 255))));
                            }
                            else
                            {
                                res.Add(new DataPair("bad coms", ""));
                            }
                            sel++;
                        }
                        else
                        {
                            // sel has already moved past this channel's module, so its module is
                            // sel - 1.
                            if (data[BrasaTec9100.AIB_COM_STAT1 + sel - 1] > 8)
                            {
                                res.Add(new DataPair(dummy, _df.ADAMRangeFormat(data[BrasaTec9100.AIB_TC1 + i], (short)(data[BrasaTec9100.AIB_IN_type1 + sel - 1] & 255))));
                            }
                            else
                            {
                                res.Add(new DataPair("bad coms", ""));
                            }
                        }
                    }
                    break;
            }

            // The aux input screen polls the readings, cold junctions, status and types from
            // AIB_TC1, and block 2100, which is not listed anywhere else in this class.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                    _pollmap.Add(700);
                    _pollmap.Add(BrasaTec9100.AIB_TC1);
                    _pollmap.Add(2100);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// Each row carries its register and current value in the four-argument DataPair, and the
        /// rows are in the same order as EditProbeSetup's idx cases 0–4.
        /// </summary>
        private List<DataPair> ProbeSetup(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();

            res.Add(new DataPair("Burnoff Time (sec)", data[BrasaTec9100.BO_time].ToString(), BrasaTec9100.BO_time, data[BrasaTec9100.BO_time]));
            res.Add(new DataPair("Burnoff Rec. Wait Time (sec)", data[BrasaTec9100.BO_rec_wait].ToString(), BrasaTec9100.BO_rec_wait, data[BrasaTec9100.BO_rec_wait]));
            res.Add(new DataPair("Burnoff Interval (min)", data[BrasaTec9100.BO_interval].ToString(), BrasaTec9100.BO_interval, data[BrasaTec9100.BO_interval]));
            res.Add(new DataPair("Burnoff Minimum Millivolts", data[BrasaTec9100.BO_min_MV].ToString(), BrasaTec9100.BO_min_MV, data[BrasaTec9100.BO_min_MV]));
            res.Add(new DataPair("Burnoff Maximum Temperature", data[BrasaTec9100.BO_max_TC].ToString(), BrasaTec9100.BO_max_TC, data[BrasaTec9100.BO_max_TC]));

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// sel 0 shows the primary loop registers and sel 1 the Sec_ registers. Any other sel
        /// returns no rows, though the pollmap reset still runs. The ten rows line up with
        /// EditPIDSetup's idx 0–9.
        /// </summary>
        private List<DataPair> PIDSetup(ref short[] data, int sel)
        {
            List<DataPair> res = new List<DataPair>();
            int dp = 0;
            switch (sel)
            {
                case 0:     // loc 2
                    // Backup displays data[0] divided by 100 as the revision, so a value above 116
                    // means a revision above 1.16. From that point the proportional band is
                    // formatted with one decimal rather than shown raw.
                    if (data[0] > 116)
                    {
                        res.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[BrasaTec9100.Prop_band], 1), BrasaTec9100.Prop_band, data[BrasaTec9100.Prop_band]));
                    }
                    else
                    {
                        res.Add(new DataPair("Prop Band (0 for On/Off)", data[BrasaTec9100.Prop_band].ToString(), BrasaTec9100.Prop_band, data[BrasaTec9100.Prop_band]));
                    }
                    if (data[BrasaTec9100.Prop_band] == 0)
                    {
                        res.Add(new DataPair("Reset", data[BrasaTec9100.Reset].ToString(), BrasaTec9100.Reset, data[BrasaTec9100.Reset]));
                        res.Add(new DataPair("Rate", data[BrasaTec9100.Rate].ToString(), BrasaTec9100.Rate, data[BrasaTec9100.Rate]));
                    }
                    else
                    {
                        // With a nonzero proportional band, Reset and Rate go through
                        // _df.FormatData with 2. EditPIDSetup passes that same 2 when editing
                        // them.
                        res.Add(new DataPair("Reset", _df.FormatData(data[BrasaTec9100.Reset], 2), BrasaTec9100.Reset, data[BrasaTec9100.Reset]));
                        res.Add(new DataPair("Rate", _df.FormatData(data[BrasaTec9100.Rate], 2), BrasaTec9100.Rate, data[BrasaTec9100.Rate]));
                    }
                    // Only bits 0–1 pick the label. Raw 0 is Dual Reverse, 1 Single Reverse, 2
                    // Dual Direct and 3 Single Direct, the same order as the list EditPIDSetup
                    // offers.
                    switch (data[BrasaTec9100.Control_mode] & 3)
                    {
                        case 1:
                            res.Add(new DataPair("Mode", "Single Reverse", BrasaTec9100.Control_mode, data[BrasaTec9100.Control_mode]));
                            break;
                        case 2:
                            res.Add(new DataPair("Mode", "Dual Direct", BrasaTec9100.Control_mode, data[BrasaTec9100.Control_mode]));
                            break;
                        case 3:
                            res.Add(new DataPair("Mode", "Single Direct", BrasaTec9100.Control_mode, data[BrasaTec9100.Control_mode]));
                            break;
                        default:
                            res.Add(new DataPair("Mode", "Dual Reverse", BrasaTec9100.Control_mode, data[BrasaTec9100.Control_mode]));
                            break;
                    }
                    res.Add(new DataPair("Integral Preset", data[BrasaTec9100.integral_preset].ToString(), BrasaTec9100.integral_preset, data[BrasaTec9100.integral_preset]));
                    res.Add(new DataPair("Cycle Time", data[BrasaTec9100.Cycle_time].ToString(), BrasaTec9100.Cycle_time, data[BrasaTec9100.Cycle_time]));
                    // Worked example: Control_mode 1536 masked with 3584 stays 1536, and shifted
                    // right 9 gives 3, so the limit shows 90 - 30 = 60%. Steps 1–7 give 80% down
                    // to 20%, and step 0 shows OFF.
                    dp = (data[BrasaTec9100.Control_mode] & 3584) >> 9;
                    if (dp > 0)
                    {
                        res.Add(new DataPair("Setpoint Change Limit", (90 - (dp * 10)).ToString("0") + "%", BrasaTec9100.Control_mode, data[BrasaTec9100.Control_mode]));
                    }
                    else
                    {
                        res.Add(new DataPair("Setpoint Change Limit", "OFF", BrasaTec9100.Control_mode, data[BrasaTec9100.Control_mode]));
                    }
                    res.Add(new DataPair("Low Limit", data[BrasaTec9100.Control_low_limit].ToString(), BrasaTec9100.Control_low_limit, data[BrasaTec9100.Control_low_limit]));
                    res.Add(new DataPair("High Limit", data[BrasaTec9100.Control_high_limit].ToString(), BrasaTec9100.Control_high_limit, data[BrasaTec9100.Control_high_limit]));
                    // Bit 8 (value 256) is passed to _df.YN. EditPIDSetup edits the same bit with
                    // EditYesNo(…, 8).
                    res.Add(new DataPair("0 set point stops control", _df.YN(data[BrasaTec9100.Control_mode] & 256), BrasaTec9100.Control_mode, data[BrasaTec9100.Control_mode]));
                    break;
                case 1:     // loc 3
                    // The second loop mirrors the first row for row, using the Sec_ registers and
                    // Sec_control_mode's identical bit layout.
                    if (data[0] > 116)         /////REV. 1.29
                    {
                        res.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[BrasaTec9100.Sec_prop_band], 1), BrasaTec9100.Sec_prop_band, data[BrasaTec9100.Sec_prop_band]));
                    }
                    else
                    {
                        res.Add(new DataPair("Prop Band (0 for On/Off)", data[BrasaTec9100.Sec_prop_band].ToString(), BrasaTec9100.Sec_prop_band, data[BrasaTec9100.Sec_prop_band]));
                    }
                    if (data[BrasaTec9100.Sec_prop_band] == 0)
                    {
                        res.Add(new DataPair("Reset", data[BrasaTec9100.Sec_Reset].ToString(), BrasaTec9100.Sec_Reset, data[BrasaTec9100.Sec_Reset]));
                        res.Add(new DataPair("Rate", data[BrasaTec9100.Sec_Rate].ToString(), BrasaTec9100.Sec_Rate, data[BrasaTec9100.Sec_Rate]));
                    }
                    else
                    {
                        res.Add(new DataPair("Reset", _df.FormatData(data[BrasaTec9100.Sec_Reset], 2), BrasaTec9100.Sec_Reset, data[BrasaTec9100.Sec_Reset]));
                        res.Add(new DataPair("Rate", _df.FormatData(data[BrasaTec9100.Sec_Rate], 2), BrasaTec9100.Sec_Rate, data[BrasaTec9100.Sec_Rate]));
                    }
                    switch (data[BrasaTec9100.Sec_control_mode] & 3)
                    {
                        case 1:
                            res.Add(new DataPair("Mode", "Single Reverse", BrasaTec9100.Sec_control_mode, data[BrasaTec9100.Sec_control_mode]));
                            break;
                        case 2:
                            res.Add(new DataPair("Mode", "Dual Direct", BrasaTec9100.Sec_control_mode, data[BrasaTec9100.Sec_control_mode]));
                            break;
                        case 3:
                            res.Add(new DataPair("Mode", "Single Direct", BrasaTec9100.Sec_control_mode, data[BrasaTec9100.Sec_control_mode]));
                            break;
                        default:
                            res.Add(new DataPair("Mode", "Dual Reverse", BrasaTec9100.Sec_control_mode, data[BrasaTec9100.Sec_control_mode]));
                            break;
                    }
                    res.Add(new DataPair("Integral Preset", data[BrasaTec9100.Sec_integral_preset].ToString(), BrasaTec9100.Sec_integral_preset, data[BrasaTec9100.Sec_integral_preset]));
                    res.Add(new DataPair("Cycle Time", data[BrasaTec9100.Sec_Cycle_time].ToString(), BrasaTec9100.Sec_Cycle_time, data[BrasaTec9100.Sec_Cycle_time]));
                    dp = (data[BrasaTec9100.Sec_control_mode] & 3584) >> 9;
                    if (dp > 0)
                    {
                        res.Add(new DataPair("Setpoint Change Limit", (90 - (dp * 10)).ToString("0") + "%", BrasaTec9100.Sec_control_mode, data[BrasaTec9100.Sec_control_mode]));
                    }
                    else
                    {
                        res.Add(new DataPair("Setpoint Change Limit", "OFF", BrasaTec9100.Sec_control_mode, data[BrasaTec9100.Sec_control_mode]));
                    }
                    res.Add(new DataPair("Low Limit", data[BrasaTec9100.Sec_control_low_limit].ToString(), BrasaTec9100.Sec_control_low_limit, data[BrasaTec9100.Sec_control_low_limit]));
                    res.Add(new DataPair("High Limit", data[BrasaTec9100.Sec_control_high_limit].ToString(), BrasaTec9100.Sec_control_high_limit, data[BrasaTec9100.Sec_control_high_limit]));
                    res.Add(new DataPair("0 set point stops control", _df.YN(data[BrasaTec9100.Sec_control_mode] & 256), BrasaTec9100.Sec_control_mode, data[BrasaTec9100.Sec_control_mode]));
                    break;
                default:
                    break;
            }

            // Lists blocks 0, 100 and 200. All the PID registers read here, 148–198, fall within
            // the block at poll_size.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                    _pollmap.Add(BrasaTec9100.BO_int_tmr);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// Rows 0–6 are the serial port settings and rows 7–18 the twelve IP bytes. EditPortSetup
        /// uses the same order for idx. The serial rows index data by literal number: 5 is baudB, 1
        /// and 2 are baudD and modeD, 3 and 4 are baudA and modeA.
        /// </summary>
        private List<DataPair> PortSetup(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();

            res.Add(new DataPair("Host 232 Baud", _df.BaudRate(data[5]), 5, data[5]));
            res.Add(new DataPair("Host 485 (3,4) Baud", _df.BaudRate(data[1]), 1, data[1])); // RS 485
            res.Add(new DataPair("Host 485 (3,4) Mode", _df.PortMode(data[2]), 2, data[2])); // RS 485
            res.Add(new DataPair("Host 485 Address", data[BrasaTec9100.our_addr].ToString(), BrasaTec9100.our_addr, data[BrasaTec9100.our_addr]));

            res.Add(new DataPair("Slave 1 (5,6) Baud", _df.BaudRate(data[3]), 3, data[3]));
            res.Add(new DataPair("Slave 1 (5,6) Mode", _df.PortMode(data[4]), 4, data[4]));
            res.Add(new DataPair("Host 485 Address - 2", data[our_addr_2].ToString(), our_addr_2, data[our_addr_2]));

            res.Add(new DataPair("IP Address 1", data[BrasaTec9100.IP_addr].ToString(), BrasaTec9100.IP_addr, data[BrasaTec9100.IP_addr]));
            res.Add(new DataPair("IP Address 2", data[BrasaTec9100.IP_addr + 1].ToString(), BrasaTec9100.IP_addr + 1, data[BrasaTec9100.IP_addr + 1]));
            res.Add(new DataPair("IP Address 3", data[BrasaTec9100.IP_addr + 2].ToString(), BrasaTec9100.IP_addr + 2, data[BrasaTec9100.IP_addr + 2]));
            res.Add(new DataPair("IP Address 4", data[BrasaTec9100.IP_addr + 3].ToString(), BrasaTec9100.IP_addr + 3, data[BrasaTec9100.IP_addr + 3]));
            res.Add(new DataPair("IP Address Mask 1", data[BrasaTec9100.IP_mask].ToString(), BrasaTec9100.IP_mask, data[BrasaTec9100.IP_mask]));
            res.Add(new DataPair("IP Address Mask 2", data[BrasaTec9100.IP_mask + 1].ToString(), BrasaTec9100.IP_mask + 1, data[BrasaTec9100.IP_mask + 1]));
            res.Add(new DataPair("IP Address Mask 3", data[BrasaTec9100.IP_mask + 2].ToString(), BrasaTec9100.IP_mask + 2, data[BrasaTec9100.IP_mask + 2]));
            res.Add(new DataPair("IP Address Mask 4", data[BrasaTec9100.IP_mask + 3].ToString(), BrasaTec9100.IP_mask + 3, data[BrasaTec9100.IP_mask + 3]));
            res.Add(new DataPair("IP Address Gateway 1", data[BrasaTec9100.IP_gate].ToString(), BrasaTec9100.IP_gate, data[BrasaTec9100.IP_gate]));
            res.Add(new DataPair("IP Address Gateway 2", data[BrasaTec9100.IP_gate + 1].ToString(), BrasaTec9100.IP_gate + 1, data[BrasaTec9100.IP_gate + 1]));
            res.Add(new DataPair("IP Address Gateway 3", data[BrasaTec9100.IP_gate + 2].ToString(), BrasaTec9100.IP_gate + 2, data[BrasaTec9100.IP_gate + 2]));
            res.Add(new DataPair("IP Address Gateway 4", data[BrasaTec9100.IP_gate + 3].ToString(), BrasaTec9100.IP_gate + 3, data[BrasaTec9100.IP_gate + 3]));

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// Collects date/time, the three names, process type, units, passcodes, web settings, O2
        /// mode and remote setpoint source. EditFurnaceSetup's idx cases follow this row order.
        /// </summary>
        private List<DataPair> FurnaceSetup(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            List<int> dummy = new List<int>();
            List<short> dummy2 = new List<short>();

            try
            {
                // Any invalid field combination, such as month 0 or day 31 in a 30-day month,
                // makes the DateTime constructor throw, and the catch shows "invalid".
                res.Add(new DataPair("Date and Time", new DateTime(data[BrasaTec9100.tm_year],
                                                               data[BrasaTec9100.tm_mon],
                                                               data[BrasaTec9100.tm_mday],
                                                               data[BrasaTec9100.tm_hour],
                                                               data[BrasaTec9100.tm_min],
                                                               data[BrasaTec9100.tm_sec]).ToString()));
            }
            catch
            {
                res.Add(new DataPair("Date and Time", "invalid"));
            }

            // Each name row carries all ten of its registers and their values, so the whole name
            // can be edited as one row.
            for (int i = 0; i < 10; i++)
            {
                dummy.Add(BrasaTec9100.PVT_name + i);
                dummy2.Add(data[BrasaTec9100.PVT_name + i]);
            }
            res.Add(new DataPair("Furnace Name", _df.FurnaceName(ref data, BrasaTec9100.PVT_name, 20), dummy, dummy2));

            dummy = new List<int>();
            dummy2 = new List<short>();
            for (int i = 0; i < 10; i++)
            {
                dummy.Add(BrasaTec9100.PV1_name + i);
                dummy2.Add(data[BrasaTec9100.PV1_name + i]);
            }
            res.Add(new DataPair("PV1 Name", _df.FurnaceName(ref data, BrasaTec9100.PV1_name, 20), dummy, dummy2));

            dummy = new List<int>();
            dummy2 = new List<short>();
            for (int i = 0; i < 10; i++)
            {
                dummy.Add(BrasaTec9100.PV2_name + i);
                dummy2.Add(data[BrasaTec9100.PV2_name + i]);
            }
            res.Add(new DataPair("PV2 Name", _df.FurnaceName(ref data, BrasaTec9100.PV2_name, 20), dummy, dummy2));

            switch (data[PVT_type])
            {
                case 0:
                    res.Add(new DataPair("PVT Type", "% Carbon", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 1:
                    res.Add(new DataPair("PVT Type", "Dewpoint", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 2:
                    res.Add(new DataPair("PVT Type", "Oxygen", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 3:
                    res.Add(new DataPair("PVT Type", "Millivolts", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 4:
                    res.Add(new DataPair("PVT Type", "Vacuum", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 5:
                    res.Add(new DataPair("PVT Type", "Temp (single loop)", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 6:
                    res.Add(new DataPair("PVT Type", "Heated Probe (single loop)", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 7:
                    res.Add(new DataPair("PVT Type", "Dual Temperature", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 8:
                    res.Add(new DataPair("PVT Type", "Boiler Probe (O2 + temp)", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 9:
                    res.Add(new DataPair("PVT Type", "Heated Probe (mV + temp)", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 16:
                    res.Add(new DataPair("PVT Type", "Generic dual loop", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 17:
                    res.Add(new DataPair("PVT Type", "Redundant Probe", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 32:
                    res.Add(new DataPair("PVT Type", "Dual Pulse Controller", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                case 63:
                    res.Add(new DataPair("PVT Type", "Test Mode", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
                default:
                    res.Add(new DataPair("PVT Type", "error", BrasaTec9100.PVT_type, data[PVT_type]));
                    break;
            }

            res.Add(new DataPair("Temperature Mode", _df.Degree(data[BrasaTec9100.degree]), BrasaTec9100.degree, data[BrasaTec9100.degree]));
            // 442 + 1 is the same register as pass_code + 1, which EditFurnaceSetup writes for the
            // level 2 code.
            res.Add(new DataPair("Level 1 Code", data[BrasaTec9100.pass_code].ToString(), BrasaTec9100.pass_code, data[BrasaTec9100.pass_code]));
            res.Add(new DataPair("Level 2 Code", data[442 + 1].ToString(), 442 + 1, data[442 + 1]));
            res.Add(new DataPair("Web Level 1 Code", data[BrasaTec9100.Web_code0].ToString(), BrasaTec9100.Web_code0, data[BrasaTec9100.Web_code0]));
            res.Add(new DataPair("Web Level 2 Code", data[BrasaTec9100.Web_code1].ToString(), BrasaTec9100.Web_code1, data[BrasaTec9100.Web_code1]));
            res.Add(new DataPair("Web Change Enable", data[BrasaTec9100.Web_CH_enable].ToString(), BrasaTec9100.Web_CH_enable, data[BrasaTec9100.Web_CH_enable]));
            // A row appears only for O2_mode values 0, 1 and 2. Any other value adds no row.
            switch (data[BrasaTec9100.O2_mode])
            {
                case 0:
                    res.Add(new DataPair("O2 Mode", "% with control", BrasaTec9100.O2_mode, data[BrasaTec9100.O2_mode]));
                    break;
                case 1:
                    res.Add(new DataPair("O2 Mode", "monitor", BrasaTec9100.O2_mode, data[BrasaTec9100.O2_mode]));
                    break;
                case 2:
                    res.Add(new DataPair("O2 Mode", "offset log with control", BrasaTec9100.O2_mode, data[BrasaTec9100.O2_mode]));
                    break;
            }
            switch (data[BrasaTec9100.Rem_SP_SRC])
            {
                case 0:
                    res.Add(new DataPair("Remote SP Source", "off", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
                case 1:
                    res.Add(new DataPair("Remote SP Source", "Slave Inst 1 PV", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
                case 2:
                    res.Add(new DataPair("Remote SP Source", "Slave Inst 2 PV", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
                case 3:
                    res.Add(new DataPair("Remote SP Source", "Slave Inst 1 SP", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
                case 4:
                    res.Add(new DataPair("Remote SP Source", "Slave Inst 2 SP", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
                case 5:
                    res.Add(new DataPair("Remote SP Source", "Input 1 Value", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
                case 6:
                    res.Add(new DataPair("Remote SP Source", "Input 2 Value", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
                default:
                    res.Add(new DataPair("Remote SP Source", "error", BrasaTec9100.Rem_SP_SRC, data[BrasaTec9100.Rem_SP_SRC]));
                    break;
            }
            res.Add(new DataPair("Remote SP Hysteresis", data[BrasaTec9100.Rem_SP_hys].ToString(), BrasaTec9100.Rem_SP_hys, data[BrasaTec9100.Rem_SP_hys]));


            // Lists 0, 100, 300, 400, 500 and product_ID. These line up with where this screen
            // reads: names at 340–369, passcodes at 442–443, time fields at 514–520, and web
            // settings at 906–907 and 970.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                    _pollmap.Add(300);
                    _pollmap.Add(400);
                    _pollmap.Add(500);
                    _pollmap.Add(BrasaTec9100.product_ID);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// Decodes Alarm_type into source and action. Worked example: Alarm_type 26 gives (26 &amp;
        /// 120) / 8 = 3, which is "IN1 ", and 26 &amp; 7 = 2, which is "band NO", so the row reads
        /// "IN1 band NO". A source above 8 falls to "PV1" and an action above 5 falls to "proc
        /// high".
        /// </summary>
        private List<DataPair> AlarmSetup(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            string an = "";
            int alm_type = (data[BrasaTec9100.Alarm_type] & 120) / 8;
            int action_type = data[BrasaTec9100.Alarm_type] & 7;

            // The setpoint's decimal count follows the chosen alarm source through AlarmDP, so
            // changing the source changes how the same raw setpoint is shown.
            res.Add(new DataPair("Setpoint", _df.FormatData(data[BrasaTec9100.Alarm_setpt], AlarmDP(alm_type, ref data)), BrasaTec9100.Alarm_setpt, data[BrasaTec9100.Alarm_setpt]));

            switch (alm_type)
            {
                case 1:
                    an = "PV2 ";
                    break;
                case 2:
                    an = "PV3 ";
                    break;
                case 3:
                    an = "IN1 ";
                    break;
                case 4:
                    an = "IN2 ";
                    break;
                case 5:
                    an = "IN3 ";
                    break;
                case 6:
                    an = "PO1 ";
                    break;
                case 7:
                    an = "PO2 ";
                    break;
                case 8:
                    an = "PO3 ";
                    break;
                default:
                    an = "PV1 ";
                    break;
            }
            switch (action_type)
            {
                case 1:
                    an += "proc low";
                    break;
                case 2:
                    an += "band NO";
                    break;
                case 3:
                    an += "band NC";
                    break;
                case 4:
                    an += "dev NO";
                    break;
                case 5:
                    an += "dev NC";
                    break;
                default:
                    an += "proc high";
                    break;
            }
            res.Add(new DataPair("Alarm Type", an, BrasaTec9100.Alarm_type, data[BrasaTec9100.Alarm_type]));

            res.Add(new DataPair("Hysteresis", data[BrasaTec9100.Alarm_hys].ToString(), BrasaTec9100.Alarm_hys, data[BrasaTec9100.Alarm_hys]));

            // Only blocks 0 and 100 are needed, because Alarm_type, the setpoint, the hysteresis
            // and every register AlarmDP reads lie below 200.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// sel 0 shows input 1 and sel 1 shows input 2. Any other sel gives no rows. The six rows
        /// line up with EditInputSetup's idx 0–5.
        /// </summary>
        private List<DataPair> InputSetup(ref short[] data, int sel)
        {
            List<DataPair> res = new List<DataPair>();
            switch (sel)
            {
                case 0:     // loc 2
                    res.Add(new DataPair("Input Type", _df.InputType(data[BrasaTec9100.IN1_type]), BrasaTec9100.IN1_type, data[BrasaTec9100.IN1_type]));
                    res.Add(new DataPair("Filter Time", data[BrasaTec9100.AD1_fil_time].ToString(), BrasaTec9100.AD1_fil_time, data[BrasaTec9100.AD1_fil_time]));
                    res.Add(new DataPair("Initial Scale", data[BrasaTec9100.IN1_init_scale].ToString(), BrasaTec9100.IN1_init_scale, data[BrasaTec9100.IN1_init_scale]));
                    res.Add(new DataPair("Full Scale", data[BrasaTec9100.IN1_full_scale].ToString(), BrasaTec9100.IN1_full_scale, data[BrasaTec9100.IN1_full_scale]));
                    res.Add(new DataPair("Decimal Point Location", data[BrasaTec9100.IN1_DP].ToString(), BrasaTec9100.IN1_DP, data[BrasaTec9100.IN1_DP]));
                    // _df.BinaryString gets the labels "down scale" and "up scale" in that order.
                    // EditInputSetup's toggle passes the two labels in the opposite order.
                    res.Add(new DataPair("Open Input", _df.BinaryString(data[BrasaTec9100.open_TC1], "down scale", "up scale"), BrasaTec9100.open_TC1, data[BrasaTec9100.open_TC1]));
                    break;
                case 1:     // loc 3
                    res.Add(new DataPair("Input Type", _df.InputType(data[BrasaTec9100.IN2_type]), BrasaTec9100.IN2_type, data[BrasaTec9100.IN2_type]));
                    res.Add(new DataPair("Filter Time", data[BrasaTec9100.AD2_fil_time].ToString(), BrasaTec9100.AD2_fil_time, data[BrasaTec9100.AD2_fil_time]));
                    res.Add(new DataPair("Initial Scale", data[BrasaTec9100.IN2_init_scale].ToString(), BrasaTec9100.IN2_init_scale, data[BrasaTec9100.IN2_init_scale]));
                    res.Add(new DataPair("Full Scale", data[BrasaTec9100.IN2_full_scale].ToString(), BrasaTec9100.IN2_full_scale, data[BrasaTec9100.IN2_full_scale]));
                    res.Add(new DataPair("Decimal Point Location", data[BrasaTec9100.IN2_DP].ToString(), BrasaTec9100.IN2_DP, data[BrasaTec9100.IN2_DP]));
                    res.Add(new DataPair("Open Input", _df.BinaryString(data[BrasaTec9100.open_TC2], "down scale", "up scale"), BrasaTec9100.open_TC2, data[BrasaTec9100.open_TC2]));
                    break;
                default:
                    break;
            }

            // Adds 800 and product_ID to blocks 0 and 100, together with the input registers
            // 45–50, 92–93, 178–179 and 193–194.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(poll_size);
                    _pollmap.Add(800);
                    _pollmap.Add(BrasaTec9100.product_ID);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// sel is the output number minus one and is not range-checked, so a caller must pass 0 or
        /// 1. For sel 1 the rows read 44, 232 and 233.
        /// </summary>
        private List<DataPair> OutputSetup(ref short[] data, int sel)
        {
            List<DataPair> res = new List<DataPair>();

            res.Add(new DataPair("Assignment", _df.OutputType(data[BrasaTec9100.DAC1_assign + sel], MY_ID), BrasaTec9100.DAC1_assign + sel, data[BrasaTec9100.DAC1_assign + sel]));
            res.Add(new DataPair("Offset", data[BrasaTec9100.AOut1_off + (sel * 2)].ToString(), BrasaTec9100.AOut1_off + (sel * 2), data[BrasaTec9100.AOut1_off + (sel * 2)]));
            res.Add(new DataPair("Range", data[BrasaTec9100.AOut1_rng + (sel * 2)].ToString(), BrasaTec9100.AOut1_rng + (sel * 2), data[BrasaTec9100.AOut1_rng + (sel * 2)]));

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(200);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// When data[4] is 3, an extra first row appears for the aux board. That shifts the user
        /// and full calibration rows down one, and EditAIConfiguration mirrors the shift.
        /// </summary>
        private List<DataPair> Calibration(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            if (data[4] == 3)
            {
                res.Add(new DataPair("Calibrate Aux Analog Input", "click"));
            }
            res.Add(new DataPair("9100 User Calibration", "click"));
            res.Add(new DataPair("9100 Full Calibration", "click"));

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                    _pollmap.Add(BrasaTec9100.BO_int_tmr);
                    _pollmap.Add(700);
                    _pollmap.Add(800);
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// Returns the decimal count used to show the alarm setpoint for a given source. Each case
        /// returns its register only when it holds 0–3, and returns 0 otherwise. Sources 6 and
        /// above always give 0. Source 5 reads the unnamed register 57.
        /// </summary>
        public short AlarmDP(int alm_type, ref short[] data)
        {
            switch (alm_type)
            {
                case 0:     // Comp
                    if (data[BrasaTec9100.PV_DP] > -1 && data[BrasaTec9100.PV_DP] < 4)
                    {
                        return data[BrasaTec9100.PV_DP];
                    }
                    else
                    {
                        return 0;
                    }
                case 1:     // PV2
                    if (data[BrasaTec9100.Sec_PV_DP] > -1 && data[BrasaTec9100.Sec_PV_DP] < 4)
                    {
                        return data[BrasaTec9100.Sec_PV_DP];
                    }
                    else
                    {
                        return 0;
                    }
                case 2:     // PV3
                    if (data[BrasaTec9100.Probe_rec_time] > -1 && data[BrasaTec9100.Probe_rec_time] < 4)
                    {
                        return data[BrasaTec9100.Probe_rec_time];
                    }
                    else
                    {
                        return 0;
                    }
                case 3: // IN1
                    if (data[BrasaTec9100.IN1_DP] > -1 && data[BrasaTec9100.IN1_DP] < 4)
                    {
                        return data[BrasaTec9100.IN1_DP];
                    }
                    else
                    {
                        return 0;
                    }
                case 4: // IN2
                    if (data[BrasaTec9100.IN2_DP] > -1 && data[BrasaTec9100.IN2_DP] < 4)
                    {
                        return data[BrasaTec9100.IN2_DP];
                    }
                    else
                    {
                        return 0;
                    }
                case 5: // IN3
                    if (data[57] > -1 && data[57] < 4)
                    {
                        return data[57];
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
        /// The nine rows, in order enables 1–3, offsets 1–3 and delays 1–3, match registers 60–68.
        /// EditAuxSPConfig depends on that match.
        /// </summary>
        private List<DataPair> AuxSPConfig(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();

            res.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[BrasaTec9100.SL_RT_enable1]), BrasaTec9100.SL_RT_enable1, data[BrasaTec9100.SL_RT_enable1]));
            res.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[BrasaTec9100.SL_RT_enable2]), BrasaTec9100.SL_RT_enable2, data[BrasaTec9100.SL_RT_enable2]));
            res.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[BrasaTec9100.SL_RT_enable3]), BrasaTec9100.SL_RT_enable3, data[BrasaTec9100.SL_RT_enable3]));
            res.Add(new DataPair("Setpoint Offset Sl 1", data[BrasaTec9100.SL_RT_offset1].ToString(), BrasaTec9100.SL_RT_offset1, data[BrasaTec9100.SL_RT_offset1]));
            res.Add(new DataPair("Setpoint Offset Sl 2", data[BrasaTec9100.SL_RT_offset2].ToString(), BrasaTec9100.SL_RT_offset2, data[BrasaTec9100.SL_RT_offset2]));
            res.Add(new DataPair("Setpoint Offset Sl 3", data[BrasaTec9100.SL_RT_offset3].ToString(), BrasaTec9100.SL_RT_offset3, data[BrasaTec9100.SL_RT_offset3]));
            res.Add(new DataPair("Setpoint Delay Sl 1", data[BrasaTec9100.SL_RT_delay1].ToString(), BrasaTec9100.SL_RT_delay1, data[BrasaTec9100.SL_RT_delay1]));
            res.Add(new DataPair("Setpoint Delay Sl 2", data[BrasaTec9100.SL_RT_delay2].ToString(), BrasaTec9100.SL_RT_delay2, data[BrasaTec9100.SL_RT_delay2]));
            res.Add(new DataPair("Setpoint Delay Sl 3", data[BrasaTec9100.SL_RT_delay3].ToString(), BrasaTec9100.SL_RT_delay3, data[BrasaTec9100.SL_RT_delay3]));

            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    StandardMap();
                }
                UpdatePollmap();
            }
            return res;
        }

        /// <summary>
        /// A negative submenu index is clamped to 0 before dispatch. Menus 0, 2 and 3 are
        /// display-only and return an empty list. The other cases match GetMenuDetails' numbering.
        /// </summary>
        public override List<DataPair> EditMenuItem(int menuidx, int submenuidx, int idx, ref short[] data, LoginLevel ll)
        {
            if (submenuidx < 0)
            {
                submenuidx = 0;
            }
            switch (menuidx)
            {
                case 0:     // program display
                    return new List<DataPair>();
                case 1:
                    return EditBurnoff(idx, ref data);
                case 2:     // Slave Instruments
                    return new List<DataPair>();
                case 3: // aux analog inputs
                    return new List<DataPair>();
                case 4:     // Burnoff Setup 
                    return EditProbeSetup(idx, ref data);
                case 5:     // PID Loop Setup
                    return EditPIDSetup(idx, ref data, submenuidx);
                case 6:     // Furnace Setup 
                    return EditFurnaceSetup(idx, ref data);
                case 7:
                    return EditPortSetup(idx, ref data);
                case 8:
                    return EditInstrumentSetup(idx, ref data);
                case 9:     // Input Setup
                    return EditInputSetup(idx, ref data, submenuidx);
                case 10:     // Output Setup
                    return EditOutputSetup(idx, ref data, submenuidx);
                case 11:     // Alarm Setup
                    return EditAlarmSetup(idx, ref data);
                case 12:     //Auxiliary Setpoint Configuration
                    return EditAuxSPConfig(idx, ref data);
                case 13:     //Calibration
                    return EditAIConfiguration(idx, ref data, ll);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Each action asks for confirmation. On Yes it sends the command value to Probe_seq at
        /// once through Global.I.DC.ConfirmRequest, and also returns one DataPair of the register
        /// number and the value sent. On No the list stays empty. An idx past the three action rows
        /// returns an empty list without prompting.
        /// </summary>
        private List<DataPair> EditBurnoff(int idx, ref short[] data)
        {
            List<short> mv = new List<short>();
            List<DataPair> res = new List<DataPair>();
            switch (idx)
            {
                case 0:     // Probe Burnoff
                    if (MessageBox.Show("Initiate probe burnoff?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        mv.Add(1);
                        Global.I.DC.ConfirmRequest(BrasaTec9100.Probe_seq, mv);
                    }
                    break;
                case 1: // Impedance Check
                    if (MessageBox.Show("Initiate impedance test?", "Impedance test", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        mv.Add(6);
                        Global.I.DC.ConfirmRequest(BrasaTec9100.Probe_seq, mv);
                    }
                    break;
                case 2:
                    if (MessageBox.Show("Cancel probe test?", "Probe Burnoff", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        mv.Add(0);
                        Global.I.DC.ConfirmRequest(BrasaTec9100.Probe_seq, mv);
                    }
                    break;
                default:
                    return new List<DataPair>();
            }
            if (mv.Count > 0)
            {
                res.Add(new DataPair(BrasaTec9100.Probe_seq.ToString(), mv[0].ToString()));
            }
            return res;
        }

        /// <summary>
        /// Each case opens an frmEditNumber for one burnoff register. On OK it returns a single
        /// pair of the register number as a string and the new value; on cancel it returns nothing.
        /// The prompts give seconds for time and wait, and minutes for the interval.
        /// </summary>
        private List<DataPair> EditProbeSetup(int idx, ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();

            frmEditNumber fcn;
            switch (idx)
            {
                case 0:
                    fcn = new frmEditNumber("Enter new burnoff time (sec)", BrasaTec9100.BO_time, 0, 600);
                    if (fcn.ShowDialog() == DialogResult.OK)
                    {
                        res.Add(new DataPair(BrasaTec9100.BO_time.ToString(), fcn.NewValue().ToString()));
                    }
                    break;
                case 1:
                    fcn = new frmEditNumber("Enter new burnoff recovery wait time (sec)", BrasaTec9100.BO_rec_wait, 0, 300);
                    if (fcn.ShowDialog() == DialogResult.OK)
                    {
                        res.Add(new DataPair(BrasaTec9100.BO_rec_wait.ToString(), fcn.NewValue().ToString()));
                    }
                    break;
                case 2:
                    fcn = new frmEditNumber("Enter new burnoff interval (min)", BrasaTec9100.BO_interval, 0, 10080);
                    if (fcn.ShowDialog() == DialogResult.OK)
                    {
                        res.Add(new DataPair(BrasaTec9100.BO_interval.ToString(), fcn.NewValue().ToString()));
                    }
                    break;
                case 3:
                    fcn = new frmEditNumber("Enter new minimum millivolts", BrasaTec9100.BO_min_MV, 0, 2000);
                    if (fcn.ShowDialog() == DialogResult.OK)
                    {
                        res.Add(new DataPair(BrasaTec9100.BO_min_MV.ToString(), fcn.NewValue().ToString()));
                    }
                    break;
                case 4:
                    fcn = new frmEditNumber("Enter new maximum temperature", BrasaTec9100.BO_max_TC, 0, 4000);
                    if (fcn.ShowDialog() == DialogResult.OK)
                    {
                        res.Add(new DataPair(BrasaTec9100.BO_max_TC.ToString(), fcn.NewValue().ToString()));
                    }
                    break;
                default:
                    return new List<DataPair>();
            }
            return res;
        }

        /// <summary>
        /// idx follows PIDSetup's ten rows: band, reset, rate, mode, preset, cycle time, change
        /// limit, low limit, high limit and the zero-setpoint flag. sub_idx 0 edits the primary
        /// registers and 1 the Sec_ ones. Any other sub_idx returns an empty list.
        /// </summary>
        private List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> res = new List<DataPair>();
            switch (sub_idx)
            {
                case 0:     // loc 2
                    frmEditList fel;
                    switch (idx)
                    {
                        case 0:
                            // The third argument matches the decimal count the display gives
                            // _df.FormatData for the same register: 1 for the proportional band
                            // above revision 1.16, and 2 for reset and rate.
                            if (data[0] > 116)         /////REV. 1.29
                            {
                                res = _df.EditNumber("Enter new proportional band", BrasaTec9100.Prop_band, 1, 999);
                            }
                            else
                            {
                                res = _df.EditNumber("Enter new proportional band", BrasaTec9100.Prop_band, 0, 999);
                            }
                            break;
                        case 1:
                            // With a zero proportional band the loop is on/off, so the same
                            // registers are offered as hysteresis and deadband.
                            if (data[BrasaTec9100.Prop_band] == 0)
                            {
                                res = _df.EditNumber("Enter new hysteresis", BrasaTec9100.Reset, 2, 100);
                            }
                            else
                            {
                                res = _df.EditNumber("Enter new reset", BrasaTec9100.Reset, 2, 100);
                            }
                            break;
                        case 2:
                            if (data[BrasaTec9100.Prop_band] == 0)
                            {
                                res = _df.EditNumber("Enter new deadband", BrasaTec9100.Rate, 0, 1000);
                            }
                            else
                            {
                                res = _df.EditNumber("Enter new rate", BrasaTec9100.Rate, 2, 100);
                            }
                            break;
                        case 3:
                            List<string> control_modes = new List<string>();
                            control_modes.Add("dual reverse; gas/air or heat/cool");
                            control_modes.Add("single reverse; heat");
                            control_modes.Add("dual direct; dewpoint gas/air");
                            control_modes.Add("single direct; cool");
                            // The list order is raw values 0–3 for bits 0–1, matching PIDSetup's
                            // decoding: dual reverse, single reverse, dual direct, single direct.
                            fel = new frmEditList(ref data, BrasaTec9100.Control_mode, 0, 2, control_modes);
                            if (fel.ShowDialog() == DialogResult.OK)
                            {
                                res = fel.WriteValues();
                            }
                            break;
                        case 4:
                            res = _df.EditNumber("Enter new integral preset", BrasaTec9100.integral_preset, 0, -100, 100);
                            break;
                        case 5:
                            res = _df.EditNumber("Enter new cycle time", BrasaTec9100.Cycle_time, 0, 300);
                            break;
                        case 6:
                            List<string> sp_change_limit = new List<string>();
                            sp_change_limit.Add("OFF");
                            sp_change_limit.Add("80%");
                            sp_change_limit.Add("70%");
                            sp_change_limit.Add("60%");
                            sp_change_limit.Add("50%");
                            sp_change_limit.Add("40%");
                            sp_change_limit.Add("30%");
                            sp_change_limit.Add("20%");
                            // The list position is the bits 9–11 step that PIDSetup decodes with
                            // 90 - 10 × step. Position 0 is OFF and position 7 is 20%.
                            fel = new frmEditList(ref data, BrasaTec9100.Control_mode, 9, 3, sp_change_limit);
                            if (fel.ShowDialog() == DialogResult.OK)
                            {
                                res = fel.WriteValues();
                            }
                            break;
                        case 7:
                            res = _df.EditNumber("Enter new low limit", BrasaTec9100.Control_low_limit, 0, -100, 100);
                            break;
                        case 8:
                            res = _df.EditNumber("Enter new high limit", BrasaTec9100.Control_high_limit, 0, -100, 100);
                            break;
                        case 9:
                            // Bit 8 of Control_mode is the same bit PIDSetup reads with mask 256.
                            res = _df.EditYesNo(ref data, BrasaTec9100.Control_mode, 8);
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;
                case 1: // loc 3
                    switch (idx)
                    {
                        case 0:
                            if (data[0] > 116)         /////REV. 1.29
                            {
                                res = _df.EditNumber("Enter new proportional band", BrasaTec9100.Sec_prop_band, 1, 999);
                            }
                            else
                            {
                                res = _df.EditNumber("Enter new proportional band", BrasaTec9100.Sec_prop_band, 0, 999);
                            }
                            break;
                        case 1:
                            if (data[BrasaTec9100.Sec_prop_band] == 0)
                            {
                                res = _df.EditNumber("Enter new hysteresis", BrasaTec9100.Sec_Reset, 1, 100);
                            }
                            else
                            {
                                res = _df.EditNumber("Enter new reset", BrasaTec9100.Sec_Reset, 2, 100);
                            }
                            break;
                        case 2:
                            if (data[BrasaTec9100.Sec_prop_band] == 0)
                            {
                                res = _df.EditNumber("Enter new deadband", BrasaTec9100.Sec_Rate, 0, 1000);
                            }
                            else
                            {
                                res = _df.EditNumber("Enter new rate", BrasaTec9100.Sec_Rate, 2, 100);
                            }
                            break;
                        case 3:
                            List<string> control_modes = new List<string>();
                            control_modes.Add("dual reverse; gas/air or heat/cool");
                            control_modes.Add("single reverse; heat");
                            control_modes.Add("dual direct; dewpoint gas/air");
                            control_modes.Add("single direct; cool");
                            fel = new frmEditList(ref data, BrasaTec9100.Sec_control_mode, 0, 2, control_modes);
                            if (fel.ShowDialog() == DialogResult.OK)
                            {
                                res = fel.WriteValues();
                            }
                            break;
                        case 4:
                            res = _df.EditNumber("Enter new integral preset", BrasaTec9100.Sec_integral_preset, 0, -100, 100);
                            break;
                        case 5:
                            res = _df.EditNumber("Enter new cycle time", BrasaTec9100.Sec_Cycle_time, 0, 300);
                            break;
                        case 6:
                            List<string> sp_change_limit = new List<string>();
                            sp_change_limit.Add("OFF");
                            sp_change_limit.Add("80%");
                            sp_change_limit.Add("70%");
                            sp_change_limit.Add("60%");
                            sp_change_limit.Add("50%");
                            sp_change_limit.Add("40%");
                            sp_change_limit.Add("30%");
                            sp_change_limit.Add("20%");
                            fel = new frmEditList(ref data, BrasaTec9100.Sec_control_mode, 9, 3, sp_change_limit);
                            if (fel.ShowDialog() == DialogResult.OK)
                            {
                                res = fel.WriteValues();
                            }
                            break;
                        case 7:
                            res = _df.EditNumber("Enter new low limit", BrasaTec9100.Sec_control_low_limit, 0, -100, 100);
                            break;
                        case 8:
                            res = _df.EditNumber("Enter new high limit", BrasaTec9100.Sec_control_high_limit, 0, -100, 100);
                            break;
                        case 9:
                            res = _df.EditYesNo(ref data, BrasaTec9100.Sec_control_mode, 8);
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;
            }

            return res;
        }

        /// <summary>
        /// idx follows PortSetup's rows. 0 edits baudB, shown there as data[5]. 1 and 2 edit baudD
        /// and modeD. 3 edits our_addr. 4 and 5 edit baudA and modeA. 6 edits our_addr_2. 7–18 edit
        /// the IP bytes.
        /// </summary>
        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            List<string> dummy = new List<string>();
            List<short> dummy2 = new List<short>();
            frmEditList fel;
            switch (idx)
            {
                case 0:
                    dummy.Add("9600");
                    dummy.Add("19200");
                    dummy.Add("115200");
                    dummy2.Add(3);
                    dummy2.Add(5);
                    dummy2.Add(10);
                    // The stored codes differ from the list positions. Choosing the first, second
                    // or third entry writes 3, 5 or 10 respectively.
                    fel = new frmEditList(ref data, BrasaTec9100.baudB, -1, 16, dummy, dummy2);
                    if (fel.ShowDialog() == DialogResult.OK)
	                {
                        res = fel.WriteValues();
                    }
                    break;
                case 1:
                    res = _df.EditBaudRate(ref data, 1);
                    break;
                case 2:
                    dummy.Add("MMI");
                    dummy.Add("Modbus");
                    dummy.Add("ADAM");
                    fel = new frmEditList(ref data, BrasaTec9100.modeD, -1, 16, dummy);
                    if (fel.ShowDialog() == DialogResult.OK)
	                {
                        res = fel.WriteValues();
                    }
                    break;
                case 3:
                    res = _df.EditNumber("Enter new address", BrasaTec9100.our_addr, 0, 1, 249);
                    break;
                case 4:
                    res = _df.EditBaudRate(ref data, 3);
                    break;
                case 5:
                    dummy.Add("MMI");
                    dummy.Add("Modbus");
                    dummy.Add("ADAM");
                    dummy.Add("Modbus Host");
                    dummy2.Add(0);
                    dummy2.Add(1);
                    dummy2.Add(2);
                    dummy2.Add(9);
                    // The fourth choice stores 9, not 3, so list position and stored value differ
                    // for that entry.
                    fel = new frmEditList(ref data, BrasaTec9100.modeA, -1, 16, dummy, dummy2);
                    if (fel.ShowDialog() == DialogResult.OK)
                    {
                        res = fel.WriteValues();
                    }
                    break;
                case 6:
                    res = _df.EditNumber("Enter new address", BrasaTec9100.our_addr_2, 0, 1, 249);
                    break;
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                    // Maps row to register: idx 7 gives 914 (first address byte), idx 11 gives 918
                    // (first mask byte), idx 15 gives 922 (first gateway byte) and idx 18 gives
                    // 925.
                    res = _df.EditNumber("Enter new IP data", BrasaTec9100.IP_addr + idx - 7, 0, 0, 255);
                    break;
                default:
                    return new List<DataPair>();
            }
            
            return res;
        }

        /// <summary>
        /// idx follows FurnaceSetup's row order. Editors that use a list or toggle receive the data
        /// array so they can show the current choice. Unmatched indexes return the empty list.
        /// </summary>
        private List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            List<string> dummy = new List<string>();
            switch (idx)
            {
                case 0:
                    // Starts at tm_year, with the current PC time passed to the helper.
                    res = _df.EditNumber("Enter new Date and Time", BrasaTec9100.tm_year, DateTime.Now);
                    break;
                case 1:
                    res = _df.EditText("Enter new furnace name", BrasaTec9100.PVT_name, 20);
                    break;
                case 2:
                    res = _df.EditText("Enter new PV1 name", BrasaTec9100.PV1_name, 20);
                    break;
                case 3:
                    res = _df.EditText("Enter new PV2 name", BrasaTec9100.PV2_name, 20);
                    break;
                case 5:
                    res = _df.ToggleEdit(ref data, BrasaTec9100.degree, "°F", "°C", 0);
                    break;
                case 6:
                    res = _df.EditNumber("Enter new level 1 passcode", BrasaTec9100.pass_code, 0, -32768, 32767);
                    break;
                case 7:
                    // pass_code + 1 is register 443, the same one FurnaceSetup shows as the level
                    // 2 code.
                    res = _df.EditNumber("Enter new level 2 passcode", BrasaTec9100.pass_code + 1, 0, -32768, 32767);
                    break;
                case 8:
                    res = _df.EditNumber("Enter new level 1 web passcode", BrasaTec9100.Web_code0, 0, 0, 9999);
                    break;
                case 9:
                    res = _df.EditNumber("Enter new level 2 web passcode", BrasaTec9100.Web_code1, 0, 0, 9999);
                    break;
                case 10:
                    res = _df.ToggleEdit(ref data, BrasaTec9100.Web_CH_enable, "0", "1");
                    break;
                case 11:
                    dummy.Add("% with control");
                    dummy.Add("monitor");
                    dummy.Add("offset with control");
                    // The three labels are in the same value order, 0–2, that FurnaceSetup decodes
                    // for O2_mode.
                    frmEditList fel = new frmEditList(ref data, BrasaTec9100.O2_mode, -1, 16, dummy);
                    if (fel.ShowDialog() == DialogResult.OK)
                    {
                        res = fel.WriteValues();
                    }
                    break;
                case 12:
                    dummy.Add("off");
                    dummy.Add("Slave Inst 1 PV");
                    dummy.Add("Slave Inst 2 PV");
                    dummy.Add("Slave Inst 1 SP");
                    dummy.Add("Slave Inst 2 SP");
                    dummy.Add("Input 1 Value");
                    dummy.Add("Input 2 Value");
                    fel = new frmEditList(ref data, BrasaTec9100.Rem_SP_SRC, -1, 16, dummy);
                    if (fel.ShowDialog() == DialogResult.OK)
                    {
                        res = fel.WriteValues();
                    }
                    break;
                case 13:
                    res = _df.EditNumber("Enter new remote SP hysteresis", BrasaTec9100.Rem_SP_hys, 0, 0, 32767);
                    break;
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// sub_idx picks input 1 or 2, and idx follows InputSetup's six rows. Any other combination
        /// returns an empty list. The decimal-point entry is offered as 0–4.
        /// </summary>
        private List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
        {
            switch (sub_idx)
            {
                case 0:
                    switch (idx)
                    {
                        case 0:
                            return _df.EditInputTypes(ref data, BrasaTec9100.IN1_type);
                        case 1:
                            return _df.EditNumber("Set new filter time", BrasaTec9100.AD1_fil_time, 0, 0, 32767);
                        case 2:
                            return _df.EditNumber("Set new init scale", BrasaTec9100.IN1_init_scale, 0, -32768, 32767);
                        case 3:
                            return _df.EditNumber("Set new full scale", BrasaTec9100.IN1_full_scale, 0, -32768, 32767);
                        case 4:
                            return _df.EditNumber("Set decimal point location", BrasaTec9100.IN1_DP, 0, 0, 4);
                        case 5:
                            return _df.ToggleEdit(ref data, BrasaTec9100.open_TC1, "up scale", "down scale");
                        default:
                            break;
                    }
                    break;
                case 1:
                    switch (idx)
                    {
                        case 0:
                            return _df.EditInputTypes(ref data, BrasaTec9100.IN2_type);
                        case 1:
                            return _df.EditNumber("Set new filter time", BrasaTec9100.AD2_fil_time, 0, 0, 32767);
                        case 2:
                            return _df.EditNumber("Set new init scale", BrasaTec9100.IN2_init_scale, 0, -32768, 32767);
                        case 3:
                            return _df.EditNumber("Set new full scale", BrasaTec9100.IN2_full_scale, 0, -32768, 32767);
                        case 4:
                            return _df.EditNumber("Set decimal point location", BrasaTec9100.IN2_DP, 0, 0, 4);
                        case 5:
                            return _df.ToggleEdit(ref data, BrasaTec9100.open_TC2, "up scale", "down scale");
                        default:
                            break;
                    }
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// sub_idx picks the output and is used directly in the register arithmetic. For sub_idx 1
        /// the editors target 44, 232 and 233.
        /// </summary>
        private List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
        {
            switch (idx)
            {
                case 0:
                    return _df.EditOutputTypes(ref data, BrasaTec9100.DAC1_assign + sub_idx, MY_ID);
                case 1:
                    return _df.EditNumber("Set output offset", BrasaTec9100.AOut1_off + sub_idx * 2, 0, -32768, 32767);
                case 2:
                    return _df.EditNumber("Set output range", BrasaTec9100.AOut1_rng + sub_idx * 2, 0, -32768, 32767);
                default:
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// The setpoint's decimal count is recomputed from the current Alarm_type bits, so the
        /// editor uses the same decimals AlarmSetup shows.
        /// </summary>
        private List<DataPair> EditAlarmSetup(int idx, ref short[] data)
        {
            int alm_type;
            switch (idx)
            {
                case 0:
                    alm_type = (data[BrasaTec9100.Alarm_type] & 120) / 8;
                    return _df.EditNumber("Enter new alarm setpoint", BrasaTec9100.Alarm_setpt, AlarmDP(alm_type, ref data), -9999, 9999);
                case 1:
                    return _df.EditAlarmTypes(ref data, BrasaTec9100.Alarm_type);
                case 2:
                    return _df.EditNumber("Enter new alarm hysteresis", BrasaTec9100.Alarm_hys, 0, 9999);
                default:
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// idx 0–2 are the retransmit enables, chosen from Off and Loops 1–3. Every higher idx is
        /// edited as a number at SL_RT_enable1 + idx, which covers the offsets (63–65) and the
        /// delays (66–68).
        /// </summary>
        private List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    List<string> en = new List<string>();
                    en.Add("Off");
                    en.Add("Loop 1");
                    en.Add("Loop 2");
                    en.Add("Loop 3");
                    return _df.EditList(ref data, BrasaTec9100.SL_RT_enable1 + idx, en, -1, 16);
                default:
                    return _df.EditNumber("Enter new offset value", BrasaTec9100.SL_RT_enable1 + idx, 0, -32768, 32767);
            }
        }

        /// <summary>
        /// When data[4] is 3, idx 0 opens the aux board calibration, idx 1 user calibration and idx
        /// 2 full calibration. Otherwise idx 0 is user and idx 1 is full. Here the pollmap is
        /// rebuilt and updated whether or not it was already initialized. Full calibration opens
        /// only for uberuser; anyone else gets a warning box.
        /// </summary>
        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, LoginLevel ll)
        {
            if (data[4] == 3)
            {
                switch (idx)
                {
                    case 0:
                        lock(_pollmap)
                        {
                            _pollmap.Clear();
                            _pollmap.Add(poll_size);
                            _pollmap.Add(BrasaTec9100.AIB_TC1);
                            _pollmap.Add(BrasaTec9100.MY_ID);
                        }
                        UpdatePollmap();
                        frmAIBoardCalibrationPVT fsaic = new frmAIBoardCalibrationPVT(ref data, BrasaTec9100.MY_ID);
                        fsaic.ShowDialog();
                        return new List<DataPair>();
                    case 1:
                        lock (_pollmap)
                        {
                            StandardMap();
                            _pollmap.Add(BrasaTec9100.BO_int_tmr);
                            _pollmap.Add(700);
                            _pollmap.Add(800);
                        }
                        UpdatePollmap();
                        frmBrasaTecAIBCalibration fsc = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.user, BrasaTec9100.MY_ID);
                        fsc.ShowDialog();
                        return new List<DataPair>();
                    case 2:
                        lock (_pollmap)
                        {
                            StandardMap();
                            _pollmap.Add(BrasaTec9100.BO_int_tmr);
                            _pollmap.Add(700);
                            _pollmap.Add(800);
                        }
                        // The map has already been rebuilt at this point, but UpdatePollmap runs
                        // only when the full calibration form will actually open.
                        if (ll == LoginLevel.uberuser)
                        {
                            UpdatePollmap();
                            fsc = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.full, BrasaTec9100.MY_ID);
                            fsc.ShowDialog();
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

            // When there is no aux board, the calibration pollmap is set before any dialog is
            // shown.
            lock (_pollmap)
            {
                StandardMap();
                _pollmap.Add(BrasaTec9100.BO_int_tmr);
                _pollmap.Add(700);
                _pollmap.Add(800);
            }
            UpdatePollmap();
            switch (idx)
            {
                case 0:
                    frmBrasaTecAIBCalibration fsc = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.user, BrasaTec9100.MY_ID);
                    fsc.ShowDialog();
                    return new List<DataPair>();
                case 1:
                    if (ll == LoginLevel.uberuser)
                    {
                        fsc = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.full, BrasaTec9100.MY_ID);
                        fsc.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return new List<DataPair>();
                default:
                    break;
            }
            return new List<DataPair>();
        }

        /// <summary>
        /// idx is the slot number, so the dialog gets the slot's first register, Inst_SU + 3 * idx,
        /// and the three current values in +0, +1, +2 order. On OK it returns the dialog's writes;
        /// otherwise it returns an empty list.
        /// </summary>
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();
            List<string> dummy = new List<string>();
            dummy.Add("Slave 1");
            frmEditSlaveInstrumentSetup fessi = new frmEditSlaveInstrumentSetup(ref data, BrasaTec9100.Inst_SU + 3 * idx, frmEditSlaveInstrumentSetup.InstrumentType.all, dummy, data[BrasaTec9100.Inst_SU + 3 * idx], data[BrasaTec9100.Inst_SU + 3 * idx + 1], data[BrasaTec9100.Inst_SU + 3 * idx + 2]);
            if (fessi.ShowDialog() == DialogResult.OK)
            {
                return fessi.WriteValues();
            }
            return res;
        }

        /// <summary>
        /// Reads the temperature unit register from the controller's own data rather than a passed
        /// array.
        /// </summary>
        public override short Degree(Controller c)
        {
            return c.data[BrasaTec9100.degree];
        }

        /// <summary>
        /// Adds a red "ALARM" row whenever Alarm_word is nonzero. It then adds probe readings and,
        /// for carbon and dewpoint, an editable factor row. Each row's register number lets
        /// EditDataEx find the right editor.
        /// </summary>
        public override DataEx DisplayDataEx(Controller c)
        {
            DataEx res = new DataEx();

            if (c.data[BrasaTec9100.Alarm_word] != 0)
            {
                res.data_ex.Add(new DataPair("ALARM", "", Color.Red));
            }

            switch ((PVT9100Type)c.data[BrasaTec9100.PVT_type])
            {
                case PVT9100Type.carbon:
                    // Integer division by 10 drops the last digit, so a raw 1237 shows as "123".
                    res.data_ex.Add(new DataPair("Sensor mV", (c.data[BrasaTec9100.Probe_MV] / 10).ToString(), BrasaTec9100.Probe_MV, 0));
                    res.data_ex.Add(new DataPair("Sensor TC", c.data[BrasaTec9100.Probe_temperature].ToString(), BrasaTec9100.Probe_temperature, 0));
                    res.data_ex[res.data_ex.Count - 1].forecolor = Color.Red;
                    res.data_ex.Add(new DataPair("CO Factor", c.data[BrasaTec9100.CO_factor].ToString(), BrasaTec9100.CO_factor, 0));
                    res.data_ex[res.data_ex.Count - 1].forecolor = Color.Teal;
                    break;
                case PVT9100Type.dewpoint:
                    res.data_ex.Add(new DataPair("Sensor mV", (c.data[BrasaTec9100.Probe_MV] / 10).ToString(), BrasaTec9100.Probe_MV, 0));
                    res.data_ex.Add(new DataPair("Sensor TC", c.data[BrasaTec9100.Probe_temperature].ToString(), BrasaTec9100.Probe_temperature, 0));
                    res.data_ex[res.data_ex.Count - 1].forecolor = Color.Red;
                    res.data_ex.Add(new DataPair("H Factor", c.data[BrasaTec9100.H_factor].ToString(), BrasaTec9100.H_factor, 0));
                    res.data_ex[res.data_ex.Count - 1].forecolor = Color.Blue;
                    break;
                case PVT9100Type.oxygen:
                case PVT9100Type.millivolts:
                case PVT9100Type.heated_probe:
                    res.data_ex.Add(new DataPair("Sensor mV", (c.data[BrasaTec9100.Probe_MV] / 10).ToString(), BrasaTec9100.Probe_MV, 0));
                    res.data_ex.Add(new DataPair("Sensor TC", c.data[BrasaTec9100.Probe_temperature].ToString(), BrasaTec9100.Probe_temperature, 0));
                    res.data_ex[res.data_ex.Count - 1].forecolor = Color.Red;
                    break;
                default:
                    break;
            }

            return res;
        }

        public override List<short> AuxAnalogInputData(Controller c)
        {
            List<short> res = new List<short>();

            return res;
        }

        /// <summary>
        /// Picks the setpoint register and the dialog arguments from the process type and loop.
        /// Carbon uses 2 and oxygen 1 as the third argument, and temperatures 0. A loop a type does
        /// not handle leaves fcn null, so no dialog opens.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            frmEditNumber fcn = null;
            switch ((PVT9100Type)data[BrasaTec9100.PVT_type])
            {
                case PVT9100Type.carbon:
                    fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Setpoint, 2, 40);
                    break;
                case PVT9100Type.oxygen:
                    fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Setpoint, 1, 100);
                    break;
                case PVT9100Type.temp2:
                    switch (loop)
                    {
                        case 1:
                            fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Setpoint, 0, 4000, -300);
                            break;
                        case 2:
                            fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Sec_setpoint, 0, 4000, -300);
                            break;
                        default:
                            break;
                    }
                    break;
                case PVT9100Type.boiler_probe:
                    switch (loop)
                    {
                        case 1:
                            fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Setpoint, 1, 100);
                            break;
                        case 2:
                            fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Sec_setpoint, 0, 4000, -300);
                            break;
                        default:
                            break;
                    }
                    break;
                case PVT9100Type.heated_probe:
                case PVT9100Type.hp_mv_temp:
                case PVT9100Type.generic_dual_loop:
                case PVT9100Type.redundant_probe:
                case PVT9100Type.dual_pulse:
                case PVT9100Type.test:
                    switch (loop)
                    {
                        case 1:
                            fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Setpoint, 0, 4000, -300);
                            break;
                        case 2:
                            fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Sec_setpoint, 0, 4000, -300);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    fcn = new frmEditNumber("Edit Setpoint", BrasaTec9100.Setpoint, 0, 4000, -300);
                    break;
            }
            if (fcn != null)
            {
                fcn.ShowDialog();
            }
        }

        /// <summary>
        /// Loop 1 edits auto_man and every other loop number edits Sec_auto_man. Position 0 is
        /// "manual" and 1 is "auto", the values EditOutput checks.
        /// </summary>
        public override void EditAutoManual(ref short[] data, int loop)
        {
            List<string> am = new List<string>();
            frmEditList fel = null;

            am.Add("manual");
            am.Add("auto");

            if (loop == 1)
            {
                fel = new frmEditList(ref data, BrasaTec9100.auto_man, -1, 0, am);
            }
            else
            {
                fel = new frmEditList(ref data, BrasaTec9100.Sec_auto_man, -1, 0, am);
            }
            fel.ShowDialog();
        }

        /// <summary>
        /// The output can only be set while the loop is manual (its auto/manual register is 0);
        /// otherwise nothing happens. Any loop other than 1 targets the secondary output.
        /// </summary>
        public override void EditOutput(ref short[] data, int loop)
        {
            frmEditNumber fcn = null;
            if (loop == 1)
            {
                if (data[BrasaTec9100.auto_man] == 0)
                {
                    fcn = new frmEditNumber("Edit Output", BrasaTec9100.Control_out, 40.96, 100, -100);
                    fcn.ShowDialog();
                }
            }
            else
            {
                if (data[BrasaTec9100.Sec_auto_man] == 0)
                {
                    fcn = new frmEditNumber("Edit Output", BrasaTec9100.Sec_control_out, 40.96, 100, -100);
                    fcn.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Dispatches on the first register in the row's mb list, which DisplayDataEx sets. Only
        /// CO_factor and H_factor open an editor. Sensor rows and rows with an empty mb list do
        /// nothing.
        /// </summary>
        public override void EditDataEx(DataPair _dp)
        {
            frmEditNumber fcn = null;
            frmEditSoak fes = null;

            if (_dp.mb.Count > 0)
            {
                switch (_dp.mb[0])
                {
                    case BrasaTec9100.CO_factor:
                        fcn = new frmEditNumber("Edit CO Factor", BrasaTec9100.CO_factor, 0, 4000, -300);
                        break;
                    case BrasaTec9100.H_factor:
                        fcn = new frmEditNumber("Edit H Factor", BrasaTec9100.H_factor, 0, 4000, -300);
                        break;
                    default:
                        break;
                }
            }
            if (fcn != null)
            {
                fcn.ShowDialog();
            }
            else if (fes != null)
            {
                fes.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the ten block starts 0, 100, …, 900 as the range to read for a backup.
        /// </summary>
        public override List<int> BackupPoll()
        {
            List<int> res = new List<int>();

            for (int i = 0; i < 10; i++)
            {
                res.Add(i * poll_size);
            }
            _pollmap.Add(PIC_status);
            _pollmap.Add(AIB_TC1);
            _pollmap.Add(Zero_SP_Ctrl);
            _pollmap.Add(MY_ID);

            return res;
        }

        /// <summary>
        /// Returns 21 registers that a restore skips: our_addr, the eight baud/mode registers and
        /// the twelve IP registers from IP_addr.
        /// </summary>
        public override List<int> DoNotRestore()
        {
            List<int> ign = new List<int>();
            ign.Add(BrasaTec9100.our_addr);
            ign.Add(baudA);
            ign.Add(baudB);
            ign.Add(baudC);
            ign.Add(baudD);
            ign.Add(modeA);
            ign.Add(modeB);
            ign.Add(modeC);
            ign.Add(modeD);
            for (int i = 0; i < 12; i++)
            {
                ign.Add(BrasaTec9100.IP_addr + i);
            }
            return ign;
        }

        /// <summary>
        /// Builds the backup as blue heading rows followed by each screen's rows, reusing the
        /// screen builders. Each builder may also reset the pollmap when it is not yet initialized.
        /// </summary>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> res = new List<DataPair>();

            AddToList(ref res, new DataPair("Revision", "", Color.Blue));
            // The raw revision is divided by 100 and shown with two decimals, so 129 becomes
            // "1.29".
            AddToList(ref res, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100).ToString("0.00"), 0, data[0]));

            for (int i = 0; i < 3; i++)
            {
                AddToList(ref res, new DataPair("PID Loop " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref res, PIDSetup(ref data, i));
            }

            AddToList(ref res, new DataPair("Probe Setup", "", Color.Blue));
            AddToList(ref res, ProbeSetup(ref data));

            AddToList(ref res, new DataPair("Furnace Setup", "", Color.Blue));
            AddToList(ref res, FurnaceSetup(ref data));

            AddToList(ref res, new DataPair("Port Setup", "", Color.Blue));
            AddToList(ref res, PortSetup(ref data));

            AddToList(ref res, new DataPair("Instrument Setup", "", Color.Blue));
            AddToList(ref res, InstrumentSetup(ref data));

            for (int i = 0; i < 2; i++)
            {
                AddToList(ref res, new DataPair("Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref res, InputSetup(ref data, i));
            }

            for (int i = 0; i < 2; i++)
            {
                AddToList(ref res, new DataPair("Output " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref res, OutputSetup(ref data, i));
            }

            AddToList(ref res, new DataPair("Alarm Setup", "", Color.Blue));
            AddToList(ref res, AlarmSetup(ref data));

            AddToList(ref res, new DataPair("Auxiliary Setpoint Configuration", "", Color.Blue));
            AddToList(ref res, AuxSPConfig(ref data));

            return res;
        }

        /// <summary>
        /// Appends every row of a screen to the backup list, keeping their order.
        /// </summary>
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            foreach (DataPair dp in add)
            {
                receive.Add(dp);
            }
        }

        /// <summary>
        /// Appends a single heading or value row.
        /// </summary>
        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }
    }
}
