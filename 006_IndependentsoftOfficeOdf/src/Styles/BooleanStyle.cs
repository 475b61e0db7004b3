/*
 * Models a number:boolean-style data style: its attributes, optional text properties, text before
 * and after the boolean value, and style:map conditions. Parse walks the children in document
 * order and uses the position of number:boolean to tell prefix text from suffix text. ToString
 * rebuilds the element in the same order: text properties, prefix, boolean, suffix, then mappings.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class BooleanStyle : Style
    {
        private string language;
        private string country;
        private string title;
        private bool isVolatile;
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        private TransliterationStyle transliterationStyle;        
        private string prefixText;
        private string suffixText;
        /// <summary>
        /// Defaults to true so a style built in code writes a number:boolean child. Parse only ever
        /// sets it to true.
        /// </summary>
        private bool isBoolean = true;
        /// <summary>
        /// Starts as an empty instance, so the TextProperties property never returns null and
        /// ToString can use it without a check.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();

        public BooleanStyle()
        {
        }

        public BooleanStyle(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Expects the reader on the number:boolean-style start tag. On return the reader is left
        /// on the matching end tag, or on that same tag when it is self-closing.
        /// </summary>
        internal BooleanStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "boolean-style";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            string volatileValue = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string transliterationStyleValue = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            // Absent or empty attributes leave isVolatile false and transliterationStyle at its
            // default, which ToString treats as not given.
            if (volatileValue != null && volatileValue.Length > 0)
            {
                isVolatile = Util.ParseBoolean(volatileValue);
            }
            if (transliterationStyleValue != null && transliterationStyleValue.Length > 0)
            {
                transliterationStyle = EnumUtil.ParseTransliterationStyle(transliterationStyleValue);
            }

            // Flips to false at the number:boolean child, so number:text before it becomes the
            // prefix and any after it becomes the suffix. When several texts fall on the same
            // side, the last one read wins.
            bool isFirstText = true;

            // Each pass tests the current node for a known child, then checks for the element's
            // end. For a self-closing number:boolean-style, the first pass ends the loop.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // A later text-properties child replaces an earlier one, while every map child
                    // is appended to styleMappings.
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    if (isFirstText)
                    {
                        // The text comes from reader.ReadString. Children not matched by any
                        // branch are passed over by the Read at the loop's end without being
                        // stored.
                        prefixText = reader.ReadString();
                    }
                    else
                    {
                        suffixText = reader.ReadString();
                    }
                }               
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "boolean" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    isBoolean = true;
                    isFirstText = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The copy shares no mutable objects with the original. Text properties and each mapping
        /// are cloned, and the remaining fields are strings, booleans or enums.
        /// </summary>
        public BooleanStyle Clone()
        {
            BooleanStyle cloneBooleanStyle = new BooleanStyle();
            cloneBooleanStyle.country = country;
            cloneBooleanStyle.displayName = displayName;
            cloneBooleanStyle.isBoolean = isBoolean;
            cloneBooleanStyle.isVolatile = isVolatile;
            cloneBooleanStyle.language = language;
            cloneBooleanStyle.name = name;
            cloneBooleanStyle.prefixText = prefixText;

            foreach (StyleMapping styleMapping in styleMappings)
            {
                cloneBooleanStyle.styleMappings.Add(styleMapping.Clone());
            }

            cloneBooleanStyle.suffixText = suffixText;
            cloneBooleanStyle.textProperties = textProperties.Clone();
            cloneBooleanStyle.title = title;
            cloneBooleanStyle.transliterationCountry = transliterationCountry;
            cloneBooleanStyle.transliterationFormat = transliterationFormat;
            cloneBooleanStyle.transliterationLanguage = transliterationLanguage;
            cloneBooleanStyle.transliterationStyle = transliterationStyle;

            return cloneBooleanStyle;
        }

        internal override Style CloneStyle()
        {
            return Clone();
        }

        public override string ToString()
        {
            // An unnamed style produces an empty string rather than an element.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string value = "";

            // name is known to be non-empty here, so style:name is written without a check.
            value += " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            if (displayName != null)
            {
                value += " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }
            if (language != null)
            {
                value += " number:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }
            if (country != null)
            {
                value += " number:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
            }
            if (title != null)
            {
                value += " number:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }
            if (isVolatile)
            {
                value += " style:volatile=\"true\"";
            }
            if (transliterationFormat != null)
            {
                value += " number:transliteration-format=\"" + Util.EncodeEscapeCharacters(transliterationFormat) + "\"";
            }
            if (transliterationLanguage != null)
            {
                value += " number:transliteration-language=\"" + Util.EncodeEscapeCharacters(transliterationLanguage) + "\"";
            }
            if (transliterationCountry != null)
            {
                value += " number:transliteration-country=\"" + Util.EncodeEscapeCharacters(transliterationCountry) + "\"";
            }
            if (transliterationStyle != TransliterationStyle.None)
            {
                value += " number:transliteration-style=\"" + EnumUtil.ParseTransliterationStyle(transliterationStyle) + "\"";
            }

            string result = "<number:boolean-style" + value + ">";

            string textPropertiesValue = textProperties.ToString();

            // Text properties are written when flagged present or when TextProperties.IsEmpty says
            // their markup is not empty, so an untouched default instance adds nothing.
            if (textProperties.present || !TextProperties.IsEmpty(textPropertiesValue))
            {
                result += textPropertiesValue;
            }

            if (prefixText != null)
            {
                result += "<number:text>" + Util.EncodeEscapeCharacters(prefixText) + "</number:text>";
            }

            // With isBoolean false, neither number:boolean nor the suffix is written, but a prefix
            // still is. For prefix "Yes: " and suffix "!" with isBoolean true, the body reads
            // <number:text>Yes: </number:text><number:boolean /><number:text>!</number:text>.
            if (isBoolean)
            {
                result += "<number:boolean />";
               
                if (suffixText != null)
                {
                    result += "<number:text>" + Util.EncodeEscapeCharacters(suffixText) + "</number:text>";
                }
            }

            // Mappings come last, after the value and its texts.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                result += styleMappings[i].ToString();
            }

            result += "</number:boolean-style>";

            return result;
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public bool IsVolatile
        {
            get { return isVolatile; }
            set { isVolatile = value; }
        }

        public string TransliterationFormat
        {
            get { return transliterationFormat; }
            set { transliterationFormat = value; }
        }

        public string TransliterationLanguage
        {
            get { return transliterationLanguage; }
            set { transliterationLanguage = value; }
        }

        public string TransliterationCountry
        {
            get { return transliterationCountry; }
            set { transliterationCountry = value; }
        }

        public TransliterationStyle TransliterationStyle
        {
            get { return transliterationStyle; }
            set { transliterationStyle = value; }
        }

        /// <summary>
        /// Read-only, so callers change the existing instance in place instead of replacing it.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        public string PrefixText
        {
            get { return prefixText; }
            set { prefixText = value; }
        }

        public string SuffixText
        {
            get { return suffixText; }
            set { suffixText = value; }
        }

        /// <summary>
        /// Returns the live list, so a mapping added here appears in the output.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            get { return styleMappings; }
        }

        public bool IsBoolean
        {
            get { return isBoolean; }
            set { isBoolean = value; }
        }
    }
}
