/*
 * Defines a row-family style that combines the common style settings inherited from BaseStyle with
 * one RowProperties object. Parsing reads the style element's attributes into the base properties.
 * It then walks the children, replacing the row properties when it finds a table-row-properties
 * element and adding a StyleMapping for each map element, until the style end tag is reached. The
 * row-specific properties of this class read and write straight through to that RowProperties
 * instance. Clone and ToString carry it along with the base settings.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class RowStyle : BaseStyle
    {
        /// <summary>
        /// Starts as an empty RowProperties and is only ever replaced by a parsed or cloned
        /// instance, so the forwarding properties and ToString can use it without a null check.
        /// </summary>
        private RowProperties rowProperties = new RowProperties();

        public RowStyle()
        {
            family = StyleFamily.Row;
        }

        public RowStyle(string name)
        {
            Name = name;
            family = StyleFamily.Row;
        }

        /// <summary>
        /// Chaining to the parameterless constructor sets the family to Row before Parse fills in
        /// the name and the other attributes.
        /// </summary>
        internal RowStyle(XmlReaderWrapper reader)
            : this()
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            Name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DisplayName = reader.Reader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ParentStyle = reader.Reader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            NextStyle = reader.Reader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ListStyle = reader.Reader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            MasterPageName = reader.Reader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DataStyle = reader.Reader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            Class = reader.Reader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string autoUpdate = reader.Reader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string listLevel = reader.Reader.GetAttribute("list-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // A missing or empty auto-update or list-level attribute leaves EnableAutoUpdate or
            // OutlineNumberingLevel unchanged.
            if (autoUpdate != null && autoUpdate.Length > 0)
            {
                EnableAutoUpdate = Encoder.ParseBoolean(autoUpdate);
            }

            if (listLevel != null && listLevel.Length > 0)
            {
                OutlineNumberingLevel = Encoder.ParseInteger(listLevel);
            }

            while (true)
            {
                // A nested table-row-properties element is handed to RowProperties, which returns
                // on that element's own end tag, and this loop carries on from there.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "table-row-properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    rowProperties = new RowProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "map" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Map elements add up rather than replace one another, so several mappings are
                    // kept in document order.
                    StyleMapping mapping = new StyleMapping(reader);
                    mappings.Add(mapping);
                }

                // Only the style end tag, or a self-closed style element, ends the loop; end tags
                // of child elements have other local names and are read past.
                if (reader.Reader.LocalName == "style" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Base settings are copied through their properties, while the row properties and each
        /// mapping are cloned, so the copy shares no changeable parts with this style.
        /// </summary>
        public RowStyle Clone()
        {
            RowStyle rowStyle = new RowStyle();

            rowStyle.rowProperties = rowProperties.Clone();
            rowStyle.Name = Name;
            rowStyle.DisplayName = DisplayName;
            rowStyle.ParentStyle = ParentStyle;
            rowStyle.NextStyle = NextStyle;
            rowStyle.ListStyle = ListStyle;
            rowStyle.MasterPageName = MasterPageName;
            rowStyle.DataStyle = DataStyle;
            rowStyle.Class = Class;
            rowStyle.EnableAutoUpdate = EnableAutoUpdate;
            rowStyle.OutlineNumberingLevel = OutlineNumberingLevel;
            rowStyle.family = family;

            foreach (StyleMapping mapping in mappings)
            {
                rowStyle.mappings.Add(mapping.Clone());
            }

            return rowStyle;
        }

        /// <summary>
        /// Both overrides let a caller holding the style as a base type get a full RowStyle copy.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        internal override BaseStyle CloneBaseStyle()
        {
            return Clone();
        }

        public override string ToString()
        {
            string value = "";

            // The row properties are serialized first; the result goes into the content passed to
            // the inherited ToStringRow unless it equals the bare tag name that IsRowProperties
            // tests for.
            string rowPropertiesTemp = rowProperties.ToString();

            if (!RowProperties.IsRowProperties(rowPropertiesTemp))
            {
                value += rowPropertiesTemp;
            }

            return ToStringRow(value);
        }

        public Size Height
        {
            get
            {
                return rowProperties.Height;
            }
            set
            {
                rowProperties.Height = value;
            }
        }

        public Size MinHeight
        {
            get
            {
                return rowProperties.MinHeight;
            }
            set
            {
                rowProperties.MinHeight = value;
            }
        }

        /// <summary>
        /// Assigning through here, even false, marks the value as set on the underlying
        /// RowProperties, so it is then written out.
        /// </summary>
        public bool UseOptimalHeight
        {
            get
            {
                return rowProperties.UseOptimalHeight;
            }
            set
            {
                rowProperties.UseOptimalHeight = value;
            }
        }

        public string BackgroundColor
        {
            get
            {
                return rowProperties.BackgroundColor;
            }
            set
            {
                rowProperties.BackgroundColor = value;
            }
        }

        public Break BreakBefore
        {
            get
            {
                return rowProperties.BreakBefore;
            }
            set
            {
                rowProperties.BreakBefore = value;
            }
        }

        public Break BreakAfter
        {
            get
            {
                return rowProperties.BreakAfter;
            }
            set
            {
                rowProperties.BreakAfter = value;
            }
        }

        public KeepTogether KeepTogether
        {
            get
            {
                return rowProperties.KeepTogether;
            }
            set
            {
                rowProperties.KeepTogether = value;
            }
        }
    }
}
