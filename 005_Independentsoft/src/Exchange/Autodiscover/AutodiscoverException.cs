/*
 * Wraps an Autodiscover error as an exception, copying its time, id, code, message and debug data
 * from an Error or taking them from the caller.
 */
using System;

namespace Independentsoft.Exchange.Autodiscover
{
	public class AutodiscoverException : Exception
	{
		public DateTime Time => time;

		public string Id => id;

		public string Code => code;

		/// <summary>
		/// Returns only the stored field, so Message is null when no constructor set it.
		/// </summary>
		public override string Message => message;

		public string DebugData => debugData;

		private DateTime time;

		private string id;

		private string code;

		private string message;

		private string debugData;

		private AutodiscoverException()
		{
		}

		internal AutodiscoverException(Error error)
		{
			time = error.Time;
			id = error.Id;
			code = error.Code;
			message = error.Message;
			debugData = error.DebugData;
		}

		/// <summary>
		/// In this constructor and the next, Time stays DateTime.MinValue and Id stays null.
		/// </summary>
		internal AutodiscoverException(ErrorCode code, string message)
		{
			this.code = d.asf(code);
			this.message = message;
		}

		internal AutodiscoverException(string code, string message, string debugData)
		{
			this.code = code;
			this.message = message;
			this.debugData = debugData;
		}

		public override string ToString()
		{
			// Falls back to Exception's default text when no message was stored.
			if (message != null)
			{
				return message;
			}
			return base.ToString();
		}
	}
}
