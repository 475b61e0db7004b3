/*
 * Models an ODF text note (text:note) and converts it between XML and objects in both directions.
 * The reader-based constructor pulls the id and note-class attributes, the citation label and
 * text, and the body's block-level children into fields and an ordered content list. The public
 * Add overloads and the Content property feed the same list when a note is built in code. ToString
 * writes the fields and the list back out as XML in list order. Clone copies the content item by
 * item, and GetContentElements flattens the tree while setting each direct child's parent link to
 * the note.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class Note : IParagraphContent, IContentElement
	{
		/// <summary>
		/// Holds the body content in order. Parsing, every Add overload and callers going through
		/// Content all append to or edit this one list, and ToString writes it out in this order.
		/// </summary>
		private IList<ITextContent> contentList = new List<ITextContent>();
		private string id;
		private NoteClass noteClass;
		private string label;
		private string citation;
		/// <summary>
		/// Set only through the explicit IContentElement.SetParent, which GetContentElements of a
		/// container calls on its direct children; it stays null until then and is not carried into
		/// clones.
		/// </summary>
		private IContentElement parent;

		public Note()
		{
		}

		/// <summary>
		/// Expects the reader on the text:note start element, because Parse reads that element's
		/// attributes before moving on.
		/// </summary>
		internal Note(OdfReader reader)
		{
			Parse(reader);
		}

		public void Add(Change change)
		{
			contentList.Add(change);
		}

		public void Add(ChangeEnd changeEnd)
		{
			contentList.Add(changeEnd);
		}

		public void Add(ChangeStart changeStart)
		{
			contentList.Add(changeStart);
		}

		public void Add(Drawing.Shape shape)
		{
			contentList.Add(shape);
		}

		public void Add(IndexOfIllustrations index)
		{
			contentList.Add(index);
		}

		public void Add(Heading heading)
		{
			contentList.Add(heading);
		}

		public void Add(List list)
		{
			contentList.Add(list);
		}

		public void Add(Paragraph paragraph)
		{
			contentList.Add(paragraph);
		}

		public void Add(Section section)
		{
			contentList.Add(section);
		}

		public void Add(Table table)
		{
			contentList.Add(table);
		}

		public void Add(TableOfContents toc)
		{
			contentList.Add(toc);
		}

		public void Add(ITextContent textContent)
		{
			contentList.Add(textContent);
		}

		private void Parse(OdfReader reader)
		{
			string textNamespaceURI  = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

			id = reader.XmlReader.GetAttribute("id", textNamespaceURI);
			string noteClassString = reader.XmlReader.GetAttribute("note-class", textNamespaceURI);

			// A missing or empty note-class attribute leaves noteClass at its field default.
			if (noteClassString != null && noteClassString.Length > 0 )
			{
				noteClass = OdfConverter.ToNoteClass(noteClassString);
			}

			// Walks forward one node at a time from the note's own start tag. It stops on the
			// note's end tag, or at once if the note element is empty, in which case no citation
			// or body is looked for.
			while (true)
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "note-citation" && reader.NamespaceURI == textNamespaceURI)
					{
						label = reader.XmlReader.GetAttribute("label", textNamespaceURI);
						citation = reader.ReadString();
					}
					else if (reader.LocalName == "note-body" && reader.NamespaceURI == textNamespaceURI)
					{
						// The inner loop starts on the note-body start tag itself, which matches
						// none of the child names, and ends on the body's end tag or at once if
						// the body is empty. Each recognised child start tag is handed to that
						// type's reader constructor. Any other node is stepped over with Read, so
						// recognised elements nested inside unrecognised ones are still collected.
						while (true)
						{
							if (reader.IsStartElement())
							{
								//text:p
								if (reader.LocalName == "p" && reader.NamespaceURI == textNamespaceURI)
								{
									Paragraph paragraph = new Paragraph(reader);
									contentList.Add(paragraph);
								}
								//text:h
								else if (reader.LocalName == "h" && reader.NamespaceURI == textNamespaceURI)
								{
									Heading heading = new Heading(reader);
									contentList.Add(heading);
								}
								//text:list
								else if (reader.LocalName == "list" && reader.NamespaceURI == textNamespaceURI)
								{
									List list = new List(reader);
									contentList.Add(list);
								}
								//text:table-of-content
								else if (reader.LocalName == "table-of-content" && reader.NamespaceURI == textNamespaceURI)
								{
									TableOfContents toc = new TableOfContents(reader);
									contentList.Add(toc);
								}
								//text:illustration-index
								else if (reader.LocalName == "illustration-index" && reader.NamespaceURI == textNamespaceURI)
								{
									IndexOfIllustrations index = new IndexOfIllustrations(reader);
									contentList.Add(index);
								}
								//text:section
								else if (reader.LocalName == "section" && reader.NamespaceURI == textNamespaceURI)
								{
									Section section = new Section(reader);
									contentList.Add(section);
								}
								//text:change 
								else if (reader.LocalName == "change" && reader.NamespaceURI == textNamespaceURI)
								{
									Change change = new Change(reader);
									contentList.Add(change);
								}
								//text:change-start 
								else if (reader.LocalName == "change-start" && reader.NamespaceURI == textNamespaceURI)
								{
									ChangeStart changeStart = new ChangeStart(reader);
									contentList.Add(changeStart);
								}
								// text:change-end 
								else if (reader.LocalName == "change-end" && reader.NamespaceURI == textNamespaceURI)
								{
									ChangeEnd changeEnd = new ChangeEnd(reader);
									contentList.Add(changeEnd);
								}
							}

							if (reader.LocalName == "note-body" && reader.NamespaceURI == textNamespaceURI)
							{
								if (reader.NodeType == XmlNodeType.EndElement)
								{
									break;
								}
								else if (reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.XmlReader.Read();
						}
					}
				}

				if (reader.LocalName == "note" && reader.NamespaceURI == textNamespaceURI)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Flattens the tree depth first: each direct child, then everything its own
		/// GetContentElements returns. For example, a paragraph whose GetContentElements returns
		/// two items yields three entries, with the paragraph first. Parent links on direct
		/// children are set here as a side effect of the call.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();

			foreach (ITextContent textContent in contentList)
			{
				IContentElement element = textContent;
				element.SetParent(this);
				elements.Add(element);

				foreach (IContentElement contentElement in element.GetContentElements())
				{
					elements.Add(contentElement);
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
		/// Each content item is replaced by the result of its own Clone rather than shared between
		/// the two notes. The parent is not copied, so the clone starts unattached.
		/// </summary>
		public Note Clone()
		{
			Note note = new Note();

			foreach (ITextContent textContent in contentList)
			{
				note.contentList.Add(textContent.Clone());
			}

			note.id = id;
			note.label = label;
			note.noteClass = noteClass;
			note.citation = citation;

			return note;
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Builds the XML by string concatenation. text:id is written only when set, while
		/// text:note-class is written every time. The citation element appears when either label or
		/// citation is non-null, and note-body appears only when the list has items. For example,
		/// id "n1", citation "1" and one paragraph give a start tag with both attributes, then
		/// text:note-citation holding 1, then text:note-body wrapping the paragraph's ToString
		/// output.
		/// </summary>
		public override string ToString()
		{
			string outerXml  = "";

			if (id != null)
			{
				outerXml += "text:id=\"" + OdfConverter.ToEscapedText(id) + "\" ";
			}

			outerXml += "text:note-class=\"" + OdfConverter.ToString(noteClass) + "\" ";

			outerXml = "<text:note " + outerXml + ">";

			if (label != null || citation != null)
			{
				string innerXml = "";

				if (label != null)
				{
					// Like id, the label is escaped before it goes out.
					innerXml += "text:label=\"" + OdfConverter.ToEscapedText(label) + "\" ";
				}
				
				outerXml += "<text:note-citation " + innerXml + ">";

				if (citation != null)
				{
					// The citation is escaped, as NoteReference escapes its value.
					outerXml += OdfConverter.ToEscapedText(citation);
				}

				outerXml += "</text:note-citation>";
			}

			if (contentList.Count > 0)
			{
				outerXml += "<text:note-body>";

				for (int i = 0; i < contentList.Count; i++)
				{
					outerXml += contentList[i].ToString();
				}

				outerXml += "</text:note-body>";
			}

			outerXml += "</text:note>";

			return outerXml;
		}

		/// <summary>
		/// Returns the live list, not a copy, so items added here are serialized and flattened just
		/// like those added through Add.
		/// </summary>
		public IList<ITextContent> Content
		{
			get
			{
				return contentList;
			}
		}

		public string ID
		{
			set
			{
				id = value;
			}
			get
			{
				return id;
			}
		}

		public NoteClass NoteClass
		{
			set
			{
				noteClass = value;
			}
			get
			{
				return noteClass;
			}
		}

		public string Label
		{
			set
			{
				label = value;
			}
			get
			{
				return label;
			}
		}

		public string Citation
		{
			set
			{
				citation = value;
			}
			get
			{
				return citation;
			}
		}
	}
}
