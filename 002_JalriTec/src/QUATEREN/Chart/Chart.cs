/*
 * Holds the data model for a chart: each Trendline describes one plotted trace with its color,
 * line width, source channel and slot, axis limits, number format, units and an expression string,
 * and Chart groups a named list of them with the editor, edit time and edit count. Both classes
 * have parameterless constructors and public read/write members, so XmlSerializer can store and
 * rebuild them, as ChartTemplate does.
 */
using System;
using System.Collections.Generic;

namespace QUATEREN.Chart
{
    public class Trendline
    {
        private System.Drawing.Color _clr = System.Drawing.Color.Black;
        private int _width = 1;
        private int _ch = 1;
        private int _slot = 0;
        private double _min = 0;
        private double _max = 2000;

        private string _name = "trend";
        private string _expression = "";
        private string _format = "0";
        private string _units = "";
        
        public Trendline() { }
        public Trendline(string name, int channel, int slot)
        {
            Name = name;
            Channel = channel;
            Slot = slot;
        }
        /// <summary>
        /// The Color itself is excluded from XML; LineColorHtml stores the same color as a 32-bit
        /// ARGB integer under the element name LineColor.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public System.Drawing.Color LineColor
        {
            get { return _clr; }
            set { _clr = value; }
        }
        [System.Xml.Serialization.XmlElement("LineColor")]
        public int LineColorHtml
        {
            get { return _clr.ToArgb(); }
            set { _clr = System.Drawing.Color.FromArgb(value); }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int Channel
        {
            get { return _ch; }
            set
            {
                // Values outside 0-128 are silently ignored and the previous channel is kept.
                if (value > -1 && value < 129)
                {
                    _ch = value;
                }
            }
        }
        public int Slot
        {
            get { return _slot; }
            set
            {
                // Only slots 0-79 are accepted; any other value leaves the slot unchanged.
                if (value > -1 && value < 80)
                {
                    _slot = value;
                }
            }
        }
        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }
        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }
        public string Units
        {
            get { return _units; }
            set { _units = value; }
        }
        public string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }
    } // class Trendline
    public class Chart
    {
        /// <summary>
        /// Being a const, it is not written to XML.
        /// </summary>
        const int _revision = 1;
        public string _name = "";
        public List<Trendline> _trends = new List<Trendline>();
        public string _last_editor = "";
        public DateTime _last_edited = DateTime.Now;
        public int _edit_counter = 0;
        public Chart()
        {
            SetDefaults();
        }
        /// <summary>
        /// Also runs when XmlSerializer creates a Chart, after which the values read from the file
        /// replace these defaults.
        /// </summary>
        void SetDefaults()
        {
            _trends = new List<Trendline>();
            _name = "Default";
            _edit_counter = 0;
            _last_editor = "default user";
            _last_edited = DateTime.Now;
        }
    }
}
