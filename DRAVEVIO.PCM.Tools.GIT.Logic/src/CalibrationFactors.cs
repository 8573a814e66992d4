/*
 * Keeps one set of calibration factors per navigator structure object and computes suggested
 * factors from three measured reading collections and a connected impedance. Callers set the
 * collections and the impedance through the properties. CalculateCalibrationResult then runs each
 * collection through the shared CalibrationChecker's floating average and stores the final
 * averages and deviations in that checker. Finally it derives the suggested multiplier, addition
 * and reference impedance and raises CalibrationFactorsChanged.
 */
using System;
using System.Collections;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data;
using System.Collections.Generic;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Class holding the calibration factors;
    /// </summary>
    public class CalibrationFactors
    {
        private ReadingCollection firstMeasuredImpedanceCollection;
        private ComplexNumber connectedImpedanceRk;
        private ReadingCollection secondMeasuredImpedanceCollection;
        private ComplexNumber suggestedMultiplierK1;
        private ComplexNumber suggestedAdditionK2;
        private ParameterFacade parameterFacade;
        private ReadingCollection thirdMeasuredImpedanceCollection;
        private ComplexNumber suugestedReferenceImpedanceZref;
        private CalibrationChecker calibrationChecker;
        /// <summary>
        /// Set by CalculateCalibrationResult and left unchanged when an input is missing.
        /// </summary>
        private bool areCalibrationFactorsDetermined = false;


        /// <summary>
        /// Static and keyed by structure object, like the checker table.
        /// </summary>
        private static Hashtable calibrationFactorsTable = new Hashtable();

        public event EventHandler CalibrationFactorsChanged;

        public ReadingCollection FirstMeasuredImpedanceCollection
        {
            get { return firstMeasuredImpedanceCollection; }
            set { firstMeasuredImpedanceCollection = value; }
        }

        public ComplexNumber ConnectedImpedanceRk
        {
            get { return connectedImpedanceRk; }
            set { connectedImpedanceRk = value; }
        }

        public ReadingCollection SecondMeasuredImpedanceCollection
        {
            get { return secondMeasuredImpedanceCollection; }
            set { secondMeasuredImpedanceCollection = value; }
        }

        public ReadingCollection ThirdMeasuredImpedanceCollection
        {
            get { return thirdMeasuredImpedanceCollection; }
            set { thirdMeasuredImpedanceCollection = value; }
        }

        public ComplexNumber SuggestedMultiplierK1
        {
            get { return suggestedMultiplierK1; }
            set { suggestedMultiplierK1 = value; }
        }
        
        public ComplexNumber SuggestedAdditionK2
        {
            get { return suggestedAdditionK2; }
            set { suggestedAdditionK2 = value; }
        }

        public ComplexNumber SuugestedReferenceImpedanceZref
        {
            get { return suugestedReferenceImpedanceZref; }
            set { suugestedReferenceImpedanceZref = value; }
        }

        public bool AreCalibrationFactorsDetermined
        {
            get { return areCalibrationFactorsDetermined; }
        }

        private CalibrationFactors()
        {

        }

        ///<summary>
        /// Get a Calibration Factors for a certain cable.
        ///</summary>
        public static CalibrationFactors GetCalibrationFactors(IPCMNavigatorStructureObject nso)
        {
            if (calibrationFactorsTable.Contains(nso))
            {
                return (CalibrationFactors)calibrationFactorsTable[nso];
            }
            CalibrationFactors calibrationFactors = new CalibrationFactors();
            // Added before CalibrationChecker.GetCalibrationChecker runs, since that call asks for
            // these factors again and must find this instance in the table.
            calibrationFactorsTable.Add(nso, calibrationFactors);
            calibrationFactors.parameterFacade = ParameterFacade.GetParameterFacade(nso);
            calibrationFactors.calibrationChecker = CalibrationChecker.GetCalibrationChecker(nso);
            return calibrationFactors;
        }

        ///<summary>
        /// Remove a calibration factor from memory.
        ///</summary>
        public static void RemoveCalibrationFactor(IPCMNavigatorStructureObject selectedNSO)
        {
            // Null is ignored; the checker for the same object keeps its own entry.
            if (selectedNSO != null)
            {
                if (calibrationFactorsTable.Contains(selectedNSO))
                {
                    calibrationFactorsTable.Remove(selectedNSO);
                }
            }
        }

        public void CalculateCalibrationResult()
        {
            // Nothing runs and no event fires unless all three collections and the connected
            // impedance are non-null.
            if (!ComplexNumber.IsNull(firstMeasuredImpedanceCollection) &&
                !ComplexNumber.IsNull(connectedImpedanceRk) &&
                !ComplexNumber.IsNull(secondMeasuredImpedanceCollection) &&
                !ComplexNumber.IsNull(thirdMeasuredImpedanceCollection))
            {
                // Passed to every reading so each impedance is taken back through the present
                // factors before averaging.
                ComplexNumber presentMultiplierK1 = parameterFacade.PresentMultiplierK1;
                ComplexNumber presentAdditionK2 = parameterFacade.PresentAdditionK2;
                ComplexNumber floatingAverageOne = new ComplexNumber(0, 0);
                double standardDeviationOne = 0;
                int i = 0;

                // Each pass resets the checker's running state and counts from 1. It keeps the
                // final average and the last reading's deviation, so an empty collection leaves
                // the average at zero and the deviation at 0.
                calibrationChecker.InitializeValues();
                foreach (Reading reading in FirstMeasuredImpedanceCollection)
                {
                    i += 1;
                    floatingAverageOne = calibrationChecker.CalculateFloatingAvgAndStandardDeviation(reading, i, floatingAverageOne, out standardDeviationOne, presentMultiplierK1, presentAdditionK2);
                }

                calibrationChecker.FinalAvImpStepOne = floatingAverageOne;
                calibrationChecker.FinalSDStepOne = standardDeviationOne;

                ComplexNumber floatingAverageTwo = new ComplexNumber(0, 0);
                double standardDeviationTwo = 0;

                i = 0;
                calibrationChecker.InitializeValues();
                foreach (Reading reading in secondMeasuredImpedanceCollection)
                {
                    i += 1;
                    floatingAverageTwo = calibrationChecker.CalculateFloatingAvgAndStandardDeviation(reading, i, floatingAverageTwo, out standardDeviationTwo, presentMultiplierK1, presentAdditionK2);
                }

                calibrationChecker.FinalAvImpStepTwo = floatingAverageTwo;
                calibrationChecker.FinalSDStepTwo = standardDeviationTwo;

                ComplexNumber floatingAverageThree = new ComplexNumber(0, 0);
                double standardDeviationThree = 0;

                i = 0;
                calibrationChecker.InitializeValues();
                foreach (Reading reading in thirdMeasuredImpedanceCollection)
                {
                    i += 1;
                    floatingAverageThree = calibrationChecker.CalculateFloatingAvgAndStandardDeviation(reading, i, floatingAverageThree, out standardDeviationThree, presentMultiplierK1, presentAdditionK2);
                }

                calibrationChecker.FinalAvImpStepThree = floatingAverageThree;
                calibrationChecker.FinalSDStepThree = standardDeviationThree;

                
                // Zeroed first so the suggestions stay zero when they cannot be computed.
                suggestedMultiplierK1 = new ComplexNumber(0, 0);
                suggestedAdditionK2 = new ComplexNumber(0, 0);
                suugestedReferenceImpedanceZref = new ComplexNumber(0, 0);

                // Step three's average must differ from the other two, because both differences
                // appear in the denominators below.
                if (floatingAverageOne != floatingAverageThree && floatingAverageTwo != floatingAverageThree)
                {
                    areCalibrationFactorsDetermined = true;
                    // K1 = Rk(A1 − A2) / ((A1 − A3)(A2 − A3)), K2 = −A3·K1 and Zref = Rk(A1 − A2)
                    // / (A2 − A3), each rounded to 4 places, which maps A3 to 0 and A1 to Zref.
                    // For example, Rk 100, A1 300, A2 200 and A3 100 give K1 0.5, K2 −50 and Zref
                    // 100.
                    suggestedMultiplierK1 = ComplexNumber.Round((connectedImpedanceRk * (floatingAverageOne - floatingAverageTwo)) / ((floatingAverageOne - floatingAverageThree) * (floatingAverageTwo - floatingAverageThree)), 4);
                    suggestedAdditionK2 = ComplexNumber.Round(-floatingAverageThree * suggestedMultiplierK1, 4);
                    suugestedReferenceImpedanceZref = ComplexNumber.Round((connectedImpedanceRk * (floatingAverageOne - floatingAverageTwo)) / (floatingAverageTwo - floatingAverageThree), 4);
                }
                else
                {
                    areCalibrationFactorsDetermined = false;
                }
                // Raised whether or not the factors were determined, so handlers need
                // AreCalibrationFactorsDetermined to tell the cases apart.
                if (CalibrationFactorsChanged != null)
                {
                    CalibrationFactorsChanged(this, EventArgs.Empty);
                }
            }
        }      
    }
}
