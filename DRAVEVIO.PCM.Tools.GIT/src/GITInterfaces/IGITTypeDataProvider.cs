using System;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.GITInterfaces
{
    using DRAVEVIO.PCM.Tools.GIT.Enumerations;
    /// <summary>
    /// Interface of signal and parameter GUID provider.
    /// This provides GUID list for signal, parameter, function block GUID.
    /// 
    /// </summary>
    public interface IGITTypeDataProvider
    {
        /// <summary>
        /// Initializer specifying IPCMNavigatorStructureObject reference.
        /// </summary>
        /// <param name="nso">Device level IPCMNavigatorStructureObject.</param>
        void Initialize(IPCMNavigatorStructureObject nso);
        /// <summary>
        /// Gets Type ID (GUID) of the signal from the signal enum constants.
        /// </summary>
        /// <param name="functionBlock">Function Block Enum constants.</param>
        /// <param name="signal">Signal enum constants.</param>
        /// <returns>Signal Type Guid.</returns>
        Guid GetISignalTypeGuid(FunctionBlock functionBlock, Signal signal);
        /// <summary>
        /// Gets Type ID (GUID) of the parameter from the parameter enum constants.
        /// </summary>
        /// <param name="functionBlock">Function Block enum constants.</param>
        /// <param name="parameter">Parameter enum constants.</param>
        /// <returns>Parameter Type GUID</returns>
        Guid GetParameterGuid(FunctionBlock functionBlock, Parameter parameter);
        /// <summary>
        /// Gets function block Type ID (GUID) of function block enum constants.
        /// </summary>
        /// <param name="functionBlock">Function block enum constants.</param>
        /// <returns>Function block Type GUID.</returns>
        Guid GetIFunctionBlockTypeGuid(FunctionBlock functionBlock);
    }
}
