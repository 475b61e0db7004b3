using System;

namespace Independentsoft.Office
{
	/// <summary>
	/// Represents errors that occur during open, save or convert operation with  IO.Word, IO.Excel, IO.PowerPoint and IO.OneNote.
	/// </summary>
    public class FileFormatException : Exception
    {
		/// <summary>
		/// Initializes a new instance of the FileFormatException class.
		/// </summary>
		public FileFormatException() : base()
        {
        }

		/// <summary>
        /// Initializes a new instance of the FileFormatException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public FileFormatException(string message) : base(message)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the FileFormatException class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) 
        /// if no inner exception is specified.</param>
        public FileFormatException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
