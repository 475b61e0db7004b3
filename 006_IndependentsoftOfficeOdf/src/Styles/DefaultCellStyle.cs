/*
 * Models the default style for the cell family. It keeps typed cell, paragraph and text property
 * blocks and stores every other child element as raw XML. Parse sends the known property elements
 * to their own parsers and captures the rest verbatim. ToString writes the raw children first and
 * then the typed blocks, and passes the result to the base ToString(string) overload.
 */
using System;
using System.Xml;
using System.Collections.Generic;


namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultCellStyle : DefaultStyle
    {
        /// <summary>
        /// Raw XML of child elements without a typed model, kept so they can be written back
        /// unchanged.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();

        public TextProperties TextProperties
        {
            get
            {
                return this.textProperties;
            }
        }

        public ParagraphProperties ParagraphProperties
        {
            get
            {
                return this.paragraphProperties;
            }
        }

        public CellProperties CellProperties
        {
            get
            {
                return this.cellProperties;
            }
        }

        /// <summary>
        /// Start as default instances, so the getters never return null even when Parse finds no
        /// matching element.
        /// </summary>
        private CellProperties cellProperties = new CellProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();
   

        public DefaultCellStyle()
        {
            this.family = StyleFamily.Cell;
        }

        /// <summary>
        /// Chains to this() so the cell family is set before parsing begins.
        /// </summary>
        internal DefaultCellStyle(InternalXmlReader reader)
            :this()
        {
            Parse(reader);
        }

        /// <summary>
        /// If a property element appears twice, the later occurrence replaces the earlier parsed
        /// block.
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
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-cell-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.cellProperties = new CellProperties(reader);
                }
                else
                {
                    // Leaves out the default-style element itself, so the wrapper is never stored
                    // as a child of itself.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        if (!(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace))
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                }

                // An empty default-style element ends the loop on its first pass, because the
                // reader is still on it and IsEmptyElement is true.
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
        /// Property blocks are deep-cloned; the raw child strings are added to a new list, so the
        /// two lists can change independently.
        /// </summary>
        public DefaultCellStyle Clone()
        {
            DefaultCellStyle cloned = new DefaultCellStyle();
            cloned.cellProperties = this.cellProperties.Clone();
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
        /// The output order is fixed (raw children, then cell, paragraph and text blocks), whatever
        /// order the input had.
        /// </summary>
        public override string ToString()
        {
            String outerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                outerXml += verbatimChildren[i];
            }

            String localOuterXml = cellProperties.ToString();

            // A block is written if it was marked present or if its serialized form is not empty
            // under IsEmpty.
            if (cellProperties.present || !CellProperties.IsEmpty(localOuterXml))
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
