/*
 * Models a DrawingML sp shape element as a set of parts: shape properties, non-visual properties,
 * a text shape, a style and an extension list. The reader constructor fills these from the
 * matching child elements, Clone copies each present part, and ToString writes them back in a
 * fixed order inside a:sp. Several public properties are pass-throughs into the non-visual
 * properties, so the id, name, description, hidden, locking and text-box settings all live in that
 * one object.
 */
namespace Independentsoft.Office.Drawing
{
    public class Shape : IGroupElement
    {
        /// <summary>
        /// textShape, style and extensionList stay null until parsed or assigned; a null part is
        /// skipped by both Clone and ToString.
        /// </summary>
        private TextShape textShape;
        private ShapeStyle style;
        private ExtensionList extensionList;
        /// <summary>
        /// shapeProperties and nonVisualProperties start as empty instances and are only ever
        /// replaced by parsed ones in this class, which is why Clone and ToString use them without
        /// null checks.
        /// </summary>
        private ShapeProperties shapeProperties = new ShapeProperties();
        private ShapeNonVisualProperties nonVisualProperties = new ShapeNonVisualProperties();

        public Shape()
        {
        }

        internal Shape(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the sp start element. Each pass dispatches a recognized child in
        /// the DrawingML main namespace, then checks for the end of sp, then reads one node;
        /// unrecognized nodes are passed over. A repeated child replaces the earlier one, so only
        /// the last spPr, nvSpPr, txSp, style or extLst is kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "sp";

            while (true)
            {
                // IsStartElement calls MoveToContent first, so whitespace and comment nodes are
                // skipped before the name is compared.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    nonVisualProperties = new ShapeNonVisualProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    textShape = new TextShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Also true for a self-closing sp, which ends the loop on its first pass with
                // every part left at its default.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: the two always-present parts are cloned unconditionally, and the optional
        /// ones only when set.
        /// </summary>
        public Shape Clone()
        {
            Shape clone = new Shape();
            clone.shapeProperties = shapeProperties.Clone();
            clone.nonVisualProperties = nonVisualProperties.Clone();

            if (textShape != null)
            {
                clone.textShape = textShape.Clone();
            }

            if (style != null)
            {
                clone.style = style.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Lets code that holds the shape as an IGroupElement copy it; returns the same deep copy
        /// as Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Output order is nvSpPr, spPr, txSp, style, then extLst, whatever order the source used.
        /// The open and close tags are always written, even when only the default parts exist.
        /// </summary>
        public override string ToString()
        {
            string s = "<" + "a:" + "sp" + ">";

            string nonVisualPropertiesString = nonVisualProperties.ToString();
            s += nonVisualPropertiesString;

            string shapePropertiesString = shapeProperties.ToString();
            s += shapePropertiesString;

            if (textShape != null)
            {
                s += textShape.ToString();
            }

            if (style != null)
            {
                s += style.ToString();
            }

            if (extensionList != null)
            {
                s += extensionList.ToXml("a:extLst");
            }

            s += "</" + "a:" + "sp" + ">";

            return s;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public ShapeProperties ShapeProperties
        {
            get { return shapeProperties; }
        }

        public TextShape TextShape
        {
            get { return textShape; }
            set { textShape = value; }
        }

        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Reads and writes go straight into the non-visual drawing properties, so the value is
        /// carried by Clone and written by ToString through that object.
        /// </summary>
        public ShapeLocking Locking
        {
            get { return nonVisualProperties.NonVisualDrawingProperties.Locking; }
            set { nonVisualProperties.NonVisualDrawingProperties.Locking = value; }
        }

        public bool IsTextBox
        {
            get { return nonVisualProperties.NonVisualDrawingProperties.IsTextBox; }
            set { nonVisualProperties.NonVisualDrawingProperties.IsTextBox = value; }
        }

        /// <summary>
        /// ID, Name, Description and IsHidden forward to the non-visual properties in the same way;
        /// this class stores none of them itself.
        /// </summary>
        public string ID
        {
            get { return nonVisualProperties.NonVisualProperties.ID; }
            set { nonVisualProperties.NonVisualProperties.ID = value; }
        }

        public string Name
        {
            get { return nonVisualProperties.NonVisualProperties.Name; }
            set { nonVisualProperties.NonVisualProperties.Name = value; }
        }

        public string Description
        {
            get { return nonVisualProperties.NonVisualProperties.Description; }
            set { nonVisualProperties.NonVisualProperties.Description = value; }
        }

        public bool IsHidden
        {
            get { return nonVisualProperties.NonVisualProperties.IsHidden; }
            set { nonVisualProperties.NonVisualProperties.IsHidden = value; }
        }
    }
}
