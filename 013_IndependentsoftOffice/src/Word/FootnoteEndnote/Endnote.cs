/*
 * Holds one endnote as an id, a type and an ordered list of block-level elements, built either in
 * code through the constructors and Add overloads or read from XML by the internal constructor.
 * Parse reads the id and type from the current element's attributes, then walks the child nodes
 * and appends a model object for each recognised child until it reaches the end of the endnote
 * element. GetContentElements flattens the tree, Clone copies it, and ToString writes it back as
 * markup, emitting the id and type only when they differ from their defaults.
 */
namespace Independentsoft.Office.Word.FootnoteEndnote
{
    public class Endnote
    {
        /// <summary>
        /// The default equals Int32.MinValue and marks an unset id; ToString writes the id only
        /// when it is greater than this value.
        /// </summary>
        private long id = -2147483648L;
        private FootnoteEndnoteType type = FootnoteEndnoteType.None;
        /// <summary>
        /// Element order is kept as added or parsed, and ToString emits the elements in that order.
        /// </summary>
        private System.Collections.Generic.IList<IBlockElement> content = new System.Collections.Generic.List<IBlockElement>();
        public Endnote() {
        }
        public Endnote(long id) {
            this.id = id;
        }
        public Endnote(FootnoteEndnoteType type) {
            this.type = type;
        }
        public Endnote(long id, FootnoteEndnoteType type) {
            this.id = id;
            this.type = type;
        }
        /// <summary>
        /// Expects the reader to be positioned on the endnote element itself, because Parse reads
        /// the attributes of the current node.
        /// </summary>
        internal Endnote(InternalXmlReader reader) {
            Parse(reader);
        }
        public void Add(Paragraph paragraph) {
            AddElement(paragraph);
        }
        public void Add(Independentsoft.Office.Word.Tables.Table table) {
            AddElement(table);
        }
        public void Add(IBlockElement contentElement) {
            AddElement(contentElement);
        }
        /// <summary>
        /// All three Add overloads end here; no null check is made, so a null entry is stored,
        /// later skipped by ToString but dereferenced by GetContentElements and Clone.
        /// </summary>
        private void AddElement(IBlockElement element) {
            content.Add(element);
        }
        /// <summary>
        /// Matching needs both the local name and the namespace URI, so an element with the right
        /// name in another namespace is not recognised.
        /// </summary>
        private static bool IsStartElement(InternalXmlReader reader, string localName, string namespaceUri) {
            return reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri;
        }
        private void Parse(InternalXmlReader reader) {
            string elementName = jv.vtr(90387);
            string idAttribute = reader.XmlReader.GetAttribute(jv.vtr(31210), Namespace.W);
            string typeAttribute = reader.XmlReader.GetAttribute(jv.vtr(16618), Namespace.W);

            // A missing or empty attribute keeps the sentinel id; a non-numeric or out-of-range
            // value makes long.Parse throw.
            if (idAttribute != null && idAttribute.Length > 0) {
                id = long.Parse(idAttribute);
            }

            if (typeAttribute != null && typeAttribute.Length > 0) {
                type = EnumHelper.GetFootnoteEndnoteType(typeAttribute);
            }

            // Each recognised start element is handed to its own constructor, which reads from the
            // same shared reader; nodes that match none of the branches are passed over one node
            // at a time by the Read below.
            while (true) {
                if (IsStartElement(reader, jv.vtr(31245), Namespace.W)) {
                    content.Add(new Paragraph(reader));
                } else if (IsStartElement(reader, jv.vtr(31236), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.Tables.Table(reader));
                } else if (IsStartElement(reader, jv.vtr(31727), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXml(reader));
                } else if (IsStartElement(reader, jv.vtr(31740), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag(reader));
                } else if (IsStartElement(reader, jv.vtr(31728), Namespace.W)) {
                    content.Add(new ProofingError(reader));
                } else if (IsStartElement(reader, jv.vtr(31695), Namespace.W)) {
                    content.Add(new RangePermissionEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(31687), Namespace.W)) {
                    content.Add(new RangePermissionStart(reader));
                } else if (IsStartElement(reader, jv.vtr(31709), Namespace.W)) {
                    content.Add(new DeletedRunContent(reader));
                } else if (IsStartElement(reader, jv.vtr(31697), Namespace.W)) {
                    content.Add(new InsertedRunContent(reader));
                } else if (IsStartElement(reader, jv.vtr(31701), Namespace.W)) {
                    content.Add(new MoveFromRunContent(reader));
                } else if (IsStartElement(reader, jv.vtr(31660), Namespace.W)) {
                    content.Add(new MoveToRunContent(reader));
                } else if (IsStartElement(reader, jv.vtr(31653), jv.vtr(31679))) {
                    content.Add(new Independentsoft.Office.Word.Math.OfficeMath(reader));
                } else if (IsStartElement(reader, jv.vtr(31588), jv.vtr(31679))) {
                    content.Add(new Independentsoft.Office.Word.Math.MathParagraph(reader));
                } else if (IsStartElement(reader, jv.vtr(31602), Namespace.W)) {
                    content.Add(new BookmarkEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(31566), Namespace.W)) {
                    content.Add(new BookmarkStart(reader));
                } else if (IsStartElement(reader, jv.vtr(31576), Namespace.W)) {
                    content.Add(new MoveFromRangeEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(31535), Namespace.W)) {
                    content.Add(new MoveFromRangeStart(reader));
                } else if (IsStartElement(reader, jv.vtr(31548), Namespace.W)) {
                    content.Add(new MoveToRangeEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(31501), Namespace.W)) {
                    content.Add(new MoveToRangeStart(reader));
                } else if (IsStartElement(reader, jv.vtr(31516), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(30951), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart(reader));
                } else if (IsStartElement(reader, jv.vtr(30920), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(30931), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart(reader));
                } else if (IsStartElement(reader, jv.vtr(30884), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(30850), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart(reader));
                } else if (IsStartElement(reader, jv.vtr(30830), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd(reader));
                } else if (IsStartElement(reader, jv.vtr(30838), Namespace.W)) {
                    content.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart(reader));
                } else if (IsStartElement(reader, jv.vtr(30812), Namespace.W)) {
                    content.Add(new CommentRangeStart(reader));
                } else if (IsStartElement(reader, jv.vtr(30754), Namespace.W)) {
                    content.Add(new CommentRangeEnd(reader));
                }

                // The loop ends on the endnote's own end tag, or at once when the endnote element
                // is self-closing, since an empty element has no separate end tag to wait for.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W) {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }
        /// <summary>
        /// Builds a flat list in which each top-level element is followed by whatever that
        /// element's own GetContentElements returns; for example, two paragraphs that each report
        /// three descendants yield eight entries.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements() {
            System.Collections.Generic.IList<IContentElement> result = new System.Collections.Generic.List<IContentElement>();
            foreach (IBlockElement element in content) {
                IContentElement contentElement = element;
                result.Add(contentElement);
                foreach (IContentElement child in contentElement.GetContentElements()) {
                    result.Add(child);
                }
            }
            return result;
        }
        /// <summary>
        /// Copies the id and type as they are and gives the new endnote its own list, filled with
        /// each element's own Clone, so adding to or removing from one list does not change the
        /// other.
        /// </summary>
        public Endnote Clone() {
            Endnote endnote = new Endnote();
            foreach (IBlockElement element in content) {
                endnote.content.Add(element.Clone());
            }
            endnote.id = id;
            endnote.type = type;
            return endnote;
        }
        /// <summary>
        /// Attributes are collected first so that they sit inside the opening tag and come before
        /// any content markup.
        /// </summary>
        public override string ToString() {
            string attributes = "";

            if (type != FootnoteEndnoteType.None) {
                attributes = attributes + jv.vtr(31008) + EnumHelper.GetString(type) + jv.vtr(24950);
            }

            // A type of None and an id at or below the sentinel are both left out of the output
            // rather than written as attributes.
            if (id > -2147483648L) {
                attributes = attributes + jv.vtr(31215) + id.ToString() + jv.vtr(24950);
            }

            string result = jv.vtr(95466) + attributes + jv.vtr(32431);

            for (int i = 0; i < content.Count; i++) {
                if (content[i] != null) {
                    result += content[i].ToString();
                }
            }

            result += jv.vtr(95463);
            return result;
        }
        /// <summary>
        /// Returns the live list, so changes made through it alter this endnote directly, including
        /// what ToString and Clone see.
        /// </summary>
        public System.Collections.Generic.IList<IBlockElement> Content {
            get {
                return content;
            }
        }
        public long ID {
            get {
                return id;
            }
            set {
                id = value;
            }
        }
        public FootnoteEndnoteType Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }
    }
}
