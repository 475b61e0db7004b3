/*
 * Turns a connections part, given as raw bytes, into a list of Connection objects, and back into
 * XML. Parse scans the whole document and hands the shared reader to a new Connection at each
 * SpreadsheetML connection start tag. That constructor reads up to the element's end, and the
 * outer Read then continues after it.
 */
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    internal class ConnectionCollection
    {
        internal IList<Connection> Connections = new List<Connection>();

        internal ConnectionCollection()
        {

        }

        internal ConnectionCollection(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            // The using block disposes the stream once the scan finishes, so the parsed objects
            // keep no hold on the buffer.
            using (Stream stream = new MemoryStream(buffer))
            {
                EmbeddedPackagePart includedPart = new EmbeddedPackagePart(stream);

                while (includedPart.xmlReader.Read())
                {
                    if (includedPart.xmlReader.IsStartElement() && includedPart.xmlReader.LocalName == "connection" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                    {
                        Connection connection = new Connection(includedPart);
                        Connections.Add(connection);
                    }
                }
            }
        }

        /// <summary>
        /// Null entries in Connections are skipped, so the clone can hold fewer items than the
        /// original.
        /// </summary>
        internal ConnectionCollection Clone()
        {
            ConnectionCollection clone = new ConnectionCollection();

            foreach (Connection item in Connections)
            {
                if (item != null)
                {
                    clone.Connections.Add(item.Clone());
                }
            }

            return clone;
        }

        public override string ToString()
        {
            // The root declares the SpreadsheetML main namespace as its default, so the connection
            // elements appended inside need no prefix.
            string xml = @"<connections xmlns=""http://schemas.openxmlformats.org/spreadsheetml/2006/main"">";

            for (int i = 0; i < Connections.Count; i++)
            {
                xml += Connections[i].ToString();
            }

            xml += @"</connections>";

            return xml;
        }
    }
}
