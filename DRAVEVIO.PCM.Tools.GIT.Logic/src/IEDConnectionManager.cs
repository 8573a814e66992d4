using System;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Provides a single point for the global connection details
    /// that need to be shared across the application.
    /// </summary>
    public class IEDConnectionManager
    {
        private IPCMNavigatorStructureObject selectedNSO;
        private IEDConnectionManager()
        {

        }

        /// <summary>
        /// This table keeps one connection manager per navigator structure object, keyed by the nso
        /// itself.
        /// </summary>
        static System.Collections.Hashtable connectionManagers = new System.Collections.Hashtable();


        /// <summary>
        /// Returns the global instance of the connection manager for the given navigator structure object.
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>
        public static IEDConnectionManager GetIEDConnectionManager(IPCMNavigatorStructureObject nso)
        {
            // Repeated calls with the same nso return the same instance. A null nso makes
            // Hashtable.Contains throw.
            if (connectionManagers.Contains(nso))
                return (IEDConnectionManager)connectionManagers[nso];
            IEDConnectionManager g = new IEDConnectionManager();
            connectionManagers.Add(nso, g);
            g.selectedNSO = nso;
            return g;
        }


        /// <summary>
        /// Removes the global instance of the connection manager for the given selected navigator structure object.
        /// </summary>
        /// <param name="selectedNSO"></param>
        public static void RemoveIEDConnectionManager(IPCMNavigatorStructureObject selectedNSO)
        {
            if (selectedNSO != null)
            {
                if (connectionManagers.Contains(selectedNSO))
                {
                    // Removing the entry leaves the DataAccessFactory for this nso in place;
                    // DataAccessFactoryManager removes that.
                    connectionManagers.Remove(selectedNSO);
                }
            }
        }


        /// <summary>
        /// Gets whether the current IED is online or not.
        /// </summary>
        public bool IsIEDOnline
        {
            get
            {
                // The status is fetched on every read, not cached, so it follows the live
                // connection helper for this device.
                return DataAccessFactory.GetDataAccessFactory(selectedNSO).GetIEDConnectionHelper().IsIEDOnline;
            }
        }
    }
}
