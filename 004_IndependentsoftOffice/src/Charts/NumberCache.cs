/*
 * Holds a chart's cached numeric series: an optional format code, a declared point count and a
 * list of numeric points. The internal constructor fills it by reading a numCache element from an
 * XML reader, and NumericPoint reads each point. The public constructor and the properties let
 * callers build one directly. Clone makes a deep copy, and ToString writes the data back as
 * c:numCache markup.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class NumberCache 
    {
        /// <summary>
        /// When null, ToString writes no formatCode element.
        /// </summary>
        private string format;
        private IList<NumericPoint> numericPoints = new List<NumericPoint>();
        /// <summary>
        /// Taken from the val attribute of ptCount. TryParse leaves it 0 when the attribute is
        /// missing or not an integer.
        /// </summary>
        private int pointCount;

        public NumberCache()
        {
        }

        internal NumberCache(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        /// <summary>
        /// Moves the reader forward one node at a time until it reaches the end tag or the
        /// self-closing form of numCache in the chart namespace. At each pt start tag, NumericPoint
        /// takes over reading that point.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "numCache";

            while (true)
            {
                if (reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    NumericPoint numericPoint = new NumericPoint(reader);
                    numericPoints.Add(numericPoint);
                }
                else if (reader.XmlReader.LocalName == "formatCode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    format = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "ptCount" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    int.TryParse(reader.XmlReader.GetAttribute("val"), out pointCount);
                }

                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NumberCache Clone()
        {
            NumberCache cloned = new NumberCache();
            cloned.format = format;
            cloned.pointCount = pointCount;

            // Each point is cloned, so changing the copy's list or its points leaves the original
            // untouched.
            foreach (NumericPoint numericPoint in numericPoints)
            {
                cloned.numericPoints.Add(numericPoint.Clone());
            }

            return cloned;
        }

        public override string ToString()
        {
            string xml = "<c:numCache>";

            if (format != null)
            {
                xml += "<c:formatCode>" + Util.EncodeEscapeCharacters(format) + "</c:formatCode>";
            }

            // For example, a stored count of 5 with 3 points gives 5, and a stored count of 0 with
            // 3 points gives 3.
            int count = pointCount > numericPoints.Count ? pointCount : numericPoints.Count;

            if (count > 0)
            {
                // ptCount is the larger of the stored count and the list size, so three points write
                // at least val="3"; an empty cache with no stored count writes no ptCount.
                xml += "<c:ptCount val=\"" + count.ToString() + "\" />";
            }

            for (int i = 0; i < numericPoints.Count; i++)
            {
                xml += numericPoints[i].ToString();
            }

            xml += "</c:numCache>";

            return xml;
        }

        /// <summary>
        /// Returns the live list, so points added here are written out by ToString.
        /// </summary>
        public IList<NumericPoint> NumericPoints
        {
            get { return numericPoints; }
        }

        public string Format
        {
            get { return format; }
            set { format = value; }
        }
    }
}
