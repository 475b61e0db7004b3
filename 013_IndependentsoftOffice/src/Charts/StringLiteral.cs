using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Specifies string literal.
    /// </summary>
    public class StringLiteral
    {
        /// <summary>
        /// Points and the stored count are kept apart; nothing keeps the count equal to the number
        /// of points.
        /// </summary>
        private IList<StringPoint> stringPoints = new List<StringPoint>();
        /// <summary>
        /// -1 marks the count as unset, so no ptCount element is written.
        /// </summary>
        private int pointCount = -1;

        /// <summary>
        /// Creates new StringLiteral.
        /// </summary>
		public StringLiteral()
        {

        }

        internal StringLiteral(XmlPrefixReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlPrefixReader reader)
        {
            string endElement = ChartTag.StringLiteral;

            // Stops on the closing strLit tag, or on the tag itself when it is self-closing.
            while (!(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.Chart && (reader.XmlReader.IsEmptyElement || (!reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == XmlNodeType.EndElement))))
            {
                if (reader.XmlReader.LocalName == ChartTag.StringPoint && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        StringPoint stringPoint = new StringPoint(reader);
                        stringPoints.Add(stringPoint);
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.PointCount && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string pointCountValue = reader.XmlReader.GetAttribute(AttributeTag.Value);

                        if (pointCountValue != null && pointCountValue.Length > 0)
                        {
                            // int.Parse throws on text that is not an integer; a missing attribute
                            // leaves -1.
                            pointCount = int.Parse(pointCountValue);
                        }
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new string literal by copying an existing one.
        /// </summary>
        /// <returns>Returns a copy of the current string literal.</returns>
        public StringLiteral Clone()
        {
            StringLiteral clone = new StringLiteral();

            foreach (StringPoint stringPoint in stringPoints)
            {
                clone.stringPoints.Add(stringPoint.Clone());
            }

            clone.pointCount = pointCount;

            return clone;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            string chartDocumentValue = "<c:strLit>";            

            // The stored count is written as it was read or set, even when it differs from the
            // number of points.
            if (pointCount > -1)
            {
                chartDocumentValue += "<c:ptCount val='" + pointCount.ToString() + "'/>";
            }

            for (int i = 0; i < stringPoints.Count; i++)
            {
                chartDocumentValue += stringPoints[i].ToString();
            }

            chartDocumentValue += "</c:strLit>";

            return chartDocumentValue;
        }

        /// <summary>
        /// Gets the list of string points.
        /// </summary>
        public IList<StringPoint> StringPoints
        {
            get
            {
                return stringPoints;
            }
        }

        /// <summary>
        /// Gets or sets the point count.
        /// </summary>
        public int PointCount
        {
			set
			{
				pointCount = value;
			}
			get
			{
				return pointCount;
			}
        }
    }
}
