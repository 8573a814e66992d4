// Stands in for the protection relay (the IED) and the host's services around it: the relay's state
// comes from a plain XML data file (relay.xml describes the format) and is read again whenever the
// file's time changes, so a tester can change what the relay measures while the program runs. The
// navigator objects, configuration and parameters the host would keep for this IED are built once,
// from the first reading. Type identifiers are made from look-up names (TypeId), the same on every side.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    internal partial class Relay : IPCMUserManagement
    {
        private readonly string path;
        private DateTime fileTime;
        private XmlElement root;

        // Values written to the relay by write jobs, by function type "." look-up name; they stay
        // for the session over later readings of the file.
        private readonly Dictionary<string, string> written = new Dictionary<string, string>();

        internal readonly int SettingGroup;
        internal readonly RelayNso Ied;
        internal readonly List<RelayFunction> Functions = new List<RelayFunction>();

        internal Relay(string path)
        {
            this.path = path;
            Root();
            SettingGroup = int.Parse(Attr(root, "settingGroup", "0"), CultureInfo.InvariantCulture);
            RelayKernel kernel = new RelayKernel(this);
            Ied = new RelayNso(root.GetAttribute("name"), kernel, new RelayObjectType(this));
            kernel.Add(Ied);
            foreach (XmlElement function in root.SelectNodes("function"))
            {
                Functions.Add(new RelayFunction(this, function, kernel));
            }
        }

        /// <summary>The file's relay element, read again when the file has changed since the last reading.</summary>
        internal XmlElement Root()
        {
            lock (written)
            {
                DateTime time = File.GetLastWriteTimeUtc(path);
                if (root == null || time != fileTime)
                {
                    try
                    {
                        XmlDocument document = new XmlDocument();
                        document.Load(path);
                        XmlElement previous = root;
                        root = document.DocumentElement;
                        fileTime = time;
                        if (previous != null)
                        {
                            ParametersChanged(previous, root);
                        }
                    }
                    catch (Exception) when (root != null)
                    {
                        // A file being written is read at the next access; until then the last state holds.
                    }
                }
                return root;
            }
        }

        internal bool Flag(string name)
        {
            return Attr(Root(), name, "false") == "true";
        }

        internal static string Attr(XmlElement element, string name, string defaultValue)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : defaultValue;
        }

        internal static Guid TypeId(string lookUpName)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(lookUpName)));
            }
        }

        /// <summary>The relay's current value of a parameter (key: function type "." look-up name).</summary>
        internal string ParameterValue(string key)
        {
            lock (written)
            {
                string value;
                if (written.TryGetValue(key, out value))
                {
                    return value;
                }
            }
            XmlElement parameter = Find("parameter", key);
            return parameter == null ? null : parameter.GetAttribute("value");
        }

        internal void WriteParameter(string key, object value)
        {
            lock (written)
            {
                written[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The relay's current value of a signal, as a double, or null when the file has none.</summary>
        internal ValueType SignalValue(Guid typeId)
        {
            foreach (RelayFunction function in Functions)
            {
                foreach (RelaySignal signal in function.Signals)
                {
                    if (signal.TypeObjectId == typeId)
                    {
                        XmlElement element = Find("signal", signal.Key);
                        return element == null ? null : (ValueType)double.Parse(element.GetAttribute("value"), CultureInfo.InvariantCulture);
                    }
                }
            }
            return null;
        }

        private XmlElement Find(string kind, string key)
        {
            foreach (XmlElement element in Root().SelectNodes("function/" + kind))
            {
                if (((XmlElement)element.ParentNode).GetAttribute("type") + "." + element.GetAttribute("name") == key)
                {
                    return element;
                }
            }
            return null;
        }

        // The user management service "UMS": the file's user element. Rights are asked as
        // UMS_LAUNCH_GIT, UMS_READ_IED and UMS_WRITE_IED and answered UMS_ALLOW_<right> or UMS_DENY_<right>.
        public string HasRights(string toolName, string rightName)
        {
            string right = rightName.Split('_')[1];
            return (Attr(User(), right.ToLowerInvariant(), "false") == "true" ? "UMS_ALLOW_" : "UMS_DENY_") + right;
        }

        public CultureInfo GetCurrentCulture()
        {
            return new CultureInfo(Attr(User(), "culture", "en-US"));
        }

        public string GetUserName()
        {
            return User().GetAttribute("name");
        }

        private XmlElement User()
        {
            return (XmlElement)Root().SelectSingleNode("user");
        }
    }
}
