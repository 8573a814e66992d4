// Stands in for the host application around the simulated IED: the kernel with its service tools and
// tools, the navigator with its objects and output window (each message written on standard output),
// the navigator objects with their data structure objects (property tables kept in memory for the
// session; a value is stored as a serialized copy and handed back as a new copy, as the host's data
// store does), the parameter setting tool (it prints the values edited for the block it is shown) and
// the reporting tool (it writes each report as an HTML file, images as PNG files beside it).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using Reporting.Interfaces;

namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    /// <summary>
    /// Kernel, navigator and data structure are one RelayKernel object, which returns itself for
    /// Navigator and for every GetStructure type, and finds navigator objects by the GUID of their
    /// data structure object as registered through Add (an unknown id gives null). All three known
    /// service tool names resolve to the same Relay, and OpenTool builds a new tool on each call,
    /// with null for other names. RelayOutput serves as the window and as each pane; the window's
    /// own caption is null. In RelayDso a table must be created before use, a duplicate table or
    /// property name throws, and a property made by CreatePropertySpec reads null until set.
    /// </summary>
    internal class RelayKernel : IPCMKernel, IPCMNavigator, IPCMDataStructure
    {
        private readonly Relay relay;
        private readonly Dictionary<Guid, IPCMNavigatorStructureObject> objects = new Dictionary<Guid, IPCMNavigatorStructureObject>();
        private readonly RelayOutput output = new RelayOutput(null);
        private IPCMTool activeTool;

        internal RelayKernel(Relay relay)
        {
            this.relay = relay;
        }

        internal Guid Add(RelayNso nso)
        {
            objects.Add(nso.Dso.GuidValue, nso);
            return nso.Dso.GuidValue;
        }

        public event ToolActivatedEventHandler ToolActivated;

        public bool DebugModeEnabled { get { return false; } }

        // The host's data folder is the program's own folder, which holds ICT\ICT_Constants.xml
        // (shipped with 005); reports are written in its Reports folder.
        public string PCMDataLocation { get { return Path.GetDirectoryName(typeof(RelayKernel).Assembly.Location); } }

        public string HelpFile { get { return Relay.Attr(relay.Root(), "helpFile", ""); } }

        public IPCMNavigator Navigator { get { return this; } }

        public IOutputWindow OutputWindow { get { return output; } }

        public IPCMTool ActiveTool
        {
            get { return activeTool; }
            set
            {
                activeTool = value;
                ToolActivated?.Invoke(value);
            }
        }

        public object GetServiceTool(string name)
        {
            return name == "ConfigurationDataServer" || name == "ParameterDataServer" || name == "UMS" ? relay : null;
        }

        public IPCMTool OpenTool(string name, IPCMNavigatorStructureObject nso)
        {
            if (name == "PST")
            {
                return new RelayPst();
            }
            return name == "ReportingTool" ? new RelayReportingTool(Path.Combine(PCMDataLocation, "Reports")) : null;
        }

        // The host closes the tool once the tool's handler and any message box it shows are done;
        // closing the program's main form inside a message box's loop would end that loop instead.
        public void CloseTool(IPCMTool tool)
        {
            EventHandler close = null;
            close = (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        return;
                    }
                }
                Application.Idle -= close;
                (tool as Form)?.Close();
            };
            Application.Idle += close;
        }

        public IPCMDataStructure GetStructure(DataStructureType type)
        {
            return this;
        }

        public IPCMNavigatorStructureObject GetObject(Guid id)
        {
            IPCMNavigatorStructureObject nso;
            objects.TryGetValue(id, out nso);
            return nso;
        }

        public void ShowOutputWindow()
        {
        }
    }

    internal class RelayNso : IPCMNavigatorStructureObject
    {
        internal readonly List<RelayParameter> Parameters = new List<RelayParameter>();
        internal readonly Dictionary<string, object> Edited = new Dictionary<string, object>();

        internal RelayNso(string caption, IPCMKernel kernel, object objectType)
        {
            Caption = caption;
            Kernel = kernel;
            PCMObjectType = objectType;
        }

        public string Caption { get; }
        public IPCMKernel Kernel { get; }
        public IPCMDataStructureObject Dso { get; } = new RelayDso();
        public object PCMObjectType { get; }
    }

    internal class RelayDso : IPCMDataStructureObject
    {
        private readonly Dictionary<string, Dictionary<string, object>> tables = new Dictionary<string, Dictionary<string, object>>();

        public Guid GuidValue { get; } = Guid.NewGuid();

        public bool HasPropertyTable(string tableName)
        {
            return tables.ContainsKey(tableName);
        }

        public void CreatePropertyTable(string tableName)
        {
            tables.Add(tableName, new Dictionary<string, object>());
        }

        public object GetPropertyTable(string tableName)
        {
            return tables[tableName];
        }

        public bool HasProperty(string propertyName, string tableName)
        {
            return tables.ContainsKey(tableName) && tables[tableName].ContainsKey(propertyName);
        }

        public void CreatePropertySpec(PropertySpec spec, string tableName)
        {
            tables[tableName].Add(spec.Name, null);
        }

        public object GetPropertyValue(string propertyName, string tableName)
        {
            byte[] data = (byte[])tables[tableName][propertyName];
            return data == null ? null : new BinaryFormatter().Deserialize(new MemoryStream(data));
        }

        public void SetPropertyValue(string propertyName, string tableName, object value)
        {
            MemoryStream data = new MemoryStream();
            new BinaryFormatter().Serialize(data, value);
            tables[tableName][propertyName] = data.ToArray();
        }
    }

    /// <summary>The output window, and each pane added to it.</summary>
    internal class RelayOutput : IOutputWindow, IOutputPane
    {
        private readonly string caption;

        internal RelayOutput(string caption)
        {
            this.caption = caption;
        }

        public event PCMOutputPaneClickEventHandler Click;

        public IOutputPane AddPane(string caption, PCMColumnHeader[] headers)
        {
            return new RelayOutput(caption);
        }

        public void RemovePane(IOutputPane pane)
        {
        }

        public void ClearPane()
        {
        }

        public void OutputText(string[] texts, OutputIcon icon)
        {
            Console.WriteLine(caption + ": " + string.Join(" | ", texts));
        }
    }

    internal class RelayPst : PST.PST
    {
        public override void Navigator_NsoObjectChanged(IPCMNavigatorStructureObject nso)
        {
            base.Navigator_NsoObjectChanged(nso);
            RelayNso block = (RelayNso)nso;
            lock (block.Edited)
            {
                foreach (KeyValuePair<string, object> edited in block.Edited)
                {
                    Console.WriteLine("PST: " + edited.Key + " = " + edited.Value + " (edited, not written)");
                }
            }
        }
    }

    internal class RelayReportingTool : IPCMTool, IReportingTool
    {
        private readonly string folder;

        internal RelayReportingTool(string folder)
        {
            this.folder = folder;
        }

        public string Name { get { return "ReportingTool"; } }

        public void Initialize(IPCMNavigatorStructureObject selectedObject)
        {
        }

        public void Exit()
        {
        }

        public void ShowReport(CReport report)
        {
            Directory.CreateDirectory(folder);
            string name = string.Join("_", (report.Name + " " + DateTime.Now.ToString("yyyyMMdd HHmmssfff")).Split(Path.GetInvalidFileNameChars()));
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(report.Name) + "</title></head><body>\n");
            foreach (CReportParameter parameter in report.Parameters)
            {
                html.Append("<p><b>" + WebUtility.HtmlEncode(parameter.Name) + "</b>: " + WebUtility.HtmlEncode(parameter.Value) + "</p>\n");
            }
            int images = 0;
            foreach (object item in report.Data)
            {
                if (item == CReport.PageBreak)
                {
                    html.Append("<hr style=\"page-break-after: always\">\n");
                }
                else if (item is DataTable table)
                {
                    html.Append("<table border=\"1\"><caption>" + WebUtility.HtmlEncode(table.TableName) + "</caption>\n<tr>");
                    foreach (DataColumn column in table.Columns)
                    {
                        html.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        html.Append("</tr>\n<tr>");
                        foreach (object cell in row.ItemArray)
                        {
                            html.Append("<td>" + WebUtility.HtmlEncode(Convert.ToString(cell)) + "</td>");
                        }
                    }
                    html.Append("</tr></table>\n");
                }
                else if (item is Image image)
                {
                    string file = name + "_" + ++images + ".png";
                    image.Save(Path.Combine(folder, file), ImageFormat.Png);
                    html.Append("<p><img src=\"" + file + "\"></p>\n");
                }
                else
                {
                    html.Append("<p>" + WebUtility.HtmlEncode(Convert.ToString(item)) + "</p>\n");
                }
            }
            string path = Path.Combine(folder, name + ".html");
            File.WriteAllText(path, html.Append("</body></html>\n").ToString());
            Console.WriteLine("Report written: " + path);
        }
    }
}
