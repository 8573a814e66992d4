/*
 * Runs the installation measurement screen for either the stator or the rotor function block: it
 * shows injected peak voltage and current, plus RMS voltage and current, on four bars and four
 * read-only number boxes, and lets the user submit the result. Initialize wires the per-object
 * facades and events. OnStart checks privileges and the IED connection, then opens a progress
 * dialog whose handler reads IED parameters. The resulting ReadCompleted callback either stops or
 * starts monitoring, after which each data-provider tick calls BindDataToBars to clamp, format and
 * colour the values. Submitting validates the frequency and ranges, stops monitoring, snapshots
 * the control as a report image and raises InstallationFactorsUpdated. Every facade access is
 * bracketed by BeginSession/EndSession on the currently selected function block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using static DRAVEVIO.PCM.Tools.GIT.Logic.Constants;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;


namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal partial class InstallingControl : UserControl
    {
        /// <summary>
        /// Parameterless delegate used with Control.Invoke to run the stop and start UI updates on
        /// the thread that owns the control when they are triggered from a facade or data-provider
        /// callback.
        /// </summary>
        private delegate void InstallingUIUpdateCallBack();

        /// <summary>
        /// Same signature as InstallingUIUpdateCallBack; it is used only by InitializeBars to
        /// marshal UpdateUI.
        /// </summary>
        private delegate void updateUICallBack();

        /// <summary>
        /// Only builds the designer controls; the facade fields stay null until Initialize runs, so
        /// no other member may be used before that call.
        /// </summary>
        internal InstallingControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Obtains the per-navigator-object facade and manager instances through their static Get
        /// methods and subscribes this control's handlers. Each call adds another subscription,
        /// including a second submitButton.Click, so repeated calls would run the handlers more
        /// than once.
        /// </summary>
        internal void Initialize(IPCMNavigatorStructureObject selectedNso)
        {
            selectedNSO=selectedNso;
            GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.INSTALLATION.html", HelpNavigator.Topic, true);       
            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNso);
            this.configFacade = ConfigurationFacade.GetConfigurationFacade(selectedNso);
            // The data provider raises installingBarDataReady on its timer once StartTimer has
            // been called in UpdateUIOnReadSuccess; each tick ends in BindDataToBars.
            dataProvider = new InstallingBarDataProvider(selectedNso); 
            dataProvider.installingBarDataReady += dataProvider_installingBarDataReady;
            this.parameterFacade = ParameterFacade.GetParameterFacade(selectedNso);
            this.parameterFacade.ParameterSettingsChanged += parameterFacade_ParameterSettingsChanged;
            this.functionSelection = FunctionSelection.GetFunctionSelection(selectedNso);
            this.functionSelection.SelectedFunctionChanged += functionSelection_SelectedFunctionChanged;
            this.pdsmanager = PDSManager.GetPDSManager(this.selectedNSO);
            pstManager = PSTManager.GetPSTManager(this.selectedNSO);
            this.submitButton.Click +=submitButton_Click;
            // Records the block active now. UpdateUI rescales the bars only when the selection
            // differs from this value, so the designer defaults (maximum 420 and fixed level
            // positions) remain until the selection changes.
            this.selectedFb = functionSelection.SelectedFunction;
        }


        /// <summary>
        /// Refreshes the bars from the monitoring facade, but only after the facade holds values,
        /// which is when ValuesTimeStamp is no longer DateTime.MinValue. While running, each bar is
        /// clamped to its Maximum but the text box shows the raw value. For example, CalcAmpVolt
        /// 500 against a maximum of 420 fills the bar to 420 while the box reads "500.0". When not
        /// running, the bars and boxes are reset to zero.
        /// </summary>
        internal void BindDataToBars()
        {
            try
            {
                // The session opened here is closed on both the normal path and the
                // ArgumentException path below.
                this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
                if (this.monitoringFacade.ValuesTimeStamp != DateTime.MinValue)
                {
                    if (installingStatus == ProcessStatus.Running)
                    {
                        // Clamping keeps Value within the scale's Minimum..Maximum range;
                        // SetFillColor then judges the peak bars on this clamped value.
                        if (this.monitoringFacade.CalcAmpVolt > voltVerticalScale.Maximum)
                            voltVerticalScale.Value = voltVerticalScale.Maximum;
                        else
                            voltVerticalScale.Value = this.monitoringFacade.CalcAmpVolt;
                        if (this.monitoringFacade.CalcAmpCurr > currVerticalScale.Maximum)
                            currVerticalScale.Value = currVerticalScale.Maximum;
                        else
                            currVerticalScale.Value = this.monitoringFacade.CalcAmpCurr;
                        //If monitoring is running then only update the values of total bars
                        if (this.monitoringFacade.RmsVoltage > totalVoltVerticalScale.Maximum)
                            totalVoltVerticalScale.Value = totalVoltVerticalScale.Maximum;
                        else
                            totalVoltVerticalScale.Value = this.monitoringFacade.RmsVoltage;
                        if (this.monitoringFacade.RmsCurrent > totalCurrVerticalScale.Maximum)
                            totalCurrVerticalScale.Value = totalCurrVerticalScale.Maximum;
                        else
                            totalCurrVerticalScale.Value = this.monitoringFacade.RmsCurrent;
                        // The text boxes receive the unclamped readings, formatted by
                        // GetFormattedValue.
                        voltNumericTextBox.Text = GetFormattedValue(this.monitoringFacade.CalcAmpVolt);
                        currNumericTextBox.Text = GetFormattedValue(this.monitoringFacade.CalcAmpCurr);
                        totalVoltNumericTextBox.Text = GetFormattedValue(this.monitoringFacade.RmsVoltage);
                        totalCurrNumericTextBox.Text = GetFormattedValue(this.monitoringFacade.RmsCurrent);
                        // Must follow the Value assignments because the colours of the peak bars
                        // are computed from the new bar values.
                        SetFillColor();
                        SetSubmitButton();

                    }
                    else{
                        // Covers the state after OnStop, when the facade still holds old readings
                        // that should not be shown.
                        UpdateDefaultValuesInBars();
                    }                  
                }
                this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            }
            catch (System.ArgumentException)
            {
                //In this scenario UI should update explicitly because ArgumentException is not
                //aware by the function facade or the data provider hence needs explicit updation in UI
                if (this.InvokeRequired)
                    this.Invoke(new InstallingUIUpdateCallBack(StopInstallingWhenInjectedVoltagesAreOutOfRange));
                else
                    StopInstallingWhenInjectedVoltagesAreOutOfRange();
                // The stop runs before the session closes, so OnStop's own monitoring session is
                // nested inside this one.
                this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            }
        }

        /// <summary>
        /// Enables Submit only when peak voltage and peak current both lie inside the block's
        /// inclusive limits and a real setting is selected. Index 0 is the blank entry and -1 is no
        /// selection, so both keep the button disabled. For FunctionBlock.None the button is left
        /// unchanged.
        /// </summary>
        private void SetSubmitButton()
        {
            switch(functionSelection.SelectedFunction)
            {
                case FunctionBlock.Stator:
                    submitButton.Enabled = IsVoltInRange(Installation.SMinU, Installation.SMaxU) && IsCurrentInRange(Installation.SMinI, Installation.SMaxI) && settingsComboBox.SelectedIndex > 0;
                    break;
                case FunctionBlock.Rotor:
                    submitButton.Enabled = IsVoltInRange(Installation.RMinU, Installation.RMaxU) && IsCurrentInRange(Installation.RMinI, Installation.RMaxI) && settingsComboBox.SelectedIndex > 0;
                    break;
               
            }
        }

        /// <summary>
        /// Uses the raw facade reading rather than the clamped bar value; both bounds are
        /// inclusive.
        /// </summary>
        private bool IsVoltInRange(double min, double max)
        {
            return monitoringFacade.CalcAmpVolt >= min && monitoringFacade.CalcAmpVolt <= max;
        }

        /// <summary>
        /// Same inclusive check as IsVoltInRange, applied to the peak current.
        /// </summary>
        private bool IsCurrentInRange(double min, double max)
        {
            return monitoringFacade.CalcAmpCurr >= min && monitoringFacade.CalcAmpCurr <= max;
        }

        /// <summary>
        /// Turns each bar green when it is within limits and red otherwise. The peak bars are
        /// compared, as floats, with both the minimum and maximum limits. The RMS bars are compared
        /// only against an upper limit truncated to int, so a limit of 2.9 would be treated as 2
        /// and a reading of 2.5 would show red.
        /// </summary>
        private void SetFillColor()
        {
            switch (functionSelection.SelectedFunction)
            {
                case FunctionBlock.Stator:
                    voltVerticalScale.FillColor = (voltVerticalScale.Value >= (float)Installation.SMinU && voltVerticalScale.Value <= (float)Installation.SMaxU) ? Color.Green : Color.Red;
                    currVerticalScale.FillColor = (currVerticalScale.Value >= (float)Installation.SMinI && currVerticalScale.Value <= (float)Installation.SMaxI) ? Color.Green : Color.Red;
                    totalVoltVerticalScale.FillColor = (this.monitoringFacade.RmsVoltage <= (int)Installation.SrmsMaxU) ? Color.Green : Color.Red;
                    totalCurrVerticalScale.FillColor = (this.monitoringFacade.RmsCurrent <= (int)Installation.SrmsMaxI) ? Color.Green : Color.Red;
                    
                    break;
                case FunctionBlock.Rotor:
                    voltVerticalScale.FillColor = (voltVerticalScale.Value >= (float)Installation.RMinU && voltVerticalScale.Value <= (float)Installation.RMaxU) ? Color.Green : Color.Red;
                    currVerticalScale.FillColor = (currVerticalScale.Value >= (float)Installation.RMinI && currVerticalScale.Value <= (float)Installation.RMaxI) ? Color.Green : Color.Red;
                    totalVoltVerticalScale.FillColor = (this.monitoringFacade.RmsVoltage <= (int)Installation.RrmsMaxU) ? Color.Green : Color.Red;
                    totalCurrVerticalScale.FillColor = (this.monitoringFacade.RmsCurrent <= (int)Installation.RrmsMaxI) ? Color.Green : Color.Red;
                    
                    break;
                
            }
        }

        /// <summary>
        /// Resets all four bars and boxes to zero; GetFormattedValue(0) produces "0.000" in every
        /// box.
        /// </summary>
        private void UpdateDefaultValuesInBars()
        {
            voltVerticalScale.Value = 0;
            currVerticalScale.Value = 0;
            totalVoltVerticalScale.Value = 0;
            totalCurrVerticalScale.Value = 0;
            voltNumericTextBox.Text = GetFormattedValue(0);
            currNumericTextBox.Text = GetFormattedValue(0);
            totalVoltNumericTextBox.Text = GetFormattedValue(0);
            totalCurrNumericTextBox.Text = GetFormattedValue(0);
        }

        /// <summary>
        /// Pads or rounds a reading to a fixed width that depends on how many characters precede
        /// the decimal point. That count selects the format: 1 gives "0.000", 2 gives "00.00", 3
        /// gives "000.0" and 4 gives "0000". Examples: 3.14159 becomes "3.142", 42.5 becomes
        /// "42.50", 123.456 becomes "123.5" and 1234.4 becomes "1234". A count of 5 or more matches
        /// no branch and returns an empty string.
        /// </summary>
        private string GetFormattedValue(double value)
        {
            string valueText = value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            string decimalseparator = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
            string[] strArr = null;
            int count=0;
            string result;

            // The invariant separator "." is inserted into the pattern unescaped, so that
            // alternative matches any single character that \D+ has not taken. Each digit
            // therefore becomes its own captured piece, a run of non-digits such as "." or "-"
            // becomes another, and Split keeps the captured text.
            strArr = Regex.Split(valueText, "(\\D+)|("+decimalseparator+")");
            // Counts the non-empty pieces before the "." piece. A leading minus sign counts as
            // one, so -3.5 gives a count of 2 and is formatted as "-03.50".
            foreach (string s in strArr)
            {
                if (s == decimalseparator)
                    break;
                if (s != "")
                    count++;
            }

             // The result stays empty when no format branch below matches.
             result = string.Empty;
            if (count == 1)
            {
                result = string.Format(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.000}", value);
            }
            if (count == 2)
            {
                result = string.Format(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:00.00}", value);
            }
            if (count == 3)
            {
                result = string.Format(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:000.0}", value);
            }
            if (count == 4)
            {
                result = string.Format(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0000}", value);
            }

            return result;
        }

        /// <summary>
        /// Reached only from the ArgumentException handler in BindDataToBars, possibly after being
        /// marshalled to the UI thread.
        /// </summary>
        private void StopInstallingWhenInjectedVoltagesAreOutOfRange()
        {
            //Call to onstop should be made first to prevent old values rendered on the bars
            this.OnStop();
            if (this.MeasurementStopped != null)
                this.MeasurementStopped(this, EventArgs.Empty);            
        }

        /// <summary>
        /// Only zeroes the bars and boxes; monitoring state and events are left unchanged.
        /// </summary>
        internal void IntializeUIOnParametsInconsistentorIEDOffline()
        {
            this.UpdateDefaultValuesInBars();
        }

        /// <summary>
        /// Invoke requires a window handle, so before the handle exists UpdateUI is called directly
        /// on the current thread. Invoke from the owning thread also runs the delegate
        /// synchronously.
        /// </summary>
        private void InitializeBars()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new updateUICallBack(UpdateUI));
            }
            else
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// When the selection has changed to Stator or Rotor, this rescales the four bars, moves
        /// the two limit markers on each peak bar, and reloads the settings list. The bars are
        /// zeroed in every case. LevelsList[0] and LevelsList[1] must exist; the designer gives the
        /// two peak scales exactly two levels each, while the RMS scales have none and only get a
        /// new Maximum.
        /// </summary>
        private void UpdateUI()
        {
            if(functionSelection.SelectedFunction != FunctionBlock.None && selectedFb != functionSelection.SelectedFunction)
            {
                // Updating selectedFb first means the rescaling runs once per actual change.
                selectedFb = functionSelection.SelectedFunction;

                switch (functionSelection.SelectedFunction)
                {
                    case FunctionBlock.None:
                        break;
                    case FunctionBlock.Stator:
                        //Update User Interface
                        functionGroupBox.Text = Dyn_Resources.STATOR_FUNCTION_TEXT;
                        currVerticalScale.Minimum = 0;
                        // The bar's Maximum is a display ceiling separate from the acceptance
                        // limits SMinI/SMaxI, which are drawn as the level markers.
                        currVerticalScale.Maximum = (int) Installation.SBarMaxI;
                        currVerticalScale.LevelsList[0].Position = (float) Installation.SMinI;
                        currVerticalScale.LevelsList[1].Position = (float) Installation.SMaxI;

                        voltVerticalScale.Minimum = 0;
                        voltVerticalScale.Maximum = (int) Installation.SBarMaxU;
                        voltVerticalScale.LevelsList[0].Position = (float) Installation.SMinU;
                        voltVerticalScale.LevelsList[1].Position = (float) Installation.SMaxU;

                        totalCurrVerticalScale.Minimum = 0;
                        // For the RMS bars the ceiling equals the acceptance limit, so a full bar
                        // means the reading is at or above the limit.
                        totalCurrVerticalScale.Maximum = (int) Installation.SrmsMaxI;

                        totalVoltVerticalScale.Minimum = 0;
                        totalVoltVerticalScale.Maximum = (int) Installation.SrmsMaxU;

                        settingLabel.Text = Dyn_Resources.SETTINGS_LABEL_TXT_STATOR;
                        List<string> comboSource = new List<string>();
                        // The blank first entry stands for "no setting chosen"; SetSubmitButton
                        // requires SelectedIndex > 0.
                        comboSource.Add("");
                        comboSource.Add("240V");
                        comboSource.Add("200V");
                        comboSource.Add("160V");
                        comboSource.Add("120V");
                        this.settingsComboBox.DataSource = comboSource;
                        commentRichTextBox.Enabled = true;
                        break;
                    case FunctionBlock.Rotor:
                        functionGroupBox.Text = Dyn_Resources.ROTOR_FUNCTION_TEXT;                   
                        currVerticalScale.Minimum = 0;
                        currVerticalScale.Maximum = (int)Installation.RBarMaxI;
                        currVerticalScale.LevelsList[0].Position = (float)Installation.RMinI;
                        currVerticalScale.LevelsList[1].Position = (float)Installation.RMaxI;

                        voltVerticalScale.Minimum = 0;
                        voltVerticalScale.Maximum = (int)Installation.RBarMaxU;
                        voltVerticalScale.LevelsList[0].Position = (float)Installation.RMinU;
                        voltVerticalScale.LevelsList[1].Position = (float)Installation.RMaxU;

                        totalCurrVerticalScale.Minimum = 0;
                        totalCurrVerticalScale.Maximum = (int)Installation.RrmsMaxI;

                        totalVoltVerticalScale.Minimum = 0;
                        totalVoltVerticalScale.Maximum = (int)Installation.RrmsMaxU;

                        settingLabel.Text = Dyn_Resources.SETTINGS_LABEL_TXT_ROTOR;
                        List<string> comboSource1 = new List<string>();
                        comboSource1.Add("");
                        comboSource1.Add("4");
                        comboSource1.Add("3");
                        comboSource1.Add("2");
                        comboSource1.Add("1");
                        this.settingsComboBox.DataSource = comboSource1;
                        // Clears the selection after binding so that no entry, not even the blank
                        // one, starts selected.
                        this.settingsComboBox.SelectedIndex = -1;
                        commentRichTextBox.Enabled = true;
                        break;
                    
                }
            }
            UpdateDefaultValuesInBars(); 
        }

        /// <summary>
        /// Starts a measurement in stages. A missing read privilege or an offline IED raises
        /// MeasurementStopped and returns. Otherwise a modal progress dialog runs the
        /// configuration-and-parameter handler if the configuration flag is set, or the
        /// parameter-only handler if not. Monitoring itself starts later, from
        /// parameterFacade_ReadCompleted.
        /// </summary>
        internal void OnStart()
        {

            if (!UserManager.UmsAllowReadFromIED)
            {
                GITMessageBox.Show(Dyn_Resources.READ_PRIVILEGES_NOT_FOUND, Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
                return;
            }

            // In this branch MeasurementStopped is raised before the message box appears, whereas
            // in the privilege branch it is raised after.
            if (!(IEDConnectionManager.GetIEDConnectionManager(this.selectedNSO).IsIEDOnline))
            {
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);

                GITMessageBox.Show(Dyn_Resources.IED_COMM_EORROR, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_MSG_TEXT);
                return;
            }

            if (this.configFacade.IsConfigurationChanged == true)
            {
                //Do configuration update if configuration has been changed due to Transrefrence or any reason
                //update configuration only one time
                //User cannot make any modification after attching the IED now , so no need to recheck the configuration
                progressDialogBox = new ProgressForm();
                progressDialogBox.doWorkEvent += progressDialogBox_doWorkEvent;
                progressDialogBox.ShowDialog();
            }
            else
            {
                progressDialogBox = new ProgressForm();
                progressDialogBox.checkParameterEvent += progressDialogBox_checkParameterEvent;
                progressDialogBox.ShowDialog();        
            }
        }

        /// <summary>
        /// Subscribes ReadCompleted before starting the read so the completion is not missed; that
        /// handler removes itself afterwards. On failure the dialog is closed and the error shown,
        /// the subscription and session are undone, and listeners are told the measurement stopped.
        /// </summary>
        private void progressDialogBox_checkParameterEvent(object sender, EventArgs e)
        {

            try
            {
                progressDialogBox.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                this.parameterFacade.BeginSession(functionSelection.SelectedFunction);
                this.parameterFacade.ReadCompleted += parameterFacade_ReadCompleted;
                this.parameterFacade.ReadIEDParameters(functionSelection.SelectedFunction);
                this.parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
            catch (Exception ex)
            {
                CloseProgressMsgBox();
                PCMToolException exception = new PCMToolException(ex.ToString(), Category.Exception);
                GITMessageBox.Show(ex.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.parameterFacade.ReadCompleted -= parameterFacade_ReadCompleted;
                this.parameterFacade.EndSession(functionSelection.SelectedFunction);
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks the configuration before reading parameters. If the IED is online and
        /// HasConfigurationChanged reports a change, the dialog is closed and the start ends
        /// without a read. Otherwise, when online, IsConfigurationChanged is cleared so the next
        /// OnStart takes the parameter-only path. When offline, the flag stays set and the read is
        /// still attempted.
        /// </summary>
        private void progressDialogBox_doWorkEvent(object sender, EventArgs e)
        {
            try
            {
                progressDialogBox.ShowMessage(Dyn_Resources.PROGRESS_CONFIG_MSG);
                if (IEDConnectionManager.GetIEDConnectionManager(this.selectedNSO).IsIEDOnline)
                {
                    if (configFacade.HasConfigurationChanged())
                    {
                        progressDialogBox.CloseProgressForm();
                        if (this.MeasurementStopped != null)
                            this.MeasurementStopped(this, EventArgs.Empty);
                        return;
                    }	
                    
                    this.configFacade.IsConfigurationChanged = false;                            
                }

                progressDialogBox.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                this.parameterFacade.ReadCompleted += parameterFacade_ReadCompleted;
                this.parameterFacade.ReadIEDParameters(this.functionSelection.SelectedFunction);
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                // A second session is opened only to query IsIEDOnLine after the read. When the
                // IED is offline, the ReadCompleted subscription is removed and the start is
                // cancelled.
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                if (!this.parameterFacade.IsIEDOnLine)
                {
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(this, EventArgs.Empty);
                    this.parameterFacade.ReadCompleted -= parameterFacade_ReadCompleted;
                    this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                    return;
                }
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
            catch (Exception ex)
            {
                progressDialogBox.CloseProgressForm();
                PCMToolException exception = new PCMToolException(ex.ToString(), Category.Exception);
                GITMessageBox.Show(ex.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.parameterFacade.ReadCompleted -= parameterFacade_ReadCompleted;
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Just the Progress Message box closes for these controls except for One Common Parameter consistency
        /// </summary>
        internal void CloseProgressMsgBox()
        {
            // The dialog exists only after OnStart has run at least once, hence the null check.
            if (this.progressDialogBox != null)
            {
                this.progressDialogBox.CloseProgressForm();
            }
            
        }

        /// <summary>
        /// Marshals only when called off the UI thread; when called on the UI thread it updates
        /// nothing.
        /// </summary>
        private void StopmonitoringOnReadNotSuccess()
        {
            if (this.InvokeRequired)
                this.Invoke(new InstallingUIUpdateCallBack(UpdateUIOnReadNotSuccess));
        }

        /// <summary>
        /// Notifies listeners first and then clears the bars, so stale readings are not left on
        /// screen after a failed or inconsistent read.
        /// </summary>
        private void UpdateUIOnReadNotSuccess()
        {
            if (this.MeasurementStopped != null)
                this.MeasurementStopped(this, EventArgs.Empty);
            UpdateDefaultValuesInBars();
        }

        /// <summary>
        /// Called from ReadCompleted, which may arrive on another thread; it runs the update either
        /// through Invoke or directly.
        /// </summary>
        private void StartMonitoringOnReadSuccess()
        {
            if (this.InvokeRequired)
                this.Invoke(new InstallingUIUpdateCallBack(UpdateUIOnReadSuccess));
            else
                UpdateUIOnReadSuccess();
        }
        /// <summary>
        /// Status listeners are told Running before monitoring begins; the timer, spinner and label
        /// change only when the facade reports it is really monitoring, but MeasurementStarted is
        /// raised either way.
        /// </summary>
        internal void UpdateUIOnReadSuccess()
        {
            if (this.installingStatusChanged != null)
                this.installingStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Running));
            // StartMonitoring uses its own session. IsMonitoring is then read in a new one, and
            // the timer, status and spinner are switched on only when it reports true.
            this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
            this.monitoringFacade.StartMonitoring();
            this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
            if (this.monitoringFacade.IsMonitoring)
            {
                dataProvider.StartTimer();
                // This field is what BindDataToBars tests before it shows live values.
                installingStatus = ProcessStatus.Running;
                installingStatusLabel.Text = Dyn_Resources.MEASUREMENT_STATUS_MESSAGE + " " + DateTime.Now.ToString()+"."+Dyn_Resources.MEASUREMENT_STATUS_MESSAGE2;
                
                // Right-aligns the status text just left of the spinner: x = control width - text
                // width - spinner width - 8. For example, 600 - 300 - 30 - 8 = 262, and the text
                // sits 5 pixels lower than the spinner.
                Size strFormatSize = TextRenderer.MeasureText(installingStatusLabel.Text, installingStatusLabel.Font);
                installingStatusLabel.Location = new Point(this.Size.Width - strFormatSize.Width - installingRotatingCircle.Width - 8, installingRotatingCircle.Location.Y + 5);
                installingRotatingCircle.Active = true;
            }
            this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            if (this.MeasurementStarted != null)
                this.MeasurementStarted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops monitoring and resets the running state. Every call first raises ErrorOccurred
        /// with the IED-offline message and tells status listeners Stopped, before monitoring is
        /// stopped. The spinner's Active flag marks whether the timer was started, because
        /// UpdateUIOnReadSuccess sets both together.
        /// </summary>
        internal void OnStop()
        {
            if (this.ErrorOccurred != null)
            {
                ErrorEventArgs errorEventArgs = new ErrorEventArgs();
                errorEventArgs.ErrorMessage = Dyn_Resources.IED_OFFLINE_MSG;
                ErrorOccurred(this, errorEventArgs);
            }

            if (this.installingStatusChanged != null)
                this.installingStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Stopped));

            monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
            monitoringFacade.StopMonitoring();
            monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            // Once the status is Stopped, any later BindDataToBars call shows zeros instead of
            // live values.
            installingStatus = ProcessStatus.Stopped;
            if (installingRotatingCircle.Active)
                {
                    dataProvider.StopTimer();
                    installingStatusLabel.Text = Dyn_Resources.MEASUREMENT_STOPPED_MESSAGE + " " + DateTime.Now.ToString() + ".";
                    Size strFormatSize = TextRenderer.MeasureText(installingStatusLabel.Text, installingStatusLabel.Font);
                    installingStatusLabel.Location = new Point(this.Size.Width - strFormatSize.Width - installingRotatingCircle.Width - 8, installingRotatingCircle.Location.Y + 5);
                    installingRotatingCircle.Active = false;
                }
                parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                // Removing a handler that is not subscribed leaves a C# event unchanged, so this
                // is harmless when ReadCompleted has already removed itself.
                parameterFacade.ReadCompleted -= parameterFacade_ReadCompleted;
                parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            
        }

        /// <summary>
        /// On a switch to Stator or Rotor, rescales and refreshes the bars and enables the control.
        /// It also swaps the comment text: whatever is in the box at the moment of the switch is
        /// saved as the other block's comment, and the new block's saved comment is loaded. A
        /// switch to None changes nothing. Exceptions are caught here and not rethrown.
        /// </summary>
        private void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
        {
            try
            {
                //Update bars to consider the rotor or stator parameters                 
                if(functionSelection.SelectedFunction != FunctionBlock.None)
                {
                    InitializeBars();
                    BindDataToBars();
                    this.Enabled = true;
                    if(this.functionSelection.SelectedFunction == FunctionBlock.Stator )
                    {
                        rotorCommentString = commentRichTextBox.Text;
                        commentRichTextBox.Text = statorCommentString;
                    }
                    else if (this.functionSelection.SelectedFunction == FunctionBlock.Rotor )
                    {
                        statorCommentString = commentRichTextBox.Text;
                        commentRichTextBox.Text = rotorCommentString;
                    }
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), Category.Exception);
            }
        }

        /// <summary>
        /// Decides whether monitoring starts. A failed read or inconsistent parameters stops and
        /// clears the bars; otherwise monitoring starts. In both branches the handler unsubscribes
        /// itself, so each OnStart produces at most one callback. The parameter session is closed
        /// before StartMonitoringOnReadSuccess runs, and a short one is reopened afterwards only to
        /// unsubscribe.
        /// </summary>
        private void parameterFacade_ReadCompleted(bool isReadSuccessful)
        {
            try
            {
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                if (!isReadSuccessful || !parameterFacade.AreParameterConsistent)
                {
                    StopmonitoringOnReadNotSuccess();
                    parameterFacade.ReadCompleted -= parameterFacade_ReadCompleted;
                    this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                    return;
                }

                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                StartMonitoringOnReadSuccess();
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                parameterFacade.ReadCompleted -= parameterFacade_ReadCompleted;
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), Category.Exception);
                if (this.parameterFacade != null)
                    this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
        }

        /// <summary>
        /// Timer tick from the data provider: refreshes the bars only when the facade holds values,
        /// then pumps pending window messages with Application.DoEvents. BindDataToBars opens its
        /// own monitoring session inside the one opened here.
        /// </summary>
        private void dataProvider_installingBarDataReady(object sender, EventArgs e)
        {
            try
            {
                this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
                if (this.monitoringFacade.ValuesTimeStamp != DateTime.MinValue)
                {
                    BindDataToBars();
                }
                Application.DoEvents();
                this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), Category.Exception);
                if (this.monitoringFacade != null)
                    this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            }
        }        

        /// <summary>
        /// Rescales the bars when parameter settings change, but only after parameters have
        /// actually been read, which is when ValuesTimeStamp is no longer DateTime.MinValue.
        /// </summary>
        private void parameterFacade_ParameterSettingsChanged(object sender, EventArgs e)
        {
            try
            {
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                if (this.parameterFacade.ValuesTimeStamp != DateTime.MinValue)
                {
                    InitializeBars();
                }
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), Category.Exception);
                if (this.parameterFacade != null)
                    this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
        }

        /// <summary>
        /// Runs three checks in order. Undetected signals and out-of-range values each ask Yes/No,
        /// and No cancels. An invalid frequency only warns and always cancels. When all checks
        /// pass, the handler stops the measurement, stores the injected frequency, builds the
        /// report image and signal statuses for InstallationFactorsUpdated, and then reports
        /// Stopped.
        /// </summary>
        private void submitButton_Click(object sender, EventArgs e)
        {
            string message;
            DialogResult sendToPStdlgResult = DialogResult.None;
            DialogResult submitValueDlgResult = DialogResult.None;
            double actualMinValue;
            double actualMaxValue;
            try
            {
                if (functionSelection.SelectedFunction != FunctionBlock.None)
                {
                    this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
                    if (!IsFrequencyDetected(out message))
                    {
                        sendToPStdlgResult = GITMessageBox.Show(Dyn_Resources.INJ_FREQ_NOT_DETECTED + " " + message + "\n" + Dyn_Resources.CONFIRM_SUBMIT_PST, Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (sendToPStdlgResult == DialogResult.No)
                        {
                            this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
                            return;
                        }
                    }
                    if (!AreValuesInRange(out message))
                    {
                        submitValueDlgResult = GITMessageBox.Show(Dyn_Resources.VALUES_NOT_IN_RANGE + "\n" + message + "\n" + Dyn_Resources.CONFIRM_SUBMIT_PST, Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (submitValueDlgResult == DialogResult.No)
                        {
                            this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
                            return;
                        }
                    }

                    // Unlike the two checks above, the user cannot override this one.
                    if (!parameterFacade.IsValidFrequency(this.monitoringFacade.VoltageFreq, out actualMinValue, out actualMaxValue))
                    {
                        //Shows warning dialog
                        GITMessageBox.Show(Dyn_Resources.DETECTED + " " + Dyn_Resources.FREQUENCY + " (" + this.monitoringFacade.VoltageFreq.ToString() + "Hz) " + Dyn_Resources.NOT_IN_LIMIT_MIN + " (" + actualMinValue.ToString() + "Hz) " + Dyn_Resources.NOT_IN_LIMIT_MAX + " (" + actualMaxValue.ToString() + "Hz) " + Dyn_Resources.LIMIT, Dyn_Resources.GIT_TOOL_CAPTION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
                        return;
                    }

                    if (sendToPStdlgResult == DialogResult.Yes || sendToPStdlgResult == DialogResult.None)
                    {
                        if (submitValueDlgResult == DialogResult.Yes || submitValueDlgResult == DialogResult.None)
                        {
                            // OnStop already raises installingStatusChanged(Stopped) and
                            // ErrorOccurred, so listeners receive Stopped again at the end of this
                            // block.
                            OnStop();
                            if (this.MeasurementStopped != null)
                                this.MeasurementStopped(this, EventArgs.Empty);
                            pstManager.UpdateInjectedFrequency(functionSelection.SelectedFunction, monitoringFacade.VoltageFreq);
                            if (this.InstallationFactorsUpdated != null)
                            {
                                // The signal statuses and report image are prepared only when
                                // someone subscribes to InstallationFactorsUpdated, so they are
                                // current by the time that event is raised.
                                voltageSignalStatus = (monitoringFacade.IsVoltSignalRecommended) ? Dyn_Resources.SelectFunctionControl_BindSignals3 : Dyn_Resources.SelectFunctionControl_BindSignals4;
                                currentSignalStatus = (monitoringFacade.IsCurrSignalRecommended) ? Dyn_Resources.SelectFunctionControl_BindSignals3 : Dyn_Resources.SelectFunctionControl_BindSignals4;
                                // Hides the interactive parts so the snapshot shows only the bars,
                                // values and labels; they are made visible again straight after
                                // the capture.
                                gbREX060Settings.Visible = false;
                                submitButton.Visible = false;
                                installingStatusLabel.Visible = false;
                                installingRotatingCircle.Visible = false;
                                // The bitmap is 500 pixels wide and as tall as the control, while
                                // DrawToBitmap is given the full control size, so anything beyond
                                // 500 pixels is cut off.
                                Bitmap bmp = new Bitmap(500, this.Height);
                                this.DrawToBitmap(bmp, new Rectangle(0, 0, this.Size.Width, this.Size.Height));
                                InstallationReportImage = bmp;
                                gbREX060Settings.Visible = true;
                                submitButton.Visible = true;
                                installingStatusLabel.Visible = true;
                                installingRotatingCircle.Visible = true;
                                
                                this.Invalidate();
                                this.Refresh();
                                this.InstallationFactorsUpdated(this, EventArgs.Empty);

                            }
                            if (this.installingStatusChanged != null)
                                this.installingStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Stopped));

                        }
                    }
                    this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), Category.Exception);
                if (functionSelection.SelectedFunction != FunctionBlock.None)
                    this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
            }

        }

        /// <summary>
        /// Reads the two lowest bits of ErrorInt: bit 0 flags the voltage signal and bit 1 the
        /// current signal. For example, ErrorInt 6 gives 6 &amp; 3 = 2, which reports the current
        /// signal as not detected. Convert.ToByte throws OverflowException for values outside
        /// 0–255, and the submit handler's catch absorbs it.
        /// </summary>
        private bool IsFrequencyDetected(out string errorMessage)
        {
            errorMessage = string.Empty;
            bool isFrequenceyDetected = true;
            int signalErrorMask = 3;
            byte errorBits = Convert.ToByte(monitoringFacade.ErrorInt);
            string errorString = monitoringFacade.ErrorString;
	        byte errorCondition = Convert.ToByte(signalErrorMask);
	        // Only the masked value is tested, so higher error bits never affect the result.
	        int signalErrors = errorBits & errorCondition ;
	        if (signalErrors ==1 || signalErrors == 2 || signalErrors==3)
	        {
		        isFrequenceyDetected = false;
		        if (signalErrors == 1)
			        errorMessage = Dyn_Resources.VOLTAGE + " " + Dyn_Resources.SIGNAL;
		        else if (signalErrors == 2)
			        errorMessage = Dyn_Resources.CURRENT + " " + Dyn_Resources.SIGNAL;
		        else if (signalErrors == 3)
			        errorMessage = Dyn_Resources.Voltage_CURRENT + " " + Dyn_Resources.SIGNAL;
	        }
            return isFrequenceyDetected;
        }

        /// <summary>
        /// Builds a multi-line message with one line per failed check. Peak voltage and current
        /// must lie inside the inclusive min/max band; RMS voltage and current are checked only
        /// against an upper limit. For FunctionBlock.None it returns true with an empty message.
        /// </summary>
        private bool AreValuesInRange(out string errorMessage)
        {
            errorMessage = string.Empty;
            bool areValuesInRange = true;
            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
            {
                if (monitoringFacade.CalcAmpVolt > Installation.SMaxU || monitoringFacade.CalcAmpVolt < Installation.SMinU)
                {
                    // Plain assignment is enough here because this is the first line that can be
                    // added; the checks after it append with +=.
                    errorMessage = "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.PEAK + " " + Dyn_Resources.VOLTAGE + "\n";
                    areValuesInRange = false;
                }
                if (monitoringFacade.CalcAmpCurr > Installation.SMaxI || monitoringFacade.CalcAmpCurr < Installation.SMinI)
                {
                    errorMessage += "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.PEAK + " " + Dyn_Resources.CURRENT + "\n";
                    areValuesInRange = false;
                }
                if (monitoringFacade.RmsVoltage > Installation.SrmsMaxU)
                {
                    errorMessage += "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.RMS + " " + Dyn_Resources.VOLTAGE + "\n";
                    areValuesInRange = false;
                }
                if (monitoringFacade.RmsCurrent > Installation.SrmsMaxI)
                {
                    errorMessage += "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.RMS + " " + Dyn_Resources.CURRENT + "\n";
                    areValuesInRange = false;
                }
            }
            else if (functionSelection.SelectedFunction == FunctionBlock.Rotor)
            {
                if (monitoringFacade.CalcAmpVolt > Installation.RMaxU || monitoringFacade.CalcAmpVolt < Installation.RMinU)
                {
                    errorMessage = "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.PEAK + " " + Dyn_Resources.VOLTAGE + "\n";
                    areValuesInRange = false;
                }
                if (monitoringFacade.CalcAmpCurr > Installation.RMaxI || monitoringFacade.CalcAmpCurr < Installation.RMinI)
                {
                    errorMessage += "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.PEAK + " " + Dyn_Resources.CURRENT + "\n";
                    areValuesInRange = false;
                }
                if (monitoringFacade.RmsVoltage > Installation.RrmsMaxU)
                {
                    errorMessage += "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.RMS + " " + Dyn_Resources.VOLTAGE + "\n";
                    areValuesInRange = false;
                }
                if (monitoringFacade.RmsCurrent > Installation.RrmsMaxI)
                {
                    errorMessage += "-" + Dyn_Resources.DETECTED + " " + Dyn_Resources.RMS + " " + Dyn_Resources.CURRENT + "\n";
                    areValuesInRange = false;
                }
            }
            return areValuesInRange;
        }

        #region Properties

        /// <summary>
        /// Exposes the designer's comment box; the setter only reassigns the field, so the control
        /// shown in the layout stays the one created by InitializeComponent.
        /// </summary>
        public System.Windows.Forms.RichTextBox CommentRichTextBox
        {
            get { return commentRichTextBox; }
            set { commentRichTextBox = value; }
        }


        /// <summary>
        /// Exposes the settings list. Its DataSource is replaced whenever UpdateUI switches blocks,
        /// and the setter only reassigns the field.
        /// </summary>
        public ComboBox SettingsComboBox
        {
            get { return settingsComboBox; }
            set { settingsComboBox = value; }
        }

        /// <summary>
        /// Set by the submit handler to the snapshot taken just before InstallationFactorsUpdated
        /// is raised; it is null until the first successful submit.
        /// </summary>
        public Image InstallationReportImage
        {
            get { return installationReportImage; }
            set { installationReportImage = value; }
        }

        /// <summary>
        /// Filled in by the submit handler from IsVoltSignalRecommended, using one of two resource
        /// texts; it stays empty until then.
        /// </summary>
        public string VoltageSignalStatus
        {
            get { return voltageSignalStatus; }
            set { voltageSignalStatus = value; }
        }

        /// <summary>
        /// Filled in the same way as VoltageSignalStatus, from IsCurrSignalRecommended.
        /// </summary>
        public string CurrentSignalStatus
        {
            get { return currentSignalStatus; }
            set { currentSignalStatus = value; }
        }

        #endregion

    }
}
