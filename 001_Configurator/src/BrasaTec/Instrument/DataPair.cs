using System.Collections.Generic;
using System.Drawing;

namespace BrasaTec.Instrument
{
    /// <summary>
    /// One row of a menu page: a name and the text shown for it, the registers (mb) the row edits
    /// with their raw values, and the colour the row is drawn in. Write lists reuse it with the
    /// register number in name and the value to store in value.
    /// </summary>
    public class DataPair
    {
        public string name;
        public string value;
        public List<int> mb = new List<int>();
        public List<short> mbvalue = new List<short>();
        public Color forecolor = Color.Black;

        public DataPair()
        {
        }

        public DataPair(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public DataPair(string name, string value, Color forecolor)
            : this(name, value)
        {
            this.forecolor = forecolor;
        }

        public DataPair(string name, string value, int mb)
            : this(name, value)
        {
            this.mb.Add(mb);
        }

        public DataPair(string name, string value, int mb, short mbvalue)
            : this(name, value, mb)
        {
            this.mbvalue.Add(mbvalue);
        }

        public DataPair(string name, string value, List<int> mb, List<short> mbvalue)
            : this(name, value)
        {
            this.mb.AddRange(mb);
            this.mbvalue.AddRange(mbvalue);
        }
    }
}
