/*
 * Exception thrown by Header when the first 8 bytes do not match the expected signature. All three
 * constructors forward to System.Exception.
 */
using System;

namespace Independentsoft.IO.StructuredStorage
{
    public class InvalidFileFormatException : System.Exception
    {
        public InvalidFileFormatException()
            : base()
        {

        }

        public InvalidFileFormatException(string message)
            : base(message)
        {

        }


        public InvalidFileFormatException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
