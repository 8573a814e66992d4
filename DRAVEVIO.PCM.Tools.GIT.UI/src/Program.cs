using System;
using System.Windows.Forms;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// This is the main entry call for the UI.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles have to be enabled before any control is created, which is why this
            // call comes before the form is constructed. Controls created earlier are drawn with
            // the classic theme.
            Application.EnableVisualStyles();
            // This must run before the first window is created, or Windows Forms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // The form is run as a standalone window, and Run blocks until it closes.
            Application.Run(ToolHost.Attach(new GITMainForm()));
        }

    }
}
