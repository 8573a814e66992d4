using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Serializable result of a calibration run. It holds the readings from the three measurement
    /// steps, the suggested and present values of K1, K2 and Zref1, and the settings of the
    /// function block and of the terminal ID block. Present and suggested values are kept
    /// separately so that the report can show both side by side.
    /// </summary>
    [Serializable]
    public class CalibrationReportRecord : ReportRecord
    {
        #region Fields

        /// <summary>
        /// A variable to store readings after connecting reference impedance.
        /// </summary>
        private ReadingCollection firstMeasurementCollection;

        /// <summary>
        /// A variable to store readings after connecting reference impedance.
        /// </summary>
        private ReadingCollection secondMeasurementCollection;

        /// <summary>
        /// A varibale to store readings after disconnecting reference impedance.
        /// </summary>
        private ReadingCollection thirdMeasurementCollection;

        /// <summary>
        /// A variable to store suggested complex number K1.
        /// </summary>
        private ComplexNumber suggestedMultiplierK1;

        /// <summary>
        /// A variable to store suggested complex number K2.
        /// </summary>
        private ComplexNumber suggestedAdditionK2;

        /// <summary>
        /// A variable to store suggested complex number Z-ref.
        /// </summary>
        private ComplexNumber suggestedRefImpZref1;

        /// <summary>
        /// A variable to store present value of K1.
        /// </summary>
        private ComplexNumber presentMultiplierK1;

        /// <summary>
        /// A varibale to store present value of K2.
        /// </summary>
        private ComplexNumber presentAdditionK2;

        /// <summary>
        /// A variable to store present value of Z-ref.
        /// </summary>
        private ComplexNumber presentRefImpZref1;

        /// <summary>
        /// A variable to store Complex Number Rk.
        /// </summary>
        private ComplexNumber connectedImpedanceRk;

        /// <summary>
        /// A variable to store frequency in Hz.
        /// </summary>
        private double frequency;


        /// <summary>
        /// A variable to calibration result.
        /// </summary>
        private string calibrationResult;

        /// <summary>
        /// Flag to indicate forcing Calibration Step One.
        /// </summary>
        private bool hasCalibrationStepOneForcedValues;

        /// <summary>
        /// Flag to indicate forcing Calibration Step Two.
        /// </summary>
        private bool hasCalibrationStepTwoForcedValues;

        /// <summary>
        /// Flag to indicate forcing Calibration Step Three.
        /// </summary>
        private bool hasCalibrationStepThreeForcedValues;

        /// <summary>
        /// To hold FB name
        /// </summary>
        private string functionBlockNameWithInstanceNumber;

        /// <summary>
        /// To hold terminal ID setting parameters list
        /// </summary>
        private List<ParameterInfo> settingParametersTerminalId;

        /// <summary>
        /// To hold terminal ID active setting parameters list
        /// </summary>
        private List<ParameterInfo> activeSettingParametersTerminalId;

        /// <summary>
        /// To hold FB name
        /// </summary>
        private string functionBlockNameWithInstanceNumberTerminalId;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        public CalibrationReportRecord()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecord"/> class.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        /// <param name="creatorName">Name of the creator.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="comment">The comment.</param>
        public CalibrationReportRecord(GITReportType reportType, string creatorName, DateTime timeStamp, string comment)
            : base(reportType, creatorName, timeStamp, comment)
        {
        }

        #region Accessors

        /// <summary>
        /// Gets or sets the first measurement collection.
        /// </summary>
        /// <value>The first measurement collection.</value>
        public ReadingCollection FirstMeasurementCollection
        {
            get
            {
                // The readings taken in the first measurement step. They may be null if that step
                // was not recorded.
                return firstMeasurementCollection;
            }
            set
            {
                firstMeasurementCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the second measurement collection.
        /// </summary>
        /// <value>The second measurement collection.</value>
        public ReadingCollection SecondMeasurementCollection
        {
            get
            {
                return secondMeasurementCollection;
            }
            set
            {
                secondMeasurementCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the third measurement collection.
        /// </summary>
        /// <value>The third measurement collection.</value>
        public ReadingCollection ThirdMeasurementCollection
        {
            get
            {
                // The readings taken in the third measurement step. The field comment describes
                // this step as the one taken after the reference impedance was disconnected.
                return thirdMeasurementCollection;
            }
            set
            {
                thirdMeasurementCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the suggested multiplier K1.
        /// </summary>
        /// <value>The suggested multiplier K1.</value>
        public ComplexNumber SuggestedMultiplierK1
        {
            get
            {
                // Suggested values are the ones computed from the measurements. The present values
                // below are those that were already set before calibration.
                return suggestedMultiplierK1;
            }
            set
            {
                suggestedMultiplierK1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the suggested addition K2.
        /// </summary>
        /// <value>The suggested addition K2.</value>
        public ComplexNumber SuggestedAdditionK2
        {
            get
            {
                return suggestedAdditionK2;
            }
            set
            {
                suggestedAdditionK2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the suggested Ref Imp Zref1.
        /// </summary>
        /// <value>The suggested Ref Imp Zref1.</value>
        public ComplexNumber SuggestedRefImpZref1
        {
            get
            {
                return suggestedRefImpZref1;
            }
            set
            {
                suggestedRefImpZref1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the present multiplier K1.
        /// </summary>
        /// <value>The present multiplier K1.</value>
        public ComplexNumber PresentMultiplierK1
        {
            get
            {
                return presentMultiplierK1;
            }
            set
            {
                presentMultiplierK1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the present addition K2.
        /// </summary>
        /// <value>The present addition K2.</value>
        public ComplexNumber PresentAdditionK2
        {
            get
            {
                return presentAdditionK2;
            }
            set
            {
                presentAdditionK2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the present Ref Imp Zref1.
        /// </summary>
        /// <value>The present Ref Imp Zref1.</value>
        public ComplexNumber PresentRefImpZref1
        {
            get
            {
                return presentRefImpZref1;
            }
            set
            {
                presentRefImpZref1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the ConnectedImpedanceRk.
        /// </summary>
        /// <value>The Connected Impedance Rk value.</value>
        public ComplexNumber ConnectedImpedanceRk
        {
            get
            {
                // Holds the connected impedance Rk as a complex number, not as a plain resistance.
                return connectedImpedanceRk;
            }
            set
            {
                connectedImpedanceRk = value;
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
        /// Gets or sets the calibration result.
        /// </summary>
        /// <value>The calibration result.</value>
        public string CalibrationResult
        {
            get
            {
                return calibrationResult;
            }
            set
            {
                calibrationResult = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of forceing calibration step one result.
        /// </summary>
        public bool HasCalibrationStepOneForcedValues
        {
            get
            {
                // Set when the user forced the result of step one instead of accepting the
                // measured one, so that the report can show that the values were overridden.
                return hasCalibrationStepOneForcedValues;
            }
            set
            {
                hasCalibrationStepOneForcedValues = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of forceing calibration step two result.
        /// </summary>
        public bool HasCalibrationStepTwoForcedValues
        {
            get
            {
                return hasCalibrationStepTwoForcedValues;
            }
            set
            {
                hasCalibrationStepTwoForcedValues = value;
            }
        }

        /// <summary>
        /// Gets or sets the indicator of forceing calibration step three result.
        /// </summary>
        public bool HasCalibrationStepThreeForcedValues
        {
            get
            {
                return hasCalibrationStepThreeForcedValues;
            }
            set
            {
                hasCalibrationStepThreeForcedValues = value;
            }
        }

        /// <summary>
        /// Identifies the calibrated function block. The terminal ID block is named separately
        /// below.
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
        /// Settings of the terminal ID block, kept apart from the active settings. Either list may
        /// be null if it was never assigned.
        /// </summary>
        public List<ParameterInfo> SettingParametersTerminalId
        {
            get { return settingParametersTerminalId; }
            set { settingParametersTerminalId = value; }
        }

        public List<ParameterInfo> ActiveSettingParametersTerminalId
        {
            get { return activeSettingParametersTerminalId; }
            set { activeSettingParametersTerminalId = value; }
        }

        public string FunctionBlockNameWithInstanceNumberTerminalId
        {
            get
            {
                return functionBlockNameWithInstanceNumberTerminalId;
            }
            set
            {
                functionBlockNameWithInstanceNumberTerminalId = value;
            }
        }

        #endregion
    }
}
