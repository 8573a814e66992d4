/*
 * Drives the start and stop controls for stator and rotor measurements in the main tool window,
 * and reports the user-management functions the tool guards. Each click handler reads which main
 * tab and which calibration or commissioning sub-tab is showing. It picks the one measurement
 * control behind that page and calls its OnStart or OnStop, while helper pairs switch the tool
 * strip buttons and matching menu items between running and idle. Menu items forward to the tool
 * strip buttons through PerformClick, so the button handlers hold the real logic. A busy cursor is
 * set before each start and reset by the started and stopped handlers, and tab changes re-sync the
 * buttons to the shown page's process status.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.WinFormsUI;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// Summary description for GITMainForm.
    /// </summary>
    public partial class GITMainForm : Content, IPCMTool, IPCMUserManagementClient
    {
        #region Public Methods

        /// <summary>
        /// Builds the permission-guarded functions for user management: write, read and launch, in
        /// that order. Each is a Function holding an allow level with value 1 and a deny level with
        /// value 0. A new ArrayList with new objects is built on every call.
        /// </summary>
        public ArrayList GetFunctions()
        {
            ArrayList list = new ArrayList();

            Function umsWriteIedFunction = new Function("UMS_WRITE_IED");
            // Each PermissionLevel passes the same name as its first and third argument; only the
            // middle integer separates allow (1) from deny (0).
            umsWriteIedFunction.AddPermissionLevel(new PermissionLevel("UMS_ALLOW_WRITE", 1, "UMS_ALLOW_WRITE"));
            umsWriteIedFunction.AddPermissionLevel(new PermissionLevel("UMS_DENY_WRITE", 0, "UMS_DENY_WRITE"));
            list.Add(umsWriteIedFunction);

            Function umsReadIedFunction = new Function("UMS_READ_IED");
            umsReadIedFunction.AddPermissionLevel(new PermissionLevel("UMS_ALLOW_READ", 1, "UMS_ALLOW_READ"));
            umsReadIedFunction.AddPermissionLevel(new PermissionLevel("UMS_DENY_READ", 0, "UMS_DENY_READ"));
            list.Add(umsReadIedFunction);

            Function umsLauchGITFunction = new Function("UMS_LAUNCH_GIT");
            umsLauchGITFunction.AddPermissionLevel(new PermissionLevel("UMS_ALLOW_LAUNCH", 1, "UMS_ALLOW_LAUNCH"));
            umsLauchGITFunction.AddPermissionLevel(new PermissionLevel("UMS_DENY_LAUNCH", 0, "UMS_DENY_LAUNCH"));
            list.Add(umsLauchGITFunction);

            return list;
        }

        /// <summary>
        /// Maps a resource id to text. The id "GITMainForm" is special-cased to the tool caption,
        /// and any other id goes to the resource manager, whose GetString returns null for an id it
        /// does not hold. A null stringId throws NullReferenceException at the Equals call.
        /// </summary>
        public string GetLocalizedString(string stringId)
        {
            if (stringId.Equals("GITMainForm"))
                return Dyn_Resources.GIT_TOOL_CAPTION;
            return Dyn_Resources.ResourceManager.GetString(stringId);
        }

        #endregion

        #region Private Methods

        #region For Stop Rotor buttons.

        /// <summary>
        /// Stops whatever run belongs to the page in view. The main tab picks the area, and on
        /// calibrating the sub-tab picks which of the three impedance measurers to stop. Each
        /// branch acts only when its status reads Running, then returns the rotor controls to idle,
        /// so a page with nothing running leaves the buttons as they are. Example: with Calibrating
        /// open on the second impedance sub-tab and that measurement Running, only
        /// impedanceMeasurementerSecond.OnStop is called.
        /// </summary>
        private void stopRotorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The tab comparisons are exclusive, so at most one branch runs; a main tab
                // outside these four, such as auditing, does nothing.
                if (mainTabControl.SelectedTab == installingTabPage)
                {
                    if (installingStatus == ProcessStatus.Running)
                    {
                        installingControl.OnStop();
                        DisableEnableStartStopRotorButtons();
                    }
                }
                else if (mainTabControl.SelectedTab == calibratingTabPage)
                {
                    if (calibratingTabControl.SelectedTab == impedanceMeasurement1TabPage)
                    {
                        if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            impedanceMeasurementerFirst.OnStop();
                            DisableEnableStartStopRotorButtons();
                        }
                    }
                    else if (calibratingTabControl.SelectedTab == impedanceMeasurement2TabPage)
                    {
                        if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            impedanceMeasurementerSecond.OnStop();
                            DisableEnableStartStopRotorButtons();
                        }
                    }
                    else if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                    {
                        if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                        {
                            impedanceMeasurementerThird.OnStop();
                            DisableEnableStartStopRotorButtons();
                        }
                    }
                    // Cleared whenever the calibrating tab is in view, whether or not a
                    // measurement was stopped, so the next calibration run starts with the flag
                    // false.
                    blnCalibMinAmpDetectionWarned = false;
                }
                else if (mainTabControl.SelectedTab == commissioningTabPage)
                {
                    // Commissioning is stopped here only from the find-reference-impedance
                    // sub-tab; StopMonitoring checks commissioningStatus without this sub-tab
                    // test.
                    if ((commissioningTabControl.SelectedTab == findReferenceImpedanceTabPage) && (commissioningStatus == ProcessStatus.Running))
                    {
                        commissioningFindReferenceImpedanceControl.OnStop();
                        DisableEnableStartStopRotorButtons();
                    }
                }
                else if (mainTabControl.SelectedTab == monitoringTabPage)
                {
                    // Only PlottingingStatus is checked, and only OnStopPlotting is called,
                    // whereas StopMonitoring also looks at LoggingStatus and calls OnStop.
                    if (rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                    {
                        rotorMonitoringControl.OnStopPlotting();
                        DisableEnableStartStopRotorButtons();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are not rethrown. Two PCMToolException objects are built: one with the
                // message at Error category and one with the full exception text, stack trace
                // included, at Debug category. The click then ends. Every handler below uses the
                // same pair.
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Puts the rotor controls into the idle state, with the stop button and stop menu item
        /// disabled and the start button and start menu item enabled. Off the UI thread it
        /// re-enters itself through Invoke, which blocks until the UI thread has run it. Unlike
        /// DisableEnableStartStopButtons, it ignores the selected function.
        /// </summary>
        private void DisableEnableStartStopRotorButtons()
        {
            if (InvokeRequired == true)
            {
                Invoke(new EnableDisableUIControls(DisableEnableStartStopRotorButtons));
            }
            else
            {
                stopRotorToolStripButton.Enabled = false;
                startRotorToolStripButton.Enabled = true;
                stopRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
                startRotorReadingValuesFromIEDToolStripMenuItem.Enabled = true;
            }
        }
        #endregion

        #region Start Rotor buttons
        /// <summary>
        /// Starts the run that belongs to the page in view once a function is selected. Before each
        /// start it switches the rotor buttons to running, shows the wait cursor and pumps
        /// messages, then calls the control's OnStart. MeasurementStatus_MeasurementStarted and
        /// installingControl_MeasurementStopped set the default cursor again. A calibrating or
        /// commissioning sub-tab outside the listed ones starts nothing and leaves the buttons
        /// unchanged.
        /// </summary>
        private void startRotorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The subscription is made on every click, before the function check, so it
                // happens even when the click returns early.
                monitoringFacade.stopMonitoringOnFunctionOff += new EventHandler(monitoringFacade_stopMonitoringOnFunctionOff);

                // With no function selected, the auditing tab returns silently while every other
                // tab shows the confirm-function message; in both cases nothing starts.
                if (functionSelection.SelectedFunction == FunctionBlock.None)
                {
                    if (mainTabControl.SelectedTab == auditingTabPage)
                    {

                        return;
                    }
                    else
                    {
                        // Nothing has been started or switched at this point, so the buttons stay
                        // as they were after the message is closed.
                        GITMessageBox.Show(Dyn_Resources.CONFIRM_FUNCTION_SELECTED_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT
                                   , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    // Equals on SelectedTab throws if no main tab is selected; the catch below
                    // handles that.
                    if (mainTabControl.SelectedTab.Equals(installingTabPage))
                    {
                        EnableDisableStartStopRotorButtons();
                        MakeBusyCursor();
                        // DoEvents lets queued paint messages run, so the switched buttons and the
                        // wait cursor appear before OnStart runs on this thread.
                        Application.DoEvents();
                        installingControl.OnStart();
                    }
                    else if (mainTabControl.SelectedTab == calibratingTabPage)
                    {
                        if (calibratingTabControl.SelectedTab.Equals(impedanceMeasurement1TabPage))
                        {
                            EnableDisableStartStopRotorButtons();
                            MakeBusyCursor();
                            Application.DoEvents();
                            // Every calibration branch keeps the same order: the checker is
                            // initialized for step one, two or three before the matching measurer
                            // starts.
                            calibrationChecker.InitializeCheckParametersCalibrationStepOne();
                            impedanceMeasurementerFirst.OnStart();
                        }
                        else if (calibratingTabControl.SelectedTab == impedanceMeasurement2TabPage)
                        {
                            EnableDisableStartStopRotorButtons();
                            MakeBusyCursor();
                            Application.DoEvents();
                            calibrationChecker.InitializeCheckParametersCalibrationStepTwo();
                            impedanceMeasurementerSecond.OnStart();
                        }
                        else if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                        {
                            EnableDisableStartStopRotorButtons();
                            MakeBusyCursor();
                            Application.DoEvents();
                            calibrationChecker.InitializeCheckParametersCalibrationStepThree();
                            impedanceMeasurementerThird.OnStart();
                        }
                    }
                    else if (mainTabControl.SelectedTab == commissioningTabPage)
                    {
                        if (commissioningTabControl.SelectedTab == findReferenceImpedanceTabPage)
                        {
                            EnableDisableStartStopRotorButtons();
                            MakeBusyCursor();
                            Application.DoEvents();
                            commissioningFindReferenceImpedanceControl.OnStart();
                        }
                    }
                    else if (mainTabControl.SelectedTab == monitoringTabPage)
                    {
                        // The monitoring tab has no sub-tab test: rotor plotting starts whichever
                        // monitoring view is showing.
                        EnableDisableStartStopRotorButtons();
                        MakeBusyCursor();
                        Application.DoEvents();
                        rotorMonitoringControl.OnStartPlotting();
                    }
                }
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Counterpart of DisableEnableStartStopRotorButtons that puts the rotor controls into the
        /// running state: start disabled, stop enabled. It has no InvokeRequired check; its callers
        /// here, the start click and the tab-change handler, run on the UI thread.
        /// </summary>
        private void EnableDisableStartStopRotorButtons()
        {
            startRotorToolStripButton.Enabled = false;
            startRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
            stopRotorToolStripButton.Enabled = true;
            stopRotorReadingValuesFromIEDToolStripMenuItem.Enabled = true;
        }

        #endregion
        #region
        //stop Masurement button
        private void stopStatorMeasurementToolStripButton_Click(object sender, EventArgs e)
        {
            // Hands the work to StopMonitoring, which does the page-by-page stop, and wraps it in
            // the same exception handling as the other handlers.
            try
            {
                StopMonitoring();
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Stator-button counterpart of the rotor stop logic. It picks the run from the page in
        /// view and returns the buttons to idle through DisableEnableStartStopButtons, which
        /// follows the selected function. Exceptions go to the caller's catch.
        /// </summary>
        private void StopMonitoring()
        {
            if (mainTabControl.SelectedTab == installingTabPage)
            {
                if (installingStatus == ProcessStatus.Running)
                {
                    installingControl.OnStop();
                    DisableEnableStartStopButtons();
                }
            }
            else if (mainTabControl.SelectedTab == calibratingTabPage)
            {
                if (calibratingTabControl.SelectedTab == impedanceMeasurement1TabPage)
                {
                    if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        impedanceMeasurementerFirst.OnStop();
                        DisableEnableStartStopButtons();
                    }
                }
                else if (calibratingTabControl.SelectedTab == impedanceMeasurement2TabPage)
                {
                    if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        impedanceMeasurementerSecond.OnStop();
                        DisableEnableStartStopButtons();
                    }
                }
                else if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                {
                    if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                    {
                        impedanceMeasurementerThird.OnStop();
                        DisableEnableStartStopButtons();
                    }
                }

                // Cleared on any stop request from the calibrating tab, even when nothing was
                // running.
                blnCalibMinAmpDetectionWarned = false;
            }
            else if (mainTabControl.SelectedTab == commissioningTabPage)
            {
                // Unlike the rotor stop handler, this does not check the commissioning sub-tab: a
                // Running commissioning process is stopped from any sub-tab.
                if (commissioningStatus == ProcessStatus.Running)
                {
                    commissioningFindReferenceImpedanceControl.OnStop();
                    DisableEnableStartStopButtons();
                }
            }

            else if (mainTabControl.SelectedTab == monitoringTabPage)
            {
                // Stator plotting takes priority: if it runs, it is stopped and the method
                // returns. Otherwise rotor monitoring is stopped when either its plotting or its
                // logging runs, using OnStop rather than OnStopPlotting, so this button can also
                // end a rotor run. Example: stator idle, rotor plotting idle and rotor logging
                // Running leads to rotorMonitoringControl.OnStop.
                if (statorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                {
                    statorMonitoringControl.OnStopPlotting();
                    DisableEnableStartStopButtons();
                    return;
                }
                else if (rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running || rotorMonitoringControl.LoggingStatus == ProcessStatus.Running)
                {
                    rotorMonitoringControl.OnStop();
                    DisableEnableStartStopButtons();
                }
            }
        }
        #endregion
        #region
        // For Disable Enable Start and Stop Buttons
        private void DisableEnableStartStopButtons()
        {
            // Returns the start and stop controls of the selected function to idle; with no
            // function selected, neither set changes. Off the UI thread it re-enters itself
            // through Invoke before touching any control.
            if (InvokeRequired == true)
            {
                Invoke(new EnableDisableUIControls(DisableEnableStartStopButtons));
            }
            else
            {
                if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                {
                    stopStatorMeasurementToolStripButton.Enabled = false;
                    stopStatorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
                    starStatortReadingValuesFromIEDToolStripMenuItem.Enabled = true;
                    startStatorMeasurementToolStripButton.Enabled = true;

                }
                else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
                {
                    stopRotorToolStripButton.Enabled = false;
                    stopRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
                    startRotorToolStripButton.Enabled = true;
                    startRotorReadingValuesFromIEDToolStripMenuItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Puts the selected function's controls into the running state: stop enabled, start
        /// disabled. With no function selected it does nothing. It has no InvokeRequired check; its
        /// callers here run on the UI thread.
        /// </summary>
        private void EnableDisableStartStopButtons()
        {
            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
            {
                stopStatorMeasurementToolStripButton.Enabled = true;
                stopStatorReadingValuesFromIEDToolStripMenuItem.Enabled = true;
                startStatorMeasurementToolStripButton.Enabled = false;
                starStatortReadingValuesFromIEDToolStripMenuItem.Enabled = false;
            }
            else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
            {
                stopRotorToolStripButton.Enabled = true;
                stopRotorReadingValuesFromIEDToolStripMenuItem.Enabled = true;
                startRotorToolStripButton.Enabled = false;
                startRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
            }
        }
        #endregion
        #region Start Stator Buttons
        /// <summary>
        /// Stator counterpart of the rotor start handler, with the same page selection and checker
        /// setup. Buttons switch through EnableDisableStartStopButtons, which follows the selected
        /// function, and the monitoring tab starts stator plotting. With no function selected it
        /// always shows the confirm message, with no auditing-tab exception. The order of DoEvents
        /// and MakeBusyCursor differs between branches, so in some branches the wait cursor is set
        /// after messages are pumped.
        /// </summary>
        private void startStatorMeasurementToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // As in the rotor handler, this subscription is made on every click, ahead of the
                // function check.
                monitoringFacade.stopMonitoringOnFunctionOff += new EventHandler(monitoringFacade_stopMonitoringOnFunctionOff);
                if (functionSelection.SelectedFunction == FunctionBlock.None)
                {
                    GITMessageBox.Show(Dyn_Resources.CONFIRM_FUNCTION_SELECTED_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT
                       , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    if (mainTabControl.SelectedTab.Equals(installingTabPage))
                    {
                        EnableDisableStartStopButtons();
                        Application.DoEvents();
                        MakeBusyCursor();
                        installingControl.OnStart();
                    }
                    else if (mainTabControl.SelectedTab == calibratingTabPage)
                    {
                        if (calibratingTabControl.SelectedTab.Equals(impedanceMeasurement1TabPage))
                        {
                            EnableDisableStartStopButtons();
                            Application.DoEvents();
                            MakeBusyCursor();
                            calibrationChecker.InitializeCheckParametersCalibrationStepOne();
                            impedanceMeasurementerFirst.OnStart();
                        }
                        else if (calibratingTabControl.SelectedTab == impedanceMeasurement2TabPage)
                        {
                            EnableDisableStartStopButtons();
                            MakeBusyCursor();
                            Application.DoEvents();
                            calibrationChecker.InitializeCheckParametersCalibrationStepTwo();
                            impedanceMeasurementerSecond.OnStart();
                        }
                        else if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                        {
                            EnableDisableStartStopButtons();
                            MakeBusyCursor();
                            Application.DoEvents();
                            calibrationChecker.InitializeCheckParametersCalibrationStepThree();
                            impedanceMeasurementerThird.OnStart();
                        }
                    }
                    else if (mainTabControl.SelectedTab == commissioningTabPage)
                    {
                        if (commissioningTabControl.SelectedTab == findReferenceImpedanceTabPage)
                        {
                            EnableDisableStartStopButtons();
                            Application.DoEvents();
                            MakeBusyCursor();
                            commissioningFindReferenceImpedanceControl.OnStart();
                        }
                    }
                    else if (mainTabControl.SelectedTab == monitoringTabPage)
                    {
                        EnableDisableStartStopButtons();
                        Application.DoEvents();
                        MakeBusyCursor();
                        // Only stator plotting starts here, whichever monitoring view is showing.
                        statorMonitoringControl.OnStartPlotting();
                    }
                }
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }
        #endregion

        /// <summary>
        /// Forwards to the rotor stop button through PerformClick, which raises that button's Click
        /// event, so stopRotorToolStripButton_Click does the work inside its own exception
        /// handling.
        /// </summary>
        private void stopRotorReadingValuesFromIEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                stopRotorToolStripButton.PerformClick();
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Checks for a selected function before forwarding. The menu path therefore shows the
        /// confirm message whenever none is selected, even on the auditing tab, where the button
        /// handler alone would return silently.
        /// </summary>
        private void startRotorReadingValuesFromIEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (functionSelection.SelectedFunction == FunctionBlock.None)
                {
                    GITMessageBox.Show(Dyn_Resources.CONFIRM_FUNCTION_SELECTED_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT
                                      , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                startRotorToolStripButton.PerformClick();
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Forwards to the stator stop button, whose handler ends in StopMonitoring.
        /// </summary>
        private void stopStatorReadingValuesFromIEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                stopStatorMeasurementToolStripButton.PerformClick();
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Same guard as the rotor start menu item. Because None is rejected here, the button
        /// handler's own None check is never reached from this path.
        /// </summary>
        private void startStatorReadingValuesFromIEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (functionSelection.SelectedFunction == FunctionBlock.None)
                {
                    GITMessageBox.Show(Dyn_Resources.CONFIRM_FUNCTION_SELECTED_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT
                                     , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                startStatorMeasurementToolStripButton.PerformClick();
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Returns the selected function's buttons to idle after a run ends: Stator uses the
        /// function-aware helper, Rotor the rotor-only helper, and with no function selected
        /// neither runs. The finally block restores the default cursor in every case, including on
        /// exception, ending the wait cursor set at start.
        /// </summary>
        private void installingControl_MeasurementStopped(object sender, EventArgs e)
        {
            try
            {


                if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                {
                    DisableEnableStartStopButtons();
                }
                else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
                {
                    DisableEnableStartStopRotorButtons();
                }
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
            finally
            {
                MakeDefaultCursor();
            }
        }

        /// <summary>
        /// Matches SetCursors, so MakeDefaultCursor and MakeBusyCursor can hand SetCursors to
        /// Invoke with the cursor as its one argument.
        /// </summary>
        private delegate void UpdateStatus(object cursor);

        /// <summary>
        /// Restores the default cursor once a run reports it has started, ending the wait cursor
        /// shown from the start click until this point.
        /// </summary>
        private void MeasurementStatus_MeasurementStarted(object sender, EventArgs e)
        {
            try
            {
                MakeDefaultCursor();
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }
        //Sets the mouse cursor to "normal" mode
        private void MakeDefaultCursor()
        {
            // Invoke takes its arguments as an object array, and this single element becomes
            // SetCursors' cursor parameter. The UI-thread branch passes the same element directly,
            // so both paths apply the same cursor.
            object[] oCursor = new object[1] { Cursors.Default };

            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateStatus(this.SetCursors), oCursor);
            }
            else
            {
                this.SetCursors(oCursor[0]);
            }
        }
        //Sets the mouse cursor to "Busy" mode
        private void MakeBusyCursor()
        {
            // Same pattern as MakeDefaultCursor with the wait cursor; Invoke blocks the calling
            // thread until the UI thread has applied it.
            object[] oCursor = new object[1] { Cursors.WaitCursor };

            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateStatus(this.SetCursors), oCursor);
            }
            else
            {
                this.SetCursors(oCursor[0]);
            }
        }
        /// <summary>
        /// SetCursors
        /// </summary>
        /// <param name="cursor"></param>
        private void SetCursors(object cursor)
        {
            // The as-cast turns anything that is not a Cursor into null, and then nothing changes.
            // The cursor goes onto the tool strip, function selector, tab control and menu strip,
            // each skipped when null; the form's own Cursor is not set here.
            Cursor curCursor = cursor as Cursor;
            if (curCursor != null)
            {
                if (this.GITToolStrip != null)
                {
                    this.GITToolStrip.Cursor = curCursor;
                }
                if (this.selectFunctionControl != null)
                {
                    this.selectFunctionControl.Cursor = curCursor;
                }

                if (this.mainTabControl != null)
                {
                    this.mainTabControl.Cursor = curCursor;
                }

                if (this.GITMenuStrip != null)
                {
                    this.GITMenuStrip.Cursor = curCursor;
                }
            }
        }
        //Event Raised for Tab Selection Change in Main Tab
        //Handles the Start/Stop
        private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-syncs the start and stop controls with the page now shown. Focus moves to the
            // page's control, and its process status chooses between the running state (the
            // EnableDisable helpers) and the idle state (the DisableEnable helpers). Stator
            // selects the function-aware helpers, and anything else, including no function,
            // selects the rotor-only helpers. Pages with no run of their own call the
            // DisableStartStop helpers without checking a status. Example: switching to monitoring
            // with Rotor selected and rotor plotting Running enables the rotor stop controls and
            // disables start.
            try
            {
                if (mainTabControl.SelectedTab == installingTabPage)
                {
                    installingControl.Focus();
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        if (installingStatus == ProcessStatus.Running)
                        {
                            EnableDisableStartStopButtons();
                        }
                        else
                        {
                            DisableEnableStartStopButtons();
                        }
                    }
                    else
                    {
                        // Reached for Rotor and also for no function, so the rotor controls are
                        // switched even when nothing is selected.
                        if (installingStatus == ProcessStatus.Running)
                        {
                            EnableDisableStartStopRotorButtons();
                        }
                        else
                        {
                            DisableEnableStartStopRotorButtons();
                        }
                    }
                }
                else if (mainTabControl.SelectedTab == monitoringTabPage)
                {
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        statorMonitoringControl.Focus();
                        if (statorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                        {
                            EnableDisableStartStopButtons();
                        }
                        else
                        {
                            DisableEnableStartStopButtons();
                        }
                    }
                    else
                    {
                        rotorMonitoringControl.Focus();
                        if (rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running)
                        {
                            EnableDisableStartStopRotorButtons();
                        }
                        else
                        {
                            DisableEnableStartStopRotorButtons();
                        }
                    }

                    // Trip data is bound on every switch to monitoring once a function is
                    // selected, after the buttons are set.
                    if (functionSelection.SelectedFunction != FunctionBlock.None)
                    {
                        BindTripData();
                    }

                }
                else if (mainTabControl.SelectedTab == auditingTabPage)
                {
                    // Auditing has no run to check, so for either function the DisableStartStop
                    // helper is called directly.
                    auditingControl1.Focus();
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        DisableStartStopStatorButtons();
                    }
                    else
                    {
                        DisableStartStopRotorButtons();
                    }
                }
                else if (mainTabControl.SelectedTab == calibratingTabPage)
                {
                    // A calibrating sub-tab other than the three impedance pages and the
                    // save-factors page gets no focus or button change.
                    if (calibratingTabControl.SelectedTab == impedanceMeasurement1TabPage)
                    {
                        impedanceMeasurementerFirst.Focus();
                        if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        {
                            if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopButtons();
                            }
                        }
                        else
                        {
                            if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopRotorButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                    }
                    else if (calibratingTabControl.SelectedTab == impedanceMeasurement2TabPage)
                    {
                        impedanceMeasurementerSecond.Focus();
                        if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        {
                            if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopButtons();
                            }
                        }
                        else
                        {
                            if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopRotorButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                    }
                    else if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                    {
                        impedanceMeasurementerThird.Focus();
                        if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        {
                            if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopButtons();
                            }
                        }
                        else
                        {
                            if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopRotorButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                    }

                    else if (calibratingTabControl.SelectedTab == saveCalibrationFactorsTabPage)
                    {
                        // Saving calibration factors has no run of its own, so the
                        // DisableStartStop helper for the selected function is called without a
                        // status check.
                        saveCalibrationFactorsControl.Focus();
                        if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        {
                            DisableStartStopStatorButtons();
                        }
                        else
                        {
                            DisableStartStopRotorButtons();
                        }
                    }
                }
                else if (mainTabControl.SelectedTab == commissioningTabPage)
                {
                    if (commissioningTabControl.SelectedTab == findReferenceImpedanceTabPage)
                    {
                        // The find-reference-impedance page decides the button state from
                        // commissioningStatus, the same field the stop paths check.
                        commissioningFindReferenceImpedanceControl.Focus();
                        if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        {
                            if (commissioningStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopButtons();
                            }
                            else
                            {
                                DisableEnableStartStopButtons();
                            }
                        }
                        else
                        {
                            if (commissioningStatus == ProcessStatus.Running)
                            {
                                EnableDisableStartStopRotorButtons();
                            }
                            else
                            {
                                DisableEnableStartStopRotorButtons();
                            }
                        }
                    }
                    else if (commissioningTabControl.SelectedTab == enableTripLogicTabPage)
                    {
                        // The enable-trip-logic page gives focus to commissioningSaveRefImpControl
                        // and calls the DisableStartStop helper for the selected function instead
                        // of checking a status.
                        commissioningSaveRefImpControl.Focus();
                        if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        {
                            DisableStartStopStatorButtons();
                        }
                        else
                        {
                            DisableStartStopRotorButtons();
                        }
                    }
                }
                // Reset on every tab change that reaches this line, whichever tab is now shown.
                blnCalibMinAmpDetectionWarned = false;
            }
            catch (System.Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Debug);
            }
        }
        #endregion
    }

}
