// Stands in for the simulated IED's object type (its navigator object's PCMObjectType), which the tool
// casts to the brokers it needs: the host's brokers and the tool's own IGITTypeDataProviderBroker.
using System;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS;
using DRAVEVIO.PCM.Tools.ACTInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    internal class RelayObjectType : IGITTypeDataProviderBroker, IPCMCDSDispatcherBroker, IPCMACTDispatcherBroker, IPCMParameterDispatcherBrokerWithIedNso, IPCMIEDConnectionStatus
    {
        private readonly Relay relay;

        internal RelayObjectType(Relay relay)
        {
            this.relay = relay;
        }

        public IPCMConfigurationDispatcher GetPCMConfigurationDispatcher(IPCMNavigatorStructureObject nso)
        {
            return relay;
        }

        public IPCMACTDispatcher GetPCMACTDispatcher(IPCMNavigatorStructureObject nso)
        {
            return new RelayActDispatcher(relay);
        }

        public IPCMParameterDispatcher GetParameterDispatcher(IPCMNavigatorStructureObject iedNso)
        {
            return new RelayParameterDispatcher(relay);
        }

        public bool GetConnectionStatus(IPCMNavigatorStructureObject iedNso)
        {
            return relay.Flag("online");
        }

        public IGITTypeDataProvider GetGITTypeDataProvider(IPCMNavigatorStructureObject nso)
        {
            return new RelayTypeDataProvider();
        }
    }

    /// <summary>IGITTypeDataProvider: the type id of a function block (its look-up name) and of its
    /// signals and parameters (block and signal or parameter look-up names), as the relay gives them.</summary>
    internal class RelayTypeDataProvider : IGITTypeDataProvider
    {
        public void Initialize(IPCMNavigatorStructureObject nso)
        {
        }

        public Guid GetIFunctionBlockTypeGuid(FunctionBlock functionBlock)
        {
            return Relay.TypeId(Enumeration.GetString(functionBlock));
        }

        public Guid GetISignalTypeGuid(FunctionBlock functionBlock, Signal signal)
        {
            return Relay.TypeId(Enumeration.GetString(functionBlock) + "." + Enumeration.GetString(signal));
        }

        public Guid GetParameterGuid(FunctionBlock functionBlock, Parameter parameter)
        {
            return Relay.TypeId(Enumeration.GetString(functionBlock) + "." + Enumeration.GetString(parameter));
        }
    }
}
