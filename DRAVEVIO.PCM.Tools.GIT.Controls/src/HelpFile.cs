namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    /// <summary>
    /// Class which contains property which gets or sets the chm help file
    /// </summary>
    public class HelpFile
    {
        /// <summary>
        /// Static, so a single help file name is shared by every control in the process. It stays
        /// null until someone sets it.
        /// </summary>
        private static string chmHelpFileName;

        /// <summary>
        /// Gets or sets the name of chm help file
        /// </summary>
        public static string ChmHelpFileName
        {
            get
            {
                return chmHelpFileName;
            }

            set
            {
                chmHelpFileName = value;
            }
        }
    }
}
