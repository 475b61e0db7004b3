/*
 * Models a text:span run: the style-name and class-names attributes plus an ordered list of inline
 * content items. A span is either built through the Add methods, each of which appends to the end
 * of the list, or read from XML, where Parse takes the attributes and hands the children to
 * Paragraph.Parse. ToString writes the list back out in the same order. Clone copies it item by
 * item. GetContentElements flattens it into one list and sets each direct child's parent to this
 * span.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public class AttributedText : IParagraphContent, IContentElement
    {
		private string style;
		private string classNames;
		private IContentElement parent;
		/// <summary>
		/// Starts empty so the Add methods work on a new span; Parse replaces this list with the
		/// one Paragraph.Parse returns.
		/// </summary>
		private IList<IParagraphContent> content = new List<IParagraphContent>();

		public AttributedText()
		{

		}

        internal AttributedText(InternalXmlReader reader)
        {
			Parse(reader);
        }

		/// <summary>
		/// The depth is passed unchanged to Paragraph.Parse; the one-argument constructor uses the
		/// default of 0.
		/// </summary>
		internal AttributedText(InternalXmlReader reader, int depth)
		{
			Parse(reader, depth);
		}

		public void AddSpace()
		{
			AddSpace(1);
		}

		/// <summary>
		/// A count of zero or less adds nothing; AddSpace(3) adds a single Space item holding 3,
		/// not three separate items.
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
			Text text1 = new Text(text);
			content.Add(text1);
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

		public void Add(IParagraphContent paragraphContent)
        {
			content.Add(paragraphContent);
        }

		private void Parse(InternalXmlReader reader, int depth = 0)
		{
			style = reader.XmlReader.GetAttribute("style-name", Namespace.Text);
			classNames = reader.XmlReader.GetAttribute("class-names", Namespace.Text);

			// The reader is expected to sit on the span's start element, so the attributes above
			// must be read before Paragraph.Parse moves past it.
			content = Paragraph.Parse(reader, "span", Namespace.Text, depth);
		}

		/// <summary>
		/// The result is depth-first: each direct child comes before its own descendants, so a span
		/// holding a Hyperlink that holds a Text yields [Hyperlink, Text]. Each item must also
		/// implement IContentElement, since the foreach casts it and throws InvalidCastException
		/// otherwise.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IContentElement element in content)
			{
				// Parent links of direct children are set only here, so GetParent on them returns
				// this span only after this method has run.
				element.SetParent(this);

				contentElements.Add(element);

				foreach (IContentElement child in element.GetContentElements())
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
		/// Deep copy of the content items; the parent link is not copied, so the clone starts
		/// detached.
		/// </summary>
		public AttributedText Clone()
        {
			AttributedText clone = new AttributedText();
			clone.classNames = classNames;

			foreach (IParagraphContent con in content)
			{
				clone.content.Add(con.Clone());
			}

			clone.style = style;

			return clone;
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			// A null attribute is left out entirely, while an empty string is still written as an
			// empty attribute value.
			if (style != null)
			{
				xml += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (classNames != null)
			{
				xml += " text:class-names=\"" + Util.EncodeEscapeCharacters(classNames) + "\"";
			}

			// A span with no content still gets both an opening and a closing tag.
			xml = "<text:span" + xml + ">";

			for (int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}

			xml += "</text:span>";

			return xml;
		}

		/// <summary>
		/// Returns the live list, so edits made through it change what ToString writes and what
		/// Clone copies.
		/// </summary>
		public IList<IParagraphContent> Content
		{
			get { return content; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string ClassNames
		{
			get { return classNames; }
			set { classNames = value; }
		}
	}
}
