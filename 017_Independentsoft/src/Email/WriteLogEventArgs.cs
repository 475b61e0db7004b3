using System;

namespace Independentsoft.Email
{
	/// <summary>
	/// Provides data for the write log event.
	/// </summary>
	public class WriteLogEventArgs : EventArgs
	{
		/// <summary>
		/// Left internal so the library can set the text before raising the event; callers only
		/// read it.
		/// </summary>
		internal string log;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WriteLogEventArgs()
		{
		}

		/// <summary>
		/// Gets the log text.
		/// </summary>
		public string Log
		{
			get{return log;}
		}
	}
}
