// Stands in for the host application's parameter data server and parameter dispatcher API.
using System;

namespace DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer
{
    public interface IParameter { }
    public interface IEditedParameter { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Communication
{
    public class PCMParameterDescription { }
}
