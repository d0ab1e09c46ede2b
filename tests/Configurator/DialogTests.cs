using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BriveNix.BrasaTecRecipe;
using Configurator;
using Configurator.Editing_Forms;
using Configurator.FileSettings;
using Xunit;

namespace Tests.Configurator
{
    // Logging in against the users file, adding a controller in the settings and saving a recipe
    // into the default offline group, as the program opens them (run under Xvfb).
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

        // Save / Distribute with no Recipes folder yet: recipe 7 saved into the default group
        // "PCGroup" leaves its recipe 2 blank.
        [Fact]
        public void SaveIntoDefaultGroupLeavesOtherRecipesBlank()
        {
            Global.UD = Global.FD.ReadUserData();
            frmDistributeRecipes f = new frmDistributeRecipes(new StepRecipe(9200), 7, Global.FD.ReadRecipeData(), new List<string>(), "carburize");
            f.Show();
            Click(f, "chkClearAll_Click");
            DataGridView rows = Ui.Ctl<DataGridView>(f, "dgData");
            rows.Rows[rows.Rows.Count - 1].Cells[0].Value = true;   // the group comes after the devices
            f.GetType().GetMethod("SaveRecipe", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
            f.Close();

            RecipeGroup g = Global.FD.ReadRecipeData().groups.Single();
            Assert.Equal("carburize", g.recipes[6].recipe_description);
            Assert.Equal("", g.recipes[1].recipe_description);
        }
    }
}
