// Stands in for the host application's online monitoring API (the ACT dispatcher): the tool hands
// it the signals it wants watched and gets their values written back with a change event.
using System;

namespace DRAVEVIO.PCM.Tools.ACTInterfaces
{
    public enum UserAction
    {
        NoChange
    }

    /// <summary>The block a monitored signal belongs to.</summary>
    public interface IACTBlock
    {
    }

    /// <summary>A monitored signal; the dispatcher writes the live value into SignalValue.</summary>
    public interface IACTSignal
    {
        string Name { get; set; }
        Guid TypeID { get; set; }
        IACTBlock ParentBlock { get; set; }
        ValueType SignalValue { get; set; }
    }

    /// <summary>Raised after the dispatcher has written new values into the monitored signals.</summary>
    public class SignalValuesChangedEventArgs : EventArgs
    {
    }

    public delegate void SignalValuesChangedEventHandler(object sender, SignalValuesChangedEventArgs e);

    public interface IPCMACTDispatcher
    {
        event SignalValuesChangedEventHandler SignalValueChangeEvent;
        bool IsOnlineMonitoringSupported(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso);
        bool MonitorSignalValues(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso, IACTSignal[] inactiveSignals, IACTSignal[] signals);
        void StopMonitoring();
    }

    /// <summary>Implemented by the IED's PCMObjectType.</summary>
    public interface IPCMACTDispatcherBroker
    {
        IPCMACTDispatcher GetPCMACTDispatcher(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso);
    }
}
