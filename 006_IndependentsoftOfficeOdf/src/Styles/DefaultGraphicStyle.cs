/*
 * Models the default style for the graphic family, with typed graphic, paragraph and text property
 * blocks. Any other child element is kept as raw XML. Parse walks the default-style element and
 * sends each known property element to its parser while storing the rest verbatim. ToString writes
 * the raw children, then the graphic, paragraph and text blocks that are present or not empty, and
 * passes the result to the base ToString(string) overload.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultGraphicStyle : DefaultStyle
    {
        /// <summary>
        /// Child elements without a typed model, stored as raw XML so they are written back
        /// unchanged.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();
        
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        public ParagraphProperties ParagraphProperties
        {
            get
            {
                return paragraphProperties;
            }
        }

        public GraphicProperties GraphicProperties
        {
            get
            {
                return this.graphicProperties;
            }
        }
        
        /// <summary>
        /// Default instances, so the getters never return null and an empty block can still be
        /// written if it is marked present.
        /// </summary>
        private GraphicProperties graphicProperties = new GraphicProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public DefaultGraphicStyle()
        {
            this.family = StyleFamily.Graphic;
        }

        /// <summary>
        /// this() sets the graphic family before Parse runs.
        /// </summary>
        internal DefaultGraphicStyle(InternalXmlReader reader)
            :this()
        {
            Parse(reader);
        }

        /// <summary>
        /// Property elements may come in any order; if one is repeated, the last one parsed is
        /// kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String tagName = "default-style";
            String tagNameSpace = Namespace.XlinkStyleNamespace;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" &&  reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphic-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.graphicProperties = new GraphicProperties(reader);
                }
                else
                {
                    // Any other start element except the wrapper is captured whole as text.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        if (!(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace))
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                }

                // The loop ends on the closing default-style tag, or on the first pass for an
                // empty element.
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
        /// Property blocks are cloned through their own Clone methods; raw strings are copied into
        /// a new list.
        /// </summary>
        public DefaultGraphicStyle Clone()
        {
            DefaultGraphicStyle cloned = new DefaultGraphicStyle();
            cloned.graphicProperties = this.graphicProperties.Clone();
            cloned.family = this.family;
            cloned.paragraphProperties = this.paragraphProperties.Clone();
            cloned.textProperties = this.textProperties.Clone();

            foreach (String verbatimChild in this.verbatimChildren)
            {
                cloned.verbatimChildren.Add(verbatimChild);
            }

            return cloned;
        }

        /// <summary>
        /// The output order is raw children, then graphic, paragraph and text, not the order read.
        /// </summary>
        public override string ToString()
        {
            String outerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                outerXml += verbatimChildren[i];
            }

            String localOuterXml = graphicProperties.ToString();

            // The type is named in full because this class's GraphicProperties property has the
            // same name.
            if (graphicProperties.present || !Independentsoft.Office.Odf.Styles.GraphicProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            localOuterXml = paragraphProperties.ToString();

            if (paragraphProperties.present || !ParagraphProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            localOuterXml = textProperties.ToString();

            if (textProperties.present || !TextProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            return ToString(outerXml);
        }
    }
}
