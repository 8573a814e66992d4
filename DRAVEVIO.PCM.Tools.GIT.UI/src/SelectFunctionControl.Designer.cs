namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal partial class SelectFunctionControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFunctionControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.signalsGroupBox = new System.Windows.Forms.GroupBox();
            this.elementHostForTripSignalStatusLED = new System.Windows.Forms.Integration.ElementHost();
            this.tripSignalStatusLED = new DRAVEVIO.PCM.PCMUILibrary.LEDControl.LEDControl();
            this.elementHostForCurrStatusLED = new System.Windows.Forms.Integration.ElementHost();
            this.currStatusLED = new DRAVEVIO.PCM.PCMUILibrary.LEDControl.LEDControl();
            this.elementHostForVoltageStatusLED = new System.Windows.Forms.Integration.ElementHost();
            this.voltageStatusLED = new DRAVEVIO.PCM.PCMUILibrary.LEDControl.LEDControl();
            this.tripSignalStatusTextBox = new System.Windows.Forms.TextBox();
            this.currStatusTextBox = new System.Windows.Forms.TextBox();
            this.voltageStatusTextBox = new System.Windows.Forms.TextBox();
            this.tripSignalLabel = new System.Windows.Forms.Label();
            this.currFreqNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.voltFreqNumericTextBox = new DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.errorTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.voltFreqNumericLabel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.SelectFunctionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.signalsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.signalsGroupBox);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // signalsGroupBox
            // 
            this.signalsGroupBox.Controls.Add(this.elementHostForTripSignalStatusLED);
            this.signalsGroupBox.Controls.Add(this.elementHostForCurrStatusLED);
            this.signalsGroupBox.Controls.Add(this.elementHostForVoltageStatusLED);
            this.signalsGroupBox.Controls.Add(this.tripSignalStatusTextBox);
            this.signalsGroupBox.Controls.Add(this.currStatusTextBox);
            this.signalsGroupBox.Controls.Add(this.voltageStatusTextBox);
            this.signalsGroupBox.Controls.Add(this.tripSignalLabel);
            this.signalsGroupBox.Controls.Add(this.currFreqNumericTextBox);
            this.signalsGroupBox.Controls.Add(this.voltFreqNumericTextBox);
            this.signalsGroupBox.Controls.Add(this.label12);
            this.signalsGroupBox.Controls.Add(this.errorTextBox);
            this.signalsGroupBox.Controls.Add(this.label13);
            this.signalsGroupBox.Controls.Add(this.voltFreqNumericLabel);
            this.signalsGroupBox.Controls.Add(this.label16);
            this.signalsGroupBox.Controls.Add(this.label18);
            resources.ApplyResources(this.signalsGroupBox, "signalsGroupBox");
            this.signalsGroupBox.Name = "signalsGroupBox";
            this.signalsGroupBox.TabStop = false;
            // 
            // elementHostForTripSignalStatusLED
            // 
            resources.ApplyResources(this.elementHostForTripSignalStatusLED, "elementHostForTripSignalStatusLED");
            this.elementHostForTripSignalStatusLED.Name = "elementHostForTripSignalStatusLED";
            this.elementHostForTripSignalStatusLED.Child = this.tripSignalStatusLED;
            // 
            // elementHostForCurrStatusLED
            // 
            resources.ApplyResources(this.elementHostForCurrStatusLED, "elementHostForCurrStatusLED");
            this.elementHostForCurrStatusLED.Name = "elementHostForCurrStatusLED";
            this.elementHostForCurrStatusLED.Child = this.currStatusLED;
            // 
            // elementHostForVoltageStatusLED
            // 
            resources.ApplyResources(this.elementHostForVoltageStatusLED, "elementHostForVoltageStatusLED");
            this.elementHostForVoltageStatusLED.Name = "elementHostForVoltageStatusLED";
            this.elementHostForVoltageStatusLED.Child = this.voltageStatusLED;
            // 
            // tripSignalStatusTextBox
            // 
            resources.ApplyResources(this.tripSignalStatusTextBox, "tripSignalStatusTextBox");
            this.tripSignalStatusTextBox.Name = "tripSignalStatusTextBox";
            this.tripSignalStatusTextBox.ReadOnly = true;
            // 
            // currStatusTextBox
            // 
            resources.ApplyResources(this.currStatusTextBox, "currStatusTextBox");
            this.currStatusTextBox.Name = "currStatusTextBox";
            this.currStatusTextBox.ReadOnly = true;
            // 
            // voltageStatusTextBox
            // 
            resources.ApplyResources(this.voltageStatusTextBox, "voltageStatusTextBox");
            this.voltageStatusTextBox.Name = "voltageStatusTextBox";
            this.voltageStatusTextBox.ReadOnly = true;
            // 
            // tripSignalLabel
            // 
            resources.ApplyResources(this.tripSignalLabel, "tripSignalLabel");
            this.tripSignalLabel.Name = "tripSignalLabel";
            // 
            // currFreqNumericTextBox
            // 
            this.currFreqNumericTextBox.AllowExponential = false;
            this.currFreqNumericTextBox.AllowInteger = false;
            this.currFreqNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.currFreqNumericTextBox, "currFreqNumericTextBox");
            this.currFreqNumericTextBox.Name = "currFreqNumericTextBox";
            this.currFreqNumericTextBox.ReadOnly = true;
            this.SelectFunctionToolTip.SetToolTip(this.currFreqNumericTextBox, resources.GetString("currFreqNumericTextBox.ToolTip"));
            this.currFreqNumericTextBox.Leave += new System.EventHandler(this.currFreqNumericTextBox_Leave);
            // 
            // voltFreqNumericTextBox
            // 
            this.voltFreqNumericTextBox.AllowExponential = false;
            this.voltFreqNumericTextBox.AllowInteger = false;
            this.voltFreqNumericTextBox.AllowSpace = false;
            resources.ApplyResources(this.voltFreqNumericTextBox, "voltFreqNumericTextBox");
            this.voltFreqNumericTextBox.Name = "voltFreqNumericTextBox";
            this.voltFreqNumericTextBox.ReadOnly = true;
            this.SelectFunctionToolTip.SetToolTip(this.voltFreqNumericTextBox, resources.GetString("voltFreqNumericTextBox.ToolTip"));
            this.voltFreqNumericTextBox.Leave += new System.EventHandler(this.voltFreqNumericTextBox_Leave);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // errorTextBox
            // 
            resources.ApplyResources(this.errorTextBox, "errorTextBox");
            this.errorTextBox.Name = "errorTextBox";
            this.errorTextBox.ReadOnly = true;
            this.SelectFunctionToolTip.SetToolTip(this.errorTextBox, resources.GetString("errorTextBox.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // voltFreqNumericLabel
            // 
            resources.ApplyResources(this.voltFreqNumericLabel, "voltFreqNumericLabel");
            this.voltFreqNumericLabel.Name = "voltFreqNumericLabel";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // SelectFunctionControl
            // 
            this.Controls.Add(this.panel1);
            this.Name = "SelectFunctionControl";
            resources.ApplyResources(this, "$this");
            this.panel1.ResumeLayout(false);
            this.signalsGroupBox.ResumeLayout(false);
            this.signalsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox signalsGroupBox;
        private System.Windows.Forms.Label tripSignalLabel;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox currFreqNumericTextBox;
        private DRAVEVIO.PCM.Tools.GIT.Controls.NumericTextBox voltFreqNumericTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox errorTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label voltFreqNumericLabel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ToolTip SelectFunctionToolTip;
        private System.Windows.Forms.TextBox currStatusTextBox;
        private System.Windows.Forms.TextBox voltageStatusTextBox;
        private System.Windows.Forms.TextBox tripSignalStatusTextBox;
        private System.Windows.Forms.Integration.ElementHost elementHostForTripSignalStatusLED;
        private DRAVEVIO.PCM.PCMUILibrary.LEDControl.LEDControl voltageStatusLED;
        private System.Windows.Forms.Integration.ElementHost elementHostForCurrStatusLED;
        private DRAVEVIO.PCM.PCMUILibrary.LEDControl.LEDControl tripSignalStatusLED;
        private System.Windows.Forms.Integration.ElementHost elementHostForVoltageStatusLED;
        private DRAVEVIO.PCM.PCMUILibrary.LEDControl.LEDControl currStatusLED;
    }
}
