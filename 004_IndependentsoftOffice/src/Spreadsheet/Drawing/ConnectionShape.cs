/*
 * Models a connector shape in a spreadsheet drawing, usable both inside a group and directly in an
 * anchor. The internal constructor first reads the macro and publish attributes. It then walks the
 * children, parsing non-visual properties, shape properties and style into their own types, and
 * keeps any extension list as raw markup. ToString writes these back in the order non-visual
 * properties, shape properties, style, extension list, and Clone deep-copies the parsed parts.
 * Most public properties, such as Name, ID and Start, pass through to the non-visual properties
 * object rather than storing values here.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class ConnectionShape : IGroupElement, IAnchorElement
    {
        /// <summary>
        /// Optional. When null, no style element is written.
        /// </summary>
        private ShapeStyle style;
        /// <summary>
        /// Stays false unless fPublished is present, non-empty and parses to true. Only a true
        /// value is written out.
        /// </summary>
        private bool publish;
        /// <summary>
        /// Null when the attribute is absent, in which case no macro attribute is written.
        /// </summary>
        private string macro;
        /// <summary>
        /// Raw outer XML of an extLst element, appended unchanged on output. Null or empty means
        /// there is none.
        /// </summary>
        private string extensionList;
        /// <summary>
        /// Both property objects are created up front, so Clone, ToString and the pass-through
        /// properties always have an object to use, even for a shape built with the public
        /// constructor. Parsing replaces them with the values read.
        /// </summary>
        private ConnectionShapeNonVisualProperties nonVisualProperties = new ConnectionShapeNonVisualProperties();
        private ShapeProperties shapeProperties = new ShapeProperties();

        public ConnectionShape()
        {
        }

        internal ConnectionShape(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string currentNode = "cxnSp";

            // GetAttribute returns null when the attribute is absent.
            macro = reader.XmlReader.GetAttribute("macro");
            string fPublished = reader.XmlReader.GetAttribute("fPublished");

            if (fPublished != null && fPublished.Length > 0)
            {
                publish = SpreadsheetEnumUtil.ParseBoolean(fPublished);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvCxnSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    nonVisualProperties = new ConnectionShapeNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Unlike the other children, the extension list is matched in the main drawing
                    // namespace, not the spreadsheet drawing one, and is stored as its outer XML.
                    extensionList = reader.XmlReader.ReadOuterXml();
                }

                // Ends on the cxnSp end tag, or at once for a self-closing cxnSp with no children.
                if (reader.XmlReader.LocalName == currentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The strings are shared rather than copied, since strings cannot change. The property
        /// objects are cloned, so edits to the copy do not reach this shape.
        /// </summary>
        public ConnectionShape Clone()
        {
            ConnectionShape newValue = new ConnectionShape();

            newValue.nonVisualProperties = this.nonVisualProperties.Clone();
            newValue.shapeProperties = this.shapeProperties.Clone();
            if (style != null)
            {
                newValue.style = this.style.Clone();
            }
            newValue.publish = this.publish;
            newValue.macro = this.macro;
            newValue.extensionList = this.extensionList;

            return newValue;
        }

        /// <summary>
        /// Both interface versions return the same deep copy, typed for callers that hold the shape
        /// as a group element or an anchor element.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (this.macro != null)
            {
                // An empty macro still produces macro="", because only null is left out. The value
                // is escaped before it is placed inside the quotes.
                attributes += " macro=\"" + Util.EncodeEscapeCharacters(this.macro) + "\"";
            }

            if (this.publish)
            {
                attributes += " fPublished=\"1\"";
            }

            string value = "<xdr:cxnSp" + attributes + ">";

            // The non-visual and shape properties are written unconditionally because they are
            // never null.
            string nonVisualPropertiesString = this.nonVisualProperties.ToString();

            value += nonVisualPropertiesString;

            string shapePropertiesString = this.shapeProperties.ToString();
            value += shapePropertiesString;

            if (this.style != null)
            {
                value += style.ToString();
            }

            if (this.extensionList != null && this.extensionList.Length > 0)
            {
                value += this.extensionList;
            }

            value += "</xdr:cxnSp>";

            return value;
        }

        /// <summary>
        /// Gets graphic frame properties.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            // There is no setter, so callers change the returned object in place, and those
            // changes show up in ToString.
            get { return this.shapeProperties; }
        }

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        public ShapeStyle Style
        {
            get { return this.style; }
            set { this.style = value; }
        }

        /// <summary>
        /// Gets or sets the macro.
        /// </summary>
        public string Macro
        {
            get { return macro; }
            set { macro = value; }
        }

        /// <summary>
        /// Gets or sets the publish flag.
        /// </summary>
        public bool Publish
        {
            get { return this.publish; }
            set { this.publish = value; }
        }

        /// <summary>
        /// Gets or sets the locking properties.
        /// </summary>
        public Independentsoft.Office.Drawing.ConnectionShapeLocking Locking
        {
            // This property and the ones below store nothing in this class. They read and write
            // the nested non-visual properties, so values set through them are the ones ToString
            // writes.
            get { return this.nonVisualProperties.NonVisualDrawingProperties.Locking; }
            set { this.nonVisualProperties.NonVisualDrawingProperties.Locking = value; }
        }

        /// <summary>
        /// Gets or sets the connection start.
        /// </summary>
        public Independentsoft.Office.Drawing.ConnectionStart Start
        {
            get { return this.nonVisualProperties.NonVisualDrawingProperties.Start; }
            set { this.nonVisualProperties.NonVisualDrawingProperties.Start = value; }
        }

        /// <summary>
        /// Gets or sets the connection end.
        /// </summary>
        public Independentsoft.Office.Drawing.ConnectionEnd End
        {
            get { return this.nonVisualProperties.NonVisualDrawingProperties.End; }
            set { this.nonVisualProperties.NonVisualDrawingProperties.End = value; }
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public string ID
        {
            get { return this.nonVisualProperties.NonVisualProperties.ID; }
            set { this.nonVisualProperties.NonVisualProperties.ID = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get { return this.nonVisualProperties.NonVisualProperties.Name; }
            set { this.nonVisualProperties.NonVisualProperties.Name = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get { return this.nonVisualProperties.NonVisualProperties.Description; }
            set { this.nonVisualProperties.NonVisualProperties.Description = value; }
        }

        /// <summary>
        /// Gets or sets the visibility flag.
        /// </summary>
        public bool IsHidden
        {
            get { return this.nonVisualProperties.NonVisualProperties.IsHidden; }
            set { this.nonVisualProperties.NonVisualProperties.IsHidden = value; }
        }
    }
}
