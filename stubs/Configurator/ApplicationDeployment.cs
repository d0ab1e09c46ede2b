// Stand-in for System.Deployment.Application.ApplicationDeployment (ClickOnce), which Mono lacks: this program is
// never network deployed here, so the About box shows the assembly's version.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed { get { return false; } }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("Application identity is not set."); }
        }

        public Version CurrentVersion { get { return null; } }
    }
}
