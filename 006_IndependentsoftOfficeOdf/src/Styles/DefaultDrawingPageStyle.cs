/*
 * Models the default style for the drawing-page family, which has no typed property block. Parse
 * stores every child element of the default-style element as raw XML, and ToString joins those
 * strings in their original order and passes them to the base ToString(string) overload. Clone
 * copies the family and the list of strings.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultDrawingPageStyle : DefaultStyle
    {
        /// <summary>
        /// All child content of this style, kept as raw XML strings.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();

        public DefaultDrawingPageStyle()
        {
            this.family = StyleFamily.DrawingPage;
        }

        internal DefaultDrawingPageStyle(InternalXmlReader reader)
            :this()
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String tagName = "default-style";
            String tagNameSpace = Namespace.XlinkStyleNamespace;

            while (true)
            {
                // Every start element except the default-style wrapper itself is stored verbatim,
                // including any property elements.
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        if (!(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace))
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                }

                // Stops at the closing tag, or at once when the element is empty.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Strings cannot be changed, so adding them to a new list is enough for an independent
        /// copy.
        /// </summary>
        public DefaultDrawingPageStyle Clone()
        {
            DefaultDrawingPageStyle cloned = new DefaultDrawingPageStyle();  
            cloned.family = this.family;
            
            foreach (String verbatimChild in this.verbatimChildren)
            {
                cloned.verbatimChildren.Add(verbatimChild);
            }

            return cloned;
        }

        public override string ToString()
        {
            String outerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                outerXml += verbatimChildren[i];
            }

            return ToString(outerXml);
        }
    }
}
