// Stands in for the host's parameter data server and parameter dispatcher for the simulated IED.
// The data server keeps each function block's parameters as read from the data file (native name:
// block name, "_SG_<active group>" unless a general setting, look-up name) and keeps edited values
// apart per block until written (each edited value is printed, as the parameter setting tool shows
// it). Read jobs give the relay's current values to the data server and write jobs store the
// written values in the relay; the relay answers a moment later on another thread (or at once, see
// Answer), with the job Open and each description's status Success, and not at all when offline.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Xml;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    internal partial class Relay : IParameterDataServer
    {
        public event ParameterChangedEventHandler parameterChanged;
        public event NsoListEventHandler defaultsRestored;
        public event NsoListEventHandler connectivityDataChanged;

        public IParameter[] GetParameters(IPCMNavigatorStructureObject nso)
        {
            return ((RelayNso)nso).Parameters.ToArray();
        }

        public IParameter[] GetParameters(IPCMNavigatorStructureObject nso, ParameterFunction function)
        {
            return ((RelayNso)nso).Parameters.FindAll(parameter => parameter.General).ToArray();
        }

        public IEditedParameter GetEditedParameter(IPCMNavigatorStructureObject nso, string nativeName)
        {
            return new RelayEditedParameter((RelayNso)nso, nativeName);
        }

        internal RelayParameter FindParameter(string nativeName)
        {
            foreach (RelayFunction function in Functions)
            {
                RelayParameter parameter = function.Nso.Parameters.Find(p => p.NativeName == nativeName);
                if (parameter != null)
                {
                    return parameter;
                }
            }
            return null;
        }
    }

    /// <summary>A parameter as the data server keeps it, with its type data.</summary>
    internal class RelayParameter : IParameter, IParameterTypeData_v14
    {
        internal readonly string Key;
        internal readonly bool General;
        private object value;

        internal RelayParameter(RelayNso owner, string functionType, XmlElement parameter, int settingGroup)
        {
            Owner = owner;
            IEC61850Name = parameter.GetAttribute("name");
            Key = functionType + "." + IEC61850Name;
            TypeId = Relay.TypeId(Key);
            General = Relay.Attr(parameter, "general", "false") == "true";
            NativeName = owner.Caption + (General ? "" : "_SG_" + settingGroup) + "_" + IEC61850Name;
            Caption = Relay.Attr(parameter, "caption", IEC61850Name);
            Unit = Relay.Attr(parameter, "unit", "");
            Type = Relay.Attr(parameter, "type", "FLOAT") == "INTEGER" ? ParameterType.INTEGER : ParameterType.FLOAT;
            DefaultValue = Relay.Attr(parameter, "default", "0");
            MinimumValue = double.Parse(Relay.Attr(parameter, "min", "0"), CultureInfo.InvariantCulture);
            MaximumValue = double.Parse(Relay.Attr(parameter, "max", "0"), CultureInfo.InvariantCulture);
            Format = Relay.Attr(parameter, "format", "");
            value = parameter.GetAttribute("value");
        }

        public IPCMNavigatorStructureObject Owner { get; }
        public IParameterTypeData TypeData { get { return this; } }
        public string NativeName { get; }
        public string IEC61850Name { get; }
        public string Caption { get; }
        public string Unit { get; }
        public ParameterType Type { get; }
        public string DefaultValue { get; }
        public double MinimumValue { get; }
        public double MaximumValue { get; }
        public string Format { get; }
        public Guid TypeId { get; }

        public object GetValue()
        {
            return value;
        }

        public void SetValue(object value)
        {
            this.value = value;
        }
    }

    /// <summary>An edited value, kept with the block's other edited values until written.</summary>
    internal class RelayEditedParameter : IEditedParameter
    {
        private readonly RelayNso block;
        private readonly string nativeName;

        internal RelayEditedParameter(RelayNso block, string nativeName)
        {
            this.block = block;
            this.nativeName = nativeName;
        }

        public void SetValue(object value)
        {
            lock (block.Edited)
            {
                block.Edited[nativeName] = value;
            }
            // The parameter setting tool shows the block's edited values as they change.
            Console.WriteLine("PST: " + nativeName + " = " + value + " (edited, not written)");
        }
    }

    internal class RelayParameterDispatcher : IPCMParameterDispatcher_v14
    {
        private readonly Relay relay;

        internal RelayParameterDispatcher(Relay relay)
        {
            this.relay = relay;
        }

        public event ParameterJobReadyEventHandler ParameterJobReadyEvent;
        public event ParameterJobStatusEventHandler ParameterJobStatusEvent;

        public void BeginSession(IPCMNavigatorStructureObject iedNso)
        {
        }

        public void EndSession()
        {
        }

        public void Exit()
        {
        }

        public void StartParameterReadJob(PCMParameterDescription[] descriptions, ParameterJobControl control, IEditedParameter[] editedParameters, bool showDialog)
        {
            Answer(descriptions, (parameter, description) =>
            {
                description.Value = relay.ParameterValue(parameter.Key);
                parameter.SetValue(description.Value);
            });
        }

        public void StartParameterWriteJob(PCMParameterDescription[] descriptions, ParameterJobControl control)
        {
            Answer(descriptions, (parameter, description) => relay.WriteParameter(parameter.Key, description.Value));
        }

        // The answer comes a moment later, or before the start call returns where the data file
        // says answersAtOnce="true".
        private void Answer(PCMParameterDescription[] descriptions, Action<RelayParameter, PCMParameterDescription> job)
        {
            Action<Task> answer = delay =>
            {
                if (relay.Flag("online"))
                {
                    foreach (PCMParameterDescription description in descriptions)
                    {
                        job(relay.FindParameter(description.Name), description);
                        description.Status = ParameterJobStatus.Success;
                    }
                    ParameterJobReadyEvent?.Invoke(ParameterJobStatus.Open, descriptions);
                }
            };
            if (relay.Flag("answersAtOnce"))
            {
                answer(Task.CompletedTask);
            }
            else
            {
                Task.Delay(200).ContinueWith(answer);
            }
        }

        public bool HasSettingGroups(IPCMNavigatorStructureObject iedNso)
        {
            return relay.SettingGroup > 0;
        }

        public int GetActiveSettingGroup(IPCMNavigatorStructureObject iedNso)
        {
            return relay.SettingGroup;
        }
    }
}
