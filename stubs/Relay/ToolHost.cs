// Stands in for the host application's tool host: it loads the simulated IED (Relay/), hands a tool
// the IED's navigator object (Initialize) and calls Exit when the tool's window closes, keeping the
// window open when Exit throws the closing-cancelled exception.
using System;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMException;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    public static class ToolHost
    {
        /// <summary>Builds the simulated IED from a data file: null means the first command-line
        /// argument if any, else relay.xml beside this program.</summary>
        public static IPCMNavigatorStructureObject LoadIed(string dataFile)
        {
            if (dataFile == null)
            {
                string[] arguments = Environment.GetCommandLineArgs();
                dataFile = arguments.Length > 1 ? arguments[1] : Path.Combine(Path.GetDirectoryName(typeof(ToolHost).Assembly.Location), "relay.xml");
            }
            return new Relay(Path.GetFullPath(dataFile)).Ied;
        }

        public static T Attach<T>(T tool, string dataFile = null) where T : Form, IPCMTool
        {
            IPCMNavigatorStructureObject nso = LoadIed(dataFile);
            nso.Kernel.Navigator.ActiveTool = tool;
            tool.Initialize(nso);
            tool.FormClosing += (sender, e) =>
            {
                try
                {
                    tool.Exit();
                }
                catch (PCMToolClosingCancelledByUserException)
                {
                    e.Cancel = true;
                }
            };
            return tool;
        }
    }
}
