using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Serializable result of a commissioning run. It records the readings, the factors, the
    /// reference impedance, the frequency and the active setting group that were used. It also
    /// holds the settings of the function block and of the terminal ID block, and the fault
    /// resistance and reactance values that were found.
    /// </summary>
    [Serializable]
    public class CommissioningReportRecord : ReportRecord
    {
        /// <summary>
        /// A variable to store Commissioning result Collection of Symmetric comming Collection.
        /// </summary>
        private ReadingCollection commissioningCollection;

        /// <summary>
        /// A variable to store Reference impedance name used in commissioning.
        /// </summary>
        private ReferenceImpedance selectedReferenceImpedanceName;

        /// <summary>
        /// A variable to store multiplier used in commissioning.
        /// </summary>
        private ComplexNumber multiplier;

        /// <summary>
        /// A variable to store addition used in commissioning.
        /// </summary>
        private ComplexNumber addition;

        /// <summary>
        /// A variable to store Reference impedance value used in commissioning.
        /// </summary>
        private ComplexNumber selectedReferenceImpedanceValue;

        /// <summary>
        /// A variable to store frequency used in commissioning.
        /// </summary>
        private double frequency;

        /// <summary>
        /// A variable to store SettingGroup used in commissioning.
        /// </summary>
        private int activeSettingGroupNumber;

        /// <summary>
        /// Setting Parameters of the FB used in commissioning.
        /// </summary>
        private List<ParameterInfo> settingParameters;

        /// <summary>
        /// Active Setting Parameters of the FB used in commissioning.
        /// </summary>
        private List<ParameterInfo> activeSettingParameters;

        /// <summary>
        /// To hold FB name and instance number.
        /// </summary>
        private string functionBlockNameWithInstanceNumber;

        /// <summary>
        /// Terminal ID Setting Parameters of the FB used in commissioning.
        /// </summary>
        private List<ParameterInfo> settingParametersTerminalId;

        /// <summary>
        /// Terminal ID Active Setting Parameters of the FB used in commissioning.
        /// </summary>
        private List<ParameterInfo> activeSettingParametersTerminalId;

        /// <summary>
        /// To hold terminal ID FB name and Instance number used in commissioning.
        /// </summary>
        private string functionBlockNameWithInstanceNumberTerminalId;  

        /// <summary>
        /// A variable to store commissioned fault resistance, reactance values.
        /// </summary>
        private List<CommissioningFaultResistance> commissioningFaultResistance;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommissioningReportRecord"/> class.
        /// </summary>
        public CommissioningReportRecord()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        /// <param name="creatorName">Name of the creator.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="comment">The comment.</param>
        public CommissioningReportRecord(GITReportType reportType, string creatorName, DateTime timeStamp, string comment)
            : base(reportType, creatorName, timeStamp, comment)
        {
        }

        #region Accessors

        /// <summary>
        /// Gets or sets the symmetric commissioning collection.
        /// </summary>
        /// <value>The symmetric commissioning collection.</value>
        public ReadingCollection CommissioningCollection
        {
            get
            {
                return commissioningCollection;
            }
            set
            {
                commissioningCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected reference impedance.
        /// </summary>
        /// <value>The selected reference impedance.</value>
        public ReferenceImpedance SelectedReferenceImpedanceName
        {
            get
            {
                // The enum slot of the reference impedance that was used. Its value in ohms is
                // held separately in SelectedReferenceImpedanceValue.
                return selectedReferenceImpedanceName;
            }
            set
            {
                selectedReferenceImpedanceName = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected reference Impedance value.
        /// </summary>
        /// <value>The selected reference Impedance value.</value>
        public ComplexNumber SelectedReferenceImpedanceValue
        {
            get
            {
                return selectedReferenceImpedanceValue;
            }
            set
            {
                selectedReferenceImpedanceValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the multiplier.
        /// </summary>
        /// <value>The multiplier.</value>
        public ComplexNumber Multiplier
        {
            get
            {
                // The K1 and K2 factors that were in effect during commissioning. They are stored
                // as given and may be null.
                return multiplier;
            }
            set
            {
                multiplier = value;
            }
        }

        /// <summary>
        /// Gets or sets the addition.
        /// </summary>
        /// <value>The addition.</value>
        public ComplexNumber Addition
        {
            get
            {
                return addition;
            }
            set
            {
                addition = value;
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
        /// Gets or sets the active setting group number.
        /// To get or set the active setting group number.
        /// </summary>
        public int ActiveSettingGroupNumber
        {
            // The number of the setting group that was active, which tells which group
            // ActiveSettingParameters came from.
            get { return activeSettingGroupNumber; }
            set { activeSettingGroupNumber = value; }
        }

        /// <summary>
        /// Gets or sets the SettingParameters
        /// To get or sets Settings.
        /// </summary>
        public List<ParameterInfo> SettingParameters
        {
            get { return settingParameters; }
            set { settingParameters = value; }
        }

        /// <summary>
        /// Gets or sets the ActiveSettingParameters
        /// To get Active Settings.
        /// </summary>
        public List<ParameterInfo> ActiveSettingParameters
        {
            // Active settings are kept apart from SettingParameters, so that a report can show the
            // values in effect next to the configured ones.
            get { return activeSettingParameters; }
            set { activeSettingParameters = value; }
        }

        /// <summary>
        /// Gets or sets the SettingParametersTerminalId
        /// To get or sets Settings.
        /// </summary>
        public List<ParameterInfo> SettingParametersTerminalId
        {
            get { return settingParametersTerminalId; }
            set { settingParametersTerminalId = value; }
        }

        /// <summary>
        /// Gets or sets the ActiveSettingParametersTerminalId
        /// To get Active Settings.
        /// </summary>
        public List<ParameterInfo> ActiveSettingParametersTerminalId
        {
            get { return activeSettingParametersTerminalId; }
            set { activeSettingParametersTerminalId = value; }
        }

        /// <summary>
        /// Gets or sets the functionBlockNameWithInstanceNumber
        /// To get function block name with instance number used in commissioning.
        /// </summary>
        public string FunctionBlockNameWithInstanceNumber
        {
            get { return functionBlockNameWithInstanceNumber; }
            set { functionBlockNameWithInstanceNumber = value; }
        }

        /// <summary>
        /// Gets or sets the functionBlockNameWithInstanceNumberTerminalId
        /// To get terminal id function block name with instance number used in commissioning.
        /// </summary>
        public string FunctionBlockNameWithInstanceNumberTerminalId
        {
            get { return functionBlockNameWithInstanceNumberTerminalId; }
            set { functionBlockNameWithInstanceNumberTerminalId = value; }
        }

        /// <summary>
        /// Gets or sets the commissioningFaultResistance.
        /// To get commissioned fault resistance, reactance values.
        /// </summary>
        public List<CommissioningFaultResistance> CommissioningFaultResistance
        {
            // One entry per commissioned fault, holding its resistance and reactance. This may be
            // null if no faults were recorded.
            get { return commissioningFaultResistance; }
            set { commissioningFaultResistance = value; }
        }

        #endregion
    }

    /// <summary>
    /// Extends the commissioning record with a free-text user comment. It is a separate subclass
    /// rather than a new field on the base type, so records of the base type keep their existing
    /// fields.
    /// </summary>
    [Serializable]
    public class CommissioningReportRecord_v2 : CommissioningReportRecord
    {
        private string userComment;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CommissioningReportRecord"/> class.
        /// </summary>
        public CommissioningReportRecord_v2()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        /// <param name="creatorName">Name of the creator.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="userComment">The user comment.</param>
        public CommissioningReportRecord_v2(GITReportType reportType, string creatorName, DateTime timeStamp, string comment, string userComment)
            : base(reportType, creatorName, timeStamp, comment)
        {
            // Only this constructor sets the user comment. The parameterless one leaves it null.
            this.userComment = userComment;
        }

        #endregion

        #region Accessors

        public string UserComment
        {
            get { return userComment; }
            set { userComment = value; }
        }

        #endregion
    }



}
