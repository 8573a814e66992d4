// Stand-in for the host's logging and exception API (DRAVEVIO.PCM.Utility.Logging and
// DRAVEVIO.PCM.Utility.Exceptions): a logged exception writes its category and message to standard error.
using System;

namespace DRAVEVIO.PCM.Utility.Logging
{
    /// <summary>Category a message is logged under.</summary>
    public enum Category
    {
        Debug,
        Error,
        Exception,
        Info,
        SystemOperation,
        InternalError
    }
}

namespace DRAVEVIO.PCM.Utility.Exceptions
{
    using DRAVEVIO.PCM.Utility.Logging;

    /// <summary>An exception of the tool; creating one logs it.</summary>
    public class PCMToolException : Exception
    {
        public PCMToolException(string message, Category category) : base(message)
        {
            Console.Error.WriteLine("[" + category + "] " + message);
        }
    }
}
