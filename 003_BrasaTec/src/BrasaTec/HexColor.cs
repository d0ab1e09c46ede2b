/*
 * Converts between Color values and six-digit hex strings, in RGB order or with blue first (BGR).
 * Alpha is dropped when writing, and parsed colors come back opaque. Both parsers return Black for
 * any string that is not six hex digits after padding.
 */
using System.Drawing;

namespace BrasaTec
{
    public class HexColor
    {
        /// <summary>
        /// Uppercase digits indexed by a 4-bit value from 0 to 15.
        /// </summary>
        private static char[] hexDigits = {
         '0', '1', '2', '3', '4', '5', '6', '7',
         '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        public HexColor() { }

        public static string ColorToHexString(System.Drawing.Color color)
        {
            byte[] bytes = new byte[3];
            bytes[0] = color.R;
            bytes[1] = color.G;
            bytes[2] = color.B;
            char[] chars = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int b = bytes[i];
                // High nibble then low nibble of each byte: R=255, G=128, B=0 gives FF8000.
                chars[i * 2] = hexDigits[b >> 4];
                chars[i * 2 + 1] = hexDigits[b & 0xF];
            }
            return new string(chars);
        }

        public static Color HexStringToColor(string hexColor)
        {
            // Short input is left-padded with zeros, so FF reads as 0000FF (blue); longer input
            // stays longer and is rejected.
            string hc = hexColor.PadLeft(6, '0');
            if (hc.Length != 6)
            {
                return Color.Black;
            }
            string rs = hc.Substring(0, 2);
            string gs = hc.Substring(2, 2);
            string bs = hc.Substring(4, 2);

            Color result = Color.Black;

            // A non-hex pair makes Parse throw, and the catch turns that into Black.
            try
            {
                int r = int.Parse(rs, System.Globalization.NumberStyles.HexNumber);
                int g = int.Parse(gs, System.Globalization.NumberStyles.HexNumber);
                int b = int.Parse(bs, System.Globalization.NumberStyles.HexNumber);
                result = Color.FromArgb(r, g, b);
            }
            catch
            {
                return Color.Black;
            }

            return result;
        }

        public static Color BGRHexStringToColor(string hexColor)
        {
            string hc = hexColor.PadLeft(6, '0');
            if (hc.Length != 6)
            {
                return Color.Black;
            }
            // Same as HexStringToColor with the outer pairs swapped, so 0000FF here is red.
            string bs = hc.Substring(0, 2);
            string gs = hc.Substring(2, 2);
            string rs = hc.Substring(4, 2);

            Color result = Color.Black;

            try
            {
                int r = int.Parse(rs, System.Globalization.NumberStyles.HexNumber);
                int g = int.Parse(gs, System.Globalization.NumberStyles.HexNumber);
                int b = int.Parse(bs, System.Globalization.NumberStyles.HexNumber);
                result = Color.FromArgb(r, g, b);
            }
            catch
            {
                return Color.Black;
            }

            return result;
        }
    }
}
