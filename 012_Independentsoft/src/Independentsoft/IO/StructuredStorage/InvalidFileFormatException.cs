using System;

namespace Independentsoft.IO.StructuredStorage
{
    /// <summary>
    /// Exception thrown when there is an error with compound file format.
    /// </summary>
	public class InvalidFileFormatException : Exception
    {
        /// <summary>
        /// Constructs the exception.
        /// </summary>
        public InvalidFileFormatException() { }

        /// <summary>
        /// Constructs the exception with the specified message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public InvalidFileFormatException(string message) : base(message) { }

        /// <summary>
        /// Constructs the exception with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public InvalidFileFormatException(string message, Exception innerException) : base(message, innerException) { }
    }
}
