using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Configurator;

namespace Tests.Configurator
{
    // What the Configurator tests share: reaching into a dialog the program shows, and a controller
    // made Global.I's active device for the length of a test.
    static class Ui
    {
        // A control of a form, by the name of its private field.
        public static T Ctl<T>(Form f, string name) { return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); }

        // The modal dialog shown now, or null.
        public static Form ModalForm() { return Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Modal); }

        // Connects the active controller and edits a menu item as the main form does, as administrator,
        // with answer on Application.Idle meanwhile to work the dialogs that the edit opens.
        public static void EditMenuItem(string menu, string sub, int idx, EventHandler answer)
        {
            Global.I.DC.Pollmap.Clear();
            Global.I.Connect();
            Application.Idle += answer;
            try { Global.I.EditMenuItem(menu, sub, idx, LoginLevel.administrator); }
            finally { Application.Idle -= answer; }
        }

        // Runs open, handing the first modal dialog it shows to answer.
        public static T Answering<T>(Action<Form> answer, Func<T> open)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Form f = ModalForm();
                if (f == null) return;
                Application.Idle -= idle;
                answer(f);
            };
            Application.Idle += idle;
            try { return open(); }
            finally { Application.Idle -= idle; }
        }
    }

    // Adds c to Global.I's controllers as the active device; Dispose disconnects and takes it out again.
    sealed class ActiveController : IDisposable
    {
        readonly Controller _c;

        public ActiveController(Controller c)
        {
            _c = c;
            Global.I.CD.controllers.Add(c);
            Global.I.ActiveDeviceIdx = Global.I.CD.controllers.Count - 1;
        }

        public void Dispose()
        {
            Global.I.Disconnect();
            Global.I.CD.controllers.Remove(_c);
        }
    }
}
