/*
 * Holds user accounts in two shapes: UserData, a plain list built while reading the legacy INI
 * file, and XmlUserData with XmlUser, the serialized form. XmlUser keeps name, level and password
 * only in encrypted form; the lowercase properties decrypt on read and encrypt on write and are
 * skipped by the serializer, while the capitalized properties expose the stored encrypted text
 * that goes into the XML.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec;

namespace Configurator.FileSettings
{
  public class UserData
  {
    public LoginLevel recipe_security;
    public List<User> users = new List<User>();
    public UserData()
    {
    }
  }

  public class XmlUserData
  {
    LoginLevel _recipe_security;
    public string version { get; set; }
    public List<XmlUser> users { get; set; }
    public LoginLevel recipe_security
    {
      get { return _recipe_security; }
      set { _recipe_security = value; }
    }
    /// <summary>
    /// A new list starts with no users, NLI recipe security and the running product version.
    /// </summary>
    public XmlUserData()
    {
      version = Application.ProductVersion;
      users = new List<XmlUser>();
      recipe_security = LoginLevel.NLI;
    }
  }

  public class XmlUser
  {
    // new encryption  
    Configurator.Security.PrivateKey _pk = new Configurator.Security.PrivateKey();
    string _pkey_seed = "PKEY_SEED_PLACEHOLDER";


    /// <summary>
    /// Field initializers run first, so _pk exists here; the setters then replace the plain initial
    /// values with encrypted ones.
    /// </summary>
    public XmlUser()
    {
      _pk.Decrypt(_pkey_seed, "1");

      name = "Configurator User";
      password = "";
      level = LoginLevel.NLI.ToString();
    }

    string _name = "Configurator User";
    string _password = "";
    string _level = LoginLevel.NLI.ToString();

    [System.Xml.Serialization.XmlIgnore]
    public string name
    {
      get { return _pk.Decrypt(_name, "2"); }
      set { _name = _pk.Encrypt(value, "2"); }
    }
    [System.Xml.Serialization.XmlIgnore]
    public string level
    {
      get { return _pk.Decrypt(_level, "2"); }
      set { _level = _pk.Encrypt(value, "2"); }
    }
    [System.Xml.Serialization.XmlIgnore]
    public string password
    {
      get { return _pk.Decrypt(_password, "2"); }
      set { _password = _pk.Encrypt(value, "2"); }
    }

    /// <summary>
    /// The serializer reads and writes the fields through these properties, so values in the file
    /// are the encrypted text.
    /// </summary>
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    public string Level
    {
      get { return _level; }
      set { _level = value; }
    }
    public string Password
    {
      get { return _password; }
      set { _password = value; }
    }
  }
}
