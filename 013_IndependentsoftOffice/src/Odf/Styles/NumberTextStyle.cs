using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// A number text style specifies the formatting of a number value including some fixed text.
    /// </summary>
    public class NumberTextStyle : Style
    {
        private string language;
        private string country;
        private string title;
        private bool isVolatile;
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        private TransliterationStyle transliterationStyle = TransliterationStyle.None;
        private TextProperties textProperties = new TextProperties();
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();
        private string text;
        private string textContent;

        private Number number;

        public NumberTextStyle()
        {

        }

        public NumberTextStyle(string name)
        {
            this.name = name;
        }

        internal NumberTextStyle(IInternalOdfReader reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Reads the attributes of the current text-style element, then walks forward through its
        /// children until the matching end tag. The reader must be positioned on the start tag. No
        /// number child is read here, so the number field stays null after loading.
        /// </summary>
        private void Read(IInternalOdfReader reader)
        {
            string elementName = "text-style";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:number:1.0";
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            // The volatile attribute is read from and written in the style
            // namespace.
            string attribute = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string attribute2 = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            // An absent or empty volatile attribute leaves the flag false.
            if (attribute != null && attribute.Length > 0)
            {
                isVolatile = UtilPrivate.ToBoolOdf(attribute);
            }
            // An absent or empty transliteration-style attribute keeps the default of None.
            if (attribute2 != null && attribute2.Length > 0)
            {
                transliterationStyle = OdfEnumConverter.ConvertToTransliterationStyle(attribute2);
            }
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Only the last text element is kept. Unlike NumberStyle, no prefix or suffix
                    // split is made here.
                    text = reader.GetInnerText();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-content" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // As with text, a repeated text-content element overwrites the earlier value.
                    textContent = reader.GetInnerText();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping item = new StyleMapping(reader);
                    styleMappings.Add(item);
                }

                // Stops on the closing text-style tag, or at once for a self-closing element.
                // Child readers must leave the reader on their own end tag for this check to work.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones this instance of number text style.
        /// </summary>
        /// <returns>Cloned number text style</returns>
        public NumberTextStyle Clone()
        {
            NumberTextStyle numberTextStyle = new NumberTextStyle();
            numberTextStyle.language = language;
            numberTextStyle.country = country;
            numberTextStyle.name = name;
            numberTextStyle.title = title;
            if (number != null)
            {
                numberTextStyle.number = number.Clone();
            }
            foreach (StyleMapping styleMapping in styleMappings)
            {
                numberTextStyle.styleMappings.Add(styleMapping.Clone());
            }
            numberTextStyle.text = text;
            numberTextStyle.textContent = textContent;
            numberTextStyle.textProperties = textProperties.Clone();
            numberTextStyle.isVolatile = isVolatile;
            numberTextStyle.displayName = displayName;
            numberTextStyle.transliterationFormat = transliterationFormat;
            numberTextStyle.transliterationLanguage = transliterationLanguage;
            numberTextStyle.transliterationCountry = transliterationCountry;
            numberTextStyle.transliterationStyle = transliterationStyle;
            return numberTextStyle;
        }

        internal override Style CloneStyle()
        {
            return Clone();
        }

        /// <summary>
        /// Gets string representation of this instance of number text style.
        /// </summary>
        /// <returns>String representation of this instance</returns>
        public override string ToString()
        {
            // This local shadows the text field, which is why the field is reached through
            // this.text further down.
            string text = "";
            if (name != null)
            {
                text = text + " style:name=\"" + UtilPrivate.ConvertToXmlEncodedString(name) + "\"";
            }
            if (displayName != null)
            {
                text = text + " style:display-name=\"" + UtilPrivate.ConvertToXmlEncodedString(displayName) + "\"";
            }
            if (language != null)
            {
                text = text + " number:language=\"" + UtilPrivate.ConvertToXmlEncodedString(language) + "\"";
            }
            if (country != null)
            {
                text = text + " number:country=\"" + UtilPrivate.ConvertToXmlEncodedString(country) + "\"";
            }
            if (title != null)
            {
                text = text + " number:title=\"" + UtilPrivate.ConvertToXmlEncodedString(title) + "\"";
            }
            if (isVolatile)
            {
                text += " style:volatile=\"true\"";
            }
            if (transliterationFormat != null)
            {
                text = text + " number:transliteration-format=\"" + UtilPrivate.ConvertToXmlEncodedString(transliterationFormat) + "\"";
            }
            if (transliterationLanguage != null)
            {
                text = text + " number:transliteration-language=\"" + UtilPrivate.ConvertToXmlEncodedString(transliterationLanguage) + "\"";
            }
            if (transliterationCountry != null)
            {
                text = text + " number:transliteration-country=\"" + UtilPrivate.ConvertToXmlEncodedString(transliterationCountry) + "\"";
            }
            if (transliterationStyle != TransliterationStyle.None)
            {
                text = text + " number:transliteration-style=\"" + OdfEnumConverter.Parse(transliterationStyle) + "\"";
            }
            // The number field is not written. Fixed text always comes before text content,
            // whatever order they had when read, and mappings come last.
            string text2 = "<number:text-style" + text + ">";
            string text3 = textProperties.ToString();
            // Text properties with nothing set give an empty string and add no child element.
            if (!string.IsNullOrEmpty(text3))
            {
                text2 += text3;
            }
            // Null text or text content means the element is left out; an empty string still
            // writes an empty element.
            if (this.text != null)
            {
                text2 = text2 + "<number:text>" + UtilPrivate.ConvertToXmlEncodedString(this.text) + "</number:text>";
            }
            if (textContent != null)
            {
                text2 = text2 + "<number:text-content>" + UtilPrivate.ConvertToXmlEncodedString(textContent) + "</number:text-content>";
            }
            for (int i = 0; i < styleMappings.Count; i++)
            {
                text2 += styleMappings[i].ToString();
            }
            text2 += "</number:text-style>";
            return text2;
        }

        /// <summary>
        /// Gets or sets the locale that the format is to use.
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
        /// Gets or sets the locale that the format is to use.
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
        /// Gets or sets the format's title.  
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag that is set to true if the numeric format is volatile and changes its meaning depending on the current date.
        /// </summary>
        public bool IsVolatile
        {
            get
            {
                return isVolatile;
            }
            set
            {
                isVolatile = value;
            }
        }

        /// <summary>
        /// Gets or sets number format code that is used to transliterate the text.
        /// </summary>
        public string TransliterationFormat
        {
            get
            {
                return transliterationFormat;
            }
            set
            {
                transliterationFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets language that is used to transliterate the text.
        /// </summary>
        public string TransliterationLanguage
        {
            get
            {
                return transliterationLanguage;
            }
            set
            {
                transliterationLanguage = value;
            }
        }

        /// <summary>
        /// Gets or sets country that is used to transliterate the text.
        /// </summary>
        public string TransliterationCountry
        {
            get
            {
                return transliterationCountry;
            }
            set
            {
                transliterationCountry = value;
            }
        }

        /// <summary>
        /// Gets or sets value that defines how the text is to be transliterated.  
        /// </summary>
        public TransliterationStyle TransliterationStyle
        {
            get
            {
                return transliterationStyle;
            }
            set
            {
                transliterationStyle = value;
            }
        }

        /// <summary>
        /// Returns object containing information about the text properties.
        /// </summary>
        public TextProperties TextProperties
        {
            // No setter; callers change the returned object in place. It is never null after
            // construction or reading.
            get
            {
                return textProperties;
            }
        }

        /// <summary>
        /// Returns object that specifies how a number is formatted.
        /// </summary>
        public Number Number
        {
            // Kept and cloned, but neither read from nor written to XML by this class.
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        /// <summary>
        /// Gets or sets the fixed text that surrounds the output value of the previous element in parentheses.  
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

        /// <summary>
        /// Gets or sets the fixed text string that is to be output as text content attached to the previous element.
        /// </summary>
        public string TextContent
        {
            get
            {
                return textContent;
            }
            set
            {
                textContent = value;
            }
        }

        /// <summary>
        /// Returns list of style mappings containing a map element which specifies another format to use instead of the one specified by the style:data-style-name attribute, if the comparison expression in the style:condition attribute is true.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            // The live list is returned, so changes to it are written by ToString and copied by
            // Clone.
            get { return styleMappings; }
        }
    }
}
