using System;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.DataTypes;
using System.Drawing;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Serializable installation snapshot. Voltages are in kV, currents in mA and the frequency in
    /// Hz. The installation report manager reads every field to build the report.
    /// </summary>
    [Serializable]
    public class InstallationReportRecord : ReportRecord
    {
        #region Fields

        /// <summary>
        /// A variable to store Peak Voltage in kV.
        /// </summary>
        private double peakVoltage;

        /// <summary>
        /// A variable to store Peak Current in mA.
        /// </summary>
        private double peakCurrent;

        /// <summary>
        /// A variable to store rms volatege in kV.
        /// </summary>
        private double rmsVolatege;

        /// <summary>
        /// A varibale to store rms current in mA.
        /// </summary>
        private double rmsCurrnet;

        /// <summary>
        /// A variable to store frequency in Hz.
        /// </summary>
        private double frequency;

        /// <summary>
        /// A variable to store stator gain or rotor umax.
        /// </summary>
        private string statorGainOrRotorUmax;

        /// <summary>
        /// A variable to store comment of user.
        /// </summary>
        private string[] comment;

        /// <summary>
        /// To hold FB name
        /// </summary>
        private string functionBlockNameWithInstanceNumber = string.Empty;

        /// <summary>
        /// To hold installation Image
        /// </summary>
        private Image installationImage;

        /// <summary>
        /// Voltage Singal Status
        /// </summary>
        private string voltageSignalStatus = string.Empty;

        /// <summary>
        /// Current Singal Status
        /// </summary>
        private string currentSignalStatus = string.Empty;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        public InstallationReportRecord()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        /// <param name="creatorName">Name of the creator.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="comment">The comment.</param>
        public InstallationReportRecord(GITReportType reportType, string creatorName, DateTime timeStamp, string comment)
            : base(reportType, creatorName, timeStamp, comment)
        {
        }

        #region Accessors

        /// <summary>
        /// Gets or sets the peak voltage.
        /// </summary>
        /// <value>The peak voltage.</value>
        public double PeakVoltage
        {
            get
            {
                return peakVoltage;
            }
            set
            {
                peakVoltage = value;
            }
        }

        /// <summary>
        /// Gets or sets the peak current.
        /// </summary>
        /// <value>The peak current.</value>
        public double PeakCurrent
        {
            get
            {
                return peakCurrent;
            }
            set
            {
                peakCurrent = value;
            }
        }

        /// <summary>
        /// Gets or sets the RMS volatege.
        /// </summary>
        /// <value>The RMS volatege.</value>
        public double RmsVolatege
        {
            get
            {
                return rmsVolatege;
            }
            set
            {
                rmsVolatege = value;
            }
        }

        /// <summary>
        /// Gets or sets the RMS currnet.
        /// </summary>
        /// <value>The RMS currnet.</value>
        public double RmsCurrnet
        {
            get
            {
                return rmsCurrnet;
            }
            set
            {
                rmsCurrnet = value;
            }
        }

        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        /// <value>The frequency.</value>
        public double Frequency
        {
            get
            {
                return frequency;
            }
            set
            {
                frequency = value;
            }
        }

        /// <summary>
        /// Gets or sets the stator gain or rotor umax.
        /// </summary>
        /// <value>The stator gain or rotor umax.</value>
        public string StatorGainOrRotorUmax
        {
            get
            {
                // The same string is used for both functions. The report shows it under the Umax
                // column for stator earth and under the gain column for rotor earth.
                return statorGainOrRotorUmax;
            }
            set
            {
                statorGainOrRotorUmax = value;
            }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string[] InstallationComment
        {
            get
            {
                // Each element is a user comment line. The report splits any line longer than 120
                // characters into pieces of 120 characters. When this is null or empty, the base
                // Comment is printed instead.
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// Appears in the report title after the function name. It defaults to an empty string
        /// rather than null.
        /// </summary>
        public string FunctionBlockNameWithInstanceNumber
        {
            get
            {
                return functionBlockNameWithInstanceNumber;
            }
            set
            {
                functionBlockNameWithInstanceNumber = value;
            }
        }

        /// <summary>
        /// Appended at the end of the report. The record keeps a reference to the image and does
        /// not dispose of it.
        /// </summary>
        public Image InstallationImage
        {
            get
            {
                return installationImage;
            }
            set
            {
                installationImage = value;
            }
        }

        /// <summary>
        /// Gets or ses the voltage signal status.
        /// </summary>
        /// <value>The voltage signal level.</value>
        public string VoltageSignalStatus
        {
            // Printed after the voltage signal status label. It defaults to an empty string, so
            // the label never shows a null value.
            set { voltageSignalStatus = value; }
            get { return voltageSignalStatus; }
        }

        /// <summary>
        /// Gets or sets the current signal level.
        /// </summary>
        /// <value>The current signal level.</value>
        public string CurrentSignalStatus
        {
            set { currentSignalStatus = value; }
            get { return currentSignalStatus; }
        }
        #endregion Accessors
    }
}
