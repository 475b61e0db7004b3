using System;

namespace Independentsoft.IO.StructuredStorage
{
    /// <summary>
	/// Exception is thrown when file format is wrong.
	/// </summary>        
    public class InvalidFileFormatException : Exception
    {		
		/// <summary>
		/// Creates a new InvalidFileFormatException . 
		/// </summary>		
		public InvalidFileFormatException()
		{
		}
						
		/// <summary>
		/// Creates a new InvalidFileFormatException . 
		/// </summary>
		/// <param name="message">Exception message.</param>
		public InvalidFileFormatException(string message) : base(message)
		{
		}
		
		/// <summary>
		/// Creates a new InvalidFileFormatException. 
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Inner exception.</param>		
		public InvalidFileFormatException(string message,Exception innerException) : base(message, innerException)
		{
		} 
    }
}
