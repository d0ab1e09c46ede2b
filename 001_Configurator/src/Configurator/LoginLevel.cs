using System.Windows.Forms;
using BriveNix;
using JalriTec;
namespace Configurator
{
  // Access LVL Login levels...Now an enum.
  public enum LoginLevel { NLI, field, service, manufacturing, supervisor, administrator, uberuser, local=-1 };

}
