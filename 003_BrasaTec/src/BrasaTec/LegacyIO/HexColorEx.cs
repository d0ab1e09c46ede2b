using System;
using System.Drawing;
using System.Globalization;

namespace BrasaTec.LegacyIO
{
	/// <summary>
	/// Provides an Color to HexString and HexString to Color.
	/// the converted string will be in HTML Hex format such as ff00ff
	/// </summary>
	public class HexColorEx
	{
		/// <summary>
		/// Upper-case digits, so output looks like FF00FF; parsing accepts either case.
		/// </summary>
		static char[] hexDigits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};

		/// <summary>
		/// convert the color to hex string value
		/// </summary>
		/// <param name="color">the color to convert</param>
		/// <returns>hex string of the parameter</returns>
		public static string ColorToHexString(Color color)
		{
			byte[] bytes = new byte[3];
			bytes[0] = color.R;
			bytes[1] = color.G;
			bytes[2] = color.B;
			char[] chars = new char[bytes.Length * 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				int b = bytes[i];
				// High nibble first, so 0xAB gives 'A' then 'B': two characters per byte, red,
				// green, blue order, no alpha.
				chars[i * 2] = hexDigits[b >> 4];
				chars[i * 2 + 1] = hexDigits[b & 0xF];
			}
			return new string(chars);
		}

		/// <summary>
		/// convert from hex string format to it's *exact* point in color space
		/// </summary>
		/// <param name="hexColor">a 6 hex character array parameter</param>
		/// <returns>Color representation at the exact point in color space</returns>
		public static Color HexStringToColor(string hexColor)
		{
			//1 red component RR
			//2 green component GG
			//3 blue component BB
			string fullyQualifiedHexColor = hexColor.PadLeft(6,'0');

			// check for the 6 character requirement (6 hex characters like cc00cc)
			if (fullyQualifiedHexColor.Length != 6){ return Color.Black; }

			// Shorter input was left-padded with zeros, so "FF" becomes 0000FF (blue). Longer
			// input, or any non-hex character, gives black. Alpha is always 255.
			string redComponent   = fullyQualifiedHexColor.Substring(0,2);
			string blueComponent  = fullyQualifiedHexColor.Substring(2,2);
			string greenComponent = fullyQualifiedHexColor.Substring(4,2);

			Color convertedColor = Color.Black;

			try
			{
				int redComponentValue   = Int32.Parse(redComponent,NumberStyles.HexNumber);
				int blueComponentValue  = Int32.Parse(blueComponent,NumberStyles.HexNumber);
				int greenComponentValue = Int32.Parse(greenComponent,NumberStyles.HexNumber);

				// Arguments follow text order: the first pair is red, the middle green, the last
				// blue.
				convertedColor = Color.FromArgb(redComponentValue,blueComponentValue,greenComponentValue);
			}
			catch
			{
				return Color.Black;
			}

			return convertedColor;
		}

        /// <summary>
        /// Same text layout read in reverse order, so "0000FF" gives red 255 and blue 0.
        /// </summary>
        public static Color BGRHexStringToColor(string hexColor)
		{
			//1 red component BB
			//2 green component GG
			//3 blue component RR
			string fullyQualifiedHexColor = hexColor.PadLeft(6,'0');

			// check for the 6 character requirement (6 hex characters like cc00cc)
			if (fullyQualifiedHexColor.Length != 6){ return Color.Black; }

			string redComponent   = fullyQualifiedHexColor.Substring(0,2);
			string blueComponent  = fullyQualifiedHexColor.Substring(2,2);
			string greenComponent = fullyQualifiedHexColor.Substring(4,2);

			Color convertedColor = Color.Black;

			try
			{
				// The last pair goes to red and the first to blue; the middle pair stays green.
				int redComponentValue   = Int32.Parse(greenComponent,NumberStyles.HexNumber);
				int blueComponentValue  = Int32.Parse(blueComponent,NumberStyles.HexNumber);
				int greenComponentValue = Int32.Parse(redComponent,NumberStyles.HexNumber);

				convertedColor = Color.FromArgb(redComponentValue,blueComponentValue,greenComponentValue);
			}
			catch
			{
				return Color.Black;
			}

			return convertedColor;
		}
	}
}
