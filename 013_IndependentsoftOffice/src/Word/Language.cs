namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies languages used for a run of text.
    /// </summary>
    public class Language
    {
        private string complexScript;
        private string eastAsia;
        private string latin;

        /// <summary>
        /// Gets or sets the language for complex script characters contained within the parent run.
        /// </summary>
        public string ComplexScript
        {
            set { complexScript = value; }
            get { return complexScript; }
        }

        /// <summary>
        /// Gets or sets the language for East Asian characters contained within the parent run.
        /// </summary>
        public string EastAsia
        {
            set { eastAsia = value; }
            get { return eastAsia; }
        }

        /// <summary>
        /// Gets or sets the language for Latin text contained within the parent run.
        /// </summary>
        public string Latin
        {
            set { latin = value; }
            get { return latin; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Language()
        {
        }

        /// <summary>
        /// Reads attributes of the w:lang element the reader is positioned on, then consumes it.
        /// </summary>
        internal Language(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Missing attributes leave the matching property null, so ToString omits them and the
        /// output keeps the same attribute set.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // w:val holds the Latin language, w:eastAsia the East Asian one and w:bidi the complex
            // script one.
            this.latin = reader.XmlReader.GetAttribute("val", Namespace.W);
            this.eastAsia = reader.XmlReader.GetAttribute("eastAsia", Namespace.W);
            this.complexScript = reader.XmlReader.GetAttribute("bidi", Namespace.W);

            // Advances until the reader sits on this element's end tag or on the element itself
            // when it is self-closing, so the caller resumes after it.
            while(reader.XmlReader.LocalName != "lang" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>deep copy of this object</returns>
        public Language Clone()
        {
            Language copy = new Language();

            copy.complexScript = complexScript;
            copy.eastAsia = eastAsia;
            copy.latin = latin;

            return copy;
        }

        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            // Only non-null languages are written. An all-null instance yields "<w:lang />".
            string xml = "";

            if(this.latin != null)
            {
                // Values are escaped so quotes or ampersands cannot break the attribute.
                xml += " w:val=\"" + System.Security.SecurityElement.Escape(latin) + "\"";
            }

            if(this.eastAsia != null)
            {
                xml += " w:eastAsia=\"" + System.Security.SecurityElement.Escape(eastAsia) + "\"";
            }

            if(this.complexScript != null)
            {
                xml += " w:bidi=\"" + System.Security.SecurityElement.Escape(complexScript) + "\"";
            }

            return "<w:lang" + xml + " />";
        }
    }
}
