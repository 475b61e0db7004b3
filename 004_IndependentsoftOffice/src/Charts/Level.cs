/*
 * Collects the string points of one lvl element. The reader constructor gathers each pt child into
 * a list of StringPoint in document order. Clone deep-copies that list, and ToString writes the
 * points back inside lvl tags.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Level
    {
        private IList<StringPoint> stringPoints = new List<StringPoint>();

        public Level()
        {
        }

        internal Level(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "lvl";

            while (true)
            {
                if (reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                          // StringPoint reads up to its own end tag, so the loop continues past
                          // the whole point.
                          StringPoint stringPoint = new StringPoint(reader);
                          stringPoints.Add(stringPoint);
                    }
                }

                // A self-closing lvl breaks the loop at once and leaves the list empty.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Level Clone()
        {
            var level = new Level();

            foreach (StringPoint stringPoint in stringPoints)
            {
                level.stringPoints.Add(stringPoint.Clone());
            }

            return level;
        }

        public override string ToString()
        {
            string xml = "<c:lvl>";

            // With no points, the output is just the opening and closing lvl tags.
            for (int i = 0; i < stringPoints.Count; i++)
            {
                xml += stringPoints[i].ToString();
            }

            xml += "</c:lvl>";

            return xml;
        }

        #region Properties

        /// <summary>
        /// Live list: changes made here appear in later ToString and Clone output.
        /// </summary>
        public IList<StringPoint> StringPoints
        {
            get { return stringPoints; }
        }

        #endregion Properties
    }
}
