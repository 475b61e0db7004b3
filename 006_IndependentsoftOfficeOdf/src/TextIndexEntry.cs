/*
 * Models the text:index-entry-text piece of an index entry template, whose only data is an
 * optional style name. It is read from XML by Parse, copied with Clone, and written back by
 * ToString as a self-closing element that has the style attribute only when a style is set.
 */
namespace Independentsoft.Office.Odf
{
    public class TextIndexEntry : ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
    {
        private string style;

        public TextIndexEntry()
        {
        }

        internal TextIndexEntry(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the style while the reader is still on the start element, then reads forward until
        /// the element's end tag; an empty element ends the loop at once without a further Read.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string name = "index-entry-text";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            while (true)
            {
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TextIndexEntry Clone()
        {
            TextIndexEntry clone = new TextIndexEntry();
            clone.style = style;

            return clone;
        }

        /// <summary>
        /// Both interface Clone methods return the same kind of copy, so one entry type can sit in
        /// both table-of-contents and illustration-index templates.
        /// </summary>
        IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
        {
            return this.Clone();
        }

        ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string root = "";

            if (style != null)
            {
                root += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            return "<text:index-entry-text" + root + "/>";
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }
    }
}
