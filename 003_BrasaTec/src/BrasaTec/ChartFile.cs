/*
 * Parses a chart definition INI file into up to twelve trend point settings and serves them by
 * index. The constructor reads GENERAL/VERSION to pick the field delimiter. It then reads POINT_01
 * onward until the first entry containing (None), splitting each entry and parsing every field
 * separately with its own fallback. TrendCount records how many points were read. Every getter
 * returns the matching D_ default for an index outside 0 to TrendCount-1, so array slots past the
 * last point read are never exposed.
 */
using System;
using System.Linq;
using System.Drawing;

namespace BrasaTec
{
    public class ChartFile
    {
        //---------------------

        private struct c_points
        {
            /// <summary>
            /// One entry per POINT_nn line, filled from the delimited fields in file order, except
            /// that line_style is stored one higher than its field.
            /// </summary>
            public string name;
            public Int32 chan;
            public Int32 slot;
            public float multiplier;
            public string format_string;
            public Color trend_color;
            public Int32 line_style;
            public float minval;
            public float maxval;
            public float usl;
            public float lsl;
            public Int32 show_sl;
            public Int32 offset;
            public Int32 function;
            public Int32 fn_chan;
            public Int32 fn_slot;
        };

        private const string D_NAME = "(None)";
        private const string D_FORMAT_STRING = "#0";
        private const Int32 D_CHAN = -1;
        private const Int32 D_SLOT = -1;
        private const Int32 D_LINE = 1;
        private const Int32 D_OFFSET = 0;
        private const Int32 D_SHOW_SL = 0;
        private const Int32 D_FUNCTION = -1;
        private const Int32 D_FN_CHAN = 1;
        private const Int32 D_FN_SLOT = 0;
        private const float D_MULT = 1.0f;
        private const float D_MINVAL = 0.0f;
        private const float D_MAXVAL = 100.0f;
        /// <summary>
        /// 9999 is the default for both specification limits.
        /// </summary>
        private const float D_LSL = 9999.0f;
        private const float D_USL = 9999.0f;
        private Color D_TREND_COLOR = Color.Black;

        string revision = "1.0.0";

        /// <summary>
        /// Number of leading points parsed; getters treat any index at or above it as absent.
        /// </summary>
        Int32 TrendCount = 0;
        c_points[] Points = new c_points[12];
        //---------------------


        public ChartFile(string path)
        {
            // Default-constructed, so every read passes the chart path explicitly.
            CIniFile ini = new CIniFile();
            string s;
            string delim = ",";
            char[] cDelim = delim.ToCharArray();
            string[] strArray = null;

            // A missing VERSION reads as 1.0.3, which selects the comma delimiter.
            revision = ini.GetData("GENERAL", "VERSION", path, "1.0.3");
            Int32 major=1;
            Int32 minor=0;
            Int32 rev=3;

            TrendCount = 0;
            delim = ".";
            cDelim = delim.ToCharArray();
            strArray = revision.Split(cDelim);

            // Non-numeric version parts throw FormatException out of the constructor, while absent
            // parts keep 1, 0 and 3.
            if (strArray.Length > 0)   
                major = Convert.ToInt32(strArray[0]);
            if (strArray.Length > 1) 
                minor = Convert.ToInt32(strArray[1]);
            if (strArray.Length > 2) 
                rev = Convert.ToInt32(strArray[2]);

            // Packs the version as major*1000000 + minor*1000 + rev. So 1.2.0 gives 1002000, which
            // is above 1001003 and uses |, while 1.0.3 gives exactly 1001003 and stays on commas.
            Int32 version = major * 1000000 + minor * 1000 + rev;
            if (version > 1001003) 
                delim = "|"; 
            else 
                delim = ",";
            cDelim = delim.ToCharArray();

            for (Int32 i = 0; i < 12; i++)
            {
                // A missing key returns (None), and so does any value containing that text, which
                // ends reading; later POINT keys are not read even if present.
                s = ini.GetData("POINTS", "POINT_" + (i+1).ToString("00"), path, D_NAME );
                if (s.IndexOf(D_NAME) != -1 )
                {
                    return;
                }
                TrendCount = i + 1;
                strArray = null;
                // The count of 17 limits the split, so any extra text lands in the seventeenth
                // element, which is not read.
                strArray = s.Split(cDelim, 17);
                // Each field is parsed in its own try, so a short record
                // (IndexOutOfRangeException) or unparsable text defaults only that field.
                try {Points[i].name = strArray[0];} catch {Points[i].name=D_NAME;};
                try {Points[i].chan = Convert.ToInt32(strArray[1]);} catch {Points[i].chan= -1;};
                try {Points[i].slot = Convert.ToInt32(strArray[2]);} catch {Points[i].slot= -1;};
                try {Points[i].multiplier = LocalSingleFormat(strArray[3]);} catch {Points[i].multiplier= 1.0f;};
                try {Points[i].minval = LocalSingleFormat(strArray[4]);} catch {Points[i].minval= 0.0f;};
                try {Points[i].maxval = LocalSingleFormat(strArray[5]);} catch {Points[i].maxval= D_MAXVAL;};
                // Drops the first two characters and the last one of the colour field before
                // passing the rest to HexColor.BGRHexStringToColor. A field shorter than three
                // characters throws and gives black.
                try {Points[i].trend_color = HexColor.BGRHexStringToColor(strArray[6].Substring(2, strArray[6].Length - 3));} catch {Points[i].trend_color= D_TREND_COLOR;};
                try {Points[i].format_string = strArray[7];} catch {Points[i].format_string= D_FORMAT_STRING;};
                // Stored one higher than the file value, so 0 in the file becomes 1, the same as
                // D_LINE.
                try {Points[i].line_style = Convert.ToInt32(strArray[8]) + 1;} catch {Points[i].line_style= 1;};
                try {Points[i].offset = Convert.ToInt32(strArray[9]);} catch {Points[i].offset= 0;};
                try {Points[i].lsl = LocalSingleFormat(strArray[10]);} catch {Points[i].lsl= 9999.0f;};
                try {Points[i].usl = LocalSingleFormat(strArray[11]);} catch {Points[i].usl= 9999.0f;};
                try {Points[i].show_sl = Convert.ToInt32(strArray[12]);} catch {Points[i].show_sl= 0;};
                try {Points[i].function = Convert.ToInt32(strArray[13]);} catch {Points[i].function= -1;};
                try {Points[i].fn_chan = Convert.ToInt32(strArray[14]);} catch {Points[i].fn_chan= 1;};
                try {Points[i].fn_slot = Convert.ToInt32(strArray[15]);} catch {Points[i].fn_slot = 0;};
            }
        }

        //Point format: name|chan|slot|mult|min|max|color|format|line|offset|lsl|usl|show_sl|function|fn_chan|fn_slot

        private void DefaultPoint(Int32 idx)
        {
            if (idx > -1 && idx < 12)
            {
                Points[idx].name = D_NAME;
                Points[idx].chan = D_CHAN;
                Points[idx].slot = D_SLOT;
                Points[idx].multiplier = D_MULT;
                Points[idx].minval = D_MINVAL;
                Points[idx].maxval = D_MAXVAL;
                Points[idx].trend_color = D_TREND_COLOR;
                Points[idx].format_string = D_FORMAT_STRING;
                Points[idx].line_style = D_LINE;
                Points[idx].offset = D_OFFSET;
                Points[idx].lsl = D_LSL;
                Points[idx].usl = D_USL;
                Points[idx].show_sl = D_SHOW_SL;
                Points[idx].function = D_FUNCTION;
                Points[idx].fn_chan = D_FN_CHAN;
                Points[idx].fn_slot = D_FN_SLOT;

            }
        }

        private float LocalSingleFormat(string SingleData)
        {
            string sReal = SingleData;
            float theData = 0;
            bool dotPresent = false;
            bool commaPresent = false;
            string sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // dotPresent records a comma in the text and commaPresent a dot.
            if (SingleData.Contains(",")) dotPresent = true;
            if (SingleData.Contains(".")) commaPresent = true;
            // Only text with a single kind of separator is rewritten. Comma-only text becomes
            // dotted when the culture uses a dot, so "2,5" becomes "2.5" and parses as 2.5;
            // dot-only text gets commas when the culture uses a comma. Text with both or neither
            // is parsed as is.
            if (dotPresent && !commaPresent)
            {
                if (sep == ".")
                {
                    sReal = SingleData.Replace(",", sep);
                }
                else
                    sReal = SingleData;
            }
            else
                if (commaPresent && !dotPresent)
                {
                    if (sep == ",")
                    {
                        sReal = SingleData.Replace(".", sep);
                    }
                    else
                        sReal = SingleData;
                }
                else
                    sReal = SingleData;

            // Parses with the current culture. Empty or malformed text throws FormatException,
            // which the constructor's per-field try turns into that field's default.
            theData = Convert.ToSingle(sReal);
            return theData;
        }

        public Int32 Trendlines()
        {
            return TrendCount;
        }

        public string PointName(Int32 idx)
        {
            // Every getter below applies the same check, returning the D_ constant for a negative
            // index or one at or beyond TrendCount.
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].name;
            }
            else
            {
                return D_NAME;
            }
        }

        public string Format(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].format_string;
            }
            else
            {
                return D_FORMAT_STRING;
            }
        }

        public Int32 Chan(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].chan;
            }
            else
            {
                return D_CHAN;
            }
        }


        public Int32 Slot(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].slot;
            }
            else
            {
                return D_SLOT;
            }
        }

        public Int32 Line(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].line_style;
            }
            else
            {
                return D_LINE;
            }
        }

        public Int32 Offset(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].offset;
            }
            else
            {
                return D_OFFSET;
            }
        }


        public Color TrendColor(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].trend_color;
            }
            else
            {
                return D_TREND_COLOR;
            }
        }

        /// <summary>
        /// Returns the integer from the file unchanged; 0 is also what a point gets when this field
        /// is missing or not an integer.
        /// </summary>
        public Int32 ShowSL(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].show_sl;
            }
            else
            {
                return D_SHOW_SL;
            }
        }

        public Int32 Function(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].function;
            }
            else
            {
                return D_FUNCTION;
            }
        }

        public Int32 FnChan(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].fn_chan;
            }
            else
            {
                return D_FN_CHAN;
            }
        }

        public Int32 FnSlot(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].fn_slot;
            }
            else
            {
                return D_FN_SLOT;
            }
        }

        /// <summary>
        /// Falls back to 1.0 for an absent index, the same value a point gets when its multiplier
        /// field does not parse.
        /// </summary>
        public float Multiplier(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].multiplier;
            }
            else
            {
                return D_MULT;
            }
        }

        public float Min(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].minval;
            }
            else
            {
                return D_MINVAL;
            }
        }

        public float Max(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].maxval;
            }
            else
            {
                return D_MAXVAL;
            }
        }

        public float Lsl(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].lsl;
            }
            else
            {
                return D_LSL;
            }
        }

        public float Usl(Int32 idx)
        {
            if (idx > -1 && idx < TrendCount)
            {
                return Points[idx].usl;
            }
            else
            {
                return D_USL;
            }
        }

    }
}
