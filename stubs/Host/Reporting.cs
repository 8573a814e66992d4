// Stands in for the host application's reporting tool interfaces (Reporting.Interfaces): the report
// data holders a tool fills and hands to the reporting tool.
using System;

namespace Reporting.Interfaces
{
    public class CPdfReport { }
}
