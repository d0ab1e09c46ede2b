/*
 * Reports alarms for a chosen set of channels, either as a live snapshot or as timed alarms over a
 * period. Channel layout comes from _sd.chinfo lookups: offsets of the main alarm word and of the
 * low and high skid words, the first alarm number and the number of skid records. Alarm texts are
 * read from an INI file. In active mode one snapshot of every channel's 80-word block is read and
 * nonzero words become alarms. In historical mode Slotmap builds a slot list, GetData fills a
 * table of one row per minute and one column per slot, and runs of nonzero values become alarms
 * with start and end times. Alarms rebuilds its list on every read, so Channels, Mode, Start and
 * End must be set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrasaTec;

namespace BriveNix.DaldaVex.Alarms
{
    /// <summary>
    /// Lists the alarms of the chosen channels, either the ones active now or the ones recorded
    /// between Start and End. Alarm texts come from ALARMS.INI in the configuration path, section
    /// "GLOBAL ALARM TEXT", key "ALARM" plus the alarm number, with "DaldaVex alarm" as the
    /// fallback text.
    /// </summary>
    public class SDAlarmReporter
    {
        #region Private Fields
        /// <summary>
        /// Channels are numbered 0 to 127; AvailableAlarmChannels probes this range, and the active
        /// buffer holds 80 shorts per channel.
        /// </summary>
        const int MAXCHANNELS = 128;
        /// <summary>
        /// Record indexes passed as the second argument to _sd.chinfo.
        /// </summary>
        static class CHINFORECORDS
        {
            public const int CHANTYPE = 26;
            public const int RECORDALARMS = 54;
            public const int FIRSTALARM = 56;
            public const int RECORDALARMLOW = 58;
            public const int RECORDALARMSHIGH = 60;
            public const int NALRECORDS = 62;
        }
        DateTime _start;
        DateTime _end;
        List<int> _channels = new List<int>();
        AlarmReportMode _mode = AlarmReportMode.historical;
        /// <summary>
        /// Replaced by a new list on each read of Alarms, so a list handed out earlier is not
        /// changed by later reads.
        /// </summary>
        List<SDAlarm> _alarms;
        CDaldaVex _sd;
        BrasaTec.IO.DaldaVex _daldavex;
        AlarmOrder _order = AlarmOrder.StartTimeInc;
        #endregion
        #region Constructor
        public SDAlarmReporter()
        {
            Initialize();
        }
        void Initialize()
        {
            Channels = new List<int>();
            Mode = AlarmReportMode.historical;
            _alarms = new List<SDAlarm>();
            Start = DateTime.MinValue;
            End = DateTime.MaxValue;
            _sd = new CDaldaVex();
            _daldavex = new BrasaTec.IO.DaldaVex();
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// SortAlarms runs only when the new value differs from the current one; Alarms also calls
        /// it after each rebuild.
        /// </summary>
        public AlarmOrder Order
        {
            get { return _order; }
            set 
            { 
                if(_order != value)  
                {
                    _order = value;
                    SortAlarms();
                }
            }
        }
        void SortAlarms()
        {
            if(_alarms != null)
            {
                if(_alarms.Count >1)
                {
                }
            }
        }
        /// <summary>
        /// A channel counts when its CHANTYPE entry is positive and it has either a main alarm
        /// record or low skid records; all 128 channels are probed on every read.
        /// </summary>
        public List<int> AvailableAlarmChannels
        {
            get
            {
                List<int> available = new List<int>();
                for(int ch=0; ch<MAXCHANNELS; ch++)
                {
                    if(_sd.chinfo(ch, CHINFORECORDS.CHANTYPE)>0)
                    {
                        if(_sd.chinfo(ch, CHINFORECORDS.RECORDALARMS) > 0 || _sd.chinfo(ch, CHINFORECORDS.RECORDALARMLOW) > 0)
                        {
                            available.Add(ch);
                        }
                    }
                }
                return available;
            }
        }
        public List<int> Channels
        {
            get { return _channels; }
            set { _channels = value; }
        }
        public AlarmReportMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        public List<SDAlarm> Alarms
        {
            get
            {
                _alarms = new List<SDAlarm>();
                // The INI file is opened even when Channels is empty, in which case the result is
                // an empty list.
                CIniFile alarmtexts = new CIniFile(Path.Combine(_sd.Configpath(),"ALARMS.INI"));
                if (Channels.Count > 0)
                {
                    #region Determine alarm type
                    switch (Mode)
                    {
                        case AlarmReportMode.active:
                            #region Active Alarms
                            // Each channel gets 80 shorts in this snapshot, so record r of channel
                            // ch sits at index ch * 80 + r.
                            short[] buff = new short[MAXCHANNELS * 80];
                            short testAlarms = 0;
                            _daldavex.GetBuff_All(ref buff, 0);
                            foreach (int ch in Channels)
                            {
                                if (_sd.chinfo(ch, CHINFORECORDS.RECORDALARMS) > 0)
                                {
                                    #region Global Alarms
                                    // check the main channel record which is used for the global alarms
                                    testAlarms = buff[(ch * 80) + _sd.chinfo(ch, CHINFORECORDS.RECORDALARMS)];
                                    // In the main word the value itself is the alarm number, so a
                                    // word of 12 looks up key ALARM12.
                                    if (testAlarms != 0)
                                    {
                                        // Active alarms carry only their text, with no start or
                                        // end time.
                                        _alarms.Add(new SDAlarm(alarmtexts.GetData("GLOBAL ALARM TEXT", "ALARM" + testAlarms.ToString(), "DaldaVex alarm")));
                                    }
                                    #endregion
                                }
                                // Only low skid words are read in this mode; NALRECORDS gives how
                                // many consecutive words follow RECORDALARMLOW.
                                for (int recs = 0; recs < _sd.chinfo(ch, CHINFORECORDS.NALRECORDS); recs++)
                                {
                                    #region skid alarms
                                    // the  alarms for each skid are stored in a packed bit array, so individual
                                    // alarms must be extracted with some bit logic
                                    testAlarms = buff[(ch * 80) + _sd.chinfo(ch, CHINFORECORDS.RECORDALARMLOW) + recs];
                                    // Example: with FIRSTALARM 100, skid word 1 holding 5 (bits 0
                                    // and 2) adds ALARM116 and ALARM118.
                                    if (testAlarms != 0)
                                    {
                                        for (int i = 0; i < 16; i++)
                                        {
                                            // Bit i of a skid word selects alarm FIRSTALARM + i + skid * 16.
                                            if ((testAlarms & 1) != 0)
                                            {
                                                _alarms.Add(new SDAlarm(alarmtexts.GetData("GLOBAL ALARM TEXT", "ALARM" + (_sd.chinfo(ch, CHINFORECORDS.FIRSTALARM) + i + (recs * 16)).ToString(), "DaldaVex alarm")));
                                            }
                                            // The shift brings the next bit into position 0; sign
                                            // extension of a negative word does no harm because
                                            // the loop stops after 16 bits.
                                            testAlarms = (short)(testAlarms >> 1);
                                        }
                                    }
                                    #endregion
                                }
                            }
                            break;
                            #endregion
                        case AlarmReportMode.historical:
                        default:
                            #region Historical alarms
                            // Nothing is reported unless End is after Start.
                            if (End > Start)
                            {
                                // The slot map ends with an extra 0 entry, so GetUpperBound(0)
                                // equals the number of real slots; three slots give an array of
                                // four and an upper bound of 3.
                                short[] slotsArray = Slotmap;
                                TimeSpan timespan = End - Start;
                                // Rows are whole minutes because TotalMinutes is truncated: a
                                // 90.5-minute span gives 90 rows. records is 0 when no slot was
                                // found or the span is under a minute.
                                int records = ((slotsArray.GetUpperBound(0)) * (int)timespan.TotalMinutes) ;
                                int currentColumn = -1;
                                short currentData = (short)0;
                                string currentText = "alarm";
                                bool reportingAlarm = false;
                                DateTime alarmStart = Start;
                                DateTime alarmEnd = End;
                                int status = 0;

                                if (records > 0)
                                {
                                    short[,] results = new short[(int)timespan.TotalMinutes, slotsArray.GetUpperBound(0)];
                                    status = _daldavex.GetData(Start, End, ref slotsArray, ref results);
                                    // Only status 1 lets processing go on; any other status leaves
                                    // the list empty.
                                    if (status == 1)
                                    {
                                        // currentColumn must advance in the same order Slotmap
                                        // emitted slots: the main-word column if the channel has
                                        // one, then for each skid its low-word column and, when
                                        // RECORDALARMSHIGH is set, its high-word column.
                                        foreach (int ch in Channels)
                                        {
                                            if (_sd.chinfo(ch, CHINFORECORDS.RECORDALARMS) > 0)
                                            {
                                                #region Process main channel alarms
                                                alarmStart = Start;
                                                alarmEnd = End;
                                                currentColumn++;
                                                reportingAlarm = false;

                                                // Row recs stands for Start plus recs minutes.
                                                // Example: values 0, 5, 5, 7, 0 give alarm 5 from
                                                // Start+1 to Start+3 minutes and alarm 7 from
                                                // Start+3 to Start+4 minutes.
                                                for (int recs = 0; recs < (int)timespan.TotalMinutes; recs++)
                                                {
                                                    if(reportingAlarm == false && results[recs,currentColumn]!=0)
                                                    {
                                                        // new data so a new alarm has changed
                                                        // save the current alarm value & text
                                                        currentData = results[recs, currentColumn];
                                                        reportingAlarm = true;
                                                        alarmStart = Start.AddMinutes(recs);
                                                        alarmEnd = End;
                                                        currentText = alarmtexts.GetData("GLOBAL ALARM TEXT", "ALARM" + currentData.ToString(), "DaldaVex alarm");
                                                    }
                                                    else if (reportingAlarm == true && results[recs,currentColumn] != currentData)
                                                    {
                                                        // this is the end of an alarm so terminate
                                                        // check if it is end of one alarm and start of another
                                                        alarmEnd = Start.AddMinutes(recs);
                                                        _alarms.Add(new SDAlarm(alarmStart, alarmEnd, currentText));
                                                        // A change straight to another nonzero value closes
                                                        // the old alarm and opens the new one at the same
                                                        // minute.
                                                        if(results[recs,currentColumn] == 0 )
                                                        {
                                                            reportingAlarm = false;
                                                        }
                                                        else
                                                        {
                                                            currentData = results[recs, currentColumn];
                                                            alarmStart = Start.AddMinutes(recs);
                                                            alarmEnd = End;
                                                            currentText = alarmtexts.GetData("GLOBAL ALARM TEXT", "ALARM" + currentData.ToString(), "DaldaVex alarm");
                                                        }
                                                    }
                                                }
                                                // An alarm still active in the last row keeps End as
                                                // its end time.
                                                if(reportingAlarm == true)
                                                {
                                                    // add the last alarm
                                                    _alarms.Add(new SDAlarm(alarmStart,alarmEnd,currentText));
                                                    reportingAlarm = false;
                                                }
                                                
                                                #endregion
                                            }
                                            #region process skid alarms
                                            testAlarms = _sd.chinfo(ch, CHINFORECORDS.FIRSTALARM);
                                            // The increment steps over the high-word column when
                                            // the channel has one, so only low-word columns are
                                            // examined here.
                                            for(int skid=0; skid<_sd.chinfo(ch, CHINFORECORDS.NALRECORDS); skid++, currentColumn += (_sd.chinfo(ch, CHINFORECORDS.RECORDALARMSHIGH) > 0 ? 1 : 0))
                                            {
                                                currentColumn++;
                                                // Each of the 16 bits is followed separately through
                                                // all rows, with its start and stop state reset for
                                                // every bit.
                                                for (int bits = 0; bits < 16;bits++)
                                                {
                                                    reportingAlarm = false;
                                                    alarmStart= Start;
                                                    alarmEnd = End;

                                                    for (int recs = 0; recs < (int)timespan.TotalMinutes; recs++)
                                                    {
                                                        if(reportingAlarm == false && ((results[recs,currentColumn]>> bits) &1)!=0)
                                                        {
                                                            // alarm must have changed so save it as current data
                                                            reportingAlarm = true;
                                                            alarmStart = Start.AddMinutes(recs);
                                                            // Unlike the other lookups, this fallback text
                                                            // includes the alarm number: FIRSTALARM 100, skid 1
                                                            // and bit 1 give "DaldaVex alarm 117".
                                                            currentText = alarmtexts.GetData("GLOBAL ALARM TEXT", "ALARM" + ((int)(_sd.chinfo(ch, CHINFORECORDS.FIRSTALARM) + bits + (skid * 16))).ToString(), "DaldaVex alarm " + ((int)(_sd.chinfo(ch, CHINFORECORDS.FIRSTALARM) + bits + (skid * 16))).ToString());
                                                            alarmEnd = End;
                                                        }
                                                        else if (reportingAlarm == true && ((results[recs,currentColumn] >>bits) & 1) == 0)
                                                        {
                                                            // this is the end of an alarm so terminate
                                                            alarmEnd = Start.AddMinutes(recs);
                                                            _alarms.Add(new SDAlarm(alarmStart, alarmEnd, currentText));
                                                            reportingAlarm = false;
                                                        }
                                                    }
                                                    // As with the main word, a bit still set in the last
                                                    // row ends at End.
                                                    if(reportingAlarm == true)
                                                    {
                                                        // add the last alarm
                                                        _alarms.Add(new SDAlarm(alarmStart, alarmEnd, currentText));
                                                        reportingAlarm = false;
                                                    }

                                                }
                                                
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                            break;
                            #endregion
                    }
                }
                #endregion
                SortAlarms();
                return _alarms;
            }
        }
        /// <summary>
        /// Builds the slot list GetData reads, one slot per column in the result table. Each slot
        /// is ch * 256 + record, so record 60 of channel 2 becomes 572.
        /// </summary>
        private short[] Slotmap
        {
            get
            {
                List<short> slots = new List<short>();
                short slot = 0;
                foreach(int ch in Channels)
                {
                    if(_sd.chinfo(ch,CHINFORECORDS.RECORDALARMS) > 0 )
                    {
                        slot = (short)(ch * 256 + _sd.chinfo(ch,CHINFORECORDS.RECORDALARMS));
                        if(slot>-1)slots.Add(slot);
                    }
                    // slot is reused here as the count of skid records.
                    slot = _sd.chinfo(ch, CHINFORECORDS.NALRECORDS);
                    for (int i = 0; i < slot; i++)
                    {
                        // For skid i the low word is record RECORDALARMLOW + i and, when present,
                        // the high word follows it directly; the column walk in Alarms relies on
                        // this low-then-high pairing.
                        slots.Add((short)(ch * 256 + _sd.chinfo(ch, CHINFORECORDS.RECORDALARMLOW) + i));
                        if(_sd.chinfo(ch,CHINFORECORDS.RECORDALARMSHIGH)>0)
                        {
                            slots.Add((short)(ch * 256 + _sd.chinfo(ch, CHINFORECORDS.RECORDALARMSHIGH) + i));
                        }
                    }
                }

                short[] array = new short[slots.Count+1];
                for(int i=0; i<slots.Count; i++)
                {
                    array[i] = slots[i];
                }
                // The trailing 0 is why Alarms sizes its columns with GetUpperBound(0) rather than
                // Length.
                array[slots.Count] = (short)0;
                return array;
            }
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
        #endregion
    }
}
