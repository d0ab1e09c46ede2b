using System.Windows.Forms;
using Configurator;
using Configurator.FileSettings;
using Configurator.Special_Tools;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The device search of frmUDPSelect: Scan sends to the search address and port of the settings
    // (here the stand-in instrument on 127.0.0.1) and lists each device that answers.
    public class UdpSearchTests
    {
        [Fact]
        public void ScanListsTheAnsweringDevice()
        {
            int port = ChildProcess.FreePort();
            using (ChildProcess.Instrument("--model 9220 --tcp " + ChildProcess.FreePort() + " --udp " + port))
            using (frmUDPSelect form = new frmUDPSelect())
            {
                Global.FD = new FileData();
                Global.FD.UdpSearchPort = port;
                form.Show();
                ((Button)form.Controls.Find("ScanButton", true)[0]).PerformClick();

                ListBox list = (ListBox)form.Controls.Find("RabbitListBox", true)[0];
                Assert.StartsWith("BrasaTec 9220 [127.0.0.1]", (string)Assert.Single(list.Items));
            }
        }
    }
}
