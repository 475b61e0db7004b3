/*
 * Models a shape in a chart drawing: its non-visual properties, shape properties, optional style,
 * text body and extension list, and four attributes. Parse reads the attributes from the sp start
 * element and then dispatches each known child to its own parser. ToString rebuilds the markup in
 * a fixed order, and Clone copies the tree deeply. Locking, text-box, ID, name, description and
 * hidden settings forward to the non-visual property objects.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    public class Shape : IGroupElement, IAnchorElement
    {
        /// <summary>
        /// These two parts start as new objects and are only ever replaced with new ones, so the
        /// forwarding properties and Clone use them without null checks.
        /// </summary>
        private ShapeProperties shapeProperties = new ShapeProperties();
        private ShapeNonVisualProperties nonVisualProperties = new ShapeNonVisualProperties();
        /// <summary>
        /// TextBody and style stay null until parsed or set, and are then left out of the output.
        /// </summary>
        private ShapeTextBody textBody;
        private ShapeStyle style;
        private bool lockText;
        private bool publish;
        private string macro;
        private string textLink;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public Shape()
        {

        }

        internal Shape(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "sp";

            // GetAttribute gives null for a missing attribute, and ToString writes macro and
            // textlink only when they are non-null. An attribute present but empty is kept as an
            // empty string and written back as an empty attribute.
            macro = reader.XmlReader.GetAttribute("macro");
            textLink = reader.XmlReader.GetAttribute("textlink");

            // Both flags stay false unless the attribute is present and non-empty.
            string lockTextValue = reader.XmlReader.GetAttribute("fLocksText");
            string publishValue = reader.XmlReader.GetAttribute("fPublished");

            if (lockTextValue != null && lockTextValue.Length > 0)
            {
                lockText = ChartsEnumUtil.ParseBoolean(lockTextValue);
            }

            if (publishValue != null && publishValue.Length > 0)
            {
                publish = ChartsEnumUtil.ParseBoolean(publishValue);
            }

            while (true)
            {
                // The four children here are matched in the chartDrawing namespace and extLst in
                // the drawingml main namespace. A repeated child replaces the earlier one.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    nonVisualProperties = new ShapeNonVisualProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    textBody = new ShapeTextBody(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // The loop ends on the sp end element, or at once for a self-closed sp, so the
                // reader is left on the shape for the caller to move past.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep-copies each part. The four attribute values are copied by value, and the two
        /// strings are shared because strings cannot change.
        /// </summary>
        public Shape Clone()
        {
            Shape clone = new Shape();

            clone.shapeProperties = shapeProperties.Clone();
            clone.nonVisualProperties = nonVisualProperties.Clone();

            if (textBody != null)
            {
                clone.textBody = textBody.Clone();
            }

            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.lockText = lockText;
            clone.publish = publish;
            clone.macro = macro;
            clone.textLink = textLink;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Both interface versions return the same deep copy as the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Boolean attributes are written only when true, as "1". For example, LockText true and
        /// the other settings at default give &lt;cdr:sp fLocksText="1"&gt;. The children follow in
        /// the order nvSpPr, spPr, style, txBody, extLst, whatever order they were parsed in.
        /// </summary>
        public override string ToString()
        {
            string option = "";

            if (macro != null)
            {
                option += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
            }

            if (textLink != null)
            {
                option += " textlink=\"" + Util.EncodeEscapeCharacters(textLink) + "\"";
            }

            if (lockText)
            {
                option += " fLocksText=\"1\"";
            }

            if (publish)
            {
                option += " fPublished=\"1\"";
            }

            string value = "<cdr:sp" + option + ">";

            string nonVisualPropertiesValue = nonVisualProperties.ToString();

            value += nonVisualPropertiesValue;

            string shapeProperties = this.shapeProperties.ToString();

            value += shapeProperties;

            if (style != null)
            {
                value += style.ToString();
            }

            if (textBody != null)
            {
                value += textBody.ToString();
            }

            if (extensionList != null)
            {
                value += extensionList.ToXml("a:extLst");
            }

            value += "</cdr:sp>";

            return value;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// There is no setter, so callers edit the shape properties in place through the returned
        /// object.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get { return shapeProperties; }
        }

        public ShapeTextBody TextBody
        {
            get { return textBody; }
            set { textBody = value; }
        }

        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public bool LockText
        {
            get { return lockText; }
            set { lockText = value; }
        }

        public bool Publish
        {
            get { return publish; }
            set { publish = value; }
        }

        public string Macro
        {
            get { return macro; }
            set { macro = value; }
        }

        public string TextLink
        {
            get { return textLink; }
            set { textLink = value; }
        }

        /// <summary>
        /// Locking and IsTextBox are stored on the cNvSpPr drawing properties inside
        /// nonVisualProperties.
        /// </summary>
        public Independentsoft.Office.Drawing.ShapeLocking Locking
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
        /// ID, Name, Description and IsHidden are stored on the cNvPr part inside
        /// nonVisualProperties.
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
