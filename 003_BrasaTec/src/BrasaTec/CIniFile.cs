using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;

namespace BrasaTec
{
    public class CIniFile
    {
        //.------------------------------------ defines
        const Int32 LINEMAX = 255;
        [DllImport("kernel32")]
        static extern int WritePrivateProfileString(string section,
    	    string key, string val, string filePath);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section,
    	    string key, string def, StringBuilder retVal,
    	    int size, string filePath);

        /// <summary>
        /// Sentinel name: while it is still default, every Write helper returns false without
        /// writing.
        /// </summary>
        private string program_name = "default";

        //.---------------------------------------------------	members
        public CIniFile()
        {
        }

        public CIniFile(string prog)
        {
            // Uppercases the name and appends .INI only when the uppercased text does not already
            // contain it. So "trend" becomes TREND.INI, and "my.ini.bak" stays MY.INI.BAK.
            program_name = prog.ToUpper();
            if (program_name.IndexOf(".INI") == -1)
            {
                program_name += ".INI";
            }
        }

        public string FileName
        {
            // The setter stores the value as given, without the uppercasing or extension the
            // constructor applies.
            get { return this.program_name; }
            set { program_name = value; }
        }

        //-----------------GENERIC FUNCTIONS---------------------//

        //----string
        public string GetData(string item_name, string key_name,
                                    string ini_file, string default_value)
        {
            // The buffer holds LINEMAX (255) characters, and longer stored values come back
            // truncated by the API.
            StringBuilder temp = new StringBuilder(LINEMAX);
            int i = GetPrivateProfileString(key_name, item_name, default_value, temp,
    			    LINEMAX, ini_file);
            // item_name is passed as the section and key_name as the key. When the key is missing,
            // the API copies the default into the buffer, so the default comes back either way. A
            // key present with empty text returns 0 and also yields default_value.
            if (GetPrivateProfileString(item_name, key_name, default_value, temp,
                LINEMAX, ini_file) > 0)
            {
                return temp.ToString();
            }
            else
                return default_value;
        }

        //-----double
        public double GetData(string item_name, string key_name,
                                    string ini_file, double default_value)
        {
            StringBuilder temp = new StringBuilder(LINEMAX);
            // An empty default makes the API return 0 for a missing key or a blank value, which
            // selects default_value. Otherwise the text is parsed with the current culture and
            // throws FormatException if it is not a number.
            if (GetPrivateProfileString(item_name, key_name, "", temp,
                LINEMAX, ini_file) > 0)
            {
                return Convert.ToDouble(temp.ToString());
            }
            else
                return default_value;
        }

        //-----int
        public int GetData(string item_name, string key_name,
                                    string ini_file, int default_value)
        {
            StringBuilder temp = new StringBuilder(LINEMAX);
            if (GetPrivateProfileString(item_name, key_name, "", temp,
                LINEMAX, ini_file) > 0)
            {
                // Same pattern as the double overload. Non-integer text or a value outside the
                // Int32 range throws.
                return Convert.ToInt32(temp.ToString());
            }
            else
                return default_value;
        }

        //-----bool
        public bool GetData(string item_name, string key_name,
                                    string ini_file, bool default_value)
        {
            StringBuilder temp = new StringBuilder(LINEMAX);
            if (GetPrivateProfileString(item_name, key_name, "", temp,
                LINEMAX, ini_file) > 0)
            {
                // Accepts True or False case-insensitively, ignoring surrounding whitespace; other
                // text throws FormatException.
                return Convert.ToBoolean(temp.ToString());
            }
            else
                return default_value;
        }
        //string
        public bool PutData(string item_name, string key_name,
                                    string ini_file, string write_value)
        {
            StringBuilder temp = new StringBuilder(LINEMAX);
            // The API returns nonzero on success, which becomes true. A missing file or section is
            // created by the write.
            if (WritePrivateProfileString(item_name, key_name,
                                        write_value, ini_file) > 0)
            {
                return true;
            }
            else return false;
        }
        //double
        public bool PutData(string item_name, string key_name,
                                    string ini_file, double write_value)
        {
            StringBuilder temp = new StringBuilder(LINEMAX);
            // Formatted with the current culture, matching how the double GetData parses it back.
            if (WritePrivateProfileString(item_name, key_name,
                    Convert.ToString(write_value), ini_file) > 0)
            {
                return true;
            }
            else return false;
        }
        //int
        public bool PutData(string item_name, string key_name,
                                    string ini_file, Int32 write_value)
        {
            StringBuilder temp = new StringBuilder(LINEMAX);
            if (WritePrivateProfileString(item_name, key_name,
                    Convert.ToString(write_value), ini_file) > 0)
            {
                return true;
            }
            else return false;
        }
        //bool
        public bool PutData(string item_name, string key_name,
                                    string ini_file, bool write_value)
        {
            StringBuilder temp = new StringBuilder(LINEMAX);
            // Stored as True or False, which the bool GetData parses back.
            if (WritePrivateProfileString(item_name, key_name,
                    Convert.ToString(write_value), ini_file) > 0)
            {
                return true;
            }
            else return false;
        }

        //For case of not giving ini_file name (use the default)
        //string
        public string GetData(string item_name, string key_name, 
                                    string default_value)
        {
            // The overloads without a file argument use program_name, so a default-constructed
            // instance reads a file literally named default.
            return GetData(item_name, key_name, program_name, default_value);
        }

        //double
        public double GetData(string item_name, string key_name, double default_value)
        {
            return GetData(item_name, key_name, program_name, default_value);
        }

        //int
        public int GetData(string item_name, string key_name, int default_value)
        {
            return GetData(item_name, key_name, program_name, default_value);
        }

        //bool
        public bool GetData(string item_name, string key_name, bool default_value)
        {
            return GetData(item_name, key_name, program_name, default_value);
        }

        //string
        public bool PutData(string item_name, string key_name, 
                                    string write_value)
        {
            return PutData(item_name, key_name, program_name, write_value);
        }
        //double
        public bool PutData(string item_name, string key_name, 
                                    double write_value)
        {
            return PutData(item_name, key_name, program_name, write_value);
        }

        //int
        public bool PutData(string item_name, string key_name, 
                                    int write_value)
        {
            return PutData(item_name, key_name, program_name, write_value);
        }

        //bool
        public bool PutData(string item_name, string key_name, 
                                    bool write_value)
        {
            return PutData(item_name, key_name, program_name, write_value);
        }

        //Remove a program's ini file
        public bool RemoveFile(string ini_file)
        {
            // Deletes only an existing file and returns false for a missing one. Exceptions from
            // File.Delete, such as access denied, propagate.
            if (File.Exists(ini_file))
            {
                File.Delete(ini_file);
                return true;
            }
            else
                return false;
        }

        //Remove a program's ini file from the current directory
        public bool RemoveFile()
        {
            return RemoveFile(program_name); 
        }

        //-----------COMMON FUNCTIONS-------------//
        //------------------------------SCREEN-------------

        //return location of left corner of window and size
        public bool ReadScreen(ref Size sz, ref Point loc)
        {
            //negative positions are clamped to zero
            int i = GetData("SCREEN", "TOP", program_name, 0);
            if (i < 0)
               i = 0;
            loc.Y = i;
            i = GetData("SCREEN", "LEFT", program_name, 0);
            if (i < 0)
                i = 0;
            loc.X = i;
            // HEIGHT and WIDTH default to -1, so a missing or negative value returns false. By
            // then loc is already filled, and if only WIDTH is missing, sz.Height is filled too.
            i = GetData("SCREEN", "HEIGHT", program_name, -1);
            if (i < 0)
                return false;
            else
                sz.Height = i;
            i = GetData("SCREEN", "WIDTH", program_name, -1);
            if (i < 0)
                return false;

            else
            {
                sz.Width = i;
                return true;
            }
        }
        //write location of left corner of window and size
        public bool WriteScreen(Size sz, Point loc)
        {
            // Writes the four keys in order and stops at the first failed write, which can leave
            // the earlier keys already written.
            if (program_name == "default")
            {
                return false;
            }
            else
            {
                if (!PutData("SCREEN", "TOP", program_name, loc.Y)) return false;
                if (!PutData("SCREEN", "LEFT", program_name, loc.X)) return false;
                if (!PutData("SCREEN", "HEIGHT", program_name, sz.Height)) return false;
                if (!PutData("SCREEN", "WIDTH", program_name, sz.Width)) return false;
                
                return true;
            }
        }
        //------------------------------REVISION-------------
        //return saved program revision
        public bool ReadRevision(ref string rev)
        {
            // "error" is the missing-key sentinel, so a stored revision whose text is exactly
            // error also reads as missing and rev is left untouched.
            string s = GetData("GENERAL", "REVISION", program_name, "error");
            if (s == "error")
            {
                return false;
            }
            else
            {
                rev = s;
                return true;
            }
        }
        //write program revision
        public bool WriteRevision(string rev)
        {
            if (program_name == "default")
            {
                return false;
            }
            else
                return PutData("GENERAL", "REVISION", program_name, rev);
        }
        //-------------------------MBTCP----------------
        //return saved mbtcp ip
        public bool ReadMBTCP(ref string ip)
        {
            // The fallback is stored before reading, so the caller receives it when false is
            // returned.
            ip = "192.168.1.200";
            string s = GetData("MBTCP", "IP", program_name, "error");
            if (s == "error")
            {
                return false;
            }
            else
            {
                ip = s;
                return true;
            }
        }
        //write mbtcp ip
        public bool WriteMBTCP(string ip)
        {
            if (program_name == "default")
            {
                return false;
            }
            else
                return PutData("MBTCP", "IP", program_name, ip);
        }
        //-------------------------DALDAVEX--------
        //return saved daldavex channel
        public bool ReadSD(ref int chan)
        {
            chan = 1;
            // -1 marks a missing key, so a stored -1 also returns false with chan left at 1.
            // Non-numeric text throws from the int GetData.
            int i = GetData("DALDAVEX", "CHANNEL", program_name, -1);
            if (i == -1)
            {
                return false;
            }
            else
            {
                chan = i;
                return true;
            }
        }
        //write daldavex channel
        public bool WriteSD(int chan)
        {
            if (program_name == "default")
            {
                return false;
            }
            else
                return PutData("DALDAVEX", "CHANNEL", program_name, chan);
        }
        //-------------------SERIAL---------------
        //return saved serial port info
        public bool ReadSerial(ref string port, ref int address, ref int baud)
        {
            // Defaults are set first, then each key is read in order, stopping at the first
            // missing one. For example, a file with only PORT returns false, with port from the
            // file and the default address and baud.
            port = "COM1:";
            address = 250;
            baud = 19200;
            string s = GetData("SERIAL", "PORT", program_name, "error");
            if (s == "error")
            {
                return false;
            }
            else
            {
                port = s;
                int i = GetData("SERIAL", "ADDRESS", program_name, -1);
                if (i == -1)
                {
                    return false;
                }
                else
                {
                    address = i;
                    i = GetData("SERIAL", "BAUD", program_name, -1);
                    if (i == -1)
                    {
                        return false;
                    }
                    else
                    {
                        baud = i;
                        return true;
                    }
                }
            }
        }
        //write serial port info
        public bool WriteSerial(string port, int address, int baud)
        {
            if (program_name == "default")
            {
                return false;
            }
            else
            {
                // Keys are written in order, and the method stops at the first failure, leaving
                // earlier keys written.
                if (!PutData("SERIAL", "PORT", program_name, port)) return false;
                if (!PutData("SERIAL", "ADDRESS", program_name, address)) return false;
                if (!PutData("SERIAL", "BAUD", program_name, baud)) return false;
                return true;
            }
        }

        public bool Exists()
        {
            // File.Exists resolves a bare name against the current directory rather than the
            // Windows directory searched by the profile API.
            return File.Exists(program_name);
        }

    };
}
