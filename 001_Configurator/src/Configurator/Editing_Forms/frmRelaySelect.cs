/*
 * Edits one relay's assignment word in a short array that the caller shares with the dialog. The
 * constructor stores the array, device type, relay number and base offset. Load fills the combo
 * with a device-specific list of sources, then decodes the word at _aoff + relay into a selection
 * and checkbox states. OK encodes the choice back into one short and sends it to
 * Global.I.DC.ConfirmRequest; it also keeps it as an address/value pair that WriteData returns.
 * The word holds a list index, a 5-bit alarm mask plus 128, or codes 127, 900, 901, 997, 998 or
 * 999, with bit 15 as the invert flag. Checkbox enabling is driven by the combo's text, so item
 * strings must match the text tests in Load, the change handler and OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.Instrument;

namespace Configurator.Editing_Forms
{
    public partial class frmRelaySelect : Form
    {
        /// <summary>
        /// Always replaced by the constructor's device argument; the switches below single out
        /// 9120, 9130, 9205 and 9220 and give every other value the default list.
        /// </summary>
        private int _device_type = 9210;
        /// <summary>
        /// _aoff + _selected_relay is the one index into _data that Load reads and OK writes; e.g.
        /// offset 40 and relay 4 address element 44.
        /// </summary>
        private int _selected_relay;
        private int _aoff; //assignment offset
        /// <summary>
        /// Same array object the caller passed, not a copy; element 0 also decides whether the
        /// invert checkbox is shown.
        /// </summary>
        private short[] _data;
        /// <summary>
        /// Base added to the alarm mask; stored values from 128 up to 899 are decoded as alarm
        /// combinations.
        /// </summary>
        private const short combo_offset = 128;
        private CMath _mathlib = new CMath();
        /// <summary>
        /// Gets one address/value pair per OK click and nothing otherwise; WriteData hands it out
        /// as is.
        /// </summary>
        private List<DataPair> _dp = new List<DataPair>();

        #region Init Form
        /// <summary>
        /// Only stores its arguments; nothing is read from data until Load, so the dialog shows the
        /// array's contents at display time. The ref parameter is never reassigned.
        /// </summary>
        public frmRelaySelect(ref short[] data, int device, int relay, int assign_offset)      // constructor - call this to call this form
        {
            _device_type = device;
            _selected_relay = relay;
            _data = data;
            _aoff = assign_offset;

            InitializeComponent();
        }
        #endregion

        #region UI Events
        /// <summary>
        /// Builds the item list before selecting anything, because several selections are computed
        /// from Items.Count; checkbox states are set after the selection so they match the decoded
        /// word.
        /// </summary>
        private void frmRelaySelect_Load(object sender, EventArgs e)
        {
            int c = 0;
            short data = 0;
            short tmp = 0;


            //iSeries don't have the inverse check-box
            switch (_device_type) 
            {
                case 9130:
                case 9205:
                    // E.g. _data[0] = 215 shows the invert box and 214 hides it; a hidden box also
                    // stops OK from setting bit 15.
                    chkRelayEnergizedNoAlarm.Visible = _data[0] > 214;
                    break;
                default:
                    chkRelayEnergizedNoAlarm.Visible = false;
                    break;
            }

            // Indices added below must line up with the numbers OK writes and Load decodes, so
            // items must not be reordered.
            cbSelect.Items.Clear();

            //load the combobox with correct device data types
            switch (_device_type)
            {
                // Indices 0-36 match the default list, so values 0-35 and the combination slot 36
                // decode the same way; the two timed items, when added, sit at 37 and 38, which is
                // where 997 and 998 land via Count-3 and Count-2.
                case 9120: // iSeries B2
                    //0-5
                    cbSelect.Items.Add("loop 1 fwd");
                    cbSelect.Items.Add("loop 1 rev");
                    cbSelect.Items.Add("loop 2 fwd");
                    cbSelect.Items.Add("loop 2 rev");
                    cbSelect.Items.Add("loop 3 fwd");
                    cbSelect.Items.Add("loop 3 rev");
                    cbSelect.Items.Add("programmer alarm");    //6
                    cbSelect.Items.Add("alarm 1");
                    cbSelect.Items.Add("alarm 2");
                    cbSelect.Items.Add("alarm 3");
                    cbSelect.Items.Add("event 0");
                    cbSelect.Items.Add("event 1");
                    cbSelect.Items.Add("event 2");
                    cbSelect.Items.Add("event 3");
                    cbSelect.Items.Add("event 4");
                    cbSelect.Items.Add("event 5");
                    cbSelect.Items.Add("event 6");
                    cbSelect.Items.Add("event 7");
                    cbSelect.Items.Add("event 8");
                    cbSelect.Items.Add("event 9");
                    cbSelect.Items.Add("event 10");
                    cbSelect.Items.Add("event 11");
                    cbSelect.Items.Add("event 12");
                    cbSelect.Items.Add("event 13");
                    cbSelect.Items.Add("event 14");
                    cbSelect.Items.Add("event 15");
                    cbSelect.Items.Add("burnoff");
                    cbSelect.Items.Add("IN1 relay SP A");
                    cbSelect.Items.Add("IN1 relay SP B");
                    cbSelect.Items.Add("IN1 relay SP C");
                    cbSelect.Items.Add("IN2 relay SP A");
                    cbSelect.Items.Add("IN2 relay SP B");
                    cbSelect.Items.Add("IN2 relay SP C");
                    cbSelect.Items.Add("IN3 relay SP A");
                    cbSelect.Items.Add("IN3 relay SP B");
                    cbSelect.Items.Add("IN3 relay SP C");
                    cbSelect.Items.Add("alarm combination");
                    // This test reads Global.I.ActiveDevice.data, not _data: only relay 4
                    // qualifies, and that array's element 12 must be below 4 and element 0 above
                    // 120.
                    if (_selected_relay == 4 && Global.I.ActiveDevice.data[12] < 4 && Global.I.ActiveDevice.data[0]> 120) // the 4th relay is timed and period units are correct
                    {
                        cbSelect.Items.Add("Timed Event/End of Cycle");
                        cbSelect.Items.Add("Timed Event");
                    }
                    cbSelect.Items.Add("N/A");
                    break;
                // The four lowercase "n/a" placeholders keep alarms and events at the same indices
                // as the other lists; OK compares text case-sensitively with "N/A", so picking one
                // writes its index (2-5), not 999. Alarm combination is at 30 here.
                case 9130: // iSeries
                    //0-5
                    cbSelect.Items.Add("loop 1 fwd");
                    cbSelect.Items.Add("loop 1 rev");
                    cbSelect.Items.Add("n/a");
                    cbSelect.Items.Add("n/a");
                    cbSelect.Items.Add("n/a");
                    cbSelect.Items.Add("n/a");
                    cbSelect.Items.Add("programmer alarm");    //6
                    cbSelect.Items.Add("alarm 1");
                    cbSelect.Items.Add("alarm 2");
                    cbSelect.Items.Add("alarm 3");
                    cbSelect.Items.Add("event 0");
                    cbSelect.Items.Add("event 1");
                    cbSelect.Items.Add("event 2");
                    cbSelect.Items.Add("event 3");
                    cbSelect.Items.Add("event 4");
                    cbSelect.Items.Add("event 5");
                    cbSelect.Items.Add("event 6");
                    cbSelect.Items.Add("event 7");
                    cbSelect.Items.Add("event 8");
                    cbSelect.Items.Add("event 9");
                    cbSelect.Items.Add("event 10");
                    cbSelect.Items.Add("event 11");
                    cbSelect.Items.Add("event 12");
                    cbSelect.Items.Add("event 13");
                    cbSelect.Items.Add("event 14");
                    cbSelect.Items.Add("event 15");
                    cbSelect.Items.Add("TC Redundancy Select (off = TC1, ON = TC2)");
                    cbSelect.Items.Add("PV Switching Select (off  = PV1, ON = PV2)");
                    cbSelect.Items.Add("Timer Running");
                    cbSelect.Items.Add("Timer Complete");
                    cbSelect.Items.Add("alarm combination");
                    cbSelect.Items.Add("N/A");
                    break;
                // 88 items: burnoff 26, gauge SP A-C 27-38, events 16-47 at 39-70, SP D-F 71-82,
                // PLC watchdog 83, alarm combination 84, PV SW fwd and rev 85 and 86, N/A 87. The
                // decode below relies on these positions.
                case 9220: // tools
                    //0-5
                    cbSelect.Items.Add("loop 1 fwd");
                    cbSelect.Items.Add("loop 1 rev");
                    cbSelect.Items.Add("loop 2 fwd");
                    cbSelect.Items.Add("loop 2 rev");
                    cbSelect.Items.Add("loop 3 fwd");
                    cbSelect.Items.Add("loop 3 rev");
                    cbSelect.Items.Add("programmer alarm");    //6
                    cbSelect.Items.Add("alarm 1");
                    cbSelect.Items.Add("alarm 2");
                    cbSelect.Items.Add("alarm 3");
                    cbSelect.Items.Add("event 0");
                    cbSelect.Items.Add("event 1");
                    cbSelect.Items.Add("event 2");
                    cbSelect.Items.Add("event 3");
                    cbSelect.Items.Add("event 4");
                    cbSelect.Items.Add("event 5");
                    cbSelect.Items.Add("event 6");
                    cbSelect.Items.Add("event 7");
                    cbSelect.Items.Add("event 8");
                    cbSelect.Items.Add("event 9");
                    cbSelect.Items.Add("event 10");
                    cbSelect.Items.Add("event 11");
                    cbSelect.Items.Add("event 12");
                    cbSelect.Items.Add("event 13");
                    cbSelect.Items.Add("event 14");
                    cbSelect.Items.Add("event 15");
                    cbSelect.Items.Add("burnoff");
                    // Gauge 1
                    cbSelect.Items.Add("Gauge 1 relay SP A");
                    cbSelect.Items.Add("Gauge 1 relay SP B");
                    cbSelect.Items.Add("Gauge 1 relay SP C");
                    // Gauge 2
                    cbSelect.Items.Add("Gauge 2 relay SP A");
                    cbSelect.Items.Add("Gauge 2 relay SP B");
                    cbSelect.Items.Add("Gauge 2 relay SP C");
                    // Gauge 3
                    cbSelect.Items.Add("Gauge 3 relay SP A");
                    cbSelect.Items.Add("Gauge 3 relay SP B");
                    cbSelect.Items.Add("Gauge 3 relay SP C");
                    // Gauge 4
                    cbSelect.Items.Add("Gauge 4 relay SP A");
                    cbSelect.Items.Add("Gauge 4 relay SP B");
                    cbSelect.Items.Add("Gauge 4 relay SP C");
                    
                    // Adds 32 events, so event n sits at index n + 23; e.g. event 16 is 39 and
                    // event 47 is 70.
                    for (c = 16; c < 48;c++)
                    {
                        cbSelect.Items.Add("event " + c.ToString());
                    }
                    // Gauge 1
                    cbSelect.Items.Add("Gauge 1 relay SP D");
                    cbSelect.Items.Add("Gauge 1 relay SP E");
                    cbSelect.Items.Add("Gauge 1 relay SP F");
                    // Gauge 2
                    cbSelect.Items.Add("Gauge 2 relay SP D");
                    cbSelect.Items.Add("Gauge 2 relay SP E");
                    cbSelect.Items.Add("Gauge 2 relay SP F");
                    // Gauge 3
                    cbSelect.Items.Add("Gauge 3 relay SP D");
                    cbSelect.Items.Add("Gauge 3 relay SP E");
                    cbSelect.Items.Add("Gauge 3 relay SP F");
                    // Gauge 4
                    cbSelect.Items.Add("Gauge 4 relay SP D");
                    cbSelect.Items.Add("Gauge 4 relay SP E");
                    cbSelect.Items.Add("Gauge 4 relay SP F");
                    cbSelect.Items.Add("PLC watchdog alarm");

                    cbSelect.Items.Add("alarm combination");
                    cbSelect.Items.Add("PV SW state loop fwd");
                    cbSelect.Items.Add("PV SW state loop rev");
                    cbSelect.Items.Add("N/A");
                    break;
                // Alarm combination is at 36 and N/A is last at 37; 9205, 9210 and any unknown
                // device use this list.
                default: // all other devices
                    //0-5
                    cbSelect.Items.Add("loop 1 fwd");
                    cbSelect.Items.Add("loop 1 rev");
                    cbSelect.Items.Add("loop 2 fwd");
                    cbSelect.Items.Add("loop 2 rev");
                    cbSelect.Items.Add("loop 3 fwd");
                    cbSelect.Items.Add("loop 3 rev");
                    cbSelect.Items.Add("programmer alarm");    //6
                    cbSelect.Items.Add("alarm 1");
                    cbSelect.Items.Add("alarm 2");
                    cbSelect.Items.Add("alarm 3");
                    cbSelect.Items.Add("event 0");
                    cbSelect.Items.Add("event 1");
                    cbSelect.Items.Add("event 2");
                    cbSelect.Items.Add("event 3");
                    cbSelect.Items.Add("event 4");
                    cbSelect.Items.Add("event 5");
                    cbSelect.Items.Add("event 6");
                    cbSelect.Items.Add("event 7");
                    cbSelect.Items.Add("event 8");
                    cbSelect.Items.Add("event 9");
                    cbSelect.Items.Add("event 10");
                    cbSelect.Items.Add("event 11");
                    cbSelect.Items.Add("event 12");
                    cbSelect.Items.Add("event 13");
                    cbSelect.Items.Add("event 14");
                    cbSelect.Items.Add("event 15");
                    cbSelect.Items.Add("burnoff");
                    cbSelect.Items.Add("IN1 relay SP A");
                    cbSelect.Items.Add("IN1 relay SP B");
                    cbSelect.Items.Add("IN1 relay SP C");
                    cbSelect.Items.Add("IN2 relay SP A");
                    cbSelect.Items.Add("IN2 relay SP B");
                    cbSelect.Items.Add("IN2 relay SP C");
                    cbSelect.Items.Add("IN3 relay SP A");
                    cbSelect.Items.Add("IN3 relay SP B");
                    cbSelect.Items.Add("IN3 relay SP C");
                    cbSelect.Items.Add("alarm combination");
                    cbSelect.Items.Add("N/A");
                    break;
            }

            data = 0;
            // Reads the single assignment word; this dialog never writes back into _data.
            tmp = _data[_aoff + _selected_relay];

            // A negative short has bit 15 set, which is the invert flag; ResetBit with 15 takes it
            // off so the flag plays no part in the range tests below.
            if (tmp < 0)
            {
                chkRelayEnergizedNoAlarm.Checked = true;
                tmp = _mathlib.ResetBit(tmp, 15);
            }
            else
            {
                chkRelayEnergizedNoAlarm.Checked = false;
            }

            // The index of the "alarm combination" item differs per list: 84 for 9220, 30 for
            // 9130, 36 for 9120 and the default list.
            if (tmp >= combo_offset && tmp < 900) // alarm combination
            {
                if (_device_type == 9220)
                {
                    cbSelect.SelectedIndex = 84;
                } else if (_device_type == 9130)
                {
                    cbSelect.SelectedIndex = 30;
                }
                else
                {
                    cbSelect.SelectedIndex = 36;
                }

                // Mask checkboxes are enabled only while a combination is selected.
                EnableChecks();

                // Subtracting 128 leaves the mask; e.g. 133 gives 5, bits 0 and 2, so Programmer
                // Alarm and Alarm 2 are checked and the rest cleared. Bits above 4 have no
                // checkbox and are dropped from the dialog.
                data = (short)(tmp - combo_offset);

                if (data > -1)
                {
                    //programmer alarm
                    if (_mathlib.GetBit(data, 0))
                    {
                        chkProgrammerBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkProgrammerBox.CheckState = CheckState.Unchecked;
                    }

                    //alarm 1
                    if (_mathlib.GetBit(data, 1))
                    {
                        chkAlarm1Box.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkAlarm1Box.CheckState = CheckState.Unchecked;
                    }
                    //alarm 2
                    if (_mathlib.GetBit(data, 2))
                    {
                        chkAlarm2Box.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkAlarm2Box.CheckState = CheckState.Unchecked;
                    }

                    //alarm 3
                    if (_mathlib.GetBit(data, 3))
                    {
                        chkAlarm3Box.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkAlarm3Box.CheckState = CheckState.Unchecked;
                    }

                    //T/C Check
                    if (_mathlib.GetBit(data, 4))
                    {
                        chkTCCheckBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkTCCheckBox.CheckState = CheckState.Unchecked;
                    }
                }
                else
                {
                    chkProgrammerBox.CheckState = CheckState.Unchecked;
                    chkAlarm1Box.CheckState = CheckState.Unchecked;
                    chkAlarm2Box.CheckState = CheckState.Unchecked;
                    chkAlarm3Box.CheckState = CheckState.Unchecked;
                    chkTCCheckBox.CheckState = CheckState.Unchecked;
                }
            }
            else
            {
                // Non-combination values: 899 and above are special codes, 127 is the 9220
                // watchdog, and anything else is taken directly as the list index.
                if (tmp> -1)
                {
                    // Positions count from the end of the list: for 9220, Count-3 and Count-2 are
                    // PV SW fwd and rev; for 9120 with the timed items, they are the two timed
                    // events. 999 and any other unmatched code, 899 included, select the last
                    // item, N/A.
                    if (tmp >= 899)
                    {
                        switch (tmp)
                        {
                            case 900:
                                cbSelect.SelectedIndex = cbSelect.Items.Count - 3;
                                break;
                            case 901:
                                cbSelect.SelectedIndex = cbSelect.Items.Count - 2;
                                break;
                            case 997:
                                cbSelect.SelectedIndex = cbSelect.Items.Count - 3;
                                break;
                            case 998:
                                cbSelect.SelectedIndex = cbSelect.Items.Count - 2;
                                break;
                            default:
                                cbSelect.SelectedIndex = cbSelect.Items.Count - 1;
                                break;
                        }
                    }
                    else if(tmp == 127)
                    {
                        // In the 9220 list Count-5 is index 83, PLC watchdog, which OK writes as
                        // 127.
                        cbSelect.SelectedIndex = cbSelect.Items.Count - 5;
                    }
                    else
                    {
                        // Direct mapping; e.g. 7 selects alarm 1 in every list.
                        cbSelect.SelectedIndex = tmp;
                    }
                }
                else
                {
                    // Reached only when the value is still negative after the bit 15 step; the
                    // first item is selected.
                    cbSelect.SelectedIndex = 0;
                }

                // The mask boxes are disabled and cleared, so switching to a combination later
                // starts from an empty mask.
                DisableChecks();

                chkProgrammerBox.CheckState = CheckState.Unchecked;
                chkAlarm1Box.CheckState = CheckState.Unchecked;
                chkAlarm2Box.CheckState = CheckState.Unchecked;
                chkAlarm3Box.CheckState = CheckState.Unchecked;
                chkTCCheckBox.CheckState = CheckState.Unchecked;
            }

            // Invert is offered only for alarm 1-3 and combinations; this depends on the selected
            // text, so it must run after the selection above.
            if (cbSelect.Text.Equals("alarm 1") || cbSelect.Text.Equals("alarm 2") || cbSelect.Text.Equals("alarm 3") || cbSelect.Text.Equals("alarm combination"))
            {
                chkRelayEnergizedNoAlarm.Enabled = true;
            }
            else
            {
                chkRelayEnergizedNoAlarm.Enabled = false;
            }

        }

        /// <summary>
        /// Changes only Enabled on the five mask boxes, never their checked state or the invert
        /// box.
        /// </summary>
        void EnableChecks()
        {
            chkProgrammerBox.Enabled = true;
            chkAlarm1Box.Enabled = true;
            chkAlarm2Box.Enabled = true;
            chkAlarm3Box.Enabled = true;
            chkTCCheckBox.Enabled = true;
        }

        void DisableChecks()
        {
            chkProgrammerBox.Enabled = false;
            chkAlarm1Box.Enabled = false;
            chkAlarm2Box.Enabled = false;
            chkAlarm3Box.Enabled = false;
            chkTCCheckBox.Enabled = false;
        }

        /// <summary>
        /// Applies Load's text-based enable rules whenever the user commits a new item; checked
        /// states are kept, and OK ignores them unless "alarm combination" is chosen.
        /// </summary>
        private void cbSelect_ChangeCommitted(object sender, EventArgs e)
        {
            if (cbSelect.Text.Equals("alarm combination"))
            {
                EnableChecks();
            }
            else
            {
                DisableChecks();
            }

            if (cbSelect.Text.Equals("alarm 1") || cbSelect.Text.Equals("alarm 2") || cbSelect.Text.Equals("alarm 3") || cbSelect.Text.Equals("alarm combination"))
            {
                chkRelayEnergizedNoAlarm.Enabled = true;
            }
            else
            {
                chkRelayEnergizedNoAlarm.Enabled = false;
            }

        }

        //cancel button
        private void MyCancelButton_Click(object sender, EventArgs e)
        {
            // Closes without adding to _dp, so WriteData returns an empty list after a cancel.
            Close();
        }
        //ok button
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Exactly one value is built, in values[0]; the list is the form ConfirmRequest takes.
            List<short> values = new List<short>();

            if (cbSelect.Text.Equals("alarm combination"))
            {//alarm combination values between 128 -> 254
                // Bits 0-4 map to Programmer, Alarm 1, 2, 3 and T/C Check, then 128 is added, so
                // results range 128-159; e.g. Alarm 1 and T/C Check give 2 + 16 + 128 = 146, which
                // Load decodes back to the same two boxes.
                values.Add(0);
                if (chkProgrammerBox.CheckState == CheckState.Checked)
                {
                    values[0] = _mathlib.SetBit(values[0], 0);
                }
                if (chkAlarm1Box.CheckState == CheckState.Checked)
                {
                    values[0] = _mathlib.SetBit(values[0], 1);
                }
                if (chkAlarm2Box.CheckState == CheckState.Checked)
                {
                    values[0] = _mathlib.SetBit(values[0], 2);
                }
                if (chkAlarm3Box.CheckState == CheckState.Checked)
                {
                    values[0] = _mathlib.SetBit(values[0], 3);
                }
                if (chkTCCheckBox.CheckState == CheckState.Checked)
                {
                    values[0] = _mathlib.SetBit(values[0], 4);
                }
                values[0] += combo_offset;
            }
            else if (cbSelect.Text.Equals("N/A"))
            {
                // On load, 999 falls to the default case and reselects N/A.
                values.Add(999);
            }
            else
            {
                // The 9120 timed items are matched by text and written as 997 (End of Cycle) or
                // 998, which Load maps back through Count-3 and Count-2.
                if (_device_type == 9120)
                {
                    if (cbSelect.Text.StartsWith("Timed Event"))
                    {
                        if (cbSelect.Text.EndsWith("End of Cycle"))
                        {
                            values.Add(Convert.ToInt16(997));
                        }
                        else 
                        {
                            values.Add(Convert.ToInt16(998));
                        }
                    }
                    else
                    {
                        values.Add((short)cbSelect.SelectedIndex);
                    }
                }
                else if (_device_type == 9220)
                {
                    // The 9220 PV SW items become 900 and 901 and the watchdog becomes 127 rather
                    // than their indices 85, 86 and 83.
                    if (cbSelect.Text.StartsWith("PV SW state loop "))
                    {
                        if (cbSelect.Text.EndsWith("fwd"))
                        {
                            values.Add(900);
                        }
                        else
                        {
                            values.Add(901);
                        }
                    }
                    else if (cbSelect.Text.StartsWith("PLC watchdog"))
                    {
                        values.Add(127); // Internal Watchdog Switch register in instrument
                    }
                    else
                    {
                        values.Add((short)cbSelect.SelectedIndex);
                    }
                }
                else
                {
                    // Every other selection stores its index, matching the SelectedIndex = tmp
                    // branch in Load.
                    values.Add((short)cbSelect.SelectedIndex);
                }
            }

            // Bit 15 is set only when the invert box is visible, enabled and checked, so a hidden
            // or disabled box drops a flag Load may have read. E.g. alarm 1 (7) inverted becomes
            // -32761 as a short.
            if (chkRelayEnergizedNoAlarm.Enabled && chkRelayEnergizedNoAlarm.Visible && chkRelayEnergizedNoAlarm.CheckState == CheckState.Checked)
            {
                values[0] = _mathlib.SetBit(values[0], 15);
            }

            // The pair holds the index as a string and the value as the decimal text of the signed
            // short, so an inverted word appears negative.
            _dp.Add(new DataPair((_aoff + _selected_relay).ToString(), values[0].ToString()));
            // The same index and one-value list are also passed to Global.I.DC.ConfirmRequest
            // before the dialog closes.
            Global.I.DC.ConfirmRequest(_aoff + _selected_relay, values);
            Close();
        }
        #endregion

        #region External Functions
        /// <summary>
        /// Returns the live list, not a copy: one pair per OK click, empty if the dialog was
        /// cancelled or closed any other way.
        /// </summary>
        public List<DataPair> WriteData()
        {
            return _dp;
        }
        #endregion
    }
}
