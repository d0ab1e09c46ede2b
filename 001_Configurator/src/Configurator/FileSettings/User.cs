namespace Configurator.FileSettings
{
  /// <summary>
  /// A user read from the legacy INI user file, in plain text.
  /// </summary>
  public class User
  {
    public string name;
    public string password;
    public string level;
  }
}
