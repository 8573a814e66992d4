using DRAVEVIO.PCM.PCMInterfaces;
using Reporting.Interfaces;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Defines the API's to call Reporting Tool for showing the Report.
    /// </summary>
    public interface IReportingToolHelper : IDisposable
    {
        /// <summary>
        /// Initializes ReportingTool.
        /// </summary>
        /// <param name="iedNSO">iedNSO</param>
        void Initialize(IPCMNavigatorStructureObject iedNSO);

        /// <summary>
        /// Method to pass a PDFReport instance to ReportingTool to show the report.
        /// </summary>
        /// <param name="pCMReport">PCMReport</param>
        void ShowReport(CPdfReport pCMReport);

    }
}
