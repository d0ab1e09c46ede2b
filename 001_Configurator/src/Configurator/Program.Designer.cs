using System;
using Microsoft.VisualBasic.ApplicationServices;

namespace Configurator
{
    internal class Program {

        [STAThread]
        private static void Main(string[] args) {
            App app = new App();
            app.Run(args);
        }
        
        /// <summary>
        /// Represents the application itself.
        /// </summary>
        private class App : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase {
            
            public App() {
                this.IsSingleInstance = true;
                this.EnableVisualStyles = true;
                this.ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
                this.StartupNextInstance += new Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventHandler(this.SIApp_StartupNextInstance);
            }
            
            protected override void OnCreateMainForm() {
                string t = "";
                for (int i = 0; i < base.CommandLineArgs.Count; i++) {
                    if (base.CommandLineArgs[i].Length < 3)
                        continue;
                    string y = base.CommandLineArgs[i].Substring(0, 3).ToUpper();
                    if (((string)y) == "/D:") {
                        t = base.CommandLineArgs[i].Remove(0, 3);
                    }
                }
                this.MainForm = new frmConfigurator(t);
                ((frmConfigurator)(this.MainForm)).Args = new System.String[base.CommandLineArgs.Count];
                base.CommandLineArgs.CopyTo(((frmConfigurator)(this.MainForm)).Args, 0);
            }

            #region Project Installer Code
            protected void SIApp_StartupNextInstance(Object sender, StartupNextInstanceEventArgs eventArgs) {
                string[] vParams = new string[eventArgs.CommandLine.Count];
                eventArgs.CommandLine.CopyTo(vParams, 0);
                MainForm.Invoke(new frmConfigurator.ProcessParametersDelegate(((frmConfigurator)(this.MainForm)).ProcessParameters), new object[] { MainForm, vParams });
            }
            #endregion Project Installer Code
        }
    }

}
