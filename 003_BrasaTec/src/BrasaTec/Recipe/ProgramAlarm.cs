/*
 * Turns an alarm number into display text. Numbers 0 to 99 are user alarms, 100 to 140 index a
 * fixed name table, and 200 to 225 report a slave communications alarm along with the instrument
 * number. Every other number is reported as unknown, with the number shown in brackets.
 */
namespace BrasaTec.Recipe
{
    public class ProgramAlarm
    {
        /// <summary>
        /// Has 50 slots, but only 0 to 40 are filled; GetAlarm limits lookups to that filled part.
        /// </summary>
        string[] alm = new string[50];

        public ProgramAlarm()
        {
            alm[0] = "user alarm";
            alm[1] = "atmosphere deviation";
            alm[2] = "high atmosphere";
            alm[3] = "low atmosphere";
            alm[4] = "temperature deviation";
            alm[5] = "high temperature";
            alm[6] = "low temperature";
            alm[7] = "high atmosphere % output";
            alm[8] = "low atmosphere % output";
            alm[9] = "high temperature % output";
            alm[10] = "low temperature % output";
            alm[11] = "gosub error";
            alm[12] = "limit alarm";
            alm[13] = "checksum";
            alm[14] = "load t/c out of band";
            alm[15] = "recipe hold alarm";
            alm[16] = "internal system alarm";
            alm[17] = "alarm 117";
            alm[18] = "alarm 118";
            alm[19] = "alarm 119";
            alm[20] = "alarm 120";
            alm[21] = "alarm 121";
            alm[22] = "alarm 122";
            alm[23] = "alarm 123";
            alm[24] = "alarm 124";
            alm[25] = "Bad PID values";
            alm[26] = "alarm 126";
            alm[27] = "alarm 127";
            alm[28] = "alarm 128";
            alm[29] = "alarm 129";
            alm[30] = "alarm 130";
            alm[31] = "alarm 131";
            alm[32] = "alarm 132";
            alm[33] = "alarm 133";
            alm[34] = "alarm 134";
            alm[35] = "alarm 135";
            alm[36] = "alarm 136";
            alm[37] = "alarm 137";
            alm[38] = "alarm 138";
            alm[39] = "alarm 139";
            alm[40] = "quench transfer time exceeded";
        }

        /// <summary>
        /// Examples: 5 gives "user alarm 5"; 112 gives pa 12, "limit alarm"; 203 gives instrument
        /// 3; 150 gives pa 50, which is unknown; -5 gives pa -105, also unknown; 226 is unknown.
        /// </summary>
        public string GetAlarm(int alarm_number)
        {
            try 
            {
                if (alarm_number > 199)
                {
                    if (alarm_number > 225)
                    {
                        return "unknown alarm [" + alarm_number.ToString() + "]";
                    }
                    else
                    {
                        // The instrument number is alarm_number minus 200, so 200 reports
                        // instrument 0 and 225 reports instrument 25.
                        return "slave coms alarm on instrument " + (alarm_number - 200).ToString();
                    }
                }
                else if (alarm_number > -1 && alarm_number < 100)
                {
                    return "user alarm " + alarm_number.ToString();
                }
                else
                {
                    int pa = alarm_number - 100;
                    // The upper bound 41 matches the filled entries, so a null slot is never
                    // returned.
                    if (pa > -1 && pa < 41)
                    {
                        return alm[pa];
                    }
                    else
                    {
                        return "unknown alarm [" + alarm_number.ToString() + "]";
                    }
                }
            }
            catch 
            {
                return "unknown alarm [" + alarm_number.ToString() + "]";
            }
        }
    }
}
