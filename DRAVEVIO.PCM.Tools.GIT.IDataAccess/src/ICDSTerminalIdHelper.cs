using System;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Gives access to the HMI function block of the selected device. It is initialized with the
    /// type-data provider, not with IGITTypeData.
    /// </summary>
    public interface ICDSTerminalIdHelper : IDisposable
    {
        /// <summary>
        /// Initializes the Config Data Server Helper
        /// </summary>
        /// <param name="selectedIEDNso">IPCMNavigatorStructureObject associated with the helper</param>
        void Initialize(IPCMNavigatorStructureObject selectedIEDNso, IGITTypeDataProvider gITTypeProvider);

        /// <summary>
        /// Get the Nso associated with Human Machine Interface
        /// </summary>
        /// <returns></returns>
        IPCMNavigatorStructureObject GetHMIFunctionBlockNSO();

        /// <summary>
        /// Get the FDI instance of HMI 
        /// </summary>
        IFunctionBlock FunctionBlockCdsInstance { get; }
    }
}
