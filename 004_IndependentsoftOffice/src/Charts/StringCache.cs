/*
 * Holds the string points of a chart's strCache element, reads them from an XML reader and writes
 * them back as markup. The internal constructor parses from the reader's current position to the
 * closing strCache tag, collecting each pt element and the ptCount value. Clone copies the points
 * and the count, and ToString rebuilds the element from both.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class StringCache
    {
        /// <summary>
        /// Points in the order they were read or added; the StringPoints property exposes this live
        /// list, and ToString writes it in this order.
        /// </summary>
        private IList<StringPoint> stringPoints = new List<StringPoint>();
        /// <summary>
        /// Stays 0 when ptCount is absent, and int.TryParse also leaves it 0 when the val attribute
        /// is missing or not a number.
        /// </summary>
        private int pointCount;

        public StringCache()
        {
        }

        internal StringCache(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Any ptCount element in the input is stored. On output the larger of it and the list size
        /// is written.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "strCache";

            // Each pass handles the current node and then advances one node; the end check comes
            // before Read, so an empty strCache element stops at once.
            while (true)
            {
                if (reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    StringPoint stringPoint = new StringPoint(reader);
                    stringPoints.Add(stringPoint);
                }
                else if (reader.XmlReader.LocalName == "ptCount" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    int.TryParse(reader.XmlReader.GetAttribute("val"), out pointCount);
                }

                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public StringCache Clone()
        {
            StringCache stringCache = new StringCache();

            foreach (StringPoint stringPoint in stringPoints)
            {
                // The copy gets its own list, filled with each point's Clone result.
                stringCache.stringPoints.Add(stringPoint.Clone());
            }

            stringCache.pointCount = pointCount;

            return stringCache;
        }

        public override string ToString()
        {
            string xml = "<c:strCache>";
            
            // ptCount is the larger of the count read from the input and the number of points in
            // the list. An empty cache without a read count writes no ptCount.
            int count = this.pointCount > this.stringPoints.Count ? this.pointCount : this.stringPoints.Count;

            // For example, a read count of 3 with two points in the list writes val="3".
            if (count > 0)
            {
                xml += "<c:ptCount val=\"" + count.ToString() + "\" />";
            }

            for (int i = 0; i < stringPoints.Count; i++)
            {
                xml += stringPoints[i].ToString();
            }

            xml += "</c:strCache>";

            return xml;
        }

        public IList<StringPoint> StringPoints
        {
            get { return this.stringPoints; }
        }
    }
}
