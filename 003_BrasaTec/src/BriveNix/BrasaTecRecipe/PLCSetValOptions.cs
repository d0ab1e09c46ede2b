/*
 * Keeps one shared list of PLC setpoint descriptors and answers lookups by register number. The
 * list is built from the OpcodeConfiguration file named by path, or from a fixed default table
 * when the path is empty or the file gives no SetVals. Assigning path reloads the list at once,
 * while the getters load it only on first use. GetDecimal and GetUnits return values from the
 * first descriptor whose register matches, and GetOptionsAsDictionary maps each description to its
 * register.
 */
using System;
using System.Collections.Generic;

namespace BriveNix.BrasaTecRecipe
{
    public static class PLCSetValOptions
    {
        /// <summary>
        /// Builds a new dictionary on each call from the current list, with each description as key
        /// and its register narrowed to Int16 as value.
        /// </summary>
        public static SerializableDictionary<string, Int16> GetOptionsAsDictionary()
        {
            if (_options == null)
                PopulateOptions();
            SerializableDictionary<string, Int16> dict = new SerializableDictionary<string, short>();
            foreach(PLCSETVALDescriptor descriptor in _options)
            {
                dict.Add(descriptor.Description, (Int16)descriptor.Register);
            }
            return dict;
        }

        /// <summary>
        /// A null or empty path makes PopulateOptions fall back to the default table.
        /// </summary>
        private static string _path = @"c:\asdf.ssiocf";
        public static string path
        {
            get { return _path; }
            set
            {
                // Setting the path rebuilds the list immediately, replacing whatever was loaded
                // from the previous path.
                _path = value;
                PopulateOptions();
            }
        }
        /// <summary>
        /// Null until the first load; each reader checks for null and loads before scanning.
        /// </summary>
        private static List<PLCSETVALDescriptor> _options = null;
        #region private methods
        /// <summary>
        /// This method populates the list of setpoint options, from the
        /// configuration file when it has any, otherwise from the defaults
        /// </summary>
        public static void PopulateOptions()
        {
            // The list is replaced before loading, so PopulateDefaults, which only appends, has a
            // target and old entries never mix with new ones.
            _options = new List<PLCSETVALDescriptor>();
            if(path != null && path !="")
            {
                OpcodeConfiguration config = new OpcodeConfiguration(path);
                if (config.SetVals.Count == 0)
                {
                    PopulateDefaults();
                }
                else
                {
                    foreach (PLCSETVALDescriptor p in config.SetVals)
                    {
                        // Register, description, decimals and units are copied into new
                        // descriptors rather than keeping the configuration's own objects.
                        _options.Add(new PLCSETVALDescriptor(p.Register, p.Description, p.Decimals, p.Units));
                    }
                    config = null;
                }
            }
            else
            {
                PopulateDefaults();
            }
        }
        /// <summary>
        /// Returns the decimals of the first option with this register, or 0 if none matches. The
        /// options load on first use.
        /// </summary>
        public static int GetDecimal(int Register)
        {
            if (_options == null)
                PopulateOptions();
            for (int i = 0; i < _options.Count; i++)
            {
                if (_options[i].Register == Register)
                {
                    return _options[i].Decimals;
                }
            }
            return 0;
            
        }
        public static string GetUnits(int Register)
        {
            if (_options == null)
                PopulateOptions();
            for (int i = 0; i < _options.Count; i++)
            {
                if (_options[i].Register == Register)
                {
                    return _options[i].Units;
                }
            }
            // An empty string also comes back for registers whose units are blank, such as 30 in
            // the defaults, so a miss and a blank unit look the same to callers.
            return "";
        }
        private static void PopulateDefaults()
        {
            // Only the ammonia, N2 and methanol setpoints carry two decimals, so with defaults
            // loaded GetDecimal(10) gives 2 and GetDecimal(6) gives 0.
            _options.Add(new PLCSETVALDescriptor(6, "Quench Sp", 0, "°F"));
            _options.Add(new PLCSETVALDescriptor(8, "endo sp", 0, "scfh"));
            _options.Add(new PLCSETVALDescriptor(10, "ammonia sp", 2, "scfh"));
            _options.Add(new PLCSETVALDescriptor(12, "N2 sp", 2, "scfh"));
            _options.Add(new PLCSETVALDescriptor(14, "methanol sp", 2, "scfh"));
            _options.Add(new PLCSETVALDescriptor(18, "quench sec", 0, "sec"));
            _options.Add(new PLCSETVALDescriptor(22, "drain sec", 0, "sec"));
            _options.Add(new PLCSETVALDescriptor(24, "t.c. endo sp", 0, "scfh"));
            _options.Add(new PLCSETVALDescriptor(26, "t.c. N2 sp", 0, "scfh"));
            _options.Add(new PLCSETVALDescriptor(28, "FNC NH3 sp", 0, "scfh"));
            _options.Add(new PLCSETVALDescriptor(30, "t.c. time", 0, ""));
            _options.Add(new PLCSETVALDescriptor(32, "PLC quench sp", 0, "°F"));
            _options.Add(new PLCSETVALDescriptor(34, "quench type", 0, ""));
        }
        #endregion
    }
}
