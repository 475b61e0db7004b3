/*
 * Builds an autodiscover user setting from an XmlTextReader positioned on a UserSetting element.
 * It reads the xsi type attribute, the Name and Value text, and nested WebClientUrl and
 * ProtocolConnection elements into lists. Only the internal reader constructor fills the fields,
 * and the public constructor leaves them empty. Parsing advances the shared reader up to the
 * closing UserSetting tag, so the caller's reader is left there.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	///  Presents the autodiscover user setting.
	/// </summary>
	public class UserSetting
	{
		private string name;
		private string value;
		private string type;
		/// <summary>
		/// The lists start empty, so WebClientUrls and ProtocolConnections are never null, even
		/// when the XML has no such entries.
		/// </summary>
		private IList<WebClientUrl> webClientUrls = new List<WebClientUrl>();
		private IList<ProtocolConnection> protocolConnections = new List<ProtocolConnection>();

		/// <summary>
		/// Creates a new autodiscover user setting object.
		/// </summary>
		public UserSetting()
		{ 
		}

		internal UserSetting(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Read while the reader is still on the UserSetting start element, before the loop
			// moves it off; the result is null when the setting has no xsi:type attribute.
			type = reader.GetAttribute("type", XmlSchema.InstanceNamespace);

            while(true)
            {
                // An element matches only when both its local name and the autodiscover response
                // schema namespace agree, so same-named elements in other namespaces are skipped.
                if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    name = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    value = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == "WebClientUrls" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "WebClientUrl" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                        {
                            // WebClientUrl reads its own element from the shared reader, and the
                            // loop then continues from wherever that constructor leaves it.
                            WebClientUrl url = new WebClientUrl(reader);
                            webClientUrls.Add(url);
                        }

                        // Also stops on an empty WebClientUrls element, whose start tag has no
                        // separate end tag, so the list stays empty.
                        if (reader.LocalName == "WebClientUrls" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "ProtocolConnections" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    while (true)
                    {
                      if (reader.IsStartElement() && reader.LocalName == "ProtocolConnection" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                      {
                        ProtocolConnection connection = new ProtocolConnection(reader);
                        protocolConnections.Add(connection);
                      }

                      // Same exit rule as for WebClientUrls, including an empty
                      // ProtocolConnections element.
                      if (reader.LocalName == "ProtocolConnections" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                      {
                        break;
                      }

                      reader.Read();
                    }
                }

                // Ends parsing at the closing UserSetting tag, or at once for an empty UserSetting
                // element; any other node is passed over by the Read below.
                if (reader.LocalName == "UserSetting" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }				

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the name of the setting.
		/// </summary>
		public string Name
		{
			get{return name;}
		}

		/// <summary>
		/// Gets the value of the setting.
		/// </summary>
		public string Value
		{
			get{return value;}
		}

		/// <summary>
		/// Gets the type of the setting.
		/// </summary>
		public string Type
		{
			get{return type;}
		}

		/// <summary>
		/// Gets the web client URLs for the user.
		/// </summary>
		public IList<WebClientUrl> WebClientUrls
		{
			// Returns the stored list itself, so changes a caller makes to it change this setting.
			get{return webClientUrls;}
		}

		/// <summary>
		/// Gets the list of protocol connections.
		/// </summary>
		public IList<ProtocolConnection> ProtocolConnections
		{
			get{return protocolConnections;}
		}
	}
}
