/*
 * Implements the host's tool contract for the GIT main form: Initialize wires the form to
 * per-navigator-object services and events, and Exit confirms and tears all of it down. Initialize
 * fetches the shared facades, managers and checkers through their Get* calls for the selected
 * navigator object, initializes the child controls and subscribes to facade and checker events.
 * The event handlers then react to those services: they keep the function combo box in step with
 * the shared function selection, record calibration faults per measurement step, and stop running
 * work when parameters change. Exit unsubscribes, releases the same per-object instances through
 * their Remove* calls and disposes the UI. Initialize must run before any handler or Exit, because
 * they all rely on the fields it sets.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using DRAVEVIO.PCM.Tools.GIT.UI;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMException;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.WinFormsUI;
using DRAVEVIO.PCM.PCMInterfaces;
namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    public partial class GITMainForm : Content, IPCMTool, IDisposable, IPCMUserManagementClient
    {
        /// <summary>
        /// Closes the tool in four stages: it warns about active trip logic, stops live monitoring,
        /// detaches events and shared services, and disposes the UI. Only a user refusal escapes as
        /// an exception. Any other failure is wrapped in a PCMToolException that is created but not
        /// thrown, so Exit returns normally and skips whatever teardown was left.
        /// </summary>
        public void Exit()
        {
            try
            {
                // Exit disposes every child control at its end, and disposing a child removes it
                // from this collection. A second call therefore finds no controls and returns here
                // without repeating the teardown.
                if (this.Controls.Count <= 0)
                {
                    return;
                }
                if (this.parameterFacade != null)
                {
                    try
                    {
                        // A function that is not configured is treated as having trip logic
                        // disabled, so it never causes a warning. Only configured functions are
                        // queried from the parameter facade.
                        bool isTripLogicDisabledForFirstFunction = false;
                        bool isTripLogicDisabledForSecondFunction = false;
                        bool isFirstFunctionObjectTypePresent = false;
                        bool isSecondFunctionObjectTypePresent = false;

                        // Scans the configured function blocks only to learn whether Stator and
                        // Rotor are present. Duplicate entries just set the same flag again.
                        foreach (FunctionDetail functionItem in this.functions)
                        {
                            if (functionItem.Value == FunctionBlock.Stator)
                            {
                                isFirstFunctionObjectTypePresent = true;
                            }

                            if (functionItem.Value == FunctionBlock.Rotor)
                            {
                                isSecondFunctionObjectTypePresent = true;
                            }
                        }

                        if (isFirstFunctionObjectTypePresent)
                        {
                            // The status is read inside a session opened for that block and closed
                            // straight after, so TripLogicBlockStatus refers to the Stator
                            // parameters only.
                            this.parameterFacade.BeginSession(FunctionBlock.Stator);
                            isTripLogicDisabledForFirstFunction = this.parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled;
                            this.parameterFacade.EndSession(FunctionBlock.Stator);
                        }
                        else
                        {
                            isTripLogicDisabledForFirstFunction = true;
                        }

                        if (isSecondFunctionObjectTypePresent)
                        {
                            this.parameterFacade.BeginSession(FunctionBlock.Rotor);
                            isTripLogicDisabledForSecondFunction = this.parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled;
                            this.parameterFacade.EndSession(FunctionBlock.Rotor);
                        }
                        else
                        {
                            isTripLogicDisabledForSecondFunction = true;
                        }

                        // Example: Stator is configured with trip logic enabled and Rotor is not
                        // configured, so the flags are false and true. The branch below picks the
                        // Stator-only message. When both blocks are enabled, the combined message
                        // is shown instead.
                        if (!isTripLogicDisabledForFirstFunction || !isTripLogicDisabledForSecondFunction)
                        {
                            string messageText = null;

                            if (!isTripLogicDisabledForFirstFunction && !isTripLogicDisabledForSecondFunction)
                            {
                                messageText = Dyn_Resources.FUNC_TRIP_STATOR_ROTAR_DISABLED_WHEN_CLOSE_MSG + Environment.NewLine + Dyn_Resources.CONFIRM_FUNCT_TRIP_CLOSE;
                            }
                            else if (!isTripLogicDisabledForFirstFunction)
                            {
                                messageText = Dyn_Resources.FUNC_TRIP_STATOR_DISABLED_WHEN_CLOSE_MSG + Environment.NewLine + Dyn_Resources.CONFIRM_FUNCT_TRIP_CLOSE;
                            }
                            else
                            {
                                messageText = Dyn_Resources.FUNC_TRIP_ROTAR_DISABLED_WHEN_CLOSE_MSG + Environment.NewLine + Dyn_Resources.CONFIRM_FUNCT_TRIP_CLOSE;
                            }

                            // Answering No aborts the close through a dedicated exception that the
                            // host can catch. Answering Yes lets the rest of Exit run with trip
                            // logic still active.
                            if (GITMessageBox.Show(messageText, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                throw new PCMToolClosingCancelledByUserException();
                            }
                        }

                    }
                    catch (PCMToolClosingCancelledByUserException pcmPTCCBUE)
                    {
                        throw pcmPTCCBUE;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure in the trip check is only wrapped, not thrown, so
                        // monitoring shutdown and cleanup still run.
                        new PCMToolException(ex.ToString(), Category.Assert);
                    }
                }

                if (this.monitoringFacade != null && this.functionSelection != null)
                {
                    // The session is opened for the selected function so that IsMonitoring
                    // reflects that block. It is closed on the same block after the stop.
                    this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
                    // No selection (None) is never stopped here. Monitoring is stopped only for a
                    // single function that is currently being read.
                    if (this.monitoringFacade != null && this.functionSelection.SelectedFunction != FunctionBlock.None && this.monitoringFacade.IsMonitoring)
                    {
                        // Exit may be called off the UI thread. Stopping monitoring touches
                        // controls, so the call is marshalled through Invoke when needed.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new StopMonitoringUICallBack(StopMonitoringOnExit));
                        }
                        else
                        {
                            StopMonitoringOnExit();
                        }
                    }
                    this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
                }
                // Undoes the subscription made in Initialize, so the navigator no longer calls
                // into this disposed form when tools are activated.
                selectedNso.Kernel.Navigator.ToolActivated -= Navigator_ToolActivated;
                if (outputWindow != null)
                {
                    // The output window is removed from the host before it is disposed.
                    outputWindow.RemoveOutputWindow();
                    outputWindow.Dispose();
                }
                // Each facade is checked for null because Initialize can fail partway and leave
                // later fields unset. Handlers are detached before the shared instances are
                // removed below.
                if (this.configFacade != null)
                {
                    this.configFacade.ConfigurationChanged -= configFacade_ConfigurationChanged;
                    this.configFacade.ConfigFacade_ConfigurationChanged -= configFacade_ConfigFacade_ConfigurationChanged;
                }
                if (this.functionSelection != null)
                {
                    this.functionSelection.SelectedFunctionChanged -= functionSelection_SelectedFunctionChanged;
                }
                if (this.parameterFacade != null)
                {
                    this.parameterFacade.ParameterChanged -= parameterFacade_ParameterChanged;
                    this.parameterFacade.ParameterSettingsChanged -= parameterFacade_ParameterSettingsChanged;
                    this.parameterFacade.IEDStatusChanged -= parameterFacade_IEDStatusChanged;
                    this.parameterFacade.ParameterResetToDefault -= parameterFacade_ParameterResetToDefault;
                }
                if (this.monitoringFacade != null)
                {
                    this.monitoringFacade.IEDStatusChanged -= monitoringFacade_IEDStatusChanged;
                }
                // Releases the per-object instances that Initialize and the child controls
                // obtained with the matching Get* calls, all keyed by selectedNso. This runs after
                // the handlers are detached.
                MonitoringFacade.RemoveMonitoringFacade(selectedNso);
                ParameterFacade.RemoveParameterFacade(selectedNso);
                CalibrationFactors.RemoveCalibrationFactor(selectedNso);
                CalibrationChecker.RemoveCalibrationChecker(selectedNso);
                ConfigurationFacade.RemoveConfigurationFacade(selectedNso);
                FunctionSelection.RemoveFunctionSelection(selectedNso);
                PDSManager.RemovePDSManager(selectedNso);
                PSTManager.RemovePSTManager(selectedNso);
                IEDConnectionManager.RemoveIEDConnectionManager(selectedNso);
                DataAccessFactoryManager.RemoveDataAccessFactory(selectedNso);
                GITHelpProvider.RemoveGITHelpProvider(selectedNso);
                CommissioningChecker.RemoveCommissioningChecker(selectedNso);

                // Toolstrip and menu items are disposed explicitly, one by one, before the strips
                // that hold them.
                this.selectFunctionToolStripLabel.Dispose();
                this.selectFunctionToolStripComboBox.Dispose();
                this.PSTToolStripButton.Dispose();
                this.toolStripSeparator1.Dispose();
                this.functionTrippingToolStripLabel.Dispose();
                this.functionTrippingToolStripButton.Dispose();
                this.toolStripSeparator2.Dispose();
                this.startStatorMeasurementToolStripButton.Dispose();
                this.stopStatorMeasurementToolStripButton.Dispose();
                this.startRotorToolStripButton.Dispose();
                this.stopRotorToolStripButton.Dispose();
                this.toolStripSeparator3.Dispose();
                this.measurementToolStripMenuItem.Dispose();
                this.starStatortReadingValuesFromIEDToolStripMenuItem.Dispose();
                this.stopStatorReadingValuesFromIEDToolStripMenuItem.Dispose();
                this.startRotorReadingValuesFromIEDToolStripMenuItem.Dispose();
                this.stopRotorReadingValuesFromIEDToolStripMenuItem.Dispose();
                this.trippingToolStripMenuItem.Dispose();
                this.enableToolStripMenuItem.Dispose();
                this.disableToolStripMenuItem.Dispose();
                this.GITToolStrip.Dispose();
                this.GITMenuStrip.Dispose();
                // Iterates backwards because each disposed control leaves this collection. A
                // forward loop would skip every other control.
                for (int i = this.Controls.Count - 1; i >= 0; i--)
                {
                    this.Controls[i].Dispose();
                }
            }
            catch(PCMToolClosingCancelledByUserException pcmPTCCBUE)
            {
                throw pcmPTCCBUE;
            }
            catch (Exception ex)
            {
                new PCMToolException(ex.ToString(), Category.Assert);
            }
        }

        /// <summary>
        /// Returns null for every selected object, so the tool supplies no property object.
        /// </summary>
        public object GetToolProperties(IPCMNavigatorStructureObject selectedObject)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every object, so the tool offers no verbs.
        /// </summary>
        public PCMVerbCollection GetVerbs(IPCMNavigatorStructureObject nso)
        {
            return null;
        }

        /// <summary>
        /// Sets up the form for one navigator object. The order of steps matters: selectedNso and
        /// configFacade must be set before the steps that read them, and the function list must be
        /// loaded before the monitoring controls are initialized. A failure at any step skips all
        /// later steps and sets one of two flags instead of throwing.
        /// </summary>
        public void Initialize(IPCMNavigatorStructureObject selectedObject)
        {
            try
            {
                // The form's controls are built first, because the steps below initialize child
                // controls and set help on the form.
                InitializeGITMainForm();
                selectedNso = selectedObject;
                isDebugModeEnabled = selectedNso.Kernel.DebugModeEnabled;
                // Global constants take the debug flag and the data location from the kernel
                // before any service is fetched.
                Constants.AssignValues(isDebugModeEnabled, selectedNso.Kernel.PCMDataLocation);
                UserManager.CheckUserPermissions(selectedNso, this.Name);
                string helpFileName = selectedObject.Kernel.HelpFile;
                // The same help file name is given to the per-object help provider and to the
                // static HelpFile holder. Topic-based help is then attached to this form.
                GITHelpProvider.GetGITHelpProvider(selectedObject).CHMHelpFileName = helpFileName;
                HelpFile.ChmHelpFileName = helpFileName;
                GITHelpProvider.GetGITHelpProvider(selectedObject).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.html", HelpNavigator.Topic, true);
                this.configFacade = ConfigurationFacade.GetConfigurationFacade(selectedNso);
                outputWindow = new OutputWindow(selectedObject);
                // The configured function blocks are stored in a field. Exit reads the same list
                // to decide which trip-logic states to check.
                functions = this.configFacade.GetConfiguredFunctionBlocks();
                selectedNso.Kernel.Navigator.ToolActivated += Navigator_ToolActivated;
                pdsManager = PDSManager.GetPDSManager(selectedNso);
                pSTManager = PSTManager.GetPSTManager(selectedNso);
                impedanceMeasurementerFirst.Initialize(selectedNso);
                impedanceMeasurementerSecond.Initialize(selectedNso);
                impedanceMeasurementerThird.Initialize(selectedNso);
                saveCalibrationFactorsControl.Initialize(selectedNso);
                // Each monitoring control is initialized only when its block is configured. If
                // Rotor is absent, rotorMonitoringControl is never initialized.
                foreach (FunctionDetail functionItem in functions)
                {
                    if (functionItem.Value == FunctionBlock.Stator)
                    {
                        statorMonitoringControl.Initialize(selectedNso, functionItem.Value);
                    }
                    if (functionItem.Value == FunctionBlock.Rotor)
                    {
                        rotorMonitoringControl.Initialize(selectedNso, functionItem.Value);
                    }
                }
                installingControl.Initialize(selectedNso);
                auditingControl1.Initialize(selectedNso);
                commissioningFindReferenceImpedanceControl.Initialize(selectedNso);
                commissioningSaveRefImpControl.Initialize(selectedNso);
                selectFunctionControl.Initialize(selectedNso);
                // The function selection is fetched after selectFunctionControl is initialized
                // with the same navigator object. Its change event drives the main form from then
                // on.
                functionSelection = FunctionSelection.GetFunctionSelection(selectedNso);
                functionSelection.SelectedFunctionChanged += functionSelection_SelectedFunctionChanged;
                this.calibrationFactors = CalibrationFactors.GetCalibrationFactors(selectedNso);
                this.calibrationChecker = CalibrationChecker.GetCalibrationChecker(selectedNso);
                // The checker raises these two events while calibration measurements run. The
                // handlers below record which step the fault belongs to.
                this.calibrationChecker.errorFlagBitB5orB6Occurred += calibrationChecker_errorFlagBitB5orB6Occurred;
                this.calibrationChecker.errorMinimumAmplitudesDetected += calibrationChecker_errorMinimumAmplitudesDetected;
                this.parameterFacade = ParameterFacade.GetParameterFacade(selectedNso);
                // These parameter and monitoring handlers are the ones Exit detaches later.
                this.parameterFacade.ParameterSettingsChanged += parameterFacade_ParameterSettingsChanged;
                this.parameterFacade.ParameterChanged += parameterFacade_ParameterChanged;
                this.parameterFacade.IEDStatusChanged += parameterFacade_IEDStatusChanged;
                this.parameterFacade.ParameterResetToDefault += parameterFacade_ParameterResetToDefault;
                this.monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNso);
                monitoringFacade.IEDStatusChanged += monitoringFacade_IEDStatusChanged;
                this.configFacade.ConfigurationChanged += configFacade_ConfigurationChanged;
                this.configFacade.ConfigFacade_ConfigurationChanged += configFacade_ConfigFacade_ConfigurationChanged;
            }
            catch (DRAVEVIO.PCM.Tools.GIT.GITInterfaces.GITConnPackException exConnPack)
            {
                new PCMToolException(exConnPack.Message + exConnPack.StackTrace, Category.Assert);
                this.isInvalidTypeData = true;
            }
            catch (Exception ex)
            {
                // Any other failure only sets hasErrorOccurred. Fields assigned after the failing
                // step stay null, which is why Exit checks the facades for null.
                new PCMToolException(ex.Message + ex.StackTrace, Category.Assert);
                this.hasErrorOccurred = true;
            }

        }
        /// <summary>
        /// Runs when the navigator activates any tool and acts only when this form is the one
        /// activated. It aligns the function combo box with the shared function selection, which
        /// may have changed while another tool was active.
        /// </summary>
        private void Navigator_ToolActivated(IPCMTool activatedTool)
        {
            try
            {
                if (activatedTool != null && activatedTool == this)
                {
                    // The flag is cleared while the index is set by code and restored afterwards,
                    // so anything reading it during the resulting selection change sees false.
                    this.isProgressBarRequired = false;
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        selectFunctionToolStripComboBox.ComboBox.SelectedIndex = 0;
                    }
                    else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
                    {
                        // With two items, Rotor sits at index 1. When only one function is
                        // configured the list holds a single item, so Rotor maps to index 0.
                        if (selectFunctionToolStripComboBox.ComboBox.Items.Count > 1)
                        {
                            selectFunctionToolStripComboBox.ComboBox.SelectedIndex = 1;
                        }
                        else
                        {
                            selectFunctionToolStripComboBox.ComboBox.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // For None or any other value, index -1 clears the combo box selection.
                        selectFunctionToolStripComboBox.ComboBox.SelectedIndex = -1;
                    }
                    this.isProgressBarRequired = true;
                }
            }
            catch (PCMToolException ex)
            {
                new PCMToolException(ex.Message, Category.Info);
                new PCMToolException(ex.ToString(), Category.Info);
            }
        }

        /// <summary>
        /// Records a minimum-amplitude error against the first measurement step, in the order
        /// first, second, third, whose process has Completed. Only one step flag is set per event.
        /// If no step has completed, nothing is recorded.
        /// </summary>
        private void calibrationChecker_errorMinimumAmplitudesDetected(object sender, EventArgs e)
        {
            try
            {
                if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Completed)
                {
                    this.calibrationChecker.MinimumAmplitudesDetectedCalibrationStepOne = true;
                }
                else if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Completed)
                {
                    this.calibrationChecker.MinimumAmplitudesDetectedCalibrationStepTwo = true;
                }
                else if (this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Completed)
                {
                    this.calibrationChecker.MinimumAmplitudesDetectedCalibrationStepThree = true;
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message, Category.Assert);
                new PCMToolException(exception.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Handles the B5/B6 error bit for whichever calibration step is running, checked in the
        /// order first, second, third. It asks the user whether to stop that measurement.
        /// </summary>
        private void calibrationChecker_errorFlagBitB5orB6Occurred(object sender, EventArgs e)
        {
            try
            {
                // dialogClosed is false while a prompt is open, so events raised during that time
                // are ignored instead of stacking dialogs. After the user declines,
                // blnCalibMinAmpDetectionWarned stays true and no further prompts appear.
                if (!this.blnCalibMinAmpDetectionWarned && this.dialogClosed)
                {
                    if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        // The step flag is set before the prompt, so the error is recorded
                        // whatever the user answers.
                        this.calibrationChecker.ErrorBitB5orB6DetectedCalibrationStepOne = true;
                        this.dialogClosed = false;
                        // Example: step one is Running and the user answers Yes. That measurement
                        // is stopped, the Stator or Rotor button set is refreshed according to the
                        // selected function, and warnings stay armed. Answering No suppresses
                        // later warnings instead.
                        if (DialogResult.Yes == GITMessageBox.Show(Dyn_Resources.CALIB_MINAMP_DETECTED, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                        {
                            this.blnCalibMinAmpDetectionWarned = false;
                            this.impedanceMeasurementerFirst.OnStop();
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
                            this.blnCalibMinAmpDetectionWarned = true;
                        }
                        this.dialogClosed = true;
                    }
                    else if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        // Same handling as step one, applied to the second measurement step.
                        this.calibrationChecker.ErrorBitB5orB6DetectedCalibrationStepTwo = true;
                        this.dialogClosed = false;
                        if (DialogResult.Yes == GITMessageBox.Show(Dyn_Resources.CALIB_MINAMP_DETECTED, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                        {
                            this.blnCalibMinAmpDetectionWarned = false;
                            this.impedanceMeasurementerSecond.OnStop();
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
                            this.blnCalibMinAmpDetectionWarned = true;
                        }
                        this.dialogClosed = true;
                    }
                    else if (this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        // Same handling as step one, applied to the third measurement step.
                        this.calibrationChecker.ErrorBitB5orB6DetectedCalibrationStepThree = true;
                        this.dialogClosed = false;
                        if (DialogResult.Yes == GITMessageBox.Show(Dyn_Resources.CALIB_MINAMP_DETECTED, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                        {
                            this.blnCalibMinAmpDetectionWarned = false;
                            this.impedanceMeasurementerThird.OnStop();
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
                            this.blnCalibMinAmpDetectionWarned = true;
                        }
                        this.dialogClosed = true;
                    }
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message, Category.Assert);
                new PCMToolException(exception.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Reacts to a parameter change on one function block. If any installing, commissioning,
        /// calibration or that block's monitoring work is running, its results would no longer
        /// match the parameters. The handler reports this in the output window, stops each running
        /// process, marks the processes Interrupted and refreshes that block's buttons. If nothing
        /// is running, it does nothing.
        /// </summary>
        private void parameterFacade_ParameterChanged(FunctionBlock functionBlock)
        {
            try
            {
                if (functionBlock == FunctionBlock.Stator)
                {
                    // Only the Stator monitoring control counts here. Rotor plotting or logging
                    // does not trigger a stop for a Stator change.
                    if (this.installingStatus == ProcessStatus.Running || this.commissioningStatus == ProcessStatus.Running
                    || this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running
                    || this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running
                    || this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running
                    || this.statorMonitoringControl.PlottingingStatus == ProcessStatus.Running
                    || this.statorMonitoringControl.LoggingStatus == ProcessStatus.Running)
                    {
                        this.DisplayMessageInOutputwindow(Dyn_Resources.PARAMETERS_INCONSISTENT_MSG);
                        if (this.installingStatus == ProcessStatus.Running)
                        {
                            // The event may arrive on a worker thread. Each stop is marshalled
                            // through the form's Invoke when the control needs it, and is
                            // otherwise called directly.
                            if (this.installingControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(installingControl.OnStop));
                            }
                            else
                            {
                                this.installingControl.OnStop();
                            }
                        }
                        if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            if (this.impedanceMeasurementerFirst.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(impedanceMeasurementerFirst.OnStop));
                            }
                            else
                            {
                                this.impedanceMeasurementerFirst.OnStop();
                            }
                        }
                        if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            if (this.impedanceMeasurementerSecond.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(impedanceMeasurementerSecond.OnStop));
                            }
                            else
                            {
                                this.impedanceMeasurementerSecond.OnStop();
                            }
                        }
                        if (this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            if (this.impedanceMeasurementerThird.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(impedanceMeasurementerThird.OnStop));
                            }
                            else
                            {
                                this.impedanceMeasurementerThird.OnStop();
                            }
                        }
                        if (this.commissioningStatus == ProcessStatus.Running)
                        {
                            if (this.commissioningFindReferenceImpedanceControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(commissioningFindReferenceImpedanceControl.OnStop));
                            }
                            else
                            {
                                this.commissioningFindReferenceImpedanceControl.OnStop();
                            }
                        }
                        if (this.statorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                        {
                            // The plotting stop is marshalled only when a chart data provider
                            // exists. Otherwise OnStopPlotting is called on the current thread.
                            if (this.statorMonitoringControl.MonitoringChartDataProvider != null && this.statorMonitoringControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(statorMonitoringControl.OnStopPlotting));
                            }
                            else
                            {
                                this.statorMonitoringControl.OnStopPlotting();
                            }
                        }

                        if (this.statorMonitoringControl.LoggingStatus == ProcessStatus.Running)
                        {
                            // The same rule applies to logging: marshal only when a data logger
                            // exists and a thread switch is needed.
                            if (this.statorMonitoringControl.MonitoringDataLogger != null && this.statorMonitoringControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(statorMonitoringControl.OnStopLogging));
                            }
                            else
                            {
                                this.statorMonitoringControl.OnStopLogging();
                            }
                        }

                        // Stator buttons are refreshed before the statuses change.
                        // calibrationStatus is also set to Interrupted even though it is not part
                        // of the check above.
                        DisableEnableStartStopButtons();
                        this.installingStatus = ProcessStatus.Interrupted;
                        this.calibrationStatus = ProcessStatus.Interrupted;
                        this.commissioningStatus = ProcessStatus.Interrupted;
                    }
                }

                // Mirrors the Stator branch but watches the Rotor monitoring control. It refreshes
                // the Rotor buttons after setting the statuses.
                if (functionBlock == FunctionBlock.Rotor)
                {
                    if (this.installingStatus == ProcessStatus.Running || this.commissioningStatus == ProcessStatus.Running
                    || this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running
                    || this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running
                    || this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running
                    || this.rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running
                    || this.rotorMonitoringControl.LoggingStatus == ProcessStatus.Running)
                    {
                        this.DisplayMessageInOutputwindow(Dyn_Resources.PARAMETERS_INCONSISTENT_MSG);
                        if (this.installingStatus == ProcessStatus.Running)
                        {
                            if (this.installingControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(installingControl.OnStop));
                            }
                            else
                            {
                                this.installingControl.OnStop();
                            }
                        }
                        if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            if (this.impedanceMeasurementerFirst.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(impedanceMeasurementerFirst.OnStop));
                            }
                            else
                            {
                                this.impedanceMeasurementerFirst.OnStop();
                            }
                        }
                        if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            if (this.impedanceMeasurementerSecond.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(impedanceMeasurementerSecond.OnStop));
                            }
                            else
                            {
                                this.impedanceMeasurementerSecond.OnStop();
                            }
                        }
                        if (this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            if (this.impedanceMeasurementerThird.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(impedanceMeasurementerThird.OnStop));
                            }
                            else
                            {
                                this.impedanceMeasurementerThird.OnStop();
                            }
                        }
                        if (this.commissioningStatus == ProcessStatus.Running)
                        {
                            if (this.commissioningFindReferenceImpedanceControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(commissioningFindReferenceImpedanceControl.OnStop));
                            }
                            else
                            {
                                this.commissioningFindReferenceImpedanceControl.OnStop();
                            }
                        }
                        if (this.rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                        {
                            if (this.rotorMonitoringControl.MonitoringChartDataProvider != null && this.rotorMonitoringControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(rotorMonitoringControl.OnStopPlotting));
                            }
                            else
                            {
                                this.rotorMonitoringControl.OnStopPlotting();
                            }
                        }
                        if (this.rotorMonitoringControl.LoggingStatus == ProcessStatus.Running)
                        {
                            if (this.rotorMonitoringControl.MonitoringDataLogger != null && this.rotorMonitoringControl.InvokeRequired)
                            {
                                this.Invoke(new StopMonitoringUICallBack(rotorMonitoringControl.OnStopLogging));
                            }
                            else
                            {
                                this.rotorMonitoringControl.OnStopLogging();
                            }
                        }
                        this.installingStatus = ProcessStatus.Interrupted;
                        this.calibrationStatus = ProcessStatus.Interrupted;
                        this.commissioningStatus = ProcessStatus.Interrupted;

                        DisableEnableStartStopRotorButtons();
                    }
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message, Category.Assert);
                new PCMToolException(exception.ToString(), Category.Debug);
            }
        }
        /// <summary>
        /// False for every call, so the host may run this tool alongside others.
        /// </summary>
        public bool IsExclusive
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a new one-element array on each call, listing only PhysicalData.
        /// </summary>
        public DRAVEVIO.PCM.Data.EnumTypes.DataStructureType[] ObjectToolStructures
        {
            get
            {
                return new DataStructureType[] { DataStructureType.PhysicalData };
            }
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public DRAVEVIO.PCM.Data.EnumTypes.DataStructureObjectType[] ObjectTypeTypes
        {
            get { return null;  }
        }

        /// <summary>
        /// Always reports the Generic tool type.
        /// </summary>
        public DRAVEVIO.PCM.PCMInterfaces.PCMToolType Type
        {
            get { return PCMToolType.Generic; }
        }

        /// <summary>
        /// Always reports the DataView view.
        /// </summary>
        public DRAVEVIO.PCM.PCMInterfaces.PCMToolView View
        {
            get { return PCMToolView.DataView; }
        }

        
    }
}
