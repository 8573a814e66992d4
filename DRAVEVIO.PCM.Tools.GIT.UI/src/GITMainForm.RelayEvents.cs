/*
 * Reacts to relay (IED) status events, parameter and commissioning events and user actions for the
 * GIT tool, and turns the trip logic block on or off. Handlers that can run off the UI thread
 * check InvokeRequired and send each UI step to the form's thread through Invoke with the delegate
 * types. Otherwise they call the same methods directly. The parameter and monitoring facades are
 * opened with BeginSession and closed with EndSession for the selected function around each piece
 * of relay work. The installing, calibration and commissioning status fields are read and reset by
 * StopMonitoringOnExit. Handlers catch every exception and record it as two PCMToolException
 * objects instead of rethrowing.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.WinFormsUI;

using Logging = DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
	/// <summary>
	/// GITMainForm
	/// </summary>
	public partial class GITMainForm : Content, IPCMTool, IPCMUserManagementClient
	{
		#region Events

		/// <summary>
		/// Stores the status reported by the save page in commissioningStatus.
		/// commissioningTabControl_Selecting and StopMonitoringOnExit read that field to tell
		/// whether the reference impedance search is running.
		/// </summary>
		private void commissioningSaveRefImpControl_CommissioningStatusChanged(
								object sender, ProcessStatusEventArgs e)
		{
			try
			{
				commissioningStatus = e.Status;
				// The save page is told it was submitted, so it refuses a second submit.
				commissioningSaveRefImpControl.SetProcessStatus(e.Status);
			}
			catch (Exception ex)
			{
				// Nothing is rethrown, so the event source keeps running. The message is recorded
				// at Warning and the full ToString text at Debug, the same pattern every handler
				// here uses.
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

		/// <summary>
		/// Only a switch to enableTripLogicTabPage while commissioning is Running is intercepted.
		/// Yes stops the search and disables the start/stop buttons of the selected function's
		/// side. No puts the reference impedance page back and cancels the switch.
		/// </summary>
		private void commissioningTabControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			try
			{
				if (e.TabPage == this.enableTripLogicTabPage && 
                    commissioningStatus == ProcessStatus.Running)
				{
					if (GITMessageBox.Show(Dyn_Resources.COMMISSIONING_STATUS_MESSAGE,
                        Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, 
                        MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.Yes)
					{
						commissioningFindReferenceImpedanceControl.OnStop();
						// Any function other than Stator, including None, takes the rotor branch.
						if (this.functionSelection.SelectedFunction == FunctionBlock.Stator)
						{
							DisableStartStopStatorButtons();
						}
						else
						{
							DisableStartStopRotorButtons();
						}
					}
					else
					{
						// Cancel alone keeps the current tab; the explicit reselect also forces
						// the find-reference page to be the visible one.
						this.commissioningTabControl.SelectedTab = findReferenceImpedanceTabPage;
						e.Cancel = true;
					}
				}
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}
		/// <summary>
		/// With zero functions the tool is closed and an alert is written. With exactly one
		/// function nothing is checked. With two or more functions and the IED online, the
		/// configuration is compared. For example, Count 2 while offline skips the comparison.
		/// </summary>
		private void ValidateConfiguration()
		{
			if (this.functions.Count < 1)
			{
				if (this.selectedNso.Kernel.Navigator.ActiveTool != null)
				{
					// The tool is closed only when the navigator has an active tool, and this
					// happens before the message box is shown.
					this.selectedNso.Kernel.CloseTool(this);
				}
				System.Windows.Forms.MessageBox.Show(Dyn_Resources.CONFIGURATION_NOT_FOUND_MSG
					,Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                    MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				PCMToolMessage.Write(Dyn_Resources.CONFIGURATION_NOT_FOUND_MSG,
                    Category.Alert);
				return;
			}

			try
			{
				IEDConnectionManager iedConnectionMgr = IEDConnectionManager
					.GetIEDConnectionManager(this.selectedNso);
				if (this.functions.Count > 1 && iedConnectionMgr.IsIEDOnline)
				{
					this.configFacade.HasConfigurationChanged();
				}
			}
			catch (Exception ex)
			{
				// Any failure while getting the connection manager or comparing the configuration
				// is shown to the user and closes the tool.
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.Message + ex.StackTrace, Category.Debug);
				GITMessageBox.Show(ex.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.selectedNso.Kernel.CloseTool(this);
			}
        }

		/// <summary>
		/// The Online status needs no action here. On Offline, the progress boxes of calibration,
		/// installing and commissioning are closed, the communication error is shown, any progress
		/// form is closed, running processes are stopped and both button sets are reset.
		/// </summary>
		private void monitoringFacade_IEDStatusChanged(object sender, IEDStatusEventArgs e)
		{
			try
			{
				switch (e.IEDStatus)
				{
					case IEDStatus.Online:
						break;
					case IEDStatus.Offline:
						// Invoke blocks this thread until each delegate finishes on the UI thread.
						// The modal message from ShowMessage therefore holds back the remaining
						// steps until the user dismisses it.
						if (InvokeRequired)
						{
							this.Invoke(new MessageBoxDelegate(CloseProgressMsgBoxCalibration));
							this.Invoke(new MessageBoxDelegate(installingControl.CloseProgressMsgBox));
							this.Invoke(new MessageBoxDelegate(commissioningFindReferenceImpedanceControl.CloseProgressMsgBox));
							this.Invoke(new MessageBoxDelegate(ShowMessage));
							// prgDialogBox can be null when no progress form is open, so it is
							// checked before a delegate is built on it.
							if (prgDialogBox != null)
							{
								this.Invoke(new MessageBoxDelegate(prgDialogBox.CloseProgressForm));
							}
							this.Invoke(new StopMonitoringUICallBack(StopMonitoringOnExit));
							this.Invoke(new DisableStartStopButtonsCallBack(DisableEnableStartStopButtons));
							this.Invoke(new DisableStartStopButtonsCallBack(DisableEnableStartStopRotorButtons));
						}
						else
						{
							commissioningFindReferenceImpedanceControl.CloseProgressMsgBox();
							installingControl.CloseProgressMsgBox();
							CloseProgressMsgBoxCalibration();
							ShowMessage();
							StopMonitoringOnExit();
							DisableEnableStartStopButtons();
							DisableEnableStartStopRotorButtons();
							if (prgDialogBox != null)
							{
								prgDialogBox.CloseProgressForm();
							}
						}
						PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_MSG_TEXT, Category.Information);
						PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_UNABLE_MONITOR_SIGNALS_MSG, Category.Debug);
						// The flag is cleared on every offline event, after the output messages
						// are written.
						blnCalibMinAmpDetectionWarned = false;
						break;
				}
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

		/// <summary>
		/// Closes the progress boxes of all three impedance measurement controls, so the offline
		/// handlers can send them as one delegate.
		/// </summary>
		private void CloseProgressMsgBoxCalibration()
		{
			impedanceMeasurementerFirst.CloseProgressMsgBox();
			impedanceMeasurementerSecond.CloseProgressMsgBox();
			impedanceMeasurementerThird.CloseProgressMsgBox();
		}

		/// <summary>
		/// Shows the relay communication error as a modal box; the offline handlers call it after
		/// closing the progress boxes.
		/// </summary>
		private void ShowMessage()
		{
			GITMessageBox.Show(Dyn_Resources.IED_COMM_EORROR,Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Online re-enables the form's controls. Offline closes the same progress boxes as the
		/// monitoring handler and stops running processes, but does not reset the start/stop
		/// buttons.
		/// </summary>
		private void parameterFacade_IEDStatusChanged(object sender, IEDStatusEventArgs e)
		{
			try
			{
				switch (e.IEDStatus)
				{
					case IEDStatus.Online:	
						// Controls holds only the direct children. Nested controls follow their
						// parent, because WinForms reports a child as disabled while its parent is
						// disabled.
						foreach(Control cntrl in Controls)
						{
							cntrl.Enabled = true;
						}
						break;
					case IEDStatus.Offline:
						if (InvokeRequired)
						{
							this.Invoke(new MessageBoxDelegate(CloseProgressMsgBoxCalibration));
							this.Invoke(new MessageBoxDelegate(installingControl.CloseProgressMsgBox));
							this.Invoke(new MessageBoxDelegate(commissioningFindReferenceImpedanceControl.CloseProgressMsgBox));
							this.Invoke(new MessageBoxDelegate(ShowMessage));
							if (prgDialogBox != null)
							{
								this.Invoke(new MessageBoxDelegate(prgDialogBox.CloseProgressForm));
							}
						}
						else
						{
							installingControl.CloseProgressMsgBox();
							commissioningFindReferenceImpedanceControl.CloseProgressMsgBox();
							CloseProgressMsgBoxCalibration();
							ShowMessage();
							if (prgDialogBox != null)
							{
								prgDialogBox.CloseProgressForm();
							}
						}
						PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_MSG_TEXT, Category.Information);
						PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_UNABLE_READ_PARAMATERS_MSG, Category.Debug);
						// Monitoring is stopped only after the offline messages have been written.
						if (InvokeRequired)
						{
							this.Invoke(new StopMonitoringUICallBack(StopMonitoringOnExit));
						}
						else
						{
							StopMonitoringOnExit();
						}

						break;
				}
			}
			catch(Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

		/// <summary>
		/// The handler detaches itself first, so further clicks do nothing while a change is in
		/// progress. Each early return and each catch attaches it again. On success it stays
		/// detached until parameterFacade_writeCompleted attaches it after the relay confirms the
		/// write.
		/// </summary>
		private void functionTrippingToolStripButton_Click(object sender, System.EventArgs e)
		{
			try
			{
                this.functionTrippingToolStripButton.Click 
                    -= new EventHandler(functionTrippingToolStripButton_Click);

				// With no function selected the user is told to pick one, the handler is attached
				// again and the button is unchecked.
				if (selectFunctionToolStripComboBox.ComboBox.SelectedItem != null)
				{
					this.Cursor = Cursors.WaitCursor;
					try
					{
						parameterFacade.BeginSession(functionSelection.SelectedFunction);
						monitoringFacade.BeginSession(functionSelection.SelectedFunction);
						// The question is chosen from the status read from the relay: Enabled asks
						// to disable, anything else asks to enable. The value written later comes
						// from the button text.
						if (parameterFacade.TripLogicBlockStatus == TripLogicStatus.Enabled)
						{
							if (GITMessageBox.Show(Dyn_Resources.DISABLE_FUNC_TRIPPING_QUES,
                                Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, 
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.No)
							{
								parameterFacade.EndSession(functionSelection.SelectedFunction);
								monitoringFacade.EndSession(functionSelection.SelectedFunction);
								this.functionTrippingToolStripButton.Click
                                    += new EventHandler(functionTrippingToolStripButton_Click);
								return;
							}
						}
						else
						{
							if (GITMessageBox.Show(Dyn_Resources.ENABLE_FUNC_TRIPPING_QUES,
                                Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.No)
							{
								parameterFacade.EndSession(functionSelection.SelectedFunction);
								monitoringFacade.EndSession(functionSelection.SelectedFunction);
								this.functionTrippingToolStripButton.Click
                                    += new EventHandler(functionTrippingToolStripButton_Click);
								return;
							}
						}
						// The parameter session closes here. The monitoring session stays open
						// until each later exit point closes it.
						parameterFacade.EndSession(functionSelection.SelectedFunction);
                        IEDConnectionManager iedConnectionMgr = IEDConnectionManager
                            .GetIEDConnectionManager(this.selectedNso);
                        if (!iedConnectionMgr.IsIEDOnline)
						{
							GITMessageBox.Show(Dyn_Resources.WRITE_INTO_IED_FAILED_MSG,
                                Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
							monitoringFacade.EndSession(functionSelection.SelectedFunction);
							this.functionTrippingToolStripButton.Click
                                += new EventHandler(functionTrippingToolStripButton_Click);
							return;
						}
						// When the configuration has changed, the handler returns without writing
						// and without its own message. It restores the cursors of both the form
						// and its parent.
						if (iedConnectionMgr.IsIEDOnline && this.configFacade.HasConfigurationChanged())
						{
							monitoringFacade.EndSession(functionSelection.SelectedFunction);
							this.Cursor = Cursors.Default;
							if (this.Parent != null)
							{
								this.Parent.Cursor = Cursors.Default;
							}
							this.functionTrippingToolStripButton.Click
                                += new EventHandler(functionTrippingToolStripButton_Click);
							return;
						}

						// Without write permission the user is told, and the installing
						// measurement-stopped handler runs with null event data before monitoring
						// is closed.
						if (!UserManager.UmsAllowWriteToIED)
						{	
							GITMessageBox.Show(Dyn_Resources.READ_PRIVILEGES_NOT_FOUND,
                                Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
							installingControl_MeasurementStopped(this, null);
							monitoringFacade.EndSession(functionSelection.SelectedFunction);
							this.Cursor = Cursors.Default;
							if (this.Parent != null)
							{
								this.Parent.Cursor = Cursors.Default;
							}
							this.functionTrippingToolStripButton.Click 
                                += new EventHandler(functionTrippingToolStripButton_Click);
							return;
						}

						// The parameter session is reopened for the write. ReadCompleted is
						// attached before the status is set, so the completion callback can attach
						// the click handler again and refresh the UI.
						parameterFacade.BeginSession(functionSelection.SelectedFunction);
						parameterFacade.ReadCompleted 
							+= new ParameterFacadeReadCompleted(parameterFacade_writeCompleted);
						// The time check is suspended only around the status write. Both catch
						// blocks also set it back to false.
						monitoringFacade.IgnoreTimeCheck = true;
						// The button text is compared with enableText to choose the new status: if
						// the text equals enableText (the button offers enabling), Enable is
						// written, otherwise Disable.
						if (this.functionTrippingToolStripButton.Text.Equals(enableText))
						{
							parameterFacade.TripLogicBlockStatus = TripLogicStatus.Enabled;
						}
						else
						{
							parameterFacade.TripLogicBlockStatus = TripLogicStatus.Disabled;
						}
						monitoringFacade.IgnoreTimeCheck = false;
						monitoringFacade.EndSession(functionSelection.SelectedFunction);
						parameterFacade.EndSession(functionSelection.SelectedFunction);
					}
					catch (IEDOffLineException)
					{
						// An offline relay during the write is reported as a communication error.
						// The ReadCompleted subscription is removed so that no callback stays
						// attached. A new delegate instance removes the old one because delegates
						// compare by target and method.
						PCMToolMessage.Write(Dyn_Resources.IED_OFFLINE_UNABLE_WRITE_PARAMATERS_MSG,
                            Category.Warning);
						GITMessageBox.Show(Dyn_Resources.IED_COMM_EORROR,
                            Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						parameterFacade.ReadCompleted 
							-= new ParameterFacadeReadCompleted(parameterFacade_writeCompleted);
						parameterFacade.EndSession(functionSelection.SelectedFunction);
						monitoringFacade.IgnoreTimeCheck = false;
						monitoringFacade.EndSession(functionSelection.SelectedFunction);
						this.functionTrippingToolStripButton.Click 
                            += new EventHandler(functionTrippingToolStripButton_Click);
					}
					catch (Exception innerEx)
					{
						new PCMToolException(innerEx.Message, Category.Warning);
						new PCMToolException(innerEx.ToString(), Category.Debug);
						GITMessageBox.Show(innerEx.Message,Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
						parameterFacade.ReadCompleted 
							-= new ParameterFacadeReadCompleted(parameterFacade_writeCompleted);
						parameterFacade.EndSession(functionSelection.SelectedFunction);
						monitoringFacade.IgnoreTimeCheck = false;
						monitoringFacade.EndSession(functionSelection.SelectedFunction);
						this.functionTrippingToolStripButton.Click 
                            += new EventHandler(functionTrippingToolStripButton_Click);
					}
					finally
					{
						// Only the form cursor is reset here. The parent cursor is reset only on
						// the two early-return paths that do it themselves.
						this.Cursor = Cursors.Default;
					}
				}
				else
				{
					GITMessageBox.Show(Dyn_Resources.ENABLE_DISABLE_TRIPLOGIC_FNBLOCK_MSG, 
                        Dyn_Resources.GIT_TOOL_CAPTION,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
					this.functionTrippingToolStripButton.Click
                        += new EventHandler(functionTrippingToolStripButton_Click);
					functionTrippingToolStripButton.Checked = false;
				}
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

		/// <summary>
		/// Runs once per write. It attaches the click handler again and detaches itself, so the
		/// next write subscribes anew. The UI refresh always goes through Invoke, which also runs
		/// directly when the callback already comes on the UI thread.
		/// </summary>
		private void parameterFacade_writeCompleted(bool res)
		{
            try
            {
				functionTrippingToolStripButton.Click 
					+= new EventHandler(functionTrippingToolStripButton_Click);
				parameterFacade.ReadCompleted 
					-= new ParameterFacadeReadCompleted(parameterFacade_writeCompleted);
				this.Invoke(new IntializeUICallBack(UpdateTripStatusUI));
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

		/// <summary>
		/// Clicking the option that is already checked does nothing. Otherwise the button's click
		/// is raised, which does nothing while a write is pending because the button's handler is
		/// detached.
		/// </summary>
		private void disableToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (disableToolStripMenuItem.Checked)
				{	
					return;
				}
				functionTrippingToolStripButton.PerformClick();
			}
			catch(Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

		/// <summary>
		/// Mirrors the disable item: an already checked Enable is ignored; otherwise the toggle
		/// button's click runs.
		/// </summary>
		private void enableToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (enableToolStripMenuItem.Checked)
				{	
					return;
				}
				functionTrippingToolStripButton.PerformClick();
			}
			catch(Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}
		
		/// <summary>
		/// When the relay reports inconsistent parameters, the message is written, running
		/// monitoring is stopped (except for None) and the UI is reset. Trip data is rebound
		/// only when values have been read, that is when the timestamp is not DateTime.MinValue.
		/// </summary>
		private void parameterFacade_ParameterSettingsChanged(object sender, EventArgs e)
		{
			try
			{
				// The parameter session stays open for the whole handler, including the
				// consistency check and BindTripData.
				parameterFacade.BeginSession(functionSelection.SelectedFunction);
				if (!parameterFacade.AreParametersConsistent(e))
				{
					if (this.InvokeRequired)
					{
						this.Invoke(new DisplayMessageInWindow(DisplayMessageInOutputwindow)
							, new object[] { Dyn_Resources.PARAMETERS_INCONSISTENT_MSG });
					}
					else
					{
						DisplayMessageInOutputwindow(Dyn_Resources.PARAMETERS_INCONSISTENT_MSG);
					}

					monitoringFacade.BeginSession(functionSelection.SelectedFunction);
					// None is excluded, as no function's monitoring runs for it when the parameters
					// become inconsistent.
					if (functionSelection.SelectedFunction != FunctionBlock.None
                        && monitoringFacade.IsMonitoring)
					{
						if (InvokeRequired)
						{
							this.Invoke(new StopMonitoringUICallBack(StopMonitoringOnExit));
						}
						else
						{
							StopMonitoringOnExit();
						}				
					}
					monitoringFacade.EndSession(functionSelection.SelectedFunction);
					if (this.InvokeRequired)
					{
						this.Invoke(new IntializeUICallBack(this.IntializeUIOnInconsisteantAndIEDOffline));
					}
					else
					{
						IntializeUIOnInconsisteantAndIEDOffline();				
					}
				}
				// The timestamp test runs whether or not the parameters were consistent, so
				// consistent changes also rebind the trip data.
				if (parameterFacade.ValuesTimeStamp != DateTime.MinValue)
				{
					BindTripData();
				}
				parameterFacade.EndSession(functionSelection.SelectedFunction);
			}
			catch(Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

		/// <summary>
		/// Follows the same steps as the settings-changed handler without a consistency check. A
		/// reset to defaults always shows the inconsistency message, stops monitoring for a
		/// selected function and resets the UI.
		/// </summary>
		private void parameterFacade_ParameterResetToDefault()
		{
			try
			{
				parameterFacade.BeginSession(functionSelection.SelectedFunction);
				if (this.InvokeRequired)
				{
					this.Invoke(new DisplayMessageInWindow(DisplayMessageInOutputwindow)
						, new object[] { Dyn_Resources.PARAMETERS_INCONSISTENT_MSG });
				}
				else
				{
					DisplayMessageInOutputwindow(Dyn_Resources.PARAMETERS_INCONSISTENT_MSG);
				}

				monitoringFacade.BeginSession(functionSelection.SelectedFunction);
				if (functionSelection.SelectedFunction != FunctionBlock.None
                    && monitoringFacade.IsMonitoring)
				{
					if (InvokeRequired)
					{
						this.Invoke(new StopMonitoringUICallBack(StopMonitoringOnExit));
					}
					else
					{
						StopMonitoringOnExit();
					}				
				}
				monitoringFacade.EndSession(functionSelection.SelectedFunction);
				if (this.InvokeRequired)
				{
					this.Invoke(new IntializeUICallBack(this.IntializeUIOnInconsisteantAndIEDOffline));
				}
				else
				{
					IntializeUIOnInconsisteantAndIEDOffline();				
				}
				if (parameterFacade.ValuesTimeStamp != DateTime.MinValue)
				{
					BindTripData();
				}
				parameterFacade.EndSession(functionSelection.SelectedFunction);
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, Category.Warning);
				new PCMToolException(ex.ToString(), Category.Debug);
			}
		}

        /// <summary>
        /// Shows the given text as an information box with the tool's standard caption.
        /// </summary>
        private void DisplayMessage(string msg)
        {
            GITMessageBox.Show(msg, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, 
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

		/// <summary>
		/// Resets every sub-control's UI. The stator and rotor monitoring controls are skipped
		/// while their plotting is Running, so a live chart is not reset.
		/// </summary>
		private void IntializeUIOnInconsisteantAndIEDOffline()
		{
			selectFunctionControl.InitializeUI(); 
			installingControl.IntializeUIOnParametsInconsistentorIEDOffline();
			impedanceMeasurementerFirst.IntializeUIOnInConsistentOrIEDOffLine();
			impedanceMeasurementerSecond.IntializeUIOnInConsistentOrIEDOffLine();
			impedanceMeasurementerThird.IntializeUIOnInConsistentOrIEDOffLine();
			saveCalibrationFactorsControl.IntializeUIonConfigurationInconsistentOrIEDOffLine();
			commissioningFindReferenceImpedanceControl.IntializeUIOnInConsistentOrIEDOffLine();
			if (statorMonitoringControl.PlottingingStatus != ProcessStatus.Running)
			{
				statorMonitoringControl.IntializeUIOnConfigurationInconsistentOrIEDOffLine();
			}
			if (rotorMonitoringControl.PlottingingStatus != ProcessStatus.Running)
			{
				rotorMonitoringControl.IntializeUIOnConfigurationInconsistentOrIEDOffLine();
			}
		}

		/// <summary>
		/// Writes an Information entry stamped with the current time in the current UI culture and
		/// the user name for the selected object.
		/// </summary>
		private void DisplayMessageInOutputwindow(string message)
		{
			outputWindow.ShowMessage(OutputIcon.Information
				, DateTime.Now.ToString(CultureInfo.CurrentUICulture)
				, "Information"
				, UserManager.GetUserName(selectedNso)
				, message);
		}

		/// <summary>
		/// Checks each process on its own, so one call can stop several of them. For example,
		/// installing Running plus rotor plotting Running stops both, and resets the stator buttons
		/// and then the rotor buttons. Logging is stopped without any button reset.
		/// </summary>
		private void StopMonitoringOnExit()
		{
			if (installingStatus == ProcessStatus.Running)
			{
				installingControl.OnStop();
				DisableEnableStartStopButtons();
			}
			if (impedanceMeasurementerFirst.MeasurementProcessStatus == ProcessStatus.Running)
			{
				impedanceMeasurementerFirst.OnStop();
				DisableEnableStartStopButtons();
			}
			if (impedanceMeasurementerSecond.MeasurementProcessStatus == ProcessStatus.Running)
			{
				impedanceMeasurementerSecond.OnStop();
				DisableEnableStartStopButtons();
			}
			if (impedanceMeasurementerThird.MeasurementProcessStatus == ProcessStatus.Running)
			{
				impedanceMeasurementerThird.OnStop();
				DisableEnableStartStopButtons();
			}
			if (commissioningStatus == ProcessStatus.Running)
			{
				commissioningFindReferenceImpedanceControl.OnStop();
				DisableEnableStartStopButtons();
			}
			// Plotting that reports Running but has no chart data provider is not stopped.
			if (statorMonitoringControl.PlottingingStatus == ProcessStatus.Running
				&& statorMonitoringControl.MonitoringChartDataProvider != null)
			{
				statorMonitoringControl.OnStopPlotting();
				DisableEnableStartStopButtons();
			}
			if (rotorMonitoringControl.PlottingingStatus == ProcessStatus.Running
				&& rotorMonitoringControl.MonitoringChartDataProvider != null)
			{
				rotorMonitoringControl.OnStopPlotting();
				DisableEnableStartStopRotorButtons(); 
			}
            if (statorMonitoringControl.LoggingStatus == ProcessStatus.Running
                && statorMonitoringControl.MonitoringDataLogger != null)
            {
                statorMonitoringControl.OnStopLogging();
            }
            if (rotorMonitoringControl.LoggingStatus == ProcessStatus.Running
                && rotorMonitoringControl.MonitoringDataLogger != null)
            {
                rotorMonitoringControl.OnStopLogging();
            }
            // The three status fields are set to Stopped whether or not anything was running. The
            // impedance measurement controls keep their own status.
            installingStatus = ProcessStatus.Stopped;
			calibrationStatus = ProcessStatus.Stopped;
			commissioningStatus = ProcessStatus.Stopped; 
		}

		private void rotorMonitoringControl_monitoringStatusChanged(
			object sender, EventArgs e)
		{
			if (rotorMonitoringControl.PlottingingStatus != ProcessStatus.Running)
			{
				ProcessStatus logginStatus = rotorMonitoringControl.LoggingStatus;
			}
		}

		private void statorMonitoringControl_monitoringStatusChanged(
			object sender, EventArgs e)
		{	
			if (statorMonitoringControl.PlottingingStatus != ProcessStatus.Running)
			{
				ProcessStatus logginStatus = statorMonitoringControl.LoggingStatus;
			}
		}

        #endregion Events

        #region Properties
        /// <summary>
        /// Gets the caption of the tool.
        /// </summary>
        public string Caption
        {
            // Returns the same resource string that serves as the caption of the no-function
            // message in the trip toggle.
            get
            {
                return Dyn_Resources.GIT_TOOL_CAPTION;
            }
        }

        #endregion Properties
    }
}
