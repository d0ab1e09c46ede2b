/*
 * Holds an alarm's text together with a start and end time. The constructors that take no times or
 * only text make the alarm span the whole DateTime range. The three-argument constructor sets all
 * three values directly.
 */
using System;

namespace BriveNix.DaldaVex.Alarms
{
    public class SDAlarm
    {
        DateTime _start;
        DateTime _end;
        string _text;
        public SDAlarm()
        { 
            Initialize(); 
        }
        public SDAlarm(string Text)
        {
            Initialize();
            this.AlarmText = Text;
        }
        public SDAlarm(DateTime StartTime, DateTime EndTime, string Text)
        {
            this.Start = StartTime;
            this.End = EndTime;
            this.AlarmText = Text;
        }
        /// <summary>
        /// MinValue to MaxValue leaves the window open at both ends; the text constructor
        /// overwrites "User Alarm" after this runs.
        /// </summary>
        private void Initialize()
        {
            this.Start = DateTime.MinValue;
            this.End = DateTime.MaxValue;
            this.AlarmText = "User Alarm";
        }
        public DateTime Start
        {
            get { return _start; }
            set { _start = value; }
        }
        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }
        public string AlarmText
        {
            get { return _text; }
            set { _text = value; }
        }
    }
}
