/*
 * Holds one band format (c:bandFmt), made of an index and shape properties. Parse fills both from
 * the shared reader until the bandFmt end tag, and Clone copies them into a new instance. ToString
 * writes idx then spPr, dropping an index of -1 and empty shape properties.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class BandFormat
    {
        /// <summary>
        /// -1 marks no index. ToString writes c:idx only for values above -1.
        /// </summary>
        private int index = -1;
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        public BandFormat()
        {

        }

        internal BandFormat(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop ends on the bandFmt end tag, or at once for an empty <c:bandFmt/>.
            string endElementName = "bandFmt";

            while (true)
            {
                if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string indexStringValue = reader.XmlReader.GetAttribute("val");

                    // A missing or empty val keeps -1. Other text goes to int.Parse, which throws
                    // on non-numeric input.
                    if (indexStringValue != null && indexStringValue.Length > 0)
                    {
                        index = int.Parse(indexStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BandFormat Clone()
        {
            // The index is copied as a value and the shape properties are cloned, so the copy
            // shares no objects with this one.
            return new BandFormat { index = index, shapeProperties = shapeProperties.Clone() };
        }

        public override string ToString()
        {
            string xml = "<c:bandFmt>";

            if (index > -1)
            {
                xml += "<c:idx val=\"" + index.ToString() + "\" />";
            }

            string shapeXml = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapeXml))
            {
                xml += shapeXml;
            }

            xml += "</c:bandFmt>";

            return xml;
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }
    }
}
