/*
 * Exception for message-format errors; each of its three constructors only passes its message and
 * inner exception to the base Exception.
 */
using System;

namespace Independentsoft.Email.Mime
{
    public class MessageFormatException : Exception
    {
        public MessageFormatException() : base()
        {
        }

        public MessageFormatException(String message) : base(message)
        {
        }

        public MessageFormatException(String message, Exception innerException) : base(message, innerException)
        { 
        }

    }
}
