/*
 * Packs text into 16-bit words two characters at a time, with the first character in the low byte,
 * and unpacks such words back into text. In both directions a zero byte marks the end of the text.
 */
using System;
using System.Collections.Generic;
using System.Text;

// ReSharper disable CheckNamespace
namespace BrasaTec.Instrument
// ReSharper restore CheckNamespace
{
    public static class CharacterConverter
    {
        /// <summary>
        /// Example: the word 0x4241 gives "AB". A zero in either byte ends the string, and bytes
        /// outside 0x20–0x7E become spaces.
        /// </summary>
        public static string Convert(short[] data)
        {
            var sb = new StringBuilder();
            var ch = '\0';
            for (int i = 0; i < data.Length; i++)
            {
                ch = FilterChar((char)(data[i] & 0xFF));
                if (ch == '\0') break;
                sb.Append(ch.ToString());

                ch = FilterChar((char)((data[i] >> 8) & 0xFF));
                if (ch == '\0') break;
                sb.Append(ch.ToString());
            }


            return sb.ToString();
        }

        public static List<Int16> Convert(String data, int WordCount)
        {
            var x = new List<Int16>();
            Int16 val = 0;
            Int16 val2 = 0;
            if (data.Length > 0)
            {
                // Example: "AB" gives 0x4241 and then a zero word, because the next pass adds 0
                // before the out-of-range Substring throws. "ABC" gives 0x4241 and then 0x0043. A
                // second character outside 0x20–0x7E is dropped and ends the packing.
                for (int j = 0; j <= data.Length / 2; j++)
                {
                    x.Add(0);
                    try
                    {
                        val = System.Convert.ToInt16(System.Convert.ToChar(data.Substring(j * 2, 1)));
                    }
                    catch { break; }
                    try
                    {
                        val2 = System.Convert.ToInt16(System.Convert.ToChar(data.Substring(j * 2 + 1, 1)));
                        if ((val2 > 0x1F) && (val2 < 0x7F))
                        {
                            x[j] = (Int16)(val2 * 0x100 + val);
                        }
                        else { x[j] = val; break; }
                    }
                    catch { x[j] = val; break; }
                }
            }
            // This only pads: a string that needs more than WordCount words is returned whole.
            while (x.Count < WordCount)
            {
                x.Add(0);
            }

            return x;
        }
        /// <summary>
        /// Returns '\0' unchanged so callers can detect the end, and turns any other character
        /// outside 0x20–0x7E into a space.
        /// </summary>
        static char FilterChar(char pChar)
        {
            if (pChar != '\0')
                {
                    if ((pChar < 0x20) || (pChar > 0x7E))
                        return (' ');
                }
            return (pChar);
        }



    }
}
