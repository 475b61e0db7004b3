/*
 * Holds a cached series of numeric chart points plus an optional format code, reading them from a
 * c:numCache element and writing them back as XML. The parse loop hands each pt start element to
 * NumericPoint, which consumes that element, and the loop stops at the numCache end tag or when
 * numCache itself is empty. Clone copies every point, and ToString rebuilds the markup from
 * whatever the list holds at that moment.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class NumberCache 
    {
        private string format;
        /// <summary>
        /// Never null: it is created here and exposed only through a getter, so callers add or
        /// remove points on this same list.
        /// </summary>
        private IList<NumericPoint> numericPoints = new List<NumericPoint>();

        public NumberCache()
        {
        }

        internal NumberCache(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "numCache";

            while (true)
            {
                // A ptCount child in the source is not kept; on output the count is recomputed
                // from this list.
                if (reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    NumericPoint numericPoint = new NumericPoint(reader);
                    numericPoints.Add(numericPoint);
                }
                else if (reader.XmlReader.LocalName == "formatCode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    format = reader.ReadString();
                }

                // Checked after the child tests so that an empty <c:numCache/> ends the loop on
                // its first pass without advancing the reader.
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

            if (numericPoints.Count > 0)
            {
                // Derived from the list, e.g. three points give val="3"; with no points the
                // element is left out entirely.
                xml += "<c:ptCount val=\"" + numericPoints.Count.ToString() + "\" />";
            }

            for (int i = 0; i < numericPoints.Count; i++)
            {
                xml += numericPoints[i].ToString();
            }

            xml += "</c:numCache>";

            return xml;
        }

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
