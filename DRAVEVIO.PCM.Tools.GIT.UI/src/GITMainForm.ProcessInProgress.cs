/*
 * Stops, or asks before leaving, long-running work on the main form: impedance measurements one to
 * three, commissioning, installing, and stator or rotor monitoring. mainTabControl_Selecting
 * prompts when a tab switch would leave a process running; on No it cancels the switch and brings
 * the tab that owns the process back into view. CheckForAnyProcessInProgress and the
 * function-selected handler stop running processes without asking. The read-success and
 * read-failure pair marshal onto the UI thread. They start monitoring, wait for IsIEDOnLine, stop
 * it again, and then restore the tripping button, start/stop buttons and cursor.
 */
namespace DRAVEVIO.PCM.Tools.GIT.UI
{
	using System;
	using System.Windows.Forms;
	using DRAVEVIO.PCM.Tools.GIT.Enumerations;
	using DRAVEVIO.PCM.Tools.GIT.Controls;
	using DRAVEVIO.PCM.Tools.GIT.Logic;
	using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
	using DRAVEVIO.PCM.Utility.Logging;
	using DRAVEVIO.PCM.Utility.Exceptions;

	/// <summary>
	/// This class provides meethods to handle user actions that are defined in the
	/// main form of GIT. This class also provides methods to give warning message while switching
	/// between groups oif tabs.
	/// </summary>
	public partial class GITMainForm : DRAVEVIO.PCM.WinFormsUI.Content, DRAVEVIO.PCM.PCMInterfaces.IPCMTool, IDisposable, DRAVEVIO.PCM.PCMInterfaces.IPCMUserManagementClient
	{
		/// <summary>
		/// Checks if any impedance measurement, commissioning or installing process is in progress.
		/// Each process found is stopped and the start/stop buttons are updated.
		/// </summary>
		private void CheckForAnyProcessInProgress()
		{
			// Each of the five checks stands alone, so every process found running is stopped in
			// this order, not only the first. The user is never asked here.
			if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
			{
				// OnStop runs before the button refresh, so the refresh sees the process as no
				// longer running, assuming OnStop updates the status it exposes.
				this.impedanceMeasurementerFirst.OnStop();
				// Stator refreshes the stator start/stop buttons, and any other selection, Rotor
				// or None included, uses the rotor variant. The same Stator/else choice follows
				// most stops in this file.
				if (functionSelection.SelectedFunction == FunctionBlock.Stator)
				{
					DisableEnableStartStopButtons();
				}
				else
				{
					DisableEnableStartStopRotorButtons();
				}
			}

			// The second measurement is checked even if the first was just stopped, because these
			// blocks are separate ifs, not else-ifs.
			if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
			{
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

			if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
			{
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

			// Commissioning and installing are read from form fields, commissioningStatus and
			// installingStatus, rather than from a status property on their controls as the
			// measurements are.
			if (this.commissioningStatus == ProcessStatus.Running)
			{
				this.commissioningFindReferenceImpedanceControl.OnStop();
				if (functionSelection.SelectedFunction == FunctionBlock.Stator)
				{
					DisableEnableStartStopButtons();
				}
				else
				{
					DisableEnableStartStopRotorButtons();
				}
			}

			if (this.installingStatus == ProcessStatus.Running)
			{
				this.installingControl.OnStop();
				if (functionSelection.SelectedFunction == FunctionBlock.Stator)
				{
					DisableEnableStartStopButtons();
				}
				else
				{
					DisableEnableStartStopRotorButtons();
				}
			}  
		}

		/// <summary>
		/// Method to validate when user change the tab
		/// </summary>
		/// <param name="sender">Represents the sender</param>
		/// <param name="e">Represents the event</param>
		private void mainTabControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// Only one running process is handled per tab change, checked in the fixed order
			// measurement 1, 2, 3, commissioning, installing, then monitoring. If the user
			// declines, the matching tab is selected instead and this event is cancelled, so the
			// clicked tab does not replace it.
			try
			{
				// Only four target pages are guarded: installing, monitoring, calibrating and
				// commissioning. Selecting any other page matches no branch, and the switch goes
				// ahead with no prompt.
				if (e.TabPage == installingTabPage)
				{
					// For the installing target, installing itself is not checked. The chain runs
					// measurement 1 to 3, then commissioning, then the monitoring of whichever
					// function is selected.
					if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
					{
						// Yes stops the measurement, refreshes the buttons and leaves e.Cancel
						// false, so the tab switch proceeds. Only the first running process in the
						// chain is ever offered.
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT1_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							// On No, the inner calibrating tab is also moved to the page of the
							// measurement that is running, so the user lands on it directly.
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement1TabPage;
						}
					}
					else if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT2_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement2TabPage;
						}
					}
					else if (this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT3_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement3TabPage;
						}
					}
					else if (this.commissioningStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.COMMISSIONING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							this.commissioningFindReferenceImpedanceControl.OnStop();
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
							// The commissioning process is stopped through the
							// find-reference-impedance control, so on No that inner page is the
							// one brought forward.
							mainTabControl.SelectedTab = this.commissioningTabPage;
							e.Cancel = true;
							this.commissioningTabControl.SelectedTab = this.findReferenceImpedanceTabPage;
						}
					}
					else if (functionSelection.SelectedFunction == FunctionBlock.Stator)
					{
						// Either plotting or logging running is enough to raise the prompt.
						if ((this.statorMonitoringControl.PlottingingStatus == ProcessStatus.Running) || (this.statorMonitoringControl.LoggingStatus == ProcessStatus.Running))
						{
							if (GITMessageBox.Show(Dyn_Resources.MONITORING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								// Plotting and logging are stopped separately, each only when its
								// chart data provider or data logger object is non-null. A null
								// one is skipped rather than stopped.
								if (this.statorMonitoringControl.MonitoringChartDataProvider != null)
								{
									statorMonitoringControl.OnStopPlotting();
								}

								if (this.statorMonitoringControl.MonitoringDataLogger != null)
								{
									statorMonitoringControl.OnStopLogging();

								}

								// The stator branch always refreshes with the stator variant, with
								// no Stator/else test, since this branch is only entered for
								// Stator.
								this.DisableEnableStartStopButtons();
							}
							else
							{
								// Unlike the calibrating and commissioning cases, no inner tab is
								// selected here, only the main monitoring tab.
								this.mainTabControl.SelectedTab = this.monitoringTabPage;
								e.Cancel = true;
							}
						}
					}
					else
					{
						// The rotor branch is also taken for FunctionBlock.None, because it is the
						// else of the Stator test.
						if ((this.rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running) || (this.rotorMonitoringControl.LoggingStatus == ProcessStatus.Running))
						{
							if (GITMessageBox.Show(Dyn_Resources.MONITORING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								if (this.rotorMonitoringControl.MonitoringChartDataProvider != null)
								{
									rotorMonitoringControl.OnStopPlotting();
								}

								if (this.rotorMonitoringControl.MonitoringDataLogger != null)
								{
									rotorMonitoringControl.OnStopLogging();

								}

								this.DisableEnableStartStopRotorButtons();
							}
							else
							{
								this.mainTabControl.SelectedTab = this.monitoringTabPage;
								e.Cancel = true;
							}
						}
					}
				}
				else if (e.TabPage == monitoringTabPage)
				{
					// For the monitoring target, the chain covers measurements, commissioning and
					// installing, but not monitoring itself. A running monitor is not prompted for
					// when returning to its own tab.
					if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT1_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement1TabPage;
						}
					}
					else if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT2_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement2TabPage;
						}
					}
					else if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT3_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement3TabPage;
						}
					}
					else if (this.commissioningStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.COMMISSIONING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							this.commissioningFindReferenceImpedanceControl.OnStop();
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
							mainTabControl.SelectedTab = this.commissioningTabPage;
							e.Cancel = true;
							this.commissioningTabControl.SelectedTab = this.findReferenceImpedanceTabPage;
						}
					}
					else if (this.installingStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.INSTALLING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							this.installingControl.OnStop();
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
							// For installing, only the main tab is set back; no inner tab control
							// is changed.
							this.mainTabControl.SelectedTab = this.installingTabPage;
							e.Cancel = true;
						}
					}
				}
				else if (e.TabPage == calibratingTabPage)
				{
					// For the calibrating target, the three measurement checks are skipped,
					// because their pages sit in calibratingTabControl inside this tab. It asks
					// about commissioning, then installing, then monitoring.
					if (this.commissioningStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.COMMISSIONING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							this.commissioningFindReferenceImpedanceControl.OnStop();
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
							mainTabControl.SelectedTab = this.commissioningTabPage;
							e.Cancel = true;
							this.commissioningTabControl.SelectedTab = this.findReferenceImpedanceTabPage;
						}
					}
					else if (this.installingStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.INSTALLING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							this.installingControl.OnStop();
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
							this.mainTabControl.SelectedTab = this.installingTabPage;
							e.Cancel = true;
						}
					}
					else if (functionSelection.SelectedFunction == FunctionBlock.Stator)
					{
						if ((this.statorMonitoringControl.PlottingingStatus == ProcessStatus.Running) || (this.statorMonitoringControl.LoggingStatus == ProcessStatus.Running))
						{
							if (GITMessageBox.Show(Dyn_Resources.MONITORING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								if (this.statorMonitoringControl.MonitoringChartDataProvider != null)
								{
									statorMonitoringControl.OnStopPlotting();
								}

								if (this.statorMonitoringControl.MonitoringDataLogger != null)
								{
									statorMonitoringControl.OnStopLogging();

								}
								this.DisableEnableStartStopButtons();
							}
							else
							{
								// After e.Cancel is set, execution still continues to the
								// trip-logic check below.
								this.mainTabControl.SelectedTab = this.monitoringTabPage;
								e.Cancel = true;
							}						
						}
					}
					else
					{
						if ((this.rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running) || (this.rotorMonitoringControl.LoggingStatus == ProcessStatus.Running))
						{
							if (GITMessageBox.Show(Dyn_Resources.MONITORING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								if (this.rotorMonitoringControl.MonitoringChartDataProvider != null)
								{
									rotorMonitoringControl.OnStopPlotting();
								}

								if (this.rotorMonitoringControl.MonitoringDataLogger != null)
								{
									rotorMonitoringControl.OnStopLogging();
								}

								this.DisableEnableStartStopRotorButtons();
							}
							else
							{
								this.mainTabControl.SelectedTab = this.monitoringTabPage;
								e.Cancel = true;
							}						
						}
					}

					// The trip-logic check runs after the process prompts, whether or not the
					// switch was cancelled above. The selected function's TripLogicBlockStatus is
					// read inside a BeginSession/EndSession pair, and an OK warning is shown when
					// it is Enabled. With no function selected, no session is opened.
					if(functionSelection.SelectedFunction != FunctionBlock.None)
					{
						this.parameterFacade.BeginSession(functionSelection.SelectedFunction);
						if(parameterFacade.TripLogicBlockStatus == TripLogicStatus.Enabled && functionSelection.SelectedFunction != FunctionBlock.None)
						{
							GITMessageBox.Show(Dyn_Resources.FUNC_TRIP_ENABLED_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						// EndSession is called with the same function value as BeginSession. It is
						// skipped if the message box or the status read throws, because control
						// then jumps to the catch.
						this.parameterFacade.EndSession(functionSelection.SelectedFunction);
					}
				}
				else if (e.TabPage == commissioningTabPage)
				{
					// For the commissioning target, the chain covers measurements, installing and
					// monitoring but not commissioning itself. It then repeats the same trip-logic
					// warning as the calibrating branch.
					if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT1_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement1TabPage;
						}
					}
					else if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT2_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement2TabPage;
						}
					}
					else if (this.impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.CALIBRATION_MEASUREMENT3_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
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
							this.mainTabControl.SelectedTab = this.calibratingTabPage;
							e.Cancel = true;
							this.calibratingTabControl.SelectedTab = this.impedanceMeasurement3TabPage;
						}
					}
					else if (this.installingStatus == ProcessStatus.Running)
					{
						if (GITMessageBox.Show(Dyn_Resources.INSTALLING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							this.installingControl.OnStop();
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
							this.mainTabControl.SelectedTab = this.installingTabPage;
							e.Cancel = true;
						}
					}
					else if (functionSelection.SelectedFunction == FunctionBlock.Stator)
					{	
						if ((this.statorMonitoringControl.PlottingingStatus == ProcessStatus.Running) || (this.statorMonitoringControl.LoggingStatus == ProcessStatus.Running))
						{
							if (GITMessageBox.Show(Dyn_Resources.MONITORING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								if (this.statorMonitoringControl.MonitoringChartDataProvider != null)
								{
									statorMonitoringControl.OnStopPlotting();
								}

								if (this.statorMonitoringControl.MonitoringDataLogger != null)
								{
									statorMonitoringControl.OnStopLogging();
								}
								this.DisableEnableStartStopButtons();
							}
							else
							{
								this.mainTabControl.SelectedTab = this.monitoringTabPage;
								e.Cancel = true;
							}					
						}	
					}
					else
					{
						if ((this.rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running) || (this.rotorMonitoringControl.LoggingStatus == ProcessStatus.Running))
						{
							if (GITMessageBox.Show(Dyn_Resources.MONITORING_STATUS_MESSAGE, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								if (this.rotorMonitoringControl.MonitoringChartDataProvider != null)
								{
									rotorMonitoringControl.OnStopPlotting();
								}

								if (this.rotorMonitoringControl.MonitoringDataLogger != null)
								{
									rotorMonitoringControl.OnStopLogging();
								}

								this.DisableEnableStartStopRotorButtons();
							}
							else
							{
								this.mainTabControl.SelectedTab = this.monitoringTabPage;
								e.Cancel = true;
							}					
						}	
					}

					// The trip-logic block is identical to the calibrating one, so a change to
					// that warning has to be made in both places.
					if(functionSelection.SelectedFunction != FunctionBlock.None)
					{
						this.parameterFacade.BeginSession(functionSelection.SelectedFunction);
						if(parameterFacade.TripLogicBlockStatus == TripLogicStatus.Enabled && functionSelection.SelectedFunction != FunctionBlock.None)
						{
							GITMessageBox.Show(Dyn_Resources.FUNC_TRIP_ENABLED_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						this.parameterFacade.EndSession(functionSelection.SelectedFunction);
					}
				}
			}
			catch(Exception exception)
			{
				// Any exception from a prompt, stop or session call ends the handler at that
				// point. Two PCMToolException objects are created, the message under INFO and the
				// full ToString text under EXCEPTION. Nothing is rethrown, and e.Cancel keeps
				// whatever value it had when the exception occurred.
				new PCMToolException(exception.Message,Category.INFO);
				new PCMToolException(exception.ToString(),Category.EXCEPTION); 
			}
		}

		/// <summary>
		/// Update the UI on Read success
		/// </summary>
		private void StartMonitoringOnReadSuccess()
		{			
			// The caller may run on a worker thread. Control.Invoke runs the update on the UI
			// thread and blocks the caller until it returns, including the monitoring wait in
			// UpdateUIOnReadSuccess.
			if (InvokeRequired)
			{
				this.Invoke(new SelectFunctionControlUIUpdateCallBack(UpdateUIOnReadSuccess));
			}
			else
			{
				this.UpdateUIOnReadSuccess();
			}
		}

		/// <summary>
		/// Update the UI on Read success
		/// </summary>
		private void UpdateUIOnReadSuccess()
		{
			// This session is opened to read the IsStatorMonitoring and IsRotorMonitoring flags,
			// and the last EndSession in the method pairs with it.
			this.monitoringFacade.BeginSession(functionSelection.SelectedFunction);

			// Monitoring is started only for Stator or Rotor when that block is not already
			// monitoring. With None, or with monitoring already active, only the cursor is reset.
			if ((functionSelection.SelectedFunction == FunctionBlock.Stator && !monitoringFacade.IsStatorMonitoring) ||
				(functionSelection.SelectedFunction == FunctionBlock.Rotor && !monitoringFacade.IsRotorMonitoring))
			{
				this.monitoringFacade.BeginSession(functionSelection.SelectedFunction);

				// Monitoring runs only for the duration of the wait loop below and is stopped on
				// either outcome, online or timed out.
				this.monitoringFacade.StartMonitoring();

				// waitCounter counts timed waits, and waitFlag stays true until one of the two
				// terminal branches clears it.
				int waitCounter = 0;
				bool waitFlag = true;
				// Monitor.Wait requires holding the lock on the same object. Each wait releases
				// it, so another thread that locks this form can Pulse to end a wait before its
				// timeout.
				lock(this)
				{	
					while (waitFlag)
					{
						// Each pass waits up to 3000 ms. The boolean result is ignored, and
						// IsIEDOnLine is checked either way. This runs on the UI thread, which is
						// held during each wait.
						System.Threading.Monitor.Wait(this, 3000);
						++waitCounter;

						// If the device is online, monitoring is stopped in its own session, the
						// loop ends, and the tripping button and start/stop buttons are
						// re-enabled. The stator-variant refresh is used here for Stator and Rotor
						// alike.
						if (this.monitoringFacade.IsIEDOnLine == true)
						{
							this.monitoringFacade.BeginSession(functionSelection.SelectedFunction);

							this.monitoringFacade.StopMonitoring();

							this.monitoringFacade.EndSession(functionSelection.SelectedFunction);
							
							waitFlag = false;

							functionTrippingToolStripButton.Enabled = true;

							this.DisableEnableStartStopButtons();
						}
						else if (waitCounter == 1)
						{
							// On the first pass with the device still offline, the loop waits once
							// more, and continue skips the cursor reset. For example, offline on
							// both passes gives counter 1 then 2, so the loop gives up after about
							// 6 s.
							continue;
						}
						else
						{
							// On the second pass with the device still offline, monitoring is
							// stopped only if IsMonitoring reports it running. The buttons are
							// then restored the same way as in the online case.
							this.monitoringFacade.BeginSession(functionSelection.SelectedFunction);

							if (this.monitoringFacade.IsMonitoring)
							{
								this.monitoringFacade.StopMonitoring();
							}

							this.monitoringFacade.EndSession(functionSelection.SelectedFunction);

							waitFlag = false;

							functionTrippingToolStripButton.Enabled = true;

							DisableEnableStartStopButtons();
						}

						// This line runs on every pass except the first offline one. Both branches
						// that reach it also clear waitFlag, so the cursor is reset exactly once.
						this.MakeDefaultCursor();
					}
				}

				// This EndSession closes the session opened before StartMonitoring. The one at the
				// end of the method closes the first BeginSession and runs on both paths.
				this.monitoringFacade.EndSession(functionSelection.SelectedFunction);
			}
			else
			{
				// When monitoring is already active or no Stator/Rotor block is selected, the
				// buttons are left as they are and only the cursor is restored.
				this.MakeDefaultCursor();
			}

			this.monitoringFacade.EndSession(functionSelection.SelectedFunction);
		}

		/// <summary>
		/// Update the Ui on Read NOT Success
		/// </summary>
		private void StopMonitoringOnReadNotSuccess()
		{			
			// This follows the same marshalling rule as StartMonitoringOnReadSuccess, so the
			// update always runs on the UI thread and the caller waits for it.
			if (InvokeRequired)
			{
				this.Invoke(new SelectFunctionControlUIUpdateCallBack(UpdateUIOnReadNotSuccess));
			}
			else
			{
				this.UpdateUIOnReadNotSuccess();
			}
		}

		/// <summary>
		/// Update the Ui on Read NOT Success
		/// </summary>
		private void UpdateUIOnReadNotSuccess()
		{
			// After a failed read, no monitoring is attempted. The tripping button and the
			// stator-variant start/stop buttons are re-enabled, then the cursor is reset.
			functionTrippingToolStripButton.Enabled = true;
			this.DisableEnableStartStopButtons();

			this.MakeDefaultCursor();
		}

		/// <summary>
		/// Handle the event when another function is selected during process is in progress
		/// </summary>
		/// <param name="sender">Represents the sender</param>
		/// <param name="e">Represents the event</param>
		private void selectFunctionControl_FunctionSelectedWhileProcessInProgress(object sender, EventArgs e)
		{
			// Triggered when another function is picked while work is running. Every running
			// measurement, commissioning and installing process is stopped without a prompt, with
			// measurement 2 checked before measurement 1. No button refresh follows, and
			// monitoring is not touched.
			try
			{
				if (this.impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
				{
					this.impedanceMeasurementerSecond.OnStop();				
				}

				if (this.impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
				{
					this.impedanceMeasurementerFirst.OnStop();				
				}

				if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
				{
					this.impedanceMeasurementerThird.OnStop();
				}

				if (this.commissioningStatus == ProcessStatus.Running)
				{
					this.commissioningFindReferenceImpedanceControl.OnStop();				
				}

				if (this.installingStatus == ProcessStatus.Running)
				{
					this.installingControl.OnStop();				
				}
			}
			catch(Exception exception)
			{
				// This uses the same logging as the tab handler, and nothing is rethrown. An
				// exception from one OnStop skips the remaining stops in the sequence.
				new PCMToolException(exception.Message,Category.INFO);
				new PCMToolException(exception.ToString(),Category.EXCEPTION); 
			}
		}
	}
}
