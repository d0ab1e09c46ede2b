using System;
using System.Windows.Forms;

namespace Configurator
{
    /// <summary>
    /// Checks a name and password against the users in Global.UD. A match closes with OK and leaves
    /// the user's level and index in _new_login and _new_login_idx; a mismatch closes with Retry.
    /// </summary>
    public partial class frmLogin : Form
    {
        public LoginLevel _new_login = LoginLevel.NLI;
        public int _new_login_idx = 0;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            if (Global.UD == null)
                return;
            for (int i = 0; i < Global.UD.users.Count; i++)
            {
                FileSettings.XmlUser u = Global.UD.users[i];
                if (u.name == txtName.Text.Trim() && u.password == txtPassword.Text)
                {
                    // Levels are stored as the enum name or as its number ("4" is supervisor).
                    try
                    {
                        _new_login = (LoginLevel)Enum.Parse(typeof(LoginLevel), u.level, true);
                    }
                    catch (ArgumentException)
                    {
                        return;
                    }
                    _new_login_idx = i;
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
        }
    }
}
