namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Inserts a currency symbol in a currency style.
    /// </summary>
    public class CurrencySymbol
    {
        private string country;
        private string language;
        private string text;

        /// <summary>
        /// Constructs a currency symbol.
        /// </summary>
        public CurrencySymbol()
        {

        }

        /// <summary>
        /// Constructs a currency symbol.
        /// </summary>
        /// <param name="text">A text of the currency symbol.</param>
        public CurrencySymbol(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Constructs a currency symbol.
        /// </summary>
        /// <param name="text">A text of the currency symbol.</param>
        /// <param name="language">A language of the currency symbol.</param>
        public CurrencySymbol(string text, string language)
        {
            this.text = text;
            this.language = language;
        }

        /// <summary>
        /// Constructs a currency symbol.
        /// </summary>
        /// <param name="text">A text of the currency symbol.</param>
        /// <param name="language">A language of the currency symbol.</param>
        /// <param name="country">A country of the currency symbol.</param>
        public CurrencySymbol(string text, string language, string country)
        {
            this.text = text;
            this.language = language;
            this.country = country;
        }

        internal CurrencySymbol(OdfReader reader)
        {
            Parse(reader);
        }
        
        /// <summary>
        /// Attributes must be read before ReadElementContentAsStringLiteral moves the reader past
        /// the start element.
        /// </summary>
        private void Parse(OdfReader reader)
        {            
            string elementName = "currency-symbol";
            string elementNameSpace = Constants.NumberNameSpace;

            language = reader.XmlReader.GetAttribute("language", Constants.NumberNameSpace);
            country = reader.XmlReader.GetAttribute("country", Constants.NumberNameSpace);

            // The symbol text is read as one literal; an empty element gives whatever that reader
            // returns for no content.
            text = reader.ReadElementContentAsStringLiteral();

            // Advances until the reader sits on the closing currency-symbol element or on a
            // self-closing one, so the parent's loop resumes right after this element. Without a
            // matching end the loop keeps calling Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNameSpace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the currency symbol.
        /// </summary>
        /// <returns>A currency symbol.</returns>
        public CurrencySymbol Clone()
        {
            // All fields are strings, so a field-by-field copy is enough to make the copy
            // independent.
            CurrencySymbol copy = new CurrencySymbol();
            copy.country = country;
            copy.language = language;            
            copy.text = text;

            return copy;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Null language and country are left out rather than written as empty attributes.
            string properties = "";            

            if (language != null)
            {
                properties += " number:language=\"" + Office.Internal.StringHelper.EncodeXml(language) + "\"";
            }

            if (country != null)
            {
                properties += " number:country=\"" + Office.Internal.StringHelper.EncodeXml(country) + "\"";
            }            

            string value = "<number:currency-symbol" + properties + ">";
            
            // Unlike the prefix and suffix text in CurrencyStyle, the symbol text is XML-encoded
            // here. A null text still writes an open and close tag with nothing between them.
            if (text != null)
            {
                value += Office.Internal.StringHelper.EncodeXml(text);
            }

            value += "</number:currency-symbol>";

            return value;
        }

        /// <summary>
        /// Language of a currency symbol (human readable language representation).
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
        /// Country of a currency symbol.
        /// </summary>
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }

        /// <summary>
        /// Text of a currency symbol.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }
}
