/*
 * Lists message icon kinds; Info and None take 3 and 4 by following Warning.
 */
namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal enum GITMessageIcon
    {
        Error = 0,
        Warning = 2,
        Info,
        None
    }



}
