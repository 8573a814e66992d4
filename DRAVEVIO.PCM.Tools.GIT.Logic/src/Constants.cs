using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Provides the constant values used across the application.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// The private constructor stops instances being created; every member is static.
        /// </summary>
        private Constants()
        {
        }

        /// <summary>
        /// Assigns the values for the constants indicated 
        /// in the constants XML file
        /// </summary>
        /// <param name="isDebugModeEnabled"> Whether Debug Mode is enabled.</param>
        /// <param name="constantFilePath">The path of the XML file 
        /// which contains the constant values.</param>
        public static void AssignValues(bool isDebugModeEnabled, string constantFilePath)
        {
            // Every value below is read through ICTConstants, so this call must run before any of
            // them is read.
            ICTConstants.AssignValues(isDebugModeEnabled, constantFilePath);
        }

        /// <summary>
        /// Provides the constants that are used in the Installation tab
        /// </summary>
        public class Installation
        {
            /// <summary>
            /// Maximum limit for the Power Systems main VT rated voltage in Kilo Volts(kV).
            /// </summary>
            public static double SMaxU
            {
                // Each property reads ICTConstants on every access and keeps no copy, so it always
                // returns the value currently held there.
                get { return ICTConstants.Installation.SMaxU; }
            }

            /// <summary>
            /// Minimum limit for the Power Systems main VT rated voltage in Kilo Volts(kV).
            /// </summary>
            public static double SMinU
            {
                get { return ICTConstants.Installation.SMinU; }
            }

            /// <summary>
            /// Maximum limit for the Power Systems main CT rated current in Amperes(A).
            /// </summary>
            public static double SMaxI
            {
                get { return ICTConstants.Installation.SMaxI; }
            }

            /// <summary>
            /// Minimum limit for the Power Systems main CT rated current in Amperes(A).
            /// </summary>
            public static double SMinI
            {
                get { return ICTConstants.Installation.SMinI; }
            }

            /// <summary>
            /// Maximum limit for the IED main VT rated voltage in Kilo volts(kV).
            /// </summary>
            public static double RMaxU
            {
                get { return ICTConstants.Installation.RMaxU; }
            }

            /// <summary>
            /// Minimum limit for the IED main VT rated voltage in Kilo volts(kV).
            /// </summary>
            public static double RMinU
            {
                get { return ICTConstants.Installation.RMinU; }
            }

            /// <summary>
            /// Maximum limit for the IED main CT rated current in Amperes(A).
            /// </summary>
            public static double RMaxI
            {
                get { return ICTConstants.Installation.RMaxI; }
            }

            /// <summary>
            /// Minimum limit for the IED main CT rated current in Amperes(A).
            /// </summary>
            public static double RMinI
            {
                get { return ICTConstants.Installation.RMinI; }
            }

            /// <summary>
            /// Upper ratio limit for the Power Systems main VT.
            /// </summary>
            public static double SBarMaxU
            {
                // The four Bar limits are ratios and have no unit, unlike the kV and A limits
                // above.
                get { return ICTConstants.Installation.SBarMaxU; }
            }

            /// <summary>
            /// Upper ratio limit for the Power Systems main CT.
            /// </summary>
            public static double SBarMaxI
            {
                get { return ICTConstants.Installation.SBarMaxI; }
            }

            /// <summary>
            /// Upper ratio limit for the IED main VT.
            /// </summary>
            public static double RBarMaxU
            {
                get { return ICTConstants.Installation.RBarMaxU; }
            }

            /// <summary>
            /// Upper ratio limit for the IED main CT.
            /// </summary>
            public static double RBarMaxI
            {
                get { return ICTConstants.Installation.RBarMaxI; }
            }

            /// <summary>
            /// Upper limit for the primary RMS voltage in Kilo Volts(kV).
            /// </summary>
            public static double SrmsMaxU
            {
                // The primary RMS voltage is in kV, while the secondary RMS voltage below is in V;
                // take care when comparing the two.
                get { return ICTConstants.Installation.SrmsMaxU; }
            }

            /// <summary>
            /// Upper limit for the secondary RMS voltage in Volts(V).
            /// </summary>
            public static double RrmsMaxU
            {
                get { return ICTConstants.Installation.RrmsMaxU; }
            }

            /// <summary>
            /// Upper limit for the secondary RMS current in Amperes(A).
            /// </summary>
            public static double RrmsMaxI
            {
                get { return ICTConstants.Installation.RrmsMaxI; }
            }

            /// <summary>
            /// Upper limit for the primary RMS current in Amperes(A).
            /// </summary>
            public static double SrmsMaxI
            {
                get { return ICTConstants.Installation.SrmsMaxI; }
            }

            /// <summary>
            /// Read installation constant for the IED sampling update period 
            /// in Seconds(s).
            /// </summary>
            /// <example>If <c>InstRdUpdatePeriod</c> has a default 
            /// value 5 seconds.The IED data will be updated every 5 seconds.
            /// </example>
            public static double InstRdUpdatePeriod
            {
                // InstallingBarDataProvider uses this value as its timer interval.
                get { return ICTConstants.Installation.InstRdUpdatePeriod; }
            }
        }

        /// <summary>
        /// Provides the constants that are used in the Coil Calibration view
        /// </summary>
        public class Calibration
        {
            /// <summary>
            /// Criteria No 1 : 5% TimjumpCompMinUTest rewers tp the acceptance limit used for
            /// calibration in window 1
            /// </summary>
            public static double Criteria_WindowOne
            {
                // The Criteria_ values feed the calibration calculation, and the Check_ values
                // feed the calibration situation check.
                get { return ICTConstants.Calibration.Criteria_WindowOne; }
            }

            /// <summary>
            /// Criteria No 1 : 5% TimjumpCompMinUTest rewers tp the acceptance limit used for
            /// calibration in window 2
            /// </summary>
            public static double Criteria_WindowTwo
            {
                get { return ICTConstants.Calibration.Criteria_WindowTwo; }
            }

            /// <summary>
            /// Criteria No 1 : 5% Initial time window for the first calculation of
            /// average impedance
            /// </summary>
            public static double Criteria_InitialCalcWindow
            {
                get { return ICTConstants.Calibration.Criteria_InitialCalcWindow; }
            }

            /// <summary>
            /// Criteria No 1 : 5% Initial scale factor for the technical criteria
            /// </summary>           
            public static double Criteria_ScaleInitVal
            {
                get { return ICTConstants.Calibration.Criteria_ScaleInitVal; }
            }

            /// <summary>
            /// Criteria No 1 : 5% Upper limit for the initial drop in impedance in percents
            /// </summary> 
            public static double Criteria_ImpDevMax
            {
                get { return ICTConstants.Calibration.Criteria_ImpDevMax; }
            }

            /// <summary>
            /// Criteria No 1 : 5% the scale factor value after which the calculation
            /// engine is continued even if the technical criterias are fulfilled
            /// </summary>
         
            public static double Criteria_ScaleFullLim
            {
                get { return ICTConstants.Calibration.Criteria_ScaleFullLim; }
            }

            /// <summary>
            /// Criteria No 1 : 5% the scale factor value after which the instrument
            /// is stable enough for the calibration
            /// </summary>           
            public static double Criteria_ScaleStabLim
            {
                get { return ICTConstants.Calibration.Criteria_ScaleStabLim; }
            }

            /// <summary>
            /// Time window used in the check of calibration situation
            /// </summary> 
            public static double Check_WindowCk
            {
                get { return ICTConstants.Calibration.Check_WindowCk; }
            }

            /// <summary>
            /// Criteria No.1: 
            /// Allowed number of times the standard deviation can be larger 
            /// than the latest Sd.
            /// </summary>
            public static double Check_Check1_TimesMaxSdCkOne
            {
                get { return ICTConstants.Calibration.Check_Check1_TimesMaxSdCkOne; }
            }

            /// <summary>
            /// Criteria No.2:  
            /// Maximum difference in percentage allowed between the average 
            /// impedances of the first calculation window and the calculation 
            /// of window 2.
            /// </summary>
            public static double Check_Check2a_MaxDiffFactCkTwoA
            {
                get { return ICTConstants.Calibration.Check_Check2a_MaxDiffFactCkTwoA; }
            }

            /// <summary>
            /// Criteria No.2:  
            /// Maximum number of times the deviation of the main part must be 
            /// larger than the technical accuracy. If not a calibration is probably needed, 
            /// especially if the CheckLimit is also exceeded
            /// </summary>
         
            public static double Check_Check2b_ImpMinDiffCkTwoB
            {
                get { return ICTConstants.Calibration.Check_Check2b_ImpMinDiffCkTwoB; }
            }

            /// <summary>
            /// Criteria No.3:  
            ///  Minimum large AC voltage selected in the setting dialog    
            /// </summary>
            public static double Check_Check3_TimesUminLimCkThree
            {
                get { return ICTConstants.Calibration.Check_Check3_TimesUminLimCkThree; }
            }

            /// <summary>
            /// Criteria No.3:  
            /// Minimum large AC current selected in the setting dialog    
            /// </summary>
            public static double Check_Check3_TimesIminLimCkThree
            {
                get { return ICTConstants.Calibration.Check_Check3_TimesIminLimCkThree; }
            }


            /// <summary>
            /// Read calibration constant for the IED sampling update period 
            /// in Seconds(s).
            /// </summary>
            /// <example>If <c>CalibRdUpdatePeriod</c> has a default 
            /// value 5 seconds.The IED data will be updated every 5 seconds.
            /// </example>
            public static double OtherCalibration_CalibRdUpdatePeriod
            {
                // The calibration period has the same unit, seconds, as the installation and
                // commissioning periods.
                get { return ICTConstants.Calibration.OtherCalibration_CalibRdUpdatePeriod; }
            }
        }

        /// <summary>
        /// Provides the constants that are used in the Commissioning Tab
        /// </summary>
        public class Commissioning
        {
            /// <summary>
            /// Read commissioning constant for the IED sampling update 
            /// period in Seconds(s).
            /// </summary>
            /// <example>If <c>CommRdUpdatePeriod</c> has a default 
            /// value 5 seconds.The IED data will be updated every 5 seconds.
            /// </example>
            public static double CommRdUpdatePeriod
            {
                // The commissioning period is held separately from the installation and
                // calibration periods, so each tab can refresh at its own rate.
                get { return ICTConstants.Commissioning.CommRdUpdatePeriod; }
            }
        }

        /// <summary>
        /// Provides the constants that are used in the Monitoring Tab
        /// </summary>
        public class Monitoring
        {
            /// <summary>
            /// Maximum log length of the Wave form window in <c>Monitoring </c>view.
            /// </summary>
            public static double MaxLogLengtht
            {
                // The monitoring values are passed on as doubles, even where they hold a length or
                // a count.
                get { return ICTConstants.Monitoring.MaxLogLengtht; }
            }

            /// <summary>
            /// Minumum log interval period in seconds of the Wave form window in <c>Monitoring </c>view.
            /// </summary>
            public static double MinLogInterval
            {
                // This property name differs from the source member, which is
                // MinLogIntervalPeriod.
                get { return ICTConstants.Monitoring.MinLogIntervalPeriod; }
            }

            /// <summary>
            /// Maximum log interval period in seconds of the Wave form window in <c>Monitoring </c>view.
            /// </summary>
            public static double MaxLogInterval
            {
                get { return ICTConstants.Monitoring.MaxLogIntervalPeriod; }
            }
        }
    }
}
