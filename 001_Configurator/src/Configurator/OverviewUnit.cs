using System.Windows.Forms;

namespace Configurator
{
    /// <summary>
    /// One controller's frame on the overview screen.
    /// </summary>
    public class OverviewUnit : UserControl
    {
    }
}
