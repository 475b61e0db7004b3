/*
 * Holds the optional children of a connector's cNvCxnSpPr element: locking flags, a start
 * connection and an end connection. The reading constructor walks the reader forward from the
 * element's start tag and hands each recognized child to that child type's own reading
 * constructor. It skips extension lists and stops at the closing tag. Clone deep-copies whichever
 * children are set, and ToString writes only those present. An instance with no children therefore
 * produces the bare wrapper that IsEmpty detects, which callers use to leave the element out.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class ConnectionLocking
	{
        private ConnectionShapeLocking locking;
        private ConnectionEnd end;
        private ConnectionStart start;

		internal ConnectionLocking()
		{
		}

        /// <summary>
        /// Expects the reader on the cNvCxnSpPr start tag; a self-closing element leaves all three
        /// children null.
        /// </summary>
        internal ConnectionLocking(OoxmlReader reader)
        {
            if (reader.Reader.IsEmptyElement)
            {
                return;
            }

            while (reader.Reader.Read())
            {
                // A child matches only on both its local name and the DrawingML main namespace,
                // and the child constructor receives the same shared reader.
                if (reader.Reader.LocalName == "cxnSpLocks" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    locking = new ConnectionShapeLocking(reader);
                }
                else if (reader.Reader.LocalName == "endCxn" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    end = new ConnectionEnd(reader);
                }
                else if (reader.Reader.LocalName == "stCxn" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    start = new ConnectionStart(reader);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // ReadInnerXml consumes the whole extension list so its inner elements are
                        // not matched as children; the content is discarded and never written
                        // back.
                        reader.Reader.ReadInnerXml();
                    }
                }

                // The closing tag is matched in the spreadsheetDrawing namespace, unlike the
                // children; without this break the loop would keep consuming the rest of the
                // document.
                if (reader.Reader.NodeType == XmlNodeType.EndElement && reader.Reader.LocalName == "cNvCxnSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    break;
                }
            }
        }

        internal ConnectionLocking Clone()
        {
            ConnectionLocking connectionLocking = new ConnectionLocking();

            if (locking != null)
            {
                connectionLocking.locking = locking.Clone();
            }

            if (end != null)
            {
                connectionLocking.end = end.Clone();
            }

            if (start != null)
            {
                connectionLocking.start = start.Clone();
            }

            return connectionLocking;
        }

        public override string ToString()
        {
            // Output order is fixed as locking, start, end, whatever order the children were read
            // in.
            string xml = "<xdr:cNvCxnSpPr>";

            if (locking != null)
            {
                xml += locking.ToString();
            }

            if (start != null)
            {
                xml += start.ToString();
            }

            if (end != null)
            {
                xml += end.ToString();
            }

            xml += "</xdr:cNvCxnSpPr>";

            return xml;
        }

        /// <summary>
        /// Matches only the exact text ToString produces with no children, so changing the wrapper
        /// text there requires the same change here.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == "<xdr:cNvCxnSpPr></xdr:cNvCxnSpPr>";
        }

        /// <summary>
        /// Assigning null to any of these properties removes that child element from the serialized
        /// output.
        /// </summary>
        internal ConnectionShapeLocking Locking
        {
            get
            {
                return locking;
            }
            set
            {
                locking = value;
            }
        }

        internal ConnectionStart Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        internal ConnectionEnd End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
	}
}
