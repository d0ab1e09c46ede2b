/*
 * Maps each row of the setup screens to the registers it changes in the instrument's short[] data
 * image, then runs the editor for that row. Each method takes a row index idx. Where a page
 * repeats per loop, alarm, input, output or zone, it also takes sub_idx. The two are turned into a
 * register index by adding a fixed base and a stride, and that index goes to a helper on _df or to
 * a dialog built on the same data array. Dialogs contribute WriteValues or WriteData only when
 * ShowDialog returns OK. Some rows are offered only when data[0] exceeds a threshold, or change
 * meaning with another register's current value.
 */
using System;
using System.Collections.Generic;
using Configurator;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9220 : InstrumentBase
    {
        #region edit PID
        /// <summary>
        /// Edits one row of a control loop's PID page, with sub_idx picking the loop. Two strides
        /// are used: offset (5 per loop) for the block from 46 and the PID switch points, and
        /// offset4 (4 per loop) for the Control_mode word, integral preset and limits. For sub_idx
        /// 2, offset is 10, so proportional band is at 56, hysteresis/reset at 57, deadband/rate at
        /// 58 and cycle time at 59, while offset4 is 8. Other rows step 1, 2 or 3 registers per
        /// loop.
        /// </summary>
        private List<DataPair> EditPIDSetup(int idx, ref short[] data, int sub_idx)
        {
            // result starts empty, so rows that only show a message, and dialogs that are
            // cancelled, return no changes.
            List<DataPair> result = new List<DataPair>();
            Configurator.frmEditList frm;
            int offset = sub_idx * 5;
            int offset4 = sub_idx * 4;
            List<string> txt_list;
            // Filled with three zeros only by the accumulator reset rows 21 and 22, one zero per
            // accumulator word.
            List<short> integral_reset_data = new List<short>();

            switch (idx)
            {
                case 0: //proportional
                    // The third argument carries decimal places, the same slot EditInputSetup
                    // fills with an input's decimal point location. Here the band gets 1 decimal
                    // when data[0] exceeds total_rem_time and 0 otherwise; prompt and register
                    // stay the same.
                    if (data[0] > total_rem_time)
                        result = _df.EditNumber("Enter new proportional band", 46 + offset, 1, Web_port_flag4);
                    else
                        result = _df.EditNumber("Enter new proportional band", 46 + offset, 0, Web_port_flag4);
                    break;
                case 1: //hysteresis/reset
                    // The word at 46 + offset is the proportional band edited by row 0. When it is
                    // 0, register 47 + offset is offered as hysteresis with 1 decimal; otherwise
                    // the same register is offered as reset with 2 decimals. Row 2 makes the same
                    // choice for 48 + offset, so both rows change meaning together when the band
                    // moves to or from zero.
                    if (data[46 + offset] == 0)
                        result = _df.EditNumber("Enter new hysteresis", 47 + offset, 1, 100);
                    else
                        result = _df.EditNumber("Enter new reset", 47 + offset, 2, 100);
                    break;
                case 2: //deadband/rate
                    if (data[46 + offset] == 0)
                        result = _df.EditNumber("Enter new deadband", 48 + offset, 0, Slave_instrument_data);
                    else
                        result = _df.EditNumber("Enter new rate", 48 + offset, 2, 100);
                    break;
                case 3: //control mode
                    txt_list = new List<string>();

                    txt_list.Add("dual reverse; gas/air or heat/cool");
                    txt_list.Add("single reverse; heat");
                    txt_list.Add("dual direct; dewpoint gas/air");
                    txt_list.Add("single direct; cool");

                    // Control mode, cool limit (row 6), feed forward (row 19) and the yes/no rows
                    // 9 to 13 all edit the one word at Control_mode + offset4, told apart by the
                    // position argument: 0, 9, 12, 8, 5, 6, 7 and 3. The width arguments 2, 3 and
                    // 4 give room for the 4, 8 and 12 options listed. Read as bit positions and
                    // widths, they fill bits 0-1, 3, 5 to 8, 9-11 and 12-15 without overlapping.
                    frm = new frmEditList(ref data, (int)Control_mode + offset4, 0, 2, txt_list);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 4: //integral preset
                    // Integral preset, and the low and high limits in rows 7 and 8, step by
                    // offset4 and accept -100 to 100.
                    result = _df.EditNumber("Enter new integral preset", (int)Integral_preset + offset4, 0, -100, 100);
                    break;
                case 5: //cycle time
                    result = _df.EditNumber("Enter new cycle time", 49 + offset, 0, 300);
                    break;
                case 6: //cool limit
                    txt_list = new List<string>();

                    txt_list.Add("OFF");
                    txt_list.Add("80%");
                    txt_list.Add("70%");
                    txt_list.Add("60%");
                    txt_list.Add("50%");
                    txt_list.Add("40%");
                    txt_list.Add("30%");
                    txt_list.Add("20%");

                    frm = new frmEditList(ref data, (int)Control_mode + offset4, 9, 3, txt_list);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 7: //low limit
                    result = _df.EditNumber("Enter new low limit", (int)Control_low_limit + offset4, 0, -100, 100);
                    break;		
                case 8: //high limit
                    result = _df.EditNumber("Enter new high limit", (int)Control_high_limit + offset4, 0, -100, 100);
                    break;
                case 9: //enable limits
                    result = _df.EditYesNo(ref data, (int)Control_mode + offset4, 8);
                    break;
                case 10: //output on no input
                    result = _df.EditYesNo(ref data, (int)Control_mode + offset4, 5);
                    break;
                case 11: //RBS override
                    result = _df.EditYesNo(ref data, (int)Control_mode + offset4, 6);
                    break;
                case 12: //over & under temp actions
                    result = _df.EditYesNo(ref data, (int)Control_mode + offset4, 7);
                    break;
                case 13: //enable freeze control
                    result = _df.EditYesNo(ref data, (int)Control_mode + offset4, 3);
                    break;
				case 14: //bump1/bump2 point
                    // The PID switch points step by offset (5 per loop) rather than offset4, so
                    // loop 1's points are at PID_1_SW_1 + 5 and PID_1_SW_2 + 5.
                    result = _df.EditNumber("Enter new PID switch point 1->2", (int)PID_1_SW_1 + offset, 0, -300, Inst_calc);
					break;
				case 15: //bump2/bump3 point
                    result = _df.EditNumber("Enter new PID switch point 2->3", (int)PID_1_SW_2 + offset, 0, -300, Inst_calc);
                    break;
                case 16: //overshoot limit gain
                    // Overshoot limit gain, like the output rate limit in row 20, has one register
                    // per loop, stepping by sub_idx alone.
                    result = _df.EditNumber("Enter new overshoot limit gain", (int)OSL_gain1 + sub_idx, 0, 0, 9999);
                    break;
                case 17:
                    // Setpoint lower and upper limits step two registers per loop, so loop 2's
                    // lower limit is at LP_SP_LL + 4 and its upper limit at LP_SP_UL + 4.
                    result = _df.EditNumber("Setpoint Lower Limit", LP_SP_LL + sub_idx * 2, 0, -300, 9999);
                    break;
                case 18:
                    result = _df.EditNumber("Setpoint Upper Limit", LP_SP_UL + sub_idx * 2, 0, -300, 9999);
                    break;
                case 19: //PID process feed forward
                    txt_list = new List<string>();

                    txt_list.Add("off");
                    txt_list.Add("input 1");
                    txt_list.Add("input 2");
                    txt_list.Add("input 3");
                    txt_list.Add("Vac G1 torr");
                    txt_list.Add("Vac G1 micron");
                    txt_list.Add("Vac G2 torr");
                    txt_list.Add("Vac G2 micron");
                    txt_list.Add("Vac G3 torr");
                    txt_list.Add("Vac G3 micron");
                    txt_list.Add("Vac G4 torr");
                    txt_list.Add("Vac G4 micron");

                    frm = new frmEditList(ref data, (int)Control_mode + offset4, 12, 4, txt_list);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 20: //balance driver rate
                    result = _df.EditNumber("Output rate of change limit, %/sec", (int)PID_out_CHG1 + sub_idx, 1, 0, 100);
                    break;
                case 21:
                    // Accumulator resets are offered only when data[0] exceeds
                    // Thrd_Control_high_limit. The confirmation defaults to No (Button2). After
                    // Yes, three zero words go to Configurator.Global.I.DC.ConfirmRequest starting
                    // at PO_acc1P + sub_idx * 3, for example PO_acc1P + 6 for loop 2. Nothing is
                    // added to result, so this row returns an empty list whether or not the reset
                    // was confirmed.
                    if (data[0] > Thrd_Control_high_limit)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Reset positive output accumulators.  Are you sure?", "Reset Output Acuumulators", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            integral_reset_data.Add(0);
                            integral_reset_data.Add(0);
                            integral_reset_data.Add(0);

                            Configurator.Global.I.DC.ConfirmRequest((int)PO_acc1P + sub_idx * 3, integral_reset_data);
                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("Not available", "Reset Output Accumulators", System.Windows.Forms.MessageBoxButtons.OK);
                    break;
				case 22:
                    // Works like row 21, but for the negative accumulators starting at PO_acc1 +
                    // sub_idx * 3.
                    if (data[0] > Thrd_Control_high_limit)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Reset negative output accumulators.  Are you sure?", "Reset Output Acuumulators", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            integral_reset_data.Add(0);
                            integral_reset_data.Add(0);
                            integral_reset_data.Add(0);

                            Configurator.Global.I.DC.ConfirmRequest((int)PO_acc1 + sub_idx * 3, integral_reset_data);
                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("Not available", "Reset Output Accumulators", System.Windows.Forms.MessageBoxButtons.OK);
					break;
                case 23: //PID approach band
                    // Approach band, and approach time in row 24, need data[0] above
                    // Thrd_Control_mode and step two registers per loop. Otherwise only a notice
                    // is shown and the row returns an empty list.
                    if (data[0] > Thrd_Control_mode)
                        result = _df.EditNumber("Enter new PID approach band", (int)PID_SPA_B1 + sub_idx * 2, 0, 0, Inst_calc);
                    else
                        System.Windows.Forms.MessageBox.Show("Not available", "PID SP Band", System.Windows.Forms.MessageBoxButtons.OK);
                    break;
                case 24: //PID approach time
                    if (data[0] > Thrd_Control_mode)
                        result = _df.EditNumber("Enter new PID approach time in sec (0 to disable)", (int)PID_SPA_T1 + sub_idx *2, 0, 0, 1199);
                    else
                        System.Windows.Forms.MessageBox.Show("Not available", "PID SP Time", System.Windows.Forms.MessageBoxButtons.OK);
                    break;
                case 25: //final ramp time
                    // Final ramp time is one register shared by every loop, with no sub_idx term.
                    // It is editable only when data[0] exceeds 233.
                    if (data[0] > 233)
                        result = _df.EditNumber("Enter new final ramp time, in sec (min 30, max 1200)", (int)PID_SPA_RT, 0, 0, 1200);
                    else
                        System.Windows.Forms.MessageBox.Show("Not available", "Final Ramp Time", System.Windows.Forms.MessageBoxButtons.OK);
                    break;
                default:
                    // An unknown row returns a fresh empty list, the same as a cancelled edit.
                    return new List<DataPair>(); //just in case
            }

            return result;
        }
        #endregion

        #region event run program
        /// <summary>
        /// Edits the single row of the event run program page: the program number at ER_Prog_No,
        /// from 0 to 300. Any other idx returns an empty list.
        /// </summary>
        private List<DataPair> EditEventRunProgramSetup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            switch (idx)
            {
                case 0: //program number
                    result = _df.EditNumber("Enter program to run (0 for buffered)", (int)ER_Prog_No, 0, 0, 300);
                    break;
                default:
                    return new List<DataPair>(); //just in case
            }

            return result;
        }
        #endregion

        #region security load TC
        /// <summary>
        /// Edits the load TC security page. Row 0 is a three-way selector at load_TC_enable, and
        /// rows 33 to 36 are the alarm delay and SP bump settings. Every other row falls to the
        /// default branch as an active/not-active toggle.
        /// </summary>
        private List<DataPair> EditLoadTCSetup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            List<string> txt_list;
            Configurator.frmEditList frm;

            switch (idx)
            {
                case 0:
                    txt_list = new List<string>();

                    txt_list.Add("off");
                    txt_list.Add("on");
                    txt_list.Add("on + alarms");

                    frm = new frmEditList(ref data, (int)load_TC_enable, -1, IN1_type, txt_list);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 33: //Load TC SP deviation time
                    result = _df.EditNumber("Enter load TC alarm delay time", (int)load_TC_alm_dly, 0, 0, HLA1_SP);
                    break;
                case 34: //SPBump Max Step
                    // SP bump max step, and max change in row 35, accept any non-negative short
                    // value, 0 to 32767.
                    result = _df.EditNumber("Enter SP bump max step change", (int)SP_bump_Mstep, 0, 0, 32767);
                    break;

                case 35: //SPBump Max change
                    result = _df.EditNumber("Enter SP bump max change", (int)SP_bump_max, 0, 0, 32767);
                    break;

                case 36: //SPBump change time
                    result = _df.EditNumber("Enter SP bump change time (sec)", (int)SP_bump_time, 0, 0, HLA1_SP);
                    break;

                default:
                    // Toggle rows are split across two registers. An idx greater than IN1_type
                    // goes to load_TC_Act1 at position idx - AD1_fil_time. Any other idx goes to
                    // load_TC_Act at position idx - 1, so idx 1 edits position 0 of load_TC_Act.
                    if (idx > IN1_type) //1,3
                        result = _df.ToggleEdit(ref data, (int)load_TC_Act1, "not active", "active", idx-AD1_fil_time);
                    else
                        result = _df.ToggleEdit(ref data, (int)load_TC_Act, "not active", "active", idx-1); //  0,2
                    
                    break;
            }

            return result;
        }
        #endregion

        #region editing port setup
        /// <summary>
        /// Edits communication port rows. Each port has a baud register and a mode register: 5 and
        /// 6 for rows 0-1, 1 and 2 for rows 2-3, 3 and 4 for rows 5-6, 9 and 10 for rows 7-8, and
        /// baudA and modeA for rows 9-10. Row 4 edits the address. txt_list and values are created
        /// empty once and filled only by the case that runs.
        /// </summary>
        private List<DataPair> EditPortSetup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            List<string> txt_list = new List<string>();
            List<short>values = new List<short>();
            Configurator.frmEditList frm;

            switch (idx)
            {
                case 0://baud full
                    txt_list.Add("9600");
                    txt_list.Add("19200");
                    txt_list.Add("115200");

                    // values runs parallel to txt_list, pairing each label with the code at the
                    // same position: 9600, 19200 and 115200 go with 3, 5 and 10.
                    values.Add(3);
                    values.Add(5);
                    values.Add(10);

                    frm = new frmEditList(ref data, 5, -1, IN1_type, txt_list,values);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 1://mode full
                    txt_list.Add("Modbus");
                    txt_list.Add("Modbus/DF1 master");

                    values.Add(1);
                    // Code 9, labelled Modbus/DF1 master, is the value EditInstrumentSetup looks
                    // for in register 6 before offering an RS-232 slot.
                    values.Add(9);

                    frm = new frmEditList(ref data, 6, -1, IN1_type, txt_list,values);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 2://baud
                    result = _df.EditBaudRate(ref data, 1);
                    break;
                case 3://mode
                    txt_list.Add("MMI");
                    txt_list.Add("Modbus");

                    // No values list is passed here, unlike rows 1 and 6, which supply explicit
                    // codes for their labels.
                    frm = new frmEditList(ref data, 2, -1, IN1_type, txt_list);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 4://address
                    // The address must be at least 1; its upper bound is PIC_com_stat.
                    result = _df.EditNumber("Enter new address", (int)our_addr, 0, 1, (int)PIC_com_stat);
                    break;
                case 5:
                    result = _df.EditBaudRate(ref data, 3);
                    break;
                case 6://mode
                    txt_list.Add("MMI");
                    txt_list.Add("Modbus");
                    txt_list.Add("Yokogawa");
                    txt_list.Add("Modbus Host");

                    // Labels pair with codes 0, 1, 4 and 9 in order, so Modbus Host is code 9 in
                    // register 4.
                    values.Add(0);
                    values.Add(1);
                    values.Add(4);
                    values.Add(9);
                    frm = new frmEditList(ref data, 4, -1, IN1_type, txt_list,values);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 7://baud
                    result = _df.EditBaudRate(ref data, 9);
                    break;
                case 8://mode
                    txt_list.Add("MMI");
                    txt_list.Add("Modbus");
                    txt_list.Add("ADAM");
                    txt_list.Add("BrasaTec Analog Input Board");
                    txt_list.Add("Yokogawa");

                    frm = new frmEditList(ref data, 10, -1, IN1_type, txt_list);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 9://baud full
                    txt_list.Add("9600");
                    txt_list.Add("19200");
                    txt_list.Add("115200");

                    values.Add(3);
                    values.Add(5);
                    values.Add(10);

                    frm = new frmEditList(ref data, (int)baudA, -1, IN1_type, txt_list, values);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 10://mode full vacuum
                    txt_list.Add("Modbus");
                    txt_list.Add("cal terminal");
                    txt_list.Add("Televac");
                    txt_list.Add("Varian");

                    // Vacuum port modes pair with codes 1, 5, 7 and 17, so Varian is code 17 in
                    // modeA.
                    values.Add(1);
                    values.Add(5);
                    values.Add(7);
                    values.Add(17);

                    frm = new frmEditList(ref data, (int)modeA, -1, IN1_type, txt_list, values);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                default:
                    return new List<DataPair>(); //just in case
            }

            return result;
        }
        #endregion

        #region editing slave instrument settings
        /// <summary>
        /// Edits one slave instrument entry. idx selects a three-register block at Inst_SU + 3 *
        /// idx, so idx 2 covers Inst_SU + 6 to Inst_SU + 8. The block's three current values go to
        /// the dialog along with the slot names. On OK the dialog's WriteValues is returned,
        /// otherwise the empty list; both return paths yield the same result.
        /// </summary>
        private List<DataPair> EditInstrumentSetup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            List<string> txt_list;
            txt_list = new List<string>();

            txt_list.Add("Slave 1");
            txt_list.Add("Slave 2");

            // The RS-232 choice is added only when register 6 holds 9, the code EditPortSetup row
            // 1 labels Modbus/DF1 master.
            if (data[6] == 9)
                txt_list.Add("RS-232");
            
            Configurator.Editing_Forms.frmEditSlaveInstrumentSetup frm1 = new Configurator.Editing_Forms.frmEditSlaveInstrumentSetup(ref data, (int)Inst_SU + ( 3 * idx), Configurator.Editing_Forms.frmEditSlaveInstrumentSetup.InstrumentType.all, txt_list,data[Inst_SU+3*idx],data[Inst_SU + 3 * idx +1],data[Inst_SU + 3 * idx + 2]);
            if (frm1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                result = frm1.WriteValues();
                return result;
            }
            return result;            
        }
        #endregion editing instruments

        #region Zone Assignment
        /// <summary>
        /// Edits one temperature zone's assignment. Each zone owns three registers starting at 522,
        /// so zone sub_idx 2 uses 528 for its source and 529 for its zone number. The default
        /// offset instead steps by one from zone_def_off_t.
        /// </summary>
        private List<DataPair> EditZoneAssignment(int idx, ref short[] data, int sub_idx)
        {            
            List<DataPair> result = new List<DataPair>();

            List<string> txt_list;
            txt_list = new List<string>();

            Configurator.frmEditList frm;
            switch (idx)
            {
                case 0://tempZ1
                    txt_list = new List<string>();

                    txt_list.Add("Loop 1 (n/a)");
                    txt_list.Add("Loop 2");
                    txt_list.Add("Loop 3 (n/a)");

                    // The source list has 31 entries, three loops followed by Instrument 1 to
                    // Instrument 28, so Instrument 1 is entry 3.
                    for (int i = 0; i < 28; i++)
                        txt_list.Add("Instrument " + (i + 1).ToString());

                    frm = new frmEditList(ref data, 522 + (sub_idx * 3), -1, IN1_type, txt_list);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        result = frm.WriteValues();
                    break;
                case 1://tempZ2
                    result = _df.EditNumber("Enter temp zone number", 523 + (sub_idx * 3), 0, 0, 5);
                    break;
                case 2://tempZ3
                    result = _df.EditNumber("Enter default temp zone offset", (int)zone_def_off_t+(sub_idx), 0, -32000, 32000);
                    break;
                default:
                    return new List<DataPair>(); //just in case
            }

            return result;
        }
        #endregion

        #region editing furnace setup
        /// <summary>
        /// Edits the general furnace page. idx 0 has no case and, like any idx above 16, returns an
        /// empty list.
        /// </summary>
        private List<DataPair> EditFurnaceSetup(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();
            List<string> txt_str_list = new List<string>();
            List<short> txt_data_list = new List<short>();
            
            int i;

            switch (idx)
            {
                case 1://temp units
                    result = _df.ToggleEdit(ref data, (int)degree, "°F", "°C", 0);
                    break;
                case 2://ATM limits assignment
                    result = _df.EditLCInstrumentAssignments(ref data, (int)SPP_inst_ATM, 25);
                    break;
                case 3://TC limits assignment
                    result = _df.EditLCInstrumentAssignments(ref data, (int)SPP_inst_TC, 25);
                    break;
                case 4://event source
                    result = _df.ToggleEdit(ref data, (int)SPP_inst_EVT, "internal", "PLC", 4);
                    break;
                case 5://Q assignment
                    result = _df.EditLCInstrumentAssignments(ref data, (int)q_inst, 25);
                    break;
                case 6://Q event1
                    // The event lists offer the numbers 0 to degree - 1. Rows 6, 7 and 8 share the
                    // q_events register and differ only in the position argument 0, 4 or 8, each
                    // with width 4.
                    for (i = 0; i < degree; i++)
                        txt_str_list.Add(i.ToString());
                    result = _df.EditList(ref data, (int)q_events, txt_str_list, 0, 4);
                    break;
                case 7://Q event2
                    for (i = 0; i < degree; i++)
                        txt_str_list.Add(i.ToString());
                    result = _df.EditList(ref data, (int)q_events, txt_str_list, 4, 4);
                    break;
                case 8://Q event3
                    for (i = 0; i < degree; i++)
                        txt_str_list.Add(i.ToString());
                    result = _df.EditList(ref data, (int)q_events, txt_str_list, 8, 4);
                    break;
                case 9: //enable deviation alarm
                    // Deviation alarm enable is a yes/no at position 12 of register 13.
                    // EditInputSetup row 7 also edits this register, at positions sub_idx * 4.
                    result = _df.EditYesNo(ref data, 13, 12);
                    break;
                case 10://standalone date/time
                    result = _df.EditNumber("Enter new Date and Time", (int)tm_year, DateTime.Now);                   
                    break;
                case 11://interface select
                    txt_str_list = new List<string>();
                    
                    txt_str_list.Add("Micrologix Modbus");
                    txt_str_list.Add("MCMmodule Modbus");
                    txt_str_list.Add("DF1 PLC5");
                    txt_str_list.Add("DF1 Slik");
                    txt_str_list.Add("Modbus TCP");
                    txt_str_list.Add("Passive");

                    txt_data_list.Add(0);
                    txt_data_list.Add(1);
                    txt_data_list.Add(2);
                    txt_data_list.Add(3);
                    txt_data_list.Add(4);
                    // Passive is coded with EVT_CLEAR's value; the other five interfaces are coded
                    // 0 to 4 in list order.
                    txt_data_list.Add((short)EVT_CLEAR);

                    result = _df.EditList(ref data, 31, txt_str_list, txt_data_list, -1, IN1_type);
                    break;
                case 12: //default hold time
                    result = _df.EditNumber("Enter new hold time (min)", (int)def_hold_time, 0, 10000);
                    break;
                case 13: //clear event outputs on error           
                    // EVT_CLEAR, and TC_SP_CLEAR in row 14, are used directly as register indexes
                    // and toggled at position 0.
                    result = _df.ToggleEdit(ref data, EVT_CLEAR, "no", "yes", 0);
                    break;
                case 14: //short setpoint fault
                    result = _df.ToggleEdit(ref data, TC_SP_CLEAR, "no", "yes", 0);
                    break;
                case 15:    //number of slave event boards
                    result = _df.EditNumber("Enter number of slave event boards", (int)SM_num_brds, 0, 4);
                    break;
                case 16: //Temp Control Auto-Optimize Switch
                    txt_str_list = new List<string>();
                    txt_str_list.Add("off");
                    txt_str_list.Add("enabled");
                    txt_str_list.Add("enabled, auto time adjust last out");
                    txt_str_list.Add("enabled, auto time adjust all out");
                    // The four auto-optimize choices go to Act_TC_auto_chk, with -1 and degree as
                    // the last two arguments.
                    result = _df.EditList(ref data, (int)Act_TC_auto_chk, txt_str_list, -1, degree);
                    break;
                default:
                    return new List<DataPair>(); //just in case
            }

            return result;
        }
        #endregion

        #region editing wait limits
        /// <summary>
        /// Edits the default temperature and atmosphere wait limits, both 0 to Inst_calc with no
        /// decimals. Other rows return an empty list.
        /// </summary>
        private List<DataPair> EditWaitLimits(int idx, ref short[] data)
        {
            List<DataPair> result = new List<DataPair>();

            switch (idx)
            {
                case 0://tempR1
                    result = _df.EditNumber("Enter new temperature wait limit", (int)def_limit_t, 0, 0, Inst_calc);
                    break;
                case 1://tempR2
                    result = _df.EditNumber("Enter new atmosphere wait limit", (int)def_limit_c, 0, 0, Inst_calc);
                    break;
                default:
                    return new List<DataPair>(); //just in case
            }

            return result;
        }
        #endregion

        #region editing furnace name
        /// <summary>
        /// Edits the furnace name and the PV1 to PV3 names, each with 20 as the length passed to
        /// EditText. Each case returns directly, and other rows get an empty list.
        /// </summary>
        private List<DataPair> EditFurnaceName(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0://PVTNAME
                    return _df.EditText("Enter new furnace name", (int)PVT_name, 20);
                case 1://PV1NAME
                    return _df.EditText("Enter new PV1 name", (int)PV1_name, 20);
                case 2://PV2NAME
                    return _df.EditText("Enter new PV2 name", (int)PV2_name, 20);
                case 3://PV3NAME
                    return _df.EditText("Enter new PV3 name", (int)PV3_name, 20);
                default:
                    return new List<DataPair>(); //just in case
            }
        }
        #endregion

        //Editing Alarms
        private List<DataPair> EditAlarmSetup(int idx, ref short[] data, int sub_idx)
        {
            // Edits one alarm row. When sub_idx equals AlarmCount, the TC check page is edited
            // instead; its three source rows share TC_CK_SRC and are told apart by idx. Alarms 0
            // to 2 keep type and hysteresis at 38 and 39 plus 3 per alarm, with setpoint stepping
            // 3 from Alarm1_Setpt and ON delay stepping 1 from Alarm1_ON_dly. From sub_idx 3, all
            // five values are recomputed from the Alarm4 block, with hysteresis at 712 plus 3 per
            // alarm.
            if (sub_idx == AlarmCount) //TC Check
            {
                switch (idx)
                {
                    case 0://Source 1
                    case 1://Source 2
                    case 2://Souce 3
                        return _df.EditTCCheck(ref data, (int)TC_CK_SRC, idx);
                    case 3://Band
                        return _df.EditNumber("Enter new tolerance band", (int)TC_CK_BND, 0, -9999, 9999);
                    case 4://Offset2
                        return _df.EditNumber("Enter new source 2 offset", (int)TC_CK_OFF2, 0, -9999, 9999);
                    case 5://Offset3
                        return _df.EditNumber("Enter new source 3 offset", (int)TC_CK_OFF3, 0, -9999, 9999);
                    default:
                        return new List<DataPair>();//just in case
                }
            }
            
            // The program number is the type word masked with prog_num_st and shifted right by 3.
            // It feeds AlarmDP, which supplies the setpoint editor's decimal places.
            int prg_num = (data[38 + (3 * sub_idx)] & prog_num_st) >> 3;
            int set_pt = (int)Alarm1_Setpt + (3 * sub_idx);
            int type = 38 + (3 * sub_idx);
            int hyst = 39 + (3 * sub_idx);
            int avg = (int)Alarm1_ON_dly + sub_idx;

            // sub_idx 1 gives type 41, hysteresis 42, setpoint Alarm1_Setpt + 3 and delay
            // Alarm1_ON_dly + 1. sub_idx 4 gives type Alarm4_type + 3, hysteresis 715 and delay
            // Alarm4_ON_dly + 1.
            if (sub_idx > 2)
            {
                prg_num = (data[Alarm4_type + (3 * (sub_idx - 3))] & prog_num_st) >> 3;
                set_pt = (int)Alarm4_setpt + (3 * (sub_idx - 3));
                type = (int)Alarm4_type + (3 * (sub_idx - 3));
                hyst = 712 + (3 * (sub_idx - 3));
                avg = (int)Alarm4_ON_dly + (sub_idx - 3);
            }

            switch (idx)
            {
                case 0://setpoint
                    return _df.EditNumber("Enter new alarm setpoint", set_pt, (int)AlarmDP(prg_num, ref data), -9999, 9999);
                case 1://type
                    return _df.EditAlarmTypes(ref data, type);
                case 2://hyst
                    return _df.EditNumber("Enter new alarm hysteresis", hyst, 0, 9999);
                case 3://Alarm On
                    // Enable, and latching in row 5, live in the same type word as the alarm type,
                    // at positions 8 and 7.
                    return _df.ToggleEdit(ref data, type, "disabled", "enabled", 8);
                case 4://Alarm Delay
                    return _df.EditNumber("Enter new alarm ON delay", avg, 0, 9999);
                case 5://Latching
                    return _df.EditYesNo(ref data, type, 7);
                default:
                    return new List<DataPair>(); //just in case
            }
        }

        /// <summary>
        /// Edits relay assignments. Rows 0 to 7 are the main relays, edited in frmRelaySelect with
        /// data[product_ID] and Relay1_assign. From row 8, rows come in groups of nine per sub
        /// master board: the first row of each group selects an input range, and the other eight
        /// pick relays. Cancelled dialogs fall through to the empty list at the end.
        /// </summary>
        private List<DataPair> EditRelayAssignment(int idx, ref short[] data)
        {
            if (idx < 8)
            {
                Configurator.Editing_Forms.frmRelaySelect frm = new Configurator.Editing_Forms.frmRelaySelect(ref data, data[product_ID], idx, Relay1_assign);

                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return frm.WriteData();
            }
            else //sub master relay assignments
            {
                // (idx - 8) % 9 == 0 marks a group's first row: idx 8 edits SM_input_assign1, and
                // idx 17 edits SM_input_assign1 + 1.
                if ((idx - 8) % 9 == 0)
                {
                    List<string> txt_list = new List<string>();

                    txt_list.Add("not assigned");
                    txt_list.Add("Inputs 0 - 3");
                    txt_list.Add("Inputs 8 - 11");
                    txt_list.Add("Inputs 16 - 19");
                    txt_list.Add("Inputs 24 - 27");

                    return _df.EditList(ref data, (int)SM_input_assign1 + ((idx - 8) / 9), txt_list, -1, degree);
                }
                else
                {
                    // The relay position is ((idx + 1) % 9) - 1, and the board base is
                    // SM_relay_assign10 plus 10 per board. So idx 9 gives relay 0 of board 0, idx
                    // 16 gives relay 7 of board 0, and idx 18 gives relay 0 at SM_relay_assign10 +
                    // 10.
                    Configurator.Editing_Forms.frmRelaySelect frm = new Configurator.Editing_Forms.frmRelaySelect(ref data, (int)MY_ID, ((idx + 1) % 9) - 1, (int)SM_relay_assign10 + (((idx + 1) / 9) - 1) * 10);

                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        return frm.WriteData();
                }
            }

            return new List<DataPair>(); //just in case
        }

        /// <summary>
        /// Edits a relay setpoint. data[12], read as PVTType, picks the editor. Vacuum setpoints
        /// use the scientific editor with type ssilogtorr. Any other type edits an integer from
        /// -32768 to 32767 at RLY_SPA_IN1_ON + idx.
        /// </summary>
        private List<DataPair> EditRelaySetpoints(int idx, ref short[] data)
        {
            PVTType type = (PVTType)data[12];

            if (type == PVTType.vacuum)
            {
                // When data[0] exceeds Control_high_limit, vacuum rows come in eight blocks of
                // six, alternating SPA and SPD for inputs 1 to 4. idx 20, for example, falls in
                // 18-23 and edits RLY_SPD_IN2_ON + 2. The input 4 SPA block is addressed as 854 +
                // idx - 36, and idx of 42 or more goes to RLY_SPD_IN4_ON. Otherwise vacuum rows
                // run on from RLY_SPA_IN1_ON.
                if (data[0] > Control_high_limit)
                {
                    if (idx >= 0 && idx < 6) //ch-A input1 only instrument
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPA_IN1_ON + idx, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    else if (idx > 5 && idx < 12)
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPD_IN1_ON + idx -6, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    else if (idx > 11 && idx < 18)
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPA_IN2_ON + idx - 12, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    else if (idx > 17 && idx < 24)
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPD_IN2_ON + idx - 18, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    else if (idx > 23 && idx < 30)
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPA_IN3_ON + idx - 24, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    else if (idx > 29 && idx < 36)
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPD_IN3_ON + idx - 30, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                    else if (idx > 35 && idx < 42)
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)854 + idx - 36, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr); //Relay4 RLY_SPA_IN4_ON
                    else //ch-D input 4
                        return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPD_IN4_ON + idx - 42, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
                }
                else
                    return _df.EditScientificNumber("Edit new relay setpoint", (int)RLY_SPA_IN1_ON + idx, Configurator.Editing_Forms.frmEditScientificNotation.ScientificEditType.ssilogtorr);
            }
            else
                return _df.EditNumber("Edit new relay setpoint", (int)RLY_SPA_IN1_ON + idx, 0, -32768, 32767);


        }

        #region editing inputs
        /// <summary>
        /// Edits one analog input row, with sub_idx picking the input. Type, filter time, init
        /// scale, full scale and decimal point step 5 per input (offset). Open TC mode, input
        /// offset and the high limit registers step 1. Trip point setpoints and force values step
        /// 4.
        /// </summary>
        private List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
        {
            List<string> txt_list;

            int offset = sub_idx * 5;

            // dp is the decimal point location edited by row 4 at 20 + offset. It is read once
            // before the switch and passed to each scaled value's editor, so a change made in row
            // 4 shows in those rows from the next call.
            short dp = data[20 + offset];

            switch (idx)
            {
                case 0://IABASIC
                    return _df.EditInputTypes(ref data, (int)IN1_type + offset);
                case 1:
                    return _df.EditNumber("Set new filter time", (int)AD1_fil_time + offset, 0, 0, 32767);
                case 2://IAINIT
                    return _df.EditNumber("Set new init scale", (int)IN1_Init_scale + offset, dp, -32768, 32767);
                case 3://IASPAN
                    return _df.EditNumber("Set new full scale", (int)IN1_Full_scale + offset, dp, -32768, 32767);
                case 4://IADEC
                    return _df.EditNumber("Set decimal point location", 20 + offset, 0, 0, 4);
                case 5:
                    txt_list = new List<string>();

                    txt_list.Add("up scale");
                    txt_list.Add("down scale");
                    txt_list.Add("one trip point");
                    txt_list.Add("two trip points");

                    // Open TC mode takes the four choices at position 0, width 2, of open_TC1 +
                    // sub_idx. Rows 10 and 13 toggle positions 8 and 9 of the same word to set
                    // each trip point's direction.
                    return _df.EditList(ref data, (int)open_TC1 + sub_idx, txt_list, 0, 2);
                case 6://IAOFFSET
                    return _df.EditNumber("Set input offset", (int)IN1_OFFSET + sub_idx, dp, -5000, 5000);
                case 7:
                    txt_list = new List<string>();

                    txt_list.Add("linear Microns");
                    txt_list.Add("log Torr");
                    txt_list.Add("auto scale");

                    // Scale mode for every input shares register 13, at position sub_idx * 4 with
                    // width 4, so input 2 uses position 8.
                    return _df.EditList(ref data, 13, txt_list, sub_idx * 4, 4);
                case 8:
                    return _df.EditNumber("Set Trip Point 1 Setpoint", (int)IN1_TP1_SP + (sub_idx * 4), dp, -32768, 32768);
                case 9:
                    return _df.EditNumber("Set Trip Point 1 Force Value", (int)IN1_TP1_FV + (sub_idx * 4), dp, -32768, 32768);
                case 10:
                    return _df.ToggleEdit(ref data, (int)open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 8);
                case 11:
                    return _df.EditNumber("Set Trip Point 2 Setpoint", (int)IN1_TP2_SP + (sub_idx * 4), dp, -32768, 32768);
                case 12:
                    return _df.EditNumber("Set Trip Point 2 Force Value", (int)IN1_TP2_FV + (sub_idx * 4), dp, -32768, 32768);
                case 13:
                    return _df.ToggleEdit(ref data, (int)open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 9);
                case 14:
                    return _df.EditNumber("Set High Input Limit Setpoint", HLA1_SP + sub_idx, dp, -32768, 32768);
                case 15:
                    return _df.EditNumber("Set High Input Limit Hysteresis", HLA1_HYS + sub_idx, dp, -32768, 32768);
                case 16:
                    // Custom curves and correction curves (row 17) are keyed on the input's type
                    // register rather than a register of their own.
                    return _df.EditCustomCurves(ref data, (int)IN1_type + offset);
                case 17:
                    return _df.EditCorrectionCurves(ref data, (int)IN1_type + offset);
                default:
                    return new List<DataPair>(); //just in case
            }
        }

        #endregion

        #region editing outputs
        /// <summary>
        /// Edits one analog output row. Outputs step 3 registers each, and from sub_idx 2 the
        /// offset also gains 8908. So output 1 sits at +3 and output 2 at +8914 from the
        /// DAC1_assign, AOut1_off and AOut1_rng bases.
        /// </summary>
        private List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
        {
            int offset = sub_idx * 3;

            if (sub_idx > 1)
                offset += 8908;

            switch (idx)
            {
                case 0://AOALIAS
                    return _df.EditOutputTypes(ref data, (int)DAC1_assign + offset, (int)MY_ID);
                case 1://AOBASIC
                    return _df.EditNumber("Set output offset", (int)AOut1_off + offset, 0, -32768, 32767);
                case 2://AODEC
                    return _df.EditNumber("Set output range", (int)AOut1_rng + offset, 0, -32768, 32767);
                case 3://AOAMP
                    // The current range toggle sits in the assignment word, at the position given
                    // by degree.
                    return _df.ToggleEdit(ref data, (int)DAC1_assign + offset, "4 - 20 mA", "0 - 20 mA", degree);
                default:
                    return new List<DataPair>(); //just in case
            }
        }
        #endregion


        #region touchscreen passcodes
        /// <summary>
        /// Edits passcodes and alarm output polarity. The level 2 passcode is at register 443 with
        /// the full short range, while the web passcodes are limited to 0 to 9999. Rows 5 to 12
        /// toggle positions 0 to 7 of the one Alarm_polarity word.
        /// </summary>
        private List<DataPair> EditPasscode(int idx, ref short[] data)
        {
            switch (idx)
            {
                case 0://PASSCODE
                    return _df.EditNumber("Enter new level 1 passcode", (int)pass_code, 0, -32768, 32767);
                case 1://PASSCODE2
                    return _df.EditNumber("Enter new level 2 passcode", 443, 0, -32768, 32767);
                case 2://WEBCODE0
                    return _df.EditNumber("Enter new level 1 web passcode", (int)Web_code0, 0, 0, 9999);
                case 3://WEBCODE1
                    return _df.EditNumber("Enter new level 2 web passcode", (int)Web_code1, 0, 0, 9999);
                case 4://WECH_EN
                    // This toggle is the only one in the method called without a position
                    // argument.
                    return _df.ToggleEdit(ref data, (int)WEB_CH_enable, "0", "1");
                case 5://AORADD
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 0);
                case 6://AORADA
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 1);
                case 7://AORSCD
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 2);
                case 8://AORSCA
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 3);
                case 9://AORTCA
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 4);
                case 10://AORTCD
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 5);
                case 11://AORSSE
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 6);
                case 12://AORSSV
                    return _df.ToggleEdit(ref data, (int)Alarm_polarity, "normally open", "normally closed", 7);
                default:
                    return new List<DataPair>(); //just in case
            }
        }
        #endregion
    }
}
