using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Configurator;
using Configurator.FileSettings;
using Xunit;

namespace Tests.Configurator
{
    // Logging in against the users file and adding a controller in the settings, as the main form
    // opens them (run under Xvfb).
    public class DialogTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "DialogTests." + Guid.NewGuid().ToString("N"));

        public DialogTests()
        {
            Directory.CreateDirectory(_dir);
            Global.FD = new FileData();
            Global.FD.DataPath = _dir + Path.DirectorySeparatorChar;
        }

        public void Dispose() { Directory.Delete(_dir, true); }

        private static void Click(Form f, string handler) { f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty }); }

        [Fact]
        public void LoginChecksNameAndPassword()
        {
            Global.UD = Global.FD.ReadUserData();   // no Users folder: the built-in accounts
            frmLogin f = new frmLogin();
            Ui.Ctl<TextBox>(f, "txtName").Text = "Supervisor";
            Ui.Ctl<TextBox>(f, "txtPassword").Text = "2";
            Click(f, "cmdOK_Click");
            Assert.Equal(DialogResult.Retry, f.DialogResult);
            Ui.Ctl<TextBox>(f, "txtPassword").Text = "1";
            Click(f, "cmdOK_Click");
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal(LoginLevel.supervisor, f._new_login);
            Assert.Equal("Supervisor", Global.UD.users[f._new_login_idx].name);
        }

        [Fact]
        public void SettingsAddsAndSavesController()
        {
            frmSettings f = new frmSettings(new frmConfigurator(""));
            f.Show();
            Click(f, "cmdAdd_Click");
            Ui.Ctl<TextBox>(f, "txtName").Text = "Furnace2";
            Ui.Ctl<ComboBox>(f, "cboType").SelectedItem = "9220";
            Ui.Ctl<TextBox>(f, "txtIP").Text = "127.0.0.1";
            Click(f, "cmdOK_Click");
            f.Close();

            Controller c = Global.FD.ReadDevices().controllers.Single(x => x.common_name == "Furnace2");
            Assert.Equal(9220, c.type);
            Assert.Equal("127.0.0.1", c.ip);
            Assert.NotEmpty(c.SupervisorMenu());
        }
    }
}
