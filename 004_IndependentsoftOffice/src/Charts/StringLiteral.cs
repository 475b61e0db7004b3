/*
 * Holds an inline string literal (c:strLit): a stored point count and a list of string points.
 * Parse reads c:ptCount into pointCount and each c:pt into the list. Clone copies both, and
 * ToString writes ptCount only when it was set, then every point.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class StringLiteral
	{
		private IList<StringPoint> stringPoints = new List<StringPoint>();
        /// <summary>
        /// -1 means no count. The count is kept apart from the list and never checked against it,
        /// so a count of 3 with two points writes ptCount 3 followed by two c:pt elements.
        /// </summary>
        private int pointCount = -1;
        
		public StringLiteral()
		{
		}

        internal StringLiteral(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Stops at the c:strLit end element, or at once on an empty &lt;c:strLit/&gt;. A repeated
        /// c:ptCount overwrites the earlier value.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "strLit";

            while (true)
            {
                if (reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    StringPoint stringPoint = new StringPoint(reader);
                    stringPoints.Add(stringPoint);
                }
                else if (reader.XmlReader.LocalName == "ptCount" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Throws FormatException or OverflowException when the text is not a valid
                        // int, and the exception propagates out of the constructor.
                        this.pointCount = Int32.Parse(val);
                    }                    
                }

                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public StringLiteral Clone()
        {
            StringLiteral stringLiteral = new StringLiteral();

            foreach (StringPoint stringPoint in stringPoints)
            {
                stringLiteral.stringPoints.Add(stringPoint.Clone());
            }

            stringLiteral.pointCount     = this.pointCount;
            
            return stringLiteral;
        }

        public override string ToString()
        {
            string xml = "<c:strLit>";

            // A count of 0 is written as ptCount 0; only values below 0 are left out.
            if (pointCount > -1)
            {
                xml += "<c:ptCount val=\"" + this.pointCount.ToString() + "\" />";
            }

            for (int i = 0; i < stringPoints.Count; i++)
            {
                xml += stringPoints[i].ToString();
            }

            xml += "</c:strLit>";

            return xml;
        }

		public IList<StringPoint> StringPoints
		{
			get { return this.stringPoints; }
		}

        public int PointCount
        {
            get { return this.pointCount; }
            set { this.pointCount = value; }
        }
	}
}
