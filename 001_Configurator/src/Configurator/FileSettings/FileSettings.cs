/*
 * Loads and saves the program's settings, users, devices and recipe groups. Settings live in an
 * XML file under the local application-data folder, with a legacy INI file read only when that XML
 * is absent; the settings properties forward to a SettingsDataXml instance, which
 * SaveConfigurationData serializes. Users, devices and recipes sit in Users, Devices and Recipes
 * folders under DataPath, so DataPath must be loaded first, and each reader can fall back to the
 * newest numbered backup folder such as Devices.003 or to built-in defaults. The device and recipe
 * writers first rename the current folder to such a backup and delete it once every file has been
 * written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrasaTec.Recipe;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;
using BrasaTec;
using System.ComponentModel.Design;
using System.Resources;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Drawing.Design;

using Microsoft.Win32.Security;
using System.Xml.Serialization;

namespace Configurator.FileSettings
{
  public class FileData
  {
    /// <summary>
    /// Name of the legacy INI user file read from the Users folder or a Users backup.
    /// </summary>
    private const string _userfile = "Users.Configurator";

    public enum StorageTypes { file, Access, SQL }
    private bool _show_diagnostics = false; // used for debugging

    public string AppDir = "";
    // path to INI file for this app
    public CIniFile INI;
    /// <summary>
    /// Filled only by the legacy INI read; the FormSize and Location properties read xmlSettings
    /// instead.
    /// </summary>
    private Size _sz;
    private Point _loc;

    private string _file_version = "";
    private string _version = Application.ProductVersion;

    private bool DefaultDeviceLoaded;
    /// <summary>
    /// Passed to PrivateKey.Decrypt with "1" before user fields are decrypted with "2".
    /// </summary>
    public string _pkey_seed = "PKEY_SEED_PLACEHOLDER";

    string xmlPath = "";
    string xmlFile = "";
    /// <summary>
    /// Backing store for every settings property; replaced as a whole when the XML file is read and
    /// written as-is by SaveConfigurationData.
    /// </summary>
    SettingsDataXml xmlSettings = new SettingsDataXml();

    /// <summary>
    /// User list that ReadUserData returns; the legacy INI branch appends to it.
    /// </summary>
    XmlUserData xmlUsers = new XmlUserData();

    SecurityDescriptor _root_security = new SecurityDescriptor();

    // constructor
    public FileData()
    {
      AppDir = Application.StartupPath;
      string p = Application.LocalUserAppDataPath;
      p = Path.GetDirectoryName(p);
 
      INI = new CIniFile(Path.Combine(Path.Combine(p, "2.0.0.1"), Application.ProductName));
      xmlPath = Path.Combine(p, "2.0.0.1");
      xmlFile = Path.Combine(xmlPath, Application.ProductName) + ".xml";

      if (_show_diagnostics)
      {
        MessageBox.Show(INI.FileName);
      }

      _sz.Width = 747;
      _sz.Height = 610;
      _loc.X = 0;
      _loc.Y = 0;
    }
    /// <summary>
    /// Returns false only when the legacy data path is missing and the user refuses the default; a
    /// missing or unreadable XML file otherwise leaves defaults or INI values in place.
    /// </summary>
    public bool ReadConfigurationData()
    {

      if (File.Exists(xmlFile))
      {

        XmlSerializer s = new XmlSerializer(typeof(SettingsDataXml));
        // Reset first so that a failed Deserialize, whose exception is swallowed, leaves default
        // settings rather than earlier values.
        xmlSettings = new SettingsDataXml();
        {
          System.IO.FileStream fs = new FileStream(xmlFile, FileMode.Open);
          try
          {
            xmlSettings = (SettingsDataXml)s.Deserialize(fs);
          }
          catch
          {
          }
          fs.Close(); fs.Dispose();
        }

      }
      else
      { // check for config version 1.x 
        // Legacy branch: each INI value goes through the properties into xmlSettings, so the next
        // SaveConfigurationData writes it to XML and later launches take the XML branch.
        INI.ReadScreen(ref _sz, ref _loc);
        INI.ReadRevision(ref _file_version);
        // The default ends with a backslash because the Users, Devices and Recipes paths are built
        // by appending to DataPath; a stored path needs the trailing separator too.
        DataPath = INI.GetData("DATA", "DataPath", Application.StartupPath + "\\");

        if (!Directory.Exists(DataPath))
        {
          if (MessageBox.Show("Specified Data Path either does not exist or is unavailable." +
            "  Please verify that " + DataPath +
            " is available and that the current user has full control access to this and any subfolders." +
            "  Use default location?  (Note: this will change your current configuration and the original Data Path will no longer be used.)",
            "Data Path error",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Hand,
            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            DataPath = Application.StartupPath + @"\";
          }
          else
          {
            MessageBox.Show("Configurator cannot continue.");
            return false;
          }
        }

        if (_show_diagnostics)
        {
          MessageBox.Show(DataPath);
        }

        // The stored integer is cast straight to the enum: 0 is file, 1 Access, 2 SQL.
        StorageType = (StorageTypes)INI.GetData("DATA", "StorageType", 0);
        Database = INI.GetData("DATA", "Database", "");
        RecipeLogo = INI.GetData("DATA", "RecipeLogo", "");

        // The splitter setters ignore values of zero or less, so a stored 0 keeps the default 100.
        DataSplitterDistance = INI.GetData("SCREEN", "DataSplitter", 100);
        DataTopSplitterDistance = INI.GetData("SCREEN", "DataTopSplitter", 100);
        DataBottomSplitterDistance = INI.GetData("SCREEN", "DataBottomSplitter", 100);

        LastActiveController = INI.GetData("INTERFACE", "ActiveController", 0);
        Speed = INI.GetData("INTERFACE", "Acceleration", 121);
        DisconnectCount = INI.GetData("INTERFACE", "TCPDisconnect", 0);
        AlphabeticOpcode = INI.GetData("INTERFACE", "AlphabeticOpcode", false);

      }
      return true;
    }
    /// <summary>
    /// Writes go through SettingsDataXml.FormSize, which ignores a width or height of 10 or less.
    /// </summary>
    public System.Drawing.Size FormSize
    {
      get { return xmlSettings.FormSize; }
      set { xmlSettings.FormSize = value; }
    }
    /// <summary>
    /// Writes go through SettingsDataXml.Location, which replaces a coordinate outside the primary
    /// screen's working area with 0.
    /// </summary>
    public System.Drawing.Point Location
    {
      get { return xmlSettings.Location; }
      set { xmlSettings.Location = value; }
    }
    public string DataPath
    {
      get { return xmlSettings.DataPath; }
      set { xmlSettings.DataPath = value; }
    }
    public StorageTypes StorageType
    {
      get { return xmlSettings.StorageType; }
      set { xmlSettings.StorageType = value; }
    }
    public string Database
    {
      get { return xmlSettings.Database; }
      set { xmlSettings.Database = value; }
    }
    public string RecipeLogo
    {
      get { return xmlSettings.RecipeLogo; }
      set { xmlSettings.RecipeLogo = value; }
    }
    /*
     * Use to select the last controller that was configured.  Defaults to first on launch.
     * */
    public int LastActiveController
    {
      get { return xmlSettings.LastActiveController; }
      set { xmlSettings.LastActiveController = value; }
    }
    /*
     * This is the TCP acceleration value. Defaults to 121.
     * */
    public int Speed
    {
      get { return xmlSettings.Speed; }
      set { xmlSettings.Speed = value; }
    }
    /*
     * This is the TCP Disconnect count. Defaults to 0.
     * */
    public int DisconnectCount
    {
      get { return xmlSettings.DisconnectCount; }
      set { xmlSettings.DisconnectCount= value; }
    }
    public bool AlphabeticOpcode
    {
      get { return xmlSettings.AlphabeticOpcode; }
      set { xmlSettings.AlphabeticOpcode = value; }
    }
    public string UdpSearchAddress
    {
      get { return xmlSettings.UdpSearchAddress; }
      set { xmlSettings.UdpSearchAddress = value; }
    }
    public int UdpSearchPort
    {
      get { return xmlSettings.UdpSearchPort; }
      set { xmlSettings.UdpSearchPort = value; }
    }
    /// <summary>
    /// Creates the settings folder if needed and overwrites the XML file; serialization errors are
    /// swallowed, so a failed save gives no sign.
    /// </summary>
    public void SaveConfigurationData()
    {
      XmlSerializer s = new XmlSerializer(typeof(SettingsDataXml));
      if (!Directory.Exists(xmlPath)) Directory.CreateDirectory(xmlPath);

      {
        System.IO.StreamWriter fs = new StreamWriter(xmlFile);
        try
        {
          s.Serialize(fs, xmlSettings);
          fs.Close();

        }
        catch
        {
        }
        finally
        {
          fs.Dispose();
        }
      }
    }
    public int DataSplitterDistance
    {
      get { return xmlSettings.DataSplitterDistance; }
      set { if (value > 0) xmlSettings.DataSplitterDistance = value; }
    }
    public int DataTopSplitterDistance
    {
      get { return xmlSettings.DataTopSplitterDistance; }
      set { if (value > 0) xmlSettings.DataTopSplitterDistance = value; }
    }
    public int DataBottomSplitterDistance
    {
      get { return xmlSettings.DataBottomSplitterDistance; }
      set { if (value > 0) xmlSettings.DataBottomSplitterDistance = value; }
    }

    /// <summary>
    /// Only the files directly in dir are removed first; Directory.Delete is not recursive, so if
    /// subfolders remain it throws and the catch leaves the folder in place.
    /// </summary>
    public void RemoveDirectory(string dir)
    {
      //remove files first, then try removing subdirectories;
      // can't remove directory if subdirectories exist
      try
      {
        EmptyDirectory(dir);
        if (Directory.Exists(dir))
        {
          Directory.Delete(dir);
        }
      }
      catch { }

    }
    /// <summary>
    /// Deletes the top-level files of dir only; subfolders are left alone and a missing dir does
    /// nothing.
    /// </summary>
    public void EmptyDirectory(string dir)
    {
      if (Directory.Exists(dir))
      {
        string[] files = Directory.GetFiles(dir);
        for (int i = 0; i <= files.GetUpperBound(0); i++)
        {
          File.Delete(files[i]);
        }
      }
    }
    /// <summary>
    /// dir_to is joined to each file name by plain concatenation, so it must end with a backslash:
    /// "C:\A\x.Device" copied to "D:\B\" becomes "D:\B\x.Device". File.Copy throws if a target
    /// already exists.
    /// </summary>
    public void CopyDirectory(string dir_from, string dir_to)
    {
      string[] files = Directory.GetFiles(dir_from);
      for (int i = 0; i <= files.GetUpperBound(0); i++)
      {
        File.Copy(files[i], dir_to + files[i].Substring(files[i].LastIndexOf('\\') + 1,
            files[i].Length - files[i].LastIndexOf('\\') - 1));
      }


    }
    /// <summary>
    /// Returns the text after the last backslash or slash, e.g. "C:\Data\Devices\Press.Device"
    /// gives "Press.Device"; with no separator, or one only at index 0, the input comes back whole.
    /// </summary>
    private string ExtractFilename(string dir)
    {
      int last_backslash = dir.LastIndexOfAny(new char[] { '\\', '/' });
      string res = dir;
      if (last_backslash > 0)
      {
        res = dir.Substring(last_backslash + 1, dir.Length - last_backslash - 1);
      }
      return res;
    }
    /// <summary>
    /// Renames an existing dir to the first free name from dir.000 to dir.099 and returns that
    /// number; returns -1, moving nothing, when dir does not exist or all hundred names are taken.
    /// </summary>
    private int PreserveFolder(string dir)
    {

      string fixed_dir = dir;

      int iter = -1;

      if (fixed_dir.LastIndexOf('\\') == fixed_dir.Length)
      {
        fixed_dir = fixed_dir.Substring(0, fixed_dir.Length - 1);
      }

      // make sure 'dir' exists
      if (Directory.Exists(dir))
      {

        // try to find an unused folder number; break if one found
        for (int i = 0; i < 100; i++)
        {
          // "00#" pads to three digits: 7 becomes "007" and 42 becomes "042", matching the backup
          // names the readers search for.
          if (!Directory.Exists(dir + "." + i.ToString("00#")))
          {
            iter = i;
            Directory.Move(dir, dir + "." + iter.ToString("00#"));
            break;
          }
        }
      }

      return iter;

    }

    #region Users
    /// <summary>
    /// Prefers Users\Users.xml; otherwise rebuilds the list from the legacy INI user file in the
    /// Users folder or, if the user agrees, in the highest-numbered Users backup, and returns the
    /// three default accounts when neither is used.
    /// </summary>
    public XmlUserData ReadUserData()
    {
      // new password encryption
      Configurator.Security.PrivateKey pk = new Configurator.Security.PrivateKey();

      UserData data = new UserData();
      // usersdir is built by concatenation while xml_path uses Path.Combine; both name the same
      // folder only when DataPath ends with a separator.
      string usersdir = DataPath + "Users";
      bool loadfrombackup = false;
      string xml_path = Path.Combine(DataPath, "Users");
      string xml_file = Path.Combine(xml_path, "Users.xml");
      // Called with the seed and "1" before any of the "2" decryptions below; its return value is
      // not kept.
      pk.Decrypt(_pkey_seed, "1");

      if (File.Exists(xml_file))
      {
        XmlSerializer s = new XmlSerializer(typeof(XmlUserData));
        // Reset before reading so that a failed Deserialize, whose exception is swallowed, returns
        // an empty list with NLI recipe security.
        xmlUsers = new XmlUserData();
        {
          System.IO.FileStream fs = new FileStream(xml_file, FileMode.Open);
          try
          {
            xmlUsers = (XmlUserData)s.Deserialize(fs);
          }
          catch
          {
          }
          fs.Close(); fs.Dispose();
        }

      }
      else
      {  /*
         * If no user path exists but a backup folder exists,
         * ask the user whether to load from backup
         * */


        // see if Users backup exists, try to use it
        if (!Directory.Exists(usersdir))
        {
          // Counts down from 100 so the highest-numbered backup is offered first; answering No
          // loads the defaults at once rather than offering an older backup.
          for (int i = 100; i > -1; i--)
          {
            if (Directory.Exists(DataPath + "Users." + i.ToString("00#")))
            {
              if (MessageBox.Show("Standard user directory does not exist.  Load from most recent backup?", "Load backup",
              MessageBoxButtons.YesNo) == DialogResult.Yes)
              {
                usersdir = DataPath + "Users." + i.ToString("00#");
                loadfrombackup = true;
                break;
              }
              else
              {
                return LoadDefaultUserData();
              }
            }
          }
          if (!loadfrombackup) return LoadDefaultUserData();
        }

        // Users.Configurator is the user file; 1 per backup folder
        CIniFile UserINI = new CIniFile(usersdir + "\\" + _userfile);
        string sect;
        User us;
        XmlUser xml;
        // Sections run USER1 to USERn where n is UserCount; a missing count reads 0 and leaves the
        // list empty. Values are decrypted here and the XmlUser setters encrypt them again for
        // storage.
        int user_count = UserINI.GetData("SETTINGS", "UserCount", 0);
        for (int i = 0; i < user_count; i++)
        {
          us = new User();

          sect = "USER" + (i + 1).ToString();
          us.name = pk.Decrypt(UserINI.GetData(sect, "Name", ""), "2");
          us.password = pk.Decrypt(UserINI.GetData(sect, "Password", ""), "2");
          // A missing level falls back to the enum name, e.g. "NLI", which is still passed through
          // Decrypt like a stored value.
          us.level = pk.Decrypt(UserINI.GetData(sect, "Level", LoginLevel.NLI.ToString()), "2");

          data.users.Add(us);

          // add to XmlUserData
          xml = new XmlUser();
          xml.name = us.name;
          xml.password = us.password;
          xml.level = us.level;
          xmlUsers.users.Add(xml);
        }
        // Any ProgramEdit text other than "NLI" or "administrator", a missing key included, maps
        // to supervisor.
        switch (UserINI.GetData("SETTINGS", "ProgramEdit", "supervisor"))
        {
          case "NLI":
            data.recipe_security = LoginLevel.NLI;
            break;
          case "administrator":
            data.recipe_security = LoginLevel.administrator;
            break;
          default:
            data.recipe_security = LoginLevel.supervisor;
            break;

        }
        // Only recipe_security is carried over from the UserData built above; the list returned is
        // xmlUsers.
        xmlUsers.recipe_security = data.recipe_security;
      }
      return xmlUsers;
    }
    /// <summary>
    /// Three accounts whose levels are stored as the enum's numeric value written as text; recipe
    /// editing defaults to supervisor.
    /// </summary>
    private XmlUserData LoadDefaultUserData()
    {
      XmlUserData data = new XmlUserData();
      XmlUser user = new XmlUser();

      user.name = "Operator";
      user.password = "";
      user.level = ((Int16)LoginLevel.NLI).ToString();
      data.users.Add(user);

      user = new XmlUser();
      user.name = "Supervisor";
      user.password = "1";
      user.level = ((Int16)LoginLevel.supervisor).ToString();
      data.users.Add(user);

      user = new XmlUser();
      user.name = "Administrator";
      user.password = "2";
      user.level = ((Int16)LoginLevel.administrator).ToString();
      data.users.Add(user);

      data.recipe_security = LoginLevel.supervisor;
      return data;
    }
    /// <summary>
    /// Overwrites Users\Users.xml under DataPath, creating the folder if needed; serialization
    /// errors are swallowed. Each XmlUser contributes its encrypted Name, Level and Password.
    /// </summary>
    public void WriteUserData(XmlUserData ud)
    {
      // NEW USER DATA HANDLING
      string xml_path = Path.Combine(DataPath, "Users");
      string xml_file = Path.Combine(xml_path,"Users.xml");

      XmlSerializer s = new XmlSerializer(typeof(XmlUserData));

      if (!Directory.Exists(xml_path)) Directory.CreateDirectory(xml_path);

      StreamWriter fs = new StreamWriter(xml_file);
      try
      {
        s.Serialize(fs, ud);
        fs.Close();
      }
      catch
      {
      }
      finally
      {
        fs.Dispose();
      }

    }
    #endregion

    #region Device Management
    /// <summary>
    /// Reads every file in the Devices folder as a controller, whatever its extension, loading
    /// DataPath first if it is empty. Falls back to the newest Devices backup or to one default
    /// controller, and DefaultDeviceLoaded records that the default was used.
    /// </summary>
    public ControllerData ReadDevices()
    {
      ControllerData cd = new ControllerData();
      DefaultDeviceLoaded = false;
      // Empty only if DataPath was set that way, since SettingsDataXml starts it at the startup
      // folder.
      if (DataPath.Length < 1) ReadConfigurationData();   // Load DataPath

      // check directory to make sure it exists, try back-ups if it doesn't
      string dir = DataPath + "Devices";
      bool load_from_backup = false;
      if (!Directory.Exists(dir))
      {
        for (int i = 100; i > -1; i--)
        {
          if (Directory.Exists(DataPath + "Devices." + i.ToString("00#")))
          {
            if (MessageBox.Show("Standard device directory does not exist.  Load from most recent backup?", "Load backup", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              dir = DataPath + "Devices." + i.ToString("00#");
              load_from_backup = true;
              break;
            }
            else
            {
              return LoadDefaultDeviceData();
            }
          }
        }
        // if no backup is used, fall back to the defaults
        if (!load_from_backup) return LoadDefaultDeviceData();
      }

      string[] files = Directory.GetFiles(dir);
      for (int i = 0; i <= files.GetUpperBound(0); i++)
      {
        // A file that fails to read still adds a new Controller here, and AddController gives a
        // fresh ID to any controller whose ID is Int32.MaxValue.
        cd.AddController(ReadDevice(files[i]));
      }
      return cd;
    }
    /// <summary>
    /// The common name is the file name up to its first dot: "Press.Device" gives "Press" and
    /// "A.B.Device" gives "A". Any failure, a name with no dot included, shows a message and
    /// returns a new Controller.
    /// </summary>
    public Controller ReadDevice(string FullyQualifiedDeviceName)
    {
      /* remove .Device from device name */
      string file_name;
      file_name = ExtractFilename(FullyQualifiedDeviceName);

      Controller cr = new Controller();

      try
      {
        XmlSerializer s = new XmlSerializer(typeof(Controller));
        System.IO.FileStream fs;

        cr = new Controller();
        fs = new FileStream(FullyQualifiedDeviceName, FileMode.Open);
        cr = (Controller)s.Deserialize(fs);

        cr.common_name = file_name.Substring(0, file_name.IndexOf('.'));
        fs.Close();
        fs.Dispose();
        return cr;
      }
      catch
      {
        MessageBox.Show("Error reading device " + FullyQualifiedDeviceName);
      }
      return new Controller();
    }
    public bool DeleteDevice(string FullyQualifiedDeviceName)
    {
      if (File.Exists(FullyQualifiedDeviceName))
      {
        File.Delete(FullyQualifiedDeviceName);
        return true;
      }
      else
      {
        return false;
      }
    }
    /// <summary>
    /// One new controller with its backup data cleared; it keeps the ID its constructor gives
    /// unless that ID is Int32.MaxValue.
    /// </summary>
    public ControllerData LoadDefaultDeviceData()
    {
      ControllerData cd = new ControllerData();
      Controller cr = new Controller();
      cr.backup_data.Clear();
      cd.AddController(cr);
      DefaultDeviceLoaded = true;
      return cd;
    }
    /// <summary>
    /// The current Devices folder is renamed to a backup, a fresh folder is created and filled, and
    /// only then is the backup deleted; if a save throws, the backup remains for ReadDevices to
    /// offer. Device files whose controllers are not in cd are not carried into the new folder.
    /// </summary>
    public void SaveDevices(ControllerData cd)
    {
      string backup_files_to_remove = DataPath + "Devices";
      int iter1 = PreserveFolder(backup_files_to_remove);

      Directory.CreateDirectory(DataPath + "Devices");

      foreach (Controller cr in cd.controllers)
      {
        // SaveDevice either returns true or throws, so this return is not taken.
        if (!SaveDevice(cr)) return;
      }

      // remove backup directory if new folder created
      if (iter1 != -1)
      {
        // iter1 is -1 when there was no Devices folder to preserve, as on a first save.
        RemoveDirectory(backup_files_to_remove + "." + iter1.ToString("00#"));
      }
    }
    /// <summary>
    /// Writes the controller to Devices\&lt;common_name&gt;.Device, replacing a file of that name
    /// without asking.
    /// </summary>
    public bool SaveDevice(Controller cr)
    {
      XmlSerializer s = new XmlSerializer(typeof(Controller));
      string path = DataPath + "Devices\\";
      string file = path + cr.common_name + ".Device";

      if (!Directory.Exists(path)) Directory.CreateDirectory(path);

      StreamWriter fs = new StreamWriter(file);
      s.Serialize(fs, cr);
      fs.Close();
      fs.Dispose();
      return true;
    }
    /// <summary>
    /// With OverwriteWarning, asks before replacing a same-named file only when that file holds a
    /// different controller ID, so saving the same controller again overwrites silently. Returns
    /// false only when the user declines.
    /// </summary>
    public bool SaveDevice(Controller cr, bool OverwriteWarning)
    {
      XmlSerializer s = new XmlSerializer(typeof(Controller));
      string path = DataPath + "Devices\\";
      string file = path + cr.common_name + ".Device";

      if (!Directory.Exists(path)) Directory.CreateDirectory(path);

      Controller tmp_d;
      if (OverwriteWarning)
      {
        // if device name exists
        if (File.Exists(file))
        {
          // If the existing file cannot be read, ReadDevice shows an error and returns a new
          // Controller, whose ID is then what gets compared.
          tmp_d = ReadDevice(file);
          if (tmp_d.ID != cr.ID)
          {
            if (MessageBox.Show("A device with this name already exists.  Overwrite?", "Overwrite Device",
              MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
              return false;
            }
          }
        }
      }
      StreamWriter fs = new StreamWriter(file);
      s.Serialize(fs, cr);
      fs.Close();
      fs.Dispose();

      return true;
    }
    /// <summary>
    /// Returns false if the user declines the overwrite or the old file was already gone; in the
    /// latter case the new file is still written. Saved under its old name (in any case), the file is kept.
    /// </summary>
    public bool SaveDeviceAs(Controller cr, string OldDeviceName)
    {
      /* 1. Save contents under the new device name
       * 2. Delete old file; report failure if it does not exist */
      bool final_status = SaveDevice(cr, true);
      string OldFileName = DataPath + "Devices\\" + OldDeviceName + ".Device";

      if (final_status)
      {
        if (File.Exists(OldFileName))
        {
          // The comparison ignores case because a name differing only in case names the same
          // Windows file, which was just written.
          if (!string.Equals(OldDeviceName, cr.common_name, StringComparison.OrdinalIgnoreCase)) File.Delete(OldFileName);
        }
        else
        {
          final_status = false;
        }
      }

      return final_status;
    }
    #endregion

    #region Recipe Management
    /// <summary>
    /// Deserializes every file in Recipes as a RecipeGroup named by its file name up to the first
    /// dot, with the same backup-or-default fallback as ReadDevices. One unreadable file stops the
    /// loop after a message: groups read before it are kept and later files are skipped.
    /// </summary>
    public RecipeGroupData ReadRecipeData()
    {
      RecipeGroupData rgd = new RecipeGroupData();
      RecipeGroup rg = new RecipeGroup();

      bool load_from_backup = false;

      string dir = Path.Combine(DataPath, "Recipes");

      string filename = "";

      Cursor.Current = Cursors.WaitCursor;

      if (!Directory.Exists(dir))
      {
        for (int i = 100; i > -1; i--)
        {
          if (Directory.Exists(DataPath + "Recipes." + i.ToString("00#")))
          {
            if (MessageBox.Show("Standard device directory does not exist.  Load from most recent backup?", "Load backup", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              dir = DataPath + "Recipes." + i.ToString("00#");
              load_from_backup = true;
              break;
            }
            else
            {
              return LoadDefaultRecipeData();
            }
          }
        }
        if (!load_from_backup) return LoadDefaultRecipeData();
      }

      try
      {
        string[] files = Directory.GetFiles(dir);

        // XML de-serializing code
        XmlSerializer s = new XmlSerializer(typeof(RecipeGroup));
        System.IO.FileStream fs;

        for (int i = 0; i <= files.GetUpperBound(0); i++)
        {
          filename = files[i];

          fs = new FileStream(files[i], FileMode.Open);
          rg = new RecipeGroup();
          rg = (RecipeGroup)s.Deserialize(fs);
          string file_name = ExtractFilename(files[i]);
          rg.name = file_name.Substring(0, file_name.IndexOf('.'));
          fs.Close();
          fs.Dispose();
          rgd.groups.Add(rg);

        }

      }
      catch
      {
        MessageBox.Show("Error reading group " + filename);
      }

      Cursor.Current = Cursors.Default;

      return rgd;
    }
    /// <summary>
    /// One default group of 300 blank recipes.
    /// </summary>
    private RecipeGroupData LoadDefaultRecipeData()
    {
      RecipeGroupData rgd = new RecipeGroupData();
      RecipeGroup rg = new RecipeGroup();
      RawRecipe fr = new RawRecipe();
      BrasaTec.Recipe.Interface ri = new BrasaTec.Recipe.Interface();

      // Fills every step of the new recipe with a no-op; InsertNoop numbers steps from 1.
      for (int i = 0; i < ri.GetStepCount(); i++)
      {
        ri.InsertNoop(i + 1);
      }

      fr.last_edited = DateTime.Now;
      fr.last_editor = "";
      fr.recipe_description = "";
      fr.revision = 0;
      fr.recipe = ri.GetRecipe();
      for (int i = 0; i < ri.GetStepCount(); i++)
      {
        fr.step_description.Add("");
      }



      rg.model = 9200;
      rg.name = "PCGroup";

      rg.recipes = new List<RawRecipe>();

      for (int i = 0; i < 300; i++)
      {
        // Each recipe gets its own copies of the step and description lists, so editing one recipe
        // leaves the others unchanged; revision, editor and description are not copied from the
        // template.
        rg.recipes.Add(new RawRecipe { last_edited = fr.last_edited, recipe = new List<short>(fr.recipe),
          step_description = new List<string>(fr.step_description) });
      }

      rg.spp_type = SPPType.thermal;

      rgd.groups.Add(rg);

      return rgd;
    }
    /// <summary>
    /// True when steps is at least RequiredSteps(model): model 9205 needs 24, so 20 steps gives
    /// false, while an unlisted model needs only 12.
    /// </summary>
    private bool EnoughSteps(int steps, int model)
    {
      if (RequiredSteps(model) > steps)
      {
        return false;
      }
      return true;
    }
    private int RequiredSteps(int model)
    {
      switch (model)
      {
        case 9130:
        case 9205:
        case 9210:
        case 9220:
          return 24;

        default:
          return 12;
      }
    }
    /// <summary>
    /// Same order as SaveDevices: the Recipes folder is renamed to a backup, each group is written
    /// as &lt;name&gt;.Group into a fresh folder, and the backup is removed only after every write
    /// succeeds.
    /// </summary>
    public void WriteRecipeData(RecipeGroupData rgd)
    {
      string path = DataPath + "Recipes";

      int iter1 = PreserveFolder(path);
      Directory.CreateDirectory(path);

      // XML serializing code
      XmlSerializer s = new XmlSerializer(typeof(RecipeGroup));

      foreach (RecipeGroup rg in rgd.groups)
      {
        StreamWriter fs = new StreamWriter(path + "\\" + rg.name + ".Group");
        s.Serialize(fs, rg);
        fs.Close();
        fs.Dispose();
      }

      // delete backup files if new folder was created
      if (iter1 != -1)
      {
        RemoveDirectory(DataPath + "Recipes." + iter1.ToString("00#"));
      }
    }
    /// <summary>
    /// Pads rr in place, since t is the same object, and returns it; lists that are already long
    /// enough are never trimmed. Listed models get 100 recipe entries and 24 descriptions, others
    /// 52 and 12; model 9210 with 60 entries and 10 descriptions gains 40 zeros and 14 empty
    /// strings.
    /// </summary>
    public RawRecipe BufferRecipe(RawRecipe rr, int model)
    {
      RawRecipe t = rr;
      int recipe_steps = 52;
      int desc_steps = 12;

      switch (model)
      {
        case 9205:
        case 9210:
        case 9220:
        case 9130:
        case 9005:
        case 9215:
          recipe_steps = 100;
          desc_steps = 24;
          break;
      }

      if (t.recipe.Count < recipe_steps)
      {
        for (int i = t.recipe.Count; i < recipe_steps; i++)
        {
          t.recipe.Add(0);
        }
      }

      if (t.step_description.Count < desc_steps)
      {
        for (int i = t.step_description.Count; i < desc_steps; i++)
        {
          t.step_description.Add("");
        }
      }

      return t;
    }
    #endregion

    /// <summary>
    /// Runs only when the legacy reader reports an upgrade is needed: devices, the last selected
    /// controller, recipes and users are written in the new format against the current DataPath,
    /// and the old files are archived last, so they remain if a write throws. LastActiveController
    /// changes only in memory until SaveConfigurationData runs.
    /// </summary>
    public void MajorRevisionUpgrade(string rev)
    {
      Legacy.FileData old = new Legacy.FileData();

      if (old.NeedsUpgrade())
      {
        this.SaveDevices(old.ReadBrasaTecProgrammer());
        this.LastActiveController = old.LastSelected;
        this.WriteRecipeData(old.ReadBrasaTecRecipe());
        this.WriteUserData(old.ReadBrasaTecSecurity());

        old.ArchiveFiles();
      }
    }
  }

  #region SETTINGS DATA XML
  /// <summary>
  /// Serialized form of the settings; the field initializers are the values used when no file
  /// exists or a read fails. Only the Location and FormSize setters check their input.
  /// </summary>
  public class SettingsDataXml
  {
    Point location = new Point(0, 0);
    Size size = new Size(747, 610);
    /// <summary>
    /// Ends with a separator because the folder paths are appended to it directly.
    /// </summary>
    string dataPath = Application.StartupPath + "\\";
    FileData.StorageTypes storage = FileData.StorageTypes.file;
    string database = "";
    string recipeLogoPath = "";

    int dataSplitterDistance = 100;
    int dataTopSplitterDistance = 100;
    int dataBottomSplitterDistance = 100;
    int lastActiveController = 0;

    int acceleration = 121;
    int disconnectCount = 0;
    bool alphabeticOpcode = false;


    public Point Location
    {
      get { return location; }
      set
      {
        // On a working area 1920 wide, an X of 2000 or -5 becomes 0 while 800 is kept; Y is
        // checked against the height the same way.
        if ((value.X >= 0) && (value.X < Screen.PrimaryScreen.WorkingArea.Width))
          location.X = value.X;
        else
          location.X = 0;

        if ((value.Y >= 0) && (value.Y < Screen.PrimaryScreen.WorkingArea.Height))
          location.Y = value.Y;
        else
          location.Y = 0;
      }
    }
    public Size FormSize
    {
      get { return size; }
      set { 
        // A width or height of 10 or less is ignored and the previous value kept, so the 747 by
        // 610 default survives a bad value.
        if(value.Width > 10)
        size.Width = value.Width;

        if(value.Height > 10)
        size.Height=value.Height; 
      }
    }
    public string DataPath
    {
      get { return dataPath; }
      set { dataPath = value; }
    }
    public FileData.StorageTypes StorageType
    {
      get { return storage; }
      set { storage = value; }
    }
    public string Database
    {
      get { return database; }
      set { database = value; }
    }
    public string RecipeLogo
    {
      get { return recipeLogoPath; }
      set { recipeLogoPath = value; }
    }
    public int DataSplitterDistance
    {
      get { return dataSplitterDistance; }
      set { dataSplitterDistance = value; }
    }
    public int DataTopSplitterDistance
    {
      get { return dataTopSplitterDistance; }
      set { dataTopSplitterDistance = value; }
    }
    public int DataBottomSplitterDistance
    {
      get { return dataBottomSplitterDistance; }
      set { dataBottomSplitterDistance = value; }
    }
    public int LastActiveController
    {
      get { return lastActiveController; }
      set { lastActiveController = value; }
    }
    public int Speed
    {
      get { return acceleration; }
      set { acceleration = value; }
    }
    public int DisconnectCount
    {
      get { return disconnectCount; }
      set { disconnectCount = value; }
    }
    public bool AlphabeticOpcode
    {
      get { return alphabeticOpcode; }
      set { alphabeticOpcode = value; }
    }
    /*
     * Address and port of the UDP device search (Elmer). Defaults to this machine.
     * */
    public string UdpSearchAddress { get; set; } = "127.0.0.1";
    public int UdpSearchPort { get; set; } = 30718;

  }
  #endregion
}
