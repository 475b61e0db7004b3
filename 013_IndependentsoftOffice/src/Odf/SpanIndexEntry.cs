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
            string localName = "span";
            string uri = Namespace.TEXT;

            // A missing style-name leaves the style null, and ToString then writes no attribute
            // for it.
            this.style = parser.XmlReader.GetAttribute("style-name", Namespace.TEXT);

            // Skips any child content until the closing span, or stops at once when the element is
            // self-closing; only the style is kept.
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
            return new SpanIndexEntry() { style = this.style };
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
           
            // Always self-closing: any text inside the span is dropped when the entry is written
            // back.
            return "<text:span" + result + "/>";
        }
    }
}
