/*
 * Reads and writes an ODF number:number-style element and keeps the order of its children, so a
 * parsed style is written back in the same sequence. Parse fills the attribute fields and walks
 * the child elements. It records each text, fill character and number as a part in layout, and
 * keeps the strings of all non-number parts, in order, in layoutTexts. The PrefixText, SuffixText
 * and FillCharacter setters overwrite strings in those lists or insert new parts, and keep
 * prefixTextIndex and suffixTextIndex pointing at the right strings. ToString replays layout when
 * it is non-empty; otherwise it writes prefix, fill character, number and suffix from the plain
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Data style for numbers; name and displayName come from the Style base and are written as
    /// style: attributes.
    /// </summary>
    public class NumberStyle : Style
    {
        private string language;
        private string country;
        private string title;
        private bool isVolatile;
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        private TransliterationStyle transliterationStyle;
        /// <summary>
        /// Starts as an empty instance so Clone and ToString can use it without a null check; Parse
        /// replaces it when a text-properties child is present.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// Holds the DecimalNumber, ScientificNumber or Fraction read from the children; when
        /// several number children are parsed, the last one is kept.
        /// </summary>
        private Number number;
        /// <summary>
        /// Last number:text child seen before the first number child; the fallback path of ToString
        /// also writes it when layout is empty.
        /// </summary>
        private string prefixText;
        /// <summary>
        /// Last number:text child seen after a number child.
        /// </summary>
        private string suffixText;
        /// <summary>
        /// First fill character child from either namespace.
        /// </summary>
        private string fillCharacter;
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();
        /// <summary>
        /// Child parts in document order. A Number entry marks where the number element goes, and
        /// every other entry owns exactly one string in layoutTexts.
        /// </summary>
        private IList<DataStylePart> layout = new List<DataStylePart>();
        /// <summary>
        /// One string per non-Number entry of layout, in the same order, so the k-th non-Number
        /// part maps to layoutTexts[k]; ValueCount turns a layout position into that k.
        /// </summary>
        private IList<string> layoutTexts = new List<string>();
        /// <summary>
        /// Position in layoutTexts of the prefix string, or -1 when there is none; suffixTextIndex
        /// works the same way for the suffix.
        /// </summary>
        private int prefixTextIndex = -1;
        private int suffixTextIndex = -1;

        public NumberStyle()
        {

        }

        public NumberStyle(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Builds the style from the element the reader is positioned on.
        /// </summary>
        internal NumberStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read from the current node, so the reader must sit on the number-style
        /// start tag. The loop then steps node by node and dispatches on local name and namespace
        /// until the closing tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "number-style";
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

            // Text children count as prefix until the first number, scientific-number or fraction
            // child, and as suffix after it. Example: text $, number, text USD gives prefixText $
            // at index 0 and suffixText USD at index 1.
            bool isPrefix = true;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    string textValue = reader.ReadString();
                    if (isPrefix)
                    {
                        // A later prefix text overwrites an earlier one in the field, but every
                        // text stays in the layout. The index is the slot about to be appended.
                        prefixText = textValue;
                        prefixTextIndex = layoutTexts.Count;
                    }
                    else
                    {
                        suffixText = textValue;
                        suffixTextIndex = layoutTexts.Count;
                    }
                    layout.Add(DataStylePart.Text);
                    layoutTexts.Add(textValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill-character" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    string fillValue = reader.ReadString();
                    // Only the first fill character is kept in the field, but every fill character
                    // is recorded in the layout.
                    if (fillCharacter == null)
                    {
                        fillCharacter = fillValue;
                    }
                    layout.Add(DataStylePart.FillCharacter);
                    layoutTexts.Add(fillValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill-character" && reader.XmlReader.NamespaceURI == "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0")
                {
                    string fillValue = reader.ReadString();
                    if (fillCharacter == null)
                    {
                        fillCharacter = fillValue;
                    }
                    layout.Add(DataStylePart.LoextFillCharacter);
                    layoutTexts.Add(fillValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0")
                {
                    // A loext text never becomes prefix or suffix, but it still takes a slot in
                    // layoutTexts. The stored indexes allow for this because they are taken from
                    // layoutTexts.Count.
                    layout.Add(DataStylePart.LoextText);
                    layoutTexts.Add(reader.ReadString());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // Each number kind ends the prefix section and adds a Number marker that has
                    // no string.
                    number = new DecimalNumber(reader);
                    isPrefix = false;
                    layout.Add(DataStylePart.Number);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scientific-number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    number = new ScientificNumber(reader);
                    isPrefix = false;
                    layout.Add(DataStylePart.Number);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fraction" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    number = new Fraction(reader);
                    isPrefix = false;
                    layout.Add(DataStylePart.Number);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }
                
                // This check runs after dispatch. A self-closing number-style start tag stops the
                // loop at once, and the closing tag stops it before Read moves past it.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Moves to the next node for the next round of checks.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copy in which number, text properties and each style mapping get their own Clone calls.
        /// Layout and layoutTexts are copied into the new object's own lists, so editing the copy's
        /// layout leaves this style's lists unchanged.
        /// </summary>
        public NumberStyle Clone()
        {
            NumberStyle numberStyle = new NumberStyle();
            numberStyle.country = this.country;
            numberStyle.displayName = this.displayName;
            numberStyle.isVolatile = this.isVolatile;
            numberStyle.language = this.language;
            numberStyle.name = this.name;

            if (number != null)
            {
                numberStyle.number = number.CloneNumber();
            }

            numberStyle.prefixText = this.prefixText;

            foreach (StyleMapping styleMapping in styleMappings)
            {
                numberStyle.styleMappings.Add(styleMapping.Clone());
            }

            numberStyle.suffixText = this.suffixText;
            numberStyle.textProperties = this.textProperties.Clone();
            numberStyle.title = this.title;
            numberStyle.transliterationCountry = this.transliterationCountry;
            numberStyle.transliterationFormat = this.transliterationFormat;
            numberStyle.transliterationLanguage = this.transliterationLanguage;
            numberStyle.transliterationStyle = this.transliterationStyle;
            numberStyle.fillCharacter = this.fillCharacter;

            foreach (DataStylePart part in layout)
            {
                numberStyle.layout.Add(part);
            }
            foreach (string text in layoutTexts)
            {
                numberStyle.layoutTexts.Add(text);
            }
            // The indexes stay valid because layoutTexts is copied in the same order.
            numberStyle.prefixTextIndex = prefixTextIndex;
            numberStyle.suffixTextIndex = suffixTextIndex;

            return numberStyle;
        }

        /// <summary>
        /// Counts the non-Number parts before position, which gives the layoutTexts index of the
        /// part at that position. Example: for layout Text, Number, FillCharacter, ValueCount(2) =
        /// 1, so the fill string is layoutTexts[1]. Positions past the end are clamped to
        /// layout.Count.
        /// </summary>
        private int ValueCount(int position)
        {
            int count = 0;
            for (int i = 0; i < position && i < layout.Count; i++)
            {
                if (layout[i] != DataStylePart.Number)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Sets a prefix or suffix string and returns its layoutTexts index, which the caller
        /// stores. An existing slot is overwritten, even with null, and ToString then skips that
        /// slot. Otherwise a new Text part is inserted next to the first Number.
        /// </summary>
        private int SetLayoutText(int index, string value, bool isPrefix)
        {
            // With no layout, ToString writes from the plain fields, so nothing is recorded and
            // the index is returned as it was.
            if (layout.Count == 0)
            {
                return index;
            }
            if (index >= 0 && index < layoutTexts.Count)
            {
                layoutTexts[index] = value;
                return index;
            }
            // Clearing a text that has no slot needs no layout change.
            if (value == null)
            {
                return index;
            }
            // Prefix goes just before the first Number and suffix just after it; without a Number,
            // prefix goes first and suffix last. Example: layout Number, Text( kg) with
            // suffixTextIndex 0. Setting PrefixText to ~ inserts at position 0 with valueIndex 0,
            // so the suffix index moves to 1.
            int numberPosition = layout.IndexOf(DataStylePart.Number);
            int insertPosition = numberPosition < 0
                ? (isPrefix ? 0 : layout.Count)
                : (isPrefix ? numberPosition : numberPosition + 1);
            int valueIndex = ValueCount(insertPosition);
            layout.Insert(insertPosition, DataStylePart.Text);
            layoutTexts.Insert(valueIndex, value);
            // Only the other text's index is shifted, because the text being set had no slot and
            // takes the returned value. Fill strings are found by position each time, so they need
            // no index update.
            if (prefixTextIndex >= valueIndex && !isPrefix)
            {
                prefixTextIndex++;
            }
            if (suffixTextIndex >= valueIndex && isPrefix)
            {
                suffixTextIndex++;
            }
            return valueIndex;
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

            // Volatile is written only when true, so false and absent give the same output.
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

            // None leaves the attribute out.
            if (transliterationStyle != TransliterationStyle.None)
            {
                attributeString += " number:transliteration-style=\"" + EnumUtil.ParseTransliterationStyle(transliterationStyle) + "\"";
            }

            string value = "<number:number-style" + attributeString + ">";

            string textPropertiesText = textProperties.ToString();

            // Text properties are written when marked present or when their output is not empty.
            if (textProperties.present || !TextProperties.IsEmpty(textPropertiesText))
            {
                value += textPropertiesText;
            }

            // When the style was parsed, layout replays the original order. A style built in code
            // with an empty layout falls back to prefix, fill character, number, suffix.
            if (layout.Count > 0)
            {
                // Counts the strings used so far. It advances on every non-Number part, including
                // parts whose string is null, so it stays in step with layout.
                int textIndex = 0;
                for (int i = 0; i < layout.Count; i++)
                {
                    // Every Number marker writes the current number, so a layout holding several
                    // markers repeats the same number at each one.
                    if (layout[i] == DataStylePart.Number)
                    {
                        if (number != null)
                        {
                            value += number.ToString();
                        }
                    }
                    else
                    {
                        string layoutText = textIndex < layoutTexts.Count ? layoutTexts[textIndex] : null;
                        textIndex++;
                        if (layoutText != null)
                        {
                            string encodedText = Util.EncodeEscapeCharacters(layoutText);
                            // The part kind picks the element name and prefix, so loext parts are
                            // written back under loext.
                            if (layout[i] == DataStylePart.Text)
                            {
                                value += "<number:text>" + encodedText + "</number:text>";
                            }
                            else if (layout[i] == DataStylePart.LoextText)
                            {
                                value += "<loext:text>" + encodedText + "</loext:text>";
                            }
                            else if (layout[i] == DataStylePart.FillCharacter)
                            {
                                value += "<number:fill-character>" + encodedText + "</number:fill-character>";
                            }
                            else if (layout[i] == DataStylePart.LoextFillCharacter)
                            {
                                value += "<loext:fill-character>" + encodedText + "</loext:fill-character>";
                            }
                        }
                    }
                }
            }
            else
            {
                if (prefixText != null)
                {
                    value += "<number:text>" + Util.EncodeEscapeCharacters(prefixText) + "</number:text>";
                }
                if (fillCharacter != null)
                {
                    value += "<number:fill-character>" + Util.EncodeEscapeCharacters(fillCharacter) + "</number:fill-character>";
                }
                if (number != null)
                {
                    value += number.ToString();
                }
                if (suffixText != null)
                {
                    value += "<number:text>" + Util.EncodeEscapeCharacters(suffixText) + "</number:text>";
                }
            }
            // Mappings always follow the content, in list order, in both paths.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                value += styleMappings[i].ToString();
            }

            value += "</number:number-style>";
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

        /// <summary>
        /// Getter only; callers edit the instance in place.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        /// <summary>
        /// Setting the number leaves layout untouched, so a non-empty layout without a Number
        /// marker writes no number.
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

        public string PrefixText
        {
            get
            {
                return prefixText;
            }
            // Stores the field, then updates or inserts the matching layout string through
            // SetLayoutText.
            set
            {
                prefixText = value;
                prefixTextIndex = SetLayoutText(prefixTextIndex, value, true);
            }
        }

        public string SuffixText
        {
            get
            {
                return suffixText;
            }
            // Works like PrefixText, but a newly inserted part goes after the number.
            set
            {
                suffixText = value;
                suffixTextIndex = SetLayoutText(suffixTextIndex, value, false);
            }
        }

        public string FillCharacter
        {
            get
            {
                return fillCharacter;
            }
            // Updates the first fill part, preferring the number namespace over loext. The part is
            // found by position rather than a stored index. With no fill part and a non-empty
            // layout, a FillCharacter part is inserted just before the first Number, or at the end
            // if there is none.
            set
            {
                fillCharacter = value;
                int fillIndex = layout.IndexOf(DataStylePart.FillCharacter);
                if (fillIndex < 0)
                {
                    fillIndex = layout.IndexOf(DataStylePart.LoextFillCharacter);
                }
                if (fillIndex >= 0)
                {
                    // ValueCount maps the layout position to its string slot.
                    layoutTexts[ValueCount(fillIndex)] = value;
                }
                else if (value != null && layout.Count > 0)
                {
                    int numberPosition = layout.IndexOf(DataStylePart.Number);
                    int insertPosition = numberPosition < 0 ? layout.Count : numberPosition;
                    int valueIndex = ValueCount(insertPosition);
                    layout.Insert(insertPosition, DataStylePart.FillCharacter);
                    layoutTexts.Insert(valueIndex, value);
                    // Both text indexes at or after the new slot move up by one. Example: for
                    // layout Text($), Number, Text(x) with indexes 0 and 1, the fill goes in at
                    // position 1 with valueIndex 1, so the prefix index stays 0 and the suffix
                    // index becomes 2.
                    if (prefixTextIndex >= valueIndex)
                    {
                        prefixTextIndex++;
                    }
                    if (suffixTextIndex >= valueIndex)
                    {
                        suffixTextIndex++;
                    }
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
