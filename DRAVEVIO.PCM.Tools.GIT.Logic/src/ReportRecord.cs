using System;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Serializable base for all stored reports. It carries the fields that every report type
    /// shares: creator, time stamp, report type and comment. Derived records must stay
    /// serializable, so that any fields added to them can also be serialized.
    /// </summary>
    [Serializable]
    public class ReportRecord
    {
        /// <summary>
        /// A variable to creator name of report.
        /// </summary>
        private string creatorName;

        /// <summary>
        /// A variable to time stamp of report.
        /// </summary>
        private DateTime timeStamp;

        /// <summary>
        /// Type of the report.
        /// </summary>
        private GITReportType reportType;

        /// <summary>
        /// A variable to comment of the report.
        /// </summary>
        private string comment;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        public ReportRecord()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        /// <param name="creatorName">Name of the creator.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="comment">The comment.</param>
        public ReportRecord(GITReportType reportType, string creatorName, DateTime timeStamp, string comment)
        {
            // Stores the values exactly as given. No validation is done, so a null creator name or
            // comment is kept as null.
            this.reportType = reportType;
            this.creatorName = creatorName;
            this.timeStamp = timeStamp;
            this.comment = comment;
        }

        #region Accessors

        /// <summary>
        /// Gets or sets the name of the creator.
        /// </summary>
        /// <value>The name of the creator.</value>
        public string CreatorName
        {
            get
            {
                return creatorName;
            }
            set
            {
                creatorName = value;
            }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp
        {
            get
            {
                // The report manager writes this value into the report with DateTime.ToString(),
                // so its appearance follows the current culture.
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the report.
        /// </summary>
        /// <value>The type of the report.</value>
        public GITReportType ReportType
        {
            get
            {
                return reportType;
            }
            set
            {
                reportType = value;
            }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get
            {
                // Installation reports print this single comment only when they have no comment
                // lines of their own.
                return comment;
            }
            set
            {
                comment = value;
            }
        }
        #endregion
    }
}
