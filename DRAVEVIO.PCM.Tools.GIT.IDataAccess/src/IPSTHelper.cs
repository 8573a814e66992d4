using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{ 
    /// <summary>
    /// Defines the API's to perform various operations with Parameter Setting Tool(PST)
    /// </summary>
    public interface IPSTHelper : IDisposable
    {
        /// <summary>
        /// Initialize PST
        /// </summary>
        /// <param name="selectedNSO">PCM NSO</param>
        void Initialize(IPCMNavigatorStructureObject selectedNSO);

        /// <summary>
        /// Opens PST with selected function node.
        /// </summary>
        void OpenPST(FunctionBlock selectedFunction);
    }
}
