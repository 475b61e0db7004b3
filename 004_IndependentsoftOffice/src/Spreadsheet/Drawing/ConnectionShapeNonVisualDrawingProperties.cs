/*
 * Reads and writes the connector-specific non-visual drawing properties element (cNvCxnSpPr),
 * which holds optional locking, start and end connection references and a raw extension list. The
 * reader-based constructor parses the child elements up to the matching end tag. Clone makes an
 * independent copy of the parsed children, and ToString rebuilds the element text in a fixed
 * order. IsEmpty lets a caller recognise the output produced when none of the children is set.
 */
using System.IO;
using Independentsoft.Office.Drawing;
using Stream = System.IO.Stream;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class ConnectionShapeNonVisualDrawingProperties
    {
        /// <summary>
        /// Each of these stays null when its child element was absent, and ToString and Clone skip
        /// the null ones.
        /// </summary>
        private ConnectionShapeLocking locking;
        private ConnectionEnd end;
        private ConnectionStart start;
        /// <summary>
        /// Kept as the raw outer XML of the extLst element and written back unchanged.
        /// </summary>
        private string extensionList;

        internal ConnectionShapeNonVisualDrawingProperties()
        {

        }

        internal ConnectionShapeNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the cNvCxnSpPr start tag. Each recognised child goes to its own
        /// parser. The loop stops on the cNvCxnSpPr end tag in the spreadsheetDrawing namespace, or
        /// at once when the element is empty; otherwise it advances one node. A repeated child
        /// replaces the earlier one.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "cNvCxnSpPr";

            while (true)
            {

                if (reader.XmlReader.LocalName == "cxnSpLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    locking = new ConnectionShapeLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "endCxn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    end = new ConnectionEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "stCxn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    start = new ConnectionStart(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = reader.XmlReader.ReadOuterXml();
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }        
        }

        internal ConnectionShapeNonVisualDrawingProperties Clone()
        {
            ConnectionShapeNonVisualDrawingProperties copy = new ConnectionShapeNonVisualDrawingProperties();
            // The string is shared rather than copied, which does not tie the two objects together
            // because strings are immutable.
            copy.extensionList = extensionList;

            if(locking != null)
            {
                copy.locking = locking.Clone();
            }

            if (end != null)
            {
                copy.end = end.Clone();
            }

            if (start != null)
            {
                copy.start = start.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Writes start before end, the reverse of the branch order in Parse, and appends the
        /// extension list last only when it is non-empty.
        /// </summary>
        public override string ToString()
        {
            string str = "<xdr:cNvCxnSpPr>";

            if (locking != null)
            {
                str += locking.ToString();
            }

            if (start != null)
            {
                str += start.ToString();
            }

            if (end != null)
            {
                str += end.ToString();
            }

            if(extensionList != null && extensionList.Length > 0)
            {
                str += extensionList;
            }

            str += "</xdr:cNvCxnSpPr>";

            return str;
        }

        /// <summary>
        /// Matches only the exact text that ToString returns when no children are set. For example,
        /// a fresh instance gives true, but one with a locking child gives false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if(value == "<xdr:cNvCxnSpPr></xdr:cNvCxnSpPr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns locking object.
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

        /// <summary>
        /// Returns start of the connection shape.
        /// </summary>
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

        /// <summary>
        /// Returns end of the connection shape.
        /// </summary>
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
