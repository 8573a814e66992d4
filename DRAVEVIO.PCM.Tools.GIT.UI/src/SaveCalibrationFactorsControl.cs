/*
 * Shows the present calibration factors K1, K2 and reference impedance Zref1, read through
 * ParameterFacade, beside the suggested ones held by CalibrationFactors. It reports the state of
 * the three calibration steps and of the checks in CalibrationChecker as text, and sends the
 * edited suggestions to PSTManager. Initialize must run first: it fetches the helpers for the
 * given navigator object and subscribes to their change events. Those events then refresh the
 * present values, bind the suggested values, or reset everything when the selected function
 * changes. The owner passes the measurement status in through SetProcessStatus and calls
 * BindCalibrationResultMessage to rebuild the report. A successful submit raises
 * CalibrationFactorsUpdated first and then CalibrationStatusChanged with Completed.
 */
#region Using directives


using System;
using System.Text;
using System.Windows.Forms;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// Represents a user control used to save the calibration factors.
    /// </summary>
    internal partial class SaveCalibrationFactorsControl : UserControl
    {
        #region Instances of tool specific classes

        /// <summary>
        /// Instance of GIT.Logic.ParameterFacade.
        /// </summary>
        private ParameterFacade parameterFacade;

        /// <summary>
        /// Instance of GIT.Logic.CalibrationFactors.
        /// </summary>
        private CalibrationFactors calFactors;

        /// <summary>
        /// Instance of GIT.Logic.PSTManager.
        /// </summary>
        private PSTManager pSTManager;

        /// <summary>
        /// Instance of GIT.Logic.FunctionSelection.
        /// </summary>
        private FunctionSelection functionSelection;

        /// <summary>
        /// Instance of GIT.Logic.PDSManager
        /// </summary>
        private PDSManager pDSManager;

        /// <summary>
        /// Status of the impedance measurement process.
        /// </summary>
        private ProcessStatus mesaurementProcessStatus;

        /// <summary>
        /// Instance of GIT.Logic.CalibrationChecker
        /// </summary>
        private CalibrationChecker checker;
        #endregion

        #region Events & Event Handling Delegates

        /// <summary>
        /// Calibration status changed event is fired when the calibration status changes.
        /// </summary>
        internal event EventHandler<ProcessStatusEventArgs> CalibrationStatusChanged;

        /// <summary>
        /// Occurs when calibration result is not found.
        /// </summary>
        internal event EventHandler CalibrationResultNotFound;

        /// <summary>
        /// Calibration factors changed event is fired when the calibration factors are changed.
        /// </summary>
        internal event EventHandler<CalibrationFactorsUpdatedEventArgs> CalibrationFactorsUpdated;

        #endregion

        /// <summary>
        /// Initializes a new instance of the SaveCalibrationFactorsControl class.
        /// </summary>
        internal SaveCalibrationFactorsControl()
        {
            // This call is required by the designer.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the instances of different tool specific classes.
        /// </summary>
        /// <param name="selectedNSO">Nso of the relay </param>
        internal void Initialize(IPCMNavigatorStructureObject selectedNSO)
        {
            //Intilize the GIT Help Parameters
            GITHelpProvider.GetGITHelpProvider(selectedNSO).SetHelpParameters
                (this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.SAVECALFACTORS.html", HelpNavigator.Topic, true);

            // Each helper comes from its static Get factory, keyed by the same selectedNSO
            // argument. These fields stay null until this method runs, and the event handlers and
            // the submit handler dereference them without null checks. Initialize must therefore
            // be called before the control is shown or used.
            this.pDSManager = PDSManager.GetPDSManager(selectedNSO);
            this.calFactors = CalibrationFactors.GetCalibrationFactors(selectedNSO);
            // Recomputed factors reach the suggested fields only through this subscription. The
            // handler binds them once all three calibration steps are performed.
            this.calFactors.CalibrationFactorsChanged += new EventHandler(this.calFactors_CalibrationFactorsChanged);
            this.parameterFacade = ParameterFacade.GetParameterFacade(selectedNSO);
            // Values read from the device reach the read-only present fields through this
            // subscription.
            this.parameterFacade.ParameterSettingsChanged += new EventHandler(this.parameterFacade_ParameterSettingsChanged);
            this.pSTManager = PSTManager.GetPSTManager(selectedNSO);
            // The checker is assigned after the calFactors subscription above, and the calFactors
            // handler uses it. A CalibrationFactorsChanged raised before this line would meet a
            // null checker; it would be caught and logged by that handler.
            this.checker = CalibrationChecker.GetCalibrationChecker(selectedNSO);
            this.functionSelection = FunctionSelection.GetFunctionSelection(selectedNSO);
            // A change of function clears the measured collections, the suggested factors and the
            // checker state for all three steps. Any earlier calibration work is therefore
            // discarded when the user switches function.
            this.functionSelection.SelectedFunctionChanged
                += new EventHandler(this.functionSelection_SelectedFunctionChanged);
        }

        /// <summary>
        /// Binds the present calibration result to the tool
        /// </summary>
        private void BindPresentCalibrationResult()
        {
            // Only parameterFacade is null-checked here. functionSelection is used unguarded, so
            // Initialize must also have assigned it before this method is called.
            if (this.parameterFacade != null)
            {
                // The reads run between BeginSession and EndSession for the selected function.
                // When this is called from the settings-changed handler, this pair nests inside
                // the session that handler has already opened for the same function.
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);

                // K1 and K2 are shown exactly as read. Only Zref1 below is rounded before display.
                this.multiplierK1OldComplexNumberControl.Value = this.parameterFacade.PresentMultiplierK1;
                this.additionK2OldComplexNumberControl.Value = this.parameterFacade.PresentAdditionK2;
                // RefImpedances is indexed with ReferenceImpedance.one, the same key the submit
                // handler passes to PSTManager. The value is rounded with precision 3 for display
                // only.
                this.presentZref1ComplexNumberControl.Value = ComplexNumber.Round(this.parameterFacade.RefImpedances[ReferenceImpedance.one], 3);

                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
        }

        /// <summary>
        /// Initializes the message where user will get the calibration results.
        /// </summary>
        private void InitializeCalibrationResultMessage()
        {
            // Fills the result box with three "step not performed" lines and the "not determined"
            // line. This is the same text BindCalibrationResultMessage produces when none of the
            // three steps has been done.
            StringBuilder calibrationResultMessage = new StringBuilder();
            calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP1_NOT_PERFORMED);
            calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP2_NOT_PERFORMED);
            calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP3_NOT_PERFORMED);
            calibrationResultMessage.AppendLine(Dyn_Resources.K1_K2_REF1_NOT_DETERMINED);
            calibrationResultTextBox.Text = calibrationResultMessage.ToString();
        }

        /// <summary>
        /// Binds the suggested calibration result to the tool
        /// </summary>
        private void BindSuggestedCalibrationResult()
        {
            // When calFactors exists there are two outcomes. Either all three suggested fields are
            // filled, or CalibrationResultNotFound is raised and the fields keep whatever they
            // showed before.
            if (this.calFactors != null)
            {
                if (this.calFactors.AreCalibrationFactorsDetermined)
                {
                    // These three editable fields are what the submit handler later rounds,
                    // validates and sends, so values the user types here replace the computed
                    // ones.
                    this.multiplierK1NewComplexNumberControl.Value = this.calFactors.SuggestedMultiplierK1;
                    this.additionK2NewComplexNumberControl.Value = this.calFactors.SuggestedAdditionK2;
                    // The suggested Zref is shown as stored, without rounding. Rounding with
                    // precision 4 happens only when the user submits.
                    this.suggestedZref1ComplexNumberControl.Value = this.calFactors.SuugestedReferenceImpedanceZref;
                }
                else
                {
                    // The null check keeps the raise from throwing a NullReferenceException when
                    // no one has subscribed.
                    if (this.CalibrationResultNotFound != null) 
                    {
                        CalibrationResultNotFound(this, EventArgs.Empty); 
                    }
                }
            }
        }
        
        /// <summary>
        /// Clears the calibration result displayed on the UI.
        /// </summary>
        internal void ClearCalibrationResult()
        {
            // Clears only the three editable suggested fields; the read-only present fields keep
            // their values. IntializeUIonConfigurationInconsistentOrIEDOffLine clears all six.
            this.multiplierK1NewComplexNumberControl.ClearContent();
            this.additionK2NewComplexNumberControl.ClearContent();
            this.suggestedZref1ComplexNumberControl.ClearContent();
        }

        /// <summary>
        /// Initializes the UI when configurtaion is inconsistent or IED is Offline
        /// </summary>
        internal void IntializeUIonConfigurationInconsistentOrIEDOffLine()
        {
            // Unlike ClearCalibrationResult, this also clears the three read-only present fields,
            // leaving every value field on the control empty.
            this.multiplierK1OldComplexNumberControl.ClearContent();
            this.multiplierK1NewComplexNumberControl.ClearContent();
            this.additionK2NewComplexNumberControl.ClearContent();
            this.additionK2OldComplexNumberControl.ClearContent();
            this.suggestedZref1ComplexNumberControl.ClearContent();
            this.presentZref1ComplexNumberControl.ClearContent();
        }
        
        /// <summary>
        /// Sets the Process Status member variable value.
        /// </summary>
        /// <param name="status">Process Status Enum</param>
        internal void SetProcessStatus(ProcessStatus status)
        {
            // The stored status is read only by submitToPSTButton_Click, which refuses to submit
            // while it equals ProcessStatus.Running.
            this.mesaurementProcessStatus = status;
        }

        /// <summary>
        /// Binds the calibration result message to the tool tool box.
        /// </summary>
        internal void BindCalibrationResultMessage()
        {
            // Builds one of three reports. If all steps are performed and everything passed, it
            // shows the four PASSED lines. If all steps are performed but any flag or check is
            // false, it shows warnings, per-check results and an explanation. Otherwise it shows a
            // done or not-done line for each step plus the not-determined line. checker must have
            // been set by Initialize.
            StringBuilder calibrationResultMessage = null;
            if( checker.AreAllThreeCalibrationStepsPerformed())
            {
                // The short report needs all three step-Ok flags and all four checks to be true. A
                // single false sends control to the detailed report, which still lists each
                // passing check as passed.
                if (checker.IsCalibrationStepOneOk && checker.IsCalibrationStepTwoOk && checker.IsCalibrationStepThreeOk &&
                checker.CheckOne() && checker.CheckTwoA() && checker.CheckTwoB() && checker.CheckThree())
                    {

                        // Each report replaces the whole text box content; nothing from an earlier
                        // report is kept.
                        calibrationResultMessage = new StringBuilder();
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_1_PASSED);
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_2a_PASSED);
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_2b_PASSED);
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_3_PASSED);
                        calibrationResultTextBox.Text = calibrationResultMessage.ToString();                                            
                    }
                
                else 
                {
                    // initialize the text along with the warnings.
                    calibrationResultMessage = new StringBuilder();

                    // Warnings come first, one line per condition, in fixed order: forced values
                    // for steps one to three, then impedance variation for steps one to three,
                    // then minimum amplitude for steps one to three.
                    if(checker.HasCalibrationStepOneForcedValues)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP1_FORCED);
                    }

                    if(checker.HasCalibrationStepTwoForcedValues)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP2_FORCED);
                    }

                    if(checker.HasCalibrationStepThreeForcedValues)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP3_FORCED);
                    }

                    if(checker.HasImpedanceVariationDetetctedStepOne)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP1_DETECTED_IMP_VAR);
                    }

                    if (checker.HasImpedanceVariationDetetctedStepTwo)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP2_DETECTED_IMP_VAR);
                    }

                    if (checker.HasImpedanceVariationDetetctedStepThree)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP3_DETECTED_IMP_VAR);
                    }

                    // Either error bit B5/B6 or a minimum amplitude in step one gives the same
                    // single line. When both are true, the line is still added only once.
                    if ( checker.ErrorBitB5orB6DetectedCalibrationStepOne ||
                        checker.MinimumAmplitudesDetectedCalibrationStepOne)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP1_MIN_AMP_DETECTED);
                    }

                    if ( checker.ErrorBitB5orB6DetectedCalibrationStepTwo ||
                        checker.MinimumAmplitudesDetectedCalibrationStepTwo)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP2_MIN_AMP_DETECTED);
                    }

                    if ( checker.ErrorBitB5orB6DetectedCalibrationStepThree ||
                        checker.MinimumAmplitudesDetectedCalibrationStepThree)
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP3_MIN_AMP_DETECTED);
                    }

                    // A blank line separates the warnings from the check results. If no warning
                    // applied, the report starts with this blank line.
                    calibrationResultMessage.AppendLine(String.Empty);

                    // build the passed message parts
                    if(checker.CheckOne())
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_1_PASSED);
                    }
                    else
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_1_FAILED);
                    }

                    if(checker.CheckTwoA())
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_2a_PASSED);
                    }
                    else
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_2a_FAILED);
                    }

                    if(checker.CheckTwoB())
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_2b_PASSED);
                    }
                    else
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_2b_FAILED);
                    }

                    if(checker.CheckThree())
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_3_PASSED);
                    }
                    else
                    {
                        calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_CHECK_3_FAILED);
                    }

                    calibrationResultMessage.AppendLine(String.Empty);
                    // Example: step two is not Ok but all four checks pass. The report then holds
                    // the step warnings, four PASSED lines, a blank line and one more empty line,
                    // because AddOutputMessageWhenTestFail returns an empty string when every
                    // check passes.
                    calibrationResultMessage.AppendLine(AddOutputMessageWhenTestFail());            
                                        
                    calibrationResultTextBox.Text = calibrationResultMessage.ToString();
                }
            }
            else
            {
                // Reached when not all three steps are performed. Each step reports done or not
                // done on its own, so any mix is possible, for example steps one and three done
                // with step two pending.
                calibrationResultMessage = new StringBuilder();

                if(checker.IsCalibrationStepOneDone)
                {
                    calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP1_PERFORMED);
                }
                else
                {
                    calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP1_NOT_PERFORMED);
                }

                if(checker.IsCalibrationStepTwoDone)
                {
                    calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP2_PERFORMED);
                }
                else
                {
                    calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP2_NOT_PERFORMED);
                }

                if(checker.IsCalibrationStepThreeDone)
                {
                    calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP3_PERFORMED);
                }
                else
                {
                    calibrationResultMessage.AppendLine(Dyn_Resources.CALIB_STEP3_NOT_PERFORMED);
                }

                // This branch always ends with the not-determined line, since at least one step is
                // missing.
                calibrationResultMessage.AppendLine(Dyn_Resources.K1_K2_REF1_NOT_DETERMINED);
                
                calibrationResultTextBox.Text = calibrationResultMessage.ToString();
            }
            
        }

        /// <summary>
        /// Builds the warning messge parts depending upon the test fail condition.
        /// </summary>
        private string AddOutputMessageWhenTestFail()
        {
            // Picks one explanation from the pass/fail pattern of the four checks. The fifteen
            // branches cover every pattern except all four passing; that pattern matches no branch
            // and returns the empty string set here.
            string outputMessage = string.Empty;
            // Only the Stator function selects the stator text. Any other selected function, None
            // included, selects the rotor text. This part is used only in branches where check
            // three failed.
            string generalMessagePart1 = functionSelection.SelectedFunction == FunctionBlock.Stator
                ? Dyn_Resources.UMAX_SETTING_NOT_CORRECT_STATOR
                : Dyn_Resources.UMAX_SETTING_NOT_CORRECT_ROTOR;
            // The first seven branches cover check three passing with at least one of checks 1, 2a
            // and 2b failing. Each message is the combined failure headline, then FAILEDTEST_CAUSE
            // with no separator between them, then cause lines joined by Environment.NewLine.
            if(!checker.CheckOne() && checker.CheckTwoA() && checker.CheckTwoB() && checker.CheckThree())
            {
                outputMessage = Dyn_Resources.CHECK1_FAILED_MSG +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                Dyn_Resources.NOISE_TOO_LARGE_MSG + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG;
                
            }
            else if (checker.CheckOne() && !checker.CheckTwoA() && checker.CheckTwoB() && checker.CheckThree())
            {
                    // Only check 2a failed: the causes are the condition not changed properly and
                    // wrongly connected cables.
                    outputMessage = Dyn_Resources.CHECK2A_FAILED_MSG +
                                    Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                    Dyn_Resources.CONDITION_NOT_CHANGED_PROPERLY + Environment.NewLine + 
                                    Dyn_Resources.CHECK2A_FAILED_WRONGLY_CONNECTED_CABLES;
            }
            else if (!checker.CheckOne() && !checker.CheckTwoA() && checker.CheckTwoB() && checker.CheckThree())
            {
                    outputMessage = Dyn_Resources.CHECK1_2A_FAILED_MSG +
                                    Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                    Dyn_Resources.CONDITION_NOT_CHANGED_PROPERLY + Environment.NewLine + 
                                    Dyn_Resources.SYSTEM_GROUNDED_MSG + Environment.NewLine + 
                                    Dyn_Resources.NOISE_TOO_LARGE_MSG;
            }
            else if (checker.CheckOne() && checker.CheckTwoA() && !checker.CheckTwoB() && checker.CheckThree())
            {
                outputMessage = Dyn_Resources.CHECK2B_FAILED_MSG +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                Dyn_Resources.IMP_PROTECTED_OBJ_TOO_SMALL + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG;
            }
            else if (!checker.CheckOne() && checker.CheckTwoA() && !checker.CheckTwoB() && checker.CheckThree())
            {
                outputMessage = Dyn_Resources.CHECK1_2B_FAILED_MSG +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                Dyn_Resources.IMP_PROTECTED_OBJ_TOO_SMALL + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG + Environment.NewLine + 
                                Dyn_Resources.NOISE_TOO_LARGE_MSG;
            }
            else if (checker.CheckOne() && !checker.CheckTwoA() && !checker.CheckTwoB() && checker.CheckThree())
            {
                outputMessage = Dyn_Resources.CHECK2A_2B_FAILED_MSG +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                Dyn_Resources.IMP_PROTECTED_OBJ_TOO_SMALL + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG + Environment.NewLine + 
                                Dyn_Resources.CONDITION_NOT_CHANGED_PROPERLY + Environment.NewLine + 
                                Dyn_Resources.CHECK2A_FAILED_WRONGLY_CONNECTED_CABLES;
            }
            else if (!checker.CheckOne() && !checker.CheckTwoA() && !checker.CheckTwoB() && checker.CheckThree())
            {
                outputMessage = Dyn_Resources.CHECK1_2A_2B_FAILED_MSG +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                Dyn_Resources.IMP_PROTECTED_OBJ_TOO_SMALL + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG + Environment.NewLine + 
                                Dyn_Resources.CONDITION_NOT_CHANGED_PROPERLY + Environment.NewLine + 
                                Dyn_Resources.CHECK2A_FAILED_WRONGLY_CONNECTED_CABLES;
            }
            else if (checker.CheckOne() && checker.CheckTwoA() && checker.CheckTwoB() && !checker.CheckThree())
            {
                // For failures that include check three, the headline depends on the
                // minimum-amplitude flags. The ifs run in order and later ones overwrite earlier
                // ones. Voltage only gives _MSG_1, current only gives _MSG_2, and both give
                // _MSG_3. Neither leaves the headline empty, so the text starts directly with
                // FAILEDTEST_CAUSE.
                string generalMessage = string.Empty;

                if (checker.MinAmpDetectedOnVoltage)
                {
                    generalMessage = Dyn_Resources.CHECK3_FAILED_MSG_1;
                }

                if (checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK3_FAILED_MSG_2;
                }

                if (checker.MinAmpDetectedOnVoltage && checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK3_FAILED_MSG_3;
                }

                // Every failure of check three lists the same five lines after FAILEDTEST_CAUSE:
                // the Umax text chosen above, object not grounded, injected frequency not found
                // and measured impedance too low. Branches where other checks also failed append
                // those checks' cause lines after these.
                outputMessage = generalMessage +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                generalMessagePart1  + Environment.NewLine + 
                                Dyn_Resources.PROTECTED_OBJ_NOT_GROUNDED +  Environment.NewLine + 
                                Dyn_Resources.INJECTED_FREQ_NOT_FOUND +  Environment.NewLine + 
                                Dyn_Resources.MEAS_IMP_PROTECTED_OBJ_TOO_LOW;
            }
            else if (!checker.CheckOne() && checker.CheckTwoA() && checker.CheckTwoB() && !checker.CheckThree())
            {
                string generalMessage = string.Empty;

                if (checker.MinAmpDetectedOnVoltage)
                {
                    generalMessage = Dyn_Resources.CHECK1_3_FAILED_MSG_1;
                }

                if (checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK1_3_FAILED_MSG_2;
                }

                if (checker.MinAmpDetectedOnVoltage && checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK1_3_FAILED_MSG_3;
                }

                // Check one also failed, so the noise and known-impedance causes used by the
                // check-one-only branch are appended.
                outputMessage = generalMessage +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                generalMessagePart1  + Environment.NewLine + 
                                Dyn_Resources.PROTECTED_OBJ_NOT_GROUNDED + Environment.NewLine + 
                                Dyn_Resources.INJECTED_FREQ_NOT_FOUND + Environment.NewLine + 
                                Dyn_Resources.MEAS_IMP_PROTECTED_OBJ_TOO_LOW + Environment.NewLine + 
                                Dyn_Resources.NOISE_TOO_LARGE_MSG + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG;
            }
            else if (checker.CheckOne() && !checker.CheckTwoA() && checker.CheckTwoB() && !checker.CheckThree())
            {
                string generalMessage = string.Empty;

                if (checker.MinAmpDetectedOnVoltage)
                {
                    generalMessage = Dyn_Resources.CHECK2A_3_FAILED_MSG_1;
                }

                if (checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK2A_3_FAILED_MSG_2;
                }

                if (checker.MinAmpDetectedOnVoltage && checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK2A_3_FAILED_MSG_3;
                }

                outputMessage = generalMessage +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                generalMessagePart1  + Environment.NewLine + 
                                Dyn_Resources.PROTECTED_OBJ_NOT_GROUNDED + Environment.NewLine + 
                                Dyn_Resources.INJECTED_FREQ_NOT_FOUND + Environment.NewLine + 
                                Dyn_Resources.MEAS_IMP_PROTECTED_OBJ_TOO_LOW + Environment.NewLine + 
                                Dyn_Resources.CONDITION_NOT_CHANGED_PROPERLY + Environment.NewLine + 
                                Dyn_Resources.CHECK2A_FAILED_WRONGLY_CONNECTED_CABLES;
            }
            else if (!checker.CheckOne() && !checker.CheckTwoA() && checker.CheckTwoB() && !checker.CheckThree())
            {
                string generalMessage = string.Empty;

                if (checker.MinAmpDetectedOnVoltage)
                {
                    generalMessage = Dyn_Resources.CHECK1_2A_3_FAILED_MSG_1;
                }

                if (checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK1_2A_3_FAILED_MSG_2;
                }

                if (checker.MinAmpDetectedOnVoltage && checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK1_2A_3_FAILED_MSG_3;
                }

                outputMessage = generalMessage +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                generalMessagePart1  + Environment.NewLine + 
                                Dyn_Resources.PROTECTED_OBJ_NOT_GROUNDED + 
                                Environment.NewLine + Dyn_Resources.INJECTED_FREQ_NOT_FOUND + Environment.NewLine + 
                                Dyn_Resources.MEAS_IMP_PROTECTED_OBJ_TOO_LOW + Environment.NewLine + 
                                Dyn_Resources.CONDITION_NOT_CHANGED_PROPERLY + Environment.NewLine + 
                                Dyn_Resources.SYSTEM_GROUNDED_MSG + Environment.NewLine + 
                                Dyn_Resources.NOISE_TOO_LARGE_MSG;
            }
            else if (checker.CheckOne() && checker.CheckTwoA() && !checker.CheckTwoB() && !checker.CheckThree())
            {
                string generalMessage = string.Empty;

                if (checker.MinAmpDetectedOnVoltage)
                {
                    generalMessage = Dyn_Resources.CHECK2B_3_FAILED_MSG_1;
                }

                if (checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK2B_3_FAILED_MSG_2;
                }

                if (checker.MinAmpDetectedOnVoltage && checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK2B_3_FAILED_MSG_3;
                }

                outputMessage = generalMessage +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine + 
                                generalMessagePart1  + Environment.NewLine + 
                                Dyn_Resources.PROTECTED_OBJ_NOT_GROUNDED + Environment.NewLine + 
                                Dyn_Resources.INJECTED_FREQ_NOT_FOUND + Environment.NewLine + 
                                Dyn_Resources.MEAS_IMP_PROTECTED_OBJ_TOO_LOW + Environment.NewLine + 
                                Dyn_Resources.IMP_PROTECTED_OBJ_TOO_SMALL + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG;
            }
            else if (!checker.CheckOne() && checker.CheckTwoA() && !checker.CheckTwoB() && !checker.CheckThree())
            {
                string generalMessage = string.Empty;

                if (checker.MinAmpDetectedOnVoltage)
                {
                    generalMessage = Dyn_Resources.CHECK1_2B_3_FAILED_MSG_1;
                }

                if (checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK1_2B_3_FAILED_MSG_2;
                }

                if (checker.MinAmpDetectedOnVoltage && checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK1_2B_3_FAILED_MSG_3;
                }

                outputMessage = generalMessage +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine +  
                                generalMessagePart1  + Environment.NewLine + 
                                Dyn_Resources.PROTECTED_OBJ_NOT_GROUNDED + Environment.NewLine +  
                                Dyn_Resources.INJECTED_FREQ_NOT_FOUND + Environment.NewLine +  
                                Dyn_Resources.MEAS_IMP_PROTECTED_OBJ_TOO_LOW + Environment.NewLine + 
                                Dyn_Resources.IMP_PROTECTED_OBJ_TOO_SMALL + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG + Environment.NewLine + 
                                Dyn_Resources.NOISE_TOO_LARGE_MSG;
            }
            else if (checker.CheckOne() && !checker.CheckTwoA() && !checker.CheckTwoB() && !checker.CheckThree())
            {
                string generalMessage = string.Empty; 

                if ( checker.MinAmpDetectedOnVoltage)
                {
                    generalMessage = Dyn_Resources.CHECK2A_2B_3_FAILED_MSG_1;
                }

                if ((checker.MinAmpDetectedOnCurrent))
                {
                    generalMessage = Dyn_Resources.CHECK2A_2B_3_FAILED_MSG_2;
                }

                if (checker.MinAmpDetectedOnVoltage && checker.MinAmpDetectedOnCurrent)
                {
                    generalMessage = Dyn_Resources.CHECK2A_2B_3_FAILED_MSG_3;
                }

                outputMessage = generalMessage +
                                Dyn_Resources.FAILEDTEST_CAUSE + Environment.NewLine +  
                                generalMessagePart1  + Environment.NewLine + 
                                Dyn_Resources.PROTECTED_OBJ_NOT_GROUNDED + Environment.NewLine +  
                                Dyn_Resources.INJECTED_FREQ_NOT_FOUND + Environment.NewLine +  
                                Dyn_Resources.MEAS_IMP_PROTECTED_OBJ_TOO_LOW + Environment.NewLine + 
                                Dyn_Resources.IMP_PROTECTED_OBJ_TOO_SMALL + Environment.NewLine + 
                                Dyn_Resources.KNOWN_IMP_TOO_LARGE_MSG + Environment.NewLine + 
                                Dyn_Resources.CONDITION_NOT_CHANGED_PROPERLY + Environment.NewLine + 
                                Dyn_Resources.CHECK2A_FAILED_WRONGLY_CONNECTED_CABLES;
            }
            else if (!checker.CheckOne() && !checker.CheckTwoA() && !checker.CheckTwoB() && !checker.CheckThree())
            {
                // All four checks failing gives a fixed three-line message with no
                // FAILEDTEST_CAUSE line and no amplitude-based headline.
                outputMessage = Dyn_Resources.ABNORMAL_BEH_DETECTED + Environment.NewLine + 
                                Dyn_Resources.CHECK_CABLE_CONNECTION + Environment.NewLine + 
                                Dyn_Resources.VERIFY_INJ_FREQ_FOUND; 
            }

            // The caller adds this with AppendLine, so an empty result still contributes an empty
            // line to the report.
            return outputMessage;
        }
        #region Event Handlers

        /// <summary>
        /// Event handler for the changes made to the calibration factors.
        /// </summary>
        /// <param name="sender">parameter of type object</param>
        /// <param name="e"> parameter of type EventArgs</param>
        private void calFactors_CalibrationFactorsChanged(object sender, EventArgs e)
        {
            // Exceptions here are caught and turned into two PCMToolException objects, the message
            // with Category.Error and the full text with Category.Info. Nothing is rethrown, so
            // whoever raised CalibrationFactorsChanged never sees the failure. The other handlers
            // use the same pattern.
            try
            {
                // Suggested values are bound only after all three steps are performed. A change
                // while a step is still missing leaves the suggested fields as they are and does
                // not raise CalibrationResultNotFound.
                if( checker.AreAllThreeCalibrationStepsPerformed())
                {
                    // set the suggested calibration result.
                    this.BindSuggestedCalibrationResult();
                }
            }
            catch (Exception ex)
            {
                // catch the exception
                new PCMToolException(ex.Message, Category.Error);
                // The second object carries ex.ToString(), which includes the stack trace, while
                // the first carries only the message.
                new PCMToolException(ex.ToString(), Category.Info);
            }
        }

        /// <summary>
        /// Event handler for changes in parameters like technical key and start up value that might 
        /// change the suggested calibration result.
        /// </summary>
        /// <param name="sender">parameter of type object</param>
        /// <param name="e">parameter of type EventArgs</param>
        private void parameterFacade_ParameterSettingsChanged(object sender, EventArgs e)
        {
            // The session opened below surrounds the timestamp check and the binding, and
            // BindPresentCalibrationResult opens and closes its own session inside it.
            try
            {
                // set the settings for across session methods
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);

                // only if values are read from the device.
                if (this.parameterFacade.ValuesTimeStamp != DateTime.MinValue)
                {
                    // When the event arrives on a thread other than the control's, Invoke runs the
                    // binding on the UI thread and blocks until it finishes. EndSession below
                    // therefore always runs after the binding.
                    if (this.InvokeRequired)
                    {
                        // The delegate type is declared at the bottom of this class only so the
                        // parameterless method can be passed to Invoke.
                        this.Invoke(new UpdatePresentCalibrationFactorsUICallBack(this.BindPresentCalibrationResult));
                    }
                    else
                    {
                        // bind the present calibration result
                        this.BindPresentCalibrationResult();
                    }
                }

                // set the settings for across session methods
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
            catch (Exception ex)
            {
                // catch the exception
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Info);
            }
        }

        /// <summary>
        /// Handle changes to the SelectedFunction localVariable
        /// </summary>
        /// <param name="sender">parameter of type object</param>
        /// <param name="e">parameter of type EventArgs</param>
        private void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
        {
            // If SelectedFunction is None, nothing happens: the fields, the message and Enabled
            // all stay as they were.
            try
            {
                // enable / disable if various functions selected.
                if (this.functionSelection.SelectedFunction != FunctionBlock.None)
                {
                    // bind the present calibration result
                    this.BindPresentCalibrationResult();

                    // initialize calibration result message
                    this.InitializeCalibrationResultMessage();

                    // clear the calibration result
                    this.ClearCalibrationResult();

                    // enable to UI Controls.
                    this.Enabled = true;

                    // clear all the measured values for all the three calibration steps.
                    this.calFactors.FirstMeasuredImpedanceCollection = null;
                    // The measurements from all three steps are discarded together with the
                    // suggested factors. Nothing computed for the previous function is therefore
                    // left to submit for the new one.
                    this.calFactors.ConnectedImpedanceRk = null;
                    this.calFactors.SecondMeasuredImpedanceCollection = null;
                    this.calFactors.ThirdMeasuredImpedanceCollection = null;
                    this.calFactors.SuggestedAdditionK2 = null;
                    this.calFactors.SuggestedMultiplierK1 = null;
                    this.calFactors.SuugestedReferenceImpedanceZref = null;
                    // The checker's state for each of the three steps is reset as well, so the
                    // result report starts over as not performed.
                    this.checker.InitializeCheckParametersCalibrationStepOne();
                    this.checker.InitializeCheckParametersCalibrationStepTwo();
                    this.checker.InitializeCheckParametersCalibrationStepThree();
                    
                }
            }
            catch (Exception ex)
            {
                // catch the exception
                new PCMToolException(ex.Message, Category.Error);
                // As in the other handlers, both exception objects are created and nothing is
                // rethrown.
                new PCMToolException(ex.ToString(), Category.Info);
            }
        }

        /// <summary>
        /// Event handler for the submit to PST button click.
        /// </summary>
        /// <param name="sender">parameter of type object</param>
        /// <param name="e">parameter of type EventArgs</param>
        private void submitToPSTButton_Click(object sender, EventArgs e)
        {
            // The outer try covers the guards. An exception raised before the wait cursor is set
            // is logged the same way as in the other handlers.
            try
            {
                // check if an impedance measurement is in progress.
                if (this.mesaurementProcessStatus == ProcessStatus.Running)
                {
                    _ = GITMessageBox.Show(Dyn_Resources.IMP_MEAS_PROCESS_STATUS_MSG,
                        Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                // check if the calibration results are found.
                if (!this.calFactors.AreCalibrationFactorsDetermined 
                    || ComplexNumber.IsNull(this.multiplierK1NewComplexNumberControl.Value) 
                    || ComplexNumber.IsNull(this.additionK2NewComplexNumberControl.Value)
                    || ComplexNumber.IsNull(this.suggestedZref1ComplexNumberControl.Value))
                {
                    _ = GITMessageBox.Show(Dyn_Resources.CAL_FACTORS_NOT_FOUND_MSG,
                         Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);

                    return;
                }

                // The confirmation is asked only when all three steps are performed. The condition
                // covers the three step-Ok flags and checks 1, 2a and 2b. Check three is not part
                // of it, so a failure of check three alone submits without asking.
                if(checker.AreAllThreeCalibrationStepsPerformed())
                {
                    if(!checker.IsCalibrationStepOneOk || !checker.IsCalibrationStepTwoOk || !checker.IsCalibrationStepThreeOk || 
                    !checker.CheckOne() || !checker.CheckTwoA() || !checker.CheckTwoB())
                    {
                        //calibration and rconnected values are not appropriate
                        if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_SUBMIT_MSG,
                        Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                        {
                            // Answering No cancels before any value is rounded, stored or sent.
                            return;
                        }
                    }
                }
                
                // The Invalid flags below are read only after these Validate calls. They are
                // checked in the order K1, K2, Zref1, real part before imaginary, and only the
                // first problem found is reported.
                this.multiplierK1NewComplexNumberControl.Validate();
                this.additionK2NewComplexNumberControl.Validate();
                this.suggestedZref1ComplexNumberControl.Validate();

                if (this.multiplierK1NewComplexNumberControl.InvalidRealValue)
                {
                    _ = GITMessageBox.Show(Dyn_Resources.INVALID_REAL_PART_K1_MSG,
                       Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk);
                 return;
                }

                if (this.multiplierK1NewComplexNumberControl.InvalidImaginaryValue)
                {
                    _ = GITMessageBox.Show(Dyn_Resources.INVALID_IMG_PART_K1_KSG,
                        Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                if (this.additionK2NewComplexNumberControl.InvalidRealValue)
                {
                    _ = GITMessageBox.Show(Dyn_Resources.INVALID_REAL_PART_K2_MSG,
                        Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                if (this.additionK2NewComplexNumberControl.InvalidImaginaryValue)
                {
                    _ = GITMessageBox.Show(Dyn_Resources.INVALID_IMG_PART_K2_KSG,
                        Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                if (this.suggestedZref1ComplexNumberControl.InvalidRealValue)
                {
                    _ = GITMessageBox.Show(Dyn_Resources.INVALID_REF_IMP_REAL,
                       Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk);
                    return;
                }

                if (this.suggestedZref1ComplexNumberControl.InvalidImaginaryValue)
                {
                    _ = GITMessageBox.Show(Dyn_Resources.INVALID_REF_IMP_IMAG,
                       Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk);
                    return;
                }

                // From here on, the finally of the inner try restores the cursor, so every early
                // return below also leaves the default cursor.
                this.Cursor = Cursors.WaitCursor;

                // The suggestions are written into calFactors, rounded with precision 4, before
                // the range checks. If a check fails and returns, calFactors keeps these rounded
                // user values as its suggestions.
                try
                {
                    // Update the calibration factors
                    this.calFactors.SuggestedMultiplierK1 =
                        ComplexNumber.Round(this.multiplierK1NewComplexNumberControl.Value, 4);
                    this.calFactors.SuggestedAdditionK2 =
                        ComplexNumber.Round(this.additionK2NewComplexNumberControl.Value, 4);
                    // The reference impedance is rounded and stored like K1 and K2. The range and
                    // sign checks below test the stored values, not the raw text in the fields.
                    this.calFactors.SuugestedReferenceImpedanceZref =
                        ComplexNumber.Round(this.suggestedZref1ComplexNumberControl.Value, 4);

                    // Validate addition, multiplier and references
                    if (!parameterFacade.IsValidAddition(calFactors.SuggestedAdditionK2 ))
                    {
                        _ = GITMessageBox.Show(Dyn_Resources.CAL_FACTOR_ADDITION_OUT_OF_RANGE_MSG,
                                              Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                                              MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (!parameterFacade.IsValidMultiplier(calFactors.SuggestedMultiplierK1 ))
                    {
                        _ = GITMessageBox.Show(Dyn_Resources.CAL_FACTOR_MULTILPIER_OUT_OF_RANGE_MSG,
                                              Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                                              MessageBoxIcon.Asterisk);
                        return;
                    }

                    
                    // The real part of Zref1 is checked as text through
                    // ValidationUtility.IsPositiveNumber. When it fails, No cancels. Help opens
                    // the topic and then lets submission continue to the range checks, and Yes
                    // also continues.
                    if(!ValidationUtility.IsPositiveNumber(this.calFactors.SuugestedReferenceImpedanceZref.Real.ToString()))
                    {
                        HelpMessageBoxResult result = HelpMessageBox.Show(Dyn_Resources.CONFIRM_IMP_REAL_PART_NEGATIVE_MSG,
                                    Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, HelpMessageBoxButtons.YesNoWithHelp, 
                                    HelpMessageBoxIcon.Question);
                        if (result == HelpMessageBoxResult.No)
                        {
                           return;
                        }
                        else if (result == HelpMessageBoxResult.Help)
                        {
                            string fileName = HelpFile.ChmHelpFileName;
                            // An empty help file name ends the submission without showing help and
                            // without sending anything.
                            if(string.IsNullOrEmpty(fileName)) { return; }
                            Help.ShowHelp(this, fileName, "DRAVEVIO.PCM.TOOLS.ICT.COMMISSIONING.REFIMPEDANCEREALPARTNEAGATIVE.html");
                        }
                    }
                        
                    // Both the resistance and the reactance limits for reference impedance one
                    // must hold; failing either one cancels with the same message.
                    if (!parameterFacade.IsValidReferenceResistance(ReferenceImpedance.one, this.calFactors.SuugestedReferenceImpedanceZref) ||
                        !parameterFacade.IsValidReferenceReactance(ReferenceImpedance.one, this.calFactors.SuugestedReferenceImpedanceZref))
                    {
                        _ = GITMessageBox.Show(Dyn_Resources.CAL_REF_IMP_EXCEEDS_LIMIT,
                              Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                              MessageBoxIcon.Asterisk);
                        return;
                    }

                    parameterFacade.BeginSession(functionSelection.SelectedFunction);
                    // Disabled trip logic only produces a warning; the submission goes on. The
                    // session is opened here only to read this status.
                    if (parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled)
                    {
                        _ = GITMessageBox.Show(Dyn_Resources.FUNC_TRIP_DISABLED_WHEN_SUBMITTOPST_MSG,
                                Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                    }
                    parameterFacade.EndSession(functionSelection.SelectedFunction);

                    // submit the calibration factors to PST.
                    this.pSTManager.UpdateCalibrationResult(this.functionSelection.SelectedFunction,
                        ComplexNumber.Round(this.multiplierK1NewComplexNumberControl.Value, 4),
                        ComplexNumber.Round(this.additionK2NewComplexNumberControl.Value, 4),
                        ReferenceImpedance.one,
                        ComplexNumber.Round(this.suggestedZref1ComplexNumberControl.Value, 4),
                        this.IsCopyReferenceAllowed.Checked);

                    // fire an event to update the calibration in the main form.
                    if (this.CalibrationFactorsUpdated != null)
                    {
                        // These args are built after PSTManager.UpdateCalibrationResult has
                        // received the field values, rounded with precision 4, and the
                        // copy-reference checkbox state. They carry the calFactors object itself
                        // and the report text currently shown.
                        CalibrationFactorsUpdatedEventArgs calibrationFactorsUpdatedEventArgs = 
                            new CalibrationFactorsUpdatedEventArgs();
                        calibrationFactorsUpdatedEventArgs.CalFactors = this.calFactors;
                        calibrationFactorsUpdatedEventArgs.CalibrationResult = this.calibrationResultTextBox.Text;
                        this.CalibrationFactorsUpdated(this, calibrationFactorsUpdatedEventArgs);
                    }

                    // set the process status to Calibration Finished event.
                    if (this.CalibrationStatusChanged != null)
                    {
                        // Raised after CalibrationFactorsUpdated, so a listener reacting to
                        // Completed runs after the update listeners have already been called.
                        this.CalibrationStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Completed));
                    }
                }
                catch(Exception ex)
                {
                    // Only the stack trace is logged, with Category.Error, and nothing is
                    // rethrown, so the outer catch is not reached. If the PST update throws,
                    // neither event above is raised.
                    new PCMToolException(ex.StackTrace,Category.Error);
                }
                finally
                {
                    // Runs on success, on each early return inside the inner try and after its
                    // catch.
                    this.Cursor = Cursors.Default;
                }
                
            }
            catch (Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Info);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the resources and the event subscribers of the control.
        /// </summary>
        /// <param name="disposing">true value to dispose the objects else false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created by InitializeComponent, so in practice the disposing flag
            // decides this branch. The loops remove every delegate in the invocation lists of
            // CalibrationStatusChanged and CalibrationFactorsUpdated, dropping this control's
            // references to their subscribers.
            if (disposing && (components != null))
            {
                // Dispose the event handlers.
                if (CalibrationStatusChanged != null)
                {
                    foreach (Delegate d in CalibrationStatusChanged.GetInvocationList())
                    {
                        CalibrationStatusChanged -= (EventHandler<ProcessStatusEventArgs>)d;
                    }
                }

                if (CalibrationFactorsUpdated != null)
                {
                    foreach (Delegate d in CalibrationFactorsUpdated.GetInvocationList())
                    {
                        CalibrationFactorsUpdated -= (EventHandler<CalibrationFactorsUpdatedEventArgs>)d;
                    }
                }

                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base control is always released.
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// A parameterless delegate matching BindPresentCalibrationResult, used with Invoke in
        /// parameterFacade_ParameterSettingsChanged to run the binding on the UI thread.
        /// </summary>
        private delegate void UpdatePresentCalibrationFactorsUICallBack();
    }
}
