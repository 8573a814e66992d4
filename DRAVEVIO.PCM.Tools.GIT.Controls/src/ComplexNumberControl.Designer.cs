namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    public partial class ComplexNumberControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox parameterGroupBox;
        private System.Windows.Forms.Label imaginaryLabel;
        private System.Windows.Forms.Label realLabel;
        private System.Windows.Forms.Label imginaryUnitLabel;
        private System.Windows.Forms.Label realUnitLabel;
        private NumericTextBox realNumericTextBox;
        private NumericTextBox imaginaryNumericTextBox;
        private System.Windows.Forms.ToolTip complexNumberControlToolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComplexNumberControl));
            this.parameterGroupBox = new System.Windows.Forms.GroupBox();
            this.imaginaryNumericTextBox = new NumericTextBox();
            this.realNumericTextBox = new NumericTextBox();
            this.imginaryUnitLabel = new System.Windows.Forms.Label();
            this.realUnitLabel = new System.Windows.Forms.Label();
            this.imaginaryLabel = new System.Windows.Forms.Label();
            this.realLabel = new System.Windows.Forms.Label();
            this.complexNumberControlToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.parameterGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // parameterGroupBox
            //
            this.parameterGroupBox.Controls.Add(this.imaginaryNumericTextBox);
            this.parameterGroupBox.Controls.Add(this.realNumericTextBox);
            this.parameterGroupBox.Controls.Add(this.imginaryUnitLabel);
            this.parameterGroupBox.Controls.Add(this.realUnitLabel);
            this.parameterGroupBox.Controls.Add(this.imaginaryLabel);
            this.parameterGroupBox.Controls.Add(this.realLabel);
            resources.ApplyResources(this.parameterGroupBox, "parameterGroupBox");
            this.parameterGroupBox.Name = "parameterGroupBox";
            this.parameterGroupBox.TabStop = false;
            //
            // imaginaryNumericTextBox
            //
            this.imaginaryNumericTextBox.AllowExponential = true;
            this.imaginaryNumericTextBox.AllowInteger = false;
            this.imaginaryNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.imaginaryNumericTextBox, "imaginaryNumericTextBox");
            this.imaginaryNumericTextBox.Name = "imaginaryNumericTextBox";
            this.complexNumberControlToolTip.SetToolTip(this.imaginaryNumericTextBox, resources.GetString("imaginaryNumericTextBox.ToolTip"));
            this.imaginaryNumericTextBox.TextChanged += new System.EventHandler(this.imaginaryNumericTextBox_TextChanged);
            this.imaginaryNumericTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.imaginaryNumericTextBox_Validating);
            //
            // realNumericTextBox
            //
            this.realNumericTextBox.AllowExponential = true;
            this.realNumericTextBox.AllowInteger = false;
            this.realNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.realNumericTextBox, "realNumericTextBox");
            this.realNumericTextBox.Name = "realNumericTextBox";
            this.complexNumberControlToolTip.SetToolTip(this.realNumericTextBox, resources.GetString("realNumericTextBox.ToolTip"));
            this.realNumericTextBox.TextChanged += new System.EventHandler(this.realNumericTextBox_TextChanged);
            this.realNumericTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.realNumericTextBox_Validating);
            //
            // imginaryUnitLabel
            //
            resources.ApplyResources(this.imginaryUnitLabel, "imginaryUnitLabel");
            this.imginaryUnitLabel.Name = "imginaryUnitLabel";
            //
            // realUnitLabel
            //
            resources.ApplyResources(this.realUnitLabel, "realUnitLabel");
            this.realUnitLabel.Name = "realUnitLabel";
            //
            // imaginaryLabel
            //
            resources.ApplyResources(this.imaginaryLabel, "imaginaryLabel");
            this.imaginaryLabel.Name = "imaginaryLabel";
            //
            // realLabel
            //
            resources.ApplyResources(this.realLabel, "realLabel");
            this.realLabel.Name = "realLabel";
            //
            // ComplexNumberControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterGroupBox);
            this.Name = "ComplexNumberControl";
            this.parameterGroupBox.ResumeLayout(false);
            this.parameterGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
