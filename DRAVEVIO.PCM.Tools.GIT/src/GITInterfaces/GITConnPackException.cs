using System;
using System.Text;

namespace DRAVEVIO.PCM.Tools.GIT.GITInterfaces
{
    /// <summary>
    /// Connectivity package Exceptions
    /// </summary>
	public class GITConnPackException : ApplicationException
    {
        /// <summary>
        /// Category stays None unless a constructor that takes one is used or the setter is called
        /// later.
        /// </summary>
        private GITConnPackCategory category = GITConnPackCategory.None;

        /// <summary>
        /// Constructor.
        /// </summary>
        public GITConnPackException()
        {
            ;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message</param>
        public GITConnPackException(string message)
            : base(message)
        {
            ;
        }
        /// <summary>
        /// Constructor specifying the category.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="category">Category.</param>
        public GITConnPackException(string message, GITConnPackCategory category)
            : base(message)
        {
            // Only the constructors that take a category set it; the other three leave it at None.
            this.category = category;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Inner Exception.</param>
        public GITConnPackException(string message, Exception innerException)
            : base(message, innerException)
        {
            ;
        }

        /// <summary>
        /// Constructor specifying the category.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Inner Exception.</param>
        /// <param name="category">Category.</param>
        public GITConnPackException(string message, Exception innerException, GITConnPackCategory category)
            : base(message, innerException)
        {
            this.category = category;
        }

        /// <summary>
        /// Implicit conversion operator. Returns the string of the exception message.
        /// </summary>
        /// <param name="ex">Exception.</param>
        static public implicit operator string(GITConnPackException ex)
        {
            // The whole ToString() result is returned, not just Message, so the stack trace comes
            // along too. A null exception throws NullReferenceException here.
            return ex.ToString();
        }

        /// <summary>
        /// To String.
        /// </summary>
        /// <returns>Exception information string.</returns>
        public override string ToString()
        {
            StringBuilder sBuilder = new StringBuilder();

            // The message always ends with a colon, even when nothing follows it.
            sBuilder.AppendFormat("{0}:", Message);
            // The inner exception's full text, with its own stack trace, is wrapped between arrow
            // markers on the same line.
            if (InnerException != null)
            {
                sBuilder.AppendFormat(" ---> {0} <---", InnerException.ToString());
            }
            // StackTrace stays null until the exception has been thrown, so an exception that was
            // only created prints just its message.
            if (StackTrace != null)
            {
                sBuilder.Append(Environment.NewLine);
                sBuilder.Append(base.StackTrace);
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// Category.
        /// </summary>
        public GITConnPackCategory Category
        {
            get { return category; }
            // The setter lets a handler change the category after the exception has been created.
            set { category = value; }
        }
    }
}
