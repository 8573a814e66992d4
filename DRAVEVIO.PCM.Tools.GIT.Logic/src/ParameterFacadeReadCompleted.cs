/*
 * Signature for handlers run after a parameter read, receiving whether it succeeded.
 */
namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public delegate void ParameterFacadeReadCompleted(bool isReadSuccessful);
}
