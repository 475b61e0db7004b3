/*
 * Reads, writes and copies the number:number-style element of an OpenDocument file. Read walks an
 * XML reader from the style's start element to its end tag. It fills the attributes, the text
 * properties, a prefix and a suffix, one number part and any conditional maps. ToString turns the
 * same fields back into an XML string, and Clone makes a deep copy of them. Whether a number:text
 * child becomes the prefix or the suffix depends on where it sits relative to the number element,
 * so Read and ToString both follow that order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// A number style specifies the formatting of a number value. 
    /// </summary>
    public class NumberStyle : Style
    {
        /// <summary>
        /// Locale and title strings stay null when they are absent, and ToString writes each
        /// attribute only when its field is not null.
        /// </summary>
        private string language;
        private string country;
        private string title;
        /// <summary>
        /// Defaults to false. ToString writes style:volatile only when this is true, so a false
        /// value never appears in the output.
        /// </summary>
        private bool isVolatile;
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        /// <summary>
        /// None means the attribute is absent. Read replaces it only for a non-empty attribute, and
        /// ToString leaves the attribute out while the value is None.
        /// </summary>
        private TransliterationStyle transliterationStyle = TransliterationStyle.None;
        /// <summary>
        /// Starts out non-null, and it has no public setter, so only Read replaces it. Clone and
        /// ToString call methods on it without a null check.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// The StyleMappings property returns this same list, so callers add maps to it directly.
        /// </summary>
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();

        /// <summary>
        /// The prefix comes from number:text elements read before any number-like element, and the
        /// suffix from those read after one.
        /// </summary>
        private string prefixText;
        private string suffixText;

        /// <summary>
        /// Holds a DecimalNumber, ScientificNumber or Fraction. If several number-like children
        /// appear, the last one read wins. It stays null if there are none.
        /// </summary>
        private Number number;

        public NumberStyle()
        {

        }

        public NumberStyle(string name)
        {
            // The name field comes from the Style base class. Every other field keeps its default.
            this.name = name;
        }

        internal NumberStyle(IInternalOdfReader reader)
        {
            // The reader must be positioned on the number:number-style start element, because Read
            // takes the attributes from the current node before it walks the children.
            Read(reader);
        }

        private void Read(IInternalOdfReader reader)
        {
            string elementName = "number-style";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:number:1.0";
            // GetAttribute returns null for a missing attribute, so absent attributes leave their
            // fields null and ToString omits them.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            // The volatile attribute is looked up in the style namespace, as the writer emits it.
            string attribute = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string attribute2 = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            // An empty attribute is treated like a missing one, so isVolatile keeps its default of
            // false.
            if (attribute != null && attribute.Length > 0)
            {
                isVolatile = UtilPrivate.ToBoolOdf(attribute);
            }
            // Like volatile, an empty transliteration-style is ignored and the field stays None.
            if (attribute2 != null && attribute2.Length > 0)
            {
                transliterationStyle = OdfEnumConverter.ConvertToTransliterationStyle(attribute2);
            }
            // True until the first number, scientific-number or fraction child is read. It decides
            // whether the next number:text is stored as the prefix or as the suffix.
            bool flag = true;
            // Each pass first handles the current node, then checks for the end of the style, and
            // only then advances. The first pass sees the number-style start element itself, which
            // matches none of the child branches.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // For example, the children text "$", number, text " USD" give prefixText "$"
                    // and suffixText " USD". A second text before the number overwrites the
                    // earlier prefix.
                    if (flag)
                    {
                        prefixText = reader.GetInnerText();
                    }
                    else
                    {
                        suffixText = reader.GetInnerText();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // A plain number element becomes a DecimalNumber, and clearing the flag sends
                    // any later text to the suffix.
                    number = new DecimalNumber(reader);
                    flag = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scientific-number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Same as the number branch, but for a scientific-number child.
                    number = new ScientificNumber(reader);
                    flag = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fraction" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Same as the number branch, but for a fraction child.
                    number = new Fraction(reader);
                    flag = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Maps are appended in document order, and ToString writes them back in that
                    // order after the rest of the content.
                    StyleMapping item = new StyleMapping(reader);
                    styleMappings.Add(item);
                }

                // The loop ends at the number-style end tag, or at once for a self-closing
                // number-style, where IsEmptyElement is true on the first pass. Because this check
                // comes after the child branches, the reader is left on the closing node and is
                // not moved past it.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                // Moves to the next node only when the end condition did not match.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones this instance of number style.
        /// </summary>
        /// <returns>Cloned number style</returns>
        public NumberStyle Clone()
        {
            // Strings are immutable and are copied by reference. The number, the maps and the text
            // properties are cloned so that the copy shares no mutable objects with this style.
            // Any new field must be added here, or clones will lose it.
            NumberStyle numberStyle = new NumberStyle();
            numberStyle.language = language;
            numberStyle.country = country;
            numberStyle.name = name;
            numberStyle.title = title;
            // A null number stays null in the clone.
            if (number != null)
            {
                numberStyle.number = number.Clone();
            }
            numberStyle.prefixText = prefixText;
            foreach (StyleMapping styleMapping in styleMappings)
            {
                numberStyle.styleMappings.Add(styleMapping.Clone());
            }
            numberStyle.suffixText = suffixText;
            numberStyle.textProperties = textProperties.Clone();
            numberStyle.isVolatile = isVolatile;
            numberStyle.displayName = displayName;
            numberStyle.transliterationFormat = transliterationFormat;
            numberStyle.transliterationLanguage = transliterationLanguage;
            numberStyle.transliterationCountry = transliterationCountry;
            numberStyle.transliterationStyle = transliterationStyle;
            return numberStyle;
        }

        /// <summary>
        /// Lets code that holds a Style reference get a copy of the right type through this class's
        /// own Clone.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        /// <summary>
        /// Gets string representation of this instance of number style.
        /// </summary>
        /// <returns>String representation of this instance</returns>
        public override string ToString()
        {
            // First collects the attribute string in text, then builds the element in text2 in
            // this order: text properties, prefix, number, suffix and maps.
            string text = "";
            if (name != null)
            {
                // String values pass through ConvertToXmlEncodedString before they are placed
                // inside the quotes. The enum value from OdfEnumConverter.Parse is inserted
                // without that step.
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
            // The element is always written with separate open and close tags, never as a
            // self-closing element, even when it has no content.
            string text2 = "<number:number-style" + text + ">";
            string text3 = textProperties.ToString();
            // Text properties are written only when their string form is not empty, so default
            // properties add nothing.
            if (!string.IsNullOrEmpty(text3))
            {
                text2 += text3;
            }
            // The prefix is written whether or not a number is set.
            if (prefixText != null)
            {
                text2 = text2 + "<number:text>" + UtilPrivate.ConvertToXmlEncodedString(prefixText) + "</number:text>";
            }
            if (number != null)
            {
                text2 += number.ToString();
                // The suffix is nested under the number check, so with number null a set
                // SuffixText produces no output and cannot be read back.
                if (suffixText != null)
                {
                    text2 = text2 + "<number:text>" + UtilPrivate.ConvertToXmlEncodedString(suffixText) + "</number:text>";
                }
            }
            // Each mapping writes its own XML through ToString.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                text2 += styleMappings[i].ToString();
            }
            text2 += "</number:number-style>";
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
        /// Gets or sets value that defines how the text is be transliterated.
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
        /// Returns object that contains information about text properties.
        /// </summary>
        public TextProperties TextProperties
        {
            // Read-only. Change text formatting on the returned object, which is the one that
            // Clone and ToString use.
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
            get
            {
                return number;
            }
            // Setting null removes the number part. ToString then also drops the suffix.
            set
            {
                number = value;
            }
        }

        /// <summary>
        /// Gets or sets a prefix of the number style.
        /// </summary>
        public string PrefixText
        {
            // Written as a number:text element before the number part, or alone when no number is
            // set.
            get
            {
                return prefixText;
            }
            set
            {
                prefixText = value;
            }
        }

        /// <summary>
        /// Gets or sets a suffix of the number style.
        /// </summary>
        public string SuffixText
        {
            // Written only when Number is not null. Read fills it only from text that follows a
            // number-like element.
            get
            {
                return suffixText;
            }
            set
            {
                suffixText = value;
            }
        }

        /// <summary>
        /// Returns list of style mappings containing a map element which specifies another format to use instead of the one specified by the style:data-style-name attribute, if the comparison expression in the style:condition attribute is true.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            // Returns the live list, not a copy. Added or removed items change what ToString and
            // Clone produce.
            get { return styleMappings; }
        }
    }
}
