/*
 * Represents a text:bookmark element in paragraph content that holds its own ordered list of child
 * paragraph items, such as text, spaces, tabs, links, fields, notes and nested bookmarks. Items
 * are added through the Add overloads or, when loading, built by handing the reader to
 * Paragraph.ParseContent. GetContentElements walks the children into a flat list and links each
 * direct child's parent to this bookmark. Clone copies the child tree, and ToString writes the
 * name attribute followed by the children's markup in order.
 */
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class Bookmark : IParagraphContent
	{
		private string name;
		private IContentElement parent;
		/// <summary>
		/// Ordered child items. Every Add overload appends to the end, and Parse swaps in the list
		/// returned by Paragraph.ParseContent.
		/// </summary>
		private IList<IParagraphContent> content = new List<IParagraphContent>();

		public Bookmark()
		{

		}

		internal Bookmark(XmlReader reader)
		{
			Parse(reader);
		}

		public void AddSpace()
		{
			AddSpace(1);
		}

		/// <summary>
		/// A count of zero or less adds nothing. Otherwise one Space item carrying the whole count
		/// is appended, so AddSpace(3) adds one item, not three.
		/// </summary>
		public void AddSpace(int spaceCount)
		{
			if (spaceCount > 0)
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
		/// Accepts any item type that has no overload of its own; it appends just as the typed
		/// overloads do.
		/// </summary>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}

		private void Parse(XmlReader reader)
		{
			name = reader.GetAttribute("name", Namespace.TEXT_URI);
			// Passes this element's name and namespace to the shared paragraph parser, whose
			// result becomes the whole child list.
			content = Paragraph.ParseContent(reader, "bookmark", Namespace.TEXT_URI);
		}

        /// <summary>
        /// Builds a pre-order flattening: each direct child, followed by everything that child's
        /// GetContentElements reports. For content [Text, Hyperlink] where the hyperlink reports
        /// one inner element, the result holds three entries: Text, Hyperlink, then that inner
        /// element. Parents of direct children are set here as a side effect, so they are linked
        /// only after this method has run.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach(IParagraphContent item in content)
            {
                item.SetParent(this);
                contentElements.Add(item);

				foreach (IContentElement child in item.GetContentElements())
				{
					contentElements.Add(child);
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
        /// Each child is copied through its own Clone, so the copy gets new items rather than
        /// shared ones. The parent link is not copied and stays null until SetParent is called on
        /// the copy.
        /// </summary>
        public Bookmark Clone()
        {
            Bookmark copy = new Bookmark();

            foreach (IParagraphContent item in content)
			{
				copy.content.Add(item.Clone());
			}

            copy.name = name;

            return copy;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// Always writes both the opening and the closing tag, even with no children. The name is
		/// escaped with Util.ReplaceXmlChars and left out entirely when null.
		/// </summary>
		public override string ToString()
		{
			string str = "";
			if (name != null)
			{
				str = str + " text:name=\"" + Util.ReplaceXmlChars(name) + "\"";
			}

			string value = "<text:bookmark" + str + ">";

			for (int i = 0; i < content.Count; i++)
			{
				value += content[i].ToString();
			}

			value += "</text:bookmark>";
			return value;
		}

		/// <summary>
		/// There is no setter; callers edit the live list returned here.
		/// </summary>
		public IList<IParagraphContent> Content
		{
			get
			{
				return this.content;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
	}
}
