/*
 * Holds the hostname, port and encryption method of a protocol connection, read from the children
 * of a Connection element in the connection schema namespace. Parsing runs in the reader
 * constructor. It ends on the Connection end tag or on an empty Connection element, with the
 * reader left there for the caller.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class ProtocolConnection
    {
        private string hostname;
        private int port;
        private string encryptionMethod;

        public ProtocolConnection()
        {
        }

        internal ProtocolConnection(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The current node is tested before any Read, so the caller must place the reader on
            // the Connection start element.
            do
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.Hostname && reader.NamespaceURI == Constants.ConnectionSchema)
                {
                    hostname = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Port && reader.NamespaceURI == Constants.ConnectionSchema)
                {
                    string portString = reader.ReadString();

                    // A missing or empty Port leaves port at 0. Text that is not an integer, or
                    // that lies outside the int range, makes int.Parse throw FormatException or
                    // OverflowException out of the constructor.
                    if (portString != null && portString.Length > 0)
                    {
                        port = int.Parse(portString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EncryptionMethod && reader.NamespaceURI == Constants.ConnectionSchema)
                {
                    encryptionMethod = reader.ReadString();
                }

                // Parsing stops on the Connection end tag, so the caller resumes after the
                // connection section rather than inside it.
                if (reader.LocalName == Constants.Connection && reader.NamespaceURI == Constants.ConnectionSchema)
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

            } while (reader.Read());
        }

        public string Hostname
        {
            get
            {
                return hostname;
            }
        }

        public int Port
        {
            get
            {
                return port;
            }
        }

        public string EncryptionMethod
        {
            get
            {
                return encryptionMethod;
            }
        }
    }
}
