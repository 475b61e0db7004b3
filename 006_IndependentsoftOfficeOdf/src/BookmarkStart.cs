/*
 * Represents text:bookmark-start as a name plus a list of paragraph content, built either through
 * the Add overloads or by Paragraph.Parse from a reader. GetContentElements exposes that content
 * to tree walkers and makes this object the parent of each direct child. ToString writes a
 * self-closing bookmark-start element followed by the serialized content, and Clone copies the
 * name and clones every item.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
	public class BookmarkStart : IParagraphContent, IContentElement
	{
		private string											name;
		private IContentElement									parent;
		/// <summary>
		/// Never null: it starts empty and is replaced by the parsed list when the object is built
		/// from a reader.
		/// </summary>
		private IList<IParagraphContent>						content = new List<IParagraphContent>();

		public BookmarkStart()
		{
		}

		internal BookmarkStart(InternalXmlReader reader)
		{
			Parse(reader);
		}

		public void AddSpace()
		{
			AddSpace(1);	
		}

		/// <summary>
		/// A count of zero or less is ignored; a positive count becomes one Space item holding that
		/// count.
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
		/// Creates a new Text from the string. The overloads taking objects store the given
		/// instance itself.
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
		/// Accepts any IParagraphContent. GetContentElements expects every item to implement
		/// IContentElement as well.
		/// </summary>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}

		/// <summary>
		/// Reads the name from the start element before Paragraph.Parse consumes the children up to
		/// the bookmark-start end element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            content = Paragraph.Parse(reader, "bookmark-start", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		}

        /// <summary>
        /// Pre-order flattening: each direct child, then whatever that child reports. The parent is
        /// set only on direct children; nested ones get theirs from their own containers.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // The implicit cast in this foreach throws InvalidCastException for any item that is
            // not an IContentElement.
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
		/// Items are cloned through IParagraphContent.Clone and the name is copied; the parent is
		/// not.
		/// </summary>
		public BookmarkStart Clone()
		{
			BookmarkStart clone = new BookmarkStart();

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

            // Here the fallback Bookmark also passes through Util.EncodeEscapeCharacters, just as
            // a real name does.
            attributes += " text:name=\"" + Util.EncodeEscapeCharacters((name != null) ? name : "Bookmark") + "\"";
			
			// Self-closing marker, with the content written after it as following siblings.
			string xmlBookmark =  "<text:bookmark-start" + attributes + "/>";

            for (int i = 0; i < content.Count; i++)
            {
                xmlBookmark = xmlBookmark + content[i].ToString();
            }

			return xmlBookmark;	
		}

		/// <summary>
		/// Live list; callers can change the content through it directly.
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
