using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// This is the main form of the GIT tool.
    /// </summary>
    public partial class GITMainForm : WinFormsUI.Content, IPCMTool, IPCMUserManagementClient
    {

        /// <summary>
        /// This method is used to Initialize the UI components.
        /// </summary>
        private delegate void IntializeUICallBack();

        /// <summary>
        /// This method is used to Update the Parameters sent to the UI.
        /// </summary>
        private delegate void UpdateParamterUICallBack();

        /// <summary>
        /// This method displays the error message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private delegate void DisplayMessageUICallBack(object sender, ErrorEventArgs e);

        /// <summary>
        /// Method to Enable or Disable the UI Control.
        /// </summary>
        /// <param name="flag"></param>
        private delegate void EnableControlsUICallBack(bool flag);

        /// <summary>
        /// delegate call back to include or exclude or relaod the selectFunction control values into the View
        /// </summary>
        private delegate void SelectFunctionControlUIUpdateCallBack();

        /// <summary>
        /// This is used to stop the monitoring.
        /// </summary>
        private delegate void StopMonitoringUICallBack();

        /// <summary>
        /// This is used to Enable/Disable the Controls.
        /// </summary>
        private delegate void EnableDisableUIControls();

        /// <summary>
        /// This is used to Disable the Start/Stop Button.
        /// </summary>
        private delegate void DisableStartStopButtonsCallBack();

        /// <summary>
        /// This is used to display the Message Box.
        /// </summary>
        private delegate void MessageBoxDelegate();

        /// <summary>
        /// This is used to display the message in the window.
        /// </summary>
        /// <param name="message"></param>
        private delegate void DisplayMessageInWindow(String message);

        /// <summary>
        /// The explicit interface implementation gives the host the control's Name, which
        /// InitializeComponent sets to "GITMainForm", so renaming the form also changes the name
        /// the host sees for this tool. The other IPCMTool members can use different wording
        /// because this one is separate from the public Name property, which the Designer code
        /// assigns.
        /// </summary>
        string IPCMTool.Name { get { return (Name); } }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GITMainForm));
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.installingTabPage = new System.Windows.Forms.TabPage();
            this.calibratingTabPage = new System.Windows.Forms.TabPage();
            this.calibratingTabControl = new System.Windows.Forms.TabControl();
            this.impedanceMeasurement1TabPage = new System.Windows.Forms.TabPage();
            this.impedanceMeasurement2TabPage = new System.Windows.Forms.TabPage();
            this.impedanceMeasurement3TabPage = new System.Windows.Forms.TabPage();
            this.saveCalibrationFactorsTabPage = new System.Windows.Forms.TabPage();
            this.commissioningTabPage = new System.Windows.Forms.TabPage();
            this.commissioningTabControl = new System.Windows.Forms.TabControl();
            this.findReferenceImpedanceTabPage = new System.Windows.Forms.TabPage();
            this.enableTripLogicTabPage = new System.Windows.Forms.TabPage();
            this.monitoringTabPage = new System.Windows.Forms.TabPage();
            this.auditingTabPage = new System.Windows.Forms.TabPage();
            this.selectFunctionControl = new DRAVEVIO.PCM.Tools.GIT.UI.SelectFunctionControl();
            this.installingControl = new DRAVEVIO.PCM.Tools.GIT.UI.InstallingControl();
            this.impedanceMeasurementerFirst = new DRAVEVIO.PCM.Tools.GIT.UI.ImpedanceMeasurementControl();
            this.impedanceMeasurementerSecond = new DRAVEVIO.PCM.Tools.GIT.UI.ImpedanceMeasurementControl();
            this.impedanceMeasurementerThird = new DRAVEVIO.PCM.Tools.GIT.UI.ImpedanceMeasurementControl();
            this.saveCalibrationFactorsControl = new DRAVEVIO.PCM.Tools.GIT.UI.SaveCalibrationFactorsControl();
            this.commissioningFindReferenceImpedanceControl = new DRAVEVIO.PCM.Tools.GIT.UI.FindRefImpedanceControl();
            this.commissioningSaveRefImpControl = new DRAVEVIO.PCM.Tools.GIT.UI.SaveRefImpedanceControl();
            this.statorMonitoringControl = new DRAVEVIO.PCM.Tools.GIT.UI.MonitoringControl();
            this.rotorMonitoringControl = new DRAVEVIO.PCM.Tools.GIT.UI.MonitoringControl();
            this.auditingControl1 = new DRAVEVIO.PCM.Tools.GIT.UI.AuditingControl();
            this.GITToolStrip = new System.Windows.Forms.ToolStrip();
            this.selectFunctionToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.selectFunctionToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.PSTToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.functionTrippingToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.functionTrippingToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.startStatorMeasurementToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopStatorMeasurementToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.startRotorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopRotorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.GITMenuStrip = new System.Windows.Forms.MenuStrip();
            this.measurementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.starStatortReadingValuesFromIEDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopStatorReadingValuesFromIEDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startRotorReadingValuesFromIEDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopRotorReadingValuesFromIEDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trippingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTabControl.SuspendLayout();
            this.installingTabPage.SuspendLayout();
            this.calibratingTabPage.SuspendLayout();
            this.calibratingTabControl.SuspendLayout();
            this.impedanceMeasurement1TabPage.SuspendLayout();
            this.impedanceMeasurement2TabPage.SuspendLayout();
            this.impedanceMeasurement3TabPage.SuspendLayout();
            this.saveCalibrationFactorsTabPage.SuspendLayout();
            this.commissioningTabPage.SuspendLayout();
            this.commissioningTabControl.SuspendLayout();
            this.findReferenceImpedanceTabPage.SuspendLayout();
            this.enableTripLogicTabPage.SuspendLayout();
            this.monitoringTabPage.SuspendLayout();
            this.auditingTabPage.SuspendLayout();
            this.GITToolStrip.SuspendLayout();
            this.GITMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.installingTabPage);
            this.mainTabControl.Controls.Add(this.calibratingTabPage);
            this.mainTabControl.Controls.Add(this.commissioningTabPage);
            this.mainTabControl.Controls.Add(this.monitoringTabPage);
            this.mainTabControl.Controls.Add(this.auditingTabPage);
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.MinimumSize = new System.Drawing.Size(824, 470);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.mainTabControl_Selecting);
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
            // 
            // installingTabPage
            // 
            resources.ApplyResources(this.installingTabPage, "installingTabPage");
            this.installingTabPage.Controls.Add(this.installingControl);
            this.installingTabPage.Name = "installingTabPage";
            this.installingTabPage.UseVisualStyleBackColor = true;
            // 
            // installingControl
            // 
            resources.ApplyResources(this.installingControl, "installingControl");
            this.installingControl.Name = "installingControl";
            // 
            // calibratingTabPage
            // 
            resources.ApplyResources(this.calibratingTabPage, "calibratingTabPage");
            this.calibratingTabPage.Controls.Add(this.calibratingTabControl);
            this.calibratingTabPage.Name = "calibratingTabPage";
            this.calibratingTabPage.UseVisualStyleBackColor = true;
            // 
            // calibratingTabControl
            // 
            this.calibratingTabControl.Controls.Add(this.impedanceMeasurement1TabPage);
            this.calibratingTabControl.Controls.Add(this.impedanceMeasurement2TabPage);
            this.calibratingTabControl.Controls.Add(this.impedanceMeasurement3TabPage);
            this.calibratingTabControl.Controls.Add(this.saveCalibrationFactorsTabPage);
            resources.ApplyResources(this.calibratingTabControl, "calibratingTabControl");
            this.calibratingTabControl.Name = "calibratingTabControl";
            this.calibratingTabControl.SelectedIndex = 0;
            this.calibratingTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.calibratingTabControl_Selecting);
            this.calibratingTabControl.SelectedIndexChanged += new System.EventHandler(this.calibratingTabControl_SelectedIndexChanged);
            // 
            // impedanceMeasurement1TabPage
            // 
            resources.ApplyResources(this.impedanceMeasurement1TabPage, "impedanceMeasurement1TabPage");
            this.impedanceMeasurement1TabPage.Controls.Add(this.impedanceMeasurementerFirst);
            this.impedanceMeasurement1TabPage.Name = "impedanceMeasurement1TabPage";
            this.impedanceMeasurement1TabPage.UseVisualStyleBackColor = true;
            // 
            // impedanceMeasurementerFirst
            // 
            this.impedanceMeasurementerFirst.BackColor = System.Drawing.Color.Transparent;
            this.impedanceMeasurementerFirst.IsConnectedImpedanceRequired = false;
            resources.ApplyResources(this.impedanceMeasurementerFirst, "impedanceMeasurementerFirst");
            this.impedanceMeasurementerFirst.Name = "impedanceMeasurementerFirst";
            // 
            // impedanceMeasurement2TabPage
            // 
            resources.ApplyResources(this.impedanceMeasurement2TabPage, "impedanceMeasurement2TabPage");
            this.impedanceMeasurement2TabPage.Controls.Add(this.impedanceMeasurementerSecond);
            this.impedanceMeasurement2TabPage.Name = "impedanceMeasurement2TabPage";
            this.impedanceMeasurement2TabPage.UseVisualStyleBackColor = true;
            // 
            // impedanceMeasurementerSecond
            // 
            this.impedanceMeasurementerSecond.BackColor = System.Drawing.Color.Transparent;
            this.impedanceMeasurementerSecond.IsConnectedImpedanceRequired = true;
            resources.ApplyResources(this.impedanceMeasurementerSecond, "impedanceMeasurementerSecond");
            this.impedanceMeasurementerSecond.Name = "impedanceMeasurementerSecond";
            // 
            // impedanceMeasurement3TabPage
            // 
            resources.ApplyResources(this.impedanceMeasurement3TabPage, "impedanceMeasurement3TabPage");
            this.impedanceMeasurement3TabPage.Controls.Add(this.impedanceMeasurementerThird);
            this.impedanceMeasurement3TabPage.Name = "impedanceMeasurement3TabPage";
            this.impedanceMeasurement3TabPage.UseVisualStyleBackColor = true;
            // 
            // impedanceMeasurementerThird
            // 
            this.impedanceMeasurementerThird.BackColor = System.Drawing.Color.Transparent;
            this.impedanceMeasurementerThird.IsConnectedImpedanceRequired = false;
            resources.ApplyResources(this.impedanceMeasurementerThird, "impedanceMeasurementerThird");
            this.impedanceMeasurementerThird.Name = "impedanceMeasurementerThird";
            // 
            // saveCalibrationFactorsTabPage
            // 
            this.saveCalibrationFactorsTabPage.Controls.Add(this.saveCalibrationFactorsControl);
            resources.ApplyResources(this.saveCalibrationFactorsTabPage, "saveCalibrationFactorsTabPage");
            this.saveCalibrationFactorsTabPage.Name = "saveCalibrationFactorsTabPage";
            this.saveCalibrationFactorsTabPage.UseVisualStyleBackColor = true;
            // 
            // saveCalibrationFactorsControl
            // 
            resources.ApplyResources(this.saveCalibrationFactorsControl, "saveCalibrationFactorsControl");
            this.saveCalibrationFactorsControl.Name = "saveCalibrationFactorsControl";
            // 
            // commissioningTabPage
            // 
            resources.ApplyResources(this.commissioningTabPage, "commissioningTabPage");
            this.commissioningTabPage.Controls.Add(this.commissioningTabControl);
            this.commissioningTabPage.Name = "commissioningTabPage";
            this.commissioningTabPage.UseVisualStyleBackColor = true;
            // 
            // commissioningTabControl
            // 
            this.commissioningTabControl.Controls.Add(this.findReferenceImpedanceTabPage);
            this.commissioningTabControl.Controls.Add(this.enableTripLogicTabPage);
            resources.ApplyResources(this.commissioningTabControl, "commissioningTabControl");
            this.commissioningTabControl.Name = "commissioningTabControl";
            this.commissioningTabControl.SelectedIndex = 0;
            this.commissioningTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.commissioningTabControl_Selecting);
            this.commissioningTabControl.SelectedIndexChanged += new System.EventHandler(this.commissioningTabControl_SelectedIndexChanged);
            // 
            // findReferenceImpedanceTabPage
            // 
            resources.ApplyResources(this.findReferenceImpedanceTabPage, "findReferenceImpedanceTabPage");
            this.findReferenceImpedanceTabPage.Controls.Add(this.commissioningFindReferenceImpedanceControl);
            this.findReferenceImpedanceTabPage.Name = "findReferenceImpedanceTabPage";
            this.findReferenceImpedanceTabPage.UseVisualStyleBackColor = true;
            // 
            // commissioningFindReferenceImpedanceControl
            // 
            this.commissioningFindReferenceImpedanceControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.commissioningFindReferenceImpedanceControl, "commissioningFindReferenceImpedanceControl");
            this.commissioningFindReferenceImpedanceControl.Name = "commissioningFindReferenceImpedanceControl";
            // 
            // enableTripLogicTabPage
            // 
            resources.ApplyResources(this.enableTripLogicTabPage, "enableTripLogicTabPage");
            this.enableTripLogicTabPage.Controls.Add(this.commissioningSaveRefImpControl);
            this.enableTripLogicTabPage.Name = "enableTripLogicTabPage";
            this.enableTripLogicTabPage.UseVisualStyleBackColor = true;
            // 
            // commissioningSaveRefImpControl
            // 
            resources.ApplyResources(this.commissioningSaveRefImpControl, "commissioningSaveRefImpControl");
            this.commissioningSaveRefImpControl.Name = "commissioningSaveRefImpControl";
            // 
            // monitoringTabPage
            // 
            resources.ApplyResources(this.monitoringTabPage, "monitoringTabPage");
            this.monitoringTabPage.Controls.Add(this.rotorMonitoringControl);
            this.monitoringTabPage.Controls.Add(this.statorMonitoringControl);
            this.monitoringTabPage.Name = "monitoringTabPage";
            this.monitoringTabPage.UseVisualStyleBackColor = true;
            // 
            // rotorMonitoringControl
            // 
            resources.ApplyResources(this.rotorMonitoringControl, "rotorMonitoringControl");
            this.rotorMonitoringControl.BackColor = System.Drawing.Color.Transparent;
            this.rotorMonitoringControl.Name = "rotorMonitoringControl";
            // 
            // statorMonitoringControl
            // 
            this.statorMonitoringControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.statorMonitoringControl, "statorMonitoringControl");
            this.statorMonitoringControl.Name = "statorMonitoringControl";
            // 
            // auditingTabPage
            // 
            resources.ApplyResources(this.auditingTabPage, "auditingTabPage");
            this.auditingTabPage.Controls.Add(this.auditingControl1);
            this.auditingTabPage.Name = "auditingTabPage";
            this.auditingTabPage.UseVisualStyleBackColor = true;
            // 
            // auditingControl1
            // 
            this.auditingControl1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.auditingControl1, "auditingControl1");
            this.auditingControl1.Name = "auditingControl1";
            // 
            // selectFunctionControl
            // 
            this.selectFunctionControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.selectFunctionControl, "selectFunctionControl");
            this.selectFunctionControl.Name = "selectFunctionControl";
            // 
            // GITToolStrip
            // 
            this.GITToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectFunctionToolStripLabel,
            this.selectFunctionToolStripComboBox,
            this.PSTToolStripButton,
            this.toolStripSeparator1,
            this.functionTrippingToolStripLabel,
            this.functionTrippingToolStripButton,
            this.toolStripSeparator2,
            this.startStatorMeasurementToolStripButton,
            this.stopStatorMeasurementToolStripButton,
            this.startRotorToolStripButton,
            this.stopRotorToolStripButton,
            this.toolStripSeparator3});
            resources.ApplyResources(this.GITToolStrip, "GITToolStrip");
            this.GITToolStrip.Name = "GITToolStrip";
            // 
            // selectFunctionToolStripLabel
            // 
            this.selectFunctionToolStripLabel.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.selectFunctionToolStripLabel.Name = "selectFunctionToolStripLabel";
            resources.ApplyResources(this.selectFunctionToolStripLabel, "selectFunctionToolStripLabel");
            // 
            // selectFunctionToolStripComboBox
            // 
            resources.ApplyResources(this.selectFunctionToolStripComboBox, "selectFunctionToolStripComboBox");
            this.selectFunctionToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectFunctionToolStripComboBox.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.selectFunctionToolStripComboBox.Name = "selectFunctionToolStripComboBox";
            // 
            // PSTToolStripButton
            // 
            this.PSTToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.PSTToolStripButton, "PSTToolStripButton");
            this.PSTToolStripButton.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.PSTToolStripButton.Name = "PSTToolStripButton";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // functionTrippingToolStripLabel
            // 
            this.functionTrippingToolStripLabel.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.functionTrippingToolStripLabel.Name = "functionTrippingToolStripLabel";
            resources.ApplyResources(this.functionTrippingToolStripLabel, "functionTrippingToolStripLabel");
            // 
            // functionTrippingToolStripButton
            // 
            this.functionTrippingToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.functionTrippingToolStripButton, "functionTrippingToolStripButton");
            this.functionTrippingToolStripButton.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.functionTrippingToolStripButton.Name = "functionTrippingToolStripButton";
            this.functionTrippingToolStripButton.Click += new System.EventHandler(this.functionTrippingToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // startStatorMeasurementToolStripButton
            // 
            this.startStatorMeasurementToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.startStatorMeasurementToolStripButton, "startStatorMeasurementToolStripButton");
            this.startStatorMeasurementToolStripButton.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.startStatorMeasurementToolStripButton.Name = "startStatorMeasurementToolStripButton";
            // 
            // stopStatorMeasurementToolStripButton
            // 
            this.stopStatorMeasurementToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.stopStatorMeasurementToolStripButton, "stopStatorMeasurementToolStripButton");
            this.stopStatorMeasurementToolStripButton.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.stopStatorMeasurementToolStripButton.Name = "stopStatorMeasurementToolStripButton";
            // 
            // startRotorToolStripButton
            // 
            this.startRotorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.startRotorToolStripButton, "startRotorToolStripButton");
            this.startRotorToolStripButton.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.startRotorToolStripButton.Name = "startRotorToolStripButton";
            // 
            // stopRotorToolStripButton
            // 
            this.stopRotorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.stopRotorToolStripButton, "stopRotorToolStripButton");
            this.stopRotorToolStripButton.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.stopRotorToolStripButton.Name = "stopRotorToolStripButton";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // GITMenuStrip
            // 
            this.GITMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.measurementToolStripMenuItem,
            this.trippingToolStripMenuItem});
            resources.ApplyResources(this.GITMenuStrip, "GITMenuStrip");
            this.GITMenuStrip.Name = "GITMenuStrip";
            // 
            // measurementToolStripMenuItem
            // 
            this.measurementToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.starStatortReadingValuesFromIEDToolStripMenuItem,
            this.stopStatorReadingValuesFromIEDToolStripMenuItem,
            this.startRotorReadingValuesFromIEDToolStripMenuItem,
            this.stopRotorReadingValuesFromIEDToolStripMenuItem});
            this.measurementToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.measurementToolStripMenuItem.MergeIndex = 3600;
            this.measurementToolStripMenuItem.Name = "measurementToolStripMenuItem";
            resources.ApplyResources(this.measurementToolStripMenuItem, "measurementToolStripMenuItem");
            // 
            // starStatortReadingValuesFromIEDToolStripMenuItem
            // 
            this.starStatortReadingValuesFromIEDToolStripMenuItem.Name = "starStatortReadingValuesFromIEDToolStripMenuItem";
            resources.ApplyResources(this.starStatortReadingValuesFromIEDToolStripMenuItem, "starStatortReadingValuesFromIEDToolStripMenuItem");
            // 
            // stopStatorReadingValuesFromIEDToolStripMenuItem
            // 
            this.stopStatorReadingValuesFromIEDToolStripMenuItem.Name = "stopStatorReadingValuesFromIEDToolStripMenuItem";
            resources.ApplyResources(this.stopStatorReadingValuesFromIEDToolStripMenuItem, "stopStatorReadingValuesFromIEDToolStripMenuItem");
            // 
            // startRotorReadingValuesFromIEDToolStripMenuItem
            // 
            this.startRotorReadingValuesFromIEDToolStripMenuItem.Name = "startRotorReadingValuesFromIEDToolStripMenuItem";
            resources.ApplyResources(this.startRotorReadingValuesFromIEDToolStripMenuItem, "startRotorReadingValuesFromIEDToolStripMenuItem");
            // 
            // stopRotorReadingValuesFromIEDToolStripMenuItem
            // 
            this.stopRotorReadingValuesFromIEDToolStripMenuItem.Name = "stopRotorReadingValuesFromIEDToolStripMenuItem";
            resources.ApplyResources(this.stopRotorReadingValuesFromIEDToolStripMenuItem, "stopRotorReadingValuesFromIEDToolStripMenuItem");
            // 
            // trippingToolStripMenuItem
            // 
            this.trippingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableToolStripMenuItem,
            this.disableToolStripMenuItem});
            this.trippingToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.trippingToolStripMenuItem.MergeIndex = 3700;
            this.trippingToolStripMenuItem.Name = "trippingToolStripMenuItem";
            resources.ApplyResources(this.trippingToolStripMenuItem, "trippingToolStripMenuItem");
            // 
            // enableToolStripMenuItem
            // 
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            resources.ApplyResources(this.enableToolStripMenuItem, "enableToolStripMenuItem");
            // 
            // disableToolStripMenuItem
            // 
            this.disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            resources.ApplyResources(this.disableToolStripMenuItem, "disableToolStripMenuItem");
            // 
            // GITMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.selectFunctionControl);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.GITMenuStrip);
            this.Controls.Add(this.GITToolStrip);
            this.MainMenuStrip = this.GITMenuStrip;
            this.Name = "GITMainForm";
            this.Load += new System.EventHandler(GITMainForm_Load);
            this.Shown += new System.EventHandler(GITMainForm_Shown);
            this.mainTabControl.ResumeLayout(false);
            this.installingTabPage.ResumeLayout(false);
            this.calibratingTabPage.ResumeLayout(false);
            this.calibratingTabControl.ResumeLayout(false);
            this.impedanceMeasurement1TabPage.ResumeLayout(false);
            this.impedanceMeasurement2TabPage.ResumeLayout(false);
            this.impedanceMeasurement3TabPage.ResumeLayout(false);
            this.saveCalibrationFactorsTabPage.ResumeLayout(false);
            this.commissioningTabPage.ResumeLayout(false);
            this.commissioningTabControl.ResumeLayout(false);
            this.findReferenceImpedanceTabPage.ResumeLayout(false);
            this.enableTripLogicTabPage.ResumeLayout(false);
            this.monitoringTabPage.ResumeLayout(false);
            this.auditingTabPage.ResumeLayout(false);
            this.GITToolStrip.ResumeLayout(false);
            this.GITToolStrip.PerformLayout();
            this.GITMenuStrip.ResumeLayout(false);
            this.GITMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
