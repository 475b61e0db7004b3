/*
 * Models a text:list-item. Its XML constructor reads the optional start-value and parses p, h and
 * list children with their own classes. Anything else sitting directly in the item, whether text
 * or an unknown child element, is stored as VerbatimContent so ToString can write it back. Content
 * keeps document order, and ToString, Clone and GetContentElements all follow that order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents list item.
	/// </summary>
	public class ListItem : IContentElement
    {
        private IList<ITextContent> content = new List<ITextContent>();
        /// <summary>
        /// -1 means no start-value. ToString writes any value above -1.
        /// </summary>
        private int startValue = -1;
        private IContentElement parent;

        public ListItem()
        {
        }

        internal ListItem(InternalXmlReader reader)
        {
            Parse(reader);
        }

        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        public void Add(Heading heading)
        {
            content.Add(heading);
        }

        public void Add(List list)
        {
            content.Add(list);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementLocalName = "list-item";
            string startElementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Depth of the list-item start element. Only unknown elements exactly one level below
            // it are kept as raw XML.
            int depth = reader.XmlReader.Depth;
            string startValueString = reader.XmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (startValueString != null && startValueString.Length > 0)
            {
                startValue = Util.ParseInteger(startValueString);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Heading heading = new Heading(reader);
                    content.Add(heading);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.XmlReader.NodeType == XmlNodeType.Text || reader.XmlReader.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    // Text found directly in the item is stored after passing through
                    // Util.EncodeEscapeCharacters; empty values are skipped.
                    string text = reader.XmlReader.Value;
                    if (text != null && text.Length > 0)
                    {
                        content.Add(new VerbatimContent(Util.EncodeEscapeCharacters(text)));
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.Depth == depth + 1)
                {
                    // An unknown start element one level down is captured whole with
                    // Util.ReadCurrentElementXml. An empty result adds nothing.
                    string xml = Util.ReadCurrentElementXml(reader);
                    if (xml != null && xml.Length > 0)
                    {
                        content.Add(new VerbatimContent(xml));
                    }
                }

                // This check runs after every branch, so a self-closing list-item stops on the
                // first pass with empty content.
                if (reader.XmlReader.LocalName == startElementLocalName && reader.XmlReader.NamespaceURI == startElementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // Pre-order walk rebuilt on every call. Each direct child gets this item as its parent
            // before its descendants are added.
            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement item in element.GetContentElements())
                {
                    elements.Add(item);
                }
            }

            return elements;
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
		/// Makes a deep copy of this object?
		/// </summary>
		public ListItem Clone()
		{
			ListItem clone = new ListItem();

			foreach (ITextContent textContent in content)
			{
				clone.content.Add(textContent.Clone());
			}

			clone.startValue = startValue;

			return clone;
		}

        public override string ToString()
        {
            string attributes = "";

            if (startValue > -1)
            {
                // Example: start-value "3" writes text:start-value="3". The default -1 writes no
                // attribute.
                attributes += " text:start-value=\"" + startValue.ToString() + "\"";
            }

            string xml = "<text:list-item" + attributes + ">";

            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            xml += "</text:list-item>";

            return xml;
        }

        /// <summary>
        /// Gets a list of elements that represent content.
        /// </summary>
        public IList<ITextContent> Content
        {
            get { return content; }
        }

        /// <summary>
        /// Gets or sets the start value of the list ite, that overrides the value of the list item that is before this element.
        /// </summary>
        public int StartValue
        {
            get { return startValue; }
            set { startValue = value; }
        }
    }
}
