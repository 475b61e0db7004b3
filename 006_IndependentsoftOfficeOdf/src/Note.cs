/*
 * Represents a text:note footnote or endnote: its id, class, citation label and citation text, and
 * a body of block-level text content such as paragraphs, headings, lists, sections, tables and
 * indexes. Parse reads the note-citation and note-body children of text:note and hands each body
 * element to its own type's reader-based constructor, and ToString writes the same structure back.
 * GetContentElements flattens the body and sets this note as the parent of its direct children,
 * while Clone deep-copies the body.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;

using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    public class Note : IParagraphContent
    {
        private string id;
        private string label;
        private string citation;
        /// <summary>
        /// Defaults to Footnote. Parse changes it only when note-class is present and non-empty,
        /// and ToString always writes the attribute.
        /// </summary>
        private NoteClass noteClass = NoteClass.Footnote;

        IContentElement parent;

        /// <summary>
        /// Body content in document order. It holds block-level ITextContent rather than inline
        /// paragraph content, so a note can contain paragraphs, lists or tables.
        /// </summary>
        IList<ITextContent> content = new List<ITextContent>();

        public Note()
        {
        }

        internal Note(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The typed overloads add the given object itself; the ITextContent overload covers any
        /// other block type.
        /// </summary>
        public void Add(Change change)
        {
            content.Add(change);
        }

        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        public void Add(Shape shape)
        {
            content.Add(shape);
        }
        
        public void Add(IndexOfIllustrations index)
        {
            content.Add(index);
        }

        public void Add(Heading heading)
        {
            content.Add(heading);
        }

        public void Add(List list)
        {
            content.Add(list);
        }

        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        public void Add(Section section)
        {
            content.Add(section);
        }

        public void Add(Table table)
        {
            content.Add(table);
        }

        public void Add(TableOfContents toc)
        {
            content.Add(toc);
        }

        public void Add(ITextContent textContent)
        {
            content.Add(textContent);
        }

        
        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "note";
            string endElementNamespaceUri = NamespaceConstants.Text;

            // The id comes from the text namespace, unlike the xml:id used by the meta span and
            // meta-field types.
            id = reader.XmlReader.GetAttribute("id", NamespaceConstants.Text);

            string value = reader.XmlReader.GetAttribute("note-class", NamespaceConstants.Text);

            if (value != null && value.Length > 0)
            {
                // EnumUtil.ParseNoteClass maps the attribute text to a NoteClass value; a missing
                // or empty attribute keeps Footnote.
                noteClass = EnumUtil.ParseNoteClass(value);
            }

            // The outer loop walks the note's children until the text:note end tag, or stops on
            // its first pass if text:note is an empty element.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "note-citation" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                {
                    // The label attribute is read while the reader is still on the note-citation
                    // start tag, before ReadString reads the citation text.
                    label = reader.XmlReader.GetAttribute("label", NamespaceConstants.Text);

                    citation = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "note-body" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                {
                    // A nested loop collects the block elements of note-body until its end tag, or
                    // stops at once if note-body is empty. After it breaks, the outer loop's end
                    // test and Read continue from the note-body end tag.
                    string endElementName_Body = "note-body";
                    string endElementNamespaceUri_Body = NamespaceConstants.Text;

                    while (true)
                    {
                        // Each recognized element is built by its type's constructor from the
                        // current position and appended in document order. Six index kinds
                        // (alphabetical, bibliography, table, user, object and illustration) share
                        // the body list with paragraphs, headings, lists, sections and change
                        // marks.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            content.Add(paragraph);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            Heading heading = new Heading(reader);
                            content.Add(heading);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            List list = new List(reader);
                            content.Add(list);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            TableOfContents toc = new TableOfContents(reader);
                            content.Add(toc);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            AlphabeticalIndex index = new AlphabeticalIndex(reader);
                            content.Add(index);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            Bibliography index = new Bibliography(reader);
                            content.Add(index);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            TableIndex index = new TableIndex(reader);
                            content.Add(index);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            UserIndex index = new UserIndex(reader);
                            content.Add(index);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            ObjectIndex index = new ObjectIndex(reader);
                            content.Add(index);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            IndexOfIllustrations index = new IndexOfIllustrations(reader);
                            content.Add(index);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            Section section = new Section(reader);
                            content.Add(section);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            Change change = new Change(reader);
                            content.Add(change);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-start" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            ChangeStart changeStart = new ChangeStart(reader);
                            content.Add(changeStart);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-end" && reader.XmlReader.NamespaceURI == NamespaceConstants.Text)
                        {
                            ChangeEnd changeEnd = new ChangeEnd(reader);
                            content.Add(changeEnd);
                        }

                        // The test follows the dispatch so that an empty text:note-body start tag
                        // ends the loop on its first pass.
                        if (reader.XmlReader.LocalName == endElementName_Body && reader.XmlReader.NamespaceURI == endElementNamespaceUri_Body && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        // Advances to the next node; unrecognized nodes are passed over one Read
                        // at a time.
                        reader.XmlReader.Read();
                    }
                }
            
                // Same end test for text:note. The note-citation and note-body end tags do not
                // match because their local names differ.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == endElementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            
        }

        /// <summary>
        /// Pre-order list of the body: each direct child is followed by its own descendants, so a
        /// child A whose list is B gives A, B. Only direct children get this note as their parent.
        /// </summary>
        public IList<IContentElement> GetContentElements()
         {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                contentElements.Add(element);
                
                foreach (IContentElement subElement in element.GetContentElements())
                {
                    contentElements.Add(subElement);
                }
            }

            return contentElements;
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
        /// Deep-copies the body through each element's Clone and copies id, label, citation and
        /// class. The parent is left null.
        /// </summary>
        public Note Clone()
        {
            Note note = new Note();
            note.citation = citation;

            foreach (ITextContent element in content)
            {
                note.content.Add(element.Clone());
            }

            note.id = id;
            note.label = label;
            note.noteClass = noteClass;

            return note;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Writes text:note with text:id when set and a note-class attribute produced by
        /// EnumUtil.ParseNoteClass from the enum value.
        /// </summary>
        public override string ToString()
        {
            string attributesString = "";

            if (id != null)
            {
                attributesString += " text:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            attributesString += " text:note-class=\"" + EnumUtil.ParseNoteClass(noteClass) + "\"";

            string result = "<text:note" + attributesString + ">";

            // note-citation is written when either label or citation is set; a label alone gives
            // an element with text:label and no text.
            if (label != null || citation != null)
            {
                string citationAttributesString = "";

                if (label != null)
                {
                    citationAttributesString += " text:label=\"" + Util.EncodeEscapeCharacters(label) + "\"";
                }

                result += "<text:note-citation" + citationAttributesString + ">";

                if (citation != null)
                {
                    result += Util.EncodeEscapeCharacters(citation);
                }

                result += "</text:note-citation>";
            }

            // An empty body leaves out text:note-body entirely, so the output holds only the note
            // and its citation.
            if (content.Count > 0)
            {
                result += "<text:note-body>";

                for (int i = 0; i < content.Count; i++)
                {
                    result += content[i].ToString();
                }

                result += "</text:note-body>";
            }

            result += "</text:note>";

            return result;
        }

        /// <summary>
        /// Returns the live list, so changes through it are reflected in ToString and
        /// GetContentElements.
        /// </summary>
        public IList<ITextContent> Content
        {
            get
            {
                return content;
            }
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public NoteClass NoteClass
        {
            get
            {
                return noteClass;
            }
            set
            {
                noteClass = value;
            }
        }

        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        public string Citation
        {
            get
            {
                return citation;
            }
            set
            {
                citation = value;
            }
        }
    }
}
