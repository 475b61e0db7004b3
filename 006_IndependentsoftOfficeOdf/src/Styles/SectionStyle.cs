using Independentsoft.Office.Odf.Enums;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents a section style. 
    /// </summary>
    public class SectionStyle : BaseStyle
    {
        /// <summary>
        /// Child elements other than section-properties and map are kept here as raw XML, so
        /// ToString can write them back out unchanged.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        /// <summary>
        /// This starts out non-null, so the pass-through properties, Clone and ToString all work
        /// even when no section-properties element was parsed.
        /// </summary>
        private SectionProperties sectionProperties = new SectionProperties();

        /// <summary>
        /// Initializes a new instance of the SectionStyle class.
        /// </summary>
        public SectionStyle()
        {
            // The family is fixed to Section. Every constructor sets it, so it is in place before
            // any parsing or serialization.
            family = StyleFamily.Section;
        }

        /// <summary>
        /// Initializes a new instance of the SectionStyle class with the specified name.
        /// </summary>
        /// <param name="name">specified name.</param>
        public SectionStyle(string name)
        {
            this.Name = name;
            family = StyleFamily.Section;
        }


        /// <summary>
        /// The reader must be positioned on the opening style:style element. On return it sits on
        /// that element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal SectionStyle(InternalXmlReader reader)
            : this()
        {
            Parse(reader);
        }

        /// <summary>
        /// All attributes are read while the reader is still on the start tag. Only after that does
        /// the loop move into the children.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string text = "style";
            string uri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string enable_auto_update = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string default_outline_level = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // A missing or empty attribute leaves the existing default in place. Only non-empty
            // text is handed to the parser.
            if (enable_auto_update != null && enable_auto_update.Length > 0)
            {
                EnableAutoUpdate = Util.ParseBoolean(enable_auto_update);
            }

            if (default_outline_level != null && default_outline_level.Length > 0)
            {
                OutlineNumberingLevel = Util.ParseInteger(default_outline_level);
            }

            // This walks every node until the matching style:style end tag. Recognized children
            // are parsed, and other elements are stored verbatim.
            while (true)
            {
                // Each section-properties element replaces the previous one, so if several appear,
                // only the last one is kept.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    sectionProperties = new SectionProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Maps are appended in document order, and ToString in the base class
                    // serializes them in that same order.
                    StyleMapping mapping = new StyleMapping(reader);
                    styleMappings.Add(mapping);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // The style:style start tag is itself a start element on the first pass.
                    // Excluding it keeps the whole style from being copied into its own verbatim
                    // children.
                    if (!(reader.XmlReader.LocalName == text && reader.XmlReader.NamespaceURI == uri))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // IsEmptyElement handles a self-closing style:style that has no end tag. Without
                // this check the loop would read on into the following siblings.
                if ((reader.XmlReader.LocalName == text && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public SectionStyle Clone()
        {
            // The copy is deep for the mappings and section properties. Strings and enum values
            // can be shared because they are immutable.
            SectionStyle clone = new SectionStyle();

            clone.className = className;
            clone.dataStyle = dataStyle;
            clone.displayName = displayName;
            clone.enableAutoUpdate = enableAutoUpdate;
            clone.family = family;
            clone.listStyle = listStyle;
            clone.masterPageName = masterPageName;
            clone.name = name;
            clone.nextStyle = nextStyle;
            clone.outlineNumberingLevel = outlineNumberingLevel;
            clone.parentStyle = parentStyle;

            foreach (StyleMapping mapping in styleMappings)
            {
                clone.styleMappings.Add(mapping.Clone());
            }

            // Section properties are cloned rather than shared, so editing the copy's margins or
            // columns leaves the original untouched.
            clone.sectionProperties = sectionProperties.Clone();

            foreach (string item in verbatimChildren)
            {
                clone.verbatimChildren.Add(item);
            }

            return clone;
        }

        internal override Style CloneStyle()
        {
            return this.Clone();
        }

        internal override BaseStyle CloneBaseStyle()
        {
            return this.Clone();
        }

        /// <summary>
        /// Converts this object to XML string.
        /// </summary>
        /// <returns>XML representation of this object.</returns>
        public override string ToString()
        {
            // Verbatim children are written before the section properties. This order determines
            // the child order in the output XML.
            string base_string = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                base_string += verbatimChildren[i];
            }

            string section_properties_string = sectionProperties.ToString();

            // A section-properties element that carries nothing is left out, so a style with no
            // settings produces no empty child element.
            if (!SectionProperties.IsEmpty(section_properties_string))
            {
                base_string += section_properties_string;
            }

            // The collected inner markup is passed to the base overload, which wraps it together
            // with the common style attributes.
            return ToString(base_string);
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public string BackgroundColor
        {
            // This and the following properties delegate to sectionProperties. They change the
            // same object that ToString serializes and Clone copies.
            get
            {
                return sectionProperties.BackgroundColor;
            }

            set
            {
                sectionProperties.BackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the left margin.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the right margin.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the column separator.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the column gap.
        /// </summary>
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

        /// <summary>
        /// Gets an IList that represents the columns.
        /// </summary>
        public IList<SectionColumn> Columns
        {
            get
            {
                // This returns the live list, so adding or removing columns changes this style
                // directly.
                return sectionProperties.Columns;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating that the section has one or more columns.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether the section is protected.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether the columns are balanced.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the writing mode.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the background image.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether the new text is editable.
        /// </summary>
        public string Editable
        {
            get
            {
                return sectionProperties.Editable;
            }

            set
            {
                sectionProperties.Editable = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of columns.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return sectionProperties.ColumnCount;
            }

            set
            {
                sectionProperties.ColumnCount = value;
            }
        }
    }
}
