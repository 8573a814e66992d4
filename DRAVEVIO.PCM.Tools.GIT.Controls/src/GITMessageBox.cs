namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// GIT message box is a wraper class of the message box provided dotnet
    /// </summary>
    public class GITMessageBox
    {
        /// <summary>
        /// Initializes a new instance of GITMessageBox class
        /// </summary>
        private GITMessageBox()
        {
        }

        /// <summary>
        /// Shows GIT's message box
        /// </summary>
        /// <param name="message">Message to be shown</param>
        /// <param name="caption">Caption of the message box</param>
        /// <param name="button">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <returns>Returns the result of user's choice</returns>
        public static DialogResult Show(string message, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            // All message boxes in the tool go through this one point, so shared changes to
            // dialogs can be made here.
            return MessageBox.Show(message, caption, button, icon);
        }
    }
}
