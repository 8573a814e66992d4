// Stands in for the host application's navigator API (DRAVEVIO.PCM.PCMInterfaces): the navigator
// structure object handed to a tool, its kernel, navigator and data structure object (property tables).
using System;

namespace DRAVEVIO.PCM.PCMInterfaces
{
    public interface IPCMNavigatorStructureObject
    {
    }
}
