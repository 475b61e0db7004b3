using System;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// The exception that is thrown when a structured storage file format is invalid
	/// </summary>
	/// 
	public class InvalidFileFormatException : System.Exception
	{
		/// <summary>
		///  Initializes a new instance of the InvalidFileFormatException class
		/// </summary>
		///
		public InvalidFileFormatException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidFileFormatException class with a specified error message
		/// </summary>
		///
		/// <param name="message">The message that describes the error</param>
		///
		public InvalidFileFormatException(string message) : base(message)
		{
		}

		/// <summary>
		///  Initializes a new instance of the InvalidFileFormatException class with a specified error message and inner exception
		/// </summary>
		/// <param name="message">The message that describes the error</param>
		/// <param name="innerException">The exception that is the cause of the current exception</param>
		///
		public InvalidFileFormatException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
