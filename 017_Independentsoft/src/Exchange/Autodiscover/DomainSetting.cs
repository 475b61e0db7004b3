/*
 * Reads one DomainSetting element into a getter-only record holding a name, a value, a declared
 * type and two nested lists. DomainResponse creates it when its reader reaches a DomainSetting
 * start tag. Parse takes the type attribute, then walks forward: it reads Name and Value text,
 * collects WebClientUrl items from WebClientUrls and ProtocolConnection items from
 * PreviewDeliveryConnections, and stops on this element's closing node so the caller's loop can
 * continue from there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Specifies domain setting.
    /// </summary>
    public class DomainSetting
    {
        private string name;
        private string value;
        /// <summary>
        /// Taken from the xsi:type attribute (Constants.XsiNamespace) of the DomainSetting element.
        /// It is null when that attribute is absent.
        /// </summary>
        private string type;
        /// <summary>
        /// Empty until Parse appends to it, so the getter never returns null.
        /// </summary>
        private IList<WebClientUrl> webClientUrls = new List<WebClientUrl>();
        /// <summary>
        /// Filled from the PreviewDeliveryConnections section and exposed through the
        /// ProtocolConnections property.
        /// </summary>
        private IList<ProtocolConnection> previewDeliveryConnections = new List<ProtocolConnection>();

        /// <summary>
        /// Initializes a new instance of the DomainSetting class.
        /// </summary>
        public DomainSetting()
        {

        }

        /// <summary>
        /// Must be called with the reader on the DomainSetting start tag, because Parse reads the
        /// type attribute from the current node before moving.
        /// </summary>
        internal DomainSetting(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Read before any Read call, because once the reader moves on, the attributes belong
            // to another node.
            type = reader.GetAttribute(Resource.Type, Constants.XsiNamespace);

            // Leaves only at the DomainSetting end tag or an empty DomainSetting element. An empty
            // one stops on the first pass with name, value and both lists untouched.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Resource.Name && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    name = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.Value && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    value = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.WebClientUrls && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    // Loops until the WebClientUrls end tag or an empty <WebClientUrls/>. Only
                    // WebClientUrl children are collected.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Resource.WebClientUrl && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            // Whatever node the WebClientUrl constructor leaves the reader on is
                            // tested by the end check below before Read advances one more node.
                            WebClientUrl item = new WebClientUrl(reader);
                            webClientUrls.Add(item);
                        }

                        if (reader.LocalName == Resource.WebClientUrls && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.PreviewDeliveryConnections && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    // Same walk for PreviewDeliveryConnections. Only ProtocolConnection children
                    // are kept, and anything else in the section is passed over by Read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Resource.ProtocolConnection && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            ProtocolConnection item = new ProtocolConnection(reader);
                            previewDeliveryConnections.Add(item);
                        }

                        if (reader.LocalName == Resource.PreviewDeliveryConnections && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }


                // Checked after every handled child, so the reader ends on this element's closing
                // node for DomainResponse's collection loop.
                if (reader.LocalName == Resource.DomainSetting && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }

        }


        /// <summary>
        /// Gets the name of the domain setting.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the value of the domain setting.
        /// </summary>
        public string Value
        {
            get { return value; }
        }

        /// <summary>
        /// Gets the type of the domain setting value.
        /// </summary>
        public string Type
        {
            get { return type; }
        }

        /// <summary>
        /// Gets the Web client URLs.
        /// </summary>
        public IList<WebClientUrl> WebClientUrls
        {
            get { return webClientUrls; }
        }

        /// <summary>
        /// Gets the list of preview delivery connections.
        /// </summary>
        public IList<ProtocolConnection> ProtocolConnections
        {
            // Returns the list gathered from PreviewDeliveryConnections elements.
            get { return previewDeliveryConnections; }
        }
    }
}
