using System;
using System.Text;
namespace DRAVEVIO.PCM.Tools.GIT.GITInterfaces
{
    /// <summary>
    /// Custom exception class.
    /// </summary>
    [Serializable]
    public class IEDOffLineException : ApplicationException
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        public IEDOffLineException()
        {
            ;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message</param>
        public IEDOffLineException(string message)
            : base(message)
        {
            // This class has no constructor that takes serialization info, so deserializing it
            // through ISerializable will fail even though it is marked Serializable.
            ;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Inner Exception.</param>
        public IEDOffLineException(string message, Exception innerException)
            : base(message, innerException)
        {
            ;
        }

        /// <summary>
        /// Implicit conversion operator. Returns the string of the exception message.
        /// </summary>
        /// <param name="ex">Exception.</param>
        static public implicit operator string(IEDOffLineException ex)
        {
            // A null exception throws NullReferenceException here, because ToString is called on
            // it.
            return ex.ToString();
        }

        /// <summary>
        /// To String.
        /// </summary>
        /// <returns>Exception information string.</returns>
        public override string ToString()
        {
            StringBuilder sBuilder = new StringBuilder();

            sBuilder.AppendFormat("{0}:", Message);
            // This output has the same layout as GITConnPackException: the message and a colon,
            // the inner text between arrows, then the stack trace on a new line.
            if (InnerException != null)
            {
                sBuilder.AppendFormat(" ---> {0} <---", InnerException.ToString());
            }
            // A new exception that was never thrown has no stack trace, so only the message part
            // is printed.
            if (StackTrace != null)
            {
                sBuilder.Append(Environment.NewLine);
                sBuilder.Append(base.StackTrace);
            }
            return sBuilder.ToString();
        }
    }

}
