/*
 * Keeps the main form's tool strip buttons, focus and F1 help in step with the page the user is
 * on, and reacts when monitoring is stopped because the function was switched off. Both tab-change
 * handlers find the selected page, focus that page's control, and then pick a button set. The
 * stator or rotor set follows the selected function, and the running or idle layout follows that
 * page's process status. F1 is mapped to a help topic from the active control and the selected
 * main and inner tabs, and the key is then passed on to the base class. Each handler catches its
 * exceptions and records them as two PCMToolException objects, so no exception leaves the UI
 * event.
 */
#region Namespaces
using System;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
#endregion

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    public partial class GITMainForm : DRAVEVIO.PCM.WinFormsUI.Content, DRAVEVIO.PCM.PCMInterfaces.IPCMTool, IPCMUserManagementClient, IDisposable      
    {
        #region Event raising

        /// <summary>
        /// This method updates the start/stop buttons when the calibration tab changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void calibratingTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception thrown while the buttons are updated is caught below, so a failing
            // update cannot escape the SelectedIndexChanged event.
            try
            {
                // The three measurement pages differ only in which measurement control they read,
                // and each page's own MeasurementProcessStatus decides the layout. After this
                // chain, the minimum amplitude warning flag is cleared on every page change, even
                // when the new page matches none of the branches.
                if (calibratingTabControl.SelectedTab == impedanceMeasurement1TabPage)
                {
                    impedanceMeasurementerFirst.Focus();
                    // Any function other than Stator falls through to the rotor button set, so
                    // every other FunctionBlock value is handled as rotor.
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        // Running selects the EnableDisable variant, and every other status
                        // selects the DisableEnable variant. For example, a page whose measurement
                        // was never started gets the DisableEnable layout.
                        if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                            EnableDisableStartStopButtons();
                        else
                            DisableEnableStartStopButtons();
                    }
                    else
                    {
                        if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
                            EnableDisableStartStopRotorButtons();
                        else
                            DisableEnableStartStopRotorButtons();
                    }
                }
                
                else if (calibratingTabControl.SelectedTab == impedanceMeasurement2TabPage)
                {
                    impedanceMeasurementerSecond.Focus();
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                            EnableDisableStartStopButtons();
                        else
                            DisableEnableStartStopButtons();
                    }
                    else
                    {
                        if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
                            EnableDisableStartStopRotorButtons();
                        else
                            DisableEnableStartStopRotorButtons();
                    }
                }
                
                else if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                {
                    impedanceMeasurementerThird.Focus();
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                            EnableDisableStartStopButtons();
                        else
                            DisableEnableStartStopButtons();
                    }
                    else
                    {
                        if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
                            EnableDisableStartStopRotorButtons();
                        else
                            DisableEnableStartStopRotorButtons();
                    }
                }
                
                else if (calibratingTabControl.SelectedTab == saveCalibrationFactorsTabPage)
                {
                    // No status is checked on the save page: every start and stop entry of the
                    // current function's set is switched off.
                    saveCalibrationFactorsControl.Focus();
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        DisableStartStopStatorButtons();
                    else
                        DisableStartStopRotorButtons();
                }

                // For "Minimum Amplitude Detection"
                blnCalibMinAmpDetectionWarned = false;
            }
            catch (Exception ex)
            {
                // The error is recorded twice, first the short message under PCMToolError and then
                // the full ToString text with stack trace under ExceptionDetails. Nothing is
                // rethrown, so the handler returns normally.
                new PCMToolException(ex.Message, Category.PCMToolError);
                new PCMToolException(ex.ToString(), Category.ExceptionDetails);
            }
        }



        /// <summary>
        /// This method is used to set the help parameters while enter the F1 key
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Only F1 changes the help parameters. Every key, F1 included, is then handed to
                // base.ProcessCmdKey and its result returned, so normal command-key handling still
                // runs.
                if (keyData == Keys.F1)
                {
                    // Focus on the function selection control takes precedence over any tab, so
                    // the selection topic is used whichever page is shown.
                    if (selectFunctionControl == this.ActiveControl)
                    {
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.SELECTFUNCTION.html", HelpNavigator.Topic, true);
                    }
                    else if (mainTabControl.SelectedTab == installingTabPage)
                    {
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.INSTALLATION.html", HelpNavigator.Topic, true);
                    }
                    else if (mainTabControl.SelectedTab == calibratingTabPage)
                    {
                        // Each inner calibration page has its own topic, and any other inner page
                        // falls back to the general calibration topic.
                        if (calibratingTabControl.SelectedTab == impedanceMeasurement1TabPage)
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.MEASUREIMPEDANCEFIRST.html", HelpNavigator.Topic, true);            
                        }
                        else if (calibratingTabControl.SelectedTab == impedanceMeasurement2TabPage)
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.MEASUREIMPEDANCESECOND.html", HelpNavigator.Topic, true);
                        }
                        else if (calibratingTabControl.SelectedTab == impedanceMeasurement3TabPage)
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.MEASUREIMPEDANCETHIRD.html", HelpNavigator.Topic, true);
                        }
                        else if (calibratingTabControl.SelectedTab == saveCalibrationFactorsTabPage)
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.SAVECALFACTORS.html", HelpNavigator.Topic, true);                           
                        }
                        else
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.html", HelpNavigator.Topic, true);
                        }
                    }
                    else if (mainTabControl.SelectedTab == commissioningTabPage)
                    {
                        // Commissioning follows the same scheme, with the general commissioning
                        // topic as the fallback for unlisted inner pages.
                        if (commissioningTabControl.SelectedTab == findReferenceImpedanceTabPage)
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.COMMISSIONING.FINDREFIMPEDANCE.html", HelpNavigator.Topic, true);
                        }
                        else if (commissioningTabControl.SelectedTab == enableTripLogicTabPage)
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.COMMISSIONING.SAVEREFIMPEDANCE.html", HelpNavigator.Topic, true);
                        }
                        else
                        {
                            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.COMMISSIONING.html", HelpNavigator.Topic, true);
                        }

                    }
                    else if (mainTabControl.SelectedTab == monitoringTabPage)
                    {
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.MONITORING.html", HelpNavigator.Topic, true);
                    }
                    else if (mainTabControl.SelectedTab == auditingTabPage)
                    {
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.AUDITING.html", HelpNavigator.Topic, true);
                    }
                    else if (impedanceMeasurementerFirst == this.ActiveControl)
                    {
                        // These focus checks are reached only when the main tab is none of the
                        // pages tested above. When nothing matches, no SetHelpParameters call is
                        // made for this key press.
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.MEASUREIMPEDANCEFIRST.html", HelpNavigator.Topic, true);
                    }
                    else if (impedanceMeasurementerSecond == this.ActiveControl)
                    {
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.MEASUREIMPEDANCESECOND.html", HelpNavigator.Topic, true);
                    }
                    else if (impedanceMeasurementerThird == this.ActiveControl)
                    {
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.CALIBRATION.MEASUREIMPEDANCESECOND.html", HelpNavigator.Topic, true);
                    }
                    else if (selectFunctionToolStripComboBox.ComboBox == this.ActiveControl)
                    {
                        // Only a Control can be the ActiveControl, so the hosted ComboBox is
                        // compared rather than the ToolStripComboBox item itself.
                        GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.SELECTFUNCTION.html", HelpNavigator.Topic, true);
                    }
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                new PCMToolException(ex.Message, Category.PCMToolError);
                new PCMToolException(ex.ToString(), Category.ExceptionDetails);
            }
            // This line is reached only after an exception. The key is still given to the base
            // class, so the failure does not swallow the key press.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// This method is used to set the help parameters while enabling the F1 key for Function Selection combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void ComboBox_HelpRequested(object sender , HelpEventArgs hlpevent)
        {
            try
            {
                // The open drop-down list is closed first, so the help window does not open while
                // the list is still expanded.
                selectFunctionToolStripComboBox.ComboBox.DroppedDown = false;
                string strHelpFilePath = HelpFile.ChmHelpFileName;
                // If no help file name is configured, no help is shown and the request ends
                // without a message.
                if (string.IsNullOrEmpty(strHelpFilePath))
                {
                    return;
                }
                // This handler opens the topic directly through Help.ShowHelp instead of going
                // through GITHelpProvider as the F1 path does.
                Help.ShowHelp(this, strHelpFilePath, "DRAVEVIO.PCM.TOOLS.ICT.SELECTFUNCTION.html");
            }
             catch (Exception ex)
            {
                new PCMToolException(ex.Message, Category.PCMToolError);
                new PCMToolException(ex.ToString(), Category.ExceptionDetails);
            }
        }
        #endregion

        /// <summary>
        /// This method updates the start/stop buttons when the commissioning tab changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void commissioningTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {                        
            try
            {

                // The form-wide commissioningStatus field, not a status read from the page's
                // control, chooses between the running and idle layouts. A page other than the two
                // listed leaves the focus and buttons unchanged.
                if (commissioningTabControl.SelectedTab == findReferenceImpedanceTabPage)
                {
                    commissioningFindReferenceImpedanceControl.Focus();

                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                    {
                        if (commissioningStatus == ProcessStatus.Running)
                            EnableDisableStartStopButtons();
                        else
                            DisableEnableStartStopButtons();
                    }
                    else
                    {
                        if (commissioningStatus == ProcessStatus.Running)
                            EnableDisableStartStopRotorButtons();
                        else
                            DisableEnableStartStopRotorButtons();
                    }
                }
                
                else if (commissioningTabControl.SelectedTab == enableTripLogicTabPage)
                {
                    // The trip-logic page gets the same treatment as the calibration save page: no
                    // status check, and all start and stop entries of the current set are
                    // disabled.
                    commissioningSaveRefImpControl.Focus();
                    if (functionSelection.SelectedFunction == FunctionBlock.Stator)
                        DisableStartStopStatorButtons();
                    else
                        DisableStartStopRotorButtons();
                }                
            }
            catch (Exception ex)
            {
                new PCMToolException(ex.Message, Category.PCMToolError);
                new PCMToolException(ex.ToString(), Category.ExceptionDetails);
            }
        }


        /// <summary>
        /// This function gets notified when measurement is Stopped due function OFF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void monitoringFacade_stopMonitoringOnFunctionOff(object sender, EventArgs e)
        {
            // Monitoring is stopped first, then the modal message box blocks until the user
            // confirms it, and only then is the handler detached. Removing a new EventHandler
            // instance works because delegates compare equal by target and method. If an earlier
            // step throws, the catch is entered before the removal, so the handler stays
            // subscribed.
            try
            {
                // Stop monitoring
                StopMonitoring();
                // stat information for stopping the measurement
                GITMessageBox.Show(Dyn_Resources.STOP_MEASUREMENT_DUE_TO_FUNCTION_OFF + Environment.NewLine + Dyn_Resources.CHK_OPERATION_PARAMETER,
                    Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // unsubscribe for function off event
                monitoringFacade.stopMonitoringOnFunctionOff -= new EventHandler(monitoringFacade_stopMonitoringOnFunctionOff);


            }
            catch (Exception ex)
            {
                new PCMToolException(ex.Message, Category.PCMToolError);
                new PCMToolException(ex.ToString(), Category.ExceptionDetails);
            }
        }
        
        /// <summary>
        /// Disables all four stator entries: the start and stop tool strip buttons and the menu
        /// items that start and stop reading values from the IED. This is used on pages where no
        /// status-based layout applies.
        /// </summary>
        private void DisableStartStopStatorButtons()
        {
            starStatortReadingValuesFromIEDToolStripMenuItem.Enabled = false;
            startStatorMeasurementToolStripButton.Enabled = false;
            stopStatorMeasurementToolStripButton.Enabled = false;
            stopStatorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// The rotor counterpart of DisableStartStopStatorButtons, switching off the same four
        /// kinds of entries for the rotor set.
        /// </summary>
        private void DisableStartStopRotorButtons()
        {
            stopRotorToolStripButton.Enabled = false;
            stopRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
            startRotorToolStripButton.Enabled = false;
            startRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// This Method is used to Enable Function Trip Button while calibration is in Progress from IED
        /// </summary>
        private void EnableFunctionTriping()
        {
            // When called from a thread other than the one that created the form, Invoke re-runs
            // this method synchronously on the UI thread. There InvokeRequired is false and the
            // else branch sets the button, and the calling thread waits until that finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new EnableDisableUIControls(EnableFunctionTriping));
            }

            else
            {
                functionTrippingToolStripButton.Enabled = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is null when the form holds no designer components, which
            // is why it is checked. base.Dispose runs whether disposing is true or false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
