/*
 * Turns an XML federation information response stream into an object in a single forward-only
 * pass. The internal constructor runs ParseResponse, which stores any ErrorCode, ErrorMessage and
 * ApplicationUri found in the namespace held in ns. It also collects the text of each Domain
 * element under Domains as a string, in document order. An object built with the public
 * constructor keeps an empty list and null or default fields.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a get federation information response.
	/// </summary>
	public partial class GetFederationInformationResponse
	{
		private ErrorCode errorCode;
		private string errorMessage;

		private string applicationUri;

		private IList<string> domains = new List<string>();

		/// <summary>
		/// Initializes a new instance of the GetFederationInformationResponse class.
		/// </summary>
		public GetFederationInformationResponse()
		{
		}

		internal GetFederationInformationResponse(Stream stream)
		{
			ParseResponse(stream);
		}

		private void ParseResponse(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// A null resolver stops the reader from fetching external resources that the stream
			// refers to.
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "ErrorCode" && reader.NamespaceURI == ns)
					{
						string value = reader.ReadString();

						// The error code is parsed only when the element has text; otherwise
						// errorCode keeps its default.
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

					if (reader.LocalName == "ApplicationUri" && reader.NamespaceURI == ns)
					{
						// ReadString gives an empty string for an empty element, so applicationUri
						// is then empty rather than null.
						applicationUri = reader.ReadString();
						continue;
					}
				}

				if (reader.IsStartElement())
				{
					if (reader.LocalName == "Domains" && reader.NamespaceURI == ns)
					{
						// Loops until the Domains end tag, or stops at once on an empty Domains
						// element. For example,
						// <Domains><Domain>a</Domain><Domain>b</Domain></Domains> yields the list
						// a, b: each ReadString leaves the reader on the Domain end tag, and Read
						// moves it on.
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Domain" && reader.NamespaceURI == ns)
								{
									string userResponse = reader.ReadString();
									domains.Add(userResponse);
								}
							}

							if (reader.LocalName == "Domains" && reader.NamespaceURI == ns)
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
		/// Gets application URI element value.
		/// </summary>
		public string ApplicationUri
		{
			get
			{
				return applicationUri;
			}
		}

		/// <summary>
		/// Gets an IList of domain element values.
		/// </summary>
		public IList<string> Domains
		{
			get
			{
				// Returns the held list itself, not a copy.
				return domains;
			}
		}
	}
}
