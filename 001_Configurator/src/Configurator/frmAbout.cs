/*
 * Fills the About box with the product version, the data path from the settings passed in, a
 * derived initialization folder and revision notes read from an embedded text resource.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Deployment.Application;
using Configurator.FileSettings;

namespace Configurator
{
    public partial class frmAbout : Form
    {
        public frmAbout(ref Configurator.FileSettings.FileData FD)
        {
            this.fd = FD;
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            // A network-deployed install shows its deployment version. Otherwise the assembly's
            // product version is shown.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                lblProduct.Text = "BrasaTec Configurator version " + ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            }
            else
            {
                lblProduct.Text = "BrasaTec Configurator version " + Application.ProductVersion;
            }
            
            lblDatapath.Text = "Datapath = " + fd.DataPath;

            lblIniPath.Text = "Initialization path:";

            string s = Application.LocalUserAppDataPath;

            // LocalUserAppDataPath ends in a version folder; taking its parent folder drops
            // it, so a fixed folder name and the product name can be appended instead.
            s = System.IO.Path.GetDirectoryName(s);
            txtInitializationPath.Text = System.IO.Path.Combine(System.IO.Path.Combine(s, "2.0.0.1"), Application.ProductName);


            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Configurator.Resources.RevisionNotes.txt");

            // If the resource is not embedded, the stream is null and the notes box stays empty.
            if (stream != null)
            {
                StreamReader sr = new StreamReader(stream);
                txtRevisionNotes.Text = sr.ReadToEnd();
                sr.Close();
                stream.Close();
            }
        }

        /// <summary>
        /// Holds the settings given to the constructor. Only DataPath is read from it here.
        /// </summary>
        Configurator.FileSettings.FileData fd;
    }
}
