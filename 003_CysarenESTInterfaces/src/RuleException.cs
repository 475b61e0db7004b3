using System;
using System.Runtime.Serialization;
using Cysaren.Logging;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// An expected exception type.
    /// It should be used to utilizing the exception class as a way of
    /// controlling to overall flow of the application.<br />
    /// The exception draws the requested behaviour from the text of the
    /// original exception.
    /// </summary>
    [Serializable]
    public class RuleException : PrintableException
    {
        /// <summary>
        /// Gets or sets the level with which this exception shall be logged.
        /// </summary>
        /// <value>The log level.</value>
        public LogLevel LogLevel
        {
            // Stays Error unless a constructor that takes a LogLevel is used.
            get;
            set;
        } = LogLevel.Error;

        /// <summary>
        /// Gets a value indicating whether the exception occurred because of unexpected input.
        /// </summary>
        /// <value><c>true</c> if this instance is expected; otherwise, <c>false</c>.</value>
        public bool IsExpected { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class without
        /// specifying details.
        /// </summary>
        /// <param name="pMessage">The error message for this exception.</param>
        public RuleException(string pMessage)
            : base(pMessage)
        {}                

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class that
        /// specifies an inner exception to the automatically generated one.
        /// </summary>
        /// <param name="pMessage">The error message for this exception.</param>
        /// <param name="pInnerException">The original exception that is the cause of this exception.</param>
        public RuleException(string pMessage, Exception pInnerException)
            : base(pMessage, pInnerException)
        {}
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class that
        /// specifies an inner exception and a switch, whether the error that caused the exception is
        /// to be expected or not.
        /// </summary>
        /// <param name="pMessage">The error message for this exception.</param>
        /// <param name="pInnerException">The original exception that is the cause of this exception.</param>
        /// <param name="pLogLevel">An indication on how this exception shall be logged.</param>
        /// <param name="pExpected">A flag indicating whether this exception has occured in an
        ///   expected or unexpected manner.</param>
        public RuleException(string pMessage, Exception pInnerException, LogLevel pLogLevel, bool pExpected = false)
            : base(pMessage, pInnerException)
        {
            // Stores both the expectation flag and the log level. The flag defaults to false when
            // omitted.
            IsExpected = pExpected;
            LogLevel = pLogLevel;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class that
        /// specifies a switch, whether the error that caused the exception is
        /// to be expected or not.
        /// </summary>
        /// <param name="pMessage">The error message for this exception.</param>
        /// <param name="pLogLevel">An indication on how this exception shall be logged.</param>
        /// <param name="pExpected">A flag indicating whether this exception has occured in an
        ///   expected or unexpected manner.</param>
        public RuleException(string pMessage, LogLevel pLogLevel, bool pExpected = false)
            : base(pMessage)
        {
            // Same as the constructor above, but without an inner exception.
            IsExpected = pExpected;
            LogLevel = pLogLevel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class.
        /// </summary>
        protected RuleException()
            : base()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class that
        /// specifies an inner exception to the automatically generated one and a switch,
        /// whether the error that caused the exception is to be expected or not.
        /// </summary>
        /// <param name="pMessage">The error message for this exception.</param>
        /// <param name="pEx">The original exception that is the cause of this exception.</param>
        /// <param name="pExpected">A flag indicating whether this exception has occured in an
        ///   expected or unexpected manner.</param>
        public RuleException(string pMessage, Exception pEx, bool pExpected)
            : base(pMessage, pEx)
        {
            // Only the flag is set. LogLevel keeps its default, Error.
            IsExpected = pExpected;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class with
        /// serialized data.
        /// </summary>
        /// <param name="pInfo">
        /// The <see cref="SerializationInfo"/> that holds the serialized object
        /// data about the exception being thrown.
        /// </param>
        /// <param name="pContext">
        /// The <see cref="StreamingContext"/> that
        /// contains contextual information about the source or destination.
        /// </param>
        protected RuleException(SerializationInfo pInfo, StreamingContext pContext)
            : base(pInfo, pContext)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleException"/> class which states
        /// whether the exception was anticipated.
        /// </summary>
        /// <param name="pMessage">A message informing the user about the nature
        /// of the problem.</param>
        /// <param name="pExpected">Expressing whether the caught exception was expected
        /// or not.</param>
        public RuleException(string pMessage, bool pExpected)
            : base(pMessage)
        {
            // LogLevel keeps its default, Error. Without this constructor, IsExpected is false.
            IsExpected = pExpected;
        }
    }
}
