/*
 * Holds a <number:currency-symbol> element, made of the symbol text and optional language and
 * country attributes, which Parse reads from XML, Clone copies and ToString writes back as markup.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class CurrencySymbol
    {
        private string country;
        private string language;
        private string text;


        public CurrencySymbol()
        {
        }

        public CurrencySymbol(string text)
        {
            this.text = text;
        }

        public CurrencySymbol(string text, string language)
        {
            this.text = text;
            this.language = language;
        }

        public CurrencySymbol(string text, string language, string country)
        {
            this.text = text;
            this.language = language;
            this.country = country;
        }

        internal CurrencySymbol(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "currency-symbol";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

            // Attributes come from the element the reader is on when Parse starts, and the text is
            // read before the loop.
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            text = reader.ReadString();

            // Advances until the closing <number:currency-symbol> tag, or stops at once on a
            // self-closing element, leaving the reader there for the caller.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public CurrencySymbol Clone()
        {
            // All three fields are strings, which are immutable, so copying the references gives
            // an independent copy.
            CurrencySymbol cloned = new CurrencySymbol();

            cloned.country = country;
            cloned.language = language;
            cloned.text = text;

            return cloned;
        }

        public override string ToString()
        {
            // Language and country are written only when non-null, and values are escaped. The
            // start and end tags are always written, so a null text gives an element with no
            // content.
            string element = "";

            if (language != null)
            {
                element = element + " number:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }
            if (country != null)
            {
                element = element + " number:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
            }

            string xml = "<number:currency-symbol" + element + ">";

            if (text != null)
            {
                xml = xml + Util.EncodeEscapeCharacters(text);
            }

            xml = xml + "</number:currency-symbol>";

            return xml;
        }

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
