/*
 * Loads and writes the list of workbook data connections. Parse scans a byte buffer for connection
 * elements and builds a Connection from each one. Clone copies the list, and ToString wraps every
 * connection's XML in a connections root after an XML declaration.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    class ConnectionsRoot
    {
        internal IList<Connection> connections = new List<Connection>();
        
        internal ConnectionsRoot()
        {
        }

        internal ConnectionsRoot(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream fileStream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(fileStream);

                // Each Connection constructor leaves the reader on its own end tag, so this Read
                // moves past it and nothing inside a connection is matched again here.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connection" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        Connection connection = new Connection(reader);
                        connections.Add(connection);
                    }
                }
            }
        }

        internal ConnectionsRoot Clone()
        {
            ConnectionsRoot connectionsRoot = new ConnectionsRoot();

            foreach (Connection connection in connections)
            {
				// Null entries are dropped rather than copied, so the clone can hold fewer items
				// than the original.
				if (connection != null)
                {
                    connectionsRoot.connections.Add(connection.Clone());
                }
            }

            return connectionsRoot;
        }

        public override string ToString()
        {
            string text = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><connections xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">";

            for (int i = 0; i < connections.Count; i++)
            {
                text += connections[i].ToString();
            }
           
            text += "</connections>";

            return text;
        }
    }
}
