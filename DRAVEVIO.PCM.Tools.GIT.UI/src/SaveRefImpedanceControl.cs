/*
 * Lets the user enter one reference impedance during commissioning and submit it. Initialize has
 * to run first: it fetches the facades and managers for the selected navigator object and
 * subscribes to function-selection changes. BindDataToRefImpComplexNumberControl loads a value
 * only when a monitoring reading has an average impedance. The submit handler checks the process
 * stage, the entered parts and the parameter limits, then tests the value and asks for
 * confirmation on alarm or trip. It builds the pairwise fault resistances, pushes the value
 * through the PST manager, and raises ReferenceImpedanceUpdated before CommissioningStatusChanged.
 * SetProcessStatus is called from outside to set the stage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal partial class SaveRefImpedanceControl : UserControl
    {
        #region private member variables

        private MonitoringFacade monitoringFacade;
        private PSTManager pSTManager;
        private FunctionSelection functionSelection;
        /// <summary>
        /// Identifies which reference impedance is being edited. Only a successful bind sets it,
        /// and ClearRefImpedance leaves it unchanged. Validation, the checker test, the PST update
        /// and the warning texts all use it, the texts as its integer number.
        /// </summary>
        private ReferenceImpedance refImpedanceName;
        private ParameterFacade parameterFacade;
        /// <summary>
        /// Holds whatever SetProcessStatus last passed in. The submit handler refuses to act while
        /// it is NotStarted or Submitted.
        /// </summary>
        private ProcessStatus commissioningProcessStatus;
        private IPCMNavigatorStructureObject selectedNSO;

        #endregion

        #region Events

        /// <summary>
        /// Raised with ProcessStatus.Submitted only after the PST update and
        /// ReferenceImpedanceUpdated have completed without an exception.
        /// </summary>
        internal event EventHandler<ProcessStatusEventArgs> CommissioningStatusChanged;

        /// <summary>
        /// Carries the impedance name, its value, the list of pairwise fault resistances and, when
        /// the comment box has text, the commissioning comment.
        /// </summary>
        internal event EventHandler<ReferenceImpedanceUpdatedEventArgs> ReferenceImpedanceUpdated;

        #endregion
   
        #region constructors

        /// <summary>
        /// Only builds the child controls; the facade fields stay null until Initialize runs, so
        /// the other members need Initialize first.
        /// </summary>
        internal SaveRefImpedanceControl()
        {
            InitializeComponent();
        }

        #endregion

        #region public member methods

        /// <summary>
        /// Each call subscribes functionSelection_SelectedFunctionChanged again, so the handler
        /// runs once per call made.
        /// </summary>
        internal void Initialize(IPCMNavigatorStructureObject selectedNso)
        {
            selectedNSO = selectedNso;
            GITHelpProvider.GetGITHelpProvider(selectedNSO).SetHelpParameters(
                this, "DRAVEVIO.PCM.TOOLS.ICT.COMMISSIONING.SAVEREFIMPEDANCE.html", HelpNavigator.Topic, true);

            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNso);
            pSTManager = PSTManager.GetPSTManager(selectedNso);
            parameterFacade = ParameterFacade.GetParameterFacade(selectedNso);

            functionSelection = FunctionSelection.GetFunctionSelection(selectedNso);
            functionSelection.SelectedFunctionChanged += functionSelection_SelectedFunctionChanged;
        }

        /// <summary>
        /// The comment box becomes editable whatever the reading returns. The monitoring session is
        /// opened and closed around the single GetReading call for the selected function.
        /// </summary>
        internal void BindDataToRefImpComplexNumberControl(
            ComplexNumber selectedRefImpedanceValue, ReferenceImpedance selectedRefImpedanceName)
        {
            rtbCommissioningComment.ReadOnly = false;

            monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);

            Reading reading = this.monitoringFacade.GetReading();
            monitoringFacade.EndSession(this.functionSelection.SelectedFunction);

            // The commissioning measurement values should not be shown unless there is a success reading

            if (reading.AvgImpedance != null)
            {
                // If the reading has no average impedance, the name, value and title all keep
                // their previous contents.
                refImpedanceName = selectedRefImpedanceName;
                refImpComplexNumberControl.Value = selectedRefImpedanceValue;
                // The title ends with the enum's numeric value; for example, a name whose value is
                // 2 gives the reference-impedance text followed by " 2".
                refImpComplexNumberControl.TitleText = Dyn_Resources.REFERENCE_IMPEDANCE_TEXT_2 + " " + ((int)selectedRefImpedanceName).ToString();
            }
        }

        /// <summary>
        /// Returns the control to its empty state: default title, no value, no comment, and the
        /// comment box locked.
        /// </summary>
        internal void ClearRefImpedance()
        {
            refImpComplexNumberControl.TitleText = Dyn_Resources.REFERENCE_IMPEDANCE_TEXT;
            refImpComplexNumberControl.ClearContent();
            rtbCommissioningComment.Clear();
            rtbCommissioningComment.ReadOnly = true;
        }

        internal void SetProcessStatus(ProcessStatus status)
        {
            commissioningProcessStatus = status;
        }

        #endregion

        #region private member methods

        /// <summary>
        /// Checks run in this order: process stage, real part, imaginary part, missing value,
        /// resistance limit, reactance limit. The first one that fails shows its message and stops;
        /// nothing is sent to the parameter facade before the limit checks.
        /// </summary>
        private void submitToPSTButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Submitting is refused before commissioning has started and after the reference
                // impedance has been submitted. This check runs before any validation, so an
                // out-of-stage click never touches the value.
                if (commissioningProcessStatus == ProcessStatus.NotStarted ||
                    commissioningProcessStatus == ProcessStatus.Submitted)
                {
                    GITMessageBox.Show(Dyn_Resources.REF_IMPEDANCE_PROCESS_STATUS_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Validate is what updates the InvalidRealValue and InvalidImaginaryValue flags
                // read just below.
                refImpComplexNumberControl.Validate();
                if (refImpComplexNumberControl.InvalidRealValue)
                {
                    GITMessageBox.Show(Dyn_Resources.INVALID_REAL_PART_SAVE_REF_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (refImpComplexNumberControl.InvalidImaginaryValue)
                {
                    GITMessageBox.Show(Dyn_Resources.INVALID_IMG_PART_SAVE_REF_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (refImpComplexNumberControl.Value == null)
                {
                    GITMessageBox.Show(Dyn_Resources.REF_IMP_NOT_FOUND_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (!parameterFacade.IsValidReferenceResistance(refImpedanceName, refImpComplexNumberControl.Value))
                {
                    GITMessageBox.Show(Dyn_Resources.REF_R_NOT_VALID_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (!parameterFacade.IsValidReferenceReactance(refImpedanceName, refImpComplexNumberControl.Value))
                {
                    GITMessageBox.Show(Dyn_Resources.REF_C_NOT_VALID_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The parameter session opened here is closed either when the user answers No or
                // after the fault-resistance list is built.
                parameterFacade.BeginSession(this.functionSelection.SelectedFunction);

                CommissioningChecker commissionigChecker = CommissioningChecker.GetCommissioningChecker(selectedNSO);
                commissionigChecker.InitializeCommissioningParameters();
                TestResult result = commissionigChecker.TestReferenceImpedance(refImpedanceName, refImpComplexNumberControl.Value);

                // When the test result is not ALARM, TRIP or ALARMANDTRIP, no question is asked;
                // dialogResult stays None and submission goes ahead.
                DialogResult dialogResult = DialogResult.None;

                if (result == TestResult.ALARM)
                {
                    dialogResult = GITMessageBox.Show(
                        Dyn_Resources.FAULT_RESISTANCE_MSG + " " + ((int)refImpedanceName).ToString()
                        + " " + Dyn_Resources.CAUSING_ALARM + Environment.NewLine + Dyn_Resources.SUBMIT_TO_PST, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                else if (result == TestResult.TRIP)
                {
                    dialogResult = GITMessageBox.Show(
                        Dyn_Resources.FAULT_RESISTANCE_MSG + " " + ((int)refImpedanceName).ToString()
                        + " " + Dyn_Resources.CAUSING_TRIPPING + Environment.NewLine + Dyn_Resources.SUBMIT_TO_PST, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                else if (result == TestResult.ALARMANDTRIP)
                {
                    dialogResult = GITMessageBox.Show(
                        Dyn_Resources.FAULT_RESISTANCE_MSG + " " + ((int)refImpedanceName).ToString()
                        + " " + Dyn_Resources.CAUSING_ALARM_AND_TRIPPING + Environment.NewLine + Dyn_Resources.SUBMIT_TO_PST, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                // Only an explicit No cancels; Yes continues to the submission.
                if (dialogResult == DialogResult.No)
                {
                    parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                    return;
                }
                // FTP is disabled when the ref Imp is outside the boundary
                if (parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled)
                {
                    GITMessageBox.Show(Dyn_Resources.FUNC_TRIP_DISABLED_WHEN_SUBMITTOPST_MSG,
                                       Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                }
                // The finally block below restores the default cursor, whether the submission
                // succeeds or throws.
                this.Cursor = Cursors.WaitCursor;

                try
                {
                    List<CommissioningFaultResistance> commFaultResistanceList = new List<CommissioningFaultResistance>();
                    // The count comes from the parameter facade for the current function
                    // selection; the loops below use it as 1-based indices into the checker's
                    // reference impedances.
                    int refImpCount = parameterFacade.GetReferenceImpedances(functionSelection).Count;

                    ComplexNumber firstFaultImpedance = null;
                    ComplexNumber secondFaultImpedance = null;
                    // Builds every ordered pair of distinct indices, so both (1,2) and (2,1) are
                    // added. For example, a count of 3 gives 6 entries, and a count of 0 or 1
                    // gives an empty list.
                    for (int firstIndex = 1; firstIndex <= refImpCount; firstIndex++)
                    {
                        firstFaultImpedance = commissionigChecker.GetReferenceImpedance(firstIndex);
                        for (int secondIndex = 1; secondIndex <= refImpCount; secondIndex++)
                        {
                            if (firstIndex != secondIndex)
                            {
                                secondFaultImpedance = commissionigChecker.GetReferenceImpedance(secondIndex);
                                // The fault resistance is stored as the absolute value of RfCalc
                                // for the pair.
                                commFaultResistanceList.Add(new CommissioningFaultResistance(firstIndex, secondIndex,
                                                                                      Math.Abs(commissionigChecker.RfCalc(firstFaultImpedance, secondFaultImpedance))));
                            }
                        }
                    }

                    parameterFacade.EndSession(this.functionSelection.SelectedFunction);

                    // The PST update runs after the pair list is built and before either event is
                    // raised, so listeners see the value already pushed.
                    this.pSTManager.UpdateRefImpedance(this.functionSelection.SelectedFunction, refImpedanceName, this.refImpComplexNumberControl.Value);

                    if (ReferenceImpedanceUpdated != null)
                    {
                        ReferenceImpedanceUpdatedEventArgs eventArgs = new ReferenceImpedanceUpdatedEventArgs();
                        eventArgs.RefImpedanceName = this.refImpedanceName;
                        eventArgs.RefImpedanceValue = this.refImpComplexNumberControl.Value;
                        eventArgs.CommFaultResistanceList = commFaultResistanceList;
                        // An empty comment box leaves CommissioningComment at whatever the
                        // event-args type starts with.
                        if (rtbCommissioningComment.Text != null &&
                            rtbCommissioningComment.Text.Length > 0)
                        {
                            eventArgs.CommissioningComment = rtbCommissioningComment.Text;
                        }
                        ReferenceImpedanceUpdated(this, eventArgs);
                    }

                    if (CommissioningStatusChanged != null)
                    {
                        CommissioningStatusChanged(
                            this, new ProcessStatusEventArgs(ProcessStatus.Submitted));
                    }
                }
                catch (Exception ex)
                {
                    // Failures while building the list, updating or raising events land here; the
                    // exception object is created with the file-log category and the stack trace
                    // as its text, and it is not thrown.
                    new PCMToolException(ex.StackTrace, Category.FileLog); 
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the stage checks, validation, the checker test and the
                // dialogs; each is recorded twice, as the message for the file log and as the full
                // text for the console log.
                new PCMToolException(ex.Message, Category.FileLog);
                new PCMToolException(ex.ToString(), Category.ConsoleLog); 
            }
        }

        /// <summary>
        /// Subscribed in Initialize. The Enabled setting here is the only place in this class that
        /// changes it.
        /// </summary>
        private void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching to no function (None) leaves the control untouched. Any other function
                // clears the value and comment and re-enables the control.
                if (functionSelection.SelectedFunction !=  FunctionBlock.None)
                {
                    ClearRefImpedance();
                    this.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                new PCMToolException(ex.Message, Category.FileLog);
                new PCMToolException(ex.ToString(), Category.ConsoleLog); 
            }
        }

        #endregion
    }
}
