#region Using Directives

using System;

#endregion

namespace Independentsoft.Sip
{
    /// <summary>
    /// The encapsulated data for delegated methods event which is raised when a matching response for a transaction is received.
    /// </summary>
    public class ResponseEventArgs : System.EventArgs
    {
        /// <summary>
        /// Only code in this assembly can assign this; Response returns null until it does.
        /// </summary>
        internal Response ResponseValue;

        /// <summary>
        /// Initializes a new instance of the ResponseEventArgs class.
        /// </summary>        
        public ResponseEventArgs()
        {
        }

        /// <summary>
        /// Gets the response
        /// </summary>
        public Response Response
        {
            get
            {
                return ResponseValue;
            }
        }
    }
}
