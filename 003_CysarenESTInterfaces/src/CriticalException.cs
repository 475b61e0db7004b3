using System;
using System.Runtime.Serialization;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// An application intended exception type.
    /// </summary>
    [Serializable]
    public class CriticalException : PrintableException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CriticalException"/> class.
        /// </summary>
        public CriticalException()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CriticalException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds
        /// the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains
        /// contextual information about the source or destination.</param>
        protected CriticalException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CriticalException"/> class with a specified
        /// error message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public CriticalException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CriticalException"/> class
        /// with a specified error message and a reference to the inner exception that
        /// is the cause of this exception.
        /// </summary>
        /// <param name="message">
        /// The error message that explains the reason for the exception.
        /// </param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception,
        /// or <c>null</c> if no inner exception is specified.
        /// </param>
        public CriticalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
