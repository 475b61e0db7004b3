using System;

namespace Independentsoft.Email.Imap
{
    /// <summary>
    /// The exception that is thrown when a IMAP error occurred.
    /// </summary>
	public class ImapException : System.ApplicationException
    {
        /// <summary>
        /// Constructs a IMAP exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ImapException(string message): base (message)
        {
        }
    }
}
