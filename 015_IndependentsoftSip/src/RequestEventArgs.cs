#region Using Directives

using System;

#endregion

namespace Independentsoft.Sip{


	/// <summary>
	/// The encapsulated data for delegated methods event which is raised when a matching request for a transaction is created.
	/// </summary>
	public class RequestEventArgs : System.EventArgs
	{
        /// <summary>
        /// Only code in this assembly can assign this; Request returns null until it does.
        /// </summary>
        internal Request RequestValue;

		/// <summary>
		/// Initializes a new instance of the RequestEventArgs class.
		/// </summary>        
		public RequestEventArgs()
		{            
		}

        /// <summary>
        /// Gets the request
        /// </summary>
		public Request Request
		{
			get
			{
                return RequestValue; 
			}
		}
	}
}
