/*
 * Turns an XML domain settings response stream into an object in a single forward-only pass. The
 * internal constructor runs ParseResponse, which stores any ErrorCode and ErrorMessage in the
 * namespace held in ns. It also wraps each Domain element found under Action in a DomainResponse,
 * in document order. An object built with the public constructor keeps an empty list and default
 * error fields.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a get domain settings response.
	/// </summary>
	public partial class GetDomainSettingsResponse
	{
		private ErrorCode errorCode;
		private string errorMessage;

		private IList<DomainResponse> domainResponses = new List<DomainResponse>();

		/// <summary>
		/// Initializes a new instance of the GetDomainSettingsResponse class.
		/// </summary>
		public GetDomainSettingsResponse()
		{
		}

		internal GetDomainSettingsResponse(Stream stream)
		{
			ParseResponse(stream);
		}

		private void ParseResponse(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// A null resolver stops the reader from fetching external resources, such as DTDs,
			// that the stream refers to.
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "ErrorCode" && reader.NamespaceURI == ns)
					{
						string value = reader.ReadString();

						// An empty ErrorCode element leaves errorCode at its default value instead
						// of being parsed.
						if (value != null && value.Length > 0)
						{
							errorCode = EnumUtil.ParseErrorCode(value);
						}

						continue;
					}

					if (reader.LocalName == "ErrorMessage" && reader.NamespaceURI == ns)
					{
						errorMessage = reader.ReadString();
						continue;
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "Action" && reader.NamespaceURI == ns)
					{
						// Scans node by node until the reader sits on the Action end tag, or on
						// Action itself when it is an empty element. An empty Action therefore
						// adds nothing.
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Domain" && reader.NamespaceURI == ns)
								{
									// DomainResponse is given this same forward-only reader, so
									// any nodes it consumes are not seen again by this loop.
									DomainResponse userResponse = new DomainResponse(reader);
									domainResponses.Add(userResponse);
								}
							}

							if (reader.LocalName == "Action" && reader.NamespaceURI == ns)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets error code.
		/// </summary>
		public ErrorCode ErrorCode
		{
			get
			{
				return errorCode;
			}
		}

		/// <summary>
		/// Gets error message.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
		}

		/// <summary>
		/// Gets an IList of domain response objects.
		/// </summary>
		public IList<DomainResponse> DomainResponses
		{
			get
			{
				// Returns the held list itself, not a copy, so changes made by the caller show up
				// on this object.
				return domainResponses;
			}
		}
	}
}
