using System;
using System.Reflection;
using System.Windows.Forms;
using Configurator;
using Xunit;

namespace Tests.Configurator
{
    // A row clicked on a model's page opens its editor on the register the row shows, asked
    // through Interface as the main form asks (run under Xvfb; the editor is cancelled).
    public class ModelPagesTests
    {
        [Theory]
        [InlineData(9100, "10", "1", 1)]   // analog output 2, offset
        [InlineData(9215, "7", "1", 0)]    // PID loop 2, prop band
        [InlineData(9215, "30", "0", 3)]   // AI module 1, input 0 correction
        [InlineData(9215, "12", "0", 5)]   // zone assignment 1, temp offset
        [InlineData(9215, "35", "1", 2)]   // MGA furnace, auto cal
        [InlineData(9215, "35", "0", 15)]  // MGA endo, gas 1 units
        [InlineData(9200, "30", "-1", 40)] // aux input 40 offset
        [InlineData(9220, "27", "-1", 41)] // first aux input correction
        public void EditorOpensOnTheRegisterOfItsRow(short model, string menu, string sub, int row)
        {
            Controller c = new Controller(model) { common_name = "Pages " + model, ip = "127.0.0.1" };
            int opened = -1;
            EventHandler answer = (s, e) =>
            {
                Form f = Ui.ModalForm();
                if (f == null) return;
                FieldInfo reg = f.GetType().GetField(f is frmEditNumber ? "_idx" : "_o", BindingFlags.NonPublic | BindingFlags.Instance);
                opened = reg == null ? -2 : (int)reg.GetValue(f);
                f.Close();
            };
            using (new ActiveController(c))
            {
                Application.Idle += answer;
                try
                {
                    int shown = Global.I.GetMenuDetails(menu, sub == "-1" ? "0" : sub)[row].mb[0];
                    Global.I.EditMenuItem(menu, sub, row, LoginLevel.uberuser);
                    Assert.Equal(shown, opened);
                }
                finally
                {
                    Application.Idle -= answer;
                }
            }
        }
    }
}
