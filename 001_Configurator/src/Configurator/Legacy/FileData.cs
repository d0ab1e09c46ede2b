/*
 * Reads the older settings files (controller backups, recipe groups and user security) into the
 * current data types, then moves those files into an archive folder. The controller reader walks a
 * fixed element order in an XML file and hands each comma-separated backup line to a converter
 * chosen by controller type. It also records the file's version in ArchiveVersion, which
 * ArchiveFiles uses to name the archive folder, so the controller read should run before
 * archiving. The recipe reader pads every program through BufferRecipe to the size its group's
 * model needs. Each reader wraps its parsing in try blocks and on failure returns partial or
 * default data rather than throwing parse errors.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Configurator.FileSettings;
using BrasaTec;
using Recipe = BrasaTec.Recipe;

namespace Configurator.Legacy
{
    /// <summary>
    /// Holds the folder and version used for archiving and the controller index last chosen in the
    /// file. Exposes separate read methods for controllers, recipes and security, plus the upgrade
    /// check and archive step. The read methods open their files by bare name, so those names
    /// resolve against the process's current directory, while ArchiveFiles builds full paths from
    /// DataPath.
    /// </summary>
    public class FileData
    {
        /// <summary>
        /// Base folder for ArchiveFiles only. Both the source and the destination paths are built
        /// from it, and no reader uses it.
        /// </summary>
        private string DataPath = Application.StartupPath;
        /// <summary>
        /// Stays "0" until the controller file is read; with that value ArchiveFiles moves files
        /// into a folder named Legacy_0.
        /// </summary>
        private string ArchiveVersion = "0";
        
        /// <summary>
        /// The recipe file name, opened by the recipe reader and moved by ArchiveFiles.
        /// </summary>
        private const string _recipefile = "BrasaTecRecipe.prg";
        private const string _recipesavefile = "BrasaTecRecipe.brasatec";
        private const string _recipename = "BrasaTecRecipe";

        /// <summary>
        /// The controller backup file: the controller reader opens it, NeedsUpgrade tests for it
        /// and ArchiveFiles moves it.
        /// </summary>
        private const string _backupfile = "BrasaTecProgrammer.prg";
        private const string _backupsavefile = "BrasaTecProgrammer.brasatec";
        private const string _backupname = "BrasaTecProgrammer";
        /// <summary>
        /// The security file holding the encrypted user list; it is read only after the key file
        /// has been decrypted.
        /// </summary>
        private const string _securityfile = "Security.prg";
        private const string _securitysavefile = "Security.brasatec";

        /// <summary>
        /// The key file is read first by the security reader; if its pkey element cannot be read
        /// and decrypted, the security file is never opened.
        /// </summary>
        private const string _keyfile = "secur.brasatec";
        /// <summary>
        /// Receives the decrypted pkey value; a failed decrypt leaves it unchanged because the
        /// method returns defaults at that point.
        /// </summary>
        private string _pkey = "";

        /// <summary>
        /// Index from the SelectedController element, set only when the whole controller file
        /// parses; otherwise it keeps its earlier value, zero on a new instance.
        /// </summary>
        public int LastSelected = 0;

        public FileData()
        { }

        /// <summary>
        /// Builds a ControllerData from the controller file by reading elements strictly in file
        /// order, because each ReadElementString call must match the next element's name. Any
        /// failure inside the try stops the read, adds the controller in progress and shows a
        /// message, so on failure the result always holds at least one controller. On success it
        /// also sets ArchiveVersion and LastSelected.
        /// </summary>
        public ControllerData ReadBrasaTecProgrammer()
        {
            ControllerData cd = new ControllerData();
            // A bare file name, resolved against the current directory rather than DataPath.
            XmlTextReader xtr = new XmlTextReader(_backupfile);

            // Fallback used only if the Version element cannot be read; after a good read the
            // file's own version replaces it.
            ArchiveVersion = Application.ProductVersion;

            int count, bcount;
            char[] c = { ',' };
            string[] split;
            string tstring, temp;
            List<int> temp_list = new List<int>();

            // Created before the try so the catch block always has a controller to add, even when
            // the failure comes before the first Controller element.
            Controller cr = new Controller();
            try
            {
                // The root element must be SETTINGS; any other root throws at once and goes to the
                // catch.
                xtr.ReadStartElement("SETTINGS");
                //Read version data ---------------------
                ArchiveVersion = xtr.ReadElementString("Version");
                
                // DataPath is optional and its value is discarded; the empty catch lets files
                // without it keep going, and the next read expects ControllerCount.
                try { xtr.ReadElementString("DataPath"); }
                catch { }

                //Backup Data---- ---------------------
                //read controller count
                count = Convert.ToInt32(xtr.ReadElementString("ControllerCount"));
                // Controllers are stored as Controller1, Controller2 and so on; the names must
                // match the count exactly or the read fails into the catch.
                for (int i = 0; i < count; i++)
                {
                    // Numbering is one-based, so loop index 0 reads the Controller1 element.
                    xtr.ReadStartElement("Controller" + (i + 1));

                    // The name comes before Type in the file but can only be assigned once the
                    // Controller is built from Type, so it is held here for a moment.
                    temp = xtr.ReadElementString("CommonName");
                    // Type decides which converter handles this controller's backups below, so it
                    // must come before BackupCount in the file.
                    cr = new Controller(Convert.ToInt16(xtr.ReadElementString("Type")));
                    cr.common_name = temp;
                    cr.serial_number = xtr.ReadElementString("SN");

                    //read backups and backup count
                    bcount = Convert.ToInt16(xtr.ReadElementString("BackupCount"));
                    // Each Backup element holds one comma-separated line: a revision, a date, then
                    // register values.
                    for (int j = 0; j < bcount; j++)
                    {
                        tstring = xtr.ReadElementString("Backup" + (j + 1));
                        // Splitting on commas keeps empty entries, so a line ending in a comma
                        // yields one trailing empty string, and the converters never read that
                        // final element.
                        split = tstring.Split(c);

                        // Only types 9000, 9120, 9200, 9210 and 9220 get a converter. For any
                        // other type the Backup element is still consumed, which keeps the reader
                        // aligned, but nothing is added to backup_data.
                        switch (cr.type)
                        {
                            case 9000:
                                cr.backup_data.Add(Convert9000Backup(split));
                                break;
                            // Type 9120 is converted by Convert9100Backup; for the same split
                            // input all five converters build the same addresses and values.
                            case 9120:
                                cr.backup_data.Add(Convert9100Backup(split));
                                break;
                            case 9200:
                                cr.backup_data.Add(Convert9200Backup(split));
                                break;
                            case 9210:
                                cr.backup_data.Add(Convert9210Backup(split));
                                break;
                            case 9220:
                                cr.backup_data.Add(Convert9220Backup(split));
                                break;
                        }
                    }
                    // The stored number is cast straight to the Media enum, with no range check.
                    cr.media = (BrasaTec.Media)Convert.ToInt32(xtr.ReadElementString("Media"));
                    cr.ip = xtr.ReadElementString("IP");
                    cr.address = Convert.ToInt32(xtr.ReadElementString("SerialAddress"));
                    cr.port = xtr.ReadElementString("Port");
                    // When a colon is present the last character is dropped: "COM3:" becomes
                    // "COM3". The colon's position is not checked, only the last character is
                    // removed.
                    if (cr.port.Contains(":"))
                        cr.port = cr.port.Substring(0, cr.port.Length - 1);
                    cr.baud = Convert.ToInt32(xtr.ReadElementString("Baud"));
                    cr.sd_address = Convert.ToInt32(xtr.ReadElementString("LogicalAddress"));
                    // Menu lists are comma-separated integers; empty entries are skipped, so
                    // "4,7,,12," gives [4, 7, 12], while a non-numeric entry throws into the outer
                    // catch.
                    split = xtr.ReadElementString("OperatorMenu").Split(c);
                    temp_list.Clear();
                    // GetUpperBound(0) is Length - 1, so the <= bound visits every element of
                    // split.
                    for (int j = 0; j <= split.GetUpperBound(0); j++)
                    {
                        if (split[j].Length > 0)
                            temp_list.Add(Convert.ToInt32(split[j]));
                    }
                    cr.SetOperatorMenu(temp_list);
                    // The same temp_list is refilled for each of the three menus and must be
                    // cleared before each fill.
                    split = xtr.ReadElementString("SupervisorMenu").Split(c);
                    temp_list.Clear();
                    for (int j = 0; j <= split.GetUpperBound(0); j++)
                    {
                        if (split[j].Length > 0)
                            temp_list.Add(Convert.ToInt32(split[j]));
                    }
                    cr.SetSupervisorMenu(temp_list);
                    // Here the clear comes before the split; the order does not matter because
                    // split is a separate array.
                    temp_list.Clear();
                    split = xtr.ReadElementString("AdministratorMenu").Split(c);
                    for (int j = 0; j <= split.GetUpperBound(0); j++)
                    {
                        if (split[j].Length > 0)
                            temp_list.Add(Convert.ToInt32(split[j]));
                    }
                    cr.SetAdministratorMenu(temp_list);
                    // Overview is optional: a missing element or a value that is not a boolean
                    // gives false.
                    try
                    { cr.overview = Convert.ToBoolean(xtr.ReadElementString("Overview")); }
                    catch
                    { cr.overview = false; }

                    // A missing ChartFile gives "none", the same marker the recipe reader uses for
                    // a missing logo.
                    try
                    { cr.chart_file = xtr.ReadElementString("ChartFile"); }
                    catch
                    { cr.chart_file = "none"; }

                    // Always leaves exactly 100 alarm names. Each missing or misnamed UserAlarm
                    // element is replaced by "User Alarm" plus its number, for example "User
                    // Alarm7", and reading moves on to the next name.
                    cr.user_alarm.Clear();
                    for(int j=0;j<100;j++)
                    {
                        try
                        { cr.user_alarm.Add(xtr.ReadElementString("UserAlarm" + (j+1))); }
                        catch
                        { cr.user_alarm.Add("User Alarm" + (j + 1)); }
                    }
                    
                    // Closes this Controller element. Any element left unread before the end tag
                    // makes this throw into the outer catch.
                    xtr.ReadEndElement();

                    // The controller is added only after its end tag, so a controller that fails
                    // part way is not added here. The catch adds it instead.
                    cd.AddController(cr);
                }
                // Read after all controllers and before the SETTINGS end tag, matching the order
                // in the file.
                LastSelected = Convert.ToInt32(xtr.ReadElementString("SelectedController"));
                xtr.ReadEndElement();
                xtr.Close();
            }
            catch
            {
                // Adds whatever cr holds at the point of failure: a partly filled controller, or
                // the default one from before the try. The caller then gets data rather than an
                // exception.
                cd.AddController(cr);
                xtr.Close();
                MessageBox.Show("Error reading legacy controller data");
            }
            // On success the data holds the controllers from the file; on failure it holds those
            // read so far plus cr.
            return cd;
        }

        /// <summary>
        /// Turns one split backup line into a ControllerBackup with two parallel comma-separated
        /// strings. mb_addr lists register numbers and value lists the matching raw text, so entry
        /// k of one pairs with entry k of the other. The array length selects how many address
        /// blocks are present. Values are copied as text and are not parsed here.
        /// </summary>
        private ControllerBackup Convert9000Backup(string[] split)
        {
            int i = 0;
            ControllerBackup cb = new ControllerBackup();
            // Element 0 is the revision text; the empty catch covers only an array index failure,
            // which split cannot cause because Split always returns at least one element.
            try
            { cb.revision = split[i++]; }
            catch { }
            // Element 1 is parsed as a date with the current culture. The index i++ is evaluated
            // before the conversion, so i is 2 even when parsing fails and the date keeps its
            // default.
            try
            { cb.date = Convert.ToDateTime(split[i++]); }
            catch { }
            // The upper bound is one less than the element count and names the layout. A line of
            // 1002 elements gives 1001, which means two header fields, 999 values and one unread
            // trailing element.
            switch (split.GetUpperBound(0))
            {
                  // Upper bound 1001: only registers 1 to 999, read from elements 2 to 1000.
                  case 1001:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // Upper bound 1101: registers 1 to 999 plus 1600 to 1699, read from elements 2 to
                // 1100.
                case 1101:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // Upper bound 1201 adds 2100 to 2199, so 2 + 999 + 100 + 100 = 1201 elements are
                // read.
                case 1201:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // Upper bound 1301 adds 9200 to 9299 after the 2100 block, so the last element
                // read is at index 1300.
                case 1301:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // Upper bound 1701 adds 400 registers from 19000 to 19399, which accounts for the
                // jump of 400 from the 1301 layout.
                case 1701:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // Upper bound 1801 adds 9100 to 9199 after the 19000 block. Block order matters
                // because values are taken from split in sequence.
                case 1801:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;

                // Every other length uses the largest layout, which ends with 2200 to 2299 and
                // needs 1901 elements. A shorter line throws IndexOutOfRangeException, which is
                // not caught here and reaches the controller reader's catch.
                default:  //9200 backup
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
            }
            // Removes the trailing comma that the loops leave after the last entry, so "1,2,3,"
            // becomes "1,2,3". Every switch branch adds at least 999 entries, so the string is
            // never empty here.
            cb.mb_addr = cb.mb_addr.Substring(0, cb.mb_addr.Length - 1);
            cb.value = cb.value.Substring(0, cb.value.Length - 1);
            return cb;
        }

        /// <summary>
        /// Used for type 9120 controllers. It builds the same address and value strings as the 9000
        /// converter: revision, date, then blocks chosen by the array's upper bound.
        /// </summary>
        private ControllerBackup Convert9100Backup(string[] split)
        {
            int i = 0;
            ControllerBackup cb = new ControllerBackup();
            try
            { cb.revision = split[i++]; }
            catch { }
            // The date is optional in effect: a bad date leaves the default value, and i has
            // already moved past element 1.
            try
            { cb.date = Convert.ToDateTime(split[i++]); }
            catch { }
            // Example: a 1302-element line has upper bound 1301, giving the four blocks 1 to 999,
            // 1600, 2100 and 9200 with 1299 values in total.
            switch (split.GetUpperBound(0))
            {
                // Same smallest layout as before: 999 addresses counted from 1, read from split[2]
                // on.
                case 1001:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1101:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1201:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1301:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // Here the 19000 block is 400 long, unlike the other blocks of 100.
                case 1701:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1801:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // Any length outside the six listed upper bounds falls here and expects the full
                // seven-block layout.
                default:  //9200 backup
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
            }

            // Both strings are trimmed together so their comma-separated entries stay in step.
            cb.mb_addr = cb.mb_addr.Substring(0, cb.mb_addr.Length - 1);
            cb.value = cb.value.Substring(0, cb.value.Length - 1);
            return cb;
        }

        /// <summary>
        /// Converter for type 9200 controllers; same steps and the same block layouts as the other
        /// converters.
        /// </summary>
        private ControllerBackup Convert9200Backup(string[] split)
        {
            int i = 0;
            ControllerBackup cb = new ControllerBackup();
            try
            { cb.revision = split[i++]; }
            catch { }
            try
            { cb.date = Convert.ToDateTime(split[i++]); }
            catch { }
            // Example: upper bound 1801 reads 2 + 999 + 100 + 100 + 100 + 400 + 100 = 1801
            // elements, leaving only index 1801 unread.
            switch (split.GetUpperBound(0))
            {
                case 1001:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1101:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1201:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1301:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1701:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1801:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                // The full layout reads 1901 elements, indices 0 to 1900, so an upper bound of
                // 1901 or more fits here, and any extra elements are ignored.
                default:  //9200 backup
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
            }

            // Entries in mb_addr and value stay aligned because each loop step appends one to
            // each.
            cb.mb_addr = cb.mb_addr.Substring(0, cb.mb_addr.Length - 1);
            cb.value = cb.value.Substring(0, cb.value.Length - 1);
            return cb;
        }

        /// <summary>
        /// Converter for type 9210 controllers, matching the others step for step.
        /// </summary>
        private ControllerBackup Convert9210Backup(string[] split)
        {
            int i = 0;
            ControllerBackup cb = new ControllerBackup();
            try
            { cb.revision = split[i++]; }
            catch { }
            try
            { cb.date = Convert.ToDateTime(split[i++]); }
            catch { }
            // An unknown layout is not reported; it is read with the full layout and fails only if
            // the line is too short.
            switch (split.GetUpperBound(0))
            {
                case 1001:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1101:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1201:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1301:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1701:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1801:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                default:  //9200 backup
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
            }

            // The trailing comma is dropped from both strings before returning.
            cb.mb_addr = cb.mb_addr.Substring(0, cb.mb_addr.Length - 1);
            cb.value = cb.value.Substring(0, cb.value.Length - 1);
            return cb;
        }

        /// <summary>
        /// Converter for type 9220 controllers; same layout rules as the other four converters.
        /// </summary>
        private ControllerBackup Convert9220Backup(string[] split)
        {
            int i = 0;
            ControllerBackup cb = new ControllerBackup();
            try
            { cb.revision = split[i++]; }
            catch { }
            try
            { 
                // A parse failure is swallowed so that a bad date does not stop the register
                // values from loading.
                cb.date = Convert.ToDateTime(split[i++]); 
            }
            catch 
            { 
            }
            // Example: an upper bound of 1101 yields mb_addr "1,…,999,1600,…,1699" with 1099
            // matching values.
            switch (split.GetUpperBound(0))
            {
                case 1001:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1101:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1201:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1301:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1701:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                case 1801:
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
                default:  //9200 backup
                    for (int j = 1; j < 1000; j++)
                    {
                        cb.mb_addr += j.ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 1600).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 400; j++)
                    {
                        cb.mb_addr += (j + 19000).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 9100).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    for (int j = 0; j < 100; j++)
                    {
                        cb.mb_addr += (j + 2200).ToString() + ",";
                        cb.value += split[i++] + ",";
                    }
                    break;
            }

            // The final strings carry no trailing comma, and their entry counts are equal.
            cb.mb_addr = cb.mb_addr.Substring(0, cb.mb_addr.Length - 1);
            cb.value = cb.value.Substring(0, cb.value.Length - 1);
            return cb;
        }

        /// <summary>
        /// Builds RecipeGroupData from the recipe file: an optional logo, then each group's name,
        /// its model and SPP type, and 300 programs. Older groups without a MODEL element are
        /// mapped from a numeric SPPType code. Each program is parsed by field count and then
        /// padded with BufferRecipe. A failure in one group's programs shows a message and keeps
        /// the recipes read so far. A failure anywhere else replaces all groups with a single blank
        /// "PC Group" of 300 recipes.
        /// </summary>
        public RecipeGroupData ReadBrasaTecRecipe()
        {
            // Opened by bare name, so it resolves against the current directory.
            XmlTextReader xtr = new XmlTextReader(_recipefile);
            RecipeGroupData rgd = new RecipeGroupData();
            RecipeGroup rg = new RecipeGroup();

            string _version = Application.ProductVersion;
            RawRecipe rr;
            int recipe_count = 0;
            char[] c = { ',' };
            string[] split;

            try
            {
                xtr.ReadStartElement("SETTINGS");
                
                // Version is optional here and its value is not kept, unlike in the controller
                // reader.
                try
                { xtr.ReadElementString("Version"); }
                catch { }
                // The group count must parse; if it does not, control goes to the outer catch and
                // the blank default group.
                recipe_count = Convert.ToInt32(xtr.ReadElementString("GroupCount"));

                // An absent or empty Logo becomes "none".
                try
                {
                    rgd.logo = xtr.ReadElementString("Logo");
                    if (rgd.logo.Length < 1)
                        rgd.logo = "none";
                }
                catch
                { rgd.logo = "none"; }

                for (int i = 0; i < recipe_count; i++)
                {
                    rg = new RecipeGroup();
                    // Groups are numbered from one: RecGroup1, RecGroup2 and so on.
                    xtr.ReadStartElement("RecGroup" + (i + 1));
                    rg.name = xtr.ReadElementString("NAME");
                    // Newer files have MODEL followed by SPPType. If MODEL is missing, the throw
                    // moves to the legacy mapping below, which then reads SPPType on its own.
                    try
                    {
                        rg.model = Convert.ToInt16(xtr.ReadElementString("MODEL"));
                        rg.spp_type = (BrasaTec.Recipe.SPPType)Convert.ToInt16(xtr.ReadElementString("SPPType"));
                    }
                    catch (System.Exception)
                    {
                        // Older files hold only a numeric code that decides both model and SPP
                        // type.
                        try
                        {
                            int temp = Convert.ToInt16(xtr.ReadElementString("SPPType"));
                            // Codes 0 to 8 give model 9000 and codes 9 and 10 give models 9210 and
                            // 9220. Example: code 9 sets model 9210 with Default_9100_v1800. Codes
                            // 0 and 6 map to the same pair.
                            switch (temp)
                            {
                                case 0:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.Default_9000_v1205;
                                    break;
                                case 1:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.NSPP3_9000_v1200;
                                    break;
                                case 2:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.BrasaTec49_2_9000_v1204;
                                    break;
                                case 3:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.Default_9000_v1300;
                                    break;
                                case 4:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.BrasaTec49_2_9000_v1235;
                                    break;
                                case 5:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.NSPP3_9000_v1233;
                                    break;
                                case 6:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.Default_9000_v1205;
                                    break;
                                case 7:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.Default_9100_v1800;
                                    break;
                                case 8:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.BrasaTec49_8_9000_v1232;
                                    break;
                                case 9:
                                    rg.model = 9210;
                                    rg.spp_type = Recipe.SPPType.Default_9100_v1800;
                                    break;
                                case 10:
                                    rg.model = 9220;
                                    rg.spp_type = Recipe.SPPType.NSPP3_9000_v1233;
                                    break;
                                // Any other number falls back to model 9000 with
                                // Default_9000_v1205.
                                default:
                                    rg.model = 9000;
                                    rg.spp_type = Recipe.SPPType.Default_9000_v1205;
                                    break;
                            }
                        }
                        catch
                        {
                            // A missing or non-numeric code gets the same fallback pair as an
                            // unknown code.
                            rg.model = 9000;
                            rg.spp_type = Recipe.SPPType.Default_9000_v1205;
                        }
                    }

                    try
                    {
                        // Every group is expected to hold exactly 300 programs, PROGRAM1 to
                        // PROGRAM300; one that cannot be read ends the loop through the catch.
                        for (int j = 1; j < 301; j++)
                        {
                            rr = new RawRecipe();

                            // A program is one comma-separated line of numbers and text; its upper
                            // bound picks the layout below.
                            split = xtr.ReadElementString("PROGRAM" + j).Split(c);

                            // Each case matches one field count, and every numeric field must fit
                            // in a 16-bit signed integer or the conversion throws.
                            switch (split.GetUpperBound(0))
                            {
                                // 54 fields: 52 values and a description; step descriptions do not
                                // exist yet, so 12 empty ones are added, and field 53 is not read.
                                case 53: // version 1.0.1.8
                                    for (int ii = 0; ii < 52; ii++)
                                        rr.recipe.Add(Convert.ToInt16(split[ii]));
                                    rr.recipe_description = split[52];
                                    for (int ii = 0; ii < 12; ii++)
                                        rr.step_description.Add("");
                                    rr.last_editor = "unknown";
                                    rr.last_edited = new DateTime(1980, 1, 1);
                                    rr.revision = 0;
                                    break;
                                // 68 fields: 52 values, a description, 12 step descriptions in
                                // fields 53 to 64, then the editor and the edit date in fields 65
                                // and 66.
                                case 67: // version 1.0.2.0
                                    for (int ii = 0; ii < 52; ii++)
                                        rr.recipe.Add(Convert.ToInt16(split[ii]));
                                    rr.recipe_description = split[52];
                                    for (int ii = 0; ii < 12; ii++)
                                        rr.step_description.Add(split[53 + ii]);
                                    rr.last_editor = split[65];
                                    rr.last_edited = Convert.ToDateTime(split[66]);
                                    rr.revision = 0;
                                    break;
                                // 101 fields: 100 values, no description; 24 empty step
                                // descriptions to match the larger program size.
                                case 100:  //9200 backup
                                    for (int ii = 0; ii < 100; ii++)
                                        rr.recipe.Add(Convert.ToInt16(split[ii]));
                                    rr.recipe_description = "";
                                    for (int ii = 0; ii < 24; ii++)
                                        rr.step_description.Add("");
                                    rr.last_editor = "unknown";
                                    rr.last_edited = new DateTime(1980, 1, 1);
                                    rr.revision = 0;
                                    break;
                                // 102 fields: 100 values with the description in field 100, and 24
                                // empty step descriptions.
                                case 101:  //9200 backup
                                    for (int ii = 0; ii < 100; ii++)
                                        rr.recipe.Add(Convert.ToInt16(split[ii]));
                                    rr.recipe_description = split[100];
                                    for (int ii = 0; ii < 24; ii++)
                                        rr.step_description.Add("");
                                    rr.last_editor = "unknown";
                                    rr.last_edited = new DateTime(1980, 1, 1);
                                    rr.revision = 0;
                                    break;
                                // 128 fields: 100 values, a description, 24 step descriptions in
                                // fields 101 to 124, then the editor and the edit date.
                                case 127:  //9200 backup
                                    for (int ii = 0; ii < 100; ii++)
                                        rr.recipe.Add(Convert.ToInt16(split[ii]));
                                    rr.recipe_description = split[100];
                                    for (int ii = 0; ii < 24; ii++)
                                        rr.step_description.Add(split[101 + ii]);
                                    rr.last_editor = split[125];
                                    rr.last_edited = Convert.ToDateTime(split[126]);
                                    rr.revision = 0;
                                    break;
                                // Any other count: every field except the last is read as a
                                // number. Example: 61 fields give 60 values, 12 empty step
                                // descriptions and an empty description.
                                default:
                                    for (int ii = 0; ii < split.GetUpperBound(0); ii++)
                                        rr.recipe.Add(Convert.ToInt16(split[ii]));
                                    rr.recipe_description = "";
                                    for (int ii = 0; ii < 12; ii++)
                                        rr.step_description.Add("");
                                    rr.last_editor = "unknown";
                                    rr.last_edited = new DateTime(1980, 1, 1);
                                    rr.revision = 0;
                                    break;
                            }

                            // Pads the values and step descriptions up to the sizes needed by the
                            // group's model, so short older programs still reach a full length.
                            rr = BufferRecipe(rr, rg.model);
                            rg.recipes.Add(rr);
                        }
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(0);
                        // Reached on the first program that fails; later programs in this group
                        // are not read, and the group keeps only the recipes added so far.
                        MessageBox.Show("Error reading legacy recipe data");
                    }

                    // The group is added even after a program failure, so it may hold fewer than
                    // 300 recipes.
                    rgd.groups.Add(rg);
                    // This needs the reader to be at the group's end tag. After an early program
                    // failure it is usually still at a PROGRAM element, and the outer catch then
                    // replaces every group.
                    xtr.ReadEndElement();
                }
            }
            catch(Exception e2)
            {
                // Shows the full exception text, unlike the short message in the controller
                // reader.
                MessageBox.Show(e2.ToString());

                // Groups already read are discarded, so on this path the result holds only the
                // default group; a logo read earlier is kept.
                rgd.groups.Clear();

                // The default group uses model 0, which BufferRecipe treats as the small 52/12
                // size.
                rg = new RecipeGroup();
                rg.name = "PC Group";
                rg.model = 0;

                // Fills 300 blank recipes of 52 zeros and 12 empty step descriptions, using the
                // same placeholder editor and date as the older formats.
                for (int j = 0; j < 300; j++)
                {
                    rr = new RawRecipe();
                    rr.recipe_description = "";
                    for (int ii = 0; ii < 52; ii++)
                        rr.recipe.Add(0);
                    for (int ii = 0; ii < 12; ii++)
                        rr.step_description.Add(String.Empty);
                    rr.last_editor = "unknown";
                    rr.last_edited = new DateTime(1980, 1, 1);
                    rr.revision = 0;
                    rg.recipes.Add(rr);
                }
                rgd.groups.Add(rg);
            }
            
            // Closing is wrapped in a try because the reader may be in any state after the catches
            // above.
            try
            { xtr.Close(); }
            catch { }
            return rgd;
        }

        /// <summary>
        /// Pads a recipe's values with zeros and its step descriptions with empty strings up to the
        /// sizes for the model, and never shortens them. Models 9205, 9210, 9220, 9130, 9005 and
        /// 9215 need 100 values and 24 descriptions; every other model needs 52 and 12. Example: a
        /// 52-value program in a 9210 group gets 48 zeros and 12 empty descriptions added.
        /// </summary>
        public RawRecipe BufferRecipe(RawRecipe rr, int model)
        {
            // rr2 refers to the same RawRecipe as rr, so the passed object is the one padded and
            // returned.
            RawRecipe rr2 = rr;
            // The small sizes are the defaults; only the cases listed below raise them.
            int temp_prg_size = 52, temp_desc_size = 12;
            switch (model)
            {
                case 9205:
                case 9210:
                case 9220:
                case 9130:
                case 9005:
                case 9215:
                    temp_prg_size = 100;
                    temp_desc_size = 24;
                    break;
            }

            // A recipe already at or above the size is left as is; for example, 100 values in a
            // model 9000 group stay at 100.
            if (rr2.recipe.Count < temp_prg_size)
            {
                for (int j = rr2.recipe.Count; j < temp_prg_size; j++)
                    rr2.recipe.Add(0);
            }
            // Step descriptions are padded separately from the values, so either list can be short
            // on its own.
            if (rr2.step_description.Count < temp_desc_size)
            {
                for (int j = rr2.step_description.Count; j < temp_desc_size; j++)
                    rr2.step_description.Add("");
            }
            return rr2;
        }

        /// <summary>
        /// Loads users and the recipe-edit level in two steps. First it decrypts the pkey element
        /// of the key file; if that fails it shows a message and returns the built-in defaults.
        /// Then it reads each user's name, password and level from the security file, decrypting
        /// each one. Any failure while reading users throws away all users read so far and returns
        /// the defaults without a message.
        /// </summary>
        public XmlUserData ReadBrasaTecSecurity()
        {
    
            // A bare file name, resolved against the current directory.
            XmlTextReader xtr = new XmlTextReader(_keyfile);
            Security.PrivateKey skey = new Security.PrivateKey();
            XmlUserData xmd = new XmlUserData();

            // The key file's root element is read directly as pkey, and there is no SETTINGS
            // wrapper here.
            try
            { _pkey = skey.Decrypt(xtr.ReadElementString("pkey"), "1"); }
            catch
            {
                // This path returns early and closes the key reader itself, so the security file
                // is never opened.
                MessageBox.Show("Unable to retrieve security information.  Using default user data.");
                xmd = LoadDefaultUserData();
                xtr.Close();
                return xmd;
            }
            xtr.Close();

            // Opened only after a successful decrypt of the key file.
            XmlTextReader xtr2 = new XmlTextReader(_securityfile);
            string _version = Application.ProductVersion;
            int count=0;
            XmlUser xu = new XmlUser();

            try
            {
                // Unlike in the recipe reader, Version is required here; a file without it goes
                // straight to the defaults.
                xtr2.ReadStartElement("SETTINGS");
                //Read version data ---------------------
                xtr2.ReadElementString("Version");
                // The user count must parse. Users are then read as User1, User2 and so on, in
                // order.
                count = Convert.ToInt32(xtr2.ReadElementString("UserCount"));

                // Any missing or undecryptable field ends the loop through the outer catch, and no
                // partial user list is returned.
                for (int i = 0; i < count; i++)
                {
                    xu = new XmlUser();
                    xtr2.ReadStartElement("User" + (i + 1));
                    // All three user fields are decrypted with the same second argument, which
                    // differs from the one used for the key file.
                    xu.name = skey.Decrypt(xtr2.ReadElementString("UserName"), "2");
                    xu.password = skey.Decrypt(xtr2.ReadElementString("Password"), "2");
                    // The level is stored as decrypted text, not as a LoginLevel value.
                    xu.level = skey.Decrypt(xtr2.ReadElementString("Level"), "2");
                    xmd.users.Add(xu);
                    xtr2.ReadEndElement();
                }
                // The recipe edit level is optional: a missing value, an undecryptable value or a
                // non-number gives supervisor.
                try
                {
                    count = Convert.ToInt32(skey.Decrypt(xtr2.ReadElementString("ProgramEditSecurity"), "2"));
                    // Only 0, 1 and 2 are cast to LoginLevel; for example, 5 or -1 becomes
                    // supervisor.
                    if (count < 0 || count > 2)
                        xmd.recipe_security = LoginLevel.supervisor;
                    else
                        xmd.recipe_security = (LoginLevel)count;
                    // This end tag is inside the same try, so if it fails, recipe_security is
                    // forced to supervisor even when a valid value was just read.
                    xtr2.ReadEndElement();
                }
                catch { xmd.recipe_security = LoginLevel.supervisor; }
            }
            catch
            {
                // Replaces everything read so far, users included, with the defaults.
                xmd = LoadDefaultUserData(); 
            }
            xtr2.Close();
            return xmd;
        }
        /// <summary>
        /// Builds the fallback set of users: Operator with an empty password at NLI level, then
        /// Supervisor and Administrator with fixed built-in passwords. Recipe editing is set to
        /// supervisor. Levels are stored as the enum names, matching the text form of level in
        /// XmlUser.
        /// </summary>
        private XmlUserData LoadDefaultUserData()
        {
            XmlUserData xud = new XmlUserData();
            xud.users.Clear();

            // Each user gets its own XmlUser, so the three list entries are separate objects.
            XmlUser xu = new XmlUser();
            xu.name = "Operator";
            xu.password = "";
            xu.level = LoginLevel.NLI.ToString();
            xud.users.Add(xu);

            xu = new XmlUser();
            xu.name = "Supervisor";
            xu.password = "1";
            xu.level = LoginLevel.supervisor.ToString();
            xud.users.Add(xu);

            xu = new XmlUser();
            xu.name = "Administrator";
            xu.password = "2";
            xu.level = LoginLevel.administrator.ToString();
            xud.users.Add(xu);

            // Same default edit level as the security reader uses when the stored value is missing
            // or out of range.
            xud.recipe_security = LoginLevel.supervisor; 

            return xud;
        }

        /// <summary>
        /// True only when the controller file exists in the current directory; the recipe and
        /// security files are not checked.
        /// </summary>
        public bool NeedsUpgrade()
        {
            if(File.Exists(_backupfile))
                return true;
            return false;
        }

        /// <summary>
        /// Moves the five older files from DataPath into a Legacy_&lt;ArchiveVersion&gt; subfolder.
        /// Each move is tried on its own, so a missing file or an existing destination skips only
        /// that file. It always returns true. NeedsUpgrade checks the current directory, so moving
        /// the files makes it false only when that directory is DataPath.
        /// </summary>
        public bool ArchiveFiles()
        {
            // With the initial ArchiveVersion of "0" the target becomes DataPath\Legacy_0\, which
            // is why the controller file should be read first.
            string oldpath = DataPath + "\\";
            string newpath = oldpath + "Legacy_" + ArchiveVersion + "\\";

            // Creates the folder only when missing. Directory errors are not caught, unlike errors
            // from the moves below.
            if (!Directory.Exists(newpath))
                Directory.CreateDirectory(newpath);

            // File.Move throws if the source is missing or the destination already exists, and the
            // empty catch skips that file.
            try { File.Move(oldpath + _recipefile, newpath + _recipefile); }
            catch { }

            try {File.Move(oldpath + _backupfile, newpath + _backupfile);}
            catch{}

            try {File.Move(oldpath + _securityfile, newpath + _securityfile);}
            catch{}

            try { File.Move(oldpath + _keyfile, newpath + _keyfile); }
            catch { }

            // settings.xml is moved too, although none of the readers here open it.
            try { File.Move(oldpath + "settings.xml", newpath + "settings.xml"); }
            catch { }

            // The result does not reflect whether any file was actually moved.
            return true;
        }

    }
}
