/*
 * Keeps one CommissioningChecker per navigator object in a static Hashtable, created on demand and
 * dropped by RemoveCommissioningChecker. InitializeCommissioningParameters loads the stored
 * reference impedances from the parameter facade: five for the stator function, two for the rotor.
 * TestReferenceImpedance puts a newly calculated impedance into the chosen slot and compares it
 * through RfCalc with each lower-numbered slot. If the magnitude for any such pair falls below
 * RAlarm or RTrip, the result becomes ALARM, TRIP or ALARMANDTRIP. GetReferenceImpedance reads the
 * slots back by number.
 */
using System;
using DRAVEVIO.PCM.DataTypes;
using System.Collections.Generic;
using DRAVEVIO.PCM.PCMInterfaces;
using System.Collections;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Commmissioning cheker class
    /// </summary>
    public sealed class CommissioningChecker
    {
        #region Fields

        /// <summary>
        /// Static and keyed by navigator object, so every caller that passes the same object shares
        /// one checker.
        /// </summary>
        private static Hashtable commissioningCheckersTable = new Hashtable();

        private ParameterFacade parameterFacade;
        private FunctionSelection selection;
        /// <summary>
        /// Slots 1 to 5; slots 3 to 5 are loaded only for the stator function, otherwise they keep
        /// whatever was last stored in them.
        /// </summary>
        private ComplexNumber referenceImpedance1, referenceImpedance2, referenceImpedance3, referenceImpedance4, referenceImpedance5;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only from GetCommissioningChecker.
        /// </summary>
        private CommissioningChecker()
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Gets the instance of GetCommissioningChecker
        /// </summary>
        /// <param name="nso">IPCMNavigatorStructureObject</param>
        /// <returns>CommissioningChecker</returns>
        public static CommissioningChecker GetCommissioningChecker(IPCMNavigatorStructureObject nso)
        {
            // An existing checker is returned as is; its selection and parameter facade stay those
            // bound on the first call.
            if (commissioningCheckersTable.Contains(nso))
            {
                return (CommissioningChecker)commissioningCheckersTable[nso];
            }

            CommissioningChecker newChecker = new CommissioningChecker();
            newChecker.selection = FunctionSelection.GetFunctionSelection(nso);
            commissioningCheckersTable.Add(nso, newChecker);
            newChecker.parameterFacade = ParameterFacade.GetParameterFacade(nso);
            return newChecker;
        }

        /// <summary>
        /// Initialize commissioning parameters
        /// </summary>
        public void InitializeCommissioningParameters()
        {
            // The function is read from the shared FunctionSelection on each call, so which slots
            // load depends on the function selected at that moment.
            parameterFacade.BeginSession(selection.SelectedFunction);

            // Any function other than stator or rotor loads nothing, and every slot keeps its
            // earlier value.
            if (selection.SelectedFunction == FunctionBlock.Stator)
            {
                referenceImpedance1 = parameterFacade.RefImpedances[ReferenceImpedance.one];
                referenceImpedance2 = parameterFacade.RefImpedances[ReferenceImpedance.two];
                referenceImpedance3 = parameterFacade.RefImpedances[ReferenceImpedance.three];
                referenceImpedance4 = parameterFacade.RefImpedances[ReferenceImpedance.four];
                referenceImpedance5 = parameterFacade.RefImpedances[ReferenceImpedance.five];
            }
            else if (selection.SelectedFunction == FunctionBlock.Rotor)
            {
                referenceImpedance1 = parameterFacade.RefImpedances[ReferenceImpedance.one];
                referenceImpedance2 = parameterFacade.RefImpedances[ReferenceImpedance.two];
            }
            parameterFacade.EndSession(selection.SelectedFunction);
        }

        /// <summary>
        /// Test reference impedance
        /// </summary>
        /// <param name="wantedRef">ReferenceImpedance</param>
        /// <param name="calcRefImpedence">ComplexNumber</param>
        /// <returns>TestResult</returns>
        public TestResult TestReferenceImpedance(ReferenceImpedance wantedRef, ComplexNumber calcRefImpedence)
        {
            // Stays NONE for slot one and for any unmatched value, since neither is compared with
            // anything.
            TestResult result = TestResult.NONE;
            parameterFacade.BeginSession(selection.SelectedFunction);
            switch (wantedRef)
            {
                case ReferenceImpedance.one:
                    // Slot one is stored without a test; it is the baseline for every later slot.
                    referenceImpedance1 = calcRefImpedence;
                    break;

                case ReferenceImpedance.two:
                    referenceImpedance2 = calcRefImpedence;
                    // The pair is judged by the absolute value of RfCalc, because RfCalc can
                    // return a negative number.
                    if (Math.Abs(RfCalc(referenceImpedance2, referenceImpedance1)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    // The trip check runs after the alarm check so GetTripMessage can merge them.
                    // E.g. |RfCalc| = 400 with RAlarm 1000 and RTrip 500 gives ALARM, then
                    // ALARMANDTRIP; with RAlarm 300 it gives TRIP alone.
                    if (Math.Abs(RfCalc(referenceImpedance2, referenceImpedance1)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    break;

                case ReferenceImpedance.three:
                    referenceImpedance3 = calcRefImpedence;
                    // The else-if chain stops at the first lower slot under the threshold; the
                    // result is the same whichever slot matched.
                    if (Math.Abs(RfCalc(referenceImpedance3, referenceImpedance1)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance3, referenceImpedance2)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    // The trip chain runs separately from the alarm chain, so each threshold is
                    // checked against every lower slot.
                    if (Math.Abs(RfCalc(referenceImpedance3, referenceImpedance1)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance3, referenceImpedance2)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    break;

                case ReferenceImpedance.four:
                    // Comparisons use the current slot values, whether loaded by
                    // InitializeCommissioningParameters or stored by earlier tests.
                    referenceImpedance4 = calcRefImpedence;
                    if (Math.Abs(RfCalc(referenceImpedance4, referenceImpedance1)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance4, referenceImpedance2)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance4, referenceImpedance3)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    if (Math.Abs(RfCalc(referenceImpedance4, referenceImpedance1)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance4, referenceImpedance2)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance4, referenceImpedance3)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    break;

                case ReferenceImpedance.five:
                    referenceImpedance5 = calcRefImpedence;
                    if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance1)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance2)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance3)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance4)) < parameterFacade.RAlarm)
                    {
                        result = TestResult.ALARM;
                    }
                    if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance1)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance2)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance3)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    else if (Math.Abs(RfCalc(referenceImpedance5, referenceImpedance4)) < parameterFacade.RTrip)
                    {
                        result = GetTripMessage(result);
                    }
                    break;
             
                default:
                    break;
            }
            // The session opened above is closed on every path through the switch before the
            // result is returned.
            parameterFacade.EndSession(selection.SelectedFunction);            
            return result;            
        }

        /// <summary>
        /// Gets test result
        /// </summary>
        /// <param name="result">TestResult</param>
        /// <returns>TestResult</returns>
        private TestResult GetTripMessage(TestResult result)
        {
            // ALARM becomes ALARMANDTRIP, and any other value becomes TRIP; TestReferenceImpedance
            // only passes NONE or ALARM here.
            return result == TestResult.ALARM ? TestResult.ALARMANDTRIP : TestResult.TRIP;
        }

        /// <summary>
        /// Gets near impedance result
        /// </summary>
        /// <param name="z1">ComplexNumber</param>
        /// <param name="z2">ComplexNumber</param>
        /// <returns>double</returns>
        public double RfCalc(ComplexNumber z1, ComplexNumber z2)
        {
            // Every path below overwrites or bypasses this NaN.
            double result = double.NaN;
            // Equal impedances return double.MaxValue, so an identical pair counts as far apart
            // and is not flagged against a finite threshold.
            if (z1 != z2)
            {
                // In complex arithmetic, (z2 - z1)/(z1*z2) equals 1/z1 - 1/z2, and the reciprocal
                // of its real part follows. E.g. z1 = 100, z2 = 50 gives 0.01 - 0.02 = -0.01, so
                // the result is -100 and callers use 100. A zero real part gives infinity.
                result = ((z2 - z1) / (z1 * z2)).Real;
                result = 1 / result;
            }
            else
            {
                return double.MaxValue;
            }
            return result;
        }

        /// <summary>
        /// Removes the commissioning checker
        /// </summary>
        /// <param name="selectedNSO">selected NSO</param>
        public static void RemoveCommissioningChecker(IPCMNavigatorStructureObject selectedNSO)
        {
            // The null check comes first because Hashtable.Contains throws on a null key.
            if (selectedNSO != null && commissioningCheckersTable.Contains(selectedNSO))
            {
                commissioningCheckersTable.Remove(selectedNSO);
            }
        }

        /// <summary>
        /// Gets reference impedance
        /// </summary>
        /// <param name="refImpNo">reference impedance number</param>
        /// <returns>ComplexNumber</returns>
        public ComplexNumber GetReferenceImpedance(int refImpNo)
        {
            // Valid numbers are 1 to 5; any other number returns a new ComplexNumber instead of
            // throwing.
            switch (refImpNo)
            {
                case 1:
                    return referenceImpedance1;
                case 2:
                    return referenceImpedance2;
                case 3:
                    return referenceImpedance3;
                case 4:
                    return referenceImpedance4;
                case 5:
                    return referenceImpedance5;
                default:
                    return new ComplexNumber();
            }
        }
        #endregion
    }
}
