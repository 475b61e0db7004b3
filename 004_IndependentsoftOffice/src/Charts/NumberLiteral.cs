/*
 * Holds literal numeric chart data from a c:numLit element: an optional format code, an optional
 * declared point count and a list of points. Parse walks the children until the numLit end tag,
 * delegating each pt to NumericPoint, reading formatCode text and taking the ptCount val
 * attribute. Clone deep-copies the points, and ToString writes formatCode, ptCount and the points
 * in that order, no matter how they appeared in the source.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class NumberLiteral 
    {
        private string formatCode;
        private IList<NumericPoint> numericPoints = new List<NumericPoint>();
        /// <summary>
        /// -1 marks the count as unset. It is stored separately from numericPoints and never
        /// derived from it, so three points with an unset count produce no ptCount element.
        /// </summary>
        private int pointCount = -1;
        
        public NumberLiteral()
        {
        }

        internal NumberLiteral(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "numLit";

            while (true)
            {
                if (reader.XmlReader.LocalName == "formatCode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    formatCode = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    NumericPoint numericPoint = new NumericPoint(reader);
                    numericPoints.Add(numericPoint);
                }
                else if (reader.XmlReader.LocalName == "ptCount" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // An absent or empty val leaves pointCount at -1; a non-numeric value makes
                    // Int32.Parse throw and aborts parsing.
                    string value = reader.XmlReader.GetAttribute("val");
                    
                    if (value != null && value.Length > 0)
                    {
                        pointCount = Int32.Parse(value);
                    }
                }

                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NumberLiteral Clone()
        {
            NumberLiteral cloned = new NumberLiteral();
            cloned.formatCode = formatCode;

            foreach (NumericPoint numericPoint in numericPoints)
            {
                cloned.numericPoints.Add(numericPoint.Clone());
            }

            cloned.pointCount = pointCount;

            return cloned;
        }

        public override string ToString()
        {
            string xml = "<c:numLit>";

            if (formatCode != null)
            {
                xml += "<c:formatCode>" + Util.EncodeEscapeCharacters(formatCode) + "</c:formatCode>";
            }

            // Zero is a real count: ptCount val="0" parses to 0 and is written back, since only -1
            // is skipped.
            if (pointCount > -1)
            {
                xml += "<c:ptCount val=\"" + pointCount.ToString() + "\" />";
            }

            for (int i = 0; i < numericPoints.Count; i++)
            {
                xml += numericPoints[i].ToString();
            }

            xml += "</c:numLit>";

            return xml;
        }

        public string FormatCode
        {
            get { return formatCode; }
            set { formatCode = value; }
        }

        public IList<NumericPoint> NumericPoints
        {
            get { return numericPoints; }
        }

        /// <summary>
        /// Setting -1 here suppresses the ptCount element on output; other values are written as
        /// given, without checking them against NumericPoints.Count.
        /// </summary>
        public int PointCount
        {
            get { return pointCount; }
            set { pointCount = value; }
        }
    }
}
