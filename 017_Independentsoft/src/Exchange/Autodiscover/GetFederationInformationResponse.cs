/*
 * Turns a GetFederationInformation Autodiscover reply read from a stream into an error code, an
 * error message, an application URI and a list of domain names. Only the internal constructor
 * parses, and it runs Parse once. The public constructor leaves null strings, a default code and
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Describes the response of GetFederationInformation operation.
	/// </summary>
	public class GetFederationInformationResponse
	{
		private ErrorCode errorCode;
		private string errorMessage;
		private string applicationUri;
		private IList<string> domains = new List<string>();

		public GetFederationInformationResponse()
		{
		}

		internal GetFederationInformationResponse(Stream stream)
		{
            Parse(stream);
		}

		private void Parse(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// With no resolver set, external resources that the document refers to are not
			// fetched.
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == "Error" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					String code = reader.ReadString();
					// Empty Error text keeps the previous code, so a later non-empty Error
					// overwrites an earlier one, but an empty one never clears it.
					if (code != null && code.Length > 0)
					{
						errorCode = EnumConverter.ParseErrorCode(code);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					errorMessage = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ApplicationUri" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					applicationUri = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Domains" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					// Scans forward until the Domains end tag, or stops at once for an empty
					// Domains element. Only Domain children inside it are kept.
					while (!(reader.LocalName == "Domains" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "Domain" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
							{
								// Each Domain's text is added in document order, and duplicates
								// and empty names are kept as they are.
								string domainName = reader.ReadString();
								this.domains.Add(domainName);
							}
						}

						reader.Read();
					}
				}
			}
		}

		public ErrorCode ErrorCode
		{
			get
			{
				return errorCode;
			}
		}

		public string ErrorMessage
		{
			get
			{
                return errorMessage;
			}
		}

		public string ApplicationUri
		{
			get
			{
                return applicationUri;
			}
		}

		public IList<string> Domains
		{
			get
			{
				return domains;
			}
		}
	}
}
