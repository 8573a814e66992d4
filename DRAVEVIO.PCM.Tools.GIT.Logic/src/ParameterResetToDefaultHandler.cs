/*
 * Signature for parameterless handlers raised on a reset to default parameters.
 */
namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public delegate void ParameterResetToDefaultHandler();
}
