using System;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a span index entry.
    /// </summary>
    public class SpanIndexEntry :  ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
    {
        private string style;
        private string text;

        /// <summary>
        /// Gets or sets a style.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Creates a new empty span index entry.
        /// </summary>
        public SpanIndexEntry()
        {
        }

        internal SpanIndexEntry(InternalXmlReader parser)
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            string localName = "index-entry-span";
            string uri = Namespace.TEXT;

            // A missing style-name leaves the style null, and ToString then writes no attribute
            // for it.
            this.style = parser.XmlReader.GetAttribute("style-name", Namespace.TEXT);
            this.text = parser.ReadString();

            // Moves on to the closing span, or stops at once when the element is self-closing.
            while (!(parser.XmlReader.LocalName == localName && parser.XmlReader.NamespaceURI == uri && parser.XmlReader.NodeType == XmlNodeType.EndElement) &&
                (!(parser.XmlReader.IsEmptyElement && parser.XmlReader.LocalName == localName && parser.XmlReader.NamespaceURI == uri)))
            {
                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the span index entry.
        /// </summary>
        /// <returns>Copy of the span index entry.</returns>
        public SpanIndexEntry Clone()
        {
            return new SpanIndexEntry() { style = this.style, text = this.text };
        }

        IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
        {
            return Clone();
        }

        ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the span index entry xml representation.
        /// </summary>
        /// <returns>A String representation of the span index entry xml representation.</returns>
        public override string ToString()
        {
            string result = "";

            if (style != null)
            {
                result += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }            
           
            return "<text:index-entry-span" + result + ">" + Util.EncodeEscapeCharacters(text) + "</text:index-entry-span>";
        }
    }
}
