/*
 * Reads, copies and writes a DrawingML extraClrScheme element, which pairs one ColorScheme with
 * one ColorMap. Parse hands the shared reader to each child's reader constructor, which consumes
 * that child up to its end tag, and then advances one node. Clone deep-copies both children when
 * present. ToString writes the clrScheme before the clrMap, whatever the input order.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Themes
{
    public class ExtraColorScheme
    {
        private ColorMap colorMap;
        private ColorScheme colorScheme;

        public ExtraColorScheme()
        {
        }

        internal ExtraColorScheme(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "extraClrScheme";

            // Stops on the extraClrScheme end tag in the DrawingML namespace. If that tag is
            // self-closing, it stops immediately and both children stay null.
            while (!(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "clrMap" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorMap = new ColorMap(reader);
                }
                else if (reader.XmlReader.LocalName == "clrScheme" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorScheme = new ColorScheme(reader);
                }

                // Moves off the node the child constructor stopped on, either its end tag or its
                // self-closing start tag, so the loop continues with the next sibling.
                reader.XmlReader.Read();
            }
        }

        public ExtraColorScheme Clone()
        {
            ExtraColorScheme extraColorScheme = new ExtraColorScheme();

            if (this.colorMap != null)
            {
                extraColorScheme.colorMap = this.colorMap.Clone();
            }

            if (this.colorScheme != null)
            {
                extraColorScheme.colorScheme = this.colorScheme.Clone();
            }

            return extraColorScheme;
        }

        /// <summary>
        /// Always writes open and close tags; with neither child set the result is
        /// &lt;a:extraClrScheme&gt;&lt;/a:extraClrScheme&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:extraClrScheme>";

            if (colorScheme != null)
            {
                xml += colorScheme.ToString();
            }

            if (colorMap != null)
            {
                xml += colorMap.ToString();
            }

            xml += "</a:extraClrScheme>";

            return xml;
        }

        public ColorMap ColorMap
        {
            get
            {
                return colorMap;
            }
            set
            {
                colorMap = value;
            }
        }

        public ColorScheme ColorScheme
        {
            get
            {
                return colorScheme;
            }
            set
            {
                colorScheme = value;
            }
        }
    }
}
