/*
 * Keeps one checker per navigator structure object in a static table and judges a three-step
 * calibration from each step's flags, its final average impedance and its standard deviation.
 * CalibrationFactors runs each reading collection through CalculateFloatingAvgAndStandardDeviation
 * and pushes the results in through the internal setters. That method keeps running state in
 * instance fields between calls, so InitializeValues has to come before every collection. The step
 * Initialize methods reset a step's results and load the RMS minimum limits from the parameter
 * facade, and CalculateMinimumAplitudesForCheckThree compares against those limits. CheckOne,
 * CheckTwoA, CheckTwoB and CheckThree each return a bool built from these stored values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// The constructor is private, so instances come only from GetCalibrationChecker, and every
    /// caller holding the same structure object shares one checker and its flags.
    /// </summary>
    public sealed class CalibrationChecker
    {
        private ParameterFacade parameterFacade;
        private FunctionSelection selection;
        private CalibrationFactors calFactors;

        /// <summary>
        /// Per-step averages and deviations keep their defaults until CalculateCalibrationResult
        /// sets them through the internal setters; the Initialize methods reset them to a new
        /// ComplexNumber and zero.
        /// </summary>
        private DRAVEVIO.PCM.DataTypes.ComplexNumber finalAvImpStepOne;
        private double finalSDStepOne;

        private DRAVEVIO.PCM.DataTypes.ComplexNumber finalAvImpStepTwo;
        private double finalSDStepTwo;

        private DRAVEVIO.PCM.DataTypes.ComplexNumber finalAvImpStepThree;
        private double finalSDStepThree;

        private bool isCalibrationStepOneDone;
        private bool isCalibrationStepTwoDone;
        private bool isCalibrationStepThreeDone;

        private bool hasCalibrationStepOneForcedValues;
        private bool hasCalibrationStepTwoForcedValues;
        private bool hasCalibrationStepThreeForcedValues;

        private bool hasImpedanceVariationDetetctedStepOne;
        private bool hasImpedanceVariationDetetctedStepTwo;
        private bool hasImpedanceVariationDetetctedStepThree;

        private bool isCalibrationStepOneOk;
        private bool isCalibrationStepTwoOk;
        private bool isCalibrationStepThreeOk;

        private bool errorBitB5orB6DetectedCalibrationStepOne;
        private bool errorBitB5orB6DetectedCalibrationStepTwo;
        private bool errorBitB5orB6DetectedCalibrationStepThree;

        private bool minimumAmplitudesDetectedCalibrationStepOne;
        private bool minimumAmplitudesDetectedCalibrationStepTwo;
        private bool minimumAmplitudesDetectedCalibrationStepThree;

        /// <summary>
        /// All three steps share these limits, so they hold whatever the most recently called
        /// Initialize method read from the facade.
        /// </summary>
        private double uMinLim;
        private double iMinLim;
        private bool minAmpDetectedOnVoltage;
        private bool minAmpDetectedOnCurrent;
        /// <summary>
        /// Running minima of the calculated amplitudes; they carry over between calls unless
        /// exactly one step is marked done.
        /// </summary>
        private double minVolt;
        private double minCurr;

        /// <summary>
        /// Neither event sets the per-step flags, and CheckThree and the Ok properties read only
        /// those flags, so the flags have to be set through their properties for a failure to count
        /// there.
        /// </summary>
        public event EventHandler errorMinimumAmplitudesDetected;
        public event EventHandler errorFlagBitB5orB6Occurred;

        /// <summary>
        /// Static and keyed by structure object through Hashtable's use of the key's Equals and
        /// GetHashCode, so entries stay until RemoveCalibrationChecker drops them.
        /// </summary>
        private static Hashtable calibrationCheckersTable = new Hashtable();

        internal ComplexNumber FinalAvImpStepOne
        {
            set { finalAvImpStepOne = value; }
        }
        internal ComplexNumber FinalAvImpStepTwo
        {
            set { finalAvImpStepTwo = value; }
        }
        internal ComplexNumber FinalAvImpStepThree
        {
            set { finalAvImpStepThree = value; }
        }

        internal double FinalSDStepOne
        {
            set { finalSDStepOne = value; }
        }
        internal double FinalSDStepTwo
        {
            set { finalSDStepTwo = value; }
        }
        internal double FinalSDStepThree
        {
            set { finalSDStepThree = value; }
        }
        public bool IsCalibrationStepOneDone
        {
            get { return isCalibrationStepOneDone; }
            set { isCalibrationStepOneDone = value; }
        }
        public bool IsCalibrationStepTwoDone
        {
            get { return isCalibrationStepTwoDone; }
            set { isCalibrationStepTwoDone = value; }
        }
        public bool IsCalibrationStepThreeDone
        {
            get { return isCalibrationStepThreeDone; }
            set { isCalibrationStepThreeDone = value; }
        }
        public bool HasCalibrationStepOneForcedValues
        {
            get { return hasCalibrationStepOneForcedValues; }
            set { hasCalibrationStepOneForcedValues = value; }
        }
        public bool HasCalibrationStepTwoForcedValues
        {
            get { return hasCalibrationStepTwoForcedValues; }
            set { hasCalibrationStepTwoForcedValues = value; }
        }
        public bool HasCalibrationStepThreeForcedValues
        {
            get { return hasCalibrationStepThreeForcedValues; }
            set { hasCalibrationStepThreeForcedValues = value; }
        }
        public bool HasImpedanceVariationDetetctedStepOne
        {
            get { return hasImpedanceVariationDetetctedStepOne; }
            set { hasImpedanceVariationDetetctedStepOne = value; }
        }
        public bool HasImpedanceVariationDetetctedStepTwo
        {
            get { return hasImpedanceVariationDetetctedStepTwo; }
            set { hasImpedanceVariationDetetctedStepTwo = value; }
        }
        public bool HasImpedanceVariationDetetctedStepThree
        {
            get { return hasImpedanceVariationDetetctedStepThree; }
            set { hasImpedanceVariationDetetctedStepThree = value; }
        }

        public bool IsCalibrationStepOneOk
        {
            get
            {
                // Recomputed on every read, so the field is only as fresh as the last get; a step
                // is ok only when it is done and none of the forced-value, impedance-variation,
                // minimum-amplitude or B5/B6 flags is set.
                isCalibrationStepOneOk = isCalibrationStepOneDone &&
                    !hasCalibrationStepOneForcedValues &&
                    !hasImpedanceVariationDetetctedStepOne &&
                    !minimumAmplitudesDetectedCalibrationStepOne &&
                    !errorBitB5orB6DetectedCalibrationStepOne;
                return isCalibrationStepOneOk;
            }
        }
        public bool IsCalibrationStepTwoOk
        {
            get
            {
                // Same rule as step one, applied to the step-two flags.
                isCalibrationStepTwoOk = isCalibrationStepTwoDone &&
                    !hasCalibrationStepTwoForcedValues &&
                    !hasImpedanceVariationDetetctedStepTwo &&
                    !minimumAmplitudesDetectedCalibrationStepTwo &&
                    !errorBitB5orB6DetectedCalibrationStepTwo;
                return isCalibrationStepTwoOk;
            }
        }
        public bool IsCalibrationStepThreeOk
        {
            get
            {
                // Same rule as step one, applied to the step-three flags.
                isCalibrationStepThreeOk = isCalibrationStepThreeDone &&
                    !hasCalibrationStepThreeForcedValues &&
                    !hasImpedanceVariationDetetctedStepThree &&
                    !minimumAmplitudesDetectedCalibrationStepThree &&
                    !errorBitB5orB6DetectedCalibrationStepThree;
                return isCalibrationStepThreeOk;
            }
        }

        public bool ErrorBitB5orB6DetectedCalibrationStepOne
        {
            get { return errorBitB5orB6DetectedCalibrationStepOne; }
            set { errorBitB5orB6DetectedCalibrationStepOne = value; }
        }
        public bool ErrorBitB5orB6DetectedCalibrationStepTwo
        {
            get { return errorBitB5orB6DetectedCalibrationStepTwo; }
            set { errorBitB5orB6DetectedCalibrationStepTwo = value; }
        }
        public bool ErrorBitB5orB6DetectedCalibrationStepThree
        {
            get { return errorBitB5orB6DetectedCalibrationStepThree; }
            set { errorBitB5orB6DetectedCalibrationStepThree = value; }
        }
        public bool MinimumAmplitudesDetectedCalibrationStepOne
        {
            get { return minimumAmplitudesDetectedCalibrationStepOne; }
            set { minimumAmplitudesDetectedCalibrationStepOne = value; }
        }
        public bool MinimumAmplitudesDetectedCalibrationStepTwo
        {
            get { return minimumAmplitudesDetectedCalibrationStepTwo; }
            set { minimumAmplitudesDetectedCalibrationStepTwo = value; }
        }
        public bool MinimumAmplitudesDetectedCalibrationStepThree
        {
            get { return minimumAmplitudesDetectedCalibrationStepThree; }
            set { minimumAmplitudesDetectedCalibrationStepThree = value; }
        }

        public bool MinAmpDetectedOnVoltage
        {
            get { return minAmpDetectedOnVoltage; }
        }

        public bool MinAmpDetectedOnCurrent
        {
            get { return minAmpDetectedOnCurrent; }
        }

        private CalibrationChecker()
        {

        }

        ///<summary>
        /// Get a calibration checker for a certain line/cable.
        ///</summary>
        public static CalibrationChecker GetCalibrationChecker(IPCMNavigatorStructureObject nso)
        {
            if (calibrationCheckersTable.Contains(nso))
            {
                return (CalibrationChecker)calibrationCheckersTable[nso];
            }
            CalibrationChecker calibrationChecker = new CalibrationChecker();
            calibrationChecker.selection = FunctionSelection.GetFunctionSelection(nso);
            // The checker goes into the table before CalibrationFactors.GetCalibrationFactors
            // runs, because that call asks for this checker again; it then finds and returns this
            // same instance instead of building another one and recursing without end.
            calibrationCheckersTable.Add(nso, calibrationChecker);
            calibrationChecker.parameterFacade = ParameterFacade.GetParameterFacade(nso);
            calibrationChecker.calFactors = CalibrationFactors.GetCalibrationFactors(nso);
            return calibrationChecker;
        }

        ///<summary>
        /// Remove a calibration checker from memory.
        ///</summary>
        public static void RemoveCalibrationChecker(IPCMNavigatorStructureObject selectedNSO)
        {
            // Null is ignored, and only this table's entry is dropped; the CalibrationFactors
            // entry for the same object stays until RemoveCalibrationFactor is called.
            if (selectedNSO != null)
            {
                if (calibrationCheckersTable.Contains(selectedNSO))
                {
                    calibrationCheckersTable.Remove(selectedNSO);
                }
            }
        }

        /// <summary>
        /// Clears every step-one result and flag, then reads the RMS voltage and current limits
        /// inside a facade session for the selected function. Call it before a step-one run so
        /// IsCalibrationStepOneOk does not see flags from an earlier run.
        /// </summary>
        public void InitializeCheckParametersCalibrationStepOne()
        {
            finalAvImpStepOne = new ComplexNumber();
            finalSDStepOne = 0;
            hasCalibrationStepOneForcedValues = false;
            hasImpedanceVariationDetetctedStepOne = false;
            isCalibrationStepOneDone = false;
            isCalibrationStepOneOk = false;
            minimumAmplitudesDetectedCalibrationStepOne = false;
            errorBitB5orB6DetectedCalibrationStepOne = false;
            parameterFacade.BeginSession(selection.SelectedFunction);
            uMinLim = parameterFacade.MinLimitRMSVoltage;
            iMinLim = parameterFacade.MinLimitRMSCurrent;
            parameterFacade.EndSession(selection.SelectedFunction);
        }

        /// <summary>
        /// Same reset for step two; it also overwrites the limits shared by all steps.
        /// </summary>
        public void InitializeCheckParametersCalibrationStepTwo()
        {
            finalAvImpStepTwo = new ComplexNumber();
            finalSDStepTwo = 0;
            hasCalibrationStepTwoForcedValues = false;
            hasImpedanceVariationDetetctedStepTwo = false;
            isCalibrationStepTwoDone = false;
            isCalibrationStepTwoOk = false;
            minimumAmplitudesDetectedCalibrationStepTwo = false;
            errorBitB5orB6DetectedCalibrationStepTwo = false;
            parameterFacade.BeginSession(selection.SelectedFunction);
            uMinLim = parameterFacade.MinLimitRMSVoltage;
            iMinLim = parameterFacade.MinLimitRMSCurrent;
            parameterFacade.EndSession(selection.SelectedFunction);
        }

        /// <summary>
        /// Same reset for step three; it also overwrites the shared limits.
        /// </summary>
        public void InitializeCheckParametersCalibrationStepThree()
        {
            finalAvImpStepThree = new ComplexNumber();
            finalSDStepThree = 0;
            hasCalibrationStepThreeForcedValues = false;
            hasImpedanceVariationDetetctedStepThree = false;
            isCalibrationStepThreeDone = false;
            isCalibrationStepThreeOk = false;
            minimumAmplitudesDetectedCalibrationStepThree = false;
            errorBitB5orB6DetectedCalibrationStepThree = false;
            parameterFacade.BeginSession(selection.SelectedFunction);
            uMinLim = parameterFacade.MinLimitRMSVoltage;
            iMinLim = parameterFacade.MinLimitRMSCurrent;
            parameterFacade.EndSession(selection.SelectedFunction);
        }

        /// <summary>
        /// Check 1
        /// </summary>
        public bool CheckOne()
        {
            // Fails when any two step averages lie closer than the constant multiple of the
            // largest deviation. For example, with deviations 1, 2 and 4, all three pairwise
            // distances must reach four times the constant.
            ComplexNumber firstDiff = finalAvImpStepOne - finalAvImpStepTwo;
            ComplexNumber secondDiff = finalAvImpStepOne - finalAvImpStepThree;
            ComplexNumber thirDiff = finalAvImpStepTwo - finalAvImpStepThree;
            double maxSd = MaximumOf(MaximumOf(finalSDStepOne, finalSDStepTwo), finalSDStepThree);
            bool checkOne = true;
            if (firstDiff.GetModulus() < Constants.Calibration.Check_Check1_TimesMaxSdCkOne * maxSd
                || secondDiff.GetModulus() < Constants.Calibration.Check_Check1_TimesMaxSdCkOne * maxSd
                || thirDiff.GetModulus() < Constants.Calibration.Check_Check1_TimesMaxSdCkOne * maxSd)
            {
                checkOne = false;
            }
            return checkOne;
        }

        /// <summary>
        /// Check 2a
        /// </summary>
        public bool CheckTwoA()
        {
            bool checkTwoA = false;
            // Passes only when the real part of the suggested multiplier is positive and that of
            // the suggested addition is negative. With averages 300, 200 and 100 and a connected
            // impedance of 100, the factors are 0.5 and -50, so it passes.
            if (calFactors.SuggestedMultiplierK1.Real > 0 && calFactors.SuggestedAdditionK2.Real < 0)
            {
                checkTwoA = true;
            }
            return checkTwoA;
        }

        /// <summary>
        /// Check 2b
        /// </summary>
        public bool CheckTwoB()
        {
            bool checkTwoB = true;

            // Applies the suggested factors as K1·Z + K2; the example factors map averages 300,
            // 200 and 100 to 100, 50 and 0.
            ComplexNumber avImpCalcOne = calFactors.SuggestedMultiplierK1 * finalAvImpStepOne + calFactors.SuggestedAdditionK2;
            ComplexNumber avImpCalcTwo = calFactors.SuggestedMultiplierK1 * finalAvImpStepTwo + calFactors.SuggestedAdditionK2;
            ComplexNumber avImpCalcThree = calFactors.SuggestedMultiplierK1 * finalAvImpStepThree + calFactors.SuggestedAdditionK2;


            // The moduli are taken from the calculated values above, not from the raw step
            // averages.
            double modAvImpCalcOne = avImpCalcOne.GetModulus();
            double modAvImpCalcTwo = avImpCalcTwo.GetModulus();
            double modAvImpCalcThree = avImpCalcThree.GetModulus();
            double maxModAvImpCalc = MaximumOf(MaximumOf(modAvImpCalcOne, modAvImpCalcTwo), modAvImpCalcThree);

            // Fails when the corrected step-one and step-three values differ by less than the
            // constant fraction of the largest corrected modulus; in the example the ratio is 100
            // / 100 = 1.
            if ((avImpCalcOne - avImpCalcThree).GetModulus() / maxModAvImpCalc
                < Constants.Calibration.Check_Check2b_ImpMinDiffCkTwoB)
            {
                checkTwoB = false;
            }

            return checkTwoB;
        }

        /// <summary>
        /// Check 3
        /// </summary>
        public void CheckBitB5orB6SetThree(int errorInt)
        {
            // Only raises the event; it records nothing in the per-step error flags.
            if (IsBitB5orB6Set(errorInt))
            {
                if (errorFlagBitB5orB6Occurred != null)
                {
                    errorFlagBitB5orB6Occurred(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Check 3
        /// </summary>
        public void CalculateMinimumAplitudesForCheckThree(List<double> calcAmpVoltList, List<double> calcAmpCurrList)
        {
            // Both flags are cleared first, so they describe only the minima as they stand after
            // this call.
            minAmpDetectedOnVoltage = false;
            minAmpDetectedOnCurrent = false;
            double minCalcAmpVolt = GetMinimum(calcAmpVoltList);
            double minCalcAmpCurr = GetMinimum(calcAmpCurrList);

            // When exactly one step is marked done, the minima restart from this call's values;
            // with none, two or three steps done, they only move down. For example, step one alone
            // with voltages 5, 3 and 4 stores 3; a later call with steps one and two done stores
            // 2.5 if that is the new minimum, but a minimum of 3.5 leaves 3.
            if ((isCalibrationStepOneDone && !isCalibrationStepTwoDone && !isCalibrationStepThreeDone) ||
                (!isCalibrationStepOneDone && isCalibrationStepTwoDone && !isCalibrationStepThreeDone) ||
                (!isCalibrationStepOneDone && !isCalibrationStepTwoDone && isCalibrationStepThreeDone))
            {
                minVolt = minCalcAmpVolt;
                minCurr = minCalcAmpCurr;
            }
            else
            {
                if (minCalcAmpVolt < minVolt)
                {
                    minVolt = minCalcAmpVolt;
                }
                if (minCalcAmpCurr < minCurr)
                {
                    minCurr = minCalcAmpCurr;
                }
            }

            // Each minimum is compared with a constant multiple of the limit loaded by the last
            // Initialize method.
            if (minVolt < Constants.Calibration.Check_Check3_TimesUminLimCkThree * uMinLim)
            {
                minAmpDetectedOnVoltage = true;
            }
            if (minCurr < Constants.Calibration.Check_Check3_TimesIminLimCkThree * iMinLim)
            {
                minAmpDetectedOnCurrent = true;
            }

            // The event fires after both flags are set in this call, so handlers can read
            // MinAmpDetectedOnVoltage and MinAmpDetectedOnCurrent.
            if (minVolt < Constants.Calibration.Check_Check3_TimesUminLimCkThree * uMinLim
                || minCurr < Constants.Calibration.Check_Check3_TimesIminLimCkThree * iMinLim)
            {
                if (errorMinimumAmplitudesDetected != null)
                {
                    errorMinimumAmplitudesDetected(this, EventArgs.Empty);
                }
            }
        }

        public bool CheckThree()
        {
            bool checkThree = true;
            // Fails if any step has a B5/B6 error flag or a minimum-amplitude flag set, whether or
            // not that step is marked done.
            if (errorBitB5orB6DetectedCalibrationStepOne ||
                errorBitB5orB6DetectedCalibrationStepTwo ||
                errorBitB5orB6DetectedCalibrationStepThree ||
                minimumAmplitudesDetectedCalibrationStepOne ||
                minimumAmplitudesDetectedCalibrationStepTwo ||
                minimumAmplitudesDetectedCalibrationStepThree)
            {
                checkThree = false;
            }
            return checkThree;
        }

        private bool IsBitB5orB6Set(int errorInt)
        {
            // BitConverter.GetBytes follows the machine's byte order. On little-endian machines,
            // indices 5 and 6 are the bits of value 32 and 64, so 32, 64 and 96 give true and 128
            // gives false.
            BitArray errorBits = new BitArray(BitConverter.GetBytes(errorInt));
            if (!errorBits[5] && !errorBits[6])
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts steps as done even when they carry forced values or error flags; it does not
        /// consult the Ok properties.
        /// </summary>
        public bool AreAllThreeCalibrationStepsPerformed()
        {
            return isCalibrationStepOneDone && isCalibrationStepTwoDone && isCalibrationStepThreeDone;
        }

        private double GetMinimum(List<double> listOfValues)
        {
            // Starting at double.MaxValue makes that the result for an empty list.
            double min = double.MaxValue;
            foreach (double value in listOfValues)
            {
                if (value < min)
                    min = value;
            }
            return min;
        }

        /// <summary>
        /// Returns NaN if either argument is NaN. A NaN first argument is caught explicitly, and a
        /// NaN second argument fails the comparison and falls through, so MaximumOf(3, NaN) and
        /// MaximumOf(NaN, 3) both give NaN.
        /// </summary>
        private double MaximumOf(double first, double second)
        {
            if (first > second)
            {
                return first;
            }
            if (double.IsNaN(first))
            {
                return first;
            }
            return second;
        }

        /// <summary>
        /// Mirrors MaximumOf, with the same NaN handling.
        /// </summary>
        private double MinimumOf(double first, double second)
        {
            if (first < second)
            {
                return first;
            }
            if (double.IsNaN(first))
            {
                return first;
            }
            return second;
        }

        /// <summary>
        /// Running state for CalculateFloatingAvgAndStandardDeviation, kept between calls: the
        /// divisor, the running variance, the noise level and the bounds it is taken from.
        /// InitializeValues must reset it before each new collection, or values from the previous
        /// step carry in.
        /// </summary>
        int n;
        double q;
        double noiseLevel;
        double max = 0;
        double min = 1E7;

        /// <summary>
        /// Window sizes come from the calibration constants, truncated to int.
        /// </summary>
        int initialCalcWindow = (int)Constants.Calibration.Criteria_InitialCalcWindow;
        int windowOne = (int)Constants.Calibration.Criteria_WindowOne;
        int windowTwo = (int)Constants.Calibration.Criteria_WindowTwo;

        internal ComplexNumber CalculateFloatingAvgAndStandardDeviation(Reading reading,
                                                                        int readingNumber,
                                                                        ComplexNumber floatingAverage,
                                                                        out double standardDeviation,
                                                                        ComplexNumber presentMultiplierK1,
                                                                        ComplexNumber presentAdditionK2)
        {                      
            standardDeviation = 0;
            ComplexNumber impedance = reading.MeasuredImpedance;
            // Inverts the mapping K1·Z + K2, using the present factors passed in.
            impedance = (impedance - presentAdditionK2) / presentMultiplierK1;

            // readingNumber must start at 1, as CalculateCalibrationResult does. The divisor
            // follows it up to windowOne, giving a plain mean, and then stays at windowOne, giving
            // a moving average weighted 1/windowOne.
            if (readingNumber < windowOne)
            {
                n = readingNumber;
            }
            else
            {
                n = windowOne;
            }

            // At reading initialCalcWindow + 1, the variance is seeded as 1000 times the square of
            // the noise level gathered so far. At every other reading, it moves by 1/n toward the
            // squared gap between this modulus and the previous average's modulus; for instance, a
            // first reading of modulus 10 against an average of 0 gives q = 100 and a deviation of
            // 10.
            if (readingNumber == initialCalcWindow + 1)
            {
                q = noiseLevel * noiseLevel * 1000;
            }
            else
            {
                q += (Math.Pow(impedance.GetModulus() - floatingAverage.GetModulus(), 2) - q) / n;
            }

            standardDeviation = Math.Sqrt(q);
            // The deviation above uses the average from before this update. With n = 1, the
            // average becomes the reading itself, 0 + (10 − 0) / 1 = 10; a second reading of 12
            // with n = 2 then gives 11.
            floatingAverage = floatingAverage + (impedance - floatingAverage) / (double)n;

            // Only readings up to windowTwo widen max and min, so the noise level stops changing
            // after that; moduli 10, 12 and 9 give 12 − 9 = 3.
            if (readingNumber <= windowTwo)
            {
                if (impedance.GetModulus() > max)
                    max = impedance.GetModulus();

                if (impedance.GetModulus() < min)
                    min = impedance.GetModulus();

                noiseLevel = max - min;
            }

            return floatingAverage;
        }

        /// <summary>
        /// max starts at 0 and min at 1E7, so the first modulus between them replaces both.
        /// </summary>
        internal void InitializeValues()
        {
            n = 0;
            q = 0;
            noiseLevel = 0;
            max = 0;
            min = 1E7;
        }
    }
}
