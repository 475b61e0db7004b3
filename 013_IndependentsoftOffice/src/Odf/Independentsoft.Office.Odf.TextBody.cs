/*
 * Models a text:span: an optional style name and class-names string plus an ordered list of inline
 * content. The Add overloads append to that list, Parse fills it from an OdfReader through
 * Paragraph.ParseTextContent, and ToString writes a span holding every child's XML in order.
 * GetContentElements flattens the tree and sets parent links on the direct children, and Clone
 * deep-copies the content without the parent.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class AttributedText : IParagraphContent, IContentElement
	{
		private string style;
		private string classNames;
		/// <summary>
		/// Replaced outright by Parse; the Content property exposes this live list.
		/// </summary>
		private IList<IParagraphContent> content = new List<IParagraphContent>();
		private IContentElement parent;

		public AttributedText()
		{
		}

		/// <summary>
		/// The reader must be on the text:span start element. The length argument is passed
		/// unchanged to ParseTextContent, and this constructor uses 0, the same as the optional
		/// default.
		/// </summary>
		internal AttributedText(OdfReader reader)
		{
			Parse(reader, 0);
		}

		internal AttributedText(OdfReader reader, int length)
		{
			Parse(reader, length);
		}

		public void AddSpace()
		{
			AddSpace(1);
		}

		/// <summary>
		/// Counts of zero or less add nothing. AddSpace(3) appends one Space built with 3, not
		/// three separate items.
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
			content.Add (tab);
		}

		public void AddLineBreak()
		{
			LineBreak lineBreak = new LineBreak();
			content.Add(lineBreak);
		}

		public void Add(string text)
		{
			Text odfText = new Text(text);
			content.Add(odfText);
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

		public void Add(Fields.Field field)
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

		public void Add(Drawing.Shape shape)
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
		/// Catch-all overload that accepts any IParagraphContent, including types with no dedicated
		/// Add.
		/// </summary>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}

		private void Parse(OdfReader reader, int length = 0)
		{
			// Attributes are read before ParseTextContent moves the reader past the start element.
			string styleName = reader.XmlReader.GetAttribute("style-name", Odf.Namespace.TEXT);
            // Read from text:class-names, the same attribute name that ToString writes.
            string classNamesString = reader.XmlReader.GetAttribute("class-names", Odf.Namespace.TEXT);

            if(styleName != null)
			{
				style = styleName;
			}

			if (classNamesString != null)
			{
				classNames = classNamesString;
			}

			// Swaps in the list that ParseTextContent returns, discarding any earlier content;
			// "span" in the text namespace names the end tag that ends the scan.
			content = Paragraph.ParseTextContent(reader, "span", Odf.Namespace.TEXT, length);
        }

        /// <summary>
        /// Same depth-first flattening as the other containers: each direct child, then its
        /// descendants, with this span set as parent of each direct child.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> result = new List<IContentElement>();

            foreach (IParagraphContent paragraphContent in content)
            {
                IContentElement contentElement = paragraphContent;
                contentElement.SetParent(this);
                result.Add(contentElement);

                foreach (IContentElement element in contentElement.GetContentElements())
                {
                    result.Add(element);
                }
            }

            return result;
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
		/// The parent link is not copied, so the clone starts detached until a container calls
		/// SetParent.
		/// </summary>
		public AttributedText Clone()
		{
			AttributedText attributedText = new AttributedText();

			foreach (IParagraphContent content in this.content)
			{
				attributedText.content.Add(content.Clone());
			}

			attributedText.style = style;
			attributedText.classNames = classNames;

			return attributedText;
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Unlike Annotation.ToString, every child is written whatever its type; a null style or
		/// classNames leaves out that attribute.
		/// </summary>
		public override string ToString()
		{
			string xml = "";
			string properties = "";

			if (style != null)
			{
				properties = properties + " text:style-name=\"" + Util.ToXmlValue(style) + "\"";
			}

			if (classNames != null)
			{
				properties = properties + " text:class-names=\"" + Util.ToXmlValue(classNames) + "\"";
			}

			xml = "<text:span" + properties + ">";

			for (int i = 0; i < content.Count; i++)
			{
				xml = xml + content[i].ToString();
			}

			xml = xml + "</text:span>";

			return xml;
		}

		public IList<IParagraphContent> Content
		{
			get
			{
				return content;
			}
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
