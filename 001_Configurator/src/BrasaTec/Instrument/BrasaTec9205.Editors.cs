/*
 * Editors behind the instrument's setup menus. Each method takes a row index, and a sub index
 * where a group repeats for several channels, alarms, zones or boards. It turns them into a word
 * address in the shared short[] register image and opens a _df helper or a dialog on that word,
 * returning the List<DataPair> it produced. Repeating groups are addressed as a base plus a stride
 * times sub_idx. Several methods first read a stored word, such as the process mode, port mode or
 * TC mode, so the same row number can open a different field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Configurator;
using Configurator.Editing_Forms;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9205 : InstrumentBase
    {


        #region setup editors

        /// <summary>
        /// Maps a port menu row to the baud or mode word it edits. Rows 1, 6, 8, 9 and 11 show a
        /// fixed list with a parallel order list: the label at position i stands for the code
        /// order[i], so both lists must keep the same length and sequence. Row 3, negative rows and
        /// rows above 11 hit the default and return an empty list.
        /// </summary>
        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            // Starts empty and is only replaced by an editor's result, so a dialog closed without
            // OK returns no pairs.
            List<DataPair> datas = new List<DataPair>();
            List<string> list = new List<string>();
            List<short> order = new List<short>();

            // Row numbers are not contiguous per port: baud rows are 0, 2, 5, 7 and 10, and mode
            // rows are 1, 6, 8, 9 and 11.
            switch (idx)
            {
                case 0:		//COM 1 baud
                    // Each baud row passes a different second argument to EditBaudRate: 5 here, 1
                    // for row 2, 3 for row 5, 9 for row 7 and the member baudA for row 10.
                    datas = _df.EditBaudRate(ref data, 5);
                    break;
                case 1:		//port1 cfg
                    // Three labels, matched by position to the three codes added to order just
                    // below.
                    list.Add("Modbus");
                    list.Add("Cal term");
                    list.Add("Modbus/DF1 master");
                    order.Add((short)InstrumentPortModes.Modbus);
                    order.Add((short)InstrumentPortModes.Cal_term);
                    order.Add((short)InstrumentPortModes.DF1_Modbus_master);
                  
                    // Declared here but reused by rows 6, 8, 9 and 11. All switch sections share
                    // one scope, and each later case assigns a new instance before ShowDialog, so
                    // no case depends on another having run first.
                    frmEditList form = new frmEditList(ref data, (int)SysAddrs.PIC_mode, -1, 16, list, order);
                    if (form.ShowDialog() != DialogResult.OK)
                        break;
                    datas = form.WriteValues();
                    break;
                case 2:		//port 2 baud
                    datas = _df.EditBaudRate(ref data, 1);
                    break;
                case 4:		//inst addr
                    // The address row is the only port row that goes through EditNumber instead of
                    // a baud or list editor.
                    datas = _df.EditNumber("Enter new address", our_addr, 0, 1, PIC_com_stat);
                    break;
                case 5:		//port 3 baud
                    datas = _df.EditBaudRate(ref data, 3);
                    break;
                case 6:		//port 2 cfg
                    list.Add("MMI");
                    list.Add("Modbus Master");
                    list.Add("Yokogawa");
                    list.Add("Modbus Host");
                    order.Add((short)InstrumentPortModes.MMI);
                    order.Add((short)InstrumentPortModes.Modbus);
                    order.Add((short)InstrumentPortModes.Yokogawa);
                    order.Add((short)InstrumentPortModes.DF1_Modbus_master);
                    // Unlike rows 1, 8 and 11, which take the target word from a named member,
                    // this row passes the literal word 4 of data.
                    form = new frmEditList(ref data, 4, -1, 16, list, order);
                    if (form.ShowDialog() != DialogResult.OK)
                        break;
                    datas = form.WriteValues();
                    break;
                case 7:
                    datas = _df.EditBaudRate(ref data, 9);
                    break;
                case 8:		//port 3 mode
                    list.Add("Modbus");
                    list.Add("ADAM");
                    list.Add("BrasaTec Analog Input Board");
                    list.Add("Yokogawa");
                    order.Add((short)InstrumentPortModes.Modbus);
                    order.Add((short)InstrumentPortModes.ADAM);
                    order.Add((short)InstrumentPortModes.BrasaTecAio);
                    order.Add((short)InstrumentPortModes.Yokogawa);
                    // Four labels pair by position with four codes, so the third label stores
                    // InstrumentPortModes.BrasaTecAio.
                    form = new frmEditList(ref data, modeE, -1, 16, list, order);
                    if (form.ShowDialog() != DialogResult.OK)
                        break;
                    datas = form.WriteValues();
                    break;
                case 9:		//PLC type
                    // A new list replaces the empty one built at the top. The five labels pair by
                    // position with the five entries of order.
                    list = new List<string>();
                    list.Add("Micrologix Modbus");
                    list.Add("MCMmodule Modbus");
                    list.Add("DF1 PLC5");
                    list.Add("DF1 Slik");
                    list.Add("Passive");
                    order.Add((short)DF1TypeModes.ML_Modbus);
                    order.Add((short)DF1TypeModes.MCM_Modbus);
                    order.Add((short)DF1TypeModes.DF1_PLC5);
                    order.Add((short)DF1TypeModes.DF1_Slik);
                    order.Add((short)BO_interval);
                    form = new frmEditList(ref data, PLC_type, -1, 16, list, order);
                    if (form.ShowDialog() != DialogResult.OK)
                        break;
                    datas = form.WriteValues();

                    break;
                case 10:		//port 4 baud
                    datas = _df.EditBaudRate(ref data, baudA);
                    break;
                case 11:		//port 4 mode
                    list.Add("Modbus");
                    list.Add("Cal term");
                    list.Add("Televac");
                    order.Add((short)InstrumentPortModes.Modbus);
                    order.Add((short)InstrumentPortModes.Cal_term);
                    order.Add((short)InstrumentPortModes.Televac);
                    form = new frmEditList(ref data, modeA, -1, 16, list, order);
                    if (form.ShowDialog() != DialogResult.OK)
                        break;
                    datas = form.WriteValues();
                    break;
                default:
                    return new List<DataPair>();
            }
            return datas;
        }

        /// <summary>
        /// Opens the slave-instrument dialog for slot idx, whose settings take three consecutive
        /// words from Inst_SU + 3 * idx; slot 2, for example, spans Inst_SU + 6 to Inst_SU + 8. The
        /// three current values are read from data and passed alongside the base address.
        /// </summary>
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            // Returned unchanged when the dialog is not closed with OK.
            List<DataPair> dp = new List<DataPair>();
            List<string> pct_list = new List<string>();

            // The first two choices are always present and the rest follow in a fixed order.
            pct_list.Add("Slave 1");
            pct_list.Add("Slave 2");
            // RS-232 is only offered when the PIC_mode word equals the DF1/Modbus master code.
            // When it is added, every later entry sits one position further down the list.
            if (data[(int)SysAddrs.PIC_mode] == (int)PICPortModes.DF1_Modbus_master)
                pct_list.Add("RS-232");
            pct_list.Add("IP Address 1@10");
            pct_list.Add("IP Address 2@11");
            pct_list.Add("IP Address 3@12");
            pct_list.Add("IP Address 4@13");
            pct_list.Add("Passive@-1");
            pct_list.Add("Slave 3/RS-232");
            // The base address and the three values use the same Inst_SU + 3 * idx arithmetic, so
            // the dialog edits the slot whose values it shows.
            frmEditSlaveInstrumentSetup form = new frmEditSlaveInstrumentSetup(ref data, Inst_SU + 3 * idx, frmEditSlaveInstrumentSetup.InstrumentType.all, pct_list, MY_ID,
                data[Inst_SU + 3 * idx], data[Inst_SU + 3 * idx + 1], data[Inst_SU + 3 * idx + 2]);
           

            if (form.ShowDialog() == DialogResult.OK)
                return form.WriteValues();
            else
                return dp;
            
        }

        #endregion

        #region zone editing functions

        /// <summary>
        /// Rows 0 to 2 edit the atmosphere zone of entry sub_idx and rows 3 to 5 the temperature
        /// zone. Source and zone-number words come in pairs on a stride of 3, while default offsets
        /// use a stride of 1. For sub_idx 2 the atmosphere rows use words 25278, 25279 and 25303,
        /// and the temperature rows use 25263, 25264 and 25298.
        /// </summary>
        private List<DataPair> EditZoneAssignment(int idx, ref short[] data, int sub_idx)
        {
            List<DataPair> dps = new List<DataPair>();
            List<string> lstItems = new List<string>();
            frmEditList editForm;
            switch (idx)
            {
                case 0:
                    // The source list has 28 entries, three loops then 25 instruments, so list
                    // position 3 is Instrument 1 and position 27 is Instrument 25.
                    lstItems.Add("Loop 1");
                    lstItems.Add("Loop 2");
                    lstItems.Add("Loop 3");
                    for (int i = 0; i < 25; i++)
                        lstItems.Add("Instrument " + (i + 1).ToString());
                    // No order list is passed here, unlike the port rows.
                    editForm = new frmEditList(ref data, 25272 + sub_idx * 3,
                        -1, 16, lstItems);

                    if (editForm.ShowDialog() == DialogResult.OK)
                        dps = editForm.WriteValues();
                    break;
                case 1:
                    // The zone number allows 0 to 5, while the default offset on row 2 accepts
                    // ±32000.
                    dps = _df.EditNumber("Enter atm zone number", 25273 + sub_idx * 3, 0, 0, 5);
                    break;
                case 2:
                    dps = _df.EditNumber("Enter default atm zone offset", 25301 + sub_idx, 0, -32000, 32000);
                    break;
                case 3:
                    // Rebuilds the same 28-entry list as row 0, because only one case runs per
                    // call.
                    lstItems.Add("Loop 1");
                    lstItems.Add("Loop 2");
                    lstItems.Add("Loop 3");
                    for (int i = 0; i < 25; i++)
                        lstItems.Add("Instrument " + (i + 1).ToString());
                    editForm = new frmEditList(ref data, 25257 + sub_idx * 3,
                        -1, 16, lstItems);
                    if (editForm.ShowDialog() == DialogResult.OK)
                        dps = editForm.WriteValues();
                    break;
                case 4:
                    dps = _df.EditNumber("Enter temp zone number", 25258 + sub_idx * 3, 0, 0, 5);
                    break;
                case 5:
                    dps = _df.EditNumber("Enter default temp zone offset", 25296 + sub_idx, 0, -32000, 32000);
                    break;
                default:
                    return new List<DataPair>();
            }
            return dps;
        }

        #endregion

        #region furnace setup editing functions

        /// <summary>
        /// The row layout depends on the process mode in data[PVT_mode], with one switch for
        /// cascade, one for multi-loop and one for every other mode. Rows 0 to 8 mean the same in
        /// all three, but later rows diverge: hold time is row 14 in cascade, 11 in multi-loop and
        /// 10 otherwise. Row 0 edits PVT_mode itself, so once that word changes, later calls take a
        /// different branch.
        /// </summary>
        private List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            List<DataPair> dps = new List<DataPair>();
            List<string> lstItems = new List<string>();
            List<short> order = new List<short>();
            int i;
            // The raw word is cast to DPVTType. Any value other than cascade or multiloop,
            // including values with no enum name, uses the default layout.
            switch ((DPVTType)data[(int)SysAddrs.PVT_mode])
            {
                case DPVTType.cascade:
                    switch (idx)
                    {
                        case 0:
                            // Nine labels pair by position with the nine DPVTType codes added
                            // below. The menu shows the modes in this sequence whatever their
                            // numeric values.
                            lstItems.Add("% Carbon");
                            lstItems.Add("Dew Point");
                            lstItems.Add("Millivolts");
                            lstItems.Add("Multi-loop");
                            lstItems.Add("% Carbon + Dual Temp");
                            lstItems.Add("Cascade");
                            lstItems.Add("% Carbon + Redundant TC");
                            lstItems.Add("Dew Point + Redundant TC");
                            lstItems.Add("Millivolts + Redundant TC");

                            order.Add((short)DPVTType.carbon);
                            order.Add((short)DPVTType.dew_pt);
                            order.Add((short)DPVTType.mV);
                            order.Add((short)DPVTType.multiloop);
                            order.Add((short)DPVTType.carbon_dtc);
                            order.Add((short)DPVTType.cascade);
                            order.Add((short)DPVTType.carbon_rtc);
                            order.Add((short)DPVTType.dew_pt_rtc);
                            order.Add((short)DPVTType.mV_rtc);
                            dps = _df.EditList(ref data, (int)SysAddrs.PVT_mode, lstItems, order, -1);
                            break;
                        case 1:
                            // The °F/°C toggle passes the member degree as the word to edit. Rows
                            // 6 to 8 use the same member as a count.
                            dps = _df.ToggleEdit(ref data, degree, "°F", "°C", 0);
                            break;
                        case 2:
                            // Rows 2 to 5 each start from a different LoopControllerIndexAddrs
                            // base and pass 25 as the last argument. Row 4 uses the event variant
                            // of the editor.
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.A1Idx, 25);
                            break;
                        case 3:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.T1Idx, 25);
                            break;
                        case 4:
                            dps = _df.EditLCEventInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.E1Idx, 25);
                            break;
                        case 5:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.R1Idx, 25);
                            break;
                        case 6:
                            // Rows 6, 7 and 8 all edit word 25255 and differ only in the last two
                            // arguments, 0/4, 4/4 and 8/4, so each works on a different four-wide
                            // field of that one word. The choices are the numbers 0 to degree − 1.
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 0, 4);
                            break;
                        case 7:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 4, 4);
                            break;
                        case 8:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 8, 4);
                            break;
                        case 9:
                            // Date and time use the overload that takes a DateTime, seeded with
                            // the PC's current local time, at the tm_year address.
                            dps = _df.EditNumber("Enter new Date and Time", (int)tm_year, DateTime.Now);
                            break;
                        case 10:
                            // Rows 10 and 11 toggle the same MMI_window_update word with last
                            // arguments 0 and 1. They exist only in the cascade layout.
                            dps = _df.ToggleEdit(ref data, (int)(SysAddrs.MMI_window_update), "disabled", "enabled", 0);
                            break;
                        case 11:
                            dps = _df.ToggleEdit(ref data, (int)(SysAddrs.MMI_window_update), "disabled", "enabled", 1);
                            break;
                        case 12:
                            // Rows 12 and 13 bound the cascade range words to −300 to 10000. They
                            // also exist only in cascade.
                            dps = _df.EditNumber("Enter Cascade lower range EOPV", CC_LR_end, 0, -300, 10000);
                            break;
                        case 13:
                            dps = _df.EditNumber("Enter Cascade upper range EOPV", CC_UR_end, 0, -300, 10000);
                            break;
                        case 14:
                            dps = _df.EditNumber("Enter new hold time (min)", (int)DPTimeAddrs.hold, 0, 10000);
                            break;
                        case 15:
                            dps = _df.EditNumber("enter new dev alarm delay (min)", (int)DPTimeAddrs.dev_alm_dly, 0, 10000);
                            break;
                        case 16:
                            // Text rows return at once instead of breaking, which gives the same
                            // result as the final return. Each passes 20 as the last argument to
                            // EditText.
                            return _df.EditText("Enter new furnace name", PVT_name, 20);
                        case 17:
                            return _df.EditText("Enter new PV1 name", PV1_name, 20);
                        case 18:
                            return _df.EditText("Enter new PV2 name", PV2_name, 20);
                        case 19:
                            return _df.EditText("Enter new PV3 name", PV3_name, 20);
                        case 20:
                            // Toggles word 25338 between no and yes with last argument 0. The same
                            // word appears at row 17 in multi-loop and row 16 in the default
                            // layout.
                            dps = _df.ToggleEdit(ref data, 25338, "no", "yes", 0);
                            break;
                        case 21:
                            lstItems = new List<string>();
                            lstItems.Add("On recipe opcode");

                            // The trigger list has 32 entries: position 0 is the recipe opcode and
                            // positions 1 to 31 are Input 1 to Input 31.
                            for (i = 1; i < 32; i++)
                                lstItems.Add("Input " + i.ToString());
                            // Uses a 0/16 field of rcp_bit_ofst, so the field spans the whole
                            // word.
                            return _df.EditList(ref data, (int)SysAddrs.rcp_bit_ofst, lstItems, 0, 16);
                        case 22:
                            dps = _df.EditNumber("Enter number of slave event boards",
                                SM_num_brds, 0, 4);
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;

                // The multi-loop layout drops the cascade-only rows (MMI update and cascade range)
                // and adds a loop display choice at row 9. From the date row on, every row sits
                // one place later than in the default layout.
                case DPVTType.multiloop:
                    switch (idx)
                    {
                        case 0:
                            lstItems.Add("% Carbon");
                            lstItems.Add("Dew Point");
                            lstItems.Add("Millivolts");
                            lstItems.Add("Multi-loop");
                            lstItems.Add("% Carbon + Dual Temp");
                            lstItems.Add("Cascade");
                            lstItems.Add("% Carbon + Redundant TC");
                            lstItems.Add("Dew Point + Redundant TC");
                            lstItems.Add("Millivolts + Redundant TC");

                            order.Add((short)DPVTType.carbon);
                            order.Add((short)DPVTType.dew_pt);
                            order.Add((short)DPVTType.mV);
                            order.Add((short)DPVTType.multiloop);
                            order.Add((short)DPVTType.carbon_dtc);
                            order.Add((short)DPVTType.cascade);
                            order.Add((short)DPVTType.carbon_rtc);
                            order.Add((short)DPVTType.dew_pt_rtc);
                            order.Add((short)DPVTType.mV_rtc);
                            dps = _df.EditList(ref data, (int)SysAddrs.PVT_mode, lstItems, order, -1);
                            break;
                        case 1:
                            dps = _df.ToggleEdit(ref data, degree, "°F", "°C", 0);
                            break;
                        case 2:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.A1Idx, 25);
                            break;
                        case 3:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.T1Idx, 25);
                            break;
                        case 4:
                            dps = _df.EditLCEventInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.E1Idx, 25);
                            break;
                        case 5:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.R1Idx, 25);
                            break;
                        case 6:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 0, 4);
                            break;
                        case 7:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 4, 4);
                            break;
                        case 8:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 8, 4);
                            break;
                        case 9:
                            // The eight labels count every combination of loops 1 to 3 in binary
                            // with LP 1 as the lowest bit: 3 is LP 1 and LP 2, and 6 is LP 2 and
                            // LP 3.
                            lstItems.Add("No display");
                            lstItems.Add("LP 1");
                            lstItems.Add("LP 2");
                            lstItems.Add("LP 1, LP 2");
                            lstItems.Add("LP 3");
                            lstItems.Add("LP 1, LP 3");
                            lstItems.Add("LP 2, LP 3");
                            lstItems.Add("LP 1, LP 2, LP 3");

                            // Word 13 is a literal address. The arguments 8 and 3 select a
                            // three-wide field, which holds exactly the eight combinations listed.
                            dps = _df.EditList(ref data, 13, lstItems, 8, 3);
                            break;
                        case 10:
                            dps = _df.EditNumber("Enter new Date and Time", (int)tm_year, DateTime.Now);
                            break;
                        case 11:
                            dps = _df.EditNumber("Enter new hold time (min)", (int)DPTimeAddrs.hold, 0, 10000);
                            break;
                        case 12:
                            dps = _df.EditNumber("enter new dev alarm delay (min)", (int)DPTimeAddrs.dev_alm_dly, 0, 10000);
                            break;
                        case 13:
                            return _df.EditText("Enter new furnace name", PVT_name, 20);
                        case 14:
                            return _df.EditText("Enter new PV1 name", PV1_name, 20);
                        case 15:
                            return _df.EditText("Enter new PV2 name", PV2_name, 20);
                        case 16:
                            return _df.EditText("Enter new PV3 name", PV3_name, 20);
                        case 17:
                            dps = _df.ToggleEdit(ref data, 25338, "no", "yes", 0);
                            break;
                        case 18:
                            lstItems = new List<string>();
                            lstItems.Add("On recipe opcode");

                            for (i = 1; i < 32; i++)
                                lstItems.Add("Input " + i.ToString());
                            return _df.EditList(ref data, (int)SysAddrs.rcp_bit_ofst, lstItems, 0, 16);
                        case 19:
                            dps = _df.EditNumber("Enter number of slave event boards",
                                SM_num_brds, 0, 4);
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;

                // Every other mode, such as carbon, dew point and millivolts with their variants,
                // lands here. This layout has no cascade or loop-display rows but adds row 18 for
                // a fourth field of word 25255 and row 19 for the Dig_IN_usage toggle.
                default:
                    switch (idx)
                    {
                        case 0:
                            lstItems.Add("% Carbon");
                            lstItems.Add("Dew Point");
                            lstItems.Add("Millivolts");
                            lstItems.Add("Multi-loop");
                            lstItems.Add("% Carbon + Dual Temp");
                            lstItems.Add("Cascade");
                            lstItems.Add("% Carbon + Redundant TC");
                            lstItems.Add("Dew Point + Redundant TC");
                            lstItems.Add("Millivolts + Redundant TC");

                            order.Add((short)DPVTType.carbon);
                            order.Add((short)DPVTType.dew_pt);
                            order.Add((short)DPVTType.mV);
                            order.Add((short)DPVTType.multiloop);
                            order.Add((short)DPVTType.carbon_dtc);
                            order.Add((short)DPVTType.cascade);
                            order.Add((short)DPVTType.carbon_rtc);
                            order.Add((short)DPVTType.dew_pt_rtc);
                            order.Add((short)DPVTType.mV_rtc);
                            dps = _df.EditList(ref data, (int)SysAddrs.PVT_mode, lstItems, order, -1);
                            break;
                        case 1:
                            dps = _df.ToggleEdit(ref data, degree, "°F", "°C", 0);
                            break;
                        case 2:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.A1Idx, 25);
                            break;
                        case 3:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.T1Idx, 25);
                            break;
                        case 4:
                            dps = _df.EditLCEventInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.E1Idx, 25);
                            break;
                        case 5:
                            dps = _df.EditLCInstrumentAssignments(ref data, (int)LoopControllerIndexAddrs.R1Idx, 25);
                            break;
                        case 6:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 0, 4);
                            break;
                        case 7:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 4, 4);
                            break;
                        case 8:
                            for (i = 0; i < degree; i++)
                                lstItems.Add(i.ToString());
                            dps = _df.EditList(ref data, 25255, lstItems, 8, 4);
                            break;
                        case 9:
                            dps = _df.EditNumber("Enter new Date and Time", (int)tm_year, DateTime.Now);
                            break;
                        case 10:
                            dps = _df.EditNumber("Enter new hold time (min)", (int)DPTimeAddrs.hold, 0, 10000);
                            break;
                        case 11:
                            dps = _df.EditNumber("enter new dev alarm delay (min)", (int)DPTimeAddrs.dev_alm_dly, 0, 10000);
                            break;
                        case 12:
                            return _df.EditText("Enter new furnace name", PVT_name, 20);
                        case 13:
                            return _df.EditText("Enter new PV1 name", PV1_name, 20);
                        case 14:
                            return _df.EditText("Enter new PV2 name", PV2_name, 20);
                        case 15:
                            return _df.EditText("Enter new PV3 name", PV3_name, 20);
                        case 16:
                            dps = _df.ToggleEdit(ref data, 25338, "no", "yes", 0);
                            break;
                        case 17:
                            lstItems = new List<string>();
                            lstItems.Add("On recipe opcode");

                            for (i = 1; i < 32; i++)
                                lstItems.Add("Input " + i.ToString());
                            return _df.EditList(ref data, (int)SysAddrs.rcp_bit_ofst, lstItems, -1, 16);
                        case 18:
                            // The list starts with none and then Input 1 to Input degree − 1, so
                            // it has degree entries like rows 6 to 8. It edits the 12/4 field,
                            // next to the 0, 4 and 8 fields of word 25255.
                            lstItems.Add("none");
                            for (i = 1; i < degree; i++)
                                lstItems.Add("Input " + i.ToString());

                            dps = _df.EditList(ref data, 25255, lstItems, 12, 4);
                            break;
                        case 19:
                            // Toggles the Dig_IN_usage word with last argument 1 between the two
                            // event-timing labels.
                            dps = _df.ToggleEdit(ref data, Dig_IN_usage, "Event 1 active to event 2 active", "Event 2 active time", 1);
                            break;
                        case 20:
                            dps = _df.EditNumber("Enter number of slave event boards",
                                SM_num_brds, 0, 4);
                            break;
                        default:
                            return new List<DataPair>();
                    }
                    break;
            }


            return dps;
        }

        #endregion
        #region wait limit editing functions

        /// <summary>
        /// Row 0 edits the LP2 wait limit and row 1 edits LP1. Any other row returns an empty list.
        /// </summary>
        private List<DataPair> EditWaitLimits(int idx, ref short[] data)
        {
            List<DataPair> lstPairs = new List<DataPair>();
            switch (idx)
            {
                case 0:
                    // LP2 passes 0 in the decimal slot (where EditInputSetup passes the channel's
                    // Dec_pt value) and allows 0 up to the member Inst_calc.
                    lstPairs = _df.EditNumber("Enter new LP2 wait limit", (int)DPTimeAddrs.H_LP2_Intgrl, 0, 0, Inst_calc);
                    break;
                case 1:
                    // The LP1 format depends on the stored process mode, so it changes after
                    // PVT_mode is edited.
                    switch ((DPVTType)data[(int)SysAddrs.PVT_mode])
                    {
                        case DPVTType.carbon:
                        case DPVTType.carbon_dtc:
                        case DPVTType.carbon_rtc:
                            // The three carbon modes pass 2 in the decimal slot and use
                            // Alarm2_setpt as the upper bound. Every other mode uses the same
                            // format as row 0.
                            lstPairs = _df.EditNumber("Enter new LP1 wait limit", (int)DPTimeAddrs.H_LP1_Intgrl, 2, 0, Alarm2_setpt);
                            break;
                        default:
                            lstPairs = _df.EditNumber("Enter new LP1 wait limit", (int)DPTimeAddrs.H_LP1_Intgrl, 0, 0, Inst_calc);
                            break;
                    }
                    break;
                default:
                    return new List<DataPair>();
            }
            return lstPairs;
        }

        #endregion

        #region alarm setup editing functions

        /// <summary>
        /// When sub_idx equals InputTypeIndex.DP, the rows edit the TC check block instead of an
        /// alarm. Any other sub_idx selects alarm sub_idx, whose type, setpoint and hysteresis
        /// words sit three apart per alarm while its ON delay words sit one apart.
        /// </summary>
        private List<DataPair> EditAlarmSetup(int idx, ref short[] data, int sub_idx)
        {
            int type;
            // Each branch returns straight from its switch. A row the branch doesn't handle gives
            // an empty list.
            if (sub_idx == (int)InputTypeIndex.DP)
            {
                switch (idx)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Rows 0 to 2 all go to EditTCCheck on the same TC_CK_SRC word, with the
                        // row number passed through to select the source.
                        return _df.EditTCCheck(ref data, TC_CK_SRC, idx);
                    case 3:
                        // Rows 3 to 5 edit the tolerance band and the source 2 and 3 offsets, each
                        // limited to ±9999.
                        return _df.EditNumber("Enter new tolerance band", TC_CK_BND, 0, -9999, 9999);
                    case 4:
                        return _df.EditNumber("Enter new source 2 offset", TC_CK_OFF2, 0, -9999, 9999);
                    case 5:
                        return _df.EditNumber("Enter new source 3 offset", TC_CK_OFF3, 0, -9999, 9999);
                    default:
                        return new List<DataPair>();
                }
            }
            else
            {
                switch (idx)
                {
                    case 0:		//set point
                        // The mask 120 keeps bits 3 to 6 of the type word, and dividing by 8
                        // shifts them down. A word of 0x2B becomes 0x28 after masking, giving type
                        // 5. AlarmDP turns that type into the decimal slot for the setpoint.
                        type = (data[Alarm1_type + 3 * sub_idx] & 120) / 8;
                        return _df.EditNumber("Enter new alarm setpoint",
                            (int)Alarm1_setpt + 3 * sub_idx, AlarmDP(type, ref data), -9999, 9999);

                    case 1:		//type
                        // The flag is true only when the mode word is greater than COF_use_tbl. It
                        // is worked out from the current data on each call.
                        return _df.EditAlarmTypes(ref data, (int)Alarm1_type + 3 * sub_idx, (data[(int)SysAddrs.mode] > COF_use_tbl));

                    case 2:		//hyst
                        return _df.EditNumber("Enter new alarm hysteresis",
                            (int)Alarm1_hys + 3 * sub_idx, 0, 9999);

                    case 3:		//enable
                        // Enable is a toggle on the same type word with last argument 8, separate
                        // from the type bits read by row 0.
                        return _df.ToggleEdit(ref data, Alarm1_type + 3 * sub_idx, "disabled", "enabled", 8);

                    case 4:		//alarm delay
                        // The ON delay uses a stride of 1: alarm sub_idx 1 has its delay at
                        // Alarm1_ON_dly + 1 but its setpoint at Alarm1_setpt + 3.
                        return _df.EditNumber("Enter new alarm ON delay",
                            Alarm1_ON_dly + sub_idx, 0, 9999);

                    case 5:     //alarm inhibit 1
                        // Rows 5, 6 and 8 all edit yes/no flags of the same type word, told apart
                        // only by the third argument. Row 7 edits the inhibit bits of that word
                        // through a dedicated editor.
                        return _df.EditYesNo(ref data, (int)Alarm1_type + 3 * sub_idx, (int)AlarmType.Inhibit1);

                    case 6:		//alarm inhibit 2
                        return _df.EditYesNo(ref data, (int)Alarm1_type + 3 * sub_idx, modeE);

                    case 7:		//alarm inhibit bits
                        return _df.EditAlarmInhibits(ref data, (int)Alarm1_type + 3 * sub_idx);

                    case 8:		//hi limits
                        return _df.EditYesNo(ref data, Alarm1_type+3*sub_idx, (int)AlarmType.Hi_limit);
                    default:
                        return new List<DataPair>();
                }
            }
        }

        #endregion

        #region RELAY EDIT FUNCTIONS

        /// <summary>
        /// Relay assignment uses its own dialog, given the relay index and the Relay1_assign base.
        /// It is read back with WriteData, and a dialog closed without OK returns an empty list.
        /// </summary>
        private List<DataPair> EditRelayAssignment(int idx, ref short[] data)
        {
            frmRelaySelect form = new frmRelaySelect(ref data, MY_ID, idx, (int)Relay1_assign);

            if (form.ShowDialog() == DialogResult.OK)
                return form.WriteData();
            else
                return new List<DataPair>();
        }
        private List<DataPair> EditRelaySetpoints(int idx, ref short[] data)
        {
            // Relay setpoints take one word per relay from RLY_SPA_IN1_ON, across the full signed
            // 16-bit range.
            return _df.EditNumber("Edit new relay setpoint", RLY_SPA_IN1_ON + idx, 0, -32768, 32767);
        }

        #endregion

        #region input setup editing functions

        /// <summary>
        /// Channel sub_idx is located three ways. Type, filter, scale and decimal words use the
        /// stride INChannelAddrs.Offset. Offset, direction and high-limit words use a stride of 1.
        /// Trip-point words use InputBoardTripStatusIndex.Size. For sub_idx 2, the type is at Type
        /// + 2 × Offset but the input offset is at IN1_OFFSET + 2.
        /// </summary>
        private List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
        {
            int offset = (int)INChannelAddrs.Offset * sub_idx;
            List<string> lstTritem;

            // Read once per call and passed to every scaled value. After row 4 changes it, rows 2,
            // 3, 6 to 8, 10, 11, 13 and 14 pick up the new position on their next call.
            short dec_point = data[(int)INChannelAddrs.Dec_pt + offset];

            switch (idx)
            {
                case 0:	//input type
                    // Input type is edited through a dedicated editor at the channel's Type word.
                    return _df.EditInputTypes(ref data, (int)INChannelAddrs.Type + offset);

                case 1:	//filter time
                    return _df.EditNumber("Set new filter time",
                        (int)AD1_fil_time + offset, 0, 0, 32767);

                case 2:	//input init
                    return _df.EditNumber("Set new init scale",
                        (int)IN1_Init_scale + offset, dec_point, -32768, 32767);

                case 3:	//input full
                    return _df.EditNumber("Set new full scale",
                        (int)INChannelAddrs.Full + offset, dec_point, -32768, 32767);

                case 4:	//decimal point location
                    // The decimal position is limited to 0 to 4 and is itself edited with no
                    // decimals.
                    return _df.EditNumber("Set decimal point location",
                        (int)INChannelAddrs.Dec_pt + offset, 0, 0, 4);

                case 5:	//scale direction
                    lstTritem = new List<string>();
                    lstTritem.Add("up scale");
                    lstTritem.Add("down scale");
                    lstTritem.Add("one trip point");
                    lstTritem.Add("two trip points");
                    // Four direction choices sit in a 0/2 field of this channel's open_TC1 word.
                    // Rows 9 and 12 toggle that same word with last arguments 8 and 9, one per
                    // trip point.
                    return _df.EditList(ref data, (int)open_TC1 + sub_idx, lstTritem, 0, 2);

                case 6:	//input offset
                    return _df.EditNumber("Set input offset",
                        (int)IN1_OFFSET + sub_idx, dec_point, -5000, 5000);

                case 7:	//TP1 setpoint
                    // Trip point 1 and 2 setpoints and force values share a stride of
                    // InputBoardTripStatusIndex.Size per channel, each at its own base.
                    return _df.EditNumber("Set Trip Point 1 Setpoint",
                        (int)IN1_TP1_SP + sub_idx * (int)InputBoardTripStatusIndex.Size, dec_point, -32768, 32768);

                case 8:	//TP1 force value
                    return _df.EditNumber("Set Trip Point 1 Force Value",
                        (int)IN1_TP1_FV + sub_idx * (int)InputBoardTripStatusIndex.Size, dec_point, -32768, 32768);

                case 9:		//direction
                    return _df.ToggleEdit(ref data, (int)open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 8);

                case 10:	//TP2 setpoint
                    return _df.EditNumber("Set Trip Point 2 Setpoint",
                        (int)IN1_TP2_SP + sub_idx * (int)InputBoardTripStatusIndex.Size, dec_point, -32768, 32768);

                case 11:	//TP2 force value
                    return _df.EditNumber("Set Trip Point 2 Force Value",
                        (int)IN1_TP2_FV + sub_idx * (int)InputBoardTripStatusIndex.Size, dec_point, -32768, 32768);

                case 12:	//direction
                    return _df.ToggleEdit(ref data, (int)open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 9);

                case 13:	//Hi-limit setpoint
                    // The high-limit setpoint and hysteresis use the channel's decimal position,
                    // so they display in the same units as the scaled input.
                    return _df.EditNumber("Set High Input Limit Setpoint",
                        (int)INChannelAddrs.Hi_sp + sub_idx, dec_point, -32768, 32768);

                case 14:	//Hi-limit hysteresis
                    return _df.EditNumber("Set High Input Limit Hysteresis",
                        (int)INChannelAddrs.Hi_hys + sub_idx, dec_point, -32768, 32768);

                case 15:	//Linear conversion enable
                    return _df.EditYesNo(ref data, (int)INChannelAddrs.Type+offset, our_addr);

                default:
                    return new List<DataPair>();
            }
        }
        #endregion

        #region output setup editing functions

        /// <summary>
        /// Outputs are three words apart, but from the third output on, the block is displaced by
        /// Setpoint: sub_idx 1 gives offset 3, and sub_idx 2 gives 6 + Setpoint. The same offset is
        /// added to DAC1_assign, AOut1_off and AOut1_rng, so all rows of one output move together.
        /// </summary>
        private List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
        {
            int offset = sub_idx * 3;
            if (sub_idx > 1)
                offset += Setpoint;

            switch (idx)
            {
                case 0: //output type
                    // The output type editor also receives MY_ID.
                    return _df.EditOutputTypes(ref data, offset + DAC1_assign, MY_ID);

                case 1://retransmit offset
                    return _df.EditNumber("Set output offset",
                        (int)AOut1_off + offset, 0, -32768, 32767);

                case 2: //retransmit range
                    return _df.EditNumber("Set output range",
                        (int)AOut1_rng + offset, 0, -32768, 32767);

                case 3://range selection
                    // The range toggle sits on the same DAC1_assign word as the output type, with
                    // degree passed as the last argument.
                    return _df.ToggleEdit(ref data, DAC1_assign + offset, "4 - 20 mA", "0 - 20 mA", degree);

                default:
                    return new List<DataPair>();
            }
        }

        #endregion

        #region passcode editing functions

        /// <summary>
        /// Rows 0 to 3 are passcodes. The two level passcodes take any 16-bit value, and the two
        /// web passcodes are limited to 0 to 9999. Row 4 toggles WEB_CH_enable between 0 and 1.
        /// </summary>
        private List<DataPair> EditPasscode(int idx, ref short[] data)
        {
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
                    return _df.ToggleEdit(ref data, WEB_CH_enable, "0", "1");

                case 5:
                    // Rows 5 to 8 toggle the same Alarm_polarity word with last arguments 0 to 3,
                    // each between normally open and normally closed.
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 0);

                case 6:
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 1);

                case 7:
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 2);

                case 8:
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 3);

                default:
                    return new List<DataPair>();
            }
        }

        #endregion

        #region ENET_EDIT_SETUP

        /// <summary>
        /// Gathers twelve words for the dialog in a fixed order: address, mask and gateway. Each
        /// starts with its own member word, followed by its low, high and highest ENET words.
        /// </summary>
        private List<DataPair> EditIPAddress(int idx, ref short[] data)
        {
            List<short> enetData = new List<short>();
            frmEditIP form = null;
            
            enetData = new List<short>();
            // The list holds short values read at this moment, so it reflects data as it was when
            // the dialog opened.
            enetData.Add(data[IP_addr]);
            enetData.Add(data[(int)ENET.ip_addr_lw]);
            enetData.Add(data[(int)ENET.ip_addr_hgh]);
            enetData.Add(data[(int)ENET.ip_addr_hghst]);
            enetData.Add(data[IP_mask]);
            enetData.Add(data[(int)ENET.ip_mask_lw]);
            enetData.Add(data[(int)ENET.ip_mask_hgh]);
            enetData.Add(data[(int)ENET.ip_mask_hghst]);
            enetData.Add(data[IP_gate]);
            enetData.Add(data[(int)ENET.ip_gate_lw]);
            enetData.Add(data[(int)ENET.ip_gate_hgh]);
            enetData.Add(data[(int)ENET.ip_gate_hghst]);
            // The dialog gets the twelve values and IP_addr.
            form = new frmEditIP(enetData, IP_addr);
            form.ShowDialog();
            return new List<DataPair>();
        }

        #endregion

        #region redundant TC editing functions

        /// <summary>
        /// Row 2 can only be edited when the TC mode word holds the manual value; otherwise it
        /// returns an empty list. Rows outside 0 to 3 also return an empty list, because lstPairs
        /// is never replaced.
        /// </summary>
        private List<DataPair> EditRedundantTCSetup(int idx, ref short[] data)
        {
            List<DataPair> lstPairs = new List<DataPair>();
            List<string> lstTritems = new List<string>();
            switch (idx)
            {
                case 0:	//band
                    // The band runs from −4000 up to the member Inst_calc. The delay on row 1 runs
                    // from 0 to 32000 minutes.
                    lstPairs = _df.EditNumber("Enter new band", (int)TCR_band, 0, -4000, Inst_calc);
                    break;

                case 1:	//delay
                    lstPairs = _df.EditNumber("Enter new delay, in minutes", (int)TCR_delay, 0, 0, 32000);
                    break;

                case 2:	//TC selection
                    // Compares against RedundantTCModeAddrs.manual. The mode list on row 3 runs
                    // highest, lowest, manual.
                    if (data[(int)TCR_TCS_mode] == (int)RedundantTCModeAddrs.manual)
                    {
                        lstTritems = new List<string>();
                        lstTritems.Add("TC 1");
                        lstTritems.Add("TC 2");
                        lstPairs = _df.EditList(ref data, (int)TCR_TC_sel, lstTritems, -1);
                    }
                    else
                        return new List<DataPair>();
                    break;

                case 3:	//TC mode
                    lstTritems = new List<string>();
                    lstTritems.Add("highest");
                    lstTritems.Add("lowest");
                    lstTritems.Add("manual");
                    lstPairs = _df.EditList(ref data, (int)TCR_TCS_mode, lstTritems, -1);
                    break;
            }
            return lstPairs;
        }

        #endregion

        #region event editing

        /// <summary>
        /// Rows 0 to 4 are single numbers. Every row from 5 on edits one pair of flags: idx − 5 is
        /// passed as the position into both word 25317 (inactive/active) and word 25318
        /// (closed/open). Row 7, for example, edits position 2 of each, with a width of 1.
        /// </summary>
        private List<DataPair> EditEventControl(int idx, ref short[] data)
        {
            List<string> lstTritems, lstQuaditems;
            switch (idx)
            {
                case 0:
                    // The hold instrument number is limited to 0 to 25, and the PV limits on rows
                    // 1 and 2 run from 0 up to Inst_calc.
                    return _df.EditNumber("Enter hold instrument number", 25319, 0, 0, 25);
                case 1:
                    return _df.EditNumber("Enter minimum PV", 25320, 0, 0, Inst_calc);
                case 2:
                    return _df.EditNumber("Enter maximum PV", 25321, 0, 0, Inst_calc);
                case 3:
                    // The run and reset event numbers accept −1 up to degree.
                    return _df.EditNumber("Enter event for program run", 25323, 0, -1, degree);
                case 4:
                    return _df.EditNumber("Enter event for program reset", 25324, 0, -1, degree);
                default:
                    lstTritems = new List<string>();
                    lstQuaditems = new List<string>();
                    lstTritems.Add("inactive");
                    lstTritems.Add("active");
                    lstQuaditems.Add("closed");
                    lstQuaditems.Add("open");
                    return _df.EditDoubleList(ref data, 25317, lstTritems, 25318, lstQuaditems,
                        idx - 5, 1, idx - 5, 1,false);
            }
        }

        #endregion

        #region menu editing functions

        /// <summary>
        /// Each word from Adav_security holds eight menu entries of two positions each. idx / 8
        /// picks the word and (idx % 8) * 2 the position, so menu 11 is position 6 of Adav_security
        /// + 1. Two positions hold the three levels listed.
        /// </summary>
        private List<DataPair> EditMenuSecurity(int idx, ref short[] data)
        {
            List<string> lstItems = new List<string>();
            lstItems.Add("operator");
            lstItems.Add("supervisor");
            lstItems.Add("administrator");
            return _df.EditList(ref data, (int)Adav_security + idx / 8, lstItems, (idx % 8) * 2, 2);
        }

        #endregion

        #region curve editing functions

        /// <summary>
        /// Each curve block is sub_idx times AOut1_off words from Curve_Data. Row 0 toggles the
        /// block's first word between none and linear. Each later row edits point idx at Curve_Data
        /// + offsetA + idx within 0 to 32000, with an empty prompt.
        /// </summary>
        private List<DataPair> EditCurveEntry(int idx, ref short[] data, int sub_idx)
        {
            int offsetA = sub_idx * AOut1_off;
            if (idx == 0)
                return _df.ToggleEdit(ref data, Curve_Data + offsetA, "none", "linear");
            else
                return _df.EditNumber("", Curve_Data + offsetA + idx, 0, 0, 32000);
        }

        #endregion
        #region alternative PID editing functions

        /// <summary>
        /// Each alternate PID set takes six consecutive words from PID_data, one per row: band,
        /// reset, rate, integral preset, high limit and low limit. Set sub_idx 2 starts at PID_data
        /// + 12.
        /// </summary>
        private List<DataPair> EditAlternatePID(int idx, ref short[] data, int sub_idx)
        {
            int offsetA = sub_idx * 6;
            switch (idx)
            {
                case 0:
                    // The band passes 1 in the decimal slot, and reset and rate pass 2. The preset
                    // and the two limits pass none and are bounded to ±100.
                    return _df.EditNumber("Enter new proportional band", PID_data + offsetA, 1, -1, Web_port_flag4);

                case 1:
                    return _df.EditNumber("Enter new reset", PID_data + offsetA + 1, 2, 0, modeE);

                case 2:
                    return _df.EditNumber("Enter new rate", PID_data + offsetA + 2, 2, 0, modeE);

                case 3:
                    return _df.EditNumber("Enter new integral preset", PID_data + offsetA + 3, 0, -100, 100);

                case 4:
                    return _df.EditNumber("Enter new high limit", PID_data + offsetA + 4, 0, -100, 100);

                case 5:
                    return _df.EditNumber("Enter new low limit", PID_data + offsetA + 5, 0, -100, 100);

                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Rows come in three blocks of BrasaTecAIInputs: input types, then correction curves, then
        /// scale direction; with eight inputs row 10 is the curve of input 2.
        /// </summary>
        private List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
        {
            // A negative row returns an empty list.
            if (idx > -1)
            {
                // All three blocks resolve to the same word per input, sub_idx × BrasaTecAIInputs
                // + input + AIB_IN_type1, and differ only in the editor they open. With eight
                // inputs, board 1, row 18 is the third block's input 2, at AIB_IN_type1 + 10.
                if (idx < BrasaTecAIInputs)
                    return _df.EditAIBTypes(ref data, sub_idx * BrasaTecAIInputs + idx + (int)AIB_IN_type1);
                else
                    if(idx< BrasaTecAIInputs*2)
                        return _df.EditAICorrectionCurves(ref data, sub_idx * BrasaTecAIInputs + (idx - BrasaTecAIInputs) + (int)AIB_IN_type1);
                    else
                        return _df.ToggleEdit(ref data, sub_idx * BrasaTecAIInputs + (idx - BrasaTecAIInputs*2) + (int)AIB_IN_type1,
                            "up scale","down scale",(int)AIBTypes.Direction);
            }
            return new List<DataPair>();
        }
        #endregion
    }
}
