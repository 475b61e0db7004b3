/*
 * Models a table of contents as an object tree that can be read from an ODF document, deep-copied
 * and written back as XML text. The reader constructor reads the element's attributes, then walks
 * the XML stream forward until the table of contents closes, passing the reader to
 * TableOfContentsSource and IndexBody for their child elements. GetContentElements flattens the
 * index body and what it contains into one list. The parent link is assigned only through the
 * explicit IContentElement.SetParent, and Clone does not copy it.
 */
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a table of contents.
    /// </summary>
    public class TableOfContents : ITextContent, IIndexContent, ICellContent, IHeaderFooterContent
    {
        /// <summary>
        /// Name, style and protectionKey stay null when their attributes are absent, and ToString
        /// then omits them, so an absent attribute is written back as absent.
        /// </summary>
        private string name;
        private string style;
        /// <summary>
        /// False by default, and false is never written, so an explicit protected="false" is
        /// written back as no attribute.
        /// </summary>
        private bool isProtected;
        private string protectionKey;

        private TableOfContentsSource tableOfContentsSource;
        private IndexBody indexBody;

        /// <summary>
        /// Assigned only through IContentElement.SetParent. A clone starts with a null parent.
        /// </summary>
        private IContentElement parent;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the style name.
        /// </summary>
        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if content is protected.
        /// </summary>
        public bool IsProtected
        {
            get
            {
                return isProtected;
            }
            set
            {
                this.isProtected = value;
            }
        }

        /// <summary>
        /// Gets or sets the protection key.
        /// </summary>
        public string ProtectionKey
        {
            get
            {
                return protectionKey;
            }
            set
            {
                this.protectionKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the table of contents source.
        /// </summary>
        public TableOfContentsSource Source
        {
            get
            {
                return tableOfContentsSource;
            }
            set
            {
                this.tableOfContentsSource = value;
            }
        }

        /// <summary>
        /// Gets or sets the index body.
        /// </summary>
        public IndexBody IndexBody
        {
            get
            {
                return indexBody;
            }
            set
            {
                this.indexBody = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableOfContents()
        {
        }

        /// <summary>
        /// Expects the reader on the text:table-of-content start element. The reader is left on its
        /// end tag, or on the element itself if it is self-closing.
        /// </summary>
        internal TableOfContents(OdfReader reader)
        {
            ReadAttributes(reader);
        }

        private void ReadAttributes(OdfReader reader)
        {
            // GetAttribute with a local name and namespace returns null for a missing attribute,
            // which leaves the field null.
            this.name = reader.XmlReader.GetAttribute("name", OdfNamespace.Text);
            this.style = reader.XmlReader.GetAttribute("style-name", OdfNamespace.Text);
            this.protectionKey = reader.XmlReader.GetAttribute("protection-key", OdfNamespace.Text);

            // A missing or empty value skips StringToBool and leaves isProtected false.
            string value = reader.XmlReader.GetAttribute("protected", OdfNamespace.Text);

            if (value != null && value.Length > 0)
            {
                this.isProtected = OdfConverter.StringToBool(value);
            }

            // Stops at the closing table-of-content tag or at a self-closing table-of-content,
            // which has no end tag. On a self-closing element the loop body never runs.
            while (!(reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == OdfNamespace.Text && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) && !(reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == OdfNamespace.Text && reader.XmlReader.IsEmptyElement))
            {
                // Only source and index-body start elements are parsed, and all other nodes are
                // passed over by the Read below. A repeated child replaces the earlier one.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content-source" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    tableOfContentsSource = new TableOfContentsSource(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    indexBody = new IndexBody(reader);
                }

                // TableOfContentsSource returns with the reader on its own end tag, and this Read
                // steps past it, so the loop moves forward one node per pass.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets all content elements.
        /// </summary>
        /// <returns>List of content element objects</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a new list on each call. It holds the index body first, then the elements
            // IndexBody reports, in that order. The source is not included, and the list is empty
            // when there is no index body.
            IList<IContentElement> elementList = new List<IContentElement>();

            if(indexBody != null)
            {
                elementList.Add(indexBody);

                foreach (var item in indexBody.GetContentElements())
                {
                    elementList.Add(item);
                }
            }
          
            return elementList;
        }

        /// <summary>
        /// Gets parent object.
        /// </summary>
        /// <returns>Content element object</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns>Cloned TableOfContents object</returns>
        public TableOfContents Clone()
        {
            // Scalar fields are copied directly. Children are cloned, so edits to the copy do not
            // reach this object's source or index body.
            TableOfContents tableOfContents = new TableOfContents();
            tableOfContents.name = name;
            tableOfContents.style = style;
            tableOfContents.isProtected = isProtected;
            tableOfContents.protectionKey = protectionKey;

            if(tableOfContentsSource != null)
            {
                tableOfContents.tableOfContentsSource = tableOfContentsSource.Clone();
            }

            if (indexBody != null)
            {
                tableOfContents.indexBody = indexBody.Clone();
            }

            return tableOfContents;
        }

        /// <summary>
        /// Each interface's Clone calls the public Clone, so every route returns the same kind of
        /// deep copy.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the content as XML string.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            // Concatenates attributes in a fixed order: name, style-name, protected,
            // protection-key. String values go through EscapeMarkup, and the flag is written only
            // as "true".
            string xmlString = "<text:table-of-content";

            string attributesString = "";

            if (name != null)
            {
                attributesString = attributesString + " text:name=\"" + OdfConverter.EscapeMarkup(name) + "\"";
            }

            if (style != null)
            {
                attributesString = attributesString + " text:style-name=\"" + OdfConverter.EscapeMarkup(style) + "\"";
            }

            if (isProtected)
            {
                attributesString = attributesString + " text:protected=\"true\"";
            }            

            if (protectionKey != null)
            {
                attributesString = attributesString + " text:protection-key=\"" + OdfConverter.EscapeMarkup(protectionKey) + "\"";
            }         

            // Always writes a start tag and an end tag, even with no children. The source goes
            // before the index body.
            xmlString = xmlString + attributesString + ">";

            if (tableOfContentsSource != null)
            {
                xmlString = xmlString + tableOfContentsSource.ToString();
            }

            if (indexBody != null)
            {
                xmlString = xmlString + indexBody.ToString();
            }

            xmlString = xmlString + "</text:table-of-content>";

            return xmlString;
        }
    }
}
