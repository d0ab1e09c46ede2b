/*
 * Builds the Element descriptors that recipe fields are shown with. Each method returns a new
 * Element of one of two kinds: a list of choice labels, or a min/max range paired with a
 * DisplayType (or a decimal-place count) that sets how the value is rendered. The class keeps no
 * fields, so calls can be made in any order. Every call builds its list and Element afresh.
 */
using System.Collections.Generic;

namespace BrasaTec.Recipe
{
    /// <summary>
    /// Class that contains lists of options used for recipe display.
    /// </summary>
    public class DisplayOptions
    {
        public DisplayOptions()
        {
        }

        /// <summary>
        /// None option is used when the Element is not going to be selected.
        /// </summary>
        public Element None()
        {
            return new Element();
        }

        public Element Waits(string description)
        {
            // Three labels, indexed 0 to 2 in the order given.
            return new Element(new List<string>() { "wait", "wait up", "wait down" },
                description);
        }

        public Element Max100(string description)
        {
            // The first two arguments are the lowest and highest values allowed. The other range
            // helpers use the same pattern with different limits or display types.
            return new Element(0, 100, DisplayType.numeric, description);
        }

        public Element Max500(string description)
        {
            return new Element(0, 500, DisplayType.numeric, description);
        }

        public Element Max32000(string description)
        {
            return new Element(0, 32000, DisplayType.numeric, description);
        }

        public Element FullScale(string description)
        {
            // -32768 to 32767 is the full range of a signed 16-bit value.
            return new Element(-32768, 32767, DisplayType.numeric, description);
        }

        public Element Loop(string description)
        {
            return new Element(new List<string>() { "off", "temperature", "atmosphere", "both" },
                description);
        }

        public Element DayOfWeek(string description)
        {
            return new Element(new List<string>() {"SUN", "MON", "TUE", "WED", "THU", "FRI","SAT"},
                description);
        }

        public Element InputEvents(string description)
        {
            // The range 0 to 15 is the same as calling the counted overload with event_count 8
            // (8*2-1).
            return new Element(new List<string>() { "OFF", "ON" },0,15,DisplayType.evt,description);
        }

        public Element OutputEvents(string description)
        {
            return new Element(new List<string>() { "off", "ON" },0,63, DisplayType.evt, description);
        }

        public Element InputEvents(string description, int event_count)
        {
            // The upper limit is event_count*2-1, so 4 events give 0 to 7. A count of 0 gives -1.
            // Counts above 16384 wrap when the result is cast to short.
            return new Element(new List<string>() { "OFF", "ON" }, 0, (short)(event_count*2-1), DisplayType.evt, description);
        }

        public Element OutputEvents(string description, int event_count)
        {
            // Builds the same range as the counted InputEvents overload, with the output label
            // pair. For example, 32 events give 0 to 63, matching the fixed OutputEvents.
            return new Element(new List<string>() { "off", "ON" }, 0, (short)(event_count*2-1), DisplayType.evt, description);
        }
        
        public Element HM10000(string description)
        {
            return new Element(0, 10000, DisplayType.hm, description);
        }

        public Element Recipe(string description)
        {
            return new Element(1,300, DisplayType.numeric, description);
        }

        public Element StepNumber(string description, int max_step)
        {
            // The range starts at 1, and max_step is cast to short, so values beyond 32767 wrap.
            return new Element(1, (short)max_step, DisplayType.numeric, description);
        }

        public Element LowHigh(string description)
        {
            return new Element(new List<string>() { "equal","high","low" }, description);
        }

        public Element HM500(string description)
        {
            return new Element(0, 500, DisplayType.hm, description);
        }

        public Element QuenchSpeed(string description)
        {
            return new Element(new List<string>() { "speed low", "speed high" }, description);
        }

        public Element TCChecks(string description)
        {
            // Builds 33 labels. Index 0 is "not used", 1 to 28 are instruments, 29 is "n/a", and
            // 30 to 32 list the inputs in descending order.
            List<string> list = new List<string>();
            list.Add("not used");
            for (int i = 1; i < 29; i++)
                list.Add("Instrument " + i.ToString());
            list.Add("n/a");
            list.Add("Input 3");
            list.Add("Input 2");
            list.Add("Input 1");

            return new Element(list, description);
        }

        public Element Instrument(string description)
        {
            return new Element(0, 25, DisplayType.numeric_base_1, description);
        }

        public Element SetAuxOption(string description)
        {
            // Builds 13 labels: three loops at indexes 0 to 2, six instruments at 3 to 8, then
            // four fixed entries.
            List<string> list = new List<string>();
            list.Add("loop 1");
            list.Add("loop 2");
            list.Add("loop 3");
            for (int i = 1; i < 7; i++)
                list.Add("Instrument " + i);
            list.Add("Oil Temp °F");
            list.Add("Agit SP RPM");
            list.Add("Quench Time (sec)");
            list.Add("Drain Time (sec)");

            return new Element(list, description);
        }

        public Element WaitEx(string description)
        {
            // The leading empty label moves each wait choice up one index compared with Waits, so
            // "wait" is 1 here but 0 there.
            return new Element(new List<string>() { "", "wait", "wait up", "wait down"}, description);
        }

        public Element TimeHM(string description)
        {
            // The range 0 to 1439 holds 1440 values, which is 24*60. TimeAMPM uses the same limits
            // with a different display type.
            return new Element(0, 1439, DisplayType.hm, description);
        }

        public Element Zone(string description)
        {
            List<string> list = new List<string>();
            // Builds five labels, "Zone 1" to "Zone 5", at indexes 0 to 4.
            for(int i = 1; i < 6; i++)
                list.Add("Zone " + i);

            return new Element(list, description);
        }

        public Element TimeAMPM(string description)
        {
            return new Element(0, 1439, DisplayType.ampm, description);
        }

        public Element LoopInstrument(string description)
        {
            // Loops come first at indexes 0 to 2, followed by 25 instruments at 3 to 27, for 28
            // labels in all.
            List<string> list = new List<string>();
            for (int i = 1; i < 4; i++)
                list.Add("Loop " + i);

            for (int i = 1; i < 26; i++)
                list.Add("Instrument " + i);

            return new Element(list, description);
            
        }

        public Element PID(string description)
        {
            // The range starts at -1 rather than 0.
            return new Element(-1, 16, DisplayType.numeric, description);
        }

        public Element NitriderValve(string description)
        {
            return new Element(new List<string>() { "Nitrogen", "Ammonia", "D.A.", "Hydrogen" }, description);
        }

        public Element FNCValve(string description)
        {
            return new Element(new List<string>() { "Nitrogen", "Ammonia", "D.A.", "Endo" }, description);
        }

        public Element NitriderMode(string description)
        {
            return new Element(new List<string>() { "individual trim", "flow", "ratio", "auto" }, description);
        }

        public Element Atmosphere(string description)
        {
            return new Element(-1, 10000, DisplayType.numeric, description);
        }

        public Element Temperature(string description)
        {
            return new Element(-301, 30000, DisplayType.numeric, description);
        }

        public Element Atmosphere(string description,int dp)
        {
            // This overload passes the int dp in place of a DisplayType, so it calls a different
            // Element constructor with the same limits as the one-argument Atmosphere.
            return new Element(-1, 10000, dp, description);
        }

        public Element Temperature(string description, int dp)
        {
            return new Element(-301, 30000, dp, description);
        }

        public Element OutputTemperature(string description)
        {
            // The object initializer sets offset after the constructor runs. The two output
            // helpers share the range -100 to 100 and differ only in offset.
            return new Element(-100, 100, DisplayType.numeric, description) { offset=200 };
        }

        public Element OutputAtmosphere(string description)
        {
            return new Element(-100, 100, DisplayType.numeric, description) { offset = -100 };
        }

        public Element Inputs(string description)
        {
            // Builds three labels, "Input 1" to "Input 3", in ascending order.
            List<string> list = new List<string>();
            for (int i = 1; i < 4; i++)
                list.Add("Input " + i);

            return new Element(list, description);
        }

        public Element BitmapElement(string description)
        {
            return new Element(-32768, 32767, DisplayType.bitmap, description);
        }

        public Element Gauges(string description)
        {
            List<string> list = new List<string>();
            // The list is ordered gauge by gauge, with three entries each, giving 12 labels. Gauge
            // 2 SPA lands at index 3.
            for (int i = 1; i < 5; i++)
            {
                list.Add("Gauge " + i + " - SPA");
                list.Add("Gauge " + i + " - SPB");
                list.Add("Gauge " + i + " - SPC");
            }

            return new Element(list, description);
        }

        public Element ScientificValue(string description)
        {
            return new Element(-32768, 32767, DisplayType.scientific, description);
        }

        public Element TelevacGauge(string description)
        {
            List<string> list = new List<string>();
            // Index 0 is "disable", so gauge n sits at index n, from 1 to 4.
            list.Add("disable");
            for (int i = 1; i < 5; i++)
                list.Add("Gauge " + i);

            return new Element(list, description);
        }
    }
}
