/*
 * Loads one site's configuration into memory and answers lookups on it. Initialize first reads
 * USE_PMC from SDIO.INI in the Windows directory. That value decides whether the seven folder
 * paths come from PM6.INI or from SDIO.INI itself. It then uses the comm path to load a block of
 * fixed-size binary channel records from INTTBL.DAT, and the config path to load per-channel slot
 * names from numbered intparms files. After that, the path getters, Slotname, schinfo and chinfo
 * only read this cached state, with the byte-offset constants indexing into each channel's record.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;

namespace BrasaTec
{
    public class CDaldaVex
    {
    	/// <summary>
    	/// Native call into the brasatec library. Strings go out as ANSI text under the DllImport
    	/// default, and slmap and logdata are passed by reference so the native side can write
    	/// through them, with size passed alongside.
    	/// </summary>
    	[DllImport("brasatec", EntryPoint = "getdata")]
    	public static extern Int16 getdata(string sdate, 
    		string stime, string edate, string etime, 
    		Int16 timeint, ref Int16 slmap, ref Int16 logdata, int size,
    		Int16 opt, Int16 dval);
    	/// <summary>
    	/// Same parameters as getdata with one extra string, altpath, appended last.
    	/// </summary>
    	[DllImport("brasatec", EntryPoint = "getdataalt")]
    	public static extern Int16 getdataalt(string sdate, 
    		string stime, string edate, string etime, 
    		Int16 timeint, ref Int16 slmap, ref Int16 logdata, int size, 
    		Int16 opt, Int16 dval, string altpath);

    	//---------------------------Defines------------------
    	public const string SDINI="SDIO.INI";
    	public const string PMINI="PM6.INI";
    	/// <summary>
    	/// Begins with a backslash because it is appended directly to the comm path.
    	/// </summary>
    	public const string INTFNAME="\\INTTBL.DAT";
    	/// <summary>
    	/// chrec holds INSTMAX+1 records of SLOTMAX bytes each, so (128+1)*80 = 10320 bytes.
    	/// </summary>
    	public const Int32 INSTMAX=128;
    	public const Int32 SLOTMAX=80;

    	//SCHAN records
    	public const Int32 TAG=0;		//tag designator PCHAN+1 bytes
    	/// <summary>
    	/// These values are byte offsets inside one channel's SLOTMAX-byte record. chinfo reads the
    	/// 16-bit field starting at an offset, while TAG and SPARES are read byte by byte in
    	/// schinfo.
    	/// </summary>
    	public const Int32 PCHAN=12;	//physical channel
    	public const Int32 TBL=14;			//table name
    	public const Int32 ACW=16;			//auxillary command word
    	public const Int32 PROG=18;			//tagname
    	public const Int32 BC=20;			//block count 900dm only
    	public const Int32 AEVT=22;			//analog event reg
    	public const Int32 EVT=24;			//digital event reg
    	public const Int32 INST=26;			//instrument type
    	public const Int32 PPRI=28;			//existing data priority (datafile library only, not used in EM)
    	public const Int32 ERRS=30;			//error struct
    	public const Int32 CPS=32;			//checksums
    	public const Int32 MPH=34;			//mid point hysteresis
    	public const Int32 EPH=36;			//end point hysteresis
    	public const Int32 PM_SCSP=38;		//sampling period sec
    	public const Int32 U_INT=40;		//update interval sec
    	public const Int32 DATLOG=42;		//datalog interval sec
    	public const Int32 DMDPOLL=44;		//demand poll sec
    	public const Int32 PRBCW=46;		//probe cw
    	public const Int32 STATUS=48;		//useful for slot direction modifiers
    	public const Int32 CTR=50;
    	public const Int32 LCHAN=52;		//logical chan

    	public const Int32 ALMPALSLOT=54;	//alarm sense pool slot
    	public const Int32 ALMBMOFST=56;	//alarm sense bitmap offset
    	public const Int32 ALMBMSTARTSLOT=58;//alarm sense bitmap start slot
    	public const Int32 ALMBMACKSTARTSLOT=60;	//alarm ack bitmap start slot
    	public const Int32 ALMBMWORDS=62;	//alarm bitmap words

    	public const Int32 PLCROFST=64;	//protocol data
    	public const Int32 PLCPARMS=66;
    	public const Int32 PLCPORT=68;	//aux mod bus port
    	public const Int32  PLCBAUD=70;	//new baud rate 

    	public const Int32 EVTBMOFST=72;	//event bitmap offset
    	public const Int32 EVTBMSTARTSLOT=74;//event bitmap starting slot
    	public const Int32 EVTBMWORDS=76;	//words for event bitmaps

    	public const Int32 SPARES=78;	//S0+PCHAN

    	struct s_inst
    	{
    		public string name;
    		public Int32 lch;
    		public Int32 pch;
    		public Int32 type;
    	};
    	struct s_path
    	{
    		public string config;
    		public string comm;
    		public string log;
    		public string clog;
    		public string prog;
    		public string rtm;
    		public string trend;
    		public bool  use_pmc;
    	};

    	//-----------------------members
    	private s_path sd_path;
    	/// <summary>
    	/// Raw channel records, with channel ch starting at byte ch*SLOTMAX. Stays all zero if
    	/// INTTBL.DAT cannot be read.
    	/// </summary>
    	private Byte[] chrec = new Byte[(INSTMAX+1)*SLOTMAX];
    	private s_inst[] inst= new s_inst[INSTMAX+1];
    	/// <summary>
    	/// Slot names indexed [channel, slot], filled by GetIntparms.
    	/// </summary>
    	private string[,] intparms = new string[INSTMAX+1,SLOTMAX+1];
    	/// <summary>
    	/// Default-constructed, so every lookup below passes a full INI path explicitly.
    	/// </summary>
    	private CIniFile ini = new CIniFile();

    	//PUBLIC STUFF
    	public CDaldaVex()
    	{
    		// All state is loaded at construction; Initialize can be called again to reload it.
    		Initialize();
    	}

    	//-----------------------helper funcs
    	//path from saved ini
    	private void GetPaths()
    	{
    		string win = WinDir();
    		string path = win + SDINI;
    		// Only the exact text YES selects PM6.INI. A missing key returns the NO default, and
    		// any other value, including lowercase yes, keeps SDIO.INI.
    		string s = ini.GetData("PATHS","USE_PMC",path,"NO");
    		if (s=="YES")
    		{
    			sd_path.use_pmc = true;
    		}
    		else
    		{
    			sd_path.use_pmc = false;
    		}
    		
    		if (sd_path.use_pmc)	//pm6
    		{
    			// path is reassigned here, so in this branch every path key comes from PM6.INI; in
    			// the else branch path still names SDIO.INI. Each missing key falls back to
    			// C:\BRASATEC.
    			path = win + PMINI;
    			sd_path.config = ini.GetData("PATHS", "CONFIGPATH", path, "C:\\BRASATEC");
    			sd_path.comm = ini.GetData("PATHS","COMMPATH",path, "C:\\BRASATEC");
    			sd_path.log = ini.GetData("PATHS","LOGPATH",path, "C:\\BRASATEC");
    			// The compressed-log key is COMPRESSPATH in PM6.INI but CLOGPATH in SDIO.INI.
    			sd_path.clog = ini.GetData("PATHS","COMPRESSPATH",path, "C:\\BRASATEC");
    			sd_path.prog = ini.GetData("PATHS","PROGPATH",path, "C:\\BRASATEC");
    			sd_path.rtm = ini.GetData("PATHS","RTMPATH",path, "C:\\BRASATEC");
    			sd_path.trend = ini.GetData("PATHS","TRENDPATH",path, "C:\\BRASATEC");
    		}
    		else
    		{
    			sd_path.config = ini.GetData("PATHS","CONFIGPATH",path, "C:\\BRASATEC");
    			sd_path.comm = ini.GetData("PATHS","COMMPATH",path, "C:\\BRASATEC");
    			sd_path.log = ini.GetData("PATHS","LOGPATH",path, "C:\\BRASATEC");
    			sd_path.clog = ini.GetData("PATHS","CLOGPATH",path, "C:\\BRASATEC");
    			sd_path.prog = ini.GetData("PATHS","PROGPATH",path, "C:\\BRASATEC");
    			sd_path.rtm = ini.GetData("PATHS","RTMPATH",path, "C:\\BRASATEC");
    			sd_path.trend = ini.GetData("PATHS","TRENDPATH",path, "C:\\BRASATEC");
    		}
    	}
    	//chrec from inttbl.dat
    	private void GetInstruments()
    	{
    		int i = 0;
    		for( i = 0; i < INSTMAX; i++ )
    		{
    			inst[i].name = "";
    			inst[i].lch = 0;
    			inst[i].pch = 0;
    			inst[i].type = 47;
    		}
    		try 
    		{
    			// Depends on sd_path.comm, so GetPaths must have run first. FileShare.ReadWrite
    			// lets the file open while another process holds it open for writing.
    			FileStream f = new FileStream(sd_path.comm + INTFNAME, FileMode.Open , FileAccess.Read ,FileShare.ReadWrite );
    			//skip to the first record
    			if (f.CanRead)
    			{
    			// Records begin at a fixed byte offset in the file, and one read fills chrec from
    			// there.
    			f.Seek(20640L, SeekOrigin.Begin);
    			f.Read(chrec, 0, ((INSTMAX+1)*SLOTMAX));
    			}
    			f.Close();
    		}
    		catch (Exception ee )
    		{
    			// Any failure to open or read is caught and discarded, leaving chrec with whatever
    			// it held before.
    			string s = ee.ToString();
    		}
    		return;
    	}
    	//slot name from intparms.x
    	private void GetIntparms()
    	{
    		int i, j;
    		string line;


    		// Every slot gets a default name first, so channels without a file still answer; slot
    		// 7 becomes Slot7.
    		for( i = 0; i <= INSTMAX; i++ )
    		{
    			for( j = 0; j < SLOTMAX; j++ )
    			{
    				intparms[i,j] = "Slot" + j.ToString();
    			}
    		}

    		for( i = 0; i <= INSTMAX; i++ )
    		{
    			// Channel index i maps to file suffix i+1, so channel 0 reads intparms.1 from the
    			// config path.
    			FileInfo f = new FileInfo (sd_path.config + "\\intparms." +
    								(i+1).ToString());
    			StreamReader sr;
    			if (f.Exists)
    			{
    			sr = new StreamReader(f.FullName);
    			for( j = 0; j < SLOTMAX ; j++ )
    			{
    				try 
    				{
    					line = sr.ReadLine();
    					intparms[i,j] = line;
    				}
    				catch 
    				{
    				 	// Setting j to SLOTMAX ends the loop after a read error, and slots not yet
    				 	// reached keep their default names.
    				 	j = SLOTMAX;
    				}
    			}
    			sr.Close();
    			}
    		}
    	}
    	//helper
    	private bool CheckRange(Int32 min, Int32 max, Int32 val)
    	{
    		// Both bounds are inclusive, and an inverted range (min greater than max) always
    		// fails.
    		if(val>=min && val<=max && min<=max)
    		{
    			return true;
    		}
    		return false;
    	}
    	//-------------------
    	private string WinDir()
    	{
    		// If SystemRoot is not set, the null value concatenates as empty and the result is
    		// just a backslash.
    		string win = Environment.GetEnvironmentVariable("SystemRoot");
    		return win + "\\";
    	}

    	//----------------------interface

    	public void Initialize()
    	{
    		// Order matters: GetInstruments needs the comm path and GetIntparms the config path,
    		// both set by GetPaths.
    		GetPaths();
    		GetInstruments();
    		GetIntparms();
    	}

    	public string Configpath()
    	{
    		return sd_path.config;
    	}

    	public string Commpath()
    	{
    		return sd_path.comm;
    	}

    	public string Logpath()
    	{
    		return sd_path.log;
    	}

    	public string Clogpath()
    	{
    		return sd_path.clog;
    	}

    	public string Rtmpath()
    	{
    		return sd_path.rtm;
    	}

    	public string Progpath()
    	{
    		return sd_path.prog;
    	}

    	public string Trendpath()
    	{
    		return sd_path.trend;
    	}

    	public string Slotname(int  ch, int slot)
    	{
    		// An out-of-range channel or slot gives a generated name with a space and a lowercase
    		// s. For example, ch 200 with slot 3 gives "slot 3", unlike the stored default
    		// "Slot3".
    		if( CheckRange(0, INSTMAX, ch )	&& CheckRange(0, SLOTMAX, slot) )
    		{
    			return intparms[ch,slot];
    		}
    		else
    			return "slot " + slot.ToString();
    	}

    	public string schinfo(int ch, int rec )
    	{
    		string retval = "";
    		if(CheckRange( 0, INSTMAX, ch)	&& CheckRange(0, SLOTMAX, rec) )
    		{
    			// Only TAG and SPARES produce text; any other offset leaves retval empty, which is
    			// returned as n/a.
    			switch(rec)
    			{
    				case TAG:
    					{
    						for(int i=0;i<PCHAN;i++)
    						{
    							// Appends each byte's decimal value with no separator, so a record
    							// starting with bytes 65 and 66 gives text beginning 6566.
    							retval += chrec[ch*SLOTMAX+rec+i].ToString();
    						}
    					}break;
    				case SPARES:
    					{
    						for(int i=0;i<2;i++)
    						{
    							retval += chrec[ch*SLOTMAX+rec+i].ToString();
    						}
    					}break;
    			}
    		}
    		return retval.Length > 0 ? retval : "n/a";
    	}

    	public Int16 chinfo(int ch, int rec )
    	{
    		if(CheckRange( 0, INSTMAX, ch)	&& CheckRange(0, SLOTMAX, rec) )
    		{
    			switch(rec)
    			{
    				case TAG:
    				case SPARES:
    					break;
    				default:
    					// Little-endian: the byte at the offset is the low half and the next byte
    					// the high half, so bytes 0x34, 0x12 give 0x1234 = 4660. TAG, SPARES and
    					// out-of-range arguments fall through to 0.
    					return (Int16)((chrec[ch*SLOTMAX+rec+1]<<8) +
    					 		chrec[ch*SLOTMAX+rec]);
    			}
    		}
    		return 0;
    	}


    };
}
