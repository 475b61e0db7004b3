using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a ruby element in a document content.
    /// </summary>
    public class Ruby : IParagraphContent
    {
    	private string style;
        private RubyText rubyText;

        private IContentElement parent;
        /// <summary>
        /// Holds the ruby-base content. Parsing replaces this list as a whole instead of adding to
        /// it.
        /// </summary>
        private IList<IParagraphContent> content = new List<IParagraphContent>();
       
        /// <summary>
        /// Creates new ruby.
        /// </summary>
        public Ruby()
        {
        }

        internal Ruby(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Adds a space character.
        /// </summary>
        public void AddSpace()
        {
            AddSpace(1);
        }

        /// <summary>
        /// Adds space characters.
        /// </summary>
        /// <param name="spaceCount">Number of space character.</param>
        public void AddSpace(int spaceCount)
        {
            // A count of zero or below adds nothing.
            if(spaceCount > 0)
            {
                Space space = new Space(spaceCount);
                content.Add(space);
            }
        }

        /// <summary>
        /// Adds tabulation character.
        /// </summary>
        public void AddTab()
        {
            Tab tab = new Tab();
            content.Add(tab);
        }

        /// <summary>
        /// Adds line break character.
        /// </summary>
        public void AddLineBreak()
        {
            LineBreak lineBreak = new LineBreak();
            content.Add(lineBreak);
        }

        /// <summary>
        /// Adds text to the ruby element.
        /// </summary>
        /// <param name="text">Text to be added.</param>
        public void Add(string text)
        {
            Text textTemp = new Text(text);
            content.Add(textTemp);
        }

        /// <summary>
        /// Adds text to the ruby element.
        /// </summary>
        /// <param name="text">Text to be added.</param>
        public void Add(Text text)
        {
            content.Add(text);
        }

        /// <summary>
        /// Adds annotation to the ruby element.
        /// </summary>
        /// <param name="annotation">Annotation to be added.</param>
        public void Add(Annotation annotation)
        {
            content.Add(annotation);
        }

        /// <summary>
        /// Adds attributedtext to the ruby element.
        /// </summary>
        /// <param name="attributedText">AttributedText to be added.</param>
        public void Add(AttributedText attributedText)
        {
            content.Add(attributedText);
        }
        
        /// <summary>
        /// Adds hyperlink to the ruby element.
        /// </summary>
        /// <param name="hyperlink">Hyperlink to be added.</param>
        public void Add(Hyperlink hyperlink)
        {
            content.Add(hyperlink);
        }

        /// <summary>
        /// Adds field to the ruby element.
        /// </summary>
        /// <param name="field">Field to be added.</param>
        public void Add(Field field)
        {
            content.Add(field);
        }

        /// <summary>
        /// Adds bookmark to the ruby element.
        /// </summary>
        /// <param name="bookmark">Bookmark to be added.</param>
        public void Add(Bookmark bookmark)
        {
            content.Add(bookmark);
        }

      	/// <summary>
        /// Adds bookmark start to the ruby element.
        /// </summary>
        /// <param name="bookmarkStart">BookmarkStart to be added.</param>
        public void Add(BookmarkStart bookmarkStart)
        {
            content.Add(bookmarkStart);
        }

     	/// <summary>
        /// Adds bookmark end to the ruby element.
        /// </summary>
        /// <param name="bookmarkEnd">BookmarkEnd to be added.</param>
        public void Add(BookmarkEnd bookmarkEnd)
        {
            content.Add(bookmarkEnd);
        }

              	/// <summary>
        /// Adds shape to the ruby element.
        /// </summary>
        /// <param name="shape">Shape to be added.</param>
        public void Add(Shape shape)
        {
            content.Add(shape);
        }

		/// <summary>
		/// Adds change to the ruby element.
        /// </summary>
        /// <param name="change">Change to be added.</param>
        public void Add(Change change)
        {
            content.Add(change);
        }

		/// <summary>
		/// Adds change end to the ruby element.
        /// </summary>
        /// <param name="changeEnd">ChangeEnd to be added.</param>
        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

 		/// <summary>
 		/// Adds change start to the ruby element.
        /// </summary>
        /// <param name="changeStart">ChangeStart to be added.</param>
        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

         /// <summary>
        /// Adds note to the ruby element.
        /// </summary>
        /// <param name="note">Note to be added.</param>
        public void Add(Note note)
        {
            content.Add(note);
        }
        
        /// <summary>
        /// Adds ruby to the ruby element.
        /// </summary>
        /// <param name="ruby">Ruby to be added.</param>
        public void Add(Ruby ruby)
        {
            content.Add(ruby);
        }

         /// <summary>
        /// Adds cross reference to the ruby element.
        /// </summary>
        /// <param name="pointReference">PointReference to be added.</param>
        public void Add(PointReference pointReference)
        {
            content.Add(pointReference);
        }

          /// <summary>
        /// Adds cross reference to the ruby element.
        /// </summary>
        /// <param name="rangeReference">RangeReference to be added.</param>
        public void Add(RangeReference rangeReference)
        {
            content.Add(rangeReference);
        }

        /// <summary>
        /// Adds paragraph content to the ruby element.
        /// </summary>
        /// <param name="paragraphContent">IParagraphContent to be added.</param>
        public void Add(IParagraphContent paragraphContent)
        {
            content.Add(paragraphContent);
        }

        /// <summary>
        /// Reads the style, the ruby-text and the ruby-base. If either child appears more than
        /// once, the last one read is kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "ruby";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
           
            while(true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ruby-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    rubyText = new RubyText(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ruby-base" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Paragraph.Parse receives the ruby-base name so it knows which end tag to
                    // stop at.
                    content = Paragraph.Parse(reader, "ruby-base", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                }

                // The end-of-ruby test comes after the child parsers, so their own end tags do not
                // stop this loop.
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNs && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets child elements.
        /// </summary>
        /// <returns>A list of IContentElement derived child element instances.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Lists the base content depth-first and sets each item's parent to this ruby. The
            // ruby-text is not included.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach(IContentElement element in content)
            {
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement child in element.GetContentElements())
                {
                    contentElements.Add(child);
                }
            }

            return contentElements;
        }

     	/// <summary>
        /// Gets the parent element.
        /// </summary>
        /// <returns>A IContentElement derived element.</returns>
    	public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public Ruby Clone()
        {
            // The ruby-text and the base content are cloned deeply. The parent link is not copied.
            Ruby result = new Ruby();
            result.style = style;

            if(rubyText != null)
            {
                result.rubyText = rubyText.Clone();
            }

            foreach(IParagraphContent temp in content)
            {
                result.content.Add(temp.Clone());
            }

            return result;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes ="";

            if(style != null)
            {
                attributes += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            string tempString = "<text:ruby" + attributes + ">";

            // The ruby-base wrapper is written only when there is content, and always before the
            // ruby-text.
            if(content.Count > 0)
            {
                tempString += "<text:ruby-base>";

                for(int i = 0; i < content.Count; i++)
                {
                    tempString += content[i].ToString();
                }

                tempString += "</text:ruby-base>";
            }

            if(rubyText != null)
            {
                tempString += rubyText.ToString();
            }

            tempString += "</text:ruby>";

            return tempString;
        }

        /// <summary>
        /// Gets the list of the ruby base content.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Gets or sets value od ODF's style attribute.
        /// </summary>
        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets reference to the ruby text.
        /// </summary>
        public RubyText RubyText
        {
            get
            {
                return rubyText;
            }
            set
            {
                rubyText = value;
            }
        }
    }
}
