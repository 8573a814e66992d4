using System;

namespace DRAVEVIO.PCM.DataTypes
{
	/// <summary>      
	///		  Description: Enumeration for setting the level of the error      
	/// </summary>      
	public enum SeverityLevel
	{
		/// <summary> Application cannot proceed further</summary>
		Fatal,

		/// <summary> Error is critical, but application can restart</summary>
		Critical,

		/// <summary> This is information, proceed will information logged </summary>
		Information
	}
	/// <summary>      
	///		 Description: Exception class for complex numbers      
	/// </summary>      
	[Serializable]
	public class ComplexNumberException : ApplicationException
	{
		private const string CLASS_NAME = "ComplexNumber";
		private SeverityLevel severityLevel;
		private Exception innerException;    // Actual exception
		private string customMessage;
		// Holds the custom message.

		/// <summary> Custom message.</summary>     
        public string CustomMessage
        {
        	get
        	{
        		return customMessage;
        	}
        	set
        	{
        		customMessage = value;
        	}
        }

        /// <summary>      
        /// Initializes a new instance of the <see cref="ComplexNumberException"/> class.      
        /// </summary>      
        public ComplexNumberException() : base() { }
		/// <summary>      
		/// Initializes a new instance of the <see cref="ComplexNumberException"/> class.      
		/// </summary>      
		/// <param name="message">Exception message</param>      
		public ComplexNumberException(string message) : base(message) { }
		/// <summary>      
		/// Initializes a new instance of the <see cref="ComplexNumberException"/> class.      
		/// </summary>      
		/// <param name="message">Exception message</param>      
		/// <param name="innerException">Exception class instance</param>      
		public ComplexNumberException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>      
		/// Initializes a new instance of the <see cref="ComplexNumberException"/> class.      
		/// </summary>      
		/// <param name="severityLevel">Error type of the exception</param>      
		/// <param name="innerException">Exception class instance</param>      
		/// <param name="customMessage">Custom message</param>      
		public ComplexNumberException(SeverityLevel severityLevel, Exception innerException, string customMessage) : base(null, innerException)
		{
			// This constructor does not pass a message to the base class, so Message falls back to
			// the default text and customMessage is kept separately.
			this.severityLevel = severityLevel;
			// This field keeps a copy of the exception, which is also passed to the base class
			// as InnerException so that ToString prints it.
			this.innerException = innerException;
			this.customMessage = customMessage;
		}

		/// <summary>      
		/// Overloading of string to get string representation of object      
		/// </summary>      
		/// <param name="ex">An instance of Exception</param>      
		/// <returns>String representation of the object</returns>      
		public static implicit operator string(ComplexNumberException ex)
		{
    		// A null exception converted to string throws NullReferenceException here.
    		return ex.ToString();
		}

		 /// <summary>      
		 /// To get the string representation of the exception      
		 /// </summary>      
		 /// <returns>String representation of the exception</returns>      
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			//Build the exception in the form of class name , followed by exception message 
			//followed by the inner exception
			stringBuilder.AppendFormat("{0}: {1}", CLASS_NAME, Message);
			//appending the message which tells what is wrong with the complex string input
			stringBuilder.AppendFormat(" "+Dyn_Resources.INVALID_NUMBER+" ");
			// The inner exception is written between arrows so that nested failures stay readable
			// on one line.
			if(InnerException != null)
			{
				stringBuilder.AppendFormat(" ---> {0} <---", InnerException.ToString());
			}
			// The stack trace is null until the exception has been thrown, so a newly built
			// exception prints no trace.
			if(StackTrace != null)
			{
				stringBuilder.Append(Environment.NewLine);
				stringBuilder.Append(base.StackTrace);
			}
			return stringBuilder.ToString();
		}
	}
}
