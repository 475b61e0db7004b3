/*
 * Holds the style name and plain text of a ruby-text element. The internal constructor reads both
 * from an InternalXmlReader and leaves the reader on the element's end, Clone copies both fields,
 * and ToString writes them back with Util.EncodeEscapeCharacters applied.
 */
namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a piece of text that is displayed above the ruby base.
    /// </summary>
    public class RubyText
    {
        private string style;
        private string text;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RubyText()
        {
        }

        internal RubyText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Only the string from ReadString is kept; any child markup inside ruby-text is not
            // modelled.
            text = reader.ReadString();

            // Advances until the closing text:ruby-text tag or a self-closing text:ruby-text is
            // current, so the enclosing parser continues after this element.
            while ((reader.XmlReader.LocalName == "ruby-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0") == false || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement == false))
            {
                reader.XmlReader.Read();
            }
        }

        public RubyText Clone()
        {
            RubyText rubyText = new RubyText();
            rubyText.style = style;
            rubyText.text = text;

            return rubyText;
        }

        public override string ToString()
        {
            string str = "";

            // A null style or text drops the attribute or the content, but the open and close tags
            // are always written.
            str += "<text:ruby-text";

            if (style != null)
            {
                str += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            str += ">";

            if (text != null)
            {
                str += Util.EncodeEscapeCharacters(text);
            }

            str += "</text:ruby-text>";

            return str;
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
        /// Gets or sets text.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
