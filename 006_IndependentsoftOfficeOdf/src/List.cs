/*
 * Models a text:list holding an optional list header and any number of list items. It serves as
 * text content, header/footer content or drawing text through the interfaces it implements. The
 * XML constructor reads style, xml:id, continue-list and continue-numbering from the start
 * element, then parses list-header and list-item children with their own classes until the list's
 * end tag. GetContentElements flattens the tree and sets parent links on the direct children.
 * Clone deep-copies the header and the items, and ToString writes the header first, then the items
 * in order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using Independentsoft.Office.Odf.Styles;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents sorted or unsorted list.
	/// </summary>
	public class List : ITextContent, Independentsoft.Office.Odf.Styles.IHeaderFooterContent, Independentsoft.Office.Odf.Drawing.IDrawText
    {
        private ListHeader header;
        /// <summary>
        /// Created with the object and exposed only through a getter. Callers add items with Add or
        /// through Items; the list itself is never replaced.
        /// </summary>
        private IList<ListItem> items = new List<ListItem>();
        private bool continueNumbering;
        private string style;
        private string id;
        private string continueList;
        private IContentElement parent;

        public List()
        {
        }

        internal List(InternalXmlReader reader)
        {
            Parse(reader);
        }

		/// <summary>
		/// Appends to the same list that Items returns, so items added either way end up in one
		/// sequence.
		/// </summary>
		public void Add(ListItem item)
		{
			items.Add(item);
		}

        private void Parse(InternalXmlReader reader)
        {
            string startElementLocalName = "list";
            string startElementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // xml:id is looked up by its qualified name, because the xml prefix is always bound to
            // the same fixed namespace.
            id = reader.XmlReader.GetAttribute("xml:id");
            continueList = reader.XmlReader.GetAttribute("continue-list", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string continueNumberingString = reader.XmlReader.GetAttribute("continue-numbering", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // continueNumbering stays false when the attribute is absent or empty, and ToString
            // writes it only when it is true.
            if (continueNumberingString != null && continueNumberingString.Length > 0)
            {
                continueNumbering = Util.ParseBoolean(continueNumberingString);
            }

            while (true)
            {
                // Items are appended in document order. Each ListItem parse ends on that item's
                // end tag, so this loop's next Read moves past it. A second list-header replaces
                // the first.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-item" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ListItem item = new ListItem(reader);
                    items.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-header" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    header = new ListHeader(reader);
                }

                // Nested lists are read inside ListItem or ListHeader, so an inner list's end tag
                // is consumed there and never ends this loop early.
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

            // Items come before the header in this list, the reverse of the ToString order. Each
            // direct child gets this list as its parent before its own descendants are added after
            // it.
            foreach (IContentElement element in items)
            {
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement item in element.GetContentElements())
                {
                    elements.Add(item);
                }
            }

            if (header != null)
            {
                elements.Add(header);

                foreach (IContentElement element in header.GetContentElements())
                {
                    elements.Add(element);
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
		public List Clone()
		{
			// Each explicit interface Clone below returns this same copy, typed for that
			// interface.
			List clone = new List();

			clone.continueList = continueList;
			clone.continueNumbering = continueNumbering;

			if (header != null)
			{
				clone.header = header.Clone();
			}

			clone.id = id;

			// Items are copied with ListItem.Clone, so the copy holds new item objects rather than
			// references to this list's items.
			foreach (ListItem item in items)
			{
				clone.items.Add(item.Clone());
			}

			clone.style = style;

			return clone;
		}

		ITextContent ITextContent.Clone()
		{
			return Clone();
		}

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        Independentsoft.Office.Odf.Styles.IHeaderFooterContent Independentsoft.Office.Odf.Styles.IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        Independentsoft.Office.Odf.Drawing.IDrawText Independentsoft.Office.Odf.Drawing.IDrawText.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (id != null)
            {
                attributes += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (continueList != null)
            {
                attributes += " text:continue-list=\"" + Util.EncodeEscapeCharacters(continueList) + "\"";
            }

            if (style != null)
            {
                attributes += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (continueNumbering)
            {
                attributes += " text:continue-numbering=\"true\"";
            }

            // Example: style "L1" with one item gives <text:list
            // text:style-name="L1"><text:list-item>…</text:list-item></text:list>.
            string xml = "<text:list" + attributes + ">";

            if (header != null)
            {
                xml += header.ToString();
            }

            for (int i = 0; i < items.Count; i++)
            {
                xml += items[i].ToString();
            }

            xml += "</text:list>";

            return xml;
        }

        /// <summary>
        /// Represent items of a list.
        /// </summary>
        public IList<ListItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Gets or sets the list header that is used in documents of type.
        /// </summary>
        public ListHeader Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Gets or sets the xml id.
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the name of a previous list, that is continued.
        /// </summary>
        public string ContinueList
        {
            get { return continueList; }
            set { continueList = value; }
        }

        /// <summary>
        /// Gets or sets the style name.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets whether the numbering of the paragraphs in the list when num-format attribute is missing in list style during rendering, HTML conversion or translation to other document formats.
        /// </summary>
        public bool ContinueNumbering
        {
            get { return continueNumbering; }
            set { continueNumbering = value; }
        }
    }
}
