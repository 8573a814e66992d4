/*
 * Reports whether the IED behind the navigator object given to Initialize is connected, by asking
 * that object's type for its connection status. Initialize must run first, and Dispose drops the
 * reference.
 */
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using System;
namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    public class IEDConnectionHelper : IIEDConnectionHelper
    {
        private IPCMNavigatorStructureObject selectedNSO = null;
        public void Initialize(IPCMNavigatorStructureObject nso)
        {
            selectedNSO = nso;
        }
        public bool IsIEDOnline
        {
            get
            {
                IPCMIEDConnectionStatus pcmIEDConnectionStatus = selectedNSO.PCMObjectType as IPCMIEDConnectionStatus;
                // Object types that don't implement the connection status interface count as
                // offline instead of raising an error.
                return (pcmIEDConnectionStatus != null) ? pcmIEDConnectionStatus.GetConnectionStatus(selectedNSO) : false;
            }
        }
        public void Dispose()
        {
            selectedNSO = null;
            GC.SuppressFinalize(this);
        }
    }
}
