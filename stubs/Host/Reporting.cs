// Stands in for the host application's reporting tool interfaces (Reporting.Interfaces): the report
// data holders a tool fills (parameters, then tables, texts, images and page breaks in print order)
// and the reporting tool it hands a finished report to.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Reporting.Interfaces
{
    /// <summary>A named value printed in the report's frame (creator, date, title, project).</summary>
    public class CReportParameter
    {
        public CReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    /// <summary>A report: its parameters and its content items in the order they print.</summary>
    public class CReport
    {
        /// <summary>Content item that starts a new page.</summary>
        public static readonly object PageBreak = new object();

        private readonly List<CReportParameter> parameters = new List<CReportParameter>();
        private readonly List<object> data = new List<object>();

        public string Name { get; set; }

        public List<CReportParameter> Parameters
        {
            get { return parameters; }
        }

        /// <summary>The content items: DataTable, string, Image or PageBreak.</summary>
        public IList<object> Data
        {
            get { return data; }
        }

        public void AppendData(object item)
        {
            data.Add(item);
        }

        public void AppendPageBreak()
        {
            data.Add(PageBreak);
        }
    }

    public class CPdfReport : CReport
    {
        public bool Landscape { get; private set; }
        public PaperKind PaperKind { get; private set; }

        public void SetPageSetupOptions(bool landscape, PaperKind paperKind)
        {
            Landscape = landscape;
            PaperKind = paperKind;
        }
    }

    /// <summary>The host's reporting tool, opened through the kernel as "ReportingTool".</summary>
    public interface IReportingTool
    {
        void ShowReport(CReport report);
    }
}
