/*
 * Signature for handlers told which function block's parameters changed.
 */
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public delegate void ParameterChangedForSelectedFunction(FunctionBlock functionBlock);
}
