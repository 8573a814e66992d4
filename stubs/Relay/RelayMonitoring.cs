// Stands in for the host's online monitoring (the ACT dispatcher) of the simulated IED: while
// monitoring runs, a timer writes the relay's current value of each watched signal (a boxed double,
// looked up by the signal's type id) into the signal objects the tool handed over and raises
// SignalValueChangeEvent. An offline relay sends nothing.
using System;
using System.Threading;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.ACTInterfaces;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    internal class RelayActDispatcher : IPCMACTDispatcher
    {
        private readonly Relay relay;
        private Timer timer;
        private IACTSignal[] signals;

        internal RelayActDispatcher(Relay relay)
        {
            this.relay = relay;
        }

        public event SignalValuesChangedEventHandler SignalValueChangeEvent;

        public bool IsOnlineMonitoringSupported(IPCMNavigatorStructureObject nso)
        {
            return true;
        }

        public bool MonitorSignalValues(IPCMNavigatorStructureObject nso, IACTSignal[] inactiveSignals, IACTSignal[] signals)
        {
            StopMonitoring();
            this.signals = signals;
            timer = new Timer(Tick, null, 100, 500);
            return true;
        }

        public void StopMonitoring()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void Tick(object state)
        {
            if (relay.Flag("online"))
            {
                foreach (IACTSignal signal in signals)
                {
                    signal.SignalValue = relay.SignalValue(signal.TypeID);
                }
                SignalValueChangeEvent?.Invoke(this, new SignalValuesChangedEventArgs());
            }
        }
    }
}
