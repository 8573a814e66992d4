/*
 * Signature for handlers told that the configuration changed; takes no arguments.
 */
namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public delegate void ConfigFacadeConfigurationChanged();
}
