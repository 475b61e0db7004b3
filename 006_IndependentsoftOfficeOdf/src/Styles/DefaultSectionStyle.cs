/*
 * Models a section-family default style. Parsing sends a section-properties child to a
 * SectionProperties object and keeps every other child element as a raw XML string. ToString
 * writes the captured strings first and then the properties XML, wrapped by the inherited
 * DefaultStyle.ToString(string). All public properties forward to the one sectionProperties
 * instance, so reading, setting and serializing share that object. Clone copies the family, clones
 * the properties and copies the string list.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultSectionStyle : DefaultStyle
    {
        /// <summary>
        /// Child elements other than section-properties, each kept as the XML string returned by
        /// Util.ReadCurrentElementXml, in document order, and written back unchanged by ToString.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        /// <summary>
        /// Starts as an empty SectionProperties so the forwarding properties work on a new style;
        /// Parse replaces it if a section-properties element is found.
        /// </summary>
        private SectionProperties sectionProperties = new SectionProperties();


        public DefaultSectionStyle()
        {
            // Parse does not read the element's attributes, and the internal constructor chains
            // here, so parsed styles also get the Section family.
            family = StyleFamily.Section;
        }

        internal DefaultSectionStyle(InternalXmlReader reader) : this()
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the style:default-style start tag. Each pass handles the current
        /// node, stops when that node is the wrapper's end tag or the wrapper is self-closing, and
        /// otherwise reads one node. For &lt;style:default-style/&gt; the first pass skips the
        /// wrapper because of its name and namespace, sees IsEmptyElement and breaks without a
        /// Read, which leaves the default properties.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "default-style";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // If several section-properties elements occur, each replaces the previous
                    // one, so the last one parsed wins.
                    sectionProperties = new SectionProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    // Skips the wrapper's own start tag so it is not stored as a child of itself.
                    if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != ns)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public DefaultSectionStyle Clone()
        {
            DefaultSectionStyle defaultSectionStyle = new DefaultSectionStyle();

            defaultSectionStyle.family = this.family;

            // Calls Clone on the properties instead of copying the reference, so the copy's
            // forwarding setters work through its own sectionProperties field.
            defaultSectionStyle.sectionProperties = this.sectionProperties.Clone();

            foreach (string str in verbatimChildren)
            {
                defaultSectionStyle.verbatimChildren.Add(str);
            }

            return defaultSectionStyle;
        }

        public override string ToString()
        {
            string innerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                innerXml += verbatimChildren[i];
            }

            string sectionPropertiesString = sectionProperties.ToString();
            // The properties XML is added after all captured children, whatever its position in
            // the source, and only when IsEmpty rejects the string.
            if (!SectionProperties.IsEmpty(sectionPropertiesString))
            {
                innerXml += sectionPropertiesString;
            }

            return ToString(innerXml);
        }

        public string BackgroundColor
        {
            get
            {
                return sectionProperties.BackgroundColor;
            }
            set
            {
                sectionProperties.BackgroundColor = value;
            }
        }

        public Size LeftMargin
        {
            get
            {
                return sectionProperties.LeftMargin;
            }
            set
            {
                sectionProperties.LeftMargin = value;
            }
        }

        public Size RightMargin
        {
            get
            {
                return sectionProperties.RightMargin;
            }
            set
            {
                sectionProperties.RightMargin = value;
            }
        }

        public ColumnSeparator Separator
        {
            get
            {
                return sectionProperties.Separator;
            }
            set
            {
                sectionProperties.Separator = value;
            }
        }

        public Size ColumnGap
        {
            get
            {
                return sectionProperties.ColumnGap;
            }
            set
            {
                sectionProperties.ColumnGap = value;
            }
        }

        public IList<SectionColumn> Columns
        {
            get
            {
                return sectionProperties.Columns;
            }
        }

        public bool ColumnsSpecified
        {
            get
            {
                return sectionProperties.ColumnsSpecified;
            }
            set
            {
                sectionProperties.ColumnsSpecified = value;
            }
        }

        public bool Protect
        {
            get
            {
                return sectionProperties.Protect;
            }
            set
            {
                sectionProperties.Protect = value;
            }
        }

        public bool DontBalanceTextColumns
        {
            get
            {
                return sectionProperties.DontBalanceTextColumns;
            }
            set
            {
                sectionProperties.DontBalanceTextColumns = value;
            }
        }

        public WritingMode WritingMode
        {
            get
            {
                return sectionProperties.WritingMode;
            }
            set
            {
                sectionProperties.WritingMode = value;
            }
        }

        public BackgroundImage BackgroundImage
        {
            get
            {
                return sectionProperties.BackgroundImage;
            }
            set
            {
                sectionProperties.BackgroundImage = value;
            }
        }
    }
}
