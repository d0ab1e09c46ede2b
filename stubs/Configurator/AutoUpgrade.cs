// Stand-in for the outside devX.AutoUpgrade updater (Help > Check for Updates), written for this project from its
// caller: no update server is reached from here, so it never finds an update to install.
namespace devX
{
    public class AutoUpgrade
    {
        public string ManifestUrl { get; private set; }

        public static AutoUpgrade Create(string manifestUrl)
        {
            return new AutoUpgrade { ManifestUrl = manifestUrl };
        }

        public bool IsUpgradeAvailable(bool install)
        {
            return false;
        }
    }
}
