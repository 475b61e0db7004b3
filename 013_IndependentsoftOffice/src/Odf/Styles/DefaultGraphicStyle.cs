/*
 * Represents the default style for graphic objects, grouping graphic, paragraph and text
 * properties. The reader constructor sets the Graphic family, and Read then replaces each group
 * whose child element appears before the default-style element ends. ToString serializes the
 * graphic, paragraph and text groups in that order, drops the empty ones, and lets
 * DefaultStyle.ToString wrap the result.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultGraphicStyle : DefaultStyle
    {
        /// <summary>
        /// All three groups start empty, so the getters never return null, even when the XML lacks
        /// a child.
        /// </summary>
        private GraphicProperties graphicProperties = new GraphicProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public DefaultGraphicStyle()
        {
            styleFamily        = StyleFamily.Graphic;
        }

        /// <summary>
        /// Chaining to this() sets styleFamily before Read runs.
        /// </summary>
        internal DefaultGraphicStyle(StyleReader reader) : this()
        {
            Read(reader);
        }

        private void Read(StyleReader reader)
        {
            while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE))
            {
                // This is a stand-alone if, unlike the paragraph/graphic chain below, so
                // text-properties and one of those two can both be matched on the same pass.
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    textProperties = new TextProperties(reader);
                }

                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphic-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    graphicProperties = new GraphicProperties(reader);
                }

                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // Ends reading for a self-closing default-style, which produces no end element.
                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every group is cloned, so the copy shares no property objects with this style.
        /// </summary>
        public DefaultGraphicStyle Clone()
        {
            return new DefaultGraphicStyle()
            {
                graphicProperties          = graphicProperties.Clone(),                
                styleFamily                = styleFamily,              
                paragraphProperties        = paragraphProperties.Clone(),
                textProperties             = textProperties.Clone()
            };
        }

        public override string ToString()
        {
            string xml = "";
   
            // Each group is kept only if its IsEmpty check finds content; for example, if only the
            // text group has content, the output holds just the text-properties markup.
            string graphicPropertiesString = graphicProperties.ToString();
            if (!GraphicProperties.IsEmpty(graphicPropertiesString))
            {
                xml += graphicPropertiesString;
            }
       
            string paragraphPropertiesString = paragraphProperties.ToString();
            if (!ParagraphProperties.IsEmpty(paragraphPropertiesString))
            {
                xml += paragraphPropertiesString;
            }
       
            string textPropertiesString = textProperties.ToString();
            if (!TextProperties.IsEmpty(textPropertiesString))
            {
                xml += textPropertiesString;
            }

            return ToString(xml);
        }

        /// <summary>
        /// There is only a getter: edit the returned object to change the default text formatting.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        public ParagraphProperties ParagraphProperties
        {
            get { return paragraphProperties; }
        }

        public GraphicProperties GraphicProperties
        {
            get { return graphicProperties; }
        }
    }
}
