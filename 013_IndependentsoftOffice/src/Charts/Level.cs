/*
 * Represents one c:lvl element as an ordered list of string points, used to parse that element,
 * deep-copy it and write it back with the points in list order.
 */
using System.Collections.Generic;
using Independentsoft.Office.Doc;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Level
    {
        private IList<StringPoint> stringPoints = new List<StringPoint>();

        
        public Level()
        {

        }

        /// <summary>
        /// Collects every c:pt child in document order until the c:lvl end tag. If c:lvl is
        /// self-closing it stops at once, leaving the list empty.
        /// </summary>
        internal Level(XmlReader reader)
        {
            while (!(reader.LocalName == "lvl" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.LocalName == "pt" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    StringPoint stringPoint = new StringPoint(reader);
                    stringPoints.Add(stringPoint);
                }


                if (reader.LocalName == "lvl" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.IsEmptyElement && reader.LocalName == "lvl" && reader.NamespaceURI == OpenXmlNamespaces.Chart)
                {
                    break;
                }


                reader.Read();
            }
        }

        /// <summary>
        /// Each point is cloned, so the copy's list and points are independent of this level's.
        /// </summary>
        public Level Clone()
        {
            Level copy = new Level();

            foreach (StringPoint stringPoint in stringPoints)
            {
                copy.stringPoints.Add(stringPoint.Clone());
            }


            return copy;
        }


        public override string ToString()
        {
            // An empty list still produces the pair <c:lvl></c:lvl>.
            string outXml = "<c:lvl>";

            for (int i = 0; i < stringPoints.Count; i++)
            {
                outXml += stringPoints[i].ToString();
            }


            outXml += "</c:lvl>";

            return outXml;
        }

        /// <summary>
        /// Returns the live list, so additions change this level's output.
        /// </summary>
        public IList<StringPoint> StringPoints
        {
            get { return stringPoints; }
        }


    }
}
