using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Specifies string cache.
    /// </summary>
    public class StringCache
    {
        /// <summary>
        /// The point count is not stored; ToString takes it from the number of points in this list.
        /// </summary>
        private IList<StringPoint> stringPoints = new List<StringPoint>();

        /// <summary>
        /// Creates new StringCache.
        /// </summary>
		public StringCache()
        {

        }

        internal StringCache(XmlPrefixReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlPrefixReader reader)
        {
            string endElement = ChartTag.StringCache;

            // Stops on the closing strCache tag, or on the tag itself when it is self-closing.
            while (!(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.Chart && (reader.XmlReader.IsEmptyElement || (!reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == XmlNodeType.EndElement))))
            {
                if (reader.XmlReader.LocalName == ChartTag.StringPoint && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        StringPoint stringPoint = new StringPoint(reader);
                        // Points are added in document order; their idx values are kept but not
                        // checked for order or duplicates.
                        stringPoints.Add(stringPoint);
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new string cache by copying an existing one.
        /// </summary>
        /// <returns>Returns a copy of the current string cache.</returns>
        public StringCache Clone()
        {
            StringCache clone = new StringCache();

            foreach (StringPoint stringPoint in stringPoints)
            {
                clone.stringPoints.Add(stringPoint.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Unlike the sibling reference class, this writes its own opening and closing tags.
            string chartDocumentValue = "<c:strCache>";

            // The count is left out for an empty cache; with three points it writes ptCount
            // val='3'.
            if (stringPoints.Count > 0)
            {
                chartDocumentValue += "<c:ptCount val='" + stringPoints.Count.ToString() + "'/>";
            }

            for (int i = 0; i < stringPoints.Count; i++)
            {
                chartDocumentValue += stringPoints[i].ToString();
            }

            chartDocumentValue += "</c:strCache>";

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
    }
}
