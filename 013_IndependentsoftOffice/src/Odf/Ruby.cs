using System.Collections.Generic;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a ruby element.
    /// </summary>
    public class Ruby : IParagraphContent
    {
        private string style;
        private RubyText rubyText;
        private IList<IParagraphContent> content = new List<IParagraphContent>();
        private IContentElement parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Ruby()
        {
        }

        /// <summary>
        /// Expects the reader on the text:ruby start tag.
        /// </summary>
        internal Ruby(OdfDocumentReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Adds a text space to the ruby. The space will have a length of one.
        /// </summary>
        public void AddSpace()
        {
            AddSpace(1);
        }

        /// <summary>
        /// Adds space to the ruby.
        /// </summary>
        /// <param name="spaceCount">The number of spaces to add.</param>
        public void AddSpace(int spaceCount)
        {
            // Zero or negative counts add nothing.
            if (spaceCount > 0)
            {
                Space space = new Space(spaceCount);
                content.Add(space);
            }
        }

        /// <summary>
        /// Adds a tab stop to the ruby.
        /// </summary>
        public void AddTab()
        {
            Tab tab = new Tab();
            content.Add(tab);
        }

        /// <summary>
        /// Adds a line break to the ruby.
        /// </summary>
        public void AddLineBreak()
        {
            LineBreak lineBreak = new LineBreak();
            content.Add(lineBreak);
        }

        /// <summary>
        /// Adds a text element to the ruby.
        /// </summary>
        /// <param name="text">The text string to be added to the ruby.</param>
        public void Add(string text)
        {
            Text textElement = new Text(text);
            content.Add(textElement);
        }

        /// <summary>
        /// Adds a text element as a ruby content element.
        /// </summary>
        /// <param name="text">The text element to add.</param>
        public void Add(Text text)
        {
            content.Add(text);
        }

        /// <summary>
        /// Adds an annotation element as a ruby content element.
        /// </summary>
        /// <param name="annotation">The annotation element to add.</param>
        public void Add(Annotation annotation)
        {
            content.Add(annotation);
        }

        /// <summary>
        /// Adds an attributed text element as a ruby content element.
        /// </summary>
        /// <param name="attributedText">The attributed text element to add.</param>
        public void Add(AttributedText attributedText)
        {
            content.Add(attributedText);
        }

        /// <summary>
        /// Adds an hyperlink element as a ruby content element.
        /// </summary>
        /// <param name="hyperlink">The hyperlink element to add.</param>
        public void Add(Hyperlink hyperlink)
        {
            content.Add(hyperlink);
        }

        /// <summary>
        /// Adds a field element as a ruby content element.
        /// </summary>
        /// <param name="field">The field element to add.</param>
        public void Add(Field field)
        {
            content.Add(field);
        }

        /// <summary>
        /// Adds a bookmark element as a ruby content element.
        /// </summary>
        /// <param name="bookmark">The bookmark element to add.</param>
        public void Add(Bookmark bookmark)
        {
            content.Add(bookmark);
        }

        /// <summary>
        /// Adds a bookmark start eleement as a ruby content element.
        /// </summary>
        /// <param name="bookmarkStart">The bookmark start element to add.</param>
        public void Add(BookmarkStart bookmarkStart)
        {
            content.Add(bookmarkStart);
        }

        /// <summary>
        /// Adds a bookmark end element as a ruby content element.
        /// </summary>
        /// <param name="bookmarkEnd">The bookmark end element to add.</param>
        public void Add(BookmarkEnd bookmarkEnd)
        {
            content.Add(bookmarkEnd);
        }

        /// <summary>
        /// Adds a change element as a ruby content element.
        /// </summary>
        /// <param name="change">The change element to add.</param>
        public void Add(Change change)
        {
            content.Add(change);
        }

        /// <summary>
        /// Adds a change end element as a ruby content element.
        /// </summary>
        /// <param name="changeEnd">The change end element to add.</param>
        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        /// <summary>
        /// Adds a change start element as a ruby content element.
        /// </summary>
        /// <param name="changeStart">The change start element to add.</param>
        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        /// <summary>
        /// Adds a shape element as a ruby content element.
        /// </summary>
        /// <param name="shape">The shape element to add.</param>
        public void Add(Shape shape)
        {
            content.Add(shape);
        }

        /// <summary>
        /// Adds a note element as a ruby content element.
        /// </summary>
        /// <param name="note">The note element to add.</param>
        public void Add(Note note)
        {
            content.Add(note);
        }

        /// <summary>
        /// Adds a ruby element as a ruby content element.
        /// </summary>
        /// <param name="ruby">The ruby element to add.</param>

        public void Add(Ruby ruby)
        {
            content.Add(ruby);
        }

        /// <summary>
        /// Adds a point reference element as a ruby content element.
        /// </summary>
        /// <param name="pointReference">The point reference element to add.</param>
        public void Add(PointReference pointReference)
        {
            content.Add(pointReference);
        }

        /// <summary>
        /// Adds a range reference element as a ruby content element.
        /// </summary>
        /// <param name="rangeReference">The range reference element to add.</param>
        public void Add(RangeReference rangeReference)
        {
            content.Add(rangeReference);
        }

        /// <summary>
        /// Adds an element of type IParagraphContent as a ruby content element.
        /// </summary>
        public void Add(IParagraphContent paragraphContent)
        {
            content.Add(paragraphContent);
        }

        /// <summary>
        /// Style is read before the loop because the loop moves the reader off the start tag.
        /// </summary>
        private void Parse(OdfDocumentReader reader)
        {
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Walks the ruby's children until its own end tag, or stops at once for a self-closing
            // ruby.
            while (true)
            {
                if (reader.XmlReader.IsStartElement("ruby-text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0"))
                {
                    // A second ruby-text child would replace the first.
                    rubyText = new RubyText(reader);
                }
                else if (reader.XmlReader.IsStartElement("ruby-base", "urn:oasis:names:tc:opendocument:xmlns:text:1.0"))
                {
                    // Replaces the content list rather than appending to it, so only the last
                    // ruby-base is kept.
                    content = Paragraph.Parse(reader, "ruby-base", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                }

                // Tested after a child has been parsed as well, since the child parsers advance
                // the reader.
                if (reader.XmlReader.LocalName == "ruby" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Only the base content is walked; the ruby text is not a content element and is not
        /// returned. Sets this ruby as the parent of each direct child as a side effect.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IParagraphContent paragraphContent in content)
            {
                paragraphContent.SetParent(this);
                contentElements.Add(paragraphContent);

                foreach (IContentElement element in paragraphContent.GetContentElements())
                {
                    contentElements.Add(element);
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
        /// Deep copy of style, ruby text and base content; the parent is not copied.
        /// </summary>
        public Ruby Clone()
        {
            Ruby ruby = new Ruby();

            ruby.style = style;

            if (rubyText != null)
            {
                ruby.rubyText = rubyText.Clone();
            }

            foreach (IParagraphContent paragraphContent in content)
            {
                ruby.content.Add(paragraphContent.Clone());
            }

            return ruby;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// The base is written before the ruby text. An empty base leaves out the ruby-base element
        /// entirely, and a null ruby text leaves out ruby-text.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            str += "<text:ruby";

            if (style != null)
            {
                str += " text:style-name=\"" + Ops.EncodeXml(style) + "\"";
            }

            str += ">";

            if (content.Count > 0)
            {
                str += "<text:ruby-base>";
                for (int i = 0; i < content.Count; i++)
                {
                    str += content[i].ToString();
                }
                str += "</text:ruby-base>";
            }

            if (rubyText != null)
            {
                str += rubyText.ToString();
            }

            str += "</text:ruby>";

            return str;
        }

        /// <summary>
        /// Gets ruby content.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            // The live list is returned, so callers can add or remove base content directly.
            get { return content; }
        }

        /// <summary>
        /// Gets or sets style name.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets the ruby text of the ruby above the ruby base.
        /// </summary>
        public RubyText RubyText
        {
            get { return rubyText; }
            set { rubyText = value; }
        }
    }
}
