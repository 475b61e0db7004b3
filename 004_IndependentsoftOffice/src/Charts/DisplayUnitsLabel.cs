/*
 * Models the c:dispUnitsLbl element, which holds a layout, a text body, shape properties and text
 * properties. Parse fills these by handing each child element to its type's constructor on the
 * shared reader, Clone copies them, and ToString writes them back. The layout and text start null
 * and are written only when present. Shape and text properties always exist and are written only
 * when their markup is not empty.
 */
namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Held by DisplayUnits as its Label and built from there when a dispUnitsLbl child is met.
    /// </summary>
    public class DisplayUnitsLabel
    {
        private Layout layout;
        /// <summary>
        /// Created with the label and only replaced by Parse, so it is never null; textProperties
        /// follows the same rule.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private ChartText chartText;
        private TextProperties textProperties = new TextProperties();

        public DisplayUnitsLabel()
        {
        }

        internal DisplayUnitsLabel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader until the closing dispUnitsLbl. Unlike DisplayUnits, this loop has no
        /// extLst branch, so such content is read past and not kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName;
            elementName = "dispUnitsLbl";
            while (true)
            {
                if ((reader.XmlReader.LocalName == "layout") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    layout = new Layout(reader);
                }
                else if ((reader.XmlReader.LocalName == "spPr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if ((reader.XmlReader.LocalName == "tx") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    chartText = new ChartText(reader);
                }
                else if ((reader.XmlReader.LocalName == "txPr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    textProperties = new TextProperties(reader);
                }

                // Ends on the dispUnitsLbl end tag, or on the first pass when the starting element
                // is empty.
                if ((reader.XmlReader.LocalName == elementName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The layout and text are cloned only when present; the shape and text properties are
        /// cloned unconditionally because they are never null.
        /// </summary>
        public DisplayUnitsLabel Clone()
        {
            DisplayUnitsLabel clone = new DisplayUnitsLabel();
            if (layout != null)
            {
                clone.layout = layout.Clone();
            }

            clone.shapeProperties = shapeProperties.Clone();
            if (chartText != null)
            {
                clone.chartText = chartText.Clone();
            }

            clone.textProperties = textProperties.Clone();
            return clone;
        }

        /// <summary>
        /// Writes the children in the fixed order layout, tx, spPr, txPr, whatever order Parse read
        /// them in.
        /// </summary>
        public override string ToString()
        {
            string value;
            value = "<c:dispUnitsLbl>";
            if (layout != null)
            {
                value += layout.ToString();
            }

            if (chartText != null)
            {
                value += chartText.ToString();
            }

            string shapePropertiesString;
            shapePropertiesString = shapeProperties.ToString();
            // The shape properties are serialized, then tested, so an object with nothing set adds
            // nothing.
            if (!ChartShapeProperties.IsEmpty(shapePropertiesString))
            {
                value += shapePropertiesString;
            }

            string textPropertiesString;
            textPropertiesString = textProperties.ToString();
            if (!TextProperties.IsEmpty(textPropertiesString))
            {
                value += textPropertiesString;
            }

            value += "</c:dispUnitsLbl>";
            return value;
        }

        public Layout Layout
        {
            get
            {
                return layout;
            }

            set
            {
                layout = value;
            }
        }

        /// <summary>
        /// Getter only: callers change the shape properties in place.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        public ChartText ChartText
        {
            get
            {
                return chartText;
            }

            set
            {
                chartText = value;
            }
        }

        /// <summary>
        /// Getter only, like ChartShapeProperties.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }
    }
}
