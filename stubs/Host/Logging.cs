// Stand-in for the host's logging and exception API (DRAVEVIO.PCM.Utility.Logging and
// DRAVEVIO.PCM.Utility.Exceptions): a logged exception or message writes its category and message to standard error.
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
        InternalError,
        Alert,
        Assert,
        ConsoleLog,
        Display,
        EXCEPTION,
        ExceptionDetails,
        FileLog,
        INFO,
        Information,
        Internal,
        PCMToolError,
        User,
        Warning
    }
}

namespace DRAVEVIO.PCM.Utility.Exceptions
{
    using DRAVEVIO.PCM.Utility.Logging;

    /// <summary>An exception of the tool; creating one logs it.</summary>
    public class PCMToolException : Exception
    {
        public PCMToolException(string message) : this(message, Category.Error)
        {
        }

        public PCMToolException(string message, Category category) : base(message)
        {
            Category = category;
            Console.Error.WriteLine("[" + category + "] " + message);
        }

        public Category Category { get; private set; }
    }

    /// <summary>A message of the tool for the host's log.</summary>
    public static class PCMToolMessage
    {
        public static void Write(string message)
        {
            Write(message, Category.Info);
        }

        public static void Write(string message, Category category)
        {
            Console.Error.WriteLine("[" + category + "] " + message);
        }
    }
}
