/*
 * Holds the cached string points of a reference (c:strCache). Parse collects each c:pt as a
 * StringPoint in document order. Clone deep-copies the list, and ToString writes a ptCount taken
 * from the list's size followed by every point.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class StringCache
    {
        private IList<StringPoint> stringPoints = new List<StringPoint>();

        public StringCache()
        {
        }

        internal StringCache(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Only c:pt children are read. A c:ptCount in the input is passed over and not stored,
        /// because ToString recomputes the count from the list.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "strCache";

            while (true)
            {
                if (reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    StringPoint stringPoint = new StringPoint(reader);
                    stringPoints.Add(stringPoint);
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
                stringCache.stringPoints.Add(stringPoint.Clone());
            }

            return stringCache;
        }

        public override string ToString()
        {
            string xml = "<c:strCache>";
            
            // The count comes from the list, not from parsed input: three points give <c:ptCount
            // val="3" />. An empty list writes no ptCount and yields <c:strCache></c:strCache>.
            if (this.stringPoints.Count > 0)
            {
                xml += "<c:ptCount val=\"" + this.stringPoints.Count.ToString() + "\" />";
            }

            for (int i = 0; i < stringPoints.Count; i++)
            {
                xml += stringPoints[i].ToString();
            }

            xml += "</c:strCache>";

            return xml;
        }

        /// <summary>
        /// Read-only list property: callers add points to the returned list, and the count written
        /// by ToString follows it.
        /// </summary>
        public IList<StringPoint> StringPoints
        {
            get { return this.stringPoints; }
        }
    }
}
