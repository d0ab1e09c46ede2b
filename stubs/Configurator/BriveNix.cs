// Stand-ins for two classes of the outside BriveNix library that the main form uses at start-up, written for this
// project from its callers: Framework lists the installed .NET runtime folders by version, ShareCollection maps a
// local path onto the network share that holds it. This machine shares no folders, so a path stays as it is.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace BriveNix
{
    public class Framework
    {
        // The runtime folders beside the one this program runs on, keyed by their version (e.g. 2.0, 4.0, 4.5).
        public Dictionary<decimal, string> Installed = new Dictionary<decimal, string>();

        public Framework()
        {
            string runtime = RuntimeEnvironment.GetRuntimeDirectory().TrimEnd(Path.DirectorySeparatorChar);
            foreach (string dir in Directory.GetDirectories(Path.GetDirectoryName(runtime)))
            {
                decimal version;
                string name = Path.GetFileName(dir).TrimStart('v').Replace("-api", "");
                if (decimal.TryParse(name, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out version))
                    Installed[version] = dir;
            }
        }
    }
}

namespace BriveNix.IO
{
    public class ShareCollection : List<string>
    {
        public static string PathToUnc(string path)
        {
            return path;
        }
    }
}
