using System;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// The exception that is thrown when an error is encountered.
    /// </summary>
	public class AutodiscoverException : Exception
	{
		DateTime time;
		string id;
        string code;
        string message;
        string debugData;

        /// <summary>
        /// Private, so instances are created only from an Error or an explicit code.
        /// </summary>
        AutodiscoverException()
        {
        }

        internal AutodiscoverException(Error e)
        {
            time = e.Time;
            id = e.Id;
            code = e.Code;
            message = e.Message;
            debugData = e.DebugData;
        }

        /// <summary>
        /// Only the code and description are set here; Time stays at DateTime.MinValue and Id and
        /// DebugData stay null.
        /// </summary>
        internal AutodiscoverException(ErrorCode e, string message)
        {
            // The enum member's name becomes the code string, so renaming an ErrorCode member
            // changes the Code callers see.
            code = e.ToString();
            this.message = message;
        }

        internal AutodiscoverException(string code, string message, string debugData)
        {
            this.code = code;
            this.message = message;
            this.debugData = debugData;
        }

		/// <summary>
		/// Creates and returns a string representation of this exception.
		/// </summary>
		/// <returns>A string representation of this exception.</returns>
        public override string ToString()
        {
            if (message != null)
            {
                return message;
            }

            // Reached only when no description was supplied; falls back to the default Exception
            // text, which includes the type name and stack trace.
            return base.ToString();
        }

		/// <summary>
		/// Specifies the date and time when the error occurred. 
		/// </summary>
        public DateTime Time
        {
            get { return time; }
        }

        /// <summary>
        /// Specifies the unique identifier (ID) for the specific instance of the error. 
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Specifies the error code of the error that occurred. 
        /// </summary>
        public string Code
        {
            get { return code; }
        }

        /// <summary>
        /// Specifies the readable description of the error that occurred. 
        /// </summary>
        override public string Message
        {
            // Overrides Exception.Message, so the base message is never used; this returns null
            // when no description was given.
            get { return message; }
        }

        /// <summary>
        /// Server-generated debugging data for the error.
        /// </summary>
        public string DebugData
        {
            get { return debugData; }
        }
	}
}
