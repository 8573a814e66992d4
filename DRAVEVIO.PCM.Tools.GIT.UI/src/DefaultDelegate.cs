/*
 * Declares the callback shapes for stopping an operation and for reporting a status message.
 */
namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    public delegate void StopOperation();

    public delegate void UpdateStatus(object message);
}
