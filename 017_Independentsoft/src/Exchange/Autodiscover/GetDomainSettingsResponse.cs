/*
 * Turns a GetDomainSettings Autodiscover reply read from a stream into an error code, an error
 * message and a list of per-domain results. Only the internal constructor parses, and it runs
 * Parse once. The public constructor leaves the defaults and an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Describes the response of GetDomainSettings operation.
	/// </summary>
	public class GetDomainSettingsResponse
	{
		private ErrorCode errorCode;
		private string errorMessage;
		private IList<DomainResponse> domainResponses = new List<DomainResponse>();

		public GetDomainSettingsResponse()
		{
		}

		internal GetDomainSettingsResponse(Stream stream)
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
					// An empty Error element leaves errorCode unchanged, so it stays at the enum
					// default unless an earlier Error set it. A later non-empty Error overwrites
					// an earlier one.
					if (code != null && code.Length > 0)
					{
						errorCode = EnumConverter.ParseErrorCode(code);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					errorMessage = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Result" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					// Stays inside Result until its end tag, or exits at once for an empty Result
					// element, so Error elements nested there never reach the outer branches. The
					// shared reader is handed to each DomainResponse so it reads its own content.
					while (!(reader.LocalName == "Result" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "DomainResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
							{
								DomainResponse domainResponse = new DomainResponse(reader);
								domainResponses.Add(domainResponse);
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

		public IList<DomainResponse> DomainResponses
		{
			get
			{
				return domainResponses;
			}
		}			
	}
}
