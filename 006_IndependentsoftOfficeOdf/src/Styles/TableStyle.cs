using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents a table style that a table element can reference.
    /// </summary>
    public class TableStyle : BaseStyle
    {
        /// <summary>
        /// Raw markup of child elements this class does not model, kept so that ToString writes
        /// them back unchanged.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        /// <summary>
        /// Starts out non-null so the delegating properties, Clone and ToString work on a style
        /// that was never parsed.
        /// </summary>
        private TableProperties tableProperties = new TableProperties();

        /// <summary>
        /// Initializes a new instance of the TableStyle class.
        /// </summary>
        public TableStyle()
        {
            this.family = StyleFamily.Table;
        }

        /// <summary>
        /// Initializes a new instance of the TableStyle class that is based on the specified string.
        /// </summary>
        /// <param name="name">String specifying the table style name.</param>
        public TableStyle(string name)
        {
            this.Name = name;
            this.family = StyleFamily.Table;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the family is already Table before any markup
        /// is read.
        /// </summary>
        internal TableStyle(InternalXmlReader reader) : this()
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be positioned on the opening style element. All attributes are read
        /// there, before the loop moves the reader away from that element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string styleTag = "style";
            string styleNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            this.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            this.ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            this.Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string autoUpdateAttribute = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string outlineLevelAttribute = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // A missing or empty attribute keeps the base default rather than being parsed.
            if (autoUpdateAttribute != null && autoUpdateAttribute.Length > 0)
            {
                this.EnableAutoUpdate = Util.ParseBoolean(autoUpdateAttribute);
            }
            if (outlineLevelAttribute != null && outlineLevelAttribute.Length > 0)
            {
                this.OutlineNumberingLevel = Util.ParseInteger(outlineLevelAttribute);
            }
            
            // Each pass examines the current node and then advances one node. The loop ends only
            // at the closing style tag, or at once when the style element is self-closing.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // If several table-properties elements appear, the last one replaces the
                    // earlier ones.
                    this.tableProperties = new TableProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping styleMapping = new StyleMapping(reader);
                    this.styleMappings.Add(styleMapping);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // The first pass starts on the style element itself. It is skipped here so
                    // that the whole style is not captured as one of its own children.
                    if (!(reader.XmlReader.LocalName == styleTag && reader.XmlReader.NamespaceURI == styleNamespace))
                    {
                        this.verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // A self-closing style element has no end tag, so IsEmptyElement must also end the
                // loop. Without it, reading would run on into the following siblings.
                if (reader.XmlReader.LocalName == styleTag && reader.XmlReader.NamespaceURI == styleNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new TableStyle object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new TableStyle object that is a copy of this instance.</returns>
        public TableStyle Clone()
        {
            // Mappings and table properties are cloned one by one, so the copy shares no mutable
            // objects with this instance. The verbatim strings are immutable and can be shared.
            TableStyle copy = new TableStyle();

            copy.className = this.className;
            copy.dataStyle = this.dataStyle;
            copy.displayName = this.displayName;
            copy.enableAutoUpdate = this.enableAutoUpdate;
            copy.family = this.family;
            copy.listStyle = this.listStyle;
            copy.masterPageName = this.masterPageName;
            copy.name = this.name;
            copy.nextStyle = this.nextStyle;
            copy.outlineNumberingLevel = this.outlineNumberingLevel;
            copy.parentStyle = this.parentStyle;

            foreach (StyleMapping styleMapping in this.styleMappings)
            {
                copy.styleMappings.Add(styleMapping.Clone());
            }

            copy.tableProperties = this.tableProperties.Clone();

            foreach (string child in this.verbatimChildren)
            {
                copy.verbatimChildren.Add(child);
            }

            return copy;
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
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // Verbatim children are written first and the table properties after them. This order
            // differs from the order in which they were read.
            string tableStyles = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                tableStyles += verbatimChildren[i];
            }

            string tableProperties = this.tableProperties.ToString();
            
            // Properties are written if they were present in the source or now carry content. An
            // empty element read from a file therefore survives the round trip, while a default
            // one is left out.
            if (this.tableProperties.present || !TableProperties.IsEmpty(tableProperties))
            {
                tableStyles += tableProperties;
            }

            // The collected inner markup goes to the base overload, which writes the style element
            // around it.
            return ToString(tableStyles);
        }

        /// <summary>
        /// Gets or sets the alignment option for a table with regards to the page margins.
        /// </summary>
        public TableAlignment Alignment
        {
            // This and all following properties only forward to the inner table properties, so a
            // style made by Clone changes only its own copy.
            get
            {
                return this.tableProperties.Alignment;
            }
            set
            {
                this.tableProperties.Alignment = value;
            }
        }

        /// <summary>
        /// Gets or sets a size for the width of a table
        /// </summary>
        public Size Width
        {
            get
            {
                return this.tableProperties.Width;
            }
            set
            {
                this.tableProperties.Width = value;
            }
        }

        /// <summary>
        /// Gets or sets a size for the relative width of a table in percentage.
        /// </summary>
        public Size RelativeWidth
        {
            get
            {
                return this.tableProperties.RelativeWidth;
            }
            set
            {
                this.tableProperties.RelativeWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets background color of a table.
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                return this.tableProperties.BackgroundColor;
            }
            set
            {
                this.tableProperties.BackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a margins size of a table.
        /// </summary>
        public Size Margin
        {
            get
            {
                return this.tableProperties.Margin;
            }
            set
            {
                this.tableProperties.Margin = value;
            }
        }

        /// <summary>
        /// Gets or sets a left margin size of a table.
        /// </summary>
        public Size LeftMargin
        {
            get
            {
                return this.tableProperties.LeftMargin;
            }
            set
            {
                this.tableProperties.LeftMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets a right margin size of a table.
        /// </summary>
        public Size RightMargin
        {
            get
            {
                return this.tableProperties.RightMargin;
            }
            set
            {
                this.tableProperties.RightMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets a top margin size of a table.
        /// </summary>
        public Size TopMargin
        {
            get
            {
                return this.tableProperties.TopMargin;
            }
            set
            {
                this.tableProperties.TopMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets a bottom margin size of a table.
        /// </summary>
        public Size BottomMargin
        {
            get
            {
                return this.tableProperties.BottomMargin;
            }
            set
            {
                this.tableProperties.BottomMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets whether table is displayed or not.
        /// </summary>
        public bool Display
        {
            get
            {
                return this.tableProperties.Display;
            }
            set
            {
                this.tableProperties.Display = value;
            }
        }

        /// <summary>
        /// Gets or sets the writing direction of the table.
        /// </summary>
        public WritingMode WritingMode
        {
            get
            {
                return this.tableProperties.WritingMode;
            }
            set
            {
                this.tableProperties.WritingMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a border model of a table.
        /// </summary>
        public BorderModel BorderModel
        {
            get
            {
                return this.tableProperties.BorderModel;
            }
            set
            {
                this.tableProperties.BorderModel = value;
            }
        }

        /// <summary>
        /// Gets or sets whether table dividing in page breaks are allowed or not.
        /// </summary>
        public bool EnableBreakBetweenRows
        {
            get
            {
                return this.tableProperties.EnableBreakBetweenRows;
            }
            set
            {
                this.tableProperties.EnableBreakBetweenRows = value;
            }
        }

        /// <summary>
        /// Gets or sets whether empty rows may or not be removed by the consumer.
        /// </summary>
        public KeepTogether KeepTogether
        {
            get
            {
                return this.tableProperties.KeepTogether;
            }
            set
            {
                this.tableProperties.KeepTogether = value;
            }
        }

        /// <summary>
        /// Gets or sets a shadow value of a table.
        /// </summary>
        public string Shadow
        {
            get
            {
                return this.tableProperties.Shadow;
            }
            set
            {
                this.tableProperties.Shadow = value;
            }
        }

        /// <summary>
        /// gets or sets a page break that is set before the tableproperties element, if this attribute has a value other than auto.
        /// </summary>
        public Break BreakBefore
        {
            get
            {
                return this.tableProperties.BreakBefore;
            }
            set
            {
                this.tableProperties.BreakBefore = value;
            }
        }

        /// <summary>
        /// gets or sets a page break that is set after the tableproperties element, if this attribute has a value other than auto.
        /// </summary>
        public Break BreakAfter
        {
            get
            {
                return this.tableProperties.BreakAfter;
            }
            set
            {
                this.tableProperties.BreakAfter = value;
            }
        }

        /// <summary>
        /// Gets or sets the page number to restart numbering of pages and new page formatting.
        /// </summary>
        public string PageNumber
        {
            get
            {
                return this.tableProperties.PageNumber;
            }
            set
            {
                this.tableProperties.PageNumber = value;
            }
        }

        /// <summary>
        ///  Gets or sets the specification of an background image in this style context.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            get
            {
                return this.tableProperties.BackgroundImage;
            }
            set
            {
                this.tableProperties.BackgroundImage = value;
            }
        }
    }
}
