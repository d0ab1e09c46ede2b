using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Configurator;
using Configurator.FileSettings;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The main form as Program starts it, on settings whose DataPath holds one device file for the
    // stand-in instrument: the controller comes into the selector, and File > Connect polls its registers.
    public class StartupTests
    {
        [Fact]
        public void MainFormLoadsDeviceAndConnectPollsIt()
        {
            WithMainForm((form, port) =>
            {
                ToolStrip bar = (ToolStrip)form.Controls.Find("toolStrip1", true)[0];
                Assert.Equal("Stand-in", ((ToolStripComboBox)bar.Items["Selector"]).SelectedItem);
                Connect(form);
                Assert.Equal(9200, Global.I.ActiveDevice.data[900]);
                Assert.Equal(123, Global.I.ActiveDevice.data[100]);
            });
        }

        // Options > Settings, the connected controller renamed, OK: its registers go on being polled.
        [Fact]
        public void RenamedControllerKeepsPolling()
        {
            WithMainForm((form, port) =>
            {
                Connect(form);
                Ui.Answering(f =>
                {
                    Ui.Ctl<TextBox>(f, "txtName").Text = "Stand-in 2";
                    Ui.Ctl<Button>(f, "cmdOK").PerformClick();
                }, () => form.GetType().GetMethod("Settings_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty }));
                Assert.Equal("Stand-in 2", Global.I.ActiveDevice.common_name);

                new ModbusTCPMaster().WriteRegisters(1, 100, new List<short> { 456 }, "127.0.0.1", port);
                Stopwatch sw = Stopwatch.StartNew();
                while (Global.I.ActiveDevice.data[100] != 456 && sw.ElapsedMilliseconds < 10000)
                    Application.DoEvents();
                Assert.Equal(456, Global.I.ActiveDevice.data[100]);
            });
        }

        // Started on a saved size and saved splitter distances, the form scales to that size and the
        // splitters then hold the saved distances, so that closing saves them unchanged.
        [Fact]
        public void SplittersKeepTheSavedDistances()
        {
            SettingsDataXml xml = new SettingsDataXml { FormSize = new Size(1000, 760), DataSplitterDistance = 143, DataTopSplitterDistance = 66, DataBottomSplitterDistance = 141 };
            WithMainForm((form, port) =>
            {
                Application.DoEvents();
                Assert.Equal(new[] { 143, 66, 141 }, new[] { "splitOuter", "splitInnerTop", "splitInnerBottom" }.Select(n => Ui.Ctl<SplitContainer>(form, n).SplitterDistance));
            }, xml);
        }

        // File > Connect, then waits for the polled blocks of 900 and 100.
        static void Connect(frmConfigurator form)
        {
            MenuStrip menu = (MenuStrip)form.Controls.Find("menuStrip1", true)[0];
            ((ToolStripMenuItem)menu.Items["fileToolStripMenuItem"]).DropDownItems["closeToolStripMenuItem"].PerformClick();
            Stopwatch sw = Stopwatch.StartNew();
            while ((Global.I.ActiveDevice.data[900] != 9200 || Global.I.ActiveDevice.data[100] != 123) && sw.ElapsedMilliseconds < 10000)
                Application.DoEvents();
        }

        // Shows the main form on settings xml (or new ones) whose DataPath holds the device "Stand-in" for a
        // stand-in 9200 (100 = 123) on a free port, runs job, and puts the settings file back.
        static void WithMainForm(Action<frmConfigurator, int> job, SettingsDataXml xml = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "StartupTests." + Guid.NewGuid().ToString("N"));
            // The settings file where FileData looks for it (tests/run points XDG_DATA_HOME at a temp folder).
            string settings = Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), "2.0.0.1", "Configurator.xml");
            string saved = File.Exists(settings) ? File.ReadAllText(settings) : null;
            int port = ChildProcess.FreePort();
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(settings));
                using (StreamWriter w = new StreamWriter(settings))   // FileData names it after the program
                {
                    xml = xml ?? new SettingsDataXml();
                    xml.DataPath = dir + "/";
                    new XmlSerializer(typeof(SettingsDataXml)).Serialize(w, xml);
                }
                Directory.CreateDirectory(Path.Combine(dir, "Devices"));
                Controller c = new Controller(9200) { ip = "127.0.0.1", ethernetPort = port };
                c.SetOperatorMenu(Global.I.GetDefaultMenu(LoginLevel.NLI, 9200));
                using (StreamWriter w = new StreamWriter(Path.Combine(dir, "Devices", "Stand-in.Device")))
                    new XmlSerializer(typeof(Controller)).Serialize(w, c);

                Global.I.PollmapInitialized = false;   // as at the program's start; other tests' pages set it
                using (ChildProcess.Instrument("--model 9200 --tcp " + port + " 100=123"))
                using (frmConfigurator form = new frmConfigurator(""))
                {
                    form.Show();
                    job(form, port);
                    Global.I.Disconnect();
                }
            }
            finally
            {
                if (saved != null) File.WriteAllText(settings, saved); else File.Delete(settings);
                Directory.Delete(dir, true);
            }
        }
    }
}
