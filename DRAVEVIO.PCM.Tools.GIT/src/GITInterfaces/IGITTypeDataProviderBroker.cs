using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.GITInterfaces
{
    /// <summary>
    /// Interface of signal and parameter GUID provider broker.
    /// </summary>
    public interface IGITTypeDataProviderBroker
    {
        /// <summary>
        /// Returns IGITTypeDataProvider.
        /// </summary>
        /// <param name="nso">Device level IPCMNavigatorStructureObject.</param>
        /// <returns>IGITTypeDataProvider.</returns>
        IGITTypeDataProvider GetGITTypeDataProvider(IPCMNavigatorStructureObject nso);
    }
}
