/*
 * Turns one Autodiscover UserSetting element into an object by reading its xsi:type attribute, its
 * Name and Value text, and any nested WebClientUrl and ProtocolConnection items from a
 * forward-only XmlTextReader. The internal constructor needs the reader on the UserSetting start
 * tag. Parse then walks forward until that element closes and hands each nested item to its own
 * class, which leaves the reader on that item's end tag.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a setting of a user mail.
	/// </summary>
	public class UserSetting
	{
        /// <summary>
        /// UserSettingList's indexer finds a setting by comparing this field with the string form
        /// of a UserSettingName, so a setting read without a Name element stays null and cannot be
        /// found that way.
        /// </summary>
        private string name;
        private string value;
        private string type;
 
        /// <summary>
        /// Both lists start empty and are only added to by Parse, so a setting without these
        /// containers exposes empty lists rather than null.
        /// </summary>
        private IList<WebClientUrl> webClientUrls = new List<WebClientUrl>();
        private IList<ProtocolConnection> protocolConnections = new List<ProtocolConnection>();

        public UserSetting()
        {
        }

        internal UserSetting(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {            
           // The attribute must be taken before the first Read, because once the reader leaves the
           // start tag the element's attributes are no longer reachable. GetAttribute returns null
           // when no xsi:type is present.
           string typeValue = reader.GetAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
           this.type = typeValue;
            
            // Each pass first checks the current node for a known child, then tests for this
            // element's end, then advances one node. ReadString leaves the reader on the child's
            // end tag, so the following Read moves past it.
            while(true) 
            {
                if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    name = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    this.value = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "WebClientUrls" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    while(true) 
                    {
                        if (reader.IsStartElement() && reader.LocalName == "WebClientUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            WebClientUrl item = new WebClientUrl(reader);
                            webClientUrls.Add(item);
                        }

                        // Only the container's own end tag, or an empty <WebClientUrls/>, ends
                        // this loop. The WebClientUrl end tag left behind by the item parser just
                        // falls through to Read.
                        if (reader.LocalName == "WebClientUrls" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {						                            
                            break;
                        }

                        reader.Read();
                    }                    
                }
                else if (reader.IsStartElement() && reader.LocalName == "ProtocolConnections" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "ProtocolConnection" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            ProtocolConnection item = new ProtocolConnection(reader);
                            protocolConnections.Add(item);
                        }

                        if (reader.LocalName == "ProtocolConnections" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {						
                            break;
                        }

                        reader.Read();
                    }                    
                }

                // Stopping here without another Read leaves the reader on the UserSetting end tag,
                // or on the element itself when it is empty, so UserResponse's loop reads past it
                // to the next sibling.
                if (reader.LocalName == "UserSetting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

                reader.Read();
            }
        }

		/// <summary>
		/// Gets the name of the user setting.
		/// </summary>
        public string Name
        {
            get { return name; }
        }

		/// <summary>
		/// Gets the value that is returned for the setting.
		/// </summary>
        public string Value
        {
            get { return value; }
        }

		/// <summary>
		/// Gets the type of the UserSetting object returned in the response.
		/// </summary>
        public string Type
        {
            get { return type; }
        }

		/// <summary>
		/// Gets a collection of settings for connected services.
		/// </summary>
        public IList<WebClientUrl> WebClientUrls
        {
            get { return webClientUrls; }
        }

		/// <summary>
		/// Gets a collection of settings for protocol connections.
		/// </summary>
        public IList<ProtocolConnection> ProtocolConnections
        {
            get { return protocolConnections; }
        }
	}
}
