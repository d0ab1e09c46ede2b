/*
 * Lets the user choose what drives one relay. The Load handler fills cbSelect with a
 * device-specific list of sources and reads the relay's current code from _data at _aoff +
 * _selected_relay. It then selects the matching entry, or for codes of 128 and up the alarm
 * combination entry, with its checkboxes set from the code's bits. Changing the selection enables
 * the six checkboxes only for the alarm combination entry. OK turns the choice back into one
 * short: the list index, 999 for N/A, or a bit mask plus 128. It records that value as an
 * address/value pair for WriteData and passes it to Global.I.DC.ConfirmRequest.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec;

namespace Configurator.Editing_Forms
{
    public partial class frm9210RelaySelect : Form
    {
        #region member variables
        /// <summary>
        /// Codes at or above this value mark an alarm combination, and the low bits carry the
        /// checked boxes, so 128 + binary 000101 = 133 means programmer alarm plus alarm 2.
        /// </summary>
        private const short combo_offset = 128;
        /// <summary>
        /// Overwritten by the constructor; it picks which item list Load builds and which index
        /// stands for alarm combination.
        /// </summary>
        private int _device_type = 9200;
        /// <summary>
        /// Added to _aoff, this gives both the index into _data that Load reads and the address
        /// sent on OK.
        /// </summary>
        private int _selected_relay;
        private int _aoff;
        private CMath _mathlib = new CMath();
        /// <summary>
        /// Collects the address/value pairs produced by OK; it stays empty if the dialog is
        /// cancelled.
        /// </summary>
        private List<BrasaTec.Instrument.DataPair> _dp = 
		    new List<BrasaTec.Instrument.DataPair>();

        /// <summary>
        /// Holds the array the caller passed; Load reads the relay's current code from it and the
        /// form writes nothing back into it.
        /// </summary>
        private short[] _data;
        #endregion


        #region constructors
        /// <summary>
        /// Only stores its arguments before building the controls; the data is read later in Load,
        /// so by then the array must have an element at assign_offset + relay.
        /// </summary>
        public frm9210RelaySelect(ref short[] data, int device, int relay, int assign_offset)
        {
            _device_type = device;

            _selected_relay = relay;

            _data = data;

            _aoff = assign_offset;

            InitializeComponent();
        }


        #endregion


        #region event-handlers

        /// <summary>
        /// Stored codes for single sources are the list index itself, so the order of the Items.Add
        /// calls below is the encoding: moving, inserting or removing an entry changes the code
        /// each entry reads and writes.
        /// </summary>
        private void frmRelaySelect_Load(object sender, EventArgs e)
        {
            cbSelect.Items.Clear();

            #region add items to combobox
            // item order in box:
            // loop fwd, loop rev, prog alarm, alarm 1-3, events 0-15, burnoff,
            // in 1 sp a-c, in 2 sp a-c, in 3 sp a-c, alarm combination
            switch (_device_type)
            {
                // 9005 has no body and falls through to 9215, so both get the same 69-entry list:
                // 4 programmers times 16 events, four programmer alarms, then N/A.
                case 9005:
                
                case 9215:
                    for (int x = 1; x < 5; x++)
                    {
                        for(int y = 0; y<16; y++)
                        
                            cbSelect.Items.Add("programmer " + x.ToString() + " event " + y.ToString());
                        
                    }
                    cbSelect.Items.Add("programmer 1 alarm");
                    cbSelect.Items.Add("programmer 2 alarm");
                    cbSelect.Items.Add("programmer 3 alarm");
                    cbSelect.Items.Add("programmer 4 alarm");
                    cbSelect.Items.Add("N/A");
                    break;

                // Index layout for 9220: 0–9 loops and alarms, 10–25 events 0–15, 26 out gas hold,
                // 27–38 gauge setpoints, 39–70 events 16–47, 71 alarm combination, 72 N/A.
                case 9220:

                    cbSelect.Items.Add("loop 1 fwd");
                    cbSelect.Items.Add("loop 1 rev");
                    cbSelect.Items.Add("loop 2 fwd");
                    cbSelect.Items.Add("loop 2 rev");
                    cbSelect.Items.Add("loop 3 fwd");
                    cbSelect.Items.Add("loop 3 rev");
                    cbSelect.Items.Add("programmer alarm");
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
                    cbSelect.Items.Add("Out gas hold");

                    

                    cbSelect.Items.Add("Gauge 1 relay SP A");
                    cbSelect.Items.Add("Gauge 1 relay SP B");
                    cbSelect.Items.Add("Gauge 1 relay SP C");
                    cbSelect.Items.Add("Gauge 2 relay SP A");
                    cbSelect.Items.Add("Gauge 2 relay SP B");
                    cbSelect.Items.Add("Gauge 2 relay SP C");
                    cbSelect.Items.Add("Gauge 3 relay SP A");
                    cbSelect.Items.Add("Gauge 3 relay SP B");
                    cbSelect.Items.Add("Gauge 3 relay SP C");
                    cbSelect.Items.Add("Gauge 4 relay SP A");
                    cbSelect.Items.Add("Gauge 4 relay SP B");
                    cbSelect.Items.Add("Gauge 4 relay SP C");

                    cbSelect.Items.Add("event 16");
                    cbSelect.Items.Add("event 17");
                    cbSelect.Items.Add("event 18");
                    cbSelect.Items.Add("event 19");
                    cbSelect.Items.Add("event 20");
                    cbSelect.Items.Add("event 21");
                    cbSelect.Items.Add("event 22");
                    cbSelect.Items.Add("event 23");
                    cbSelect.Items.Add("event 24");
                    cbSelect.Items.Add("event 25");
                    cbSelect.Items.Add("event 26");
                    cbSelect.Items.Add("event 27");
                    cbSelect.Items.Add("event 28");
                    cbSelect.Items.Add("event 29");
                    cbSelect.Items.Add("event 30");
                    cbSelect.Items.Add("event 31");
                    cbSelect.Items.Add("event 32");
                    cbSelect.Items.Add("event 33");
                    cbSelect.Items.Add("event 34");
                    cbSelect.Items.Add("event 35");
                    cbSelect.Items.Add("event 36");
                    cbSelect.Items.Add("event 37");
                    cbSelect.Items.Add("event 38");
                    cbSelect.Items.Add("event 39");
                    cbSelect.Items.Add("event 40");
                    cbSelect.Items.Add("event 41");
                    cbSelect.Items.Add("event 42");
                    cbSelect.Items.Add("event 43");
                    cbSelect.Items.Add("event 44");
                    cbSelect.Items.Add("event 45");
                    cbSelect.Items.Add("event 46");
                    cbSelect.Items.Add("event 47");

                    cbSelect.Items.Add("alarm combination");
                    cbSelect.Items.Add("N/A");

                    break;

                // Index layout for any other device: 0–9 loops and alarms, 10–25 events 0–15, 26
                // burnoff, 27–35 input setpoints, 36 alarm combination, 37 N/A.
                default:

                    cbSelect.Items.Add("loop 1 fwd");
                    cbSelect.Items.Add("loop 1 rev");
                    cbSelect.Items.Add("loop 2 fwd");
                    cbSelect.Items.Add("loop 2 rev");
                    cbSelect.Items.Add("loop 3 fwd");
                    cbSelect.Items.Add("loop 3 rev");
                    cbSelect.Items.Add("programmer alarm");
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
            #endregion

            short alarm_combo = 0;
            short a;



            // Reads this relay's stored code; the index _aoff + _selected_relay must lie within
            // _data.
            a = _data[_aoff+_selected_relay];

            // 999 is excluded here because it is above 128 yet means N/A rather than a
            // combination.
            if (a >= combo_offset && a != 999)
            {
                // alarm combination
                switch (_device_type)
                {

                    // 71 and 36 are the positions of "alarm combination" in the 9220 list and the
                    // default list built above.
                    case 9220:
                        cbSelect.SelectedIndex = 71;
                        break;

                    default:
                        cbSelect.SelectedIndex = 36;
                        break;
                }

                // The boxes are enabled before their states are set, matching what
                // cbSelect_ChangeCommitted does when the user picks this entry by hand.
                EnableChecks();

                // Strips the marker: for a = 133 this gives 5, binary 000101.
                alarm_combo = (short)(a - combo_offset);

                if (alarm_combo > -1)
                {
                    // Each box follows one bit of alarm_combo through _mathlib.GetBit: bit 0 is
                    // the programmer alarm, bits 1–3 are alarms 1–3, bit 4 is flow deviation and
                    // bit 5 is TC check. With a value of 5, only the programmer and alarm 2 boxes
                    // end up checked.
                    if (_mathlib.GetBit(alarm_combo, 0))
                    {
                        chkProgrammerBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkProgrammerBox.CheckState = CheckState.Unchecked;
                    }

                    if (_mathlib.GetBit(alarm_combo, 1))
                    {
                        chkAlarm1Box.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkAlarm1Box.CheckState = CheckState.Unchecked;
                    }

                    
                    if (_mathlib.GetBit(alarm_combo, 2))
                    {
                        chkAlarm2Box.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkAlarm2Box.CheckState = CheckState.Unchecked;
                    }

                   
                    if (_mathlib.GetBit(alarm_combo, 3))
                    {
                        chkAlarm3Box.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkAlarm3Box.CheckState = CheckState.Unchecked;
                    }
                    
                    
                    if (_mathlib.GetBit(alarm_combo, 4))
                    {
                        chkTCCheckBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkTCCheckBox.CheckState = CheckState.Unchecked;
                    }

                    
                    if (_mathlib.GetBit(alarm_combo, 5))
                    {
                        chkTCCheck.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        chkTCCheck.CheckState = CheckState.Unchecked;
                    }
                }
                else
                {
                    chkProgrammerBox.CheckState = CheckState.Unchecked;
                    chkAlarm1Box.CheckState = CheckState.Unchecked;
                    chkAlarm2Box.CheckState = CheckState.Unchecked;
                    chkAlarm3Box.CheckState = CheckState.Unchecked;
                    chkTCCheckBox.CheckState = CheckState.Unchecked;
                    chkTCCheck.CheckState = CheckState.Unchecked;
                }
            }
            else
            {
                // A negative code falls back to the first entry and 999 selects N/A, the last
                // entry. Another positive code past the end of the list makes SelectedIndex throw.
                if (a == 999)
                {
                    cbSelect.SelectedIndex = cbSelect.Items.Count - 1;
                }
                else if (a > -1)
                {
                    cbSelect.SelectedIndex = a;
                }
                else
                {
                    cbSelect.SelectedIndex = 0;
                }

                // A plain source carries no combination bits, so the boxes are disabled and
                // cleared; OK ignores them unless the selected text is "alarm combination".
                DisableChecks();

                chkProgrammerBox.CheckState = CheckState.Unchecked;
                chkAlarm1Box.CheckState = CheckState.Unchecked;
                chkAlarm2Box.CheckState = CheckState.Unchecked;
                chkAlarm3Box.CheckState = CheckState.Unchecked;
                chkTCCheckBox.CheckState = CheckState.Unchecked;
                chkTCCheck.CheckState = CheckState.Unchecked;
            }
        }
 
        /// <summary>
        /// Used when the combination entry becomes active, either during Load or after a user
        /// selection.
        /// </summary>
        private void EnableChecks()
        {
            chkProgrammerBox.Enabled = true;
            chkAlarm1Box.Enabled = true;
            chkAlarm2Box.Enabled = true;
            chkAlarm3Box.Enabled = true;
            chkTCCheckBox.Enabled = true;
            chkTCCheck.Enabled = true;
        }

        /// <summary>
        /// Used for every entry other than the combination, so its bits cannot be edited.
        /// </summary>
        private void DisableChecks()
        {
            chkProgrammerBox.Enabled = false;
            chkAlarm1Box.Enabled = false;
            chkAlarm2Box.Enabled = false;
            chkAlarm3Box.Enabled = false;
            chkTCCheckBox.Enabled = false;
            chkTCCheck.Enabled = false;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user selection, not on the SelectedIndex
        /// assignments in Load, which is why Load calls EnableChecks or DisableChecks itself.
        /// </summary>
        private void cbSelect_ChangeCommitted(Object sender, EventArgs e)
        {
            // Matches on the displayed text, so the entry must keep this exact wording in every
            // list that contains it.
            if (cbSelect.Text == "alarm combination")
            {
                EnableChecks();
            }
            else
            {
                DisableChecks();
            }
        }

        /// <summary>
        /// Closes without touching _dp, so WriteData returns an empty list after Cancel.
        /// </summary>
        private void MyCancelButton_Click(Object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Builds a one-element list holding the new code, because ConfirmRequest takes a list of
        /// shorts.
        /// </summary>
        private void OKButton_Click(Object sender, EventArgs e)
        {
            List<short> d = new List<short>();


            if (cbSelect.Text == "alarm combination")
            {

                // check the boxes to figure out 
                d.Add(0);

                // Sets the bits at the positions Load reads: programmer alarm, alarms 1–3, flow
                // deviation and TC check map to bits 0 to 5, so programmer alarm plus alarm 2
                // gives 5.
                if (chkProgrammerBox.CheckState == CheckState.Checked)
                {
                    d[0] = _mathlib.SetBit(d[0], 0);
                }

                if (chkAlarm1Box.CheckState == CheckState.Checked)
                {
                    d[0] = _mathlib.SetBit(d[0], 1);
                }

                if (chkAlarm2Box.CheckState == CheckState.Checked)
                {
                    d[0] = _mathlib.SetBit(d[0], 2);
                }

                if (chkAlarm3Box.CheckState == CheckState.Checked)
                {
                    d[0] = _mathlib.SetBit(d[0], 3);
                }

                if (chkTCCheckBox.CheckState == CheckState.Checked)
                {
                    d[0] = _mathlib.SetBit(d[0], 4);
                }

                if (chkTCCheck.CheckState == CheckState.Checked)
                {
                    d[0] = _mathlib.SetBit(d[0], 5);
                }
                // Adds the marker so Load recognises the code as a combination, turning 5 into
                // 133. The mask is at most 63, so the result stays between 128 and 191 and never
                // reaches 999.
                d[0] += combo_offset;

            }
            else if (cbSelect.Text == "N/A")
            {
                // N/A is written as 999 rather than as its list index. The load code maps that
                // value back to the N/A entry.
                d.Add(999);
            }
            else
            {
                // Every other entry is stored as its list index; for example, "alarm 1" is stored
                // as 7 in both loop-based lists.
                d.Add((short)cbSelect.SelectedIndex);
            }


            // Records the address and value as strings for WriteData before the request is sent.
            _dp.Add(new BrasaTec.Instrument.DataPair((_aoff+_selected_relay).ToString(), d[0].ToString()));

            // Hands the same address and one-value list to Global.I.DC.ConfirmRequest before the
            // form closes.
            Global.I.DC.ConfirmRequest(_aoff+_selected_relay, d);

            Close();
        }

        #endregion


        #region public methods
        /// <summary>
        /// Returns the live list rather than a copy; it holds one pair per OK click, so callers
        /// read it after the dialog has closed.
        /// </summary>
        public List<BrasaTec.Instrument.DataPair> WriteData()
        {
            return _dp;
        }


        #endregion
    }
}
