/*
 * Event data that carries an error message, which stays null until it is set.
 */
using System;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    class ErrorEventArgs : EventArgs
    {
        string errorMessage;
        internal string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
    }
}
