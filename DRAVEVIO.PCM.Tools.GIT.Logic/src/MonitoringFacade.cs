using System;
using System.Text;
using System.Collections;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using System.Windows;
using System.Resources;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// This class provdies all the Logic required for dynamic monitoring
    /// </summary>
    public class MonitoringFacade
    {

        /// <summary>
        /// This event will be fired after signal value changes
        /// </summary>
        public event EventHandler<FunctionEventArgs> SignalValueChanged;
        /// <summary>
        /// This event will be fired if IED changes its state from online to offline, During continuous read 
        /// </summary>
        public event EventHandler<IEDStatusEventArgs> IEDStatusChanged;
        /// <summary>
        /// This event will be fired when behavior setting is set to function off during dynamic monitoring
        /// </summary>
        public event EventHandler stopMonitoringOnFunctionOff;

        /// <summary>
        /// Selected function block
        /// </summary>
        private FunctionBlock function;


        /// <summary>
        /// Timestamp associated with the measurements
        /// </summary>
        public DateTime ValuesTimeStamp
        {
            get { return monitoringHelper.TimeStamp; }
        }

        /// <summary>
        /// Indicates whether stator is monitoring currently
        /// </summary>
        public bool IsStatorMonitoring
        {
            get { return isStatorMonitoring; }
        }

        /// <summary>
        /// Indicates whether rotor is monitoring currently
        /// </summary>
        public bool IsRotorMonitoring
        {
            get { return isRotorMonitoring; }
        }

        /// <summary>
        /// Indicates whether it is monitoring at present
        /// </summary>
        public bool IsMonitoring
        {
            get { return monitoringHelper.IsMonitoring; }
        }

        /// <summary>
        /// Flag to set whether time check required or not
        /// </summary>
        public bool IgnoreTimeCheck
        {
            set { monitoringHelper.IgnoreTimeCheck = value; }
        }

        /// <summary>
        /// This object is used to access PaDs
        /// </summary>
        private IPaDSHelper paDsHelper;

        /// <summary>
        /// Store the selected NSO and used to create IEDDataAccess objects
        /// </summary>
        private IPCMNavigatorStructureObject selectedNSO;

        /// <summary>
        /// Indicates whether function(stator/rotor) is busy.
        /// </summary>
        private bool inUse;

        /// <summary>
        /// The order of these entries must match the bit order of the IED error status: entry i is
        /// shown when bit i of ErrorStatus is set.
        /// </summary>
        string[] errorMessages = { Dyn_Resources.ERR_INJECTED_VOLT_NOT_FOUND,
                                   Dyn_Resources.ERR_INJECTED_CURR_NOT_FOUND,
                                   Dyn_Resources.ERR_VOLT_CURR_FREQ_DIFFERS,
                                   Dyn_Resources.ERR_RMS_VOLT_OVERFLOW,
                                   Dyn_Resources.ERR_RMS_CURR_OVERFLOW,
                                   Dyn_Resources.ERR_INJECTED_VOLT_TOO_LOW ,
                                   Dyn_Resources.ERR_INJECTED_CURR_TOO_LOW,
                                   Dyn_Resources.ERR_EXTERNAL_INTER_VOLT
                                 };

        /// <summary>
        /// Private constructor
        /// </summary>
        private MonitoringFacade()
        {

        }

        /// <summary>
        /// Gets the MonitoringFacade object for a particular  NSO
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>
        public static MonitoringFacade GetMonitoringFacade(IPCMNavigatorStructureObject nso)
        {
            // There is one facade per NSO, kept in a static table, so both stator and rotor
            // sessions for the same NSO share this instance.
            if (monitoringFacades.Contains(nso))
            {
                return (MonitoringFacade)monitoringFacades[nso];
            }
            else
            {
                MonitoringFacade facade = new MonitoringFacade();
                // selectedNSO is assigned after the instance is stored; callers only receive the
                // instance once it has been set.
                monitoringFacades.Add(nso, facade);
                facade.selectedNSO = nso;
                return facade;
            }
        }

        /// <summary>
        /// Removes the Monitoring facade to a particular  NSO
        /// </summary>
        /// <param name="selectedNSO"></param>
        public static void RemoveMonitoringFacade(IPCMNavigatorStructureObject selectedNSO)
        {
            if (selectedNSO != null && monitoringFacades.Contains(selectedNSO))
            {
                monitoringFacades.Remove(selectedNSO);
            }

        }

        /// <summary>
        /// Begins the session.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        public bool BeginSession(FunctionBlock function)
        {
            // Only one function can hold the facade at a time. A second BeginSession returns false
            // until EndSession is called with the same function.
            if (!(inUse))
            {
                this.function = function;

                if (this.function == FunctionBlock.Stator)
                {
                    if (statorMonitoringHelper == null)
                    {
                        // Dispatcher helpers are created on first use and reused in later
                        // sessions, so event subscriptions made on them persist across sessions.
                        statorMonitoringHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetMonitoringDispatcherHelper(FunctionBlock.Stator);
                    }

                    paDsHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetPaDSHelper(FunctionBlock.Stator);
                    monitoringHelper = statorMonitoringHelper;
                }
                else if (this.function == FunctionBlock.Rotor)
                {
                    if (rotorMonitoringHelper == null)
                    {
                        rotorMonitoringHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetMonitoringDispatcherHelper(FunctionBlock.Rotor);
                    }

                    paDsHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetPaDSHelper(FunctionBlock.Rotor);
                    monitoringHelper = rotorMonitoringHelper;
                }

                // inUse is set even when the helper comes back null, so the caller must still call
                // EndSession after a false result.
                inUse = true;
                // For any function other than Stator or Rotor, monitoringHelper keeps its previous
                // value, which may be null on the first call.
                return monitoringHelper != null;
            }

            return false;
        }

        /// <summary>
        /// Ends the session.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        public bool EndSession(FunctionBlock function)
        {
            // EndSession only releases the lock when the function matches the one passed to
            // BeginSession.
            if (this.function == function)
            {
                inUse = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method reads the values of all signals that needs to be monitored once and stops monitoring
        /// after the values have been read.
        /// </summary>
        public void ReadSignals()
        {
            // A new handler is added on every call and removes itself after its first dispatch.
            // SignalValueChanged is invoked without a null check and needs a subscriber.
            EventHandler readHandler = null;
            readHandler = (a, b) =>
            {
                monitoringHelper.MonitoringDispatcherReady -= readHandler;
                // The stator and rotor are told apart by comparing runtime types, which works only
                // if the two helpers are of different types.
                if (statorMonitoringHelper != null && monitoringHelper.GetType() == statorMonitoringHelper.GetType())
                {
                    SignalValueChanged.Invoke(this, new FunctionEventArgs(FunctionBlock.Stator));
                }
                else
                {
                    SignalValueChanged.Invoke(this, new FunctionEventArgs(FunctionBlock.Rotor));
                }

                // Stopping inside the handler makes this a one-shot read.
                monitoringHelper.StopMonitoring();

            };
            monitoringHelper.MonitoringDispatcherReady += readHandler;
            monitoringHelper.InitializeSignals();
            monitoringHelper.StartMonitoring();
        }

        /// <summary>
        /// Initializes the signals and IED object.
        /// </summary>
        public void IntializeSignals()
        {
            monitoringHelper.InitializeSignals();
        }

        /// <summary>
        /// This event will be fired whenever current monitoring IED went offline.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void monitoringHelper_IEDOffLine(object sender, EventArgs e)
        {
            // StopMonitoring is called first, so the handlers are detached before the offline
            // status is reported.
            StopMonitoring();
            if (IEDStatusChanged != null)
            {
                IEDStatusEventArgs eArgs = new IEDStatusEventArgs();
                eArgs.IEDStatus = IEDStatus.Offline;
                IEDStatusChanged(this, eArgs);
            }
        }


        /// <summary>
        /// Start Monitoring
        /// </summary>
        public void StartMonitoring()
        {
            // These handlers are attached on every call. StopMonitoring must be called between
            // starts, or each dispatch raises events more than once.
            monitoringHelper.IEDOffLine += new EventHandler(monitoringHelper_IEDOffLine);
            monitoringHelper.MonitoringDispatcherReady += new EventHandler(MonitoringHelper_MonitoringDispatcherReady);
            monitoringHelper.InitializeSignals();
            monitoringHelper.StartMonitoring();

        }


        /// <summary>
        /// Stop monitoring
        /// </summary>
        public void StopMonitoring()
        {
            // Removing with a new delegate works because delegates for the same instance method
            // compare equal.
            monitoringHelper.MonitoringDispatcherReady -= new EventHandler(MonitoringHelper_MonitoringDispatcherReady);
            monitoringHelper.IEDOffLine -= new EventHandler(monitoringHelper_IEDOffLine);
            monitoringHelper.StopMonitoring();
            // Because the type check falls to the else branch whenever statorMonitoringHelper is
            // null, the rotor flag is cleared in that case.
            if (statorMonitoringHelper != null && statorMonitoringHelper.GetType() == monitoringHelper.GetType())
            {
                isStatorMonitoring = false;
            }
            else
            {
                isRotorMonitoring = false;
            }
        }

        /// <summary>
        /// Indicates trip signal status
        /// </summary>
        public TripSignal TripSignalStatus
        {
            get
            {
                if (monitoringHelper.Trip)
                {
                    return TripSignal.TripSignal;
                }
                return TripSignal.NotIssued;
            }
        }

        /// <summary>
        /// Error status number read from IED
        /// </summary>
        public int ErrorInt
        {
            get { return monitoringHelper.ErrorStatus; }
        }

        /// <summary>
        /// Error message related to ErrorInt
        /// </summary>
        public string ErrorString
        {
            get
            {
                string errorStatus = string.Empty;
                // BehaviourParameterValue is cast directly; a value outside FunctionStatus matches
                // no case and yields an empty string.
                FunctionStatus functionStatus = (FunctionStatus)monitoringHelper.BehaviourParameterValue;
                string errorStatusString = GetErrorMessage();
                int functionErrorLength = Dyn_Resources.FUNCTION_ERROR_STATUS.Length;
                switch (functionStatus)
                {
                    case FunctionStatus.NotConnected:
                        errorStatus = Dyn_Resources.FUNCION_STATUS_NOTCONNECTED;
                        break;
                    case FunctionStatus.On:
                        errorStatus = errorStatusString;
                        break;
                    case FunctionStatus.Blocked:
                        // The generic error text is suppressed so that a blocked function without
                        // specific error bits only shows its status. Remove throws if
                        // errorStatusString is shorter than FUNCTION_ERROR_STATUS, so the generic
                        // text must stay the shortest possible message.
                        if (errorStatusString.Remove(functionErrorLength).CompareTo(Dyn_Resources.FUNCTION_ERROR_STATUS) == 0) errorStatusString = string.Empty;
                        errorStatus =  Dyn_Resources.FUNCION_STATUS_BLOCKED + Environment.NewLine + errorStatusString;
                        break;
                    case FunctionStatus.Test:
                        if (errorStatusString.Remove(functionErrorLength).CompareTo(Dyn_Resources.FUNCTION_ERROR_STATUS) == 0) errorStatusString = string.Empty;
                        errorStatus = Dyn_Resources.FUNCION_STATUS_TEST + Environment.NewLine + errorStatusString;
                        break;
                    case FunctionStatus.TestBlocked:
                        if (errorStatusString.Remove(functionErrorLength).CompareTo(Dyn_Resources.FUNCTION_ERROR_STATUS) == 0) errorStatusString = string.Empty;
                        errorStatus = Dyn_Resources.FUNCION_STATUS_TEST_BLOCKED + Environment.NewLine + errorStatusString;
                        break;
                    // Reading this property while the function is off raises
                    // stopMonitoringOnFunctionOff, so this getter has a side effect on every read.
                    case FunctionStatus.Off:
                        errorStatus = Dyn_Resources.FUNCION_STATUS_OFF;
                        if (stopMonitoringOnFunctionOff != null)
                        {
                            stopMonitoringOnFunctionOff.Invoke(this, EventArgs.Empty);
                        }
                        break;
                }

                return errorStatus;
            }
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <returns></returns>
        private string GetErrorMessage()
        {
            // ErrorStatus is split into its 4 little-endian bytes, so errorBits holds 32 bits with
            // bit 0 as the least significant bit of the int.
            BitArray errorBits = new BitArray(BitConverter.GetBytes(monitoringHelper.ErrorStatus));
            StringBuilder errorStatus = new StringBuilder();
            // Only the low 8 bits carry error flags; they map one to one onto the 8 entries of
            // errorMessages, so the upper 24 bits are skipped.
            int unusedErrorBits = 24;
            // The bound works out to 32 - 24 - 1 = 7, so i runs from 0 to 7. Example: ErrorStatus
            // 0x05 sets bits 0 and 2 and yields the first and third messages.
            for (int i = 0; i <= (errorBits.Length) - unusedErrorBits - 1; i++)
            {
                if (errorBits[i])
                    errorStatus.AppendLine(errorMessages[i]);
            }
            // When no low bit is set, the generic function error text is returned, so the result
            // is never empty.
            if (errorStatus.Length == 0)
                errorStatus.AppendLine(Dyn_Resources.FUNCTION_ERROR_STATUS);

            return errorStatus.ToString();
        }

        /// <summary>
        /// Indicates whether there is error in function.
        /// </summary>
        public bool IsErrorInFunction
        {
            get { return monitoringHelper.Error; }

        }

        /// <summary>
        /// Indicates the frequency of voltage signal
        /// </summary>
        public double VoltageFreq
        {
            get { return monitoringHelper.CalculatedVoltageFrequency; }
        }

        /// <summary>
        /// Indicates the frequency of current signal
        /// </summary>
        public double CurrentFreq
        {
            get { return monitoringHelper.CalculatedCurrentFrequency; }
        }

        /// <summary>
        /// Indicates whether recommended voltage signal to be applied or not depending on function (Stator or Rotor)
        /// </summary>
        public bool IsVoltSignalRecommended
        {
            get
            {
                double maxAmp = 0.0, minAmp = 0.0;
                switch (function)
                {
                    case FunctionBlock.Stator:
                        maxAmp = Constants.Installation.SMaxU;
                        minAmp = Constants.Installation.SMinU;
                        break;
                    case FunctionBlock.Rotor:
                        maxAmp = Constants.Installation.RMaxU;
                        minAmp = Constants.Installation.RMinU;
                        break;
                }
                double amp = monitoringHelper.CalculatedVoltageAmp;
                // Both bounds are inclusive. If the function is neither stator nor rotor, both
                // bounds stay 0.0, so only an amplitude of exactly 0 passes.
                return amp <= maxAmp && amp >= minAmp;
            }
        }


        /// <summary>
        /// Indicates whether recommended current signal to be applied or not depending on function (Stator or Rotor)
        /// </summary>
        public bool IsCurrSignalRecommended
        {
            get
            {
                double maxAmp = 0.0, minAmp = 0.0;
                switch (function)
                {
                    case FunctionBlock.Stator:
                        maxAmp = Constants.Installation.SMaxI;
                        minAmp = Constants.Installation.SMinI;
                        break;
                    case FunctionBlock.Rotor:
                        maxAmp = Constants.Installation.RMaxI;
                        minAmp = Constants.Installation.RMinI;
                        break;
                }
                double amp = monitoringHelper.CalculatedCurrentAmp;
                return amp <= maxAmp && amp >= minAmp;
            }
        }


        /// <summary>
        /// Gets the reading.
        /// </summary>
        /// <returns></returns>
        public Reading GetReading()
        {
            Reading r = new Reading();
            r.MeasuredImpedance = monitoringHelper.MeasuredImpedance;
            r.AvgImpedance = monitoringHelper.MeasuredAvgImpedance;
            r.Deviation = monitoringHelper.Deviation;
            r.TimeStamp = monitoringHelper.TimeStamp;
            // Deviation is scaled by (1 + j)/sqrt(2), a unit vector at +45 degrees. For example, a
            // deviation of 10 gives about 7.07 + 7.07j, which is then added to and subtracted from
            // the average impedance to form the band limits.
            r.PositiveDevFactor = monitoringHelper.Deviation * (new ComplexNumber(1, 1) / Math.Sqrt(2));
            r.PositiveDevFactor1 = monitoringHelper.MeasuredAvgImpedance + r.PositiveDevFactor;
            r.PositiveDevfactor2 = monitoringHelper.MeasuredAvgImpedance - r.PositiveDevFactor;

            // The same scaling is applied with (1 - j)/sqrt(2), a unit vector at -45 degrees, to
            // give the second pair of limits.
            r.NegativeDevFactor = monitoringHelper.Deviation * (new ComplexNumber(1, -1) / Math.Sqrt(2));
            r.NegativeDevFactor1 = monitoringHelper.MeasuredAvgImpedance + r.NegativeDevFactor;
            r.NegativeDevFactor2 = monitoringHelper.MeasuredAvgImpedance - r.NegativeDevFactor;
            
            r.CalcAmpVoltage = monitoringHelper.CalculatedVoltageAmp;
            r.CalcAmpCurrent = monitoringHelper.CalculatedCurrentAmp;
            

            r.RMSVoltage = monitoringHelper.RmsVoltageAmp;
            r.RMSCurrent = monitoringHelper.RmsCurrentAmp;
            return r;
        }

        /// <summary>
        /// Indicates the reference impedance setting
        /// </summary>
        public ReferenceImpedance ReferenceImpedanceSelection
        {
            get
            {
                // Any number outside 1 to 5, including 0, maps to Undefined.
                switch (monitoringHelper.SelectedRefImpedanceNo)
                {
                    case 1:
                        return ReferenceImpedance.one;
                    case 2:
                        return ReferenceImpedance.two;
                    case 3:
                        return ReferenceImpedance.three;
                    case 4:
                        return ReferenceImpedance.four;
                    case 5:
                        return ReferenceImpedance.five;
                    default:
                        return ReferenceImpedance.Undefined;

                }
            }
        }

        /// <summary>
        /// Indicates the measuerd reference impedance value
        /// </summary>
        public ComplexNumber MeasuredReferenceImpedance
        {
            get { return monitoringHelper.MeasuredReferenceImpedance; }
        }

        /// <summary>
        /// Indicates whether all installing parameters are valid or not
        /// </summary>
        public bool AreAllinstallingValuesValid()
        {
            // This method always returns true.
            return true;
        }


        /// <summary>
        /// Indicates whether IED is online.
        /// </summary>
        public bool IsIEDOnLine
        {
            get { return monitoringHelper.IsIEDOnline; }
        }

        #region MEASURED VALUES

        /// <summary>
        /// Gets the voltage in %.
        /// </summary>
        public double Voltage
        {
            // This is a percentage of the PaDS RMS limit, so paDsHelper must have been set by
            // BeginSession before it is read. For example, 5 against a limit of 20 gives 25.
            get { return (monitoringHelper.CalculatedVoltageAmp / paDsHelper.MaxLimitRMSVoltage) * 100; }
        }

        /// <summary>
        /// Gets the calc amp voltage.
        /// </summary>
        public double CalcAmpVolt
        {
            get { return monitoringHelper.CalculatedVoltageAmp; }
        }

        /// <summary>
        /// Gets the current in %.
        /// </summary>
        public double Current
        {
            get { return (monitoringHelper.CalculatedCurrentAmp / paDsHelper.MaxLimitRMSCurrent) * 100; }
        }

        /// <summary>
        /// Gets the calc amp curr.
        /// </summary>
        public double CalcAmpCurr
        {
            get { return monitoringHelper.CalculatedCurrentAmp; }
        }

        /// <summary>
        /// Gets the volt total.
        /// </summary>
        public double VoltTotal
        {
            // The peak to peak total is scaled by 70 rather than 100, unlike Voltage and Current.
            // For example, a peak to peak value equal to MaxLimitRMSVoltage gives 70.
            get { return (monitoringHelper.PeakToPeakVoltageAmp / paDsHelper.MaxLimitRMSVoltage) * 70; }
        }

        /// <summary>
        /// Gets the volt total peak to peak.
        /// </summary>
        public double VoltTotalPeakToPeak
        {
            get { return monitoringHelper.PeakToPeakVoltageAmp; }
        }

        /// <summary>
        /// Gets the curr total.
        /// </summary>
        public double CurrTotal
        {
            get { return (monitoringHelper.PeakToPeakCurrentAmp / paDsHelper.MaxLimitRMSCurrent) * 70; }
        }

        /// <summary>
        /// Gets the curr total peak to peak.
        /// </summary>
        public double CurrTotalPeakToPeak
        {
            get { return monitoringHelper.PeakToPeakCurrentAmp; }
        }


        /// <summary>
        /// Gets the RMS voltage.
        /// </summary>
        public double RmsVoltage
        {
            get { return monitoringHelper.RmsVoltageAmp; }
        }

        /// <summary>
        /// Gets the RMS current.
        /// </summary>
        public double RmsCurrent
        {
            get { return monitoringHelper.RmsCurrentAmp; }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// This Method fires when IED Dispatched for monitoring
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonitoringHelper_MonitoringDispatcherReady(object sender, EventArgs e)
        {
            if (SignalValueChanged != null)
            {
                // The monitoring flags only change while someone is subscribed to
                // SignalValueChanged.
                if (statorMonitoringHelper != null && sender.GetType() == statorMonitoringHelper.GetType())
                {
                    isStatorMonitoring = true;
                    SignalValueChanged(this, new FunctionEventArgs(FunctionBlock.Stator));
                }
                else
                {
                    isRotorMonitoring = true;
                    SignalValueChanged(this, new FunctionEventArgs(FunctionBlock.Rotor));
                }
            }
        }

        #endregion


        static Hashtable monitoringFacades = new Hashtable();

        IMonitoringDispatcherHelper monitoringHelper;

        IMonitoringDispatcherHelper statorMonitoringHelper;

        IMonitoringDispatcherHelper rotorMonitoringHelper;

        bool isStatorMonitoring = false;

        bool isRotorMonitoring = false;
    }
}
