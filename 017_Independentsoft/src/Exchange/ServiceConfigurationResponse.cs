/*
 * Turns a GetServiceConfiguration reply read from a stream into a Response object at construction
 * time. Load scans the whole document forward. It fills the inherited server version, response
 * class, code, text and XML detail fields, and keeps the default value and the three configuration
 * sections when they are present. Sections missing from the reply stay null, and only elements in
 * the Exchange types and messages namespaces are matched.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
	public class ServiceConfigurationResponse : Response
	{
		/// <summary>
		/// Text of the DefaultValue element; null when the reply has none.
		/// </summary>
		internal string defaultValue;

		private MailTipsConfiguration mailTipsConfiguration;
		private UnifiedMessagingConfiguration unifiedMessagingConfiguration;
		private ProtectionRulesConfiguration protectionRulesConfiguration;

		/// <summary>
		/// Private, so outside code cannot create an instance without a stream to parse.
		/// </summary>
		private ServiceConfigurationResponse()
		{
		}

		internal ServiceConfigurationResponse(Stream stream)
		{
			Load(stream);
		}

		private void Load(Stream stream)
		{
			// Reads forward over the reply and picks out elements by local name and namespace;
			// elements in other namespaces are passed over.
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			// A null resolver keeps the reader from fetching external entities or DTDs that the
			// reply refers to.
			xmlTextReader.XmlResolver = null;

			while (xmlTextReader.Read())
			{
				if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ServerVersionInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Built from the reader positioned on the ServerVersionInfo header element.
					serverVersionInfo = new ServerVersionInfo(xmlTextReader);
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "GetServiceConfigurationResponseMessage" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// A missing or empty ResponseClass attribute leaves responseClass at its prior
					// value.
					string v = xmlTextReader.GetAttribute("ResponseClass");

					if (v != null && v.Length > 0)
					{
						responseClass = Enums.GetResponseClass(v);
					}

					// Walks the message's descendants one node at a time. ReadString and
					// ReadInnerXml consume their element, and the configuration constructors read
					// from the same reader, so where they leave it feeds the exit test below.
					while (true)
					{
						if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "DefaultValue" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							defaultValue = xmlTextReader.ReadString();
						}
						else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ResponseCode" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							responseCode = ResponseCodeMessages.ParseResponseCode(xmlTextReader.ReadString());
						}
						else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "MessageText" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							message = xmlTextReader.ReadString();
						}
						else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "MessageXml" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							// Keeps the detail element's child markup as a raw, unparsed string.
							xmlMessage = xmlTextReader.ReadInnerXml();
						}
						else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "MailTipsConfiguration" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							mailTipsConfiguration = new MailTipsConfiguration(xmlTextReader);
						}
						else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "UnifiedMessagingConfiguration" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							unifiedMessagingConfiguration = new UnifiedMessagingConfiguration(xmlTextReader);
						}
						else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ProtectionRulesConfiguration" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							protectionRulesConfiguration = new ProtectionRulesConfiguration(xmlTextReader);
						}

						// Stops on the message's end tag, or at once when the message is
						// self-closing, since such an element has no end tag. For example, a bare
						// element carrying only ResponseClass breaks on the first pass with
						// nothing else set.
						if (xmlTextReader.LocalName == "GetServiceConfigurationResponseMessage" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							xmlTextReader.Read();
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets detailed mail tips configuration.
		/// </summary>
		public MailTipsConfiguration MailTipsConfiguration
		{
			// Null when the reply contained no MailTipsConfiguration element.
			get { return mailTipsConfiguration; }
		}

		/// <summary>
		/// Gets detailed unified messaging configuration.
		/// </summary>
		public UnifiedMessagingConfiguration UnifiedMessagingConfiguration
		{
			get { return unifiedMessagingConfiguration; }
		}

		/// <summary>
		/// Gets detailed protection rules configuration.
		/// </summary>
		public ProtectionRulesConfiguration ProtectionRulesConfiguration
		{
			get { return protectionRulesConfiguration; }
		}
	}
}
