/*
 * Turns one controller's register image into display rows, edit dialogs and backup listings.
 * DisplayDataEx first calls VacBase on register 0, then builds rows for one vacuum gauge reading
 * and its relay setpoints, the quench timer, active input and output event bits, and alarm and
 * hold flags. The formatting helpers convert a register's log-scaled value to a pressure string.
 * _rt_gauge_idx is shared state: DisplayDataEx picks the first enabled gauge when it is negative,
 * and EditDataEx moves it to the next enabled gauge, so selecting the gauge row cycles the
 * displayed gauge. BackupPoll and DoNotRestore list register addresses, and Backup emits labelled
 * sections of register values, each under a blue header row.
 */
using System;
using System.Collections.Generic;
using Configurator.Editing_Forms;
using Configurator;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9220 : InstrumentBase
    {
        /// <summary>
        /// Rows go into separate lists of the returned DataEx: data_ex for gauge, relay and quench
        /// rows; input_events and output_events for set event bits; user_alarms for alarm and hold
        /// flags.
        /// </summary>
        public override DataEx DisplayDataEx(Controller c)
        {
            DataEx dataEx = new DataEx();
            int offset = 0;

            VacBase(c.data[0]);

            // The display gauge is chosen only while _rt_gauge_idx is negative. After that it
            // stays fixed until EditDataEx changes it, even if the chosen gauge is later disabled.
            if (_rt_gauge_idx < 0)
            {
                // Each gauge's block is 100 registers further on. For example, gauge 2 has offset
                // 200, so its enable flag is VAC_enable + 200. If none of the four is enabled,
                // _rt_gauge_idx stays negative and no gauge rows are added.
                for (int gauge = 0; gauge < 4; gauge++)
                {
                    offset = 100 * gauge;
                    if (c.data[(int)VAC_enable + offset] != 0)
                    {
                        _rt_gauge_idx = gauge;
                        break;
                    }
                }
            }

            if (_rt_gauge_idx > -1)
            {
                offset = 100 * _rt_gauge_idx;
                // The chosen gauge is checked again on every call, so a disabled gauge shows
                // nothing instead of a stale reading.
                if (c.data[(int)VAC_enable + offset] != 0)
                {
                    // The reading is replaced by "bad" only when all three conditions hold
                    // together: Tele_com_stat below 1, bit 0x1000 of register 13 set, and modeA
                    // equal to 7. The row stays keyed to the gauge's Log_Torr register.
                    if ((c.data[(int)Tele_com_stat] < 1) && ((c.data[13] & 0x1000) != 0) && (c.data[(int)modeA] == 7))
                        dataEx.data_ex.Add(new DataPair("Televac coms", "bad", (int)Log_Torr_1 + _rt_gauge_idx * 5, c.data[(int)Log_Torr_1 + _rt_gauge_idx * 5]));
                    else
                    {
                        // The register at VAC_enable + 38 in the gauge's block selects the display
                        // format. Cases 2 and 3 read registers at a stride of 5 per gauge from 180
                        // and mBars_1 instead of from Log_Torr_1, and values outside 0–5 fall back
                        // to the same form as case 2.
                        switch (c.data[(int)VAC_enable + 38 + offset])
                        {
                            case 0:
                                // Case 0 always uses the log formula and ignores the two registers
                                // after Log_Torr, unlike case 1.
                                dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), ForceFormatLogTorr(ref c.data, (int)Log_Torr_1 + _rt_gauge_idx * 5), (int)Log_Torr_1 + _rt_gauge_idx * 5, c.data[(int)Log_Torr_1 + _rt_gauge_idx * 5]));
                                break;
                            case 1:
                                dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), FormatLogTorrVacuum(ref c.data, (int)Log_Torr_1 + _rt_gauge_idx * 5), (int)Log_Torr_1 + _rt_gauge_idx * 5, c.data[(int)Log_Torr_1 + _rt_gauge_idx * 5]));
                                break;
                            case 2:
                                dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), c.data[180 + _rt_gauge_idx * 5].ToString() + " µ", 180 + _rt_gauge_idx * 5, c.data[180 + _rt_gauge_idx * 5]));
                                break;
                            case 3:
                                dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), c.data[(int)mBars_1 + _rt_gauge_idx * 5].ToString() + " mB", (int)mBars_1 + _rt_gauge_idx * 5, c.data[(int)mBars_1 + _rt_gauge_idx * 5]));
                                break;
                            case 4:
                                dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), c.data[(int)Pascals_1 + _rt_gauge_idx * 5].ToString() + " pas", (int)Pascals_1 + _rt_gauge_idx * 5, c.data[(int)Pascals_1 + _rt_gauge_idx * 5]));
                                break;
                            case 5:
                                // Case 5 picks its form by size. For example, raw -4000 gives
                                // 10^-4 torr, and ×1000 is 0.1, which is not below 0.095, so the
                                // row shows "0.100 µ". Raw -5000 gives 0.01 after scaling, so
                                // FormatLogTorrVacuum is used instead.
                                double gauge_torr = LogTorrVacuum(c.data[(int)Log_Torr_1 + _rt_gauge_idx * 5]);
                                if((gauge_torr*1000) < 0.095)
                                    dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), FormatLogTorrVacuum(ref c.data, (int)Log_Torr_1 + _rt_gauge_idx * 5), (int)Log_Torr_1 + _rt_gauge_idx * 5, c.data[(int)Log_Torr_1 + _rt_gauge_idx * 5]));
                                else
                                    dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), (gauge_torr * 1000).ToString("0.000") + " µ", (int)Log_Torr_1 + _rt_gauge_idx * 5, c.data[(int)Log_Torr_1 + _rt_gauge_idx * 5]));
                                break;
                            default:
                                dataEx.data_ex.Add(new DataPair("Gauge " + (_rt_gauge_idx + 1).ToString(), c.data[180 + _rt_gauge_idx * 5].ToString() + " µ", 180 + _rt_gauge_idx * 5, c.data[180 + _rt_gauge_idx * 5]));
                                break;
                        }


                        // Both branches add the same three rows, A, B and C, so the value of
                        // c.data[2 + offset] does not change the output. Relay setpoints use a
                        // stride of 6 per gauge, not 5, and each row is keyed by its ON register.
                        switch (c.data[2 + offset])
                        {
                            case 0:
                                dataEx.data_ex.Add(new DataPair("A:On:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPA_IN1_ON + _rt_gauge_idx * 6), "Off:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPA_IN1_OFF + _rt_gauge_idx * 6), (int)RLY_SPA_IN1_ON + _rt_gauge_idx * 6, c.data[(int)RLY_SPA_IN1_ON + _rt_gauge_idx * 6]));
                                dataEx.data_ex.Add(new DataPair("B:On:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPB_IN1_ON + _rt_gauge_idx * 6), "Off:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPB_IN1_OFF + _rt_gauge_idx * 6), (int)RLY_SPB_IN1_ON + _rt_gauge_idx * 6, c.data[(int)RLY_SPB_IN1_ON + _rt_gauge_idx * 6]));
                                dataEx.data_ex.Add(new DataPair("C:On:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPC_IN1_ON + _rt_gauge_idx * 6), "Off:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPC_IN1_OFF + _rt_gauge_idx * 6), (int)RLY_SPC_IN1_ON + _rt_gauge_idx * 6, c.data[(int)RLY_SPC_IN1_ON + _rt_gauge_idx * 6]));
                                break;
                            default:
                                dataEx.data_ex.Add(new DataPair("A:On:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPA_IN1_ON + _rt_gauge_idx * 6), "Off:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPA_IN1_OFF + _rt_gauge_idx * 6), (int)RLY_SPA_IN1_ON + _rt_gauge_idx * 6, c.data[(int)RLY_SPA_IN1_ON + _rt_gauge_idx * 6]));
                                dataEx.data_ex.Add(new DataPair("B:On:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPB_IN1_ON + _rt_gauge_idx * 6), "Off:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPB_IN1_OFF + _rt_gauge_idx * 6), (int)RLY_SPB_IN1_ON + _rt_gauge_idx * 6, c.data[(int)RLY_SPB_IN1_ON + _rt_gauge_idx * 6]));
                                dataEx.data_ex.Add(new DataPair("C:On:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPC_IN1_ON + _rt_gauge_idx * 6), "Off:" + FormatLogTorrVacuum(ref c.data, (int)RLY_SPC_IN1_OFF + _rt_gauge_idx * 6), (int)RLY_SPC_IN1_ON + _rt_gauge_idx * 6, c.data[(int)RLY_SPC_IN1_ON + _rt_gauge_idx * 6]));
                                break;
                        }
                    }
                }
            }

            // The timer rows appear only while Q_timer is positive. Times are split into minutes
            // and seconds: Q_time 125 shows "02:05", and Q_timer 61 shows remaining "01:00"
            // because one is subtracted first. Bit 0x0040 of evts_out0 picks the "high" or "low"
            // suffix. EditDataEx opens the soak editor when a pair's first mb address is Q_timer.
            if (c.data[(int)Q_timer] > 0)
            {
                if ((c.data[(int)evts_out0] & 0x0040) != 0)
                    dataEx.data_ex.Add(new DataPair("Quench Time: " + (c.data[(int)Q_time] / 60).ToString("00") + ":" + (c.data[(int)Q_time] % 60).ToString("00"), "Remaining: " + ((c.data[(int)Q_timer] - 1) / 60).ToString("00") + ":" + ((c.data[(int)Q_timer] - 1) % 60).ToString("00") + " high", (int)Q_timer, 0));
                else
                    dataEx.data_ex.Add(new DataPair("Quench Time: " + (c.data[(int)Q_time] / 60).ToString("00") + ":" + (c.data[(int)Q_time] % 60).ToString("00"), "Remaining: " + ((c.data[(int)Q_timer] - 1) / 60).ToString("00") + ":" + ((c.data[(int)Q_timer] - 1) % 60).ToString("00") + " low", (int)Q_timer, 0));
            }

            int result = 0;
            int event_num = 0;
            string input_event_desc;
            short sts;
            bool has_event;
            dataEx.input_events.Add(new DataPair("INPUTS", ""));
            // Two 16-bit words give input events 0–31. event_num keeps counting across words, so
            // bit 3 of the second word is event 19. A set bit is labelled "name [19]" when
            // c.input_events has a non-empty entry at that index, and "Event 19" otherwise.
            for (short n = 0; n < 2; n++)
            {
                result = (c.data[(int)evts_in0 + n] & 0xFFFF);  //discards any signed/overflow issues
                for (short b = 0; b < 16; b++)
                {
                    // Bit 0 is tested and then shifted out, so iteration b sees the word's
                    // original bit b.
                    has_event = ((result & 0x0001) == 1);
                    if (has_event)
                    {
                        if (c.input_events.Count > event_num)
                        {
                            if (c.input_events[event_num].Length > 0)
                            {
                                input_event_desc = c.input_events[event_num] + " [" + event_num + "]";
                                dataEx.input_events.Add(new DataPair(input_event_desc, event_num.ToString()));
                            }
                            else
                            {
                                input_event_desc = "Event " + event_num;
                                dataEx.input_events.Add(new DataPair(input_event_desc, event_num.ToString()));
                            }
                        }
                        else
                        {
                            input_event_desc = "Event " + event_num;
                            dataEx.input_events.Add(new DataPair(input_event_desc, event_num.ToString()));
                        }
                    }
                    result = result >> 1;
                    event_num++;
                }
            }
            // event_num starts again at 0 for outputs, so output numbering is independent of
            // inputs. Three words give output events 0–47.
            event_num = 0;
            dataEx.output_events.Add(new DataPair("OUTPUTS", ""));
            for (short n = 0; n < 3; n++)
            {
                result = (c.data[(int)evts_out0 + n] & 0xFFFF);  //discards any signed/overflow issues
                for (short b = 0; b < 16; b++)
                {
                    has_event = ((result & 0x0001) == 1);
                    if (has_event)
                    {
                        if (c.output_events.Count > event_num)
                        {
                            if (c.output_events[event_num].Length > 0)
                            {
                                input_event_desc = c.output_events[event_num] + " [" + event_num + "]";
                                dataEx.output_events.Add(new DataPair(input_event_desc, event_num.ToString()));
                            }
                            else
                            {
                                input_event_desc = "Event " + event_num;
                                dataEx.output_events.Add(new DataPair(input_event_desc, event_num.ToString()));
                            }
                        }
                        else
                        {
                            input_event_desc = "Event " + event_num;
                            dataEx.output_events.Add(new DataPair(input_event_desc, event_num.ToString()));
                        }
                    }
                    result = result >> 1;
                    event_num++;
                }
            }

            // Bits 0–11 and bit 15 each add one alarm row. For example, sts 0x0003 adds
            // "Programmer alarm" and "Alarm 1". Bits 12–14 add nothing.
            sts = c.data[(int)Alarm_word];
            if (sts != 0)
            {
                if ((sts & 0x0001) != 0)
                    dataEx.user_alarms.Add(new DataPair("Programmer alarm", ""));
                if ((sts & 0x0002) != 0)
                    dataEx.user_alarms.Add(new DataPair("Alarm 1", ""));
                if ((sts & 0x0004) != 0)
                    dataEx.user_alarms.Add(new DataPair("Alarm 2", ""));
                if ((sts & 0x0008) != 0)
                    dataEx.user_alarms.Add(new DataPair("Alarm 3", ""));
                if ((sts & 0x0010) != 0)
                    dataEx.user_alarms.Add(new DataPair("Alarm 4", ""));
                if ((sts & 0x0020) != 0)
                    dataEx.user_alarms.Add(new DataPair("Alarm 5", ""));
                if ((sts & 0x0040) != 0)
                    dataEx.user_alarms.Add(new DataPair("Alarm 6", ""));
                if ((sts & 0x0080) != 0)
                    dataEx.user_alarms.Add(new DataPair("Alarm 7", ""));
                if ((sts & 0x0100) != 0)
                    dataEx.user_alarms.Add(new DataPair("Internal system alarm", ""));
                if ((sts & 0x0200) != 0)
                    dataEx.user_alarms.Add(new DataPair("TC check 1 to 2 out of band", ""));
                if ((sts & 0x0400) != 0)
                    dataEx.user_alarms.Add(new DataPair("TC check 1 to 3 out of band", ""));
                if ((sts & 0x0800) != 0)
                    dataEx.user_alarms.Add(new DataPair("TC check 2 to 3 out of band", ""));
                if ((sts & 0x8000) != 0)
                    dataEx.user_alarms.Add(new DataPair("PLC watchdog alarm", ""));
            }

            // These hold flags are checked even when Alarm_word is 0, so they can be the only
            // alarm rows.
            if (c.data[(int)load_TC_hold] != 0)
                dataEx.user_alarms.Add(new DataPair("Recipe holding for Load TCs", ""));
            if (c.data[(int)OGhold_flag] != 0)
                dataEx.user_alarms.Add(new DataPair("Outgas hold active", ""));

            return dataEx;
        }

        /// <summary>
        /// Reads three consecutive registers from mb_addr: the log value, a second value, and a
        /// selector at +2. The relay rows also call this with setpoint addresses, so there it reads
        /// the two registers that follow each setpoint.
        /// </summary>
        string FormatLogTorrVacuum(ref short[] data, int mb_addr)
        {
            short decimal_places = data[mb_addr + 2];
            // A selector below 1 gives the log form: raw -3000 is 10^-3, shown as "1.00e-003t".
            if (decimal_places < 1)
                return Math.Pow(10, data[mb_addr] / 1000.0).ToString("e2") + "t";
            // A selector above 9999 formats the second register instead. Values above 9999 are
            // divided by 10000 with an "e3t" suffix, so 15000 becomes "1.5e3t". Smaller values are
            // divided by 10, so 760 becomes "76.0t".
            if (decimal_places > 9999)
            {
                short significant = data[mb_addr + 1];
                if (significant > 9999)
                    return (Convert.ToDouble(significant) / 10000.0).ToString("0.0") + "e3t";
                else
                    return (Convert.ToDouble(significant) / 10).ToString("0.0") + "t";
            }
            // A selector from 1 to 9999 is itself the displayed number: 250 becomes "250µ".
            return decimal_places.ToString() + "µ";
        }

        /// <summary>
        /// Always uses the log form from the register at mb_addr and never reads the registers
        /// after it.
        /// </summary>
        string ForceFormatLogTorr(ref short[] data, int mb_addr)
        {
            short significant = data[mb_addr];
            return Math.Pow(10, data[mb_addr] / 1000.0).ToString("e2") + "t";
        }

        /// <summary>
        /// Takes log10 of the register divided by 1000, then scales by 1000 to choose the form. For
        /// example, 5000 gives log10(5) ≈ 0.699 and about 699 after scaling, shown as that full
        /// double followed by "µ". A register of 0 gives negative infinity, which is below 1, so
        /// 10^-inf shows "0.00e+000t".
        /// </summary>
        string FormatScaledVacuum(ref short[] data, int mb_addr)
        {
            double t_base = Math.Log10(data[mb_addr] / 1000.0);
            double mT_base = t_base * 1000.0;
            if (mT_base < 1)
                return Math.Pow(10, t_base).ToString("e2") + "t";
            if (mT_base > 9999)
                return t_base.ToString() + "t";

            return mT_base.ToString() + "µ";
        }

        /// <summary>
        /// Converts a raw log register to a linear value as 10^(raw/1000). For example, -2500 gives
        /// about 0.00316. DisplayDataEx case 5 multiplies the result by 1000 before comparing.
        /// </summary>
        double LogTorrVacuum(short LogTorrValue)
        {
            return Math.Pow(10, (LogTorrValue / 1000.0));
        }

        /// <summary>
        /// Returns 100 consecutive registers starting at BrasaTec_ai.
        /// </summary>
        public override List<short> AuxAnalogInputData(Controller c)
        {
            List<short> liData = new List<short>();
            // c.data must extend at least 100 registers past BrasaTec_ai, or the indexer throws.
            for (short n = 0; n < 100; n++)
                liData.Add(c.data[(int)BrasaTec_ai + n]);
            return liData;
        }

        /// <summary>
        /// Loop numbers are 1 to 3, and any other value opens no editor. Loop 1 takes its upper
        /// limit from Inst_calc, while loops 2 and 3 use 32000.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            // frmEditNumber gets register addresses rather than the data array, so the data
            // parameter plays no part in what the dialog edits.
            frmEditNumber frm = null;
            switch (loop)
            {
                case 1: frm = new frmEditNumber("Edit Setpoint", (int)tc_sp, 0, (int)Inst_calc, -300); break;
                case 2: frm = new frmEditNumber("Edit Setpoint", (int)Sec_Setpoint, 0, 32000, -300); break;
                case 3: frm = new frmEditNumber("Edit Setpoint", (int)Thrd_Setpoint, 0, 32000, -300); break;
            }
            if (frm != null)
                frm.ShowDialog();
        }

        public override void EditAutoManual(ref short[] data, int loop)
        {
            // The editor opens only when SPP_inst_TC is below 3, and otherwise the call does
            // nothing. Each loop's registers are 5 apart: loop 2 edits auto_man + 5. Loop must be
            // 1 or more, or the offset goes negative.
            if (data[(int)SPP_inst_TC] < 3)
            {
                int offset = (loop - 1) * 5;
                List<string> ddSource = new List<string>();
                // The list order gives the stored value: index 0 is "manual" and 1 is "auto",
                // matching the auto_man == 0 test in EditOutput.
                ddSource.Add("manual");
                ddSource.Add("auto");
                frmEditList frm = new frmEditList(ref data, (int)auto_man + offset, -1, 0, ddSource);
                frm.ShowDialog();
            }
        }

        public override void EditOutput(ref short[] data, int loop)
        {
            int offset = (loop - 1) * 5;
            // Output can be edited only while the loop's auto_man register is 0, the "manual"
            // entry. In auto the call does nothing.
            if (data[(int)auto_man + offset] == 0)
            {
                frmEditNumber frm = new frmEditNumber("Edit Output", (int)Control_out + offset, 40.96, 100, -100);
                frm.ShowDialog();
            }
        }
        
        /// <summary>
        /// Handles a click on a DataEx row. A pair whose first mb address is Q_timer opens the soak
        /// editor. Any other address advances the displayed gauge. A pair with no mb entries does
        /// nothing.
        /// </summary>
        public override void EditDataEx(DataPair _dp)
        {
            frmEditNumber frm = null;
            frmEditSoak s_frm = null;
            if (_dp.mb.Count > 0)
            {
                switch (_dp.mb[0])
                {
                    case (int)Q_timer:
                        // The soak editor is seeded from Global.I.ActiveDevice rather than from a
                        // Controller argument, so the active device must be the one being
                        // displayed.
                        s_frm = new frmEditSoak(Global.I.ActiveDevice.data[(int)Q_timer], true);
                        break;
                    default:
                        bool bFound_1;
                        bFound_1 = false;
                        // Searches forward from the gauge after the current one, then wraps to
                        // search from 0. For example, with gauges 0 and 3 enabled: index 1 moves
                        // to 3, and index 3 wraps to 0. If no other gauge is enabled, the index
                        // stays the same. An index of -1 starts the search at 0.
                        for (int gauge = _rt_gauge_idx + 1; gauge < 4; gauge++)
                        {
                            if (Global.I.ActiveDevice.data[(int)VAC_enable + gauge * 100] != 0)
                            {
                                _rt_gauge_idx = gauge;
                                bFound_1 = true;
                                break;
                            }
                        }
                        if (!bFound_1)
                        {
                            for (int gauge = 0; gauge < _rt_gauge_idx; gauge++)
                            {
                                if (Global.I.ActiveDevice.data[(int)VAC_enable + gauge * 100] != 0)
                                {
                                    _rt_gauge_idx = gauge;
                                    break;
                                }
                            }
                        }
                        break;
                }
            }

            if (frm != null)
            {
                frm.ShowDialog();
                return;
            }

            if (s_frm != null)
                s_frm.ShowDialog();
        }

        /// <summary>
        /// Builds the list of register addresses polled for a backup. The first ten are 0, 100 …
        /// 900, and the list ends with six blocks at gen_list + n×100. The cast entries come from
        /// the named register constants. Entries are added in the order written.
        /// </summary>
        public override List<int> BackupPoll()
        {
            List<int> piReturnList = new List<int>();
            for (int n = 0; n < 10; n++)
                piReturnList.Add(n * 100);

            piReturnList.Add(1600);
            piReturnList.Add(2000);
            piReturnList.Add(2100);
            piReturnList.Add(2200);
            piReturnList.Add(2800);

            piReturnList.Add((int)recipe_edit_buffer);
            piReturnList.Add((int)Zero_SP_Ctrl);

            piReturnList.Add(3900);
            piReturnList.Add(4300);

            piReturnList.Add(3100);
            piReturnList.Add(3200);
            piReturnList.Add(3300);
            piReturnList.Add(3400);
            piReturnList.Add(3400);
            piReturnList.Add(3500);

            piReturnList.Add((int)AIB_CJ_IN1);
            piReturnList.Add(3700);
            piReturnList.Add(9100);
            piReturnList.Add((int)PID_Data);
            piReturnList.Add(9300);
            piReturnList.Add((int)Curve_Data);
            piReturnList.Add((int)Cus_curves);
            piReturnList.Add(19200);
            piReturnList.Add(19300);

            piReturnList.Add((int)VAC_com_stat);

            for (int n = 0; n < 6; n++)
                piReturnList.Add((int)gen_list + n * 100);

            return piReturnList;
        }

        /// <summary>
        /// Lists register addresses left out of a restore: our_addr, the six fixed addresses 1, 2,
        /// 5, 6, 7 and 8, and 12 consecutive registers from IP_addr.
        /// </summary>
        public override List<int> DoNotRestore()
        {
            List<int> piReturnList = new List<int>();
            piReturnList.Add((int)our_addr);
            piReturnList.Add(5);
            piReturnList.Add(1);
            piReturnList.Add(7);
            piReturnList.Add(6);
            piReturnList.Add(2);
            piReturnList.Add(8);

            for (int n = 0; n < 12; n++)
                piReturnList.Add((int)IP_addr + n);

            return piReturnList;
        }

        /// <summary>
        /// Sections are emitted in a fixed order. Each section is a blue header with an empty
        /// value, followed by rows from a setup helper or from inline loops, so that order sets the
        /// layout of the backup listing.
        /// </summary>
        public override List<DataPair> Backup(ref short[] data)
        {
            List<DataPair> dataList = new List<DataPair>();
            int fixed_block_mb = 0;

            AddToList(ref dataList, new DataPair("Revision", "", Color.Blue));
            // The revision register is shown divided by 100, so 123 appears as "1.23".
            AddToList(ref dataList, new DataPair("Revision", (Convert.ToDouble(data[0]) / 100).ToString("0.00"), 0, data[0]));

            for (int n = 0; n < 3; n++)
            {
                AddToList(ref dataList, new DataPair("PID Loop " + (n + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref dataList, PIDSetup(ref data, n));
            }

            AddToList(ref dataList, new DataPair("Event Run Program Setup", "", Color.Blue));
            AddToList(ref dataList, EventRunProgramSetup(ref data));

            AddToList(ref dataList, new DataPair("Load TC Setup", "", Color.Blue));
            AddToList(ref dataList, LoadTCSetup(ref data));

            AddToList(ref dataList, new DataPair("Port Setup", "", Color.Blue));
            AddToList(ref dataList, PortSetup(ref data));

            AddToList(ref dataList, new DataPair("Slave Instrument Setup", "", Color.Blue));
            AddToList(ref dataList, InstrumentSetup(ref data));

            for (int n = 0; n < 5; n++)
            {
                AddToList(ref dataList, new DataPair("Zone " + (n + 1).ToString() + " Assignment", "", Color.Blue));
                AddToList(ref dataList, ZoneAssignment(ref data, n));
            }

            AddToList(ref dataList, new DataPair("Furnace Setup", "", Color.Blue));
            AddToList(ref dataList, FurnaceSetup(ref data));

            AddToList(ref dataList, new DataPair("Wait Limits", "", Color.Blue));
            AddToList(ref dataList, WaitLimits(ref data));

            AddToList(ref dataList, new DataPair("Furnace Name", "", Color.Blue));
            AddToList(ref dataList, FurnaceName(ref data));

            for (int n = 0; n < AlarmCount; n++)
            {
                AddToList(ref dataList, new DataPair("Alarm " + (n + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref dataList, AlarmSetup(ref data, n));
            }

            AddToList(ref dataList, new DataPair("Thermocouple Check", "", Color.Blue));
            // AlarmSetup is called again with index 3 for the "Thermocouple Check" section, after
            // the AlarmCount alarm sections.
            AddToList(ref dataList, AlarmSetup(ref data, 3));

            AddToList(ref dataList, new DataPair("Relay Assignments", "", Color.Blue));
            AddToList(ref dataList, RelayAssignment(ref data));

            AddToList(ref dataList, new DataPair("Relay Setpoints", "", Color.Blue));
            AddToList(ref dataList, RelaySetpoints(ref data));

            for (int n = 0; n < 3; n++)
            {
                AddToList(ref dataList, new DataPair("Input " + (n + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref dataList, InputSetup(ref data, n));
            }
            for (int n = 0; n < 2; n++)
            {
                AddToList(ref dataList, new DataPair("Output " + (n + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref dataList, OutputSetup(ref data, n));
            }

            AddToList(ref dataList, new DataPair("Passcodes", "", Color.Blue));
            AddToList(ref dataList, Passcode(ref data));

            AddToList(ref dataList, new DataPair("IP Address", "", Color.Blue));
            AddToList(ref dataList, IPAddress(ref data));

            AddToList(ref dataList, new DataPair("Event Control", "", Color.Blue));
            AddToList(ref dataList, EventControl(ref data));

            for (int n = 0; n < 4; n++)
            {
                AddToList(ref dataList, new DataPair("Vacuum Gauge " + (n + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref dataList, VacGaugeSetup(ref data, n));
            }

            AddToList(ref dataList, new DataPair("Menu Security", "", Color.Blue));
            AddToList(ref dataList, MenuSecurity(ref data));

            for (int n = 0; n < 5; n++)
            {
                AddToList(ref dataList, new DataPair("Curve " + (n + 1).ToString() + " Entry", "", Color.Blue));
                AddToList(ref dataList, CurveEntry(ref data, n));
            }

            for (int n = 0; n < 25; n++)
            {
                AddToList(ref dataList, new DataPair("Alternate PID " + (n + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref dataList, AlternatePID(ref data, n));
            }

            for (int n = 0; n < 8; n++)
            {
                AddToList(ref dataList, new DataPair("Analog Input " + (n + 1).ToString() + " Setup", "", Color.Blue));
                AddToList(ref dataList, AISetup(ref data, n));
            }

            AddToList(ref dataList, new DataPair("ADAM Offset", "", Color.Blue));
            AddToList(ref dataList, ADAMOffset(ref data));

            AddToList(ref dataList, new DataPair("Auxiliary Setpoint Configuration", "", Color.Blue));
            AddToList(ref dataList, AuxSPConfig(ref data));

            AddToList(ref dataList, new DataPair("TC Extension Correction Curves", "", Color.Blue));
            for (int t = 0; t < 3; t++)
            {
                for (int n = 0; n < 10; n++)
                {
                    // Each of the three curves takes 20 registers, as 10 pairs of temperature and
                    // offset. For example, t = 1 and n = 2 gives base + 40 + 20 + 4, which is base
                    // + 64 for the temperature and base + 65 for the offset. The base is
                    // Block.Televac × 100 + Block9200.product_ID.
                    fixed_block_mb = (int)BrasaTec9220.Block.Televac * 100 + (int)BrasaTec9220.Block9200.product_ID + 40 + t * 20 + n * 2;
                    AddToList(ref dataList, new DataPair("Curve " + (t + 1).ToString() + ": Point " + (n + 1).ToString() + " Temp", _df.FormatData(data[fixed_block_mb], 0), fixed_block_mb, data[fixed_block_mb]));
                    AddToList(ref dataList, new DataPair("Curve " + (t + 1).ToString() + ": Point " + (n + 1).ToString() + " Offset", _df.FormatData(data[fixed_block_mb + 1], 3), fixed_block_mb + 1, data[fixed_block_mb + 1]));
                }
            }

            AddToList(ref dataList, new DataPair("DF1 Setup", "", Color.Blue));
            AddToList(ref dataList, DF1Setup(ref data));

            AddToList(ref dataList, new DataPair("PV Switch Setup", "", Color.Blue));
            AddToList(ref dataList, PVSwitchingSetup(ref data));

            AddToList(ref dataList, new DataPair("Generic Instrument Configuration", "", Color.Blue));
            for (int i = 0; i < 16; i++)
            {
                // Each of the 16 instruments has 12 registers in gen_list, made of four triplets
                // (read register, count, storage). For example, instrument 2, read 3, starts at
                // gen_list + 12 + 6.
                fixed_block_mb = (int)gen_list + i * 12;
                for (int n = 0; n < 4; n++)
                {
                    AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " Register Read " + (n + 1).ToString(), data[fixed_block_mb + n * 3].ToString(), fixed_block_mb + n * 3, data[fixed_block_mb + n * 3]));
                    AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " Count " + (n + 1).ToString(), data[fixed_block_mb + n * 3 + 1].ToString(), fixed_block_mb + n * 3 + 1, data[fixed_block_mb + n * 3 + 1]));
                    AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " Storage " + (n + 1).ToString(), data[fixed_block_mb + n * 3 + 2].ToString(), fixed_block_mb + n * 3 + 2, data[fixed_block_mb + n * 3 + 2]));
                }
                // gen_inst_map also uses 12 registers per instrument, in the order PV, SP and
                // output, each with memory, register, in scale and out scale.
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " PV Memory", data[(int)gen_inst_map + i * 12].ToString(), (int)gen_inst_map + i * 12, data[(int)gen_inst_map + i * 12]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " PV Register", data[(int)gen_inst_map + i * 12 + 1].ToString(), (int)gen_inst_map + i * 12 + 1, data[(int)gen_inst_map + i * 12 + 1]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " PV In Scale", data[(int)gen_inst_map + i * 12 + 2].ToString(), (int)gen_inst_map + i * 12 + 2, data[(int)gen_inst_map + i * 12 + 2]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " PV Out Scale", data[(int)gen_inst_map + i * 12 + 3].ToString(), (int)gen_inst_map + i * 12 + 3, data[(int)gen_inst_map + i * 12 + 3]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " SP Memory", data[(int)gen_inst_map + i * 12 + 4].ToString(), (int)gen_inst_map + i * 12 + 4, data[(int)gen_inst_map + i * 12 + 4]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " SP Register", data[(int)gen_inst_map + i * 12 + 5].ToString(), (int)gen_inst_map + i * 12 + 5, data[(int)gen_inst_map + i * 12 + 5]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " SP In Scale", data[(int)gen_inst_map + i * 12 + 6].ToString(), (int)gen_inst_map + i * 12 + 6, data[(int)gen_inst_map + i * 12 + 6]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " SP Out Scale", data[(int)gen_inst_map + i * 12 + 7].ToString(), (int)gen_inst_map + i * 12 + 7, data[(int)gen_inst_map + i * 12 + 7]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " Output Memory", data[(int)gen_inst_map + i * 12 + 8].ToString(), (int)gen_inst_map + i * 12 + 8, data[(int)gen_inst_map + i * 12 + 8]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " Output Register", data[(int)gen_inst_map + i * 12 + 9].ToString(), (int)gen_inst_map + i * 12 + 9, data[(int)gen_inst_map + i * 12 + 9]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " Output In Scale", data[(int)gen_inst_map + i * 12 + 10].ToString(), (int)gen_inst_map + i * 12 + 10, data[(int)gen_inst_map + i * 12 + 10]));
                AddToList(ref dataList, new DataPair("Instrument " + (i + 1).ToString() + " Output Out Scale", data[(int)gen_inst_map + i * 12 + 11].ToString(), (int)gen_inst_map + i * 12 + 11, data[(int)gen_inst_map + i * 12 + 11]));
            }

            AddToList(ref dataList, new DataPair("Generic Block Write Table", "", Color.Blue));
            for (int i = 0; i < 16; i++)
            {
                // Each of the 16 block-write entries is 5 registers: instrument, interval, data
                // start, data target and count.
                AddToList(ref dataList, new DataPair("Block Write " + (i + 1).ToString() + " Instrument", data[(int)gen_blk_wr + i * 5].ToString(), (int)gen_blk_wr + i * 5, data[(int)gen_blk_wr + i * 5]));
                AddToList(ref dataList, new DataPair("Block Write " + (i + 1).ToString() + " Interval", data[(int)gen_blk_wr + i * 5 + 1].ToString(), (int)gen_blk_wr + i * 5 + 1, data[(int)gen_blk_wr + i * 5 + 1]));
                AddToList(ref dataList, new DataPair("Block Write " + (i + 1).ToString() + " Data Start", data[(int)gen_blk_wr + i * 5 + 2].ToString(), (int)gen_blk_wr + i * 5 + 2, data[(int)gen_blk_wr + i * 5 + 2]));
                AddToList(ref dataList, new DataPair("Block Write " + (i + 1).ToString() + " Data Target", data[(int)gen_blk_wr + i * 5 + 3].ToString(), (int)gen_blk_wr + i * 5 + 3, data[(int)gen_blk_wr + i * 5 + 3]));
                AddToList(ref dataList, new DataPair("Block Write " + (i + 1).ToString() + " Count", data[(int)gen_blk_wr + i * 5 + 4].ToString(), (int)gen_blk_wr + i * 5 + 4, data[(int)gen_blk_wr + i * 5 + 4]));
            }

            AddToList(ref dataList, new DataPair("Generic IP Address Table", "", Color.Blue));
            for (int i = 0; i < 16; i++)
            {
                // Each of the 16 entries is 5 registers: four octets followed by a port, with
                // every value shown as its plain integer.
                AddToList(ref dataList, new DataPair("IP Address " + (i + 1).ToString() + " Octet 1", data[(int)gen_IP_info + i * 5].ToString(), (int)gen_IP_info + i * 5, data[(int)gen_IP_info + i * 5]));
                AddToList(ref dataList, new DataPair("IP Address " + (i + 1).ToString() + " Octet 2", data[(int)gen_IP_info + i * 5 + 1].ToString(), (int)gen_IP_info + i * 5 + 1, data[(int)gen_IP_info + i * 5 + 1]));
                AddToList(ref dataList, new DataPair("IP Address " + (i + 1).ToString() + " Octet 3", data[(int)gen_IP_info + i * 5 + 2].ToString(), (int)gen_IP_info + i * 5 + 2, data[(int)gen_IP_info + i * 5 + 2]));
                AddToList(ref dataList, new DataPair("IP Address " + (i + 1).ToString() + " Octet 4", data[(int)gen_IP_info + i * 5 + 3].ToString(), (int)gen_IP_info + i * 5 + 3, data[(int)gen_IP_info + i * 5 + 3]));
                AddToList(ref dataList, new DataPair("IP Address " + (i + 1).ToString() + " Port", data[(int)gen_IP_info + i * 5 + 4].ToString(), (int)gen_IP_info + i * 5 + 4, data[(int)gen_IP_info + i * 5 + 4]));
            }

            return dataList;
        }
    }
}
