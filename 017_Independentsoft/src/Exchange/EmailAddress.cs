using System.Xml;

namespace Independentsoft.Exchange
{
    public class EmailAddress
    {
        private string name;
        private string address;
        private string routingType;

        /// <summary>
        /// Initializes a new instance of the EmailAddress class.
        /// </summary>
        public EmailAddress()
        {
        }

        /// <summary>
        /// Initializes a new instance of the EmailAddress class.
        /// </summary>
        /// <param name="address">Email address</param>
        public EmailAddress(string address)
        {
            this.address = address;
        }

        /// <summary>
        /// Initializes a new instance of the EmailAddress class.
        /// </summary>
        /// <param name="address">Email address</param>
        /// <param name="name">Email name</param>
        public EmailAddress(string address, string name)
        {
            this.address = address;
            this.name = name;
        }

        /// <summary>
        /// Initializes a new instance of the EmailAddress class.
        /// </summary>
        /// <param name="address">Email address</param>
        /// <param name="name">Email name</param>
        /// <param name="routingType">Routing type</param>
        public EmailAddress(string address, string name, string routingType)
        {
            this.address = address;
            this.name = name;
            this.routingType = routingType;
        }

        /// <summary>
        /// Initializes a new instance of the EmailAddress class.
        /// </summary>
        /// <param name="reader">Xml text reader</param>
        /// <param name="localName">Email address local name</param>
        internal EmailAddress(XmlTextReader reader, string localName)
        {
            Parse(reader, localName);
        }

        /// <summary>
        /// The end tag is given by localName, because the same address layout arrives under
        /// different element names. The reader is left on that end tag, or on the empty element.
        /// </summary>
        private void Parse(XmlTextReader reader, string localName)
        {
            while (true)
            {
                // Children are matched in the Namespace.t namespace only. A missing child leaves
                // its field null, and a field set by a constructor is kept unless the reply holds
                // that child.
                if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == Namespace.t)
                {
                    name = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Namespace.t)
                {
                    address = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "RoutingType" && reader.NamespaceURI == Namespace.t)
                {
                    routingType = reader.ReadString();
                }

                // Only an end tag, or an empty element, with the given name ends the loop. A start
                // tag with that name goes on reading.
                if (reader.LocalName == localName && reader.NamespaceURI == Namespace.t)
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
        /// The "t:" prefix is assumed to be bound by the enclosing document. Null fields are left
        /// out, and the element order is Name, EmailAddress, RoutingType. An all-null address gives
        /// an empty element such as &lt;t:To&gt;&lt;/t:To&gt;.
        /// </summary>
        internal string ToXmlElement(string tagName)
        {
            string xml = "<t:" + tagName + ">";

            if (name != null)
            {
                // Each value is escaped before it goes between the tags, so characters such as '<'
                // or '&' cannot break the XML.
                xml = xml + "<t:Name>" + Util.EscapeXml(name) + "</t:Name>";
            }
            if (address != null)
            {
                xml = xml + "<t:EmailAddress>" + Util.EscapeXml(address) + "</t:EmailAddress>";
            }
            if (routingType != null)
            {
                xml = xml + "<t:RoutingType>" + Util.EscapeXml(routingType) + "</t:RoutingType>";
            }

            xml = xml + "</t:" + tagName + ">";

            return xml;
        }

        /// <summary>
        /// Writes the address's fields without an enclosing element, each in the given namespace,
        /// for requests that wrap them themselves (SendingAs) or place them after other content.
        /// Null fields are left out; the order is Name, EmailAddress, RoutingType.
        /// </summary>
        internal string ToXml(string namespaceUri)
        {
            string xmlns = " xmlns=\"" + namespaceUri + "\">";
            string xml = "";

            if (name != null)
            {
                xml = xml + "<Name" + xmlns + Util.EscapeXml(name) + "</Name>";
            }
            if (address != null)
            {
                xml = xml + "<EmailAddress" + xmlns + Util.EscapeXml(address) + "</EmailAddress>";
            }
            if (routingType != null)
            {
                xml = xml + "<RoutingType" + xmlns + Util.EscapeXml(routingType) + "</RoutingType>";
            }

            return xml;
        }

        /// <summary>
        /// Falls back to the type name when there is no address. An empty string is still returned
        /// as it is.
        /// </summary>
        public override string ToString()
        {
            if (address != null)
            {
                return address;
            }

            return base.ToString();
        }

        /// <summary>
        /// Name associated with an email address.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Email address.
        /// </summary>
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        /// <summary>
        /// Routing type.
        /// </summary>
        public string RoutingType
        {
            get
            {
                return routingType;
            }
            set
            {
                routingType = value;
            }
        }
    }
}
