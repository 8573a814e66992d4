using System;
using DRAVEVIO.PCM.PCMInterfaces;
using System.Collections.Generic;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Access to the device configuration for the stator and rotor functions. Initialize must run
    /// before any other member is used.
    /// </summary>
    public interface ICDSHelper : IDisposable
    {
        /// <summary>
        /// Initializes the Config Data Server Helper
        /// </summary>
        /// <param name="nso">IPCMNavigatorStructureObject associated with the helper</param>
        void Initialize(IPCMNavigatorStructureObject nso, IGITTypeData typeData);

        /// <summary>
        /// event raised when the configuration in the IED changes.
        /// </summary>
        event EventHandler ConfigDataServer_ConfigurationChanged;

        /// <summary>
        /// Returns the function instances (Stator/Rotor)
        /// </summary>
        /// <returns></returns>
        List<FunctionBlock> GetFDIFunctions();

        /// <summary>
        /// Get the list of input signals configured for a function block instance.
        /// </summary>
        /// <param name="functionBlock">Function block instance - Stator/Rotor</param>
        /// <returns>Signals array</returns>
        ISignal[] GetInputSignals(FunctionBlock functionBlock);

        /// <summary>
        /// Get the list of output signals configured for a function block instance.
        /// </summary>
        /// <param name="functionBlock">Function block instance - Stator/Rotor</param>
        /// <returns>Signals array</returns>
        ISignal[] GetOutputSignals(FunctionBlock functionBlock);

        /// <summary>
        /// Gets the function block instance - IFunctionBlock - based on the function type (Stator/Rotor)
        /// </summary>
        /// <param name="functionBlock">Function block type - Stator/Rotor</param>
        /// <returns></returns>
        IFunctionBlock GetFunctionBlock(FunctionBlock functionBlock);

        /// <summary>
        /// Returns the function instances (Stator/Rotor) which are configured in FDI
        /// </summary>
        /// <returns></returns>
        List<IFunctionBlock> GetFDIConfiguredFunctions();

        /// <summary>
        /// Get the nso associated with the function block instance
        /// </summary>
        /// <param name="functionBlock"></param>
        /// <returns></returns>
        IPCMNavigatorStructureObject GetFunctionBlockNSO(FunctionBlock functionBlock);

        /// <summary>
        /// Whether IED configuration has changed or not.
        /// </summary>
        /// <returns>true - IED configuration has changed. false - otherwise.</returns>
        bool HasIEDConfigurationChanged();
    }
}
