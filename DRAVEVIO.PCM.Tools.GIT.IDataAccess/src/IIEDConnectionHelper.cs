using System;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Reports whether the selected device currently has an online connection.
    /// </summary>
    public interface IIEDConnectionHelper : IDisposable
    {
        /// <summary>
        /// Initializes the IED Connection Helper
        /// </summary>
        /// <param name="nso">IPCMNavigatorStructureObject associated with the helper</param>
        void Initialize(IPCMNavigatorStructureObject nso);

        /// <summary>
        /// Whether IED is connected or not
        /// </summary>
        bool IsIEDOnline { get; }
    }
}
