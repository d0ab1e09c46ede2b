/*
 * Builds the label-and-value rows for several option pages of the BrasaTec9220 from an array of
 * raw register values. Each page method picks a register block, usually the block base plus an
 * offset from sel, turns each raw code into text through switch tables, local formatters or the
 * _df helpers, and adds a DataPair for each row. Most of those rows carry the register address and
 * raw value next to the text. VacGaugeSetup must set the shared VAC_enable field through VacBase
 * before it computes any address. Most pages, while Global.I.PollmapInitialized is false, also
 * rebuild the shared _pollmap list of block addresses under a lock and then call UpdatePollmap.
 */
using System;
using System.Collections.Generic;
using Configurator;

namespace BrasaTec.Instrument
{
    public partial class BrasaTec9220 : InstrumentBase
    {
        /// <summary>
        /// Produces the rows for vacuum gauge number sel. All register addresses are VAC_enable +
        /// 100 * sel + a fixed field offset, and the value in data[0] decides which source and
        /// calculation codes get a name. Rows are added in a fixed order: enable, source,
        /// calculation type, gas compensation, native scaling, the three scaled values, display
        /// scaling and the leak-up entry.
        /// </summary>
        List<DataPair> VacGaugeSetup(ref short[] data, int sel)
        {
            // Used only as the block counter in the pollmap loop at the end.
            int boffs;

            List<DataPair> interestingData = new List<DataPair>();
            // Each gauge occupies 100 registers. For example, with sel = 2 and VAC_enable = 3100,
            // the enable flag is read from 3300, the source from 3301, the native units from 3302
            // and the calculation type from 3307.
            int offset = 100 * sel;
            // This must run before any VAC_enable arithmetic below. VacBase rewrites the
            // VAC_enable field from data[0], and the pollmap at the end reuses the same value.
            VacBase((short)data[0]);

            // Each row stores the text, the absolute register address and the raw value, so the
            // address must match the one used to read the value.
            interestingData.Add(new DataPair("Gauge Enable", _df.YN(data[VAC_enable + offset]), VAC_enable + offset, data[VAC_enable + offset]));
            // Values in data[0] below SP_bump_timer get names for source codes 0 to 7 only. At or
            // above it, codes 8 to 13 are also named, as the six aux analog inputs.
            if (data[0] < SP_bump_timer)
            {
                switch (data[VAC_enable + offset + 1])
                {
                    case 0:
                        interestingData.Add(new DataPair("Vacuum Source", "Input 1", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 1:
                        interestingData.Add(new DataPair("Vacuum Source", "Input 2", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 2:
                        interestingData.Add(new DataPair("Vacuum Source", "Input 3", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 3:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 1", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 4:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 2", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 5:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 3", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 6:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 4", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 7:
                        interestingData.Add(new DataPair("Vacuum Source", "Varian Gauge 5", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    default:
                        // Any source code not listed for this range of data[0] is shown as
                        // "error". The raw value is still stored in the row.
                        interestingData.Add(new DataPair("Vacuum Source", "error", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                }
            }
            else
            {
                switch (data[VAC_enable + offset + 1])
                {
                    case 0:
                        interestingData.Add(new DataPair("Vacuum Source", "Input 1", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 1:
                        interestingData.Add(new DataPair("Vacuum Source", "Input 2", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 2:
                        interestingData.Add(new DataPair("Vacuum Source", "Input 3", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 3:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 1", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 4:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 2", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 5:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 3", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 6:
                        interestingData.Add(new DataPair("Vacuum Source", "Televac Gauge 4", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 7:
                        interestingData.Add(new DataPair("Vacuum Source", "Varian Gauge 5", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 8:
                        interestingData.Add(new DataPair("Vacuum Source", "Aux Analog Input 1", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 9:
                        interestingData.Add(new DataPair("Vacuum Source", "Aux Analog Input 2", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 10:
                        interestingData.Add(new DataPair("Vacuum Source", "Aux Analog Input 3", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 11:
                        interestingData.Add(new DataPair("Vacuum Source", "Aux Analog Input 4", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 12:
                        interestingData.Add(new DataPair("Vacuum Source", "Aux Analog Input 5", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    case 13:
                        interestingData.Add(new DataPair("Vacuum Source", "Aux Analog Input 6", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                    default:
                        interestingData.Add(new DataPair("Vacuum Source", "error", VAC_enable + offset + 1, data[VAC_enable + offset + 1]));
                        break;
                }
            }
            // The calculation type has three tiers keyed on data[0]: below SP_bump_timer only
            // codes 1 to 3 get names; from SP_bump_timer up to 232 the Televac and custom curve
            // codes are added; from 233 up, code 4 is added as well.
            if (data[0] < SP_bump_timer)
            {
                switch (data[VAC_enable + offset + 7])
                {
                    case 1:
                        interestingData.Add(new DataPair("Calculation Type", "linear log", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 2:
                        interestingData.Add(new DataPair("Calculation Type", "Inficon Pirani eq", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 3:
                        interestingData.Add(new DataPair("Calculation Type", "linear (any units)", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    default:
                        interestingData.Add(new DataPair("Calculation Type", "none", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                }
            }
            else if (((short)data[0]) < 233)
            {
                switch (data[VAC_enable + offset + 7])
                {
                    case 1:
                        interestingData.Add(new DataPair("Calculation Type", "linear log", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 2:
                        interestingData.Add(new DataPair("Calculation Type", "Inficon Pirani eq", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 3:
                        interestingData.Add(new DataPair("Calculation Type", "linear (any units)", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 10:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 7E/R7EM: 1V/dec 10V=10-2t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 11:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 4A/R4AN: 1V/dec 10V=1000t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 12:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 7B/R7BM: 2V/dec 10V=10-3t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 13:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 7F/R7EM: 1V/dec 9V=10-2t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 16:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 1", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 17:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 2", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 18:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 3", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 19:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 4", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 20:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 5", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    // Codes 4 to 9, 14 and 15, and anything above 20, fall here and show "none" in
                    // this tier.
                    default:
                        interestingData.Add(new DataPair("Calculation Type", "none", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                }
            }
            else
            {
                switch (data[VAC_enable + offset + 7])
                {
                    case 1:
                        interestingData.Add(new DataPair("Calculation Type", "linear log", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 2:
                        interestingData.Add(new DataPair("Calculation Type", "Inficon Pirani eq", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 3:
                        interestingData.Add(new DataPair("Calculation Type", "linear (any units)", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 4:
                        interestingData.Add(new DataPair("Calculation Type", "Inficon Cold Cathode eq.", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 10:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 7E/R7EM: 1V/dec 10V=10-2t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 11:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 4A/R4AN: 1V/dec 10V=1000t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 12:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 7B/R7BM: 2V/dec 10V=10-3t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 13:
                        interestingData.Add(new DataPair("Calculation Type", "Televac 7F/R7EM: 1V/dec 9V=10-2t", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 16:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 1", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 17:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 2", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 18:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 3", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 19:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 4", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    case 20:
                        interestingData.Add(new DataPair("Calculation Type", "Custom Curve 5", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                    // Same table as the middle tier plus code 4. Codes 5 to 9 and 14 to 15 still
                    // show "none".
                    default:
                        interestingData.Add(new DataPair("Calculation Type", "none", VAC_enable + offset + 7, data[VAC_enable + offset + 7]));
                        break;
                }
            }
            // Gas compensation sits at field offset 6. Codes 0 to 9 get names, and anything else
            // is shown as "error".
            switch (data[VAC_enable + offset + 6])
            {
                case 0:
                    interestingData.Add(new DataPair("Gas Compensation", "air/CO/O2/N2", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 1:
                    interestingData.Add(new DataPair("Gas Compensation", "Helium", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 2:
                    interestingData.Add(new DataPair("Gas Compensation", "Neon", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 3:
                    interestingData.Add(new DataPair("Gas Compensation", "Argon", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 4:
                    interestingData.Add(new DataPair("Gas Compensation", "Krypton", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 5:
                    interestingData.Add(new DataPair("Gas Compensation", "Xeon", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 6:
                    interestingData.Add(new DataPair("Gas Compensation", "H2", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 7:
                    interestingData.Add(new DataPair("Gas Compensation", "CO2", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 8:
                    interestingData.Add(new DataPair("Gas Compensation", "water vapor", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                case 9:
                    interestingData.Add(new DataPair("Gas Compensation", "freon 12", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
                default:
                    interestingData.Add(new DataPair("Gas Compensation", "error", VAC_enable + offset + 6, data[VAC_enable + offset + 6]));
                    break;
            }
            // The native units code at field offset 2 also serves as the units argument to
            // FormatVacUnits for the next three rows. Changing this table without changing
            // FormatVacUnits makes the units label and the formatted numbers disagree.
            switch (data[VAC_enable + 2 + offset])
            {
                case 0:
                    interestingData.Add(new DataPair("Native Scaling", "torr", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                case 1:
                    interestingData.Add(new DataPair("Native Scaling", "microns", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                case 2:
                    interestingData.Add(new DataPair("Native Scaling", "millibars", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                case 3:
                    interestingData.Add(new DataPair("Native Scaling", "bars", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                case 4:
                    interestingData.Add(new DataPair("Native Scaling", "pascals", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                case 5:
                    interestingData.Add(new DataPair("Native Scaling", "kilopascals", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                case 6:
                    interestingData.Add(new DataPair("Native Scaling", "log of torr", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                case 7:
                    interestingData.Add(new DataPair("Native Scaling", "milli µ", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
                // An unknown code shows the same "torr" text as code 0. Only the raw value in the
                // row tells the two cases apart.
                default:
                    interestingData.Add(new DataPair("Native Scaling", "torr", VAC_enable + 2 + offset, data[VAC_enable + 2 + offset]));
                    break;
            }
            // Display maximum (field 8), zero scale (field 4) and span (field 5) are all formatted
            // with the native units from field 2, not with the display scaling read below.
            interestingData.Add(new DataPair("Display Maximum", FormatVacUnits((short)data[VAC_enable + 8 + offset], (short)data[VAC_enable + 2 + offset]), VAC_enable + 8 + offset, data[VAC_enable + 8 + offset]));
            interestingData.Add(new DataPair("Zero Scale Value", FormatVacUnits((short)data[VAC_enable + offset + 4], (short)data[VAC_enable + 2 + offset]), VAC_enable + offset + 4, data[VAC_enable + offset + 4]));
            interestingData.Add(new DataPair("Span Value", FormatVacUnits((short)data[VAC_enable + offset + 5], (short)data[VAC_enable + 2 + offset]), VAC_enable + offset + 5, data[VAC_enable + offset + 5]));
            // Display scaling at field offset 38 uses its own code table, separate from the native
            // scaling one. Any code outside 0 to 5 is shown as "torr".
            switch (data[VAC_enable + 38 + offset])
            {
                case 0:
                    interestingData.Add(new DataPair("Display Scaling", "log torr", VAC_enable + 38 + offset, data[VAC_enable + 38 + offset]));
                    break;
                case 1:
                    interestingData.Add(new DataPair("Display Scaling", "torr", VAC_enable + 38 + offset, data[VAC_enable + 38 + offset]));
                    break;
                case 2:
                    interestingData.Add(new DataPair("Display Scaling", "microns", VAC_enable + 38 + offset, data[VAC_enable + 38 + offset]));
                    break;
                case 3:
                    interestingData.Add(new DataPair("Display Scaling", "millibars", VAC_enable + 38 + offset, data[VAC_enable + 38 + offset]));
                    break;
                case 4:
                    interestingData.Add(new DataPair("Display Scaling", "pascals", VAC_enable + 38 + offset, data[VAC_enable + 38 + offset]));
                    break;
                case 5:
                    interestingData.Add(new DataPair("Display Scaling", "high resolution microns", VAC_enable + 38 + offset, data[VAC_enable + 38 + offset]));
                    break;
                default:
                    interestingData.Add(new DataPair("Display Scaling", "torr", VAC_enable + 38 + offset, data[VAC_enable + 38 + offset]));
                    break;
            }
            // This address is VAC_enable + 39 + offset, so it moves with the block base that
            // VacBase selects.
            interestingData.Add(new DataPair("Leak Up Test Data", "click", VAC_enable + 39 + offset, data[VAC_enable + 39 + offset]));
            // The poll list is rebuilt only while the global flag says it is not yet initialized.
            // Otherwise, opening this page leaves whatever list is in place.
            if (!Global.I.PollmapInitialized)
            {
                // The list is cleared and refilled inside one lock, so any other code that locks
                // _pollmap never sees it half built.
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(1600);
                    _pollmap.Add(product_ID);
                    // Adds the base address of each of the four gauge blocks. With VAC_enable =
                    // 3100 these are 3100, 3200, 3300 and 3400; with 3400 they are 3400 to 3700.
                    for (boffs = 0; boffs < 4; boffs++)
                        _pollmap.Add(VAC_enable + boffs * 100);
                    _pollmap.Add(programbuffer);
                }
                // Called after the lock is released, so UpdatePollmap is not run while _pollmap is
                // held here.
                UpdatePollmap();
            }
            return interestingData;
        }
        /// <summary>
        /// Chooses the register base for the vacuum gauge blocks from rev, which callers pass as
        /// data[0]. Only an exact match with RLY_STATE_B1 selects 3400; every other value,
        /// including 0, selects 3100. The result is stored in the VAC_enable field, so it affects
        /// every later address computed from it.
        /// </summary>
        void VacBase(short rev)
        {
            if (rev == RLY_STATE_B1)
                VAC_enable = 3400;
            else
                VAC_enable = 3100;
        }

        /// <summary>
        /// Turns a raw signed register value into display text according to the native units code.
        /// Codes 0 and 6 go through the log-torr exponent and mantissa helpers; codes 1 to 5
        /// compute a power of ten from the value read as thousandths of a decade; any other code,
        /// including 7, returns the raw integer.
        /// </summary>
        string FormatVacUnits(short data, short units)
        {
            double exp = 0, mantissa = 0;
            double disp_val;
            string str;

            switch (units)
            {
                case 0:
                    // The exponent and mantissa come from Global helpers whose rules are not in
                    // this code. This method only builds the "m.m e+x" or "m.m e-x" text from
                    // them.
                    exp = Global.GetExponentFromLogTorr(data);
                    mantissa = Global.GetMantissaFromLogTorr(data);
                    // The sign is written out by hand, and the exponent is negated before
                    // formatting, so a negative exponent prints as "e-3" rather than "e--3".
                    if (exp >= 0)
                        str = mantissa.ToString("0.0") + " e+" + exp.ToString("0");
                    else
                        str = mantissa.ToString("0.0") + " e-" + (-exp).ToString("0");
                    break;
                case 1:
                    // The value is read as a base-10 logarithm in thousandths and then multiplied
                    // by 1000. For example, data = -3000 gives 10^-3 * 1000 = 1, shown as "1 µ";
                    // data = 0 gives "1000 µ".
                    disp_val = Math.Pow(10, data / 1000.0) * 1000.0;
                    str = disp_val.ToString("0") + " µ";
                    break;
                case 2:
                    // Codes 2 to 5 use 10^(data / 1000) without a multiplier. For example, data =
                    // 2000 gives 100, shown as "100 mb". With the "0" format, results below 0.5
                    // print as "0".
                    disp_val = Math.Pow(10, data / 1000.0);
                    str = disp_val.ToString("0") + " mb";
                    break;
                case 3:
                    disp_val = Math.Pow(10, data / 1000.0);
                    str = disp_val.ToString("0") + " b";
                    break;
                case 4:
                    disp_val = Math.Pow(10, data / 1000.0);
                    str = disp_val.ToString("0") + " p";
                    break;
                case 5:
                    disp_val = Math.Pow(10, data / 1000.0);
                    str = disp_val.ToString("0") + " kp";
                    break;
                // Code 6 is handled exactly like code 0, so both produce the same exponent
                // notation.
                case 6:
                    exp = Global.GetExponentFromLogTorr(data);
                    mantissa = Global.GetMantissaFromLogTorr(data);
                    if (exp >= 0)
                        str = mantissa.ToString("0.0") + " e+" + exp.ToString("0");
                    else
                        str = mantissa.ToString("0.0") + " e-" + (-exp).ToString("0");
                    break;
                default:
                    // Unhandled units codes get the plain integer text with no unit suffix.
                    str = data.ToString();
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns a single "click" row built from only a label and text, with no register address
        /// or value. This page also does not touch the poll list.
        /// </summary>
        List<DataPair> TuningAssistant(ref short[] data)
        {
            List<DataPair> interestingData = new List<DataPair>();

            interestingData.Add(new DataPair("Tuning Assistant", "click"));
            return interestingData;
        }

        /// <summary>
        /// Builds an alarm status string from the lowest bit of each argument. All higher bits are
        /// ignored. The possible results are "Off", "Critical", "Non-critical" and "Critical +
        /// Non-critical".
        /// </summary>
        string AnalyzeAlarmBitmap(int critical, int noncritical)
        {
            string status = "Off";

            // See if the critical alarm is latched
            if ((critical & 0x1) == 0x1)
                status = "Critical";

            // See if the non-critical alarm is latched
            if ((noncritical & 0x1) == 0x1)
            {
                // Here status is not "Off" only when the critical bit was set above, so both
                // alarms latched gives "Critical + Non-critical".
                if (status != "Off")
                    status += " + Non-critical";
                else
                    status = "Non-critical";
            }

            return status;
        }
       
        /// <summary>
        /// Lists the login level needed for each of 37 menu items. Items are packed eight to a
        /// register starting at Security, so the order of the rows below fixes which register and
        /// which position each item reads.
        /// </summary>
        List<DataPair> MenuSecurity(ref short[] data)
        {
            // Counts the items. offset / 8 picks the register and (offset % 8) * 2 gives the
            // position argument 0, 2, …, 14, which wraps to 0 every eighth item.
            int offset = 0;
            List<DataPair> interestingData = new List<DataPair>();

            // Every row stores the whole shared register as its raw value, not only this item's
            // part. So eight consecutive rows carry the same address and the same raw value.
            interestingData.Add(new DataPair("Program Edit", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Auxiliary Instruments", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Auxiliary Analog Input", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Shutdown", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Adjust Date and Time", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Slave Communications Status", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Backup Compressed Data", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Manual Event Control", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("PID Loop Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            // Worked example: this is item 9, so it reads register Security + 1 with position
            // argument (9 % 8) * 2 = 2.
            interestingData.Add(new DataPair("Event Run Program Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Zone/Load TC Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Port Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Slave Instrument Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Zone Assignments", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            // Inserting or removing a row anywhere above moves every later item to a different
            // register or position, because offset is simply incremented once per row.
            interestingData.Add(new DataPair("Furnace Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Default Wait Limits", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Furnace Name", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Alarm Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Relay Assignments", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Relay Setpoints", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Analog Input Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Output Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Passcodes and Alarm", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("IP Address", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Event Control", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Vacuum Gauge Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Programmer Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Recipe Transfer", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("User Calibration", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Full Calibration", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Set Menu Security", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Read/Write Raw Data", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Tuning Assistant", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Curve Entry", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("ADAM Correction", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            interestingData.Add(new DataPair("Aux SP Configuration", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));
            offset += 1;
            // The last item has offset 36, so the items span Security through Security + 4. No
            // increment follows because nothing else reads offset.
            interestingData.Add(new DataPair("Generic Instrument Setup", _df.LoginLevelString(data[Security + offset / 8], (offset % 8) * 2), Security + (offset / 8), (short)data[Security + (offset / 8)]));

            // Same rebuild pattern as the other pages. This list holds 0, 100, 800, product_ID and
            // programbuffer.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(800);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }

            return interestingData;
        }

        /// <summary>
        /// Lists one custom curve: its type, control range and a table of mV/vacuum point pairs.
        /// The curve is selected by sel, and its registers start at Curve_Data + sel * AOut1_off.
        /// </summary>
        List<DataPair> CurveEntry(ref short[] data, int sel)
        {
            List<DataPair> interestingData = new List<DataPair>();
            // The block stride is AOut1_off registers, so curve sel's registers start sel *
            // AOut1_off above Curve_Data.
            int offset = sel * AOut1_off;
            int index;

            // The first two registers of the block are the curve type and control range. The point
            // pairs start at block offset 2.
            interestingData.Add(new DataPair("Curve Type", _df.BinaryString(data[Curve_Data + offset], 0, "linear", "none"), Curve_Data + offset, data[Curve_Data + offset]));
            interestingData.Add(new DataPair("Control Range", data[Curve_Data + offset + 1].ToString(), Curve_Data + offset + 1, data[Curve_Data + offset + 1]));
            // Point index runs from 1 to VLUP_M_rate - 1. Index i reads mV from block offset 2i
            // and vacuum from 2i + 1, so index 1 uses offsets 2 and 3 and index 2 uses 4 and 5. If
            // VLUP_M_rate is 1 or less, no point rows are added.
            for (index = 1; index < VLUP_M_rate; index++)
            {
                // Point values are shown as plain integers, with no scaling applied.
                interestingData.Add(new DataPair("mV " + index.ToString(), data[Curve_Data + offset + (index * 2)].ToString(), Curve_Data + offset + (index * 2), data[Curve_Data + offset + (index * 2)]));
                interestingData.Add(new DataPair("Vac " + index.ToString(), data[Curve_Data + offset + (index * 2) + 1].ToString(), Curve_Data + offset + (index * 2) + 1, data[Curve_Data + offset + (index * 2) + 1]));
            }
            // Besides the common entries, this list polls Curve_Data, Cus_curves and the fixed
            // blocks 19200 and 19300.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(Curve_Data);
                    _pollmap.Add(Cus_curves);
                    _pollmap.Add(19200);
                    _pollmap.Add(19300);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return interestingData;
        }

        /// <summary>
        /// Lists one PID parameter set: six consecutive registers starting at PID_Data + sel * 6,
        /// in the order prop band, reset, rate, integral preset, high limit and low limit.
        /// </summary>
        List<DataPair> AlternatePID(ref short[] data, int sel)
        {
            List<DataPair> interestingData = new List<DataPair>();
            // Each set is six registers. For example, sel = 2 reads PID_Data + 12 through PID_Data
            // + 17.
            int offset = sel * 6;
            // Prop band, reset and rate go through _df.FormatData with different second arguments.
            // The last three values are shown as plain integers.
            interestingData.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData((short)data[PID_Data + offset], 1), PID_Data + offset, data[PID_Data + offset]));
            interestingData.Add(new DataPair("Reset", _df.FormatData((short)data[PID_Data + offset + 1], 2), PID_Data + offset + 1, data[PID_Data + offset + 1]));
            interestingData.Add(new DataPair("Rate", _df.FormatData((short)data[PID_Data + offset + 2], 2), PID_Data + offset + 2, data[PID_Data + offset + 2]));
            interestingData.Add(new DataPair("Integral Preset", data[PID_Data + offset + 3].ToString(), PID_Data + offset + 3, data[PID_Data + offset + 3]));
            interestingData.Add(new DataPair("High Limit", data[PID_Data + offset + 4].ToString(), PID_Data + offset + 4, data[PID_Data + offset + 4]));
            interestingData.Add(new DataPair("Low Limit", data[PID_Data + offset + 5].ToString(), PID_Data + offset + 5, data[PID_Data + offset + 5]));

            // Polls PID_Data and PID_Data + 100, plus the common entries.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(PID_Data);
                    _pollmap.Add(PID_Data + 100);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return interestingData;
        }

        /// <summary>
        /// Lists the type, correction curve and open-thermocouple direction for the BrasaTecAIInputs
        /// inputs of block sel. Each block is BrasaTecAIInputs registers long, starting at
        /// BrasaTec_ai_type.
        /// </summary>
        List<DataPair> AISetup(ref short[] data, int sel)
        {
            List<DataPair> interestingData = new List<DataPair>();
            // Called with data[0] before any address below is computed, in the same way as VacBase
            // in the vacuum page.
            AIBBase(data[0]);

            // Block sel starts BrasaTecAIInputs * sel registers after BrasaTec_ai_type.
            int offset = BrasaTecAIInputs * sel;
            int index;

            // The first set of rows shows the input type decoded from each input's register.
            for (index = 0; index < BrasaTecAIInputs; index++)
                interestingData.Add(new DataPair("Input type " + (index + 1).ToString(), _df.BrasaTecAIType(data[BrasaTec_ai_type + offset + index]), BrasaTec_ai_type + offset + index, data[BrasaTec_ai_type + offset + index]));

            // This set re-reads the same register as the type rows, so the correction curve and
            // the type are encoded in one register per input.
            for (index = 0; index < BrasaTecAIInputs; index++)
                interestingData.Add(new DataPair("Input " + (index + 1).ToString() + " Correction", _df.AICorrectionCurve(data[BrasaTec_ai_type + offset + index]), BrasaTec_ai_type + offset + index, data[BrasaTec_ai_type + offset + index]));
            // Bit 12 (mask 0x1000) is shifted down to 0 or 1 to choose the open-T/C text. These
            // rows are built from a label and text only, with no address or raw value.
            for (index = 0; index < BrasaTecAIInputs; index++)
                interestingData.Add(new DataPair("Input " + (index + 1).ToString() + " open T/C", _df.BinaryString((data[BrasaTec_ai_type + offset + index] & 0x1000) >> 12, "down scale", "up scale")));
            
            // Polls BrasaTec_ai and Cal_back, plus the common entries.
            if (!Global.I.PollmapInitialized)
            {
                lock (_pollmap)
                {
                    _pollmap.Clear();
                    _pollmap.Add(0);
                    _pollmap.Add(100);
                    _pollmap.Add(BrasaTec_ai);
                    _pollmap.Add(Cal_back);
                    _pollmap.Add(product_ID);
                    _pollmap.Add(programbuffer);
                }
                UpdatePollmap();
            }
            return interestingData;
        }

        /// <summary>
        /// Returns "click" rows for the calibration pages and reads no other input. The aux analog
        /// entry is first, and only when it is added.
        /// </summary>
        List<DataPair> AICalibration(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> interestingData = new List<DataPair>();
            // The aux analog calibration row is offered only when data[10] is exactly 3.
            if (data[10] == 3)
                interestingData.Add(new DataPair("Calibrate Aux Analog Input", "click"));
            // These two rows are always returned, whatever the register contents.
            interestingData.Add(new DataPair("9220 User Calibration", "click"));
            interestingData.Add(new DataPair("9220 Full Calibration", "click"));

            return interestingData;
        }
    }
}
