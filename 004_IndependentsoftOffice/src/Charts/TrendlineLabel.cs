/*
 * Holds the label attached to a trendline: its layout, text, number format, shape and text
 * properties, and extensions. It reads them from a c:trendlineLbl element and writes them back as
 * one. Parse accepts the children in any order and stops on the label's end tag. ToString writes
 * them in a fixed order and skips those that are null or that serialize empty. Shape and text
 * properties always exist, so callers edit them through the read-only properties instead of
 * assigning new ones.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Charts
{
    public class TrendlineLabel
    {
        private Office.Drawing.ExtensionList extensionList;
        private Layout layout;
        private NumberFormat numberFormat;
        /// <summary>
        /// Created here and replaced only by a parsed instance, so it is never null. ToString
        /// leaves it out while ChartShapeProperties.IsEmpty reports its string as empty.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private ChartText chartText;
        /// <summary>
        /// Follows the same rule as the shape properties: always present, and written only when
        /// TextProperties.IsEmpty does not report its string as empty.
        /// </summary>
        private TextProperties textProperties = new TextProperties();

        public TrendlineLabel()
        {

        }

        /// <summary>
        /// Expects the reader to be on the opening c:trendlineLbl element; Trendline.Parse calls
        /// this constructor when it meets that child.
        /// </summary>
        internal TrendlineLabel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Makes a deep copy, cloning each part through its own Clone. The two always-present
        /// property objects are cloned unconditionally; the other parts are cloned only when they
        /// are not null.
        /// </summary>
        public TrendlineLabel Clone()
        {
            TrendlineLabel clone = new TrendlineLabel();

            if (layout != null)
            {
                clone.layout = layout.Clone();
            }

            if (numberFormat != null)
            {
                clone.numberFormat = numberFormat.Clone();
            }

            clone.shapeProperties = shapeProperties.Clone();

            if (chartText != null)
            {
                clone.chartText = chartText.Clone();
            }

            clone.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "trendlineLbl";

            // Uses the same scan as Trendline.Parse: handle a matching child, then stop at the
            // trendlineLbl end tag or an empty trendlineLbl element, otherwise read the next node.
            while (true)
            {
                if (reader.XmlReader.LocalName == "layout" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    layout = new Layout(reader);
                }
                else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // A later spPr replaces the default empty instance, so the field stays
                    // non-null.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    chartText = new ChartText(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Office.Drawing.ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public override string ToString()
        {
            // Children are written in the order layout, tx, numFmt, spPr, txPr, extLst, whatever
            // order Parse met them in.
            string tmp = "<c:trendlineLbl>";

            if (layout != null)
            {
                tmp += layout.ToString();
            }

            if (chartText != null)
            {
                tmp += chartText.ToString();
            }

            if (numberFormat != null)
            {
                tmp += numberFormat.ToString();
            }

            string shapePropertiesString = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesString))
            {
                tmp += shapePropertiesString;
            }

            string textPropertiesString = textProperties.ToString();

            // Uses the TextProperties emptiness test, matching how spPr is handled just above.
            if (!Charts.TextProperties.IsEmpty(textPropertiesString))
            {
                tmp += textPropertiesString;
            }

            if (extensionList != null)
            {
                tmp += extensionList.ToXml("c:extLst");
            }

            tmp += "</c:trendlineLbl>";

            return tmp;
        }

        public Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public Layout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        public NumberFormat NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        /// <summary>
        /// Read-only; edits go to the returned object, which Clone copies and ToString writes.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }

        public ChartText ChartText
        {
            get { return chartText; }
            set { chartText = value; }
        }

        /// <summary>
        /// Read-only for the same reason as the shape properties: the field is never null, and
        /// edits go to the returned instance.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

    }
}
