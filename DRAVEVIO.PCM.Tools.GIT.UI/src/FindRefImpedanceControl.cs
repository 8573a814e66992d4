/*
 * A Windows Forms control that runs a live impedance measurement against the connected IED, charts
 * the readings and lets the user adopt the measured average impedance as a chosen reference
 * impedance. Initialize must run first: it stores the navigator object, fetches the facades tied
 * to it and subscribes to function-selection changes, which rebind both combo boxes and clear all
 * readings. OnStart checks read rights and the IED connection, then shows a modal progress form
 * wired to one of two work handlers that read IED parameters. The ReadCompleted callback either
 * starts monitoring or resets the display. While running, each added reading refreshes the shown
 * values, and the chart data provider drives the x-axis and ends the run when its update period is
 * over.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DRAVEVIO.PCM.Utility.Exceptions;

using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.PCMInterfaces;
using Resources = DRAVEVIO.PCM.Tools.GIT.UI.Dyn_Resources;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// Summary description for FindRefImpedanceControl.
    /// </summary>
	internal class FindRefImpedanceControl : System.Windows.Forms.UserControl
	{
		#region Events

		/// <summary>
		/// Event to raise notifucation to hosting object after validation complete
		/// </summary>
		internal event EventHandler<ProcessStatusEventArgs> CommissioningStatusChanged;

		/// <summary>
		/// Event to raise notifucation to hosting object after getting reference impedance confirmation from GUI
		/// </summary>
		internal event EventHandler<ReferenceImpedanceSelectedEventArgs> ReferenceImpedanceSelected;

		/// <summary>
		/// Event for UI update after FR impedance measurement stop
		/// </summary>
		internal event EventHandler MeasurementStopped;

		/// <summary>
		/// Event for UI update after measurement start
		/// </summary>
		internal event EventHandler MeasurementStarted;

		#endregion

		#region Private elements

		/// <summary>
		/// Designer container for child components; Dispose disposes it and clears the two public
		/// event lists only when it is non-null.
		/// </summary>
		private IContainer components;
		private Button selectRefImpButton;
		private Label label15;
		private ComboBox viewModeComboBox;
		/// <summary>
		/// Replaced by a new provider on every successful monitoring start and null until the first
		/// one, so every handler that touches it checks for null first.
		/// </summary>
		private Logic.CommissioningChartDataProvider commissioningChartDataProvider;
		/// <summary>
		/// Created in Initialize and only cleared on function changes. Its Count picks the legend
		/// layout and gates the select button, and the same instance is handed to subscribers in
		/// ReferenceImpedanceSelectedEventArgs.
		/// </summary>
		private Logic.ReadingCollection impCollectionCommissioning;

		private ComplexNumberControl measuredAverageImpedanceComplexNumberControl;
		private ComplexNumberControl measuredImpedanceComplexNumberControl;
		private CommissioningChartControl commissioningChartControl;
		/// <summary>
		/// Key used to look up the per-object facades, function selection, help provider and IED
		/// connection manager.
		/// </summary>
		private IPCMNavigatorStructureObject selectedNSO;

		private Logic.MonitoringFacade monitoringFacade;
		private Logic.ParameterFacade parameterFacade;
		private Logic.ConfigurationFacade configFacade;
		/// <summary>
		/// Set to Running once monitoring has started and to Stopped in OnStop;
		/// parameterFacade_ReadCompleted ignores results that arrive while it is Running.
		/// </summary>
		private ProcessStatus commissioningStatus;
		string startText = string.Empty;
		string stopText = string.Empty;
		private Logic.FunctionSelection functionSelection;

		/// <summary>
		/// Bound as the reference combo box DataSource: Name is shown, and Value becomes
		/// SelectedValue, which is later cast to ReferenceImpedance.
		/// </summary>
		private System.Collections.Generic.List<Logic.ReferenceImpedanceDetail> refImpedances;
		private System.Collections.Generic.List<Logic.ViewModeDetail> viewModes;

		/// <summary>
		/// Parameterless delegate used with Invoke to run the read-result UI updates on the
		/// control's thread.
		/// </summary>
		private delegate void CommissioningUIUpdateCallBack();
		/// <summary>
		/// status message box under IED control button
		/// </summary>
		private ProgressForm msgBox;

		private ToolTip refImpedanceToolTip;
		private ChartLegendControl commissioningChartLegendControl;
		private RotatingCircle commissioningRotatingCircle;
		private Label commissioningStatusLabel;
		/// <summary>
		/// Shown in the status label when a run starts; measurementStopTime is only refreshed in
		/// OnStop when a data provider exists.
		/// </summary>
		private DateTime measurementStartTime;
		private DateTime measurementStopTime;
		private ComboBox refImpComboBox;
		private GroupBox groupBox1;
		
		#endregion
		
		#region Constructore

		/// <summary>
		/// Constructor for create novel Findrefimpedance UI control
		/// </summary>
		internal FindRefImpedanceControl()
		{
			// Only builds the child controls; facades and the reading collection stay null until
			// Initialize is called.
			InitializeComponent();
		}

		#endregion
		
		#region Implementation

		/// <summary>
		/// Initializes the FindRefImpedanseControl
		/// </summary>
		internal void Initialize(IPCMNavigatorStructureObject selectedNso)
		{
			// Must be called before OnStart, OnStop or any event arrives, because every other
			// method uses the fields set here.
			this.selectedNSO = selectedNso;
			// Help
			Logic.GITHelpProvider.GetGITHelpProvider(selectedNso).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.COMMISSIONING.FINDREFIMPEDANCE.html", HelpNavigator.Topic, true);
			
			// Each facade is obtained for the given navigator object, so all calls in this control
			// act on that object's state.
			this.monitoringFacade = Logic.MonitoringFacade.GetMonitoringFacade(selectedNso);
			this.functionSelection = FunctionSelection.GetFunctionSelection(selectedNso);
			
			this.configFacade = Logic.ConfigurationFacade.GetConfigurationFacade(selectedNso);
			this.parameterFacade = Logic.ParameterFacade.GetParameterFacade(selectedNso);
			// From here on, every change of the selected function rebinds the combo boxes and
			// clears the chart and readings in functionSelection_SelectedFunctionChanged.
			this.functionSelection.SelectedFunctionChanged += new EventHandler(functionSelection_SelectedFunctionChanged);
			this.commissioningChartControl.InitializeChart();
			// A fresh, empty collection, so the legend starts in its single-line layout.
			this.impCollectionCommissioning = new Logic.ReadingCollection();
		}

		/// <summary>
		/// Method to bind the commissioning impedance to corresponding complex number control
		/// </summary>
		private void BindImpedanceToComplexNumberControl()
		{
			// Runs before the reading is fetched, so the legend reflects the collection count as
			// it stands when ReadingAdded fires: four lines once Count is 1.
			this.AddLegendForChartControl();
			monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
			// Fetches the current reading from the monitoring facade inside its own session
			// instead of reading from the collection that raised the event.
			Logic.Reading reading = this.monitoringFacade.GetReading();
			monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
			measuredImpedanceComplexNumberControl.Value = reading.MeasuredImpedance;
			measuredAverageImpedanceComplexNumberControl.Value = reading.AvgImpedance;
		}

		/// <summary>
		/// Method to bind the commissioning impedance to corresponding complex number control
		/// </summary>
		private void BindRefImpedanceComboBox()
		{
			// The reference list is read inside a parameter session for the currently selected
			// function.
			this.parameterFacade.BeginSession(functionSelection.SelectedFunction);
			this.refImpedances = parameterFacade.GetReferenceImpedances(functionSelection);
			this.parameterFacade.EndSession(functionSelection.SelectedFunction);

			// A null list leaves the previous binding and selection untouched.
			if (refImpedances != null)
			{
				// The handler is detached so that setting DataSource and SelectedIndex below does
				// not raise SelectedIndexChanged during binding; it is reattached afterwards.
				refImpComboBox.SelectedIndexChanged -= new EventHandler(refImpComboBox_SelectedIndexChanged);
				refImpComboBox.DataSource = refImpedances;
				refImpComboBox.DisplayMember = "Name";
				refImpComboBox.ValueMember = "Value";
				//Sets reference Impedance to disable
				refImpComboBox.SelectedIndex = -1;
				refImpComboBox.SelectedIndexChanged += new EventHandler(refImpComboBox_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Method to bind the veiwmode values to view mode combo box
		/// </summary>
		private void BindViewModeComboBox()
		{
			// View modes are read the same way as reference impedances, inside a session for the
			// selected function.
			this.parameterFacade.BeginSession(functionSelection.SelectedFunction);
			this.viewModes = parameterFacade.GetViewModesCommissioning();
			this.parameterFacade.EndSession(functionSelection.SelectedFunction);

			if (viewModes != null)
			{
				// The handler is detached while binding, so choosing index 0 does not push a view
				// mode to the chart provider here; UpdateUIOnReadSuccess applies it later.
				viewModeComboBox.SelectedIndexChanged -= new EventHandler(viewModeComboBox_SelectedIndexChanged);
				viewModeComboBox.DataSource = viewModes;
				viewModeComboBox.DisplayMember = "Name";
				viewModeComboBox.ValueMember = "Value";
				viewModeComboBox.SelectedIndex = 0;
				viewModeComboBox.SelectedIndexChanged += new EventHandler(viewModeComboBox_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Method to start measurement after all the UI control are initialized for commissioning UI
		/// This will get called by FindReferenceImpedanceUI class
		/// </summary>
		internal void OnStart()
		{
			// Without read rights the run ends at once, and MeasurementStopped lets the host reset
			// its start/stop state.
			if (!UserManager.UmsAllowReadFromIED)
			{
				GITMessageBox.Show(Resources.READ_PRIVILEGES_NOT_FOUND, Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
				if (this.MeasurementStopped != null)
				{
					MeasurementStopped(this, EventArgs.Empty);
				}
				return;
			}
			// When the IED is offline, hosts are notified before the message box, and the offline
			// text is also written to the tool log.
			if (!IEDConnectionManager.GetIEDConnectionManager(selectedNSO).IsIEDOnline)
			{
				if (this.MeasurementStopped != null)
				{
					MeasurementStopped(this, EventArgs.Empty);
				}
				GITMessageBox.Show(Resources.IED_COMM_EORROR, Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
				DRAVEVIO.PCM.Utility.Exceptions.PCMToolMessage.Write(Resources.IED_OFFLINE_MSG_TEXT, DRAVEVIO.PCM.Utility.Logging.Category.Info);
				return;
			}
			
			// If the configuration was flagged as changed, the doWork handler verifies it against
			// the IED before reading parameters; otherwise the checkParameter handler reads
			// parameters directly. ShowDialog blocks until the progress form is closed.
			if (configFacade.IsConfigurationChanged)
			{
				// A new progress form is made on every start, and msgBox always points at the
				// latest one, which CloseProgressMsgBox closes.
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
        /// eventhandler method for when IED config has not changed
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event arguments</param>
        void msgBox_checkParameterEvent(object sender, EventArgs e)
        {
            // The ReadCompleted handler is attached before ReadIEDParameters is called, so the
            // result can reach parameterFacade_ReadCompleted, which decides whether monitoring
            // starts and closes the progress form.
            try
            {
                msgBox.ShowMessage(Resources.PROGRESS_PARAMETERS_MSG);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.ReadIEDParameters(functionSelection.SelectedFunction);
                parameterFacade.EndSession(functionSelection.SelectedFunction); // End Session after reading
            }
            catch (Exception exc)
            {
                CloseProgressMsgBox();
                // The exception object is built with the full exception text but is not thrown;
                // execution goes on to the message box.
                new PCMToolException(exc.ToString());
                GITMessageBox.Show(exc.Message, Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Detaching here keeps one subscription per attempt, so a later start does not run
                // parameterFacade_ReadCompleted twice.
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
                if (this.MeasurementStopped != null)
                {
                    MeasurementStopped(this, EventArgs.Empty);
                }
            }
        }
		
        /// <summary>
        /// eventhandler method for do task
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event arguments</param>
        void msgBox_doWorkEvent(object sender, EventArgs e)
		{
			try
		   {
				// The configuration check only happens while the IED is online; when it is
				// offline, the code goes straight to the parameter read.
				IEDConnectionManager iedConnManager = IEDConnectionManager.GetIEDConnectionManager(selectedNSO);
				msgBox.ShowMessage(Resources.PROGRESS_CONFIG_MSG);
				if (iedConnManager.IsIEDOnline)
				{
					// A detected configuration change aborts the run: the form is closed and hosts
					// are told that measurement stopped.
					if (configFacade.HasConfigurationChanged())
					{
						msgBox.CloseProgressForm();
						if (this.MeasurementStopped != null)
						{
							MeasurementStopped(this, EventArgs.Empty);
						}
						return;
					}
					else
					{
						// Clearing the flag means the next OnStart takes the checkParameter path.
						configFacade.IsConfigurationChanged = false;
					}
				}
				
					
				msgBox.ShowMessage(Resources.PROGRESS_PARAMETERS_MSG);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
				parameterFacade.ReadIEDParameters(functionSelection.SelectedFunction);
                parameterFacade.EndSession(functionSelection.SelectedFunction); // End Session after reading
                // A second session is opened only to query IsIEDOnLine after the read. If the IED
                // went offline, the handler is detached so a late completion cannot start
                // monitoring.
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                if (!parameterFacade.IsIEDOnLine)
                {
                    if (this.MeasurementStopped != null)
                    {
                        MeasurementStopped(this, EventArgs.Empty);
                    }
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                    return;
                }
                parameterFacade.EndSession(functionSelection.SelectedFunction);
			}
			catch (Exception exc)
			{
				CloseProgressMsgBox();
				new PCMToolException(exc.ToString());
				GITMessageBox.Show(exc.Message, Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
                parameterFacade.EndSession(functionSelection.SelectedFunction);
				if (this.MeasurementStopped != null)
				{
					MeasurementStopped(this, EventArgs.Empty);
				}
			}
		}
		
		/// <summary>
		/// this method is to close progress msg box
		/// </summary>
		internal void CloseProgressMsgBox()
		{
			// msgBox is null until OnStart has run once, so calling this earlier does nothing.
			if (msgBox != null)
			{
				msgBox.CloseProgressForm();
			}
		}
		
		/// <summary>
		/// method to stop monitoring when parameters are not consistent 
		/// </summary>
		private void StopMonitoringOnReadNotSuccess()
		{
			// The read result can arrive on a thread other than the control's own, so the UI reset
			// is marshalled with a synchronous Invoke.
			if (this.InvokeRequired)
			{
				this.Invoke(new CommissioningUIUpdateCallBack(this.UpdateUIOnReadNotSuccess));
			}
			else
			{
				this.UpdateUIOnReadNotSuccess();
			}
		}

		/// <summary>
		/// eventhandler method to Update UI On Read Not Success 
		/// </summary>
		private void UpdateUIOnReadNotSuccess()
		{
			// Hosts are notified first, then the chart and both value displays are emptied so no
			// values from an earlier run remain.
			if (this.MeasurementStopped != null)
			{
				MeasurementStopped(this, EventArgs.Empty);
			}
			this.commissioningChartControl.InitializeChart();
			this.measuredImpedanceComplexNumberControl.ClearContent();
			this.measuredAverageImpedanceComplexNumberControl.ClearContent();
		}

		/// <summary>
		/// method to start monitoring on read success
		/// </summary>
		private void StartMonitoringOnReadSuccess()
		{
			// Same marshalling as StopMonitoringOnReadNotSuccess, because starting monitoring
			// touches controls and binds the chart.
			if (this.InvokeRequired)
			{
				this.Invoke(new CommissioningUIUpdateCallBack(this.UpdateUIOnReadSuccess));
			}
			else
			{
				this.UpdateUIOnReadSuccess();
			}	
		}

		/// <summary>
		/// Clears the display, reports Running, starts monitoring, and only if the facade then
		/// reports IsMonitoring builds a new chart data provider, starts its timer and shows the
		/// start time. MeasurementStarted is raised either way.
		/// </summary>
		private void UpdateUIOnReadSuccess()
		{
			this.commissioningChartControl.InitializeChart();
			this.measuredImpedanceComplexNumberControl.ClearContent();
			this.measuredAverageImpedanceComplexNumberControl.ClearContent();
			if (this.CommissioningStatusChanged != null)
			{
				this.CommissioningStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Running));
			}
			// Removing before adding keeps exactly one ReadingAdded subscription from this control
			// across repeated starts.
			this.impCollectionCommissioning.ReadingAdded -= new EventHandler<EventArgs>(this.impCollectionCommissioning_ReadingAdded);
			this.impCollectionCommissioning.ReadingAdded += new EventHandler<EventArgs>(this.impCollectionCommissioning_ReadingAdded);

			this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
			// StartMonitoring and the IsMonitoring check use separate sessions; the second session
			// stays open until after the view mode is applied.
			this.monitoringFacade.StartMonitoring();
			this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);

			this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
			if (this.monitoringFacade.IsMonitoring == true)
			{
				// The provider is built over the shared reading collection, and its two events
				// handle x-axis updates and the end of the update period.
				commissioningChartDataProvider = new CommissioningChartDataProvider (this.impCollectionCommissioning, this.selectedNSO);
				commissioningChartDataProvider.GraphUpdatePeriodOver += new EventHandler(commissioningChartDataProvider_GraphUpdatePeriodOver);
				commissioningChartDataProvider.chartDataProviderTimerTick += new EventHandler<ChartDataProviderTimerTickEventArgs>(commissioningChartDataProvider_chartDataProviderTimerTick);
				commissioningChartControl.BindDataProviderToChart(commissioningChartDataProvider);
				// Begins the provider's timer, which raises chartDataProviderTimerTick and, at the
				// end, GraphUpdatePeriodOver.
				commissioningChartDataProvider.StartTimer(TimerFlag.Start);
				measurementStartTime = DateTime.Now;
				commissioningRotatingCircle.Active = true;
				this.commissioningStatusLabel.Text = Resources.MEASUREMENT_STATUS_MESSAGE + " " + measurementStartTime.ToString() + ". " + Resources.MEASUREMENT_STATUS_MESSAGE2;
				Size textSize = TextRenderer.MeasureText(commissioningStatusLabel.Text, commissioningStatusLabel.Font);
				// Right-aligns the label just left of the spinning circle: x = control width −
				// text width − circle width − 8. For example 780 − 300 − 30 − 8 = 442, and y is
				// the circle's top plus 5.
				commissioningStatusLabel.Location = new System.Drawing.Point(this.Size.Width - textSize.Width - this.commissioningRotatingCircle.Width - 8, this.commissioningRotatingCircle.Location.Y + 5);
				this.commissioningStatus = ProcessStatus.Running;
			}

			// Calls the handler directly so the new provider gets the view mode already chosen in
			// the combo box.
			this.viewModeComboBox_SelectedIndexChanged(this, EventArgs.Empty);

			this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
			// Raised even when IsMonitoring was false and no provider was created.
			if (this.MeasurementStarted != null)
			{
				MeasurementStarted(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Event handler method for when chart data changed
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Logic.ChartDataProviderTimerTickEventArgs"/>instance containing the event data.</param>
		void commissioningChartDataProvider_chartDataProviderTimerTick(object sender, Logic.ChartDataProviderTimerTickEventArgs e)
		{
			// Each timer tick carries the x-axis Min, Max and Interval; failures are only logged,
			// so the timer keeps running.
			try
			{
				commissioningChartControl.SetXAxisRange(e.Min, e.Max, e.Interval);
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, DRAVEVIO.PCM.Utility.Logging.Category.Display);
				new PCMToolException(ex.ToString());
			}
		}

		/// <summary>
		/// this method adds the legend to chart control
		/// </summary>
		private void AddLegendForChartControl()
		{
			// Only counts 0 and 1 rebuild the legend, so with more readings it stays unchanged.
			// Count 0 gives one default line at x 670, width 95, so the right edge is at 765.
			if (this.impCollectionCommissioning.Count == 0)
			{
				Legend lineLegend = new Legend();
				lineLegend.DashedStyle = false;
				lineLegend.LineColor = System.Drawing.Color.Blue;
				lineLegend.LineText = Resources.DEFAULT_SERIES_TEXT;
				lineLegend.LineTextColor = System.Drawing.Color.Black;

				this.commissioningChartLegendControl.LegendsList = new Legend[1] { lineLegend };
				this.commissioningChartLegendControl.Location = new System.Drawing.Point(670, 38);
				this.commissioningChartLegendControl.Size = new System.Drawing.Size(95, 21);
			}
			else if (this.impCollectionCommissioning.Count == 1)
			{
				// At the first reading the legend shows four lines: measured and average as solid
				// lines, with the average drawn thicker, and the max and min limits as dashed red
				// lines. It sits at x 413 with width 351, so its right edge is at 764.
				Legend lineLegendImpedance = new Legend();
				Legend lineLegendAvgImp = new Legend();
				Legend lineLegendMax = new Legend();
				Legend lineLegendMin = new Legend();

				lineLegendImpedance.DashedStyle = false;
				lineLegendImpedance.LineColor = System.Drawing.Color.Blue;
				lineLegendImpedance.LineText = Logic.Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_1; //"Measured Impedance";
				lineLegendImpedance.LineTextColor = System.Drawing.Color.Black;
				lineLegendImpedance.LineWidth = 1.8f;

				lineLegendAvgImp.DashedStyle = false;
				lineLegendAvgImp.LineColor = System.Drawing.Color.DarkGreen;
				lineLegendAvgImp.LineText = Logic.Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_2; //"Average Impedance";
				lineLegendAvgImp.LineTextColor = System.Drawing.Color.Black;
				lineLegendAvgImp.LineWidth = 3.2f;

				lineLegendMax.DashedStyle = true;
				lineLegendMax.LineColor = System.Drawing.Color.Red;
				lineLegendMax.LineText = Logic.Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_3; //"Max Allowable Impedance Limit";
				lineLegendMax.LineTextColor = System.Drawing.Color.Black;
				lineLegendMax.LineWidth = 1f;

				lineLegendMin.DashedStyle = true;
				lineLegendMin.LineColor = System.Drawing.Color.Red;
				lineLegendMin.LineText = Logic.Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_4; //"Min  Allowable Impedance Limit";
				lineLegendMin.LineTextColor = System.Drawing.Color.Black;
				lineLegendMin.LineWidth = 1f;
				this.commissioningChartLegendControl.LegendsList = new Legend[] { lineLegendImpedance, lineLegendAvgImp, lineLegendMax, lineLegendMin };
				this.commissioningChartLegendControl.Location = new System.Drawing.Point(413, 38);
				this.commissioningChartLegendControl.Size = new System.Drawing.Size(351, 21);
			}
		}

		/// <summary>
		/// Method to stop measurement after new reference impedance were imported
		/// This will get called by FindReferenceImpedanceUI class
		/// </summary>
		internal void OnStop()
		{
			// The chart timer and stop time are only touched when a provider exists; status,
			// monitoring stop and the label update happen either way.
			if (this.commissioningChartDataProvider != null)
			{
				commissioningChartDataProvider.StartTimer(TimerFlag.Stop);
				measurementStopTime = DateTime.Now;
			}
			
			if (this.CommissioningStatusChanged != null)
			{
				this.CommissioningStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Stopped));
			}

			// Running the label update inside the monitoring session keeps status and label in
			// step with StopMonitoring.
			this.monitoringFacade.BeginSession(this.functionSelection.SelectedFunction);
			this.monitoringFacade.StopMonitoring();
			this.commissioningRotatingCircle.Active = false;
			this.commissioningStatusLabel.Text = Resources.MEASUREMENT_STOPPED_MESSAGE + " " + measurementStopTime.ToString() + ".";
			Size textSize = TextRenderer.MeasureText(commissioningStatusLabel.Text, commissioningStatusLabel.Font);
			commissioningStatusLabel.Location = new System.Drawing.Point(this.Size.Width - textSize.Width - this.commissioningRotatingCircle.Width - 8, this.commissioningRotatingCircle.Location.Y + 5);
			this.commissioningStatus = ProcessStatus.Stopped;
			this.monitoringFacade.EndSession(this.functionSelection.SelectedFunction);
			// Detaching the read handler means a parameter read that finishes after the stop
			// cannot start monitoring again.
			parameterFacade.BeginSession(functionSelection.SelectedFunction);
			parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
			parameterFacade.EndSession(functionSelection.SelectedFunction);
		}

		/// <summary>
		/// Clears content if IED comm status is offline and also configuration is different kept it here and not in controller to avoid sudden UI freezing on editor page
		/// </summary>
		internal void IntializeUIOnInConsistentOrIEDOffLine()
		{
			// Resets only the chart and both value displays; the reading collection and legend are
			// left as they are.
			this.commissioningChartControl.InitializeChart();
			this.measuredAverageImpedanceComplexNumberControl.ClearContent();
			this.measuredImpedanceComplexNumberControl.ClearContent();
		}

		/// <summary>
		/// Event handler method when timer expired, All the Data Will be cleared 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/>instance containing the event data.</param>
		private void commissioningChartDataProvider_GraphUpdatePeriodOver(object sender, EventArgs e)
		{
			// When the provider's update period ends, the run is stopped just as it is for a
			// manual stop, and hosts are then told through MeasurementStopped.
			try
			{
				this.OnStop();
				if (MeasurementStopped != null)
				{
					MeasurementStopped(this, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, DRAVEVIO.PCM.Utility.Logging.Category.Display);
				new PCMToolException(ex.ToString()); 
			}
		}

		/// <summary>
		/// Event handled when parameter read is complete.
		/// </summary>
		/// <param name="isReadSuccessful">if set to <c>true</c> [is read successful].</param>
		private void parameterFacade_ReadCompleted(bool isReadSuccessful)
		{
			try
			{
				// A completion that arrives while a run is already active is dropped, and the
				// handler detaches itself so it is not called again.
				if (this.commissioningStatus == ProcessStatus.Running)
				{
					parameterFacade.BeginSession(functionSelection.SelectedFunction);
					parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
					parameterFacade.EndSession(functionSelection.SelectedFunction);
					return;
				}
				
				msgBox.ShowMessage(Resources.PROGRESS_PARAMETERS_MSG);
				parameterFacade.BeginSession(functionSelection.SelectedFunction);
				// Monitoring starts only if the read succeeded and the facade reports consistent
				// parameters; otherwise the form closes and the display is reset.
				if (!isReadSuccessful || (!parameterFacade.AreParameterConsistent))
				{
					this.CloseProgressMsgBox();
					this.StopMonitoringOnReadNotSuccess();
					parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(parameterFacade_ReadCompleted);
					parameterFacade.EndSession(functionSelection.SelectedFunction);
					return;
				}
				// The parameter session is closed before monitoring starts, because
				// UpdateUIOnReadSuccess opens its own monitoring sessions. The progress form
				// closes only after that.
				parameterFacade.EndSession(functionSelection.SelectedFunction); 
				this.StartMonitoringOnReadSuccess();
				this.CloseProgressMsgBox();
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, DRAVEVIO.PCM.Utility.Logging.Category.Display);
				new PCMToolException(ex.ToString());
				// Any failure while handling the result closes the form and resets the display, so
				// the UI is not left half-started.
				this.CloseProgressMsgBox();
				this.StopMonitoringOnReadNotSuccess();
			}
		}

		/// <summary>
		/// Method to handle when the function selection is change
		/// </summary>
		private void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
		{	
			try
			{
				// None is ignored here. For any other function, both combo boxes are rebound
				// and all readings and displayed values are discarded.
				if (this.functionSelection.SelectedFunction != FunctionBlock.None)
				{
					// Order matters: the chart and collection are cleared before
					// AddLegendForChartControl, so it sees Count 0 and shows the single default
					// line.
					this.BindRefImpedanceComboBox();
					this.BindViewModeComboBox();
					this.commissioningChartControl.InitializeChart();
					this.impCollectionCommissioning.Clear();
					this.AddLegendForChartControl();
					this.measuredImpedanceComplexNumberControl.ClearContent();
					// Re-enables the control whenever a real function is selected.
					this.Enabled = true;
					this.measuredAverageImpedanceComplexNumberControl.ClearContent();
					if (this.CommissioningStatusChanged != null)
					{ 
						// Hosts see Stopped after a function change, because all readings were
						// discarded.
						this.CommissioningStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Stopped));
					}
				}	
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, DRAVEVIO.PCM.Utility.Logging.Category.Display);
				new PCMToolException(ex.ToString());
			}
		}

		/// <summary>
		/// Method to select the reference impedance and notify the subcriber events
		/// </summary>
		private void selectRefImpButton_Click(object sender, EventArgs e)
		{
			// Three guards must pass: at least one reading, a selected reference name and a shown
			// average value. Each failure shows a message and leaves the run untouched.
			try
			{
				if (this.impCollectionCommissioning.Count == 0)
				{
					GITMessageBox.Show(Resources.REF_IMP_UNABLE_TO_SELECT_MSG, Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if (this.refImpComboBox.SelectedItem == null)
				{
					GITMessageBox.Show(Resources.REF_IMP_NOT_FOUND_MSG_2, Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if (this.measuredAverageImpedanceComplexNumberControl.Value == null)
				{
					GITMessageBox.Show(Resources.CONFIRM_MEAS_AVG_IMP_ENTERED_MSG, Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// The timer is stopped here and again inside OnStop; OnStop also stops monitoring
				// and detaches the read handler.
				if (this.commissioningChartDataProvider != null)
				{
					commissioningChartDataProvider.StartTimer(TimerFlag.Stop);
				}
				this.OnStop();
				
				//Stop Measurement
				if (this.MeasurementStopped != null)
				{
					// Unlike the other places that raise MeasurementStopped, this passes the
					// clicked button as sender rather than this control.
					MeasurementStopped(sender, EventArgs.Empty);
				}

				if (this.CommissioningStatusChanged != null)
				{
					this.CommissioningStatusChanged(this, new ProcessStatusEventArgs(ProcessStatus.Completed));
				}
                //Reference impedance greater than 0?
				if (ValidationUtility.IsPositiveNumber(measuredAverageImpedanceComplexNumberControl.Value.Real.ToString()))
				{
					if (this.ReferenceImpedanceSelected != null)
					{
						// The args carry the whole reading collection, the average value shown and
						// the combo's SelectedValue cast to ReferenceImpedance from the bound
						// Value member.
						ReferenceImpedanceSelectedEventArgs referenceImpedanceSelectedEventArgs = new ReferenceImpedanceSelectedEventArgs();
						referenceImpedanceSelectedEventArgs.ImpedanceReadingCollection = this.impCollectionCommissioning;
						referenceImpedanceSelectedEventArgs.SelectedRefImpedanceValue = this.measuredAverageImpedanceComplexNumberControl.Value;
						referenceImpedanceSelectedEventArgs.SelectedRefImpedanceName = (ReferenceImpedance)this.refImpComboBox.SelectedValue;
						this.ReferenceImpedanceSelected(this, referenceImpedanceSelectedEventArgs);
					}
				}
				else
				{
					// OK raises the same event as the positive case, Help opens the related help
					// topic, and any other result selects nothing.
					HelpMessageBoxResult result  = HelpMessageBox.Show(Resources.CONFIRM_IMP_REAL_PART_NEGATIVE_MSG, Resources.GITMESSAGEBOX_CAPTION_TEXT, HelpMessageBoxButtons.OKCancel, HelpMessageBoxIcon.Information);
					if (result == HelpMessageBoxResult.OK)
					{
						if (this.ReferenceImpedanceSelected != null)
						{
							ReferenceImpedanceSelectedEventArgs referenceImpedanceSelectedEventArgs = new ReferenceImpedanceSelectedEventArgs();
							referenceImpedanceSelectedEventArgs.ImpedanceReadingCollection = this.impCollectionCommissioning;
							referenceImpedanceSelectedEventArgs.SelectedRefImpedanceValue = this.measuredAverageImpedanceComplexNumberControl.Value;
							referenceImpedanceSelectedEventArgs.SelectedRefImpedanceName = (ReferenceImpedance)this.refImpComboBox.SelectedValue;
							this.ReferenceImpedanceSelected(this, referenceImpedanceSelectedEventArgs);
						}

					}
					else if (result == HelpMessageBoxResult.Help)
					{
						// When no help file name is set, the Help button does nothing.
						string path = HelpFile.ChmHelpFileName;
						if (!String.IsNullOrEmpty(path))
						{
							Help.ShowHelp(this, path, "DRAVEVIO.PCM.TOOLS.ICT.COMMISSIONING.REFIMPEDANCEREALPARTNEAGATIVE.html");
						}
					}	
				}
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, DRAVEVIO.PCM.Utility.Logging.Category.Display);
				new PCMToolException(ex.ToString());
			}
		}

		/// <summary>
		/// Method to handle the begin and end measurement
		/// </summary>
		private void startStopCommissioningButton_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Method to handle when the new readings added to the readings collection
		/// </summary>
		private void impCollectionCommissioning_ReadingAdded(object sender, EventArgs e)
		{
			// Each added reading triggers one new GetReading call and legend check; errors are
			// logged so later readings still update.
			try
			{
				this.BindImpedanceToComplexNumberControl();
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, DRAVEVIO.PCM.Utility.Logging.Category.Display);
				new PCMToolException(ex.ToString());
			}
		}

		/// <summary>
		/// Method to handle to control the set impedance combo box when selected index changed
		/// </summary>
		private void refImpComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			//No implementation
		}
		
		/// <summary>
		/// Method to handle when the ViewMode changed in the view mode drop down
		/// </summary>
		private void viewModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// SelectedIndex is −1 when nothing is selected. Before the first run the provider
				// is null and the choice is only applied when UpdateUIOnReadSuccess calls this
				// handler.
				if (this.viewModeComboBox.SelectedIndex > -1)
				{
					if (this.commissioningChartDataProvider != null)
					{
						this.commissioningChartDataProvider.GraphViewMode = (ViewMode)this.viewModeComboBox.SelectedValue;
					}
				}
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, DRAVEVIO.PCM.Utility.Logging.Category.Display);
				new PCMToolException(ex.ToString());
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Subscribers to the two public events are removed only on explicit disposal and only
			// when the designer container exists.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
					if (CommissioningStatusChanged != null)   
					{   
						// GetInvocationList returns an array, so removing handlers while looping
						// over it does not disturb the loop.
						foreach (EventHandler<ProcessStatusEventArgs> handler in CommissioningStatusChanged.GetInvocationList())
						{   
							CommissioningStatusChanged -= handler;   
						}       
					}

					if (ReferenceImpedanceSelected != null)   
					{   
						foreach (EventHandler<ReferenceImpedanceSelectedEventArgs> handler in ReferenceImpedanceSelected.GetInvocationList())
						{   
							ReferenceImpedanceSelected -= handler;   
						}       
					}
				}
			}
			// Base disposal always runs, whether or not the event lists were cleared.
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Method Designed to hold the components
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindRefImpedanceControl));
			this.selectRefImpButton = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.viewModeComboBox = new System.Windows.Forms.ComboBox();
			this.refImpedanceToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.refImpComboBox = new System.Windows.Forms.ComboBox();
			this.measuredAverageImpedanceComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
			this.measuredImpedanceComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
			this.commissioningStatusLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.commissioningRotatingCircle = new DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle();
			this.commissioningChartLegendControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ChartLegendControl();
			this.commissioningChartControl = new DRAVEVIO.PCM.Tools.GIT.Controls.CommissioningChartControl();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// selectRefImpButton
			// 
			resources.ApplyResources(this.selectRefImpButton, "selectRefImpButton");
			this.selectRefImpButton.Name = "selectRefImpButton";
			this.refImpedanceToolTip.SetToolTip(this.selectRefImpButton, resources.GetString("selectRefImpButton.ToolTip"));
			this.selectRefImpButton.UseVisualStyleBackColor = true;
			this.selectRefImpButton.Click += new System.EventHandler(this.selectRefImpButton_Click);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// viewModeComboBox
			// 
			this.viewModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.viewModeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.viewModeComboBox, "viewModeComboBox");
			this.viewModeComboBox.Name = "viewModeComboBox";
			this.refImpedanceToolTip.SetToolTip(this.viewModeComboBox, resources.GetString("viewModeComboBox.ToolTip"));
			this.viewModeComboBox.SelectedIndexChanged += new System.EventHandler(this.viewModeComboBox_SelectedIndexChanged);
			// 
			// refImpComboBox
			// 
			this.refImpComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.refImpComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.refImpComboBox, "refImpComboBox");
			this.refImpComboBox.Name = "refImpComboBox";
			this.refImpedanceToolTip.SetToolTip(this.refImpComboBox, resources.GetString("refImpComboBox.ToolTip"));
			// 
			// measuredAverageImpedanceComplexNumberControl
			// 
			resources.ApplyResources(this.measuredAverageImpedanceComplexNumberControl, "measuredAverageImpedanceComplexNumberControl");
			this.measuredAverageImpedanceComplexNumberControl.Name = "measuredAverageImpedanceComplexNumberControl";
			this.measuredAverageImpedanceComplexNumberControl.ReadOnly = true;
			this.refImpedanceToolTip.SetToolTip(this.measuredAverageImpedanceComplexNumberControl, resources.GetString("measuredAverageImpedanceComplexNumberControl.ToolTip"));
			this.measuredAverageImpedanceComplexNumberControl.UnitValue = 1;
			this.measuredAverageImpedanceComplexNumberControl.Value = null;
			// 
			// measuredImpedanceComplexNumberControl
			// 
			resources.ApplyResources(this.measuredImpedanceComplexNumberControl, "measuredImpedanceComplexNumberControl");
			this.measuredImpedanceComplexNumberControl.Name = "measuredImpedanceComplexNumberControl";
			this.measuredImpedanceComplexNumberControl.ReadOnly = true;
			this.refImpedanceToolTip.SetToolTip(this.measuredImpedanceComplexNumberControl, resources.GetString("measuredImpedanceComplexNumberControl.ToolTip"));
			this.measuredImpedanceComplexNumberControl.UnitValue = 1;
			this.measuredImpedanceComplexNumberControl.Value = null;
			// 
			// commissioningStatusLabel
			// 
			resources.ApplyResources(this.commissioningStatusLabel, "commissioningStatusLabel");
			this.commissioningStatusLabel.Name = "commissioningStatusLabel";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.measuredAverageImpedanceComplexNumberControl);
			this.groupBox1.Controls.Add(this.refImpComboBox);
			this.groupBox1.Controls.Add(this.selectRefImpButton);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// commissioningRotatingCircle
			// 
			this.commissioningRotatingCircle.Active = false;
			resources.ApplyResources(this.commissioningRotatingCircle, "commissioningRotatingCircle");
			this.commissioningRotatingCircle.Color = System.Drawing.Color.Blue;
			this.commissioningRotatingCircle.InnerCircleRadius = 5;
			this.commissioningRotatingCircle.Name = "commissioningRotatingCircle";
			this.commissioningRotatingCircle.NumberSpoke = 12;
			this.commissioningRotatingCircle.OuterCircleRadius = 11;
			this.commissioningRotatingCircle.RotationSpeed = 100;
			this.commissioningRotatingCircle.SpokeThickness = 2;
			this.commissioningRotatingCircle.StylePreset = DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle.StylePresets.Office2007Blue;
			// 
			// commissioningChartLegendControl
			// 
			resources.ApplyResources(this.commissioningChartLegendControl, "commissioningChartLegendControl");
			this.commissioningChartLegendControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
			this.commissioningChartLegendControl.BorderColor = System.Drawing.Color.Black;
			this.commissioningChartLegendControl.LegendsList = null;
			this.commissioningChartLegendControl.Name = "commissioningChartLegendControl";
			// 
			// commissioningChartControl
			// 
			resources.ApplyResources(this.commissioningChartControl, "commissioningChartControl");
			this.commissioningChartControl.ImprovePerformance = false;
			this.commissioningChartControl.Name = "commissioningChartControl";
			// 
			// FindRefImpedanceControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.commissioningStatusLabel);
			this.Controls.Add(this.commissioningRotatingCircle);
			this.Controls.Add(this.commissioningChartLegendControl);
			this.Controls.Add(this.commissioningChartControl);
			this.Controls.Add(this.measuredImpedanceComplexNumberControl);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.viewModeComboBox);
			this.Name = "FindRefImpedanceControl";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion	Component Designer generated code
	}
}
