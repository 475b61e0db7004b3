/*
 * Represents text:bookmark-end as a name plus a list of paragraph content, and has the same shape
 * as the other bookmark classes. Content is added through the Add overloads or filled by
 * Paragraph.Parse when the object is built from a reader. GetContentElements hands that content to
 * tree walkers and sets each direct child's parent. ToString writes a self-closing bookmark-end
 * element followed by the content, and Clone copies the name and clones each item.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
	public class BookmarkEnd : IParagraphContent, IContentElement
	{
		private string											name;
		private IContentElement									parent;
		/// <summary>
		/// Initialised to an empty list, and replaced wholesale when the object is built from a
		/// reader.
		/// </summary>
		private IList<IParagraphContent>						content = new List<IParagraphContent>();

		public BookmarkEnd()
		{
		}

		internal BookmarkEnd(InternalXmlReader reader)
		{
			Parse(reader);
		}

		public void AddSpace()
		{
			AddSpace(1);	
		}

		/// <summary>
		/// Positive counts only. One Space object records the whole count, so AddSpace(4) adds a
		/// single item.
		/// </summary>
		public void AddSpace(int spaceCount)
		{
			if(spaceCount > 0)
			{
				Space space = new Space(spaceCount);
				content.Add(space);
			}
		}

		public void AddTab()
		{
			Tab tab = new Tab();
			content.Add(tab);
		}

		public void AddLineBreak()
		{
			LineBreak lineBreak = new LineBreak();
			content.Add(lineBreak);
		}

		/// <summary>
		/// The plain string is wrapped in a new Text object; every other overload stores the
		/// caller's object as given.
		/// </summary>
		public void Add(string text)
		{
			Text textObject = new Text(text);
			content.Add(textObject);
		}

		public void Add(Text text)
		{
			content.Add(text);
		}

		public void Add(Annotation annotation)
		{
			content.Add(annotation);
		}

		public void Add(AttributedText attributedText)
		{
			content.Add(attributedText);
		}

		public void Add(Hyperlink hyperlink)
		{
			content.Add(hyperlink);
		}

		public void Add(Field field)
		{
			content.Add(field);
		}

		public void Add(Bookmark bookmark)
		{
			content.Add(bookmark);
		}

		public void Add(BookmarkStart bookmarkStart)
		{
			content.Add(bookmarkStart);
		}

		public void Add(BookmarkEnd bookmarkEnd)
		{
			content.Add(bookmarkEnd);
		}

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

		public void Add(Note note)
		{
			content.Add(note);
		}

		public void Add(Ruby ruby)
		{
			content.Add(ruby);
		}

		public void Add(PointReference pointReference)
		{
			content.Add(pointReference);
		}

		public void Add(RangeReference rangeReference)
		{
			content.Add(rangeReference);
		}

		/// <summary>
		/// General overload for any paragraph content. Items must also implement IContentElement,
		/// or GetContentElements will throw when it casts them.
		/// </summary>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}

		/// <summary>
		/// The name attribute must be taken before Paragraph.Parse moves the reader through the
		/// children up to the bookmark-end end element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            content = Paragraph.Parse(reader, "bookmark-end", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		}

        /// <summary>
        /// Returns each direct child followed by that child's own reported elements, and sets each
        /// direct child's parent to this bookmark end along the way. An empty content list gives an
        /// empty result.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // The loop variable is typed as IContentElement, so each stored item is cast and must
            // implement that interface.
            foreach (IContentElement item in content)
            {
                item.SetParent(this);
                elements.Add(item);

                foreach (IContentElement child in item.GetContentElements())
                {
                    elements.Add(child);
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
		/// The content is cloned item by item, so the new list holds new objects; the parent is not
		/// copied.
		/// </summary>
		public BookmarkEnd Clone()
		{
			BookmarkEnd clone = new BookmarkEnd();

            foreach (IParagraphContent item in content)
            {
                clone.content.Add(item.Clone());
            }
			
			clone.name = name;

			return clone;
		}

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

		public override String ToString()
		{
			String attributes = "";

            // A null name falls back to the literal Bookmark, so the output always has a text:name
            // attribute.
            attributes += " text:name=\"" + ((name != null) ? Util.EncodeEscapeCharacters(name) : "Bookmark") + "\"";
			
			// Self-closing marker; any content is appended after it, not inside it.
			string xmlBookmark =  "<text:bookmark-end" + attributes + "/>";

            for (int i = 0; i < content.Count; i++)
            {
                xmlBookmark = xmlBookmark + content[i].ToString();
            }

			return xmlBookmark;	
		}

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public IList<IParagraphContent> Content
		{
			get { return content; }
		}

		public string Name
		{
			get { return name; }
			set { this.name = value; }
		}
	}
}
