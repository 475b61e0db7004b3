/*
 * Reads and writes the OpenDocument style:style element for the graphic family. It keeps the text,
 * paragraph and graphic property blocks and the map children as objects, and stores any other
 * child element as raw XML. Parse takes its attributes from the reader's current node and then
 * walks the children until the style element ends. Clone makes a deep copy of the property blocks
 * and mappings. ToString puts the raw children first, then the graphic, paragraph and text blocks,
 * and passes the result to the inherited ToString(String).
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// A graphic style contains the formatting properties for graphic styles. 
	/// </summary>
    public class GraphicStyle : BaseStyle
    {
        /// <summary>
        /// Holds the raw XML of unrecognised child elements in the order they were read. ToString
        /// writes them ahead of the three property blocks, so the original position of these
        /// children among the blocks is not kept.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();
        /// <summary>
        /// The three property fields start as empty instances, so Clone and ToString can call them
        /// without null checks. Parse replaces an instance only when a matching child appears; if a
        /// child appears twice, the later one overwrites the earlier.
        /// </summary>
        private GraphicProperties graphicProperties = new GraphicProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public GraphicStyle()
        {
            // Family is fixed to Graphic in every constructor; the reader constructor gets it
            // through this().
            this.family = StyleFamily.Graphic;
        }

        public GraphicStyle(String name)
        {
            this.Name = name;
            this.family = StyleFamily.Graphic;
        }

        /// <summary>
        /// Chains to the parameterless constructor so that family is set before Parse runs.
        /// </summary>
        internal GraphicStyle(InternalXmlReader reader):this()
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The end of this element stops the child loop. The reader must be on the style:style
            // start element, because the attributes below are read from the current node.
            string endTag = "style";
            string endNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";


            this.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // These two attributes are applied only when present and non-empty. Otherwise
            // EnableAutoUpdate and OutlineNumberingLevel keep the values they already had.
            string attValue = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string attValue2 = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");


            if (attValue != null && attValue.Length > 0)
            {
                this.EnableAutoUpdate = Util.ParseBoolean(attValue);
            }

            if (attValue2 != null && attValue2.Length > 0)
            {
                this.OutlineNumberingLevel = Util.ParseInteger(attValue2);
            }


            // Each pass looks at the current node and passes the same reader to the constructor of
            // a recognised child, so scanning resumes wherever that constructor leaves it. The
            // pass then checks for the end of the style element and advances one node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphic-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    graphicProperties = new GraphicProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Every map child adds a mapping, so several mappings are kept in order.
                    StyleMapping mapping = new StyleMapping(reader);
                    styleMappings.Add(mapping);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // On the first pass the reader still sits on the style start element itself.
                    // This test keeps that element out of the verbatim list.
                    if (!(reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == endNamespaceURI))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Stops at </style:style>. For a self-closing <style:style/> it stops on the first
                // pass, so nothing past the element is read.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == endNamespaceURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();

            }

        }

        /// <summary>
        /// Makes a copy of the current object.
        /// </summary>
        /// <returns>
        /// A copy of the current object.
        /// </returns>
        public new GraphicStyle Clone()
        {
            // The property blocks and mappings are cloned, so editing the copy does not touch the
            // original. The verbatim strings are shared, which is harmless because strings are
            // immutable.
            GraphicStyle clone = new GraphicStyle();

            clone.graphicProperties = this.graphicProperties.Clone();
            clone.className = this.className;
            clone.dataStyle = this.dataStyle;
            clone.displayName = this.displayName;
            clone.enableAutoUpdate = this.enableAutoUpdate;
            clone.family = this.family;
            clone.listStyle = this.listStyle;
            clone.masterPageName = this.masterPageName;
            clone.name = this.name;
            clone.nextStyle = this.nextStyle;
            clone.outlineNumberingLevel = this.outlineNumberingLevel;
            clone.paragraphProperties = this.paragraphProperties.Clone();
            clone.parentStyle = this.parentStyle;

            foreach (StyleMapping styleMapping in this.styleMappings)
            {
                clone.styleMappings.Add(styleMapping.Clone());
            }

            clone.textProperties = this.textProperties.Clone();

            foreach (String element in this.verbatimChildren)
            {
                clone.verbatimChildren.Add(element);
            }

            return clone;
        }

        /// <summary>
        /// Both overrides return the typed Clone, so a caller holding a base-type reference still
        /// gets a full GraphicStyle copy.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        internal override BaseStyle CloneBaseStyle()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the value of the current object to its equivalent string representation.
        /// </summary>
        /// <returns>
        /// A string representation of the current object.
        /// </returns>
        public override String ToString()
        {
            String xml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                xml += verbatimChildren[i];
            }

            string graphicPropertiesXml = graphicProperties.ToString();

            // A block is written when its present flag is set or when IsEmpty finds content in its
            // serialized text. Otherwise it is left out entirely.
            if (this.graphicProperties.present || !GraphicProperties.IsEmpty(graphicPropertiesXml))
            {
                xml += graphicPropertiesXml;
            }


            string paragraphPropertiesXml = paragraphProperties.ToString();

            if (this.paragraphProperties.present || !ParagraphProperties.IsEmpty(paragraphPropertiesXml))
            {
                xml += paragraphPropertiesXml;
            }

            string textPropertiesXml = textProperties.ToString();

            if (this.textProperties.present || !TextProperties.IsEmpty(textPropertiesXml))
            {
                xml += textPropertiesXml;
            }

            return ToString(xml);
        }

        /// <summary>
        /// Text properties specific for this style.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        /// <summary>
        /// Paragraph properties specific for this style.
        /// </summary>
        public ParagraphProperties ParagraphProperties
        {
            get { return paragraphProperties; }
        }

        /// <summary>
        /// Graphic properties that an instance of a graphic style may have.
        /// </summary>
        public GraphicProperties GraphicProperties
        {
            get { return graphicProperties; }
        }
    }
}
