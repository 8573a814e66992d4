using System.Windows.Forms;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    /// <summary>
    ///  Defines the constants that specify which buttons to be displayed in the 
    ///     message box.
    /// </summary>
    /// 
    public enum HelpMessageBoxButtons : int
    {
        /// <summary>
        /// The numeric values are fixed explicitly, so reordering the members does not change
        /// stored or compared values.
        /// </summary>
        OK = 0,
        Help = 1,
        Cancel = 2,
        OKHelp = 3,
        OKCancel = 4,
        OKHelpCancel = 5,
        YesNoWithHelp = 6
    }


    /// <summary>
    /// Defines constants indicating which Button was clicked by the user.
    /// </summary>
    public enum HelpMessageBoxResult : int
    {
        /// <summary>
        /// These numbers match the single-button members of HelpMessageBoxButtons, where OK is 0,
        /// Help is 1 and Cancel is 2.
        /// </summary>
        OK = 0,
        Help = 1,
        Cancel = 2,
        Yes = 3,
        No = 4
    }


    /// <summary>
    /// Defines the icon type to be displayed in the message box
    /// </summary>
    public enum HelpMessageBoxIcon : int
    {
        Information = 0,
        Error = 1,
        Exclamation = 2,
        Warning = 3,
        Question = 4
    }
}
