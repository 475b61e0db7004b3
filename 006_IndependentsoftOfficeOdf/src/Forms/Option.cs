/*
 * Models one entry of a list box, holding a label, a value and two selection flags. The reader
 * constructor reads these attributes and skips to the option's end. ToString writes them back as a
 * self-closing element, and Clone copies all four. The option has no children, and its parent is
 * stored when ListBox.GetContentElements enumerates it.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    public class Option : IContentElement
    {
        private bool isCurrentSelected;
        private bool isSelected;
        private string label;
        /// <summary>
        /// Holds the form:value text. Null means the attribute was absent, and it keeps that
        /// attribute out of the output.
        /// </summary>
        private string val;
        private IContentElement parent;

        public Option()
        {
        }

        internal Option(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "option";
            string elementNamespace = Namespace.FORM;

            label = reader.XmlReader.GetAttribute("label", Namespace.FORM);
            val = reader.XmlReader.GetAttribute("value", Namespace.FORM);

            string xmlIsCurrentSelected = reader.XmlReader.GetAttribute("current-selected", Namespace.FORM);
            string xmlIsSelected = reader.XmlReader.GetAttribute("selected", Namespace.FORM);

            // Both flags stay false unless their attribute is present and non-empty.
            if (xmlIsCurrentSelected != null && xmlIsCurrentSelected.Length > 0)
            {
                isCurrentSelected = Util.ParseBoolean(xmlIsCurrentSelected);
            }

            if (xmlIsSelected != null && xmlIsSelected.Length > 0)
            {
                isSelected = Util.ParseBoolean(xmlIsSelected);
            }

            // Skips to this option's end tag, or stops at once for an empty option element. This
            // leaves the reader where the list box's child loop expects it.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// All four fields are strings or booleans, so copying them gives a fully separate option;
        /// the parent link is not copied.
        /// </summary>
        public Option Clone()
        {
            Option option = new Option();
            option.isCurrentSelected = isCurrentSelected;
            option.isSelected = isSelected;
            option.label = label;
            option.val = val;

            return option;
        }

        public override string ToString()
        {
            string attributes = "";

            // Selection flags are written only when true, so false and absent read back the same.
            if (isCurrentSelected)
            {
                attributes+=" form:current-selected=\"true\"";
            }

            if (isSelected)
            {
                attributes+=" form:selected=\"true\"";
            }

            // Label and value are escaped and written only when not null.
            if (label != null)
            {
                attributes += " form:label=\"" + Util.EncodeEscapeCharacters(label) + "\"";
            }

            if (val != null)
            {
                attributes += " form:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            return "<form:option" + attributes + "/>";
        }

        public bool IsCurrentSelected
        {
            get { return isCurrentSelected; }
            set { isCurrentSelected = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
