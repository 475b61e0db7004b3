/*
 * A table-column style: the common BaseStyle attributes plus one ColumnProperties group. The
 * pass-through properties read and write that group directly. The internal constructor reads the
 * style's attributes from an OdfReader, then scans the children for the column-properties and
 * style-map elements until the style ends. Clone makes a deep copy, and both version conversions
 * return such a copy. ToString passes the group's markup, or an empty string, to the inherited
 * ToString(string) overload.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ColumnStyle : BaseStyle
    {
        /// <summary>
        /// This starts as an empty instance and Parse only replaces it, so the pass-through
        /// properties always have an object to use.
        /// </summary>
        private ColumnProperties properties = new ColumnProperties();

        public ColumnStyle()
        {
            family = StyleFamily.Column;
        }

        public ColumnStyle(string name)
        {
            Name = name;
            family = StyleFamily.Column;
        }

        /// <summary>
        /// Chaining to this() sets the Column family before Parse reads the element's attributes.
        /// </summary>
        internal ColumnStyle(OdfReader reader)
            : this()
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            Name = reader.Reader.GetAttribute(StyleTagStyle.ATT_Name, StyleTagStyle.NamespaceURI);
            DisplayName = reader.Reader.GetAttribute(StyleTagStyle.ATT_DisplayName, StyleTagStyle.NamespaceURI);
            ParentStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_ParentStyleName, StyleTagStyle.NamespaceURI);
            NextStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_NextStyleName, StyleTagStyle.NamespaceURI);
            ListStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_ListStyleName, StyleTagStyle.NamespaceURI);
            MasterPageName = reader.Reader.GetAttribute(StyleTagStyle.ATT_MasterPageName, StyleTagStyle.NamespaceURI);
            DataStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_DataStyleName, StyleTagStyle.NamespaceURI);
            Class = reader.Reader.GetAttribute(StyleTagStyle.ATT_Class, StyleTagStyle.NamespaceURI);

            string enableAutoUpdateString = reader.Reader.GetAttribute(StyleTagStyle.ATT_AutoUpdate, StyleTagStyle.NamespaceURI);
            string outlineNumberingLevelString = reader.Reader.GetAttribute(StyleTagStyle.ATT_DefaultOutlineLevel, StyleTagStyle.NamespaceURI);

            // A missing or empty auto-update or outline-level attribute leaves the base class
            // value unchanged.
            if (enableAutoUpdateString != null && enableAutoUpdateString.Length > 0)
            {
                EnableAutoUpdate = Util.ParseBoolean(enableAutoUpdateString);
            }

            if (outlineNumberingLevelString != null && outlineNumberingLevelString.Length > 0)
            {
                OutlineNumberingLevel = Util.ParseInt(outlineNumberingLevelString);
            }

            // The first pass sees the style element itself. When it is self-closing, the end test
            // matches at once and no children are read.
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StyleTagColumnProperties.LocalName && reader.Reader.NamespaceURI == StyleTagColumnProperties.NamespaceURI)
                {
                    // If the element contains more than one column-properties child, the last one
                    // read replaces the earlier ones.
                    properties = new ColumnProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StyleTagStyleMap.LocalName && reader.Reader.NamespaceURI == StyleTagStyleMap.NamespaceURI)
                {
                    // Style maps build up in document order; nothing removes duplicates.
                    StyleMapping mapping = new StyleMapping(reader);
                    styleMappings.Add(mapping);
                }

                // Only the style element's own end stops the scan. The end tag of a nested element
                // does not match and leads to another Read.
                if (reader.Reader.LocalName == StyleTagStyle.LocalName && reader.Reader.NamespaceURI == StyleTagStyle.NamespaceURI && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// The ColumnProperties group and each mapping are cloned, so changes through the copy's
        /// pass-through properties do not reach this style.
        /// </summary>
        public ColumnStyle Clone()
        {
            ColumnStyle copy = new ColumnStyle();
            copy.properties = properties.Clone();
            copy.name = name;
            copy.displayName = displayName;
            copy.family = family;
            copy.parent = parent;
            copy.next = next;
            copy.outlineLevel = outlineLevel;
            copy.masterPageName = masterPageName;
            copy.list = list;
            copy.enableAutoUpdate = enableAutoUpdate;
            copy.dataStyleName = dataStyleName;
            copy.className = className;

            foreach (StyleMapping aMapping in styleMappings)
            {
                copy.styleMappings.Add(aMapping.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Both version conversions return a plain clone with nothing changed.
        /// </summary>
        internal override Style ToStyleV12()
        {
            return Clone();
        }

        internal override BaseStyle ToStyleV10()
        {
            return Clone();
        }

        /// <summary>
        /// The group's markup is assigned rather than appended because it is the only group. When
        /// it matches the null string, an empty string is passed on.
        /// </summary>
        public override String ToString()
        {
            string str = "";

            string propertiesString = properties.ToString();
            if (!ColumnProperties.IsNullString(propertiesString))
            {
                str = propertiesString;
            }

            return ToString(str);
        }

        /// <summary>
        /// The pass-through accessors change the same ColumnProperties that ToString serializes, so
        /// an assignment here shows up in the output.
        /// </summary>
        public Size Width
        {
            get { return properties.Width; }

            set { properties.Width = value; }
        }

        /// <summary>
        /// Assigning -1 marks the relative width as unset, and its attribute is then left out.
        /// </summary>
        public int RelativeWidth
        {
            get { return properties.RelativeWidth; }

            set { properties.RelativeWidth = value; }
        }

        /// <summary>
        /// The setter goes through ColumnProperties.UseOptimalWidth, which marks the flag as
        /// specified, so even false is then written.
        /// </summary>
        public bool UseOptimalWidth
        {
            get { return properties.UseOptimalWidth; }

            set { properties.UseOptimalWidth = value; }
        }

        /// <summary>
        /// Break.None leaves the break out of the output; any other value is written in the
        /// FoTag-namespaced form that Parse reads.
        /// </summary>
        public Break BreakBefore
        {
            get { return properties.BreakBefore; }

            set { properties.BreakBefore = value; }
        }

        public Break BreakAfter
        {
            get { return properties.BreakAfter; }

            set { properties.BreakAfter = value; }
        }
    }
}
