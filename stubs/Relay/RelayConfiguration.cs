// Stands in for the host's configuration data server for the simulated IED: one application holding
// the function blocks of the data file, each with its signals (all listed as outputs), and the
// configuration dispatcher answering whether the IED's configuration has changed (from the file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    internal partial class Relay : IPCMConfigurationDataServer, IPCMConfigurationDispatcher, IIED, IApplication
    {
        public event CDSResyncControlsEventHandler CDSResyncControlsEvent;

        public IIED GetRootIEDObject(IPCMNavigatorStructureObject nso)
        {
            return this;
        }

        public bool HasIEDConfigurationChanged(IPCMNavigatorStructureObject nso, IIED ied)
        {
            return Flag("configurationChanged");
        }

        public IApplication[] Applications
        {
            get { return new IApplication[] { this }; }
        }

        public IFunctionBlock[] GetFunctions(IApplication application)
        {
            return Functions.ToArray();
        }
    }

    /// <summary>A function block of the data file: its instance, its type, its task and its navigator object.</summary>
    internal class RelayFunction : IFunctionBlock, IFunctionBlockType, IPOU, ITask
    {
        internal readonly RelayNso Nso;
        internal readonly List<RelaySignal> Signals = new List<RelaySignal>();
        private readonly string type;

        internal RelayFunction(Relay relay, XmlElement function, RelayKernel kernel)
        {
            type = function.GetAttribute("type");
            Name = Relay.Attr(function, "name", type);
            InstanceNumber = int.Parse(Relay.Attr(function, "instance", "1"), CultureInfo.InvariantCulture);
            ExecutionOrder = int.Parse(Relay.Attr(function, "executionOrder", "1"), CultureInfo.InvariantCulture);
            CycleTimeMs = double.Parse(Relay.Attr(function, "cycleTime", "20"), CultureInfo.InvariantCulture);
            Nso = new RelayNso(Name, kernel, null);
            ObjectId = kernel.Add(Nso);
            foreach (XmlElement parameter in function.SelectNodes("parameter"))
            {
                Nso.Parameters.Add(new RelayParameter(Nso, type, parameter, relay.SettingGroup));
            }
            foreach (XmlElement signal in function.SelectNodes("signal"))
            {
                Signals.Add(new RelaySignal(Name, type, signal, Relay.Attr(function, "connected", "true") == "true"));
            }
        }

        public Guid ObjectId { get; }
        public string Name { get; }
        string ICDSType.Name { get { return type; } }
        public Guid TypeObjectId { get { return Relay.TypeId(type); } }
        public IPOU POU { get { return this; } }
        public ITask Task { get { return this; } }
        public double CycleTimeMs { get; }
        public int ExecutionOrder { get; }
        public int InstanceNumber { get; }

        public IFunctionBlockType GetTypeDescriptor()
        {
            return this;
        }

        public ISignal[] GetSignals(Direction direction)
        {
            return direction == Direction.Output ? Signals.ToArray() : new ISignal[0];
        }
    }

    /// <summary>A signal of a function block with its type (look-up name, type id, default value).</summary>
    internal class RelaySignal : ISignal, ISignalType
    {
        internal readonly string Key;
        private readonly string lookUpName;
        private readonly bool connected;

        internal RelaySignal(string functionName, string functionType, XmlElement signal, bool connected)
        {
            lookUpName = signal.GetAttribute("name");
            Key = functionType + "." + lookUpName;
            Name = functionName + "." + lookUpName;
            DefaultValue = Relay.Attr(signal, "default", "0");
            this.connected = connected;
        }

        public Guid ObjectId { get; } = Guid.NewGuid();
        public string Name { get; }
        string ICDSType.Name { get { return lookUpName; } }
        public Guid TypeObjectId { get { return Relay.TypeId(Key); } }
        public string DefaultValue { get; }

        public ISignalType GetTypeDescriptor()
        {
            return this;
        }

        // The stand-in has no wiring of its own: a connected output lists itself as its target.
        public IConnectableObject[] GetTargetObjects()
        {
            return connected ? new IConnectableObject[] { this } : new IConnectableObject[0];
        }

        public bool IsConnected()
        {
            return connected;
        }
    }
}
