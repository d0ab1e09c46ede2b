using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.Instrument;
using Configurator.FileSettings;

namespace Configurator
{
    /// <summary>
    /// Edits the list of controllers: add, remove, and per controller its name, model, link
    /// (media, IP address and port, serial port, baud, address) and the menus shown at each login
    /// level. Works on a fresh copy read from disk; OK saves every controller with
    /// FileData.SaveDevices, Cancel drops the changes.
    /// </summary>
    public partial class frmSettings : Form
    {
        private static readonly short[] _models = { 8500, 9000, 9005, 9010, 9020, 9021, 9100, 9120, 9130, 9200, 9205, 9210, 9215, 9220 };
        private static readonly int[] _bauds = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        private ControllerData _cd;
        private int _selected = -1;
        private int _menu_level = 0;
        private bool _loading = false;

        public frmSettings(frmConfigurator parent)
        {
            InitializeComponent();
            Icon = parent.Icon;
            foreach (short m in _models)
                cboType.Items.Add(m.ToString());
            foreach (BrasaTec.Media m in Enum.GetValues(typeof(BrasaTec.Media)))
                cboMedia.Items.Add(m);
            foreach (int b in _bauds)
                cboBaud.Items.Add(b.ToString());
            cboMenuLevel.Items.AddRange(new object[] { "Operator", "Supervisor", "Administrator" });
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            _cd = Global.FD.ReadDevices();
            foreach (Controller c in _cd.controllers)
                lstControllers.Items.Add(c.common_name);
            cboMenuLevel.SelectedIndex = 0;
            if (lstControllers.Items.Count > 0)
            {
                int active = Global.I.ActiveDeviceIdx;
                lstControllers.SelectedIndex = (active > -1 && active < lstControllers.Items.Count) ? active : 0;
            }
            else
                ShowController();
        }

        private Controller Selected
        {
            get { return (_selected > -1 && _selected < _cd.controllers.Count) ? _cd.controllers[_selected] : null; }
        }

        private void ShowController()
        {
            Controller c = Selected;
            _loading = true;
            grpController.Enabled = c != null;
            if (c != null)
            {
                txtName.Text = c.common_name;
                cboType.SelectedIndex = Array.IndexOf(_models, c.type);
                cboMedia.SelectedItem = c.media;
                txtIP.Text = c.ip;
                nudEthernetPort.Value = Math.Max(nudEthernetPort.Minimum, Math.Min(nudEthernetPort.Maximum, c.ethernetPort));
                txtPort.Text = c.port;
                cboBaud.Text = c.baud.ToString();
                nudAddress.Value = Math.Max(nudAddress.Minimum, Math.Min(nudAddress.Maximum, c.address));
            }
            ShowMenu();
            _loading = false;
        }

        /// <summary>
        /// Copies the controls back into the selected controller.
        /// </summary>
        private void StoreController()
        {
            Controller c = Selected;
            if (c == null)
                return;
            StoreMenu();
            c.common_name = txtName.Text.Trim();
            if (cboType.SelectedIndex > -1)
                c.type = _models[cboType.SelectedIndex];
            if (cboMedia.SelectedItem != null)
                c.media = (BrasaTec.Media)cboMedia.SelectedItem;
            c.ip = txtIP.Text.Trim();
            c.ethernetPort = (int)nudEthernetPort.Value;
            c.port = txtPort.Text.Trim();
            int baud;
            if (int.TryParse(cboBaud.Text, out baud))
                c.baud = baud;
            c.address = (int)nudAddress.Value;
            bool was_loading = _loading;
            _loading = true;
            lstControllers.Items[_selected] = c.common_name;
            _loading = was_loading;
        }

        private List<int> LevelMenu(Controller c, int level)
        {
            switch (level)
            {
                case 1: return c.SupervisorMenu();
                case 2: return c.AdministratorMenu();
                default: return c.OperatorMenu();
            }
        }

        /// <summary>
        /// Lists the menu pages of the controller's model, checked where the selected login level
        /// shows them.
        /// </summary>
        private void ShowMenu()
        {
            bool was_loading = _loading;
            _loading = true;
            clbMenu.Items.Clear();
            Controller c = Selected;
            if (c != null)
            {
                List<int> menu = LevelMenu(c, _menu_level);
                foreach (DataPair dp in Global.I.GetMenuItems(c.type))
                    clbMenu.Items.Add(dp.name, menu.Contains(Convert.ToInt32(dp.value)));
            }
            _loading = was_loading;
        }

        private void StoreMenu()
        {
            Controller c = Selected;
            if (c == null || clbMenu.Items.Count == 0)
                return;
            List<int> menu = new List<int>();
            foreach (int i in clbMenu.CheckedIndices)
                menu.Add(i);
            switch (_menu_level)
            {
                case 1: c.SetSupervisorMenu(menu); break;
                case 2: c.SetAdministratorMenu(menu); break;
                default: c.SetOperatorMenu(menu); break;
            }
        }

        /// <summary>
        /// Gives the controller the model's default menu at every level.
        /// </summary>
        private void DefaultMenus(Controller c)
        {
            c.UpdateMenus(Global.I.GetDefaultMenu(LoginLevel.NLI, c.type),
                Global.I.GetDefaultMenu(LoginLevel.supervisor, c.type),
                Global.I.GetDefaultMenu(LoginLevel.administrator, c.type), false);
        }

        private void lstControllers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading || lstControllers.SelectedIndex == _selected)
                return;
            StoreController();
            _selected = lstControllers.SelectedIndex;
            ShowController();
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            StoreController();
            Controller c = new Controller();
            c.common_name = "Controller " + (_cd.controllers.Count + 1).ToString();
            DefaultMenus(c);
            _cd.AddController(c);
            lstControllers.Items.Add(c.common_name);
            lstControllers.SelectedIndex = lstControllers.Items.Count - 1;
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (Selected == null)
                return;
            int idx = _selected;
            _cd.controllers.RemoveAt(idx);
            _selected = -1;
            _loading = true;
            lstControllers.Items.RemoveAt(idx);
            _loading = false;
            if (lstControllers.Items.Count > 0)
                lstControllers.SelectedIndex = Math.Min(idx, lstControllers.Items.Count - 1);
            else
                ShowController();
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Menu entries are page numbers of the model, so a new model starts from its defaults.
            Controller c = Selected;
            if (_loading || c == null || cboType.SelectedIndex < 0 || c.type == _models[cboType.SelectedIndex])
                return;
            c.type = _models[cboType.SelectedIndex];
            DefaultMenus(c);
            ShowMenu();
        }

        private void cboMenuLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
                StoreMenu();
            _menu_level = Math.Max(0, cboMenuLevel.SelectedIndex);
            ShowMenu();
        }

        private void clbMenu_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!_loading && Selected != null)
                Selected.Custom = true;
        }

        private void cmdDefaultMenu_Click(object sender, EventArgs e)
        {
            if (Selected == null)
                return;
            DefaultMenus(Selected);
            ShowMenu();
        }

        private void cmdScan_Click(object sender, EventArgs e)
        {
            Special_Tools.frmUDPSelect f = new Special_Tools.frmUDPSelect();
            if (f.ShowDialog() == DialogResult.OK && f.SelectedRabbit().IPAddress.Length > 0)
            {
                txtIP.Text = f.SelectedRabbit().IPAddress;
                cboMedia.SelectedItem = BrasaTec.Media.Ethernet;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            StoreController();
            // The name is the device file name, so each must be given and used once.
            List<string> names = new List<string>();
            foreach (Controller c in _cd.controllers)
            {
                if (c.common_name.Length == 0 || names.Contains(c.common_name.ToUpper()))
                {
                    MessageBox.Show("Each controller needs its own name.", "Settings");
                    return;
                }
                names.Add(c.common_name.ToUpper());
            }
            Global.FD.SaveDevices(_cd);
            DialogResult = DialogResult.OK;
        }
    }
}
