/*
 * Reads, copies and writes a multi-level string cache: a point count and a list of levels. Parse
 * adds each lvl child to the list in document order and reads ptCount. Clone clones each level
 * into a new list. ToString writes ptCount first and then the levels in list order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Independentsoft.Office.Charts
{
    public class MultiLevelStringCache
    {
        private IList<Level> levels = new List<Level>();
        /// <summary>
        /// -1 marks an unset count. ToString writes only counts above -1, so 0 is written. Nothing
        /// here checks the count against the levels' contents.
        /// </summary>
        private int pointCount = -1;

        public MultiLevelStringCache()
        {
        }

        internal MultiLevelStringCache(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string tagName = "multiLvlStrCache";

            do
            {
                // Every lvl child becomes a new list entry. Duplicate levels are all kept.
                if (reader.XmlReader.LocalName == "lvl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    Level level = new Level(reader);
                    levels.Add(level);
                }
                else if (reader.XmlReader.LocalName == "ptCount" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // A missing or empty val leaves the count at -1. Non-numeric text makes
                        // int.Parse throw.
                        pointCount = int.Parse(val);
                    }
                }

                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        public MultiLevelStringCache Clone()
        {
            MultiLevelStringCache multiLevelStringCache = new MultiLevelStringCache();

            foreach (Level level in levels)
            {
                multiLevelStringCache.levels.Add(level.Clone());
            }

            multiLevelStringCache.pointCount = pointCount;

            return multiLevelStringCache;
        }

        public override string ToString()
        {
            string xml = "<c:multiLvlStrCache>";

            if (pointCount > -1)
            {
                xml += "<c:ptCount val=\"" + pointCount.ToString() + "\" />";
            }

            for (int i = 0; i < levels.Count; i++)
            {
                xml += levels[i].ToString();
            }

            xml += "</c:multiLvlStrCache>";

            return xml;
        }

        /// <summary>
        /// Live list with no setter, so add or remove levels on it directly.
        /// </summary>
        public IList<Level> Levels
        {
            get
            {
                return levels;
            }
        }

        public int PointCount
        {
            get
            {
                return pointCount;
            }
            set
            {
                pointCount = value;
            }
        }
    }
}
