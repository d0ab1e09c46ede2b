using System.Drawing;
using System.Xml.Serialization;

namespace BrasaTec.CTMFiles
{
	/// <summary>
	/// The POINT class from original program, miss several things...
	/// </summary>

	
	public class CTMPoint 
	{
        /// <summary>
        /// Field defaults come from the D_ constants below, so every new point starts from them.
        /// </summary>
        public string name = D_NAME;
        public int chan = D_CHAN;
        public int slot = D_SLOT;
        public float multiplier = D_MULT;
        public string format_string = D_FORMAT_STRING;

		[XmlIgnore]
		public Color trend_color = D_TREND_COLOR;
		/// <summary>
		/// The trend colour as ARGB, the form in which a layout saves it, since Color has no
		/// settable members.
		/// </summary>
		public int trend_argb { get { return trend_color.ToArgb(); } set { trend_color = Color.FromArgb(value); } }

		public int line_style = D_LINE;

		public float minval = D_MINVAL;
		public float maxval = D_MAXVAL;

		public float usl = D_LSL;
		public float lsl = D_USL;

        public int show_sl = D_SHOW_SL;
        
        public int offset = D_OFFSET;
        public bool multiply_first = false;

        public int function = D_FUNCTION;
        public int fn_chan = D_FN_CHAN;
        public int fn_slot = D_FN_SLOT;

        public bool enabled = true;

        public float almmin = D_ALMMINVAL;
        public float almmax = D_ALMMAXVAL;

        /// <summary>
        /// These are const, so assemblies using them compile the values in and must be rebuilt
        /// after a change.
        /// </summary>
        public const string D_NAME          = "(None)";
        public const string D_FORMAT_STRING = "#0";
        public const int    D_CHAN          = -1;
        public const int    D_SLOT          = -1;
        public const int    D_LINE          = 1;
        public const int    D_OFFSET        = 0;
        public const int    D_SHOW_SL       = 0;
        public const int    D_FUNCTION      = -1;
        public const int    D_FN_CHAN       = 1;
        public const int    D_FN_SLOT       = 0;
        public const float  D_MULT          = 1.0f;
        public const float  D_MINVAL        = 0.0f;
		public const float  D_MAXVAL        = 100.0f;
        public const float  D_LSL           = 9999.0f;
        public const float  D_USL           = 9999.0f;
        public const float  D_ALMMINVAL     = 0.0f;
        public const float  D_ALMMAXVAL     = 100.0f;

		/// <summary>
		/// A static field rather than const, because Color cannot be a compile-time constant.
		/// Reassigning it changes the colour of points created afterwards only.
		/// </summary>
		public static Color D_TREND_COLOR = Color.Black;
	
		public CTMPoint()
		{
		}

		/// <summary>
		/// A new point with the same values; every field is a value or a string.
		/// </summary>
		public CTMPoint Copy()
		{
			return (CTMPoint)MemberwiseClone();
		}
	}
}
