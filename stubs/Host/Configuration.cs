// Stands in for the host application's configuration data server (CDS) API: the IED's configured
// applications, function blocks, hardware modules and signals (instance data) with their type
// descriptors (type data), the data server and the configuration dispatcher.
using System;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData;

namespace DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData
{
    public enum Direction
    {
        Input,
        Output
    }

    public interface ICDSObject
    {
        Guid ObjectId { get; }
        string Name { get; }
    }

    public interface IConnectableObject
    {
        IConnectableObject[] GetTargetObjects();
        bool IsConnected();
    }

    public interface ISignal : ICDSObject, IConnectableObject
    {
        ISignalType GetTypeDescriptor();
    }

    public interface ITask
    {
        double CycleTimeMs { get; }
    }

    public interface IPOU
    {
        ITask Task { get; }
    }

    public interface IFunctionBlock : ICDSObject
    {
        IPOU POU { get; }
        int ExecutionOrder { get; }
        int InstanceNumber { get; }
        IFunctionBlockType GetTypeDescriptor();
        ISignal[] GetSignals(Direction direction);
    }

    public interface IHardwareModule : ICDSObject
    {
        int SlotIdentifier { get; }
        IHardwareModuleType GetTypeDescriptor();
    }

    public interface IApplication
    {
    }

    public interface IIED
    {
        IApplication[] Applications { get; }
        IFunctionBlock[] GetFunctions(IApplication application);
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData
{
    public interface ICDSType
    {
        Guid TypeObjectId { get; }
        string Name { get; }
    }

    public interface ISignalType : ICDSType
    {
        string DefaultValue { get; }
    }

    public interface IFunctionType
    {
        double ExecTimeMaxMs { get; }
    }

    public interface IFunctionBlockType : ICDSType
    {
    }

    public interface IHardwareModuleType : ICDSType
    {
        IFunctionType FunctionType { get; }
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces
{
    public delegate void CDSResyncControlsEventHandler(IPCMTool originatorTool, Guid rootObjectId);

    /// <summary>The service tool "ConfigurationDataServer".</summary>
    public interface IPCMConfigurationDataServer
    {
        event CDSResyncControlsEventHandler CDSResyncControlsEvent;
        IIED GetRootIEDObject(IPCMNavigatorStructureObject nso);
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS
{
    public interface IPCMConfigurationDispatcher
    {
        bool HasIEDConfigurationChanged(IPCMNavigatorStructureObject nso, IIED ied);
    }

    /// <summary>Implemented by the IED's PCMObjectType.</summary>
    public interface IPCMCDSDispatcherBroker
    {
        IPCMConfigurationDispatcher GetPCMConfigurationDispatcher(IPCMNavigatorStructureObject nso);
    }
}
