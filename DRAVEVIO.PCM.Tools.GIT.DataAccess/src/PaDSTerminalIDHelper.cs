/*
 * Reads setting parameters of an IED's HMI function block from the parameter data server.
 * Initialize finds that function block with a short-lived CDSTerminalIdHelper, which it disposes
 * straight away, and both queries then read from the stored block.
 */
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using System;
using System.Collections.Generic;
namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
   public class PaDSTerminalIDHelper : IPaDSTerminalIDHelper
   {

      #region Members

	  private IPCMNavigatorStructureObject selectedIEDNso = null;
      protected IParameterDataServer parameterDataServer = null;
      private IPCMNavigatorStructureObject functionBlockNso = null;
      #endregion



      #region Interface Methods
      public void Initialize(IPCMNavigatorStructureObject selectedNSO, IGITTypeDataProvider gITTypeProvider)
      {
         selectedIEDNso = selectedNSO;
         // The as-cast gives null instead of throwing if the service has another type.
         parameterDataServer = selectedIEDNso.Kernel.GetServiceTool("ParameterDataServer") as IParameterDataServer;

         ICDSTerminalIdHelper cDSTerminalIdHelper = new CDSTerminalIdHelper();
         cDSTerminalIdHelper.Initialize(selectedNSO, gITTypeProvider);
         functionBlockNso = cDSTerminalIdHelper.GetHMIFunctionBlockNSO();

         ((IDisposable)cDSTerminalIdHelper).Dispose();
         cDSTerminalIdHelper = null;
      }

      public IParameter[] GetSettingParameters()
      {
         return parameterDataServer.GetParameters(functionBlockNso, ParameterFunction.GeneralSetting);
      }

      public IParameter[] GetActiveSettingParameters()
      {
         // This cast requires the factory to hand back the concrete ParameterDispatcherHelper.
         int activeSettingGroupNumber = ((ParameterDispatcherHelper)DataAccessFactory.GetDataAccessFactory(selectedIEDNso).GetParameterDispatcherHelper()).GetActiveSettingGroupNumber();
                  
         IParameter[] nativeParameters = parameterDataServer.GetParameters(functionBlockNso);

         List<IParameter> activeCollection = new List<IParameter>();
         foreach (IParameter parameter in nativeParameters)
         {
            // Keeps parameters whose native name contains "SG_" plus the group number, so group 1
            // matches any name containing "SG_1". General settings are not added here.
            if (parameter.TypeData.NativeName.Contains("SG_" + Convert.ToString(activeSettingGroupNumber)))
            {
               activeCollection.Add(parameter);
            }
         }

         return activeCollection.ToArray();
      }


      #endregion Interface Methods
      #region IDisposable members

      /// <summary>
      /// Only drops references; the terminal ID helper was already disposed in Initialize.
      /// </summary>
      public void Dispose()
      {
         selectedIEDNso = null;
         parameterDataServer = null;
         functionBlockNso = null;
         
         GC.SuppressFinalize(this);
      }

      #endregion IDisposable members

   }
}
