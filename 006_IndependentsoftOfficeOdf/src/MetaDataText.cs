/*
 * Represents a text:meta span inside a paragraph: an optional xml:id plus an ordered list of
 * inline paragraph content. Content is either parsed from XML through Paragraph.Parse or appended
 * through the Add overloads. ToString writes it back as text:meta, wrapping each child's own XML
 * in list order. GetContentElements flattens the tree below the span and records the span as
 * parent of its direct children.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;

using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    public class MetaDataText : IParagraphContent
    {
        private string id;

        /// <summary>
        /// Set only through the explicit IContentElement.SetParent. It stays null until then, and
        /// Clone does not copy it.
        /// </summary>
        IContentElement parent;

        /// <summary>
        /// Parse replaces this list wholesale, so the initial empty list is used only by spans
        /// built with the public constructor.
        /// </summary>
        IList<IParagraphContent> content = new List<IParagraphContent>();

        public MetaDataText()
        {
        }

        internal MetaDataText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        public void AddSpace()
        {
            AddSpace(1);
        }

        /// <summary>
        /// Counts of zero or less are ignored. AddSpace(3) appends one Space element carrying a
        /// count of 3, not three separate elements.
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

        /// <summary>
        /// Wraps the string in a new Text node. The typed overloads below add the given object
        /// itself, so later changes to that object show up in this span's output.
        /// </summary>
        public void Add(string text)
        {
            Text textString = new Text(text);
            content.Add(textString);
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

        public void Add(Independentsoft.Office.Odf.Fields.Field field)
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
        /// Accepts any IParagraphContent, covering types that have no dedicated overload.
        /// </summary>
        public void Add(IParagraphContent paragraphContent)
        {
            content.Add(paragraphContent);
        }

        private void Parse(InternalXmlReader reader)
        {
            // xml:id is read from the XML namespace before Paragraph.Parse moves the reader away
            // from the start tag.
            id = reader.XmlReader.GetAttribute("id", NamespaceConstants.Xml);

            // Paragraph.Parse reads the inline children up to the matching text:meta end tag in
            // the text namespace.
            content = Paragraph.Parse(reader, "meta", NamespaceConstants.Text);
        }

        /// <summary>
        /// Returns a pre-order list in which each direct child is followed by whatever its own
        /// GetContentElements returns; a child A whose list is B gives A, B. SetParent is called on
        /// direct children only, assigning this span as their parent.
        /// </summary>
        public IList<IContentElement> GetContentElements()
         {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                contentElements.Add(element);
                
                foreach (IContentElement subElement in element.GetContentElements())
                {
                    contentElements.Add(subElement);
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
        /// Deep-copies the content through each child's Clone and copies the id. The copy's parent
        /// starts as null.
        /// </summary>
        public MetaDataText Clone()
        {
            MetaDataText metaDataText = new MetaDataText();
            metaDataText.Id = id;

            foreach (IParagraphContent element in content)
            {
                metaDataText.content.Add(element.Clone());
            }

            return metaDataText;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// xml:id is written only when id is non-null; an empty content list still produces an open
        /// and close tag pair.
        /// </summary>
        public override string ToString()
        {
            string attributesString = "";

            if (id != null)
            {
                attributesString += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            string result = "<text:meta" + attributesString + ">";

            for (int i = 0; i < content.Count; i++)
            {
                result += content[i].ToString();
            }

            result += "</text:meta>";

            return result;
        }

        /// <summary>
        /// Returns the live list, so items added or removed through it change what ToString writes.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            get
            {
                return content;
            }
        }

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
    }
}
