using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Provides the instance of the windows help provider class
    /// </summary>
    public class GITHelpProvider
    {
        /// <summary>
        /// selectedNSO is kept for the instance, but the members shown never read it.
        /// </summary>
        private DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject selectedNSO;
        private HelpProvider helpPro;
        private GITHelpProvider()
        {

        }

        /// <summary>
        /// This table keeps one provider per navigator structure object, so each device has its own
        /// HelpProvider and help file.
        /// </summary>
        static System.Collections.Hashtable helpProviders = new System.Collections.Hashtable();


        /// <summary>
        /// Returns the global instance of the help provider
        /// for the given selected navigator structure object.
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>
        public static GITHelpProvider GetGITHelpProvider(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            // Repeated calls with the same nso share one HelpProvider. A null nso makes
            // Hashtable.Contains throw.
            if (helpProviders.Contains(nso))
                return (GITHelpProvider)helpProviders[nso];
            GITHelpProvider g = new GITHelpProvider();
            helpProviders.Add(nso, g);
            g.selectedNSO = nso;
            // The HelpProvider is created once per entry. Set CHMHelpFileName on it before
            // SetHelpParameters so the keyword resolves against that file.
            g.helpPro = new HelpProvider();
            return g;
        }


        /// <summary>
        /// Removes/Releases the global instance of the help provider
        /// for the given selected navigator structure object.
        /// </summary>
        /// <param name="selectedNSO"></param>
        public static void RemoveGITHelpProvider(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject selectedNSO)
        {
            // A null nso, or one with no entry, is ignored. A later Get call for the same nso
            // creates a fresh provider with no settings.
            if (selectedNSO != null)
            {
                if (helpProviders.Contains(selectedNSO))
                {
                    helpProviders.Remove(selectedNSO);
                }
            }
        }


        /// <summary>
        /// set property for help.
        /// </summary>
        public string CHMHelpFileName
        {
            // This property is write-only and sets the help file that every control registered on
            // this provider uses.
            set { helpPro.HelpNamespace = value; }
        }

        /// <summary>
        /// Set help parameters for the help provider
        /// </summary>
        /// <param name="ctrl">The visible control on the control panel
        /// for which the help parameters are set</param>
        /// <param name="htmlHelpKeyword">The keyword used to search
        /// the required html help topic</param>
        /// <param name="navigatorType">The Help File Navigator type to
        /// be used for locating the help content.</param>
        /// <param name="showHelpFlag">The flag which indicates whether
        /// the help content file needs to be shown or not.</param>
        public void SetHelpParameters(Control ctrl, string htmlHelpKeyword,
            HelpNavigator navigatorType, bool showHelpFlag)
        {
            // All three settings are stored against ctrl on the same provider, so calling this
            // again for the same control overwrites them.
            helpPro.SetHelpKeyword(ctrl, htmlHelpKeyword);
            helpPro.SetHelpNavigator(ctrl, navigatorType);
            helpPro.SetShowHelp(ctrl, showHelpFlag);
        }
    }
}
