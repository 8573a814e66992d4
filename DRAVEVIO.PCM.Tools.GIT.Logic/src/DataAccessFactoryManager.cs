using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Provides the ability to remove
    /// an instance of <c> DataAccessFactory </c> class
    /// associated with the selected navigator structure object.
    /// </summary>
    public static class DataAccessFactoryManager
    {
        /// <summary>
        /// Removes an instance of <c> DataAccessFactory </c> class
        /// associated with the selected navigator structure object.
        /// </summary>
        /// <param name="nso">The current navigator structure 
        /// object (bay or device)</param>
        public static void RemoveDataAccessFactory(IPCMNavigatorStructureObject nso)
        {
            // This only forwards to DataAccessFactory. Remove the matching FunctionSelection,
            // GITHelpProvider and IEDConnectionManager entries for the same nso as well, or those
            // entries stay in their static tables.
            DataAccessFactory.RemoveDataAccessFactory(nso);
        }
    }
}
