/*
 * Turns raw 16-bit register values into display text and checks their bounds. The methods keep no
 * state and can be called in any order. The range-based formatters pick a decimal count from a
 * range code and pass it to Number, which does the scaling. The mode, temperature and yes/no
 * methods reduce to a zero-versus-nonzero test.
 */
using System;

namespace BrasaTec.Formatting
{
	public class Format
	{
		public Format() { }

// get a mode string

		public string AutoManual(int v)
		{
			if (InManual(v)) return "Manual";
			return "Auto";
		}

		public string AM(int v)  // short mode name
		{
			if (InManual(v)) return "M";
			return "A";
		}

		/// <summary>
		/// Any nonzero value counts as manual, so AutoManual and AM give "Auto" and "A" only for 0.
		/// </summary>
		public bool InManual(int v)
		{
			if (v == 0) return false;
			return true;
		}


		/// <summary>
		/// Divides by a power of ten and prints exactly dec decimals, e.g. data 1234 with dec 2
		/// gives "12.34". A dec of 0, a negative dec or a dec above 4 prints the raw integer.
		/// ToString uses the current culture, so the decimal separator can be a comma.
		/// </summary>
		public string Number(short data, short dec)
		{
			switch (dec)
			{
				case 1:
					return (data / 10.0).ToString("0.0");
				case 2:
					return (data / 100.0).ToString("0.00");
				case 3:
					return (data / 1000.0).ToString("0.000");
				case 4:
					return (data / 10000.0).ToString("0.0000");
				default:
					return data.ToString();
			}
		}
		
		public string ComStat(short status)
		{
			switch (status)
			{
				case 0: return "bad";
				case 1: return "???";
				case 3: return "?OK";
				case 4: return "OK";
				default:
					return "n/a";
			}
		} 		
		
		/// <summary>
		/// Range codes 0 and 1 print whole numbers. Any unlisted code falls to one decimal, so
		/// range 5 with data 253 gives "25.3".
		/// </summary>
		public string BrasaTecRangeData(short data, short range)
		{
			switch (range)
			{
				case 0:
				case 1:
					return data.ToString("0");
				case 16:
				case 17:
					return this.Number(data, 4);
				case 21:
				case 22:
					return this.Number(data, 3);
				case 18:
				case 19:
				case 20:
					return this.Number(data, 2);
				default:
					return this.Number(data, 1);
			}
		} // BrasaTecRangeData

		public string ADAMRangeUnits(short range)
		{
			switch (range)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					return "mV";
				case 6:
					return "mA";
				case 14:
					return "TC J";
				case 15:
					return "TC K";
				case 16:
					return "TC T";
				case 17:
					return "TC E";
				case 18:
					return "TC R";
				case 19:
					return "TC S";
				case 20:
					return "TC B";
				default: return "volt";
			}
		} // ADAMRangeUnits

		/// <summary>
		/// Unlisted range codes such as 3 also get one decimal, through Number.
		/// </summary>
		public string ADAMRangeData(short data, short range)
		{
			switch (range)
			{
				case 0:
				case 4:
				case 5:
				case 6:
					return this.Number(data, 3);
				case 1:
				case 2:
					return this.Number(data, 2);
				default:
					return this.Number(data, 1);
			}
		} // ADAMRangeData

		/// <summary>
		/// idx is used only in the fallback label, e.g. data 0 with idx 2 gives "Flow 2".
		/// </summary>
		public string FlowName(short data, short idx)
		{
			switch (data)
			{
				case 1: return "Gas";
				case 2: return "Air";
				case 3: return "Endo";
				case 4: return "NH3";
				case 5: return "High N2";
				case 6: return "Low N2";
				case 7: return "H Meth";
				case 8: return "L Meth";
				case 9: return "H2";
				default:
					return "Flow " + idx.ToString();
			}
		}  // Flowname

// Temperature

		public string Temp(short t)
		{
			// Zero selects Fahrenheit and any other value selects Celsius.
			return BSelect(t, "°F", "°C");
		}

		public string OnOffLSB(short data)
		{
			// Only bit 0 is tested, so data 2 reads "off" and data 3 reads "ON".
			if ((data & 1) != 0) { return "ON"; }
			return "off";
		}

		public string YesNo(short data)
		{
			return BSelect(data, "no", "yes");
		}

		public string Baud(short data)
		{
			switch (data)
			{
				case 0: return "1200";
				case 1: return "2400";
				case 2: return "4800";
				case 3: return "9600";
				case 4: return "14400";
				case 5: return "19200";
				case 6: return "28800";
				case 7: return "38400";
				case 8: return "57600";
				case 9: return "76800";
				case 10: return "115200";
				default: return "**range**";
			}
		}

		public string SlavePort(short data)
		{
			switch (data)
			{
				case 0: return "slave 1";
				case 1: return "slave 2";
				default: return "**range**";
			}
		}

		public string BSelect(short data, string zero, string nonzero)
		{
			if (data == 0) return zero;
			return nonzero;
		}

		/// <summary>
		/// The min check runs first, so Range(15, 0, 10) returns 10 and Range(-3, 0, 10) returns 0.
		/// </summary>
		public short Range(short data, short min, short max)
		{
			if (data < min)
			{
				return min;
			}
			else if (data > max)
			{
				return max;
			}
			return data;
		}

		/// <summary>
		/// Both bounds are inclusive, so data equal to min or max returns true.
		/// </summary>
		public bool InRange(short data, short min, short max)
		{
			if (data < min || data > max)
			{
				return false;
			}
			return true;
		}


	} // Format
}
