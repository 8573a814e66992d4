using System;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Provides the data for the IED Status Changed event.
    /// </summary>
    public sealed class IEDStatusEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// The default constructor leaves this field at the default IEDStatus value.
        /// </summary>
        private IEDStatus iEDStatus;

        #endregion

        #region Public Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public IEDStatusEventArgs()
        {
        }



        /// <summary>
        /// Constructor with the IED status
        /// </summary>
        /// <param name="status"></param>
        public IEDStatusEventArgs(IEDStatus status)
        {
            this.iEDStatus = status;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets/Sets an instance of IEDStatus enumeration that indicates the current IED status.
        /// </summary>
        public IEDStatus IEDStatus
        {
            // The status can be changed after construction because this property is settable.
            get { return iEDStatus; }
            set { iEDStatus = value; }
        }
        #endregion
    }
}
