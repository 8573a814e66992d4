// Stands in for the host application's parameter API: the parameter data server (the relay's
// parameters of a navigator object, with their type data and edited values) and the parameter
// dispatcher that reads and writes parameters from and to the device in jobs.
using System;

namespace DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer
{
    public enum ParameterFunction
    {
        GeneralSetting
    }

    public enum ParameterType
    {
        INTEGER,
        FLOAT
    }

    public interface IParameterTypeData
    {
        string NativeName { get; }
        string IEC61850Name { get; }
        string Caption { get; }
        string Unit { get; }
        ParameterType Type { get; }
        string DefaultValue { get; }
        double MinimumValue { get; }
        double MaximumValue { get; }
        string Format { get; }
    }

    public interface IParameterTypeData_v14 : IParameterTypeData
    {
        Guid TypeId { get; }
    }

    public interface IParameter
    {
        IPCMNavigatorStructureObject Owner { get; }
        IParameterTypeData TypeData { get; }
        object GetValue();
        void SetValue(object value);
    }

    /// <summary>A parameter's value as edited in the host, kept until it is written to the device.</summary>
    public interface IEditedParameter
    {
        void SetValue(object value);
    }

    public delegate void ParameterChangedEventHandler(string nativeName, IPCMNavigatorStructureObject nso, object oldValue, object newValue, string userName, string computerName);

    public delegate void NsoListEventHandler(IPCMNavigatorStructureObject[] nsoList);

    /// <summary>The service tool "ParameterDataServer".</summary>
    public interface IParameterDataServer
    {
        event ParameterChangedEventHandler parameterChanged;
        event NsoListEventHandler defaultsRestored;
        event NsoListEventHandler connectivityDataChanged;
        IParameter[] GetParameters(IPCMNavigatorStructureObject nso);
        IParameter[] GetParameters(IPCMNavigatorStructureObject nso, ParameterFunction function);
        IEditedParameter GetEditedParameter(IPCMNavigatorStructureObject nso, string nativeName);
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Communication
{
    using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

    public enum ParameterJobStatus
    {
        Open,
        Success,
        Failed
    }

    public enum ParameterJobControl
    {
        FromDevice
    }

    /// <summary>One parameter of a read or write job: its native name, value and job status.</summary>
    public class PCMParameterDescription
    {
        public PCMParameterDescription(string name)
        {
            Name = name;
        }

        public PCMParameterDescription(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
        public ParameterJobStatus Status { get; set; }
    }

    public delegate void ParameterJobReadyEventHandler(ParameterJobStatus status, PCMParameterDescription[] description);

    public delegate void ParameterJobStatusEventHandler(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount);

    public interface IPCMParameterDispatcher
    {
        void BeginSession(IPCMNavigatorStructureObject iedNso);
        void EndSession();
        void Exit();
    }

    public interface IPCMParameterDispatcher_v14 : IPCMParameterDispatcher
    {
        event ParameterJobReadyEventHandler ParameterJobReadyEvent;
        event ParameterJobStatusEventHandler ParameterJobStatusEvent;
        void StartParameterReadJob(PCMParameterDescription[] descriptions, ParameterJobControl control, IEditedParameter[] editedParameters, bool showDialog);
        void StartParameterWriteJob(PCMParameterDescription[] descriptions, ParameterJobControl control);
        bool HasSettingGroups(IPCMNavigatorStructureObject iedNso);
        int GetActiveSettingGroup(IPCMNavigatorStructureObject iedNso);
    }

    /// <summary>Implemented by the IED's PCMObjectType.</summary>
    public interface IPCMParameterDispatcherBrokerWithIedNso
    {
        IPCMParameterDispatcher GetParameterDispatcher(IPCMNavigatorStructureObject iedNso);
    }

    /// <summary>Implemented by the PCMObjectType of objects whose dispatcher needs no IED object.</summary>
    public interface IPCMParameterDispatcherBroker
    {
        IPCMParameterDispatcher GetParameterDispatcher();
    }

    /// <summary>Implemented by the IED's PCMObjectType.</summary>
    public interface IPCMIEDConnectionStatus
    {
        bool GetConnectionStatus(IPCMNavigatorStructureObject iedNso);
    }
}
