/*
 * Hosts a tool window whose toolbar, menus and tab controls (installing, calibrating,
 * commissioning, monitoring, auditing) are wired to facades and managers that read and save IED
 * data for the selected function block. InitializeGITMainForm must run first: it builds the
 * controls, sets images and initial enabled states, and subscribes every handler. After the Shown
 * checks pass, the user picks a function in the toolbar combo box. The handler checks running
 * processes, read rights and the IED connection, then opens a modal ProgressForm whose work
 * handler reads configuration and parameters. The ReadCompleted callback then starts or stops
 * monitoring. Selection state lives in functionSelection and the status fields, and facade work is
 * bracketed by BeginSession/EndSession for the selected function.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.WinFormsUI;
using DRAVEVIO.PCM.PCMUILibrary.Images;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    public partial class GITMainForm : Content, IPCMTool, IDisposable, IPCMUserManagementClient
    {
        #region Member Variables
        /// <summary>
        /// Selected NSO
        /// </summary>
        private IPCMNavigatorStructureObject selectedNso;
        /// <summary>
        /// Container Controls Collection
        /// </summary>
        private ContainerControlsCollection containersCollection;
        /// <summary>
        /// Reading Collection
        /// </summary>
        private ReadingCollection readingCollection;

        /// <summary>
        /// Read First Impedance.
        /// </summary>
        private ReadingCollection readingCollectionFirst;

        /// <summary>
        /// Read Second Impedance.
        /// </summary>
        private ReadingCollection readingCollectionSecond;

        /// <summary>
        /// Read Third Impedance.
        /// </summary>
        private ReadingCollection readingCollectionThird;
        /// <summary>
        /// function BlockName
        /// </summary>
        private List<FunctionDetail> functionBlockNames;
        /// <summary>
        /// Function Selection
        /// </summary>
        private FunctionSelection functionSelection;
        /// <summary>
        /// Parameter Facade
        /// </summary>
        private ParameterFacade parameterFacade;
        /// <summary>
        /// Output Window.
        /// </summary>
        private OutputWindow outputWindow;
        /// <summary>
        /// Monitoring Façade.
        /// </summary>
        private MonitoringFacade monitoringFacade;
        /// <summary>
        /// PST Manager.
        /// </summary>
        private PSTManager pSTManager;
        /// <summary>
        /// PDS Manager.
        /// </summary>
        private PDSManager pdsManager;
        /// <summary>
        /// Calibration Factors.
        /// </summary>
        private CalibrationFactors calibrationFactors;
        /// <summary>
        /// Calibration Checker.
        /// </summary>
        private CalibrationChecker calibrationChecker;
        /// <summary>
        /// installing status.
        /// </summary>
        private ProcessStatus installingStatus;
        /// <summary>
        /// calibration status.
        /// </summary>
        private ProcessStatus calibrationStatus;
        /// <summary>
        /// commissioning status.
        /// </summary>
        private ProcessStatus commissioningStatus;
        /// <summary>
        /// String for enabling the function tripping.
        /// </summary>
        private string enableText = string.Empty;
        /// <summary>
        /// String for disabling the function tripping.
        /// </summary>
        private string disableText = string.Empty;
        /// <summary>
        /// config facade
        /// </summary>
        private ConfigurationFacade configFacade;
        /// <summary>
        /// to check if invalid type for the ied is selected.
        /// </summary>
        private bool isInvalidTypeData;
        /// <summary>
        /// Whether an error has occurred.
        /// </summary>
        private bool hasErrorOccurred;
        /// <summary>
        /// To store the dialog box closed or not.
        /// </summary>
        private bool dialogClosed = true;
        /// <summary>
        /// Functions available for selection.
        /// </summary>
        private List<FunctionDetail> functions;

        /// <summary>
        /// Make this true to check consistency for the first time after launching the tool.
        /// </summary>
        private bool isFirstTimeConsistencyCheck = true;
        /// <summary>
        /// Whether debug mode is enabled.
        /// </summary>
        private bool isDebugModeEnabled;
        /// <summary>
        /// Progress form instance for invoking the progress bar on the tool.
        /// </summary>
        private ProgressForm prgDialogBox;

        /// <summary>
        /// To decide whether the progress bar is required.
        /// </summary>
        private bool isProgressBarRequired = true;

        private bool blnCalibMinAmpDetectionWarned = false;
        #endregion

        #region Designer Variables
        /// <summary>
        /// Control fields referenced by InitializeGITMainForm and the handlers below; every handler
        /// that touches them depends on InitializeGITMainForm having run first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage calibratingTabPage;
        private System.Windows.Forms.TabPage commissioningTabPage;
        private System.Windows.Forms.TabPage monitoringTabPage;
        private System.Windows.Forms.TabPage auditingTabPage;
        private System.Windows.Forms.TabControl commissioningTabControl;
        private System.Windows.Forms.TabPage findReferenceImpedanceTabPage;
        private AuditingControl auditingControl1;
        private System.Windows.Forms.TabPage enableTripLogicTabPage;
        private SaveRefImpedanceControl commissioningSaveRefImpControl;
        private System.Windows.Forms.TabPage installingTabPage;
        private InstallingControl installingControl;
        private FindRefImpedanceControl commissioningFindReferenceImpedanceControl;
        private System.Windows.Forms.TabControl calibratingTabControl;
        private System.Windows.Forms.TabPage impedanceMeasurement1TabPage;
        private ImpedanceMeasurementControl impedanceMeasurementerFirst;
        private System.Windows.Forms.TabPage impedanceMeasurement2TabPage;
        private ImpedanceMeasurementControl impedanceMeasurementerSecond;
        private System.Windows.Forms.TabPage impedanceMeasurement3TabPage;
        private MonitoringControl statorMonitoringControl;
        private MonitoringControl rotorMonitoringControl;
        private System.Windows.Forms.ToolStrip GITToolStrip;
        private System.Windows.Forms.ToolStripLabel selectFunctionToolStripLabel;
        private System.Windows.Forms.ToolStripButton PSTToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel functionTrippingToolStripLabel;
        private System.Windows.Forms.MenuStrip GITMenuStrip;
        private System.Windows.Forms.ToolStripButton functionTrippingToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton startStatorMeasurementToolStripButton;
        private System.Windows.Forms.ToolStripButton stopStatorMeasurementToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem measurementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem starStatortReadingValuesFromIEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopStatorReadingValuesFromIEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trippingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton startRotorToolStripButton;
        private System.Windows.Forms.ToolStripButton stopRotorToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem startRotorReadingValuesFromIEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopRotorReadingValuesFromIEDToolStripMenuItem;
        private SelectFunctionControl selectFunctionControl;
        private System.Windows.Forms.ToolStripComboBox selectFunctionToolStripComboBox;
        private System.Windows.Forms.TabPage saveCalibrationFactorsTabPage;
        private SaveCalibrationFactorsControl saveCalibrationFactorsControl;
        private ImpedanceMeasurementControl impedanceMeasurementerThird;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of GITMainForm.
        /// </summary>
        public GITMainForm()
        {
            // The constructor only names the form and sets its icon; controls and handler
            // subscriptions are set up separately in InitializeGITMainForm.
            this.Name = "GITMainForm";
            // The icon is built from the bitmap resource's HICON handle, so the form icon and the
            // toolbar bitmap come from the same image.
            this.Icon = System.Drawing.Icon.FromHandle(Dyn_Resources.ICTICon.GetHicon());
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the GIT main form.
        /// </summary>
        private void InitializeGITMainForm()
        {
            // InitializeComponent must come first, because every following line reads or
            // subscribes to controls it sets up.
            this.InitializeComponent();
            CommonImageProvider imageProvider = CommonImageProvider.GetInstance();
            // The select-function control and the main tab control are the two members registered
            // in the container collection.
            this.containersCollection = new ContainerControlsCollection();
            this.containersCollection.Add(this.selectFunctionControl);
            this.containersCollection.Add(this.mainTabControl);
            // All toolbar and menu images come from the shared CommonImageProvider singleton;
            // start and stop items reuse the same Start and Stop images.
            this.PSTToolStripButton.Image = imageProvider.GetImage(CommonImage.Parameterworkbench);
            this.startStatorMeasurementToolStripButton.Image = imageProvider.GetImage(CommonImage.Start);
            this.stopStatorMeasurementToolStripButton.Image = imageProvider.GetImage(CommonImage.Stop);
            this.startRotorToolStripButton.Image = imageProvider.GetImage(CommonImage.Start);
            this.stopRotorToolStripButton.Image = imageProvider.GetImage(CommonImage.Stop);
            // Stop buttons and stop menu items start disabled while the start items stay enabled,
            // so the first usable action for stator or rotor is a start.
            this.stopRotorToolStripButton.Enabled = false;
            this.functionTrippingToolStripButton.Image = imageProvider.GetImage(CommonImage.LatchReset);
            this.stopStatorMeasurementToolStripButton.Enabled = false;
            this.stopStatorReadingValuesFromIEDToolStripMenuItem.Image = imageProvider.GetImage(CommonImage.Stop);
            this.starStatortReadingValuesFromIEDToolStripMenuItem.Image = imageProvider.GetImage(CommonImage.Start);
            this.stopStatorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
            this.stopRotorReadingValuesFromIEDToolStripMenuItem.Image = imageProvider.GetImage(CommonImage.Stop);
            this.startRotorReadingValuesFromIEDToolStripMenuItem.Image = imageProvider.GetImage(CommonImage.Start);
            this.stopRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;

            // The tripping button text holds both captions separated by '-'. For example,
            // "Enable-Disable" gives enableText "Enable" and disableText "Disable". With no dash,
            // or with more than one dash, the split length is not 2 and both fields keep their
            // empty-string defaults.
            if (this.functionTrippingToolStripButton.Text.Split('-').Length == 2)
            {
                this.enableText = this.functionTrippingToolStripButton.Text.Split('-')[0];
                this.disableText = this.functionTrippingToolStripButton.Text.Split('-')[1];
            }

            // Handler wiring: the toolbar buttons and the menu items for the same action get
            // separate handlers, one pair each for stator start/stop and rotor start/stop.
            this.selectFunctionToolStripComboBox.ComboBox.HelpRequested += new HelpEventHandler(ComboBox_HelpRequested);
            this.PSTToolStripButton.Click += new EventHandler(PSTToolStripButton_Click);
            this.starStatortReadingValuesFromIEDToolStripMenuItem.Click += new EventHandler(this.startStatorReadingValuesFromIEDToolStripMenuItem_Click);
            this.stopStatorReadingValuesFromIEDToolStripMenuItem.Click += new EventHandler(this.stopStatorReadingValuesFromIEDToolStripMenuItem_Click);
            this.startRotorReadingValuesFromIEDToolStripMenuItem.Click += new EventHandler(this.startRotorReadingValuesFromIEDToolStripMenuItem_Click);
            this.stopRotorReadingValuesFromIEDToolStripMenuItem.Click += new EventHandler(this.stopRotorReadingValuesFromIEDToolStripMenuItem_Click);
            this.startStatorMeasurementToolStripButton.Click += new EventHandler(this.startStatorMeasurementToolStripButton_Click);
            this.stopStatorMeasurementToolStripButton.Click += new EventHandler(this.stopStatorMeasurementToolStripButton_Click);
            this.startRotorToolStripButton.Click += new EventHandler(this.startRotorToolStripButton_Click);
            this.stopRotorToolStripButton.Click += new EventHandler(this.stopRotorToolStripButton_Click);
            this.selectFunctionControl.FunctionSelectedWhileProcessInProgress += new EventHandler(selectFunctionControl_FunctionSelectedWhileProcessInProgress);
            this.enableToolStripMenuItem.Click += new EventHandler(this.enableToolStripMenuItem_Click);
            this.disableToolStripMenuItem.Click += new EventHandler(this.disableToolStripMenuItem_Click);
            // Every control that can stop a measurement routes its MeasurementStopped to
            // installingControl_MeasurementStopped: installing, commissioning find, both
            // monitoring controls and all three impedance measurers.
            this.installingControl.MeasurementStopped += new EventHandler(installingControl_MeasurementStopped);
            installingControl.installingStatusChanged += new EventHandler<ProcessStatusEventArgs>(installingControl_installingStatusChanged);
            this.installingControl.InstallationFactorsUpdated += new EventHandler(installingControl_InstallationFactorsUpdated);
            this.commissioningFindReferenceImpedanceControl.ReferenceImpedanceSelected += new EventHandler<ReferenceImpedanceSelectedEventArgs>(FindReferenceImpedanceControl_ReferenceImpedanceSelected);
            this.commissioningFindReferenceImpedanceControl.CommissioningStatusChanged += new EventHandler<ProcessStatusEventArgs>(commissioningFindReferenceImpedanceControl_CommissioningStatusChanged);
            this.commissioningFindReferenceImpedanceControl.MeasurementStopped += new EventHandler(installingControl_MeasurementStopped);
            this.statorMonitoringControl.MeasurementStopped += new EventHandler(installingControl_MeasurementStopped);
            this.rotorMonitoringControl.MeasurementStopped += new EventHandler(installingControl_MeasurementStopped);
            // Likewise, MeasurementStarted from all seven measuring controls goes to the single
            // MeasurementStatus_MeasurementStarted handler.
            installingControl.MeasurementStarted += new EventHandler(MeasurementStatus_MeasurementStarted);
            this.impedanceMeasurementerFirst.MeasurementStarted += new EventHandler(MeasurementStatus_MeasurementStarted);
            this.impedanceMeasurementerSecond.MeasurementStarted += new EventHandler(MeasurementStatus_MeasurementStarted);
            this.impedanceMeasurementerThird.MeasurementStarted += new EventHandler(MeasurementStatus_MeasurementStarted);
            this.commissioningFindReferenceImpedanceControl.MeasurementStarted += new EventHandler(MeasurementStatus_MeasurementStarted);
            this.statorMonitoringControl.MeasurementStarted += new EventHandler(MeasurementStatus_MeasurementStarted);
            this.rotorMonitoringControl.MeasurementStarted += new EventHandler(MeasurementStatus_MeasurementStarted);
            // Commissioning save and calibration-factor save each report both a data update and a
            // status change, so the form can track commissioningStatus and calibrationStatus.
            this.commissioningSaveRefImpControl.ReferenceImpedanceUpdated += new EventHandler<ReferenceImpedanceUpdatedEventArgs>(SaveRefImpedanceControl_ReferenceImpedanceUpdated);
            this.commissioningSaveRefImpControl.CommissioningStatusChanged += new EventHandler<ProcessStatusEventArgs>(commissioningSaveRefImpControl_CommissioningStatusChanged);
            this.saveCalibrationFactorsControl.CalibrationFactorsUpdated += new EventHandler<CalibrationFactorsUpdatedEventArgs>(saveCalibrationFactorsControl_CalibrationFactorsUpdated);
            this.saveCalibrationFactorsControl.CalibrationStatusChanged += new EventHandler<ProcessStatusEventArgs>(saveCalibrationFactorsControl_CalibrationStatusChanged);
            this.saveCalibrationFactorsControl.CalibrationResultNotFound += new EventHandler(this.saveCalibrationFactorsControl_CalibrationResultNotFound);

            // Each impedance measurer has its own submission handler, so a result lands in the
            // matching first, second or third reading. All three share one
            // calibrationStatusChanged handler.
            this.impedanceMeasurementerFirst.MeasurementStopped += new EventHandler(installingControl_MeasurementStopped);
            this.impedanceMeasurementerFirst.impedanceMeasurementSubmitted += new EventHandler<ImpedanceSelectedEventArgs>(this.impedanceMeasurementerFirst_impedanceMeasurementSubmitted);
            this.impedanceMeasurementerFirst.calibrationStatusChanged += new EventHandler<ProcessStatusEventArgs>(this.impedanceMeasurementer_calibrationStatusChanged);

            this.impedanceMeasurementerSecond.MeasurementStopped += new EventHandler(installingControl_MeasurementStopped);
            this.impedanceMeasurementerSecond.impedanceMeasurementSubmitted += new EventHandler<ImpedanceSelectedEventArgs>(this.impedanceMeasurementerSecond_impedanceMeasurementSubmitted);
            this.impedanceMeasurementerSecond.calibrationStatusChanged += new EventHandler<ProcessStatusEventArgs>(this.impedanceMeasurementer_calibrationStatusChanged);

            this.impedanceMeasurementerThird.MeasurementStopped += new EventHandler(installingControl_MeasurementStopped);
            this.impedanceMeasurementerThird.impedanceMeasurementSubmitted += new EventHandler<ImpedanceSelectedEventArgs>(this.impedanceMeasurementerThird_impedanceMeasurementSubmitted);
            this.impedanceMeasurementerThird.calibrationStatusChanged += new EventHandler<ProcessStatusEventArgs>(this.impedanceMeasurementer_calibrationStatusChanged);
            // Stator and rotor monitoring controls report status changes through separate
            // handlers.
            this.statorMonitoringControl.monitoringStatusChanged += new EventHandler(statorMonitoringControl_monitoringStatusChanged);
            this.rotorMonitoringControl.monitoringStatusChanged += new EventHandler(rotorMonitoringControl_monitoringStatusChanged);


        }

        /// <summary>
        /// Handles the CalibrationFactorsUpdated event of the installingControl control.
        /// Installing is added in the event name for the sake of consistency.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void installingControl_InstallationFactorsUpdated(object sender, EventArgs e)
        {
            // Opens a monitoring session for the selected function and forwards several values to
            // pdsManager.SaveToPDS: the computed voltage and current amplitudes, RMS voltage and
            // current, and voltage frequency from monitoringFacade. It also passes the installing
            // control's settings text, comment text, report image, voltage and current signal
            // status, and the comment lines. The session is then ended.
            try
            {
                // The facade values read below belong to the session opened here for
                // functionSelection.SelectedFunction, so a function must already be selected.
                this.monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                this.pdsManager.SaveToPDS(this.monitoringFacade.CalcAmpVolt,
                                          this.monitoringFacade.CalcAmpCurr,
                                          this.monitoringFacade.RmsVoltage,
                                          this.monitoringFacade.RmsCurrent,
                                          this.monitoringFacade.VoltageFreq,
                                          this.installingControl.SettingsComboBox.Text,
                                          this.installingControl.CommentRichTextBox.Text,
                                          this.installingControl.InstallationReportImage,
                                          this.installingControl.VoltageSignalStatus,
                                          this.installingControl.CurrentSignalStatus,
                                          this.installingControl.CommentRichTextBox.Lines);
                this.monitoringFacade.EndSession(functionSelection.SelectedFunction);

            }
            catch (Exception exception)
            {
                // Both handler exceptions are only constructed, one with the message at Error
                // category and one with the full text at Debug category. Nothing is rethrown, so
                // the event source sees a normal return. The same pattern is used in the other
                // handlers.
                new PCMToolException(exception.Message, Category.Error);
                new PCMToolException(exception.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Handles the Click event of the PSTToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PSTToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // PST launch needs a selected function; with no combo selection the user only gets
                // an information box.
                if (selectFunctionToolStripComboBox.ComboBox.SelectedItem != null)
                {
                    try
                    {
                        // A wait cursor is shown during LaunchPST, and the inner finally restores
                        // the default cursor whether the launch succeeds or fails.
                        Cursor = Cursors.WaitCursor;
                        this.pSTManager.LaunchPST(functionSelection.SelectedFunction);
                    }
                    catch (Exception exc)
                    {
                        // A launch failure is reported with the resource message followed by the
                        // exception's stack trace, and is not passed to the outer catch.
                        PCMToolMessage.Write(Dyn_Resources.UNABLE_LAUNCH_PST + exc.StackTrace, Category.Error);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
                else
                {
                    GITMessageBox.Show(Dyn_Resources.LAUNCH_PST_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message, Category.Error);
                new PCMToolException(exception.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Handles the Load event of the GITMainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void GITMainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Highlights the select-function control on load so the user's first step is
                // choosing a function.
                this.selectFunctionControl.HighLight();
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message, Category.Error);
                new PCMToolException(exception.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Handles the Shown event of the GITMainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void GITMainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // The unauthorized box is shown separately from the close decision below, so an
                // unauthorized user sees the message and then the tool closes.
                if (!UserManager.UmsAllowLaunchGIT)
                {
                    GITMessageBox.Show(Dyn_Resources.UNAUTHORISED_USER_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // The tool closes through the NSO kernel in three cases: no launch right, an
                // invalid IED type flagged in isInvalidTypeData, or hasErrorOccurred set. The
                // combo box is then never bound.
                if (!UserManager.UmsAllowLaunchGIT || isInvalidTypeData || hasErrorOccurred)
                {
                    selectedNso.Kernel.CloseTool(this);
                }
                else
                {
                    // The configuration is validated before binding the function list, and the
                    // control is highlighted again now that the combo box has items.
                    ValidateConfiguration();
                    BindSelectFunctionComboBox(functions);
                    this.selectFunctionControl.HighLight();
                }
            }
            catch (Exception exception)
            {
                // Any failure during startup is written at Debug category with its stack trace,
                // shown to the user as an error, and closes the tool.
                PCMToolMessage.Write(Dyn_Resources.UNABLE_TO_LAUNCH_GIT + exception.StackTrace, Category.Debug);
                GITMessageBox.Show(Dyn_Resources.UNABLE_TO_LAUNCH_GIT, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                selectedNso.Kernel.CloseTool(this);
            }
        }

        /// <summary>
        /// Binds the select function combo box.
        /// </summary>
        /// <param name="functionBlockNames">The function block names.</param>
        private void BindSelectFunctionComboBox(List<FunctionDetail> functionBlockNames)
        {
            // The list is stored even when null, since the selection handler indexes this field. A
            // null list leaves the combo box unbound.
            this.functionBlockNames = functionBlockNames;
            if (functionBlockNames != null)
            {
                // The selection handler is detached while the data source is assigned and the
                // index reset. Otherwise these assignments would raise SelectedIndexChanged and
                // run the whole selection flow. Removing a new delegate works because delegates
                // compare equal by target and method.
                selectFunctionToolStripComboBox.ComboBox.SelectedIndexChanged -= new EventHandler(selectFunctionToolStripComboBox_SelectedIndexChanged);
                this.selectFunctionToolStripComboBox.ComboBox.DataSource = functionBlockNames;
                // Each item shows FunctionDetail.Name and uses FunctionDetail.Value as its value;
                // the Value is later stored as functionSelection.SelectedFunction.
                this.selectFunctionToolStripComboBox.ComboBox.DisplayMember = "Name";
                this.selectFunctionToolStripComboBox.ComboBox.ValueMember = "Value";
                // Index -1 leaves nothing selected, so no function is chosen until the user picks
                // one.
                this.selectFunctionToolStripComboBox.ComboBox.SelectedIndex = -1;
                selectFunctionToolStripComboBox.ComboBox.SelectedIndexChanged += new EventHandler(selectFunctionToolStripComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the selectFunctionToolStripComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void selectFunctionToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Only a real selection is handled; index -1 from binding or clearing does
                // nothing.
                if (this.selectFunctionToolStripComboBox.ComboBox.SelectedIndex >= 0)
                {
                    // The stop-on-function-off subscription is removed before switching functions.
                    this.monitoringFacade.stopMonitoringOnFunctionOff -= new EventHandler(this.monitoringFacade_stopMonitoringOnFunctionOff);
                    string dialogMessage = string.Empty;
                    // The three checks run in order and each overwrites dialogMessage, so only one
                    // warning is shown. Installing Submitted beats commissioning, and
                    // commissioning beats calibration. Example: calibration Running and installing
                    // Submitted gives INSTALLATION_STATUS_MSG. Installing only counts when
                    // Submitted, while the other two also count when Running or Stopped.
                    if (this.calibrationStatus == ProcessStatus.Submitted || this.calibrationStatus == ProcessStatus.Running || this.calibrationStatus == ProcessStatus.Stopped)
                    {
                        dialogMessage = Dyn_Resources.CALIBRATION_STATUS_MSG;
                    }
                    if (this.commissioningStatus == ProcessStatus.Submitted || this.commissioningStatus == ProcessStatus.Running || this.commissioningStatus == ProcessStatus.Stopped)
                    {
                        dialogMessage = Dyn_Resources.COMMISSIONING_STATUS_MSG;
                    }

                    if (this.installingStatus == ProcessStatus.Submitted)
                    {
                        dialogMessage = Dyn_Resources.INSTALLATION_STATUS_MSG;
                    }

                    if (dialogMessage.Length != 0)
                    {
                        // On No, the previous function is restored with the handler detached so
                        // the restore does not re-enter this method, and the new choice is
                        // dropped.
                        if (GITMessageBox.Show(dialogMessage, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            this.selectFunctionToolStripComboBox.ComboBox.SelectedIndexChanged -= selectFunctionToolStripComboBox_SelectedIndexChanged;
                            this.selectFunctionToolStripComboBox.ComboBox.SelectedValue = this.functionSelection.SelectedFunction;
                            this.selectFunctionToolStripComboBox.ComboBox.SelectedIndexChanged += selectFunctionToolStripComboBox_SelectedIndexChanged;
                            return;
                        }

                        // On Yes, the form checks for any process still in progress before
                        // continuing with the new function.
                        this.CheckForAnyProcessInProgress();
                    }

                    #region check for user access & ibs connection issue
                    // Without read rights, nothing else runs and functionSelection keeps its
                    // previous value.
                    if (UserManager.UmsAllowReadFromIED == false)
                    {
                        GITMessageBox.Show(Dyn_Resources.READ_PRIVILEGES_NOT_FOUND, Dyn_Resources.GIT_TOOL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        MakeDefaultCursor();
                        return;
                    }
                    #endregion
                    selectFunctionControl.Focus();
                    MakeBusyCursor();

                    // The index is used directly on functionBlockNames. This relies on the combo
                    // box items being that same list, as set as DataSource in
                    // BindSelectFunctionComboBox.
                    string functionName = this.functionBlockNames[selectFunctionToolStripComboBox.ComboBox.SelectedIndex].Name;
                    functionSelection.SelectedFunctionName = functionName;
                    // The selection is stored before the IED online check, so an offline IED still
                    // leaves the new function recorded in functionSelection.
                    functionSelection.SelectedFunction = this.functionBlockNames[selectFunctionToolStripComboBox.ComboBox.SelectedIndex].Value;

                    // DoEvents lets the focus change and busy cursor be processed before the
                    // connection check, and the busy cursor is then set again.
                    Application.DoEvents();
                    MakeBusyCursor();
                    if (!IEDConnectionManager.GetIEDConnectionManager(selectedNso).IsIEDOnline)
                    {
                        GITMessageBox.Show(Dyn_Resources.IED_COMM_EORROR, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        MakeDefaultCursor();
                        return;
                    }
                    // The progress step runs only when required and when nothing is monitoring.
                    // Tripping and all stator and rotor start/stop items are disabled first. The
                    // work handlers call EnableFunctionTriping and DisableEnableStartStopButtons
                    // on their early-exit and error paths.
                    if (this.isProgressBarRequired && !this.monitoringFacade.IsMonitoring)
                    {
                        this.functionTrippingToolStripButton.Enabled = false;
                        this.stopStatorMeasurementToolStripButton.Enabled = false;
                        this.stopStatorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
                        this.starStatortReadingValuesFromIEDToolStripMenuItem.Enabled = false;
                        this.startStatorMeasurementToolStripButton.Enabled = false;
                        this.stopRotorToolStripButton.Enabled = false;
                        this.stopRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
                        this.startRotorToolStripButton.Enabled = false;
                        this.startRotorReadingValuesFromIEDToolStripMenuItem.Enabled = false;
                        // A changed configuration or the first check after launch takes the full
                        // path (configuration check plus parameter read). Otherwise only
                        // parameters are read. Each path creates a fresh ProgressForm and
                        // subscribes exactly one work handler before ShowDialog, which blocks
                        // until the form closes.
                        if (this.configFacade.IsConfigurationChanged || this.isFirstTimeConsistencyCheck)
                        {
                            this.prgDialogBox = new ProgressForm();
                            this.prgDialogBox.doWorkEvent += new EventHandler(this.prgDialogBox_doWorkEvent);
                            this.prgDialogBox.ShowDialog();
                        }
                        else
                        {
                            this.prgDialogBox = new ProgressForm();
                            this.prgDialogBox.checkParameterEvent += new EventHandler(this.prgDialogBox_checkParameterEvent);
                            this.prgDialogBox.ShowDialog();
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message, Category.Error);
                new PCMToolException(exception.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// Reads the IED parameters while the progress form is shown.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void prgDialogBox_checkParameterEvent(object sender, EventArgs e)
        {
            try
            {
                // Only parameters are read here. ReadCompleted is subscribed before
                // ReadIEDParameters so a completion raised during the read reaches
                // parameterFacade_ReadCompleted.
                this.prgDialogBox.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                this.parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(this.parameterFacade_ReadCompleted);
                this.parameterFacade.ReadIEDParameters(this.functionSelection.SelectedFunction);
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            }
            catch (Exception exception)
            {
                // On failure, the progress form is closed if present, the buttons are restored and
                // the error is shown. ReadCompleted is also detached so a later selection does not
                // subscribe a second copy.
                if (this.prgDialogBox != null)
                {
                    this.prgDialogBox.CloseProgressForm();
                }
                new PCMToolException(exception.ToString(), Category.Debug);
                this.EnableFunctionTriping();
                this.DisableEnableStartStopButtons();
                GITMessageBox.Show(exception.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(this.parameterFacade_ReadCompleted);
            }
        }

        /// <summary>
        /// Checks the configuration and reads the IED parameters while the progress form is shown.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void prgDialogBox_doWorkEvent(object sender, EventArgs e)
        {
            try
            {
                //read configurations
                if (!this.monitoringFacade.IsStatorMonitoring &&
                     !this.monitoringFacade.IsRotorMonitoring)
                {
                    this.prgDialogBox.ShowMessage(Dyn_Resources.PROGRESS_CONFIG_MSG);
                    if (IEDConnectionManager.GetIEDConnectionManager(this.selectedNso).IsIEDOnline)
                    {
                        // A detected configuration change ends the work. The buttons are restored
                        // and the progress form closed without reading parameters, and
                        // IsConfigurationChanged is not cleared, so the next selection takes this
                        // full path again.
                        if (configFacade.HasConfigurationChanged())
                        {
                            this.MakeDefaultCursor();
                            this.EnableFunctionTriping();
                            this.DisableEnableStartStopButtons();
                            this.prgDialogBox.CloseProgressForm();
                            return;
                        }
                        else
                        {
                            // With no change found, the flag is cleared; together with
                            // isFirstTimeConsistencyCheck it decides whether later selections use
                            // the shorter parameter-only path.
                            this.configFacade.IsConfigurationChanged = false;
                        }
                    }
                }
                this.prgDialogBox.ShowMessage(Dyn_Resources.PROGRESS_PARAMETERS_MSG);

                // && binds tighter than ||, so the read happens when Stator is selected and not
                // stator-monitoring, or Rotor is selected and not rotor-monitoring. Example: Rotor
                // selected while only the stator is monitored reads rotor parameters; Stator
                // selected while the stator is monitored skips the read.
                if (this.functionSelection.SelectedFunction == FunctionBlock.Stator && !this.monitoringFacade.IsStatorMonitoring ||
                          this.functionSelection.SelectedFunction == FunctionBlock.Rotor && !this.monitoringFacade.IsRotorMonitoring)
                {
                    this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                    this.parameterFacade.ReadCompleted += new ParameterFacadeReadCompleted(this.parameterFacade_ReadCompleted);
                    this.parameterFacade.ReadIEDParameters(this.functionSelection.SelectedFunction);
                    this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                }
                else
                {
                    MakeDefaultCursor();
                }

                // A separate session checks IsIEDOnLine after the read. When offline, the buttons
                // are restored, the ReadCompleted subscription is removed and the session is ended
                // before returning.
                this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
                if (!this.parameterFacade.IsIEDOnLine)
                {
                    this.MakeDefaultCursor();
                    this.EnableFunctionTriping();
                    this.DisableEnableStartStopButtons();
                    this.parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(this.parameterFacade_ReadCompleted);
                    this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                    return;
                }
                this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
                return;
            }
            catch (Exception exception)
            {
                // Errors close the progress form and are written at Debug category with the stack
                // trace. The buttons are restored, the message is shown, and ReadCompleted is
                // detached.
                if (this.prgDialogBox != null)
                {
                    this.prgDialogBox.CloseProgressForm();
                }
                PCMToolMessage.Write(Dyn_Resources.UNABLE_SELECT_FUNCTION + exception.StackTrace, Category.Debug);
                this.EnableFunctionTriping();
                this.DisableEnableStartStopButtons();
                GITMessageBox.Show(exception.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(this.parameterFacade_ReadCompleted);
            }
            finally
            {
                // The cursor is reset on every exit: normal return, either early return, or an
                // exception.
                MakeDefaultCursor();
            }
        }

        /// <summary>
        /// Handles the completion of reading the IED parameters.
        /// </summary>
        /// <param name="isReadSuccessful">Whether the parameters were read successfully.</param>
        private void parameterFacade_ReadCompleted(bool isReadSuccessful)
        {
            try
            {
                // A read counts as good only when it succeeded and AreParameterConsistent is true.
                // Either false value takes the stop path.
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                if (!(isReadSuccessful && parameterFacade.AreParameterConsistent))
                {
                    // On failure, monitoring is stopped and this handler detaches itself, so each
                    // subscription made before a read handles exactly one completion.
                    this.StopMonitoringOnReadNotSuccess();
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(this.parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                    return;
                }
                else
                {
                    // A good read clears the first-time flag, so later selections use the
                    // parameter-only progress path unless the configuration changes. Monitoring is
                    // then started and the handler detached.
                    this.isFirstTimeConsistencyCheck = false;
                    this.StartMonitoringOnReadSuccess();
                    parameterFacade.ReadCompleted -= new ParameterFacadeReadCompleted(this.parameterFacade_ReadCompleted);
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                }
            }
            catch (Exception exception)
            {
                new PCMToolException(exception.Message, Category.Error);
                new PCMToolException(exception.ToString(), Category.Debug);
                // After a handler exception the session is ended only if the facade exists; the
                // subscription stays attached on this path.
                if (parameterFacade != null)
                {
                    parameterFacade.EndSession(functionSelection.SelectedFunction);
                }
            }
        }
        #endregion
    }
}
