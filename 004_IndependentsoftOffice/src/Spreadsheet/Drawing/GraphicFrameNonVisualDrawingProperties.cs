/*
 * Reads and writes the frame-specific non-visual drawing properties element (cNvGraphicFramePr),
 * which holds an optional frame locking child and a raw extension list. Parse fills them from the
 * reader and Clone copies them. ToString writes the locking child before the extension list.
 */
using System.IO;
using Independentsoft.Office.Drawing;
using Stream = System.IO.Stream;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class GraphicFrameNonVisualDrawingProperties
    {
        private GraphicFrameLocking locking;
        private string extensionList;

        public GraphicFrameNonVisualDrawingProperties()
        {

        }

        internal GraphicFrameNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Starts on the cNvGraphicFramePr start tag and advances one node at a time. The loop ends
        /// on the matching end tag in the spreadsheetDrawing namespace, or at once when the element
        /// is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "cNvGraphicFramePr";

            while (true)
            {

                if (reader.XmlReader.LocalName == "graphicFrameLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    locking = new GraphicFrameLocking(reader);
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

        internal GraphicFrameNonVisualDrawingProperties Clone()
        {
            GraphicFrameNonVisualDrawingProperties copy = new GraphicFrameNonVisualDrawingProperties();
            // Sharing the extension list string is enough because strings are immutable. The
            // locking child is cloned only when present, so a null stays null.
            copy.extensionList = extensionList;

            if (locking != null)
            {
                copy.locking = locking.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string str = "<xdr:cNvGraphicFramePr>";

            if (locking != null)
            {
                str += locking.ToString();
            }

            if (extensionList != null && extensionList.Length > 0)
            {
                str += extensionList;
            }

            str += "</xdr:cNvGraphicFramePr>";

            return str;
        }

        /// <summary>
        /// True only for the exact text that ToString returns when neither locking nor an extension
        /// list is set, as for a freshly created instance.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<xdr:cNvGraphicFramePr></xdr:cNvGraphicFramePr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns locking object.
        /// </summary>
        internal GraphicFrameLocking Locking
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
    }
}
