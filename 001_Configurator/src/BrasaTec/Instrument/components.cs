/*
 * Maps numeric instrument type codes to display names and provides bit helpers for values treated
 * as 16-bit registers. SlaveControllers fills four name/code lists in its constructor, one per
 * code band: atmosphere 0–255, temperature 256–511, event 512–1023 and generic 1024 and up.
 * InstrumentName chooses the band by numeric range, then searches that band's list for the code's
 * decimal string. BitwiseFunctions reads, clears, toggles and extracts bit fields, with bit 0 as
 * the least significant bit.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace BrasaTec.Instrument
{
    public class SlaveControllers
    {
        /// <summary>
        /// Each list pairs a display name with its code stored as a decimal string, so lookups
        /// compare text made by Int16.ToString rather than numbers.
        /// </summary>
        public List<DataPair> Temp = new List<DataPair>();
        public List<DataPair> Atm = new List<DataPair>();
        public List<DataPair> Event = new List<DataPair>();
        public List<DataPair> Generic = new List<DataPair>();
        public SlaveControllers()
        {
            //ATMOSPHERE INSTRUMENTS
            Atm.Add(new DataPair("BrasaTec AC20", "0"));
            Atm.Add(new DataPair("[A]Yokogawa 750", "1"));
            Atm.Add(new DataPair("[A]Honeywell UDC3300", "2"));
            Atm.Add(new DataPair("[A]Dualpro LP1 Modbus", "3"));
            Atm.Add(new DataPair("[A]Dualpro LP2 Modbus", "4"));
            Atm.Add(new DataPair("[A]Dualpro LP1 MMI", "5"));
            Atm.Add(new DataPair("[A]Dualpro LP2 MMI", "6"));
            Atm.Add(new DataPair("[A]Eurotherm 2404", "7"));
            Atm.Add(new DataPair("[A]Eurotherm 2500", "8"));
            Atm.Add(new DataPair("[A]Carbpro v3.5", "9"));
            Atm.Add(new DataPair("[A]Carbpro v3.0", "10"));
            Atm.Add(new DataPair("CarbPC", "11"));
            Atm.Add(new DataPair("[A]9200 LP1", "12"));
            Atm.Add(new DataPair("IR Base", "13"));
            Atm.Add(new DataPair("MGA", "14"));

            //TEMPERATURE INSTRUMENTS
            Temp.Add(new DataPair("BrasaTec 7EK", "256"));
            Temp.Add(new DataPair("[T]Yokogawa 750", "257"));
            Temp.Add(new DataPair("[T]Honeywell UDC3300", "258"));
            Temp.Add(new DataPair("[T]Dualpro LP1 Modbus", "259"));
            Temp.Add(new DataPair("[T]Dualpro LP2 Modbus", "260"));
            Temp.Add(new DataPair("[T]Dualpro LP1 MMI", "261"));
            Temp.Add(new DataPair("[T]Dualpro LP2 MMI", "262"));
            Temp.Add(new DataPair("[T]Eurotherm 2404", "263"));
            Temp.Add(new DataPair("[T]Eurotherm 2500", "264"));
            Temp.Add(new DataPair("Unipro v3.5", "265"));
            Temp.Add(new DataPair("Unipro v3.0", "266"));
            Temp.Add(new DataPair("[T]Carbpro v3.5 Slave", "267"));
            Temp.Add(new DataPair("[T]Carbpro v3.0 Slave", "268"));
            Temp.Add(new DataPair("10Pro", "269"));
            Temp.Add(new DataPair("Dualpro IN C", "270"));
            Temp.Add(new DataPair("[T]9200 LP1", "271"));
            Temp.Add(new DataPair("[T]9200 LP2", "272"));
            Temp.Add(new DataPair("[T]9200 LP3", "273"));
            Temp.Add(new DataPair("9100 LP2", "274"));
            Temp.Add(new DataPair("Eurotherm 2704 LP1", "275"));
            Temp.Add(new DataPair("Eurotherm 2704 LP2", "276"));
            Temp.Add(new DataPair("Eurotherm 2704 LP3", "277"));
            Temp.Add(new DataPair("VC Base 1", "278"));
            Temp.Add(new DataPair("VC Base 2", "279"));
            Temp.Add(new DataPair("VC Base 3", "280"));
            Temp.Add(new DataPair("VC Base 4", "281"));
            Temp.Add(new DataPair("AIPC", "282"));
            Temp.Add(new DataPair("BrasaTec 7SL", "283"));
            Temp.Add(new DataPair("AEC Flow Board", "284"));
            Temp.Add(new DataPair("UMC800 LP1", "285"));
            Temp.Add(new DataPair("BrasaTec Quad AO1", "286"));
            Temp.Add(new DataPair("BrasaTec Quad AO2", "287"));
            Temp.Add(new DataPair("BrasaTec Quad AO3", "288"));
            Temp.Add(new DataPair("BrasaTec Quad AO4", "289"));
            Temp.Add(new DataPair("Yokogawa UT350", "290"));
            Temp.Add(new DataPair("Yokogawa 750 Lp 2", "291"));
            Temp.Add(new DataPair("Yokogawa UP350", "292"));
            Temp.Add(new DataPair("Honeywell DCP551", "293"));
            Temp.Add(new DataPair("Ascon 08", "294"));
            Temp.Add(new DataPair("BrasaTec X5", "295"));
            Temp.Add(new DataPair("BrasaTec M4L", "296"));
            Temp.Add(new DataPair("BrasaTec X5/timer", "297"));
            Temp.Add(new DataPair("BrasaTec SPUD", "298"));
            Temp.Add(new DataPair("BrasaTec AIB3", "299"));
            Temp.Add(new DataPair("BrasaTec H2 cell", "300"));
            Temp.Add(new DataPair("Flow Meter Short", "301"));
            Temp.Add(new DataPair("BrasaTec O2 Remote", "302"));
            Temp.Add(new DataPair("BrasaTec Dual Motor Board", "303"));

            //EVENT INSTRUMENTS
            Event.Add(new DataPair("BrasaTec AC E", "512"));
            Event.Add(new DataPair("Yokogawa 750E", "513"));
            Event.Add(new DataPair("Mod Mux", "514"));
            Event.Add(new DataPair("Dualpro E Modbus", "515"));
            Event.Add(new DataPair("Dualpro E MMI", "516"));
            Event.Add(new DataPair("Carbpro E v3.5", "517"));
            Event.Add(new DataPair("Carbpro E v3.0", "518"));
            Event.Add(new DataPair("Eurotherm 2500", "519"));
            Event.Add(new DataPair("BrasaTec 8-8", "520"));
            Event.Add(new DataPair("BrasaTec 9200 E", "521"));
            Event.Add(new DataPair("Micrologix PLC", "522"));
            Event.Add(new DataPair("MCM Module", "523"));
            Event.Add(new DataPair("PLC5 DF1", "524"));
            Event.Add(new DataPair("SLC DF1", "525"));

            //GENERIC INSTRUMENTS have data class 1024
            for (int i = 1; i < 17; i++)
            {
                // The loop runs for i from 1 to 16, giving codes 1024 through 1039: i=1 yields
                // "User 1" with "1024", and i=16 yields "User 16" with "1039".
                Generic.Add(new DataPair("User " + i.ToString(), (1024 + (i - 1)).ToString()));
            }
        }
        /// <summary>
        /// The range test picks one list and only that list is searched. For example, 300 falls in
        /// 256–511, so the temperature list is searched and "BrasaTec H2 cell" is returned.
        /// Negative input matches no branch and returns "error". A code inside a band but absent
        /// from its list, such as 15, returns "name not found".
        /// </summary>
        public string InstrumentName(Int16 data)
        {
            if ((data > -1) && (data < 256))        //atmosphere
            {
                return FindDataPairName(ref Atm, data.ToString());
            }
            else if ((data > 255) && (data < 512))  //temperature
            {
                return FindDataPairName(ref Temp, data.ToString());
            }
            else if ((data > 511) && (data < 1024)) //event
            {
                return FindDataPairName(ref Event, data.ToString());
            }
            else if (data > 1023)                    //generic
            {
                return FindDataPairName(ref Generic, data.ToString());
            }
            return "error";
        }
        /// <summary>
        /// Linear scan in insertion order, so if two entries shared a value the earlier name would
        /// be returned.
        /// </summary>
        private string FindDataPairName(ref List<DataPair> lst, string value)
        {
            foreach (DataPair pair in lst)
            {
                if (pair.value == value)
                    return pair.name;
            }
            return "name not found";
        }
    }
    public class BitwiseFunctions
    {
        public BitwiseFunctions()
        {
        }
        /// <summary>
        /// Clears a bit by toggling it, but only when GetBit reports it set; a clear bit or an
        /// out-of-range bit returns data unchanged apart from the cast to Int16.
        /// </summary>
        public Int16 ResetBit(int data, int bit)
        {
            Int16 result = (Int16)data;
            if (valid_bit_short(bit) && this.GetBit(data, bit))
            {
                result = this.ToggleBit(data, bit);
            }
            return result;
        }
        public Int16 ToggleBit(int data, int bit)
        {
            int retVal = 0;
            if (valid_bit_short(bit))
            {
                // Starts from the single-bit mask for the requested position, e.g. bit 3 gives 8.
                retVal = (Int16)Math.Pow(2, bit);
                if (this.GetBit(data, bit))
                {
                    // When the bit is set, the mask is inverted within the low 16 bits and ANDed
                    // with data, clearing only that bit: data 13 (1101) with bit 2 gives mask 4,
                    // inverted 0xFFFB, result 9.
                    retVal ^= 0xFFFF;
                    retVal &= data;
                }
                else
                {
                    // When the bit is clear, XOR with the mask sets it: data 9 with bit 2 gives
                    // 13.
                    retVal ^= data;
                }
            }
            // An out-of-range bit leaves retVal at 0, so the caller gets 0 rather than the
            // original data.
            return (Int16)retVal;
        }
        /// <summary>
        /// 0 is the LSB
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bit"></param>
        /// <returns></returns>
        public bool GetBit(int data, int bit)
        {
            // Shifts the requested bit down to position 0 and tests it; the bit index is not
            // range-checked here, so callers such as ResetBit and ToggleBit check it first.
            if (((data >> bit) & 1) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Returns bits start through end inclusive as an unsigned value moved down to bit 0.
        /// Example: data 180 (10110100), start 2, end 5: the shift gives 45 (101101), then four
        /// bits 1,0,1,1 add 1+0+4+8 = 13. An invalid range returns 0.
        /// </summary>
        public int BitrangeValue(int data, int start, int end)
        {
            int retVal = 0;
            int i = 0;
            int tmpData = data;
            if ((start > 15) || (end > 15) || (end < start) || (start < 0))
            {
                return retVal;
            }
            //shift all bits in range to LSB
            i = start;
            tmpData = tmpData >> start;
            //calc value
            i = start;
            for (; i <= end; i++)
            {
                // The first bit has weight 1, so it is added directly without a power.
                if ((i - start) == 0)
                {
                    retVal += tmpData & 1;
                }
                else
                {
                    retVal += ((int)Math.Pow(2, i - start)) * (tmpData & 1);
                }
                // Each pass shifts right so the next bit of the range sits at bit 0 for the
                // following iteration.
                tmpData = tmpData >> 1;
            }
            return retVal;
        }
        /// <summary>
        /// Accepts bit positions 0 to 15, the bit indices of a 16-bit value.
        /// </summary>
        private bool valid_bit_short(int bitval)
        {
            if ((bitval > -1) && (bitval < 16))
                return true;
            return false;
        }
    }
}
