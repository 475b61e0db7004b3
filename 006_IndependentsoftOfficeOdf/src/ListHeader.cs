/*
 * Holds the contents of a text:list-header: paragraphs, headings and nested lists, kept in one
 * ordered list. The XML constructor hands each p, h or list child to that class's parser. The Add
 * overloads append the same three kinds, and ToString writes them in order inside
 * text:list-header.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents list header content.
	/// </summary>
	public class ListHeader : IContentElement
    {
        private IContentElement parent;
        /// <summary>
        /// Kept in document order or Add order, which is also the order ToString and
        /// GetContentElements follow.
        /// </summary>
        private IList<ITextContent> content = new List<ITextContent>();

        public ListHeader()
        {
        }

        internal ListHeader(InternalXmlReader reader)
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
            string startElementLocalName = "list-header";
            string startElementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Each child parser stops on its own end tag, so a nested list's end is consumed
            // there, before this loop checks for the header's end.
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

                // Child elements other than p, h and list, and text sitting directly inside the
                // header, are passed over and not written back.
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

            // Pre-order walk that is rebuilt on every call. Each child gets this header as its
            // parent, and its descendants follow it.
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
		public ListHeader Clone()
		{
			ListHeader clone = new ListHeader();

			// Each item is copied through ITextContent.Clone, so the copy holds new paragraphs,
			// headings and lists and has no parent link.
			foreach (ITextContent textContent in content)
			{
				clone.content.Add(textContent.Clone());
			}

			return clone;
		}

        public override string ToString()
        {
            string xml = "<text:list-header>";

            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            xml += "</text:list-header>";

            return xml;
        }

        /// <summary>
        /// Gets a list of elements that represent content.
        /// </summary>
        public IList<ITextContent> Content
        {
            get { return content; }
        }
    }
}
