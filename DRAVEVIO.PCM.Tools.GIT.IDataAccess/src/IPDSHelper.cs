using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Defines the API's to perform various operations with Process Data Server (PDS)
    /// </summary>
    public interface IPDSHelper : IDisposable
    {
        /// <summary>
        /// Check whether CODT (Commissioning Onsite Disturbance Test) Table Exists
        /// </summary>
        /// <param name="selectedNSO">Selected NSO</param>
        bool HasGITPropertyTable(IPCMNavigatorStructureObject selectedNSO);

        /// <summary>
        /// Create the CODT (Commissioning Onsite Disturbance Test) Table
        /// </summary>
        /// <param name="selectedNSO">Selected NSO</param>
        void CreateGITPropertyTable(IPCMNavigatorStructureObject selectedNSO);

        /// <summary>
        /// Gets the CODT (Commissioning Onsite Disturbance Test) Table
        /// </summary>
        /// <param name="selectedNSO">Selected NSO</param>
        /// <returns>Returns the CODT (Commissioning Onsite Disturbance Test) Table</returns>
        object GetGITPropertyTable(IPCMNavigatorStructureObject selectedNSO);

        /// <summary>
        /// Set BCo db8facin with 0
        /// </summary>
        /// <param name="selectedNSO">Selected NSO</param>
        void SetGITPropertyTable(IPCMNavigatorStructureObject selectedNSO);

        /// <summary>
        /// Gets the collection of report records corresponding to a function
        /// </summary>
        /// <param name="selectedNSO">Selected NSO</param>
        /// <param name="functionBlock">functionBlock</param>
        /// <returns>Returns the CODT (Commissioning Onsite Disturbance Test) Table</returns>
        object GetReportRecords(IPCMNavigatorStructureObject selectedNSO, FunctionBlock functionBlock);

        /// <summary>
        /// Sets the collection of report records corresponding to given function in the S1T format
        /// </summary>
        /// <param name="selectedNSO">Selected NSO</param>
        /// <param name="recordCollection">collection of report records</param>
        /// <param name="functionBlock">functionBlock</param>
        void SetReportRecords(IPCMNavigatorStructureObject selectedNSO, object recordCollection, FunctionBlock functionBlock);

    }
}
