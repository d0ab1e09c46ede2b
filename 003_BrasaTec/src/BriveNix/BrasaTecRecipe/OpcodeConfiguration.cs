/*
 * Holds the descriptors for PLC setpoint registers (register number, description, decimal places,
 * units) and moves them to and from a text file. Each line in the file is one descriptor with four
 * pipe-separated fields, stored in UTF-16. Without a path, the list starts as four sample entries.
 * Validate reports the first problem it finds. Save strips pipes from the text fields so every
 * line it writes splits back into exactly four fields when loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace BriveNix.BrasaTecRecipe
{
    public class OpcodeConfiguration
    {
        List<PLCSETVALDescriptor> _SetVals;
        public OpcodeConfiguration()
        {
            _SetVals = PLCSETVALDescriptor.GetSampleList();
        }
        /// <summary>
        /// A missing file gives an empty list. Lines that do not have exactly four fields, or whose
        /// register or decimals fail int.Parse, are skipped silently. An entry is kept only if its
        /// description is non-empty and its register is 0 to 99, so "6|Quench|0|°F" is kept and
        /// "100|X|0|u" is dropped.
        /// </summary>
        public OpcodeConfiguration(string path)
        {
             _SetVals = new List<PLCSETVALDescriptor>();
            if (File.Exists(path))
            {
                // Byte-order-mark detection is off, so the file is always read as UTF-16
                // little-endian, matching what Save writes.
                StreamReader streamReader = new StreamReader(path,System.Text.Encoding.Unicode, false);
                string buff = "";
                char[] splitter = {'|'};
                // buff starts as "", so the first pass only reads a line; ReadLine returns null at
                // end of file, which ends the loop.
                while (buff != null)
                {
                    if (buff != "")
                    {
                        string[] strArr = buff.Split(splitter);
                        if (strArr.Length == 4)
                        {
                            try
                            {
                                PLCSETVALDescriptor desc = new PLCSETVALDescriptor();
                                desc.Register = int.Parse(strArr[0]);
                                desc.Description = strArr[1];
                                desc.Decimals = int.Parse(strArr[2]);
                                desc.Units = strArr[3];
                                if(desc.Description != "" && desc.Register > -1 && desc.Register < 100)
                                { _SetVals.Add(desc); }
                            }
                            catch { }
                        }
                    }
                    buff = streamReader.ReadLine();
                }
                streamReader.Close();
            }
        }

        public List<PLCSETVALDescriptor> SetVals
        {
            get { return _SetVals; }
            set { _SetVals = value; }
        }
        /// <summary>
        /// Checks entries in list order and returns the first message, or "" if all pass. Within an
        /// entry the register is checked before the description. Comparisons are exact and
        /// case-sensitive, so registers 6, 7, 6 give "Duplicate address (6) in list."
        /// </summary>
        public string Validate()
        {
            List<int> validAdd = new List<int>();
            List<string> validDesc = new List<string>();
            foreach (PLCSETVALDescriptor desc in _SetVals)
            {
                if (desc.Description.Length < 1)
                { return "Description for address " + desc.Register.ToString() + " is not defined."; }
                if(validAdd.Contains(desc.Register))
                { return "Duplicate address (" + desc.Register.ToString() + ") in list."; }
                validAdd.Add(desc.Register);
                if (validDesc.Contains(desc.Description))
                { return "Duplicate description (" + desc.Description + ") in list."; }
                validDesc.Add(desc.Description);
            }
            return "";
        }
        /// <summary>
        /// Any existing file is deleted before writing. An exception then returns false instead of
        /// propagating, and the old file is already gone.
        /// </summary>
        public bool Save(string path)
        {
            try
            {
                if (File.Exists(path))
                { File.Delete(path); }
                TextWriter tw = new StreamWriter(path,false,System.Text.Encoding.Unicode);
                foreach (PLCSETVALDescriptor desc in _SetVals)
                {
                    // Save does not apply the 0 to 99 register range or the non-empty description
                    // check, so entries outside them are written but dropped on the next load.
                    tw.WriteLine(desc.Register.ToString() + "|" + desc.Description.Replace("|", "") + "|" + desc.Decimals.ToString() + "|" + desc.Units.Replace("|", ""));
                }
                tw.Close();
                return true;
            }
            catch { return false; }
        }
    }
    public class PLCSETVALDescriptor
    {
        int _register;
        string _description;
        int _decimals;
        string _units;
        public PLCSETVALDescriptor() { }
        public PLCSETVALDescriptor(int reg, string desc, int dec, string uni)
        {
            _register = reg;
            _description = desc;
            _decimals = dec;
            _units = uni;
        }
        public int Register { get { return _register; } set { _register = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public int Decimals { get { return _decimals; } set { _decimals = value; } }
        public string Units { get { return _units; } set { _units = value; } }
        public static List<PLCSETVALDescriptor> GetSampleList()
        {
            List<PLCSETVALDescriptor> list = new List<PLCSETVALDescriptor>();
            PLCSETVALDescriptor pc1 = new PLCSETVALDescriptor(6, "Quench Temperature Setpoint", 0, "°F");
            PLCSETVALDescriptor pc2 = new PLCSETVALDescriptor(7, "Quench Temperature Actual", 0, "°F");
            PLCSETVALDescriptor pc3 = new PLCSETVALDescriptor(8, "Endo Flow Rate Setpoint", 0, "SCFH");
            PLCSETVALDescriptor pc4 = new PLCSETVALDescriptor(9, "Endo Flow Rate Actual", 0, "SCFH");
            list.Add(pc1);
            list.Add(pc2);
            list.Add(pc3);
            list.Add(pc4);
            return list;
        }
    }
}
