// Stands in for the host application's tool host: it hands a tool the IED's navigator object
// (Initialize) and calls Exit when the tool's window closes.
namespace DRAVEVIO.PCM.HMI.ToolHostAdapt
{
    public static class ToolHost
    {
    }
}
