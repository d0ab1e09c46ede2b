/*
 * Supplies the control-panel side of this instrument driver. Small editor methods turn an index
 * into a prompt, a data word and a range, then pass them to the shared edit helpers or open
 * dialogs. They return DataPair lists of changes, or an empty list when a dialog handles the edit
 * itself. DisplayDataEx reads a controller's data array through mode and bit words and builds
 * labelled status rows: valves, gas readings, the quench timer, active events and alarms.
 * EditDataEx later uses the address stored in a row to pick its editor. BackupPoll and
 * DoNotRestore return fixed address lists for backup and restore.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Configurator;
using Editing_Forms = Configurator.Editing_Forms;
using Tuning = Configurator.Tuning;

namespace BrasaTec.Instrument
{
	public partial class BrasaTec9210 : InstrumentBase
	{
        #region Generic Editors
        /// <summary>
        /// Indexes 0 to 2 choose a loop assignment from a four-entry list. Any other index edits a
        /// signed number over the full short range. Either way the word edited is SL_RT_enable1 +
        /// idx, so idx 1 edits SL_RT_enable1 + 1.
        /// </summary>
        private List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            List<DataPair> lDp;
            List<string> list = new List<string>();

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    list.Add("Off");
                    list.Add("Loop 1");
                    list.Add("Loop 2");
                    list.Add("Loop 3");
                    // The -1 and 16 are passed through to EditList unchanged; the list order (Off,
                    // Loop 1, Loop 2, Loop 3) is what the user picks from.
                    lDp = _df.EditList(ref data, SL_RT_enable1 + idx, list, -1, 16);
                    break;
                default:
                    lDp = _df.EditNumber("Enter new offset value", SL_RT_enable1 + idx, 0, -32768, 32767);
                    break;
            }
            return lDp;
        }

        /// <summary>
        /// Each correction table sits IN1_DP words after the previous one, starting at 2440 (the
        /// same base that BackupPoll saves). For example, idx 2 gives offset 2440 + 2 * IN1_DP. The
        /// dialog's outcome is not reported back: the method always returns an empty list.
        /// </summary>
        private List<DataPair> EditTCCorrection(int idx, ref short[] data)
        {
            Editing_Forms.frmEditNumericDataPairList p_frm = new Editing_Forms.frmEditNumericDataPairList(Editing_Forms.frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            p_frm.Offset = 2440 + idx * IN1_DP;
            p_frm.ShowDialog();
            return new List<DataPair>();
        }

        private List<DataPair> EditTuningAssistant(int idx, ref short[] data, LoginLevel ll)
        {
            Tuning.frmTuningAssistant p_Tuner;

            // The poll map is cleared and refilled inside the lock, so the polling side never sees
            // a half-built list. It is then applied by UpdatePollmap before the tuner opens, which
            // keeps the PID_Data block polled while the dialog runs.
            lock (_pollmap)
            {
                _pollmap.Clear();
                _pollmap.Add(0);
                _pollmap.Add(100);
                _pollmap.Add(min_temp);
                _pollmap.Add(400);
                _pollmap.Add(IN1_value);
                _pollmap.Add(800);
                _pollmap.Add(PID_Data); // <- PID's
                _pollmap.Add(9300);
            }
            UpdatePollmap();
            p_Tuner = new Tuning.frmTuningAssistant(ref data, MY_ID);
            p_Tuner.ShowDialog();
            return new List<DataPair>();
        }

        /// <summary>
        /// Returns an empty list for unknown indexes, and also when a table dialog is cancelled.
        /// Node edits return whatever EditNumber produced.
        /// </summary>
        private List<DataPair> EditDF1Setup(int idx, ref short[] data)
        {
            List<DataPair> lDp = new List<DataPair>();
            List<string> list = new List<string>();
            frmEditNumber p_frmEdit;

            switch (idx)
            {
                case 0:
                    lDp = _df.EditNumber("Enter new node", PLCMyNode, 0, 0, 30000);
                    break;
                case 1:
                    lDp = _df.EditNumber("Enter new PLC node", PLCNode, 0, 0, 30000);
                    break;
                case 2:
                    // Cases 2 and 3 both edit the single word PLCTbl and differ only in the last
                    // two arguments (0..7 versus 8..15). The read and write table therefore share
                    // one word.
                    p_frmEdit = new frmEditNumber("Enter new read table", PLCTbl, 0, 255, 8, 0, 7);
                    if (p_frmEdit.ShowDialog() == DialogResult.OK)
                    {
                        // The DataPair carries the address and the new value as text, the same
                        // shape the other editors return.
                        lDp.Add(new DataPair(PLCTbl.ToString(), p_frmEdit.NewValue().ToString()));
                    }
                    break;
                case 3:
                    p_frmEdit = new frmEditNumber("Enter new write table", PLCTbl, 0, 255, 8, 8, 15);
                    if (p_frmEdit.ShowDialog() == DialogResult.OK)
                    {
                        lDp.Add(new DataPair(PLCTbl.ToString(), p_frmEdit.NewValue().ToString()));
                    }
                    break;
                case 4:
                    lDp = _df.EditNumber("Update PLC intermessage delay (50 - 5000 ms)", PLC_IMD_V, 0, Control_out, 5000);
                    break;
                default:
                    return new List<DataPair>();
            }
            return lDp;
        }

        private List<DataPair> EditGenericInstrumentSetup(int idx, ref short[] data)
        {
            // The map is rebuilt under the lock. It gets the standard blocks plus six blocks at
            // gen_list, gen_list + 100 … gen_list + 500, the same six that BackupPoll saves.
            lock (_pollmap)
            {
                StandardMap();
                for (int i = 0; i < 6; i++) { _pollmap.Add(gen_list + i * 100); }
            }

            // Indexes outside 0 to 2 open no dialog. Every path returns an empty list.
            switch (idx)
            {
                case 0:
                    Editing_Forms.Generics.frmGenericInstrumentSetup p_frm = new Configurator.Editing_Forms.Generics.frmGenericInstrumentSetup();
                    p_frm.ShowDialog();
                    break;
                case 1:
                    Editing_Forms.Generics.frmIPAddressTable p_ip = new Editing_Forms.Generics.frmIPAddressTable();
                    p_ip.ShowDialog();
                    break;
                case 2:
                    Editing_Forms.Generics.frmBlockWrite p_bw = new Editing_Forms.Generics.frmBlockWrite();
                    p_bw.ShowDialog();
                    break;
            }

            return new List<DataPair>();
        }

        private List<DataPair> EditDABias(int idx)
        {
            // The prompt embeds the number Control_out + idx * modeE followed by "% SP". The value
            // edited is DA_offset50 + idx, with precision argument 2 and limits -100 to 100.
            return _df.EditNumber("Enter new bias for " + (Control_out + idx * modeE).ToString() + "% SP",
                DA_offset50 + idx, 2, -100, 100);
        }

        private List<DataPair> EditInstrumentCalculations(int idx, ref short[] data)
        {
            List<DataPair> lDp = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    // Index 0 edits the enable word. Its upper limit is the value of BO_data.
                    return _df.EditNumber("Enter new offset value", Inst_calc_enable, 0, 0, BO_data);
                case 1: //Instrument calculations
                    // Sixteen read requests of 100 words each, starting at Inst_calc, are queued.
                    // frmWait runs them before the text is decoded from
                    // Global.I.ActiveDevice.data.
                    List<Editing_Forms.Request> l_r = new List<Configurator.Editing_Forms.Request>();
                    for (int i = 0; i < 16; i++)
                    {
                        l_r.Add(new Configurator.Editing_Forms.Request(Inst_calc + i * 100, 100));
                    }
                    Editing_Forms.frmWait p_frmWait = new Editing_Forms.frmWait(l_r);
                    p_frmWait.ShowDialog();
                    short[] lrShortArr = new short[16];
                    string[] lr = new string[Control_out];
                    int FirstActiveIndex = 0;
                    // Each line of text is 16 consecutive words, so line i starts at Inst_calc + i
                    // * 16. After the loop, FirstActiveIndex holds the highest index whose decoded
                    // text is non-empty, and 0 if none is.
                    for (int i = 0; i < 50; i++)
                    {
                        for (int j = 0; j < 16; j++)
                        {
                            lrShortArr[j] = Global.I.ActiveDevice.data[Inst_calc + i * 16 + j];
                        }

                        lr[i] = CharacterConverter.Convert(lrShortArr);
                        if (lr[i].Length > 0) FirstActiveIndex = i;
                    }

                    string[] lrToLoad = new string[FirstActiveIndex + 1];

                    for (int i = 0; i < lrToLoad.Length; i++)
                    {
                        lrToLoad[i] = lr[i];
                    }

                    InstrumentCalculation.Editor p_ICE = new InstrumentCalculation.Editor(lrToLoad, data[Inst_calc_enable]);
                    p_ICE.ShowDialog();

                    if (p_ICE.DialogResult == DialogResult.OK)
                    {
                        l_r.Clear();
                        List<short> l_txShorts = new List<short>();
                        // On OK, each edited line is encoded back into 16 words at its slot. The
                        // slots from lr.Length up to Control_out are then given zero-filled
                        // requests, so lines removed in the editor are blanked on the device.
                        lr = p_ICE.GetLines();

                        for (int i = 0; i < lr.Length; i++)
                        {
                            l_txShorts = CharacterConverter.Convert(lr[i], 16);
                            l_r.Add(new Configurator.Editing_Forms.Request(Inst_calc + i * 16, l_txShorts));
                        }

                        l_txShorts.Clear();
                        for (int i = 0; i < 16; i++)
                        {
                            l_txShorts.Add(0);
                        }

                        for (int i = lr.Length; i < Control_out; i++)
                        {
                            l_r.Add(new Editing_Forms.Request(Inst_calc + i * 16, l_txShorts));
                        }

                        p_frmWait = new Editing_Forms.frmWait(l_r);
                        p_frmWait.ShowDialog();
                    }
                    break;
            }
            return lDp;
        }
        #endregion

		/// <summary>
		/// The value comes straight from word 15 of the controller's data.
		/// </summary>
		public override short Degree(Controller c)
		{
			return c.data[15];
		}

        public override DataEx DisplayDataEx(Controller c)
        {
            DataEx ex = new DataEx();
            // Bits 0x1000, 0x2000, 0x4000 and 0x8000 of Nitrider_mode each enable one valve row,
            // formatted with that valve's decimal places. The third argument records the address,
            // which EditDataEx uses to open the matching valve editor.
            if ((c.data[Nitrider_mode] & 0x1000) != 0) ex.data_ex.Add(new DataPair(ValveGasType(0) + " - SP:" + _df.FormatData(c.data[VC_Setpoint1], GetValveDP(0)),
                                                                        _df.FormatData(c.data[VC_IN1_value], GetValveDP(0)), VC_IN1_value));
            if ((c.data[Nitrider_mode] & 0x2000) != 0) ex.data_ex.Add(new DataPair(ValveGasType(1) + " - SP:" + _df.FormatData(c.data[VC_Setpoint2], GetValveDP(1)),
                                                                        _df.FormatData(c.data[VC_IN2_value], GetValveDP(1)), VC_IN2_value));
            if ((c.data[Nitrider_mode] & 0x4000) != 0) ex.data_ex.Add(new DataPair(ValveGasType(2) + " - SP:" + _df.FormatData(c.data[VC_Setpoint3], GetValveDP(2)),
                                                                        _df.FormatData(c.data[VC_IN3_value], GetValveDP(2)), VC_IN3_value));
            if ((c.data[Nitrider_mode] & 0x8000) != 0) ex.data_ex.Add(new DataPair(ValveGasType(3) + " - SP:" + _df.FormatData(c.data[VC_Setpoint4], GetValveDP(3)),
                                                                        _df.FormatData(c.data[VC_IN4_value], GetValveDP(3)), VC_IN4_value));
            //H2
            if (c.data[248] > 0)
                ex.data_ex.Add( new DataPair("H2:", _df.FormatData(c.data[179], 2) + " %", 179) );
            else
                ex.data_ex.Add(new DataPair("H2:", "coms", 179));

            // O2 - defaults to standard O2 data
            if (c.data[258] != 0)
            {
                // Only two values of word 256 switch to the alternate O2 source. That source uses
                // word 1203 when it is non-zero and falls back to a ppm figure otherwise. Any
                // other value of word 256 shows O2_data as a percentage.
                if (c.data[256] == 271 || c.data[256] == 12)
                {
                    if (c.data[1203] != 0)
                        ex.data_ex.Add(new DataPair("O2:", _df.FormatData(c.data[1203], 1) + " %", 1203));
                    else
                    {
                        // Mantissa times a power of ten. For example, word 1201 = 25 and word 1202
                        // = -5 give 25 * 10^-1 = 2.50 ppm.
                        double lreal = c.data[1201] * Math.Pow(10, c.data[1202] + 4);
                        ex.data_ex.Add(new DataPair("O2:", lreal.ToString("0.00") + " ppm", 1201));
                    }
                }
                else
                    ex.data_ex.Add(new DataPair("O2:", _df.FormatData(c.data[O2_data], 1) + " %", O2_data));
            }

            // quench timer
            if (c.data[SPP_Q_timer] > 0)
            {
                // Both rows split the values by 60 into two two-digit fields. The remaining time
                // uses the timer minus one, so a timer of 125 shows "02:04". The EVT_CLEAR bit in
                // the active events chooses the "high" or "low" suffix.
                if ((c.data[SPP_evts_act] & EVT_CLEAR) != 0 )
                    ex.data_ex.Add(new DataPair("Quench Time: " + (c.data[SPP_Q_time] / 60).ToString("00") + ":" + (c.data[SPP_Q_time] % 60).ToString("00"),
                        "Remaining: " + ((c.data[SPP_Q_timer] - 1) / 60).ToString("00") + ":" + ((c.data[SPP_Q_timer] - 1) % 60).ToString("00") + " high", SPP_Q_timer));
                else
                    ex.data_ex.Add(new DataPair("Quench Time: " + (c.data[SPP_Q_time] / 60).ToString("00") + ":" + (c.data[SPP_Q_time] % 60).ToString("00"),
                        "Remaining: " + ((c.data[SPP_Q_timer] - 1) / 60).ToString("00") + ":" + ((c.data[SPP_Q_timer] - 1) % 60).ToString("00") + " low", SPP_Q_timer));
            }

            // The low 16 bits are scanned from bit 0 upward, and bit n maps to input name n. For
            // example, 0x0005 lists events 0 and 2. The scan stops when no set bits remain or the
            // name list runs out, so set bits beyond the list are never shown. An empty name falls
            // back to "Event n".
            int lrEvents = (c.data[SPP_evts_in] & 0xffff);
            int lr = 0;

            ex.input_events.Add(new DataPair("INPUTS", ""));
            while (lrEvents != 0 && lr < c.input_events.Count)
            {
                if ((lrEvents & 0x0001) == 0x0001)
                {
                    if (c.input_events.Count > lr)
                    {
                        if (c.input_events[lr].Length > 0)
                            ex.input_events.Add(new DataPair(c.input_events[lr] + " [" + lr.ToString() + "]", lr.ToString()));
                        else
                            ex.input_events.Add(new DataPair("Event " + lr.ToString(), lr.ToString()));
                    }
                    else
                        ex.input_events.Add(new DataPair("Event " + lr.ToString(), lr.ToString()));
                }
                lrEvents >>= 1;
                lr++;
            }

            // The same scan is applied to the active output events and their names.
            lrEvents = (c.data[SPP_evts_act] & 0xffff);
            lr = 0;

            ex.output_events.Add(new DataPair("OUTPUTS", ""));

            while (lrEvents != 0 && lr < c.output_events.Count)
            {
                if ((lrEvents & 0x0001) == 0x0001)
                {
                    if (c.output_events.Count > lr)
                    {
                        if (c.output_events[lr].Length > 0)
                            ex.output_events.Add(new DataPair(c.output_events[lr] + " [" + lr.ToString() + "]", lr.ToString()));
                        else
                            ex.output_events.Add(new DataPair("Event " + lr.ToString(), lr.ToString()));
                    }
                    else
                        ex.output_events.Add(new DataPair("Event " + lr.ToString(), lr.ToString()));
                }
                lrEvents >>= 1;
                lr++;
            }

            // User alarms - for analog input with alarms active
            if (c.data[6] == 9)
            {
                // When word 6 equals 9, each of the 16 bits of word 2011 adds the user alarm text
                // at index i + CC_SP_LL. The loop count, not the shifted value, bounds the scan.
                short lv_Alarm = c.data[2011];
                if (lv_Alarm != 0)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if ((lv_Alarm & 0x1) != 0)
                            ex.user_alarms.Add(new DataPair(c.user_alarm[i + CC_SP_LL], ""));
                        lv_Alarm >>= 1;
                    }
                }
            }

            // for 9210 - Analog input alarm reporting
            short lAlarm = c.data[Alarm_word];
            // Fixed messages for the listed bits of Alarm_word. Bits 0x0010 and 0x00E0 have no
            // message here.
            if (lAlarm != 0)
            {
                if ((lAlarm & 0x0001) != 0) ex.user_alarms.Add(new DataPair("Programmer alarm", ""));
                if ((lAlarm & 0x0002) != 0) ex.user_alarms.Add(new DataPair("Alarm 1", ""));
                if ((lAlarm & 0x0004) != 0) ex.user_alarms.Add(new DataPair("Alarm 2", ""));
                if ((lAlarm & 0x0008) != 0) ex.user_alarms.Add(new DataPair("Alarm 3", ""));
                if ((lAlarm & 0x0100) != 0) ex.user_alarms.Add(new DataPair("Internal system alarm", ""));
                if ((lAlarm & 0x0200) != 0) ex.user_alarms.Add(new DataPair("TC check 1 to 2 out of band", ""));
                if ((lAlarm & 0x0400) != 0) ex.user_alarms.Add(new DataPair("TC check 1 to 3 out of band", ""));
                if ((lAlarm & 0x0800) != 0) ex.user_alarms.Add(new DataPair("TC check 2 to 3 out of band", ""));
            }
            // Bit 0x0010 of the alarm word gates the six deviation messages, which are read bit by
            // bit from VF_alarm.
            if ((lAlarm & 0x0010) != 0)
            {
                if ((c.data[VF_alarm] & 0x0001) != 0) ex.user_alarms.Add(new DataPair("N2 deviation", ""));
                if ((c.data[VF_alarm] & 0x0002) != 0) ex.user_alarms.Add(new DataPair("NH3 deviation", ""));
                if ((c.data[VF_alarm] & 0x0004) != 0) ex.user_alarms.Add(new DataPair("D.A. deviation", ""));
                if ((c.data[VF_alarm] & 0x0008) != 0) ex.user_alarms.Add(new DataPair("Aux valve deviation", ""));
                if ((c.data[VF_alarm] & 0x0010) != 0) ex.user_alarms.Add(new DataPair("Backpressure deviation", ""));
                if ((c.data[VF_alarm] & 0x0020) != 0) ex.user_alarms.Add(new DataPair("PV deviation", ""));
            }
            return ex;
        }

        /// <summary>
        /// Copies 100 consecutive words starting at AIB_TC1 into a new list.
        /// </summary>
        public override List<short> AuxAnalogInputData(Controller c)
        {
            List<short> SubMap = new List<short>();
            for (int i = 0; i < 100; i++) SubMap.Add(c.data[AIB_TC1 + i]);
            return SubMap;
        }

        /// <summary>
        /// The stored value is treated as log10 of the reading times 1000, so data 2000 gives 10^2
        /// = 100. The unit code then picks the scaling, decimals and suffix, and unknown codes show
        /// the raw number.
        /// </summary>
        private string FormatVacUnits(short data, short units)
        {
            switch (units)
            {
                case 0:
                    return (Math.Pow(10, ((double)data / 1000.0))).ToString("0.0") + " t";
                case 1:
                    return (Math.Pow(10, (double)data / 1000.0) * 1000).ToString("0") + " µ";
                case 2:
                    return (Math.Pow(10, (double)data / 1000.0)).ToString("0") + " mb";
                case 3:
                    return (Math.Pow(10, (double)data / 1000.0)).ToString("0") + " b";
                case 4:
                    return (Math.Pow(10, (double)data / 1000.0)).ToString("0") + " p";
                case 5:
                    return (Math.Pow(10, (double)data / 1000.0)).ToString("0") + " kp";
                case 6:
                    return (Math.Pow(10, (double)data / 1000.0)).ToString("0") + " logt";
                case 7:
                    // Code 7 switches scale by magnitude. A reading below 1 (below 1000 after
                    // multiplying by 1000) shows in the µ form, and otherwise it shows in the t
                    // form. For example, data -500 gives about 0.316, which shows as "316 µ".
                    if (Math.Pow(10, (double)data / 1000.0) * 1000 < 1000)
                        return (Math.Pow(10, (double)data / 1000.0) * 1000).ToString("0") + " µ";
                    return (Math.Pow(10, (double)data / 1000.0)).ToString("0.0") + " t";
                default:
                    return (data).ToString();
            }
        }

        #region Editers
        /// <summary>
        /// Chooses the setpoint word and decimal places per loop from the mode bits in
        /// Nitrider_mode. Loops that are not enabled leave p_frmEdit null, so no dialog opens.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            frmEditNumber p_frmEdit = null;

            switch (loop)
            {
                case 1:
                    if ((data[Nitrider_mode] & 0x100) != 0)
                    {
                        // The comparison of word 0 with Probe_Imp_K chooses two decimals or one.
                        if (data[0] > Probe_Imp_K)
                        {
                            p_frmEdit = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 2, Inst_calc, -300);
                        }
                        else
                        {
                            p_frmEdit = new frmEditNumber("Edit Setpoint", SPP_pc_sp, 1, Inst_calc, -300);
                        }
                    }
                    break;
                case 2:
                    if ((data[Nitrider_mode] & 0x800) != 0)
                    {
                        // Word 4 equal to 4 gives one decimal. Every other case of loop 2,
                        // including mode bit 0x800 clear, edits with no decimals.
                        if (data[4] == 0x4)
                        {
                            p_frmEdit = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 1, Inst_calc, -300);
                        }
                        else
                        {
                            p_frmEdit = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 0, Inst_calc, -300);
                        }
                    }
                    else
                    {
                        p_frmEdit = new frmEditNumber("Edit Setpoint", SPP_tc_sp, 0, Inst_calc, -300);
                    }
                    break;
                case 3:
                    // Bits 9 and 10 of the mode word form a two-bit selector. Value 1 takes its
                    // decimals from Thrd_PV_DP and value 3 uses none; values 0 and 2 open nothing.
                    switch ((data[Nitrider_mode] & 0x600) >> 9)
                    {
                        case 0x01:
                            p_frmEdit = new frmEditNumber("Edit Setpoint", Thrd_Setpoint, data[Thrd_PV_DP], Inst_calc, -300);
                            break;
                        case 0x03:
                            p_frmEdit = new frmEditNumber("Edit Setpoint", Thrd_Setpoint, 0, Inst_calc, -300);
                            break;
                    }
                    break;
                case 4:
                    if ((data[Nitrider_mode] & 0x1000) != 0)
                    {
                        // The upper limit is the valve maximum divided by 10^decimals. For
                        // example, a maximum of 5000 with two decimals gives 50. The same pattern
                        // repeats for valves 2 to 4.
                        p_frmEdit = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint1, data[VC_disp_DP],
                            data[VC_max_valve1] / (int)Math.Pow(10, data[VC_disp_DP]), 0);
                    }
                    break;
                case 5:
                    if ((data[Nitrider_mode] & 0x2000) != 0)
                    {
                        p_frmEdit = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint2, data[VC_disp_DP],
                            data[VC_max_valve2] / (int)Math.Pow(10, data[VC_disp_DP]), 0);
                    }
                    break;
                case 6:
                    if ((data[Nitrider_mode] & 0x4000) != 0)
                    {
                        p_frmEdit = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint3, data[VC_disp_DP],
                            data[VC_max_valve3] / (int)Math.Pow(10, data[VC_disp_DP]), 0);
                    }
                    break;
                case 7:
                    if ((data[Nitrider_mode] & 0x8000) != 0)
                    {
                        p_frmEdit = new frmEditNumber("Edit Setpoint", VC_Tar_setpoint4, data[VC_disp_DP],
                            data[VC_max_valve4] / (int)Math.Pow(10, data[VC_disp_DP]), 0);
                    }
                    break;
            }
            if (p_frmEdit != null) p_frmEdit.ShowDialog();
        }

        public override void EditAutoManual(ref short[] data, int loop)
        {
            // Each loop's control words are five apart: loop 1 uses auto_man and loop 2 uses
            // auto_man + 5.
            int lr = (loop - 1) * 5;

            List<string> list = new List<string>();
            list.Add("manual");
            list.Add("auto");

            frmEditList p_frm = new frmEditList(ref data, auto_man + lr, -1, 0, list);
            p_frm.ShowDialog();
        }

        public override void EditOutput(ref short[] data, int loop)
        {
            int lr = (loop - 1) * 5;
            // The output is editable only while the loop's auto_man word is zero. Otherwise
            // nothing opens.
            if (data[auto_man + lr] == 0)
            {
                frmEditNumber p_frm = new frmEditNumber("Edit Output", Control_out + lr, 40.96, 100, -100);
                p_frm.ShowDialog();
            }
        }

        public override void EditDataEx(DataPair _dp)
        {
            frmEditNumber p_num = null;
            Editing_Forms.frmEditSoak p_soak = null;

            if( _dp.mb.Count > 0 )
            {
                // Dispatches on the first address stored by DisplayDataEx. Rows for the quench
                // timer and the four valves get editors, while rows such as H2 and O2 match no
                // case and open nothing.
                switch (_dp.mb[0])
                {
                    case SPP_Q_timer:
                        p_soak = new Configurator.Editing_Forms.frmEditSoak(Global.I.ActiveDevice.data[SPP_Q_timer], true);
                        break;


                    case VC_IN1_value:
                        // The limit is scaled like EditSetpoint's, but uses GetValveDP for this
                        // valve instead of the shared VC_disp_DP word.
                        p_num = new frmEditNumber("Edit " + ValveGasType(0) + " Valve", VC_Tar_setpoint1, GetValveDP(0),
                            Global.I.ActiveDevice.data[VC_max_valve1] / (int)Math.Pow(10, GetValveDP(0)));
                        break;


                    case VC_IN2_value:
                        p_num = new frmEditNumber("Edit " + ValveGasType(1) + " Valve", VC_Tar_setpoint2, GetValveDP(1),
                            Global.I.ActiveDevice.data[VC_max_valve2] / (int)Math.Pow(10, GetValveDP(1)));
                        break;


                    case VC_IN3_value:
                        p_num = new frmEditNumber("Edit " + ValveGasType(2) + " Valve", VC_Tar_setpoint3, GetValveDP(2),
                            Global.I.ActiveDevice.data[VC_max_valve3] / (int)Math.Pow(10, GetValveDP(2)));
                        break;


                    case VC_IN4_value:
                        p_num = new frmEditNumber("Edit " + ValveGasType(3) + " Valve", VC_Tar_setpoint4, GetValveDP(3),
                            Global.I.ActiveDevice.data[VC_max_valve4] / (int)Math.Pow(10, GetValveDP(3)));
                        break;
                }            
            }

            if (p_num != null)
                p_num.ShowDialog();
            else if (p_soak != null) p_soak.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Ten blocks at 0, 100 … 900 come first, followed by the named tables. The list ends with
        /// the six gen_list blocks that EditGenericInstrumentSetup also polls.
        /// </summary>
        public override List<int> BackupPoll()
        {
			List<int> l_Result = new List<int>();
			for (int j = 0; j < 0xA; j++) { l_Result.Add(j * 100); }
			l_Result.Add(PLC_EVTS_setpoint); // PLC events
			l_Result.Add(AIB_TC1); // Aux Analog
			l_Result.Add(2200);
			l_Result.Add(0xdac);
			l_Result.Add(Hi_time_EVT_sel); // High time event select
			l_Result.Add(PID_Data); // PID tables
			l_Result.Add(9300);
			l_Result.Add(Curve_Data); // Curve data
			l_Result.Add(2440);
			for (int i = 0; i < 6; i++) { l_Result.Add(gen_list + i * 100); }
			return l_Result;
        }

		/// <summary>
		/// Nine single addresses plus twelve consecutive ones from IP_addr, 21 entries in all.
		/// </summary>
		public override List<int> DoNotRestore()
		{
			List<int> list = new List<int>();
			list.Add(0xe);
			list.Add(0x5);
			list.Add(1);
			list.Add(3);
			list.Add(7);
			list.Add(6);
			list.Add(2);
			list.Add(4);
			list.Add(8);
			for (int k = 0; k < 12; k++) 
			{ 
				list.Add(IP_addr + k); 
			}

			return list;
		}
	}
}
