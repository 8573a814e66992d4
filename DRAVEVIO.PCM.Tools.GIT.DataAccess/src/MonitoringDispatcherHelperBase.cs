/*
 * Watches an IED's signal values through a dispatcher obtained from the navigator object's type,
 * and treats a long silence as a lost connection. Initialize must run first. A derived class then
 * fills the signal list through PrepareSignalsForMonitoring, and StartMonitoring subscribes to
 * value changes and starts a 500 ms timer. Each value change resets a tick counter, marks the IED
 * online and raises MonitoringDispatcherReady. Each timer tick increments the counter, and once it
 * passes 12 the helper stops monitoring and raises IEDOffLine. Derived classes supply the measured
 * values through the abstract properties.
 */
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.ACTInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using System;
using System.Collections.Generic;
using System.Timers;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
   public abstract class MonitoringDispatcherHelperBase : IMonitoringDispatcherHelper
   {
      #region Members

      public event EventHandler MonitoringDispatcherReady;
      public event EventHandler IEDOffLine;

      protected IPCMNavigatorStructureObject selectedNSO = null;
      private IPCMACTDispatcherBroker aCTDispatcherBroker = null;
      private IPCMACTDispatcher aCTDispatcher = null;
      protected CDSHelper cDSHelper;

      private int timeElapsed;
      private System.Timers.Timer onlineMonitoringTimer = new System.Timers.Timer();
      /// <summary>
      /// Built by PrepareSignalsForMonitoring and null until then; StartMonitoring passes whatever
      /// it holds to the dispatcher.
      /// </summary>
      private IACTSignal[] monitoringSignals = null;
      /// <summary>
      /// Always empty here, so no signals are passed as inactive when monitoring starts.
      /// </summary>
      private IACTSignal[] inactiveSignals = new IACTSignal[0];
      private DateTime timeStamp;
      private bool isIEDOnline = false;
      private bool isMonitoring = false;
      /// <summary>
      /// Static, so IgnoreTimeCheck set on any instance pauses the timeout count of every instance;
      /// StartMonitoring clears it again.
      /// </summary>
      private static bool ignoreTimeCheck = false;

      #endregion Members

      #region Interface Properties

      /// <summary>
      /// Current IED connection state
      /// </summary>
      public bool IsIEDOnline
      {
         get { return isIEDOnline; }
      }

      public bool IsMonitoring
      {
         get { return isMonitoring; }
      }

      public bool IsOnlineMonitoringSupported
      {
         get
         {
            // Reads the dispatcher set by Initialize; before Initialize that field is null.
            return aCTDispatcher.IsOnlineMonitoringSupported(selectedNSO);
         }
      }

      public DateTime TimeStamp
      {
         get { return timeStamp; }
      }

      public bool IgnoreTimeCheck
      {
         set { ignoreTimeCheck = value; }
      }

      #endregion

      #region Abstract Properties

      public abstract int SelectedRefImpedanceNo { get; }
      public abstract ComplexNumber MeasuredReferenceImpedance { get; }
      public abstract bool Trip { get; }
      public abstract bool Error { get; }
      public abstract int ErrorStatus { get; }
      public abstract ComplexNumber MeasuredImpedance { get; }
      public abstract ComplexNumber MeasuredAvgImpedance { get; }
      public abstract double Deviation { get; }
      public abstract double CalculatedVoltageAmp { get; }
      public abstract double CalculatedVoltageFrequency { get; }
      public abstract double CalculatedCurrentAmp { get; }
      public abstract double CalculatedCurrentFrequency { get; }
      public abstract double PeakToPeakVoltageAmp { get; }
      public abstract double PeakToPeakCurrentAmp { get; }
      public abstract double RmsVoltageAmp { get; }
      public abstract double RmsCurrentAmp { get; }
      public abstract int BehaviourParameterValue { get; }

      #endregion

      #region Interface Methods
      public void Initialize(IPCMNavigatorStructureObject selectedNSO, IGITTypeData typeData)
      {
         this.selectedNSO = selectedNSO;
         // The navigator object's type must implement the dispatcher broker, otherwise this cast
         // throws.
         this.aCTDispatcherBroker = (IPCMACTDispatcherBroker)selectedNSO.PCMObjectType;
         this.aCTDispatcher = aCTDispatcherBroker.GetPCMACTDispatcher(selectedNSO);

         IntializeTypeData(typeData);
      }

      public bool StartMonitoring()
      {
         bool monitoringStarted = false;
         
         // Checks the connection through the factory's IED connection helper for the same object,
         // so an offline IED gets no subscriptions and no timer.
         if(!DataAccessFactory.GetDataAccessFactory(selectedNSO).GetIEDConnectionHelper().IsIEDOnline)
         {
             if (IEDOffLine != null)
             {
                 IEDOffLine(this, EventArgs.Empty);
             }

            return monitoringStarted;
         }

         if(IsOnlineMonitoringSupported)
         {
            //Reset the variables of the inactivity timer
            timeElapsed = 0;
            timeStamp = DateTime.Now;
            ignoreTimeCheck = false;

            //Register for signal change event
            aCTDispatcher.SignalValueChangeEvent += new SignalValuesChangedEventHandler(actDispatcher_SignalValueChangeEvent);
            // Each call attaches the handlers again, so a successful start should be ended with
            // StopMonitoring before the next start, or ticks and value changes are handled more
            // than once.
            onlineMonitoringTimer.Elapsed += new ElapsedEventHandler(OnlineMonitoringTimer_Elapsed);
            // With a 500 ms interval and a limit of 12, thirteen ticks, about 6.5 seconds without
            // a value change, count as the IED going offline.
            onlineMonitoringTimer.Interval = 500;
            onlineMonitoringTimer.Enabled = true;

            //Start monitoring
            monitoringStarted = aCTDispatcher.MonitorSignalValues(selectedNSO, inactiveSignals, monitoringSignals);
         }

         if (monitoringStarted)
         {
            isMonitoring = true;
         }
         else
         {
            // Reached when the dispatcher refuses or online monitoring isn't supported. The timer
            // and both handlers are taken back; removing a handler that was never added has no
            // effect.
            onlineMonitoringTimer.Enabled = false;
            aCTDispatcher.SignalValueChangeEvent -= new SignalValuesChangedEventHandler(actDispatcher_SignalValueChangeEvent);
            onlineMonitoringTimer.Elapsed -= new ElapsedEventHandler(OnlineMonitoringTimer_Elapsed);
         }

         return monitoringStarted;
      }

      public void StopMonitoring()
      {
        // Guarded by isMonitoring, so a second call, or a call after a failed start, does nothing.
        if (isMonitoring)
        {
            isMonitoring = false;

            onlineMonitoringTimer.Enabled = false;

            aCTDispatcher.StopMonitoring();
            aCTDispatcher.SignalValueChangeEvent -= new SignalValuesChangedEventHandler(actDispatcher_SignalValueChangeEvent);
            onlineMonitoringTimer.Elapsed -= new ElapsedEventHandler(OnlineMonitoringTimer_Elapsed);
        }
      }

      #endregion

      #region Interface Method Implementation

      protected abstract void IntializeTypeData(IGITTypeData typeData);

      /// <summary>
      /// Event Handler for Online Monitoring timer. Sets the IED connection status based on the timer's Elapsed event
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void OnlineMonitoringTimer_Elapsed(object sender, ElapsedEventArgs e)
      {
         // System.Timers.Timer raises Elapsed on a thread-pool thread by default. While
         // IgnoreTimeCheck is set the count is held at zero, so a paused check never times out.
         if (!ignoreTimeCheck)
         {
            timeElapsed = timeElapsed + 1;
         }
         else //Reset timer if time check is to be ignored
         { timeElapsed = 0; }

         // The test is greater-than, so the thirteenth tick without a value change is the first to
         // declare the IED offline.
         if (timeElapsed > 12)
         {
            isIEDOnline = false;
            StopMonitoring();
            if (IEDOffLine != null)
            {
               IEDOffLine(this, EventArgs.Empty);
            }
         }
      }

      private void actDispatcher_SignalValueChangeEvent(object sender, SignalValuesChangedEventArgs e)
      {
         //Reset the variables of the inactivity timer
         timeElapsed = 0;
         isIEDOnline = true;
         
         // TimeStamp is refreshed only when MonitoringDispatcherReady has a listener, and the
         // event is raised with null arguments rather than EventArgs.Empty.
         if (MonitoringDispatcherReady != null)
         {
            timeStamp = DateTime.Now;
            MonitoringDispatcherReady(this, null);
         }
      }

      public abstract void InitializeSignals();

      /// <summary>
      /// Concatenates inputs, outputs and IEC 61850 signals in that order. For example, 3, 2 and 1
      /// signals give an array of 6, with outputs starting at index 3 and the IEC 61850 signal at
      /// index 5. Every argument must be non-null because the helpers enumerate it. Must run before
      /// StartMonitoring, which reads the result.
      /// </summary>
      protected void PrepareSignalsForMonitoring(GITSignal[] inputSignalsToBeMonitored, GITSignal[] outputSignalsToBeMonitored,
         GITSignal[] iec61850SignalsToBeMonitored)
      {
         IACTSignal[] inputSignals = GetAllInputACTSignalsToMonitor(inputSignalsToBeMonitored);
         IACTSignal[] outputSignals = GetAllOutputACTSignalsToMonitor(outputSignalsToBeMonitored);
         IACTSignal[] iec61850Signals = GetAllOutputACTSignalsToMonitor(iec61850SignalsToBeMonitored);

         monitoringSignals = new IACTSignal[inputSignals.Length + outputSignals.Length + iec61850Signals.Length];
         inputSignals.CopyTo(monitoringSignals, 0);
         outputSignals.CopyTo(monitoringSignals, inputSignals.Length);
         iec61850Signals.CopyTo(monitoringSignals, inputSignals.Length + outputSignals.Length);
      }

      /// <summary>
      /// Copies each GITSignal into a new IACTSignal array in the same order; the output helper
      /// below does the same.
      /// </summary>
      private IACTSignal[] GetAllInputACTSignalsToMonitor(GITSignal[] inputSignals)
      {
         List<IACTSignal> inputSignalsList = new List<IACTSignal>();

         foreach (GITSignal signalToMonitor in inputSignals)
            inputSignalsList.Add(signalToMonitor);

         return inputSignalsList.ToArray();
      }

      private IACTSignal[] GetAllOutputACTSignalsToMonitor(GITSignal[] outputSignals)
      {
         List<IACTSignal> outputSignalsList = new List<IACTSignal>();

         foreach (GITSignal signalToMonitor in outputSignals)
            outputSignalsList.Add(signalToMonitor);

         return outputSignalsList.ToArray();
      }

      #endregion

      #region IDisposable Member

      /// <summary>
      /// Stops the timer and the dispatcher even when monitoring isn't running. Afterwards the
      /// timer field is null, so the instance can't be started again.
      /// </summary>
      public void Dispose()
      {
         if (onlineMonitoringTimer != null)
         {
            onlineMonitoringTimer.Stop();
            onlineMonitoringTimer.Elapsed -= OnlineMonitoringTimer_Elapsed;
            onlineMonitoringTimer.Dispose();
            onlineMonitoringTimer = null;
         }

         if (aCTDispatcher != null)
         {
            aCTDispatcher.StopMonitoring();
            aCTDispatcher.SignalValueChangeEvent -= actDispatcher_SignalValueChangeEvent;
         }

         GC.SuppressFinalize(this);
      }

      #endregion
   }
}
