/*
 * MinMax is an inclusive range. If given an inverted pair, it ignores the pair and keeps its
 * defaults of DEFAULT_TEMP to 4000. Element describes one recipe value. It is either a list of
 * text choices, whose range is the list indices, or a numeric range with 0 to 4 decimal places,
 * with a display type and a description.
 */
using System;
using System.Collections.Generic;

namespace BrasaTec.Recipe
{
    public class MinMax
    {
        private short _min = RecipeConstants.DEFAULT_TEMP;
        private short _max = 4000;

        public MinMax() {}

        /// <summary>
        /// An inverted pair is ignored entirely: (10, 5) leaves the range at -301 to 4000.
        /// </summary>
        public MinMax(short min, short max)
        {
            if (min > max)
                return;

            _min = min;
            _max = max;
        }

        /// <summary>
        /// Both ends are inclusive, so Min() and Max() themselves are in range.
        /// </summary>
        public bool InRange(short _value)
        {
            if (_value >= _min && _value <= _max)
                return true;

            return false;
        }

        public short Min()
        {
            return _min;
        }

        public short Max()
        {
            return _max;
        }
    }

    public class Element
    {
        public List<string> str = new List<string>();
        public MinMax mm = new MinMax();
        public DisplayType display = DisplayType.none;
        public string description = "";
        public short offset = 0;
        public int _dp = 0;

        public Element() {}

        public Element(List<string> strings, string desc)
        {
            // The strings are copied, so later changes to the caller's list do not reach this
            // element.
            str = new List<string>();
            foreach (string s in strings)
            {
                str.Add(s);
            }
            // Each string's index is a valid value: 3 strings give 0 to 2. An empty list gives (0,
            // -1), which is inverted, so the defaults remain.
            mm = new MinMax(0, (short)(strings.Count - 1));
            display = DisplayType.text;
            description = desc;
        }

        public Element(short min, short max, string desc)
        {
            mm = new MinMax(min, max);
            display = DisplayType.numeric;
            description = desc;
        }

        public Element(short min, short max, DisplayType disp, string desc)
        {
            mm = new MinMax(min, max);
            display = disp;
            description = desc;
        }

        public Element(List<string> strings, short min, short max, string desc)
        {
            str = new List<string>();
            foreach (string s in strings)
            {
                str.Add(s);
            }
            mm = new MinMax(min, Convert.ToInt16(max));
            display = DisplayType.text;
            description = desc;
        }

        public Element(List<string> strings, short min, short max, DisplayType disp, string desc)
        {
            str = new List<string>();
            foreach (string s in strings)
            {
                str.Add(s);
            }
            mm = new MinMax(min, max);
            display = disp;
            description = desc;
        }

        /// <summary>
        /// A dp outside 0 to 4 is ignored, and _dp stays 0.
        /// </summary>
        public Element(short min, short max, int dp, string desc)
        {
            mm = new MinMax(min, max);
            display = DisplayType.numeric;
            if (dp > -1 && dp < 5)
                _dp = dp;
            description = desc;
        }

        public Element(short min, short max, int dp, DisplayType disp, string desc)
        {
            mm = new MinMax(min, max);
            display = disp;
            if (dp > -1 && dp < 5)
                _dp = dp;
            description = desc;
        }
    }
}
