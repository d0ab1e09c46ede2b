/*
 * Builds the edit actions behind this instrument's setup menus. Each method takes a menu item
 * index, and for some a zero-based loop or zone number. It opens a dialog for that item against
 * the register image in data and returns the DataPair list the dialog produced. Most items
 * delegate to the _df helpers or to frmEditList; the probe items use frmEditNumber and build their
 * single DataPair from the register constant and the entered value. Several methods read words of
 * data first to pick a menu layout or prompt: word 12 reshapes both the PID and furnace menus, and
 * word 6 adds a port choice. A cancelled dialog and an index with no item both give an empty list.
 */
using System;
using System.Collections.Generic;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9200 : InstrumentBase
    {
        /// <summary>
        /// Maps probe-menu items 0 to 5 to edits. Items 0 to 4 pass the register constant itself to
        /// frmEditNumber and, on OK, pair its string form with the new value as strings. Because of
        /// that, data is consulted only by item 5.
        /// </summary>
        private List<DataPair> EditProbeSetup(int idx, ref short[] data)
		{
			// Starts empty, so a dialog closed without OK returns no pairs.
			List<DataPair> DP = new List<DataPair>();
			Configurator.frmEditNumber EFORM;
			switch (idx)
			{
				case 0:
					// Limit is 0 to 600 seconds, and nothing is added to DP unless the dialog ends
					// with OK.
					EFORM = new Configurator.frmEditNumber("Enter new burnoff time (sec)", BO_time,0, 600);
					if (EFORM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP.Add(new DataPair(BO_time.ToString(), EFORM.NewValue().ToString()));
					break;
				case 1:
					EFORM = new Configurator.frmEditNumber("Enter new burnoff recovery wait time (sec)", BO_rec_wait, 0, 300);
					if (EFORM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP.Add(new DataPair(BO_rec_wait.ToString(), EFORM.NewValue().ToString()));
					break;
				case 2:
					// 7 * 24 * 60 = 10080, the number of minutes in a week, is the upper limit of
					// the interval.
					EFORM = new Configurator.frmEditNumber("Enter new burnoff interval (min)", BO_interval, 0, 7 * 24 * 60);
					if (EFORM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP.Add(new DataPair(BO_interval.ToString(), EFORM.NewValue().ToString()));
					break;
				case 3:
					EFORM = new Configurator.frmEditNumber("Enter new minimum millivolts", BO_min_MV, 0, 2000);
					if (EFORM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP.Add(new DataPair(BO_min_MV.ToString(), EFORM.NewValue().ToString()));
					break;
				case 4:
					EFORM = new Configurator.frmEditNumber("Enter new maximum temperature", BO_max_TC, 0, 4000);
					if (EFORM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP.Add(new DataPair(BO_max_TC.ToString(), EFORM.NewValue().ToString()));
					break;
				case 5:
					// Switches the Dig_IN3_assign word between its "event" and "start BO" states
					// through ToggleEdit with 0 as the position argument.
					DP = _df.ToggleEdit(ref data, Dig_IN3_assign, "event", "start BO", 0);
					break;
				// Any other index returns a fresh empty list rather than DP.
				default:
					return new List<DataPair>();
			}
			return DP;
		}

        /// <summary>
        /// Edits one PID parameter of the loop selected by sub_idx, where 0 is loop 1, as the loop
        /// 2 and 3 messages below imply. Parameters sit in per-loop blocks with different strides:
        /// Prop_band, Reset, Rate, Cycle_time and the switch points step by 5 words. Control_mode,
        /// Integral_preset and the limits step by 4, LP_SP_LL/UL by 2 and OSL_gain1 by 1. When
        /// data[12] is 9 the menu gains two cascade setpoint limits as items 10 and 11, so every
        /// later item number sits 2 higher than in the other layout.
        /// </summary>
        private List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> DP = new List<DataPair>();
            Configurator.frmEditList EFORM;
            // Stride of the five-word block. For loop 3 (sub_idx 2), Prop_band + 10 is the word
            // read and edited.
            int offb = sub_idx * 5;
            // data[12] is the same word EditFurnaceSetup reads as a PVTType; the value 9 selects
            // the layout with the extra cascade items. For example, idx 12 there reaches the same
            // Control_mode position 5 that idx 10 reaches in the other layout.
            if (data[12] == 9)
            {
                switch (idx)
                {
                    case 0:
                        // Compares the value in data[0] with the SPP_total_rem_time constant. The
                        // two branches differ only in the third EditNumber argument, 1 or 0, and
                        // both pass Web_port_flag4 as the last argument.
                        if (data[0] > SPP_total_rem_time)
                            DP = _df.EditNumber("Enter new proportional band", Prop_band + offb, 1, Web_port_flag4);
                        else
                            DP = _df.EditNumber("Enter new proportional band", Prop_band + offb, 0, Web_port_flag4);
                        break;
                    case 1:
                        // A proportional band of 0 in this loop's block turns the item into
                        // hysteresis with a third argument of 1; otherwise it is reset with 2. The
                        // word edited is Reset + offb either way, so only the label and argument
                        // depend on the band already in data.
                        if (data[Prop_band + offb] == 0)
                            DP = _df.EditNumber("Enter new hysteresis", Reset + offb, 1, 100);
                        else
                            DP = _df.EditNumber("Enter new reset", Reset + offb, 2, 100);
                        break;
                    case 2:
                        // Same test as item 1: a zero band relabels the Rate word as deadband (0,
                        // 1000) instead of rate (2, 100).
                        if (data[Prop_band + offb] == 0)
                            DP = _df.EditNumber("Enter new deadband", Rate + offb, 0, 1000);
                        else
                            DP = _df.EditNumber("Enter new rate", Rate + offb, 2, 100);
                        break;
                    case 3:
                        // l is declared here but shared by the whole switch block, because C#
                        // switch sections share one scope; case 6 assigns its own list before
                        // using it.
                        List<string> l;
                        l = new List<string>();
                        l.Add("dual reverse; gas/air or heat/cool");
                        l.Add("single reverse; heat");
                        l.Add("dual direct; dewpoint gas/air");
                        l.Add("single direct; cool");
                        // Four control-mode choices on this loop's Control_mode word. It passes 0
                        // and 2 where item 6 passes 9 and 3 on the same word, so the two items
                        // differ only in those two arguments.
                        EFORM = new Configurator.frmEditList(ref data, Control_mode + sub_idx * 4, 0, 2, l);
                        // Leaving the switch on a non-OK result keeps DP as the empty list created
                        // at the top.
                        if (EFORM.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            break;
                        DP = EFORM.WriteValues();
                        break;
                    case 4:
                        // Integral preset uses the 4-word stride, not offb, and is limited to -100
                        // to 100.
                        DP = _df.EditNumber("Enter new integral preset", Integral_preset + sub_idx * 4, 0, -100, 100);
                        break;
                    case 5:
                        // Cycle time uses the same 5-word block as the band, reset and rate words.
                        DP = _df.EditNumber("Enter new cycle time", Cycle_time + offb, 0, 300);
                        break;
                    case 6:
                        l = new List<string>();
                        l.Add("OFF");
                        l.Add("80%");
                        l.Add("70%");
                        l.Add("60%");
                        l.Add("50%");
                        l.Add("40%");
                        l.Add("30%");
                        l.Add("20%");
                        // Eight labels from OFF down to 20% in steps of 10, offered on the same
                        // Control_mode word as item 3.
                        EFORM = new Configurator.frmEditList(ref data, Control_mode + sub_idx * 4, 9, 3, l);
                        if (EFORM.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            break;
                        DP = EFORM.WriteValues();
                        break;
                    case 7:
                        DP = _df.EditNumber("Enter new low limit", Control_low_limit + sub_idx * 4, 0, -100, 100);
                        break;
                    case 8:
                        DP = _df.EditNumber("Enter new high limit", Control_high_limit + sub_idx * 4, 0, -100, 100);
                        break;
                    case 9:
                        // Yes/no flags in the loop's Control_mode word. This layout uses positions
                        // 8, 5, 6, 7 and 3, plus 2 for loop 1 only.
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 8);
                        break;
                    case 10:
                        // The cascade setpoint limits are single words without a loop offset and
                        // apply only for sub_idx 1; any other loop returns the empty DP.
                        if (sub_idx != 1) break;
                        DP = _df.EditNumber("Enter new SP lower limit (cascade)", CC_SP_LL, 0, -300, 4000);
                        break;
                    case 11:
                        if (sub_idx != 1) break;
                        DP = _df.EditNumber("Enter new SP upper limit (cascade)", CC_SP_UL, 0, -300, 4000);
                        break;
                    case 12:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 5);
                        break;
                    case 13:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 6);
                        break;
                    case 14:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 7);
                        break;
                    case 15:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 3);
                        break;
					case 16:
						// In this layout the switch points are bounded by -300 and the Inst_calc
						// constant; in the other layout the bounds are -300 and 4000.
						DP = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offb, 0, -300, Inst_calc);
						break;
					case 17:
						DP = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offb, 0, -300, Inst_calc);
						break;
					case 18:
						// OSL_gain1 + sub_idx gives one word per loop.
						DP = _df.EditNumber("Enter new overshoot limit gain", OSL_gain1 + sub_idx, 0, 0, 9999);
						break;
					case 19:
						// Setpoint limits step by 2 per loop, so loop 2 edits LP_SP_LL + 2.
						DP = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + sub_idx * 2, 0, -300, 9999);
						break;
					case 20:
						DP = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + sub_idx * 2, 0, -300, 9999);
						break;
					case 21:
						// Position 2 of Control_mode is editable only for loop 1 in this layout;
						// loops 2 and 3 get a message box and no pairs.
						if (sub_idx == 0)
							DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 2);
						else
						{
							System.Windows.Forms.MessageBox.Show("Ignored for loops 2 & 3");
							DP = new List<DataPair>();
						}
						break;
					default:
						// Unlisted indexes, including 22 and above, return an empty list.
						return new List<DataPair>();
                }

            }
            else
                switch (idx)
                {
                    // This layout repeats items 0 to 9 and has no cascade limits, so its items 10
                    // to 19 correspond to items 12 to 21 of the first layout.
                    case 0:
                        if (data[0] > SPP_total_rem_time)
                            DP = _df.EditNumber("Enter new proportional band", Prop_band + offb, 1, Web_port_flag4);
                        else
                            DP = _df.EditNumber("Enter new proportional band", Prop_band + offb, 0, Web_port_flag4);
                        break;
                    case 1:
                        if (data[Prop_band + offb] == 0)
                            DP = _df.EditNumber("Enter new hysteresis", Reset + offb, 1, 100);
                        else
                            DP = _df.EditNumber("Enter new reset", Reset + offb, 2, 100);
                        break;
                    case 2:
                        if (data[Prop_band + offb] == 0)
                            DP = _df.EditNumber("Enter new deadband", Rate + offb, 0, 1000);
                        else
                            DP = _df.EditNumber("Enter new rate", Rate + offb, 2, 100);
                        break;
                    case 3:
                        List<string> l;
                        l = new List<string>();
                        l.Add("dual reverse; gas/air or heat/cool");
                        l.Add("single reverse; heat");
                        l.Add("dual direct; dewpoint gas/air");
                        l.Add("single direct; cool");
                        EFORM = new Configurator.frmEditList(ref data, Control_mode + sub_idx * 4, 0, 2, l);
                        // The OK test is positive here rather than an early break; the outcome is
                        // the same.
                        if (EFORM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            DP = EFORM.WriteValues();
                        break;
                    case 4:
                        DP = _df.EditNumber("Enter new integral preset", Integral_preset + sub_idx * 4, 0, -100, 100);
                        break;
                    case 5:
                        DP = _df.EditNumber("Enter new cycle time", Cycle_time + offb, 0, 300);
                        break;
                    case 6:
                        l = new List<string>();
                        l.Add("OFF");
                        l.Add("80%");
                        l.Add("70%");
                        l.Add("60%");
                        l.Add("50%");
                        l.Add("40%");
                        l.Add("30%");
                        l.Add("20%");
                        EFORM = new Configurator.frmEditList(ref data, Control_mode + sub_idx * 4, 9, 3, l);
                        if (EFORM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            DP = EFORM.WriteValues();
                        break;
                    case 7:
                        DP = _df.EditNumber("Enter new low limit", Control_low_limit + sub_idx * 4, 0, -100, 100);
                        break;
                    case 8:
                        DP = _df.EditNumber("Enter new high limit", Control_high_limit + sub_idx * 4, 0, -100, 100);
                        break;
                    case 9:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 8);
                        break;
                    case 10:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 5);
                        break;
                    case 11:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 6);
                        break;
                    case 12:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 7);
                        break;
                    case 13:
                        DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 3);
                        break;
					case 14:
						// The switch point limit is fixed at 4000 in this layout.
						DP = _df.EditNumber("Enter new PID switch point 1->2", PID_1_SW_1 + offb, 0, -300, 4000);
						break;
					case 15:
						DP = _df.EditNumber("Enter new PID switch point 2->3", PID_1_SW_2 + offb, 0, -300, 4000);
						break;
					case 16:
						DP = _df.EditNumber("Enter new overshoot limit gain", OSL_gain1 + sub_idx, 0, 0, 9999);
						break;
					case 17:
						DP = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + sub_idx * 2, 0, -300, 9999);
						break;
					case 18:
						DP = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + sub_idx * 2, 0, -300, 9999);
						break;
					case 19:
						// Unlike the first layout, position 2 is editable for loops 1 and 2, and
						// only loop 3 is refused.
						switch (sub_idx)
						{

							case 0:
							case 1:
								DP = _df.EditYesNo(ref data, Control_mode + sub_idx * 4, 2);
								break;
							default:
								System.Windows.Forms.MessageBox.Show("Ignored for loop 3");
								DP = new List<DataPair>();
								break;
						}
						break;
					default:
						return new List<DataPair>();
                }
            return DP;
        }


		/// <summary>
		/// Has a single item: the program number at ER_Prog_No, 0 to 300, with 0 meaning the
		/// buffered program per the prompt. Every other index returns an empty list.
		/// </summary>
		private List<DataPair> EditEventRunProgramSetup(int idx, ref short[] data)
		{
			List<DataPair> DP = new List<DataPair>();
			switch (idx)
			{
				case 0:
					DP = _df.EditNumber("Enter program to run (0 for buffered)", ER_Prog_No, 0, 0, 300);
					break;
				default:
					return new List<DataPair>();
			}
			return DP;
		}


		/// <summary>
		/// Item 0 sets load_TC_enable from three choices. Items 1 to 16 toggle positions 0 to 15 of
		/// load_TC_Act, and items above 16 toggle load_TC_Act1 from position 0. For example, idx 16
		/// edits load_TC_Act position 15 and idx 18 edits load_TC_Act1 position 1. With no default
		/// branch, every idx other than 0 reaches a ToggleEdit.
		/// </summary>
		private List<DataPair> EditLoadTCSetup(int idx, ref short[] data)
		{
			List<short> off = new List<short>();
			List<DataPair> DP = new List<DataPair>();
			if (idx == 0)
			{
        List<string> s1 = new List<string> { "off", "on", "on + alarms" };
					// -1 and 16 are the same pair of arguments passed for the port and zone list
					// edits in this file.
					Configurator.frmEditList efrm = new Configurator.frmEditList(ref data, load_TC_enable, -1, 16, s1);
					if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP = efrm.WriteValues();
			}
			else if (idx > 16)
			{
				DP = _df.ToggleEdit(ref data, load_TC_Act1, "not active", "active", idx - 17);
			}
			else
			{
				DP = _df.ToggleEdit(ref data, load_TC_Act, "not active", "active", idx - 1);
			}
			return DP;
		}


		/// <summary>
		/// Edits serial-port settings in fixed low words of data. Items 0, 1, 3 and 6 choose from
		/// labelled lists for words 5, 6, 2 and 4, and items 2, 5 and 7 call EditBaudRate for words
		/// 1, 3 and 9. Item 4 edits the address, item 8 the modeE word and item 9 the PLC_type
		/// word.
		/// </summary>
		private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> DP = new List<DataPair>();
            List<string> s1 = new List<string>();
            List<short> off = new List<short>();
            Configurator.frmEditList efrm;
             switch (idx)
            {
                case 0:
                    s1.Add("9600");
                    s1.Add("19200");
                    s1.Add("115200");
                    // off is passed with s1 and pairs each label, position by position, with a
                    // number: 9600 with 3, 19200 with 5 and 115200 with the modeE constant.
                    off.Add(3);
                    off.Add(5);
                    off.Add(modeE);
                    efrm = new Configurator.frmEditList(ref data, 5, -1, 16, s1, off);
                    if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        DP = efrm.WriteValues();
                    break;
                case 1:
                    s1.Add("Modbus");
                    s1.Add("Modbus master");
                    // Pairs Modbus with 1 and Modbus master with 9. EditInstrumentSetup offers the
                    // RS-232 port only when data[6] is 9.
                    off.Add(1);
                    off.Add(9);
                    efrm = new Configurator.frmEditList(ref data, 6, -1, 16, s1, off);
                    if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        DP = efrm.WriteValues();
                    break;
                case 2:
                    DP = _df.EditBaudRate(ref data, 1);
                    break;
                case 3:
                    s1.Add("MMI");
                    s1.Add("Modbus");
                    s1.Add("ADAM");
                    // Without an off list, the three labels are passed alone.
                    efrm = new Configurator.frmEditList(ref data, 2, -1, 16, s1);
                    if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        DP = efrm.WriteValues();
                    break;
                case 4:
                    // Address range runs from 1 to the PIC_com_stat constant.
                    DP = _df.EditNumber("Enter new address", our_addr, 0, 1, PIC_com_stat);
                    break;
                case 5:
                    DP = _df.EditBaudRate(ref data, 3);
                    break;
				case 6:
					s1.Add("MMI");
					s1.Add("Modbus");
					s1.Add("ADAM");
					s1.Add("Yokogawa");
					s1.Add("Modbus Host");
					// The numbers skip 3, so Yokogawa is paired with 4 and Modbus Host with 9. The
					// unmapped list of item 8 also puts Yokogawa fifth, at position 4.
					off.Add(0);
					off.Add(1);
					off.Add(2);
					off.Add(4);
					off.Add(9);
                    efrm = new Configurator.frmEditList(ref data, 4, -1, 16, s1, off);
                    if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        DP = efrm.WriteValues();
                    break;
				case 7:
					DP = _df.EditBaudRate(ref data, 9);
					break;
				case 8:
                    s1.Add("MMI");
                    s1.Add("Modbus");
                    s1.Add("ADAM");
					s1.Add("BrasaTec Analog Input Board");
					s1.Add("Yokogawa");
                    efrm = new Configurator.frmEditList(ref data, modeE, -1, 16, s1);
                    if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        DP = efrm.WriteValues();
                    break;
				case 9:
					List<string> s2 = new List<string>();
					s2.Add("Micrologix Modbus");
					s2.Add("MCMmodule Modbus");
					s2.Add("DF1 PLC5");
					s2.Add("DF1 Slik");
					// PLC type goes through _df.EditList with -1 and 15, not through frmEditList
					// with -1 and 16 as in the other list items.
					DP = _df.EditList(ref data, PLC_type, s2, -1, 15);
					break;

				default:
					return new List<DataPair>();
            }
            return DP;
        }


        /// <summary>
        /// Edits slave-instrument slot idx, whose setup takes three consecutive words from Inst_SU
        /// + 3 * idx, so idx 2 covers Inst_SU + 6 to Inst_SU + 8. The three current values are
        /// handed to the dialog along with the port names it may offer.
        /// </summary>
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> DP = new List<DataPair>();
			List<string> Serial_Ports = new List<string>( new string[]{"Slave 1", "Slave 2"});
            // Word 6 is the word edited by EditPortSetup item 1, where 9 is paired with Modbus
            // master; only then is RS-232 offered as a third port.
            if (data[6] == 9)
                Serial_Ports.Add("RS-232");
            Configurator.Editing_Forms.frmEditSlaveInstrumentSetup efrm = new Configurator.Editing_Forms.frmEditSlaveInstrumentSetup(ref data, Inst_SU + 3 * idx, Configurator.Editing_Forms.frmEditSlaveInstrumentSetup.InstrumentType.all, Serial_Ports, data[Inst_SU + 3 * idx], data[Inst_SU + 3 * idx + 1], data[Inst_SU + 3 * idx + 2]);
            if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                return  efrm.WriteValues();
            // On OK the dialog's pairs were returned above; this returns the still-empty DP.
            return DP;
        }

        /// <summary>
        /// Edits zone sub_idx. Atmosphere settings use words 594 and 595 plus sub_idx * 3, and
        /// temperature settings use words 522 and 523 plus sub_idx * 3. Each zone has one offset
        /// word in zone_def_off_c and one in zone_def_off_t. For sub_idx 2 the atmosphere source is
        /// word 600 and its zone number word 601.
        /// </summary>
        private List<DataPair> EditZoneAssignment(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> DP = new List<DataPair>();
            List<string> s1 = new List<string>();
			switch (idx)
			{
				case 0:
					s1.Add("Loop 1");
					s1.Add("Loop 2");
					s1.Add("Loop 3");
					// The source list has 28 entries: three loops, then instruments 1 to 25.
					for (int i = 0; i < 25; i++)
						s1.Add("Instrument " + (i + 1).ToString());

					Configurator.frmEditList efrm = new Configurator.frmEditList(ref data, 594+sub_idx*3, -1, 16, s1);
					if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP = efrm.WriteValues();
					break;
				case 1:
					// Zone number range is 0 to 5.
					DP = _df.EditNumber("Enter atm zone number", 595 + sub_idx * 3, 0, 0, 5);
					break;
				case 2:
                    // The offset's third argument and range follow the process type in word 12.
                    // Carbon, IR probe and carbon_dtc use 2 with -100 to 100; oxygen and nitrider
                    // use 1 with -100 to 100; every other type uses 0 with -32000 to 32000.
                    switch ((PVTType)data[12])
                    {
                        case PVTType.carbon:
                        case PVTType.ir_probe:
                        case PVTType.carbon_dtc:
                            DP = _df.EditNumber("Enter default atm zone offset", zone_def_off_c + sub_idx, 2, -100, 100);
                            break;
                        case PVTType.oxygen:
                        case PVTType.nitrider:
                            DP = _df.EditNumber("Enter default atm zone offset", zone_def_off_c + sub_idx, 1, -100, 100);
                            break;
                        default:
                            DP = _df.EditNumber("Enter default atm zone offset", zone_def_off_c + sub_idx, 0, -32000, 32000);
                            break;

                    }
					
					break;
				case 3:
					// s1 is rebuilt with the same 28 entries as item 0.
					s1.Clear();
					s1.Add("Loop 1");
					s1.Add("Loop 2");
					s1.Add("Loop 3");
					for (int i = 0; i < 25; i++)
						s1.Add("Instrument " + (i + 1).ToString());

					// efrm was declared in case 0; switch sections share one scope, so this
					// assigns the same local.
					efrm = new Configurator.frmEditList(ref data, 522 + sub_idx * 3, -1, 16, s1);
					if (efrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						DP = efrm.WriteValues();
					break;
				case 4:
					DP = _df.EditNumber("Enter temp zone number", 523 + sub_idx * 3, 0, 0, 5);
					break;
				case 5:
					DP = _df.EditNumber("Enter default temp zone offset", zone_def_off_t + sub_idx, 0, -32000, 32000);
					break;
				default:
					return new List<DataPair>();
			}
			return DP;
        }

        /// <summary>
        /// Shows a different furnace menu for each process type in word 12: nitrider (items 0 to
        /// 23), vacuum and multiloop (0 to 13), cascade (0 to 16) and every other type (0 to 12).
        /// Item 0 is EditPVTType on word 12 in each layout, so changing the type changes which
        /// layout the next call uses. Word 13's fields differ by layout, and one idx can reach
        /// different settings. For example, idx 10 is a yes/no at position 12 of word 13 for
        /// vacuum, the display list for multiloop, and the date and time for cascade and the
        /// default layout.
        /// </summary>
        private List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            List<DataPair> DP = new List<DataPair>();
            List<string> s1 = new List<string>();
			switch ((PVTType)data[12])
			{
				case PVTType.nitrider:
					switch (idx)
					{
						case 0:
                            DP = _df.EditPVTType(ref data, 12);
							break;
                        case 1:
                            // Nitrider mode has its own helper, called with 0 and 4 on word 13.
                            // The following items address positions 8, 4, 5 and 11 of the same
                            // word, a four-entry list with 9 and 2, and yes/no positions 12 to 15.
                            DP = _df.EditNitriderMode(ref data, 13, 0, 4);
							break;
						case 2:
							DP = _df.ToggleEdit(ref data, 13, "monitor", "control", 8);
							break;
						case 3:
							DP = _df.ToggleEdit(ref data, 13, "Hi", "H2", 4);
							break;
						case 4:
							DP = _df.EditYesNo(ref data, 13, 5);
							break;
						case 5:
							DP = _df.ToggleEdit(ref data, 13, "Internal","SPP Instrument",11);
							break;
						case 6:
							s1.Add("none");
							s1.Add("BP");
							s1.Add("n/a");
							s1.Add("Temp");
							DP = _df.EditList(ref data, 13, s1, 9, 2);
							break;
						case 7:
							DP = _df.EditYesNo(ref data, 13, 12);
							break;
						case 8:
							DP = _df.EditYesNo(ref data, 13, 13);
							break;
						case 9:
							DP = _df.EditYesNo(ref data, 13, 14);
							break;
						case 10:
							DP = _df.EditYesNo(ref data, 13, 15);
							break;
						case 11:
							// Word 15 holds the °F/°C toggle, edited with position 0 in every
							// layout.
							DP = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
							break;
						case 12:
							DP = _df.EditSPPType(ref data, SPP_type);
							break;

						case 13:
							// Each SPP instrument assignment is edited over 25 instruments.
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_ATM, 25);
							break;

						case 14:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_TC, 25);
							break;
						case 15:
							DP = _df.EditLCEventInstrumentAssignments(ref data, SPP_inst_EVT, 25);
							break;
						case 16:
							DP = _df.EditLCInstrumentAssignments(ref data, q_inst, 25);
							break;

						case 17:
							// Fifteen choices, 0 to 14, for each of three calls on q_events that
							// differ only in the argument pairs 0/4, 4/4 and 8/4.
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 0, 4);
							break;
						case 18:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 4, 4);
							break;
						case 19:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 8, 4);
							break;
						case 20:
							// Nitrider bias is at fixed word 184 with a third argument of 2 and a
							// -100 to 100 range.
							DP = _df.EditNumber("Enter new Nitrider bias", 184, 2, -100, 100);
							break;
						case 21:
							// The date and time overload of EditNumber receives DateTime.Now along
							// with tm_year.
							DP = _df.EditNumber("Enter new Date and Time",tm_year,System.DateTime.Now);
							break;
						case 22:
							DP = _df.EditNumber("Enter new hold time (min)",def_hold_time,0, 10000);
							break;
						case 23:
							DP = _df.EditNumber("enter new dev alarm delay (min)", DEV_AL_dly,0, 10000);
							break;
						default:
							return new List<DataPair>();
					}
					break;
				// Vacuum keeps the common items plus one yes/no at position 12 of word 13 as item
				// 10, so date, hold time and alarm delay sit at 11 to 13.
				case PVTType.vacuum:
					switch (idx)
					{
						case 0:
							DP = _df.EditPVTType(ref data, 12);
							break;
						case 1:
							DP = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
							break;
						case 2:
							DP = _df.EditSPPType(ref data, SPP_type);
							break;
						case 3:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_ATM, 25);
							break;

						case 4:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_TC, 25);
							break;
						case 5:
							DP = _df.EditLCEventInstrumentAssignments(ref data, SPP_inst_EVT, 25);
							break;
						case 6:
							DP = _df.EditLCInstrumentAssignments(ref data, q_inst, 25);
							break;

						case 7:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 0, 4);
							break;
						case 8:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 4, 4);
							break;
						case 9:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 8, 4);
							break;
						case 10:
							DP = _df.EditYesNo(ref data, 13, 12);
							break;
						case 11:
							DP = _df.EditNumber("Enter new Date and Time", tm_year, System.DateTime.Now);
							break;
						case 12:
							DP = _df.EditNumber("Enter new hold time (min)", def_hold_time, 0, 10000);
							break;
						case 13:
							DP = _df.EditNumber("Enter new dev alarm delay (min)", DEV_AL_dly, 0, 10000);
							break;
						default:
							return new List<DataPair>();
					}
					break;
				// Multiloop uses item 10 for an eight-entry display list on word 13 with arguments
				// 0 and 3, one entry for each combination of LP 1, LP 2 and LP 3.
				case PVTType.multiloop:
					switch (idx)
					{
						case 0:
							DP = _df.EditPVTType(ref data, 12);
							break;
						case 1:
							DP = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
							break;
						case 2:
							DP = _df.EditSPPType(ref data, SPP_type);
							break;
						case 3:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_ATM, 25);
							break;

						case 4:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_TC, 25);
							break;
						case 5:
							DP = _df.EditLCEventInstrumentAssignments(ref data, SPP_inst_EVT, 25);
							break;
						case 6:
							DP = _df.EditLCInstrumentAssignments(ref data, q_inst, 25);
							break;

						case 7:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 0, 4);
							break;
						case 8:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 4, 4);
							break;
						case 9:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 8, 4);
							break;
						case 10:
							s1.Add("No display");
							s1.Add("LP 1");
							s1.Add("LP 2");
							s1.Add("LP 1, LP 2");
							s1.Add("LP 3");
							s1.Add("LP 1, LP 3");
							s1.Add("LP 2, LP 3");
							s1.Add("LP 1, LP 2, LP 3");
							DP = _df.EditList(ref data, 13, s1, 0, 3);
							break;
						case 11:
							DP = _df.EditNumber("Enter new Date and Time", tm_year, System.DateTime.Now);
							break;
						case 12:
							DP = _df.EditNumber("Enter new hold time (min)", def_hold_time, 0, 10000);
							break;
						case 13:
							DP = _df.EditNumber("enter new dev alarm delay (min)", DEV_AL_dly, 0, 10000);
							break;
						default:
							return new List<DataPair>();
					}
					break;
				// Cascade puts the date at 10 and two enable toggles at positions 0 and 1 of word
				// 13 at items 11 and 12. The EOPV range ends (-300 to 10000) are at 13 and 14, and
				// hold time and alarm delay at 15 and 16.
				case PVTType.cascade:
					switch (idx)
					{
						case 0:
							DP = _df.EditPVTType(ref data, 12);
							break;
						case 1:
							DP = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
							break;
						case 2:
							DP = _df.EditSPPType(ref data, SPP_type);
							break;
						case 3:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_ATM, 25);
							break;

						case 4:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_TC, 25);
							break;
						case 5:
							DP = _df.EditLCEventInstrumentAssignments(ref data, SPP_inst_EVT, 25);
							break;
						case 6:
							DP = _df.EditLCInstrumentAssignments(ref data, q_inst, 25);
							break;

						case 7:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 0, 4);
							break;
						case 8:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 4, 4);
							break;
						case 9:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 8, 4);
							break;
						case 10:
							DP = _df.EditNumber("Enter new Date and Time", tm_year, System.DateTime.Now);
							break;
						case 11:
							DP = _df.ToggleEdit(ref data, 13, "disabled","enabled",0);
							break;
						case 12:
							DP = _df.ToggleEdit(ref data, 13, "disabled", "enabled",1);
							break;
						case 13:
							DP = _df.EditNumber("Enter Cascade lower range EOPV", CC_LR_end, 0, -300, 10000);
							break;
						case 14:
							DP = _df.EditNumber("Enter Cascade upper range EOPV", CC_UR_end, 0, -300, 10000);
							break;
						case 15:
							DP = _df.EditNumber("Enter new hold time (min)", def_hold_time, 0, 10000);
							break;
						case 16:
							DP = _df.EditNumber("enter new dev alarm delay (min)", DEV_AL_dly, 0, 10000);
							break;
						default:
							return new List<DataPair>();
					}
					break;
				// Every other process type has no word-13 items: common items 0 to 9, then date,
				// hold time and alarm delay at 10 to 12.
				default:
					switch (idx)
					{
						case 0:
							DP = _df.EditPVTType(ref data, 12);
							break;
						case 1:
							DP = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
							break;
						case 2:
							DP = _df.EditSPPType(ref data, SPP_type);
							break;
						case 3:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_ATM, 25);
							break;

						case 4:
							DP = _df.EditLCInstrumentAssignments(ref data, SPP_inst_TC, 25);
							break;
						case 5:
							DP = _df.EditLCEventInstrumentAssignments(ref data, SPP_inst_EVT, 25);
							break;
						case 6:
							DP = _df.EditLCInstrumentAssignments(ref data, q_inst, 25);
							break;

						case 7:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 0, 4);
							break;
						case 8:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 4, 4);
							break;
						case 9:
							for (int i = 0; i < 15; i++)
								s1.Add(i.ToString());
							DP = _df.EditList(ref data, q_events, s1, 8, 4);
							break;
						case 10:
							DP = _df.EditNumber("Enter new Date and Time", tm_year, System.DateTime.Now);
							break;
						case 11:
							// Hold time here passes BO_data as its last argument, where the other
							// layouts pass 10000.
							DP = _df.EditNumber("Enter new hold time (min)", def_hold_time, 0, BO_data);
							break;
						case 12:
							DP = _df.EditNumber("enter new dev alarm delay (min)", DEV_AL_dly, 0, 10000);
							break;
						default:
							return new List<DataPair>();
					}
					break;
				
			}
            return DP;
        }
    }
}
