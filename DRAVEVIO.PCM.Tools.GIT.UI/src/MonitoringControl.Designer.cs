namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Globalization;
    using DRAVEVIO.PCM.Tools.GIT.Logic;
    using DRAVEVIO.PCM.Tools.GIT.Enumerations;
    using DRAVEVIO.PCM.Tools.GIT.Controls;
    using DRAVEVIO.PCM.DataTypes;
    using DRAVEVIO.PCM.PCMInterfaces;
    using DRAVEVIO.PCM.Utility.Exceptions;
    internal class MonitoringControl : UserControl
    {
        private ReadingCollection impCollectionMonitoring;
        private MonitoringDataLogger monitoringDataLogger;
        private MonitoringChartDataProvider monitoringChartDataProvider;
        private ProcessStatus plottingStatus;
        private ProcessStatus loggingStatus;
        private delegate void MessageUICallBack(string message);
        private delegate void PlottingUIUpdateCallBack();
        private delegate void LoggingUIUpdateCallBack();
        private delegate void StopLoggingUICallBack();
        private delegate void RefImpedanceUICallBack(int selectedRefImpedance);
        private delegate void ViewModeComboBoxUICallBack();
        private bool invalidLogInterval = false;
        private string startLoggingText = string.Empty;
        private string stopLoggingText = string.Empty;
        private string startMonitoringText = string.Empty;
        private string stopMonitoringText = string.Empty;
        private string periodNumericTextBoxValue = string.Empty;
        private string logIntervalNumericTextBoxValue = string.Empty;
        private ProgressForm msgBoxDialogPlotting;
        private ProgressForm msgBoxDialogLogging;
        private DateTime dtLoggingStarted;
        internal ProcessStatus PlottingingStatus
        {
            get { return this.plottingStatus; }
        }
        internal ProcessStatus LoggingStatus
        {
            get { return this.loggingStatus; }
        }

        private IPCMNavigatorStructureObject selectedNSO = null;
        private MonitoringFacade monitoringFacade;
        private ParameterFacade parameterFacade;
        private FunctionSelection functionSelection;
        private ConfigurationFacade configFacade;
        private List<ViewModeDetail> viewModes;
        internal MonitoringDataLogger MonitoringDataLogger
        {
            get { return this.monitoringDataLogger; }
        }

        internal MonitoringChartDataProvider MonitoringChartDataProvider
        {
            get { return this.monitoringChartDataProvider; }
        }

        private FunctionBlock monitoringFunction = FunctionBlock.None;
        #region Constructor
        internal MonitoringControl()
        {
            InitializeComponent();
            periodNumericTextBoxValue = periodNumericTextBox.Text;
            logIntervalNumericTextBoxValue = logIntervalNumericTextBox.Text;
        }
        #endregion

        #region Event Unsubscription
        /// <summary>
        /// An override method called when the user control is disposed to unsubcribe for events 
        /// subscribed while initializing the control
        /// </summary>
        /// <param name="disposing">A boolean value indicating if the user control is disposed or not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (monitoringStatusChanged != null)
                {
                    foreach (EventHandler lDelegate in monitoringStatusChanged.GetInvocationList())
                    {
                        monitoringStatusChanged -= lDelegate;
                    }
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Method called on new selection of NSOObject
        /// This function initializes the MonitoringControl UI
        /// </summary>
        /// <param name="selectedNso">Selcted NSO object</param>
        /// <param name="function">Selected function for monitoring</param>
        internal void Initialize(IPCMNavigatorStructureObject selectedNso, FunctionBlock function)
        {
            this.selectedNSO = selectedNso;
            this.monitoringFunction = function;
            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNso);
            parameterFacade = ParameterFacade.GetParameterFacade(selectedNso);
            functionSelection = FunctionSelection.GetFunctionSelection(selectedNso);
            this.configFacade = ConfigurationFacade.GetConfigurationFacade(selectedNso);

            impCollectionMonitoring = new ReadingCollection();

            functionSelection.SelectedFunctionChanged += new EventHandler(functionSelection_SelectedFunctionChanged);
            parameterFacade.ParameterSettingsChanged += new EventHandler(parFacade_ParameterSettingChanged);
            monitoringFacade.SignalValueChanged += new EventHandler<FunctionEventArgs>(monitoringFacade_SignalValueChanged);
            monitoringDataLogger = new MonitoringDataLogger(selectedNso, function);
            monitoringDataLogger.logPeriodOver += new EventHandler(monitoringDataLogger_logPeriodOver);
            monitoringChartControl.InitializeChart();
            string[] items = startStopLoggingButton.Text.Split('-');
            if (items.Length == 2)
            {
                startLoggingText = items[0];
                stopLoggingText = items[1];
                startStopLoggingButton.Text = startLoggingText;
            }
        }


        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {                
                if ((this.ActiveControl == monitoringChartControl) || (this.ActiveControl == viewModeComboBox) || (this.ActiveControl == measuredAvgImpedanceComplexNumberControl) || (this.ActiveControl == measuredImpComplexNumberControl))
                {
                    GITHelpProvider.GetGITHelpProvider(this.selectedNSO).SetHelpParameters(this, @"DRAVEVIO.PCM.TOOLS.ICT.MONITORING.VIEWONLINEPLOTTING.html", HelpNavigator.Topic, true);
                }
                else if ((this.ActiveControl == logFilePathTextBox) || (this.ActiveControl == browseButton) || (this.ActiveControl == startStopLoggingButton) || (this.ActiveControl == periodNumericTextBox))
                {
                    GITHelpProvider.GetGITHelpProvider(this.selectedNSO).SetHelpParameters(this, @"DRAVEVIO.PCM.TOOLS.ICT.MONITORING.LOGONLINEVALUES.html", HelpNavigator.Topic, true);
                }
                else
                {
                    GITHelpProvider.GetGITHelpProvider(this.selectedNSO).SetHelpParameters(this, @"DRAVEVIO.PCM.TOOLS.ICT.MONITORING.html", HelpNavigator.Topic, true);
                }                
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion


        #region Private methods
        /// <summary>
        /// Method executes on updation of reference impedance, compares the value of measured reference 
        /// impedance with reference impedance before computing the graphical view mode
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A FunctionEventArgs that contain the event data</param>
        void monitoringFacade_SignalValueChanged(object sender, FunctionEventArgs e)
        {
            try
            {
                BindRefImpedanceControl();
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }
        /// <summary>
        /// Method binds the view mode combobox with view mode information
        /// </summary>
        private void BindViewModeComboBox()
        {
            parameterFacade.BeginSession(this.monitoringFunction);
            viewModes = parameterFacade.GetViewModesMonitoring();
            if (viewModes != null)
            {
                if (viewModeComboBox.InvokeRequired)
                {
                    this.Invoke(new ViewModeComboBoxUICallBack(BindViewModes), null);
                }
                else
                {
                    viewModeComboBox.SelectedIndexChanged -= new EventHandler(viewModeComboBox_SelectedIndexChanged);
                    viewModeComboBox.DataSource = viewModes;
                    viewModeComboBox.DisplayMember = "Name";
                    viewModeComboBox.ValueMember = "Value";
                    viewModeComboBox.SelectedIndex = 0;
                    viewModeComboBox.SelectedIndexChanged += new EventHandler(viewModeComboBox_SelectedIndexChanged);
                }
                parameterFacade.EndSession(this.monitoringFunction);
            }
        }

        private void BindViewModes()
        {
            int selectedIndex = viewModeComboBox.SelectedIndex;
            viewModeComboBox.SelectedIndexChanged -= new EventHandler(viewModeComboBox_SelectedIndexChanged);
            viewModeComboBox.DataSource = viewModes;
            viewModeComboBox.DisplayMember = "Name";
            viewModeComboBox.ValueMember = "Value";            
            viewModeComboBox.SelectedIndex = selectedIndex;
            viewModeComboBox.SelectedIndexChanged += new EventHandler(viewModeComboBox_SelectedIndexChanged);
        }
        /// <summary>
        /// Method binds the measured impedance to complex number control
        /// </summary>
        private void BindImpedanceToComplexNumberControl()
        {
            monitoringFacade.BeginSession(this.monitoringFunction);
            Reading lReading = monitoringFacade.GetReading();            
            monitoringFacade.EndSession(this.monitoringFunction);
            measuredImpComplexNumberControl.Value = lReading.MeasuredImpedance;
            measuredAvgImpedanceComplexNumberControl.Value = lReading.AvgImpedance;
        }

        private void BindRefImpedanceControl()
        {
            if (monitoringFunction != FunctionBlock.None)
            {
                monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                Double lVoltageFreq = monitoringFacade.VoltageFreq;
                ReferenceImpedance selectedRefImpedanceNo = monitoringFacade.ReferenceImpedanceSelection;
                monitoringFacade.EndSession(functionSelection.SelectedFunction);
                if (refImpComplexNumberControl.InvokeRequired)
                {
                    this.Invoke(new RefImpedanceUICallBack(SetRefImpedance), new object[] { (int)selectedRefImpedanceNo });
                }
                else
                {
                    SetRefImpedance((int)selectedRefImpedanceNo);
                }
            }
        }

        private void SetRefImpedance(int selectedRefImpedanceNo)
        {
            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            parameterFacade.BeginSession(functionSelection.SelectedFunction);
            ComplexNumber refImpComplexNumber = null;
            if (selectedRefImpedanceNo == (int)ReferenceImpedance.Undefined)
            {
                refImpComplexNumberControl.TitleText = Dyn_Resources.REFERENCE_IMPEDANCE_TEXT;
                refImpComplexNumberControl.Value = refImpComplexNumber;
                monitoringFacade.EndSession(functionSelection.SelectedFunction);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
                return;
            }
            else
            {
                refImpComplexNumber = monitoringFacade.MeasuredReferenceImpedance;
                refImpComplexNumberControl.TitleText = Dyn_Resources.REFERENCE_IMPEDANCE_TEXT + " " + selectedRefImpedanceNo.ToString();
                refImpComplexNumberControl.Value = refImpComplexNumber;
                monitoringFacade.EndSession(functionSelection.SelectedFunction);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
        }

        internal void OnStartPlotting()
        {
            monitoringRotatingCircle.Focus();
            if (invalidLogInterval)
            {
                GITMessageBox.Show(Dyn_Resources.INVALID_GRAPH_UPDATE_INTERVAL_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
                return;
            }
            else if (string.IsNullOrEmpty(logIntervalNumericTextBox.Text))
            {
                GITMessageBox.Show(Dyn_Resources.INVALID_GRAPH_UPDATE_INTERVAL_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
                return;
            }
            else if (!UserManager.UmsAllowReadFromIED)
            {
                GITMessageBox.Show(Dyn_Resources.READ_PRIVILEGES_NOT_FOUND, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
                return;
            }
            else if (!IEDConnectionManager.GetIEDConnectionManager(selectedNSO).IsIEDOnline)
            {
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
                GITMessageBox.Show(Dyn_Resources.IED_COMM_EORROR, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                DRAVEVIO.PCM.Utility.Exceptions.PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_MSG_TEXT, DRAVEVIO.PCM.Utility.Logging.Category.User);
                return;
            }
            if (configFacade.IsConfigurationChanged)
            {
                msgBoxDialogPlotting = new ProgressForm();
                this.msgBoxDialogPlotting.doWorkEvent += new System.EventHandler(this.msgBoxDialogPlotting_doWorkEvent);
                this.msgBoxDialogPlotting.ShowDialog();
            }
            else
            {
                msgBoxDialogPlotting = new ProgressForm();
                this.msgBoxDialogPlotting.checkParameterEvent += new System.EventHandler(this.msgBoxDialogPlotting_checkParameterEvent);
                this.msgBoxDialogPlotting.ShowDialog();
            }
        }


        private void msgBoxDialogPlotting_checkParameterEvent(object sender, System.EventArgs e)
        {
            try
            {
                msgBoxDialogPlotting.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                parameterFacade.BeginSession(this.monitoringFunction);
                parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
                parameterFacade.ReadIEDParameters(monitoringFunction);
                parameterFacade.EndSession(this.monitoringFunction);
            }
            catch (Exception exception)
            {
                if (this.msgBoxDialogPlotting != null)
                {
                    this.msgBoxDialogPlotting.CloseProgressForm();
                }
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
                GITMessageBox.Show(exception.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
                parameterFacade.EndSession(this.monitoringFunction);
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
            }
        }


        private void msgBoxDialogPlotting_doWorkEvent(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.loggingStatus != ProcessStatus.Running) && !monitoringFacade.IsStatorMonitoring
                    && !monitoringFacade.IsRotorMonitoring)
                {
                    msgBoxDialogPlotting.ShowMessage(Dyn_Resources.PROGRESS_CONFIG_MSG);
                    if (IEDConnectionManager.GetIEDConnectionManager(selectedNSO).IsIEDOnline)
                    {
                        if (configFacade.HasConfigurationChanged())
                        {
                            if (MeasurementStopped != null)
                            {
                                this.MeasurementStopped(this, EventArgs.Empty);
                            }
                            msgBoxDialogPlotting.CloseProgressForm();
                            return;
                        }
                        configFacade.IsConfigurationChanged = false;
                    }
                }
                if (this.loggingStatus != ProcessStatus.Running)
                {
                    this.parameterFacade.BeginSession(this.monitoringFunction);
                    this.parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
                    this.parameterFacade.ReadIEDParameters(monitoringFunction);
                    this.parameterFacade.EndSession(this.monitoringFunction);
                }
                else
                {
                    StartMonitoringOnReadSuccess();
                }
                parameterFacade.BeginSession(this.monitoringFunction);
                if (!parameterFacade.IsIEDOnLine)
                {
                    if (MeasurementStopped != null)
                    {
                        this.MeasurementStopped(this, EventArgs.Empty);
                    }
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(this.monitoringFunction);
                    return;
                }
                parameterFacade.EndSession(this.monitoringFunction);
            }
            catch (Exception exception)
            {
                if (this.msgBoxDialogPlotting != null)
                {
                    this.msgBoxDialogPlotting.CloseProgressForm();
                }
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
                GITMessageBox.Show(exception.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
                parameterFacade.EndSession(this.monitoringFunction);
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
            }
        }
        private void StartLoggingOnReadSuccess()
        {
            if (this.InvokeRequired)
                this.Invoke(new LoggingUIUpdateCallBack(UpdateLoggingUIOnReadSuccess));
            else
                UpdateLoggingUIOnReadSuccess();
        }


        internal void IntializeUIOnConfigurationInconsistentOrIEDOffLine()
        {

            this.monitoringChartControl.InitializeChart();
            this.refImpComplexNumberControl.ClearContent();
        }

        /// <summary>
        /// Method updates the UI to logging state
        /// </summary>
        private void UpdateLoggingUIOnReadSuccess()
        {
            try
            {
                monitoringDataLogger.StartLogging(logFilePathTextBox.Text, periodNumericTextBox.Text, logIntervalNumericTextBox.Text, functionSelection.SelectedFunctionName);
                loggingStatus = ProcessStatus.Running;

                if (monitoringStatusChanged != null)
                {
                    monitoringStatusChanged(this, EventArgs.Empty);
                }
                dtLoggingStarted = DateTime.Now;

                if (!loggingRotatingCircle.Active)
                {
                    loggingRotatingCircle.Active = true;
                    loggingStatusLabel.Text = Dyn_Resources.MEASUREMENT_STATUS_MESSAGE + " " + dtLoggingStarted.ToString() + ". " + Dyn_Resources.MEASUREMENT_STATUS_LOGGING;
                    Size strSize = TextRenderer.MeasureText(loggingStatusLabel.Text, loggingStatusLabel.Font);
                    loggingStatusLabel.Location = new Point(this.loggerGroupBox.Size.Width - strSize.Width - loggingRotatingCircle.Width - 8, loggingStatusLabel.Location.Y);
                }
                browseButton.Enabled = false;
                periodNumericTextBox.ReadOnly = true;
                logIntervalNumericTextBox.ReadOnly = true;
                logFilePathTextBox.ReadOnly = true;
                this.Cursor = Cursors.Default;
                if (this.Parent != null)
                {
                    this.Parent.Cursor = Cursors.Default;
                }
            }
            catch (System.IO.IOException exception)
            {
                PCMToolMessage.Write(exception.Message, DRAVEVIO.PCM.Utility.Logging.Category.Warning);
                try
                {
                    this.OnStopLogging();
                    ShowMessage(exception.Message);
                    this.Cursor = Cursors.Default;
                    monitoringFacade.EndSession(functionSelection.SelectedFunction);
                    if (this.Parent != null)
                    {
                        this.Parent.Cursor = Cursors.Default;
                    }
                }
                catch (Exception lException)
                {
                    new PCMToolException(lException.Message);
                    new PCMToolException(lException.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }
    

        private void StopLoggingOnReadNotSuccess()
        {
            if (this.InvokeRequired)
                this.Invoke(new LoggingUIUpdateCallBack(UpdateLoggingUIOnReadNotSuccess));
            else
                UpdateLoggingUIOnReadNotSuccess();
        }

        private void UpdateLoggingUIOnReadNotSuccess()
        {
            try
            {
                startStopLoggingButton.Text = startLoggingText;

                this.Cursor = Cursors.Default;
                if (this.Parent != null)
                {
                    this.Parent.Cursor = Cursors.Default;
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }




        private void StartMonitoringOnReadSuccess()
        {
            if (this.InvokeRequired)
                this.Invoke(new PlottingUIUpdateCallBack(UpdatePlottingUIOnReadSuccess));
            else
                UpdatePlottingUIOnReadSuccess();
        }

        /// <summary>
        /// Method updates the UI on start of monitoring
        /// </summary>
        private void UpdatePlottingUIOnReadSuccess()
        {
            try
            {
                plottingStatus = ProcessStatus.Running;
                if (monitoringStatusChanged != null)
                {
                    monitoringStatusChanged(this, EventArgs.Empty);
                }
                monitoringChartControl.InitializeChart();
                logIntervalNumericTextBox.ReadOnly = true;
                measuredImpComplexNumberControl.ClearContent();
                measuredAvgImpedanceComplexNumberControl.ClearContent();

                impCollectionMonitoring.ReadingAdded += new EventHandler<EventArgs>(impCollectionMonitoring_ReadingAdded);
                if ((monitoringDataLogger.DataLoggingProcessStatus == ProcessStatus.Stopped) ||
                    monitoringDataLogger.DataLoggingProcessStatus == ProcessStatus.NotStarted)
                {
                    monitoringFacade.BeginSession(this.monitoringFunction);
                    monitoringFacade.StartMonitoring();
                    monitoringFacade.EndSession(this.monitoringFunction);
                }

                monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                if (monitoringFacade.IsMonitoring)
                {
                    monitoringChartDataProvider = new MonitoringChartDataProvider(impCollectionMonitoring, selectedNSO, monitoringFunction);
                    monitoringChartDataProvider.GraphUpdatePeriodOver += new EventHandler(monitoringChartDataProvider_GraphUpdatePeriodOver);
                    monitoringChartControl.BindDataProviderToChart(monitoringChartDataProvider);
                    monitoringChartDataProvider.StartTimer(TimerFlag.Start, logIntervalNumericTextBox.Text);
                    monitoringDataLogger.SetPlottingStatus(ProcessStatus.Running);
                    AddLegendForChartControl();
                    if (!monitoringRotatingCircle.Active)
                    {
                        monitoringRotatingCircle.Active = true;
                        monitoringStatusLabel.Text = Dyn_Resources.MEASUREMENT_STATUS_MESSAGE + " " + DateTime.Now.ToString() + ". " + Dyn_Resources.MEASUREMENT_STATUS_PLOTTING;
                        Size strSize = TextRenderer.MeasureText(monitoringStatusLabel.Text, monitoringStatusLabel.Font);
                        monitoringStatusLabel.Location = new Point(this.Size.Width - strSize.Width - monitoringRotatingCircle.Width - 8,
                           this.Location.Y + 15);
                    }
                }
                viewModeComboBox_SelectedIndexChanged(this, EventArgs.Empty);
                monitoringFacade.EndSession(functionSelection.SelectedFunction);
                if (MeasurementStarted != null)
                {
                    MeasurementStarted(this, EventArgs.Empty);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }
        private void StopMonitroingOnReadNotSuccess()
        {
            if (this.InvokeRequired)
                this.Invoke(new PlottingUIUpdateCallBack(UpdateUIOnReadNotSuccess));
            else
                UpdateUIOnReadNotSuccess();
        }
        private void UpdateUIOnReadNotSuccess()
        {
            try
            {
                if (MeasurementStopped != null)
                {
                    MeasurementStopped(this, EventArgs.Empty);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// Method updates the UI on stop of monitoring
        /// </summary>
        internal void OnStopPlotting()
        {
            plottingStatus = ProcessStatus.Stopped;

            if (monitoringStatusChanged != null)
            {
                monitoringStatusChanged(this, EventArgs.Empty);
            }

            if (monitoringChartDataProvider != null)
            {
                monitoringChartDataProvider.StartTimer(TimerFlag.Stop, logIntervalNumericTextBox.Text);
            }
            if ((monitoringDataLogger.DataLoggingProcessStatus == ProcessStatus.Stopped) ||
               monitoringDataLogger.DataLoggingProcessStatus == ProcessStatus.NotStarted)
            {
                monitoringFacade.BeginSession(this.monitoringFunction);
                monitoringFacade.StopMonitoring();
                monitoringFacade.EndSession(this.monitoringFunction);
            }
            if (loggingStatus != ProcessStatus.Running)
            {
                logIntervalNumericTextBox.ReadOnly = false;
            }

            monitoringDataLogger.SetPlottingStatus(ProcessStatus.Stopped);
            if (monitoringRotatingCircle.Active)
            {
                monitoringRotatingCircle.Active = false;
                monitoringStatusLabel.Text = Dyn_Resources.MEASUREMENT_STOPPED_MESSAGE + " " + DateTime.Now.ToString() + ".";
                Size strSize = TextRenderer.MeasureText(monitoringStatusLabel.Text, monitoringStatusLabel.Font);
                monitoringStatusLabel.Location = new Point(this.Size.Width - strSize.Width - monitoringRotatingCircle.Width - 8,
                   this.Location.Y + 15);
            }
            parameterFacade.BeginSession(functionSelection.SelectedFunction);
            parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
            parameterFacade.EndSession(functionSelection.SelectedFunction);
        }

        private void OnStartLogging()
        {
            loggingRotatingCircle.Focus();
            if (invalidLogInterval)
            {
                GITMessageBox.Show(Dyn_Resources.INVALID_GRAPH_UPDATE_INTERVAL_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
                startStopLoggingButton.Text = startLoggingText;
                return;
            }
            else if (string.IsNullOrEmpty(logIntervalNumericTextBox.Text))
            {
                GITMessageBox.Show(Dyn_Resources.INVALID_GRAPH_UPDATE_INTERVAL_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
                startStopLoggingButton.Text = startLoggingText;
                return;
            }
            else if (!UserManager.UmsAllowReadFromIED)
            {
                GITMessageBox.Show(Dyn_Resources.READ_PRIVILEGES_NOT_FOUND, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                startStopLoggingButton.Text = startLoggingText;
                return;
            }
            else if (!IEDConnectionManager.GetIEDConnectionManager(selectedNSO).IsIEDOnline)
            {
                if (MeasurementStopped != null)
                {
                    this.MeasurementStopped(this, EventArgs.Empty);
                }
                GITMessageBox.Show(Dyn_Resources.IED_COMM_EORROR, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                DRAVEVIO.PCM.Utility.Exceptions.PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_MSG_TEXT, DRAVEVIO.PCM.Utility.Logging.Category.User);
                startStopLoggingButton.Text = startLoggingText;
                return;
            }
            if (configFacade.IsConfigurationChanged)
            {
                msgBoxDialogLogging = new ProgressForm();
                this.msgBoxDialogLogging.doWorkEvent += new System.EventHandler(this.msgBoxDialogLogging_doWorkEvent);
                this.msgBoxDialogLogging.ShowDialog();
            }
            else
            {
                msgBoxDialogLogging = new ProgressForm();
                this.msgBoxDialogLogging.checkParameterEvent += new System.EventHandler(this.msgBoxDialogLogging_checkParameterEvent);
                this.msgBoxDialogLogging.ShowDialog();
            }
        }


        private void msgBoxDialogLogging_checkParameterEvent(object sender, System.EventArgs e)
        {
            try
            {
                msgBoxDialogLogging.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                parameterFacade.BeginSession(this.monitoringFunction);
                parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(LoggingAfter_parameterFacade_ReadCompleted);
                parameterFacade.ReadIEDParameters(monitoringFunction);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }


        private void msgBoxDialogLogging_doWorkEvent(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (this.Parent != null)
                {
                    this.Parent.Cursor = Cursors.WaitCursor;
                }
                if (this.plottingStatus != ProcessStatus.Running)
                {
                    msgBoxDialogLogging.ShowMessage(Dyn_Resources.PROGRESS_CONFIG_MSG);
                    if (IEDConnectionManager.GetIEDConnectionManager(selectedNSO).IsIEDOnline)
                    {
                        if (configFacade.HasConfigurationChanged())
                        {
                            startStopLoggingButton.Text = startLoggingText;
                            this.Cursor = Cursors.Default;
                            if (this.Parent != null)
                            {
                                this.Parent.Cursor = Cursors.Default;
                            }
                            msgBoxDialogLogging.CloseProgressForm();
                            return;
                        }
                        configFacade.IsConfigurationChanged = false;
                    }
                }
                if (this.plottingStatus != ProcessStatus.Running)
                {
                    msgBoxDialogLogging.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                    this.parameterFacade.BeginSession(this.monitoringFunction);
                    this.parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(LoggingAfter_parameterFacade_ReadCompleted);
                    this.parameterFacade.ReadIEDParameters(monitoringFunction);
                    this.parameterFacade.EndSession(functionSelection.SelectedFunction);
                }
                else
                {
                    StartLoggingOnReadSuccess();
                }
                parameterFacade.BeginSession(this.monitoringFunction);
                if (!parameterFacade.IsIEDOnLine)
                {
                    startStopLoggingButton.Text = startLoggingText;
                    this.Cursor = Cursors.Default;
                    if (this.Parent != null)
                    {
                        this.Parent.Cursor = Cursors.Default;
                    }
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(LoggingAfter_parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(this.monitoringFunction);
                    return;
                }
                parameterFacade.EndSession(this.monitoringFunction);
                this.Cursor = Cursors.Default;
                if (this.Parent != null)
                {
                    this.Parent.Cursor = Cursors.Default;
                }
            }
            catch (Exception exception)
            {
                if (this.msgBoxDialogLogging != null)
                {
                    this.msgBoxDialogLogging.CloseProgressForm();
                }
                PCMToolMessage.Write(exception.Message, DRAVEVIO.PCM.Utility.Logging.Category.Info);
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(LoggingAfter_parameterFacade_ReadCompleted);
                parameterFacade.EndSession(this.monitoringFunction);
                this.Cursor = Cursors.Default;
                if (this.Parent != null)
                {
                    this.Parent.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Method updates the UI on stop of logging
        /// </summary>
        internal void OnStopLogging()
        {
            loggingStatus = ProcessStatus.Stopped;
            logFilePathTextBox.ReadOnly = false;
            if (monitoringStatusChanged != null)
            {
                monitoringStatusChanged(this, EventArgs.Empty);
            }
            startStopLoggingButton.Text = startLoggingText;
            monitoringDataLogger.StopLogging();
            monitoringDataLogger.Dispose();
            browseButton.Enabled = true;
            periodNumericTextBox.ReadOnly = false;
            if (plottingStatus != ProcessStatus.Running)
            {
                logIntervalNumericTextBox.ReadOnly = false;
            }
            if (loggingRotatingCircle.Active)
            {
                loggingRotatingCircle.Active = false;
                loggingStatusLabel.Text = Dyn_Resources.MEASUREMENT_STOPPED_MESSAGE + " " + DateTime.Now.ToString() + ".";
                Size strSize = TextRenderer.MeasureText(loggingStatusLabel.Text, loggingStatusLabel.Font);
                loggingStatusLabel.Location = new Point(this.loggerGroupBox.Width - strSize.Width - loggingRotatingCircle.Width - 8, loggingStatusLabel.Location.Y);
            }
            parameterFacade.BeginSession(functionSelection.SelectedFunction);
            parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(LoggingAfter_parameterFacade_ReadCompleted);
            parameterFacade.EndSession(functionSelection.SelectedFunction);
        }

        private void AddLegendForChartControl()
        {
            Legend line1Legend = new Legend();
            Legend line2Legend = new Legend();
            Legend line3Legend = new Legend();
            Legend line4Legend = new Legend();

            line1Legend.DashedStyle = false;
            line1Legend.LineColor = Color.Blue;
            line1Legend.LineText = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_1;
            line1Legend.LineTextColor = Color.Black;
            line1Legend.LineWidth = 1.8F;

            line2Legend.DashedStyle = false;
            line2Legend.LineColor = Color.DarkGreen;
            line2Legend.LineText = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_2;
            line2Legend.LineTextColor = Color.Black;
            line2Legend.LineWidth = 3.2F;
            line3Legend.DashedStyle = true;
            line3Legend.LineColor = Color.Red;
            line3Legend.LineText = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_3;
            line3Legend.LineTextColor = Color.Black; ;
            line3Legend.LineWidth = 1;
            line4Legend.DashedStyle = true;
            line4Legend.LineColor = Color.Red;
            line4Legend.LineText = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_4;
            line4Legend.LineTextColor = Color.Black;
            line4Legend.LineWidth = 1;
            monitoringChartLegendControl.LegendsList = new Legend[4] { line1Legend, line2Legend, line3Legend, line4Legend };
            this.monitoringChartLegendControl.Location = new System.Drawing.Point(430, 68);
            this.monitoringChartLegendControl.Size = new System.Drawing.Size(351, 21);
        }



        internal void OnStop()
        {
            if (this.plottingStatus == ProcessStatus.Running)
            {
                this.OnStopPlotting();
            }
            if (this.LoggingStatus == ProcessStatus.Running)
            {
                this.OnStopLogging();
            }
        }



        #endregion

        #region Events
        internal event EventHandler monitoringStatusChanged;
        internal event EventHandler MeasurementStopped;
        internal event EventHandler MeasurementStarted;

        /// <summary>
        /// Method executes on invocation of monitoring graph drawn time exceeded event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A EventArgs that contain the event data</param>
        void monitoringChartDataProvider_GraphUpdatePeriodOver(object sender, EventArgs e)
        {
            try
            {
                OnStopPlotting();
                if (MeasurementStopped != null)
                {
                    MeasurementStopped.Invoke(this, EventArgs.Empty);
                }
                GITMessageBox.Show(string.Format(Dyn_Resources.MONITOR_MAX_PLOT_TIME_EXCEEDED, 3)
                    , Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        private void PlottingAfter_parameterFacade_ReadCompleted(bool isReadSuccessful)
        {
            try
            {
                monitoringFacade.BeginSession(this.monitoringFunction);
                if ((monitoringFacade.IsStatorMonitoring && plottingStatus == ProcessStatus.Running) ||
                    monitoringFacade.IsRotorMonitoring && plottingStatus == ProcessStatus.Running)
                {
                    monitoringFacade.EndSession(this.monitoringFunction);
                    return;
                }
                monitoringFacade.EndSession(this.monitoringFunction);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                if (!isReadSuccessful || !parameterFacade.AreParameterConsistent)
                {
                    StopMonitroingOnReadNotSuccess();
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                    return;
                }
                StartMonitoringOnReadSuccess();
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(PlottingAfter_parameterFacade_ReadCompleted);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        private void LoggingAfter_parameterFacade_ReadCompleted(bool isReadSuccessful)
        {
            try
            {
                monitoringFacade.BeginSession(this.monitoringFunction);
                if ((monitoringDataLogger.IsStatorLogging && loggingStatus == ProcessStatus.Running) ||
                    monitoringDataLogger.IsRotorLogging && loggingStatus == ProcessStatus.Running)
                {
                    monitoringFacade.EndSession(this.monitoringFunction);
                    return;
                }
                monitoringFacade.EndSession(this.monitoringFunction);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                if (!isReadSuccessful || !parameterFacade.AreParameterConsistent)
                {
                    StopLoggingOnReadNotSuccess();
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(LoggingAfter_parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                    return;
                }
                StartLoggingOnReadSuccess();
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(LoggingAfter_parameterFacade_ReadCompleted);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }


        private void ShowMessage(string message)
        {
            GITMessageBox.Show(message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
        {
            try
            {
                if (functionSelection.SelectedFunction != FunctionBlock.None)
                {
                    BindRefImpedanceControl();
                    if (viewModes == null)
                    {
                        BindViewModeComboBox();
                    }
                    this.Enabled = true;                    
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        private void parFacade_ParameterSettingChanged(object sender, EventArgs e)
        {
            try
            {
                BindRefImpedanceControl();
                BindViewModeComboBox();
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// Event fires when user clicks on start-stop logging button event.
        /// This method updates the UI and starts/stops logging depeding on status.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A EventArgs that contain the event data</param>
        private void startStopLoggingButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (functionSelection == null || functionSelection.SelectedFunction == FunctionBlock.None)
                {
                    GITMessageBox.Show(Dyn_Resources.CONFIRM_FUNCTION_SELECTED_MSG_4, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (string.IsNullOrEmpty(logIntervalNumericTextBox.Text))
                {
                    GITMessageBox.Show(Dyn_Resources.INVALID_GRAPH_UPDATE_INTERVAL_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (string.IsNullOrEmpty(logFilePathTextBox.Text))
                {
                    GITMessageBox.Show(Dyn_Resources.BROWSE_LOG_FILE_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (string.IsNullOrEmpty(periodNumericTextBox.Text))
                {
                    GITMessageBox.Show(Dyn_Resources.INVALID_LOG_PERIOD_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                try
                {
                    if (startStopLoggingButton.Text.Equals(startLoggingText))
                    {
                        startStopLoggingButton.Text = stopLoggingText;
                        Application.DoEvents();
                        OnStartLogging();
                    }
                    else
                    {
                        OnStopLogging();
                    }
                }
                catch (IOException lException)
                {
                    new PCMToolException(lException.Message);
                    new PCMToolException(lException.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
                    GITMessageBox.Show(lException.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// This method executes when user clicks on browse button to select log file path.
        /// File selection dialog box opens up and browse file as per selection criteria.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A EventArgs that contain the event data</param>
        private void browseButton_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.OverwritePrompt = false;
                saveFileDialog1.Title = Dyn_Resources.SAVE_DIALOG_CAPTION_TEXT;
                saveFileDialog1.Filter = Dyn_Resources.SAVE_DIALOG_FILTER;

                DialogResult dialogResult = saveFileDialog1.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    logFilePathTextBox.Text = saveFileDialog1.FileName;
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    logFilePathTextBox.Text = string.Empty;
                }
                saveFileDialog1.Dispose();
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        private void startStopPlottingButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (functionSelection.SelectedFunction == FunctionBlock.None)
                {
                    GITMessageBox.Show(Dyn_Resources.CONFIRM_FUNCTION_SELECTED_MSG_2, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        void impCollectionMonitoring_ReadingAdded(object sender, EventArgs e)
        {
            try
            {
                BindImpedanceToComplexNumberControl();
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// Event fires when log selected log interval is changed.
        /// This event validates log interval.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A CancelEventArgs that contains event data.</param>
        private void logIntervalNumericTextBox_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                invalidLogInterval = true;
                double logValue;
                double.TryParse(logIntervalNumericTextBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out logValue);
                if (ValidationUtility.IsValidLogInterval(logIntervalNumericTextBox.Text) && (logValue > 0))
                {
                    logIntervalNumericTextBoxValue = logIntervalNumericTextBox.Text;
                    invalidLogInterval = false;
                    if (logValue > 0 && logValue < 1)
                        logIntervalNumericTextBox.Text = Constants.Monitoring.MinLogInterval.ToString();
                }
                else
                {
                    GITMessageBox.Show(Dyn_Resources.INVALID_GRAPH_UPDATE_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                    logIntervalNumericTextBox.Text = logIntervalNumericTextBoxValue;
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// Event fires when log period is changed.
        /// This event validates log period.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A CancelEventArgs that contains event data.</param>
        private void periodNumericTextBox_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                bool invalidLogPeriod = true;
                if (ValidationUtility.IsValidLogPeriod(periodNumericTextBox.Text) && (Int32.Parse(periodNumericTextBox.Text) > 0))
                {
                    invalidLogPeriod = false;
                }
                if (invalidLogPeriod)
                {
                    GITMessageBox.Show(Dyn_Resources.INVALID_LOG_PERIOD_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = (!ValidationUtility.IsValidLogPeriod(periodNumericTextBox.Text));
                    periodNumericTextBox.Text = periodNumericTextBoxValue;
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// This method executes when user selects new view mode.
        /// Assignes new value of view mode to monitoring chart provider class for further processing.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A EventArgs that contains event data.</param>
        private void viewModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (monitoringChartDataProvider != null)
                {
                    monitoringChartDataProvider.GraphViewMode = (ViewMode)(viewModeComboBox.SelectedValue);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }


        /// <summary>
        /// Method executes on invocation of monitoring log maximum period exceeded event. 
        /// Stops logging monitored values and displays a message box.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A EventArgs that contain the event data</param>
        void monitoringDataLogger_logPeriodOver(object sender, EventArgs e)
        {
            try
            {
                OnStopLogging();
                GITMessageBox.Show(string.Format(Dyn_Resources.MONITOR_MAX_LOG_TIME_EXCEEDED, Constants.Monitoring.MaxLogLengtht / 3600)
                    , Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// Check if logging is configured to be limited to a maximum number of samples and if this limit is exceeded
        /// disable/change the control values
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A EventArgs that contain the event data</param>
        private void periodNumericTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {

                if (ValidationUtility.IsValidLogPeriod(periodNumericTextBox.Text) && periodNumericTextBox.Text.Length != 0)
                {
                    double logPeriodInHours = float.Parse(periodNumericTextBox.Text);
                    double maxsamplingTimeinHours = (Constants.Monitoring.MaxLogLengtht / 3600);
                    double logInterval = float.Parse(logIntervalNumericTextBox.Text);
                    double logPeriodInSeconds = (((float.Parse(periodNumericTextBox.Text)) * 3600));

                    if (logPeriodInHours > maxsamplingTimeinHours)
                    {
                        GITMessageBox.Show(string.Format(Dyn_Resources.MONITOR_LOG_MAX_ALLOWED_VALUE, maxsamplingTimeinHours), Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        this.periodNumericTextBox.Text = maxsamplingTimeinHours.ToString();
                    }
                    if (logInterval > logPeriodInSeconds)
                    {
                        this.logIntervalNumericTextBox.Text = "2";
                    }
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }

        /// <summary>
        /// Check if logging is configured to be limited to a maximum number of samples and if this limit is exceeded
        /// disable/change the control values
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A EventArgs that contain the event data</param>
        private void logIntervalNumericTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValidationUtility.IsValidLogPeriod(logIntervalNumericTextBox.Text) && logIntervalNumericTextBox.Text.Length != 0)
                {
                    double logValueInSecs = float.Parse(logIntervalNumericTextBox.Text);
                    double maxsamplingTimeinsecs = Double.Parse(Constants.Monitoring.MaxLogInterval.ToString());
                    if (logValueInSecs > maxsamplingTimeinsecs && maxsamplingTimeinsecs != 0)
                    {
                        GITMessageBox.Show(string.Format(Dyn_Resources.MONITOR_LOG_INTERVAL_MAX_ALLOWED_VALUE, maxsamplingTimeinsecs), Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        this.logIntervalNumericTextBox.Text = maxsamplingTimeinsecs.ToString();
                        logIntervalNumericTextBoxValue = logIntervalNumericTextBox.Text;
                    }
                    if (Double.Parse(logIntervalNumericTextBox.Text) > 0 && Double.Parse(logIntervalNumericTextBox.Text) < 1)
                        logIntervalNumericTextBox.Text = Constants.Monitoring.MinLogInterval.ToString();
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message);
                new PCMToolException(exception.ToString(), DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip monitoringToolTip;
        private System.Windows.Forms.Label logIntervalLabel;
        private System.Windows.Forms.ComboBox viewModeComboBox;
        private System.Windows.Forms.Label viewModeLabel;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl measuredImpComplexNumberControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl measuredAvgImpedanceComplexNumberControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl refImpComplexNumberControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox logIntervalNumericTextBox;
        private DRAVEVIO.PCM.Tools.GIT.Controls.MonitoringChartControl monitoringChartControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ChartLegendControl monitoringChartLegendControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle monitoringRotatingCircle;
        private DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle loggingRotatingCircle;
        private System.Windows.Forms.Label monitoringStatusLabel;
        private System.Windows.Forms.Label loggingStatusLabel;
        private System.Windows.Forms.GroupBox loggerGroupBox;
        private System.Windows.Forms.Label logPeriodLabel;
        private System.Windows.Forms.TextBox logFilePathTextBox;
        private System.Windows.Forms.Label logPathLabel;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox periodNumericTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button startStopLoggingButton;
        private System.Windows.Forms.Panel monitoringPanel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoringControl));
            this.monitoringToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.viewModeComboBox = new System.Windows.Forms.ComboBox();
            this.startStopLoggingButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.logFilePathTextBox = new System.Windows.Forms.TextBox();
            this.periodNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.logIntervalNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.refImpComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.measuredAvgImpedanceComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.measuredImpComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.logIntervalLabel = new System.Windows.Forms.Label();
            this.viewModeLabel = new System.Windows.Forms.Label();
            this.monitoringStatusLabel = new System.Windows.Forms.Label();
            this.loggingStatusLabel = new System.Windows.Forms.Label();
            this.loggerGroupBox = new System.Windows.Forms.GroupBox();
            this.logPeriodLabel = new System.Windows.Forms.Label();
            this.logPathLabel = new System.Windows.Forms.Label();
            this.monitoringPanel = new System.Windows.Forms.Panel();
            this.monitoringRotatingCircle = new DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle();
            this.loggingRotatingCircle = new DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle();
            this.monitoringChartLegendControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ChartLegendControl();
            this.monitoringChartControl = new DRAVEVIO.PCM.Tools.GIT.Controls.MonitoringChartControl();
            this.loggerGroupBox.SuspendLayout();
            this.monitoringPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewModeComboBox
            // 
            this.viewModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.viewModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.viewModeComboBox, "viewModeComboBox");
            this.viewModeComboBox.Name = "viewModeComboBox";
            this.monitoringToolTip.SetToolTip(this.viewModeComboBox, resources.GetString("viewModeComboBox.ToolTip"));
            this.viewModeComboBox.SelectedIndexChanged += new System.EventHandler(this.viewModeComboBox_SelectedIndexChanged);
            // 
            // startStopLoggingButton
            // 
            resources.ApplyResources(this.startStopLoggingButton, "startStopLoggingButton");
            this.startStopLoggingButton.Name = "startStopLoggingButton";
            this.monitoringToolTip.SetToolTip(this.startStopLoggingButton, resources.GetString("startStopLoggingButton.ToolTip"));
            this.startStopLoggingButton.UseVisualStyleBackColor = true;
            this.startStopLoggingButton.Click += new System.EventHandler(this.startStopLoggingButton_Click);
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.monitoringToolTip.SetToolTip(this.browseButton, resources.GetString("browseButton.ToolTip"));
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // logFilePathTextBox
            // 
            resources.ApplyResources(this.logFilePathTextBox, "logFilePathTextBox");
            this.logFilePathTextBox.Name = "logFilePathTextBox";
            this.monitoringToolTip.SetToolTip(this.logFilePathTextBox, resources.GetString("logFilePathTextBox.ToolTip"));
            // 
            // periodNumericTextBox
            // 
            this.periodNumericTextBox.AllowExponential = false;
            this.periodNumericTextBox.AllowInteger = false;
            this.periodNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.periodNumericTextBox, "periodNumericTextBox");
            this.periodNumericTextBox.Name = "periodNumericTextBox";
            this.monitoringToolTip.SetToolTip(this.periodNumericTextBox, resources.GetString("periodNumericTextBox.ToolTip"));
            this.periodNumericTextBox.TextChanged += new System.EventHandler(this.periodNumericTextBox_TextChanged);
            this.periodNumericTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.periodNumericTextBox_Validating);
            // 
            // logIntervalNumericTextBox
            // 
            this.logIntervalNumericTextBox.AllowExponential = false;
            this.logIntervalNumericTextBox.AllowInteger = false;
            this.logIntervalNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.logIntervalNumericTextBox, "logIntervalNumericTextBox");
            this.logIntervalNumericTextBox.Name = "logIntervalNumericTextBox";
            this.monitoringToolTip.SetToolTip(this.logIntervalNumericTextBox, resources.GetString("logIntervalNumericTextBox.ToolTip"));
            this.logIntervalNumericTextBox.TextChanged += new System.EventHandler(this.logIntervalNumericTextBox_TextChanged);
            this.logIntervalNumericTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.logIntervalNumericTextBox_Validating);
            // 
            // refImpComplexNumberControl
            // 
            resources.ApplyResources(this.refImpComplexNumberControl, "refImpComplexNumberControl");
            this.refImpComplexNumberControl.Name = "refImpComplexNumberControl";
            this.refImpComplexNumberControl.ReadOnly = true;
            this.monitoringToolTip.SetToolTip(this.refImpComplexNumberControl, resources.GetString("refImpComplexNumberControl.ToolTip"));
            this.refImpComplexNumberControl.UnitValue = 1D;
            this.refImpComplexNumberControl.Value = null;
            // 
            // measuredAvgImpedanceComplexNumberControl
            // 
            resources.ApplyResources(this.measuredAvgImpedanceComplexNumberControl, "measuredAvgImpedanceComplexNumberControl");
            this.measuredAvgImpedanceComplexNumberControl.Name = "measuredAvgImpedanceComplexNumberControl";
            this.measuredAvgImpedanceComplexNumberControl.ReadOnly = true;
            this.monitoringToolTip.SetToolTip(this.measuredAvgImpedanceComplexNumberControl, resources.GetString("measuredAvgImpedanceComplexNumberControl.ToolTip"));
            this.measuredAvgImpedanceComplexNumberControl.UnitValue = 1D;
            this.measuredAvgImpedanceComplexNumberControl.Value = null;
            // 
            // measuredImpComplexNumberControl
            // 
            resources.ApplyResources(this.measuredImpComplexNumberControl, "measuredImpComplexNumberControl");
            this.measuredImpComplexNumberControl.Name = "measuredImpComplexNumberControl";
            this.measuredImpComplexNumberControl.ReadOnly = true;
            this.monitoringToolTip.SetToolTip(this.measuredImpComplexNumberControl, resources.GetString("measuredImpComplexNumberControl.ToolTip"));
            this.measuredImpComplexNumberControl.UnitValue = 1D;
            this.measuredImpComplexNumberControl.Value = null;
            // 
            // logIntervalLabel
            // 
            resources.ApplyResources(this.logIntervalLabel, "logIntervalLabel");
            this.logIntervalLabel.Name = "logIntervalLabel";
            // 
            // viewModeLabel
            // 
            resources.ApplyResources(this.viewModeLabel, "viewModeLabel");
            this.viewModeLabel.Name = "viewModeLabel";
            // 
            // monitoringStatusLabel
            // 
            resources.ApplyResources(this.monitoringStatusLabel, "monitoringStatusLabel");
            this.monitoringStatusLabel.Name = "monitoringStatusLabel";
            // 
            // loggingStatusLabel
            // 
            resources.ApplyResources(this.loggingStatusLabel, "loggingStatusLabel");
            this.loggingStatusLabel.Name = "loggingStatusLabel";
            // 
            // loggerGroupBox
            // 
            resources.ApplyResources(this.loggerGroupBox, "loggerGroupBox");
            this.loggerGroupBox.Controls.Add(this.logPeriodLabel);
            this.loggerGroupBox.Controls.Add(this.logFilePathTextBox);
            this.loggerGroupBox.Controls.Add(this.logPathLabel);
            this.loggerGroupBox.Controls.Add(this.periodNumericTextBox);
            this.loggerGroupBox.Controls.Add(this.browseButton);
            this.loggerGroupBox.Controls.Add(this.startStopLoggingButton);
            this.loggerGroupBox.Controls.Add(this.loggingRotatingCircle);
            this.loggerGroupBox.Controls.Add(this.loggingStatusLabel);
            this.loggerGroupBox.Name = "loggerGroupBox";
            this.loggerGroupBox.TabStop = false;
            // 
            // logPeriodLabel
            // 
            resources.ApplyResources(this.logPeriodLabel, "logPeriodLabel");
            this.logPeriodLabel.Name = "logPeriodLabel";
            // 
            // logPathLabel
            // 
            resources.ApplyResources(this.logPathLabel, "logPathLabel");
            this.logPathLabel.Name = "logPathLabel";
            // 
            // monitoringPanel
            // 
            resources.ApplyResources(this.monitoringPanel, "monitoringPanel");
            this.monitoringPanel.Controls.Add(this.loggerGroupBox);
            this.monitoringPanel.Controls.Add(this.monitoringStatusLabel);
            this.monitoringPanel.Controls.Add(this.monitoringRotatingCircle);
            this.monitoringPanel.Controls.Add(this.monitoringChartLegendControl);
            this.monitoringPanel.Controls.Add(this.monitoringChartControl);
            this.monitoringPanel.Controls.Add(this.logIntervalNumericTextBox);
            this.monitoringPanel.Controls.Add(this.refImpComplexNumberControl);
            this.monitoringPanel.Controls.Add(this.measuredAvgImpedanceComplexNumberControl);
            this.monitoringPanel.Controls.Add(this.measuredImpComplexNumberControl);
            this.monitoringPanel.Controls.Add(this.viewModeLabel);
            this.monitoringPanel.Controls.Add(this.viewModeComboBox);
            this.monitoringPanel.Controls.Add(this.logIntervalLabel);
            this.monitoringPanel.Name = "monitoringPanel";
            // 
            // monitoringRotatingCircle
            // 
            this.monitoringRotatingCircle.Active = false;
            resources.ApplyResources(this.monitoringRotatingCircle, "monitoringRotatingCircle");
            this.monitoringRotatingCircle.Color = System.Drawing.Color.Blue;
            this.monitoringRotatingCircle.InnerCircleRadius = 5;
            this.monitoringRotatingCircle.Name = "monitoringRotatingCircle";
            this.monitoringRotatingCircle.NumberSpoke = 12;
            this.monitoringRotatingCircle.OuterCircleRadius = 11;
            this.monitoringRotatingCircle.RotationSpeed = 100;
            this.monitoringRotatingCircle.SpokeThickness = 2;
            this.monitoringRotatingCircle.StylePreset = DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle.StylePresets.MacOSX;
            // 
            // loggingRotatingCircle
            // 
            this.loggingRotatingCircle.Active = false;
            resources.ApplyResources(this.loggingRotatingCircle, "loggingRotatingCircle");
            this.loggingRotatingCircle.Color = System.Drawing.Color.Blue;
            this.loggingRotatingCircle.InnerCircleRadius = 5;
            this.loggingRotatingCircle.Name = "loggingRotatingCircle";
            this.loggingRotatingCircle.NumberSpoke = 12;
            this.loggingRotatingCircle.OuterCircleRadius = 11;
            this.loggingRotatingCircle.RotationSpeed = 100;
            this.loggingRotatingCircle.SpokeThickness = 2;
            this.loggingRotatingCircle.StylePreset = DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle.StylePresets.MacOSX;
            // 
            // monitoringChartLegendControl
            // 
            resources.ApplyResources(this.monitoringChartLegendControl, "monitoringChartLegendControl");
            this.monitoringChartLegendControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.monitoringChartLegendControl.BorderColor = System.Drawing.Color.Black;
            this.monitoringChartLegendControl.LegendsList = null;
            this.monitoringChartLegendControl.Name = "monitoringChartLegendControl";
            // 
            // monitoringChartControl
            // 
            resources.ApplyResources(this.monitoringChartControl, "monitoringChartControl");
            this.monitoringChartControl.Name = "monitoringChartControl";
            // 
            // MonitoringControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.monitoringPanel);
            this.Name = "MonitoringControl";
            this.loggerGroupBox.ResumeLayout(false);
            this.loggerGroupBox.PerformLayout();
            this.monitoringPanel.ResumeLayout(false);
            this.monitoringPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
