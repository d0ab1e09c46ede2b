/*
 * Provides the BrasaTec9215 menu handlers that edit analog-input calibration, offsets,
 * gas-analyser setup, flow setpoints, calculation scripts, redundant thermocouples and loop
 * setpoints, plus DisplayDataEx, which turns a Controller's register image into extra display rows
 * and lists of active events. Most Edit* handlers take a menu index and the register array `data`.
 * They either call a `_df` helper that returns the edits as DataPairs or open a modal dialog and
 * return an empty list. The calibration and tuning handlers first rebuild the shared `_pollmap`
 * and call UpdatePollmap, so the poller reads the registers the dialog needs before it opens. The
 * loop overrides at the end only act on loop 1 when bit 0x0100 of Option_mode is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Configurator.Calibration_Forms;
using Configurator.Editing_Forms;
using Configurator.Tuning;
using Configurator;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9215: InstrumentBase
    {
        /// <summary>
        /// The meaning of idx depends on data[0x000A]. When it holds 3 there are three entries (0
        /// PVT calibration, 1 user calibration, 2 full calibration). Otherwise there are two (0
        /// user, 1 full), so the same idx opens a different dialog. Every path, including unknown
        /// idx values, returns an empty list, so the caller gets no edits back from this method.
        /// </summary>
        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, LoginLevel ll)
        {
            if (data[0x000A] == 3)
            {
                switch (idx)
                {
                    case 0:
					    // The map is cleared and refilled while its lock is held, so any other
					    // code that locks _pollmap never sees it empty or half built.
					    lock (_pollmap)
					    {
						    _pollmap.Clear ();
						    // The first entry is poll_size and the rest are register addresses
						    // plus a trailing value, the same layout the other calibration
						    // branches below use.
						    _pollmap.Add (poll_size);
						    _pollmap.Add (2100);
						    _pollmap.Add (BrasaTec9215.AIB_CJ_IN1);
						    _pollmap.Add (9100);
					    }
					    // Called after the lock is released and before the dialog opens, so the
					    // new map is in effect while the calibration form runs.
					    UpdatePollmap ();
                        // ShowDialog blocks until the form closes, and only then does the empty
                        // list return.
                        frmAIBoardCalibrationPVT pvt = new frmAIBoardCalibrationPVT(ref data, MY_ID);
					    pvt.ShowDialog ();
                        return new List<DataPair>();
                    case 1:
                        lock (_pollmap)
                        {
                            _pollmap.Clear();
                            _pollmap.Add(poll_size);
                            _pollmap.Add(BrasaTec9215.EVT_one_cntr);
                            _pollmap.Add(BrasaTec9215.IN1_value);
                            _pollmap.Add(BrasaTec9215.VC_SP_raw3);
                            _pollmap.Add(0x4E20);
                        }
                        UpdatePollmap();
                        frmBrasaTecAIBCalibration vcal = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.user, PID_data);
                        vcal.ShowDialog();
                        return new List<DataPair>();
                    case 2:
                        // Only uberuser gets the full calibration. Any other level sees a message
                        // box, and the poll map is left as it was.
                        if (ll == LoginLevel.uberuser)
                        {
                            lock (_pollmap)
                            {
                                _pollmap.Clear();
                                _pollmap.Add(poll_size);
                                _pollmap.Add(BrasaTec9215.EVT_one_cntr);
                                _pollmap.Add(BrasaTec9215.IN1_value);
                                _pollmap.Add(BrasaTec9215.VC_SP_raw3);
                                _pollmap.Add(0x4E20);
                            }
                            UpdatePollmap();
                            frmBrasaTecAIBCalibration vcalfull = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.full, PID_data);
                            vcalfull.ShowDialog();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return new List<DataPair>();
                    default:
                        return new List<DataPair>();
                }
            }
            else
                switch (idx)
                {
                    // Without the data[0x000A] == 3 layout, entry 0 is the user calibration that
                    // is entry 1 in the other layout.
                    case 0:
					    lock (_pollmap)
					    {
						    _pollmap.Clear ();
						    _pollmap.Add (poll_size);
						    _pollmap.Add (BrasaTec9215.EVT_one_cntr);
						    _pollmap.Add (BrasaTec9215.IN1_value);
						    _pollmap.Add (BrasaTec9215.VC_SP_raw3);
						    _pollmap.Add (0x4E20);
					    }
					    UpdatePollmap ();
                        frmBrasaTecAIBCalibration cal = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.user, PID_data);
					    cal.ShowDialog ();
                        return new List<DataPair>();
                    case 1:
                        // The same uberuser gate as above, now on idx 1.
                        if (ll == LoginLevel.uberuser)
                        {
                            lock (_pollmap)
                            {
                                _pollmap.Clear();
                                _pollmap.Add(poll_size);
                                _pollmap.Add(BrasaTec9215.EVT_one_cntr);
                                _pollmap.Add(BrasaTec9215.IN1_value);
                                _pollmap.Add(BrasaTec9215.VC_SP_raw3);
                                _pollmap.Add(0x4E20);
                            }
                            UpdatePollmap();
                            frmBrasaTecAIBCalibration cal_full = new frmBrasaTecAIBCalibration(ref data, frmBrasaTecAIBCalibration.CalMode.full, PID_data);
                            cal_full.ShowDialog();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return new List<DataPair>();
                    default:
                        return new List<DataPair>();
				
				}
        }
        /// <summary>
        /// Below 40, idx picks a consecutive offset register starting at ADAM_Offset1, limited to
        /// -50..50. From 40 up, it picks a correction curve at idx + 0x870 - 40, so idx 40 edits at
        /// 0x870 and idx 43 at 0x873.
        /// </summary>
        private List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            if (idx < 40)
            {
                return _df.EditNumber("Enter new offset value", BrasaTec9215.ADAM_Offset1 + idx, 1, -50, 50);
            }
            else
            {
                return _df.EditAICorrectionCurves(ref data, idx + (0x870 - 40));
            }

        }
        /// <summary>
        /// idx 0 to 2 choose one of four list entries stored at PIC + 31 + idx. Any other idx edits
        /// a plain number at the same formula, for example idx 3 edits PIC + 34 over the full short
        /// range.
        /// </summary>
        private List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    List<string> lst1 = new List<string>();
                    lst1.Add("Off");
                    lst1.Add("Loop 1");
                    lst1.Add("Loop 2");
                    lst1.Add("Loop 3");
                    return _df.EditList(ref data, PIC + 31 + idx, lst1, -1, 16);
                default:
                    return _df.EditNumber("Enter new offset value", PIC + 31 + idx, 0, -32768, 32767);
            }
        }
        private int Loop(int p) { return p_off + 5; }
        /// <summary>
        /// Reads the controller's own register image, not the `data` array the edit handlers
        /// receive.
        /// </summary>
        public override short Degree(Controller c)
        {
            return c.data[degree];
        }
        /// <summary>
        /// The rows depend on c.data[12]. Case 0 adds the CO factor and probe rows, and cases 7 and
        /// 0x0b add an H2 row. Any other value adds no rows from the switch. After that come the
        /// quench row and the input and output event lists, whatever c.data[12] holds.
        /// </summary>
        public override DataEx DisplayDataEx (Controller c)
        {
            DataEx ex = new DataEx();
            switch (c.data[12])
            {
                case 0:
                    {
                        // The CO factor sits just past the tuning points, at p_off + 5 +
                        // No_tune_pts. It is shown raw and coloured teal by the next line.
                        ex.data_ex.Add(new DataPair("CO Factor", c.data[p_off + 5 + No_tune_pts].ToString(),
                            p_off + 5 + No_tune_pts, 0));
                        ex.data_ex.Last().forecolor = System.Drawing.Color.Teal;
                        // The probe reading is divided by 10 in integer arithmetic, so 1234 shows
                        // as 123. This row carries address 0 rather than a register address.
                        ex.data_ex.Add(new DataPair("Probe mV: " + (c.data[p_off + 10] / 10).ToString(),
                            "TC: " + c.data[p_off + 9].ToString(), 0, 0));
                        // Bits 0x1000, 0x2000, 0x4000 and 0x8000 of Option_mode each enable one
                        // valve row, for valves 0 to 3. For example, Option_mode 0x3000 shows only
                        // valves 0 and 1. Each row labels the gas type and setpoint and shows the
                        // input value, both formatted with that valve's decimal places.
                        if ((c.data[Option_mode] & 0x1000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(0) + " - SP:" + _df.FormatData(c.data[VC_Setpoint1], GetValveDP(0)),
                                _df.FormatData(c.data[VC_IN1_value], GetValveDP(0)), VC_IN1_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x2000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(1) + " - SP:" + _df.FormatData(c.data[VC_Setpoint2], GetValveDP(1)),
                                _df.FormatData(c.data[VC_IN2_value], GetValveDP(1)), VC_IN2_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x4000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(2) + " - SP:" + _df.FormatData(c.data[VC_Setpoint3], GetValveDP(2)),
                                _df.FormatData(c.data[VC_IN3_value], GetValveDP(2)), VC_IN3_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x8000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(3) + " - SP:" + _df.FormatData(c.data[VC_Setpoint4], GetValveDP(3)),
                                _df.FormatData(c.data[VC_IN4_value], GetValveDP(3)), VC_IN4_value, 0));
                        }
                        break;
                    }
                case 7:
                    {
                        // The same four valve rows as case 0, without the CO factor and probe
                        // rows.
                        if ((c.data[Option_mode] & 0x1000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(0) + " - SP:" + _df.FormatData(c.data[VC_Setpoint1], GetValveDP(0)),
                                _df.FormatData(c.data[VC_IN1_value], GetValveDP(0)), VC_IN1_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x2000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(1) + " - SP:" + _df.FormatData(c.data[VC_Setpoint2], GetValveDP(1)),
                                _df.FormatData(c.data[VC_IN2_value], GetValveDP(1)), VC_IN2_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x4000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(2) + " - SP:" + _df.FormatData(c.data[VC_Setpoint3], GetValveDP(2)),
                                _df.FormatData(c.data[VC_IN3_value], GetValveDP(2)), VC_IN3_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x8000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(3) + " - SP:" + _df.FormatData(c.data[VC_Setpoint4], GetValveDP(3)),
                                _df.FormatData(c.data[VC_IN4_value], GetValveDP(3)), VC_IN4_value, 0));
                        }
                        // A positive H2_com_stat shows Hydrogen with two decimals and a percent
                        // sign. Zero or negative shows "coms" in place of a value.
                        if (c.data[BrasaTec9215.H2_com_stat] > 0)
                        {
                            ex.data_ex.Add(new DataPair("H2:", _df.FormatData(c.data[BrasaTec9215.Hydrogen], 2) + " %", BrasaTec9215.Hydrogen, 0));
                        }
                        else
                        {
                            ex.data_ex.Add(new DataPair("H2:", "coms", BrasaTec9215.Hydrogen, 0));
                        }
                        break;
                    }
                case 0x0b:
                    {
                        // This block matches case 7 row for row.
                        if ((c.data[Option_mode] & 0x1000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(0) + " - SP:" + _df.FormatData(c.data[VC_Setpoint1], GetValveDP(0)),
                                _df.FormatData(c.data[VC_IN1_value], GetValveDP(0)), VC_IN1_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x2000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(1) + " - SP:" + _df.FormatData(c.data[VC_Setpoint2], GetValveDP(1)),
                                _df.FormatData(c.data[VC_IN2_value], GetValveDP(1)), VC_IN2_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x4000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(2) + " - SP:" + _df.FormatData(c.data[VC_Setpoint3], GetValveDP(2)),
                                _df.FormatData(c.data[VC_IN3_value], GetValveDP(2)), VC_IN3_value, 0));
                        }
                        if ((c.data[Option_mode] & 0x8000) != 0)
                        {
                            ex.data_ex.Add(new DataPair(ValveGasType(3) + " - SP:" + _df.FormatData(c.data[VC_Setpoint4], GetValveDP(3)),
                                _df.FormatData(c.data[VC_IN4_value], GetValveDP(3)), VC_IN4_value, 0));
                        }
                        if (c.data[H2_com_stat] > 0)
                        {
                            ex.data_ex.Add(new DataPair("H2:", _df.FormatData(c.data[Hydrogen], 2) + " %", Hydrogen, 0));
                        }
                        else
                        {
                            ex.data_ex.Add(new DataPair("H2:", "coms", Hydrogen, 0));
                        }
                        break;
                    }
            }
            // The quench row appears only while p_off + 5 + 17 is positive. Both fields split a
            // count into two-digit groups by 60: a time value of 125 shows "02:05". The remaining
            // count is reduced by one first, so 61 shows "01:00".
            if (c.data[p_off + 5 + 17] > 0)
            {
                // Bit 0x40 of p_off + 5 + 8 only picks the " high" or " low" suffix. The same
                // register supplies the first 16 output event bits below.
                if ((c.data[p_off + 5 + 8] & 0x40) != 0)
                {
                    ex.data_ex.Add(new DataPair("Quench Time: " + (c.data[p_off + 5 + 15] / 60).ToString("00") + ":" + ((c.data[p_off + 5 + 15] % 60).ToString("00")),
                        "Remaining: " + ((c.data[p_off + 5 + 17] - 1) / 60).ToString("00") + ":" + ((c.data[p_off + 5 + 17] - 1) % 60).ToString("00") + " high",
                        p_off + 5 + 17, 0));
                }
                else
                {
                    ex.data_ex.Add(new DataPair("Quench Time: " + (c.data[p_off + 5 + 15] / 60).ToString("00") + ":" + ((c.data[p_off + 5 + 15] % 60).ToString("00")),
                        "Remaining: " + ((c.data[p_off + 5 + 17] - 1) / 60).ToString("00") + ":" + ((c.data[p_off + 5 + 17] - 1) % 60).ToString("00") + " low",
                        p_off + 5 + 17, 0));
                }
                // Colours whichever of the two quench rows was just added.
                ex.data_ex.Last().forecolor = System.Drawing.Color.Orange;
            }

            // Masking with 0xffff turns a negative short into its unsigned 16-bit value. For
            // example, -1 becomes 65535 and shifts down to 0 after 16 steps, where a sign-extended
            // -1 would stay -1 under >>=.
            int bits = c.data[p_off + 5 + 10] & 0xffff;
            int b = 0;
            bool analoginputs = false;
            // The header row is added even when no input bits are set.
            ex.input_events.Add(new DataPair("INPUTS", ""));
            // The loop always runs on to b = 16, then stops as soon as no set bits remain or the
            // event name list runs out.
            for (; ((bits != 0) || (analoginputs == false)) && (b < c.input_events.Count); bits >>= 1, b++)
            {
                // At b = 16 the bit source switches to the register at p_off + 5 + IN3_Init_scale.
                // Event number b then comes from bit b - 16 of that word, so its bit 2 is listed
                // as event 18.
                if (analoginputs == false && b > 0x0f)
                {
                    analoginputs = true;
                    //start displaying analog only from this point
                    bits = c.data[p_off + 5 + IN3_Init_scale] & 0xffff;
                }
                if ((bits & 1) == 1)
                {
                    // A named event shows as its name plus the number in brackets, for example
                    // "Door [3]". A blank name shows as "Event 3". The number is also stored as
                    // the pair's value.
                    if (c.input_events.Count > b)
                    {
                        if (c.input_events[b].Length > 0)
                        {
                            ex.input_events.Add(new DataPair(c.input_events[b] + " [" + b.ToString() + "]", b.ToString()));
                        }
                        else
                        {
                            ex.input_events.Add(new DataPair("Event " + b.ToString(), b.ToString()));
                        }
                    }
                    else
                    {
                        ex.input_events.Add(new DataPair("Event " + b.ToString(), b.ToString()));
                    }
                }
            }

            // analoginputs is reused as the flag for the first bit-source switch in the output
            // loop.
            analoginputs = false;
            bool analogoutputs = false;
            // Output events 0 to 15 come from the same register whose bit 0x40 picked the quench
            // suffix.
            bits = c.data[p_off + 5 + 8] & 0xffff;
            b = 0;

            ex.output_events.Add(new DataPair("OUTPUTS", ""));
            // Because analogoutputs stays false until b = 32, the loop visits all of b = 0..31
            // even when the early words are zero. It is still bounded by the number of output
            // event names. After that, it stops when the third word has no more set bits.
            for (; ((bits != 0) || (analogoutputs == false)) && (b < c.output_events.Count); bits >>= 1, b++)
            {
                // From b = 16 the bits come from p_off + 5 + IN3_type, so its bit 0 is listed as
                // output 16.
                if (b > 15 && analoginputs == false)
                {
                    analoginputs = true;
                    //start displaying analog only from this point
                    bits = c.data[p_off + 5 + IN3_type] & 0xffff;
                }
                // From b = 32 the bits come from p_off + 5 + AD3_fil_time, so its bit 2 is listed
                // as output 34.
                if (b > 31 && analogoutputs == false)
                {
                    analogoutputs = true;
                    //start displaying analog only from this point
                    bits = c.data[p_off + 5 + AD3_fil_time] & 0xffff;
                }
                if ((bits & 1) == 1)
                {
                    if (c.output_events.Count > b)
                    {
                        if (c.output_events[b].Length > 0)
                        {
                            ex.output_events.Add(new DataPair(c.output_events[b] + " [" + b.ToString() + "]", b.ToString()));
                        }
                        else
                        {
                            ex.output_events.Add(new DataPair("Event " + b.ToString(), b.ToString()));
                        }
                    }
                    else
                    {
                        ex.output_events.Add(new DataPair("Event " + b.ToString(), b.ToString()));
                    }
                }
            }
            return ex;
        }

        /// <summary>
        /// Three registers starting at mb_addr are used, and the one at mb_addr + 2 picks the
        /// format. Below 1, the register at mb_addr is treated as a base-10 exponent times 1000:
        /// -3000 gives 10^-3, formatted as "1.00e-003t". Above 9999, the register at mb_addr + 1 is
        /// shown with "t". Otherwise the selector value itself is shown with "µm".
        /// </summary>
        private string FormatLogTorrVacuum(ref short[] data, int mb_addr)
        {
            short BrasaTec_mode = data[mb_addr + 2];
            if (BrasaTec_mode < 1)
            {
                return (Math.Pow(10, (double)(data[mb_addr]) / 1000.0)).ToString("e2") + "t";  // exponent mode
            }
            else if (BrasaTec_mode > 9999)
            {
                return data[mb_addr + 1].ToString() + "t";
            }
            else // its either torr or milli-torr
            {
                return BrasaTec_mode.ToString() + "µm";
            }
        }

        /// <summary>
        /// The raw value is divided by 1000, its base-10 log is taken, and dunits is that log times
        /// 1000. A raw 10000 gives log 1 and shows "1000µm". A raw 1000 gives log 0, which is below
        /// 1, so it shows 10^0 as "1.00e+000t". For the largest short, 32767, dvalue is about 1.515
        /// and dunits about 1515.
        /// </summary>
        private string FormatScaledVacuum(ref short[] data, int mb_addr)
        {
            double dvalue;
            double dunits;

            // A raw 0 gives negative infinity, which takes the exponent branch as "0.00e+000t". A
            // negative raw value gives NaN, which fails both comparisons and reaches the last
            // branch as the NaN text plus "µm".
            dvalue = Math.Log10((double)(data[mb_addr]) / 1000.0);
            dunits = dvalue * 1000;

            if (dunits < 1.0)
            {
                return Math.Pow(10, dvalue).ToString("e2") + "t";  // exponent mode
            }
            else if (dunits > 9999)
            {
                return dvalue.ToString() + "t";
            }
            else // its either torr or milli-torr
            {
                return dunits.ToString() + "µm";
            }
        }
        /// <summary>
        /// sub_idx picks a block of 100 registers, so sub_idx 2 adds 200 to every address below.
        /// idx 0 to 7 are fixed settings, and 8 and 9 return an empty list. From 10 up, each gas
        /// takes six menu entries and ten registers.
        /// </summary>
        private List<DataPair> EditMGASetup(int idx, ref short[] data, int sub_idx)
        {
            int entry_offset = sub_idx * 100;

            List<DataPair> ret_val = new List <DataPair>();
            List<string> list;

            int multi_gas_offset = 0;

            switch (idx)
            {
                case 0:
                    ret_val = _df.EditNumber("Enter new local cooler on setpoint", Cooler_ON + entry_offset, 0, -1000, 4000);
                    break;
                case 1:
                    ret_val = _df.EditNumber("Enter new local cooler off setpoint", Cooler_OFF + entry_offset, 0, -1000, 4000);
                    break;
                case 2:
                    // These three toggles all edit the AUTO_cal_seq register and differ only in
                    // their labels and last argument.
                    ret_val = _df.ToggleEdit(ref data, BrasaTec9215.AUTO_cal_seq + entry_offset, "off", "on", 0);
                    break;

                case 3:
                    ret_val = _df.ToggleEdit(ref data, BrasaTec9215.AUTO_cal_seq + entry_offset, "off", "on", 1);
                    break;

                case 4:
                    ret_val = _df.ToggleEdit(ref data, BrasaTec9215.AUTO_cal_seq + entry_offset, "normal", "specific", 2);
                    break;

                case 5:
                    list = new List<string> ();

                    list.Add("CH 1");
                    list.Add("CH 2");
                    list.Add("CH 3");
                    list.Add("CH 4");
                    list.Add("CH 5");
                    list.Add("CH 6");

                    CMath CMath;
                    CMath = new CMath ();

                    // The current selection is read from the same AUTO_cal_seq register through
                    // CMath.ValueOfBits and handed to the selector. ret_val stays empty unless the
                    // dialog closes with OK.
                    frmListBitmapSelector calibrator = new frmListBitmapSelector(list, BrasaTec9215.AUTO_cal_seq + entry_offset, 8, 6, 
                                                CMath.ValueOfBits (data[BrasaTec9215.AUTO_cal_seq + entry_offset], 8, 0x0d));
                    if (calibrator.ShowDialog () == DialogResult.OK)
                    {
                        ret_val = calibrator.WriteValues ();
                    }
                    break;

                case 6:
                    // Both interval settings accept 0 to 9999, and 0 switches the interval off as
                    // the prompt says.
                    ret_val = _df.EditNumber ("Enter new auto cal interval (min), 0 = OFF", BrasaTec9215.AUTO_CAL_INT + entry_offset, 0, 0, 9999);
                    break;
                case 7:
                    ret_val = _df.EditNumber("Enter new zero cal interval (min), 0 = OFF", BrasaTec9215.AUTO_ZERO_INT + entry_offset, 0, 0, 9999);
                    break;
                case 8:
                    break;
                case 9:          
                    break;
                default:
                    // For idx 23, (23 - 10) / 6 = 2 gives a register offset of 20 and (23 - 10) %
                    // 6 = 1 picks the entry. Entry 1 has no case, so an empty list returns.
                    multi_gas_offset = ((idx - 0x0a) / 6) * 0x0a;


                    switch (((idx - 0x0a) % 6))
                    {
                        case 0:
                            ret_val = _df.EditMGAGasType(ref data, Gas_1_sel + entry_offset + multi_gas_offset);
                            break;
                        case 2:
                            // The full-scale value is passed the low byte of the same gas's
                            // Gas_1_DP register as its third argument.
                            ret_val = _df.EditNumber("Enter new full scale value", Gas_1_Span +
                                entry_offset + multi_gas_offset, (double)(data[Gas_1_DP + entry_offset + multi_gas_offset] & 0xff), 0, 9999);
                            break;
                        case 3:
                            frmEditNumber dt;
                            // The display and source decimal-place edits write the same Gas_1_DP
                            // address and differ only in the last two arguments, 0..7 here and
                            // 8..15 in the next case. The returned pair holds the address as text
                            // and the new value.
                            dt = new frmEditNumber("Enter new display decimal place", Gas_1_DP + entry_offset + multi_gas_offset, 0, 4, 0, 0, 7);
                            if (dt.ShowDialog() == DialogResult.OK)
                            {
                                //difference between the two is DP if below 8 = display DP, if above = source DP
                                ret_val.Add(new DataPair((Gas_1_DP + entry_offset + multi_gas_offset).ToString(), dt.NewValue().ToString()));
                            }
                            break;
                        case 4:
                            dt = new frmEditNumber("Enter new source decimal place", Gas_1_DP + entry_offset + multi_gas_offset, 0, 4, 0, 8, 15);
                            if (dt.ShowDialog() == DialogResult.OK)
                            {
                                //difference between the two is DP if below 8 = display DP, if above = source DP
                                ret_val.Add(new DataPair((Gas_1_DP + entry_offset + multi_gas_offset).ToString(), dt.NewValue().ToString()));
                            }
                            break;
                        case 5:
                            ret_val = _df.EditMGAGasUnit(ref data, Gas_1_units + entry_offset + multi_gas_offset);
                            break;

                    }
                    break;
            }
            return ret_val;
        }

        /// <summary>
        /// idx 0 edits the minimum endo flow, idx 1 to 4 edit PSET0 of valves 1 to 4, and idx 5 to
        /// 8 edit PSET1 of the same valves. Any other idx returns an empty list.
        /// </summary>
        private List <DataPair> EditFlowSetpointConfiguration(int idx, ref short[] data)
        {
            List <DataPair> ret_val = new List <DataPair>();
            frmEditFlowSetpointConfiguration config;
            List <short> write_data = new List <short>();
            switch (idx)
            {
                case 0:
                    ret_val = _df.EditNumber("Enter new minimum endo flow ", BrasaTec9215.MIN_ENDO_flow, 0, 9999);
                    break;
                case 1:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration (ValveGasType (0), 
                        (int)GetValveDP (0), data[Valve1_PSET0]);
                    // On OK the single value is sent straight away through
                    // Global.I.DC.ConfirmRequest. The returned pair carries the gas type name and
                    // the value, not a register address. Cancel leaves both the device and ret_val
                    // untouched.
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add (config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest (BrasaTec9215.Valve1_PSET0, write_data);
                        ret_val.Add (new DataPair (ValveGasType (0), config.WriteValue.ToString()));
                    }
                    break;
                case 2:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration(ValveGasType(1),
                        (int)GetValveDP(1), data[Valve2_PSET0]);
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add(config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest(BrasaTec9215.Valve2_PSET0, write_data);
                        ret_val.Add(new DataPair(ValveGasType(1), config.WriteValue.ToString()));
                    }
                    break;
                case 3:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration(ValveGasType(2),
                        (int)GetValveDP(2), data[Valve3_PSET0]);
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add(config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest(BrasaTec9215.Valve3_PSET0, write_data);
                        ret_val.Add(new DataPair(ValveGasType(2), config.WriteValue.ToString()));
                    }
                    break;
                case 4:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration(ValveGasType(3),
                        (int)GetValveDP(3), data[Valve4_PSET0]);
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add(config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest(BrasaTec9215.Valve4_PSET0, write_data);
                        ret_val.Add(new DataPair(ValveGasType(3), config.WriteValue.ToString()));
                    }
                    break;
                case 5:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration(ValveGasType(0),
                        (int)GetValveDP(0), data[Valve1_PSET1]);
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add(config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest(BrasaTec9215.Valve1_PSET1, write_data);
                        ret_val.Add(new DataPair(ValveGasType(0), config.WriteValue.ToString()));
                    }
                    break;
                case 6:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration(ValveGasType(1),
                        (int)GetValveDP(1), data[Valve2_PSET1]);
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add(config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest(BrasaTec9215.Valve2_PSET1, write_data);
                        ret_val.Add(new DataPair(ValveGasType(1), config.WriteValue.ToString()));
                    }
                    break;
                case 7:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration(ValveGasType(2),
                        (int)GetValveDP(2), data[Valve3_PSET1]);
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add(config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest(BrasaTec9215.Valve3_PSET1, write_data);
                        ret_val.Add(new DataPair(ValveGasType(2), config.WriteValue.ToString()));
                    }
                    break;
                case 8:
                    config = new Configurator.Editing_Forms.frmEditFlowSetpointConfiguration(ValveGasType(3),
                        (int)GetValveDP(3), data[Valve4_PSET1]);
                    if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        write_data.Add(config.WriteValue);
                        Configurator.Global.I.DC.ConfirmRequest(BrasaTec9215.Valve4_PSET1, write_data);
                        ret_val.Add(new DataPair(ValveGasType(3), config.WriteValue.ToString()));
                    }
                    break;
            }
            return ret_val;
        }
        /// <summary>
        /// idx 0 edits Inst_calc_enable from 0 to 10000. idx 1 reads the calculation script from
        /// the device, shows it in an editor, and on OK writes it back. Both paths except idx 0
        /// return an empty list.
        /// </summary>
        List <DataPair> EditInstrumentCalculations (int idx, ref short[] data)
        {
            List <DataPair> dp = new List <DataPair>();
			List <Request> listreq;
			frmWait waiting;
            int chunk;
            short[] s;
            string[] code;
            int code_lines;
            int i, j;
            string[] current;
            string[] to_edit;

            InstrumentCalculation.Editor editor;
            int line;
            int lines;
            List <short> data_b;
            int del;
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new offset value", Inst_calc_enable, 0, 0, 10000);
                case 1:
                    listreq = new List <Request> ();
                    // Queues 16 reads of poll_size registers each, starting at Inst_calc and
                    // spaced poll_size apart.
                    for (chunk = 0; chunk < 0x10; chunk++)
                    {
                        listreq.Add (new Configurator.Editing_Forms.Request (Inst_calc + (chunk * poll_size), poll_size));                        
                    }
                    waiting = new Configurator.Editing_Forms.frmWait (listreq);
                    // The script text below is read from ActiveDevice.data only after this wait
                    // dialog closes.
                    waiting.ShowDialog ();
                    s = new short[0x10];
                    code = new string[0x32];
                    code_lines = 0;
                    for (i = 0; i < 0x32; i++)
                    {
                        for (j = 0; j < 0x10; j++)
                        {
                            s[j] = Configurator.Global.I.ActiveDevice.data[Inst_calc + (i * 0x10) + j];
                        }
                        code[i] = CharacterConverter.Convert(s);
                        if (code[i].Length > 0)
                        {
                            // code_lines ends as the index of the last non-empty line. Blank lines
                            // before it are kept. If every line is empty it stays 0, and the
                            // editor still gets one line.
                            code_lines = i;
                        }
                    }
                    current = new string[code_lines + 1];
                    for (i = 0; i < current.Length; i++)
                    {
                        current[i] = code[i];
                    }
                    // The editor also receives the current Inst_calc_enable value from `data`.
                    editor = new InstrumentCalculation.Editor (current, data[Inst_calc_enable]);
                    editor.ShowDialog ();
                    if (editor.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        listreq.Clear ();
                        data_b = new List <short> ();
                        to_edit = editor.GetLines ();
                        for (line = 0; line < to_edit.Length; line++)
                        {
                            // Each edited line becomes 16 registers written at Inst_calc + 16 *
                            // line.
                            data_b = CharacterConverter.Convert(to_edit[line], 16);
                            listreq.Add (new Configurator.Editing_Forms.Request (Inst_calc + (line * 16), data_b));
                        }
                        data_b.Clear ();
                        for (del = 0; del < 16; del++)
                        {
                            data_b.Add((short)0);
                        }
                        // Lines from the new line count up to 49 are written as 16 zeros each, so
                        // shorter text clears the old trailing lines. If the editor returns 50 or
                        // more lines, no zero lines are added.
                        for (lines = to_edit.Length; lines < 50; lines++)
                        {
                            listreq.Add(new Configurator.Editing_Forms.Request(Inst_calc + (lines * 16), data_b));
                        }
                        waiting = new Configurator.Editing_Forms.frmWait(listreq);
                        waiting.ShowDialog();
                    }
                    break;
            }
            return dp;
        }
        /// <summary>
        /// The map is reset with StandardMap, then extended with 0, poll_size, register addresses
        /// and a trailing value. UpdatePollmap runs before the tuning wizard opens. The method
        /// always returns an empty list.
        /// </summary>
        List <DataPair> EditTuningAssistant (int idx, ref short[] data, LoginLevel ll)
        {
            this.StandardMap ();
            this._pollmap.Add(0);
            this._pollmap.Add(poll_size);
            this._pollmap.Add(EVT_one_cntr);
            this._pollmap.Add(PO_acc1P);
            this._pollmap.Add(VC_SP_raw3);
            this._pollmap.Add(PID_data);
            this._pollmap.Add(9300);
            this.UpdatePollmap();
            frmTuningAssistant wiz = new frmTuningAssistant(ref data, MY_ID);
            wiz.ShowDialog();
            return new List <DataPair>();
        }
        private List <DataPair> EditRedundantTCSetup(int idx, ref short[] data)
        {
            List<DataPair> ret_val = new List<DataPair>();
            List<string> lst = new List<string>();


            switch (idx)
            {
                case 0:
                    ret_val = _df.EditYesNo(ref data, TCR_active, 0);
                    break;
                case 1:
                    ret_val = _df.EditNumber("Enter new band", TCR_band, 0, -4000, 4000);
                    break;
                case 2:
                    ret_val = _df.EditNumber("Enter new delay, in minutes", TCR_delay, 0, 0, 32000);
                    break;
                case 3:
                    // The thermocouple choice is offered only when TCR_TCS_mode holds 2. Otherwise
                    // an empty list returns without a dialog.
                    if (data[TCR_TCS_mode] == 2)
                    {
                        lst = new List<string>();
                        lst.Add("TC 1 (Input 2)");
                        lst.Add("TC 2 (Input 3)");
                        ret_val = _df.EditList(ref data, TCR_TC_sel, lst, -1, 16);
                    }
                    else { return new List<DataPair>(); }
                    break;
                case 4:
                    lst = new List<string>();
                    lst.Add("highest");
                    lst.Add("lowest");
                    lst.Add("manual");
                    ret_val = _df.EditList(ref data, TCR_TCS_mode, lst, -1, 16);
                    break;
            }

            return ret_val;
        }

        /// <summary>
        /// Each idx opens a 20-register correction table starting at Televac + 40 + 20 * idx, so
        /// idx 2 starts at Televac + 80. The table dialog is given the offset directly, and the
        /// method returns an empty list.
        /// </summary>
        private List <DataPair> EditTCCorrection(int idx, ref short[] data)
        {
            frmEditNumericDataPairList TBL =
                    new frmEditNumericDataPairList(frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);
            TBL.Offset = Televac + 40 + ((20) * idx);
            TBL.ShowDialog();
            return new List<DataPair>();
        }
        #region Standard Instrument Configuration options
        /// <summary>
        /// Copies poll_size consecutive registers starting at 0x834 from the controller's own data,
        /// in address order.
        /// </summary>
        public override List<short> AuxAnalogInputData(Controller c)
        {
            List<short> ret_val = new List<short>();
            for (int i = 0; i < poll_size; i++)
            {
                ret_val.Add(c.data[0x834 + i]);
            }
            return ret_val;
        }


        /// <summary>
        /// The instrument type at p_off + Inst_SU decides the layout. SpPb always edits p_off + 6
        /// for loop 1 and p_off + 8 for loop 2. Sp with loop 1 and Option_mode bit 0x0100 clear
        /// opens nothing. Other types use bit 2 of Option_mode to move loop 2 to F_TC_R_setpt. A
        /// loop other than 1 or 2 leaves fen null, and no dialog opens.
        /// </summary>
        public override void EditSetpoint(ref short[] data, int loop)
        {
            frmEditNumber fen = null;
            BrasaTec.Recipe.SPP2Type Inst_type = (BrasaTec.Recipe.SPP2Type)data[p_off + Inst_SU];
            if (Inst_type == BrasaTec.Recipe.SPP2Type.SpPb)
            {
                switch (loop)
                {
                    case 1:
                        fen = new frmEditNumber("Edit Setpoint", p_off + 5 + 1, 2, 100);
                        break;
                    case 2:
                        fen = new frmEditNumber("Edit Setpoint", p_off + 5 + 3, 0, 4000, -300);
                        break;
                }
            }
            else if (Inst_type == BrasaTec.Recipe.SPP2Type.Sp && loop == 1 &&
                (data[BrasaTec9215.Option_mode] & 0x0100) == 0)
            {
                return;
            }
            else switch (loop)
                {
                    case 1:
                        fen = new frmEditNumber("Edit Setpoint", p_off + 5 + 1, 2, 100);
                        break;
                    case 2:
                        if ((data[BrasaTec9215.Option_mode] & 2) == 0)
                        {
                            fen = new frmEditNumber("Edit Setpoint", p_off + 5 + 3, 0, 4000, -300);
                        }
                        else
                        {
                            fen = new frmEditNumber("Edit Setpoint", BrasaTec9215.F_TC_R_setpt, 0, 4000, -300);
                        }
                        break;
                }
            if (fen != null) { fen.ShowDialog(); }
        }

        /// <summary>
        /// Loop 1 is editable only with Option_mode bit 0x0100 set. Each loop's registers are 5
        /// apart, so loop 2 edits auto_man + 5.
        /// </summary>
        public override void EditAutoManual(ref short[] data, int loop)
        {
            if (loop == 1 && (data[BrasaTec9215.Option_mode] & 0x0100) == 0)
            {
                return;
            }

            int add_disp = (loop - 1) * 5;
            List<string> lst1 = new List<string>();
            lst1.Add("manual");
            lst1.Add("auto");
            frmEditList editval = new frmEditList(ref data, BrasaTec9215.auto_man + add_disp, -1, 0, lst1);
            editval.ShowDialog();
        }


        /// <summary>
        /// Uses the same gate and 5-register spacing as EditAutoManual. The output dialog opens
        /// only while that loop's auto_man register holds 0. Any other value returns without a
        /// dialog.
        /// </summary>
        public override void EditOutput(ref short[] data, int loop)
        {
            if (loop == 1 && (data[BrasaTec9215.Option_mode] & 0x0100) == 0)
            {
                return;
            }
            int add_disp = (loop - 1) * 5;
            if (data[auto_man + add_disp] == 0)
            {
                frmEditNumber eno = new frmEditNumber("Edit Output", BrasaTec9215.Control_out + add_disp, (40.95), 100, -100);
                eno.ShowDialog();
            }
        }
        #endregion
    }
}
