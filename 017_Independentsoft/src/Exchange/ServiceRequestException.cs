using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Webdav;
using Independentsoft.Json.Parser;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents one or more errors occur when a web service request is processed.
	/// </summary>
	public class ServiceRequestException : Exception
	{
		private string responseCode;
		private string message;
		private string xmlMessage;
		private int line;
		private int position;
		private string requestBody;
		private string faultCode;
		private string faultString;
		private ServerVersionInfo serverVersionInfo;
		private long backOffMilliseconds;

		private ServiceRequestException()
		{
		}

		internal ServiceRequestException(string responseCode , string message, string xmlMessage, string requestBody, ServerVersionInfo serverVersionInfo) : base(message)
		{
			this.responseCode = responseCode;
			this.message = message;
			this.xmlMessage = xmlMessage;
			this.requestBody = requestBody;
			this.serverVersionInfo = serverVersionInfo;
		}

		/// <summary>
		/// Keeps the transport exception as the inner exception, then overwrites the message with
		/// whatever the XML error body supplies.
		/// </summary>
		internal ServiceRequestException(XmlTextReader reader, string requestBody, WebException wex) : base(wex.Message, wex)
		{
			this.requestBody = requestBody;
			message = wex.Message;
			ParseException(reader);
		}

		/// <summary>
		/// Used for JSON error bodies; the fault code and fault string replace the response code
		/// and message.
		/// </summary>
		internal ServiceRequestException(StreamReader reader, string requestBody, WebException wex) : base(wex.Message, wex)
		{
			this.requestBody = requestBody;
			message = wex.Message;
			ParseJsonException(reader);
		}

		/// <summary>
		/// Copies FaultCode and FaultString into ResponseCode and Message, so callers see one set
		/// of properties for both XML and JSON replies. A null root leaves the transport message in
		/// place.
		/// </summary>
		private void ParseJsonException(StreamReader reader)
		{
			JsonParser parser = new JsonParser(reader);
			JsonObject root =  (JsonObject)parser.Parse(); 

			if(root != null)
			{
				faultCode = root.GetStringValue("FaultCode");
				faultString = root.GetStringValue("FaultString");
				responseCode = faultCode;
				message = faultString;
			}
		}

		/// <summary>
		/// Reads to the end of the document and matches elements by local name and namespace, so
		/// their order in the reply does not matter. A later element with the same name overwrites
		/// an earlier one.
		/// </summary>
		private void ParseException(XmlTextReader reader)
		{
			try
			{
				while(reader.Read())
				{
					// faultcode and faultstring are matched only in the empty namespace; the
					// others are matched only in their own service namespaces.
					if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						serverVersionInfo = new ServerVersionInfo(reader);
					}
					else if((reader.IsStartElement() && reader.LocalName == "faultcode" && reader.NamespaceURI == ""))
					{
						faultCode = reader.ReadString();
					}
					else if((reader.IsStartElement() && reader.LocalName == "faultstring" && reader.NamespaceURI == ""))
					{
						faultString = reader.ReadString();
					}
					else if((reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/errors"))
					{
						responseCode = reader.ReadString();
					}
					else if((reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/errors"))
					{
						message = reader.ReadString();
					}
					else if((reader.IsStartElement() && reader.LocalName == "faultstring" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
					{
						// Keeps the inner markup of the fault string as raw XML text, not only its
						// text content.
						xmlMessage = reader.ReadInnerXml();
					}
					else if((reader.IsStartElement() && reader.LocalName == "BackOffMilliseconds" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/errors"))
					{
						string s = reader.ReadString();

						// An empty element leaves the field at zero, and long.Parse is not reached.
						if(s != null && s.Length > 0)
						{
							backOffMilliseconds = long.Parse(s);
						}
					}
					else if (reader.IsStartElement() && reader.LocalName == "Line" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/errors")
					{
						string s = reader.ReadString();

						if(s != null && s.Length > 0)
						{
							position = int.Parse(s);
						}
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Returns a string representation of a Exception object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Falls back to the base text, which includes the stack trace, only when no message
			// was set or parsed.
			if(message != null)
			{
				return message;
			}

			return base.ToString();
		}

		/// <summary>
		/// Gets the fault code returned in the service REST response.
		/// </summary>
		public string FaultCode
		{
			get {return faultCode;}
		}

		/// <summary>
		/// Gets a human readable fault code returned in the service REST response.
		/// </summary>
		public string FaultString
		{
			get {return faultString;}
		}

		/// <summary>
		/// Gets the returned response code.
		/// </summary>
		public string ResponseCode
		{
			get {return responseCode;}
		}

		/// <summary>
		/// Gets the returned error message.
		/// </summary>
		public override string Message
		{
			get {return message;}
		}

		/// <summary>
		/// Gets the returned error message in XML format.
		/// </summary>
		public string XmlMessage
		{
			get {return xmlMessage;}
		}

		/// <summary>
		/// Gets the line number of the error.
		/// </summary>
		public int Line
		{
			get {return line;}
		}

		/// <summary>
		/// Gets the position of the error.
		/// </summary>
		public int Position
		{
			get {return position;}
		}

		/// <summary>
		/// Gets the XML request body.
		/// </summary>
		public string RequestBody
		{
			get {return requestBody;}
		}

		/// <summary>
		/// Gets the ServerVersionInfo holds version information about an on-premises Exchange server.
		/// </summary>
		public ServerVersionInfo ServerVersionInfo  
		{
			get { return serverVersionInfo; }
		}	

		/// <summary>
		/// Gets the number of milliseconds that a client should wait before retrying the request.
		/// </summary>
		public long BackOffMilliseconds  
		{
			get { return backOffMilliseconds; }
		}
	}
}
