/*
 * Holds named word offsets for a program controller's register blocks, together with a private
 * buffer of 500 short values. Callers either load the whole buffer at once through the array
 * overload of PutData or set single words through the indexed overload, then read words back with
 * GetData, normally using the offsets declared here as indexes. Both indexed accessors
 * bounds-check: an out-of-range write is dropped and an out-of-range read yields 0. The buffer is
 * the only state, and nothing here ties a given offset group to it.
 */
using System;

namespace BrasaTec.Instrument
{
	/// <summary>
	/// Summary description for KAPPA_Generic.
	/// </summary>
	/// 
	public class PROG24
	{
		/// <summary>
		/// This first group runs from offset 0 to 39. The group after the SPP process variables
		/// comment restarts at 0, so 0 means SPP_pc_act here but SPP_state there; an index only
		/// makes sense together with its group.
		/// </summary>
		public const	int SPP_pc_act			= 0;// '55;// "78;
		public const int SPP_pc_sp				= 1;// '56
		public const int SPP_tc_act				= 2;// '57;// "108;
		public const int SPP_tc_sp				= 3;// '58;// "C8;
		public const int SPP_prb_tc				= 4;// '59;//
		public const int SPP_prb_mv				= 5;// '5A;//
		public const int SPP_pc_po				= 6;// '5B;// "A0;
		public const int SPP_tc_po				= 7;// '5C;// "C8;
		public const int SPP_evts_act			= 8;// '5D;// "11;
		public const int SPP_evts_sp			= 9;// '5E;// "03;
		public const int SPP_evts_in			= 10;// '5F;// "11;
		public const int SPP_co_fact			= 11;// '60;// "18FC9A;
		public const int SPP_h_fact				= 12;// '61;
		public const int SPP_Q_time				= 15;// '64;//' need to trim
		public const int SPP_total_rem_time		= 16;// '65;//
		public const int SPP_Q_timer			= 17;// '66;// "FFFFFFFF;
		public const int SPP_ID_num				= 18;// '67;//
		public const int SPP_alarm_bits			= 19;// '68;//
		public const int SPP_prog_num_st		= 20;// '69;// "2001;
		public const int SPP_run_time			= 21;// '6A;// "1;
		public const int SPP_soak_timer			= 22;// '6B;// "0;
		public const int SPP_alarm_value		= 23;// '6C;// "111;
		public const int vac_act				= 24;// '6D;//
		public const int vac_sp					= 25;// '6E;//
		public const int evts_out1				= 26;// '6F;//
		/// <summary>
		/// Shares offset 26 with evts_out1, so both names read and write the same word.
		/// </summary>
		public const int SPP_Flags				= 26; // 6F
		public const int evts_out2				= 27;// '70;//

		public const int evts_in1				= 28;// '71;//Q ev input reg
	
		public const int Q_speed				= 38;
		public const int Q_T_setpt				= 39;

		//SPP process variables 
		public const int SPP_state      		= 0;// "0;
		public const int load_TC_hold			= 1;// "1;//
		public const int prog_hold				= 2;// "2; // program mode internal
		public const int run_number				= 3;// "3; // needs to be >100
		public const int run_stepx2				= 4;// "63; // initialised with 2X run step
		public const int loop_data				= 5;
		public const int dev_alm_act			= 45;
		public const int guar_flag				= 46;
		public const int guar_hold_flag			= 47;// "7;
		public const int bran_flag				= 48;// "8;
		public const int bran_true				= 49;// "9;
		public const int bran_false				= 50;// "11;
		public const int inq_res				= 51;// "33;
		public const int ramp_diff_t			= 52;// "2;
		public const int ramp_diff_c			= 53;// "3;
		public const int ramp_old				= 54;// "4;
		public const int ramp_timer_st			= 55;// "5;
		public const int ramp_tmr				= 57;// "7;
		public const int prog_stk_ptr			= 59;// "1;
		public const int prog_stk				= 60;// "11;
		public const int delay_timer			= 76;// "22;
		public const int lp_TO_timer			= 77;
		public const int high_alm_c				= 78;
		public const int high_alm_t				= 79;// "2;
		public const int low_alm_c				= 80;// "1;
		public const int low_alm_t				= 81;// "2;
		public const int low_PO_c				= 82;
		public const int low_PO_t				= 83;
		public const int high_PO_c				= 84;
		public const int high_PO_t				= 85;
		public const int wait_lim_c				= 86;
		public const int wait_lim_t				= 87;
		public const int tc_sp_old				= 88;
		public const int pc_sp_old				= 89;
		public const int Q_TC_flag				= 90;
		public const int Q_TC_SP				= 91;
		public const int TC_ZONE_FLAG			= 92; // 5c kappa?
		public const int load_TC_enable			= 93;
		public const int load_TC_Act			= 94;
		public const int load_TC_Act1			= 95;
		public const int load_TC_alm_dly		= 96;
		public const int DEV_AL_dly_tmr			= 97;// timer
		public const int hold_timer				= 98;// timer
		public const int load_TC_flag			= 99;
		public const int load_TC_alarm			= 100;
		public const int load_TC_old_SP			= 101;
		public const int load_TC_alm_con		= 102;
		public const int load_TC_alm_tmr		= 103;// timer
		public const int tc_up_flag				= 104;
		public const int GTDI_flag				= 105;
		public const int run_prog				= 106;
		public const int Valve_flags			= 206;// "206;
		public const int Valve_mode				= 207;// "1;
		public const int Valve_setpt			= 208;// "208;
		public const int Valve_trim				= 212;// "4;
		/// <summary>
		/// This constant is declared as long, so it needs an explicit cast to int before it can be
		/// passed to PutData or GetData. The next offset is 218, which leaves two short slots,
		/// fitting the 32 noted in the comment.
		/// </summary>
		public const long Last_Soak_time		= 216; // 32
		public const long Last_Soak_timer		= 218; // 32
		public const int time_evt_flag			= 220;
		public const int load_TC_state			= 221;
		public const int prog_alarm_TC_SP		= 222;
		public const int prog_alarm_ATM_SP		= 223;
		public const int prog_alarm_TC_HLB		= 224;
		public const int prog_alarm_ATM_HLB		= 225;
		public const int GEN_AIR_SP				= 226;
		public const int GEN_GAS_SP				= 227;
		public const int GEN_FLOW_inst			= 228;
		public const int DAC_output				= 229;
		public const int Q_idle_SPEED			= 235;

		public const int Last_ext_req			= 236;
		public const int last_prog_started		= 237;
		public const int Last_run_stepx2		= 238;
		public const int ramp_end_flag			= 239;
		public const int wait_lim_LTC			= 240;
		public const int t60Px_scale			= 241;
		public const int OGhold_flag			= 242;
		public const int OGhold_SP				= 243;
		public const int OGhold_Gage			= 244;
		public const int SPP_run_ID				= 245;
		public const int ID0_timer				= 246;
		public const int ID1_timer				= 247;
		public const int ID2_timer				= 248;
		public const int ID3_timer				= 249;
		
		public const int SPP_type				= 250;
		public const int SPP_inst_ATM			= 251;
		public const int SPP_inst_TC			= 252;
		public const int SPP_inst_EVT			= 253;
		public const int q_inst					= 254;
		public const int q_events				= 255;

		/// <summary>
		/// zone_map_t covers 256 to 270 (15 slots) before zone_map_c at 271. The zone_off,
		/// zone_def_off and zone_chart blocks that follow step by 5 slots each.
		/// </summary>
		public const int zone_map_t				= 256;// '100; // 4c kappa?, for PP5 use zone_chart
		public const int zone_map_c				= 271;// '10F;
		public const int zone_off_t				= 286;// '11E;
		public const int zone_off_c				= 291;// '123;
		public const int zone_def_off_t			= 296;// '128;
		public const int zone_def_off_c			= 301;// '12D; // 5d

		public const int zone_chart_tc			= 306;// '132;
		public const int zone_chart_atm			= 311;// '137;

		public const int def_hold_time			= 316;
		public const int event_hold				= 317;// '13D;
		public const int event_hold_pol			= 318;// '13E;
		public const int hold_inst				= 319;// '13F;
		public const int hold_PV_min			= 320;// '140;
		public const int hold_PV_max			= 321;
		public const int ER_Prog_No				= 322;
		public const int event_run				= 323;
		public const int event_reset			= 324;
		public const int def_limit_c			= 325;// '145;
		public const int def_limit_t			= 326;
		public const int DEV_AL_dly				= 327;

		public const int ESP_name				= 328;
		public const int EVT_CLEAR				= 338;
		public const int Q_strt_evt				= 339;
		public const int SPP_future_misc		= 348;
		/// <summary>
		/// At 349 this is the highest offset declared here, so every constant in both groups is
		/// below 500 and is a valid index for the buffer.
		/// </summary>
		public const int SPP_index_ID			= 349;

		// initilialise an array to hold the data
		short[] _data = new System.Int16[500];

		/// <summary>
		/// Does nothing else, so the buffer starts with all 500 words at zero.
		/// </summary>
		public PROG24()
		{
		}

		/// <summary>
		/// Replaces the buffer's contents in one step, for example after a whole register block has
		/// been read.
		/// </summary>
		public void PutData(short[] data)
		{
			// Always copies exactly 500 elements. The source must be non-null and hold at least
			// 500 values, or Array.Copy throws; any elements beyond 500 are ignored.
			System.Array.Copy(data,_data,_data.Length); 
		}

		/// <summary>
		/// Sets one word, usually at one of the offsets above.
		/// </summary>
		public void PutData(short value,int idx)
		{
			// Only indexes 0 to 499 are stored. A call with 500 or -1 changes nothing and gives no
			// sign that the write was dropped.
			if ( (idx < _data.Length) && (idx > -1) )
			{
				_data[idx] = value; 
			}
		}

		/// <summary>
		/// Reads one word back from the buffer, as last set by either PutData overload.
		/// </summary>
		public short GetData(int idx)
		{
			// The same 0 to 499 range as the indexed PutData. Outside it the method returns 0,
			// which looks the same as a stored zero, so callers cannot tell a bad index from real
			// data.
			if ( (idx < _data.Length) && (idx > -1) )
			{
				return _data[idx]; 
			}
			else return 0;
		}

	}
}
