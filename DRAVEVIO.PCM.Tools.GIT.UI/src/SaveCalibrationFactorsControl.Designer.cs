namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    partial class SaveCalibrationFactorsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveCalibrationFactorsControl));
            this.submitToPSTButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.additionK2NewComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.multiplierK1NewComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.additionK2OldComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.multiplierK1OldComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.saveCalFactorsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.presentZref1ComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.suggestedZref1ComplexNumberControl = new DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl();
            this.label3 = new System.Windows.Forms.Label();
            this.calibrationResultTextBox = new System.Windows.Forms.TextBox();
            this.calibrationResultLabel = new System.Windows.Forms.Label();
            this.IsCopyReferenceAllowed = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // submitToPSTButton
            // 
            resources.ApplyResources(this.submitToPSTButton, "submitToPSTButton");
            this.submitToPSTButton.Name = "submitToPSTButton";
            this.saveCalFactorsToolTip.SetToolTip(this.submitToPSTButton, resources.GetString("submitToPSTButton.ToolTip"));
            this.submitToPSTButton.UseVisualStyleBackColor = true;
            this.submitToPSTButton.Click += new System.EventHandler(this.submitToPSTButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // additionK2NewComplexNumberControl
            // 
            resources.ApplyResources(this.additionK2NewComplexNumberControl, "additionK2NewComplexNumberControl");
            this.additionK2NewComplexNumberControl.Name = "additionK2NewComplexNumberControl";
            this.additionK2NewComplexNumberControl.ReadOnly = false;
            this.saveCalFactorsToolTip.SetToolTip(this.additionK2NewComplexNumberControl, resources.GetString("additionK2NewComplexNumberControl.ToolTip"));
            this.additionK2NewComplexNumberControl.UnitValue = 1D;
            this.additionK2NewComplexNumberControl.Value = null;
            // 
            // multiplierK1NewComplexNumberControl
            // 
            resources.ApplyResources(this.multiplierK1NewComplexNumberControl, "multiplierK1NewComplexNumberControl");
            this.multiplierK1NewComplexNumberControl.Name = "multiplierK1NewComplexNumberControl";
            this.multiplierK1NewComplexNumberControl.ReadOnly = false;
            this.saveCalFactorsToolTip.SetToolTip(this.multiplierK1NewComplexNumberControl, resources.GetString("multiplierK1NewComplexNumberControl.ToolTip"));
            this.multiplierK1NewComplexNumberControl.UnitValue = 1D;
            this.multiplierK1NewComplexNumberControl.Value = null;
            // 
            // additionK2OldComplexNumberControl
            // 
            resources.ApplyResources(this.additionK2OldComplexNumberControl, "additionK2OldComplexNumberControl");
            this.additionK2OldComplexNumberControl.Name = "additionK2OldComplexNumberControl";
            this.additionK2OldComplexNumberControl.ReadOnly = true;
            this.saveCalFactorsToolTip.SetToolTip(this.additionK2OldComplexNumberControl, resources.GetString("additionK2OldComplexNumberControl.ToolTip"));
            this.additionK2OldComplexNumberControl.UnitValue = 1D;
            this.additionK2OldComplexNumberControl.Value = null;
            // 
            // multiplierK1OldComplexNumberControl
            // 
            resources.ApplyResources(this.multiplierK1OldComplexNumberControl, "multiplierK1OldComplexNumberControl");
            this.multiplierK1OldComplexNumberControl.Name = "multiplierK1OldComplexNumberControl";
            this.multiplierK1OldComplexNumberControl.ReadOnly = true;
            this.saveCalFactorsToolTip.SetToolTip(this.multiplierK1OldComplexNumberControl, resources.GetString("multiplierK1OldComplexNumberControl.ToolTip"));
            this.multiplierK1OldComplexNumberControl.UnitValue = 1D;
            this.multiplierK1OldComplexNumberControl.Value = null;
            // 
            // presentZref1ComplexNumberControl
            // 
            resources.ApplyResources(this.presentZref1ComplexNumberControl, "presentZref1ComplexNumberControl");
            this.presentZref1ComplexNumberControl.Name = "presentZref1ComplexNumberControl";
            this.presentZref1ComplexNumberControl.ReadOnly = true;
            this.saveCalFactorsToolTip.SetToolTip(this.presentZref1ComplexNumberControl, resources.GetString("presentZref1ComplexNumberControl.ToolTip"));
            this.presentZref1ComplexNumberControl.UnitValue = 1D;
            this.presentZref1ComplexNumberControl.Value = null;
            // 
            // suggestedZref1ComplexNumberControl
            // 
            resources.ApplyResources(this.suggestedZref1ComplexNumberControl, "suggestedZref1ComplexNumberControl");
            this.suggestedZref1ComplexNumberControl.Name = "suggestedZref1ComplexNumberControl";
            this.suggestedZref1ComplexNumberControl.ReadOnly = false;
            this.saveCalFactorsToolTip.SetToolTip(this.suggestedZref1ComplexNumberControl, resources.GetString("suggestedZref1ComplexNumberControl.ToolTip"));
            this.suggestedZref1ComplexNumberControl.UnitValue = 1D;
            this.suggestedZref1ComplexNumberControl.Value = null;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // calibrationResultTextBox
            // 
            resources.ApplyResources(this.calibrationResultTextBox, "calibrationResultTextBox");
            this.calibrationResultTextBox.Name = "calibrationResultTextBox";
            this.calibrationResultTextBox.ReadOnly = true;
            // 
            // calibrationResultLabel
            // 
            resources.ApplyResources(this.calibrationResultLabel, "calibrationResultLabel");
            this.calibrationResultLabel.Name = "calibrationResultLabel";
            // 
            // IsCopyReferenceAllowed
            // 
            resources.ApplyResources(this.IsCopyReferenceAllowed, "IsCopyReferenceAllowed");
            this.IsCopyReferenceAllowed.Checked = true;
            this.IsCopyReferenceAllowed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IsCopyReferenceAllowed.Name = "IsCopyReferenceAllowed";
            this.saveCalFactorsToolTip.SetToolTip(this.IsCopyReferenceAllowed, resources.GetString("IsCopyReferenceAllowed.ToolTip"));
            this.IsCopyReferenceAllowed.UseVisualStyleBackColor = true;
            // 
            // SaveCalibrationFactorsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.IsCopyReferenceAllowed);
            this.Controls.Add(this.calibrationResultLabel);
            this.Controls.Add(this.calibrationResultTextBox);
            this.Controls.Add(this.suggestedZref1ComplexNumberControl);
            this.Controls.Add(this.presentZref1ComplexNumberControl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.submitToPSTButton);
            this.Controls.Add(this.additionK2NewComplexNumberControl);
            this.Controls.Add(this.multiplierK1NewComplexNumberControl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.additionK2OldComplexNumberControl);
            this.Controls.Add(this.multiplierK1OldComplexNumberControl);
            this.Name = "SaveCalibrationFactorsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl multiplierK1NewComplexNumberControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl additionK2NewComplexNumberControl;
        private System.Windows.Forms.Button submitToPSTButton;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl multiplierK1OldComplexNumberControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl additionK2OldComplexNumberControl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip saveCalFactorsToolTip;
        private System.Windows.Forms.Label label3;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl presentZref1ComplexNumberControl;
        private DRAVEVIO.PCM.Tools.GIT.Controls.ComplexNumberControl suggestedZref1ComplexNumberControl;
        private System.Windows.Forms.TextBox calibrationResultTextBox;
        private System.Windows.Forms.Label calibrationResultLabel;
        private System.Windows.Forms.CheckBox IsCopyReferenceAllowed;
    }
}
