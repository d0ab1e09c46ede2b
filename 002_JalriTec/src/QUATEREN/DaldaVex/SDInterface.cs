using System.Runtime.InteropServices;
using System.Text;

namespace QUATEREN.DaldaVex
{
  /// <summary>
  /// Static wrapper over the brasatec native library. Channel info and the error text live in shared
  /// static buffers, so each call overwrites what the last one left.
  /// </summary>
  public class SDInterface
  {
    /// <summary>
    /// The driver writes the channel record starting at the byte passed by ref; callers pass the
    /// first element of the 160-byte _chInfo.
    /// </summary>
    [DllImport("brasatec", EntryPoint = "getchinfo")]
    public static extern int getchinfo(
        short lch,                // channel number
        ref byte channelrecord    // where to place the data
        );

    [DllImport("brasatec.dll", EntryPoint = "getbuff_all")]
    static extern short getbuff_all(
      short[] allchslots,     // array of all the buff slots
      short chan          // if zero then all channels, if none zero then just the specified chan
      );

    [DllImport("brasatec.dll", EntryPoint = "rw_inst")]
    static extern short rw_inst(
      string mode,                     // "rd" or "wr"
      short chan,                      // zero based channel
      short slavetbl,                  // size of data
      short ID,                        // slave register id
      short[] dataval,                 // out data array
      StringBuilder error_buffer       // passed so we can report the error
      );

    [DllImport("brasatec", EntryPoint = "getdata")]
    public static extern short getdata(
      string sdate,                    // start date mm/dd/yy  optional
      string stime,                    // start time hh:mm     optional
      string edate,                    // end date   mm/dd/yy  optional
      string etime,                    // end time   hh:mm     optional
      short timeint,                   // 0=>wd10 unused=20,21,3,310,420,530,60,90,120,150,180,24
                                       // set negetive to use the config time int
      ref short slmap,                 // from dos we initialize, for windows we report the filled slots
      ref short logdata,               // from dos we initialize, for windows we use as return buffer
      int size,                        // buffer size that data can expand to
      short opt,                       // 0 = bridge, 1 = use supplied default, 2 = 8080-high
      short dval                       // default value where needed
      );

    [DllImport("brasatec", EntryPoint = "getdataalt")]
    public static extern short getdataalt(
      string sdate,                    // start date mm/dd/yy  optional
      string stime,                    // start time hh:mm     optional
      string edate,                    // end date   mm/dd/yy  optional
      string etime,                    // end time   hh:mm     optional
      short timeint,                   // 0=>wd10 unused=20,21,3,310,420,530,60,90,120,150,180,24
                                       // set negetive to use the config time int
      ref short slmap,                 // from dos we initialize, for windows we report the filled slots
      ref short logdata,               // from dos we initialize, for windows we use as return buffer
      int size,                        // buffer size that data can expand to
      short opt,                       // 0 = bridge, 1 = use supplied default, 2 = 8080-high
      short dval,                      // default value where needed
      string altpath                   // alternate log data path where available, otherwise current dir
                                       // under Win32, if set to empty string, will use GetTempPath() buffer
      );

    [DllImport("brasatec", EntryPoint = "getSDProg")]
    public static extern short getSDProg(
      short lch,                   // channel number
      short cmd,                   // 0=getStatus, 1=getRunBuffer, 2=getEditBuffer, 3=getAll
      ref short data                 // first pos of data buffer
      );

    [DllImport("brasatec", EntryPoint = "setSDProg")]
    public static extern short setSDProg(
      short lch,                   // channel number
      short cmd,                   // 0=Save, 1=Load, 2=Load noWAITop, 3=Start, 4=Stop 5=Hold, 6=Continue, 7=Advanc, 8=SetSoak
      short prog,
      short step
      );

    public static short GetbuffAll(short[] Data, short Channel)
    {
      return getbuff_all(Data, Channel);
    }

    public static short RWInst(string Mode, short Channel, short Register, short[] Data)
    {
      // The register count given to the driver is the array length, so Data must be sized to the
      // number of registers to read or write.
      StringBuilder errorBuffer = new StringBuilder(new string(' ', 255), 255);
      short result = rw_inst(Mode, Channel, (short)Data.Length, Register, Data, errorBuffer);
      _last_error = errorBuffer.ToString();
      return result;
    }

    /// <summary>
    /// Defaults to the 8080-high option with default value 0.
    /// </summary>
    public static short GetData(System.DateTime StartData, System.DateTime EndData, short TimeInterval, ref short[] Slotmap, ref short[,] Logdata)
    {
      return GetData(StartData, EndData, TimeInterval, ref Slotmap, ref Logdata, GetDataOption.EightyEightyHex, 0);
    }
    public static short GetData(System.DateTime StartData, System.DateTime EndData, short TimeInterval, ref short[] Slotmap, ref short[,] Logdata, GetDataOption Option)
    {
      return GetData(StartData, EndData, TimeInterval, ref Slotmap, ref Logdata, Option, 0);
    }
    public static short GetData(System.DateTime StartData, System.DateTime EndData, short TimeInterval, ref short[] Slotmap, ref short[,] Logdata, GetDataOption Option, short DefaultValue)
    {
      // Returns 0 without calling the driver for an empty or reversed range, or when either array
      // has fewer than two elements.
      if (StartData >= EndData)
        return 0;

      if (Slotmap.Length < 2)
        return 0;

      if (Logdata.Length < 2)
        return 0;

      // Passing the first elements by ref lets the driver fill the managed arrays in place. Size
      // is the total element count, e.g. a [10,4] array gives 40.
      return getdata(AmericanDate(StartData), AmericanTime(StartData),
        AmericanDate(EndData), AmericanTime(EndData), TimeInterval,
        ref Slotmap[0], ref Logdata[0, 0], Logdata.Length,
        System.Convert.ToInt16(Option), DefaultValue);
    }
    public static short GetData(System.DateTime StartData, System.DateTime EndData, short TimeInterval, ref short[] Slotmap, ref short[,] Logdata, string AlternateDataPath)
    {
      return GetData(StartData, EndData, TimeInterval, ref Slotmap, ref Logdata, GetDataOption.EightyEightyHex, 0, AlternateDataPath);
    }
    public static short GetData(System.DateTime StartData, System.DateTime EndData, short TimeInterval, ref short[] Slotmap, ref short[,] Logdata, GetDataOption Option, string AlternateDataPath)
    {
      return GetData(StartData, EndData, TimeInterval, ref Slotmap, ref Logdata, Option, 0, AlternateDataPath);
    }
    public static short GetData(System.DateTime StartData, System.DateTime EndData, short TimeInterval, ref short[] Slotmap, ref short[,] Logdata, GetDataOption Option, short DefaultValue, string AlternateDataPath)
    {
      if (StartData >= EndData)
        return 0;

      if (Slotmap.Length < 2)
        return 0;

      if (Logdata.Length < 2)
        return 0;

      return getdataalt(AmericanDate(StartData), AmericanTime(StartData),
        AmericanDate(EndData), AmericanTime(EndData), TimeInterval,
        ref Slotmap[0], ref Logdata[0, 0], Logdata.Length,
        System.Convert.ToInt16(Option), DefaultValue, AlternateDataPath);
    }

    public static int GetChannelInfo(short Channel)
    {
      // Only channels 0 to 127 reach the driver. Callers also treat a -1 from the driver as
      // failure.
      if (Channel < 0 || Channel >= 128)
        return -1;

      return getchinfo(Channel, ref _chInfo[0]);
    }

    public static short InstrumentType(short Channel)
    {
      if (GetChannelInfo(Channel) != -1)
      {
        // Bytes 26 and 27 form a 16-bit value, low byte first, e.g. 0x5C and 0x00 give 92.
        return (short)(_chInfo[27] * 256 + _chInfo[26]);
      }

      return -1;
    }

    public static short InstrumentTable(short Channel)
    {
      if (GetChannelInfo(Channel) != -1)
      {
        return (short)(_chInfo[15] * 256 + _chInfo[14]);
      }

      return -1;
    }

    public static short ProgrammerNumber(short Channel)
    {
      if (GetChannelInfo(Channel) != -1)
      {
        // Reads the same bytes as InstrumentTable but returns 0, not -1, on failure.
        return (short)(_chInfo[15] * 256 + _chInfo[14]);
      }

      return 0;
    }

    public static SDProgResult GetSDProg(short Channel, SDProgCommands Command, ref short[] Data)
    {
      // Data must hold at least one element, or indexing Data[0] throws; the driver fills it from
      // there.
      return (SDProgResult)getSDProg(Channel, System.Convert.ToInt16(Command), ref Data[0]);
    }

    public static SDProgResult SetSDProg(short Channel, SDProgControl Command, short Program, short Step)
    {
      // The SDProgControl value itself (55, 66, ... 1000) is what the driver receives.
      return (SDProgResult)setSDProg(Channel, System.Convert.ToInt16(Command), Program, Step);
    }

    public static string LastError
    {
      get { return _last_error;}
    }
    /// <summary>
    /// Returns the shared buffer itself, so its contents change on the next GetChannelInfo call.
    /// </summary>
    public static byte[] ChannelInfo
    {
      get { return _chInfo;}
    }

    /// <summary>
    /// Starts as 255 spaces; holds the text rw_inst last wrote to its error buffer.
    /// </summary>
    static string _last_error = new string(' ', 255);
    static byte[] _chInfo = new byte[160];

    static string AmericanDate(System.DateTime dt)
    {
      return dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString();
    }
    static string AmericanTime(System.DateTime dt)
    {
      // Zero-padded 24-hour hh:mm; the date has no padding.
      return dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00");
    }
  }
  /// <summary>
  /// Sent as 0, 1 and 2 to match the driver's opt codes.
  /// </summary>
  public enum GetDataOption { Bridge, UseSuppliedDefault, EightyEightyHex }

  /// <summary>
  /// Driver results are cast directly, so a code outside this list becomes an unnamed value.
  /// </summary>
  public enum SDProgResult : short
  {
    Success = 0,
    UnableToOpenFile = 1,
    FileSeekError = 2,
    FileReadError = 3,
    InvalidRequest = 4,
    ChannelNotInstalled = 5,
    ChannelNotBrasaTecProgrammer = 6,
    CommunicationsError = 7,
    InstrumentCommandTimeoutError = 8
  };

  /// <summary>
  /// Sent as the driver's cmd codes 0 to 3.
  /// </summary>
  public enum SDProgCommands : short { Status = 0, RunBuffer = 1, EditBuffer = 2, AllData = 3 };
  public enum SDProgControl : short { Save = 55, Load = 66, LoadNoop = 77, Start = 80, Stop = 86, Hold = 92, Continue = 98, Advance = 104, SetSoak = 1000 }
}
