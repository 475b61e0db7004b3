/*
 * Reads one Server element of an Autodiscover response from an XmlTextReader, keeps the text of
 * its Type, Url and Name children, and exposes them through read-only properties. The internal
 * constructor parses at once, while the public one leaves all three values null.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class MobileSyncServer
    {
        /// <summary>
        /// Each value stays null when its child is absent, and a repeated child overwrites the
        /// earlier text, so the last one wins.
        /// </summary>
        private string type;
        private string url;
        private string name;

        public MobileSyncServer()
        {
        }

        internal MobileSyncServer(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The caller leaves the reader on the Server start tag; a self-closing Server has no
            // content and is left at once.
            if (reader.NodeType == XmlNodeType.Element && reader.IsEmptyElement && reader.LocalName == Constants.Server && reader.NamespaceURI == Constants.ResponseSchema)
            {
                return;
            }

            // Reads forward from the Server start tag, taking element text with ReadString and
            // passing over children of other names.
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.Type && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    type = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Url && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    url = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Name && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    name = reader.ReadString();
                }

                // Stops on the closing Server tag, so the caller's reader is left there, ready to
                // move on to the next sibling.
                if (reader.LocalName == Constants.Server && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
        }

        public string Url
        {
            get
            {
                return url;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}
