/*
 * Event handlers on the main form react to child controls and facades, and keep the toolbar,
 * menus, tab pages and the shared installing, calibration and commissioning status fields in step.
 * Choosing stator or rotor resets those statuses, shows the matching monitoring control and
 * start/stop items, and sets button states from the current tab. Each of the three impedance
 * measurement steps stores its reading collection in a field and on calibrationFactors, sets flags
 * on calibrationChecker and recomputes the result. Saving to pdsManager happens later, when the
 * save control reports updated factors and all three collections are set. Commissioning works the
 * same way: the selected reference impedance's readings are kept in readingCollection and saved
 * with parameter data when the save control reports an update.
 */
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Utility;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.WinFormsUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    public partial class GITMainForm : Content
    {
        #region PerFormAction
        /// <summary>
        /// Runs when the user picks a function block. Only Stator and Rotor have branches. For any
        /// other value, such as None, the three statuses are reset and nothing else changes. Each
        /// branch loads the calibration instruction texts for that block into all three measurement
        /// controls, swaps which monitoring control and which start/stop toolbar and menu items are
        /// visible, then sets the start/stop buttons according to the tab now showing.
        /// </summary>
        private void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
        {

            try
            {
                // A newly chosen function starts installing, calibrating and commissioning from
                // NotStarted, so no progress from the other block carries over.
                installingStatus = ProcessStatus.NotStarted;
                calibrationStatus = ProcessStatus.NotStarted;
                commissioningStatus = ProcessStatus.NotStarted;

                if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                {
                    impedanceMeasurementerFirst.ShowCalibrationInstructions(Dyn_Resources.CAL_MEAS1_STATOR_TEXT, Dyn_Resources.CAL_MEAS1_STATOR_LINE2_TEXT);
                    impedanceMeasurementerSecond.ShowCalibrationInstructions(Dyn_Resources.CAL_MEAS2_STATOR_TEXT, Dyn_Resources.CAL_MEAS2_STATOR_LINE2_TEXT);
                    impedanceMeasurementerThird.ShowCalibrationInstructions(Dyn_Resources.CAL_MEAS3_STATOR_TEXT, Dyn_Resources.CAL_MEAS3_STATOR_LINE2_TEXT);

                    statorMonitoringControl.Visible = true;
                    rotorMonitoringControl.Visible = false;

                    // Jumping to the monitoring tab happens before the tab checks below, so those
                    // checks then take the monitoring branch. Example: stator plotting is Running
                    // while the auditing tab is open; the tab changes here, the auditing branch is
                    // skipped, and EnableDisableStartStopButtons runs.
                    if (statorMonitoringControl.PlottingingStatus == ProcessStatus.Running || statorMonitoringControl.LoggingStatus == ProcessStatus.Running)
                    {
                        mainTabControl.SelectedTab = monitoringTabPage;
                    }

                    startRotorToolStripButton.Visible = false;
                    stopRotorToolStripButton.Visible = false;

                    startStatorMeasurementToolStripButton.Visible = true;
                    stopStatorMeasurementToolStripButton.Visible = true;


                    startRotorReadingValuesFromIEDToolStripMenuItem.Visible = false;
                    stopRotorReadingValuesFromIEDToolStripMenuItem.Visible = false;

                    starStatortReadingValuesFromIEDToolStripMenuItem.Visible = true;
                    stopStatorReadingValuesFromIEDToolStripMenuItem.Visible = true;

                    // Auditing always disables the stator start/stop buttons. Calibrating disables
                    // them only on the third measurement page, and commissioning only on the
                    // enable-trip-logic page. Monitoring chooses by plotting status. Any other tab
                    // leaves the buttons as they were.
                    if (mainTabControl.SelectedTab == auditingTabPage)
                    {
                        DisableStartStopStatorButtons();

                    }
                    else if (mainTabControl.SelectedTab == calibratingTabPage)
                    {
                        if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                        {
                            DisableStartStopStatorButtons();

                        }
                    }
                    else if (mainTabControl.SelectedTab == commissioningTabPage)
                    {
                        if (commissioningTabControl.SelectedTab == enableTripLogicTabPage)
                        {
                            DisableStartStopStatorButtons();

                        }
                    }
                    else if (mainTabControl.SelectedTab == monitoringTabPage)
                    {

                        // Only the plotting status picks the button pair here. A control that is
                        // logging but not plotting gets the not-running arrangement.
                        if (statorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                        {
                            EnableDisableStartStopButtons();
                        }
                        else
                        {
                            DisableEnableStartStopButtons();
                        }
                        // Refreshes the trip-logic toolbar button, menu items and label from
                        // parameterFacade each time monitoring is shown for a block.
                        this.BindTripData();
                    }
                }
                else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
                {
                    impedanceMeasurementerFirst.ShowCalibrationInstructions(Dyn_Resources.CAL_MEAS1_ROTOR_TEXT, Dyn_Resources.CAL_MEAS1_ROTOR_LINE2_TEXT);
                    impedanceMeasurementerSecond.ShowCalibrationInstructions(Dyn_Resources.CAL_MEAS2_ROTOR_TEXT, Dyn_Resources.CAL_MEAS2_ROTOR_LINE2_TEXT);
                    impedanceMeasurementerThird.ShowCalibrationInstructions(Dyn_Resources.CAL_MEAS3_ROTOR_TEXT, Dyn_Resources.CAL_MEAS3_ROTOR_LINE2_TEXT);

                    rotorMonitoringControl.Visible = true;
                    statorMonitoringControl.Visible = false;

                    // As in the stator branch, a running rotor process moves the view to
                    // monitoring first, so the tab checks below see monitoringTabPage.
                    if (rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running || rotorMonitoringControl.LoggingStatus == ProcessStatus.Running)
                    {
                        mainTabControl.SelectedTab = monitoringTabPage;
                    }

                    startRotorToolStripButton.Visible = true;
                    stopRotorToolStripButton.Visible = true;

                    startStatorMeasurementToolStripButton.Visible = false;
                    stopStatorMeasurementToolStripButton.Visible = false;

                    startRotorReadingValuesFromIEDToolStripMenuItem.Visible = true;
                    stopRotorReadingValuesFromIEDToolStripMenuItem.Visible = true;

                    starStatortReadingValuesFromIEDToolStripMenuItem.Visible = false;
                    stopStatorReadingValuesFromIEDToolStripMenuItem.Visible = false;

                    if (mainTabControl.SelectedTab == auditingTabPage)
                    {
                        DisableStartStopRotorButtons();

                    }
                    else if (mainTabControl.SelectedTab == calibratingTabPage)
                    {
                        if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                        {
                            DisableStartStopRotorButtons();

                        }
                    }
                    else if (mainTabControl.SelectedTab == commissioningTabPage)
                    {
                        if (commissioningTabControl.SelectedTab == enableTripLogicTabPage)
                        {
                            DisableStartStopRotorButtons();

                        }
                    }
                    else if (mainTabControl.SelectedTab == monitoringTabPage)
                    {
                        // Only rotor plotting status is tested, not logging.
                        if (rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                        {
                            EnableDisableStartStopRotorButtons();
                        }
                        else
                        {
                            DisableEnableStartStopRotorButtons();
                        }

                        this.BindTripData();
                    }
                }
            }
            catch (Exception Ex)
            {
                // The catch builds two PCMToolException objects, one from the message with
                // Category.User and one from the full exception text with Category.Internal.
                // Nothing is rethrown, so the event source sees a normal return.
                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);
            }

        }
        #endregion PerFormAction
        #region Select Function
        /// <summary>
        /// Handles a configuration change with event arguments. It can be raised off the UI thread,
        /// so each step is marshalled with its own Invoke. Invoke waits for each call, so both
        /// branches keep the same order: two messages, then select-function UI, the three
        /// measurement controls, the save-factors control, the find and save reference-impedance
        /// controls, and finally both monitoring controls.
        /// </summary>
        private void configFacade_ConfigurationChanged(object sender, EventArgs e)
        {
            try
            {
                // Every UI call in this block goes through Invoke. The else branch runs the same
                // calls in the same order directly.
                if (this.InvokeRequired)
                {
                    this.Invoke(new DisplayMessageInWindow(DisplayMessageInOutputwindow), new object[] { Dyn_Resources.CONFIGURATION_INCONSISTENT_MSG });
                    this.Invoke(new DisplayMessageInWindow(DisplayMessageInOutputwindow), new object[] { Dyn_Resources.CONFIGURATION_CHANGE_RESTART });
                    this.Invoke(new IntializeUICallBack(this.selectFunctionControl.InitializeUI));
                    this.Invoke(new IntializeUICallBack(this.impedanceMeasurementerFirst.IntializeUIOnInConsistentOrIEDOffLine));
                    this.Invoke(new IntializeUICallBack(this.impedanceMeasurementerSecond.IntializeUIOnInConsistentOrIEDOffLine));
                    this.Invoke(new IntializeUICallBack(this.impedanceMeasurementerThird.IntializeUIOnInConsistentOrIEDOffLine));
                    this.Invoke(new IntializeUICallBack(this.saveCalibrationFactorsControl.IntializeUIonConfigurationInconsistentOrIEDOffLine));
                    this.Invoke(new IntializeUICallBack(this.commissioningFindReferenceImpedanceControl.IntializeUIOnInConsistentOrIEDOffLine));
                    this.Invoke(new IntializeUICallBack(this.commissioningSaveRefImpControl.ClearRefImpedance));
                    this.Invoke(new IntializeUICallBack(this.statorMonitoringControl.IntializeUIOnConfigurationInconsistentOrIEDOffLine));
                    this.Invoke(new IntializeUICallBack(this.rotorMonitoringControl.IntializeUIOnConfigurationInconsistentOrIEDOffLine));
                }
                else
                {
                    DisplayMessageInOutputwindow(Dyn_Resources.CONFIGURATION_INCONSISTENT_MSG);
                    DisplayMessageInOutputwindow(Dyn_Resources.CONFIGURATION_CHANGE_RESTART);
                    selectFunctionControl.InitializeUI();
                    impedanceMeasurementerFirst.IntializeUIOnInConsistentOrIEDOffLine();
                    impedanceMeasurementerSecond.IntializeUIOnInConsistentOrIEDOffLine();
                    impedanceMeasurementerThird.IntializeUIOnInConsistentOrIEDOffLine();
                    saveCalibrationFactorsControl.IntializeUIonConfigurationInconsistentOrIEDOffLine();
                    commissioningFindReferenceImpedanceControl.IntializeUIOnInConsistentOrIEDOffLine();
                    commissioningSaveRefImpControl.ClearRefImpedance();
                    statorMonitoringControl.IntializeUIOnConfigurationInconsistentOrIEDOffLine();
                    rotorMonitoringControl.IntializeUIOnConfigurationInconsistentOrIEDOffLine();
                }
            }
            catch (Exception Ex)
            {
                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);
            }
        }

        /// <summary>
        /// Parameterless handler for a configuration change. Off the UI thread it calls itself
        /// through Invoke and returns, so the body below runs once and only on the UI thread. It
        /// stops monitoring, rebinds the function combo box, re-initialises parameters and signals
        /// for each configured block, re-initialises the matching monitoring control, and clears
        /// the current selection.
        /// </summary>
        private void configFacade_ConfigFacade_ConfigurationChanged()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(configFacade_ConfigFacade_ConfigurationChanged));
                    return;
                }

                DisplayMessageInOutputwindow(Dyn_Resources.CONFIGURATION_INCONSISTENT_MSG);
                DisplayMessageInOutputwindow(Dyn_Resources.CONFIGURATION_CHANGE_RESTART);
                // Monitoring is stopped before the facades and monitoring controls are
                // re-initialised below.
                StopMonitoringOnExit();

                // The same list fills the combo box and drives the loop, so the choices on offer
                // match the blocks that were re-initialised.
                List<FunctionDetail> functionBlocks = configFacade.GetConfiguredFunctionBlocks();
                BindSelectFunctionComboBox(functionBlocks);

                foreach (FunctionDetail functionBlock in functionBlocks)
                {
                    // Null entries in the list are skipped.
                    if (functionBlock != null)
                    {
                        // Each facade call sits between BeginSession and EndSession for the same
                        // block value: parameters first, then monitoring signals.
                        parameterFacade.BeginSession(functionBlock.Value);
                        parameterFacade.IntializeParameters();
                        parameterFacade.EndSession(functionBlock.Value);

                        monitoringFacade.BeginSession(functionBlock.Value);
                        monitoringFacade.IntializeSignals();
                        monitoringFacade.EndSession(functionBlock.Value);

                        // Only Stator and Rotor have monitoring controls. A block with any other
                        // value gets parameter and signal initialisation only.
                        if (functionBlock.Value == FunctionBlock.Stator)
                        {
                            statorMonitoringControl.Initialize(selectedNso, functionBlock.Value);

                        }

                        if (functionBlock.Value == FunctionBlock.Rotor)
                        {
                            rotorMonitoringControl.Initialize(selectedNso, functionBlock.Value);
                        }
                    }
                }
                // None matches neither branch of functionSelection_SelectedFunctionChanged, so the
                // user has to pick a block again after the configuration changes.
                functionSelection.SelectedFunction = FunctionBlock.None;

            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }
        #endregion Select Function
        #region Install

        /// <summary>
        /// Keeps the installing control's latest status in the shared installingStatus field.
        /// functionSelection_SelectedFunctionChanged resets that field to NotStarted.
        /// </summary>
        private void installingControl_installingStatusChanged(object sender, ProcessStatusEventArgs e)
        {

            installingStatus = e.Status;
        }
        #endregion Install
        #region Enable Trip Logic
        /// <summary>
        /// Lets callers on any thread refresh the trip-logic UI. Off the UI thread,
        /// UpdateParameterUI runs through a synchronous Invoke.
        /// </summary>
        private void BindTripData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateParamterUICallBack(UpdateParameterUI));
            }
            else
            {
                UpdateParameterUI();
            }
        }

        private void UpdateParameterUI()
        {
            // When the trip-logic block is Disabled, the button offers the enable action and is
            // shown checked. Otherwise it offers disable. The checked menu item and the label show
            // the present state.
            functionTrippingToolStripButton.ToolTipText = parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled ? enableText : disableText;
            functionTrippingToolStripButton.Text = parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled ? enableText : disableText;
            functionTrippingToolStripButton.Checked = parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled ? true : false;

            // Any status other than Disabled, not only Enabled, takes the else branch and is shown
            // as enabled.
            if (parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled)
            {
                enableToolStripMenuItem.Checked = false;
                disableToolStripMenuItem.Checked = true;
                functionTrippingToolStripLabel.Text = Dyn_Resources.DISABLE_FUNC_TRIP_TEXT;
            }
            else
            {
                disableToolStripMenuItem.Checked = false;
                enableToolStripMenuItem.Checked = true;
                functionTrippingToolStripLabel.Text = Dyn_Resources.ENABLE_FUNC_TRIP_TEXT;

            }
        }
        /// <summary>
        /// Infers the trip status from the button text, not from parameterFacade, so it reflects
        /// the last UpdateParameterUI call. Example: with TripLogicBlockStatus Disabled,
        /// UpdateParameterUI sets the text to enableText, this test is true, and Disabled is passed
        /// to the select-function control.
        /// </summary>
        private void UpdateTripStatusUI()
        {
            if (functionTrippingToolStripButton.Text.Equals(enableText))
            {
                selectFunctionControl.UpdateTripSignalStatusMessage(TripLogicStatus.Disabled);
            }
            else
            {
                selectFunctionControl.UpdateTripSignalStatusMessage(TripLogicStatus.Enabled);
            }
        }
        #endregion Enable Trip Logic
        #region Calibration
        /// <summary>
        /// Step one of calibration. The readings go into readingCollectionFirst, used later by the
        /// save handler, and into calibrationFactors for the calculation. The checker records that
        /// the step is done and whether values were forced or drift was detected. The result is
        /// recomputed and rebound after every step, so it reflects whichever steps have been
        /// submitted so far.
        /// </summary>
        private void impedanceMeasurementerFirst_impedanceMeasurementSubmitted(object sender, ImpedanceSelectedEventArgs e)
        {
            try
            {
                readingCollectionFirst = e.ImpedanceReadingCollection;
                calibrationFactors.FirstMeasuredImpedanceCollection = e.ImpedanceReadingCollection;
                calibrationChecker.IsCalibrationStepOneDone = true;
                calibrationChecker.HasCalibrationStepOneForcedValues = e.IsImpedanceSubmissionForced;
                calibrationChecker.HasImpedanceVariationDetetctedStepOne = e.IsImpedanceDriftDetected;
                calibrationFactors.CalculateCalibrationResult();
                saveCalibrationFactorsControl.BindCalibrationResultMessage();
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// Step two also records the connected impedance as ConnectedImpedanceRk. The save handler
        /// passes that value to pdsManager between the second and third reading collections.
        /// </summary>
        private void impedanceMeasurementerSecond_impedanceMeasurementSubmitted(object sender, ImpedanceSelectedEventArgs e)
        {
            try
            {
                readingCollectionSecond = e.ImpedanceReadingCollection;
                calibrationFactors.ConnectedImpedanceRk = e.ConnectedImpedance;
                calibrationFactors.SecondMeasuredImpedanceCollection = e.ImpedanceReadingCollection;
                calibrationChecker.IsCalibrationStepTwoDone = true;
                calibrationChecker.HasCalibrationStepTwoForcedValues = e.IsImpedanceSubmissionForced;
                calibrationChecker.HasImpedanceVariationDetetctedStepTwo = e.IsImpedanceDriftDetected;
                calibrationFactors.CalculateCalibrationResult();
                saveCalibrationFactorsControl.BindCalibrationResultMessage();
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// Step three fills the last collection, so after it the save handler's check for three
        /// non-null collections can pass.
        /// </summary>
        private void impedanceMeasurementerThird_impedanceMeasurementSubmitted(object sender, ImpedanceSelectedEventArgs e)
        {
            try
            {
                readingCollectionThird = e.ImpedanceReadingCollection;
                calibrationFactors.ThirdMeasuredImpedanceCollection = e.ImpedanceReadingCollection;
                calibrationChecker.IsCalibrationStepThreeDone = true;
                calibrationChecker.HasCalibrationStepThreeForcedValues = e.IsImpedanceSubmissionForced;
                calibrationChecker.HasImpedanceVariationDetetctedStepThree = e.IsImpedanceDriftDetected;
                calibrationFactors.CalculateCalibrationResult();
                saveCalibrationFactorsControl.BindCalibrationResultMessage();
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// Runs after the save control reports updated calibration factors. It writes all three
        /// reading collections, Rk, the suggested K1, K2 and Zref, the voltage frequency, the
        /// result, the forced-value flags of all three steps and the two terminal ids through
        /// pdsManager.
        /// </summary>
        private void saveCalibrationFactorsControl_CalibrationFactorsUpdated(object sender, CalibrationFactorsUpdatedEventArgs e)
        {
            try
            {

                // If any step has not been submitted, its collection is null, and nothing is saved
                // and no message is shown.
                if (readingCollectionFirst != null && readingCollectionSecond != null && readingCollectionThird != null)
                {
                    // The monitoring session for the selected block is open while VoltageFreq is
                    // read for the save.
                    monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                    pdsManager.SaveToPDS(readingCollectionFirst,
                                                readingCollectionSecond, calibrationFactors.ConnectedImpedanceRk,
                                                readingCollectionThird, calibrationFactors.SuggestedMultiplierK1,
                                                 calibrationFactors.SuggestedAdditionK2, calibrationFactors.SuugestedReferenceImpedanceZref,
                                                 monitoringFacade.VoltageFreq, e.CalibrationResult, calibrationChecker.HasCalibrationStepOneForcedValues,
                                                 calibrationChecker.HasCalibrationStepTwoForcedValues, calibrationChecker.HasCalibrationStepThreeForcedValues,
                                                 parameterFacade.GetSettingParametersTerminalId(), parameterFacade.GetActiveSettingParametersTerminalId());
                    monitoringFacade.EndSession(functionSelection.SelectedFunction);
                }
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// Shared handler for the three measurement controls. The sender is compared by reference
        /// to find which step reported. That step's MeasurementProcessStatus is what
        /// calibratingTabControl_Selecting reads to decide whether to ask before leaving a running
        /// step. calibrationStatus is shared with the save control's handler, and the last status
        /// reported by either one wins.
        /// </summary>
        private void impedanceMeasurementer_calibrationStatusChanged(object sender, ProcessStatusEventArgs e)
        {
            try
            {
                calibrationStatus = e.Status;
                // If the sender is not an ImpedanceMeasurementControl, the cast gives null and no
                // step matches. calibrationStatus and the save control are still updated, and a
                // Stopped status then changes no page.
                ImpedanceMeasurementControl impedanceMeasurementControl = sender as ImpedanceMeasurementControl;

                if (impedanceMeasurementControl == impedanceMeasurementerFirst)
                {
                    impedanceMeasurementerFirst.MeasurementProcessStatus = e.Status;
                }
                else if (impedanceMeasurementControl == impedanceMeasurementerSecond)
                {
                    impedanceMeasurementerSecond.MeasurementProcessStatus = e.Status;
                }
                else if (impedanceMeasurementControl == impedanceMeasurementerThird)
                {
                    impedanceMeasurementerThird.MeasurementProcessStatus = e.Status;
                }

                // The save control gets every status from every step, not only the step on screen.
                saveCalibrationFactorsControl.SetProcessStatus(e.Status);

                // Running clears any previous calibration result, so a re-measured step cannot
                // leave a stale result on the save page. Stopped moves the view forward by one
                // page: 1 to 2, 2 to 3, and 3 to the save page. Completed changes no page.
                switch (e.Status)
                {
                    case ProcessStatus.Running:
                        saveCalibrationFactorsControl.ClearCalibrationResult();
                        break;
                    case ProcessStatus.Stopped:

                        if (impedanceMeasurementControl == impedanceMeasurementerFirst)
                        {
                            calibratingTabControl.SelectedTab = impedanceMeasurement2TabPage;
                        }
                        else if (impedanceMeasurementControl == impedanceMeasurementerSecond)
                        {
                            calibratingTabControl.SelectedTab = impedanceMeasurement3TabPage;
                        }
                        else if (impedanceMeasurementControl == impedanceMeasurementerThird)
                        {
                            calibratingTabControl.SelectedTab = saveCalibrationFactorsTabPage;
                        }

                        break;
                    // Completed, and any status not listed, changes no page and leaves the result
                    // in place.
                    case ProcessStatus.Completed:
                        break;
                }

            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// Shows the not-found message in the output window. It goes through Invoke when the save
        /// control raises the event off the UI thread.
        /// </summary>
        private void saveCalibrationFactorsControl_CalibrationResultNotFound(object sender, EventArgs e)
        {
            try
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new DisplayMessageInWindow(DisplayMessageInOutputwindow), new object[] { Dyn_Resources.CAL_RESULT_NOT_FOUND });
                }
                else
                {
                    DisplayMessageInOutputwindow(Dyn_Resources.CAL_RESULT_NOT_FOUND);
                }
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// The save control writes the same calibrationStatus field as the measurement steps, so
        /// the field holds the latest status from either source.
        /// </summary>
        private void saveCalibrationFactorsControl_CalibrationStatusChanged(object sender, ProcessStatusEventArgs e)
        {
            try
            {
                calibrationStatus = e.Status;
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// Runs before the calibration tab changes. When the target is one of the measurement pages
        /// and another step is Running, the user is asked whether to stop it. The target step
        /// itself is never checked. Example: selecting page 2 while step 1 runs asks about step 1;
        /// Yes stops it and resets the buttons, No returns to page 1. Selecting the save page or
        /// any other page never asks.
        /// </summary>
        private void calibratingTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                if (e.TabPage == impedanceMeasurement1TabPage)
                {

                    // Steps two and three are checked in this order. If both show Running, only
                    // step two is offered for stopping.
                    if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT2_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // After the stop, the button reset follows the selected block. Any
                            // value other than Stator, None included, uses the rotor variant.
                            impedanceMeasurementerSecond.OnStop();
                            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                            {
                                DisableEnableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }

                        }
                        else
                        {
                            // Setting SelectedTab inside the Selecting event and cancelling it
                            // sends the view back to the running step's page.
                            calibratingTabControl.SelectedTab = impedanceMeasurement2TabPage;
                            e.Cancel = true;
                        }
                    }
                    else if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT3_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            impedanceMeasurementerThird.OnStop();
                            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                            {
                                DisableEnableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                        else
                        {
                            calibratingTabControl.SelectedTab = impedanceMeasurement3TabPage;
                            e.Cancel = true;
                        }
                    }
                }
                else if (e.TabPage == impedanceMeasurement2TabPage)
                {
                    // For page 2, step one is checked before step three. If both are Running, only
                    // step one is offered for stopping.
                    if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT1_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            impedanceMeasurementerFirst.OnStop();
                            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                            {
                                DisableEnableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                        else
                        {
                            calibratingTabControl.SelectedTab = impedanceMeasurement1TabPage;
                            e.Cancel = true;
                        }
                    }
                    else if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT3_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            impedanceMeasurementerThird.OnStop();
                            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                            {
                                DisableEnableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                        else
                        {
                            calibratingTabControl.SelectedTab = impedanceMeasurement3TabPage;
                            e.Cancel = true;
                        }
                    }
                }
                else if (e.TabPage == impedanceMeasurement3TabPage)
                {
                    // For page 3, step one is checked before step two, with the same Yes/No
                    // handling as on the other pages.
                    if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT1_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            impedanceMeasurementerFirst.OnStop();
                            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                            {
                                DisableEnableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                        else
                        {
                            calibratingTabControl.SelectedTab = impedanceMeasurement1TabPage;
                            e.Cancel = true;
                        }
                    }
                    else if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT2_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            impedanceMeasurementerSecond.OnStop();
                            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                            {
                                DisableEnableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                        else
                        {
                            calibratingTabControl.SelectedTab = impedanceMeasurement2TabPage;
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }
        #endregion Calibration
        #region Commissioning
        /// <summary>
        /// Commissioning step one. The readings are kept in readingCollection for the later save,
        /// the chosen value and name are shown on the save control, and the view moves to the
        /// enable-trip-logic page. While that page is open,
        /// functionSelection_SelectedFunctionChanged disables the start/stop buttons.
        /// </summary>
        private void FindReferenceImpedanceControl_ReferenceImpedanceSelected(object sender, ReferenceImpedanceSelectedEventArgs e)
        {
            try
            {
                readingCollection = e.ImpedanceReadingCollection;
                commissioningSaveRefImpControl.BindDataToRefImpComplexNumberControl(e.SelectedRefImpedanceValue, e.SelectedRefImpedanceName);
                commissioningTabControl.SelectedTab = enableTripLogicTabPage;
            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }

        /// <summary>
        /// Saves the commissioning record only when both a reading collection and a reference value
        /// exist. The monitoring and parameter sessions for the selected block are opened before
        /// the save reads K1, K2, the setting parameters, the active group, the voltage frequency
        /// and the terminal ids, and are ended in reverse order afterwards.
        /// </summary>
        private void SaveRefImpedanceControl_ReferenceImpedanceUpdated(object sender, ReferenceImpedanceUpdatedEventArgs e)
        {
            try
            {
                if (readingCollection != null && e.RefImpedanceValue != null)
                {
                    monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                    parameterFacade.BeginSession(functionSelection.SelectedFunction);
                    pdsManager.SaveToPDS(readingCollection,
                        e.RefImpedanceValue, e.RefImpedanceName, parameterFacade.PresentMultiplierK1, parameterFacade.PresentAdditionK2,
                        parameterFacade.GetSettingParameters(), parameterFacade.ActiveSettingGroupNumber(), parameterFacade.GetActiveSettingParameters(), monitoringFacade.VoltageFreq,
                         parameterFacade.GetSettingParametersTerminalId(), parameterFacade.GetActiveSettingParametersTerminalId(), e.CommFaultResistanceList, e.CommissioningComment);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                    monitoringFacade.EndSession(functionSelection.SelectedFunction);
                }

            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }
        /// <summary>
        /// A new Running status means the reference impedance is being measured again, so the
        /// earlier value is cleared before the new one is selected.
        /// </summary>
        private void commissioningFindReferenceImpedanceControl_CommissioningStatusChanged(object sender, ProcessStatusEventArgs e)
        {
            try
            {
                // The status is stored in commissioningStatus, which
                // functionSelection_SelectedFunctionChanged resets to NotStarted. It is also
                // passed to the save control.
                commissioningStatus = e.Status;
                commissioningSaveRefImpControl.SetProcessStatus(e.Status);
                // Reset the reference impedance control to Blank if we are re-measuring ref impedance
                if (commissioningStatus == ProcessStatus.Running)
                {
                    commissioningSaveRefImpControl.ClearRefImpedance();
                }

            }
            catch (Exception Ex)
            {

                PCMToolException exc = new PCMToolException(Ex.Message, Category.User);
                PCMToolException exc2 = new PCMToolException(Ex.ToString(), Category.Internal);

            }
        }
        #endregion Commissioning
    }
}
