namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    partial class ImpedanceMeasurementControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (calibrationStatusChanged != null)
                {
                    foreach (System.EventHandler<ProcessStatusEventArgs> del in calibrationStatusChanged.GetInvocationList())
                    {
                        this.calibrationStatusChanged -= del;
                    }
                }

                if (impedanceMeasurementSubmitted != null)
                {
                    foreach (System.EventHandler<ImpedanceSelectedEventArgs> del in impedanceMeasurementSubmitted.GetInvocationList())
                    {
                        this.impedanceMeasurementSubmitted -= del;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpedanceMeasurementControl));
            this.submitButton = new System.Windows.Forms.Button();
            this.impedanceMeasurementToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ForceButton = new System.Windows.Forms.Button();
            this.connectedImpedanceComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.calibrationStatusLabel = new System.Windows.Forms.Label();
            this.stabilityVerticalScale = new DRAVEVIO.PCM.Tools.GIT.Controls.StabilityScale();
            this.calibrationRotatingCircle = new DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle();
            this.calibratingChartControl = new DRAVEVIO.PCM.Tools.GIT.Controls.CalibratingChartControl();
            this.instructionMsgLabelFirst = new System.Windows.Forms.Label();
            this.instructionLabel = new System.Windows.Forms.Label();
            this.lblWaitToStablize = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // submitButton
            // 
            resources.ApplyResources(this.submitButton, "submitButton");
            this.submitButton.Name = "submitButton";
            this.impedanceMeasurementToolTip.SetToolTip(this.submitButton, resources.GetString("submitButton.ToolTip"));
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // ForceButton
            // 
            resources.ApplyResources(this.ForceButton, "ForceButton");
            this.ForceButton.BackColor = System.Drawing.Color.Transparent;
            this.ForceButton.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.ForceButton.FlatAppearance.BorderSize = 5;
            this.ForceButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.ForceButton.ForeColor = System.Drawing.Color.Red;
            this.ForceButton.Name = "ForceButton";
            this.impedanceMeasurementToolTip.SetToolTip(this.ForceButton, resources.GetString("ForceButton.ToolTip"));
            this.ForceButton.UseVisualStyleBackColor = false;
            this.ForceButton.Click += new System.EventHandler(this.ForceButton_Click);
            // 
            // connectedImpedanceComplexNumberControl
            // 
            resources.ApplyResources(this.connectedImpedanceComplexNumberControl, "connectedImpedanceComplexNumberControl");
            this.connectedImpedanceComplexNumberControl.Name = "connectedImpedanceComplexNumberControl";
            this.connectedImpedanceComplexNumberControl.ReadOnly = false;
            this.impedanceMeasurementToolTip.SetToolTip(this.connectedImpedanceComplexNumberControl, resources.GetString("connectedImpedanceComplexNumberControl.ToolTip"));
            this.connectedImpedanceComplexNumberControl.UnitValue = 1;
            this.connectedImpedanceComplexNumberControl.Value = null;
            // 
            // calibrationStatusLabel
            // 
            resources.ApplyResources(this.calibrationStatusLabel, "calibrationStatusLabel");
            this.calibrationStatusLabel.Name = "calibrationStatusLabel";
            // 
            // stabilityVerticalScale
            // 
            resources.ApplyResources(this.stabilityVerticalScale, "stabilityVerticalScale");
            this.stabilityVerticalScale.DefaultFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.stabilityVerticalScale.FillColor = System.Drawing.Color.Empty;
            this.stabilityVerticalScale.MinimumSize = new System.Drawing.Size(80, 250);
            this.stabilityVerticalScale.Name = "stabilityVerticalScale";
            this.stabilityVerticalScale.StabilityFactor = 10;
            this.stabilityVerticalScale.Step = 1;
            this.stabilityVerticalScale.Value = 0F;
            // 
            // calibrationRotatingCircle
            // 
            this.calibrationRotatingCircle.Active = false;
            resources.ApplyResources(this.calibrationRotatingCircle, "calibrationRotatingCircle");
            this.calibrationRotatingCircle.Color = System.Drawing.Color.Blue;
            this.calibrationRotatingCircle.InnerCircleRadius = 5;
            this.calibrationRotatingCircle.Name = "calibrationRotatingCircle";
            this.calibrationRotatingCircle.NumberSpoke = 12;
            this.calibrationRotatingCircle.OuterCircleRadius = 11;
            this.calibrationRotatingCircle.RotationSpeed = 100;
            this.calibrationRotatingCircle.SpokeThickness = 2;
            this.calibrationRotatingCircle.StylePreset = DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle.StylePresets.MacOSX;
            // 
            // calibratingChartControl
            // 
            resources.ApplyResources(this.calibratingChartControl, "calibratingChartControl");
            this.calibratingChartControl.Name = "calibratingChartControl";
            // 
            // instructionMsgLabelFirst
            // 
            resources.ApplyResources(this.instructionMsgLabelFirst, "instructionMsgLabelFirst");
            this.instructionMsgLabelFirst.Name = "instructionMsgLabelFirst";
            // 
            // instructionLabel
            // 
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblWaitToStablize
            // 
            resources.ApplyResources(this.lblWaitToStablize, "lblWaitToStablize");
            this.lblWaitToStablize.Name = "lblWaitToStablize";
            // 
            // ImpedanceMeasurementControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblWaitToStablize);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.instructionMsgLabelFirst);
            this.Controls.Add(this.calibrationStatusLabel);
            this.Controls.Add(this.stabilityVerticalScale);
            this.Controls.Add(this.calibrationRotatingCircle);
            this.Controls.Add(this.ForceButton);
            this.Controls.Add(this.calibratingChartControl);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.connectedImpedanceComplexNumberControl);
            this.Name = "ImpedanceMeasurementControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button submitButton;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl connectedImpedanceComplexNumberControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.CalibratingChartControl calibratingChartControl;
        private System.Windows.Forms.ToolTip impedanceMeasurementToolTip;
        private System.Windows.Forms.Button ForceButton;
        private DRAVEVIO.PCM.Tools.GIT.Controls.RotatingCircle calibrationRotatingCircle;
        private DRAVEVIO.PCM.Tools.GIT.Controls.StabilityScale stabilityVerticalScale;
        private System.Windows.Forms.Label calibrationStatusLabel;
        private System.Windows.Forms.Label instructionMsgLabelFirst;
        private System.Windows.Forms.Label instructionLabel;
        private System.Windows.Forms.Label lblWaitToStablize;

    }
}
