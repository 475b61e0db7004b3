/*
 * Reads, copies and writes the ODF <number:currency-style> data style: its attributes, optional
 * text properties, the number, currency symbol and text children, and its <style:map> conditions.
 * Parse records each content child in document order in two parallel lists. layout holds the kind
 * of each child, and layoutTexts holds the string of each child that is neither a Number nor a
 * Symbol. Parse also fills the prefix, suffix, number and symbol fields. ToString replays layout
 * when it is non-empty and otherwise falls back to a fixed prefix, number, suffix, symbol order.
 * The prefix and suffix setters keep the two lists in step through SetLayoutText and ValueCount,
 * and Clone copies both lists and both slot indexes so a copy serializes the same way.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Office.Odf.Styles
{
    public class CurrencyStyle : Style
    {
        private string language;
        private string country;
        private string title;
        private bool isVolatile;
        private bool autoOrder;
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        private TransliterationStyle transliterationStyle;
        /// <summary>
        /// Created up front so that ToString and Clone can call into it even when the parsed
        /// element had no &lt;style:text-properties&gt; child; Parse only replaces it when that
        /// child appears.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private string prefixCurrencySymbolText;
        private string suffixCurrencySymbolText;
        private CurrencySymbol symbol;
        private Number number;
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();
        // The <number:currency-style> element can contain multiple
        // <number:text>, <number:number>, <number:fill-character>,
        // <loext:fill-character>, <loext:text> children in any order, interleaved with
        // the <number:currency-symbol> child. The model below preserves that
        // document order: while layout is empty the middle style children serialize
        // from the prefixCurrencySymbolText / number / suffixCurrencySymbolText / symbol
        // properties; once a layout sequence has been captured the serializer walks
        // layout in document order instead, emitting layoutTexts in step. The prefix
        // and suffix text properties write through the layout model.
        private IList<DataStylePart> layout = new List<DataStylePart>();
        /// <summary>
        /// Strings for the layout entries that are neither Number nor Symbol, in the same order:
        /// the n-th such entry in layout takes layoutTexts[n]. A null entry keeps its place but is
        /// written as nothing.
        /// </summary>
        private IList<string> layoutTexts = new List<string>();
        /// <summary>
        /// Index in layoutTexts of the &lt;number:text&gt; that backs PrefixCurrencySymbolText, or
        /// -1 when there is none; the suffix index works the same way. For children "US", number, "
        /// ", symbol, Parse leaves layout [Text, Number, Text, Symbol], layoutTexts ["US", " "],
        /// prefix index 0 and suffix index 1.
        /// </summary>
        private int prefixTextIndex = -1;
        private int suffixTextIndex = -1;

        public CurrencyStyle()
        {
        }

        public CurrencyStyle(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Builds the style from a reader positioned on the &lt;number:currency-style&gt; start
        /// element; the field initializers have already created the empty lists and the text
        /// properties.
        /// </summary>
        internal CurrencyStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "currency-style";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            // The boolean and enum attributes are parsed only when present and non-empty, so
            // absent ones keep their field defaults.
            string isVolatileString = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string autoOrderString = reader.XmlReader.GetAttribute("automatic-order", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string transliterationStyleString = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            if (isVolatileString != null && isVolatileString.Length > 0)
            {
                isVolatile = Util.ParseBoolean(isVolatileString);
            }
            if (autoOrderString != null && autoOrderString.Length > 0)
            {
                autoOrder = Util.ParseBoolean(autoOrderString);
            }
            if (transliterationStyleString != null && transliterationStyleString.Length > 0)
            {
                transliterationStyle = EnumUtil.ParseTransliterationStyle(transliterationStyleString);
            }

            // Walk every child of <number:currency-style> in document order. A
            // <number:text> child before the number is treated as
            // PrefixCurrencySymbolText and any after it as SuffixCurrencySymbolText.
            // Every recognised child also pushes one entry onto layout / layoutTexts so
            // a round-trip preserves the original interleaving.
            bool isPrefixTextActive = true;
            // Each pass handles the node the reader is on, stops at the matching end tag or when
            // the element itself is self-closing, and otherwise reads one node further.
            // Unrecognised children are passed over without being recorded.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    string textValue = reader.ReadString();
                    // Every <number:text> before the first number child overwrites the prefix, and
                    // every one after it overwrites the suffix. With several, the last one wins
                    // while all of them stay in layoutTexts; the index is taken before the Add, so
                    // it points at this value.
                    if (isPrefixTextActive)
                    {
                        prefixCurrencySymbolText = textValue;
                        prefixTextIndex = layoutTexts.Count;
                    }
                    else
                    {
                        suffixCurrencySymbolText = textValue;
                        suffixTextIndex = layoutTexts.Count;
                    }
                    layout.Add(DataStylePart.Text);
                    layoutTexts.Add(textValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // All three number forms share the single Number layout kind and the number
                    // field. A later one replaces an earlier one in the field but still adds its
                    // own layout entry, so ToString writes the last-parsed number at every Number
                    // position.
                    number = new DecimalNumber(reader);
                    isPrefixTextActive = false;
                    layout.Add(DataStylePart.Number);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scientific-number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    number = new ScientificNumber(reader);
                    isPrefixTextActive = false;
                    layout.Add(DataStylePart.Number);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fraction" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    number = new Fraction(reader);
                    isPrefixTextActive = false;
                    layout.Add(DataStylePart.Number);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "currency-symbol" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // A symbol does not end the prefix region; only a number child does, so text
                    // after a symbol but before the number is still taken as the prefix.
                    symbol = new CurrencySymbol(reader);
                    layout.Add(DataStylePart.Symbol);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill-character" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // <number:fill-character> as a direct child of <number:currency-style>.
                    layout.Add(DataStylePart.FillCharacter);
                    // Fill characters get a layoutTexts slot but change neither the prefix nor the
                    // suffix index.
                    layoutTexts.Add(reader.ReadString());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill-character" && reader.XmlReader.NamespaceURI == "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0")
                {
                    layout.Add(DataStylePart.LoextFillCharacter);
                    layoutTexts.Add(reader.ReadString());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0")
                {
                    // <loext:text> is captured separately so a round-trip preserves the
                    // namespace prefix.
                    layout.Add(DataStylePart.LoextText);
                    layoutTexts.Add(reader.ReadString());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Mappings are kept apart from layout and are written after all content
                    // children.
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }

                // Also true on the first pass for a self-closing <number:currency-style/>, which
                // then leaves every list empty.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the number, symbol, mappings and text properties through their own Clone or
        /// CloneNumber methods, and copies the layout lists element by element, so adding to or
        /// removing from the copy's lists leaves this instance's lists unchanged. The inherited
        /// name and display name are copied too.
        /// </summary>
        public CurrencyStyle Clone()
        {
            CurrencyStyle cloned = new CurrencyStyle();
            cloned.autoOrder = autoOrder;
            cloned.country = country;
            cloned.displayName = displayName;
            cloned.isVolatile = isVolatile;
            cloned.language = language;
            cloned.name = name;
            if (number != null)
            {
                cloned.number = number.CloneNumber();
            }
            cloned.prefixCurrencySymbolText = prefixCurrencySymbolText;

            foreach (StyleMapping styleMapping in styleMappings)
            {
                cloned.styleMappings.Add(styleMapping.Clone());
            }

            cloned.suffixCurrencySymbolText = suffixCurrencySymbolText;
            if (symbol != null)
            {
                cloned.symbol = symbol.Clone();
            }
            cloned.textProperties = textProperties.Clone();
            cloned.title = title;
            cloned.transliterationCountry = transliterationCountry;
            cloned.transliterationFormat = transliterationFormat;
            cloned.transliterationLanguage = transliterationLanguage;
            cloned.transliterationStyle = transliterationStyle;
            foreach (DataStylePart part in layout)
            {
                cloned.layout.Add(part);
            }
            foreach (string text in layoutTexts)
            {
                cloned.layoutTexts.Add(text);
            }
            cloned.prefixTextIndex = prefixTextIndex;
            cloned.suffixTextIndex = suffixTextIndex;
            return cloned;
        }

        /// <summary>
        /// Lets code holding a Style reference get a copy of the concrete CurrencyStyle.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        // Number of value-carrying children (everything except Number and Symbol) that
        // appear before the given position. Used to translate an interleaved
        // position into an index in the parallel layoutTexts list.
        private int ValueCount(int position)
        {
            // For layout [Text, Number, FillCharacter, Symbol] and position 3, the loop counts
            // Text and FillCharacter and returns 2; a position past the end is clamped to
            // layout.Count.
            int count = 0;
            for (int i = 0; i < position && i < layout.Count; i++)
            {
                if (layout[i] != DataStylePart.Number && layout[i] != DataStylePart.Symbol)
                {
                    count++;
                }
            }
            return count;
        }

        // Update (or insert) the <number:text> child that serializes the
        // prefix/suffix currency symbol text, and return its index in layoutTexts.
        private int SetLayoutText(int index, string value, bool isPrefix)
        {
            if (layout.Count == 0)
            {
                // No layout captured; the empty-layout serializer path uses the
                // prefix/suffix fields directly.
                return index;
            }

            // An existing slot is overwritten in place, even with null, which ToString then skips
            // while keeping the slot for a later value.
            if (index >= 0 && index < layoutTexts.Count)
            {
                layoutTexts[index] = value;
                return index;
            }

            // Clearing a value that has no slot changes nothing.
            if (value == null)
            {
                return index;
            }

            // Only the first Number entry is used as the anchor.
            int numberIndex = layout.IndexOf(DataStylePart.Number);
            int insertPosition;
            if (numberIndex < 0)
            {
                // No number child: the prefix goes first, the suffix last.
                insertPosition = isPrefix ? 0 : layout.Count;
            }
            else
            {
                insertPosition = isPrefix ? numberIndex : numberIndex + 1;
            }
            // The value index is counted before the Insert, from the entries ahead of the new
            // position. Example: layout [Number, Symbol] with a new prefix "US$" gives position 0
            // and value index 0, leaving [Text, Number, Symbol] and ["US$"]. A suffix set next
            // gives position 2 and value index 1.
            int insertValueIndex = ValueCount(insertPosition);
            layout.Insert(insertPosition, DataStylePart.Text);
            layoutTexts.Insert(insertValueIndex, value);

            // Inserting into layoutTexts shifts every later value by one, so the other tracked
            // index moves up when it sits at or after the insert point. The index for this side is
            // replaced by the return value instead.
            if (prefixTextIndex >= insertValueIndex && !isPrefix)
            {
                prefixTextIndex++;
            }
            if (suffixTextIndex >= insertValueIndex && isPrefix)
            {
                suffixTextIndex++;
            }
            return insertValueIndex;
        }

        public override string ToString()
        {
            // A style without a name produces no markup at all.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string element = "";

            element = element + " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                element = element + " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            if (language != null)
            {
                element = element + " number:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }
            if (country != null)
            {
                element = element + " number:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
            }
            if (title != null)
            {
                element = element + " number:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }
            // Boolean attributes are written only when true, and the transliteration style only
            // when it differs from None.
            if (isVolatile == true)
            {
                element = element + " style:volatile=\"true\"";
            }
            if (autoOrder == true)
            {
                element = element + " number:automatic-order=\"true\"";
            }
            if (transliterationFormat != null)
            {
                element = element + " number:transliteration-format=\"" + Util.EncodeEscapeCharacters(transliterationFormat) + "\"";
            }
            if (transliterationLanguage != null)
            {
                element = element + " number:transliteration-language=\"" + Util.EncodeEscapeCharacters(transliterationLanguage) + "\"";
            }
            if (transliterationCountry != null)
            {
                element = element + " number:transliteration-country=\"" + Util.EncodeEscapeCharacters(transliterationCountry) + "\"";
            }
            if (transliterationStyle != TransliterationStyle.None)
            {
                element = element + " number:transliteration-style=\"" + EnumUtil.ParseTransliterationStyle(transliterationStyle) + "\"";
            }

            string xml = "<number:currency-style" + element + ">";

            string textPropertiesResult = textProperties.ToString();

            // Text properties are written when flagged as present or when they serialize to
            // something non-empty.
            if (textProperties.present || TextProperties.IsEmpty(textPropertiesResult) == false)
            {
                xml = xml + textPropertiesResult;
            }

            // With a non-empty layout, the number and symbol fields are written only at Number and
            // Symbol entries; assigning the Number or Symbol property adds no entry.
            if (layout.Count > 0)
            {
                // Walk the captured layout sequence and emit each child where it was
                // found on parse. Text-bearing entries pull their value from
                // layoutTexts by a running counter.
                int textCounter = 0;
                for (int i = 0; i < layout.Count; i++)
                {
                    if (layout[i] == DataStylePart.Number)
                    {
                        if (number != null)
                        {
                            xml = xml + number.ToString();
                        }
                    }
                    else if (layout[i] == DataStylePart.Symbol)
                    {
                        if (symbol != null)
                        {
                            xml = xml + symbol.ToString();
                        }
                    }
                    else
                    {
                        // textCounter advances for every text-bearing entry, null ones included,
                        // so the n-th such entry always reads layoutTexts[n]. A list shorter than
                        // the layout yields null, and that entry is left out.
                        string textValue = textCounter < layoutTexts.Count ? layoutTexts[textCounter] : null;
                        textCounter++;
                        if (textValue == null)
                        {
                            continue;
                        }
                        string escapedText = Util.EncodeEscapeCharacters(textValue);
                        if (layout[i] == DataStylePart.Text)
                        {
                            xml = xml + "<number:text>" + escapedText + "</number:text>";
                        }
                        else if (layout[i] == DataStylePart.LoextText)
                        {
                            xml = xml + "<loext:text>" + escapedText + "</loext:text>";
                        }
                        else if (layout[i] == DataStylePart.FillCharacter)
                        {
                            xml = xml + "<number:fill-character>" + escapedText + "</number:fill-character>";
                        }
                        else if (layout[i] == DataStylePart.LoextFillCharacter)
                        {
                            xml = xml + "<loext:fill-character>" + escapedText + "</loext:fill-character>";
                        }
                    }
                }
            }
            else
            {
                // Empty layout keeps the fixed prefix / number / suffix / symbol order.
                if (prefixCurrencySymbolText != null)
                {
                    xml = xml + "<number:text>" + Util.EncodeEscapeCharacters(prefixCurrencySymbolText) + "</number:text>";
                }
                if (number != null)
                {
                    xml = xml + number.ToString();
                }
                if (suffixCurrencySymbolText != null)
                {
                    xml = xml + "<number:text>" + Util.EncodeEscapeCharacters(suffixCurrencySymbolText) + "</number:text>";
                }
                if (symbol != null)
                {
                    xml = xml + symbol.ToString();
                }
            }

            // Style mappings are written after the content children, in list order.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                xml = xml + styleMappings[i].ToString();
            }

            xml = xml + "</number:currency-style>";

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

        public bool AutoOrder
        {
            get
            {
                return autoOrder;
            }

            set
            {
                autoOrder = value;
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
        /// Returns the live object; with no setter, callers change the text properties through it.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        public string PrefixCurrencySymbolText
        {
            get
            {
                return prefixCurrencySymbolText;
            }

            set
            {
                prefixCurrencySymbolText = value;
                // The field is set first, and the returned index replaces the stored one. The
                // index stays -1 while layout is empty, because the fallback serializer reads the
                // field directly.
                prefixTextIndex = SetLayoutText(prefixTextIndex, value, true);
            }
        }

        public string SuffixCurrencySymbolText
        {
            get
            {
                return suffixCurrencySymbolText;
            }

            set
            {
                suffixCurrencySymbolText = value;
                // Works like the prefix setter, except that a new slot goes right after the first
                // Number entry, or at the end when there is none.
                suffixTextIndex = SetLayoutText(suffixTextIndex, value, false);
            }
        }

        public CurrencySymbol Symbol
        {
            get
            {
                return symbol;
            }

            set
            {
                symbol = value;
            }
        }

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

        /// <summary>
        /// Returns the live list, so items added to it are written by ToString.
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
