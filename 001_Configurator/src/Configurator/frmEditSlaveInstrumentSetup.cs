/*
 * Edits one slave-instrument entry as three consecutive shorts: instrument number, port number and
 * address. The caller passes the list of port names, the instrument category, the old values and
 * an offset. On load, the form fills the port and instrument lists from those inputs and the
 * `SlaveControllers` tables, then preselects the old values. OK turns the chosen names back into
 * numbers, records them as offset/value pairs and passes them to `Global.I.DC.ConfirmRequest`. The
 * caller reads the pairs from `WriteValues` after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.Instrument;

namespace Configurator
{
    namespace Editing_Forms
    {
        public partial class frmEditSlaveInstrumentSetup : System.Windows.Forms.Form
        {
            /// <summary>
            /// Chooses which `SlaveControllers` tables fill the instrument list; `all` joins `Atm`,
            /// `Temp` and `Event`, and adds `Generic` only for the models listed in the load
            /// handler.
            /// </summary>
            public enum InstrumentType
            {
                atmosphere,
                temperature,
                events,
                all
            }

            private short[] _data;
            /// <summary>
            /// First of three keys the OK handler writes: `_offset`, `_offset + 1` and `_offset +
            /// 2` hold instrument, port and address, so 40 gives keys "40", "41" and "42".
            /// </summary>
            private int _offset;

            private InstrumentType _it;

            /// <summary>
            /// Port names in display order; text after an "@" is the number to store for that port,
            /// so "Port1@7" is shown as "Port1" and stored as 7.
            /// </summary>
            private List<string> _ports;

            /// <summary>
            /// Filled only by a successful OK click; stays empty after Cancel or when the chosen
            /// instrument name is not found.
            /// </summary>
            private List<DataPair> _dp = new List<DataPair>();

            short _old_inst;
            short _old_port;
            short _old_address;

            SlaveControllers _sc = new SlaveControllers();

            /// <summary>
            /// Kept at 9200 by the constructors that take no model, so those callers get the
            /// `Generic` instruments in the `all` list.
            /// </summary>
            int _model = 9200;

            public frmEditSlaveInstrumentSetup(ref short[] data, int offset, InstrumentType it, List<string> ports,
                int model, short OldInstrument, short OldPort, short OldAddress)
            {
                _data = data;
                _offset = offset;
                _it = it;
                _ports = ports;
                _model = model;

                _old_inst = OldInstrument;
                _old_port = OldPort;
                _old_address = OldAddress;

                InitializeComponent();
            }
            /// <summary>
            /// With no old values given, the instrument, port and address start at 0, so the load
            /// handler looks up instrument value 0 and selects port index 0.
            /// </summary>
            public frmEditSlaveInstrumentSetup(ref short[] data,int offset,InstrumentType it, List<string> ports)
            {
                _data = data;
                _offset = offset;
                _it = it;
                _ports = ports;

                InitializeComponent();
            }
            public frmEditSlaveInstrumentSetup(ref short[] data, int offset, InstrumentType it, List<string> ports,
                short OldInstrument, short OldPort, short OldAddress)
            {
                _data = data;
                _offset = offset;
                _it = it;
                _ports = ports;

                _old_inst = OldInstrument;
                _old_port = OldPort;
                _old_address = OldAddress;

                InitializeComponent();
            }

            /// <summary>
            /// Builds `tmp` in the fixed order instrument, port, address, because the recording
            /// step below maps `tmp[0..2]` to the three offsets by position.
            /// </summary>
            private void OKButton_Click(System.Object sender, System.EventArgs e)
            {
                List<short> tmp = new List<short>();
                bool err = false;

                //*********************************
                //This compensates for the new instrument
                //numbering scheme in the Slave Controller V08.xx
                //and beyond.
                //*********************************
                Int32 x = AtmInstrument(cboInstrument.Text);
                // The name is searched in `Atm`, then `Temp`, `Event` and `Generic`, so a name
                // present in two tables resolves to the first one; `Convert.ToInt16` throws if
                // that entry's value is not a number in short range.
                if (x != -1)
                    tmp.Add(Convert.ToInt16(_sc.Atm[x].value));
                else
                {
                    x = TempInstrument(cboInstrument.Text);
                    if (x != -1)
                        tmp.Add(Convert.ToInt16(_sc.Temp[x].value));
                    else
                    {
                        x = EventInstrument(cboInstrument.Text);
                        if (x != -1)
                            tmp.Add(Convert.ToInt16(_sc.Event[x].value));
                        else
                        {
                            x = GenericInstrument(cboInstrument.Text);
                            if (x != -1)
                                tmp.Add(Convert.ToInt16(_sc.Generic[x].value));
                            else
                                err = true;
                        }
                    }
                }
                // When no table holds the chosen name, nothing is recorded or confirmed and the
                // form just closes.
                if (!err)
                {
                    // A hidden port list means `_ports` was empty, and port 0 is stored instead.
                    if (cboPort.Visible)
                    {
                        //translate port name to DP stored number
                        if ((_ports.Count > cboPort.SelectedIndex) && (cboPort.SelectedIndex > -1))
                        {
                            // Entries with "@" store the number after it instead of their list
                            // position; a suffix that does not parse is swallowed and adds no port
                            // value.
                            if (_ports[cboPort.SelectedIndex].Contains("@"))
                            {
                                try
                                {
                                    int i = _ports[cboPort.SelectedIndex].IndexOf("@") + 1;
                                    if (i > 0)
                                    {
                                        tmp.Add(Convert.ToInt16(_ports[cboPort.SelectedIndex].Substring(i,
                                            _ports[cboPort.SelectedIndex].Length - i)));
                                    }
                                }
                                catch { }
                            }
                            else
                                tmp.Add((short)(cboPort.SelectedIndex));
                        }
                    }
                    else
                        tmp.Add((short)0);
                    // `NumericUpDown` keeps `Value` between 0 and 249, so the cast to short cannot
                    // overflow.
                    tmp.Add((short)(numAddress.Value));

                    //*******************************
                    //The value and it's offset is recorded to the
                    //_dp list.
                    //
                    //This is all returned to the calling program,
                    //which then records the data to the display.
                    //When the OK button is clicked of the calling
                    //form is clicked, the information is written
                    //to the DP records.
                    //********************************
                    try
                    {
                        // If the port step added nothing, `tmp` holds only instrument and address,
                        // so the address lands at `_offset + 1`, `tmp[2]` throws, and the empty
                        // catch leaves two pairs.
                        _dp.Add(new DataPair(_offset.ToString(), tmp[0].ToString()));
                        _dp.Add(new DataPair((_offset + 1).ToString(), tmp[1].ToString()));
                        _dp.Add(new DataPair((_offset + 2).ToString(), tmp[2].ToString()));
                    }
                    catch { }

                    //confirm data was written correctly
                    Global.I.DC.ConfirmRequest(_offset, tmp);
                }

                // Closing here, rather than relying only on the button's `DialogResult`, also ends
                // the dialog on the error path.
                this.Close();
            }

            //return values
            public List<DataPair> WriteValues()
            {
                // Returns the list itself, so a caller that changes it changes this form's copy as
                // well.
                return _dp;
            }

            /// <summary>
            /// Name-to-position lookup: returns the index of the first `Atm` entry whose name
            /// equals `inst` exactly, or -1; the OK handler uses the index to read that entry's
            /// value.
            /// </summary>
            private Int32 AtmInstrument(String inst)
            {
                Int32 rVal = -1;
                Int32 i = 0;
                foreach (DataPair dp in _sc.Atm)
                {
                    if (inst == dp.name)
                    {
                        rVal = i;
                        break;
                    }
                    i++;
                }
                return rVal;
            }
            /// <summary>
            /// Value-to-name lookup for the load handler: compares the decimal text of `inst` with
            /// each stored value and returns the first matching name, or "NAI" when none matches.
            /// </summary>
            private String AtmInstrument(Int16 inst)
            {
                String rVal = "NAI";
                String instStr = inst.ToString();
                foreach (DataPair dp in _sc.Atm)
                {
                    if (instStr == dp.value)
                    {
                        rVal = dp.name;
                        break;
                    }
                }
                return rVal;
            }

            /// <summary>
            /// Same search as the `Atm` name lookup, over `Temp`.
            /// </summary>
            private Int32 TempInstrument(String inst)
            {
                Int32 rVal = -1;
                Int32 i = 0;
                foreach (DataPair dp in _sc.Temp)
                {
                    if (inst == dp.name)
                    {
                        rVal = i;
                        break;
                    }
                    i++;
                }
                return rVal;
            }
            /// <summary>
            /// Same reverse search as the `Atm` value lookup, over `Temp`.
            /// </summary>
            private String TempInstrument(Int16 inst)
            {
                String rVal = "NAI";
                String instStr = inst.ToString();
                foreach (DataPair dp in _sc.Temp)
                {
                    if (instStr == dp.value)
                    {
                        rVal = dp.name;
                        break;
                    }
                }
                return rVal;
            }

            /// <summary>
            /// Same search as the `Atm` name lookup, over `Event`.
            /// </summary>
            private Int32 EventInstrument(String inst)
            {
                Int32 rVal = -1;
                Int32 i = 0;
                foreach (DataPair dp in _sc.Event)
                {
                    if (inst == dp.name)
                    {
                        rVal = i;
                        break;
                    }
                    i++;
                }
                return rVal;
            }
            /// <summary>
            /// Same reverse search as the `Atm` value lookup, over `Event`.
            /// </summary>
            private String EventInstrument(Int16 inst)
            {
                String rVal = "NAI";
                String instStr = inst.ToString();
                foreach (DataPair dp in _sc.Event)
                {
                    if (instStr == dp.value)
                    {
                        rVal = dp.name;
                        break;
                    }
                }
                return rVal;
            }

            /// <summary>
            /// Same search as the `Atm` name lookup, over `Generic`; the OK handler tries it last.
            /// </summary>
            private Int32 GenericInstrument(String inst)
            {
                Int32 rVal = -1;
                Int32 i = 0;
                foreach (DataPair dp in _sc.Generic)
                {
                    if (inst == dp.name)
                    {
                        rVal = i;
                        break;
                    }
                    i++;
                }
                return rVal;
            }
            /// <summary>
            /// Same reverse search as the `Atm` value lookup, over `Generic`.
            /// </summary>
            private String GenericInstrument(Int16 inst)
            {
                String rVal = "NAI";
                String instStr = inst.ToString();
                foreach (DataPair dp in _sc.Generic)
                {
                    if (instStr == dp.value)
                    {
                        rVal = dp.name;
                        break;
                    }
                }
                return rVal;
            }


            /// <summary>
            /// Leaves `_dp` empty, so a caller reading `WriteValues` gets no pairs.
            /// </summary>
            private void MyCancelButton_Click(object sender, System.EventArgs e)
            {
                this.Close();
            }

            /// <summary>
            /// Runs after the constructor has stored the ports and old values, so it can use them
            /// to fill and preselect the controls.
            /// </summary>
            private void frmEditSlaveInstrumentSetup_Load(System.Object sender, System.EventArgs e)
            {
                //build port list
                if (_ports.Count > 0)
                {
                    // Items keep the order of `_ports`, so an item's index is also its index in
                    // `_ports`, which the OK handler relies on.
                    cboPort.Items.Clear();
                    foreach (string s in _ports)
                    {
                        if (s.Contains("@"))
                            cboPort.Items.Add(s.Substring(0, s.IndexOf("@")));
                        else
                            cboPort.Items.Add(s);
                    }

                    // Selecting index 0 first gives a port even when the old port cannot be
                    // matched further down.
                    cboPort.Visible = true;
                    cboPort.SelectedIndex = 0;
                }
                else
                    cboPort.Visible = false;

                //build instrument list
                cboInstrument.Items.Clear();
                // Any value outside the four enum members leaves the instrument list empty.
                switch (_it)
                {
                    case InstrumentType.atmosphere:
                        foreach (DataPair dp in _sc.Atm)
                            cboInstrument.Items.Add(dp.name);
                        break;
                    case InstrumentType.temperature:
                        foreach (DataPair dp in _sc.Temp)
                            cboInstrument.Items.Add(dp.name);
                        break;
                    case InstrumentType.events:
                        foreach (DataPair dp in _sc.Event)
                            cboInstrument.Items.Add(dp.name);
                        break;
                    case InstrumentType.all:
                        foreach (DataPair dp in _sc.Atm)
                            cboInstrument.Items.Add(dp.name);
                        foreach (DataPair dp in _sc.Temp)
                            cboInstrument.Items.Add(dp.name);
                        foreach (DataPair dp in _sc.Event)
                            cboInstrument.Items.Add(dp.name);
                        //only the 9000-9215 slave controllers support generic instruments
                        switch (_model)
                        {
                            case 9000:
                            case 9005:
                            case 9010:
                            case 9130:
                            case 9200:
                            case 9205:
                            case 9215:
                                foreach (DataPair dp in _sc.Generic)
                                    cboInstrument.Items.Add(dp.name);
                                break;
                        }
                        break;
                }

                //*******************
                // This is where we select the value of the instrument
                //*******************

                // This actually finds the instrument number
                String findStr = AtmInstrument(_old_inst);
                // The reverse search runs over all four tables whatever `_it` is, so the name
                // found may not be in the list built above. If no table holds `_old_inst`, the
                // first `Atm` name is used.
                if (findStr == "NAI")
                {
                    findStr = TempInstrument(_old_inst);
                    if (findStr == "NAI")
                    {
                        findStr = EventInstrument(_old_inst);
                        if (findStr == "NAI")
                        {
                            findStr = GenericInstrument(_old_inst);
                            if (findStr == "NAI")
                            {
                                findStr = _sc.Atm[0].name;
                            }
                        }
                    }
                }
                // On a drop-down list, setting `Text` selects the item with that name when the
                // list holds it; otherwise the check at the end of this method may pick the first
                // item.
                cboInstrument.Text = findStr;

                //set address
                if (_old_address >= numAddress.Minimum && _old_address <= numAddress.Maximum)
                    numAddress.Value = Convert.ToDecimal(_old_address);
                else
                    numAddress.Value = 0;

                // The old port is taken as a list index, e.g. 2 selects the third entry, and it is
                // used as is even when that entry has an "@" number.
                if (_old_port > -1 && _old_port < cboPort.Items.Count)
                {
                    cboPort.SelectedIndex = _old_port;
                    // Returning here keeps the instrument chosen from _old_inst. Otherwise the end
                    // of this method selects the first entry only when no instrument was matched.
                    return;
                }
                else if (_old_port == - 1)
                {
                    // With -1, the entry shown as "Passive" is chosen if present; otherwise port
                    // index 0 set above stays selected.
                    for (int i = 0; i < cboPort.Items.Count; i++)
                    {
                        if (cboPort.Items[i].ToString() == "Passive")
                        {
                            cboPort.SelectedIndex = i;
                            break;
                        }
                    }
                }
                // Guarantees a selection when the list has items, so the OK handler finds a name
                // in one of the tables.
                if (cboInstrument.SelectedIndex < 0 && cboInstrument.Items.Count > 0)
                    cboInstrument.SelectedIndex = 0;
            }
        }
    }
}
