/*
 * Holds a fixed block of 500 signed 16-bit words and uses integer constants as named positions in
 * it, so callers read and write single fields by index. The array overload of PutData loads a
 * whole block, the indexed PutData changes one word, and GetData reads one back. The indexed
 * accessors check bounds against the 500-word buffer rather than throwing.
 */
using System;

namespace BrasaTec.Instrument
{
    public class PROG24SLP
    {
        #region Constants

        /// <summary>
        /// Each constant is a word offset into _data, from 0 to 349. Some slots have more than one
        /// name: evts_out1 and SPP_Flags are both 26, and SPP_state through loop_data reuse 0 to 5,
        /// so prog_hold shares 2 with SPP_tc_act.
        /// </summary>
        public const int
            SPP_tc_act = 2,
            SPP_tc_sp = 3,
            SPP_tc_po = 7,
            SPP_evts_act = 8,
            SPP_evts_sp = 9,
            SPP_evts_in = 10,
            G_hold_time = 14,
            SPP_Q_time = 15,
            SPP_total_rem_time = 16,
            SPP_Q_timer = 17,
            SPP_ID_num = 18,
            SPP_alarm_bits = 19,
            SPP_prog_num_st = 20,
            SPP_run_time = 21,
            SPP_soak_timer = 22,
            SPP_alarm_value = 23,

            evts_out1 = 26, SPP_Flags = 26,
            evts_out2 = 27, evts_in1 = 28, evts_sp1 = 29, evts_sp2 = 30,
            Q_TT_AL_SP = 37, Q_speed = 38, Q_T_setpt = 39,

            SPP_state = 0, load_TC_hold = 1, prog_hold = 2, run_number = 3, run_stepx2 = 4, loop_data = 5,
            dev_alm_act = 45, guar_flag = 46, guar_hold_flag = 47, bran_flag = 48, bran_true = 49,
            bran_false = 50, inq_res = 51,ramp_diff_t = 52,
            ramp_diff_c = 53, ramp_old = 54, ramp_timer_st = 55,
            ramp_tmr = 57, prog_stk_ptr = 59, prog_stk = 60, delay_timer = 76,
            lp_TO_timer = 77, high_alm_c = 78, high_alm_t = 79, low_alm_c = 80,
            low_alm_t = 81, low_PO_c = 82, low_PO_t = 83, high_PO_c = 84, high_PO_t = 85,
            wait_lim_c = 86, wait_lim_t = 87, tc_sp_old = 88, dummy_R0 = 89, Q_TC_flag = 90, Q_TC_SP = 91,
            TC_ZONE_FLAG = 92,
            load_TC_enable = 93, load_TC_Act = 94, load_TC_Act1 = 95, load_TC_alm_dly = 96,
            DEV_AL_dly_tmr = 97, hold_timer = 98, load_TC_flag = 99, load_TC_alarm = 100,
            load_TC_old_SP = 101, load_TC_alm_con = 102, load_TC_alm_tmr = 103,
            tc_up_flag = 104, GTDI_flag = 105, run_prog = 106,
            dummy_R1 = 206;

        /// <summary>
        /// These are declared long, so passing them to GetData or PutData needs an explicit cast to
        /// int.
        /// </summary>
        public const long
            Last_Soak_time = 216L, Last_Soak_timer = 218L;

        public const int
            time_evt_flag = 220,load_TC_state = 221, prog_alarm_TC_SP = 222, dummy_R7 = 223, prog_alarm_TC_HLB = 224,
            dummy_R8 = 225, GEN_AIR_SP = 226, GEN_GAS_SP = 227, GEN_FLOW_inst = 228,
            SPP_future_OP =229,
            ramp_end_flag = 239, wait_lim_LTC = 240, t60Px_scale = 241, dummy_R2 = 242,
            SPP_run_ID = 245, ID0_timer = 246, ID1_timer = 247, ID2_timer = 248, ID3_timer = 249,
            SPP_type = 250, dummy_R5 = 251, SPP_inst_TC = 252,
            SPP_inst_EVT = 253, q_inst = 254, q_events = 255,
            zone_map_t = 256, zone_off_t = 286, zone_def_off_t = 296, zone_chart_tc = 306,
            def_hold_time = 316, event_hold = 317, event_hold_pol = 318, hold_inst = 319,
            hold_PV_min = 320, hold_PV_max = 321,
            ER_Prog_No = 322, event_run = 323, event_reset = 324, dummy_R6 = 325,
            def_limit_t = 326, DEV_AL_dly = 327, ESP_name = 328, EVT_CLEAR = 338, Q_strt_evt = 339,
            Q_EVT_ST_old = 340, F_cond_minMV = 341, F_cond_maxMV = 342, F_cond_time = 343,
            F_cond_evts = 344, F_cond_state = 345, BD_Model = 346, def_limit_LTC = 347,
            SPP_inst_VAC = 348, SPP_index_ID = 349;

        #endregion
        #region Variables

        /// <summary>
        /// Its length of 500 sets both the number of words PutData copies and the valid index
        /// range, 0 to 499.
        /// </summary>
        private short[] _data = new short[500];

        #endregion
        #region Constructors

        public PROG24SLP()
        {
        }

        #endregion
        #region Methods

        public void PutData(short[] data)
        {
            // Copies exactly 500 words from index 0. A source shorter than 500 makes Array.Copy
            // throw, and words past index 499 are ignored.
            Array.Copy(data, _data, _data.Length);
        }

        public void PutData(short value, int idx)
        {
            // An out-of-range index, such as -1 or 500, is ignored and leaves the buffer
            // unchanged.
            if (idx < _data.Length && idx > -1)
            {
                _data[idx] = value;
            }
        }

        public short GetData(int idx)
        {
            if (idx < _data.Length && idx > -1)
            {
                return _data[idx];
            }
            // An out-of-range read returns 0, which a caller cannot tell apart from a stored zero.
            return 0;
        }

        #endregion
    }

}
