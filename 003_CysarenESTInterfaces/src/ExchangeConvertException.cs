using System;
using System.Runtime.Serialization;
using EWS = Microsoft.Exchange.WebServices.Data;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Represents an exception thrown if a method converting a file to an <see cref="EWS.Appointment"/> or
    /// <see cref="EWS.MeetingMessage"/>, but the file is not such an item.
    /// </summary>
    [Serializable]
    public class ExchangeConvertException : FormatException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeConvertException"/> class.
        /// </summary>
        public ExchangeConvertException()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeConvertException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public ExchangeConvertException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeConvertException"/> class
        /// with a specified error message and a reference to the inner exception that is the
        /// cause of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="inner">
        /// <para>
        /// The exception that is the cause of the current exception. If the
        /// <paramref name="inner"/> is not a <c>Nothing</c> reference (<c>null</c>),
        /// the current exception is raised in a catch block that handles the inner
        /// exception.
        /// </para>
        /// </param>
        public ExchangeConvertException(string message, Exception inner)
            : base(message, inner)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeConvertException"/> class
        /// with serialized data.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object
        /// data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that
        /// contains contextual information about the source or destination.
        /// </param>
        protected ExchangeConvertException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
