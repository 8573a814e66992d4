using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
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

      public void Dispose()
      {
         selectedNSO = null;
         GC.SuppressFinalize(this);
      }
   }
}
