// Stands in for the host application's configuration data server API (CDS instance and type data).
using System;

namespace DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData
{
    public interface ISignal { }
    public interface IFunctionBlock { }
}
