/*
 * Holds the end point of a chart-drawing shape as two doubles, which it parses from ptEnd markup,
 * copies and writes back as cdr:ptEnd text; -1 marks a coordinate as unset.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Charts.Drawing
{
    public class EndAnchorPoint
    {
        /// <summary>
        /// -1 means unset: ToString writes a coordinate only when it is greater than -1, so -1 and
        /// any lower value are left out.
        /// </summary>
        private double x = -1;
        private double y = -1;

        public EndAnchorPoint()
        {

        }

        /// <summary>
        /// Expects the reader on the ptEnd start element; the loop ends at its end tag, or at once
        /// if the element is self-closing.
        /// </summary>
        internal EndAnchorPoint(OpenXmlNamespaceReader reader)
        {
            Read(reader);
        }

        private void Read(OpenXmlNamespaceReader reader)
        {
            string end = "ptEnd";

            while (true)
            {
                if (reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    // Empty element text leaves the coordinate at -1. Parsing with the invariant
                    // culture reads "0.5" the same way under any machine locale, and non-numeric
                    // text makes Double.Parse throw a FormatException.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        x = Double.Parse(value, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "y" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        y = Double.Parse(value, CultureInfo.InvariantCulture);
                    }
                }

                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public EndAnchorPoint Clone()
        {
            return new EndAnchorPoint { x = x, y = y };
        }

        /// <summary>
        /// With x = 0.5 and y left at -1, the output is &lt;cdr:ptEnd x="0.5" /&gt;; invariant
        /// formatting keeps the decimal separator a period.
        /// </summary>
        public override string ToString()
        {
            string value = "<cdr:ptEnd";

            if (x > -1)
            {
                value = value + " x=\"" + x.ToString(CultureInfo.InvariantCulture) + "\"";
            }
            if (y > -1)
            {
                value = value + " y=\"" + y.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            value = value + " />";

            return value;
        }

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
    }
}
