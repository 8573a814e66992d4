using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using Reporting.Interfaces;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
   public class ReportingToolHelper : IReportingToolHelper
   {
      private IPCMNavigatorStructureObject selectedNSO = null;

      /// <summary>
      /// Only stores the IED object; Dispose clears it again.
      /// </summary>
      public void Initialize(IPCMNavigatorStructureObject iedNSO)
      {
         selectedNSO = iedNSO;
      }

      /// <summary>
      /// Opens the host's reporting tool on the IED object and hands it the report to show.
      /// </summary>
      public void ShowReport(CPdfReport pCMReport)
      {
         ((IReportingTool)selectedNSO.Kernel.OpenTool("ReportingTool", selectedNSO)).ShowReport(pCMReport);
      }

      public void Dispose()
      {
         selectedNSO = null;
         GC.SuppressFinalize(this);
      }
   }
}
