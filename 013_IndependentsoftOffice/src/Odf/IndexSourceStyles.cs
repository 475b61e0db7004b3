/*
 * Models a list of index source styles with an optional outline level, read from XML and written
 * back as a text:alphabetical-index-source element. Parsing reads the level attribute, then walks
 * the shared reader forward. Each index-source-style start element it meets goes to
 * IndexSourceStyle, which consumes that element before this loop reads on. Clone deep-copies every
 * style, and ToString writes the level and then each style in list order.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class IndexSourceStyles
    {
        /// <summary>
        /// -1 means no level was read or set. ToString writes the attribute only for values of 0 or
        /// more.
        /// </summary>
        private int outlineLevel = -1;
        private IList<IndexSourceStyle> styles = new List<IndexSourceStyle>();

        public IndexSourceStyles()
        {
        }

        internal IndexSourceStyles(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(InternalXmlReader reader)
        {
            string levelString = reader.XmlReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent or empty level attribute leaves the level at -1.
            if (levelString != null && levelString.Length > 0)
            {
                outlineLevel = Util.ParseInteger(levelString);
            }

            while (true)
            {
                // The child constructor advances the reader to the child's own end, so the Read
                // below moves past that child.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-source-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexSourceStyle indexSourceStyle = new IndexSourceStyle(reader);
                    styles.Add(indexSourceStyle);
                }

                if (reader.XmlReader.LocalName == "" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IndexSourceStyles Clone()
        {
            IndexSourceStyles indexSourceStyles = new IndexSourceStyles();

            indexSourceStyles.outlineLevel = outlineLevel;

            // Each style is cloned, so the copy shares no IndexSourceStyle objects with this
            // instance.
            foreach (IndexSourceStyle indexSourceStyle in styles)
            {
                indexSourceStyles.styles.Add(indexSourceStyle.Clone());
            }

            return indexSourceStyles;
        }

        public override string ToString()
        {
            string elementString = "";
            if (outlineLevel > -1)
            {
                elementString += " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            string value = "<text:alphabetical-index-source" + elementString + ">";

            for (int i = 0; i < styles.Count; i++)
            {
                value += styles[i].ToString();
            }

            value += "</text:alphabetical-index-source>";
            return value;
        }

        public IList<IndexSourceStyle> Styles
        {
            get { return styles; }
        }
    }
}
