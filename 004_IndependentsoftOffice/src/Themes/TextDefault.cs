/*
 * Holds the defaults carried by a DrawingML txDef element, with the same five members as the spDef
 * counterpart: text body properties, list style, shape properties, shape style and extension list.
 * Parsing fills them from a reader positioned on txDef, Clone duplicates each member, and ToString
 * writes them in a fixed order. Text body and shape properties begin as empty instances and can
 * only be replaced by parsed ones, so they are never null, while the optional members stay null
 * until read or set.
 */
namespace Independentsoft.Office.Themes
{
    public class TextDefault
    {
        /// <summary>
        /// Initialized at construction and given a getter but no setter, so this field and
        /// shapeProperties can be used in Clone and ToString without checking for null.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();
        /// <summary>
        /// Null here means the element did not occur; ToString skips any optional member that is
        /// null.
        /// </summary>
        private Independentsoft.Office.Drawing.TextListStyle textListStyle;
        private Independentsoft.Office.Drawing.ShapeProperties shapeProperties = new Independentsoft.Office.Drawing.ShapeProperties();
        private Independentsoft.Office.Drawing.ShapeStyle style;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public TextDefault()
        {
        }

        /// <summary>
        /// The reader must be on the txDef start element; it is left on the closing tag, or on the
        /// element itself when it is self-closing.
        /// </summary>
        internal TextDefault(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "txDef";

            while (true)
            {
                // Only DrawingML-namespace children are recognized; other nodes, unknown elements
                // among them, are stepped over by the Read at the bottom of the loop. A second
                // occurrence of a child overwrites the first.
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


                // A self-closing <a:txDef/> satisfies this test at once, so the field
                // initializers' empty defaults remain.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public TextDefault Clone()
        {
            TextDefault textDefault = new TextDefault();

            // Safe to call directly because the two eagerly created members cannot be null; the
            // three optional members are copied only when set.
            textDefault.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                textDefault.textListStyle = textListStyle.Clone();
            }

            textDefault.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                textDefault.style = style.Clone();
            }

            if (extensionList != null)
            {
                textDefault.extensionList = extensionList.Clone();
            }

            return textDefault;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            string xml = "<a:txDef>";

            // The shape properties are rendered to text before the check; if IsEmpty reports that
            // text as empty, <a:spPr/> is written in its place, so txDef output always includes
            // spPr.
            string shapePropertiesValue = shapeProperties.ToString();

            if (!Independentsoft.Office.Drawing.ShapeProperties.IsEmpty(shapePropertiesValue))
            {
                xml += shapePropertiesValue;
            }
            else
            {
                xml += "<a:spPr/>";
            }

            // Children are emitted as spPr, bodyPr, lstStyle, style, extLst regardless of the
            // order in which they were parsed.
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
                // The caller supplies the element name to ExtensionList, here a:extLst.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:txDef>";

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
        /// No setter is offered; changes go through the returned instance, which keeps the field
        /// non-null.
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
