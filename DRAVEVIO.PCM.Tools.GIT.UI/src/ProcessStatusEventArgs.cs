/*
 * Event data that holds a single process status, fixed by the constructor and read back through a
 * property without a setter, so handlers cannot change what they receive.
 */
#region Namespace
using System;
#endregion

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal class ProcessStatusEventArgs : EventArgs
    {
        #region Member Variables

        private Enumerations.ProcessStatus status;

        #endregion

        #region Constructor

        internal ProcessStatusEventArgs(Enumerations.ProcessStatus status)
        {
            this.status = status;
        }
        #endregion

        #region Properties

        internal Enumerations.ProcessStatus Status
        {
            get
            {
                return status;
            }
        }

        #endregion
    }
}
