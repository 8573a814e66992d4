/*
 * Shows the live monitoring state of the selected function: voltage and current frequencies, the
 * trip signal with its trip logic status, whether the voltage and current signals are recommended,
 * and an error text. Initialize must run first, because it looks up the facades for the navigator
 * object and subscribes to the monitoring facade's SignalValueChanged event. When that event fires
 * for the selected function and carries values, BindSignals moves UpdateSignalUI onto the UI
 * thread. UpdateSignalUI reads the values inside BeginSession/EndSession pairs and paints the LEDs
 * and text boxes. Dispose detaches from the facade and clears this control's own event
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DRAVEVIO.PCM.PCMUILibrary.LEDControl;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.UI;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;
using System.Windows.Forms.Integration;
using System.Windows.Threading;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal partial class SelectFunctionControl : UserControl
    {
        string enableText = string.Empty;
        string disableText = string.Empty;
        string enabledTripLogicText = string.Empty;
        string disabledTripLogicText = string.Empty;
        /// <summary>
        /// These facades are assigned only in Initialize and stay null until then, so every handler
        /// and update method below depends on Initialize having run.
        /// </summary>
        MonitoringFacade monitoringFacade;
        ParameterFacade parameterFacade;
        FunctionSelection functionSelection;
        ConfigurationFacade configFacade;
        IPCMNavigatorStructureObject selectedNSO;
        /// <summary>
        /// Holds the last six values read, in this order: volt frequency, current frequency, trip
        /// status, volt recommended, current recommended, error string. UpdateSignalUI replaces it
        /// when any entry differs; the controls are repainted whether or not it changes.
        /// </summary>
        List<object> previousSignalsList = new List<object>();
        private PSTManager pSTManager;

        // Event to notify user that function is selected in SelectFunctionControl
        internal event EventHandler<GITStatusEventArgs> FunctionSelectionTried;
        // Event to notify user that error occurred.
        internal event EventHandler<ErrorEventArgs> ErrorOccurred;

        internal event EventHandler FunctionSelectedWhileProcessInProgress;

        /// <summary>
        /// Each LED is made round and switched on, so what the user sees is its ActiveLEDColor.
        /// Light blue over a white inactive colour is the neutral look before data arrives, and
        /// InitializeUI restores it.
        /// </summary>
        internal SelectFunctionControl()
        {
            InitializeComponent();
            this.tripSignalStatusLED.LedStyleValue = LEDStyle.Round;
            this.tripSignalStatusLED.Value = true;

            
            this.currStatusLED.LedStyleValue = LEDStyle.Round;
            this.currStatusLED.Value = true;

            this.voltageStatusLED.LedStyleValue = LEDStyle.Round;
            this.voltageStatusLED.Value = true;
            // Mouse moves over the group box are raised again as this control's MouseMove, just as
            // panel1's are, so listeners on the control also see moves over its children.
            this.signalsGroupBox.MouseMove += new MouseEventHandler(signalsGroupBox_MouseMove);
            this.voltageStatusTextBox.Text = string.Empty;
            this.currStatusTextBox.Text = string.Empty;
            this.tripSignalStatusTextBox.Text = string.Empty;
            this.voltageStatusLED.InactiveLEDColor = System.Drawing.Color.White;
            this.currStatusLED.InactiveLEDColor = System.Drawing.Color.White;
            this.tripSignalStatusLED.InactiveLEDColor = System.Drawing.Color.White;

            this.voltageStatusLED.ActiveLEDColor = System.Drawing.Color.LightBlue;
            this.currStatusLED.ActiveLEDColor = System.Drawing.Color.LightBlue;
            this.tripSignalStatusLED.ActiveLEDColor = System.Drawing.Color.LightBlue;

        }

        /// <summary>
        /// Initialize the control with required information
        /// </summary>
        /// <param name="selectedNSO"></param>
        internal void Initialize(IPCMNavigatorStructureObject selectedNSO)
        {
            this.selectedNSO = selectedNSO;
            //Get help instance and set the topic
            GITHelpProvider.GetGITHelpProvider(selectedNSO).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.SELECTFUNCTION.html"
                , System.Windows.Forms.HelpNavigator.Topic, true);

            // Each facade is looked up for the given navigator object, so the data shown belongs
            // to that object.
            this.monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNSO);
            this.parameterFacade = ParameterFacade.GetParameterFacade(selectedNSO);
            this.functionSelection = FunctionSelection.GetFunctionSelection(selectedNSO);
            this.configFacade = ConfigurationFacade.GetConfigurationFacade(selectedNSO);

            this.pSTManager = PSTManager.GetPSTManager(selectedNSO);

            // Subscribing here rather than in the constructor means no updates arrive before the
            // facades exist. Each call adds another subscription, and Dispose removes one.
            this.monitoringFacade.SignalValueChanged += new EventHandler<FunctionEventArgs>(monitoringFacade_SignalValueChanged);
            // Any resize calls HighLight, which focuses this control and scrolls it into view in
            // its parent form.
            this.SizeChanged += new EventHandler(SelectFunctionControl_SizeChanged) ;

        }

    
        delegate void updateSignalUICallBack();

        /// <summary>
        /// Once the window handle exists, Invoke runs UpdateSignalUI synchronously on the UI thread
        /// and blocks the caller until it finishes. Before the handle exists there is nothing to
        /// marshal to, so UpdateSignalUI runs directly on the calling thread.
        /// </summary>
        private void BindSignals()
        {
            if (IsHandleCreated)
            {
                this.Invoke(new updateSignalUICallBack(UpdateSignalUI));
            }
            else
            {
                UpdateSignalUI();
            }

        }

        /// <summary>
        /// Reads the six values in one monitoring session to compare them with the snapshot. It
        /// then reopens monitoring and parameter sessions to paint the controls and closes them in
        /// reverse order.
        /// </summary>
        private void UpdateSignalUI() {
            List<object> updatedSignalList = new List<object>();
            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            updatedSignalList.Add(monitoringFacade.VoltageFreq);
            updatedSignalList.Add(monitoringFacade.CurrentFreq);
            updatedSignalList.Add(monitoringFacade.TripSignalStatus);
            updatedSignalList.Add(monitoringFacade.IsVoltSignalRecommended);
            updatedSignalList.Add(monitoringFacade.IsCurrSignalRecommended);
            updatedSignalList.Add(monitoringFacade.ErrorString);
            monitoringFacade.EndSession(functionSelection.SelectedFunction);
            // On the first call the snapshot is empty, so the freshly read list is kept as it is.
            if (previousSignalsList.Count == 0) {
                previousSignalsList = updatedSignalList;
            }
            else {
                // Compares entry by entry with object.Equals, which handles nulls and boxed
                // values. For example, a VoltageFreq of 50 before and 50.1 now differs at index 0,
                // so the snapshot is replaced and the loop stops.
                for (int index = 0; index < updatedSignalList.Count; index++) {
                    if (!object.Equals(previousSignalsList[index], updatedSignalList[index])) {
                        // Clear empties the old list just before the field is pointed at the new
                        // one, so the new snapshot is not affected.
                        previousSignalsList.Clear();
                        previousSignalsList = updatedSignalList;
                        break;
                    }
                }

                }
             
                monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                parameterFacade.BeginSession(functionSelection.SelectedFunction);
                
                // Values are formatted with the current UI culture's number format, so the decimal
                // separator follows the user's UI language.
                voltFreqNumericTextBox.Text = monitoringFacade.VoltageFreq.ToString(System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
                currFreqNumericTextBox.Text = monitoringFacade.CurrentFreq.ToString(System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
                voltFreqNumericTextBox.Select(voltFreqNumericTextBox.SelectionStart, voltFreqNumericTextBox.SelectionLength);
                currFreqNumericTextBox.Select(currFreqNumericTextBox.SelectionStart, currFreqNumericTextBox.SelectionLength);

                this.tripSignalStatusLED.InactiveLEDColor = System.Drawing.Color.White;
                // The LED stays on and shows status only through colour: green when
                // TripSignalStatus equals TripSignal.TripSignal, red otherwise.
                this.tripSignalStatusLED.ActiveLEDColor = monitoringFacade.TripSignalStatus == TripSignal.TripSignal ? System.Drawing.Color.Green : System.Drawing.Color.Red;
                this.tripSignalStatusLED.Value = true;
            tripSignalStatusTextBox.Text = monitoringFacade.TripSignalStatus == TripSignal.TripSignal ? Dyn_Resources.SelectFunctionControl_BindSignals2 : Dyn_Resources.SelectFunctionControl_BindSignals1;
            // The suffix comes from the parameter facade, which is why its session was opened
            // above. Every status other than Disabled gets the enabled text.
            if (parameterFacade.TripLogicBlockStatus == TripLogicStatus.Disabled)
            {
                tripSignalStatusTextBox.Text = tripSignalStatusTextBox.Text + " " + Dyn_Resources.FUNC_TRIP_DISABLE_STATUS_TEXT;
            }
            else
            {
                tripSignalStatusTextBox.Text = tripSignalStatusTextBox.Text + " " + Dyn_Resources.FUNC_TRIP_ENABLE_STATUS_TEXT;
            }
            this.voltageStatusLED.InactiveLEDColor = System.Drawing.Color.White;
            // Same pattern for the voltage signal: green with the recommended text when
            // IsVoltSignalRecommended is true, red otherwise.
            this.voltageStatusLED.ActiveLEDColor = monitoringFacade.IsVoltSignalRecommended ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            this.voltageStatusLED.Value = true;
            voltageStatusTextBox.Text =  monitoringFacade.IsVoltSignalRecommended ? Dyn_Resources.SelectFunctionControl_BindSignals3 : Dyn_Resources.SelectFunctionControl_BindSignals4;

            this.currStatusLED.InactiveLEDColor = System.Drawing.Color.White;
            this.currStatusLED.ActiveLEDColor = monitoringFacade.IsCurrSignalRecommended ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            this.currStatusLED.Value = true;
            // The current signal uses the same two resource strings as the voltage signal.
            currStatusTextBox.Text = monitoringFacade.IsCurrSignalRecommended ? Dyn_Resources.SelectFunctionControl_BindSignals3 : Dyn_Resources.SelectFunctionControl_BindSignals4;

            // A multi-line error is flattened into one numbered line by convertErrorStringFormat
            // before display.
            this.errorTextBox.Text = convertErrorStringFormat(monitoringFacade.ErrorString);
            
            parameterFacade.EndSession(functionSelection.SelectedFunction);
            monitoringFacade.EndSession(functionSelection.SelectedFunction);
        
        }


        #region IGITUIControl Members

        /// <summary>
        /// Rebuilds only the trip text, using a fresh TripSignalStatus read and the trip logic
        /// status supplied by the caller instead of the parameter facade. The LED colour is left
        /// unchanged. It needs Initialize and a selected function.
        /// </summary>
        internal void UpdateTripSignalStatusMessage(TripLogicStatus status)
        {
            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            tripSignalStatusTextBox.Text = monitoringFacade.TripSignalStatus == TripSignal.TripSignal ? Dyn_Resources.SelectFunctionControl_BindSignals2 : Dyn_Resources.SelectFunctionControl_BindSignals1;
            monitoringFacade.EndSession(functionSelection.SelectedFunction);

            if (status == TripLogicStatus.Disabled)
            {
                tripSignalStatusTextBox.Text = tripSignalStatusTextBox.Text + " " + Dyn_Resources.FUNC_TRIP_DISABLE_STATUS_TEXT;
            }
            else
            {
                tripSignalStatusTextBox.Text = tripSignalStatusTextBox.Text + " " + Dyn_Resources.FUNC_TRIP_ENABLE_STATUS_TEXT;
            }

        }
        /// <summary>
        /// Initialize User interface
        /// </summary>
        internal void InitializeUI()
        {
            // Does not touch the LEDs' Value, so they stay on and show light blue.
            // previousSignalsList is not reset, so the next update still compares against the old
            // snapshot.
            this.voltageStatusTextBox.Text = string.Empty;
            this.currStatusTextBox.Text = string.Empty;
            this.tripSignalStatusTextBox.Text = string.Empty;
            this.voltageStatusLED.InactiveLEDColor = System.Drawing.Color.White;
            this.currStatusLED.InactiveLEDColor = System.Drawing.Color.White;

            this.voltageStatusLED.ActiveLEDColor = System.Drawing.Color.LightBlue;
            this.currStatusLED.ActiveLEDColor = System.Drawing.Color.LightBlue;
            voltFreqNumericTextBox.Text = string.Empty;
            currFreqNumericTextBox.Text = string.Empty;
            this.tripSignalStatusLED.InactiveLEDColor = System.Drawing.Color.White;
            this.tripSignalStatusLED.ActiveLEDColor = System.Drawing.Color.LightBlue;
            this.errorTextBox.Text = string.Empty;



        }

        /// <summary>
        /// When the screen gets resized the control is highlighted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SelectFunctionControl_SizeChanged(object sender, EventArgs e)
        {
            this.HighLight();
        }

        /// <summary>
        /// Events for any function other than the selected one are ignored. A ValuesTimeStamp of
        /// DateTime.MinValue is treated as no values read yet, so nothing is painted. BindSignals
        /// runs inside this session, so the sessions opened by UpdateSignalUI nest within it.
        /// </summary>
        void monitoringFacade_SignalValueChanged(object sender, FunctionEventArgs e)
        {
            try
            {
                
                if (functionSelection.SelectedFunction == e.Function)
                {
                    monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                    if (monitoringFacade.ValuesTimeStamp != DateTime.MinValue)
                        BindSignals();
                    monitoringFacade.EndSession(functionSelection.SelectedFunction);
                }
            }
            catch (Exception exp)
            {
                // The message and the full exception text are passed to PCMToolException with the
                // Error and Debug categories and are not rethrown, so a failed update does not
                // propagate back to the facade. If the failure happens after BeginSession, the
                // EndSession call above is skipped.
                PCMToolException logger = new PCMToolException(exp.Message, Category.Error);
                logger = new PCMToolException(exp.ToString(), Category.Debug);
            }

        }

        internal void HighLight()
        {
            // The check lets HighLight be called from any thread, including the thread that raises
            // SizeChanged.
            if (InvokeRequired)
            {
                Invoke(new HighlightUICallBack(SelectControl));
            }
            else
            {
                this.SelectControl();
            }
        }

        delegate void HighlightUICallBack();

        private void SelectControl()
        {

            this.Select();
            // A non-null parent is cast to GITMainForm; any other parent type makes the cast throw
            // InvalidCastException.
            if (Parent != null)
            {
                ((GITMainForm)Parent).ScrollControlIntoView(this);
            }
        }

        #endregion

        #region Private Methods
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            // Re-raises the panel's mouse moves as this control's own, since child controls
            // otherwise handle them themselves.
            this.OnMouseMove(e);
        }
        private void signalsGroupBox_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        delegate void SelectFunctionControlUIUpdateCallBack();
        delegate void updateParamterUICallBack();


        private void voltFreqNumericTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box collapses the selection to the start, so no highlighted text remains
            // after focus moves away.
            voltFreqNumericTextBox.Select(0, 0);
        }

        private void currFreqNumericTextBox_Leave(object sender, EventArgs e)
        {
            currFreqNumericTextBox.Select(0, 0);
        }

        private string convertErrorStringFormat(string errorString)
        {
            // Splits on Environment.NewLine and drops empty entries; only two or more remaining
            // parts are reformatted. Null, empty or single-line input is returned unchanged,
            // including "A" followed by trailing newlines.
            if (!string.IsNullOrEmpty(errorString) && errorString.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
            {
                string[] splittedErrors = errorString.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                string formattedErrorString = string.Empty;

                for (int count = 0; count < splittedErrors.Length; count++)
                {
                    // Each part is numbered from 1 and ends with ". ", so the parts A and B become
                    // "(1) A. (2) B. " with a trailing space.
                    formattedErrorString += string.Format(@"({0}) {1}. ", count + 1, splittedErrors[count]);
                }
                return formattedErrorString;
            }
            return errorString;
        }

        /// <summary>
        /// Clears all the attached event handlers.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.monitoringFacade != null)
            {
                // Removing a new delegate works because delegate equality compares target and
                // method. This runs whenever disposing is true and Initialize has set the facade.
                this.monitoringFacade.SignalValueChanged -= new EventHandler<FunctionEventArgs>(monitoringFacade_SignalValueChanged);
            }
            // components is always created in InitializeComponent, so clearing the events here
            // normally runs on every disposing call.
            if (disposing && (components != null))
            {
                if (this.FunctionSelectionTried != null)
                {
                    // Each entry in the invocation list is removed one at a time, so this
                    // control's delegates no longer reference any subscriber.
                    foreach (EventHandler<GITStatusEventArgs> handler in this.FunctionSelectionTried.GetInvocationList())
                    {
                        this.FunctionSelectionTried -= handler;
                    }
                }

                if (this.ErrorOccurred != null)
                {
                    foreach (EventHandler<ErrorEventArgs> handler in this.ErrorOccurred.GetInvocationList())
                    {
                        this.ErrorOccurred -= handler;
                    }
                }

                if (this.FunctionSelectedWhileProcessInProgress != null)
                {
                    foreach (EventHandler handler in this.FunctionSelectedWhileProcessInProgress.GetInvocationList())
                    {
                        this.FunctionSelectedWhileProcessInProgress -= handler;
                    }
                }


                components.Dispose();
            }
            // The base class still runs for both disposing and finalizer calls, so windows and
            // child controls are released either way.
            base.Dispose(disposing);
        }
        #endregion

    }
}
