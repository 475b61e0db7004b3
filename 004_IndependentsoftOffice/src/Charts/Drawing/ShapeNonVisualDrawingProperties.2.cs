/*
 * Reads and writes the cNvSpPr element of a chart drawing shape, which holds the txBox attribute
 * flag and optional spLocks and extLst children from the main DrawingML namespace. The reader
 * constructor walks the XML until the closing cNvSpPr in the chartDrawing namespace and hands each
 * recognised child to its own parser. Clone copies the flag and deep-copies any children. ToString
 * renders the element, and IsEmpty compares such rendered text against the bare element.
 */
using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    internal class ShapeNonVisualDrawingProperties
    {
        private bool isTextBox;
        private Independentsoft.Office.Drawing.ShapeLocking locking;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public ShapeNonVisualDrawingProperties()
        {
        }

        internal ShapeNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop stops only on an end element or an empty element with this local name in
            // the chartDrawing namespace, so an empty cdr:cNvSpPr ends on the first pass.
            string endElementLocalName = "cNvSpPr";

            // The attribute is read before the loop moves the reader, because GetAttribute applies
            // to the node the reader currently sits on, which must be the cNvSpPr start tag.
            string isTextBoxString = reader.XmlReader.GetAttribute("txBox");

            if (isTextBoxString != null && isTextBoxString.Length > 0)
            {
                // Only a non-empty attribute changes the flag; a missing or empty txBox leaves it
                // false.
                isTextBox = ChartsEnumUtil.ParseBoolean(isTextBoxString);
            }

            while (true)
            {
                // Children are matched on start elements by local name and namespace; any other
                // node, including unknown children, is passed over one node at a time by the Read
                // at the bottom of the loop.
                if (reader.XmlReader.LocalName == "spLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    locking = new Independentsoft.Office.Drawing.ShapeLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this object
        /// </summary>
        /// <returns>Returns a new object of this type</returns>
        internal ShapeNonVisualDrawingProperties Clone()
        {
            ShapeNonVisualDrawingProperties copy = new ShapeNonVisualDrawingProperties();

            // The flag is copied as a value; each child is cloned only when present, so the copy
            // has nulls exactly where the source does.
            copy.isTextBox = this.isTextBox;

            if (this.locking != null)
            {
                copy.locking = this.locking.Clone();
            }

            if (this.extensionList != null)
            {
                copy.extensionList = this.extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
        public override string ToString()
        {
            string xml = "";

            // txBox is written only when true, so a false flag gives no attribute, which reads
            // back the same as an absent one.
            if (this.isTextBox)
            {
                xml += " txBox=\"1\"";
            }

            // Children are written locking first, then the extension list, whatever order they had
            // in the source.
            string value = "<cdr:cNvSpPr" + xml + ">";

            if (this.locking != null)
            {
                value += this.locking.ToString();
            }

            if (this.extensionList != null)
            {
                // The extension list is given its element name here rather than choosing its own
                // tag.
                value += this.extensionList.ToXml("a:extLst");
            }

            value += "</cdr:cNvSpPr>";

            return value;
        }

        /// <summary>
        /// Works on rendered markup rather than on an instance: it matches exactly what ToString
        /// returns for a false flag with no children, for example the output of a new default
        /// object.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:cNvSpPr></cdr:cNvSpPr>")
            {
                return true;
            }

            return false;
        }

        internal bool IsTextBox
        {
            get
            {
                return isTextBox;
            }
            set
            {
                isTextBox = value;
            }
        }

        internal Independentsoft.Office.Drawing.ShapeLocking Locking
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
