/*
 * Reads and writes an a:extraClrScheme element that holds an optional color scheme and an optional
 * color map. The parsing constructor moves the reader forward and hands each clrMap or clrScheme
 * start element to that type's own parser, stopping when the extraClrScheme element closes. Clone
 * copies both children. ToString writes the children back as XML text.
 */
using System.Xml;

namespace Independentsoft.Office.Themes
{
    public class ExtraColorScheme
    {
        private ColorMap colorMap;
        private ColorScheme colorScheme;

        public ExtraColorScheme()
        {
        }

        internal ExtraColorScheme(OpenXmlReader reader)
        {
            Parse(reader);
        }
        
        private void Parse(OpenXmlReader reader )
        {
            while (true)
            {
                if (reader.Name == "clrMap" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
				{
                    colorMap = new ColorMap(reader);
				}
                else if (reader.Name == "clrScheme" && reader.NamespaceUri == Namespace.A  && reader.IsStartElement())
				{
                    colorScheme = new ColorScheme(reader);
				}

                // The loop ends on the closing tag or on a self-closing extraClrScheme; for an
                // empty element neither child is set, so both stay null.
                if (reader.Name == "extraClrScheme" && reader.NamespaceUri == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
			}
        }

        /// <summary>
        /// Each child that is set is copied through its own Clone, and a null child stays null in
        /// the copy.
        /// </summary>
        public ExtraColorScheme Clone()
        {
            ExtraColorScheme newExtraColorScheme = new ExtraColorScheme();

            if (colorMap != null)
            {
                newExtraColorScheme.colorMap = colorMap.Clone();
            }
            if (colorScheme != null)
            {
                newExtraColorScheme.colorScheme = colorScheme.Clone();
            }

            return newExtraColorScheme;
        }

        public override string ToString()
        {
            // The a prefix is written without a namespace declaration, so the enclosing XML must
            // bind it. The scheme is always written before the map, whatever order they were read
            // in.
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
            get { return colorMap; }
            set { colorMap = value; }
        }

        public ColorScheme ColorScheme
        {
            get { return colorScheme; }
            set { colorScheme = value; }
        }
    }
}
