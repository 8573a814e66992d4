// Stands in for the host application's navigator API: the navigator structure object (nso) a tool
// is handed, the kernel (service tools, opening and closing tools), the navigator with its
// structures and active tool, and the data structure object that keeps property tables.
using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;

namespace DRAVEVIO.PCM.PCMInterfaces
{
    /// <summary>An object of the host's navigator tree (the IED, a function block, ...).</summary>
    public interface IPCMNavigatorStructureObject
    {
        string Caption { get; }
        IPCMKernel Kernel { get; }
        IPCMDataStructureObject Dso { get; }
        /// <summary>The object's type; cast by the tool to the broker interfaces it implements.</summary>
        object PCMObjectType { get; }
    }

    public interface IPCMKernel
    {
        bool DebugModeEnabled { get; }
        string PCMDataLocation { get; }
        string HelpFile { get; }
        IPCMNavigator Navigator { get; }
        object GetServiceTool(string name);
        IPCMTool OpenTool(string name, IPCMNavigatorStructureObject nso);
        void CloseTool(IPCMTool tool);
    }

    public delegate void ToolActivatedEventHandler(IPCMTool activatedTool);

    public interface IPCMNavigator
    {
        IPCMTool ActiveTool { get; set; }
        event ToolActivatedEventHandler ToolActivated;
        IPCMDataStructure GetStructure(DataStructureType type);
        IOutputWindow OutputWindow { get; }
        void ShowOutputWindow();
    }

    public interface IPCMDataStructure
    {
        IPCMNavigatorStructureObject GetObject(Guid id);
    }

    /// <summary>The data behind a navigator object: its id and its named property tables.</summary>
    public interface IPCMDataStructureObject
    {
        Guid GuidValue { get; }
        bool HasPropertyTable(string tableName);
        void CreatePropertyTable(string tableName);
        object GetPropertyTable(string tableName);
        bool HasProperty(string propertyName, string tableName);
        void CreatePropertySpec(PropertySpec spec, string tableName);
        object GetPropertyValue(string propertyName, string tableName);
        void SetPropertyValue(string propertyName, string tableName, object value);
    }

    /// <summary>A tool the host opens on a navigator object.</summary>
    public interface IPCMTool
    {
        string Name { get; }
        void Initialize(IPCMNavigatorStructureObject selectedObject);
        void Exit();
    }
}

namespace DRAVEVIO.PCM.Data
{
    /// <summary>Declares a property of a property table: its name and value type.</summary>
    public class PropertySpec
    {
        public PropertySpec(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public Type Type { get; private set; }
    }
}

namespace DRAVEVIO.PCM.Data.EnumTypes
{
    public enum DataStructureType
    {
        ProductBreakDown,
        PhysicalData
    }

    public enum DataStructureObjectType
    {
    }
}
