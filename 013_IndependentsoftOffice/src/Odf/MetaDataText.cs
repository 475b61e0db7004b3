using System.Collections.Generic;

using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a text of a metadata information
	/// </summary>
    public class MetaDataText : IParagraphContent, IContentElement
    {
        /// <summary>
        /// Ordered paragraph children; ToString emits them in this list order.
        /// </summary>
        private IList<IParagraphContent> content = new List<IParagraphContent>();
		private string id;
		private IContentElement parent;

		/// <summary>
		/// Initializes a new instance of the <see cref="Independentsoft.Office.Odf.MetaDataText"/> class.
		/// </summary>
        public MetaDataText()
        {
        }

		internal MetaDataText(Particle particle)
        {
            Parse(particle);
        }

		/// <summary>
		/// Appends one whitespace character to the end of this element's content.
		/// </summary>		
		public void AddSpace()
		{
			AddSpace(1);
		}

		/// <summary>
		/// Appends a specified number of space characters to the end of this element's content.
		/// </summary>
		/// <param name="spaceCount">The number of space characters to append to the end of this element's content.</param>
		public void AddSpace(int spaceCount)
		{
			// Zero or negative counts add nothing rather than an empty space element.
			if (spaceCount > 0)
			{
				Space space = new Space(spaceCount);
				content.Add(space);
			}
		}

		/// <summary>
		/// Appends one tab character to the end of this element's content.
		/// </summary>
		public void AddTab()
		{
			Tab tab = new Tab();
			content.Add(tab);
		}

		/// <summary>
		/// Appends one line break character to the end of this element's content.
		/// </summary>
		public void AddLineBreak()
		{
			LineBreak lineBreak = new LineBreak();
			content.Add(lineBreak);
		}

		/// <summary>
		/// Appends a text to the end of this element's content.
		/// </summary>
		/// <param name="text">A text to append to the end of this element's content.</param>
		public void Add(string text)
		{
			Independentsoft.Office.Odf.Text newText = new Independentsoft.Office.Odf.Text(text);
			content.Add(newText);
		}

		/// <summary>
		/// Appends a text to the end of this element's content.
		/// </summary>
		/// <param name="text">A text to append to the end of this element's content.</param>
		public void Add(Text text)
		{
			content.Add(text);
		}

		/// <summary>
		/// Appends an annotation to the end of this element's content.
		/// </summary>
		/// <param name="annotation">An annotation to append to the end of this element's content.</param>
		public void Add(Annotation annotation)
		{
			content.Add(annotation);
		}

		/// <summary>
		/// Appends a formatted text to the end of this element's content.
		/// </summary>
		/// <param name="attributedText">A formatted text to append to the end of this element's content.</param>
		public void Add(AttributedText attributedText)
		{
			content.Add(attributedText);
		}

		/// <summary>
		/// Appends a hyperlink to the end of this element's content.
		/// </summary>
		/// <param name="hyperlink">A hyperlink to append to the end of this element's content.</param>
		public void Add(Hyperlink hyperlink)
		{
			content.Add(hyperlink);
		}

		/// <summary>
		/// Appends a field to the end of this element's content.
		/// </summary>
		/// <param name="field">A field to append to the end of this element's content.</param>
		public void Add(Independentsoft.Office.Odf.Fields.Field field)
		{
			content.Add(field);
		}

		/// <summary>
		/// Appends a bookmark reference element to the end of this element's content.
		/// </summary>
		/// <param name="bookmark">A bookmark reference element to append to the end of this element's content.</param>
		public void Add(Bookmark bookmark)
		{
			content.Add(bookmark);
		}

		/// <summary>
		/// Appends a bookmark start element to the end of this element's content.
		/// </summary>
		/// <param name="bookmarkStart">A bookmark start element to append to the end of this element's content.</param>
		public void Add(BookmarkStart bookmarkStart)
		{
			content.Add(bookmarkStart);
		}

		/// <summary>
		/// Appends a bookmark end element to the end of this element's content.
		/// </summary>
		/// <param name="bookmarkEnd">A bookmark end element to append to the end of this element's content.</param>
		public void Add(BookmarkEnd bookmarkEnd)
		{
			content.Add(bookmarkEnd);
		}

		/// <summary>
		/// Appends a change element to the end of this element's content.
		/// </summary>
		/// <param name="change">A change element to append to the end of this element's content.</param>
		public void Add(Change change)
		{
			content.Add(change);
		}

		/// <summary>
		/// Appends a change end element to the end of this element's content.
		/// </summary>
		/// <param name="changeEnd">A change end element to append to the end of this element's content.</param>
		public void Add(ChangeEnd changeEnd)
		{
			content.Add(changeEnd);
		} 

		/// <summary>
		/// Appends a change start element to the end of this element's content.
		/// </summary>
		/// <param name="changeStart">A change start element to append to the end of this element's content.</param>
		public void Add(ChangeStart changeStart)
		{
			content.Add(changeStart);
		}

		/// <summary>
		/// Appends a shape to the end of this element's content.
		/// </summary>
		/// <param name="shape">A shape to append to the end of this element's content.</param>
		public void Add(Independentsoft.Office.Odf.Drawing.Shape shape)
		{
			content.Add(shape);
		}

		/// <summary>
		/// Appends a note to the end of this element's content.
		/// </summary>
		/// <param name="note">A note to append to the end of this element's content.</param>
		public void Add(Note note)
		{
			content.Add(note);
		}

		/// <summary>
		/// Appends ruby text to the end of this element's content.
		/// </summary>
		/// <param name="ruby">A ruby text to append to the end of this element's content.</param>
		public void Add(Ruby ruby)
		{
			content.Add(ruby);
		}

		/// <summary>
		/// Appends a point reference element to the end of this element's content.
		/// </summary>
		/// <param name="pointReference">A point reference element to append to the end of this element's content.</param>
		public void Add(PointReference pointReference)
		{
			content.Add(pointReference);
		}

		/// <summary>
		/// Appends a range reference element to the end of this element's content.
		/// </summary>
		/// <param name="rangeReference">A range reference element to append to the end of this element's content.</param>
		public void Add(RangeReference rangeReference)
		{
			content.Add(rangeReference);
		}

		/// <summary>
		/// Appends a paragraph content to the end of this element's content.
		/// </summary>
		/// <param name="paragraphContent">A paragraph content to append to the end of this element's content.</param>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}

        /// <summary>
        /// The id is read from the office namespace, or without a namespace when absent there.
        /// </summary>
        private void Parse(Particle particle)
        {
			id = particle.xmlTextReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			if (id == null)
			{
				id = particle.xmlTextReader.GetAttribute("id");
			}
            // Children are read until the end of this text element in the dc namespace, which the
            // helper uses as the closing tag.
            content = Paragraph.ParseContent(particle, "text", "http://purl.org/dc/elements/1.1/");
        }

		/// <summary>
		/// Returns a list of content elements
		/// </summary>
		/// <returns>A list of content elements</returns>
		public IList<IContentElement> GetContentElements()
		{
			// Flattens the tree depth first: each direct child is followed by all of its own
			// descendants.
			IList<IContentElement> elements = new List<IContentElement>();

			foreach (IParagraphContent item in content)
			{
				// Reading the elements also re-parents each direct child to this instance, so the
				// call has a side effect.
				item.SetParent(this);
				// A child that is not an IContentElement is added as null.
				elements.Add(item as IContentElement);

				foreach (IContentElement e in item.GetContentElements())
				{
					elements.Add(e);
				}
			}

			return elements;
		}

		/// <summary>
		/// Gets the parent of this element.
		/// </summary>
		/// <returns>The parent element.</returns>
		public IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Sets the parent of this element.
		/// </summary>
		/// <param name="p">The parent of this content element.</param>
		void IContentElement.SetParent(IContentElement p)
		{
			parent = p;
        }

		/// <summary>
		/// Creates a new copy of this instance.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
        public MetaDataText Clone()
        {
            // The parent link is not copied; the clone starts detached until a container sets it.
            MetaDataText cloned = new MetaDataText();
            cloned.Id = id;

            foreach (IParagraphContent item in content)
            {
                // Each child is cloned, so edits to the copy's content leave the original alone.
                cloned.content.Add(item.Clone());
            }

            return cloned;
        }

		/// <summary>
		/// Explicit interface form so generic paragraph-content cloning returns a deep copy through
		/// the typed Clone.
		/// </summary>
		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns the content as a string.
		/// </summary>
		/// <returns> A string representing the content.</returns>
		public override string ToString()
		{
			string text = "";

			if (id != null)
			{
				text += " id='" + Utilities.EncodeToXml(id) + "'";
			}

			// The id attribute is built first and then wrapped, because the start tag is only
			// known once attributes are collected.
			text = "<dc:text" + text + ">";

			for (int i = 0; i < content.Count; i++)
			{
				text += content[i].ToString();
			}
			
			text += "</dc:text>";
			
			return text;
		}

		/// <summary>
		/// Gets a list of content of this element.
		/// </summary>
        public IList<IParagraphContent> Content
        {
            // Returns the live list; changes made through it alter what ToString writes.
            get { return content; }
        }

		/// <summary>
		/// Gets or sets a value that allows an application to provide an identification scheme for revision marks.
		/// </summary>
		public string Id 
		{
			get { return id; }
			set { id = value; }
		}
    }
}
