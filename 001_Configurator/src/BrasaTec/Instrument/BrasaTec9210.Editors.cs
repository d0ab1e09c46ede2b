/*
 * Each method turns a menu index, and for repeated blocks a sub index, into one edit of the
 * instrument's register array data, and returns the resulting DataPair list to the caller. The
 * register is located from a named base, or a literal word number, plus a fixed stride times the
 * sub index. Many edits open a dialog whose WriteValues or WriteData result is returned only when
 * it closes with OK; the rest call into _df. In most methods a cancelled dialog or an unmatched
 * index yields an empty list. Some settings depend on one another: the RS-232 choice in instrument
 * setup follows port A's protocol word, and the valve decimal place is either shared or per valve.
 * The calibration entries rebuild _pollmap under its lock and call UpdatePollmap before opening
 * their forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Drawing;
using BriveNix;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9210 : InstrumentBase
    {
        #region Data Editing Methods

        // edit port setup data
        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            // Maps a port setup menu index to one edit. The list choices open a frmEditList on a
            // fixed word and return its WriteValues only when the dialog closes with OK; after a
            // cancel, editdata stays the empty list created here. The port B and C baud rates and
            // the port B address go through _df instead. Any index outside 0 to 10 returns a new
            // empty list.
            List<DataPair> editdata = new List<DataPair>();
            List<string> editlist = new List<string>();
            // When apply_data is filled, it holds exactly one value per editlist entry, in the
            // same order, so the two lists must grow together. For example, port A protocol pairs
            // "Modbus" with 1 and "Modbus master" with 9.
            List<Int16> apply_data = new List<Int16>();
            Configurator.frmEditList frm;

            switch (idx)
            {
                case 0: // port A baud rate
                    editlist.Add("9600");
                    editlist.Add("19200");
                    editlist.Add("115200");
                    apply_data.Add(3);
                    apply_data.Add(5);
                    apply_data.Add((short)modeE);
                    // Edits word 5. The third baud entry is paired with the modeE constant cast to
                    // short, not with a literal like the first two.
                    frm = new Configurator.frmEditList(ref data, 5, -1, 16, editlist, apply_data);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frm.WriteValues();
                    }
                    break;

                case 1: // port A protocol
                    editlist.Add("Modbus");
                    editlist.Add("Modbus master");
                    apply_data.Add(1);
                    apply_data.Add(9);
                    // Word 6 is read elsewhere: EditInstrumentSetup offers its RS-232 port only
                    // when this word equals 9, the value paired here with "Modbus master".
                    frm = new Configurator.frmEditList(ref data, 6, -1, 16, editlist, apply_data);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frm.WriteValues();
                    }
                    break;

                case 2: // port B baud rate
                    editdata = _df.EditBaudRate(ref data, 1);
                    break;

                case 3: // port B protocol
                    editlist.Add("MMI");
                    editlist.Add("Modbus");
                    editlist.Add("ADAM");
                    // No apply_data is passed for word 2, so this call receives only the three
                    // names.
                    frm = new Configurator.frmEditList(ref data, 2, -1, 16, editlist);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frm.WriteValues();
                    }
                    break;

                case 4: // port B address
                    editdata = _df.EditNumber("Enter new address", 14, 0, 1, PIC_com_stat);
                    break;

                case 5: // port C baud rate
                    editdata = _df.EditBaudRate(ref data, 3);
                    break;

                case 6: // port C protocol
                    editlist.Add("MMI");
                    editlist.Add("Modbus");
                    editlist.Add("ADAM");
                    editlist.Add("Modbus Host");
                    apply_data.Add(0);
                    apply_data.Add(1);
                    apply_data.Add(2);
                    apply_data.Add(9);
                    // The four names pair with 0, 1, 2 and 9 on word 4, so "Modbus Host" carries
                    // the same 9 that port A pairs with "Modbus master".
                    frm = new Configurator.frmEditList(ref data, 4, -1, 16, editlist, apply_data);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frm.WriteValues();
                    }
                    break;

                case 7: // port C baud rate
                    editdata = _df.EditBaudRate(ref data, 9);
                    break;

                case 8: // port C/D protocol
                    editlist.Add("MMI");
                    editlist.Add("Modbus");
                    editlist.Add("ADAM");
                    editlist.Add("BrasaTec Analog Input Board");
                    // The register index here is the modeE constant itself, the same constant that
                    // cases 0 and 9 use as a paired value.
                    frm = new Configurator.frmEditList(ref data, modeE, -1, 16, editlist);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frm.WriteValues();
                    }
                    break;

                case 9: // port D baud rate
                    editlist.Add("9600");
                    editlist.Add("19200");
                    editlist.Add("115200");
                    apply_data.Add(3);
                    apply_data.Add(5);
                    apply_data.Add((short)modeE);
                    // Uses the same three baud names and paired values as port A, but the target
                    // word is the baudA constant.
                    frm = new Configurator.frmEditList(ref data, baudA, -1, 16, editlist, apply_data);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frm.WriteValues();
                    }
                    break;

                case 10: // plc type for ports C and D
                    editlist = new List<string>();
                    editlist.Add("Micrologix Modbus");
                    editlist.Add("MCMmodule Modbus");
                    editlist.Add("DF1 PLC5");
                    editlist.Add("DF1 Slik");
                    editlist.Add("Passive");
                    apply_data.Add(0);
                    apply_data.Add(1);
                    apply_data.Add(2);
                    apply_data.Add(3);
                    apply_data.Add((short)EVT_CLEAR);
                    // The five names pair with 0, 1, 2, 3 and the EVT_CLEAR constant on the
                    // PLC_type word. EditFurnaceSetup index 24 edits the same word with only the
                    // first four names.
                    frm = new Configurator.frmEditList(ref data, PLC_type, -1, 16, editlist, apply_data);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frm.WriteValues();
                    }
                    break;

                default:
                    // An unmatched index returns an empty list without opening any dialog.
                    return new List<DataPair>();
            }

            return editdata;

        }


        // edit instrument setup data
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            // Each instrument owns three consecutive words starting at Inst_SU + idx * 3. For idx
            // 2 these are Inst_SU + 6, + 7 and + 8. The dialog receives the base index and all
            // three current values.
            List<DataPair> editdata = new List<DataPair>();
            List<string> portlist = new List<string>();

            
            // The port list starts with the two slave ports. "RS-232" is appended as a third
            // choice only when word 6 equals 9, the value EditPortSetup index 1 pairs with "Modbus
            // master".
            portlist.Add("Slave 1");
            portlist.Add("Slave 2");
            if (data[6] == 9)
                portlist.Add("RS-232");
            Configurator.Editing_Forms.frmEditSlaveInstrumentSetup frmedit = new Configurator.Editing_Forms.frmEditSlaveInstrumentSetup(
                ref data,
                Inst_SU + idx * 3,
                Configurator.Editing_Forms.frmEditSlaveInstrumentSetup.InstrumentType.all,
                portlist,
                data[Inst_SU + (idx * 3)],
                data[Inst_SU + (idx * 3) + 1],
                data[Inst_SU + (idx * 3) + 2]);
            // OK returns the dialog's WriteValues; any other dialog result returns the empty
            // editdata list.
            if (frmedit.ShowDialog() == DialogResult.OK)
                return frmedit.WriteValues();
            else
                return editdata;
        }


        // edit zone assignments
        private List<DataPair> EditZoneAssignment(int idx, ref short[] data, int sub_idx)
        {
            // Zone select and zone number words step by three per sub_idx. Atm zones start at 594
            // and 595, and temp zones at 522 and 523. The default offsets step by one from
            // zone_def_off_c and zone_def_off_t. For sub_idx 2, the atm select is word 600 and its
            // zone number is word 601.
            List<DataPair> editdata = new List<DataPair>();
            List<string> instlist = new List<string>();
            Configurator.frmEditList frmedit;

            switch (idx)
            {
                case 0: // atm zone inst select
                    // The choice list is three loops followed by 25 instruments, 28 entries in
                    // all, so entry 3 reads "Instrument 1".
                    instlist.Add("Loop 1");
                    instlist.Add("Loop 2");
                    instlist.Add("Loop 3");
                    for (int i = 0; i < 25; i++)
                    {
                        instlist.Add("Instrument " + (i + 1).ToString());
                    }
                    frmedit = new Configurator.frmEditList(ref data, 594 + (sub_idx * 3), -1, 16, instlist);
                    if (frmedit.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frmedit.WriteValues();
                    }
                    break;

                case 1: // atm zone number
                    editdata = _df.EditNumber("Enter atm zone number", 595 + (sub_idx * 3), 0, 0, 5);
                    break;

                case 2: // default atm zone offset
                    // The atm offset word is zone_def_off_c + sub_idx, one word per zone, unlike
                    // the three-word stride of the select and number words.
                    editdata = _df.EditNumber("Enter default atm zone offset", zone_def_off_c + sub_idx, 2, -100, 100);
                    break;

                case 3: // temp zone inst select
                    instlist.Add("Loop 1");
                    instlist.Add("Loop 2");
                    instlist.Add("Loop 3");
                    for (int i = 0; i < 25; i++)
                    {
                        instlist.Add("Instrument " + (i + 1).ToString());
                    }
                    // Same 28-entry list as the atm select, written to the temp block at 522 + 3 *
                    // sub_idx.
                    frmedit = new Configurator.frmEditList(ref data, 522 + (sub_idx * 3), -1, 16, instlist);
                    if (frmedit.ShowDialog() == DialogResult.OK)
                    {
                        editdata = frmedit.WriteValues();
                    }
                    break;

                case 4: // temp zone number
                    editdata = _df.EditNumber("Enter temp zone number", 523 + (sub_idx * 3), 0, 0, 5);
                    break;

                case 5: // default temp zone offset
                    editdata = _df.EditNumber("Enter default temp zone offset", zone_def_off_t + sub_idx, 0, -32000, 32000);
                    break;

                default:
                    return new List<DataPair>();
            }

            return editdata;
        }


        // edit furnace setup data
        private List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            // Most entries edit the Nitrider_mode word through ToggleEdit, EditYesNo or EditList,
            // each case passing a different trailing argument. Other cases work on their own
            // registers. There is no case 0, so index 0 falls to the default and returns an empty
            // list.
            List<DataPair> editdata = new List<DataPair>();
            List<string> instlist = new List<string>();
            int i;

            switch (idx)
            {
                case 1: // nitrider mode
                    editdata = _df.EditNitriderMode(ref data, Nitrider_mode, 0, 4);
                    break;

                case 2: // takes care of 7 sepoints of nitrider mode
                    editdata = _df.ToggleEdit(ref data, Nitrider_mode, "monitor", "control", 8);
                    break;

                case 3:
                    editdata = _df.ToggleEdit(ref data, Nitrider_mode, "Hi", "H2", 4);
                    break;

                case 4:
                    editdata = _df.EditYesNo(ref data, Nitrider_mode, 5);
                    break;

                case 5:
                    editdata = _df.ToggleEdit(ref data, Nitrider_mode, "Internal", "SPP Instrument", No_tune_pts);
                    break;

                case 6:
                    instlist.Add("none");
                    instlist.Add("BP");
                    instlist.Add("n/a");
                    instlist.Add("Temp");
                    editdata = _df.EditList(ref data, Nitrider_mode, instlist, 9, 2);
                    break;

                case 7:
                    editdata = _df.EditYesNo(ref data, Nitrider_mode, 12);
                    break;

                case 8:
                    editdata = _df.EditYesNo(ref data, Nitrider_mode, Nitrider_mode);
                    break;

                case 9:
                    editdata = _df.EditYesNo(ref data, Nitrider_mode, 14);
                    break;

                case 10:
                    editdata = _df.EditYesNo(ref data, Nitrider_mode, 15);
                    break;

                case 11:
                    // This case edits register 15 directly rather than Nitrider_mode, choosing
                    // between the Fahrenheit and Celsius labels.
                    editdata = _df.ToggleEdit(ref data, 15, "°F", "°C", 0);
                    break;

                case 12:
                    editdata = _df.EditSPPType(ref data, SPP_type);
                    break;

                case 13:
                    // The SPP atmosphere, temperature and event assignments and the q_inst
                    // assignment each pass 25, matching the 25 instruments listed in
                    // EditZoneAssignment.
                    editdata = _df.EditLCInstrumentAssignments(ref data, SPP_inst_ATM, 25);
                    break;

                case 14:
                    editdata = _df.EditLCInstrumentAssignments(ref data, SPP_inst_TC, 25);
                    break;

                case 15:
                    editdata = _df.EditLCEventInstrumentAssignments(ref data, SPP_inst_EVT, 25);
                    break;

                case 16:
                    editdata = _df.EditLCInstrumentAssignments(ref data, q_inst, 25);
                    break;

                case 17:
                    // Cases 17 to 19 build the same 15-entry list of 0 to 14. They differ only in
                    // the trailing arguments 0, 4 and 8 (each with 4), so they edit three
                    // different parts of the q_events word.
                    for (i = 0; i < 15; i++)
                        instlist.Add(i.ToString());
                    editdata = _df.EditList(ref data, q_events, instlist, 0, 4);
                    break;

                case 18:
                    for (i = 0; i < 15; i++)
                        instlist.Add(i.ToString());
                    editdata = _df.EditList(ref data, q_events, instlist, 4, 4);
                    break;

                case 19:
                    for (i = 0; i < 15; i++)
                        instlist.Add(i.ToString());
                    editdata = _df.EditList(ref data, q_events, instlist, 8, 4);
                    break;

                case 20:
                    editdata = _df.EditNumber("Enter new Nitrider bias", 184, 2, -100, 100);
                    break;

                case 21:
                    // This overload receives the current local time together with tm_year, instead
                    // of numeric arguments.
                    editdata = _df.EditNumber("Enter new Date and Time", tm_year, DateTime.Now);
                    break;

                case 22:
                    // The hold time and the deviation alarm delay both pass BO_data as their last
                    // argument.
                    editdata = _df.EditNumber("Enter new hold time (min)", def_hold_time, 0, BO_data);
                    break;

				case 23:
					editdata = _df.EditNumber("enter new dev alarm delay (min)", DEV_AL_dly, 0, BO_data);
					break;

				case 24: // plc type for port D
                    instlist.Add("Micrologix Modbus");
                    instlist.Add("MCMmodule Modbus");
                    instlist.Add("DF1 PLC5");
                    instlist.Add("DF1 Slik");
                    // Same PLC_type word as EditPortSetup index 10, but with four names and no
                    // "Passive" entry.
                    editdata = _df.EditList(ref data, PLC_type, instlist, -1, 15);
                    break;

                case 25: // analog/digital bus select for D register
                    editdata = _df.ToggleEdit(ref data, Nitrider_mode, "Analog/PLC", "Digital/485", 7);
                    break;

                case 26: // enable single event buffer to be cleated from plc
                    editdata = _df.ToggleEdit(ref data, EVT_CLEAR, "no", "yes", 0);
                    break;

                default:
                    return new List<DataPair>();
            }

            return editdata;

        }


        // edit temp and atm wait limits
        private List<DataPair> EditWaitLimits(int idx, ref short[] data)
        {
            // Only the two wait limits are handled. The atmosphere limit passes 1 where the
            // temperature limit passes 0, and each has its own last argument (400 versus
            // Inst_calc).
            List<DataPair> editdata = new List<DataPair>();

            switch (idx)
            {
                case 0: // temp wait limit
                    editdata = _df.EditNumber("Enter new temperature wait limit", def_limit_t, 0, 0, Inst_calc);
                    break;

                case 1: // atm wait limit
                    editdata = _df.EditNumber("Enter new atmosphere wait limit", def_limit_c, 1, 0, 400);
                    break;

                default:
                    return new List<DataPair>();
            }

            return editdata;
        }


        // edit furnace and pv names
        private List<DataPair> EditFurnaceName(int idx, ref short[] data)
        {

            // All four names pass IN1_DP as their last argument, and each case returns straight
            // from _df.EditText, so no list is built here.
            switch (idx)
            {
                case 0:
                    return _df.EditText("Enter new furnace name", PVT_name, IN1_DP);

                case 1:
                    return _df.EditText("Enter new PV1 name", PV1_name, IN1_DP);

                case 2:
                    return _df.EditText("Enter new PV2 name", PV2_name, IN1_DP);

                case 3:
                    return _df.EditText("Enter new PV3 name", PV3_name, IN1_DP);

                default:
                    return new List<DataPair>();
            }
        }


        // edit alarm data
        private List<DataPair> EditAlarmSetup(int idx, ref short[] data, int sub_idx)
        {
            int dp;

            // Sub index 3 is the TC check group. It is handled before the alarm switch, so it
            // never reaches the three-word alarm addressing below. Its indices 0 to 2 share one
            // EditTCCheck call, which receives idx to tell the sources apart.
            if (sub_idx == 3)
            {
                switch (idx)
                {
                    case 0: // check source 1
                    case 1: // check source 2
                    case 2: // check source 3
                        return _df.EditTCCheck(ref data, TC_CK_SRC, idx);

                    case 3:
                        return _df.EditNumber("Enter new tolerance band", TC_CK_BND, 0, -9999, 9999);

                    case 4:
                        return _df.EditNumber("Enter new source 2 offset", TC_CK_OFF2, 0, -9999, 9999);

                    case 5:
                        return _df.EditNumber("Enter new source 3 offset", TC_CK_OFF3, 0, -9999, 9999);

                    default:
                        return new List<DataPair>();
                }
            }

            switch (idx)
            {
                case 0: // alarm setpoint
                    // The alarm type word is masked with SPP_prog_num_st and divided by 8, and
                    // AlarmDP turns that value into the setpoint's third argument. Alarm words
                    // step by three, so for sub_idx 2 the type and setpoint are at Alarm1_type + 6
                    // and Alarm1_Setpt + 6.
                    dp = (data[Alarm1_type + (3 * sub_idx)] & SPP_prog_num_st) / 8;
                    return _df.EditNumber("Enter new alarm setpoint", Alarm1_Setpt + (3 * sub_idx), AlarmDP(dp, ref data), -9999, 9999);

                case 1: // alarm type
                    return _df.EditAlarmTypes(ref data, Alarm1_type + (3 * sub_idx));

                case 2: // alarm hysteresis
                    return _df.EditNumber("Enter new alarm hysteresis", Alarm1_hys + (3 * sub_idx), 0, 9999);

                case 3: // alarm enable status
                    // The enable state lives in the same type word that case 1 edits, toggled with
                    // trailing argument 8.
                    return _df.ToggleEdit(ref data, Alarm1_type + (3 * sub_idx), "disabled", "enabled", 8);

                case 4: // alarm on delay
                    // ON delay words step by one per alarm, unlike the three-word stride used for
                    // the setpoint, type and hysteresis.
                    return _df.EditNumber("Enter new alarm ON delay", Alarm1_ON_dly + sub_idx, 0, 9999);

				default:
					return new List<DataPair>();
            }
        }


        // edit relay assignments
        private List<DataPair> EditRelayAssignment(int idx, ref short[] data)
        {
            Configurator.Editing_Forms.frm9210RelaySelect frmrelayselect;

            // The form receives the product ID read from the current data, the relay index and
            // Relay1_assign. Only OK returns its WriteData; any other result returns an empty
            // list.
            frmrelayselect = new Configurator.Editing_Forms.frm9210RelaySelect(ref data, data[product_ID], idx, Relay1_assign);
            if (frmrelayselect.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return frmrelayselect.WriteData();
            }

            return new List<DataPair>();
        }


        // edit relay setpoints
        private List<DataPair> EditRelaySetpoints(int idx, ref short[] data)
        {
            // Relay setpoints are consecutive words from RLY_SPA_IN1_ON, so idx 3 edits
            // RLY_SPA_IN1_ON + 3. Every relay uses the same prompt.
            return _df.EditNumber("Edit new relay setpoint", RLY_SPA_IN1_ON + idx, 0, -32768, 32767);
        }


        // edit input configuration
        private List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
        {
            List<string> editlist;
            // Type, filter, scale and IN1_DP words are five apart per input. For sub_idx 2 the
            // offset is 10, so the type word is 26 and the value read below comes from IN1_DP +
            // 10.
            int offset = 5 * sub_idx;
            // fscale is the value at IN1_DP + offset when this method is called. It is passed as
            // the third argument to the scale, offset, trip point and limit edits.
            Int16 fscale = data[IN1_DP + offset];

            switch (idx)
            {       
                case 0: // type
                    return _df.EditInputTypes(ref data, 16 + offset);

                case 1: // filter
                    return _df.EditNumber("Set new filter time", AD1_fil_time + offset, 0, 0, 32767);

                case 2: // set init scale
                    return _df.EditNumber("Set new init scale", IN1_Init_scale + offset, fscale, -32768, 32767);
                    
                case 3: // set full scale
                    return _df.EditNumber("Set new full scale", IN1_Full_scale + offset, fscale, -32768, 32767);
                    
                case 4: // set d.p.
                    return _df.EditNumber("Set decimal point location", IN1_DP + offset, 0, 0, 4);

                case 5: // trip points
                    editlist = new List<string>();
                    editlist.Add("up scale");
                    editlist.Add("down scale");
                    editlist.Add("one trip point");
                    editlist.Add("two trip points");
                    // The trip point list and the two polarity toggles all edit the word open_TC1
                    // + sub_idx, one word per input. The list passes 0 and 2; the toggles pass 8
                    // and 9.
                    return _df.EditList(ref data, open_TC1 + sub_idx, editlist, 0, 2);

                case 6: // offset
                    return _df.EditNumber("Set input offset", IN1_OFFSET + sub_idx, fscale, -5000, 5000);

                case 7: // ON SP
                    // Trip point setpoints and force values step by four words per input, so
                    // sub_idx 1 uses IN1_TP1_SP + 4. The offset and high limit words step by one.
                    return _df.EditNumber("Set Trip Point 1 Setpoint", IN1_TP1_SP + sub_idx * 4, fscale, -32768, 32768);

                case 8: // ON offset
                    return _df.EditNumber("Set Trip Point 1 Force Value", IN1_TP1_FV + sub_idx * 4, fscale, -32768, 32768);

                case 9: // ON polarity
                    return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 8);

                case 10: // OFF SP
                    return _df.EditNumber("Set Trip Point 2 Setpoint", IN1_TP2_SP + sub_idx * 4, fscale, -32768, 32768);

                case 11: // OFF offset
                    return _df.EditNumber("Set Trip Point 2 Force Value", IN1_TP2_FV + sub_idx * 4, fscale, -32768, 32768);

                case 12: // OFF polarity
                    return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 9);

                case 13: // upper limit SP
                    return _df.EditNumber("Set High Input Limit Setpoint", HLA1_SP + sub_idx, fscale, -32768, 32768);

                case 14: // upper limit deadband
                    return _df.EditNumber("Set High Input Limit Hysteresis", HLA1_HYS + sub_idx, fscale, -32768, 32768);

                default:
                    return new List<DataPair>();
            }
        }


        // edit output setup
        private List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
        {
            // Each output's assignment, offset and range words are three apart per sub_idx, from
            // DAC1_assign, AOut1_off and AOut1_rng. The mA choice toggles the assignment word
            // itself with trailing argument 15, so it shares that word with the case 0 edit.
            switch (idx)
            {
                case 0: // assign
                    return _df.EditOutputTypes(ref data, DAC1_assign + (3 * sub_idx), MY_ID);

                case 1: // offset
                    return _df.EditNumber("Set output offset", AOut1_off + (3 * sub_idx), 0, -32768, 32767);

                case 2: // range
                    return _df.EditNumber("Set output range", AOut1_rng + (3 * sub_idx), 0, -32768, 32767);

                case 3: // 4-20/0-20mA
                    return _df.ToggleEdit(ref data, DAC1_assign + (3 * sub_idx), "4 - 20 mA", "0 - 20 mA", 15);

                default:
                    return new List<DataPair>();
            }
        }


        // edit passcodes and alarm contact polarity
        private List<DataPair> EditPasscode(int idx, ref short[] data)
        {

            // The level 1 and web passcodes use named registers, while level 2 uses literal
            // register 443. The two web codes pass 0 and 9999 as their last two arguments; the
            // other two pass -32768 and 32767.
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new level 1 passcode", pass_code, 0, -32768, 32767);

                case 1:
                    return _df.EditNumber("Enter new level 2 passcode", 443, 0, -32768, 32767);

                case 2:
                    return _df.EditNumber("Enter new level 1 web passcode", Web_code0, 0, 0, 9999);

                case 3:
                    return _df.EditNumber("Enter new level 2 web passcode", Web_code1, 0, 0, 9999);

                case 4:
                    // This toggle passes no trailing argument, unlike the polarity toggles that
                    // follow.
                    return _df.ToggleEdit(ref data, WEB_CH_enable, "0", "1");

                case 5:
                    // Cases 5 to 8 toggle the same Alarm_polarity word, with trailing arguments 0
                    // to 3, one per case.
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 0);

                case 6:
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 1);

                case 7:
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 2);

                case 8:
                    return _df.ToggleEdit(ref data, Alarm_polarity, "normally open", "normally closed", 3);

                default:
                    return new List<DataPair>();
            }
        }




        // edit webserver ip address
        private List<DataPair> EditIPAddress(int idx, ref short[] data)
        {
            // Twelve words are gathered in order: four for the address from IP_addr, four for the
            // mask from IP_mask and four for the gateway from IP_gate. The last three words of
            // each group are taken by literal index.
            List<Int16> ipdata = new List<Int16>();
            Configurator.Editing_Forms.frmEditIP frmedip = null;


            ipdata = new List<Int16>();
            ipdata.Add(data[IP_addr]);
            ipdata.Add(data[915]);
            ipdata.Add(data[916]);
            ipdata.Add(data[917]);
            ipdata.Add(data[IP_mask]);
            ipdata.Add(data[919]);
            ipdata.Add(data[920]);
            ipdata.Add(data[921]);
            ipdata.Add(data[IP_gate]);
            ipdata.Add(data[923]);
            ipdata.Add(data[924]);
            ipdata.Add(data[925]);

            // The dialog gets the gathered values and the IP_addr index, not the data array.
            // Whatever it returns, this method returns an empty list, so nothing comes back
            // through its result.
            frmedip = new Configurator.Editing_Forms.frmEditIP(ipdata, IP_addr);
            frmedip.ShowDialog();
            return new List<DataPair>();
        }


        // edit various event controls
        private List<DataPair> EditEventControl(int idx, ref short[] data)
        {
            List<string> setuplist, setuplist2;

            // Indices 0 to 4 edit single numbers. Every index from 5 upward falls to the default,
            // which edits a pair of entries in event_hold and event_hold_pol, both at argument idx
            // - 5. So idx 7 passes 2 for each.
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter hold instrument number", hold_inst, 0, 0, 25);

                case 1: // min limit
                    return _df.EditNumber("Enter minimum PV", hold_PV_min, 0, 0, Inst_calc);

                case 2: // max limit
                    return _df.EditNumber("Enter maximum PV", hold_PV_max, 0, 0, Inst_calc);

                case 3: // event for program run
                    // The run and reset events pass -1 and 15 as their last two arguments.
                    return _df.EditNumber("Enter event for program run", event_run, 0, -1, 15);

                case 4: // event for program reset
                    return _df.EditNumber("Enter event for program reset", event_reset, 0, -1, 15);

                default:
                    setuplist = new List<string>();
                    setuplist2 = new List<string>();
                    setuplist.Add("inactive");
                    setuplist.Add("active");
                    setuplist2.Add("closed");
                    setuplist2.Add("open");
                    return _df.EditDoubleList(ref data, event_hold, setuplist, event_hold_pol, setuplist2, idx - 5, 1, idx - 5, 1, false);
            }
        }


        // edit valve setup
        private List<DataPair> EditValveSetup(int idx, ref short[] data)
        {
            List<string> editlist = new List<string>();
            // Any index above 2 falls to the default and edits VC_disp_DP. EditValveInputs uses
            // that word for every valve unless UsesGlobalValveDP is false.
            switch (idx)
            {
                case 0: // control mode
                    editlist.Add("trim");
                    editlist.Add("flow");
                    editlist.Add("ratio");
                    editlist.Add("auto");
                    return _df.EditList(ref data, VC_con_mode, editlist, -1, 16);

                case 1: // DA switch
                    return _df.EditNumber("Edit new DA switch point", VC_DA_SW, 0, 0, 100);

                case 2: // NH3 indication
                    // The NH3 indication is a yes/no on the Nitrider_mode word with trailing
                    // argument 6, alongside the furnace setup entries on that word.
                    return _df.EditYesNo(ref data, Nitrider_mode, 6);

                default: // decimal place
                    return _df.EditNumber("Edit new decimal point", VC_disp_DP, 0, 0, 3);
            }
        }


        // edit valve inputs
        private List<DataPair> EditValveInputs(int idx, ref short[] data, int sub_idx)
        {
            List<string> editlist = new List<string>();
            // dp starts as the shared VC_disp_DP value and is replaced by the per-valve word
            // VC_DP1 + sub_idx when UsesGlobalValveDP is false. It is then passed as the third
            // argument and also scales the last argument of the flow edits.
            short dp = data[VC_disp_DP];

            // set flow decimal point
            if (!this.UsesGlobalValveDP)
            {
                dp = data[VC_DP1 + sub_idx];
            }

            switch (idx)
            {
                case 0: // flow zero
                    // The last argument is the valve's stored max flow divided by 10 to the power
                    // dp, then truncated. With a max of 5000 and dp 2 it is 50; with dp 0 it stays
                    // 5000.
                    return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " flow zero"
                        , VC_flow_zero1 + sub_idx, dp, 0, (int)((data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp))));

                case 1: // flow span
                    return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " flow span"
                        , VC_flow_span1 + sub_idx, dp, 0, (int)((data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp))));

                case 2: // trim enable
                    return _df.EditYesNo(ref data, VC_Trim_enable1 + sub_idx, -1);

                case 3: // target setpoint
                    return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " target setpoint"
                        , VC_Tar_setpoint1 + sub_idx, dp, 0, (int)((data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp))));

                case 4: // target range
                    return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " target range"
                        , VC_Trim_range1 + sub_idx, dp, 0, (int)((data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp))));

                case 5: // setpoint zero
                    return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " flow setpoint zero"
                        , VC_SP_zero1 + sub_idx, dp, 0, (int)((data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp))));

                case 6: // setpoint span
                    return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " flow setpoint span"
                        , VC_SP_span1 + sub_idx, dp, 0, (int)((data[VC_max_valve1 + sub_idx] / Math.Pow(10, dp))));

                case 7: // max valve
                    // The max flow entry is derived from 32767 instead of the stored max. For
                    // example, dp 1 gives 3276 after truncating 3276.7.
                    return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " max flow"
                        , VC_max_valve1 + sub_idx, dp, 0, (int)((32767 / Math.Pow(10, dp))));

				case 8: // flow alarm setpoint
					// The alarm setpoint passes dp but a fixed 32000 as its last argument, not a
					// value scaled by dp.
					return _df.EditNumber("Enter new alarm setpoint, 0 to disable"
						, VF_alm_SP1 + sub_idx, dp, 0, 32000);

				case 9: // flow alarm delay time
					return _df.EditNumber("Enter new alarm delay time, in 1/10 min"
						, VF_alm_dly1 + sub_idx, 0, 0, 32000);

				case 10:
					// Gas type is editable only for sub_idx 2 and 3, each with its own word
					// (VC_GT3 or VC_GT4) and a different first label. Other valves get an empty
					// list.
					switch (sub_idx) 
					{
						case 2:	// valve 3 gas type
						editlist.Add("Dissociated Ammonia");
						editlist.Add("Ammonia");
						editlist.Add("Misc");
						editlist.Add("Endo");
						return _df.EditList(ref data, VC_GT3, editlist, -1, 16);

						case 3:	// valve 4 gas type
						editlist.Add("Hydrogen");
						editlist.Add("Ammonia");
						editlist.Add("Misc");
						editlist.Add("Endo");
						return _df.EditList(ref data, VC_GT4, editlist, -1, 16);

						default:
						return new List<DataPair>();
					}

				case 11:
					// This per-valve word is the one that replaces the shared decimal place at the
					// top of this method when UsesGlobalValveDP is false.
					return _df.EditNumber("Enter new Valve " + (sub_idx + 1) + " decimal place"
                        , VC_DP1 + sub_idx, 0, 0, 4);

                default:
                    return new List<DataPair>();
            }
        }


        // edit menu level security
        private List<DataPair> EditMenuSecurity(int idx, ref short[] data)
        {
            // Eight menu entries share one word: 872 + idx / 8. The position argument (idx % 8) *
            // 2 runs 0, 2, ..., 14, with 2 as the last argument. For idx 11 this gives word 873 at
            // 6.
            List<string> editlist = new List<string>();
            editlist.Add("operator");
            editlist.Add("supervisor");
            editlist.Add("administrator");

            return _df.EditList(ref data, 872 + (idx / 8), editlist, (idx % 8) * 2, 2);
        }

        private List<DataPair> EditCurveEntry(int idx, ref short[] data, int sub_idx)
        {
            // Curve blocks are spaced by the value of AOut1_off, so sub_idx 2 starts at Curve_Data
            // + 2 * AOut1_off. Index 0 toggles the block's first word, and every other idx edits
            // the word idx places after it, with an empty prompt.
            int offset = sub_idx * AOut1_off;
            switch (idx)
            {
                case 0:
                    return _df.ToggleEdit(ref data, Curve_Data + offset, "none", "linear");

                default:
                    return _df.EditNumber("", Curve_Data + offset + idx, 0, 0, 32000);
            }
        }

        private List<DataPair> EditAlternatePID(int idx, ref short[] data, int sub_idx)
        {
            // Each PID set is six consecutive words from PID_Data + 6 * sub_idx, in the order
            // shown by the prompts. For sub_idx 2 the proportional band is PID_Data + 12 and the
            // low limit is PID_Data + 17.
            int offset = sub_idx * 6;
            switch (idx)
            {
                case 0:
                    return _df.EditNumber("Enter new proportional band", PID_Data + offset, 1, -1, (int)(Web_port_flag4));

                case 1:
                    return _df.EditNumber("Enter new reset", PID_Data + offset + 1, 2, 0, (int)(modeE));

                case 2:
                    return _df.EditNumber("Enter new rate", PID_Data + offset + 2, 2, 0, (int)(modeE));

                case 3:
                    return _df.EditNumber("Enter new integral preset", PID_Data + offset + 3, 0, -100, 100);

                case 4:
                    return _df.EditNumber("Enter new high limit", PID_Data + offset + 4, 0, -100, 100);

                case 5:
                    return _df.EditNumber("Enter new low limit", PID_Data + offset + 5, 0, -100, 100);

                default:
                    return new List<DataPair>();
            }
        }

        private List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
        {
            // Negative indices return an empty list. Indices below BrasaTecAIInputs edit an input
            // type; higher ones edit the correction curve for input idx - BrasaTecAIInputs. Both
            // are addressed from AIB_IN_type1 with a block of BrasaTecAIInputs words per sub_idx,
            // so idx = BrasaTecAIInputs + 2 with sub_idx 1 gives AIB_IN_type1 + BrasaTecAIInputs +
            // 2.
            if (idx <= -1)
            {
                return new List<DataPair>();
            }
            else if (idx < BrasaTecAIInputs)
            {
                return _df.EditAIBTypes(ref data, (sub_idx * BrasaTecAIInputs) + idx + AIB_IN_type1);
            }
            else
            {
                return _df.EditAICorrectionCurves(ref data, (sub_idx * BrasaTecAIInputs) + (idx - BrasaTecAIInputs) + AIB_IN_type1);
            }
                
        }


        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, Configurator.LoginLevel ll)
        {
            Configurator.Calibration_Forms.frmBrasaTecAIBCalibration frmcal;
            Configurator.Calibration_Forms.frmAIBoardCalibrationPVT frmpv;

			// When the modeE word equals 3, a PVT board calibration entry takes index 0 and the
			// user and factory calibrations move to 1 and 2; otherwise they are at 0 and 1. Every
			// branch returns an empty list, so nothing from the forms comes back through this
			// result.
			if (data[modeE] == 3)
			{
				switch (idx) 
				{
					case 0: // PVT board cal
						// The poll map is cleared and refilled inside the lock, so other code that
						// locks _pollmap never sees it half-built. UpdatePollmap is called after
						// the lock is released and before the form opens.
						lock (_pollmap)
						{
							_pollmap.Clear();
							_pollmap.Add(100);
							_pollmap.Add(IN1_value);
							_pollmap.Add(AIB_TC1);
							_pollmap.Add(Cal_back);
							_pollmap.Add(Hi_time_EVT_sel);
						}
                            UpdatePollmap();
						frmpv = new Configurator.Calibration_Forms.frmAIBoardCalibrationPVT(ref data, MY_ID);
						frmpv.ShowDialog();
						return new List<DataPair>();

					case 1: // temperature board user cal
						lock (_pollmap)
						{
							_pollmap.Clear();
							_pollmap.Add(100);
							_pollmap.Add(min_temp);
							_pollmap.Add(IN1_value);
							_pollmap.Add(800);
							_pollmap.Add(programbuffer);
						}
                            UpdatePollmap();
						// The user and full calibrations pass the same PID_Data argument and load
						// the same five poll entries; only the CalMode value differs.
						frmcal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, PID_Data);
						frmcal.ShowDialog();
						return new List<DataPair>();

					case 2: // temperature board factory cal
						// Factory calibration opens only for LoginLevel.uberuser. Any other level
						// gets a warning box and no form, and still receives an empty list.
						if (ll == Configurator.LoginLevel.uberuser)
						{
							lock (_pollmap)
							{
								_pollmap.Clear();
								_pollmap.Add(100);
								_pollmap.Add(min_temp);
								_pollmap.Add(IN1_value);
								_pollmap.Add(800);
								_pollmap.Add(programbuffer);
							}
                                UpdatePollmap();
							frmcal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, PID_Data);
							frmcal.ShowDialog();
						}
						else
						{
							MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						return new List<DataPair>();

					default:
						return new List<DataPair>();
				}
			}
			else
			{
				// Same user and factory sequence as the branch above, one index lower because
				// there is no PVT entry.
				switch (idx)
				{
					case 0: // temperature board user cal
						lock (_pollmap)
						{
							_pollmap.Clear();
							_pollmap.Add(100);
							_pollmap.Add(min_temp);
							_pollmap.Add(IN1_value);
							_pollmap.Add(800);
							_pollmap.Add(programbuffer);
						}
                            UpdatePollmap();
						frmcal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, PID_Data);
						frmcal.ShowDialog();
						return new List<DataPair>();

					case 1: // temperature board factory cal
						if (ll == Configurator.LoginLevel.uberuser)
						{
							lock (_pollmap)
							{
								_pollmap.Clear();
								_pollmap.Add(100);
								_pollmap.Add(min_temp);
								_pollmap.Add(IN1_value);
								_pollmap.Add(800);
								_pollmap.Add(programbuffer);
							}
                                UpdatePollmap();
							frmcal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, PID_Data);
							frmcal.ShowDialog();
						}
						else
						{
							MessageBox.Show("Full calibration not available", "Factory Calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						return new List<DataPair>();

					default:
						return new List<DataPair>();
				}
			}
        }

        private List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            // Indices up to Alarm2_Setpt are the offset settings (0 is the enable bit, and the
            // rest are offsets from word 9110); higher indices map onto correction curves.
            if (idx <= Alarm2_Setpt)
            {
                // Index 0 toggles the AIB_off_enable word at position 0. Index 1 edits word 9110,
                // index 2 edits word 9111, and so on up to Alarm2_Setpt.
                if (idx == 0)
                {
                    return _df.ToggleEdit(ref data, AIB_off_enable, "no", "yes", 0);
                }
                else
                {
                    return _df.EditNumber("Enter new offset value", 9110 + idx - 1, 1, -50, Control_out);
                }
            }
            else
            {
                // Curve indices continue right after Alarm2_Setpt: idx = Alarm2_Setpt + 1 edits
                // the curve at AIB_IN_type1, and the next index edits AIB_IN_type1 + 1.
                return _df.EditAICorrectionCurves(ref data, idx + AIB_IN_type1 - Alarm2_Setpt - 1);
            }
        }
        #endregion


    }
}
