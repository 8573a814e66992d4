#region Using Directives

using DRAVEVIO.PCM.Tools.GIT.Enumerations;

#endregion
namespace DRAVEVIO.PCM.Tools.GIT.Logic
{  
    /// <summary>
    /// Interface for Exporting Auditing Records
    /// </summary>
    public interface IAuditingDataLogger
    {
        #region Public Methods

        /// <summary>
        /// To Generate the Auditing record in CSV format
        /// </summary>
        void GenerateLog(ReportRecord record, string filePath, string selectedFunction);
        #endregion
    }
}
