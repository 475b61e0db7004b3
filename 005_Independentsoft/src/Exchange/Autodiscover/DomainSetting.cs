using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a domain setting.
	/// </summary>
	public class DomainSetting
	{
		private string name;
		private string value;
		private string type;
		private IList<WebClientUrl> webClientUrls = new List<WebClientUrl>();
		private IList<ProtocolConnection> protocolConnections = new List<ProtocolConnection>();

		/// <summary>
		/// Create a new instance of DomainSetting class.
		/// </summary>
		public DomainSetting()
		{
		}

		internal DomainSetting(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads one DomainSetting element and leaves the reader on its end tag, or on the element
		/// itself when it is empty.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			// Attributes must be read while the reader still sits on the start element. The loop
			// below moves the reader off it.
			string themeAttValue = reader.GetAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
			type = themeAttValue;

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == Namespace.V1)
				{
					name = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == Namespace.V1)
				{
					value = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "WebClientUrls" && reader.NamespaceURI == Namespace.V1)
				{
					// Collects WebClientUrl children. The loop exits on the WebClientUrls end tag
					// or an empty list element.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "WebClientUrl" && reader.NamespaceURI == Namespace.V1)
						{
							WebClientUrl item = new WebClientUrl(reader);
							webClientUrls.Add(item);
						}

						if (reader.LocalName == "WebClientUrls" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ProtocolConnections" && reader.NamespaceURI == Namespace.V1)
				{
					// Collects ProtocolConnection children until the ProtocolConnections end tag
					// or an empty list element.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "ProtocolConnection" && reader.NamespaceURI == Namespace.V1)
						{
							ProtocolConnection item = new ProtocolConnection(reader);
							protocolConnections.Add(item);
						}

						if (reader.LocalName == "ProtocolConnections" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}

				// Exiting only on DomainSetting keeps the caller's loop in DomainResponse
				// positioned at this element's end.
				if (reader.LocalName == "DomainSetting" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the type of name-value element.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the type of value element.
		/// </summary>
		public string Value
		{
			get { return value; }
		}

		/// <summary>
		/// Gets the type of the setting.
		/// </summary>
		public string Type
		{
			get { return type; }
		}

		/// <summary>
		/// Gets a collection of WebClientUrl objects that point to mail service user interface applications that use the Representational State Transfer (REST) protocol.
		/// </summary>
		public IList<WebClientUrl> WebClientUrls
		{
			get { return webClientUrls; }
		}

		/// <summary>
		/// Gets a collection of ProtocolConnection objects, which contain information that clients need to connect to the autodiscovery endpoint by using either the Exchange ActiveSync protocol or the Exchange Web Services protocol.
		/// </summary>
		public IList<ProtocolConnection> ProtocolConnections
		{
			get { return protocolConnections; }
		}
	}
}
