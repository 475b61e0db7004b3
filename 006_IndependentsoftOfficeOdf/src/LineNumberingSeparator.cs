using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents the string that separates numbered from non-numbered lines.
	/// </summary>
	public class LineNumberingSeparator
    {
        private string text;
        /// <summary>
        /// -1 means unset, and the increment attribute is then omitted on output.
        /// </summary>
        private int increment = -1;

        public LineNumberingSeparator()
        {
        }

        internal LineNumberingSeparator(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementLocalName = "linenumbering-separator";
            string startElementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            string incrementString = reader.XmlReader.GetAttribute("increment", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (incrementString != null && incrementString.Length > 0)
            {
                increment = Util.ParseInteger(incrementString);
            }

            // ReadString moves the reader onto the text child, or stays on the element if it is
            // empty. The loop below then finds the end tag from there.
            text = reader.ReadString();

            // Because the text was already consumed, the loop only needs to reach the matching end
            // tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == startElementLocalName && reader.XmlReader.NamespaceURI == startElementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

		public LineNumberingSeparator Clone()
		{
            LineNumberingSeparator clone = new LineNumberingSeparator();
			clone.text = text;
            clone.increment = increment;
			return clone;
		}

        public override string ToString()
        {
            string attributes = "";

            if (increment > -1)
            {
                attributes += " text:increment=\"" + increment.ToString() + "\"";
            }

            string xml = "<text:linenumbering-separator" + attributes + ">";

            // Text is escaped on output. Null text yields an empty element pair.
            if (text != null)
            {
                xml += Util.EncodeEscapeCharacters(text);
            }

            xml += "</text:linenumbering-separator>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the character that is used to separate numbered from non-numbered text lines.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets or sets a line number step that defines how line numbers incrementally increase, for example, every fifth line is numbered.
        /// </summary>
        public int Increment
        {
            get { return increment; }
            set { increment = value; }
        }
    }
}
