using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a domain lookup response.
	/// </summary>
	public class DomainResponse
	{
		private ErrorCode errorCode;
		private string errorMessage;
		private string redirectTarget;
		/// <summary>
		/// Lists start empty and are only appended to during parsing, so the getters never return
		/// null.
		/// </summary>
		private IList<DomainSettingError> domainSettingErrors = new List<DomainSettingError>();
		private IList<DomainSetting> domainSettings = new List<DomainSetting>();

		/// <summary>
		/// Create a new instance of DomainResponse class.
		/// </summary>
		public DomainResponse()
		{
		}

		internal DomainResponse(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads forward from the reader's current node until the end of Response, or an empty
		/// Response element, and leaves the reader on that node. Unknown elements are stepped over
		/// one node at a time.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				// Each branch also matches on the V1 namespace, so same-named elements in other
				// namespaces are ignored.
				if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == Namespace.V1)
				{
					string value = reader.ReadString();

					// An empty or missing ErrorCode leaves errorCode at its default rather than
					// passing an empty string to the parser.
					if (value != null && value.Length > 0)
					{
						errorCode = ErrorCodeParser.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == Namespace.V1)
				{
					errorMessage = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "RedirectTarget" && reader.NamespaceURI == Namespace.V1)
				{
					redirectTarget = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DomainSettingErrors" && reader.NamespaceURI == Namespace.V1)
				{
					// Inner loop for DomainSettingErrors: it stops on the end tag or an empty
					// DomainSettingErrors element, so the outer loop resumes after the list.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "DomainSettingError" && reader.NamespaceURI == Namespace.V1)
						{
							// The child parser consumes the reader up to its own end tag, so the
							// following Read moves past that DomainSettingError.
							DomainSettingError item = new DomainSettingError(reader);
							domainSettingErrors.Add(item);
						}

						if (reader.LocalName == "DomainSettingErrors" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DomainSettings" && reader.NamespaceURI == Namespace.V1)
				{
					// Same pattern as the errors list: collect each DomainSetting until the
					// DomainSettings end tag or empty element.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "DomainSetting" && reader.NamespaceURI == Namespace.V1)
						{
							DomainSetting item = new DomainSetting(reader);
							domainSettings.Add(item);
						}

						if (reader.LocalName == "DomainSettings" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}

				// The Response check runs after the branches, so a child parser that ends on the
				// Response end tag still stops the loop.
				if(reader.LocalName == "Response" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the Autodiscover error code.
		/// </summary>
		public ErrorCode ErrorCode
		{
			get { return errorCode; }
		}

		/// <summary>
		/// Gets the Autodiscover error description.
		/// </summary>
		public string ErrorMessage
		{
			get { return errorMessage; }
		}

		/// <summary>
		/// Gets the redirect target e-mail address.
		/// </summary>
		public string RedirectTarget
		{
			get { return redirectTarget; }
		}

		/// <summary>
		/// Gets a collection of DomainSettingError objects, one for each e-mail address where the Autodiscover service cannot find the necessary settings.
		/// </summary>
		public IList<DomainSettingError> DomainSettingErrors
		{
			get { return domainSettingErrors; }
		}

		/// <summary>
		/// Gets a collection of DomainSetting objects and each contains information specific to a particular Exchange protocol, including Exchange Web Services, Availability, Offline Address Book, Out of Office, and Unified Messaging.
		/// </summary>
		public IList<DomainSetting> DomainSettings
		{
			get { return domainSettings; }
		}
	}
}
