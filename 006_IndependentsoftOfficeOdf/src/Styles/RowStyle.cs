/*
 * Represents a table-row style. Parse reads the common style:style attributes, then walks the
 * children: style:table-row-properties goes to RowProperties, style:map goes to StyleMapping, and
 * any other child is kept as a raw XML string. The row-level properties on this class all forward
 * to that one RowProperties instance, so setting Height or BackgroundColor on a new style changes
 * what ToString writes. ToString puts the kept children first and the row properties after them,
 * then hands the text to the base ToString overload. Clone and the two internal overrides return a
 * deep copy through the derived or the base type.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class RowStyle : BaseStyle
    {
        /// <summary>
        /// Holds child elements this class does not model, as XML text in document order. ToString
        /// writes them back ahead of the row properties.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        /// <summary>
        /// Starts as an empty RowProperties so the forwarding properties never meet null. Parse
        /// replaces it when a style:table-row-properties child is found.
        /// </summary>
        private RowProperties rowProperties = new RowProperties();

        public RowStyle()
        {
            family = StyleFamily.Row;
        }

        public RowStyle(string name)
        {
            this.Name = name;
            family = StyleFamily.Row;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the family is Row before any attribute is
        /// read. The reader must be on the style:style start element.
        /// </summary>
        internal RowStyle(InternalXmlReader reader)
            : this()
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "style";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // Both are read as strings first so that an absent or empty attribute leaves the
            // default in place instead of reaching the parsers.
            string enableAutoUpdate = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string defaultOutlineLevel = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            if (enableAutoUpdate != null && enableAutoUpdate.Length > 0)
            {
                EnableAutoUpdate = Util.ParseBoolean(enableAutoUpdate);
            }

            if (defaultOutlineLevel != null && defaultOutlineLevel.Length > 0)
            {
                OutlineNumberingLevel = Util.ParseInteger(defaultOutlineLevel);
            }

            // The loop starts on style:style itself. On that first pass no branch records
            // anything, because the name matches elementName, and a self-closing element ends the
            // loop at once. Otherwise each Read moves forward until the matching end tag.
            while (true)
            {
                // The sub-parser consumes from the shared reader. A second occurrence replaces the
                // first.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-row-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    rowProperties = new RowProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != elementNamespace)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Tested after the branches so that a self-closing style:style still has its
                // attributes read before the loop stops.
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RowStyle Clone()
        {
            // Copies the base fields directly. Row properties and each mapping are cloned, so
            // edits to the copy stay out of this style. Verbatim strings are shared because
            // strings are immutable.
            RowStyle copy = new RowStyle();
            copy.rowProperties = this.rowProperties.Clone();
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

            foreach (StyleMapping mapping in styleMappings)
            {
                copy.styleMappings.Add(mapping.Clone());
            }

            foreach (string item in this.verbatimChildren)
            {
                copy.verbatimChildren.Add(item);
            }

            return copy;
        }

        /// <summary>
        /// Lets code holding the style as Style or BaseStyle get a RowStyle copy through the same
        /// Clone.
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
            string childrenValue = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                childrenValue += verbatimChildren[i];
            }

            string rowPropertiesValue = this.rowProperties.ToString();

            // Row properties read from a document are always written, even with no attributes.
            // Properties created in code are written only once something is set. Example: new
            // RowStyle() with nothing set yields only the verbatim children, and setting Height
            // adds the properties element.
            if (rowProperties.present == true || !RowProperties.IsEmpty(rowPropertiesValue))
            {
                childrenValue += rowPropertiesValue;
            }

            return ToString(childrenValue);
        }

        //TableRowProperties

        public Size Height 
        { 
            // Each row property below reads and writes straight through to rowProperties and keeps
            // no copy on the style.
            get { return rowProperties.Height; }
            set { rowProperties.Height = value; }
        }

        public Size MinHeight 
        {
            get { return rowProperties.MinHeight; }
            set { rowProperties.MinHeight = value; }
        }

        public bool UseOptimalHeight 
        {
            get { return rowProperties.UseOptimalHeight; }
            set { rowProperties.UseOptimalHeight = value; }
        }

        public bool UseOptimalHeightSpecified 
        {
            get { return rowProperties.UseOptimalHeightSpecified; }
            set { rowProperties.UseOptimalHeightSpecified = value; }
        }

        public string BackgroundColor 
        { 
            get { return rowProperties.BackgroundColor; }
            set { rowProperties.BackgroundColor = value; }
        }

        public Break BreakBefore 
        { 
            get { return rowProperties.BreakBefore; }
            set { rowProperties.BreakBefore = value; }
        }

        public Break BreakAfter 
        {
            get { return rowProperties.BreakAfter; }
            set { rowProperties.BreakAfter = value; }
        }

        public KeepTogether KeepTogether 
        { 
            get { return rowProperties.KeepTogether; }
            set { rowProperties.KeepTogether = value; }
        }

        public BackgroundImage BackgroundImage 
        {
            get { return rowProperties.BackgroundImage; }
            set { rowProperties.BackgroundImage = value; }
        }
    } 
}
