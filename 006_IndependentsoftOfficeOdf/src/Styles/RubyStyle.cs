/*
 * Represents a ruby style built on the same pattern as the other style families. Parse fills the
 * base attributes from style:style, sends style:ruby-properties to RubyProperties and style:map to
 * StyleMapping, and keeps any other child as XML text. Position and Alignment forward to the
 * single RubyProperties instance. ToString writes the kept children, then the ruby properties when
 * they were read or have a value, and passes the text to the base ToString overload.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class RubyStyle : BaseStyle
    {
        /// <summary>
        /// Unmodelled child elements as XML text, written back by ToString in the order read.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        /// <summary>
        /// Never null: it starts empty and is replaced only when Parse meets style:ruby-properties.
        /// </summary>
        private RubyProperties rubyProperties = new RubyProperties();

        public RubyStyle()
        {
            family = StyleFamily.Ruby;
        }

        public RubyStyle(string name)
        {
            this.Name = name;
            family = StyleFamily.Ruby;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so family is Ruby before Parse reads
        /// attributes from the style:style element under the reader.
        /// </summary>
        internal RubyStyle(InternalXmlReader reader)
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

            // Kept as strings so that missing or empty values are never passed to the boolean and
            // integer parsers.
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

            // The first pass sits on style:style itself, which matches elementName and is not
            // recorded. A self-closing element breaks out straight away; otherwise the reader
            // advances until the closing tag.
            while (true)
            {
                // RubyProperties reads from the same reader, and its constructor marks the
                // instance present.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ruby-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    rubyProperties = new RubyProperties(reader);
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

                // Placed after the branches so a self-closing style:style still has its attributes
                // and children handled first.
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RubyStyle Clone()
        {
            // Deep copy: the ruby properties and each style mapping are cloned, base fields are
            // assigned directly, and verbatim strings are shared since they cannot change.
            RubyStyle copy = new RubyStyle();
            copy.rubyProperties = this.rubyProperties.Clone();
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
        /// Base-typed callers get a RubyStyle copy through the same Clone.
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

            string rubyPropertiesValue = this.rubyProperties.ToString();

            // Written when it came from a document or when Position or Alignment has been set. A
            // new RubyStyle with neither set writes no ruby-properties element.
            if (rubyProperties.present == true || !RubyProperties.IsEmpty(rubyPropertiesValue))
            {
                childrenValue += rubyPropertiesValue;
            }

            return ToString(childrenValue);
        }

        public RubyPosition Position
        {
            // Forwards to rubyProperties, so setting a value here makes ToString include the
            // properties element.
            get { return rubyProperties.Position; }
            set { rubyProperties.Position = value; }
        }

        public RubyAlignment Alignment
        {
            get { return rubyProperties.Alignment; }
            set { rubyProperties.Alignment = value; }
        }
    }
}
