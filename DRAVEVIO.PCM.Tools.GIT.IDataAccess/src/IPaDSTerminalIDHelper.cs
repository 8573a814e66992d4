using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Defines the API's performing the following tasks with ParameterDispatcher
    /// 1) set or reset the terminal id with the setting from PAKDB
    /// 2) Provides fine grained access to parameters
    /// </summary>
    public interface IPaDSTerminalIDHelper : IDisposable
    {
        /// <summary>
        /// Initialize the parameters with the setting defined in PAKDB
        /// </summary>
        /// <param name="selectedNSO">selected NSO</param>
        /// <param name="gITTypeProvider">gitTypeProvider</param>
        void Initialize(IPCMNavigatorStructureObject selectedNSO, IGITTypeDataProvider gITTypeProvider);

        /// <summary>
        /// Get the parameters defined in PAKDB
        /// </summary>
        IParameter[] GetSettingParameters();

        /// <summary>
        /// Gets the active setting group parameters.
        /// </summary>
        IParameter[] GetActiveSettingParameters();
    }
}
