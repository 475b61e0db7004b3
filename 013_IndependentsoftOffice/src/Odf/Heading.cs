using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Specifies a heading object.
    /// </summary>
    public class Heading : ITextContent, IIndexContent, IContentElement, ICellContent, Styles.IHeaderFooterContent
    {
        /// <summary>
        /// outlineLevel 0 means unset and is not written. startValue uses -1 as unset so that 0
        /// remains a valid value to write.
        /// </summary>
        private int outlineLevel;
        private bool restartNumbering;
        private bool isListHeader;
        private string number;
        private string style;
        private IList<IParagraphContent> content = new List<IParagraphContent>();
        private int startValue = -1;
        private IContentElement parent;

        /// <summary>
        /// Initializes a new instance of the Heading class.
        /// </summary>
        public Heading()
        {            
        }

        internal Heading(ii reader)
        {
            Read(reader);
        }        

        /// <summary>
        /// Adds a space. Appends space charactor to the heading object.
        /// </summary>
        public void AddSpace()
        {
            AddSpace(1);
        }

        /// <summary>
        /// Adds a space. Appends space chrarcors to the heading object.
        /// </summary>
        /// <param name="spaceCount">Indicates how many space chractors to be appended to the heading object.</param>
        public void AddSpace(int spaceCount)
        {
            // Zero or negative counts add nothing instead of creating an empty Space element.
            if (spaceCount > 0)
            {                
                Space space = new Space(spaceCount);               
                content.Add(space);
            }
        }        

        /// <summary>
        /// Adds a tab. Appends a tab element to the heading object.
        /// </summary>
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
        /// Adds a text object.
        /// </summary>
        /// <param name="text">Specifies a text that is added to the heading.</param>
        public void Add(string text)
        {            
            // The local named content shadows the field, hence the this qualifier on the next
            // line.
            Text content = new Text(text);
            this.content.Add(content);
        }

        /// <summary>
        /// Adds a text object.
        /// </summary>
        /// <param name="text">Specifies a text object that is added to the heading.</param>
        public void Add(Text text)
        {
            content.Add(text);
        }

        /// <summary>
        /// Adds an annotation. A user-visible editing comment that is attached to text in an OpenDocument file.
        /// </summary>
        /// <param name="annotation">The Annotation object.</param>
        public void Add(Annotation annotation)
        {
            content.Add(annotation);
        }

        /// <summary>
        /// Adds a formatted text portion to text content.
        /// </summary>
        /// <param name="attributedText">The AttributedText object.</param>
        public void Add(AttributedText attributedText)
        {
            content.Add(attributedText);
        }

        /// <summary>
        /// Adds a text hyperlink to a heading.
        /// </summary>
        /// <param name="hyperlink">The Hyperlink object.</param>
        public void Add(Hyperlink hyperlink)
        {
            content.Add(hyperlink);
        }

        /// <summary>
        /// Inserts a text field.
        /// </summary>
        /// <param name="field">The Field object.</param>
        public void Add(Fields.Field field)
        {
            content.Add(field);
        }

        /// <summary>
        /// Specifies a bookmark contained in a heading
        /// </summary>
        /// <param name="bookmark">The Bookmark object.</param>
        public void Add(Bookmark bookmark)
        {
            content.Add(bookmark);
        }

        /// <summary>
        /// Boomark start element contained in heading content.
        /// </summary>
        /// <param name="bookmarkStart">The BookmarkStart object.</param>
        public void Add(BookmarkStart bookmarkStart)
        {
            content.Add(bookmarkStart);
        }

        /// <summary>
        /// Bookmark end element contained in heading content.
        /// </summary>
        /// <param name="bookmarkEnd">The BookmarkEnd object.</param>
        public void Add(BookmarkEnd bookmarkEnd)
        {
            content.Add(bookmarkEnd);
        }

        /// <summary>
        /// Add change element contained in heading content.
        /// </summary>
        /// <param name="change">The Change object.</param>
        public void Add(Change change)
        {
            content.Add(change);
        }

        /// <summary>
        /// Add change end element contained in heading content.
        /// </summary>
        /// <param name="changeEnd">The ChangeEnd object.</param>
        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        /// <summary>
        /// Adds change start element contained in heading content.
        /// </summary>
        /// <param name="changeStart">The ChangeStart object.</param>
        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        /// <summary>
        /// Adds a shape.
        /// </summary>
        /// <param name="shape">The Shape object.</param>
        public void Add(Drawing.Shape shape)
        {
            content.Add(shape);
        }

        /// <summary>
        /// Adds a footnote or an endnote.
        /// </summary>
        /// <param name="note">The Note object.</param>
        public void Add(Note note)
        {
            content.Add(note);
        }

        /// <summary>
        /// Adds ruby text to heading content.
        /// </summary>
        /// <param name="ruby">The Ruby object.</param>
        public void Add(Ruby ruby)
        {
            content.Add(ruby);
        }

        /// <summary>
        /// Specifies a cell reference of a spreadsheet document embedded in the heading.
        /// </summary>
        /// <param name="pointReference">The PointReference object.</param>
        public void Add(PointReference pointReference)
        {
            content.Add(pointReference);
        }

        /// <summary>
        /// Adds a cell addresses of a spreadsheet document embedded in the heading.
        /// </summary>
        /// <param name="rangeReference">The RangeReference object.</param>
        public void Add(RangeReference rangeReference)
        {
            content.Add(rangeReference);
        }

        /// <summary>
        /// Adds an object.
        /// </summary>
        /// <param name="paragraphContent">The IParagraphContent object.</param>
        public void Add(IParagraphContent paragraphContent)
        {
            content.Add(paragraphContent);
        }        

        /// <summary>
        /// Reads attributes first, while the reader is still on the heading start element. The
        /// content parse that follows advances past them.
        /// </summary>
        private void Read(ii reader)
        {
            #region Parameters
            string val = reader.wmn.GetAttribute(jv.vtr(173712), jv.vtr(174000));       
            // Style and number keep null when absent, and ToString uses that to omit them.
            style = val;

            val = reader.wmn.GetAttribute(jv.vtr(56496), jv.vtr(174000));
            number = val;

            val = reader.wmn.GetAttribute(jv.vtr(166409), jv.vtr(174000));

            // Empty or missing numeric and boolean attributes keep the defaults: level 0, start
            // value -1 and false flags.
            if (val != null && val.Length > 0)
            {
                outlineLevel = jb.qyo(val);
            }

            val = reader.wmn.GetAttribute(jv.vtr(166427), jv.vtr(174000));

            if (val != null && val.Length > 0)
            {
                restartNumbering = jb.qyn(val);
            }

            val = reader.wmn.GetAttribute(jv.vtr(166889), jv.vtr(174000));

            if (val != null && val.Length > 0)
            {
                startValue = jb.qyo(val);
            }

            val = reader.wmn.GetAttribute(jv.vtr(166885), jv.vtr(174000));

            if (val != null && val.Length > 0)
            {
                isListHeader = jb.qyn(val);
            }
            #endregion

            // Replaces the list created by the field initializer. The parse runs until the
            // heading's end tag.
            content = Paragraph.qdb(reader, jv.vtr(22606), jv.vtr(174000));
        }

        /// <summary>
        /// Also assigns this heading as parent of each direct child as a side effect, so parent
        /// links are only valid after this has been called.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            System.Collections.Generic.IList<IContentElement> contentElements = new System.Collections.Generic.List<IContentElement>();

            foreach (IParagraphContent element in content)
            {
                // Every paragraph content item is used as an IContentElement here. An item that
                // does not implement it fails the cast.
                IContentElement temp = element;

                temp.SetParent(this);
                contentElements.Add(temp);

                foreach (IContentElement item in temp.GetContentElements())
                {
                    contentElements.Add(item);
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
        /// Creates a new object that is a copy of the current heading instance.
        /// </summary>
        /// <returns>A new object that is a copy of this Heading object.</returns>
        public Heading Clone()
        {
            Heading copy = new Heading();

            foreach (IParagraphContent temp in content)
            {
                copy.content.Add(temp.Clone());
            }

            copy.isListHeader = isListHeader;
            copy.outlineLevel = outlineLevel;
            copy.number = number;
            copy.restartNumbering = restartNumbering;
            copy.startValue = startValue;
            copy.style = style;

            return copy;
        }

        /// <summary>
        /// The explicit interface Clone methods all return the same deep copy, typed for each
        /// container that holds headings.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        Styles.IHeaderFooterContent Styles.IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string parameters = "";

            // Attribute order is fixed, and each attribute is written only when it differs from
            // its unset default.
            if (style != null)
            {
                parameters = parameters + jv.vtr(173490) + jb.qyh(style) + jv.vtr(24950);
            }

            if (number != null)
            {
                parameters = parameters + jv.vtr(166902) + jb.qyh(number) + jv.vtr(24950);
            }
            
            if (outlineLevel > 0)
            {
                parameters = parameters + jv.vtr(166855) + outlineLevel + jv.vtr(24950);
            }

            if (restartNumbering)
            {
                parameters = parameters + jv.vtr(166825);
            }

            // Written only when 0 or more, which matches the -1 unset default set in the field
            // initializer.
            if (startValue > -1)
            {
                parameters = parameters + jv.vtr(166794) + startValue + jv.vtr(24950);
            }

            if (isListHeader)
            {
                parameters = parameters + jv.vtr(166814);
            }

            string xml = jv.vtr(166778) + parameters + jv.vtr(32431);

            // The number is written both as an attribute and as a leading child element, so a
            // heading read back has it available in both forms.
            if (number != null)
            {
                xml = xml + jv.vtr(166770) + jb.qyh(number) + jv.vtr(24870);
            }

            int i = 0;

            for (i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            xml += jv.vtr(166732);

            return xml;
        }

        /// <summary>
        /// Gets objects contained in the heading.
        /// </summary>
        public IList<IParagraphContent> Content 
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Gets or sets the outline level.
        /// </summary>
        public int Level
        {
            // Not range-checked. Values of 0 or below are accepted but are not written out.
            get
            {
                return outlineLevel;
            }
            set
            {
                outlineLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to restart numbering.
        /// </summary>
        public bool RestartNumbering
        {
            get
            {
                return restartNumbering;
            }
            set
            {
                restartNumbering = value;
            }
        }

        /// <summary>
        /// Gets or sets the start value.
        /// </summary>
        public int StartValue
        {
            // Set -1 to leave the start value out of the markup.
            get
            {
                return startValue;
            }
            set
            {
                startValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to mark the element with as a numbered list.
        /// </summary>
        public bool IsListHeader
        {
            get
            {
                return isListHeader;
            }
            set
            {
                isListHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the style name of a heading.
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
        /// Gets or sets the current outline number.
        /// </summary>
        public string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }        
    }    
}
