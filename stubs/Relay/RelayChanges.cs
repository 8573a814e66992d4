// Stands in for the host's parameter data server telling its clients that a parameter changed: when
// the data file is read again and a parameter's value in it differs from the last reading, the data
// server takes the new value and raises parameterChanged for it, on a thread of its own as the host does.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    internal partial class Relay
    {
        private void ParametersChanged(XmlElement previous, XmlElement current)
        {
            List<Tuple<RelayParameter, string, string>> changes = new List<Tuple<RelayParameter, string, string>>();
            foreach (RelayFunction function in Functions)
            {
                foreach (RelayParameter parameter in function.Nso.Parameters)
                {
                    string oldValue = ParameterValue(previous, parameter.Key);
                    string newValue = ParameterValue(current, parameter.Key);
                    if (newValue != null && oldValue != newValue)
                    {
                        parameter.SetValue(newValue);
                        changes.Add(Tuple.Create(parameter, oldValue, newValue));
                    }
                }
            }
            string userName = ((XmlElement)current.SelectSingleNode("user"))?.GetAttribute("name");
            if (changes.Count > 0)
            {
                Task.Run(() => changes.ForEach(change => parameterChanged?.Invoke(change.Item1.NativeName, change.Item1.Owner, change.Item2, change.Item3, userName, Environment.MachineName)));
            }
        }

        private static string ParameterValue(XmlElement root, string key)
        {
            foreach (XmlElement element in root.SelectNodes("function/parameter"))
            {
                if (((XmlElement)element.ParentNode).GetAttribute("type") + "." + element.GetAttribute("name") == key)
                {
                    return element.GetAttribute("value");
                }
            }
            return null;
        }
    }
}
