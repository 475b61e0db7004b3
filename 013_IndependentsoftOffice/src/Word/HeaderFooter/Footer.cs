/*
 * Holds a Word footer's block-level content as an ordered list, which is either built through the
 * Add overloads or parsed from the footer part's raw XML bytes, and writes it back out as a w:ftr
 * element through ToString. The internal constructor streams the bytes through an
 * InternalXmlReader and checks each start element against a fixed set of WordprocessingML and
 * Office Math names. For each match it passes the shared reader to that element type's constructor
 * and appends the result in document order. The mc:Ignorable value read from the root is kept and
 * written out again. Clone copies each block through its own Clone, and GetContentElements
 * flattens the tree into one list.
 */
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Word.HeaderFooter
{
    public class Footer
	{
        /// <summary>
        /// Raw mc:Ignorable attribute value; null means ToString writes no such attribute.
        /// </summary>
        private string ignorable = null;
        /// <summary>
        /// Top-level blocks in output order; ToString skips null entries, and the Add overloads
        /// perform no null check, so nulls can be stored.
        /// </summary>
        private IList<IBlockElement> content = new List<IBlockElement>();
        /// <summary>
        /// Starts as Default and changes only through the Type setter or Clone; parsing never sets
        /// it and ToString never writes it.
        /// </summary>
        private HeaderFooterType type = HeaderFooterType.Default;
        /// <summary>
        /// Relationship passed in when the footer is loaded from bytes; it stays null for footers
        /// made with the public constructor and for clones.
        /// </summary>
        private Relationship saveOptions;

        /// <summary>
        /// Creates an empty footer with Default type and no Ignorable value.
        /// </summary>
        public Footer() 
		{
		}

        /// <summary>
        /// Appends the paragraph at the end of Content; it uses the same path as the other
        /// overloads.
        /// </summary>
        public void Add(Paragraph paragraph)
        {
            AddBase(paragraph);
        }
        
        /// <summary>
        /// Appends the table after any blocks already added.
        /// </summary>
        public void Add(Table table)
        {
            AddBase(table);
        }
        
        /// <summary>
        /// Accepts any block element, including the change-tracking, range-marker and math types
        /// the parser recognizes.
        /// </summary>
        public void Add(IBlockElement contentElement)
        {
            AddBase(contentElement);
        }

        /// <summary>
        /// Common append path used by all three public overloads.
        /// </summary>
        private void AddBase(IBlockElement item)
        {
            content.Add(item);
        }

        /// <summary>
        /// Loading constructor: the bytes are the footer part's XML, and saveOptions is both stored
        /// on the footer and given to the reader.
        /// </summary>
        internal Footer(byte[] b, Relationship saveOptions)
		{
            ParseBase(b, saveOptions);
		}

        private void ParseBase(byte[] b, Relationship saveOptions)
        {
            // Stored before parsing so that SaveOptions returns it afterwards.
            this.saveOptions = saveOptions;
           
            using (MemoryStream stream = new MemoryStream(b))
            {
                // The same reader instance is handed to every element constructor below, so they
                // all share its position in the stream.
                InternalXmlReader reader = new InternalXmlReader(stream, saveOptions);

                // IsStartElement first moves past the declaration and whitespace to the first
                // content node; Ignorable is captured only when that node is a w:ftr start
                // element.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ftr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Reads Ignorable in the markup-compatibility namespace; the result is null
                    // when the attribute is absent.
                    ignorable = reader.XmlReader.GetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                }

                // Reads until Read returns false at the end of the stream. Text, end tags and
                // start elements with unlisted names are passed over. No depth is checked, so any
                // listed start element the loop reaches is appended to the top-level list.
                while (reader.XmlReader.Read())
                {
                    // The branches are tested in order, and the first one that matches both local
                    // name and namespace builds the element and appends it.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Paragraph paragraph = new Paragraph(reader);
                        content.Add(paragraph);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tbl" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Table table = new Table(reader);
                        content.Add(table);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXml element = new CustomXml(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        StructuredDocumentTag element = new StructuredDocumentTag(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        ProofingError element = new ProofingError(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        RangePermissionEnd element = new RangePermissionEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        RangePermissionStart element = new RangePermissionStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        DeletedRunContent element = new DeletedRunContent(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        InsertedRunContent element = new InsertedRunContent(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRunContent element = new MoveFromRunContent(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRunContent element = new MoveToRunContent(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
                    {
                        OfficeMath element = new OfficeMath(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
                    {
                        MathParagraph element = new MathParagraph(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        BookmarkEnd element = new BookmarkEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        BookmarkStart element = new BookmarkStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRangeEnd element = new MoveFromRangeEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRangeStart element = new MoveFromRangeStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRangeEnd element = new MoveToRangeEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRangeStart element = new MoveToRangeStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlDeletionEnd element = new CustomXmlDeletionEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlDeletionStart element = new CustomXmlDeletionStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlInsertionEnd element = new CustomXmlInsertionEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlInsertionStart element = new CustomXmlInsertionStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveFromEnd element = new CustomXmlMoveFromEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveFromStart element = new CustomXmlMoveFromStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveToEnd element = new CustomXmlMoveToEnd(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveToStart element = new CustomXmlMoveToStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CommentRangeStart element = new CommentRangeStart(reader);
                        content.Add(element);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CommentRangeEnd element = new CommentRangeEnd(reader);
                        content.Add(element);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list. For each top-level block it adds the block, then the block's own
        /// GetContentElements result, so a block always comes before its descendants. Example: a
        /// paragraph P yielding [R1, R2] followed by a table T yielding [] gives [P, R1, R2, T].
        /// Changing the returned list does not change Content.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            foreach (IBlockElement element in content)
            {
                list.Add(element);

                // Descendants come from each block's own implementation, so how deep the result
                // goes depends on those types.
                foreach (IContentElement childElement in element.GetContentElements())
                {
                    list.Add(childElement);
                }

            }

            return list;
        }

        /// <summary>
        /// Copies each item through item.Clone, so the copy's list is independent of this one. It
        /// also copies Type and Ignorable, but not saveOptions, so the clone's SaveOptions is null.
        /// </summary>
        public Footer Clone()
        {
            Footer clone = new Footer();

            foreach (IBlockElement item in this.content)
            {
                // Writes straight into the clone's private list, which skips AddBase.
                clone.content.Add(item.Clone());
            }

            clone.type = type;
            clone.ignorable = ignorable;

            return clone;
        }

        /// <summary>
        /// Builds the w:ftr markup by string concatenation. It writes prefixed names without any
        /// namespace declarations. A footer with no content yields "&lt;w:ftr&gt;&lt;/w:ftr&gt;".
        /// </summary>
        public override string ToString()
        {
            string s = "<w:ftr";

            if (ignorable != null)
            {
                // The Ignorable value is passed through Util.EncodeEscapeCharacters before it is
                // placed inside the quoted attribute.
                s += " mc:Ignorable=\"" + Util.EncodeEscapeCharacters(ignorable) + "\"";
            }

            s += ">";

            // Children are written in list order using each element's own ToString, and null slots
            // are skipped.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    s += content[i].ToString();
                }
            }

            s += "</w:ftr>";

            return s;
        }

        /// <summary>
        /// Relationship given to the loading constructor; null for footers that were not parsed
        /// from bytes.
        /// </summary>
        internal Relationship SaveOptions
        {
            get
            {
                return saveOptions;
            }
        }

        /// <summary>
        /// Raw mc:Ignorable value; setting it to null removes the attribute from ToString output.
        /// </summary>
        public string Ignorable 
		{
			get
			{
				return ignorable;
			}

			set
			{
				ignorable = value;
			}
		}

		/// <summary>
		/// Returns the live list rather than a copy, so callers can insert, remove or reorder
		/// blocks directly, and ToString and Clone reflect those changes.
		/// </summary>
		public IList<IBlockElement> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary>
		/// Which footer variant this is; ToString does not use it.
		/// </summary>
		public HeaderFooterType Type
		{
			get
			{
				return type;
			}

			set
			{
				type = value;
			}
		}
	}
}
