/*
 * Reads and writes an absolute anchor of a spreadsheet drawing: a fixed position and size, plus
 * one drawn object and its client data. The internal constructor walks the reader through the
 * anchor's children and hands each recognised child to that type's reader constructor. It stops at
 * the anchor's closing tag. Clone builds a deep copy of every part that is set, and ToString
 * writes the parts back as markup in a fixed order. The drawn object and client data are kept in
 * fields of the Anchor base rather than in this class.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class AbsoluteAnchor : Anchor
    {
        /// <summary>
        /// Null until it is set or parsed. A null position or extent is left out of the output and
        /// stays null in a clone.
        /// </summary>
        private Position position;
        private ShapeExtent extent;

        public AbsoluteAnchor()
        {
        }

        /// <summary>
        /// Expects the reader to be on the absoluteAnchor start element. Parsing moves the reader
        /// forward until the anchor's end tag.
        /// </summary>
        internal AbsoluteAnchor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string currentNode = "absoluteAnchor";

            // Each pass either hands the current node to a child parser or skips it, so
            // unrecognised nodes are stepped over one at a time. Each match overwrites element, so
            // if several drawn objects appear, only the last one is kept.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new Picture(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "clientData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    clientData = new ClientData(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    position = new Position(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    extent = new ShapeExtent(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new GraphicFrame(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new Shape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new GroupShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new ConnectionShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
                {
                    // The compatibility block is kept as raw markup so it can be written back
                    // unchanged.
                    element = new VerbatimDrawingElement(reader.XmlReader.ReadOuterXml());
                    // ReadOuterXml has already moved the reader past the block, so the Read at the
                    // loop end is skipped here. Calling it would step over the node that follows.
                    continue;
                }

                // The test also matches a self-closing absoluteAnchor, which has no end tag, so an
                // empty anchor ends the loop on its first pass.
                if (reader.XmlReader.LocalName == currentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each part that is set is copied through its own Clone, so editing the copy leaves this
        /// anchor unchanged.
        /// </summary>
        public AbsoluteAnchor Clone()
        {
            AbsoluteAnchor newValue = new AbsoluteAnchor();

            if (element != null)
            {
                newValue.element = element.Clone();
            }

            if (clientData != null)
            {
                newValue.clientData = clientData.Clone();
            }

            if (position != null)
            {
                newValue.position = position.Clone();
            }

            if (extent != null)
            {
                newValue.extent = extent.Clone();
            }

            return newValue;
        }

        /// <summary>
        /// Lets code that holds only an Anchor get a copy through this Clone.
        /// </summary>
        internal override Anchor CloneAnchor()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            // The parts are written as position, extent, drawn object, client data, whatever order
            // they were read in. An anchor with nothing set gives just the open and close tags.
            string value = "<xdr:absoluteAnchor>";

            if (position != null)
            {
                value += position.ToString();
            }

            if (extent != null)
            {
                value += extent.ToString();
            }

            if (this.element != null)
            {
                value += this.element.ToString();
            }

            if (this.clientData != null)
            {
                value += this.clientData.ToString();
            }

            value += "</xdr:absoluteAnchor>";

            return value;
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public Position Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Gets or sets the extent.
        /// </summary>
        public ShapeExtent Extent
        {
            get { return this.extent; }
            set { this.extent = value; }
        }
    }
}
