/*
 * Represents the default style for drawing pages, which keeps no properties of its own. Read only
 * moves the reader past the default-style element and its content, so any children are dropped.
 * ToString hands empty content to the base DefaultStyle.ToString.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultDrawingPageStyle : DefaultStyle
    {
        public DefaultDrawingPageStyle()
        {
            styleFamily = StyleFamily.DrawingPage;
        }

        internal DefaultDrawingPageStyle(StyleReader reader) : this()
        {
            Read(reader);
        }

        /// <summary>
        /// Consumes nodes until the end tag, or stops at once if the element is self-closing, so
        /// the reader is left at the end of this element.
        /// </summary>
        private void Read(StyleReader reader)
        {
            while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE))
            {
                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public DefaultDrawingPageStyle Clone()
        {
            return new DefaultDrawingPageStyle()
            {
                styleFamily = styleFamily,
           };
        }

        public override string ToString()
        {
            string xml = "";
            return ToString(xml);
        }
    }
}
