/*
 * Reads one ProtocolConnection element's host name, port and encryption method from a shared
 * XmlTextReader, starting on its start tag and stopping on its end tag, or at once if the element
 * is empty.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class ProtocolConnection
    {
        string hostname;
        /// <summary>
        /// Stays 0 when the Port element is missing or empty.
        /// </summary>
        int port;
        string encryptionMethod;

        public ProtocolConnection()
        {
        }

        internal ProtocolConnection(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Hostname" && reader.NamespaceURI == Namespace.Outlook)
                {
                    hostname = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Port" && reader.NamespaceURI == Namespace.Outlook)
                {
                    string temp = reader.ReadString();

                    if (temp != null && temp.Length > 0)
                    {
                        // For example, "993" gives 993. int.Parse throws FormatException for
                        // non-numeric text and OverflowException outside the Int32 range, so bad
                        // input aborts the whole parse.
                        port = int.Parse(temp);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "EncryptionMethod" && reader.NamespaceURI == Namespace.Outlook)
                {
                    encryptionMethod = reader.ReadString();
                }

                // A repeated child element overwrites the earlier value; the end check follows the
                // reads so the reader is left on the closing tag.
                if (reader.LocalName == "ProtocolConnection" && reader.NamespaceURI == Namespace.Outlook)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public string Hostname
        {
            get { return hostname; }
        }

        public int Port
        {
            get { return port; }
        }

        public string EncryptionMethod
        {
            get { return encryptionMethod; }
        }
    }
}
