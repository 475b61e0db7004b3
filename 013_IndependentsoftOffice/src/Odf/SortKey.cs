namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a sort key.
    /// </summary>
    public class SortKey
    {
        private bool sortAscending;
        private Key key = Odf.Key.None;

        /// <summary>
        /// Gets or sets a key.
        /// </summary>
        public Key Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Gets or sets a sort ascending property.
        /// </summary>
        public bool SortAscending
        {
            get { return sortAscending; }
            set { sortAscending = value; }
        }

        /// <summary>
        /// Creates a new empty sort key.
        /// </summary>
        public SortKey()
        {
        }

        internal SortKey(ResponseParser parser)
        {
            Parse(parser);
        }

        private void Parse(ResponseParser parser)
        {
            string localName = "sort-key";
            string uri = Namespace.TEXT;

            // A missing or empty key keeps Key.None; a missing or empty sort-ascending reads as
            // ascending (true), the format's default.
            string attribute = parser.XmlReader.GetAttribute("key", Namespace.TEXT);
            if (attribute != null && attribute.Length > 0)
            {
                this.key = Conversion.ToKey(attribute);
            }

            attribute = parser.XmlReader.GetAttribute("sort-ascending", Namespace.TEXT);
            if (attribute != null && attribute.Length > 0)
            {
                this.sortAscending = StringUtility.ToBoolean(attribute);
            }
            else
            {
                this.sortAscending = true;
            }

            // Moves the reader to this element's end tag, or stays put when the element is
            // self-closing.
            while (!(parser.XmlReader.LocalName == localName && parser.XmlReader.NamespaceURI == uri && parser.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
                (!(parser.XmlReader.IsEmptyElement && parser.XmlReader.LocalName == localName && parser.XmlReader.NamespaceURI == uri)))
            {
                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the sort key.
        /// </summary>
        /// <returns>Copy of the sort key.</returns>
        public SortKey Clone()
        {
            return new SortKey() { key = this.key, sortAscending = this.sortAscending };
        }

        /// <summary>
        /// Returns a String representation of the sort key xml representation.
        /// </summary>
        /// <returns>A String representation of the sort key xml representation.</returns>
        public override string ToString()
        {
            // This class parses and writes attributes in the text namespace.
            string attributes = "";

            if (key != Odf.Key.None)
            {
                attributes = attributes + " text:key=\"" + Conversion.ToString(key) + "\"";
            }

            // Both true and false are written out, so a reader does not fall back to its own
            // default.
            attributes = attributes + " text:sort-ascending=\"" + (sortAscending ? "true" : "false") + "\"";

            // Always written as a self-closing element with no children.
            return "<text:sort-key" + attributes + "/>";
        }
    }
}
