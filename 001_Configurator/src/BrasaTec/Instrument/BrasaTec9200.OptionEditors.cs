/*
 * Builds the editing step for each configuration menu item of the BrasaTec9200 instrument. Each
 * method takes an item index idx and the instrument's register image data, and some also take a
 * block index sub_idx or the login level. From these it works out a register address, and often a
 * decimal-place count or bounds, then hands the edit to a _df helper or opens a dialog. It returns
 * the List<DataPair> produced, and most methods return an empty list for an index they do not
 * handle. The calibration and tuning entries first refill the shared _pollmap under a lock and
 * call UpdatePollmap, and only then show their modal form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Configurator;
using Configurator.Tuning;
using Configurator.Editing_Forms;
using JalriTec;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9200 : InstrumentBase
    {
        /// <summary>
        /// Edits the wait limits.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditWaitLimits(int idx, ref short[] data)
        {
            List<DataPair> dps = new List<DataPair>();

            // Only items 0 and 1 produce an edit; any other idx falls to the default case and
            // returns an empty list. In the EditNumber calls below, the third argument is the
            // decimal-place count, as EditInputSetup shows by passing the edited decimal-point
            // register there.
            switch (idx)
            {
                #region Case 0:

                case 0:

                    // The temperature wait limit has no decimal places and is bounded from 0 to
                    // Inst_calc.
                    dps = _df.EditNumber("Enter new temperature wait limit", def_limit_t, 0, 0, Inst_calc);

                    break;

                #endregion

                #region Case 1:

                case 1:

                    // Register 12 is read as the head type. EditRelaySetpoints and EditInputSetup
                    // read the same register to change their behaviour. Here it sets the format of
                    // the atmosphere limit, which is always stored at def_limit_c.
                    switch ((PVTType)data[12])
                    {
                        // Carbon, IR probe and carbon DTC heads edit with 2 decimal places,
                        // bounded from 0 to Alarm2_Setpt.
                        case PVTType.carbon:
                        case PVTType.ir_probe:
                        case PVTType.carbon_dtc:

                            dps = _df.EditNumber("Enter new atmosphere wait limit", def_limit_c, 2, 0, Alarm2_Setpt);

                            break;

                        // Oxygen and nitrider heads edit with 1 decimal place, bounded from 0 to
                        // 400.
                        case PVTType.oxygen:
                        case PVTType.nitrider:

                            dps = _df.EditNumber("Enter new atmosphere wait limit", def_limit_c, 1, 0, 400);

                            break;

                        // Every other head type uses whole numbers up to Inst_calc.
                        default:

                            dps = _df.EditNumber("Enter new atmosphere wait limit", def_limit_c, 0, 0, Inst_calc);

                            break;

                    }

                    break;

                #endregion

                #region Default Case:

                default:
                    dps = new List<DataPair>();
                    break;
                #endregion
            }

            return dps;
        }

        /// <summary>
        /// Edits the name of the furnace.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditFurnaceName(int idx, ref short[] data)
        {
            // Items 0 to 3 each edit one name field: the furnace name, then the three PV names.
            // Each uses the same value 20 as the last EditText argument.
            switch (idx)
            {
                #region Case 0:

                case 0:
                    
                    return _df.EditText("Enter new furnace name", PVT_name, 20);

                #endregion

                #region Case 1:

                case 1:

                    return _df.EditText("Enter new PV1 name", PV1_name, 20);

                #endregion

                #region Case 2:

                case 2:

                    return _df.EditText("Enter new PV2 name", PV2_name, 20);

                #endregion

                #region Case 3:

                case 3:

                    return _df.EditText("Enter new PV3 name", PV3_name, 20);

                #endregion

                #region Default Case

                default:
                    return new List<DataPair>();

                #endregion
            }
        }

        /// <summary>
        /// Edits the alarm setup.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="sub_idx">Index of the sub.</param>
        /// <returns></returns>
        private List<DataPair> EditAlarmSetup(int idx, ref short[] data, int sub_idx)
        {
            // sub_idx 3 is not an alarm block. It selects the thermocouple-check page, which uses
            // its own set of registers and ignores the alarm stride below.
            if (sub_idx == 3)
            {
                switch (idx)
                {
                    case 0:
                    case 1:
                    case 2:
                        // The three source items share one helper. idx itself is passed on to say
                        // which source (0, 1 or 2) is being edited.
                        return _df.EditTCCheck(ref data, TC_CK_SRC, idx);
                    case 3:
                        // The tolerance band and the two source offsets are whole numbers from
                        // -9999 to 9999.
                        return _df.EditNumber("Enter new tolerance band", TC_CK_BND, 0, -9999, 9999);
                    case 4:
                        return _df.EditNumber("Enter new source 2 offset", TC_CK_OFF2, 0, -9999, 9999);
                    case 5:
                        return _df.EditNumber("Enter new source 3 offset", TC_CK_OFF3, 0, -9999, 9999);
                    default:
                        return new List<DataPair>();
                }
            }

            // For the real alarms, each block's type, setpoint and hysteresis registers step by 3
            // per alarm. For example, sub_idx 1 puts the type at Alarm1_type + 3 and the setpoint
            // at Alarm1_Setpt + 3.
            switch (idx)
            {
                case 0:
                    
                    // The setpoint's decimal format is packed into the alarm's type register. The
                    // code masks it with SPP_prog_num_st and divides by 8, so a masked value of 24
                    // gives dp 3. That dp is then passed through AlarmDP.
                    int dp = (data[Alarm1_type + 3 * sub_idx] & SPP_prog_num_st) / 8;
                    
                    // AlarmDP's result is cast to int and used as the decimal-place count. The
                    // setpoint itself is bounded from -9999 to 9999.
                    return _df.EditNumber("Enter new alarm setpoint", Alarm1_Setpt + 3 * sub_idx, (int)AlarmDP(dp, ref data), -9999, 9999);

                case 1:
                    
                    // Items 3, 5, 6 and 8 all target this same type register as well. They differ
                    // only in the last argument passed (8, 7, modeE and 9), so each edits a
                    // separate part of that one register.
                    return _df.EditAlarmTypes(ref data, Alarm1_type + 3 * sub_idx);
                
                case 2:
                    
                    return _df.EditNumber("Enter new alarm hysteresis", Alarm1_hys + 3 * sub_idx, 0, 9999);

                case 3:
                    
                    return _df.ToggleEdit(ref data, Alarm1_type + 3 * sub_idx, "disabled", "enabled", 8);

                case 4:
                    
                    // The ON delay is the one alarm register here that steps by 1 per alarm
                    // instead of 3. Alarm 3 (sub_idx 2) therefore uses Alarm1_ON_dly + 2.
                    return _df.EditNumber("Enter new alarm ON delay", Alarm1_ON_dly + sub_idx, 0, 9999);

                case 5:
                    
                    return _df.EditYesNo(ref data, Alarm1_type + 3 * sub_idx, 7);

                case 6:
                    
                    return _df.EditYesNo(ref data, Alarm1_type + 3 * sub_idx, modeE);

                case 7:
                    
                    return _df.EditAlarmInhibits(ref data, Alarm1_type + 3 * sub_idx);

                case 8:
                    
                    return _df.EditYesNo(ref data, Alarm1_type + 3 * sub_idx, 9);

                default:

                    return new List<DataPair>();

            }
        }

        private List<DataPair> EditRelayAssignment(int idx, ref short[] data)
        {
            // The relay dialog receives the register image, the product ID read from the image,
            // the item index and the base relay-assignment address.
            frmRelaySelect frm = new frmRelaySelect(ref data, data[product_ID], idx, Relay1_assign);

            // Only an OK result returns the form's pairs. Any other result returns an empty list,
            // so the caller gets nothing to write.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                return frm.WriteData();
            }
            else
            {
                return new List<DataPair>();
            }
        }

        /// <summary>
        /// Edits the relay setpoints.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditRelaySetpoints(int idx, ref short[] data)
        {
            // Both branches edit the same register, RLY_SPA_IN1_ON + idx; the head type in
            // register 12 only changes how the value is entered.
            PVTType headType = (PVTType)data[12];

            // Vacuum heads enter the setpoint in scientific notation, using the ssilogtorr edit
            // type.
            if (headType == PVTType.vacuum)
            {
                return _df.EditScientificNumber("Edit new relay setpoint", RLY_SPA_IN1_ON + idx, frmEditScientificNotation.ScientificEditType.ssilogtorr);
            }
            else
            {
                // Every other head type edits a plain integer over the full 16-bit signed range.
                return _df.EditNumber("Edit new relay setpoint", RLY_SPA_IN1_ON + idx, 0, -32768, 32767);
            }
        }

        /// <summary>
        /// Edits the input setup.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="sub_idx">Index of the sub.</param>
        /// <returns></returns>
        private List<DataPair> EditInputSetup(int idx, ref short[] data, int sub_idx)
        {
            // The core registers of each input step by 5 per input. For sub_idx 2 the offset is
            // 10: the type is at 26, the full scale at 29 and the decimal point at 30. The offset,
            // trip-point, limit and open-TC registers use other strides further down.
            int sub_offset = 5 * sub_idx;

            // The decimal-point count is read once on entry. The scale, offset, trip-point and
            // limit edits below all use it.
            short dp = data[20 + sub_offset];

            // When register 12 holds 5, an extra item 7 (the scale list in register 13) is
            // inserted. Every later item moves up by one, so trip point 1's setpoint is idx 8 here
            // but idx 7 in the other branch. The two branches must be kept matched.
            if (data[12] == 5)
            {
                switch (idx)
                {
                    case 0:

                        // The input type is edited in place at register 16 of the input's block;
                        // item 16 below targets the same register.
                        return _df.EditInputTypes(ref data, 16 + sub_offset);

                    case 1:

                        return _df.EditNumber("Set new filter time", AD1_fil_time + sub_offset, 0, 0, 32767);

                    case 2:

                        return _df.EditNumber("Set new init scale", IN1_Init_scale + sub_offset, dp, -32768, 32767);

                    case 3:

                        return _df.EditNumber("Set new full scale", 19 + sub_offset, dp, -32768, 32767);

                    case 4:

                        // The decimal-point register accepts 0 to 4 places.
                        return _df.EditNumber("Set decimal point location", 20 + sub_offset, 0, 0, 4);

                    case 5:

                        // The four open-input choices are listed in register order, so their
                        // positions in the list matter.
                        List<string> sc = new List<string>();

                        sc.Add("up scale");
                        sc.Add("down scale");
                        sc.Add("one trip point");
                        sc.Add("two trip points");

                        // The open-TC register also carries the two trip-point direction flags.
                        // Items 10 and 13 toggle it with 8 and 9 as the last argument, while this
                        // list edit passes 0 and 2.
                        return _df.EditList(ref data, open_TC1 + sub_idx, sc, 0, 2);

                    case 6:

                        // The offset registers step by 1 per input and are limited to plus or
                        // minus 5000, scaled by the input's decimal point.
                        return _df.EditNumber("Set input offset", IN1_OFFSET + sub_idx, dp, -5000, 5000);

                    case 7:

                        List<string> th = new List<string>();

                        th.Add("linear Microns");
                        th.Add("log Torr");
                        th.Add("auto scale");

                        // Register 13 is shared by all inputs, and sub_idx * 4 picks each input's
                        // part of it. Input 0 passes 0, input 1 passes 4 and input 2 passes 8,
                        // each with 4 as the last argument.
                        return _df.EditList(ref data, 13, th, sub_idx * 4, 4);

                    case 8:

                        // The trip-point registers step by 4 per input, holding each input's
                        // setpoint and force value for both trip points.
                        return _df.EditNumber("Set Trip Point 1 Setpoint", IN1_TP1_SP + sub_idx * 4, dp, -32768, 32768);

                    case 9:
                        return _df.EditNumber("Set Trip Point 1 Force Value", IN1_TP1_FV + sub_idx * 4, dp, -32768, 32768);

                    case 10:
                        return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 8);

                    case 11:
                        return _df.EditNumber("Set Trip Point 2 Setpoint", IN1_TP2_SP + sub_idx * 4, dp, -32768, 32768);

                    case 12:
                        return _df.EditNumber("Set Trip Point 2 Force Value", IN1_TP2_FV + sub_idx * 4, dp, -32768, 32768);

                    case 13:
                        return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 9);

                    case 14:
                        // The high-input-limit setpoint and hysteresis registers step by 1 per
                        // input.
                        return _df.EditNumber("Set High Input Limit Setpoint", HLA1_SP + sub_idx, dp, -32768, 32768);

                    case 15:
                        return _df.EditNumber("Set High Input Limit Hysteresis", HLA1_HYS + sub_idx, dp, -32768, 32768);

                    case 16:
                        // This yes/no item edits the input type register again, passing our_addr
                        // as the last argument.
                        return _df.EditYesNo(ref data, 16 + sub_offset, our_addr);

                    default:
                        return new List<DataPair>();
                }
            }
            else
            {
                // This branch has the same items but no register-13 scale list, so from trip point
                // 1 onward every index is one lower than in the branch above.
                switch (idx)
                {
                    case 0:

                        return _df.EditInputTypes(ref data, 16 + sub_offset);

                    case 1:

                        return _df.EditNumber("Set new filter time", AD1_fil_time + sub_offset, 0, 0, 32767);

                    case 2:

                        return _df.EditNumber("Set new init scale", IN1_Init_scale + sub_offset, dp, -32768, 32767);

                    case 3:

                        return _df.EditNumber("Set new full scale", 19 + sub_offset, dp, -32768, 32767);

                    case 4:

                        return _df.EditNumber("Set decimal point location", 20 + sub_offset, 0, 0, 4);

                    case 5:

                        List<string> sc = new List<string>();

                        sc.Add("up scale");
                        sc.Add("down scale");
                        sc.Add("one trip point");
                        sc.Add("two trip points");

                        return _df.EditList(ref data, open_TC1 + sub_idx, sc, 0, 2);

                    case 6:

                        return _df.EditNumber("Set input offset", IN1_OFFSET + sub_idx, dp, -5000, 5000);

                    case 7:

                        return _df.EditNumber("Set Trip Point 1 Setpoint", IN1_TP1_SP + sub_idx * 4, dp, -32768, 32768);

                    case 8:
                        return _df.EditNumber("Set Trip Point 1 Force Value", IN1_TP1_FV + sub_idx * 4, dp, -32768, 32768);

                    case 9:
                        return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 8);

                    case 10:
                        return _df.EditNumber("Set Trip Point 2 Setpoint", IN1_TP2_SP + sub_idx * 4, dp, -32768, 32768);

                    case 11:
                        return _df.EditNumber("Set Trip Point 2 Force Value", IN1_TP2_FV + sub_idx * 4, dp, -32768, 32768);

                    case 12:
                        return _df.ToggleEdit(ref data, open_TC1 + sub_idx, "input above setpoint", "input below setpoint", 9);

                    case 13:
                        return _df.EditNumber("Set High Input Limit Setpoint", HLA1_SP + sub_idx, dp, -32768, 32768);

                    case 14:
                        return _df.EditNumber("Set High Input Limit Hysteresis", HLA1_HYS + sub_idx, dp, -32768, 32768);

                    case 15:
                        return _df.EditYesNo(ref data, 16 + sub_offset, our_addr);

                    default:
                        return new List<DataPair>();
                }
            }
        }

        /// <summary>
        /// Edits the output setup.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="sub_idx">Index of the sub.</param>
        /// <returns></returns>
        private List<DataPair> EditOutputSetup(int idx, ref short[] data, int sub_idx)
        {
            // Output blocks step by 3 registers. From the third output on (sub_idx above 1)
            // Setpoint is added too, so those outputs lie apart from outputs 1 and 2. Output 3
            // (sub_idx 2) uses an offset of 6 + Setpoint.
            int sub_offset = sub_idx * 3;

            if (sub_idx > 1)
                sub_offset += Setpoint;

            switch (idx)
            {
                case 0:
                    
                    // The output type list is told the model number 9200, the same number passed
                    // to the calibration and tuning forms below.
                    return _df.EditOutputTypes(ref data, DAC1_assign + sub_offset, 9200);
                
                case 1:
                    
                    return  _df.EditNumber("Set output offset", AOut1_off + sub_offset, 0, -32768, 32767);
                
                case 2:
                    
                    return _df.EditNumber("Set output range",AOut1_rng + sub_offset, 0, -32768, 32767);

                case 3:
                    
                    // The current range is one bit of the assignment register, selected by
                    // degree, so toggling it leaves the assignment itself unchanged.
                    return _df.ToggleEdit(ref data, DAC1_assign + sub_offset, "4 - 20 mA", "0 - 20 mA", degree);

                default:

                    return new List<DataPair>();     
            }
        }

        /// <summary>
        /// Edits the passcode.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditPasscode(int idx, ref short[] data)
        {
            // The level 2 passcode is at the fixed address 443, while level 1 uses pass_code. The
            // two web passcodes are limited to 0 to 9999.
            switch (idx)
            {
                case 0:
                    
                    return _df.EditNumber("Enter new level 1 passcode", pass_code, 0, Int16.MinValue, Int16.MaxValue);

                case 1:
                    
                    return _df.EditNumber("Enter new level 2 passcode", 443, 0, Int16.MinValue, Int16.MaxValue);
                
                case 2:
                    
                    return _df.EditNumber("Enter new level 1 web passcode", Web_code0, 0, 0, 9999);
                
                case 3:
                    
                    return _df.EditNumber("Enter new level 2 web passcode", Web_code1, 0, 0, 9999);

                case 4:

                    // This toggle uses the overload without a position argument and offers "0" and
                    // "1" as its two states.
                    return _df.ToggleEdit(ref data, WEB_CH_enable, "0", "1");

                case 5:
                    
                    // Items 5 to 8 toggle positions 0 to 3 of the one Alarm_polarity register, so
                    // the position is idx - 5.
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

        /// <summary>
        /// Edits the IP address.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditIPAddress(int idx, ref short[] data)
        {
            // Twelve values are gathered: four starting at IP_addr, then four at IP_mask, then
            // four at IP_gate. The form receives them together with the base address IP_addr.
            List<short> bytes = new List<short>();
            frmEditIP frm = null;

            // set up the address data to edit
            bytes = new List<short>();

            bytes.Add(data[IP_addr]);
            bytes.Add(data[IP_addr + 1]);
            bytes.Add(data[IP_addr + 2]);
            bytes.Add(data[IP_addr + 3]);
            bytes.Add(data[IP_mask]);
            bytes.Add(data[IP_mask + 1]);
            bytes.Add(data[IP_mask + 2]);
            bytes.Add(data[IP_mask + 3]);
            bytes.Add(data[IP_gate]);
            bytes.Add(data[IP_gate + 1]);
            bytes.Add(data[IP_gate + 2]);
            bytes.Add(data[IP_gate + 3]);

            frm = new frmEditIP(bytes, IP_addr);

            // The dialog result is not checked, and an empty list is returned in every case, so
            // the caller gets no DataPair from this edit.
            frm.ShowDialog();

            return new List<DataPair>();
        }

        /// <summary>
        /// Edits the event control.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditEventControl(int idx, ref short[] data)
        {
            // Items 0 to 4 are fixed numeric edits. Every higher idx becomes a paired edit of the
            // hold-enable and hold-polarity registers.
            switch (idx)
            {
                case 0:
                    
                    // The hold instrument number is limited to 0 through 25. The run and reset
                    // events below accept -1 as their lowest value.
                    return _df.EditNumber("Enter hold instrument number", hold_inst, 0, 0, 25);
                
                case 1:
                    
                    return _df.EditNumber("Enter minimum PV", hold_PV_min, 0, 0, Inst_calc);
                
                case 2:
                    
                    return _df.EditNumber("Enter maximum PV", hold_PV_max, 0, 0, Inst_calc);
                
                case 3:

                    return _df.EditNumber("Enter event for program run", event_run, 0, -1, degree);
                
                case 4:

                    return _df.EditNumber("Enter event for program reset", event_reset, 0, -1, degree);
                
                default:

                    // Items from 5 up pass idx - 5 as the position in both event_hold and
                    // event_hold_pol. Item 7, for example, edits position 2 of each.
                    List<string> ina = new List<string>();
                    List<string> oca = new List<string>();

                    ina.Add("inactive");
                    ina.Add("active");

                    oca.Add("closed");
                    oca.Add("open");

                    return _df.EditDoubleList(ref data, event_hold, ina, event_hold_pol, oca, idx - 5, 1, idx - 5, 1, false);
            }
        }

        /// <summary>
        /// Edits the valve setup.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditValveSetup(int idx, ref short[] data)
        {
            // The two label lists are only filled for the bitmap items; item 0 returns before
            // using them.
            List<string> dc = new List<string>();
            List<string> ndc = new List<string>();

            switch (idx)
            {
                case 0:

                    // The upper bound is not a constant. It is read from the VC_ADC_max_pts
                    // register of the current image, so the allowed filter factor follows whatever
                    // that register holds.
                    return _df.EditNumber("Edit new filter factor", VC_ADC_pts, 0, 0, data[VC_ADC_max_pts]);

                default:

                    dc.Add("critical disabled");
                    dc.Add("critical enabled");

                    ndc.Add("non-critical disabled");
                    ndc.Add("non-critical enabled");

                    // Items from 1 up edit position idx - 1 in both the critical and non-critical
                    // alarm bitmaps, so item 1 is position 0 in each.
                    return _df.EditDoubleList(ref data, VC_Crit_AL_bitmap, dc, VC_Non_Crit_AL_bitmap, ndc, idx - 1, 1, idx - 1, 1, false);
            }
        }
        
        /// <summary>
        /// Edits the valve inputs.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="sub_idx">Index of the sub.</param>
        /// <returns></returns>
        private List<DataPair> EditValveInputs(int idx, ref short[] data, int sub_idx)
        {
            // Each valve has its own decimal-point register, one step apart. The gain, deadband,
            // enable, trim-enable and use-current registers step by modeE per valve instead.
            short dp = data[VC_IN1_DP + sub_idx];
            short offset = (short)(sub_idx * modeE);

            List<string> sc;

            switch (idx)
            {
                case 0:

                    return _df.EditNumber("Enter new decimal place", VC_IN1_DP + sub_idx, 0, 0, 4);

                case 1:

                    return _df.EditNumber("Enter new gain value", VC_Gain1 + offset, 0, 0, def_limit_LTC);

                case 2:

                    return _df.EditNumber("Enter new deadband value", VC_DeadBand1 + offset, dp, 0, 32000);

                case 3:

                    return _df.EditYesNo(ref data, VC_Enable1 + offset, -1);

                case 4:

                    // Item 4 has no edit and always returns an empty list.
                    return new List<DataPair>();

                case 5:

                    return _df.EditYesNo(ref data, VC_Trim_enable1 + offset, -1);

                case 6:

                    // Only sub_idx 0 to 3 are valid valves; any other value returns an empty list.
                    switch (sub_idx)
                    {
                        case 0:

                            // The upper bound is the valve's stored maximum divided by 10 to the
                            // power dp, then truncated. A stored 5000 with dp 2 gives 5000 / 100 =
                            // 50.
                            return _df.EditNumber("Enter new Valve 1 target setpoint", VC_Tar_setpoint1 + sub_idx, dp, 0, (int)(data[VC_max_valve1] / Math.Pow(10, dp)));

                        case 1:

                            return _df.EditNumber("Enter new Valve 2 target setpoint", VC_Tar_setpoint1 + sub_idx, dp, 0, (int)(data[VC_max_valve2] / Math.Pow(10, dp)));

                        case 2:

                            return _df.EditNumber("Enter new Valve 3 target setpoint", VC_Tar_setpoint1 + sub_idx, dp, 0, (int)(data[VC_max_valve3] / Math.Pow(10, dp)));

                        case 3:

                            return _df.EditNumber("Enter new Valve 4 target setpoint", VC_Tar_setpoint1 + sub_idx, dp, 0, (int)(data[VC_max_valve4] / Math.Pow(10, dp)));

                        default:

                            return new List<DataPair>();

                    }

                case 7:

                    // The trim range steps by 1 per valve and has BO_data as its upper bound.
                    return _df.EditNumber("Enter new trim range value", VC_Trim_range1 + sub_idx, dp, 0, BO_data);

                case 8:

                    return _df.EditYesNo(ref data, VC_IN1_use_cur + offset, -1);

                case 9:

                    sc = new List<string>();

                    sc.Add("voltage");
                    sc.Add("mA / 124 Ω");
                    sc.Add("mA / 249 Ω");
                    sc.Add("mA / 499 Ω");

                    // The four input-type choices are written to the valve's own type register,
                    // with -1 and 16 as the last two arguments, as the other whole-register lists
                    // in this file use.
                    return _df.EditList(ref data, VC_IN1_type + sub_idx, sc, -1, 16);

                case 10:

                    switch (sub_idx)
                    {
                        case 0:

                            // The bounds of each valve maximum shrink with dp. At dp 0 they are
                            // 100 to 30000, and at dp 1 they are 10 to 3000. At dp 4 the lower
                            // bound truncates 0.01 to 0 and the upper 3.0 to 3.
                            return _df.EditNumber("Enter new Valve 1 max", VC_max_valve1, dp, (int)(100 / Math.Pow(10, dp)), (int)(30000 / Math.Pow(10, dp)));

                        case 1:

                            return _df.EditNumber("Enter new Valve 2 max", VC_max_valve2, dp, (int)(100 / Math.Pow(10, dp)), (int)(30000 / Math.Pow(10, dp)));

                        case 2:

                            return _df.EditNumber("Enter new Valve 3 max", VC_max_valve3, dp, (int)(100 / Math.Pow(10, dp)), (int)(30000 / Math.Pow(10, dp)));

                        case 3:

                            return _df.EditNumber("Enter new Valve 4 max", VC_max_valve4, dp, (int)(100 / Math.Pow(10, dp)), (int)(30000 / Math.Pow(10, dp)));

                        default:

                            return new List<DataPair>();

                    }

                default:

                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Edits the menu security.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditMenuSecurity(int idx, ref short[] data)
        {
            List<string> ss = new List<string>();

            ss.Add("operator");
            ss.Add("supervisor");
            ss.Add("administrator");

            // Eight items share each register starting at 872: idx / 8 picks the register and idx
            // % 8 * 2 is the fourth argument, with 2 as the last. Item 10 gives register 873 and
            // the value 4. The three security levels are listed in order.
            return _df.EditList(ref data, 872 + idx / 8, ss, idx % 8 * 2, 2);
        }

        /// <summary>
        /// Edits the curve entry.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="sub_idx">Index of the sub.</param>
        /// <returns></returns>
        private List<DataPair> EditCurveEntry(int idx, ref short[] data, int sub_idx)
        {
            // Each curve is a block of AOut1_off registers starting at Curve_Data. Item 0 is the
            // block's first register, and item n is register n of that block.
            int sub_offset = sub_idx * AOut1_off;

            switch (idx)
            {
                case 0:

                    return _df.ToggleEdit(ref data, Curve_Data + sub_offset, "none", "linear");

                default:

                    // The point values are edited without a prompt. For sub_idx 1 and idx 3 the
                    // address is Curve_Data + AOut1_off + 3.
                    return _df.EditNumber("", Curve_Data + sub_offset + idx, 0, Int16.MinValue, Int16.MaxValue);
            }
        }

        /// <summary>
        /// Edits the alternate PID.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="sub_idx">Index of the sub.</param>
        /// <returns></returns>
        private List<DataPair> EditAlternatePID(int idx, ref short[] data, int sub_idx)
        {
            // Each alternate PID set takes six consecutive registers starting at 9200. Set 2
            // (sub_idx 1) begins at 9206, and idx is added to the set's start in the order shown.
            int sub_offset = sub_idx * 6;

            switch (idx)
            {
                case 0:

                    // The proportional band has 1 decimal place, and reset and rate have 2. The
                    // integral preset and the high and low limits are whole numbers from -100 to
                    // 100.
                    return _df.EditNumber("Enter new proportional band", 9200 + sub_offset, 1, -1, Web_port_flag4);
                
                case 1:
                    
                    return _df.EditNumber("Enter new reset", 9200 + sub_offset + 1, 2, 0, modeE);
                
                case 2:
                    
                    return _df.EditNumber("Enter new rate", 9200 + sub_offset + 2, 2, 0, modeE);
                
                case 3:
                    
                    return _df.EditNumber("Enter new integral preset", 9200 + sub_offset + 3, 0, -100, 100);

                case 4:
                    
                    return _df.EditNumber("Enter new high limit", 9200 + sub_offset + 4, 0, -100, 100);

                case 5:
                    
                    return _df.EditNumber("Enter new low limit", 9200 + sub_offset + 5, 0, -100, 100);
                
                default:
                    
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Edits the AI setup.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="sub_idx">Index of the sub.</param>
        /// <returns></returns>
        private List<DataPair> EditAISetup(int idx, ref short[] data, int sub_idx)
        {
            // Any negative idx returns an empty list without touching the image.
            if (idx > -1)
            {
                // The first BrasaTecAIInputs items select input types. The following items map back
                // onto the same per-board register range to pick correction curves, so item
                // BrasaTecAIInputs edits the same register as item 0.
                if (idx < BrasaTecAIInputs)
                {
                    // Each board owns BrasaTecAIInputs registers, so board b, input i is
                    // BrasaTec_ai_type + b * BrasaTecAIInputs + i.
                    return _df.EditAIBTypes(ref data, sub_idx * BrasaTecAIInputs + idx + BrasaTec_ai_type);
                }
                else
                {
                    return _df.EditAICorrectionCurves(ref data, sub_idx * BrasaTecAIInputs + (idx - BrasaTecAIInputs) + BrasaTec_ai_type);
                }
            }
            else
            {
                return new List<DataPair>();
            }
        }

        /// <summary>
        /// Edits the general purpose input configuration.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditAIConfiguration(int idx, ref short[] data, LoginLevel ll)
        {
            // Register modeE selects the menu layout. When it holds 3, item 0 is a separate board
            // calibration and the user and full calibrations are items 1 and 2. For any other
            // value those two become items 0 and 1.
            Configurator.Calibration_Forms.frmBrasaTecAIBCalibration frmAIBCal;

            if (data[modeE] == 3)
            {
                switch (idx)
                {
                    case 0:

                        // The poll list is cleared and refilled inside a lock, so code that also
                        // locks _pollmap never sees it half built. UpdatePollmap is called only
                        // after the lock is released.
                        lock (_pollmap)
                        {
                            _pollmap.Clear();

                            _pollmap.Add(100);
                            _pollmap.Add(BrasaTec_ai);
                            _pollmap.Add(Cal_back);
                            _pollmap.Add(9100);
                        }

                        UpdatePollmap();

                        // Both calibration forms receive the register image and the model number
                        // 9200. Each runs modally, so the method returns only after the form
                        // closes.
                        Configurator.Calibration_Forms.frmAIBoardCalibrationPVT form = new Configurator.Calibration_Forms.frmAIBoardCalibrationPVT(ref data, 9200);

                        form.ShowDialog();
                        form.Dispose();

                        return new List<DataPair>();

                    case 1:

                        // The user and full calibrations both poll the same five entries, 100
                        // followed by def_limit_LTC, IN1_value, DP_block0 and programbuffer.
                        lock (_pollmap)
                        {
                            _pollmap.Clear();

                            _pollmap.Add(100);
                            _pollmap.Add(def_limit_LTC);
                            _pollmap.Add(IN1_value);
                            _pollmap.Add(DP_block0);
                            _pollmap.Add(programbuffer);
                        }

                        UpdatePollmap();

                        frmAIBCal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, 9200);

                        frmAIBCal.ShowDialog();
                        frmAIBCal.Dispose();

                        return new List<DataPair>();

                    case 2:

                        // Full calibration opens only for the uberuser login level. Any other
                        // level sees a warning and gets an empty list.
                        if (ll == LoginLevel.uberuser)
                        {
                            lock (_pollmap)
                            {
                                _pollmap.Clear();

                                _pollmap.Add(100);
                                _pollmap.Add(def_limit_LTC);
                                _pollmap.Add(IN1_value);
                                _pollmap.Add(DP_block0);
                                _pollmap.Add(programbuffer);
                            }

                            UpdatePollmap();

                            frmAIBCal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, 9200);

                            frmAIBCal.ShowDialog();
                            frmAIBCal.Dispose();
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
                // This branch offers the same calibrations as items 1 and 2 of the branch above,
                // moved down by one.
                switch (idx)
                {
                    case 0:

                        lock (_pollmap)
                        {
                            _pollmap.Clear();

                            _pollmap.Add(100);
                            _pollmap.Add(def_limit_LTC);
                            _pollmap.Add(IN1_value);
                            _pollmap.Add(DP_block0);
                            _pollmap.Add(programbuffer);
                        }

                        UpdatePollmap();

                        frmAIBCal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.user, 9200);

                        frmAIBCal.ShowDialog();

                        return new List<DataPair>();

                    case 1:

                        if (ll == LoginLevel.uberuser)
                        {
                            lock (_pollmap)
                            {
                                _pollmap.Clear();

                                _pollmap.Add(100);
                                _pollmap.Add(def_limit_LTC);
                                _pollmap.Add(IN1_value);
                                _pollmap.Add(DP_block0);
                                _pollmap.Add(programbuffer);
                            }

                            UpdatePollmap();

                            frmAIBCal = new Configurator.Calibration_Forms.frmBrasaTecAIBCalibration(ref data, Configurator.Calibration_Forms.frmBrasaTecAIBCalibration.CalMode.full, 9200);

                            frmAIBCal.ShowDialog();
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

        /// <summary>
        /// Edits the tuning assistant.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <param name="ll">The ll.</param>
        /// <returns></returns>
        private List<DataPair> EditTuningAssistant(int idx, ref short[] data, LoginLevel ll)
        {
            // idx and ll are not used. The tuning form always runs with the same seven-entry poll
            // list and model 9200, and the method returns an empty list afterwards.
            frmTuningAssistant frm;

            lock (_pollmap)
            {
                _pollmap.Clear();
                _pollmap.Add(0);
                _pollmap.Add(100);
                _pollmap.Add(def_limit_LTC);
                _pollmap.Add(400);
                _pollmap.Add(DP_block0);
                _pollmap.Add(9200);
                _pollmap.Add(9300);
            }

            UpdatePollmap();

            frm = new frmTuningAssistant(ref data, 9200);

            frm.ShowDialog();

            return new List<DataPair>();
        }

        /// <summary>
        /// Edits the ADAM offset.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditADAMOffset(int idx, ref short[] data)
        {
            // Indexes up to Alarm2_Setpt are the enable flag and per-input offsets. After
            // Alarm2_Setpt, the index is rebased to 0 to select correction curves.
            if (idx <= Alarm2_Setpt)
            {
                // Item 0 toggles position 0 of the offset-enable register between "no" and "yes".
                switch (idx)
                {
                    case 0:

                        return _df.ToggleEdit(ref data, AIB_off_enable, "no", "yes", 0);

                    default:

                        // Input n's offset lives at ADAM_Offset + n - 1, as ADAMOffset shows it.
                        return _df.EditNumber("Enter new offset value", ADAM_Offset + idx - 1, 1, -50, Control_out);
                }
            }
            else
            {
                // The correction-curve address is rebased by Alarm2_Setpt + 1. idx Alarm2_Setpt +
                // 1 gives BrasaTec_ai_type + 0, and idx Alarm2_Setpt + 3 gives BrasaTec_ai_type +
                // 2.
                return _df.EditAICorrectionCurves(ref data, idx + BrasaTec_ai_type - Alarm2_Setpt - 1);
            }
        }

        /// <summary>
        /// Edits the aux SP config.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditAuxSPConfig(int idx, ref short[] data)
        {
            List<string> lps;

            // Items 0 to 2 choose which loop each of three registers follows. Every later item
            // edits a plain offset at SL_RT_enable1 + idx, so item 4 writes SL_RT_enable1 + 4, in
            // the same run just after the three loop selectors.
            switch (idx)
            {
                case 0:
                case 1:
                case 2:

                    lps = new List<string>();

                    lps.Add("Off");
                    lps.Add("Loop 1");
                    lps.Add("Loop 2");
                    lps.Add("Loop 3");

                    return _df.EditList(ref data, SL_RT_enable1 + idx, lps, -1, 16);

                default:

                    return _df.EditNumber("Enter new offset value", SL_RT_enable1 + idx, 0, -32768, 32767);
            }
        }

        /// <summary>
        /// Edits the TC correction.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditTCCorrection(int idx, ref short[] data)
        {
            // Each thermocouple correction table is a block of 20 registers starting at 2040;
            // table idx 2 starts at 2080. The form is shown modally, and an empty list is returned
            // whatever its result.
            frmEditNumericDataPairList frm = new frmEditNumericDataPairList(frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);

            frm.Offset = 2040 + idx * 20;
            
            frm.ShowDialog();

            return new List<DataPair>();
        }

        /// <summary>
        /// Edits the DF1 setup.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditDF1Setup(int idx, ref short[] data)
        {
            // Most items edit fixed addresses from 860 to 869, and item 8 uses PLCnum2wrx. ret
            // starts empty, so a cancelled dialog in items 2 and 3 returns nothing to write.
            List<DataPair> ret = new List<DataPair>();
            frmEditNumber frm;
            List<string> str = new List<string>();

            switch (idx)
            {
                case 0:

                    ret = _df.EditNumber("Enter new node", 860, 0, 0, 30000);

                    break;

                case 1:

                    ret = _df.EditNumber("Enter new PLC node", 861, 0, 0, 30000);

                    break;

                case 2:

                    // The read table and write table (items 2 and 3) both edit register 862. They
                    // differ only in the last three constructor arguments, (8, 0, 7) against (8,
                    // 8, degree), so they set separate parts of the same register.
                    frm = new frmEditNumber("Enter new read table", 862, 0, 255, 8, 0, 7);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The pair is built by hand from the register number and the new value,
                        // both as text. This is the same address-and-value form the _df helpers
                        // return.
                        ret.Add(new DataPair(862.ToString(), frm.NewValue().ToString()));
                    }

                    break;

                case 3:

                    frm = new frmEditNumber("Enter new write table", 862, 0, 255, 8, 8, degree);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ret.Add(new DataPair(862.ToString(), frm.NewValue().ToString()));
                    }

                    break;

                case 4:
                    ret = _df.EditNumber("Update PLC intermessage delay (50 - 5000 ms)", 863, 0, Control_out, 5000);
                    break;

                case 5:
                    ret = _df.EditNumber("Update PLC read count", 865, 0, 0, 30000);
                    break;

                case 6:
                    ret = _df.EditNumber("Update PLC write count", 866, 0, 0, 30000);
                    break;

                case 7:
                    ret = _df.EditNumber("Update PLC table offset write, extra", 867, 0, 0, 30000);
                    break;

                case 8:
                    ret = _df.EditNumber("Update PLC write count, extra", PLCnum2wrx, 0, 0, 30000);
                    break;

                case 9:
                    str = new List<string>();

                    str.Add("Disabled");
                    str.Add("Slave mapping enabled");
                    str.Add("Loop mapping enabled");
                    str.Add("Slave & loop mapping enabled");

                    // The four mapping modes are edited as a whole-register list in 869, using the
                    // same -1 and 16 arguments as the other full-register lists.
                    ret = _df.EditList(ref data, 869, str, -1, 16);
                    break;

                default:
                    ret = new List<DataPair>();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Edits the AI correction.
        /// </summary>
        /// <param name="idx">The idx.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<DataPair> EditAICorrection(int idx, ref short[] data)
        {
            // The same correction-table form and type are used as in EditTCCorrection, but the
            // 20-register blocks start at TC_CORR1_T1 instead of 2040. Table idx 1 starts at
            // TC_CORR1_T1 + 20.
            frmEditNumericDataPairList frm = new frmEditNumericDataPairList(frmEditNumericDataPairList.NumericDataPairType.TCCorrection, idx);

            frm.Offset = TC_CORR1_T1 + idx * 20;


            frm.ShowDialog();

            return new List<DataPair>();
        }
    }
}
