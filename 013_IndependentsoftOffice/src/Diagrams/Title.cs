namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// CT_UnicodeString
    /// </summary>
    public class Title
    {
        private string language;
        private string val;
        
        /// <summary>
		/// Initializes an empty instance of the <see cref="Title"/> class. 
		/// </summary>
        public Title()
        {

        }

        internal Title(PackagePart b)
        {
            Parse(b);
        }

        private void Parse(PackagePart b)
        {
            // The title has no child content, so the loop only moves the reader to the element's
            // end.
            string tagName = "title";

            // Both attributes must be read while the reader is on the start element. A missing
            // attribute leaves the field null, and ToString then omits it.
            language = b.xmlReader.GetAttribute("lang");
            val = b.xmlReader.GetAttribute("val");

            while (!(b.xmlReader.LocalName == tagName && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (b.xmlReader.LocalName == tagName && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }

                // A self-closing title, the usual form, has no end tag, so this stops the loop on
                // the element itself.
                if (b.xmlReader.IsEmptyElement && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.LocalName == tagName)
                {
                    break;
                }

                b.xmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies all members of <see cref="Title"/> to a new instance.
        /// </summary>
        public Title Clone()
        {
            Title colors = new Title();

            // Strings are immutable, so copying the references gives an independent copy.
            colors.language = language;
            colors.val = val;

            return colors;
        }

        /// <summary>
        /// Returns a string that represents the current element.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            string attributes = "";

            if (language != null)
            {
                // Values are escaped before being placed inside double-quoted attributes, so
                // quotes and markup characters in the text do not break the element.
                attributes = attributes + " lang=\"" + Utils.ConvertEscapeCharToString(language) + "\"";
            }
            if (val != null)
            {
                attributes = attributes + " val=\"" + Utils.ConvertEscapeCharToString(val) + "\"";
            }

            // The title is always written self-closing. With both fields null the result is
            // "<dgm:title />".
            xml = "<dgm:title" + attributes + " />";

            return xml;
        }

        /// <summary>
        /// Gets or sets a the language identifier.
        /// </summary>
        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        /// <summary>
        /// Gets or sets a the value. 
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
