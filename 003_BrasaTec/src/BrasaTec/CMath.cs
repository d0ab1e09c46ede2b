/*
 * Provides bit and word helpers for 16-bit values, a day-based code, and paired log and
 * power-of-ten scalings. SetBit and ResetBit test the bit with GetBit and flip it through
 * ToggleBit only when needed. ClearBitRange and SetBitValues build on ResetBit, so all of them
 * accept only bit numbers 0 to 15 through valid_bit_short. Results are cast to short, so anything
 * above 16 bits is dropped.
 */
using System;
using System.Linq;

namespace BrasaTec
{
    public class CMath
    {
        public CMath()
        {
        }

        public short brasatec_code()
        {
            // DayOfWeek counts Sunday as 0. For a Wednesday (3) on day 15, the code is
            // (3+2)*(3+3)+15 = 45. The largest value, Saturday the 31st, is 8*9+31 = 103.
            return (short)(((short)System.DateTime.Now.DayOfWeek + (short)2) * ((short)System.DateTime.Now.DayOfWeek +(short)3) + (short)System.DateTime.Now.Day);
        }

        private bool valid_bit_short(int bitval)
        {
            if (bitval > -1 && bitval < 16)
            {
                return true;
            }
            else
                return false;
        }
        //Multiply or Divide data by 2 up to 15 times.
        public short rs(short data, int shiftcount)
        {
            // An out-of-range shift count returns -1. Right shift is arithmetic, so rs((short)-8,
            // 2) gives -2.
            short retval = -1;
            if (valid_bit_short(shiftcount))
            {
                retval = (short)(data >> shiftcount);
            }
            return retval;
        }

        public short ls(short data, int shiftcount)
        {
            short retval = -1;
            if (valid_bit_short(shiftcount))
            {
                // The cast keeps only the low 16 bits, so ls((short)0x4000, 1) gives -32768.
                retval = (short)(data << shiftcount);
            }
            return retval;

        }

        public int rs(int data, int shiftcount)
        {
            int retval = -1;
            // The int overloads also accept only counts 0 to 15.
            if (valid_bit_short(shiftcount))
            {
                retval = data >> shiftcount;
            }
            return retval;
        }

        public int ls(int data, int shiftcount)
        {
            int retval = -1;
            if (valid_bit_short(shiftcount))
            {
                retval = data << shiftcount;
            }
            return retval;

        }

        //Create a Word value from 2 bytes (LSB and MSB)
        public short Wordval(byte b1, byte b2)
        {
            int lsb = (int)b1;
            int msb = (int)b2;
            // b1 ends up in the high byte and b2 in the low byte, so Wordval(0x12, 0x34) is
            // 0x1234.
            return (short)((lsb << 8) + msb);
        }

        public void BreakWord(byte[] bytes, short word)
        {
            // bytes must hold at least two elements. bytes[0] gets the low byte and bytes[1] the
            // high byte, the reverse of Wordval's argument order, so Wordval(bytes[1], bytes[0])
            // rebuilds the word.
            bytes[0] = (byte)(word & (short)255);
            bytes[1] = (byte)(word >> (short)8);
        }

        //Set a bit
        public short SetBit(int data, int bit)
        {
            // An invalid bit number, or a bit already set, returns data unchanged apart from
            // truncation to 16 bits.
            short retval = (short)data;
            if (valid_bit_short(bit))
            {
                if (!GetBit(data, bit))
                {
                    retval = ToggleBit(data, bit);
                }
            }
            return retval;
        }

        //Reset a bit
        public short ResetBit(int data, int bit)
        {
            short retval = (short)data;
            if (valid_bit_short(bit))
            {
                if (GetBit(data, bit))
                {
                    retval = ToggleBit(data, bit);
                }
            }
            return retval;
        }

        //Toggle a bit
        public short ToggleBit(int data, int bit)
        {
            int val = 0;
            if (valid_bit_short(bit))
            {
                // If the bit is set, the inverted mask clears it and everything above bit 15;
                // otherwise XOR with data sets it. For example, ToggleBit(5, 0) gives 0xFFFE & 5 =
                // 4. An invalid bit number returns 0, not data.
                val = (short)(Math.Pow(2, bit));
                if (GetBit(data, bit))
                {
                    val ^= 0xFFFF;
                    val &= data;
                }
                else
                    val ^= (short)data;
            }
            return (short)val;
        }

        //Get a bit
        public bool GetBit(int data, int bit)
        {
            // A negative value gets 65536 added so it is tested as its 16-bit pattern; -1 becomes
            // 65535, with every low bit set. bit itself is not range-checked here.
            if (data < 0) data += 65536;
            if (((data >> bit) & 1) > 0)
            {

                return true;
            }
            else
            {
                return false;
            }
        }

        //Get data from a range of bits without shifting
        public short ValueOfBits(short data, int start, int end)
        {
            short retval = 0;
            int i = 0;
            short temp = data;
            if (start > 15 || end > 15 || end < start)
            {
                return retval;
            }
            else
            {
                i = start;
                // The result is aligned to bit 0. For data 0xB0 with start 4 and end 7, temp
                // becomes 0xB and the loop adds 1+2+0+8 = 11. An invalid range returns 0.
                temp >>= i;		//Destroy bits up to starting bit
                for (i = start; i <= end; i++)
                {
                    if (i - start != 0)
                        retval += (short)(((short)Math.Pow(2, (i - start)) * (temp & 1)));
                    else
                        retval += (short)(temp & 1);
                    temp >>= 1; //destroy one bit and shift
                }

                return retval;
            }
        }

        //Set a range of binary bits
        public short SetBitValues(short data, int start, int end,
										short insert_value)
        {
            short retval = 0;
            if (start > 15 || end > 15 || end < start)
            {
                return retval;
            }
            else if ((short)Math.Pow(2, (end - start + 1)) < insert_value)
            {
                return retval;
            }
            else
            {
                retval = (short)((ClearBitRange(data, start, end))
                            + (insert_value << start));
                return retval;
            }
        }

        //Reset a range of bits
        public short ClearBitRange(short data, int start, int end)
        {
            short retval = data;
            if (start > 15 || end > 15 || end < start)
            {
                return retval;
            }
            else
            {
                // Clears one bit at a time through ResetBit; an invalid range returns data
                // unchanged.
                for (int i = start; i <= end; i++)
                {
                    retval = ResetBit(retval, i);
                }
                return retval;
            }
        }

        //Pass 2 16-bit ints and return the combined 32 bits
        //as a floating point value
        public float IntToFloat(short int1, short int2)
        {
            float[] flt = new float[1];
            //place the 32-bit into the float
            Buffer.BlockCopy(new short[] { int1, int2 }, 0, flt, 0, sizeof(float));
            return flt[0];
        }

        public short m2lt(short val)
        {
            // Each conversion below takes log10 or a power of ten of val/1000, scales it by a
            // fixed factor and truncates toward zero when cast. For example, m2lt(10000) is
            // log10(10)*1000 = 1000, and lt2m(1000) is 10*1000 = 10000.
            return (short)((Math.Log10((double)val / (1000.0)) * 1000.0));
        }
        public short lt2m(short val)
        {
            return (short)((Math.Pow(10.0, (double)val / 1000.0)) * 1000.0);
        }
        public short t2lt(short val)
        {
            return (short)((Math.Log10((double)val / (1000.0)) * 10.0));
        }
        public short lt2t(short val)
        {
            return (short)((Math.Pow(10.0, (double)val / 1000.0)) * 10.0);
        }
        public short mb2lt(short val)
        {
            return (short)(Math.Log10(val / 1000.0) / 0.75006);
        }
        public short lt2mb(short val)
        {
            return (short)(Math.Pow(10.0, val / 1000.0) / 0.75006);
        }
        public short b2lt(short val)
        {
            return (short)(Math.Log10(val / 1000.0) / 750.060);
        }
        public short lt2b(short val)
        {
            return (short)((Math.Pow(10.0, val / 1000.0)) / 750.060);
        }
        public short p2lt(short val)
        {
            return (short)(Math.Log10(val / 1000.0) / 0.0075002);
        }
        public short lt2p(short val)
        {
            return (short)((Math.Pow(10.0, val / 1000.0)) / 0.0075002);
        }
        public short kp2lt(short val)
        {
            return (short)(Math.Log10(val / 1000.0) / 750.02);
        }
        public short lt2kp(short val)
        {
            return (short)((Math.Pow(10.0, val / 1000.0)) / 750.02);
        }
    }
}
