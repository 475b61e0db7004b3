/*
 * Holds the text formatting attributes of an ODF style:text-properties element, fills them from an
 * XmlReaderManager positioned on that element, and writes them back as XML through ToString. Read
 * first takes every attribute from the current element, turning enum, boolean, number and size
 * text into typed values through FormatConverter, Util, Size and TextPosition. It then walks the
 * element's content and stores each child element's raw markup so ToString can emit it again
 * inside the element. Unset state is encoded per field: null for strings and objects, None for
 * enums, sentinel numbers for some integers, '\0' for characters, and paired _exist flags where an
 * explicit value must survive even when it equals the default. Clone copies all fields into a
 * fresh instance with its own child-markup list, and the public properties read and write the
 * fields directly, with some setters also raising the matching flag.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Instances are mutable and keep no reference to the reader after construction, so everything
    /// ToString needs lives in the fields below.
    /// </summary>
    public class TextProperties
    {
        /// <summary>
        /// Each _exist flag records that its value came from an attribute or was assigned through
        /// the property, so ToString writes the attribute even when the value equals the field's
        /// default. Without the flag, an explicit false for a boolean such as text_outline could
        /// not be told apart from an attribute that was never present, and the attribute would be
        /// dropped on output.
        /// </summary>
        bool text_transformation_exist;
        /// <summary>
        /// The six text:attribute-N values and style:attribute are stored exactly as GetAttribute
        /// returns them, with no emptiness check. A present but empty attribute is kept as an empty
        /// string and written back empty, while an absent one stays null and is omitted.
        /// </summary>
        string text_attribute_1;
        string text_attribute_2;
        string text_attribute_3;
        string text_attribute_4;
        string text_attribute_5;
        string style_attribute;
        string text_attribute_6;
        /// <summary>
        /// Colour, background colour and shadow are assigned by Read only when the attribute is
        /// present and non-empty, so an empty source value leaves the field null and the attribute
        /// disappears on output.
        /// </summary>
        string color;
        /// <summary>
        /// The value and flag pair lets ToString tell an explicit false from absence; the getter
        /// alone returns false in both cases.
        /// </summary>
        bool use_window_font_color;
        bool use_window_font_color_exist;
        bool text_outline;
        bool text_outline_exist;
        bool text_line_through_exist;
        /// <summary>
        /// These line-through strings are copied straight from their attributes without conversion,
        /// and ToString escapes them on output.
        /// </summary>
        string text_line_through_width;
        string text_line_through_color;
        string text_line_through_text;
        string text_line_through_text_style;
        /// <summary>
        /// Null means there is no style:text-position attribute; Read builds the object only from a
        /// non-empty value.
        /// </summary>
        TextPosition text_position;
        /// <summary>
        /// Font names for the plain, -asian and -complex variants are kept as raw strings, and Read
        /// assigns them even when the attribute value is empty.
        /// </summary>
        string font;
        string asian_font;
        string complex_font;
        string font_family;
        string asian_font_family;
        string complex_font_family;
        string font_style;
        string asian_font_style;
        string complex_font_style;
        string font_character_set;
        string asian_font_character_set;
        string complex_font_character_set;
        /// <summary>
        /// Size fields stay null until a non-empty attribute value is parsed into a Size, and
        /// ToString omits any size that is still null.
        /// </summary>
        Size font_size;
        Size asian_font_size;
        Size complex_font_size;
        /// <summary>
        /// Relative sizes come from the style:font-size-rel attributes and use the same Size type
        /// as absolute sizes. Nothing here links a relative size to its absolute counterpart, so
        /// both may be set and both are written.
        /// </summary>
        Size relative_font_size;
        Size relative_asian_font_size;
        Size relative_complex_font_size;
        /// <summary>
        /// Country and language strings are assigned without an emptiness check. The plain variants
        /// are read from the fo namespace and the -asian and -complex variants from the style
        /// namespace, matching the prefixes ToString writes.
        /// </summary>
        string country;
        string asian_country;
        string complex_country;
        string language;
        string asian_language;
        string complex_language;
        string background_color;
        string shadow;
        bool font_relief_exist;
        bool underline_type_exist;
        bool underline_style_exist;
        /// <summary>
        /// Read assigns this straight from the attribute, so it follows the same null-or-raw-string
        /// rule as the font name fields.
        /// </summary>
        string text_autospace;
        string underline_width;
        string underline_color;
        bool letter_kerning;
        bool letter_kerning_exist;
        bool text_blinking;
        bool text_blinking_exist;
        bool text_combine_exist;
        /// <summary>
        /// A character of '\0' means unset, because ToString writes these only when they compare
        /// greater than '\0'.
        /// </summary>
        char text_combine_start_char;
        char text_combine_end_char;
        bool hyphenate;
        bool hyphenate_exist;
        /// <summary>
        /// Zero means unset here: ToString writes a count only when it is greater than zero, so a
        /// count of 0 or below is never emitted.
        /// </summary>
        int hyphenation_remain_char_count;
        int hyphenation_push_char_count;
        /// <summary>
        /// letter_spacing_normal takes precedence: when it is true ToString writes the keyword
        /// normal and ignores letter_spacing, even if a Size is also held.
        /// </summary>
        Size letter_spacing;
        bool letter_spacing_normal;
        /// <summary>
        /// Enum fields start at None, which ToString treats as unset unless the matching _exist
        /// flag has been raised.
        /// </summary>
        FontVariant font_variant = FontVariant.None;
        TextTransformation text_transformation = TextTransformation.None;
        /// <summary>
        /// Despite its name, this list holds the full outer XML of each child element found inside
        /// text-properties, in document order; ToString concatenates the entries between the
        /// opening and closing tags.
        /// </summary>
        List<string> other_attribute_list = new List<string>();
        LineType text_line_through = LineType.None;
        LineStyle text_line_through_style = LineStyle.None;
        GenericFontFamily generic_font_family = GenericFontFamily.None;
        GenericFontFamily asian_generic_font_family = GenericFontFamily.None;
        GenericFontFamily complex_generic_font_family = GenericFontFamily.None;
        FontPitch font_pitch = FontPitch.None;
        FontPitch asian_font_pitch = FontPitch.None;
        FontPitch complex_font_pitch = FontPitch.None;
        ScriptType script_type = ScriptType.None;
        FontStyleType font_style_type = FontStyleType.None;
        FontStyleType asian_font_style_type = FontStyleType.None;
        FontStyleType complex_font_style_type = FontStyleType.None;
        FontWeight font_weight = FontWeight.None;
        FontWeight asian_font_weight = FontWeight.None;
        FontWeight complex_font_weight = FontWeight.None;
        FontRelief font_relief = FontRelief.None;
        UnderlineType underline_type = UnderlineType.None;
        UnderlineStyle underline_style = UnderlineStyle.None;
        LineMode underline_word_mode = LineMode.None;
        LineMode line_through_word_mode = LineMode.None;
        TextCombine text_combine = TextCombine.None;
        /// <summary>
        /// int.MinValue marks an unset rotation angle, so every other int, including 0 and negative
        /// angles, counts as set and is written.
        /// </summary>
        int text_rotation_angle = int.MinValue;
        TextRotationScale text_rotation_scale = TextRotationScale.None;
        /// <summary>
        /// -1 marks an unset text scale; ToString writes the value only when it is greater than -1,
        /// so 0 and above are emitted and anything lower is not.
        /// </summary>
        int text_scale = -1;

        /// <summary>
        /// Creates an instance with every field unset. Calling ToString on it straight away yields
        /// a self-closing style:text-properties element with no attributes, since each attribute
        /// condition is false and the child list is empty.
        /// </summary>
        public TextProperties()
        {
        }

        /// <summary>
        /// The reader must already be positioned on a style:text-properties start element, because
        /// Read takes every attribute from the current node before it moves the reader.
        /// </summary>
        internal TextProperties(XmlReaderManager reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Works in two phases: every attribute is read from the current element with
        /// XmlReader.GetAttribute, which does not move the reader, and then the loop walks the
        /// element's content. The order matters, because once the loop advances, GetAttribute would
        /// look at whatever node the reader has reached instead of text-properties. On return the
        /// reader rests on the closing text-properties tag, or on the start tag itself when the
        /// element is empty. Read is private and only reached through the internal constructor.
        /// </summary>
        void Read(XmlReaderManager reader)
        {
            // The namespace URIs are compared exactly, so an attribute under any other URI is not
            // found by these lookups even if it uses the usual prefix.
            string elementName = "text-properties";
            string styleNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
            string foStyleNamespace = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
            string textNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // String-valued attributes are assigned as returned: null when absent, an empty string
            // when present but empty.
            text_line_through_width = reader.XmlReader.GetAttribute("text-line-through-width", styleNamespace);
            text_line_through_text = reader.XmlReader.GetAttribute("text-line-through-text", styleNamespace);
            text_line_through_text_style = reader.XmlReader.GetAttribute("text-line-through-text-style", styleNamespace);
            font = reader.XmlReader.GetAttribute("font-name", styleNamespace);
            asian_font = reader.XmlReader.GetAttribute("font-name-asian", styleNamespace);
            complex_font = reader.XmlReader.GetAttribute("font-name-complex", styleNamespace);
            font_style = reader.XmlReader.GetAttribute("font-style-name", styleNamespace);
            asian_font_style = reader.XmlReader.GetAttribute("font-style-name-asian", styleNamespace);
            complex_font_style = reader.XmlReader.GetAttribute("font-style-name-complex", styleNamespace);
            font_character_set = reader.XmlReader.GetAttribute("font-charset", styleNamespace);
            asian_font_character_set = reader.XmlReader.GetAttribute("font-charset-asian", styleNamespace);
            complex_font_character_set = reader.XmlReader.GetAttribute("font-charset-complex", styleNamespace);
            // The fo-namespace font-family is preferred, and the style-namespace attribute is
            // consulted only when the fo one is absent. An empty fo value is not null, so it
            // blocks the fallback. Whichever source supplied the value, ToString writes it back as
            // fo:font-family.
            font_family = reader.XmlReader.GetAttribute("font-family", foStyleNamespace);
            if (font_family == null)
            {
                font_family = reader.XmlReader.GetAttribute("font-family", styleNamespace);
            }
            asian_font_family = reader.XmlReader.GetAttribute("font-family-asian", styleNamespace);
            complex_font_family = reader.XmlReader.GetAttribute("font-family-complex", styleNamespace);
            country = reader.XmlReader.GetAttribute("country", foStyleNamespace);
            asian_country = reader.XmlReader.GetAttribute("country-asian", styleNamespace);
            complex_country = reader.XmlReader.GetAttribute("country-complex", styleNamespace);
            language = reader.XmlReader.GetAttribute("language", foStyleNamespace);
            asian_language = reader.XmlReader.GetAttribute("language-asian", styleNamespace);
            complex_language = reader.XmlReader.GetAttribute("language-complex", styleNamespace);
            underline_width = reader.XmlReader.GetAttribute("text-underline-width", styleNamespace);
            underline_color = reader.XmlReader.GetAttribute("text-underline-color", styleNamespace);
            text_line_through_color = reader.XmlReader.GetAttribute("text-line-through-color", styleNamespace);

            // Values that need conversion or an emptiness check are first held in locals and
            // copied into fields further down, each only after passing its null-and-length test.
            string backgroundColor = reader.XmlReader.GetAttribute("background-color", foStyleNamespace);
            string textColor = reader.XmlReader.GetAttribute("color", foStyleNamespace);
            string fontVariant = reader.XmlReader.GetAttribute("font-variant", foStyleNamespace);
            string textTransform = reader.XmlReader.GetAttribute("text-transform", foStyleNamespace);
            string useWindowFontColor = reader.XmlReader.GetAttribute("use-window-font-color", styleNamespace);
            string textOutline = reader.XmlReader.GetAttribute("text-outline", styleNamespace);
            string textLineThrough = reader.XmlReader.GetAttribute("text-line-through-type", styleNamespace);
            string textLineThroughStyle = reader.XmlReader.GetAttribute("text-line-through-style", styleNamespace);
            string textPosition = reader.XmlReader.GetAttribute("text-position", styleNamespace);
            string fontPitch = reader.XmlReader.GetAttribute("font-pitch", styleNamespace);
            string asianFontPitch = reader.XmlReader.GetAttribute("font-pitch-asian", styleNamespace);
            string complexFontPitch = reader.XmlReader.GetAttribute("font-pitch-complex", styleNamespace);
            string fontSize = reader.XmlReader.GetAttribute("font-size", foStyleNamespace);
            string asianFontSize = reader.XmlReader.GetAttribute("font-size-asian", styleNamespace);
            string complexFontSize = reader.XmlReader.GetAttribute("font-size-complex", styleNamespace);
            string fontSizeRel = reader.XmlReader.GetAttribute("font-size-rel", styleNamespace);
            string fontSizeAsianRel = reader.XmlReader.GetAttribute("font-size-rel-asian", styleNamespace);
            string fontSizeComplexRel = reader.XmlReader.GetAttribute("font-size-rel-complex", styleNamespace);
            string fontStyle = reader.XmlReader.GetAttribute("font-style", foStyleNamespace);
            string asianFontStyle = reader.XmlReader.GetAttribute("font-style-asian", styleNamespace);
            string complexFontStyle = reader.XmlReader.GetAttribute("font-style-complex", styleNamespace);
            string fontWeight = reader.XmlReader.GetAttribute("font-weight", foStyleNamespace);
            string asianFontWeight = reader.XmlReader.GetAttribute("font-weight-asian", styleNamespace);
            string complexFontWeight = reader.XmlReader.GetAttribute("font-weight-complex", styleNamespace);
            string textShadow = reader.XmlReader.GetAttribute("text-shadow", foStyleNamespace);
            string fontGenericFontFamily = reader.XmlReader.GetAttribute("font-family-generic", styleNamespace);
            string fontGenericFontFamilyAsian = reader.XmlReader.GetAttribute("font-family-generic-asian", styleNamespace);
            string fontGenericFontFamilyComplex = reader.XmlReader.GetAttribute("font-family-generic-complex", styleNamespace);
            string scriptType = reader.XmlReader.GetAttribute("script-type", styleNamespace);
            string fontRelief = reader.XmlReader.GetAttribute("font-relief", styleNamespace);
            string underline = reader.XmlReader.GetAttribute("text-underline-type", styleNamespace);
            string underlineStyle = reader.XmlReader.GetAttribute("text-underline-style", styleNamespace);
            text_autospace = reader.XmlReader.GetAttribute("text-autospace", styleNamespace);
            string underlineMode = reader.XmlReader.GetAttribute("text-underline-mode", styleNamespace);
            string lineThroughMode = reader.XmlReader.GetAttribute("text-line-through-mode", styleNamespace);
            string letterKerning = reader.XmlReader.GetAttribute("letter-kerning", styleNamespace);
            string textBlinking = reader.XmlReader.GetAttribute("text-blinking", styleNamespace);
            string textCombine = reader.XmlReader.GetAttribute("text-combine", styleNamespace);
            string textCombineStartChar = reader.XmlReader.GetAttribute("text-combine-start-char", styleNamespace);
            string textCombineEndChar = reader.XmlReader.GetAttribute("text-combine-end-char", styleNamespace);
            string textRotationAngle = reader.XmlReader.GetAttribute("text-rotation-angle", styleNamespace);
            string textRotationScale = reader.XmlReader.GetAttribute("text-rotation-scale", styleNamespace);
            string hyphenation = reader.XmlReader.GetAttribute("hyphenate", foStyleNamespace);
            string hyphenationRemainCharCount = reader.XmlReader.GetAttribute("hyphenation-remain-char-count", foStyleNamespace);
            string hyphenationPushCharCount = reader.XmlReader.GetAttribute("hyphenation-push-char-count", foStyleNamespace);
            string letterSpacing = reader.XmlReader.GetAttribute("letter-spacing", foStyleNamespace);
            string textScale = reader.XmlReader.GetAttribute("text-scale", styleNamespace);

            // Every guarded block below follows the same rule: an absent or empty attribute leaves
            // the field at its initial unset value, and only a non-empty value is converted and
            // stored.
            if (backgroundColor != null && backgroundColor.Length > 0)
            {
                this.background_color = backgroundColor;
            }

            if (textColor != null && textColor.Length > 0)
            {
                this.color = textColor;
            }

            if (fontVariant != null && fontVariant.Length > 0)
            {
                font_variant = FormatConverter.ToFontVariant(fontVariant);
            }

            // Raising the flag here means fo:text-transform is written back even if
            // ToTextTransformation yields None for the text.
            if (textTransform != null && textTransform.Length > 0)
            {
                this.text_transformation_exist = true;
                this.text_transformation = FormatConverter.ToTextTransformation(textTransform);
            }

            // These reads come after some fields are already set, which has no effect on them
            // because GetAttribute leaves the reader on the element; all attribute reads only have
            // to finish before the content loop.
            text_attribute_1 = reader.XmlReader.GetAttribute("attribute-1", textNamespace);
            text_attribute_2 = reader.XmlReader.GetAttribute("attribute-2", textNamespace);
            text_attribute_3 = reader.XmlReader.GetAttribute("attribute-3", textNamespace);
            text_attribute_4 = reader.XmlReader.GetAttribute("attribute-4", textNamespace);
            text_attribute_5 = reader.XmlReader.GetAttribute("attribute-5", textNamespace);
            style_attribute = reader.XmlReader.GetAttribute("attribute", styleNamespace);
            text_attribute_6 = reader.XmlReader.GetAttribute("attribute-6", textNamespace);

            // Util.ToBoolean decides how the text is read. The flag is raised whatever the result,
            // so an explicit false still appears in ToString's output.
            if (useWindowFontColor != null && useWindowFontColor.Length > 0)
            {
                this.use_window_font_color_exist = true;
                this.use_window_font_color = Util.ToBoolean(useWindowFontColor);
            }

            if (textOutline != null && textOutline.Length > 0)
            {
                this.text_outline_exist = true;
                this.text_outline = Util.ToBoolean(textOutline);
            }

            // The flag is raised alongside the conversion, so an explicitly stated type is written
            // back even if it converts to LineType.None.
            if (textLineThrough != null && textLineThrough.Length > 0)
            {
                this.text_line_through = FormatConverter.ToLineType(textLineThrough);
                this.text_line_through_exist = true;
            }

            if (textLineThroughStyle != null && textLineThroughStyle.Length > 0)
            {
                this.text_line_through_style = FormatConverter.ToLineStyle(textLineThroughStyle);
            }

            // TextPosition parses the raw string itself; no check of the text is made here beyond
            // non-emptiness.
            if (textPosition != null && textPosition.Length > 0)
            {
                this.text_position = new TextPosition(textPosition);
            }

            if (fontPitch != null && fontPitch.Length > 0)
            {
                this.font_pitch = FormatConverter.ToFontPitch(fontPitch);
            }

            if (asianFontPitch != null && asianFontPitch.Length > 0)
            {
                this.asian_font_pitch = FormatConverter.ToFontPitch(asianFontPitch);
            }

            if (complexFontPitch != null && complexFontPitch.Length > 0)
            {
                this.complex_font_pitch = FormatConverter.ToFontPitch(complexFontPitch);
            }

            // Each size is parsed by the Size constructor from the raw attribute string, and only
            // non-empty strings reach it.
            if (fontSize != null && fontSize.Length > 0)
            {
                this.font_size = new Size(fontSize);
            }

            if (asianFontSize != null && asianFontSize.Length > 0)
            {
                this.asian_font_size = new Size(asianFontSize);
            }

            if (complexFontSize != null && complexFontSize.Length > 0)
            {
                this.complex_font_size = new Size(complexFontSize);
            }

            if (fontSizeRel != null && fontSizeRel.Length > 0)
            {
                relative_font_size = new Size(fontSizeRel);
            }

            if (fontSizeAsianRel != null && fontSizeAsianRel.Length > 0)
            {
                relative_asian_font_size = new Size(fontSizeAsianRel);
            }

            if (fontSizeComplexRel != null && fontSizeComplexRel.Length > 0)
            {
                relative_complex_font_size = new Size(fontSizeComplexRel);
            }

            // font_style_type holds the fo:font-style value as an enum, separate from font_style,
            // which holds the style:font-style-name string read earlier.
            if (fontStyle != null && fontStyle.Length > 0)
            {
                this.font_style_type = FormatConverter.ToFontStyle(fontStyle);
            }

            if (asianFontStyle != null && asianFontStyle.Length > 0)
            {
                this.asian_font_style_type = FormatConverter.ToFontStyle(asianFontStyle);
            }

            if (complexFontStyle != null && complexFontStyle.Length > 0)
            {
                this.complex_font_style_type = FormatConverter.ToFontStyle(complexFontStyle);
            }

            if (fontWeight != null && fontWeight.Length > 0)
            {
                this.font_weight = FormatConverter.ToFontWeight(fontWeight);
            }

            if (asianFontWeight != null && asianFontWeight.Length > 0)
            {
                this.asian_font_weight = FormatConverter.ToFontWeight(asianFontWeight);
            }

            if (complexFontWeight != null && complexFontWeight.Length > 0)
            {
                this.complex_font_weight = FormatConverter.ToFontWeight(complexFontWeight);
            }

            // The shadow is kept as an opaque string and escaped on output.
            if (textShadow != null && textShadow.Length > 0)
            {
                this.shadow = textShadow;
            }

            if (fontGenericFontFamily != null && fontGenericFontFamily.Length > 0)
            {
                this.generic_font_family = FormatConverter.ToGenericFontFamily(fontGenericFontFamily);
            }

            if (fontGenericFontFamilyAsian != null && fontGenericFontFamilyAsian.Length > 0)
            {
                this.asian_generic_font_family = FormatConverter.ToGenericFontFamily(fontGenericFontFamilyAsian);
            }

            if (fontGenericFontFamilyComplex != null && fontGenericFontFamilyComplex.Length > 0)
            {
                this.complex_generic_font_family = FormatConverter.ToGenericFontFamily(fontGenericFontFamilyComplex);
            }

            if (scriptType != null && scriptType.Length > 0)
            {
                this.script_type = FormatConverter.ToScriptType(scriptType);
            }

            // Font relief, underline type and underline style each raise their flag here, so an
            // explicit value is written back even if it converts to None.
            if (fontRelief != null && fontRelief.Length > 0)
            {
                this.font_relief_exist = true;
                this.font_relief = FormatConverter.ToFontRelief(fontRelief);
            }

            if (underline != null && underline.Length > 0)
            {
                this.underline_type_exist = true;
                this.underline_type = FormatConverter.ToUnderlineType(underline);
            }

            if (underlineStyle != null && underlineStyle.Length > 0)
            {
                this.underline_style_exist = true;
                this.underline_style = FormatConverter.ToUnderlineStyle(underlineStyle);
            }

            // Underline and line-through modes have no flags, so a value that converts to
            // LineMode.None is dropped on output.
            if (underlineMode != null && underlineMode.Length > 0)
            {
                this.underline_word_mode = FormatConverter.ToLineMode(underlineMode);
            }

            if (lineThroughMode != null && lineThroughMode.Length > 0)
            {
                this.line_through_word_mode = FormatConverter.ToLineMode(lineThroughMode);
            }

            // Kerning and blinking use the same flag-plus-value pattern as the other booleans,
            // keeping an explicit false.
            if (letterKerning != null && letterKerning.Length > 0)
            {
                this.letter_kerning_exist = true;
                this.letter_kerning = Util.ToBoolean(letterKerning);
            }

            if (textBlinking != null && textBlinking.Length > 0)
            {
                this.text_blinking_exist = true;
                this.text_blinking = Util.ToBoolean(textBlinking);
            }

            if (textCombine != null && textCombine.Length > 0)
            {
                this.text_combine_exist = true;
                this.text_combine = FormatConverter.ToTextCombine(textCombine);
            }

            // System.Convert.ToChar(string) throws FormatException unless the string is exactly
            // one character long, so a longer value here ends Read with an exception.
            if (textCombineStartChar != null && textCombineStartChar.Length > 0)
            {
                this.text_combine_start_char = System.Convert.ToChar(textCombineStartChar);
            }

            if (textCombineEndChar != null && textCombineEndChar.Length > 0)
            {
                this.text_combine_end_char = System.Convert.ToChar(textCombineEndChar);
            }

            // The converted angle replaces the int.MinValue sentinel, after which ToString emits
            // it.
            if (textRotationAngle != null && textRotationAngle.Length > 0)
            {
                this.text_rotation_angle = Util.ToInt(textRotationAngle);
            }

            if (textRotationScale != null && textRotationScale.Length > 0)
            {
                this.text_rotation_scale = FormatConverter.ToTextRotationScale(textRotationScale);
            }

            // The flag records that fo:hyphenate was present, so an explicit false is written
            // back.
            if (hyphenation != null && hyphenation.Length > 0)
            {
                this.hyphenate_exist = true;
                this.hyphenate = Util.ToBoolean(hyphenation);
            }

            // Counts are converted with Util.ToInt; a result of 0 or less is stored but later
            // omitted by ToString.
            if (hyphenationRemainCharCount != null && hyphenationRemainCharCount.Length > 0)
            {
                this.hyphenation_remain_char_count = Util.ToInt(hyphenationRemainCharCount);
            }

            if (hyphenationPushCharCount != null && hyphenationPushCharCount.Length > 0)
            {
                this.hyphenation_push_char_count = Util.ToInt(hyphenationPushCharCount);
            }

            // The keyword normal is matched exactly and case-sensitively and sets the flag instead
            // of building a Size; any other text, including NORMAL, goes to the Size constructor.
            if (letterSpacing != null && letterSpacing.Length > 0)
            {
                if (letterSpacing == "normal")
                {
                    this.letter_spacing_normal = true;
                }
                else
                {
                    this.letter_spacing = new Size(letterSpacing);
                }
            }

            // Util.ToPercent produces the integer stored here, and ToString appends the percent
            // sign itself, so the field holds only the number: 150 is written back as
            // style:text-scale with the value 150%.
            if (textScale != null && textScale.Length > 0)
            {
                this.text_scale = Util.ToPercent(textScale);
            }

            // Loops until the reader stands on the text-properties node in the style namespace
            // that is either an end tag or an empty element. For an empty element the condition
            // already holds on entry, so the body never runs and no child markup is collected.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == styleNamespace &&
              (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                // Any start tag other than text-properties itself counts as child content:
                // ReadOuterXml returns the element with all its descendants and moves the reader
                // past its end tag. The outer text-properties start tag also passes
                // IsStartElement, which is why its name is excluded here.
                if (reader.XmlReader.IsStartElement() && !(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == styleNamespace))
                {
                    other_attribute_list.Add(reader.XmlReader.ReadOuterXml());
                    // Skips the Read below, because ReadOuterXml has already advanced the reader;
                    // calling Read as well would step over the node after the captured child,
                    // which could be the next sibling element.
                    continue;
                }

                // Nodes that are not captured are stepped over one at a time and not kept, so text
                // content directly inside text-properties is dropped.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a field-by-field copy in which each field, flags and sentinels included, is
        /// transferred, so ToString on the copy follows the same branches as on the original at the
        /// time of cloning. The child markup list is rebuilt rather than shared, so adding to one
        /// object's list leaves the other unchanged.
        /// </summary>
        public TextProperties Clone()
        {
            TextProperties property = new TextProperties();

            property.asian_country = this.asian_country;
            property.asian_font = this.asian_font;
            property.asian_font_character_set = this.asian_font_character_set;
            property.asian_font_family = this.asian_font_family;
            property.asian_font_pitch = this.asian_font_pitch;
            property.asian_font_size = this.asian_font_size;
            property.asian_font_style = this.asian_font_style;
            property.asian_font_style_type = this.asian_font_style_type;
            property.asian_font_weight = this.asian_font_weight;
            property.asian_generic_font_family = this.asian_generic_font_family;
            property.asian_language = this.asian_language;
            property.background_color = this.background_color;
            property.color = this.color;
            property.complex_country = this.complex_country;
            property.complex_font = this.complex_font;
            property.complex_font_character_set = this.complex_font_character_set;
            property.complex_font_family = this.complex_font_family;
            property.complex_font_pitch = this.complex_font_pitch;
            property.complex_font_size = this.complex_font_size;
            property.complex_font_style = this.complex_font_style;
            property.complex_font_style_type = this.complex_font_style_type;
            property.complex_font_weight = this.complex_font_weight;
            property.complex_generic_font_family = this.complex_generic_font_family;
            property.complex_language = this.complex_language;
            property.country = this.country;
            property.hyphenate = this.hyphenate;
            property.hyphenate_exist = this.hyphenate_exist;
            property.letter_kerning = this.letter_kerning;
            property.letter_kerning_exist = this.letter_kerning_exist;
            property.text_blinking = this.text_blinking;
            property.text_blinking_exist = this.text_blinking_exist;
            property.font = this.font;
            property.font_character_set = this.font_character_set;
            property.font_family = this.font_family;
            property.font_pitch = this.font_pitch;
            property.font_relief = this.font_relief;
            property.font_relief_exist = this.font_relief_exist;
            property.font_size = this.font_size;
            property.font_style = this.font_style;
            property.font_style_type = this.font_style_type;
            property.font_variant = this.font_variant;
            property.font_weight = this.font_weight;
            property.generic_font_family = this.generic_font_family;
            property.hyphenation_push_char_count = this.hyphenation_push_char_count;
            property.hyphenation_remain_char_count = this.hyphenation_remain_char_count;
            property.language = this.language;
            property.letter_spacing = this.letter_spacing;
            property.letter_spacing_normal = this.letter_spacing_normal;
            property.line_through_word_mode = this.line_through_word_mode;
            property.relative_asian_font_size = this.relative_asian_font_size;
            property.relative_complex_font_size = this.relative_complex_font_size;
            property.relative_font_size = this.relative_font_size;
            property.script_type = this.script_type;
            property.shadow = this.shadow;
            property.text_combine = this.text_combine;
            property.text_combine_exist = this.text_combine_exist;
            property.text_combine_end_char = this.text_combine_end_char;
            property.text_combine_start_char = this.text_combine_start_char;
            property.text_line_through = this.text_line_through;
            property.text_line_through_exist = this.text_line_through_exist;
            property.text_line_through_color = this.text_line_through_color;
            property.text_line_through_style = this.text_line_through_style;
            property.text_line_through_text = this.text_line_through_text;
            property.text_line_through_text_style = this.text_line_through_text_style;
            property.text_line_through_width = this.text_line_through_width;
            property.text_outline = this.text_outline;
            property.text_outline_exist = this.text_outline_exist;
            // When text_position is null the copy's field is already null from construction, so
            // the result is the same with or without this branch.
            if (text_position != null)
            {
                property.text_position = text_position;
            }
            property.text_rotation_angle = this.text_rotation_angle;
            property.text_rotation_scale = this.text_rotation_scale;
            property.text_scale = this.text_scale;
            property.text_transformation = this.text_transformation;
            property.text_transformation_exist = this.text_transformation_exist;
            property.text_attribute_1 = this.text_attribute_1;
            property.text_attribute_2 = this.text_attribute_2;
            property.text_attribute_3 = this.text_attribute_3;
            property.text_attribute_4 = this.text_attribute_4;
            property.text_attribute_5 = this.text_attribute_5;
            property.style_attribute = this.style_attribute;
            property.text_attribute_6 = this.text_attribute_6;

            // Strings are immutable, so adding the same string references to a new list is enough
            // to keep the two lists independent.
            foreach (string value in this.other_attribute_list)
            {
                property.other_attribute_list.Add(value);
            }

            property.underline_color = this.underline_color;
            property.underline_style = this.underline_style;
            property.underline_style_exist = this.underline_style_exist;
            property.underline_type = this.underline_type;
            property.underline_type_exist = this.underline_type_exist;
            property.text_autospace = this.text_autospace;
            property.underline_width = this.underline_width;
            property.underline_word_mode = this.underline_word_mode;
            property.use_window_font_color = this.use_window_font_color;
            property.use_window_font_color_exist = this.use_window_font_color_exist;

            return property;
        }

        /// <summary>
        /// Serialises the fields as a style:text-properties element. Each attribute is appended as
        /// a space-led name and quoted value only when its field counts as set, in a fixed order
        /// that differs from the order Read uses. The fo:, style: and text: prefixes are written
        /// literally, so the output only fits inside a document that binds them to the namespaces
        /// Read expects.
        /// </summary>
        public override string ToString()
        {
            // text accumulates the attribute list and stays empty when nothing is set.
            string text = "";

            if (font_variant != FontVariant.None)
            {
                // Enum values are turned back into attribute text by the FormatConverter.ToString
                // overload for each enum type.
                text = text + " fo:font-variant=\"" + FormatConverter.ToString(font_variant) + "\"";
            }

            // Either condition is enough to write a flagged value: the flag covers an explicit
            // value that equals None, and the value test covers any non-None value.
            if (text_transformation_exist || text_transformation != TextTransformation.None)
            {
                text = text + " fo:text-transform=\"" + FormatConverter.ToString(text_transformation) + "\"";
            }

            if (text_attribute_1 != null)
            {
                // Free-text values pass through Util.Escape before being placed between the double
                // quotes.
                text = text + " text:attribute-1=\"" + Util.Escape(text_attribute_1) + "\"";
            }

            if (text_attribute_2 != null)
            {
                text = text + " text:attribute-2=\"" + Util.Escape(text_attribute_2) + "\"";
            }

            if (text_attribute_3 != null)
            {
                text = text + " text:attribute-3=\"" + Util.Escape(text_attribute_3) + "\"";
            }

            if (text_attribute_4 != null)
            {
                text = text + " text:attribute-4=\"" + Util.Escape(text_attribute_4) + "\"";
            }

            if (text_attribute_5 != null)
            {
                text = text + " text:attribute-5=\"" + Util.Escape(text_attribute_5) + "\"";
            }

            if (style_attribute != null)
            {
                text = text + " style:attribute=\"" + Util.Escape(style_attribute) + "\"";
            }

            if (text_attribute_6 != null)
            {
                text = text + " text:attribute-6=\"" + Util.Escape(text_attribute_6) + "\"";
            }

            if (use_window_font_color_exist)
            {
                // Booleans are written as the literal true or false, and only when their flag is
                // set; the value alone never triggers output.
                text = text + " style:use-window-font-color=\"" + (use_window_font_color ? "true" : "false") + "\"";
            }

            if (color != null)
            {
                text = text + " fo:color=\"" + Util.Escape(color) + "\"";
            }

            if (text_outline_exist)
            {
                text = text + " style:text-outline=\"" + (text_outline ? "true" : "false") + "\"";
            }

            if (text_line_through_exist || text_line_through != LineType.None)
            {
                text = text + " style:text-line-through-type=\"" + FormatConverter.ToString(text_line_through) + "\"";
            }

            if (text_line_through_style != LineStyle.None)
            {
                text = text + " style:text-line-through-style=\"" + FormatConverter.ToString(text_line_through_style) + "\"";
            }

            if (text_line_through_width != null)
            {
                text = text + " style:text-line-through-width=\"" + Util.Escape(text_line_through_width) + "\"";
            }

            if (text_line_through_color != null)
            {
                text = text + " style:text-line-through-color=\"" + Util.Escape(text_line_through_color) + "\"";
            }

            if (text_line_through_text != null)
            {
                text = text + " style:text-line-through-text=\"" + Util.Escape(text_line_through_text) + "\"";
            }

            if (text_line_through_text_style != null)
            {
                text = text + " style:text-line-through-text-style=\"" + Util.Escape(text_line_through_text_style) + "\"";
            }

            if (text_position != null)
            {
                // TextPosition and Size objects supply their own text through ToString and are
                // inserted without Util.Escape.
                text = text + " style:text-position=\"" + text_position.ToString() + "\"";
            }

            if (font != null)
            {
                text = text + " style:font-name=\"" + Util.Escape(font) + "\"";
            }

            if (asian_font != null)
            {
                text = text + " style:font-name-asian=\"" + Util.Escape(asian_font) + "\"";
            }

            if (complex_font != null)
            {
                text = text + " style:font-name-complex=\"" + Util.Escape(complex_font) + "\"";
            }

            if (font_style != null)
            {
                text = text + " style:font-style-name=\"" + Util.Escape(font_style) + "\"";
            }

            if (asian_font_style != null)
            {
                text = text + " style:font-style-name-asian=\"" + Util.Escape(asian_font_style) + "\"";
            }

            if (complex_font_style != null)
            {
                text = text + " style:font-style-name-complex=\"" + Util.Escape(complex_font_style) + "\"";
            }

            if (font_size != null)
            {
                text = text + " fo:font-size=\"" + font_size.ToString() + "\"";
            }

            if (asian_font_size != null)
            {
                text = text + " style:font-size-asian=\"" + asian_font_size.ToString() + "\"";
            }

            if (complex_font_size != null)
            {
                text = text + " style:font-size-complex=\"" + complex_font_size.ToString() + "\"";
            }

            if (relative_font_size != null)
            {
                text = text + " style:font-size-rel=\"" + relative_font_size.ToString() + "\"";
            }

            if (relative_asian_font_size != null)
            {
                text = text + " style:font-size-rel-asian=\"" + relative_asian_font_size.ToString() + "\"";
            }

            if (relative_complex_font_size != null)
            {
                text = text + " style:font-size-rel-complex=\"" + relative_complex_font_size.ToString() + "\"";
            }

            if (font_character_set != null)
            {
                text = text + " style:font-charset=\"" + Util.Escape(font_character_set) + "\"";
            }

            if (asian_font_character_set != null)
            {
                text = text + " style:font-charset-asian=\"" + asian_font_character_set + "\"";
            }

            if (complex_font_character_set != null)
            {
                text = text + " style:font-charset-complex=\"" + Util.Escape(complex_font_character_set) + "\"";
            }

            // Enum attributes without a flag are written only when their value is not None.
            if (font_pitch != FontPitch.None)
            {
                text = text + " style:font-pitch=\"" + FormatConverter.ToString(font_pitch) + "\"";
            }

            if (asian_font_pitch != FontPitch.None)
            {
                text = text + " style:font-pitch-asian=\"" + FormatConverter.ToString(asian_font_pitch) + "\"";
            }

            if (complex_font_pitch != FontPitch.None)
            {
                text = text + " style:font-pitch-complex=\"" + FormatConverter.ToString(complex_font_pitch) + "\"";
            }

            if (font_weight != FontWeight.None)
            {
                text = text + " fo:font-weight=\"" + FormatConverter.ToString(font_weight) + "\"";
            }

            if (asian_font_weight != FontWeight.None)
            {
                text = text + " style:font-weight-asian=\"" + FormatConverter.ToString(asian_font_weight) + "\"";
            }

            if (complex_font_weight != FontWeight.None)
            {
                text = text + " style:font-weight-complex=\"" + FormatConverter.ToString(complex_font_weight) + "\"";
            }

            // font_family is always written under fo:, even when Read found it in the style
            // namespace.
            if (font_family != null)
            {
                text = text + " fo:font-family=\"" + Util.Escape(font_family) + "\"";
            }

            if (asian_font_family != null)
            {
                text = text + " style:font-family-asian=\"" + Util.Escape(asian_font_family) + "\"";
            }

            if (complex_font_family != null)
            {
                text = text + " style:font-family-complex=\"" + Util.Escape(complex_font_family) + "\"";
            }

            if (generic_font_family != GenericFontFamily.None)
            {
                text = text + " style:font-family-generic=\"" + FormatConverter.ToString(generic_font_family) + "\"";
            }

            if (asian_generic_font_family != GenericFontFamily.None)
            {
                text = text + " style:font-family-generic-asian=\"" + FormatConverter.ToString(asian_generic_font_family) + "\"";
            }

            if (complex_generic_font_family != GenericFontFamily.None)
            {
                text = text + " style:font-family-generic-complex=\"" + FormatConverter.ToString(complex_generic_font_family) + "\"";
            }

            if (font_style_type != FontStyleType.None)
            {
                text = text + " fo:font-style=\"" + FormatConverter.ToString(font_style_type) + "\"";
            }

            if (asian_font_style_type != FontStyleType.None)
            {
                text = text + " style:font-style-asian=\"" + FormatConverter.ToString(asian_font_style_type) + "\"";
            }

            if (complex_font_style_type != FontStyleType.None)
            {
                text = text + " style:font-style-complex=\"" + FormatConverter.ToString(complex_font_style_type) + "\"";
            }

            if (country != null)
            {
                text = text + " fo:country=\"" + Util.Escape(country) + "\"";
            }

            if (asian_country != null)
            {
                text = text + " style:country-asian=\"" + Util.Escape(asian_country) + "\"";
            }

            if (complex_country != null)
            {
                text = text + " style:country-complex=\"" + Util.Escape(complex_country) + "\"";
            }

            if (language != null)
            {
                text = text + " fo:language=\"" + Util.Escape(language) + "\"";
            }

            if (asian_language != null)
            {
                text = text + " style:language-asian=\"" + Util.Escape(asian_language) + "\"";
            }

            if (complex_language != null)
            {
                text = text + " style:language-complex=\"" + Util.Escape(complex_language) + "\"";
            }

            if (background_color != null)
            {
                text = text + " fo:background-color=\"" + Util.Escape(background_color) + "\"";
            }

            if (shadow != null)
            {
                text = text + " fo:text-shadow=\"" + Util.Escape(shadow) + "\"";
            }

            if (script_type != ScriptType.None)
            {
                text = text + " style:script-type=\"" + FormatConverter.ToString(script_type) + "\"";
            }

            if (font_relief_exist || font_relief != FontRelief.None)
            {
                text = text + " style:font-relief=\"" + FormatConverter.ToString(font_relief) + "\"";
            }

            if (underline_type_exist || underline_type != UnderlineType.None)
            {
                text = text + " style:text-underline-type=\"" + FormatConverter.ToString(underline_type) + "\"";
            }

            if (underline_style_exist || underline_style != UnderlineStyle.None)
            {
                text = text + " style:text-underline-style=\"" + FormatConverter.ToString(underline_style) + "\"";
            }

            if (text_autospace != null)
            {
                text = text + " style:text-autospace=\"" + Util.Escape(text_autospace) + "\"";
            }

            if (underline_word_mode != LineMode.None)
            {
                text = text + " style:text-underline-mode=\"" + FormatConverter.ToString(underline_word_mode) + "\"";
            }

            if (underline_width != null)
            {
                text = text + " style:text-underline-width=\"" + Util.Escape(underline_width) + "\"";
            }

            if (underline_color != null)
            {
                text = text + " style:text-underline-color=\"" + Util.Escape(underline_color) + "\"";
            }

            if (line_through_word_mode != LineMode.None)
            {
                text = text + " style:text-line-through-mode=\"" + FormatConverter.ToString(line_through_word_mode) + "\"";
            }

            if (letter_kerning_exist)
            {
                text = text + " style:letter-kerning=\"" + (letter_kerning ? "true" : "false") + "\"";
            }

            if (text_blinking_exist)
            {
                text = text + " style:text-blinking=\"" + (text_blinking ? "true" : "false") + "\"";
            }

            if (text_combine_exist || text_combine != TextCombine.None)
            {
                text = text + " style:text-combine=\"" + FormatConverter.ToString(text_combine) + "\"";
            }

            // Any non-zero character counts as set; it is turned into a one-character string and
            // escaped before being written.
            if (text_combine_start_char > '\0')
            {
                text = text + " style:text-combine-start-char=\"" + Util.Escape(text_combine_start_char.ToString()) + "\"";
            }

            if (text_combine_end_char > '\0')
            {
                text = text + " style:text-combine-end-char=\"" + Util.Escape(text_combine_end_char.ToString()) + "\"";
            }

            // Any value above int.MinValue is emitted, including 0 and negative angles.
            if (text_rotation_angle > int.MinValue)
            {
                text = text + " style:text-rotation-angle=\"" + text_rotation_angle.ToString() + "\"";
            }

            if (text_rotation_scale != TextRotationScale.None)
            {
                text = text + " style:text-rotation-scale=\"" + FormatConverter.ToString(text_rotation_scale) + "\"";
            }

            if (hyphenate_exist)
            {
                text = text + " fo:hyphenate=\"" + (hyphenate ? "true" : "false") + "\"";
            }

            // A count must exceed zero to be written, so setting either count to 0 removes its
            // attribute.
            if (hyphenation_remain_char_count > 0)
            {
                text = text + " fo:hyphenation-remain-char-count=\"" + hyphenation_remain_char_count.ToString() + "\"";
            }

            if (hyphenation_push_char_count > 0)
            {
                text = text + " fo:hyphenation-push-char-count=\"" + hyphenation_push_char_count.ToString() + "\"";
            }

            // When letter_spacing_normal is true the keyword is written and letter_spacing is
            // ignored even if it holds a Size; otherwise a null letter_spacing omits the
            // attribute.
            if (letter_spacing_normal)
            {
                text += " fo:letter-spacing=\"normal\"";
            }
            else
            {
                if (letter_spacing != null)
                {
                    text = text + " fo:letter-spacing=\"" + letter_spacing.ToString() + "\"";
                }
            }

            // A text_scale of 80 produces style:text-scale with the value 80%; 0 is written as 0%,
            // while -1 omits the attribute.
            if (text_scale > -1)
            {
                text = text + " style:text-scale=\"" + text_scale.ToString() + "%\"";
            }

            string xml;

            // With captured child markup the element gets explicit open and close tags and the
            // children are concatenated verbatim in stored order; without any, a self-closing tag
            // is produced.
            if (other_attribute_list.Count > 0)
            {
                xml = "<style:text-properties" + text + ">";

                foreach (string content in other_attribute_list)
                {
                    xml = xml + content;
                }

                xml = xml + "</style:text-properties>";
            }
            else
            {
                xml = "<style:text-properties" + text + "/>";
            }

            return xml;
        }

        /// <summary>
        /// Reports whether an attribute name is the colour attribute: only the exact,
        /// case-sensitive string color returns true, so a prefixed name such as fo:color does not
        /// match.
        /// </summary>
        static internal bool IsColorProperty(string name)
        {
            if (name == "color")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Plain accessor with no flag: assigning FontVariant.None makes ToString drop
        /// fo:font-variant.
        /// </summary>
        public FontVariant FontVariant
        {
            get
            {
                return this.font_variant;
            }
            set
            {
                this.font_variant = value;
            }
        }

        /// <summary>
        /// Setting any value, None included, raises the flag, so the attribute is written from then
        /// on. No member ever clears the flag, so dropping fo:text-transform once it is flagged
        /// needs a freshly constructed instance.
        /// </summary>
        public TextTransformation TextTransformation
        {
            get
            {
                return this.text_transformation;
            }
            set
            {
                this.text_transformation = value;
                this.text_transformation_exist = true;
            }
        }

        /// <summary>
        /// Unlike Read, this setter keeps an empty string, and since ToString only tests for null,
        /// an empty fo:color attribute is then written.
        /// </summary>
        public string Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        /// <summary>
        /// The getter returns false both when the attribute is absent and when it was explicitly
        /// false; only ToString, through the private flag, tells them apart.
        /// </summary>
        public bool UseWindowFontColor
        {
            get
            {
                return this.use_window_font_color;
            }
            set
            {
                this.use_window_font_color = value;
                this.use_window_font_color_exist = true;
            }
        }

        /// <summary>
        /// Same flag behaviour as UseWindowFontColor: any assignment, false included, makes
        /// style:text-outline appear in the output.
        /// </summary>
        public bool TextOutline
        {
            get
            {
                return this.text_outline;
            }
            set
            {
                this.text_outline = value;
                this.text_outline_exist = true;
            }
        }

        /// <summary>
        /// Assigning marks the line-through type as present, so ToString writes it even for
        /// LineType.None.
        /// </summary>
        public LineType TextLineThrough
        {
            get
            {
                return this.text_line_through;
            }
            set
            {
                this.text_line_through = value;
                this.text_line_through_exist = true;
            }
        }

        /// <summary>
        /// No flag here: LineStyle.None omits style:text-line-through-style.
        /// </summary>
        public LineStyle TextLineThroughStyle
        {
            get
            {
                return this.text_line_through_style;
            }
            set
            {
                this.text_line_through_style = value;
            }
        }

        /// <summary>
        /// Null removes the attribute, while an empty string writes it with an empty value; the
        /// other line-through string properties below behave the same way.
        /// </summary>
        public string TextLineThroughWidth
        {
            get
            {
                return this.text_line_through_width;
            }
            set
            {
                this.text_line_through_width = value;
            }
        }

        public string TextLineThroughColor
        {
            get
            {
                return this.text_line_through_color;
            }
            set
            {
                this.text_line_through_color = value;
            }
        }

        public string TextLineThroughText
        {
            get
            {
                return this.text_line_through_text;
            }
            set
            {
                this.text_line_through_text = value;
            }
        }

        public string TextLineThroughTextStyle
        {
            get
            {
                return this.text_line_through_text_style;
            }
            set
            {
                this.text_line_through_text_style = value;
            }
        }

        /// <summary>
        /// Null removes style:text-position from the output.
        /// </summary>
        public TextPosition TextPosition
        {
            get
            {
                return this.text_position;
            }
            set
            {
                this.text_position = value;
            }
        }

        /// <summary>
        /// Written as style:font-name, with AsianFont and ComplexFont mapping to the -asian and
        /// -complex forms; null omits each one.
        /// </summary>
        public string Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }

        public string AsianFont
        {
            get
            {
                return this.asian_font;
            }
            set
            {
                this.asian_font = value;
            }
        }

        public string ComplexFont
        {
            get
            {
                return this.complex_font;
            }
            set
            {
                this.complex_font = value;
            }
        }

        /// <summary>
        /// Holds the style:font-style-name string, not the fo:font-style enum, which FontStyleType
        /// exposes.
        /// </summary>
        public string FontStyle
        {
            get
            {
                return this.font_style;
            }
            set
            {
                this.font_style = value;
            }
        }

        public string AsianFontStyle
        {
            get
            {
                return this.asian_font_style;
            }
            set
            {
                this.asian_font_style = value;
            }
        }

        public string ComplexFontStyle
        {
            get
            {
                return this.complex_font_style;
            }
            set
            {
                this.complex_font_style = value;
            }
        }

        /// <summary>
        /// Null omits fo:font-size; the other size properties below follow the same rule with their
        /// own attribute names.
        /// </summary>
        public Size FontSize
        {
            get
            {
                return this.font_size;
            }
            set
            {
                this.font_size = value;
            }
        }

        public Size AsianFontSize
        {
            get
            {
                return this.asian_font_size;
            }
            set
            {
                this.asian_font_size = value;
            }
        }

        public Size ComplexFontSize
        {
            get
            {
                return this.complex_font_size;
            }
            set
            {
                this.complex_font_size = value;
            }
        }

        /// <summary>
        /// Relative sizes are independent of FontSize, so setting both writes both attributes.
        /// </summary>
        public Size RelativeFontSize
        {
            get
            {
                return this.relative_font_size;
            }
            set
            {
                this.relative_font_size = value;
            }
        }

        public Size RelativeAsianFontSize
        {
            get
            {
                return this.relative_asian_font_size;
            }
            set
            {
                this.relative_asian_font_size = value;
            }
        }

        public Size RelativeComplexFontSize
        {
            get
            {
                return this.relative_complex_font_size;
            }
            set
            {
                this.relative_complex_font_size = value;
            }
        }

        /// <summary>
        /// Written as fo:country, while the Asian and complex variants go under the style prefix;
        /// null omits each.
        /// </summary>
        public string Country
        {
            get
            {
                return this.country;
            }
            set
            {
                this.country = value;
            }
        }

        public string AsianCountry
        {
            get
            {
                return this.asian_country;
            }
            set
            {
                this.asian_country = value;
            }
        }

        public string ComplexCountry
        {
            get
            {
                return this.complex_country;
            }
            set
            {
                this.complex_country = value;
            }
        }

        public string Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        public string AsianLanguage
        {
            get
            {
                return this.asian_language;
            }
            set
            {
                this.asian_language = value;
            }
        }

        public string ComplexLanguage
        {
            get
            {
                return this.complex_language;
            }
            set
            {
                this.complex_language = value;
            }
        }

        /// <summary>
        /// Character set strings are stored and written as given, with null omitting the attribute.
        /// </summary>
        public string FontCharacterSet
        {
            get
            {
                return this.font_character_set;
            }
            set
            {
                this.font_character_set = value;
            }
        }

        public string AsianFontCharacterSet
        {
            get
            {
                return this.asian_font_character_set;
            }
            set
            {
                this.asian_font_character_set = value;
            }
        }

        public string ComplexFontCharacterSet
        {
            get
            {
                return this.complex_font_character_set;
            }
            set
            {
                this.complex_font_character_set = value;
            }
        }

        /// <summary>
        /// No flag: FontPitch.None omits the attribute, as it does for the Asian and complex
        /// pitches.
        /// </summary>
        public FontPitch FontPitch
        {
            get
            {
                return this.font_pitch;
            }
            set
            {
                this.font_pitch = value;
            }
        }

        public FontPitch AsianFontPitch
        {
            get
            {
                return this.asian_font_pitch;
            }
            set
            {
                this.asian_font_pitch = value;
            }
        }

        public FontPitch ComplexFontPitch
        {
            get
            {
                return this.complex_font_pitch;
            }
            set
            {
                this.complex_font_pitch = value;
            }
        }

        /// <summary>
        /// Written as fo:font-family regardless of which namespace supplied the value when reading.
        /// </summary>
        public string FontFamily
        {
            get
            {
                return this.font_family;
            }
            set
            {
                this.font_family = value;
            }
        }

        public string AsianFontFamily
        {
            get
            {
                return this.asian_font_family;
            }
            set
            {
                this.asian_font_family = value;
            }
        }

        public string ComplexFontFamily
        {
            get
            {
                return this.complex_font_family;
            }
            set
            {
                this.complex_font_family = value;
            }
        }

        public FontWeight FontWeight
        {
            get
            {
                return this.font_weight;
            }
            set
            {
                this.font_weight = value;
            }
        }

        public FontWeight AsianFontWeight
        {
            get
            {
                return this.asian_font_weight;
            }
            set
            {
                this.asian_font_weight = value;
            }
        }

        public FontWeight ComplexFontWeight
        {
            get
            {
                return this.complex_font_weight;
            }
            set
            {
                this.complex_font_weight = value;
            }
        }

        public GenericFontFamily GenericFontFamily
        {
            get
            {
                return this.generic_font_family;
            }
            set
            {
                this.generic_font_family = value;
            }
        }

        public GenericFontFamily AsianGenericFontFamily
        {
            get
            {
                return this.asian_generic_font_family;
            }
            set
            {
                this.asian_generic_font_family = value;
            }
        }

        public GenericFontFamily ComplexGenericFontFamily
        {
            get
            {
                return this.complex_generic_font_family;
            }
            set
            {
                this.complex_generic_font_family = value;
            }
        }

        /// <summary>
        /// Enum form of the font style, written as fo:font-style; FontStyleType.None omits it.
        /// </summary>
        public FontStyleType FontStyleType
        {
            get
            {
                return this.font_style_type;
            }
            set
            {
                this.font_style_type = value;
            }
        }

        public FontStyleType AsianFontStyleType
        {
            get
            {
                return this.asian_font_style_type;
            }
            set
            {
                this.asian_font_style_type = value;
            }
        }

        public FontStyleType ComplexFontStyleType
        {
            get
            {
                return this.complex_font_style_type;
            }
            set
            {
                this.complex_font_style_type = value;
            }
        }

        /// <summary>
        /// As with Color, an empty string assigned here is kept and written, though Read would have
        /// left the field null for an empty attribute.
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                return this.background_color;
            }
            set
            {
                this.background_color = value;
            }
        }

        public string Shadow
        {
            get
            {
                return this.shadow;
            }
            set
            {
                this.shadow = value;
            }
        }

        /// <summary>
        /// ScriptType.None omits style:script-type; there is no flag.
        /// </summary>
        public ScriptType ScriptType
        {
            get
            {
                return this.script_type;
            }
            set
            {
                this.script_type = value;
            }
        }

        /// <summary>
        /// Assignment raises the flag, so style:font-relief is written even when the value is
        /// FontRelief.None.
        /// </summary>
        public FontRelief FontRelief
        {
            get
            {
                return this.font_relief;
            }
            set
            {
                this.font_relief = value;
                this.font_relief_exist = true;
            }
        }

        /// <summary>
        /// Same pattern as FontRelief: once assigned, style:text-underline-type is always written.
        /// </summary>
        public UnderlineType UnderlineType
        {
            get
            {
                return this.underline_type;
            }
            set
            {
                this.underline_type = value;
                this.underline_type_exist = true;
            }
        }

        /// <summary>
        /// Same pattern again: once assigned, style:text-underline-style is always written.
        /// </summary>
        public UnderlineStyle UnderlineStyle
        {
            get
            {
                return this.underline_style;
            }
            set
            {
                this.underline_style = value;
                this.underline_style_exist = true;
            }
        }

        public string TextAutospace
        {
            get
            {
                return this.text_autospace;
            }
            set
            {
                this.text_autospace = value;
            }
        }

        /// <summary>
        /// No flag: LineMode.None drops style:text-underline-mode, and LineThroughWordMode behaves
        /// the same for its attribute.
        /// </summary>
        public LineMode UnderlineWordMode
        {
            get
            {
                return this.underline_word_mode;
            }
            set
            {
                this.underline_word_mode = value;
            }
        }

        public string UnderlineWidth
        {
            get
            {
                return this.underline_width;
            }
            set
            {
                this.underline_width = value;
            }
        }

        public string UnderlineColor
        {
            get
            {
                return this.underline_color;
            }
            set
            {
                this.underline_color = value;
            }
        }

        public LineMode LineThroughWordMode
        {
            get
            {
                return this.line_through_word_mode;
            }
            set
            {
                this.line_through_word_mode = value;
            }
        }

        /// <summary>
        /// Any assignment raises the flag, so style:letter-kerning is written as true or false from
        /// then on.
        /// </summary>
        public bool EnableLetterKerning
        {
            get
            {
                return this.letter_kerning;
            }
            set
            {
                this.letter_kerning = value;
                this.letter_kerning_exist = true;
            }
        }

        /// <summary>
        /// Any assignment raises the flag, so style:text-blinking is written as true or false from
        /// then on.
        /// </summary>
        public bool EnableTextBlinking
        {
            get
            {
                return this.text_blinking;
            }
            set
            {
                this.text_blinking = value;
                this.text_blinking_exist = true;
            }
        }

        /// <summary>
        /// Assignment raises the flag, so style:text-combine is written even for TextCombine.None.
        /// </summary>
        public TextCombine TextCombine
        {
            get
            {
                return this.text_combine;
            }
            set
            {
                this.text_combine = value;
                this.text_combine_exist = true;
            }
        }

        /// <summary>
        /// Assigning '\0' omits the attribute; any other character is written escaped, and
        /// TextCombineEndChar follows the same rule.
        /// </summary>
        public char TextCombineStartChar
        {
            get
            {
                return this.text_combine_start_char;
            }
            set
            {
                this.text_combine_start_char = value;
            }
        }

        public char TextCombineEndChar
        {
            get
            {
                return this.text_combine_end_char;
            }
            set
            {
                this.text_combine_end_char = value;
            }
        }

        /// <summary>
        /// Assigning int.MinValue returns the angle to the unset state; every other value is
        /// written.
        /// </summary>
        public int TextRotationAngle
        {
            get
            {
                return this.text_rotation_angle;
            }
            set
            {
                this.text_rotation_angle = value;
            }
        }

        public TextRotationScale TextRotationScale
        {
            get
            {
                return this.text_rotation_scale;
            }
            set
            {
                this.text_rotation_scale = value;
            }
        }

        /// <summary>
        /// Assignment raises the flag, so fo:hyphenate is written as true or false afterwards.
        /// </summary>
        public bool EnableHyphenation
        {
            get
            {
                return this.hyphenate;
            }
            set
            {
                this.hyphenate = value;
                this.hyphenate_exist = true;
            }
        }

        /// <summary>
        /// Values of 0 or less are kept but not written; HyphenationPushCharCount behaves the same
        /// way.
        /// </summary>
        public int HyphenationRemainCharCount
        {
            get
            {
                return this.hyphenation_remain_char_count;
            }
            set
            {
                this.hyphenation_remain_char_count = value;
            }
        }

        public int HyphenationPushCharCount
        {
            get
            {
                return this.hyphenation_push_char_count;
            }
            set
            {
                this.hyphenation_push_char_count = value;
            }
        }

        /// <summary>
        /// When true, ToString writes letter-spacing as normal and ignores LetterSpacing, so this
        /// must be false for a Size to be written.
        /// </summary>
        public bool IsLetterSpacingNormal
        {
            get
            {
                return this.letter_spacing_normal;
            }
            set
            {
                this.letter_spacing_normal = value;
            }
        }

        /// <summary>
        /// Only written when IsLetterSpacingNormal is false and the value is not null.
        /// </summary>
        public Size LetterSpacing
        {
            get
            {
                return this.letter_spacing;
            }
            set
            {
                this.letter_spacing = value;
            }
        }

        /// <summary>
        /// A whole-number percentage: values of -1 or lower mean unset, and ToString adds the
        /// percent sign.
        /// </summary>
        public int TextScale
        {
            get
            {
                return this.text_scale;
            }
            set
            {
                this.text_scale = value;
            }
        }
    }
}
