/*
 * Reads one Autodiscover mobile sync Server element from an XML stream into three read-only
 * strings: type, URL and name. The internal constructor hands the reader to Parse, which takes
 * matching children in the Namespace.XmlnsAttribute namespace until the Server end tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class MobileSyncServer
    {
        string type;
        string url;
        string name;

        public MobileSyncServer()
        {
        }

        internal MobileSyncServer(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reading starts after the Server start tag; an empty Server element has no content
        /// and is left at once.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            if (reader.NodeType == XmlNodeType.Element && reader.IsEmptyElement && reader.LocalName == "Server" && reader.NamespaceURI == Namespace.XmlnsAttribute)
            {
                return;
            }

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    // ReadString takes the element's text; a repeated Type child overwrites the
                    // earlier value.
                    type = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Url" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    url = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    name = reader.ReadString();
                }

                // This runs for every node read, so the loop stops on Server's end tag and leaves
                // the reader there for the caller; unknown children are passed over by plain Read
                // calls.
                if (reader.LocalName == "Server" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each property stays null when its child is absent or the public constructor was used.
        /// </summary>
        public string Type
        {
            get { return type; }
        }

        public string Url
        {
            get { return url; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
