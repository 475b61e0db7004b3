/*
 * Models text:bookmark as a named element with a list of paragraph content. The Add overloads and
 * the space, tab and line-break helpers append to that list. The internal constructor reads the
 * name and lets Paragraph.Parse fill the list up to the element's end. GetContentElements flattens
 * the list and sets each direct child's parent, Clone copies the content item by item, and
 * ToString writes a self-closing bookmark element followed by the serialized content.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
	public class Bookmark : IParagraphContent, IContentElement
	{
		private string											name;
		private IContentElement									parent;
		/// <summary>
		/// Items are written by ToString in list order, after the bookmark element.
		/// </summary>
		private IList<IParagraphContent>						content = new List<IParagraphContent>();

		public Bookmark()
		{
		}

		internal Bookmark(InternalXmlReader reader)
		{
			Parse(reader);
		}

		public void AddSpace()
		{
			AddSpace(1);	
		}

		/// <summary>
		/// Zero or negative counts add nothing. A count of 3 adds one Space object built with 3,
		/// not three separate objects.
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
		/// Wraps the string in a new Text item. The typed overloads below add the given object
		/// itself, without copying it.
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
		/// Accepts any paragraph content, but GetContentElements later casts each item to
		/// IContentElement, so the item must implement that too.
		/// </summary>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}

		/// <summary>
		/// The name is read first, while the reader is still on the start element. Paragraph.Parse
		/// then replaces the whole content list with the parsed children.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            content = Paragraph.Parse(reader, "bookmark", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		}

        /// <summary>
        /// Produces a pre-order list in which each direct child is followed by everything it
        /// reports. For example, content [Text, Hyperlink] where the hyperlink reports one element
        /// X gives [Text, Hyperlink, X]. Only direct children get their parent set here; deeper
        /// ones rely on their own GetContentElements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // The foreach casts each stored IParagraphContent to IContentElement, so an item
            // lacking that interface throws InvalidCastException at this point.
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
		/// Each content item is copied through IParagraphContent.Clone, and the name is copied; the
		/// parent is left null.
		/// </summary>
		public Bookmark Clone()
		{
			Bookmark clone = new Bookmark();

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

            // A null name is written as the literal Bookmark, without passing through the escaping
            // helper.
            attributes += " text:name=\"" + ((name != null) ? Util.EncodeEscapeCharacters(name) : "Bookmark") + "\"";
			
			// The bookmark element is self-closing, and the content is appended after it as
			// siblings rather than inside it.
			string xmlBookmark =  "<text:bookmark" + attributes + "/>";

            for (int i = 0; i < content.Count; i++)
            {
                xmlBookmark = xmlBookmark + content[i].ToString();
            }

			return xmlBookmark;	
		}

		/// <summary>
		/// Live list, so changes made through it are seen by ToString, Clone and
		/// GetContentElements.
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
