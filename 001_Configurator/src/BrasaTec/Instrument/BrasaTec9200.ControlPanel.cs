/*
 * Turns a controller's register array into control-panel rows and edit dialogs for this
 * instrument. DisplayDataEx reads a Controller's data array and fills a DataEx with display lines,
 * user alarms and active input/output event names. What it shows depends on the process-variable
 * type stored at BrasaTec_CTL_type and on bits of BrasaTec_CTL_flag2. The Edit* methods choose a
 * register address and numeric arguments for frmEditNumber, frmEditList or frmEditSoak and show
 * that dialog modally. BackupPoll, DoNotRestore and Backup list the register blocks to read for a
 * backup and the addresses to leave out on restore, and they label every backed-up value under
 * blue section headers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Configurator;
using Configurator.Editing_Forms;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9200 : InstrumentBase
    {
        #region Top Control Panel Functions
        /// <summary>
        /// Handles the instrument-calculation edits. Index 0 delegates to _df.EditNumber on
        /// Inst_calc_enable and returns its pairs. Index 1 reads the calculation text from the
        /// device, lets the user edit it, and writes it back, returning an empty list. Any other
        /// index returns an empty list.
        /// </summary>
        private List<DataPair> EditInstrumentCalculations(int idx, ref short[] data)
        {
            // Starts empty, so only the case 0 branch can hand rows back to the caller.
            List<DataPair> _value = new List<DataPair>();

            switch (idx)
            {
                case 0:
                    _value = _df.EditNumber("Enter new offset value", Inst_calc_enable, 0, 0, BO_data);
                    break;
                case 1:
                    // Sixteen requests of 100 registers each, starting at Inst_calc and stepping
                    // by 100.
                    List<Configurator.Editing_Forms.Request> get_calcs_in = new List<Configurator.Editing_Forms.Request>();
                    for (int i = 0; i < 16; i++)
                        get_calcs_in.Add(new Configurator.Editing_Forms.Request(Inst_calc + (i * 100), 100));
                    // The wait dialog is modal, so ActiveDevice.data is read below only after it
                    // closes.
                    Configurator.Editing_Forms.frmWait wait_calcs_in = new Configurator.Editing_Forms.frmWait(get_calcs_in);
                    wait_calcs_in.ShowDialog();

                    // Each calculation line is a 16-register block at Inst_calc + i*16, and there
                    // are Control_out lines in all.
                    short[] filter1 = new short[16];
                    string[] calc_strings = new string[Control_out];
                    int last_filled = 0;
                    for (int i = 0; i < Control_out; i++)
                    {
                        for (int j = 0; j < 16; j++)
                            filter1[j] = Configurator.Global.I.ActiveDevice.data[Inst_calc + (i * 16) + j];
                        // CharacterConverter turns the 16 registers of one block into a string.
                        calc_strings[i] = CharacterConverter.Convert(filter1);
                        if (calc_strings[i].Length > 0)
                            last_filled = i;
                    }
                    string[] actual_calcs_in = new string[last_filled + 1];
                    for (int i = 0; i < actual_calcs_in.Length; i++)
                        actual_calcs_in[i] = calc_strings[i];
                    // The editor also receives the current enable register data[Inst_calc_enable].
                    InstrumentCalculation.Editor calc_editor = new InstrumentCalculation.Editor(actual_calcs_in, data[Inst_calc_enable]);
                    calc_editor.ShowDialog();

                    // Only OK writes back. Cancelling leaves the device registers untouched.
                    if (calc_editor.DialogResult == DialogResult.OK)
                    {
                        // The same request list is reused, now to carry the values to send.
                        get_calcs_in.Clear();
                        List<short> tmp = new List<short>();
                        actual_calcs_in = calc_editor.GetLines();
                        for (int i = 0; i < actual_calcs_in.Length; i++)
                        {
                            // Each edited line is converted to 16 shorts and addressed to its
                            // block at Inst_calc + i*16.
                            tmp = CharacterConverter.Convert(actual_calcs_in[i], 16);
                            get_calcs_in.Add(new Configurator.Editing_Forms.Request(Inst_calc + (i * 16), tmp));
                        }
                        // Builds a block of 16 zeros.
                        tmp.Clear();
                        for (int i = 0; i < 16; i++)
                            tmp.Add(0);
                        // Every slot from the edited line count up to Control_out gets the zero
                        // block, so lines removed in the editor are blanked in the device instead
                        // of keeping old text.
                        for (int i = actual_calcs_in.Length; i < Control_out; i++)
                            get_calcs_in.Add(new Configurator.Editing_Forms.Request(Inst_calc + (i * 16), tmp));
                        // A second modal wait dialog runs the write requests.
                        wait_calcs_in = new Configurator.Editing_Forms.frmWait(get_calcs_in);
                        wait_calcs_in.ShowDialog();
                    }
                    break;
                default:
                    break;
            }
            return _value;
        }

        /// <summary>
        /// Returns the raw register at degree with no scaling.
        /// </summary>
        public override short Degree(Controller c)
        {
            return c.data[degree];
        }

        public override DataEx DisplayDataEx(Controller c)
        {
            // upper display lines
            DataEx upper = new DataEx();

            // actual is reused below, first as a clamped decimal-place count and then as computed
            // vacuum readings.
            double actual = 0;
            switch ((PVTType)c.data[BrasaTec_CTL_type])
            {
                // The carbon, ir_probe and carbon_dtc types share the CO factor row (teal) and a
                // probe row.
                case PVTType.carbon:
                case PVTType.ir_probe:
                case PVTType.carbon_dtc:
                    upper.data_ex.Add(new DataPair("CO Factor", c.data[CO_factor].ToString(), CO_factor, 0));
                    upper.data_ex[upper.data_ex.Count - 1].forecolor = Color.Teal;
                    // Probe millivolts are the Probe_MV register divided by modeE, shown beside
                    // the probe temperature register. This row passes 0 as its register.
                    upper.data_ex.Add(new DataPair("Probe mV: " + (c.data[Probe_MV] / modeE), "TC: " + c.data[Probe_temperature], 0, 0));
                    break;
                case PVTType.dewpoint:
                    upper.data_ex.Add(new DataPair("H Factor", c.data[H_factor].ToString(), H_factor, 0));
                    upper.data_ex[upper.data_ex.Count - 1].forecolor = Color.Blue;
                    break;
                // Each of the four valve channels is shown only when its bit (Bit13 to Bit16) is
                // set in BrasaTec_CTL_flag2.
                case PVTType.nitrider:
                    if ((c.data[BrasaTec_CTL_flag2] & Bit13) != 0)
                    {
                        // The channel's VC_IN1_DP register gives the decimal places for both
                        // setpoint and value. Values outside 0..3 fall back to 0, so 5 becomes 0
                        // and 2 stays 2.
                        actual = c.data[VC_IN1_DP];
                        if (actual < 0 || actual > 3)
                            actual = 0;
                        upper.data_ex.Add(new DataPair("N2 - SP:" + _df.FormatData(c.data[VC_Setpoint1], (short)actual), _df.FormatData(c.data[VC_IN1_lin_value], (short)actual) + " scfh", VC_IN1_lin_value, 0));
                    }
                    if ((c.data[BrasaTec_CTL_flag2] & Bit14) != 0)
                    {
                        actual = c.data[VC_IN2_DP];
                        if (actual < 0 || actual > 3)
                            actual = 0;
                        upper.data_ex.Add(new DataPair("NH3 - SP:" + _df.FormatData(c.data[VC_Setpoint2], (short)actual), _df.FormatData(c.data[VC_IN2_lin_value], (short)actual) + " scfh", VC_IN2_lin_value, 0));
                    }
                    if ((c.data[BrasaTec_CTL_flag2] & Bit15) != 0)
                    {
                        actual = c.data[VC_IN3_DP];
                        if (actual < 0 || actual > 3)
                            actual = 0;
                        upper.data_ex.Add(new DataPair("DA - SP:" + _df.FormatData(c.data[VC_Setpoint3], (short)actual), _df.FormatData(c.data[VC_IN3_lin_value], (short)actual) + " scfh", VC_IN3_lin_value, 0));
                    }
                    if ((c.data[BrasaTec_CTL_flag2] & Bit16) != 0)
                    {
                        actual = c.data[VC_IN4_DP];
                        if (actual < 0 || actual > 3)
                            actual = 0;
                        upper.data_ex.Add(new DataPair("Aux - SP:" + _df.FormatData(c.data[VC_Setpoint4], (short)actual), _df.FormatData(c.data[VC_IN4_lin_value], (short)actual) + " scfh", VC_IN4_lin_value, 0));
                    }
                    break;
                case PVTType.vacuum:
                    // In vacuum mode, Bit13 selects the gauge readout from registers 2002 and up.
                    // Without it the older single-value display below is used.
                    if ((c.data[BrasaTec_CTL_flag2] & Bit13) != 0)
                    {
                        // A zero VAC_com_stat shows a single comms error row instead of gauge
                        // rows.
                        if (c.data[VAC_com_stat] != 0)
                            for (int i = 0; i < 4; i++)
                            {
                                // Register 2015 + i holds gauge i's status. Status 84 shows torr,
                                // 85 shows µm, and any other status adds no row for that gauge.
                                short com_stat = c.data[2015 + i];
                                switch (com_stat)
                                {
                                    case 84:
                                        // The reading is a mantissa/exponent pair at 2002 + 2i and
                                        // 2003 + 2i, computed as mantissa / 100 × 10^exponent.
                                        // Example: 250 and -3 give 2.5e-3, which "e2" formats as
                                        // 2.50e-003.
                                        actual = c.data[2002 + i * 2] / 100.0 * Math.Pow(10.0, c.data[2003 + i * 2]);
                                        // The gauge label uses VacGauge on register 2010 + i, and
                                        // the row carries 2010 + i as its register.
                                        upper.data_ex.Add(new DataPair("Gauge " + ((int)i + 1).ToString() + "[" + VacGauge(c.data[2010 + i]) + "]", actual.ToString("e2") + "torr", 2010 + (int)i, 0));
                                        break;
                                    case 85:
                                        actual = c.data[2002 + i * 2] / 100.0 * Math.Pow(10.0, c.data[2003 + i * 2]);
                                        upper.data_ex.Add(new DataPair("Gauge " + ((int)i + 1).ToString() + "[" + VacGauge(c.data[2010 + i]) + "]", actual.ToString("e2") + "µm", 2010 + (int)i, 0));
                                        break;
                                    default:
                                        break;
                                }
                            }
                        else
                            upper.data_ex.Add(new DataPair("COMS to Televac bad", ""));
                    }
                    else // old vac displays
                    {
                        // When register 21 is below 16, IN2_value is shown raw.
                        if (c.data[21] < 16)
                            upper.data_ex.Add(new DataPair("Vac", c.data[IN2_value].ToString(), IN2_value, 0));
                        else
                        {
                            // Otherwise the value that BitrangeValue returns for bits 4 to 7 of
                            // BrasaTec_CTL_flag2 picks the scaling.
                            switch (_df.BitF.BitrangeValue(c.data[BrasaTec_CTL_flag2], 4, 7))
                            {
                                case 1:
                                    // IN2_value is a log value in thousandths. Example: 2000 gives
                                    // 10^2 = 100, shown as "100torr". 500 gives about 3.16, which
                                    // is under 10 and shown as "3.2torr".
                                    actual = Math.Pow(10.0, c.data[IN2_value] / 1000.0);
                                    if (actual < 10.0)
                                        upper.data_ex.Add(new DataPair("Vac", actual.ToString("0.0") + "torr", IN2_value, 0));
                                    else
                                        upper.data_ex.Add(new DataPair("Vac", actual.ToString("0") + "torr", IN2_value, 0));
                                    break;
                                case 2:
                                    // If register 180 is above 9999, register 179 is shown in
                                    // tenths of a torr. Example: 55 shows "5.5torr". At 100 and
                                    // above the decimal is dropped, so 760 shows "76torr".
                                    // Otherwise register 180 is shown directly in µm.
                                    if (c.data[180] > 9999)
                                    {
                                        if (c.data[179] < 100)
                                            upper.data_ex.Add(new DataPair("Vac", (c.data[179] / 10.0).ToString("0.0") + "torr", 179, 0));
                                        else
                                            upper.data_ex.Add(new DataPair("Vac", (c.data[179] / 10.0).ToString("0") + "torr", 179, 0));
                                    }
                                    else
                                        upper.data_ex.Add(new DataPair("Vac", c.data[180].ToString() + "µm", 180, 0));
                                    break;
                                default:
                                    // Any other scaling code falls back to register 180 in µm.
                                    upper.data_ex.Add(new DataPair("Vac", c.data[180].ToString() + "µm", 180, 0));
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // alarms
            short SPP_alarms = c.data[Alarm_word];
            // Each set bit of Alarm_word adds one named user alarm. A zero word skips every test.
            if (SPP_alarms != 0)
            {
                if ((SPP_alarms & (short)Bit1) != 0)
                    upper.user_alarms.Add(new DataPair("Programmer alarm", ""));
                if ((SPP_alarms & (short)Bit2) != 0)
                    upper.user_alarms.Add(new DataPair("Alarm 1", ""));
                if ((SPP_alarms & (short)Bit3) != 0)
                    upper.user_alarms.Add(new DataPair("Alarm 2", ""));
                if ((SPP_alarms & (short)Bit4) != 0)
                    upper.user_alarms.Add(new DataPair("Alarm 3", ""));
                if ((SPP_alarms & (short)Bit9) != 0)
                    upper.user_alarms.Add(new DataPair("Internal system alarm", ""));
                if ((SPP_alarms & (short)Bit10) != 0)
                    upper.user_alarms.Add(new DataPair("TC check 1 to 2 out of band", ""));
                if ((SPP_alarms & (short)Bit11) != 0)
                    upper.user_alarms.Add(new DataPair("TC check 1 to 3 out of band", ""));
                // The last check masks with AIB_TC_ext1_T5 rather than a BitN constant.
                if ((SPP_alarms & AIB_TC_ext1_T5) != 0)
                    upper.user_alarms.Add(new DataPair("TC check 2 to 3 out of band", ""));
            }

            // run timer
            if (c.data[SPP_Q_timer] > 0)
            {
                // The quench row appears only while SPP_Q_timer is positive. Both times are split
                // with / and % by Thrd_Control_out into two-digit fields. Remaining time uses
                // SPP_Q_timer - 1, so a timer of 1 shows 00:00. The BO_interval bit of the active
                // output events picks the "high" or "low" suffix.
                if ((c.data[SPP_evts_act] & BO_interval) != 0)
                    upper.data_ex.Add(new DataPair(
                        "Quench Time: " + (c.data[SPP_Q_time] / Thrd_Control_out).ToString("00") + ":" + (c.data[SPP_Q_time] % Thrd_Control_out).ToString("00"),
                        "Remaining: " + ((c.data[SPP_Q_timer] - 1) / Thrd_Control_out).ToString("00") + ":" + ((c.data[SPP_Q_timer] - 1) % Thrd_Control_out).ToString("00") + " high",
                        SPP_Q_timer, 0));
                else
                    upper.data_ex.Add(new DataPair(
                        "Quench Time: " + (c.data[SPP_Q_time] / Thrd_Control_out).ToString("00") + ":" + (c.data[SPP_Q_time] % Thrd_Control_out).ToString("00"),
                        "Remaining: " + ((c.data[SPP_Q_timer] - 1) / Thrd_Control_out).ToString("00") + ":" + ((c.data[SPP_Q_timer] - 1) % Thrd_Control_out).ToString("00") + " low",
                        SPP_Q_timer, 0));
            }

            // inputs evts active
            int evts = c.data[SPP_evts_in] & 0xFFFF;
            // The short is masked to its 16 bits so that a set bit 15 yields a positive int that
            // shifts down to zero. A sign-extended negative value would never reach zero.
            int i1 = 0;
            // The INPUTS header row is added even when no input event is active.
            upper.input_events.Add(new DataPair("INPUTS", ""));
            // Walks the bits from bit 0 upward and stops at the last set bit or at the end of
            // c.input_events. Example: evts = 0b101 lists events 0 and 2, each under its
            // configured name with "[n]" appended, or as "Event n" if the name is empty.
            while (evts != 0 && i1 < c.input_events.Count)
            {
                if ((evts & 1) == 1)
                {
                    if (c.input_events.Count > i1)
                    {
                        if (c.input_events[i1].Length > 0)
                            upper.input_events.Add(new DataPair(c.input_events[i1] + " [" + i1.ToString() + "]", i1.ToString()));
                        else
                            upper.input_events.Add(new DataPair("Event " + i1.ToString(), i1.ToString()));
                    }
                    else
                        upper.input_events.Add(new DataPair("Event " + i1.ToString(), i1.ToString()));
                }
                // Shifting and counting stay in step, so i1 is the bit number of the bit being
                // tested.
                evts >>= 1;
                i1++;
            }

            // outputs evts active
            evts = c.data[SPP_evts_act] & 0xFFFF;
            // Same bit walk as the inputs, applied to SPP_evts_act and c.output_events.
            i1 = 0;
            upper.output_events.Add(new DataPair("OUTPUTS", ""));
            while (evts != 0 && i1 < c.output_events.Count)
            {
                if ((evts & 1) == 1)
                {
                    if (c.output_events.Count > i1)
                    {
                        if (c.output_events[i1].Length > 0)
                            upper.output_events.Add(new DataPair(c.output_events[i1] + " [" + i1.ToString() + "]", i1.ToString()));
                        else
                            upper.output_events.Add(new DataPair("Event " + i1.ToString(), i1.ToString()));
                    }
                    else
                        upper.output_events.Add(new DataPair("Event " + i1.ToString(), i1.ToString()));
                }
                evts >>= 1;
                i1++;
            }

            // ML PLC alarms
            switch ((PVTType)c.data[BrasaTec_CTL_type])
            {
                case PVTType.nitrider:
                    // PLC alarms are read only for nitrider controllers whose register 6 holds 9.
                    if (c.data[6] == 9)
                    {
                        int plc_alm = c.data[ML_PLC_alm];
                        // Each set bit among the low 16 of ML_PLC_alm adds the user alarm text at
                        // index i + CC_SP_LL. The fixed count of 16 ends the loop whatever the
                        // sign of the register.
                        if (plc_alm != 0)
                            for (int i = 0; i < 16; i++)
                            {
                                if ((plc_alm & 1) != 0)
                                    upper.user_alarms.Add(new DataPair(c.user_alarm[i + CC_SP_LL], ""));
                                plc_alm >>= 1;
                            }
                    }
                    break;
                default:
                    break;
            }

            return upper;
        }
        #endregion

        /// <summary>
        /// Copies 100 consecutive registers starting at BrasaTec_ai, always in register order.
        /// </summary>
        public override List<short> AuxAnalogInputData(Controller c)
        {
            List<short> aux_AI_data = new List<short>();
            // c.data must reach BrasaTec_ai + 99, or the indexing throws.
            for (int i = 0; i < 100; i++)
                aux_AI_data.Add(c.data[BrasaTec_ai + i]);
            return aux_AI_data;
        }

        #region Right Side Control Panel Functions
        /// <summary>
        /// Chooses the setpoint register and editor arguments from the PV type and the loop number
        /// (1-based). An unmatched type or loop leaves editsp null and nothing opens.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            frmEditNumber editsp = null;

            switch ((PVTType)data[BrasaTec_CTL_type])
            {
                // For these probe types loop 1 passes 2 and Alarm2_Setpt to the editor, while
                // loops 2 and 3 use the 0, Inst_calc, -300 arguments seen in most other cases.
                case PVTType.carbon:
                case PVTType.ir_probe:
                case PVTType.carbon_dtc:
                    switch (loop)
                    {
                        case 1:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 2, Alarm2_Setpt);
                            break;
                        case 2:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 0, Inst_calc, -300);
                            break;
                        case 3:
                            editsp = new frmEditNumber("Edit Setpoint", Thrd_Setpoint, 0, Inst_calc, -300);
                            break;
                        default:
                            break;
                    }
                    break;
                case PVTType.oxygen:
                    switch (loop)
                    {
                        case 1:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 1, 400);
                            break;
                        case 2:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 0, Inst_calc, -300);
                            break;
                        default:
                            break;
                    }
                    break;
                case PVTType.nitrider:
                    switch (loop)
                    {
                        case 1:
                            // Nitrider loop 1 can be edited only when Bit9 of BrasaTec_CTL_flag2
                            // is set.
                            if ((data[BrasaTec_CTL_flag2] & Bit9) != 0)
                                editsp = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 1, Inst_calc, -300);
                            break;
                        case 2:
                            // Loop 2 edits SPP_pc_sp when the AIB_TC_ext1_T5 mask matches the
                            // flags and Sec_Setpoint otherwise.
                            if ((data[BrasaTec_CTL_flag2] & AIB_TC_ext1_T5) != 0)
                                editsp = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 1, Inst_calc, -300);
                            else
                                editsp = new frmEditNumber("Edit Setpoint", Sec_Setpoint, 0, Inst_calc, -300);
                            break;
                        case 3:
                            // num is the flag bits under Bit10 | Bit11, shifted right by 9. Only
                            // results 1 and 3 open an editor, and result 1 takes its third
                            // argument from Thrd_PV_DP.
                            int num = (((int)(data[BrasaTec_CTL_flag2] & (Bit10 | Bit11)) >> 9));
                            switch (num)
                            {
                                case 1:
                                    editsp = new frmEditNumber("Edit Setpoint", Thrd_Setpoint, data[Thrd_PV_DP], Inst_calc, -300);
                                    break;
                                case 3:
                                    editsp = new frmEditNumber("Edit Setpoint", Thrd_Setpoint, 0, Inst_calc, -300);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case 4:
                            if ((data[BrasaTec_CTL_flag2] & Bit13) != 0)
                                editsp = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint1, data[VC_IN1_DP], data[VC_max_valve1] / (int)Math.Pow(10, data[VC_IN1_DP]), 0);
                            break;
                        case 5:
                            if ((data[BrasaTec_CTL_flag2] & Bit14) != 0)
                                editsp = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint2, data[VC_IN2_DP], data[VC_max_valve2] / (int)Math.Pow(10, data[VC_IN2_DP]), 0);
                            break;
                        case 6:
                            if ((data[BrasaTec_CTL_flag2] & Bit15) != 0)
                                editsp = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint3, data[VC_IN3_DP], data[VC_max_valve3] / (int)Math.Pow(10, data[VC_IN3_DP]), 0);
                            break;
                        case 7:
                            if ((data[BrasaTec_CTL_flag2] & Bit16) != 0)
                                editsp = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint4, data[VC_IN4_DP], data[VC_max_valve4] / (int)Math.Pow(10, data[VC_IN4_DP]), 0);
                            break;
                        default:
                            break;
                    }
                    break;
                case PVTType.millivolts:
                case PVTType.dewpoint:
                    switch (loop)
                    {
                        case 1:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 0, Inst_calc, -300);
                            break;
                        case 2:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 0, Inst_calc, -300);
                            break;
                        default:
                            break;
                    }
                    break;
                case PVTType.vacuum:
                    switch (loop)
                    {
                        case 1:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 0, Inst_calc, -300);
                            break;
                        case 2:
                            // Vacuum loop 2 passes 32000 where the other cases pass Inst_calc.
                            editsp = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 0, 32000, -300);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    switch (loop)
                    {
                        case 1:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 0, Inst_calc, -300);
                            break;
                        case 2:
                            editsp = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 0, Inst_calc, -300);
                            break;
                        case 3:
                            editsp = new frmEditNumber("Edit Setpoint", Thrd_Setpoint, 0, Inst_calc, -300);
                            break;
                        default:
                            break;
                    }
                    break;
            }
            if (editsp != null)
                editsp.ShowDialog();
        }

        public override void EditAutoManual(ref short[] data, int loop)
        {
            // Each loop's registers sit 5 apart, so loop 1 uses auto_man and loop 2 uses auto_man
            // + 5.
            int add = (loop - 1) * 5;
            List<string> list = new List<string>();
            // List order fixes the stored values: "manual" is index 0 and "auto" is index 1.
            list.Add("manual");
            list.Add("auto");
            frmEditList educh = new frmEditList(ref data, auto_man + add, -1, 0, list);
            educh.ShowDialog();
        }

        public override void EditOutput(ref short[] data, int loop)
        {
            int add = (loop - 1) * 5;
            // The output can be edited only while that loop's auto_man register is 0, which is
            // "manual" in the list above. In auto, the call does nothing.
            if (data[auto_man + add] == 0)
            {
                // The output register also uses the 5-register stride from Control_out.
                frmEditNumber editout = new frmEditNumber("Edit Output", Control_out + add, 40.95, 100, -100);
                editout.ShowDialog();
            }
        }
        #endregion

        #region Dataex and Events Edits
        public override void EditDataEx(DataPair _dp)
        {
            frmEditNumber edit_number = null;
            frmEditSoak edit_soak = null;
            // An empty mb list opens nothing. Otherwise the first register number picks the
            // editor.
            if (_dp.mb.Count > 0)
                switch (_dp.mb[0])
                {
                    case 117:
                        // The soak editor opens on the current SPP_Q_timer value from the active
                        // device.
                        edit_soak = new frmEditSoak(Configurator.Global.I.ActiveDevice.data[SPP_Q_timer], true);
                        break;
                    case 142:
                        edit_number = new frmEditNumber("Edit CO Factor", CO_factor, 0, Inst_calc, -300);
                        break;
                    case 143:
                        edit_number = new frmEditNumber("Edit H Factor", H_factor, 0, Inst_calc, -300);
                        break;
                    case 1630:
                        // Valve editors compute their limit the same way as loops 4 to 7 in
                        // EditSetpoint, but they omit the last argument used there.
                        edit_number = new frmEditNumber("Edit N2 Valve", VC_Tar_setpoint1, Configurator.Global.I.ActiveDevice.data[VC_IN1_DP], Configurator.Global.I.ActiveDevice.data[VC_max_valve1] / (int)Math.Pow(10, Configurator.Global.I.ActiveDevice.data[VC_IN1_DP]));
                        break;
                    case 1631:
                        edit_number = new frmEditNumber("Edit NH3 Valve", VC_Tar_setpoint2, Configurator.Global.I.ActiveDevice.data[VC_IN2_DP], Configurator.Global.I.ActiveDevice.data[VC_max_valve2] / (int)Math.Pow(10, Configurator.Global.I.ActiveDevice.data[VC_IN2_DP]));
                        break;
                    case 1632:
                        edit_number = new frmEditNumber("Edit DA Valve", VC_Tar_setpoint3, Configurator.Global.I.ActiveDevice.data[VC_IN3_DP], Configurator.Global.I.ActiveDevice.data[VC_max_valve3] / (int)Math.Pow(10, Configurator.Global.I.ActiveDevice.data[VC_IN3_DP]));
                        break;
                    case 1633:
                        edit_number = new frmEditNumber("Edit Aux Valve", VC_Tar_setpoint4, Configurator.Global.I.ActiveDevice.data[VC_IN4_DP], Configurator.Global.I.ActiveDevice.data[VC_max_valve4] / (int)Math.Pow(10, Configurator.Global.I.ActiveDevice.data[VC_IN4_DP]));
                        break;
                    default:
                        break;
                }

            // At most one of the two editors is created, so at most one dialog opens.
            if (edit_number != null)
                edit_number.ShowDialog();
            else if (edit_soak != null)
                edit_soak.ShowDialog();
        }
        #endregion

        /// <summary>
        /// pass in the values to poll in each group
        /// </summary>
        /// <returns></returns>
        public override List<int> BackupPoll()
        {
            List<int> mb = new List<int>();
            // Block i starts at register i*100, for modeE blocks.
            for (int i = 0; i < modeE; i++)
                mb.Add(i * 100);
            // Extra start addresses follow for the valve outputs, analog inputs, calibration, DAC,
            // curve data and the correction curves at 2040 that Backup labels.
            mb.Add(VC_Output0);
            mb.Add(BrasaTec_ai);
            mb.Add(Cal_back);
            mb.Add(DAC_addr);
            mb.Add(9100);
            mb.Add(9200);
            mb.Add(9300);
            mb.Add(Curve_Data);
            mb.Add(2040);
            return mb;
        }

        /// <summary>
        /// Used to not restore device specific values
        /// </summary>
        /// <returns></returns>
        public override List<int> DoNotRestore()
        {
            List<int> mb = new List<int>();
            // The excluded addresses are our_addr, registers 1 through 8, and the twelve registers
            // from IP_addr to IP_addr + 11.
            mb.Add(our_addr);
            mb.Add(5);
            mb.Add(1);
            mb.Add(3);
            mb.Add(7);
            mb.Add(6);
            mb.Add(2);
            mb.Add(4);
            mb.Add(8);
            for (int i = 0; i < 12; i++)
                mb.Add(IP_addr + i); // ip address
            return mb;
        }

        /// <summary>
        /// Receives all the data locations for display to be backed up
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> _backup = new List<DataPair>();

            // Every section is a header DataPair with an empty value and Color.Blue, followed by
            // its items. The order of these calls is the order of the backup list.
            AddToList(ref _backup, new DataPair("Revision", "", Color.Blue));
            // Revision is data[0] / 100 with two decimals, so 215 shows "2.15". The raw value is
            // kept alongside with register 0.
            AddToList(ref _backup, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100.0).ToString("0.00"), 0, data[0]));
            AddToList(ref _backup, new DataPair("Probe Setup", "", Color.Blue));
            AddToList(ref _backup, ProbeSetup(ref data));
            // Sections repeated per unit (PID loops, zones, alarms, inputs, outputs, valves,
            // curves, alternate PIDs, analog inputs) pass a 0-based index to their builder and
            // label it 1-based.
            for (int i = 0; i < 3; i++)
            {
                AddToList(ref _backup, new DataPair("PID Loop " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _backup, PIDSetup(ref data, i));
            }
            AddToList(ref _backup, new DataPair("Event Run Program Setup", "", Color.Blue));
            AddToList(ref _backup, EventRunProgramSetup(ref data));
            AddToList(ref _backup, new DataPair("Load TC Setup", "", Color.Blue));
            AddToList(ref _backup, LoadTCSetup(ref data));
            AddToList(ref _backup, new DataPair("Port Setup", "", Color.Blue));
            AddToList(ref _backup, PortSetup(ref data));
            AddToList(ref _backup, new DataPair("Slave Instrument Setup", "", Color.Blue));
            AddToList(ref _backup, InstrumentSetup(ref data));
            for (int i = 0; i < 5; i++)
            {
                AddToList(ref _backup, new DataPair("Zone " + (i + 1).ToString() + " Assignment", "", Color.Blue));
                AddToList(ref _backup, ZoneAssignment(ref data, i));
            }
            AddToList(ref _backup, new DataPair("Furnace Setup", "", Color.Blue));
            AddToList(ref _backup, FurnaceSetup(ref data));
            AddToList(ref _backup, new DataPair("Wait Limits", "", Color.Blue));
            AddToList(ref _backup, WaitLimits(ref data));
            AddToList(ref _backup, new DataPair("Furnace Name", "", Color.Blue));
            AddToList(ref _backup, FurnaceName(ref data));
            for (int i = 0; i < 3; i++)
            {
                AddToList(ref _backup, new DataPair("Alarm " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _backup, AlarmSetup(ref data, i));
            }
            AddToList(ref _backup, new DataPair("Thermocouple Check", "", Color.Blue));
            // Thermocouple Check reuses AlarmSetup with index 3, the block after the three alarm
            // sections above.
            AddToList(ref _backup, AlarmSetup(ref data, 3));
            AddToList(ref _backup, new DataPair("Relay Assignments", "", Color.Blue));
            AddToList(ref _backup, RelayAssignment(ref data));
            AddToList(ref _backup, new DataPair("Relay Setpoints", "", Color.Blue));
            AddToList(ref _backup, RelaySetpoints(ref data));
            for (int i = 0; i < 3; i++)
            {
                AddToList(ref _backup, new DataPair("Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _backup, InputSetup(ref data, i));
            }

            // output select
            if (data[0] > AOut5_rng)
                for (int i = 0; i < 6; i++)
                {
                    // A revision in data[0] above AOut5_rng lists six output sections. Otherwise
                    // only two are listed.
                    AddToList(ref _backup, new DataPair("Output " + (i + 1).ToString() + " Setup", "", Color.Blue));
                    AddToList(ref _backup, OutputSetup(ref data, i));
                }
            else
                for (int i = 0; i < 2; i++)
                {
                    AddToList(ref _backup, new DataPair("Output " + (i + 1).ToString() + " Setup", "", Color.Blue));
                    AddToList(ref _backup, OutputSetup(ref data, i));
                }

            AddToList(ref _backup, new DataPair("Passcodes", "", Color.Blue));
            AddToList(ref _backup, Passcode(ref data));
            AddToList(ref _backup, new DataPair("IP Address", "", Color.Blue));
            AddToList(ref _backup, IPAddress(ref data));
            AddToList(ref _backup, new DataPair("Event Control", "", Color.Blue));
            AddToList(ref _backup, EventControl(ref data));
            for (int i = 0; i < 4; i++)
            {
                AddToList(ref _backup, new DataPair("Valve " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _backup, ValveSetup(ref data, i));
            }
            for (int i = 0; i < 4; i++)
            {
                AddToList(ref _backup, new DataPair("Valve " + (i + 1).ToString() + " Input", "", Color.Blue));
                AddToList(ref _backup, ValveInputs(ref data, i));
            }
            AddToList(ref _backup, new DataPair("Menu Security", "", Color.Blue));
            AddToList(ref _backup, MenuSecurity(ref data));
            for (int i = 0; i < 5; i++) // Curve Entry
            {
                AddToList(ref _backup, new DataPair("Curve " + (i + 1).ToString() + " Entry", "", Color.Blue));
                AddToList(ref _backup, CurveEntry(ref data, i));
            }
            for (int i = 0; i < 25; i++) // Alternate PID
            {
                AddToList(ref _backup, new DataPair("Alternate PID " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _backup, AlternatePID(ref data, i));
            }
            for (int i = 0; i < 8; i++) // Analog Input Setup
            {
                AddToList(ref _backup, new DataPair("Analog Input " + (i + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref _backup, AISetup(ref data, i));
            }
            AddToList(ref _backup, new DataPair("ADAM Offset", "", Color.Blue));
            AddToList(ref _backup, ADAMOffset(ref data));
            AddToList(ref _backup, new DataPair("Auxiliary Setpoint Configuration", "", Color.Blue));
            AddToList(ref _backup, AuxSPConfig(ref data));

            // TCE Correction
            int add = 0;
            AddToList(ref _backup, new DataPair("TC Extension Correction Curves", "", Color.Blue));
            // For 3 curves and modeE points, each point is a register pair at 2040 + curve*20 +
            // point*2: temperature with 0 decimals, then offset with 3 decimals. Example: curve
            // index 1, point index 2 gives 2064 for temperature and 2065 for offset.
            for (int curve = 0; curve < 3; curve++)
                for (int point = 0; point < modeE; point++)
                {
                    add = 2040 + curve * 20 + point * 2;
                    AddToList(ref _backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Temp", _df.FormatData(data[add], (short)0), add, data[add]));
                    AddToList(ref _backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Offset", _df.FormatData(data[add + 1], (short)3), add + 1, data[add + 1]));
                }
            AddToList(ref _backup, new DataPair("DF1 Configuration", "", Color.Blue));
            AddToList(ref _backup, DF1Setup(ref data));

            // Ain Cal Curves
            AddToList(ref _backup, new DataPair("Analog Input Correction Curves", "", Color.Blue));
            for (int curve = 0; curve < 3; curve++)
                for (int point = 0; point < modeE; point++)
                {
                    // Same pair layout as above, starting from TC_CORR1_T1.
                    add = TC_CORR1_T1 + curve * 20 + point * 2;
                    AddToList(ref _backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Temp", _df.FormatData(data[add], (short)0), add, data[add]));
                    AddToList(ref _backup, new DataPair("Curve " + (curve + 1).ToString() + ": Point " + (point + 1).ToString() + " Offset", _df.FormatData(data[add + 1], (short)3), add + 1, data[add + 1]));
                }

            return _backup;
        }

        /// <summary>
        /// Helper method for easier backup
        /// </summary>
        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            // Appends the items in order, so a section's rows stay directly after its header.
            foreach (DataPair dp in add)
                receive.Add(dp);
        }

        /// <summary>
        /// Helper method for easier backup
        /// </summary>
        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            // Appends one pair. Used for the section headers and single values.
            receive.Add(add);
        }
    }
}
