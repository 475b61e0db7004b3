/*
 * Models an ODF number:currency-style element: it is built from a reader positioned on that
 * element, deep-copied, and turned back into XML text. Parse first reads the element's attributes,
 * then walks the nodes after it until the matching end tag, filling the text properties, the
 * prefix and suffix text, the number part, the currency symbol and the style mappings. Clone
 * copies every field and duplicates the nested objects, and Copy exposes Clone to code that only
 * knows the base Style. ToString writes each attribute only when it is set, then the children in a
 * fixed order.
 */
namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Representation of a currency style in style list. 
    /// </summary>
    public class CurrencyStyle : Style
    {
        /// <summary>
        /// Language, country, title and the three transliteration strings stay null when the
        /// attribute is absent, and a null value leaves that attribute out of ToString's output.
        /// </summary>
        private string language;
        private string country;
        private string title;
        /// <summary>
        /// Both flags default to false, and ToString writes them only when they are true, so false
        /// and absent produce the same XML.
        /// </summary>
        private bool isVolatile;
        private bool autoOrder;        
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        /// <summary>
        /// None is the "not set" value: Parse keeps it when the attribute is missing or empty, and
        /// ToString then omits the attribute.
        /// </summary>
        private TransliterationStyle transliterationStyle = TransliterationStyle.None;
        /// <summary>
        /// Created up front so Clone and ToString can call it without a null check; Parse replaces
        /// it when a style:text-properties child is present.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// Parse decides which of these two fields a number:text element fills by whether a number
        /// element has already been read.
        /// </summary>
        private string prefixCurrencySymbolText;
        private string suffixCurrencySymbolText;
        /// <summary>
        /// The symbol and the number part stay null when the element has no such child; Clone and
        /// ToString both check for null before using them.
        /// </summary>
        private CurrencySymbol symbol;
        private Number number;
        /// <summary>
        /// Never null; the StyleMappings getter hands out this same list, so items callers add to
        /// it are cloned and written like parsed ones.
        /// </summary>
        private System.Collections.Generic.IList<StyleMapping> styleMappings = new System.Collections.Generic.List<StyleMapping>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CurrencyStyle ()
        {
        }

        /// <summary>
        /// Constructs a currency style.
        /// </summary>
        /// <param name="name">The name of the style.</param>
        public CurrencyStyle (string name)
        {
            // The name field is inherited from Style and becomes the style:name attribute in
            // ToString.
            this.name = name;
        }

        /// <summary>
        /// The reader must sit on the currency-style start element, because Parse reads the
        /// attributes from the current node before it advances.
        /// </summary>
        internal CurrencyStyle (OdfReader reader)
        {
            Parse(reader);
        }
        
        private void Parse (OdfReader reader)
        {
            // Used only by the exit test, so the loop stops at this element's own end and not at
            // the end of a child.
            string elementName = "currency-style";
            string elementNameSpace = Constants.NumberNameSpace;

            name = reader.XmlReader.GetAttribute("name", Constants.StyleNameSpace);
            displayName = reader.XmlReader.GetAttribute("display-name", Constants.StyleNameSpace);
            language = reader.XmlReader.GetAttribute("language", Constants.NumberNameSpace);
            country = reader.XmlReader.GetAttribute("country", Constants.NumberNameSpace);
            title = reader.XmlReader.GetAttribute("title", Constants.NumberNameSpace);
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", Constants.NumberNameSpace);
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", Constants.NumberNameSpace);
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", Constants.NumberNameSpace);

            // These three are kept as strings first so that a missing or empty attribute leaves
            // the field at its default instead of being parsed.
            string volatileString = reader.XmlReader.GetAttribute("volatile", Constants.StyleNameSpace);
            string autoOrderString = reader.XmlReader.GetAttribute("automatic-order", Constants.NumberNameSpace);
            string transliterationStyleString = reader.XmlReader.GetAttribute("transliteration-style", Constants.NumberNameSpace);
            
            if (volatileString != null && volatileString.Length > 0)
            {
                // Only a non-empty value reaches the parser; otherwise isVolatile keeps its
                // default of false.
                isVolatile = Office.Internal.StringHelper.ParseBool(volatileString);
            }

            if (autoOrderString != null && autoOrderString.Length > 0)
            {
                autoOrder = Office.Internal.StringHelper.ParseBool(autoOrderString);
            }

            if (transliterationStyleString != null && transliterationStyleString.Length > 0)
            {
                // A missing or empty value leaves transliterationStyle at None.
                transliterationStyle = StyleHelper.ParseTransliterationStyle(transliterationStyleString);
            }

            // Stays true until a number, scientific-number or fraction child is read. Example:
            // children text "$", number, text " USD" give prefix "$" and suffix " USD". Two text
            // children before the number both go to the prefix, and the later one overwrites the
            // earlier.
            bool isFirstIntegerPartParsed = true;

            // The first pass runs on the currency-style element itself: no branch matches it, and
            // if it is self-closing the exit test stops the loop at once.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == Constants.StyleNameSpace)
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == Constants.NumberNameSpace)
                {
                    // Text read before any number part is the prefix; text read after it is the
                    // suffix.
                    if (isFirstIntegerPartParsed)
                    {
                        prefixCurrencySymbolText = reader.ReadElementContentAsStringLiteral();
                    }
                    else
                    {
                        suffixCurrencySymbolText = reader.ReadElementContentAsStringLiteral();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == Constants.NumberNameSpace)
                {
                    // The three number kinds share one field, so if more than one appears, the
                    // last one read wins.
                    number = new DecimalNumber(reader);
                    isFirstIntegerPartParsed = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scientific-number" && reader.XmlReader.NamespaceURI == Constants.NumberNameSpace)
                {
                    number = new ScientificNumber(reader);
                    isFirstIntegerPartParsed = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fraction" && reader.XmlReader.NamespaceURI == Constants.NumberNameSpace)
                {
                    number = new Fraction(reader);
                    isFirstIntegerPartParsed = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "currency-symbol" && reader.XmlReader.NamespaceURI == Constants.NumberNameSpace)
                {
                    symbol = new CurrencySymbol(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == Constants.StyleNameSpace)
                {
                    // Mappings are appended in document order, and ToString writes them back in
                    // that order.
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }

                // The test also matches on name and namespace, so an end tag or self-closing child
                // with another name does not end the loop.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNameSpace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances to the next node; the branches above only test the node the reader
                // currently sits on.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the currency style.
        /// </summary>
        /// <returns>A currency text style.</returns>
        public CurrencyStyle Clone ()
        {
            // Strings and value fields are assigned directly, while the number, symbol, text
            // properties and each mapping are copied, so changing those objects on the copy leaves
            // the original unchanged.
            CurrencyStyle copy = new CurrencyStyle();
            copy.autoOrder = autoOrder;
            copy.isVolatile = isVolatile;
            copy.country = country;

            copy.displayName = displayName;
            copy.language = language;
            copy.name = name;
            // A null number part stays null in the copy instead of causing a call on null.
            if (number != null)
            {
                copy.number = number.Copy();
            }
            
            copy.prefixCurrencySymbolText = prefixCurrencySymbolText;

            // The copy starts with its own empty list, so each mapping clone is added to that list
            // in the original order.
            foreach (StyleMapping style in styleMappings)
            {
                copy.styleMappings.Add(style.Clone());
            }
            copy.suffixCurrencySymbolText = suffixCurrencySymbolText;
            if (symbol != null)
            {
                copy.symbol = symbol.Clone();
            }
            // No null check is needed, because textProperties is created with the object and Parse
            // only ever replaces it with a new instance.
            copy.textProperties = textProperties.Clone();
            copy.title = title;
            copy.transliterationCountry = transliterationCountry;
            copy.transliterationFormat = transliterationFormat;
            copy.transliterationLanguage = transliterationLanguage;
            copy.transliterationStyle = transliterationStyle;

            return copy;
        }

        /// <summary>
        /// Lets code that holds only a Style get a full copy of this type through Clone.
        /// </summary>
        internal override Style Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Attribute text is built first so the start tag can be finished in one step; each
            // string value goes through EncodeXml, and each boolean is written only as "true".
            string properties = "";            

            if (name != null)
            {
                properties += " style:name=\"" + Office.Internal.StringHelper.EncodeXml(name) + "\"";
            }

            if (displayName != null)
            {
                properties += " style:display-name=\"" + Office.Internal.StringHelper.EncodeXml(displayName) + "\"";
            }

            if (language != null)
            {
                properties += " number:language=\"" + Office.Internal.StringHelper.EncodeXml(language) + "\"";
            }

            if (country != null)
            {
                properties += " number:country=\"" + Office.Internal.StringHelper.EncodeXml(country) + "\"";
            }

            if (title != null)
            {
                properties += " number:title=\"" + Office.Internal.StringHelper.EncodeXml(title) + "\"";
            }

            if (isVolatile)
            {
                properties += " number:volatile=\"true\"";
            }

            if (autoOrder)
            {
                properties += " number:automatic-order=\"true\"";
            }

            if (transliterationFormat != null)
            {
                properties += " number:transliteration-format=\"" + Office.Internal.StringHelper.EncodeXml(transliterationFormat) + "\"";
            }

            if (transliterationLanguage != null)
            {
                properties += " number:transliteration-language=\"" + Office.Internal.StringHelper.EncodeXml(transliterationLanguage) + "\"";
            }

            if (transliterationCountry != null)
            {
                properties += " number:transliteration-country=\"" + Office.Internal.StringHelper.EncodeXml(transliterationCountry) + "\"";
            }

            if (transliterationStyle != TransliterationStyle.None)
            {
                // The enum is turned into its attribute text by StyleHelper, the same helper
                // family Parse uses to read it.
                properties += " number:transliteration-style=\"" + StyleHelper.ToString(transliterationStyle) + "\"";
            }

            // Example: name "C1", prefix "$" and a decimal number give a start tag with
            // style:name="C1", then a number:text holding "$", then the number's own XML, then the
            // closing tag. Start and end tags are always written, even when there are no children.
            string value = "<number:currency-style" + properties + ">";
            string text = textProperties.ToString();

            // The text-properties XML is appended only when TextProperties.IsEmpty reports that it
            // holds something.
            if (!TextProperties.IsEmpty(text))
            {
                value += text;
            }

            if (prefixCurrencySymbolText != null)
            {
                // The prefix and suffix are XML encoded, like the attributes and the symbol text.
                value = value + "<number:text>" + Office.Internal.StringHelper.EncodeXml(prefixCurrencySymbolText) + "</number:text>";
            }

            // The number part writes its own XML, which sits between the prefix and suffix text.
            if (number != null)
            {
                value += number.ToString();
            }

            if (suffixCurrencySymbolText != null)
            {
                value = value + "<number:text>" + Office.Internal.StringHelper.EncodeXml(suffixCurrencySymbolText) + "</number:text>";
            }

            // The symbol is always written after the suffix text, wherever it stood among the
            // children that were read.
            if (symbol != null)
            {
                value += symbol.ToString();
            }

            // Each mapping writes its own XML, one after another in list order.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                value += styleMappings[i].ToString();                
            }
            
            value += "</number:currency-style>";

            return value;
        }

        /// <summary>
        /// Language of a currency (human readable language representation).
        /// </summary>
        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                // Setting null removes number:language from the XML that ToString writes.
                language = value;
            }
        }

        /// <summary>
        /// Country of a currency (human readable country representation).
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
        /// Human readable title of a style.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Setting null removes number:title from the output.
                title = value;
            }
        }


        /// <summary>
        /// Indicates wether a style is volatile or not.
        /// </summary>
        public bool IsVolatile
        {
            get
            {
                return isVolatile;
            }
            set
            {
                // Only true is written out; false produces no attribute.
                isVolatile = value;
            }
        }


        /// <summary>
        /// Indicates wether the order of a style is automatic or not.
        /// </summary>
        public bool AutoOrder
        {
            get
            {
                return autoOrder;
            }
            set
            {
                // Only true adds number:automatic-order="true" to the output.
                autoOrder = value;
            }
        }


        /// <summary>
        /// Format string of a style transliteration.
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
        /// Language of a style transliteration.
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
        /// Country of a style transliteration.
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
        /// Style of a style transliteration.
        /// </summary>
        public TransliterationStyle TransliterationStyle
        {
            get
            {
                return transliterationStyle;
            }
            set
            {
                // Assigning None removes number:transliteration-style from the output.
                transliterationStyle = value;
            }
        }


        /// <summary>
        /// Style of a text.
        /// </summary>
        public TextProperties TextProperties
        {
            // There is no setter, so callers change text formatting by editing the returned
            // instance in place.
            get
            {
                return textProperties;
            }
        }


        /// <summary>
        /// Currency symbol text of a currency style placed before a number.
        /// </summary>
        public string PrefixCurrencySymbolText
        {
            get
            {
                return prefixCurrencySymbolText;
            }
            set
            {
                // ToString writes this before the number part; null omits that number:text
                // element.
                prefixCurrencySymbolText = value;
            }
        }


        /// <summary>
        /// Currency symbol text of a currency style placed after a number.
        /// </summary>
        public string SuffixCurrencySymbolText
        {
            get
            {
                return suffixCurrencySymbolText;
            }
            set
            {
                // ToString writes this after the number part; null omits that number:text element.
                suffixCurrencySymbolText = value;
            }
        }


        /// <summary>
        /// Element to insert a currency symbol in a currency style.
        /// </summary>
        public CurrencySymbol Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                // Assigning null drops the currency-symbol element from the output.
                symbol = value;
            }
        }


        /// <summary>
        /// Element to insert a number in a currency style.
        /// </summary>
        public Number Number
        {
            get
            {
                return number;
            }
            set
            {
                // Takes any Number subtype; Parse fills it with DecimalNumber, ScientificNumber or
                // Fraction, and Clone copies it through Copy.
                number = value;
            }
        }


        /// <summary>
        /// Gets a list of style mappings.
        /// </summary>
        public System.Collections.Generic.IList<StyleMapping> StyleMappings
        {
            get
            {
                // Returns the live list itself, not a copy, so adding or removing items here
                // changes what ToString and Clone see.
                return styleMappings;
            }
        }
    }
}
