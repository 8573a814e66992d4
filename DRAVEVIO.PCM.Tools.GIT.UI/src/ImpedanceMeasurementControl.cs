/*
 * Drives one impedance measurement run for the selected navigator object and function, and ends it
 * with a normal or forced submission. Initialize binds the per-object facades. OnStart runs a
 * chain of checks; each failed check raises MeasurementStopped and returns. Otherwise it opens a
 * modal ProgressForm whose event handler reads the IED parameters. The ReadCompleted callback
 * either resets the panel or starts monitoring, building a fresh ReadingCollection,
 * StabilityCalculator and chart data provider. Each added reading recomputes the stability scale,
 * which enables Submit or Force, and both buttons stop the run and raise
 * impedanceMeasurementSubmitted. Every facade call is wrapped in BeginSession/EndSession for the
 * selected function.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// UI Control for Impedance measurement
    /// </summary>
    internal partial class ImpedanceMeasurementControl : UserControl
    {

        #region Members
        /// <summary>
        /// Created only in UpdateUIOnReadSuccess, and only when monitoring is confirmed to be
        /// running. OnStop only stops its timer, so after a stop this field keeps the previous
        /// run's provider until the next successful start replaces it.
        /// </summary>
        CalibrationChartDataProvider provider = null;
        /// <summary>
        /// Built on each successful start over the live reading collection and the K1/K2 factors
        /// read at that moment. It supplies both the scale value and the deviation that Submit and
        /// Force compare against the drift limit.
        /// </summary>
        StabilityCalculator stabilityCalculator = null;
        ConfigurationFacade configFacade = null;
        /// <summary>
        /// Holds the readings of the current run and is replaced by a new instance on each
        /// successful start. Its ReadingAdded event drives BindDataToStabilityScale. It stays null
        /// until the first start, which submitButton_Click checks before its empty-count check.
        /// </summary>
        ReadingCollection impCollectionCalibrating = null;
        /// <summary>
        /// Key used to look up the facades, the IED connection manager and the calibration checker
        /// for the same navigator object.
        /// </summary>
        IPCMNavigatorStructureObject selectedNSO = null;
        MonitoringFacade monitoringFacade = null;
        ParameterFacade parameterFacade = null;
        FunctionSelection functionSelection = null;
        /// <summary>
        /// Only read by OnStart, which refuses to start while it is Running. Nothing in this class
        /// assigns it, so the owner keeps it current through MeasurementProcessStatus.
        /// </summary>
        ProcessStatus measurementProcessStatus;
        string startText = string.Empty;
        string stopText = string.Empty;
        /// <summary>
        /// Progress dialog of the latest OnStart. A new form replaces it on every start, and the
        /// parameter read callback writes progress text into it before closing it through
        /// CloseProgressMsgBox.
        /// </summary>
        ProgressForm msgBox;
        /// <summary>
        /// Stamped only when monitoring really starts. It appears in the running status text.
        /// </summary>
        private DateTime measurementStartTime;
        /// <summary>
        /// Set in OnStop only when a provider exists. The stopped status text that shows it is
        /// written only while the rotating circle is active, and the circle is turned on in the
        /// same branch that creates the provider.
        /// </summary>
        private DateTime measurementStopTime;
        //Used to handle the visibility of Impedance Measurement control
        bool isConnectedImpedanceRequired = true;
        /// <summary>
        /// Property used to determine whether connected impedance control is visible, it should be visible for 
        /// calibrating process, and not visible for commissioning process
        /// </summary>
        public bool IsConnectedImpedanceRequired
        {
            get { return isConnectedImpedanceRequired; }
            set
            {
                // Storing the flag matters beyond visibility: it also gates the impedance
                // validation in OnStart, Submit and Force, and the read-only locking and unlocking
                // of the entry.
                isConnectedImpedanceRequired = value;
                if (value)
                {
                    connectedImpedanceComplexNumberControl.Show();
                }
                else
                {
                    connectedImpedanceComplexNumberControl.Hide();
                }
            }
        }
        /// <summary>
        /// Provider instance
        /// </summary>
        public CalibrationChartDataProvider Provider
        {
            get
            {
                // Null until a start has confirmed monitoring. After that it keeps returning the
                // last run's provider.
                return provider;
            }
        }
        #endregion
        #region Constructors
        internal ImpedanceMeasurementControl()
        {
            // Must run first, because the designer code creates every child control that the
            // constructor and later methods touch.
            InitializeComponent();

            //Initially there is no data in calibration collection, hence hiding stability scale
            if (impCollectionCalibrating == null)
            {
                // Clears the fill so the scale shows no stable or unstable colour until readings
                // arrive.
                stabilityVerticalScale.FillColor = Color.Empty;
            }

        }

        #endregion

        #region Methods
        /// <summary>
        /// Initializes the necessary objects required for the control
        /// </summary>
        /// <param name="selectedNso">Parameter for selected NSO</param>
        internal void Initialize(IPCMNavigatorStructureObject selectedNso)
        {
            // Initialize must be called before OnStart, OnStop or any button handler, since those
            // dereference functionSelection and the facades set here.
            selectedNSO = selectedNso;
            functionSelection = FunctionSelection.GetFunctionSelection(selectedNso);
            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNso);
            configFacade = ConfigurationFacade.GetConfigurationFacade(selectedNso);
            parameterFacade = ParameterFacade.GetParameterFacade(selectedNso);
            #region Event Registration
            // Each call to Initialize adds another subscription, so the handler would run once per
            // call.
            functionSelection.SelectedFunctionChanged += new EventHandler(functionSelection_SelectedFunctionChanged);
            #endregion
            calibratingChartControl.InitializeChart(false);
            // Both buttons start disabled. Only BindDataToStabilityScale turns them on, once
            // readings exist.
            submitButton.Enabled = false;
            ForceButton.Enabled = false;
            instructionMsgLabelFirst.Text = string.Empty;
            instructionLabel.Text = string.Empty;
            // The limit is cast to int here, so any fraction is dropped. ForceButton_Click
            // compares the scale against the same constant as a float.
            stabilityVerticalScale.StabilityFactor = (int)DRAVEVIO.PCM.Tools.GIT.Logic.Constants.Calibration.Criteria_ScaleStabLim;
        }
        /// <summary>
        /// Binds the data to the stability scale depending on the calibration collection 
        /// </summary>
        void BindDataToStabilityScale()
        {
            // Binding data to vertical scale
            stabilityVerticalScale.Value = stabilityCalculator.GetStabilityValue();

            // A higher scale value means less stable. Example with a factor of 10: a value of 12
            // above the initial window count enables Force, hides the wait label, turns the scale
            // red and disables Submit. A value of 12 at or below the window count shows the wait
            // label and leaves Force as it was. A value of 8 falls into the last block: Submit on,
            // Force off, green, label hidden.
            if (impCollectionCalibrating.Count > Constants.Calibration.Criteria_InitialCalcWindow && stabilityVerticalScale.Value > stabilityVerticalScale.StabilityFactor)
            {
                ForceButton.Enabled = true;
                lblWaitToStablize.Visible = false;
            }
            else
            {
                lblWaitToStablize.Visible = true;
            }

            // Unstable readings always disable Submit. The Force state stays whatever the earlier
            // block set.
            if (impCollectionCalibrating.Count > 0 && stabilityVerticalScale.Value > stabilityVerticalScale.StabilityFactor)
            {
                stabilityVerticalScale.FillColor = Color.Red;
                submitButton.Enabled = false;
            }

            // Evaluated last, so a stable value overrides the wait label shown by the else branch
            // above.
            if (stabilityVerticalScale.Value <= stabilityVerticalScale.StabilityFactor)
            {
                submitButton.Enabled = true;
                ForceButton.Enabled = false;
                ForceButton.ForeColor = Color.Red;
                stabilityVerticalScale.FillColor = Color.Green;
                lblWaitToStablize.Visible = false;
            }
        }

        /// <summary>
        /// Plain accessor for the status that OnStart checks before starting.
        /// </summary>
        internal ProcessStatus MeasurementProcessStatus
        {
            get
            {
                return measurementProcessStatus;
            }
            set
            {
                measurementProcessStatus = value;
            }
        }
        /// <summary>
        /// Starts the measurement process for the selected function. It is responsible for 
        /// validations before start of measurement.
        /// </summary>
        internal void OnStart()
        {
            string warning = string.Empty;
            // A run already in progress blocks a second start. Like every rejection below, it
            // raises MeasurementStopped so the owner can reset its own start/stop state.
            if (measurementProcessStatus == ProcessStatus.Running)
            {
                GITMessageBox.Show(Dyn_Resources.CAL_IMP_MEAS_PROCESS_STATUS_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // To handle Impedance measurement process end
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
                return;
            }

            // With functionSelection still null, the function check is skipped.
            if (functionSelection != null)
            {
                if (FunctionBlock.None == functionSelection.SelectedFunction)
                {
                    GITMessageBox.Show(Dyn_Resources.CONFIRM_FUNCTION_SELECTED_MSG_2, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // To handle Impedance measurement process end
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(this, EventArgs.Empty);
                    return;
                }
            }
            // The user must hold the read-from-IED privilege before any parameter read is
            // attempted.
            if (!UserManager.UmsAllowReadFromIED)
            {
                GITMessageBox.Show(Dyn_Resources.READ_PRIVILEGES_NOT_FOUND, Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // To handle Impedance measurement process end
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
                return;
            }

            // Unlike the other checks, this one raises MeasurementStopped before showing its
            // message and also writes a warning to the tool log.
            if (!IEDConnectionManager.GetIEDConnectionManager(selectedNSO).IsIEDOnline)
            {
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
                GITMessageBox.Show(Dyn_Resources.IED_COMM_EORROR, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_MSG_TEXT, Category.Warning);
                return;
            }

            if (isConnectedImpedanceRequired)
            {
                // After Validate, the checks run in a fixed order: real part, imaginary part,
                // missing value, then the impedance range. Only the first failure is reported.
                connectedImpedanceComplexNumberControl.Validate();
                if (connectedImpedanceComplexNumberControl.InvalidRealValue)
                {
                    // To handle Impedance measurement process end
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(this, EventArgs.Empty);
                    GITMessageBox.Show(Dyn_Resources.INVALID_REAL_PART_CONN_IMP_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (connectedImpedanceComplexNumberControl.InvalidImaginaryValue)
                {
                    // To handle Impedance measurement process end
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(this, EventArgs.Empty);
                    GITMessageBox.Show(Dyn_Resources.INVALID_IMAG_PART_CONN_IMP_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (ComplexNumber.IsNull(connectedImpedanceComplexNumberControl.Value))
                {
                    // To handle Impedance measurement process end
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(this, EventArgs.Empty);
                    GITMessageBox.Show(Dyn_Resources.CONNECTED_IMP_NOT_FOUND_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (!ValidationUtility.IsValidImpedance(connectedImpedanceComplexNumberControl.Value))
                {
                    // To handle Impedance measurement process end
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(this, EventArgs.Empty);
                    GITMessageBox.Show(Dyn_Resources.CONFIRM_CONNECTED_IMP_VALID_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                    connectedImpedanceComplexNumberControl.ReadOnly = true;
            }

            
            // A pending configuration change sends the dialog to msgBox_doWorkEvent, which
            // re-checks the configuration before reading. Otherwise msgBox_checkParameterEvent
            // reads the parameters directly. Each new form gets exactly one of the two handlers,
            // and ShowDialog blocks until the form is closed.
            if (configFacade.IsConfigurationChanged)
            {
                msgBox = new ProgressForm();
                msgBox.doWorkEvent += new EventHandler(msgBox_doWorkEvent);
                msgBox.ShowDialog();
            }
            else
            {
                msgBox = new ProgressForm();
                msgBox.checkParameterEvent += new EventHandler(msgBox_checkParameterEvent);
                msgBox.ShowDialog();
            }
        }
        /// <summary>
        /// Helper method used for checking, reading and monitoring IED paramenters
        /// </summary>
        /// <param name="sender">Parameter as Object</param>
        /// <param name="e">Parameter as EventArgs</param>
        private void msgBox_checkParameterEvent(object sender, EventArgs e)
        {
            try
            {
                msgBox.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                // Subscribed before the read starts, so the completion is caught.
                // parameterFacade_ReadCompleted removes this subscription again.
                parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.ReadIEDParameters(functionSelection.SelectedFunction);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
            catch (Exception ex)
            {
                // On any failure, the progress form closes, the exception text is passed to
                // PCMToolException with Category.Exception and shown to the user, the callback is
                // detached, the session closes and MeasurementStopped is raised.
                CloseProgressMsgBox();
                PCMToolException logger = new PCMToolException(ex.ToString(), Category.Exception);
                GITMessageBox.Show(ex.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A new delegate over the same method and instance compares equal to the
                // subscribed one, so this removes the earlier subscription.
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
            }

        }
        /// <summary>
        /// Helper method used for checking, reading and monitoring IED paramenters
        /// </summary>
        /// <param name="sender">Parameter as Object</param>
        /// <param name="e">Parameter as EventArgs</param>
        private void msgBox_doWorkEvent(object sender, EventArgs e)
        {
            try
            {
                // The configuration is re-checked only while the IED is online. Offline, the code
                // goes straight to the parameter read, and the later IsIEDOnLine check stops the
                // run.
                IEDConnectionManager ied = IEDConnectionManager.GetIEDConnectionManager(selectedNSO);
                msgBox.ShowMessage(Dyn_Resources.PROGRESS_CONFIG_MSG);
                if (ied.IsIEDOnline)
                {
                    // A configuration that still differs ends the start here: no read is made and
                    // no callback is attached, and the owner gets MeasurementStopped.
                    if (configFacade.HasConfigurationChanged())
                    {
                        if (this.MeasurementStopped != null)
                            this.MeasurementStopped(this, EventArgs.Empty);
                        msgBox.CloseProgressForm();
                        return;
                    }
                    // Clearing the flag sends the next OnStart down the direct parameter-check
                    // path.
                    configFacade.IsConfigurationChanged = false;
                }
                msgBox.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.ReadIEDParameters(functionSelection.SelectedFunction);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
                // A separate session after the read checks whether the facade still sees the IED
                // online.
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                // When it is offline, the run stops and the read callback is detached, so no late
                // completion can start monitoring.
                if ((!parameterFacade.IsIEDOnLine))
                {
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(this, EventArgs.Empty);
                    msgBox.CloseProgressForm();
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                    return;
                }
                parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
            catch (Exception ex)
            {
                CloseProgressMsgBox();
                PCMToolException logger = new PCMToolException(ex.ToString(), Category.Exception);
                GITMessageBox.Show(ex.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Null-safe, because the read callback and the reset paths may run before any start has
        /// created the form.
        /// </summary>
        internal void CloseProgressMsgBox()
        {
            if (msgBox != null)
            {
                msgBox.CloseProgressForm();
            }
        }

        /// <summary>
        /// Delegate used to marshal the UI updates below onto the control's thread.
        /// </summary>
        private delegate void CalibrationUIUpdateCallBack();
        void StopMonitoringOnReadNotSuccess()
        {
            // When called from another thread, Invoke runs the reset on the UI thread and waits
            // for it to finish.
            if (this.InvokeRequired)
            {
                this.Invoke(new CalibrationUIUpdateCallBack(UpdateUIOnReadNotSuccess));
            }
            else
            {
                UpdateUIOnReadNotSuccess();
            }
        }
        /// <summary>
        /// Blanks the chart and the scale only. It raises no event and leaves the buttons and the
        /// impedance entry unchanged.
        /// </summary>
        internal void IntializeUIOnInConsistentOrIEDOffLine()
        {
            //chart settings to make disable the elements available and make it blank
            this.calibratingChartControl.InitializeChart(true);

            //Stability indicator to make disable the elements available and make it blank
            this.stabilityVerticalScale.Value = 0;
            this.stabilityVerticalScale.FillColor = Color.Empty;
        }

        void StartMonitoringOnReadSuccess()
        {
            if (this.InvokeRequired)
            {
                // Same marshalling as the failed-read case, here for the start sequence.
                this.Invoke(new CalibrationUIUpdateCallBack(UpdateUIOnReadSuccess));
            }
            else
            {
                UpdateUIOnReadSuccess();
            }
        }

        void UpdateUIOnReadNotSuccess()
        {
            // Raises MeasurementStopped first, then blanks the chart and scale and unlocks the
            // impedance entry that OnStart locked.
            if (this.MeasurementStopped != null)
                this.MeasurementStopped(this, EventArgs.Empty);
            //chart settings to make disable the elements available and make it blank
            this.calibratingChartControl.InitializeChart(true);
            //Stability indicator to make disable the elements available and make it blank
            this.stabilityVerticalScale.Value = 0;
            this.stabilityVerticalScale.FillColor = Color.Empty;
            if (isConnectedImpedanceRequired == true)
            {
                connectedImpedanceComplexNumberControl.ReadOnly = false;
            }

        }
        /// <summary>
        /// Runs after a successful, consistent parameter read. It resets the display, disables both
        /// buttons, reports Running and creates the reading collection and stability calculator. It
        /// then starts monitoring and, only if monitoring is confirmed, builds the chart provider
        /// and starts its timer.
        /// </summary>
        void UpdateUIOnReadSuccess()
        {
            //chart settings to make disable the elements available and make it blank
            this.calibratingChartControl.InitializeChart(true);
            //Stability indicator to make disable the elements available and make it blank
            this.stabilityVerticalScale.Value = 0;
            submitButton.Enabled = false;
            ForceButton.Enabled = false;

            if (calibrationStatusChanged != null)
                calibrationStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Running));

            // A fresh collection each run. The previous collection keeps its own handler but is no
            // longer referenced here.
            impCollectionCalibrating = new ReadingCollection();
            if (impCollectionCalibrating.Count == 0)
            {
                stabilityVerticalScale.FillColor = Color.Empty;
            }
            #region Event Registration
            impCollectionCalibrating.ReadingAdded += new EventHandler<EventArgs>(impCollectionCalibrating_NewChartDataAdded);
            #endregion
            parameterFacade.BeginSession(functionSelection.SelectedFunction);
            // The calculator receives the live collection, so it sees readings as they are added.
            // K1 and K2 are read once, inside a parameter session.
            stabilityCalculator = new StabilityCalculator(impCollectionCalibrating, parameterFacade.PresentMultiplierK1, parameterFacade.PresentAdditionK2);
            parameterFacade.EndSession(functionSelection.SelectedFunction);
            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            monitoringFacade.StartMonitoring();
            monitoringFacade.EndSession(functionSelection.SelectedFunction);

            // A second session checks IsMonitoring after the start request. Only a confirmed start
            // creates the provider.
            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            if (monitoringFacade.IsMonitoring)
            {
                provider = new CalibrationChartDataProvider(impCollectionCalibrating, selectedNSO);
                #region Event Registration
                provider.GraphUpdatePeriodOver += new EventHandler(provider_GraphUpdatePeriodOver);
                provider.chartDataProviderTimerTick += new EventHandler<ChartDataProviderTimerTickEventArgs>(provider_chartDataProviderTimerTick);

                #endregion
                calibratingChartControl.BindDataProviderToChart(provider);
                // The timer drives both the X-axis updates and the GraphUpdatePeriodOver event,
                // which ends the run.
                provider.StartTimer(TimerFlag.Start);
                measurementStartTime = DateTime.Now;
                calibrationRotatingCircle.Active = true;
                calibrationStatusLabel.Text = Dyn_Resources.MEASUREMENT_STATUS_MESSAGE + " " + measurementStartTime.ToString() + ". " + Dyn_Resources.MEASUREMENT_STATUS_MESSAGE2;
                Size sz = TextRenderer.MeasureText(calibrationStatusLabel.Text, calibrationStatusLabel.Font);
                // Right-aligns the text next to the circle: x = control width − text width −
                // circle width − 8. For a width of 800, text 300 wide and a circle 30 wide, x =
                // 462; y is this control's own Y position plus 5.
                calibrationStatusLabel.Location = new Point(this.Size.Width - sz.Width - calibrationRotatingCircle.Width - 8, this.Location.Y + 5);
            }
            // MeasurementStarted below is raised whether or not IsMonitoring was true.
            monitoringFacade.EndSession(functionSelection.SelectedFunction);
            //fire the measurement started event to handle events after starting the impedance measurement process
            if (this.MeasurementStarted != null)
                this.MeasurementStarted(this, EventArgs.Empty);
        }
        /// <summary>
        /// Stops the measurement process for the selected function
        /// </summary>
        internal void OnStop()
        {
            // OnStop does not raise MeasurementStopped itself, so each caller raises it as needed.
            // The order is: unlock the entry, hide the wait label, stop the timer, report Stopped,
            // stop monitoring, update the status text, then detach the read callback.
            if (isConnectedImpedanceRequired == true)
            {
                connectedImpedanceComplexNumberControl.ReadOnly = false;
            }
            lblWaitToStablize.Visible = false;
            if (provider != null)
            {
                // The stop time is stamped only when a provider exists.
                provider.StartTimer(TimerFlag.Stop);
                measurementStopTime = DateTime.Now;
            }

            if (calibrationStatusChanged != null)
                calibrationStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Stopped));

            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            monitoringFacade.StopMonitoring();

            // The circle is only activated by a confirmed start, so a repeated OnStop finds it
            // inactive and leaves the stopped text as it is.
            if (calibrationRotatingCircle.Active)
            {
                calibrationRotatingCircle.Active = false;
                calibrationStatusLabel.Text = Dyn_Resources.MEASUREMENT_STOPPED_MESSAGE + " " + measurementStopTime.ToString() + ".";
                Size sz = TextRenderer.MeasureText(calibrationStatusLabel.Text, calibrationStatusLabel.Font);
                calibrationStatusLabel.Location = new Point(this.Size.Width - sz.Width - calibrationRotatingCircle.Width - 8, this.Location.Y + 5);
            }
            monitoringFacade.EndSession(functionSelection.SelectedFunction);

            parameterFacade.BeginSession(functionSelection.SelectedFunction);
            // Detaches the read callback in case a read is still pending. Removing a handler that
            // is not attached has no effect.
            parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
            parameterFacade.EndSession(functionSelection.SelectedFunction);

        }

        internal void ShowCalibrationInstructions(string firstLineText, string secondLineText)
        {
            // The owner supplies both lines; Initialize blanks them.
            instructionMsgLabelFirst.Text = firstLineText;
            instructionLabel.Text = secondLineText;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs while the measurement is in progress
        /// </summary>
        internal event EventHandler<ProcessStatusEventArgs> calibrationStatusChanged;
        /// <summary>
        /// Occurs when data provider times out.
        /// </summary>
        /// <param name="sender">Sender as Object</param>
        /// <param name="e">EventArgs</param>
        void provider_chartDataProviderTimerTick(object sender, ChartDataProviderTimerTickEventArgs e)
        {
            // Moves the chart's X axis to the window sent by the provider. Failures are logged and
            // swallowed, so one bad tick does not end the run.
            try
            {
                calibratingChartControl.SetXAxisRange(e.Min, e.Max, e.Interval);
            }
            catch (Exception ex)
            {
                PCMToolException logger = new PCMToolException(ex.Message, Category.Error);
                logger = new PCMToolException(ex.ToString(), Category.Exception);
            }
        }

        /// <summary>
        /// Occurs when chart data provider thread times out.
        /// </summary>
        /// <param name="sender">Sender as object </param>
        /// <param name="e">Event Args as EventArgs</param>
        void provider_GraphUpdatePeriodOver(object sender, EventArgs e)
        {
            try
            {
                // The provider's update period has elapsed, so the run ends as if stopped and the
                // owner is told through MeasurementStopped.
                OnStop();
                if (this.MeasurementStopped != null)
                    this.MeasurementStopped(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                PCMToolException logger = new PCMToolException(ex.Message, Category.Error);
                logger = new PCMToolException(ex.ToString(), Category.Exception);
            }
        }


        /// <summary>
        /// occurs when a new element is selected from tree view
        /// </summary>
        /// <param name="sender">Object parameter</param>
        /// <param name="e">EventArgs parameter</param>
        void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
        {
            try
            {
                // Selecting no function (None) leaves the panel as it is. Any other
                // function clears the chart, the entered impedance and the gauge.
                if (functionSelection.SelectedFunction != FunctionBlock.None)
                {
                    //chart settings to make disable the elements available and make it blank
                    this.calibratingChartControl.InitializeChart(true);
                    connectedImpedanceComplexNumberControl.ClearContent();
                    //Stability indicator to make disable the elements available and make it blank
                    this.stabilityVerticalScale.Value = 0;
                    this.stabilityVerticalScale.FillColor = Color.Empty;
                    submitButton.Enabled = false;
                    ForceButton.Enabled = false;
                    // Re-enables the whole panel. The two buttons stay disabled because their own
                    // Enabled is set to false just above.
                    this.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                PCMToolException logger = new PCMToolException(ex.Message, Category.Error);
                logger = new PCMToolException(ex.ToString(), Category.Exception);
            }
        }
        /// <summary>
        /// Occurs when the parameter is read from the IED
        /// </summary>
        /// <param name="isReadSuccessful">Bool value which specifies the success or failure of parameter read</param>
        void parameterFacade_ReadCompleted(bool isReadSuccessful)
        {
            try
            {


                // The completion reuses the progress form of the start that triggered the read.
                msgBox.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);            
                // A failed read and an inconsistent parameter set are handled the same way: close
                // the progress form, reset the panel on the UI thread, detach and end the session.
                if (!isReadSuccessful || !parameterFacade.AreParameterConsistent)
                {
                    CloseProgressMsgBox();
                    StopMonitoringOnReadNotSuccess();
                    //un-register the Parameter facade event
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                    return;
                }
                
                // The session is closed before the start sequence, which opens its own parameter
                // session to read K1 and K2.
                parameterFacade.EndSession(functionSelection.SelectedFunction);
                StartMonitoringOnReadSuccess();
                // The progress form closes only after monitoring has been started, so it covers
                // the whole start.
                CloseProgressMsgBox();
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                //un-register the Parameter facade event
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
            }
            catch (Exception ex)
            {
                // Any error is logged twice, once as the message and once as the full text, and
                // then handled like a failed read, which also raises MeasurementStopped.
                PCMToolException logger = new PCMToolException(ex.Message, Category.Error);
                logger = new PCMToolException(ex.ToString(), Category.Exception);
                CloseProgressMsgBox();
                StopMonitoringOnReadNotSuccess();
            }
        }


        void impCollectionCalibrating_NewChartDataAdded(object sender, EventArgs e)
        {
            try
            {
                // Runs for every added reading. Any exception, overflow included, is logged with
                // its stack trace and ends the run through OnStop, without raising
                // MeasurementStopped.
                BindDataToStabilityScale();
            }
            catch (OverflowException ex)
            {
                PCMToolMessage.Write(Dyn_Resources.UNABLE_ADD_NEW_CHART_DATA_MSG + ex.StackTrace, Category.Error);
                OnStop();
                PCMToolMessage.Write(Dyn_Resources.IMPEDANCE_MEAS_STOP_MSG, Category.Information);
            }
            catch (Exception ex)
            {
                PCMToolMessage.Write(Dyn_Resources.UNABLE_ADD_NEW_CHART_DATA_MSG + ex.StackTrace, Category.Error);
                OnStop();
                PCMToolMessage.Write(Dyn_Resources.IMPEDANCE_MEAS_STOP_MSG, Category.Information);
            }
        }
        /// <summary>
        /// Event raised when the measurement process is stopped.
        /// </summary>
        internal event EventHandler MeasurementStopped;
        /// <summary>
        /// Occurs when the submission is completed.
        /// </summary>
        internal event EventHandler<ImpedanceSelectedEventArgs> impedanceMeasurementSubmitted;

        /// <summary>
        /// To handle submission of the measurement data while click on the submit button
        /// </summary>
        /// <param name="sender">Parameter as Object</param>
        /// <param name="e">Parameter as EventArgs</param>
        private void submitButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same validation order as OnStart, but without calling Validate and without
                // raising MeasurementStopped. Only a message is shown.
                if (isConnectedImpedanceRequired)
                {
                    if (connectedImpedanceComplexNumberControl.InvalidRealValue)
                    {
                        GITMessageBox.Show(Dyn_Resources.INVALID_REAL_PART_CONN_IMP_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (connectedImpedanceComplexNumberControl.InvalidImaginaryValue)
                    {
                        GITMessageBox.Show(Dyn_Resources.INVALID_IMAG_PART_CONN_IMP_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (ComplexNumber.IsNull(connectedImpedanceComplexNumberControl.Value))
                    {
                        GITMessageBox.Show(Dyn_Resources.CONNECTED_IMP_NOT_FOUND_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (!ValidationUtility.IsValidImpedance(connectedImpedanceComplexNumberControl.Value))
                    {
                        GITMessageBox.Show(Dyn_Resources.CONFIRM_CONNECTED_IMP_VALID_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                // With no run started yet the collection is null and this check is skipped.
                if (impCollectionCalibrating != null)
                {
                    if (impCollectionCalibrating.Count == 0)
                    {
                        GITMessageBox.Show(Dyn_Resources.SUBMIT_WHEN_NO_READING_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                ImpedanceSelectedEventArgs impedanceSelected = new ImpedanceSelectedEventArgs();

                // A deviation at or above the limit asks whether to repeat the calibration. Yes
                // stops the run without submitting; No continues and marks the result as drifted.
                if (stabilityCalculator.GetDeviation() >= Constants.Calibration.Criteria_ImpDevMax)
                {
                    ////Repeat Calibration
                    if (GITMessageBox.Show(Dyn_Resources.CALIB_REPEAT_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        submitButton.Enabled = false;
                        ForceButton.Enabled = false;
                        OnStop();
                        if (this.MeasurementStopped != null)
                            this.MeasurementStopped(sender, EventArgs.Empty);
                        return;
                    }
                    impedanceSelected.IsImpedanceDriftDetected = true;
                }

                // The wait cursor is restored in the finally block even when a handler throws.
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    submitButton.Enabled = false;
                    ForceButton.Enabled = false;
                    OnStop();
                    // Raised with the button as sender, not with this control.
                    if (this.MeasurementStopped != null)
                        this.MeasurementStopped(sender, EventArgs.Empty);
                    if (calibrationStatusChanged != null)
                        calibrationStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Submitted));
                    // The payload is filled only when someone listens and readings exist. The
                    // measured impedance is the last reading: with 25 readings it is taken from
                    // index 24.
                    if (impedanceMeasurementSubmitted != null && impCollectionCalibrating != null && impCollectionCalibrating.Count > 0)
                    {
                        impedanceSelected.ImpedanceReadingCollection = impCollectionCalibrating;
                        impedanceSelected.ConnectedImpedance = connectedImpedanceComplexNumberControl.Value;
                        impedanceSelected.MeasuredImpedance = impCollectionCalibrating[impCollectionCalibrating.Count - 1].MeasuredImpedance;
                        impedanceSelected.IsImpedanceSubmissionForced = false;
                        impedanceMeasurementSubmitted(this, impedanceSelected);
                    }
                    // Passes the provider's voltage and current amplitude lists to the calibration
                    // checker of this navigator object. This runs even when no submission handler
                    // is attached.
                    CalibrationChecker.GetCalibrationChecker(selectedNSO).CalculateMinimumAplitudesForCheckThree(provider.CalcAmpVoltList, provider.CalcAmpCurrList);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not shown to the user.
                PCMToolException logger = new PCMToolException(ex.Message, Category.Error);
                logger = new PCMToolException(ex.ToString(), Category.Exception);
            }
        }

        private void ForceButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Count of readings at the click, used to trim readings that arrive while the
                // prompts below are open.
                int readingCount = 0;
                ReadingCollection submittedReadings = new ReadingCollection();
                if (isConnectedImpedanceRequired)
                {
                    if (connectedImpedanceComplexNumberControl.InvalidRealValue)
                    {
                        GITMessageBox.Show(Dyn_Resources.INVALID_REAL_PART_CONN_IMP_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (connectedImpedanceComplexNumberControl.InvalidImaginaryValue)
                    {
                        GITMessageBox.Show(Dyn_Resources.INVALID_IMAG_PART_CONN_IMP_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (ComplexNumber.IsNull(connectedImpedanceComplexNumberControl.Value))
                    {
                        GITMessageBox.Show(Dyn_Resources.CONNECTED_IMP_NOT_FOUND_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if (!ValidationUtility.IsValidImpedance(connectedImpedanceComplexNumberControl.Value))
                    {
                        GITMessageBox.Show(Dyn_Resources.CONFIRM_CONNECTED_IMP_VALID_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                if (submittedReadings.Count == 0)
                {
                    // From here on, submittedReadings is the live collection itself, not a copy,
                    // and readingCount holds its size at the click.
                    submittedReadings = impCollectionCalibrating;
                    readingCount = submittedReadings.Count;
                }
                ImpedanceSelectedEventArgs impedanceSelected = new ImpedanceSelectedEventArgs();

                // Same drift check and repeat prompt as Submit. Answering No marks the forced
                // result as drifted.
                if (stabilityCalculator.GetDeviation() >= Constants.Calibration.Criteria_ImpDevMax)
                {
                    ////Repeat Calibration
                    if (GITMessageBox.Show(Dyn_Resources.CALIB_REPEAT_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        submitButton.Enabled = false;
                        ForceButton.Enabled = false;
                        OnStop();
                        if (this.MeasurementStopped != null)
                            this.MeasurementStopped(sender, EventArgs.Empty);
                        return;
                    }
                    impedanceSelected.IsImpedanceDriftDetected = true;
                }
                // The forced submit goes ahead only while the scale is above the limit and the
                // user confirms. With the limit at 10, a value of 12.5 prompts, while a value of 9
                // does nothing further.
                if (stabilityVerticalScale.Value > (float)Constants.Calibration.Criteria_ScaleStabLim)
                {
                    if (GITMessageBox.Show(Dyn_Resources.SUBMIT_WHEN_UNSTABLE_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The submitted readings are the same object as the live reading collection,
                        // so this trims the live readings too. It drops any readings that arrived
                        // while the message boxes were open, keeping the count taken at the top of
                        // the handler. For example, with 40 readings at the click and 43 after the
                        // prompt, this removes 3 readings starting at index 40.
                        submittedReadings.RemoveRange(readingCount, submittedReadings.Count - readingCount);
                        
                        this.Cursor = Cursors.WaitCursor;
                        try
                        {
                            submitButton.Enabled = false;
                            ForceButton.Enabled = false;
                            OnStop();
                            if (this.MeasurementStopped != null)
                                this.MeasurementStopped(sender, EventArgs.Empty);
                            if (calibrationStatusChanged != null)
                                calibrationStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Submitted));
                            if (impedanceMeasurementSubmitted != null && submittedReadings != null && submittedReadings.Count > 0)
                            {
                                impedanceSelected.ImpedanceReadingCollection = submittedReadings;
                                impedanceSelected.ConnectedImpedance = connectedImpedanceComplexNumberControl.Value;
                                impedanceSelected.MeasuredImpedance = submittedReadings[submittedReadings.Count - 1].MeasuredImpedance;
                                // Marks the result as forced. Unlike Submit, this path does not
                                // call the calibration checker.
                                impedanceSelected.IsImpedanceSubmissionForced = true;
                                impedanceMeasurementSubmitted(this, impedanceSelected);
                            }
                        }
                        finally
                        {
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not shown to the user.
                PCMToolException logger = new PCMToolException(ex.Message, Category.Error);
                logger = new PCMToolException(ex.ToString(), Category.Exception);
            }
        }
        #endregion

        /// <summary>
        /// Event raised when the impedance measurement process is started.
        /// </summary>
        internal event EventHandler MeasurementStarted;
    }
}
