/*
 * Represents a form item that carries only an optional label. Parse reads the label attribute and
 * skips to the element's end, ToString writes it back as a self-closing element, and Clone copies
 * the label. The parent link is only stored here, through the explicit interface method.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
	public class Item : IContentElement
	{
		private string label;
        private IContentElement parent;

        public Item()
		{
        }

        internal Item(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the item start tag. The loop advances until the matching end tag,
        /// or stops at once when the element is empty, so the caller resumes at this element's end.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "item";
            string elementNamespace = Namespace.FORM;

            label = reader.XmlReader.GetAttribute("label", Namespace.FORM);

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

        public Item Clone()
        {
            Item item = new Item();
            item.label = label;
            return item;
        }

        public override string ToString()
        {
            string attributes = "";

            // The label is escaped and written only when not null; a null label gives a bare
            // form:item element.
            if (label != null)
            {
                attributes += " form:label=\"" + Util.EncodeEscapeCharacters(label) + "\"";
            }

            return "<form:item" + attributes + "/>";
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }
    }
}
