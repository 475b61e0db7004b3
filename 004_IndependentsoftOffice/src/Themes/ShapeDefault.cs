/*
 * Holds the defaults carried by a DrawingML spDef element: text body properties, a text list
 * style, shape properties, a shape style and an extension list. The reader constructor fills these
 * from XML, Clone copies them member by member, and ToString writes them back in a fixed order.
 * Text body and shape properties start as empty instances and are only ever replaced by parsed
 * ones, so they are never null; the other three stay null until parsed or assigned.
 */
namespace Independentsoft.Office.Themes
{
    public class ShapeDefault
    {
        /// <summary>
        /// Created eagerly and exposed through getters without setters, which is what lets Clone
        /// and ToString use this field and shapeProperties without null checks.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();
        /// <summary>
        /// Optional members: null means the element was absent, and ToString then leaves it out.
        /// </summary>
        private Independentsoft.Office.Drawing.TextListStyle textListStyle;
        private Independentsoft.Office.Drawing.ShapeProperties shapeProperties = new Independentsoft.Office.Drawing.ShapeProperties();
        private Independentsoft.Office.Drawing.ShapeStyle style;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public ShapeDefault()
        {
        }

        /// <summary>
        /// Expects the reader on the spDef start element and leaves it on the matching end tag, or
        /// on the element itself when it is self-closing.
        /// </summary>
        internal ShapeDefault(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "spDef";

            while (true)
            {
                // Children count only in the DrawingML namespace; any other node, including
                // unknown children, is passed over one Read at a time. A repeated child replaces
                // the instance read before it.
                if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textListStyle = new Independentsoft.Office.Drawing.TextListStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new Independentsoft.Office.Drawing.ShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    style = new Independentsoft.Office.Drawing.ShapeStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }


                // Accepting an empty element lets <a:spDef/> end parsing on the first pass,
                // keeping the empty defaults set by the field initializers.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public ShapeDefault Clone()
        {
            ShapeDefault shapeDefault = new ShapeDefault();

            // No null check is needed because this field and shapeProperties are never null; the
            // optional members are copied only when present.
            shapeDefault.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                shapeDefault.textListStyle = textListStyle.Clone();
            }

            shapeDefault.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                shapeDefault.style = style.Clone();
            }

            if (extensionList != null)
            {
                shapeDefault.extensionList = extensionList.Clone();
            }

            return shapeDefault;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            string xml = "<a:spDef>";

            // Serialized first so IsEmpty can inspect the text; when it reports empty, a bare
            // <a:spPr/> is written instead, so every output carries an spPr element.
            string shapePropertiesValue = shapeProperties.ToString();

            if (!Independentsoft.Office.Drawing.ShapeProperties.IsEmpty(shapePropertiesValue))
            {
                xml += shapePropertiesValue;
            }
            else
            {
                xml += "<a:spPr/>";
            }

            // The output order is spPr, bodyPr, lstStyle, style, extLst, whatever order the
            // children had in the parsed XML.
            xml += textBodyProperties.ToString();

            if (textListStyle != null)
            {
                xml += textListStyle.ToString();
            }

            if (style != null)
            {
                xml += style.ToString();
            }

            if (extensionList != null)
            {
                // ExtensionList takes its tag name from the caller, here the prefixed a:extLst.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:spDef>";

            return xml;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Read-only: callers edit the existing instance in place rather than replacing it, which
        /// keeps it non-null.
        /// </summary>
        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
        {
            get
            {
                return textBodyProperties;
            }
        }

        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
        {
            get
            {
                return textListStyle;
            }
            set
            {
                textListStyle = value;
            }
        }

        public Independentsoft.Office.Drawing.ShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        public Independentsoft.Office.Drawing.ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
    }
}
