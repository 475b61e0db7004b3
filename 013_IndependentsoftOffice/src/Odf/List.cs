using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// A text list that can sit in body text, indexes, table cells, headers and footers, and
    /// drawing text; it holds an optional header and ordered items.
    /// </summary>
    public class List : ITextContent, IIndexContent, ICellContent, Independentsoft.Office.Odf.Styles.IHeaderFooterContent, Independentsoft.Office.Odf.Drawing.IDrawText
    {
        private IList<ListItem> items = new List<ListItem>();
        private ListHeader header;
        private bool continueNumbering;
        private string id;
        private string continueList;
        private string style;
        private IContentElement parent;

        public List()
        {

        }

        internal List(OdfReader reader)
        {
            Parse(reader);
        }

        public void Add(ListItem item)
        {
            items.Add(item);
        }

        private void Parse(OdfReader reader)
        {
            style = reader.XmlReader.GetAttribute("style-name", "");
            // The id is read with no namespace argument, unlike the other attributes, and is
            // written back as xml:id.
            id = reader.XmlReader.GetAttribute("id");
            continueList = reader.XmlReader.GetAttribute("continue-list", "");

            string value = reader.XmlReader.GetAttribute("continue-numbering", "");

            if (value != null && value.Length > 0)
            {
                continueNumbering = OdfUtil.ParseBoolean(value);
            }

            while (true)
            {
                // Item and header children are parsed at their start tag; a second header replaces
                // the first, while items keep document order.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-item" && reader.XmlReader.NamespaceURI == "")
                {
                    ListItem item = new ListItem(reader);
                    items.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-header" && reader.XmlReader.NamespaceURI == "")
                {
                    header = new ListHeader(reader);
                }

                // Also matches a self-closing list tag, so an empty list stops without reading the
                // next sibling.
                if (reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // Sets each item's parent to this list while collecting it, so parent links are set up
            // again on every call; the header's parent is not set here.
            foreach (IContentElement item in items)
            {
                item.SetParent(this);
                elements.Add(item);

                // Gives a flat, depth-first result: each item comes right before its own
                // descendants, and the header and its content come after all items.
                foreach (IContentElement element in item.GetContentElements())
                {
                    elements.Add(element);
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

        public List Clone()
        {
            // The copy takes the header, items, style and continue-numbering, but not id or
            // continue-list, and its parent is unset.
            List clone = new List();
            clone.continueNumbering = continueNumbering;

            if (header != null)
            {
                clone.header = header.Clone();
            }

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
/// <summary>
/// generates the complete xml string of the list 
/// </summary>
/// <returns>string</returns>
        public override string ToString()
        {
            string xml = "";

            if (id != null)
            {
                xml += "xml:id=" + OdfUtil.EncodeAndAddQuotation(id) + " ";
            }

            if (continueList != null)
            {
                xml += "text:continue-list=" + OdfUtil.EncodeAndAddQuotation(continueList) + " ";
            }

            if (style != null)
            {
                xml += "text:style-name=" + OdfUtil.EncodeAndAddQuotation(style) + " ";
            }

            if (continueNumbering)
            {
                xml += "text:continue-numbering=\"true\" ";
            }

            string content = "<text:list " + xml + ">";

            // The header is written before the items, whatever order the two were read in.
            if (header != null)
            {
                content += header.ToString();
            }

            // The markup is built by repeated string joins, so the cost grows with the number of
            // items.
            for (int i = 0; i < items.Count; i++)
            {
                content += items[i].ToString();
            }

            content += "</text:list>";

            return content;
        }

        /// <summary>
        /// gets a list of objects that define the list item
        /// </summary>
        public IList<ListItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// gets or sets an object that define the list header
        /// </summary>
        public ListHeader Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// gets or sets an unique string value that represents the list. You can use it for Continue a list in the same or different order
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// gets or sets a text the value of the element is the string identifier of a list defined earlier. You can use it for Continue a list in the same or different order
        /// </summary>
		public string ContinueList
		{
			get { return continueList; }
			set { continueList = value; }
		}

        /// <summary>
        /// gets or sets a text that represents the name of the list style
        /// </summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

        /// <summary>
        /// gets or sets a bool value that indicates whether the numbering shall be restarted or continued with the last number used in the preceding list
        /// </summary>
        public bool ContinueNumbering
        {
            get { return continueNumbering; }
            set { continueNumbering = value; }
        }
    }
}
