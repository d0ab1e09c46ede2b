/*
 * Builds the rows of each option page for this instrument from the raw register array. Each row is
 * a DataPair holding a label, the text to show, and the register index or indices with their raw
 * values. Most builders decode packed bytes, bits or enumeration codes into text, then lock
 * _pollmap, call StandardMap, add page-specific addresses and call UpdatePollmap after the lock is
 * released, so polling follows the page in view. ValveSource and ValveGasType read
 * Configurator.Global.I.ActiveDevice.data rather than the array passed in. AICalibration returns
 * only clickable rows and leaves the poll map alone.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using BriveNix;
using JalriTec;
using Microsoft.VisualBasic;


namespace BrasaTec.Instrument
{
    public partial class BrasaTec9215 : InstrumentBase
    {
        #region Instrument-Specific Action Lists

        //unit-specific entries:
		private List<DataPair> DF1Setup(ref short[] data)
        {
            // DF1 link settings; rows that show part of a register still carry the whole
            // register's index and raw value, so an edit writes the full word.
            List<DataPair> tmp = new List<DataPair>();
            tmp.Add(new DataPair("My node", data[PLCMyNode].ToString(), PLCMyNode, data[PLCMyNode]));
            tmp.Add(new DataPair("PLC node", data[PLCNode].ToString(), PLCNode, data[PLCNode]));
            // PLCTbl packs two table numbers into one register, with the read table in the low
            // byte; for example 0x0A05 shows read table 5.
            tmp.Add(new DataPair("PLC read table", ((data[PLCTbl] & 0x00FF)).ToString(), PLCTbl, data[PLCTbl]));
            // The high byte is masked before the shift, so sign bits of a negative short never
            // reach the result; 0x8005 gives (0x8000 >> 8) = 128, and 0x0A05 gives write table 10.
            tmp.Add(new DataPair("PLC write table", ((data[PLCTbl] & 0xFF00) >> 8).ToString(), PLCTbl, data[PLCTbl]));
            tmp.Add(new DataPair("PLC intermessage delay (ms)", data[816].ToString(), 816, data[816]));
            
            // add all query items to the poll map:
            lock (_pollmap)
            {
                // StandardMap runs inside the same lock as the page-specific Add, so other code
                // that locks _pollmap sees the finished set, never a half-built one.
                StandardMap();
                // VC_SP_raw3 is polled on top of the standard map while this page is shown.
                _pollmap.Add(VC_SP_raw3);
            }
            // Called after the lock is released, so UpdatePollmap works on the finished map.
            UpdatePollmap();
            return tmp;
        }

        private List<DataPair> IPAddress(ref short[] data)
        {
            List<DataPair> tmp = new List<DataPair>();
            // Each address takes four registers, one octet each: the first index comes from the
            // named constant and the next three are literal indices.
            tmp.Add(new DataPair("IP Address 1", data[IP_addr].ToString(), IP_addr, data[IP_addr]));
            tmp.Add(new DataPair("IP Address 2", data[915].ToString(), 915, data[915]));
            tmp.Add(new DataPair("IP Address 3", data[916].ToString(), 916, data[916]));
            tmp.Add(new DataPair("IP Address 4", data[917].ToString(), 917, data[917]));
            tmp.Add(new DataPair("IP Address Mask 1", data[IP_mask].ToString(), IP_mask, data[IP_mask]));
            tmp.Add(new DataPair("IP Address Mask 2", data[919].ToString(), 919, data[919]));
            tmp.Add(new DataPair("IP Address Mask 3", data[920].ToString(), 920, data[920]));
            tmp.Add(new DataPair("IP Address Mask 4", data[921].ToString(), 921, data[921]));
            tmp.Add(new DataPair("IP Address Gateway 1", data[IP_gate].ToString(), IP_gate, data[IP_gate]));
            tmp.Add(new DataPair("IP Address Gateway 2", data[923].ToString(), 923, data[923]));
            tmp.Add(new DataPair("IP Address Gateway 3", data[924].ToString(), 924, data[924]));
            tmp.Add(new DataPair("IP Address Gateway 4", data[925].ToString(), 925, data[925]));
            

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
            }
            UpdatePollmap();
            return tmp;
        }

        /// <summary>
        /// Hold and event settings sit at fixed offsets from p_off; offset 322 is not shown on this
        /// page.
        /// </summary>
        private List<DataPair> EventControl(ref short[] data)
        {
            List<DataPair> tmp = new List<DataPair>();
            // instrument for all holds
            tmp.Add(new DataPair("Hold instrument number", data[p_off + 319].ToString(), p_off + 319, data[p_off + 319]));
            // Minimum PV
            tmp.Add(new DataPair("Hold Minimum PV", data[p_off + 320].ToString(), p_off + 320, data[p_off + 320]));
            // Maximum PV
            tmp.Add(new DataPair("Hold Maximum PV", data[p_off + 321].ToString(), p_off + 321, data[p_off + 321]));
            // event for program run
            tmp.Add(new DataPair("Event for Program Run", data[p_off + 323].ToString(), p_off + 323, data[p_off + 323]));
            // event for program reset
            tmp.Add(new DataPair("Event for Program Reset", data[p_off + 324].ToString(), p_off + 324, data[p_off + 324]));

            // event activation
            int t = data[p_off + 317], g = data[p_off + 318];
            // Registers p_off+317 and p_off+318 are 16-bit masks, and bit n of each describes
            // event n.
            string str;
            List<int> x = new List<int>();
            List<short> y = new List<short>();
            // x and y are built once and shared by all 16 event rows, so each event row refers to
            // both mask registers together.
            x.Add(p_off + 317);
            x.Add(p_off + 318);
            y.Add(data[p_off + 317]);
            y.Add(data[p_off + 318]);
            // Each pass tests bit 0 and then shifts both masks right. For example, t=0x0005 and
            // g=0x0004 give event 0 "active", event 1 an empty string and event 2 "active open"; a
            // g bit on its own gives " open" with a leading space.
            for (int i = 0; i < 16; i++)
            {
                str = "";
                if ((t & 0x1) == 1)
                    str = "active";
                if ((g & 0x1) == 1)
                    str += " open";
                tmp.Add(new DataPair("Event " + i.ToString(), str, x, y));
                t >>= 1;
                g >>= 1;
            }

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
            }
            UpdatePollmap();
            return tmp;
        }

        private List<DataPair> VacGaugeSetup(ref short[] data, int sel)
        {
            List<DataPair> tmp = new List<DataPair>();
            // i moves every gauge index into the block of gauge sel; the layout comment below
            // gives the offsets from VAC_enable.
            int i = poll_size * sel;

            // enable # source gas-comp calibtype native-units min-display max-display
            // 1200 +1  +2     +3         +4       +5       +6          +7           +8
            tmp.Add(new DataPair("Gauge Enable", _df.YN(data[VAC_enable + i]), VAC_enable + i, data[VAC_enable + i]));
            // Source codes 0-2 are inputs and 3-6 are gauges; any other code is shown as "error".
            switch (data[VAC_enable + i + 1])
            {
                case 0: tmp.Add(new DataPair("Vacuum Source", "Input 1", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
                case 1: tmp.Add(new DataPair("Vacuum Source", "Input 2", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
                case 2: tmp.Add(new DataPair("Vacuum Source", "Input 3", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
                case 3: tmp.Add(new DataPair("Vacuum Source", "Televac Gauge 1", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
                case 4: tmp.Add(new DataPair("Vacuum Source", "Televac Gauge 2", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
                case 5: tmp.Add(new DataPair("Vacuum Source", "Televac Gauge 3", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
                case 6: tmp.Add(new DataPair("Vacuum Source", "Televac Gauge 4", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
                default: tmp.Add(new DataPair("Vacuum Source", "error", VAC_enable + i + 1, data[VAC_enable + i + 1])); break;
            }

            // Calculation type is at offset +7; code 0 and any unlisted code both show "none".
            switch (data[VAC_enable + i + 7])
            {
                case 1: tmp.Add(new DataPair("Calculation Type", "linear log", VAC_enable + i + 7, data[VAC_enable + i + 7])); break;
                case 2: tmp.Add(new DataPair("Calculation Type", "Inficon Pirani eq", VAC_enable + i + 7, data[VAC_enable + i + 7])); break;
                default: tmp.Add(new DataPair("Calculation Type", "none", VAC_enable + i + 7, data[VAC_enable + i + 7])); break;
            }

            // Gas compensation codes 0-9 map to gases; any other code shows "error".
            switch (data[VAC_enable + i + 6])
            {
                case 0: tmp.Add(new DataPair("Gas Compensation", "air/CO/O2/N2", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 1: tmp.Add(new DataPair("Gas Compensation", "Helium", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 2: tmp.Add(new DataPair("Gas Compensation", "Neon", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 3: tmp.Add(new DataPair("Gas Compensation", "Argon", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 4: tmp.Add(new DataPair("Gas Compensation", "Krypton", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 5: tmp.Add(new DataPair("Gas Compensation", "Xeon", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 6: tmp.Add(new DataPair("Gas Compensation", "H2", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 7: tmp.Add(new DataPair("Gas Compensation", "CO2", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 8: tmp.Add(new DataPair("Gas Compensation", "water vapor", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                case 9: tmp.Add(new DataPair("Gas Compensation", "freon 12", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
                default: tmp.Add(new DataPair("Gas Compensation", "error", VAC_enable + i + 6, data[VAC_enable + i + 6])); break;
            }

            // Units code 0 and any unlisted code both show "torr", so an out-of-range code looks
            // the same as torr here.
            switch (data[VAC_units + i])
            {
                case 0: tmp.Add(new DataPair("Native Scaling", "torr", VAC_units + i, data[VAC_units + i])); break;
                case 1: tmp.Add(new DataPair("Native Scaling", "microns", VAC_units + i, data[VAC_units + i])); break;
                case 2: tmp.Add(new DataPair("Native Scaling", "millibars", VAC_units + i, data[VAC_units + i])); break;
                case 3: tmp.Add(new DataPair("Native Scaling", "bars", VAC_units + i, data[VAC_units + i])); break;
                case 4: tmp.Add(new DataPair("Native Scaling", "pascals", VAC_units + i, data[VAC_units + i])); break;
                case 5: tmp.Add(new DataPair("Native Scaling", "kilopascals", VAC_units + i, data[VAC_units + i])); break;
                case 6: tmp.Add(new DataPair("Native Scaling", "log of torr", VAC_units + i, data[VAC_units + i])); break;
                default: tmp.Add(new DataPair("Native Scaling", "torr", VAC_units + i, data[VAC_units + i])); break;
            }

            // The three scaled values are rendered through FormatVacUnits with this gauge's units
            // register, so a change of units code changes how they read.
            tmp.Add(new DataPair("Display Maximum", FormatVacUnits(data[VAC_disp_max + i], data[VAC_units + i]), VAC_disp_max + i, data[VAC_disp_max + i]));
            tmp.Add(new DataPair("Zero Scale Value", FormatVacUnits(data[VAC_enable + i + 4], data[VAC_units + i]), VAC_enable + i + 4, data[VAC_enable + i + 4]));
            tmp.Add(new DataPair("Span Value", FormatVacUnits(data[VAC_enable + i + 5], data[VAC_units + i]), VAC_enable + i + 5, data[VAC_enable + i + 5]));

            // Display scaling accepts codes 0-4; other codes show "torr".
            switch (data[VAC_disp_scale + i])
            {
                case 0: tmp.Add(new DataPair("Display Scaling", "log torr", VAC_disp_scale + i, data[VAC_disp_scale + i])); break;
                case 1: tmp.Add(new DataPair("Display Scaling", "torr", VAC_disp_scale + i, data[VAC_disp_scale + i])); break;
                case 2: tmp.Add(new DataPair("Display Scaling", "microns", VAC_disp_scale + i, data[VAC_disp_scale + i])); break;
                case 3: tmp.Add(new DataPair("Display Scaling", "millibars", VAC_disp_scale + i, data[VAC_disp_scale + i])); break;
                case 4: tmp.Add(new DataPair("Display Scaling", "pascals", VAC_disp_scale + i, data[VAC_disp_scale + i])); break;
                default: tmp.Add(new DataPair("Display Scaling", "torr", VAC_disp_scale + i, data[VAC_disp_scale + i])); break;
            }
            

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
                _pollmap.Add(VC_SP_raw3); //so the setpoint always gets polled
                // VAC_enable and the literal addresses 1300, 1400 and 1500 are added whatever sel
                // is, so these blocks are polled for every gauge page, along with Televac.
                _pollmap.Add(VAC_enable);
                _pollmap.Add(1300);
                _pollmap.Add(1400);
                _pollmap.Add(1500);
                _pollmap.Add(Televac);
            }
            UpdatePollmap();
            return tmp;
        }

        /// <summary>
        /// The register holds a base-10 exponent in thousandths, and the result is
        /// 10^(data/1000.0). For example, 2000 gives 100 and 1500 gives about 31.6, which shows as
        /// "32 mb".
        /// </summary>
        private string FormatVacUnits(short data, short units)
        {
            double convert;
            switch (units)
            {
                // Torr is the only case with a decimal; -3000 gives 0.001, which shows as "0.0 t".
                case 0: //torr
                    convert = Math.Pow(10, data / 1000.0);
                    return convert.ToString("0.0") + " t";
                // Microns multiply the power by 1000, so -3000 gives 0.001 * 1000 = "1 µm".
                case 1: //microns
                    convert = Math.Pow(10, data / 1000.0) * 1000;
                    return convert.ToString("0") + " µm";
                case 2: //millibars
                    convert = Math.Pow(10, data / 1000.0);
                    return convert.ToString("0") + " mb";
                case 3: //bars
                    convert = Math.Pow(10, data / 1000.0);
                    return convert.ToString("0") + " b";
                case 4: //pascals
                    convert = Math.Pow(10, data / 1000.0);
                    return convert.ToString("0") + " p";
                case 5: //kilopascals
                    convert = Math.Pow(10, data / 1000.0);
                    return convert.ToString("0") + " kp";
                case 6: //logtorr
                    convert = Math.Pow(10, data / 1000.0);
                    return convert.ToString("0") + " logt";
            }
            // A units code outside 0-6 falls through to the raw register value with no unit
            // suffix.
            return data.ToString(); //shouldn't get here
            
        }

        private List<DataPair> ValveSetup(ref short[] data)
        {
            List<DataPair> tmp = new List<DataPair>();
            tmp.Add(new DataPair("Decimal Place", data[VC_disp_DP].ToString(), VC_disp_DP, data[VC_disp_DP]));
            // Control mode text comes from _df.NitriderValveControlMode applied to p_off+207.
            tmp.Add(new DataPair("Control Mode", _df.NitriderValveControlMode(data[p_off + 207]), p_off + 207, data[p_off + 207]));
            tmp.Add(new DataPair("DA Switch Point", data[VC_DA_SW].ToString(), VC_DA_SW, data[VC_DA_SW]));
            // Only bit 0x0040 of Option_mode is tested; the row still carries the whole
            // Option_mode register.
            tmp.Add(new DataPair("Auto Valve Event", _df.YN(data[Option_mode] & 0x0040), Option_mode, data[Option_mode]));

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
            }
            UpdatePollmap();
            return tmp;
        }

        private List<DataPair> ValveInputs(ref short[] data, int sel)
        {
            List<DataPair> tmp = new List<DataPair>();

            // The decimal-place register is clamped to 0-4 for formatting the values on this page;
            // the "Valve Decimal Place" row below still shows the raw value.
            short decp = data[VC_DP1 + sel];
            if (decp < 0 || decp > 4)
            { decp = 0; /*default*/ }
            tmp.Add(new DataPair("Zero Scale", _df.FormatData(data[VC_flow_zero1 + sel], decp), VC_flow_zero1 + sel, data[VC_flow_zero1 + sel]));
            tmp.Add(new DataPair("Full Scale", _df.FormatData(data[VC_flow_span1 + sel], decp), VC_flow_span1 + sel, data[VC_flow_span1 + sel]));
            tmp.Add(new DataPair("Trim Enable", _df.YN(data[VC_Trim_enable1 + sel]), VC_Trim_enable1 + sel, data[VC_Trim_enable1 + sel]));
            // Target setpoints start at p_off+208 and trim ranges at p_off+212, each offset by
            // sel.
            tmp.Add(new DataPair("Target Setpoint", _df.FormatData(data[p_off + 208 + sel], decp), p_off + 208 + sel, data[p_off + 208 + sel]));
            tmp.Add(new DataPair("Trim Range", _df.FormatData(data[p_off + 212 + sel], decp), p_off + 212 + sel, data[p_off + 212 + sel]));
            tmp.Add(new DataPair("Zero SP Scale", _df.FormatData(data[VC_SP_zero1 + sel], decp), VC_SP_zero1 + sel, data[VC_SP_zero1 + sel]));
            tmp.Add(new DataPair("Full SP Scale", _df.FormatData(data[VC_SP_span1 + sel], decp), VC_SP_span1 + sel, data[VC_SP_span1 + sel]));
            tmp.Add(new DataPair("Valve Max", _df.FormatData(data[VC_max_valve1 + sel], decp), VC_max_valve1 + sel, data[VC_max_valve1 + sel]));
            // Input 3 (sel 3) is tied to VC_GT4, and every other sel to VC_GT3. For sel 0 and 1
            // the text is fixed by ValveGasType, but the row still points at VC_GT3.
            switch (sel)
            {
                case 3: //fourth input
                    tmp.Add(new DataPair("Gas Type", ValveGasType(sel), VC_GT4, data[VC_GT4]));
                    break;
                default:
                    tmp.Add(new DataPair("Gas Type", ValveGasType(sel), VC_GT3, data[VC_GT3]));
                    break;
            }
            tmp.Add(new DataPair("Valve Decimal Place", data[VC_DP1 + sel].ToString(), VC_DP1 + sel, data[VC_DP1 + sel]));

            lock (_pollmap)
            {
                StandardMap();
            }
            // This row is added after the poll map update is set up, and its text comes from the
            // active device's data rather than from data.
            tmp.Add(new DataPair("Valve Source", ValveSource(sel), VC_SRC, data[VC_SRC]));

            UpdatePollmap();
            return tmp;
        }

        private string ValveSource(int Valve)
        {
            // VC_SRC holds two bits per valve at bits 2n and 2n+1. For 0x0024, valve 1 gives
            // (0x24>>2)&3 = 1, "PLC no calibration", and valve 2 gives (0x24>>4)&3 = 2, "PLC with
            // calibration"; code 3 gives "N/A".
            int source = (Configurator.Global.I.ActiveDevice.data[VC_SRC] >> (Valve*2)) & 0x3;
            switch (source)
            {
                case 0:
                    return "RS485";
                case 1:
                    return "PLC no calibration";
                case 2:
                    return "PLC with calibration";
            }
            return "N/A";
        }


        public string ValveGasType(int ValveNumber)
        {

            // The gas-type register is found by offsetting VC_GT3 by ValveNumber-2, so valve 2
            // reads VC_GT3 itself.
            short gastype = Configurator.Global.I.ActiveDevice.data[VC_GT3 + (ValveNumber - 2)];

            // Valves 0 and 1 have fixed gases. Valve 2 falls back to "D.A." and any other number
            // uses the fourth-input table with "H2" as its fallback; codes 1-3 map the same way
            // for both.
            switch (ValveNumber)
            {
                case 0: //N2 valve
                    return "N2";
                case 1: //NH3 valve
                    return "NH3";
                case 2: //third input
                    switch (gastype)
                    {
                        case 1:
                            return "NH3";
                        case 2:
                            return "Misc";
                        case 3:
                            return "Endo";
                        default: //D.A. valve
                            return "D.A.";
                    }
                default: //fourth input
                    switch (gastype)
                    {
                        case 1:
                            return "NH3";
                        case 2:
                            return "Misc";
                        case 3:
                            return "Endo";
                        default:
                            return "H2";
                    }
            }
        }

        private List<DataPair> CurveEntry(ref short[] data, int sel)
        {
            List<DataPair> tmp = new List<DataPair>();
            // Each curve spans 68 registers from absolute index sel*68. The type is at i, the
            // control range at i+1 and 32 mV/Vac pairs at i+2..i+65; for sel=1, mV 1 is at 70 and
            // Vac 32 is at 133.
            int i = sel * 68;
            tmp.Add(new DataPair("Curve Type", _df.BinaryString(data[i], 0, "linear", "none"), i, data[i]));
            tmp.Add(new DataPair("Control Range", data[i + 1].ToString(), i + 1, data[i + 1]));
            // j runs from 1 to 32 so that pair j lands at i+2j and i+2j+1, just after the two
            // header registers.
            for (int j = 1; j < 33; j++)
            {
                tmp.Add(new DataPair("mV " + j.ToString(), data[i + j * 2].ToString(), i + j * 2, data[i + j * 2]));
                tmp.Add(new DataPair("Vac " + j.ToString(), data[i + j * 2 + 1].ToString(), i + j * 2 + 1, data[i + j * 2 + 1]));
            }
            lock (_pollmap)
            {
                StandardMap();
            }
            UpdatePollmap();
            return tmp;
        }

        private List<DataPair> AlternatePID(ref short[] data, int sel)
        {
            List<DataPair> tmp = new List<DataPair>();
            // Each PID set is six consecutive registers from sel*6, so sel=2 covers 12 to 17.
            int i = sel * 6;

            // Prop band is formatted with 1 decimal place and reset and rate with 2; preset and
            // limits are shown raw.
            tmp.Add(new DataPair("Prop Band (0 for On/Off)", _df.FormatData(data[i], 1), i, data[i]));
            tmp.Add(new DataPair("Reset", _df.FormatData(data[i + 1], 2), i + 1, data[i + 1]));
            tmp.Add(new DataPair("Rate", _df.FormatData(data[i + 2], 2), i + 2, data[i + 2]));
            tmp.Add(new DataPair("Integral Preset", data[i + 3].ToString(), i + 3, data[i + 3]));
            tmp.Add(new DataPair("High Limit", data[i + 4].ToString(), i + 4, data[i + 4]));
            tmp.Add(new DataPair("Low Limit", data[i + 5].ToString(), i + 5, data[i + 5]));

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
            }
            UpdatePollmap();
            return tmp;
        }

        private List<DataPair> AISetup(ref short[] data, int sel)
        { //analog input setup
            List<DataPair> tmp = new List<DataPair>();
            // Each selection covers three inputs starting at 2160+3*sel, so sel=1 covers 2163 to
            // 2165; labels count 0-2 whatever sel is.
            int i = 3 * sel;
            for (int j = 0; j < 3; j++)
                tmp.Add(new DataPair("Input type " + j.ToString(), _df.BrasaTecAIType(data[2160 + i + j]), 2160 + i + j, data[2160 + i + j]));
            // The same registers are read again and decoded as correction curves, so the type row
            // and the correction row of an input share one register.
            for (int j = 0; j < 3; j++)
                tmp.Add(new DataPair("Input " + j.ToString() + " Correction", _df.AICorrectionCurve(data[2160 + i + j]), 2160 + i + j, data[2160 + i + j]));

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
            }

            UpdatePollmap();
            return tmp;
        }

        private List<DataPair> AICalibration(ref short[] data, Configurator.Controller c)
        {
            List<DataPair> tmp = new List<DataPair>();
            // The card calibration row appears only when modeE holds 3. The rows carry no
            // register, only "click", and this page does not change the poll map.
            if (data[modeE] == 3)
            {
                tmp.Add(new DataPair("Calibrate BrasaTec Analog Input Cards", "click"));
            }
            tmp.Add(new DataPair("User Calibration", "click"));
            tmp.Add(new DataPair("Full Calibration", "click"));
            return tmp;
        }

        private List<DataPair> ADAMOffset(ref short[] data)
        { //for ADAM control only
            List<DataPair> tmp = new List<DataPair>();
            // Offsets at 9110-9149 are stored in tenths, so raw 25 shows "2.5" and -7 shows
            // "-0.7"; these labels count from 1.
            for (int i = 0; i < 40; i++)
                tmp.Add(new DataPair("Input " + (i+1).ToString(), (data[9110+i]/10.0).ToString("0.0"), 9110 + i, data[9110+i])); //cal offsets
            // Correction curves for the same 40 inputs are read from 2160-2199, and their labels
            // count from 0.
            for (int i = 0; i < 40; i++)
                tmp.Add(new DataPair("Input " + i.ToString() + " Correction", _df.AICorrectionCurve(data[2160 + i]), 2160 + i, data[2160 + i]));

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
                // 9100 is added to the standard map for this page.
                _pollmap.Add(9100);
            }

            UpdatePollmap();
            return tmp;
        }

        private List<DataPair> AuxSPConfig(ref short[] data)
        {
            List<DataPair> tmp = new List<DataPair>();
            // Nine registers from PIC+31 hold three retransmit settings, then three setpoint
            // offsets, then three delays, each in slave order 1-3.
            tmp.Add(new DataPair("Retrans to Slave 1", _df.AuxSPRetrans(data[PIC+31]), PIC + 31, data[PIC + 31]));
            tmp.Add(new DataPair("Retrans to Slave 2", _df.AuxSPRetrans(data[PIC+31+1]), PIC + 31 + 1, data[PIC + 31 + 1]));
            tmp.Add(new DataPair("Retrans to Slave 3", _df.AuxSPRetrans(data[PIC+31+2]), PIC + 31 + 2, data[PIC + 31 + 2]));
            tmp.Add(new DataPair("Setpoint Offset Sl 1", data[PIC + 31 + 3].ToString(), PIC + 31 + 3, data[PIC + 31 + 3]));
            tmp.Add(new DataPair("Setpoint Offset Sl 2", data[PIC + 31 + 4].ToString(), PIC + 31 + 4, data[PIC + 31 + 4]));
            tmp.Add(new DataPair("Setpoint Offset Sl 3", data[PIC + 31 + 5].ToString(), PIC + 31 + 5, data[PIC + 31 + 5]));
            tmp.Add(new DataPair("Setpoint Delay Sl 1", data[PIC + 31 + 6].ToString(), PIC + 31 + 6, data[PIC + 31 + 6]));
            tmp.Add(new DataPair("Setpoint Delay Sl 2", data[PIC + 31 + 7].ToString(), PIC + 31 + 7, data[PIC + 31 + 7]));
            tmp.Add(new DataPair("Setpoint Delay Sl 3", data[PIC + 31 + 8].ToString(), PIC + 31 + 8, data[PIC + 31 + 8]));

            lock (_pollmap)
            {
                StandardMap();
                // PIC+31 is added to the standard map for this page.
                _pollmap.Add(PIC + 31);
            }
            UpdatePollmap();

            return tmp;
        }

        private List<DataPair> TCCorrectionCurves(ref short[] data)
        {
            List<DataPair> tmp = new List<DataPair>();
            // Each curve row is a click target with no register; Televac+40 is added to the poll
            // map below.
            tmp.Add(new DataPair("Curve 1", "click"));
            tmp.Add(new DataPair("Curve 2", "click"));
            tmp.Add(new DataPair("Curve 3", "click"));
            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
                _pollmap.Add(Televac + 40);
            }
            UpdatePollmap();
            return tmp;
        }

        public short AlarmDP(int alm_type, ref short[] data)
        { //return the proper decimal place for the indicated alarm type
            // A decimal place is accepted only in the range 0-3. An out-of-range value, such as
            // PV_DP holding 5, and any alarm type outside 0-5 both return 0.
            switch (alm_type)
            { //retrieve the decimal place for the PV
                case 0: if (data[PV_DP] > -1 && data[PV_DP] < 4) return data[PV_DP]; else return 0;
                case 1: if (data[Sec_PV_DP] > -1 && data[Sec_PV_DP] < 4) return data[Sec_PV_DP]; else return 0;
                case 2: if (data[Thrd_PV_DP] > -1 && data[Thrd_PV_DP] < 4) return data[Thrd_PV_DP]; else return 0;
                case 3: if (data[IN1_DP] > -1 && data[IN1_DP] < 4) return data[IN1_DP]; else return 0;
                // Alarm type 4 reads register 25 directly.
                case 4: if (data[25] > -1 && data[25] < 4) return data[25]; else return 0;
                case 5: if (data[IN3_DP] > -1 && data[IN3_DP] < 4) return data[IN3_DP]; else return 0;
            }
            return 0;
        }
        private List<DataPair> MGASetup(ref short[] data, int sel)
        {
            List<DataPair> tmp = new List<DataPair>();
            // Each analyzer's settings are 100 registers apart, so sel=1 shifts every
            // Cooler/AUTO/Gas index by 100.
            int i = sel * 100;
            string t = "";

            tmp.Add(new DataPair("Local cooler ON setpoint", _df.FormatData(data[Cooler_ON + i], 0), Cooler_ON + i, data[Cooler_ON + i])); 
            tmp.Add(new DataPair("Local cooler off setpoint", _df.FormatData(data[Cooler_OFF + i], 0), Cooler_OFF + i, data[Cooler_OFF + i]));
            // Bits 0x0001, 0x0002 and 0x0004 of AUTO_cal_seq give auto cal, sequencing and
            // sequence mode; each row carries the whole register.
            tmp.Add(new DataPair("Auto cal", _df.BinaryString(data[AUTO_cal_seq + i] & 0x0001, "ON", "off"), AUTO_cal_seq + i, data[AUTO_cal_seq + i])); 
            tmp.Add(new DataPair("Sequencing", _df.BinaryString(data[AUTO_cal_seq + i] & 0x0002, "ON", "off"), AUTO_cal_seq + i, data[AUTO_cal_seq + i])); 
            tmp.Add(new DataPair("Sequence mode", _df.BinaryString(data[AUTO_cal_seq + i] & 0x0004, "specific", "normal"), AUTO_cal_seq + i, data[AUTO_cal_seq + i])); 
            // Channels 1 to 6 are bits 0x0100 to 0x2000, as the channel selector of this row reads them.
            int x = 0x0100;
            for (int j = 0; j < 6; j++)
            {
                if ((data[AUTO_cal_seq + i] & x) != 0)
                    t = t + (j + 1).ToString() + ", ";
                x *= 2;
            }
            // Drops the trailing ", " left by the loop, so set bits 0x0100 and 0x0400 give "1, 3";
            // when no channel bit is set, the string stays empty.
            if (t.Length > 0)
                t = t.Substring(0, t.Length - 2);
            tmp.Add(new DataPair("Active CH", t, AUTO_cal_seq + i, data[AUTO_cal_seq + i]));
            tmp.Add(new DataPair("Auto cal interval (min) (0 = OFF)", _df.FormatData(data[AUTO_CAL_INT + i],0), AUTO_CAL_INT+i, data[AUTO_CAL_INT + i]));
            tmp.Add(new DataPair("Auto zero interval (min) (0 = OFF)", _df.FormatData(data[AUTO_ZERO_INT + i],0), AUTO_ZERO_INT+i, data[AUTO_ZERO_INT + i]));
            // The hold time is stored in seconds and shown as m:ss, so 125 shows "2:05".
            tmp.Add(new DataPair("Auto data display time",
                (data[AUTO_DATA_hold + i] / 60).ToString("0")+":" +
                (data[AUTO_DATA_hold + i]%60).ToString("00"),AUTO_DATA_hold+i, data[AUTO_DATA_hold + i]));
            tmp.Add(new DataPair("Purge time before cal/zero",
                (data[AUTO_CZ_purge + i] / 60).ToString("0") + ":" +
                (data[AUTO_CZ_purge + i] % 60).ToString("00"), AUTO_CZ_purge+i, data[AUTO_CZ_purge + i]));

            short sp=0,dp=0;
            // Six gases, each 10 registers past the previous one from the Gas_1_* bases. Gas_1_DP
            // packs the display decimal place in its low byte and the source decimal place in its
            // high byte, so 0x0201 gives sp 1 and dp 2.
            for (int j = 1; j < 7; j++)
            {
                sp = (short)(data[Gas_1_DP + i + (j - 1) * 10] & 0x00FF);
                dp = (short)((data[Gas_1_DP + i + (j - 1) * 10] >> 8) & 0x00FF);
                tmp.Add(new DataPair("Gas " + j.ToString() + " type", _df.MGAGasType(data[Gas_1_sel + i + (j - 1) * 10]), Gas_1_sel + i + (j - 1) * 10, data[Gas_1_sel + i + (j - 1) * 10])); 
                // Value and full scale are both formatted with the display decimal place sp, not
                // the source one.
                tmp.Add(new DataPair("Gas " + j.ToString() + " value", _df.FormatData(data[Gas_1_val + i + (j - 1) * 10], sp), Gas_1_val + i + (j - 1) * 10, data[Gas_1_val + i + (j - 1) * 10])); 
                tmp.Add(new DataPair("Gas " + j.ToString() + " full scale", _df.FormatData(data[Gas_1_Span + i + (j - 1) * 10], sp), Gas_1_Span + i + (j - 1) * 10, data[Gas_1_Span + i + (j - 1) * 10])); 
                tmp.Add(new DataPair("Gas " + j.ToString() + " display decimal place", sp.ToString(), Gas_1_DP + i + (j - 1) * 10, data[Gas_1_DP + i + (j - 1) * 10])); 
                tmp.Add(new DataPair("Gas " + j.ToString() + " source decimal place", dp.ToString(), Gas_1_DP + i + (j - 1) * 10, data[Gas_1_DP + i + (j - 1) * 10])); 
                tmp.Add(new DataPair("Gas " + j.ToString() + " units", GasUnits(data[Gas_1_units + i + (j - 1) * 10]), Gas_1_units + i + (j - 1) * 10, data[Gas_1_units + i + (j - 1) * 10]));
            }

            // add all query items to the poll map:
            lock (_pollmap)
            {
                StandardMap();
                // Only the selected analyzer's Cooler_ON address is added to the standard map.
                _pollmap.Add(Cooler_ON + i); //so the setpoint always gets polled
            }
            UpdatePollmap();
            return tmp;
        }
        #endregion Instrument-Specific Action Lists

    }
}
