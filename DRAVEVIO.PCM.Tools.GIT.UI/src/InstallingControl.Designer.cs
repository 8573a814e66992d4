using System;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    partial class InstallingControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {

                if (this.installingStatusChanged != null)
                {
                    foreach (EventHandler<ProcessStatusEventArgs> handler in installingStatusChanged.GetInvocationList())
                    {
                        this.installingStatusChanged -= handler;

                    }
                }
                if (this.ErrorOccurred != null)
                {
                    foreach (EventHandler<ErrorEventArgs> handler in ErrorOccurred.GetInvocationList())
                    {
                        this.ErrorOccurred -= handler;

                    }
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DRAVEVIO.PCM.Tools.GIT.Controls.Level level1 = new DRAVEVIO.PCM.Tools.GIT.Controls.Level();
            DRAVEVIO.PCM.Tools.GIT.Controls.Level level2 = new DRAVEVIO.PCM.Tools.GIT.Controls.Level();
            DRAVEVIO.PCM.Tools.GIT.Controls.Level level3 = new DRAVEVIO.PCM.Tools.GIT.Controls.Level();
            DRAVEVIO.PCM.Tools.GIT.Controls.Level level4 = new DRAVEVIO.PCM.Tools.GIT.Controls.Level();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallingControl));
            this.totalGroupBox = new System.Windows.Forms.GroupBox();
            this.lblVoltageRms = new System.Windows.Forms.Label();
            this.lblCurrentRms = new System.Windows.Forms.Label();
            this.totalVoltNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.totalCurrNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.totalCurrVerticalScale = new DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale();
            this.totalVoltVerticalScale = new DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale();
            this.label39 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.functionGroupBox = new System.Windows.Forms.GroupBox();
            this.lblVpCurrentPeak = new System.Windows.Forms.Label();
            this.lblVoltagePeak = new System.Windows.Forms.Label();
            this.currNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.voltNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.currVerticalScale = new DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale();
            this.voltVerticalScale = new DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale();
            this.installingToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gbREX060Settings = new System.Windows.Forms.GroupBox();
            this.settingsComboBox = new System.Windows.Forms.ComboBox();
            this.settingLabel = new System.Windows.Forms.Label();
            this.commentLabel = new System.Windows.Forms.Label();
            this.commentRichTextBox = new System.Windows.Forms.RichTextBox();
            this.installingStatusLabel = new System.Windows.Forms.Label();
            this.submitButton = new System.Windows.Forms.Button();
            this.installingRotatingCircle = new DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle();
            this.lblNoteForCurrent = new System.Windows.Forms.Label();
            this.totalGroupBox.SuspendLayout();
            this.functionGroupBox.SuspendLayout();
            this.gbREX060Settings.SuspendLayout();
            this.SuspendLayout();
            // 
            // totalGroupBox
            // 
            this.totalGroupBox.Controls.Add(this.lblVoltageRms);
            this.totalGroupBox.Controls.Add(this.lblCurrentRms);
            this.totalGroupBox.Controls.Add(this.totalVoltNumericTextBox);
            this.totalGroupBox.Controls.Add(this.totalCurrNumericTextBox);
            this.totalGroupBox.Controls.Add(this.totalCurrVerticalScale);
            this.totalGroupBox.Controls.Add(this.totalVoltVerticalScale);
            this.totalGroupBox.Controls.Add(this.label39);
            this.totalGroupBox.Controls.Add(this.label43);
            resources.ApplyResources(this.totalGroupBox, "totalGroupBox");
            this.totalGroupBox.Name = "totalGroupBox";
            this.totalGroupBox.TabStop = false;
            this.installingToolTip.SetToolTip(this.totalGroupBox, resources.GetString("totalGroupBox.ToolTip"));
            // 
            // lblVoltageRms
            // 
            resources.ApplyResources(this.lblVoltageRms, "lblVoltageRms");
            this.lblVoltageRms.Name = "lblVoltageRms";
            // 
            // lblCurrentRms
            // 
            resources.ApplyResources(this.lblCurrentRms, "lblCurrentRms");
            this.lblCurrentRms.Name = "lblCurrentRms";
            // 
            // totalVoltNumericTextBox
            // 
            this.totalVoltNumericTextBox.AllowExponential = false;
            this.totalVoltNumericTextBox.AllowInteger = false;
            this.totalVoltNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.totalVoltNumericTextBox, "totalVoltNumericTextBox");
            this.totalVoltNumericTextBox.Name = "totalVoltNumericTextBox";
            this.totalVoltNumericTextBox.ReadOnly = true;
            // 
            // totalCurrNumericTextBox
            // 
            this.totalCurrNumericTextBox.AllowExponential = false;
            this.totalCurrNumericTextBox.AllowInteger = false;
            this.totalCurrNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.totalCurrNumericTextBox, "totalCurrNumericTextBox");
            this.totalCurrNumericTextBox.Name = "totalCurrNumericTextBox";
            this.totalCurrNumericTextBox.ReadOnly = true;
            // 
            // totalCurrVerticalScale
            // 
            resources.ApplyResources(this.totalCurrVerticalScale, "totalCurrVerticalScale");
            this.totalCurrVerticalScale.BackColor = System.Drawing.Color.Transparent;
            this.totalCurrVerticalScale.FillColor = System.Drawing.Color.Red;
            this.totalCurrVerticalScale.LevelsList = new DRAVEVIO.PCM.Tools.GIT.Controls.Level[0];
            this.totalCurrVerticalScale.Maximum = 420;
            this.totalCurrVerticalScale.Minimum = 0;
            this.totalCurrVerticalScale.Name = "totalCurrVerticalScale";
            this.totalCurrVerticalScale.ScaleType = DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale.Scale.Linear;
            this.totalCurrVerticalScale.ShowMaxLevel = true;
            this.totalCurrVerticalScale.ShowMinLevel = true;
            this.totalCurrVerticalScale.Step = 1;
            this.totalCurrVerticalScale.Value = 0D;
            // 
            // totalVoltVerticalScale
            // 
            resources.ApplyResources(this.totalVoltVerticalScale, "totalVoltVerticalScale");
            this.totalVoltVerticalScale.BackColor = System.Drawing.Color.Transparent;
            this.totalVoltVerticalScale.FillColor = System.Drawing.Color.Red;
            this.totalVoltVerticalScale.LevelsList = new DRAVEVIO.PCM.Tools.GIT.Controls.Level[0];
            this.totalVoltVerticalScale.Maximum = 420;
            this.totalVoltVerticalScale.Minimum = 0;
            this.totalVoltVerticalScale.Name = "totalVoltVerticalScale";
            this.totalVoltVerticalScale.ScaleType = DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale.Scale.Linear;
            this.totalVoltVerticalScale.ShowMaxLevel = true;
            this.totalVoltVerticalScale.ShowMinLevel = true;
            this.totalVoltVerticalScale.Step = 1;
            this.totalVoltVerticalScale.Value = 0D;
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // functionGroupBox
            // 
            this.functionGroupBox.Controls.Add(this.lblVpCurrentPeak);
            this.functionGroupBox.Controls.Add(this.lblVoltagePeak);
            this.functionGroupBox.Controls.Add(this.currNumericTextBox);
            this.functionGroupBox.Controls.Add(this.voltNumericTextBox);
            this.functionGroupBox.Controls.Add(this.currVerticalScale);
            this.functionGroupBox.Controls.Add(this.voltVerticalScale);
            this.functionGroupBox.Controls.Add(this.label11);
            this.functionGroupBox.Controls.Add(this.label4);
            resources.ApplyResources(this.functionGroupBox, "functionGroupBox");
            this.functionGroupBox.Name = "functionGroupBox";
            this.functionGroupBox.TabStop = false;
            this.installingToolTip.SetToolTip(this.functionGroupBox, resources.GetString("functionGroupBox.ToolTip"));
            // 
            // lblVpCurrentPeak
            // 
            resources.ApplyResources(this.lblVpCurrentPeak, "lblVpCurrentPeak");
            this.lblVpCurrentPeak.Name = "lblVpCurrentPeak";
            // 
            // lblVoltagePeak
            // 
            resources.ApplyResources(this.lblVoltagePeak, "lblVoltagePeak");
            this.lblVoltagePeak.Name = "lblVoltagePeak";
            // 
            // currNumericTextBox
            // 
            this.currNumericTextBox.AllowExponential = false;
            this.currNumericTextBox.AllowInteger = false;
            this.currNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.currNumericTextBox, "currNumericTextBox");
            this.currNumericTextBox.Name = "currNumericTextBox";
            this.currNumericTextBox.ReadOnly = true;
            // 
            // voltNumericTextBox
            // 
            this.voltNumericTextBox.AllowExponential = false;
            this.voltNumericTextBox.AllowInteger = false;
            this.voltNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.voltNumericTextBox, "voltNumericTextBox");
            this.voltNumericTextBox.Name = "voltNumericTextBox";
            this.voltNumericTextBox.ReadOnly = true;
            // 
            // currVerticalScale
            // 
            resources.ApplyResources(this.currVerticalScale, "currVerticalScale");
            this.currVerticalScale.BackColor = System.Drawing.Color.Transparent;
            this.currVerticalScale.FillColor = System.Drawing.Color.Red;
            resources.ApplyResources(level1, "level1");
            level1.Position = 17F;
            level1.ShowPositionValue = false;
            resources.ApplyResources(level2, "level2");
            level2.Position = 160F;
            level2.ShowPositionValue = false;
            this.currVerticalScale.LevelsList = new DRAVEVIO.PCM.Tools.GIT.Controls.Level[] {
        level1,
        level2};
            this.currVerticalScale.Maximum = 420;
            this.currVerticalScale.Minimum = 0;
            this.currVerticalScale.Name = "currVerticalScale";
            this.currVerticalScale.ScaleType = DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale.Scale.Logarithmic;
            this.currVerticalScale.ShowMaxLevel = false;
            this.currVerticalScale.ShowMinLevel = false;
            this.currVerticalScale.Step = 1;
            this.currVerticalScale.Value = 0D;
            // 
            // voltVerticalScale
            // 
            resources.ApplyResources(this.voltVerticalScale, "voltVerticalScale");
            this.voltVerticalScale.BackColor = System.Drawing.Color.Transparent;
            this.voltVerticalScale.FillColor = System.Drawing.Color.Red;
            resources.ApplyResources(level3, "level3");
            level3.Position = 1F;
            level3.ShowPositionValue = false;
            resources.ApplyResources(level4, "level4");
            level4.Position = 114F;
            level4.ShowPositionValue = false;
            this.voltVerticalScale.LevelsList = new DRAVEVIO.PCM.Tools.GIT.Controls.Level[] {
        level3,
        level4};
            this.voltVerticalScale.Maximum = 420;
            this.voltVerticalScale.Minimum = 0;
            this.voltVerticalScale.Name = "voltVerticalScale";
            this.voltVerticalScale.ScaleType = DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale.Scale.Logarithmic;
            this.voltVerticalScale.ShowMaxLevel = false;
            this.voltVerticalScale.ShowMinLevel = false;
            this.voltVerticalScale.Step = 1;
            this.voltVerticalScale.Value = 0D;
            // 
            // gbREX060Settings
            // 
            resources.ApplyResources(this.gbREX060Settings, "gbREX060Settings");
            this.gbREX060Settings.Controls.Add(this.settingsComboBox);
            this.gbREX060Settings.Controls.Add(this.settingLabel);
            this.gbREX060Settings.Controls.Add(this.commentLabel);
            this.gbREX060Settings.Controls.Add(this.commentRichTextBox);
            this.gbREX060Settings.Name = "gbREX060Settings";
            this.gbREX060Settings.TabStop = false;
            this.installingToolTip.SetToolTip(this.gbREX060Settings, resources.GetString("gbREX060Settings.ToolTip"));
            // 
            // settingsComboBox
            // 
            resources.ApplyResources(this.settingsComboBox, "settingsComboBox");
            this.settingsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.settingsComboBox.FormattingEnabled = true;
            this.settingsComboBox.Name = "settingsComboBox";
            // 
            // settingLabel
            // 
            resources.ApplyResources(this.settingLabel, "settingLabel");
            this.settingLabel.Name = "settingLabel";
            // 
            // commentLabel
            // 
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.Name = "commentLabel";
            // 
            // commentRichTextBox
            // 
            resources.ApplyResources(this.commentRichTextBox, "commentRichTextBox");
            this.commentRichTextBox.Name = "commentRichTextBox";
            // 
            // installingStatusLabel
            // 
            resources.ApplyResources(this.installingStatusLabel, "installingStatusLabel");
            this.installingStatusLabel.Name = "installingStatusLabel";
            // 
            // submitButton
            // 
            resources.ApplyResources(this.submitButton, "submitButton");
            this.submitButton.Name = "submitButton";
            this.submitButton.UseVisualStyleBackColor = true;
            // 
            // installingRotatingCircle
            // 
            this.installingRotatingCircle.Active = false;
            resources.ApplyResources(this.installingRotatingCircle, "installingRotatingCircle");
            this.installingRotatingCircle.Color = System.Drawing.Color.Blue;
            this.installingRotatingCircle.InnerCircleRadius = 5;
            this.installingRotatingCircle.Name = "installingRotatingCircle";
            this.installingRotatingCircle.NumberSpoke = 12;
            this.installingRotatingCircle.OuterCircleRadius = 11;
            this.installingRotatingCircle.RotationSpeed = 100;
            this.installingRotatingCircle.SpokeThickness = 2;
            this.installingRotatingCircle.StylePreset = DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle.StylePresets.MacOSX;
            // 
            // lblNoteForCurrent
            // 
            resources.ApplyResources(this.lblNoteForCurrent, "lblNoteForCurrent");
            this.lblNoteForCurrent.Name = "lblNoteForCurrent";
            // 
            // InstallingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNoteForCurrent);
            this.Controls.Add(this.gbREX060Settings);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.installingStatusLabel);
            this.Controls.Add(this.installingRotatingCircle);
            this.Controls.Add(this.totalGroupBox);
            this.Controls.Add(this.functionGroupBox);
            this.Name = "InstallingControl";
            this.totalGroupBox.ResumeLayout(false);
            this.totalGroupBox.PerformLayout();
            this.functionGroupBox.ResumeLayout(false);
            this.functionGroupBox.PerformLayout();
            this.gbREX060Settings.ResumeLayout(false);
            this.gbREX060Settings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        internal event EventHandler<ErrorEventArgs> ErrorOccurred;

        #region Fields

        private DRAVEVIO.PCM.Tools.GIT.Logic.PDSManager pdsmanager;
        private DRAVEVIO.PCM.Tools.GIT.Logic.PSTManager pstManager;
        private DRAVEVIO.PCM.Tools.GIT.Logic.MonitoringFacade monitoringFacade;
        private DRAVEVIO.PCM.Tools.GIT.Logic.ParameterFacade parameterFacade;
        private DRAVEVIO.PCM.Tools.GIT.Logic.ConfigurationFacade configFacade;
        private DRAVEVIO.PCM.Tools.GIT.Enumerations.ProcessStatus installingStatus;
        private DRAVEVIO.PCM.Tools.GIT.Logic.FunctionSelection functionSelection;
        private DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject selectedNSO;
        private ProgressForm progressDialogBox;
        private DRAVEVIO.PCM.Tools.GIT.Logic.InstallingBarDataProvider dataProvider;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox totalGroupBox;
        private DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale currVerticalScale;
        internal event EventHandler<ProcessStatusEventArgs> installingStatusChanged;
        internal event EventHandler InstallationFactorsUpdated;
        internal event EventHandler MeasurementStopped;
        internal event EventHandler MeasurementStarted;
        private string startText = string.Empty;
        private string stopText = string.Empty;
        private System.Drawing.Image installationReportImage;
        private string voltageSignalStatus = string.Empty;
        private string currentSignalStatus = string.Empty;
        private DRAVEVIO.PCM.Tools.GIT.Enumerations.FunctionBlock selectedFb;
        private string statorCommentString = string.Empty;
        private string rotorCommentString = string.Empty;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label11;
        private DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale voltVerticalScale;
        private System.Windows.Forms.GroupBox functionGroupBox;
        private DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale totalVoltVerticalScale;
        private DRAVEVIO.PCM.Tools.GIT.Controls.VerticalScale totalCurrVerticalScale;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ToolTip installingToolTip;
        private DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle installingRotatingCircle;
        private System.Windows.Forms.Label installingStatusLabel;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox voltNumericTextBox;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox totalVoltNumericTextBox;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox totalCurrNumericTextBox;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox currNumericTextBox;
        private System.Windows.Forms.Button submitButton;
        private System.Windows.Forms.RichTextBox commentRichTextBox;
        private System.Windows.Forms.GroupBox gbREX060Settings;
        private System.Windows.Forms.ComboBox settingsComboBox;
        private System.Windows.Forms.Label settingLabel;
        private System.Windows.Forms.Label commentLabel;
        private System.Windows.Forms.Label lblVoltagePeak;
        private System.Windows.Forms.Label lblVoltageRms;
        private System.Windows.Forms.Label lblCurrentRms;
        private System.Windows.Forms.Label lblVpCurrentPeak;
        private System.Windows.Forms.Label lblNoteForCurrent;
        #endregion
    }
}
