/*
 * Models the default style for the paragraph family, with typed paragraph and text property blocks
 * and any other child elements kept as raw XML. Parse fills the blocks from matching elements and
 * stores the rest verbatim. ToString writes the raw children, then the paragraph block, then the
 * text block, each only when present or not empty, and passes the result to the base
 * ToString(string) overload.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultParagraphStyle : DefaultStyle
    {
        /// <summary>
        /// Raw XML for child elements that are not paragraph or text properties.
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
                return this.paragraphProperties;
            }
        }

        /// <summary>
        /// Default instances, used unchanged when the input has no matching element.
        /// </summary>
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public DefaultParagraphStyle()
        {
            this.family = StyleFamily.Paragraph;
        }

        /// <summary>
        /// this() sets the paragraph family before parsing.
        /// </summary>
        internal DefaultParagraphStyle(InternalXmlReader reader)
            :this()
        {
            Parse(reader);
        }

        /// <summary>
        /// If either property element is repeated, the later one replaces the block parsed before
        /// it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String tagName = "default-style";
            String tagNameSpace = Namespace.XlinkStyleNamespace;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.paragraphProperties = new ParagraphProperties(reader);
                }
                else
                {
                    // Stores any other start element verbatim, but never the default-style wrapper
                    // itself.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        if (!(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace))
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                }

                // Ends at the closing tag, or on the first pass when default-style is empty.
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
        /// Both blocks are deep-cloned and the raw strings are copied into a new list.
        /// </summary>
        public DefaultParagraphStyle Clone()
        {
            DefaultParagraphStyle cloned = new DefaultParagraphStyle();
            cloned.family = this.family;
            cloned.paragraphProperties = this.paragraphProperties.Clone();
            cloned.textProperties = this.textProperties.Clone();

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

            String localOuterXml = paragraphProperties.ToString();

            // A block is written if it is marked present or its serialized XML is not empty under
            // IsEmpty.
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
