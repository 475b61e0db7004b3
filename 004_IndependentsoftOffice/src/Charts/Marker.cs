/*
 * Reads, copies and writes a chart marker: symbol style, size, shape properties and extension
 * list. Parse fills these from child elements in any order. Clone copies size and symbol and
 * deep-copies the shape properties and extension list. ToString writes symbol, size, spPr and
 * extLst in that order.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class Marker
    {
        private ExtensionList extensionList;

        /// <summary>
        /// -1 marks an unset size. ToString writes only sizes above 1.
        /// </summary>
        private int size = -1;
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// The default MarkerStyle.None is still written, because ToString always writes symbol.
        /// </summary>
        private MarkerStyle symbol = MarkerStyle.None;

        public Marker()
        {
        }

        internal Marker(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string tagName = "marker";

            do
            {
                if (reader.XmlReader.LocalName == "size" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // A missing or empty val leaves size at -1. Non-numeric text makes
                        // int.Parse throw.
                        size = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "symbol" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        symbol = ChartsEnumUtil.ParseMarkerStyle(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Ends on the closing marker tag or on a self-closing marker element.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        public Marker Clone()
        {
            Marker marker = new Marker();


            marker.size = size;
            marker.shapeProperties = shapeProperties.Clone();
            marker.symbol = symbol;

            if (extensionList != null)
            {
                marker.extensionList = extensionList.Clone();
            }

            return marker;
        }

        public override string ToString()
        {
            string xml = "<c:marker>";

            // The symbol element is always present. A marker written right after construction
            // therefore still has a symbol, carrying the text ParseMarkerStyle gives for None.
            xml += "<c:symbol val=\"" + ChartsEnumUtil.ParseMarkerStyle(symbol) + "\" />";

            // Sizes of 1, 0 and the -1 marker are all dropped. Size 5 writes <c:size val="5" />,
            // but Size 1 writes nothing, so a read size of exactly 1 does not come back on output.
            if (size > 1)
            {
                xml += "<c:size val=\"" + size.ToString() + "\" />";
            }

            string shapePropertiesXml = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesXml))
            {
                xml += shapePropertiesXml;
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:marker>";

            return xml;
        }

        public ExtensionList ExtensionList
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
        /// Returns -1 when no size was read or set.
        /// </summary>
        public int Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// Live object with no setter. It is never null, so Clone and ToString use it without
        /// checks.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        public MarkerStyle Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                symbol = value;
            }
        }
    }
}
