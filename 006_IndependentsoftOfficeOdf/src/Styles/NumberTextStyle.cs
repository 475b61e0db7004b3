/*
 * Reads and writes an ODF number:text-style element and keeps the order of its text and
 * text-content children. Parse stores the attributes, records each child as a part in layout, and
 * puts the string of every number:text child in layoutTexts, remembering the first one as text.
 * Each text-content child adds a Content marker that has no string of its own, and ToString writes
 * the single textContent value at each marker. The Text and TextContent setters patch the layout
 * when one exists. With an empty layout, ToString writes text and then textContent from the
 * fields.
 */
using Independentsoft.Office.Odf.Styles;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class NumberTextStyle : Style
    {
        private string language;
        private string country;
        private string title;
        private bool isVolatile;
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        private TransliterationStyle transliterationStyle;
        private TextProperties textProperties = new TextProperties();
        private Number number;
        /// <summary>
        /// First number:text child, or the value set through Text.
        /// </summary>
        private string text;
        /// <summary>
        /// Value of the last text-content child read.
        /// </summary>
        private string textContent;
        /// <summary>
        /// Child parts in order. Each Text part owns one string in layoutTexts, and Content parts
        /// own none, so the k-th Text part maps to layoutTexts[k].
        /// </summary>
        private IList<DataStylePart> layout = new List<DataStylePart>();
        private IList<string> layoutTexts = new List<string>();
        /// <summary>
        /// layoutTexts index of the string behind Text, or -1 when there is none.
        /// </summary>
        private int textIndex = -1;
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();

        public NumberTextStyle()
        {

        }

        public NumberTextStyle(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Builds the style from the element the reader is positioned on.
        /// </summary>
        internal NumberTextStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read from the current node, so the reader must sit on the text-style
        /// start tag. The loop then dispatches each child on local name and namespace until the
        /// closing tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "text-style";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            string isVolatileValue = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string transliterationStyleValue = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            if (isVolatileValue != null && isVolatileValue.Length > 0)
            {
                isVolatile = Util.ParseBoolean(isVolatileValue);
            }
            if (transliterationStyleValue != null && transliterationStyleValue.Length > 0)
            {
                transliterationStyle = EnumUtil.ParseTransliterationStyle(transliterationStyleValue);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    string textValue = reader.ReadString();
                    // Only the first text child sets Text and textIndex; later ones are kept in
                    // the layout alone. Unlike NumberStyle, there is no prefix or suffix split.
                    if (textIndex < 0)
                    {
                        text = textValue;
                        textIndex = layoutTexts.Count;
                    }
                    layout.Add(DataStylePart.Text);
                    layoutTexts.Add(textValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-content" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // Each text-content child overwrites textContent and adds its own Content
                    // marker, so only the last value survives.
                    textContent = reader.ReadString();
                    layout.Add(DataStylePart.Content);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }

                // This check runs after dispatch, so a self-closing text-style start tag stops the
                // loop at once, and the closing tag stops it before the next Read.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copy in which number, text properties and each mapping get their own Clone calls. The
        /// layout lists are copied into new lists, so editing the copy's layout leaves this style's
        /// lists unchanged.
        /// </summary>
        public NumberTextStyle Clone()
        {
            NumberTextStyle numberTextStyle = new NumberTextStyle();
            numberTextStyle.country = this.country;
            numberTextStyle.displayName = this.displayName;
            numberTextStyle.isVolatile = this.isVolatile;
            numberTextStyle.language = this.language;
            numberTextStyle.name = this.name;

            if (number != null)
            {
                numberTextStyle.number = number.CloneNumber();
            }

            foreach (StyleMapping styleMapping in styleMappings)
            {
                numberTextStyle.styleMappings.Add(styleMapping.Clone());
            }

            numberTextStyle.text = this.text;
            numberTextStyle.textContent = this.textContent;

            foreach (DataStylePart part in layout)
            {
                numberTextStyle.layout.Add(part);
            }
            foreach (string itemText in layoutTexts)
            {
                numberTextStyle.layoutTexts.Add(itemText);
            }
            // Copied as is because layoutTexts keeps its order in the copy.
            numberTextStyle.textIndex = textIndex;
            numberTextStyle.textProperties = this.textProperties.Clone();
            numberTextStyle.title = this.title;
            numberTextStyle.transliterationCountry = this.transliterationCountry;
            numberTextStyle.transliterationFormat = this.transliterationFormat;
            numberTextStyle.transliterationLanguage = this.transliterationLanguage;
            numberTextStyle.transliterationStyle = this.transliterationStyle;

            return numberTextStyle;
        }

        internal override Style CloneStyle()
        {
            return Clone();
        }

        public override string ToString()
        {
            // A style without a name writes nothing, not even its children.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributeString = "";
            attributeString += " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                attributeString += " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            if (language != null)
            {
                attributeString += " number:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (country != null)
            {
                attributeString += " number:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
            }

            if (title != null)
            {
                attributeString += " number:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (isVolatile)
            {
                attributeString += " style:volatile=\"true\"";
            }

            if (transliterationFormat != null)
            {
                attributeString += " number:transliteration-format=\"" + Util.EncodeEscapeCharacters(transliterationFormat) + "\"";
            }

            if (transliterationLanguage != null)
            {
                attributeString += " number:transliteration-language=\"" + Util.EncodeEscapeCharacters(transliterationLanguage) + "\"";
            }

            if (transliterationCountry != null)
            {
                attributeString += " number:transliteration-country=\"" + Util.EncodeEscapeCharacters(transliterationCountry) + "\"";
            }

            if (transliterationStyle != TransliterationStyle.None)
            {
                attributeString += " number:transliteration-style=\"" + EnumUtil.ParseTransliterationStyle(transliterationStyle) + "\"";
            }

            string value = "<number:text-style" + attributeString + ">";

            string textPropertiesText = textProperties.ToString();

            // Text properties are written when marked present or when their output is not empty.
            if (textProperties.present || !TextProperties.IsEmpty(textPropertiesText))
            {
                value += textPropertiesText;
            }

            if (layout.Count > 0)
            {
                // This local counter shadows the textIndex field. It advances only on Text parts,
                // because Content parts have no string.
                int textIndex = 0;
                for (int i = 0; i < layout.Count; i++)
                {
                    // Any part other than Text is a Content marker and writes textContent, so
                    // several markers repeat the same value; a null string or null textContent
                    // writes nothing for that part.
                    if (layout[i] == DataStylePart.Text)
                    {
                        string layoutText = textIndex < layoutTexts.Count ? layoutTexts[textIndex] : null;
                        textIndex++;
                        if (layoutText != null)
                        {
                            value += "<number:text>" + Util.EncodeEscapeCharacters(layoutText) + "</number:text>";
                        }
                    }
                    else if (textContent != null)
                    {
                        value += "<number:text-content>" + Util.EncodeEscapeCharacters(textContent) + "</number:text-content>";
                    }
                }
            }
            else
            {
                // Without a layout, text comes before content.
                if (text != null)
                {
                    value += "<number:text>" + Util.EncodeEscapeCharacters(text) + "</number:text>";
                }
                if (textContent != null)
                {
                    value += "<number:text-content>" + Util.EncodeEscapeCharacters(textContent) + "</number:text-content>";
                }
            }
            // Mappings always follow the content, in list order, in both paths.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                value += styleMappings[i].ToString();
            }

            value += "</number:text-style>";
            return value;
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

        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        public Number Number
        {
            get
            {
                return number;
            }
            // Stored and cloned, but not read by Parse or written by ToString.
            set
            {
                number = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            // When a slot exists, its string is replaced in place, and a null value makes ToString
            // skip that part. Otherwise a new Text part goes to the front of both lists; because
            // Content parts take no string, inserting at 0 in each keeps them aligned. With an
            // empty layout only the field changes.
            set
            {
                text = value;
                if (textIndex >= 0 && textIndex < layoutTexts.Count)
                {
                    layoutTexts[textIndex] = value;
                }
                else if (value != null && layout.Count > 0)
                {
                    layout.Insert(0, DataStylePart.Text);
                    layoutTexts.Insert(0, value);
                    textIndex = 0;
                }
            }
        }

        public string TextContent
        {
            get
            {
                return textContent;
            }
            // A Content marker is added at the end only when a layout exists and has none. Setting
            // null keeps existing markers, and ToString then writes nothing for them.
            set
            {
                textContent = value;
                if (value != null && layout.Count > 0 && !layout.Contains(DataStylePart.Content))
                {
                    layout.Add(DataStylePart.Content);
                }
            }
        }

        /// <summary>
        /// Live list: mappings added or removed here are written by ToString.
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
