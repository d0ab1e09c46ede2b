using System;

namespace Configurator.Controllers
{
    /// <summary>
    /// Register offsets and status decoding for the controller timer.
    /// </summary>
    public static class BrasaTecTimer
    {
        public const int Timer_con = 56;  //Offset to Timer control byte
        public const int Timer_Mode = 57; //Offset to Timer mode word
        public const int Timer_ON_time = 58; //Offset to Timer 1 on time
        public const int Timer_start_band = 59;//Offset to Timer 1 start band word
        public const int Timer_run_band = 60;  //Offset to Timer 1 run band word
        public const int STBY_Setpoint = 62;	//Offset to Timer 1 stby setpoint
         
        //Timer process control bits:
        //Force_output: setting this bit forces the Timer 1 output state 'ON' (active)
        public const int Force_output = 64;

        public const int Dig_IN_usage = 98; //Offset

        //Timer_PV_H: Contains the 'elapsed time' hours of Timer 1
        public const int Timer_PV_H = 136;
        public const int Timer_PV_M = 137;
        public const int Timer_PV_sec = 138;
        public const int Timer_SP_H = 139;
        public const int Timer_SP_M = 140;
        public const int INT_EVT_IN = 175;
        public const int Timer_Start = 228;
        public const int Timer_Hold = 229;
        public const int Timer_Reset_ACK = 230;
        public const int Timer_RLY_tmr = 231;

        public static TimeSpan TimerSetpoint(Int16 Hours, Int16 Minutes)
        {
            return new TimeSpan(Hours, Minutes, 0);
        }
        /// <summary>
        /// A negative seconds register is shown as zero seconds instead of a negative span.
        /// </summary>
        public static TimeSpan TimerPV(Int16 Hours, Int16 Minutes, Int16 Seconds)
        {
            if (Seconds >= 0)
                return new TimeSpan(Hours, Minutes, Seconds);
            else
                return new TimeSpan(Hours, Minutes, 0);
        }

        /// <summary>
        /// Estimates the finish as now plus the passed span, so the result changes on every call.
        /// </summary>
        public static DateTime CompletionTime(TimeSpan TimerPV)
        {
            return DateTime.Now.Add(TimerPV);
        }

        public static string TimerStatus(
            Int16 Control,
            Int16 DigitalINUsage,
            Int16 InputEventsActual,
            Int16 TimerHold)
        {
            // Without the priority bit no status text is produced; the empty string means the
            // timer is not in use.
            if ((Control & 0x80) == 0x80)	// Timer priority bit
            {
                // Bit 0 clear with the priority bit set reads as completed.
                if ((Control & 0x01) == 0x01)	// timer is enabled.
                {
                    // With bit 0 already set only odd values 1, 3, 5 and 7 occur; 7 and the
                    // running states fall to default.
                    switch (Control & 0x07)	// Extract lower 3 bits
                    {
                        case 1:	// Timer user and process hold
                            return "Timer user and process hold";

                        case 3:	// Timer process hold
                            // Force_output is 64, so here it tests bit 6 of the control word, not
                            // a register offset.
                            if ((Control & Force_output) == Force_output)
                                return "Timer holding for start condition";
                             else
                                return "Timer process hold";

                        case 5:	// Timer user hold
                            string Reason = "";
                            if ((TimerHold & 0x01) == 0x01)
                                Reason = "manual";

                            // Input hold counts only if digital input usage bit 2 selects it and
                            // input event bit 0 is active; 0x04 and event 0x01 give "input".
                            if (((DigitalINUsage & 0x04) == 0x04) && (((InputEventsActual) & (0x01)) == (0x01)))
                            {
                                if (Reason.Length > 0)
                                    Reason += " and input";
                                else
                                    Reason = "input";
                            }
                            
                            // With neither reason set the text reads "Timer user  hold" with a
                            // double space.
                            return "Timer user " + Reason + " hold";

                        default:
                            if ((Control & 0x08) == 0x08) // Ack Bit
                                return "Timer waiting ack";
                            else
                                return "Timer running";
                    }
                }
                else
                    return "Timer complete";
            }
            else
                return "";
        }
    }
}
