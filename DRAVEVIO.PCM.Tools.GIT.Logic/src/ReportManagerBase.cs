/*
 * Base for PDF report builders: CreateReport puts a new CPdfReport in the shared report field,
 * lets the subclass set its options, adds the creator, date, title and project header parameters,
 * then lets the subclass fill it.
 */
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Class ReportManagerBase.
    /// </summary>
    abstract class ReportManagerBase
    {
        /// <summary>
        /// To hold report.
        /// </summary>
        protected Reporting.Interfaces.CPdfReport report;

        /// <summary>
        /// To hold parameter.
        /// </summary>
        private Reporting.Interfaces.CReportParameter reportParameter;

        protected abstract void SetReportOptions();

        protected abstract Reporting.Interfaces.CPdfReport Create(ReportRecord record);

        /// <summary>
        /// Adds the report parameters.
        /// </summary>
        /// <param name="record">The record.</param>
        private void AddReportParameters(ReportRecord record)
        {
            reportParameter = new Reporting.Interfaces.CReportParameter("CreatorName", record.CreatorName);
            report.Parameters.Add(reportParameter);

            // The date text comes from DateTime.ToString, so it follows the current culture.
            reportParameter = new Reporting.Interfaces.CReportParameter("CreatedDate", record.TimeStamp.ToString());
            report.Parameters.Add(reportParameter);

            // Reads report.Name, so the subclass must set the name in SetReportOptions, which
            // CreateReport calls first.
            reportParameter = new Reporting.Interfaces.CReportParameter("Title", report.Name);
            report.Parameters.Add(reportParameter);

            reportParameter = new Reporting.Interfaces.CReportParameter("ProjectName", Dyn_Resources.REPORT_TITLE);
            report.Parameters.Add(reportParameter);
        }

        internal Reporting.Interfaces.CPdfReport CreateReport(ReportRecord record)
        {
            // Each call replaces the report field, so no content from an earlier report carries
            // over.
            report = new Reporting.Interfaces.CPdfReport();
            this.SetReportOptions();
            this.AddReportParameters(record);
            return this.Create(record);
        }
    }
}
