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

            // Missing or empty attributes keep the defaults: Key.None and descending (false).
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
            // This class parses attributes in the text namespace but writes them in the table
            // namespace.
            string attributes = "";

            if (key != Odf.Key.None)
            {
                attributes = attributes + " table:key=\"" + Conversion.ToString(key) + "\"";
            }

            // Only true is written out; false is left out, and a reader falling back to its own
            // default may not treat that as false.
            if (sortAscending)
            {
                attributes = attributes + " table:sort-ascending=\"true\"";
            }

            // Always written as a self-closing element with no children.
            return "<table:sort-key" + attributes + "/>";
        }
    }
}
