/*
 * Models a percentage number style: it reads one from an OdfReader, holds its attributes and child
 * elements as editable properties, and writes them back as markup text through ToString. Parsing
 * reads every attribute first, then walks the child nodes in one pass. A flag records whether a
 * number element has been seen yet, so a prefix element before it becomes the prefix text and one
 * after it becomes the suffix text. Clone copies the name, the display name and every field this
 * class declares, duplicating the number, text properties and mappings through their own clone
 * methods, and Convert returns that copy.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class PercentageStyle : Style
    {
        private String language;
        private String country;
        private String title;
        private bool   isVolatile;
        private String transliterationFormat;
        private String transliterationLanguage;
        private String transliterationCountry;
        /// <summary>
        /// None doubles as "not set": ToString omits the transliteration-style attribute while the
        /// value is None.
        /// </summary>
        private TransliterationStyle transliterationStyle = TransliterationStyle.None;
        /// <summary>
        /// Created up front so the TextProperties getter, Clone and ToString never meet null; Parse
        /// replaces it when a text-properties child is found.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// Null when no number child was parsed or assigned; ToString then writes no number markup
        /// and Clone leaves the copy's number null.
        /// </summary>
        private Number number;
        private String prefixText;
        private String suffixText;
        /// <summary>
        /// Returned live by StyleMappings, so callers add or remove mappings on this instance
        /// directly.
        /// </summary>
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();

        public PercentageStyle()
        {
        }

        public PercentageStyle(String name)
        {
            this.name = name;
        }

        /// <summary>
        /// Parses at once, so the reader must be positioned on the percentage-style start tag when
        /// this is called.
        /// </summary>
        internal PercentageStyle(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads attributes, then advances node by node until the closing tag, filling fields from
        /// the recognised children and passing over every other node.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            String end   = "percentage-style";
            String end_W = W1;

            // All attributes are read before the first Read call, because once the reader moves to
            // a child node these attributes are no longer those of the current element.
            name        = reader.Reader.GetAttribute("name", W);
            displayName = reader.Reader.GetAttribute("display-name", W);
            language    = reader.Reader.GetAttribute("language", W1);
            country     = reader.Reader.GetAttribute("country", W1);
            title       = reader.Reader.GetAttribute("title", W1);

            transliterationFormat   = reader.Reader.GetAttribute("transliteration-format", W1);
            transliterationLanguage = reader.Reader.GetAttribute("transliteration-language", W1);
            transliterationCountry  = reader.Reader.GetAttribute("transliteration-country", W1);

            String volatileValue       = reader.Reader.GetAttribute("volatile", W);
            String transliterationValue = reader.Reader.GetAttribute("transliteration-style", W1);

            // A missing or empty attribute leaves isVolatile at its default of false instead of
            // passing an empty string to the converter.
            if (volatileValue != null && volatileValue.Length > 0)
            {
                isVolatile = Util.ReadStringAsBoolean(volatileValue);
            }

            // As with volatile, a missing or empty value keeps the None default.
            if (transliterationValue != null && transliterationValue.Length > 0)
            {
                transliterationStyle = OdfEnumConvertor.ConvertStringAsTransliterationStyle(transliterationValue);
            }

            // Turns false once any number child is parsed, which switches later prefix elements to
            // suffix text.
            bool beforeNumber = true;

            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text-properties" && reader.Reader.NamespaceURI == W)
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "prefix" && reader.Reader.NamespaceURI == W1)
                {
                    // Example: children prefix "a", then decimal-places, then prefix "%" give
                    // prefixText "a" and suffixText "%". Repeated prefixes on the same side
                    // overwrite each other, so only the last is kept.
                    if (beforeNumber)
                    {
                        prefixText = reader.ReadInnerXml();
                    }
                    else
                    {
                        suffixText = reader.ReadInnerXml();
                    }
                }

                // Each of the three number kinds overwrites the number field, so if several appear
                // only the last one is kept.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "decimal-places" && reader.Reader.NamespaceURI == W1)
                {
                    number = new DecimalNumber(reader);
                    beforeNumber = false;
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "scientific-number" && reader.Reader.NamespaceURI == W1)
                {
                    number = new ScientificNumber(reader);
                    beforeNumber = false;
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "as-fraction" && reader.Reader.NamespaceURI == W1)
                {
                    number = new Fraction(reader);
                    beforeNumber = false;
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "map" && reader.Reader.NamespaceURI == W)
                {
                    // Mappings are appended in document order, and duplicates are kept as separate
                    // entries.
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }

                // Stops on the W1 percentage-style end tag, or at once if the element is self-closing,
                // so nested content is consumed before the caller continues.
                if (reader.Reader.LocalName == end && reader.Reader.NamespaceURI == end_W && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node. The check above runs before this, so a self-closing
                // percentage-style element ends the loop without reading past it.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a new instance that shares no mutable objects with this one: the number, text
        /// properties and each mapping are cloned, while strings and enum values are copied as they
        /// are.
        /// </summary>
        public PercentageStyle Clone()
        {
            PercentageStyle style = new PercentageStyle();
            style.name      = name;
            style.language  = language;
            style.country   = country;
            style.displayName = displayName;

            if (number != null)
            {
                style.number = number.CloneNumber();
            }

            style.prefixText = prefixText;

            foreach (StyleMapping mapping in styleMappings)
            {
                style.styleMappings.Add(mapping.Clone());
            }

            style.suffixText               = suffixText;
            style.textProperties = textProperties.Clone();
            style.title          = title;
            style.transliterationCountry = transliterationCountry;
            style.transliterationFormat = transliterationFormat;
            style.transliterationLanguage = transliterationLanguage;
            style.isVolatile = isVolatile;
            style.transliterationStyle = transliterationStyle;
            return style;
        }

        /// <summary>
        /// Hands back an independent copy, so changes to the result do not reach this style.
        /// </summary>
        internal override Style Convert()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the attribute text first, then the element body in a fixed order: text
        /// properties, prefix, number, suffix, then mappings. Null fields are skipped entirely,
        /// while an empty string is still written as an attribute or element.
        /// </summary>
        public override String ToString()
        {
            String value = "";

            if (name != null)
            {
                value += " style:name=\"" + Util.StripNamespace(name) + "\"";
            }

            if (displayName != null)
            {
                value += " style:display-name=\"" + Util.StripNamespace(displayName) + "\"";
            }

            if (language != null)
            {
                value += " number:language=\"" + Util.StripNamespace(language) + "\"";
            }

            if (country != null)
            {
                value += " number:country=\"" + Util.StripNamespace(country) + "\"";
            }

            if (title != null)
            {
                value += " number:title=\"" + Util.StripNamespace(title) + "\"";
            }

            // Only true is written; false is left out, and parsing a missing volatile attribute
            // also gives false.
            if (isVolatile)
            {
                value += " number:volatile=\"true\"";
            }

            if (transliterationFormat != null)
            {
                value += " number:transliteration-format=\"" + Util.StripNamespace(transliterationFormat) + "\"";
            }

            if (transliterationLanguage != null)
            {
                value += " number:transliteration-language=\"" + Util.StripNamespace(transliterationLanguage) + "\"";
            }

            if (transliterationCountry != null)
            {
                value += " number:transliteration-country=\"" + Util.StripNamespace(transliterationCountry) + "\"";
            }

            if (transliterationStyle != TransliterationStyle.None)
            {
                value += " number:transliteration-style=\"" + OdfEnumConvertor.ConvertTransliterationStyleAsString(transliterationStyle) + "\"";
            }

            // Each attribute fragment starts with its own space, so the joined string follows the
            // tag name directly.
            String nameValue = "<style:style" + value + ">";

            String textPropertiesString = textProperties.ToString();

            // Text properties whose string form is null or empty add nothing to the body.
            if (!String.IsNullOrEmpty(textPropertiesString))
            {
                nameValue += textPropertiesString;
            }

            if (prefixText != null)
            {
                nameValue += "<number:prefix>" + Util.StripNamespace(prefixText) + "</number:prefix>";
            }

            if (number != null)
            {
                // The number writes its own markup, whichever of the three kinds it is.
                nameValue += number.ToString();
            }

            if (suffixText != null)
            {
                nameValue += "<number:prefix>" + Util.StripNamespace(suffixText) + "</number:prefix>";
            }

            // Mappings are written in list order, the order in which they were parsed or added.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                nameValue += styleMappings[i].ToString();
            }

            nameValue += "</style:style>";

            return nameValue;
        }

        public String Language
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

        public String Country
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

        public String Title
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

        public String TransliterationFormat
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

        public String TransliterationLanguage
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

        public String TransliterationCountry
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
        /// Read-only: the object is created by this class or by Parse, and callers change it in
        /// place rather than replace it.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        /// <summary>
        /// Accepts null, which removes the number markup from ToString output.
        /// </summary>
        public Number Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        public String PrefixText
        {
            get
            {
                return prefixText;
            }
            set
            {
                prefixText = value;
            }
        }

        public String SuffixText
        {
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
        /// No setter; the list is edited through the returned reference, which is the same list
        /// that Clone and ToString read.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            get
            {
                return styleMappings;
            }
        }
    }
}
