using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents an Error element.
	/// </summary>
	public class Error
	{
        private DateTime time;
        private string id;
		private string code;
		private string message;
		private string debugData;

		/// <summary>
		/// Create a new instance of Error class.
		/// </summary>
		public Error()
		{
		}

		internal Error(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read first because Read moves the reader off the Error start element.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			string timeAttValue = reader.GetAttribute("Time");

			id = reader.GetAttribute("Id");

			// Time is treated as required. Its parse result decides the stored value before any
			// child elements are read.
			time = DateParser.ParseRequired(timeAttValue);

			// Read comes before the checks, so the start Error node itself is never matched here.
			// The ErrorCode text is kept as a raw string, not an enum.
			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == Namespace.V1)
				{
					code = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == Namespace.V1)
				{
					message = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DebugData" && reader.NamespaceURI == Namespace.V1)
				{
					debugData = reader.ReadString();
				}

				// Stops on the Error end tag, or an empty Error element. Otherwise the loop ends
				// when the reader runs out of input.
				if (reader.LocalName == "Error" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
			}
		}

		/// <summary>
		/// Gets the time this error occurred at the server.
		/// </summary>
		public DateTime Time
		{
			get { return time; }
		}

		/// <summary>
		/// Gets an identifier of this error instance.
		/// </summary>
		public string Id
		{
			get { return id; }
		}

		/// <summary>
		/// Gets a predefined string that identifies the type of error that occurred.
		/// </summary>
		public string Code
		{
			get { return code; }
		}

		/// <summary>
		/// Gets a human-readable description of the error.
		/// </summary>
		public string Message
		{
			get { return message; }
		}

		/// <summary>
		/// Gets an implementation-specific string that identifies the internal state of the system when the error occurred.
		/// </summary>
		public string DebugData
		{
			get { return debugData; }
		}
	}
}
