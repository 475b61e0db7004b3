/*
 * Holds the character formatting of an OpenDocument style:text-properties element and converts it
 * between XML and memory. The internal constructor reads each recognised attribute from the
 * reader's current element into typed fields or raw strings, then walks to the element's end and
 * keeps every foreign child element as raw outer XML. ToString rebuilds the element as a string
 * and writes an attribute only when its field differs from its unset marker: null, None, a false
 * Set flag, a sentinel number or a non-positive count. IsEmpty recognises the two bare forms,
 * Clone duplicates the instance field by field, and the properties expose each field, with most
 * boolean setters and several enum setters also marking their value as specified.
 */
namespace Independentsoft.Office.Odf.Styles;

using System;
using System.Collections.Generic;
using Independentsoft.Office.Odf;
using System.Xml;

/// <summary>
/// Element contains formatting properties to control the display of text content. If the element is
/// contained in a paragraph style element, the formatting properties apply to the text of all enhanced
/// text fields and numbering characters that exist in the paragraphs to which the style applies. If the
/// element is contained in a text style element, the formatting properties apply to the text of all
/// enhanced text fields and numbering characters that exist in the text spans to which the style
/// applies.
/// </summary>
public class TextProperties
{
    /// <summary>
    /// True for instances built from XML by the internal constructor. The public constructor leaves
    /// it false, and Clone carries the value over. ToString does not read it, so it has no effect
    /// on the serialised output.
    /// </summary>
    internal bool present = false;

    /// <summary>
    /// Raw outer XML of each child element found inside the parsed element, in document order.
    /// ToString writes these strings back verbatim between the start and end tags, and a non-empty
    /// list is what makes it choose the open/close form over the self-closing form.
    /// </summary>
    private List<string> childElements = new List<string>();

    /// <summary>
    /// Enum fields start at None, which ToString treats as absent: the matching attribute is
    /// written only when the value differs from None.
    /// </summary>
    private FontVariant fontVariant = FontVariant.None;
    private TextTransformation textTransformation = TextTransformation.None;
    /// <summary>
    /// Raised by Parse when text-transform is non-empty and by the TextTransformation setter, and
    /// exposed through TextTransformationSpecified. ToString decides whether to write
    /// fo:text-transform from the enum value alone, so this flag only reports presence to callers.
    /// </summary>
    private bool textTransformationSet;
    /// <summary>
    /// Plain string attributes are stored exactly as read, including an empty string, and ToString
    /// writes them back escaped whenever they are not null.
    /// </summary>
    private string? textAlign;
    private string? opacity;
    private string? hyphenationNoLastWord;
    private string? hyphenationWordCharCount;
    private string? hyphenationZone;
    private string? hyphenationNoCaps;
    private string? textEmphasize;
    private string? charShadingValue;

    /// <summary>
    /// Unlike most string fields, color is stored only when the attribute is non-empty, so
    /// fo:color="" in the input is dropped instead of being written back.
    /// </summary>
    private string? color;

    /// <summary>
    /// Boolean attributes come in value/flag pairs because the bool alone cannot tell false from
    /// absent. ToString writes the attribute only when the paired Set flag is true, and then writes
    /// "true" or "false" from the value.
    /// </summary>
    private bool useWindowFontColor;
    private bool useWindowFontColorSet;
    private bool textOutline;
    private bool textOutlineSet;
    /// <summary>
    /// The line-through type has a presence flag as well, but ToString writes
    /// style:text-line-through-type whenever the type is not None, whatever the flag says.
    /// </summary>
    private LineType textLineThrough = LineType.None;
    private bool textLineThroughSet;
    private LineStyle textLineThroughStyle = LineStyle.None;
    private string? textLineThroughWidth;
    private string? textLineThroughColor;
    private string? textLineThroughText;
    private string? textLineThroughTextStyle;

    /// <summary>
    /// Null means there is no style:text-position attribute. When set, ToString writes the object's
    /// own string form.
    /// </summary>
    private TextPosition? textPosition;

    private string? font;
    private string? asianFont;
    private string? complexFont;
    /// <summary>
    /// Filled from fo:font-family, or from style:font-family when the fo form is absent. Either way
    /// ToString writes it back as fo:font-family.
    /// </summary>
    private string? fontFamily;
    private string? asianFontFamily;
    private string? complexFontFamily;
    /// <summary>
    /// Generic families, pitches, postures and weights each come in three variants (default, Asian
    /// and complex). Each variant is read from its own attribute and written back on its own, and
    /// no variant falls back to another.
    /// </summary>
    private GenericFontFamily genericFontFamily = GenericFontFamily.None;
    private GenericFontFamily asianGenericFontFamily = GenericFontFamily.None;
    private GenericFontFamily complexGenericFontFamily = GenericFontFamily.None;
    private string? fontStyle;
    private string? asianFontStyle;
    private string? complexFontStyle;
    private FontPitch fontPitch = FontPitch.None;
    private FontPitch asianFontPitch = FontPitch.None;
    private FontPitch complexFontPitch = FontPitch.None;
    private string? fontCharacterSet;
    private string? asianFontCharacterSet;
    private string? complexFontCharacterSet;

    /// <summary>
    /// Absolute and relative sizes are parsed into Size objects only when their attribute is
    /// non-empty. Null means the attribute is left out.
    /// </summary>
    private Size? fontSize;
    private Size? asianFontSize;
    private Size? complexFontSize;
    private Size? relativeFontSize;
    private Size? relativeAsianFontSize;
    private Size? relativeComplexFontSize;
    private ScriptType scriptType = ScriptType.None;

    private FontStyleType fontStyleType = FontStyleType.None;
    private FontStyleType asianFontStyleType = FontStyleType.None;
    private FontStyleType complexFontStyleType = FontStyleType.None;
    private string? country;
    private string? asianCountry;
    private string? complexCountry;
    private string? language;
    private string? asianLanguage;
    private string? complexLanguage;

    private FontWeight fontWeight = FontWeight.None;
    private FontWeight asianFontWeight = FontWeight.None;
    private FontWeight complexFontWeight = FontWeight.None;

    private string? backgroundColor;
    private string? shadow;

    private FontRelief fontRelief = FontRelief.None;
    private bool fontReliefSet;
    private UnderlineType underlineType = UnderlineType.None;
    private bool underlineTypeSet;
    private UnderlineStyle underlineStyle = UnderlineStyle.None;
    private bool underlineStyleSet;
    private string? textAutospace;
    private string? underlineWidth;
    private string? underlineColor;
    private UnderlineStyle overlineStyle = UnderlineStyle.None;
    private LineMode overlineWordMode = LineMode.None;
    private string? overlineColor;
    private string? display;

    /// <summary>
    /// Both rsid values come from a separate office namespace URI and are written back with the
    /// officeooo prefix.
    /// </summary>
    private string? rsid;
    private string? paragraphRsid;

    /// <summary>
    /// The colour-luminance fields and the four loext fields below come from the experimental loext
    /// namespace. They are kept as raw strings and written back unchanged apart from escaping.
    /// </summary>
    private string? colorLuminanceOff;
    private string? colorLuminanceMod;

    private string? loextBorder;
    private string? loextBorderLineWidth;
    private string? loextPadding;
    private string? loextShadow;

    /// <summary>
    /// Underline, overline and line-through each have a word mode drawn from LineMode. None means
    /// the matching mode attribute is not written.
    /// </summary>
    private LineMode underlineWordMode = LineMode.None;
    private LineMode lineThroughWordMode = LineMode.None;
    /// <summary>
    /// Kerning, blinking, combining and hyphenation use the same value/flag pattern as the other
    /// booleans, so an explicit false survives a round trip.
    /// </summary>
    private bool enableLetterKerning = false;
    private bool letterKerningSet;
    private bool enableTextBlinking;
    private bool textBlinkingSet;
    private TextCombine textCombine = TextCombine.None;
    private bool textCombineSet;
    /// <summary>
    /// '\0' marks an unset character. ToString writes a start or end character only when it is
    /// above '\0'.
    /// </summary>
    private char textCombineStartChar;
    private char textCombineEndChar;
    /// <summary>
    /// int.MinValue marks an unset angle. Every other value, including 0 and negatives such as -90,
    /// is written, so int.MinValue itself can never be output.
    /// </summary>
    private int textRotationAngle = int.MinValue;
    private TextRotationScale textRotationScale = TextRotationScale.None;
    private bool enableHyphenation;
    private bool hyphenationSet;
    /// <summary>
    /// Both hyphenation counts default to 0 and are written only when positive, so a count read in
    /// as 0 is not written back.
    /// </summary>
    private int hyphenationRemainCharCount;
    private int hyphenationPushCharCount;
    private Size? letterSpacing;
    /// <summary>
    /// When true, ToString writes fo:letter-spacing="normal" and ignores letterSpacing, so this
    /// flag wins if both are set.
    /// </summary>
    private bool isLetterSpacingNormal;
    /// <summary>
    /// -1 marks an unset scale. ToString writes any value above -1 with a percent sign appended.
    /// </summary>
    private int textScale = -1;

    /// <summary>
    /// Creates an instance with every field at its unset marker and present false. ToString on it
    /// returns the bare self-closing element, which IsEmpty reports as empty.
    /// </summary>
    public TextProperties()
    {
    }

    /// <summary>
    /// Marks the instance as read from XML, then hands the reader to Parse. The reader must be
    /// positioned on the text-properties start tag, because the attribute reads in Parse look at
    /// the current element.
    /// </summary>
    internal TextProperties(InternalXmlReader reader)
    {
        this.present = true;
        Parse(reader);
    }

    #region Private methods

    /// <summary>
    /// Reads all attributes first, while the reader is still on the start tag, and only afterwards
    /// moves through the content in the closing loop; reversing that order would read attributes
    /// from the wrong node. Enum, boolean, number and Size values are first fetched as strings and
    /// converted only when non-empty, so an attribute given as an empty string leaves its field at
    /// the default.
    /// </summary>
    private void Parse(InternalXmlReader reader)
    {
        // The name and namespace the closing loop uses to recognise this element's own end tag, or
        // its self-closing start tag, and to tell it apart from child elements.
        string elementName = "text-properties";
        string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

        // GetAttribute returns null when the attribute is absent. Each string field read directly
        // like this therefore stays null, and is left out of ToString, unless the input carries
        // it.
        this.textLineThroughWidth = reader.XmlReader.GetAttribute("text-line-through-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.textLineThroughText = reader.XmlReader.GetAttribute("text-line-through-text", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.textLineThroughTextStyle = reader.XmlReader.GetAttribute("text-line-through-text-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        this.font = reader.XmlReader.GetAttribute("font-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.asianFont = reader.XmlReader.GetAttribute("font-name-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.complexFont = reader.XmlReader.GetAttribute("font-name-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.fontStyle = reader.XmlReader.GetAttribute("font-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.asianFontStyle = reader.XmlReader.GetAttribute("font-style-name-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.complexFontStyle = reader.XmlReader.GetAttribute("font-style-name-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.fontCharacterSet = reader.XmlReader.GetAttribute("font-charset", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.asianFontCharacterSet = reader.XmlReader.GetAttribute("font-charset-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.complexFontCharacterSet = reader.XmlReader.GetAttribute("font-charset-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        // The fo-namespace spelling is tried first. The style-namespace spelling is used only when
        // the fo form is missing, and its value is written back under fo.
        this.fontFamily = reader.XmlReader.GetAttribute("font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        if(this.fontFamily == null)
        {
            this.fontFamily = reader.XmlReader.GetAttribute("font-family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        }

        this.asianFontFamily = reader.XmlReader.GetAttribute("font-family-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.complexFontFamily = reader.XmlReader.GetAttribute("font-family-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        // The default-script country and language come from the fo namespace, while their Asian
        // and complex variants come from the style namespace. ToString keeps the same split in its
        // prefixes.
        this.country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        this.asianCountry = reader.XmlReader.GetAttribute("country-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.complexCountry = reader.XmlReader.GetAttribute("country-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        this.language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        this.asianLanguage = reader.XmlReader.GetAttribute("language-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.complexLanguage = reader.XmlReader.GetAttribute("language-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.underlineWidth = reader.XmlReader.GetAttribute("text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.underlineColor = reader.XmlReader.GetAttribute("text-underline-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.overlineColor = reader.XmlReader.GetAttribute("text-overline-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // text:display is read from the text namespace rather than the style namespace and is
        // written back with the text prefix.
        this.display = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        this.rsid = reader.XmlReader.GetAttribute("rsid", "http://openoffice.org/2009/office");
        this.paragraphRsid = reader.XmlReader.GetAttribute("paragraph-rsid", "http://openoffice.org/2009/office");
        this.colorLuminanceOff = reader.XmlReader.GetAttribute("color-lum-off", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.colorLuminanceMod = reader.XmlReader.GetAttribute("color-lum-mod", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.loextBorder = reader.XmlReader.GetAttribute("border", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.loextBorderLineWidth = reader.XmlReader.GetAttribute("border-line-width", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.loextPadding = reader.XmlReader.GetAttribute("padding", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.loextShadow = reader.XmlReader.GetAttribute("shadow", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

        this.textLineThroughColor = reader.XmlReader.GetAttribute("text-line-through-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        // Values that need conversion, or that are stored only when non-empty, are held in locals
        // until the conversion block below decides whether to keep them.
        string? backgroundColorString = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? colorString = reader.XmlReader.GetAttribute("color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? fontVariantString = reader.XmlReader.GetAttribute("font-variant", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? textTransformString = reader.XmlReader.GetAttribute("text-transform", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? useWindowFontColorString = reader.XmlReader.GetAttribute("use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textOutlineString = reader.XmlReader.GetAttribute("text-outline", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textLineThroughTypeString = reader.XmlReader.GetAttribute("text-line-through-type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textLineThroughStyleString = reader.XmlReader.GetAttribute("text-line-through-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? textPositionString = reader.XmlReader.GetAttribute("text-position", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        // font-pitch-name is consulted only when font-pitch is absent. Its value lands in
        // fontPitch and, if not None, is written back as style:font-pitch.
        string? fontPitchString = reader.XmlReader.GetAttribute("font-pitch", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        if (fontPitchString == null)
        {
            fontPitchString = reader.XmlReader.GetAttribute("font-pitch-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        }

        string? asianFontPitchString = reader.XmlReader.GetAttribute("font-pitch-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? complexFontPitchString = reader.XmlReader.GetAttribute("font-pitch-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? fontSizeString = reader.XmlReader.GetAttribute("font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? asianFontSizeString = reader.XmlReader.GetAttribute("font-size-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? complexFontSizeString = reader.XmlReader.GetAttribute("font-size-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? relativeFontSizeString = reader.XmlReader.GetAttribute("font-size-rel", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? relativeAsianFontSizeString = reader.XmlReader.GetAttribute("font-size-rel-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? relativeComplexFontSizeString = reader.XmlReader.GetAttribute("font-size-rel-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? fontStyleTypeString = reader.XmlReader.GetAttribute("font-style", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? asianFontStyleTypeString = reader.XmlReader.GetAttribute("font-style-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? complexFontStyleTypeString = reader.XmlReader.GetAttribute("font-style-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? fontWeightString = reader.XmlReader.GetAttribute("font-weight", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? asianFontWeightString = reader.XmlReader.GetAttribute("font-weight-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? complexFontWeightString = reader.XmlReader.GetAttribute("font-weight-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? shadowString = reader.XmlReader.GetAttribute("text-shadow", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

        string? genericFontFamilyString = reader.XmlReader.GetAttribute("font-family-generic", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? asianGenericFontFamilyString = reader.XmlReader.GetAttribute("font-family-generic-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? complexFamilyGenericFontFamilyString = reader.XmlReader.GetAttribute("font-family-generic-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? scriptTypeString = reader.XmlReader.GetAttribute("script-type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? fontReliefString = reader.XmlReader.GetAttribute("font-relief", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        string? underlineTypeString = reader.XmlReader.GetAttribute("text-underline-type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? underlineStyleString = reader.XmlReader.GetAttribute("text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // text-autospace is stored straight into its field as a raw string, so, unlike the locals
        // around it, an empty value is kept.
        this.textAutospace = reader.XmlReader.GetAttribute("text-autospace", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? underlineWordModeString = reader.XmlReader.GetAttribute("text-underline-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? overlineStyleString = reader.XmlReader.GetAttribute("text-overline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? overlineWordModeString = reader.XmlReader.GetAttribute("text-overline-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? lineThroughWordModeString = reader.XmlReader.GetAttribute("text-line-through-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? letterKerningString = reader.XmlReader.GetAttribute("letter-kerning", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textBlinkingString = reader.XmlReader.GetAttribute("text-blinking", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textCombineString = reader.XmlReader.GetAttribute("text-combine", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textCombineStartCharString = reader.XmlReader.GetAttribute("text-combine-start-char", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textCombineEndCharString = reader.XmlReader.GetAttribute("text-combine-end-char", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textRotationAngleString = reader.XmlReader.GetAttribute("text-rotation-angle", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string? textRotationScaleString = reader.XmlReader.GetAttribute("text-rotation-scale", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        // The hyphenation switch and both counts come from the fo namespace and are written back
        // with the fo prefix.
        string? hyphenationString = reader.XmlReader.GetAttribute("hyphenate", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? hyphenationRemainCharCountString = reader.XmlReader.GetAttribute("hyphenation-remain-char-count", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        string? hyphenationPushCharCountString = reader.XmlReader.GetAttribute("hyphenation-push-char-count", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

        string? letterSpacingString = reader.XmlReader.GetAttribute("letter-spacing", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

        string? textScaleString = reader.XmlReader.GetAttribute("text-scale", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        // Background colour, like colour and text shadow, is stored only when non-empty. An empty
        // attribute leaves the field null and is not written back.
        if(backgroundColorString != null && backgroundColorString.Length > 0)
        {
            this.backgroundColor = backgroundColorString;
        }

        if(colorString != null && colorString.Length > 0)
        {
            this.color = colorString;
        }

        // Enum text is mapped through EnumUtil. An absent or empty attribute leaves the field at
        // None.
        if(fontVariantString != null && fontVariantString.Length > 0)
        {
            this.fontVariant = EnumUtil.ParseFontVariant(fontVariantString);
        }

        // The flag is raised only for a non-empty attribute, and it records presence whatever
        // value EnumUtil returns.
        if(textTransformString != null && textTransformString.Length > 0)
        {
            this.textTransformationSet = true;
            this.textTransformation = EnumUtil.ParseTextTransformation(textTransformString);
        }

        // These attributes are stored as raw strings, with no empty check, so an empty value is
        // kept and written back as an empty attribute.
        this.textAlign = reader.XmlReader.GetAttribute("text-align", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        this.opacity = reader.XmlReader.GetAttribute("opacity", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.hyphenationNoLastWord = reader.XmlReader.GetAttribute("hyphenation-no-last-word", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.hyphenationWordCharCount = reader.XmlReader.GetAttribute("hyphenation-word-char-count", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.hyphenationZone = reader.XmlReader.GetAttribute("hyphenation-zone", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.hyphenationNoCaps = reader.XmlReader.GetAttribute("hyphenation-no-caps", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        this.textEmphasize = reader.XmlReader.GetAttribute("text-emphasize", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        this.charShadingValue = reader.XmlReader.GetAttribute("char-shading-value", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
        // Util.ParseBoolean gives the value and the flag records that the attribute was present,
        // so style:use-window-font-color="false" survives a round trip instead of vanishing.
        if (useWindowFontColorString != null && useWindowFontColorString.Length > 0)
        {
            this.useWindowFontColorSet = true;
            this.useWindowFontColor = Util.ParseBoolean(useWindowFontColorString);
        }

        if (textOutlineString != null && textOutlineString.Length > 0)
        {
            this.textOutlineSet = true;
            this.textOutline = Util.ParseBoolean(textOutlineString);
        }

        // Sets the line-through type together with its presence flag. Line-through style, width,
        // colour and text are independent attributes with no flag of their own.
        if (textLineThroughTypeString != null && textLineThroughTypeString.Length > 0)
        {
            this.textLineThrough = EnumUtil.ParseLineType(textLineThroughTypeString);
            this.textLineThroughSet = true;
        }

        // Line-through style has no presence flag: None is the only marker for absent.
        if (textLineThroughStyleString != null && textLineThroughStyleString.Length > 0)
        {
            this.textLineThroughStyle = EnumUtil.ParseLineStyle(textLineThroughStyleString);
        }

        // TextPosition parses the raw string itself. An absent or empty attribute leaves
        // textPosition null.
        if (textPositionString != null && textPositionString.Length > 0)
        {
            this.textPosition = new TextPosition(textPositionString);
        }

        // The three pitches are converted separately. A missing Asian or complex pitch stays None
        // and does not take the default pitch.
        if (fontPitchString != null && fontPitchString.Length > 0)
        {
            this.fontPitch = EnumUtil.ParseFontPitch(fontPitchString);
        }

        if (asianFontPitchString != null && asianFontPitchString.Length > 0)
        {
            this.asianFontPitch = EnumUtil.ParseFontPitch(asianFontPitchString);
        }

        if (complexFontPitchString != null && complexFontPitchString.Length > 0)
        {
            this.complexFontPitch = EnumUtil.ParseFontPitch(complexFontPitchString);
        }

        // Each size is parsed by the Size constructor. Absolute and relative sizes use separate
        // attributes, so both kinds can be held at once and both are written back.
        if (fontSizeString != null && fontSizeString.Length > 0)
        {
            this.fontSize = new Size(fontSizeString);
        }

        if (asianFontSizeString != null && asianFontSizeString.Length > 0)
        {
            this.asianFontSize = new Size(asianFontSizeString);
        }

        if (complexFontSizeString != null && complexFontSizeString.Length > 0)
        {
            this.complexFontSize = new Size(complexFontSizeString);
        }

        if (relativeFontSizeString != null && relativeFontSizeString.Length > 0)
        {
            this.relativeFontSize = new Size(relativeFontSizeString);
        }

        if (relativeAsianFontSizeString != null && relativeAsianFontSizeString.Length > 0)
        {
            this.relativeAsianFontSize = new Size(relativeAsianFontSizeString);
        }

        if (relativeComplexFontSizeString != null && relativeComplexFontSizeString.Length > 0)
        {
            this.relativeComplexFontSize = new Size(relativeComplexFontSizeString);
        }

        // Posture uses fo:font-style for the default script and style-namespace attributes for the
        // Asian and complex variants.
        if (fontStyleTypeString != null && fontStyleTypeString.Length > 0)
        {
            this.fontStyleType = EnumUtil.ParseFontStyleType(fontStyleTypeString);
        }

        if (asianFontStyleTypeString != null && asianFontStyleTypeString.Length > 0)
        {
            this.asianFontStyleType = EnumUtil.ParseFontStyleType(asianFontStyleTypeString);
        }

        if (complexFontStyleTypeString != null && complexFontStyleTypeString.Length > 0)
        {
            this.complexFontStyleType = EnumUtil.ParseFontStyleType(complexFontStyleTypeString);
        }

        // Weight follows the same split: fo:font-weight for the default script, style-namespace
        // attributes for the other two.
        if (fontWeightString != null && fontWeightString.Length > 0)
        {
            this.fontWeight = EnumUtil.ParseFontWeight(fontWeightString);
        }

        if (asianFontWeightString != null && asianFontWeightString.Length > 0)
        {
            this.asianFontWeight = EnumUtil.ParseFontWeight(asianFontWeightString);
        }

        if (complexFontWeightString != null && complexFontWeightString.Length > 0)
        {
            this.complexFontWeight = EnumUtil.ParseFontWeight(complexFontWeightString);
        }

        // The shadow string is kept raw but only when non-empty, matching colour and background
        // colour.
        if (shadowString != null && shadowString.Length > 0)
        {
            this.shadow = shadowString;
        }

        // Generic family names are mapped to GenericFontFamily for each script variant on its own.
        if (genericFontFamilyString != null && genericFontFamilyString.Length > 0)
        {
            this.genericFontFamily = EnumUtil.ParseGenericFontFamily(genericFontFamilyString);
        }

        if (asianGenericFontFamilyString != null && asianGenericFontFamilyString.Length > 0)
        {
            this.asianGenericFontFamily = EnumUtil.ParseGenericFontFamily(asianGenericFontFamilyString);
        }

        if (complexFamilyGenericFontFamilyString != null && complexFamilyGenericFontFamilyString.Length > 0)
        {
            this.complexGenericFontFamily = EnumUtil.ParseGenericFontFamily(complexFamilyGenericFontFamilyString);
        }

        if (scriptTypeString != null && scriptTypeString.Length > 0)
        {
            this.scriptType = EnumUtil.ParseScriptType(scriptTypeString);
        }

        // Font relief sets its presence flag, but ToString writes style:font-relief whenever the
        // value is not None.
        if (fontReliefString != null && fontReliefString.Length > 0)
        {
            this.fontReliefSet = true;
            this.fontRelief = EnumUtil.ParseFontRelief(fontReliefString);
        }

        // Underline type and style each set a presence flag. As with font relief, output depends
        // on the enum value being other than None.
        if (underlineTypeString != null && underlineTypeString.Length > 0)
        {
            this.underlineTypeSet = true;
            this.underlineType = EnumUtil.ParseUnderlineType(underlineTypeString);
        }

        if (underlineStyleString != null && underlineStyleString.Length > 0)
        {
            this.underlineStyleSet = true;
            this.underlineStyle = EnumUtil.ParseUnderlineStyle(underlineStyleString);
        }

        // The overline style is parsed with the underline-style mapping into an UnderlineStyle
        // field, so both lines draw from the same set of values. It has no presence flag.
        if (overlineStyleString != null && overlineStyleString.Length > 0)
        {
            this.overlineStyle = EnumUtil.ParseUnderlineStyle(overlineStyleString);
        }

        if (overlineWordModeString != null && overlineWordModeString.Length > 0)
        {
            this.overlineWordMode = EnumUtil.ParseLineMode(overlineWordModeString);
        }

        // The underline, overline and line-through modes are each parsed into LineMode on their
        // own, so one can be set while the others stay None.
        if (underlineWordModeString != null && underlineWordModeString.Length > 0)
        {
            this.underlineWordMode = EnumUtil.ParseLineMode(underlineWordModeString);
        }

        if (lineThroughWordModeString != null && lineThroughWordModeString.Length > 0)
        {
            this.lineThroughWordMode = EnumUtil.ParseLineMode(lineThroughWordModeString);
        }

        // Kerning and blinking follow the value/flag pattern, so an explicit "false" is kept and
        // written back.
        if (letterKerningString != null && letterKerningString.Length > 0)
        {
            this.letterKerningSet = true;
            this.enableLetterKerning = Util.ParseBoolean(letterKerningString);
        }

        if (textBlinkingString != null && textBlinkingString.Length > 0)
        {
            this.textBlinkingSet = true;
            this.enableTextBlinking = Util.ParseBoolean(textBlinkingString);
        }

        // Text combine sets its presence flag. The start and end characters are separate
        // attributes and are kept even if text combine itself is absent.
        if (textCombineString != null && textCombineString.Length > 0)
        {
            this.textCombineSet = true;
            this.textCombine = EnumUtil.ParseTextCombine(textCombineString);
        }

        // Convert.ToChar accepts only a string of exactly one character and throws FormatException
        // otherwise, so a longer start or end character value stops the whole parse.
        if (textCombineStartCharString != null && textCombineStartCharString.Length > 0)
        {
            this.textCombineStartChar = Convert.ToChar(textCombineStartCharString);
        }

        if (textCombineEndCharString != null && textCombineEndCharString.Length > 0)
        {
            this.textCombineEndChar = Convert.ToChar(textCombineEndCharString);
        }

        // Util.ParseInteger supplies the angle, which replaces the int.MinValue marker. If it
        // yields 90, for example, ToString later writes style:text-rotation-angle="90".
        if (textRotationAngleString != null && textRotationAngleString.Length > 0)
        {
            this.textRotationAngle = Util.ParseInteger(textRotationAngleString);
        }

        if (textRotationScaleString != null && textRotationScaleString.Length > 0)
        {
            this.textRotationScale = EnumUtil.ParseTextRotationScale(textRotationScaleString);
        }

        // The hyphenate switch uses the value/flag pattern. The two counts below have no flag and
        // rely on being positive to be written.
        if (hyphenationString != null && hyphenationString.Length > 0)
        {
            this.hyphenationSet = true;
            this.enableHyphenation = Util.ParseBoolean(hyphenationString);
        }

        if (hyphenationRemainCharCountString != null && hyphenationRemainCharCountString.Length > 0)
        {
            this.hyphenationRemainCharCount = Util.ParseInteger(hyphenationRemainCharCountString);
        }

        if (hyphenationPushCharCountString != null && hyphenationPushCharCountString.Length > 0)
        {
            this.hyphenationPushCharCount = Util.ParseInteger(hyphenationPushCharCountString);
        }

        // The exact, case-sensitive keyword normal is stored as a flag instead of a Size, and any
        // other non-empty value goes to Size. For example, letter-spacing="normal" sets
        // isLetterSpacingNormal and leaves letterSpacing null.
        if (letterSpacingString != null && letterSpacingString.Length > 0)
        {
            if (letterSpacingString == "normal")
            {
                this.isLetterSpacingNormal = true;
            }
            else
            {
                this.letterSpacing = new Size(letterSpacingString);
            }
        }

        // Util.ParseIntegerPercent supplies the number that replaces the -1 marker. ToString adds
        // the percent sign back when writing.
        if (textScaleString != null && textScaleString.Length > 0)
        {
            this.textScale = Util.ParseIntegerPercent(textScaleString);
        }

        // Walks forward until the reader sits on this element's end tag, or on the element itself
        // when it is self-closing. For an empty element the condition holds at once and the reader
        // does not move. In every case the reader is left on that node rather than past it.
        while (!(reader.XmlReader.LocalName == elementName
            && reader.XmlReader.NamespaceURI == elementNamespaceUri
            && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
        {
            // IsStartElement first moves to the next content node, skipping whitespace and
            // comments, and then tests whether that node is a start tag.
            if (reader.XmlReader.IsStartElement())
            {
                // The element's own start tag, met on the first pass, matches the name check and
                // falls through to Read. Any other element is captured whole.
                if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != elementNamespaceUri)
                {
                    // ReadOuterXml returns the child's full markup and leaves the reader on the
                    // node after it. The loop therefore continues without calling Read, which
                    // would otherwise skip that next node.
                    childElements.Add(reader.XmlReader.ReadOuterXml());
                    continue;
                }
            }
            // Nodes that are not captured children, such as text or the outer start tag, are
            // stepped over one at a time and not kept.
            reader.XmlReader.Read();
        }
    }

    #endregion

    /// <summary>
    /// Builds a new instance through the public constructor and assigns every field by hand,
    /// presence flags and sentinels included, so the clone's ToString output matches the
    /// original's. A field added to the class has to be added here too, or clones will silently
    /// lose it.
    /// </summary>
    public TextProperties Clone()
    {
        TextProperties cloned = new TextProperties();
        // Copies present, so a clone of a parsed instance also reports that it came from XML.
        cloned.present = present;
        cloned.asianCountry = asianCountry;
        cloned.asianFont = asianFont;
        cloned.asianFontCharacterSet = asianFontCharacterSet;
        cloned.asianFontFamily = asianFontFamily;
        cloned.asianFontPitch = asianFontPitch;
        cloned.asianFontSize = asianFontSize;
        cloned.asianFontStyle = asianFontStyle;
        cloned.asianFontStyleType = asianFontStyleType;
        cloned.asianFontWeight = asianFontWeight;
        cloned.asianGenericFontFamily = asianGenericFontFamily;
        cloned.asianLanguage = asianLanguage;
        cloned.backgroundColor = backgroundColor;
        cloned.color = color;
        cloned.complexCountry = complexCountry;
        cloned.complexFont = complexFont;
        cloned.complexFontCharacterSet = complexFontCharacterSet;
        cloned.complexFontFamily = complexFontFamily;
        cloned.complexFontPitch = complexFontPitch;
        cloned.complexFontSize = complexFontSize;
        cloned.complexFontStyle = complexFontStyle;
        cloned.complexFontStyleType = complexFontStyleType;
        cloned.complexFontWeight = complexFontWeight;
        cloned.complexGenericFontFamily = complexGenericFontFamily;
        cloned.complexLanguage = complexLanguage;
        cloned.country = country;
        cloned.enableHyphenation = enableHyphenation;
        cloned.hyphenationSet = hyphenationSet;
        cloned.enableLetterKerning = enableLetterKerning;
        cloned.letterKerningSet = letterKerningSet;
        cloned.enableTextBlinking = enableTextBlinking;
        cloned.textBlinkingSet = textBlinkingSet;
        cloned.font = font;
        cloned.fontCharacterSet = fontCharacterSet;
        cloned.fontFamily = fontFamily;
        cloned.fontPitch = fontPitch;
        cloned.fontRelief = fontRelief;
        cloned.fontReliefSet = fontReliefSet;
        cloned.fontSize = fontSize;
        cloned.fontStyle = fontStyle;
        cloned.fontStyleType = fontStyleType;
        cloned.fontVariant = fontVariant;
        cloned.fontWeight = fontWeight;
        cloned.genericFontFamily = genericFontFamily;
        cloned.hyphenationPushCharCount = hyphenationPushCharCount;
        cloned.hyphenationRemainCharCount = hyphenationRemainCharCount;
        cloned.language = language;
        cloned.letterSpacing = letterSpacing;
        cloned.isLetterSpacingNormal = isLetterSpacingNormal;
        cloned.lineThroughWordMode = lineThroughWordMode;
        cloned.relativeAsianFontSize = relativeAsianFontSize;
        cloned.relativeComplexFontSize = relativeComplexFontSize;
        cloned.relativeFontSize = relativeFontSize;
        cloned.scriptType = scriptType;
        cloned.shadow = shadow;
        cloned.textCombine = textCombine;
        cloned.textCombineSet = textCombineSet;
        cloned.textCombineEndChar = textCombineEndChar;
        cloned.textCombineStartChar = textCombineStartChar;
        cloned.textLineThrough = textLineThrough;
        cloned.textLineThroughSet = textLineThroughSet;
        cloned.textLineThroughColor = textLineThroughColor;
        cloned.textLineThroughStyle = textLineThroughStyle;
        cloned.textLineThroughText = textLineThroughText;
        cloned.textLineThroughTextStyle = textLineThroughTextStyle;
        cloned.textLineThroughWidth = textLineThroughWidth;
        cloned.textOutline = textOutline;
        cloned.textOutlineSet = textOutlineSet;
        // The null check only skips the assignment; with a null textPosition the clone's field is
        // null anyway.
        if (textPosition != null)
        {
            cloned.textPosition = textPosition;
        }
        cloned.textRotationAngle = textRotationAngle;
        cloned.textRotationScale = textRotationScale;
        cloned.textScale = textScale;
        cloned.textTransformation = textTransformation;
        cloned.textTransformationSet = textTransformationSet;
        cloned.textAlign = textAlign;
        cloned.opacity = opacity;
        cloned.hyphenationNoLastWord = hyphenationNoLastWord;
        cloned.hyphenationWordCharCount = hyphenationWordCharCount;
        cloned.hyphenationZone = hyphenationZone;
        cloned.hyphenationNoCaps = hyphenationNoCaps;
        cloned.textEmphasize = textEmphasize;
        cloned.charShadingValue = charShadingValue;
        // The child strings go into the clone's own list, so adding or removing children on one
        // instance does not change the other.
        foreach (string item in childElements)
        {
            cloned.childElements.Add(item);
        }
        cloned.underlineColor = underlineColor;

        cloned.overlineStyle = overlineStyle;
        cloned.overlineWordMode = overlineWordMode;
        cloned.overlineColor = overlineColor;
        cloned.display = display;

        cloned.rsid = rsid;
        cloned.paragraphRsid = paragraphRsid;

        cloned.colorLuminanceOff = colorLuminanceOff;
        cloned.colorLuminanceMod = colorLuminanceMod;

        cloned.loextBorder = loextBorder;
        cloned.loextBorderLineWidth = loextBorderLineWidth;
        cloned.loextPadding = loextPadding;
        cloned.loextShadow = loextShadow;

        cloned.underlineStyle = underlineStyle;
        cloned.underlineStyleSet = underlineStyleSet;
        cloned.underlineType = underlineType;
        cloned.underlineTypeSet = underlineTypeSet;
        cloned.textAutospace = textAutospace;
        cloned.underlineWidth = underlineWidth;
        cloned.underlineWordMode = underlineWordMode;
        cloned.useWindowFontColor = useWindowFontColor;
        cloned.useWindowFontColorSet = useWindowFontColorSet;
        return cloned;
    }

    /// <summary>
    /// Builds the element by string concatenation in a fixed attribute order that does not depend
    /// on the order in the input, so a round trip keeps values but not attribute order. Attributes
    /// carry the fo, style, loext, text and officeooo prefixes with no xmlns declarations, so the
    /// result parses only inside markup that binds those prefixes.
    /// </summary>
    public override string ToString()
    {
        // Every appended attribute begins with a space, so the finished string can follow the
        // element name directly. It stays empty when nothing is set.
        string attributes = "";

        // Enum values are turned back into attribute text through the matching EnumUtil overload.
        if (fontVariant != FontVariant.None)
        {
            attributes = attributes + " fo:font-variant=\"" + EnumUtil.ParseFontVariant(fontVariant) + "\"";
        }

        // Written whenever the value is not None, whatever textTransformationSet says.
        if (textTransformation != TextTransformation.None)
        {
            attributes = attributes + " fo:text-transform=\"" + EnumUtil.ParseTextTransformation(textTransformation) + "\"";
        }

        // String values pass through Util.EncodeEscapeCharacters before being quoted. An empty
        // string is still written as an empty attribute.
        if (textAlign != null)
        {
            attributes = attributes + " fo:text-align=\"" + Util.EncodeEscapeCharacters(textAlign) + "\"";
        }

        if (opacity != null)
        {
            attributes = attributes + " loext:opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
        }

        if (hyphenationNoLastWord != null)
        {
            attributes = attributes + " loext:hyphenation-no-last-word=\"" + Util.EncodeEscapeCharacters(hyphenationNoLastWord) + "\"";
        }

        if (hyphenationWordCharCount != null)
        {
            attributes = attributes + " loext:hyphenation-word-char-count=\"" + Util.EncodeEscapeCharacters(hyphenationWordCharCount) + "\"";
        }

        if (hyphenationZone != null)
        {
            attributes = attributes + " loext:hyphenation-zone=\"" + Util.EncodeEscapeCharacters(hyphenationZone) + "\"";
        }

        if (hyphenationNoCaps != null)
        {
            attributes = attributes + " loext:hyphenation-no-caps=\"" + Util.EncodeEscapeCharacters(hyphenationNoCaps) + "\"";
        }

        if (textEmphasize != null)
        {
            attributes = attributes + " style:text-emphasize=\"" + Util.EncodeEscapeCharacters(textEmphasize) + "\"";
        }

        if (charShadingValue != null)
        {
            attributes = attributes + " loext:char-shading-value=\"" + Util.EncodeEscapeCharacters(charShadingValue) + "\"";
        }

        // Output is driven by the flag. If UseWindowFontColorSpecified is cleared after the value
        // is set, the attribute is left out.
        if (useWindowFontColorSet)
        {
            attributes = attributes + " style:use-window-font-color=\"" + (useWindowFontColor ? "true" : "false") + "\"";
        }

        if (color != null)
        {
            attributes = attributes + " fo:color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
        }

        if (textOutlineSet)
        {
            attributes = attributes + " style:text-outline=\"" + (textOutline ? "true" : "false") + "\"";
        }

        // The line-through type is written by value, so a type of None is omitted even when
        // TextLineThroughSpecified is true.
        if (textLineThrough != LineType.None)
        {
            attributes = attributes + " style:text-line-through-type=\"" + EnumUtil.ParseLineType(textLineThrough) + "\"";
        }

        if (textLineThroughStyle != LineStyle.None)
        {
            attributes = attributes + " style:text-line-through-style=\"" + EnumUtil.ParseLineStyle(textLineThroughStyle) + "\"";
        }

        if (textLineThroughWidth != null)
        {
            attributes = attributes + " style:text-line-through-width=\"" + Util.EncodeEscapeCharacters(textLineThroughWidth) + "\"";
        }

        if (textLineThroughColor != null)
        {
            attributes = attributes + " style:text-line-through-color=\"" + Util.EncodeEscapeCharacters(textLineThroughColor) + "\"";
        }

        if (textLineThroughText != null)
        {
            attributes = attributes + " style:text-line-through-text=\"" + Util.EncodeEscapeCharacters(textLineThroughText) + "\"";
        }

        if (textLineThroughTextStyle != null)
        {
            attributes = attributes + " style:text-line-through-text-style=\"" + Util.EncodeEscapeCharacters(textLineThroughTextStyle) + "\"";
        }

        // TextPosition and Size values are concatenated through their own string form and, unlike
        // the plain strings, are not passed through the escaping helper.
        if (textPosition != null)
        {
            attributes = attributes + " style:text-position=\"" + textPosition + "\"";
        }

        if (font != null)
        {
            attributes = attributes + " style:font-name=\"" + Util.EncodeEscapeCharacters(font) + "\"";
        }

        if (asianFont != null)
        {
            attributes = attributes + " style:font-name-asian=\"" + Util.EncodeEscapeCharacters(asianFont) + "\"";
        }

        if (complexFont != null)
        {
            attributes = attributes + " style:font-name-complex=\"" + Util.EncodeEscapeCharacters(complexFont) + "\"";
        }

        if (fontStyle != null)
        {
            attributes = attributes + " style:font-style-name=\"" + Util.EncodeEscapeCharacters(fontStyle) + "\"";
        }

        if (asianFontStyle != null)
        {
            attributes = attributes + " style:font-style-name-asian=\"" + Util.EncodeEscapeCharacters(asianFontStyle) + "\"";
        }

        if (complexFontStyle != null)
        {
            attributes = attributes + " style:font-style-name-complex=\"" + Util.EncodeEscapeCharacters(complexFontStyle) + "\"";
        }

        // The default-script size is written under fo while the Asian and complex sizes go under
        // style, mirroring where Parse read them.
        if (fontSize != null)
        {
            attributes = attributes + " fo:font-size=\"" + fontSize + "\"";
        }

        if (asianFontSize != null)
        {
            attributes = attributes + " style:font-size-asian=\"" + asianFontSize + "\"";
        }

        if (complexFontSize != null)
        {
            attributes = attributes + " style:font-size-complex=\"" + complexFontSize + "\"";
        }

        if (relativeFontSize != null)
        {
            attributes = attributes + " style:font-size-rel=\"" + relativeFontSize + "\"";
        }

        if (relativeAsianFontSize != null)
        {
            attributes = attributes + " style:font-size-rel-asian=\"" + relativeAsianFontSize + "\"";
        }

        if (relativeComplexFontSize != null)
        {
            attributes = attributes + " style:font-size-rel-complex=\"" + relativeComplexFontSize + "\"";
        }

        if (fontCharacterSet != null)
        {
            attributes = attributes + " style:font-charset=\"" + Util.EncodeEscapeCharacters(fontCharacterSet) + "\"";
        }

        if (asianFontCharacterSet != null)
        {
            attributes = attributes + " style:font-charset-asian=\"" + Util.EncodeEscapeCharacters(asianFontCharacterSet) + "\"";
        }

        if (complexFontCharacterSet != null)
        {
            attributes = attributes + " style:font-charset-complex=\"" + Util.EncodeEscapeCharacters(complexFontCharacterSet) + "\"";
        }

        // Each pitch is written only if not None; the font-pitch-name spelling accepted by Parse
        // is never produced.
        if (fontPitch != FontPitch.None)
        {
            attributes = attributes + " style:font-pitch=\"" + EnumUtil.ParseFontPitch(fontPitch) + "\"";
        }

        if (asianFontPitch != FontPitch.None)
        {
            attributes = attributes + " style:font-pitch-asian=\"" + EnumUtil.ParseFontPitch(asianFontPitch) + "\"";
        }

        if (complexFontPitch != FontPitch.None)
        {
            attributes = attributes + " style:font-pitch-complex=\"" + EnumUtil.ParseFontPitch(complexFontPitch) + "\"";
        }

        if (fontWeight != FontWeight.None)
        {
            attributes = attributes + " fo:font-weight=\"" + EnumUtil.ParseFontWeight(fontWeight) + "\"";
        }

        if (asianFontWeight != FontWeight.None)
        {
            attributes = attributes + " style:font-weight-asian=\"" + EnumUtil.ParseFontWeight(asianFontWeight) + "\"";
        }

        if (complexFontWeight != FontWeight.None)
        {
            attributes = attributes + " style:font-weight-complex=\"" + EnumUtil.ParseFontWeight(complexFontWeight) + "\"";
        }

        // The default family is always written as fo:font-family, even when Parse found it under
        // the style namespace.
        if (fontFamily != null)
        {
            attributes = attributes + " fo:font-family=\"" + Util.EncodeEscapeCharacters(fontFamily) + "\"";
        }

        if (asianFontFamily != null)
        {
            attributes = attributes + " style:font-family-asian=\"" + Util.EncodeEscapeCharacters(asianFontFamily) + "\"";
        }

        if (complexFontFamily != null)
        {
            attributes = attributes + " style:font-family-complex=\"" + Util.EncodeEscapeCharacters(complexFontFamily) + "\"";
        }

        if (genericFontFamily != GenericFontFamily.None)
        {
            attributes = attributes + " style:font-family-generic=\"" + EnumUtil.ParseGenericFontFamily(genericFontFamily) + "\"";
        }

        if (asianGenericFontFamily != GenericFontFamily.None)
        {
            attributes = attributes + " style:font-family-generic-asian=\"" + EnumUtil.ParseGenericFontFamily(asianGenericFontFamily) + "\"";
        }

        if (complexGenericFontFamily != GenericFontFamily.None)
        {
            attributes = attributes + " style:font-family-generic-complex=\"" + EnumUtil.ParseGenericFontFamily(complexGenericFontFamily) + "\"";
        }

        if (fontStyleType != FontStyleType.None)
        {
            attributes = attributes + " fo:font-style=\"" + EnumUtil.ParseFontStyleType(fontStyleType) + "\"";
        }

        if (asianFontStyleType != FontStyleType.None)
        {
            attributes = attributes + " style:font-style-asian=\"" + EnumUtil.ParseFontStyleType(asianFontStyleType) + "\"";
        }

        if (complexFontStyleType != FontStyleType.None)
        {
            attributes = attributes + " style:font-style-complex=\"" + EnumUtil.ParseFontStyleType(complexFontStyleType) + "\"";
        }

        if (country != null)
        {
            attributes = attributes + " fo:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
        }

        if (asianCountry != null)
        {
            attributes = attributes + " style:country-asian=\"" + Util.EncodeEscapeCharacters(asianCountry) + "\"";
        }

        if (complexCountry != null)
        {
            attributes = attributes + " style:country-complex=\"" + Util.EncodeEscapeCharacters(complexCountry) + "\"";
        }

        if (language != null)
        {
            attributes = attributes + " fo:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
        }

        if (asianLanguage != null)
        {
            attributes = attributes + " style:language-asian=\"" + Util.EncodeEscapeCharacters(asianLanguage) + "\"";
        }

        if (complexLanguage != null)
        {
            attributes = attributes + " style:language-complex=\"" + Util.EncodeEscapeCharacters(complexLanguage) + "\"";
        }

        // Background colour and text shadow are written whenever non-null. An empty string set
        // through a property is therefore written, though Parse never stores one.
        if (backgroundColor != null)
        {
            attributes = attributes + " fo:background-color=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
        }

        if (shadow != null)
        {
            attributes = attributes + " fo:text-shadow=\"" + Util.EncodeEscapeCharacters(shadow) + "\"";
        }

        if (scriptType != ScriptType.None)
        {
            attributes = attributes + " style:script-type=\"" + EnumUtil.ParseScriptType(scriptType) + "\"";
        }

        if (fontRelief != FontRelief.None)
        {
            attributes = attributes + " style:font-relief=\"" + EnumUtil.ParseFontRelief(fontRelief) + "\"";
        }

        if (underlineType != UnderlineType.None)
        {
            attributes = attributes + " style:text-underline-type=\"" + EnumUtil.ParseUnderlineType(underlineType) + "\"";
        }

        if (underlineStyle != UnderlineStyle.None)
        {
            attributes = attributes + " style:text-underline-style=\"" + EnumUtil.ParseUnderlineStyle(underlineStyle) + "\"";
        }

        if (textAutospace != null)
        {
            attributes = attributes + " style:text-autospace=\"" + Util.EncodeEscapeCharacters(textAutospace) + "\"";
        }

        if (underlineWordMode != LineMode.None)
        {
            attributes = attributes + " style:text-underline-mode=\"" + EnumUtil.ParseLineMode(underlineWordMode) + "\"";
        }

        if (underlineWidth != null)
        {
            attributes = attributes + " style:text-underline-width=\"" + Util.EncodeEscapeCharacters(underlineWidth) + "\"";
        }

        // The overline style is written through the underline-style mapping it was read with.
        if (overlineStyle != UnderlineStyle.None)
        {
            attributes = attributes + " style:text-overline-style=\"" + EnumUtil.ParseUnderlineStyle(overlineStyle) + "\"";
        }

        if (overlineWordMode != LineMode.None)
        {
            attributes = attributes + " style:text-overline-mode=\"" + EnumUtil.ParseLineMode(overlineWordMode) + "\"";
        }

        if (overlineColor != null)
        {
            attributes = attributes + " style:text-overline-color=\"" + Util.EncodeEscapeCharacters(overlineColor) + "\"";
        }

        if (display != null)
        {
            attributes = attributes + " text:display=\"" + Util.EncodeEscapeCharacters(display) + "\"";
        }

        // Both rsid attributes use the officeooo prefix.
        if (rsid != null)
        {
            attributes = attributes + " officeooo:rsid=\"" + Util.EncodeEscapeCharacters(rsid) + "\"";
        }

        if (paragraphRsid != null)
        {
            attributes = attributes + " officeooo:paragraph-rsid=\"" + Util.EncodeEscapeCharacters(paragraphRsid) + "\"";
        }

        if (colorLuminanceOff != null)
        {
            attributes = attributes + " loext:color-lum-off=\"" + Util.EncodeEscapeCharacters(colorLuminanceOff) + "\"";
        }

        if (colorLuminanceMod != null)
        {
            attributes = attributes + " loext:color-lum-mod=\"" + Util.EncodeEscapeCharacters(colorLuminanceMod) + "\"";
        }

        if (loextBorder != null)
        {
            attributes = attributes + " loext:border=\"" + Util.EncodeEscapeCharacters(loextBorder) + "\"";
        }

        if (loextBorderLineWidth != null)
        {
            attributes = attributes + " loext:border-line-width=\"" + Util.EncodeEscapeCharacters(loextBorderLineWidth) + "\"";
        }

        if (loextPadding != null)
        {
            attributes = attributes + " loext:padding=\"" + Util.EncodeEscapeCharacters(loextPadding) + "\"";
        }

        if (loextShadow != null)
        {
            attributes = attributes + " loext:shadow=\"" + Util.EncodeEscapeCharacters(loextShadow) + "\"";
        }

        // The underline colour is written here, after the loext attributes, apart from the other
        // underline attributes.
        if (underlineColor != null)
        {
            attributes = attributes + " style:text-underline-color=\"" + Util.EncodeEscapeCharacters(underlineColor) + "\"";
        }

        if (lineThroughWordMode != LineMode.None)
        {
            attributes = attributes + " style:text-line-through-mode=\"" + EnumUtil.ParseLineMode(lineThroughWordMode) + "\"";
        }

        if (letterKerningSet)
        {
            attributes = attributes + " style:letter-kerning=\"" + (enableLetterKerning ? "true" : "false") + "\"";
        }

        if (textBlinkingSet)
        {
            attributes = attributes + " style:text-blinking=\"" + (enableTextBlinking ? "true" : "false") + "\"";
        }

        // Text combine is written by value; textCombineSet does not decide it.
        if (textCombine != TextCombine.None)
        {
            attributes = attributes + " style:text-combine=\"" + EnumUtil.ParseTextCombine(textCombine) + "\"";
        }

        // A start character of '(' is written as style:text-combine-start-char="(" after escaping,
        // while '\0' writes nothing.
        if (textCombineStartChar > '\0')
        {
            attributes = attributes + " style:text-combine-start-char=\"" + Util.EncodeEscapeCharacters(textCombineStartChar.ToString()) + "\"";
        }

        if (textCombineEndChar > '\0')
        {
            attributes = attributes + " style:text-combine-end-char=\"" + Util.EncodeEscapeCharacters(textCombineEndChar.ToString()) + "\"";
        }

        // Any angle above int.MinValue is written as a plain integer, 0 and negative angles
        // included.
        if (textRotationAngle > int.MinValue)
        {
            attributes = attributes + " style:text-rotation-angle=\"" + textRotationAngle.ToString() + "\"";
        }

        if (textRotationScale != TextRotationScale.None)
        {
            attributes = attributes + " style:text-rotation-scale=\"" + EnumUtil.ParseTextRotationScale(textRotationScale) + "\"";
        }

        // The hyphenate switch is written from its flag, so an explicit false appears as
        // fo:hyphenate="false".
        if (hyphenationSet)
        {
            attributes = attributes + " fo:hyphenate=\"" + (enableHyphenation ? "true" : "false") + "\"";
        }

        // A count of 0 or below is treated as unset and omitted; a count of 2 is written as
        // fo:hyphenation-remain-char-count="2".
        if (hyphenationRemainCharCount > 0)
        {
            attributes = attributes + " fo:hyphenation-remain-char-count=\"" + hyphenationRemainCharCount.ToString() + "\"";
        }

        if (hyphenationPushCharCount > 0)
        {
            attributes = attributes + " fo:hyphenation-push-char-count=\"" + hyphenationPushCharCount.ToString() + "\"";
        }

        // The normal keyword takes priority, so a letterSpacing Size set alongside it is not
        // written.
        if (isLetterSpacingNormal)
        {
            attributes = attributes + " fo:letter-spacing=\"normal\"";
        }
        else if (letterSpacing != null)
        {
            attributes = attributes + " fo:letter-spacing=\"" + letterSpacing + "\"";
        }

        // A scale of 150 is written as style:text-scale="150%", and 0 as "0%"; -1 or less writes
        // nothing.
        if (textScale > -1)
        {
            attributes = attributes + " style:text-scale=\"" + textScale.ToString() + "%\"";
        }

        string element;

        // Child elements decide the form: with any present the element is opened and closed around
        // them, otherwise it is self-closing.
        if (childElements.Count > 0)
        {
            element = "<style:text-properties" + attributes + ">";

            // Children are appended in stored order with no separator, exactly as ReadOuterXml
            // returned them.
            for (int i = 0; i < childElements.Count; i++)
            {
                element = element + childElements[i];
            }

            element = element + "</style:text-properties>";
        }
        else
        {
            // With no attributes this yields "<style:text-properties/>", one of the two strings
            // IsEmpty recognises.
            element = "<style:text-properties" + attributes + "/>";
        }

        return element;
    }

    #region Static methods

    /// <summary>
    /// Compares a serialised string with the two bare forms that have no attributes and no content.
    /// Any attribute, whitespace or different prefix makes it return false, and so does null.
    /// </summary>
    internal static bool IsEmpty(string? value)
    {
        // The first form is what ToString produces for an instance with nothing set; the second is
        // accepted as well.
        if (value == "<style:text-properties/>" || value == "<style:text-properties></style:text-properties>")
        {
            return true;
        }

        return false;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Specifies whether a font format is normal or small-caps.
    /// </summary>
    public FontVariant FontVariant
    {
        get
        {
            return fontVariant;
        }
        set
        {
            fontVariant = value;
        }
    }

    /// <summary>
    /// Specifies whether text transform in upper case, lower case, or capitalized.
    /// </summary>
    public TextTransformation TextTransformation
    {
        get
        {
            return textTransformation;
        }
        // Setting the value always marks it specified, even when the value is None.
        set
        {
            textTransformation = value;
            textTransformationSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether TextTransformation is present or not.
    /// </summary>
    public bool TextTransformationSpecified
    {
        get
        {
            return this.textTransformationSet;
        }
        // Clearing this changes only what callers see as specified; ToString still writes
        // fo:text-transform from the value.
        set
        {
            this.textTransformationSet = value;
        }
    }

    /// <summary>
    /// Specifies the color of used for font drawing.
    /// </summary>
    public string? Color
    {
        get
        {
            return color;
        }
        set
        {
            color = value;
        }
    }

    /// <summary>
    /// Specifies whether establish font color from the window foreground color or use the
    /// specified color explicitly. In certain contexts, such as page and frame backgrounds, this
    /// attribute is ignored.
    /// </summary>
    public bool UseWindowFontColor
    {
        get
        {
            return useWindowFontColor;
        }
        // Marks the flag as well, so assigning false makes ToString write
        // style:use-window-font-color="false".
        set
        {
            useWindowFontColor = value;
            useWindowFontColorSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether UseWindowFontColor is present or not.
    /// </summary>
    public bool UseWindowFontColorSpecified
    {
        get
        {
            return this.useWindowFontColorSet;
        }
        // Setting this false suppresses the attribute in ToString while the stored value stays as
        // it was.
        set
        {
            this.useWindowFontColorSet = value;
        }
    }

    /// <summary>
    /// Specifies whether the text is to be formatted as an outline effect.
    /// </summary>
    public bool TextOutline
    {
        get
        {
            return textOutline;
        }
        // Marks the flag as well, so assigning false is written as "false" rather than left out.
        set
        {
            textOutline = value;
            textOutlineSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether TextOutline is present or not.
    /// </summary>
    public bool TextOutlineSpecified
    {
        get
        {
            return this.textOutlineSet;
        }
        // Controls whether style:text-outline is written at all; the TextOutline value is used
        // only when this is true.
        set
        {
            this.textOutlineSet = value;
        }
    }

    /// <summary>
    /// Specifies whether a single/double line is to be drawn through horizontal text.
    /// </summary>
    public LineType TextLineThrough
    {
        get
        {
            return textLineThrough;
        }
        // Marks the flag, but output still depends on the value being other than None.
        set
        {
            textLineThrough = value;
            textLineThroughSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether TextLineThrough is present or not.
    /// </summary>
    public bool TextLineThroughSpecified
    {
        get
        {
            return this.textLineThroughSet;
        }
        set
        {
            this.textLineThroughSet = value;
        }
    }

    /// <summary>
    /// Specifies the style applied to text line trough.
    /// </summary>
    public LineStyle TextLineThroughStyle
    {
        get
        {
            return textLineThroughStyle;
        }
        // No flag: assign None to remove the attribute.
        set
        {
            textLineThroughStyle = value;
        }
    }

    /// <summary>
    /// Specifies the width applied to text line trough.
    /// </summary>
    public string? TextLineThroughWidth
    {
        get
        {
            return textLineThroughWidth;
        }
        // Null removes the attribute; an empty string is written as an empty attribute.
        set
        {
            textLineThroughWidth = value;
        }
    }

    /// <summary>
    /// Specifies the color applied to text line trough.
    /// </summary>
    public string? TextLineThroughColor
    {
        get
        {
            return textLineThroughColor;
        }
        set
        {
            textLineThroughColor = value;
        }
    }

    /// <summary>
    /// Specifies the line trough text.
    /// </summary>
    public string? TextLineThroughText
    {
        get
        {
            return textLineThroughText;
        }
        set
        {
            textLineThroughText = value;
        }
    }

    /// <summary>
    /// Specifies the text style applied to line trough text.
    /// </summary>
    public string? TextLineThroughTextStyle
    {
        get
        {
            return textLineThroughTextStyle;
        }
        set
        {
            textLineThroughTextStyle = value;
        }
    }

    /// <summary>
    /// Specifies the text position.
    /// </summary>
    public TextPosition? TextPosition
    {
        get
        {
            return textPosition;
        }
        // Null removes style:text-position from the output.
        set
        {
            textPosition = value;
        }
    }

    /// <summary>
    /// Specifies the font name.
    /// </summary>
    public string? Font
    {
        get
        {
            return font;
        }
        set
        {
            font = value;
        }
    }

    /// <summary>
    /// Specifies the Asian font name.
    /// </summary>
    public string? AsianFont
    {
        get
        {
            return asianFont;
        }
        set
        {
            asianFont = value;
        }
    }

    /// <summary>
    /// Specifies the complex font name.
    /// </summary>
    public string? ComplexFont
    {
        get
        {
            return complexFont;
        }
        set
        {
            complexFont = value;
        }
    }

    /// <summary>
    /// Specifies the font style name.
    /// </summary>
    public string? FontStyle
    {
        get
        {
            return fontStyle;
        }
        set
        {
            fontStyle = value;
        }
    }

    /// <summary>
    /// Specifies the Asian font style name.
    /// </summary>
    public string? AsianFontStyle
    {
        get
        {
            return asianFontStyle;
        }
        set
        {
            asianFontStyle = value;
        }
    }

    /// <summary>
    /// Specifies the complex font style name.
    /// </summary>
    public string? ComplexFontStyle
    {
        get
        {
            return complexFontStyle;
        }
        set
        {
            complexFontStyle = value;
        }
    }

    /// <summary>
    /// Specifies the font size. If smaller text is to be positioned in a relative position like superscript or subscript
    /// its size in relation to the current size is stored in this attribute.
    /// </summary>
    public Size? FontSize
    {
        get
        {
            return fontSize;
        }
        // Null removes fo:font-size. The relative size is independent and is written as well if
        // set.
        set
        {
            fontSize = value;
        }
    }

    /// <summary>
    /// Specifies the Asian font size. If smaller text is to be positioned in a relative position like superscript or subscript
    /// its size in relation to the current size is stored in this attribute.
    /// </summary>
    public Size? AsianFontSize
    {
        get
        {
            return asianFontSize;
        }
        set
        {
            asianFontSize = value;
        }
    }

    /// <summary>
    /// Specifies the complex font size. If smaller text is to be positioned in a relative position like superscript or subscript
    /// its size in relation to the current size is stored in this attribute.
    /// </summary>
    public Size? ComplexFontSize
    {
        get
        {
            return complexFontSize;
        }
        set
        {
            complexFontSize = value;
        }
    }

    /// <summary>
    /// Specifies a relative font size.
    /// </summary>
    public Size? RelativeFontSize
    {
        get
        {
            return relativeFontSize;
        }
        set
        {
            // Written as style:font-size-rel whenever non-null, alongside any absolute size.
            relativeFontSize = value;
        }
    }

    /// <summary>
    /// Specifies a relative Asian font size.
    /// </summary>
    public Size? RelativeAsianFontSize
    {
        get
        {
            return relativeAsianFontSize;
        }
        set
        {
            relativeAsianFontSize = value;
        }
    }

    /// <summary>
    /// Specifies a relative complex font size.
    /// </summary>
    public Size? RelativeComplexFontSize
    {
        get
        {
            return relativeComplexFontSize;
        }
        set
        {
            relativeComplexFontSize = value;
        }
    }

    /// <summary>
    /// Specifies the locale country.
    /// </summary>
    public string? Country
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
    /// Specifies the Asian locale country.
    /// </summary>
    public string? AsianCountry
    {
        get
        {
            return asianCountry;
        }
        set
        {
            asianCountry = value;
        }
    }

    /// <summary>
    /// Specifies the complex locale country.
    /// </summary>
    public string? ComplexCountry
    {
        get
        {
            return complexCountry;
        }
        set
        {
            complexCountry = value;
        }
    }

    /// <summary>
    /// Specifies the locale language code from which its country is deduced (if languageCode does not correspond to any
    /// known country code).
    /// </summary>
    public string? Language
    {
        get
        {
            return language;
        }
        // Null removes fo:language; the Asian and complex languages are unaffected.
        set
        {
            language = value;
        }
    }

    /// <summary>
    /// Specifies the locale Asian language code from which its country is deduced (if languageCode does not correspond to any
    /// known country code).
    /// </summary>
    public string? AsianLanguage
    {
        get
        {
            return asianLanguage;
        }
        set
        {
            asianLanguage = value;
        }
    }

    /// <summary>
    /// Specifies the locale complex language code from which its country is deduced (if languageCode does not correspond to any
    /// known country code).
    /// </summary>
    public string? ComplexLanguage
    {
        get
        {
            return complexLanguage;
        }
        set
        {
            complexLanguage = value;
        }
    }

    /// <summary>
    /// Specifies a character set.
    /// </summary>
    public string? FontCharacterSet
    {
        get
        {
            return fontCharacterSet;
        }
        set
        {
            fontCharacterSet = value;
        }
    }

    /// <summary>
    /// Specifies an Asian character set.
    /// </summary>
    public string? AsianFontCharacterSet
    {
        get
        {
            return asianFontCharacterSet;
        }
        set
        {
            asianFontCharacterSet = value;
        }
    }

    /// <summary>
    /// Specifies a complex character set.
    /// </summary>
    public string? ComplexFontCharacterSet
    {
        get
        {
            return complexFontCharacterSet;
        }
        set
        {
            complexFontCharacterSet = value;
        }
    }

    /// <summary>
    /// Specifies a font's pitch. In addition to the typical values of fixed and variable, a font's pitch can also be set to default.
    /// A fallback font's pitch is also allowed to be set to use fixed or use variable to allow algorithmic behavior for fonts
    /// without the appropriate pitch information provided.
    /// </summary>
    public FontPitch FontPitch
    {
        get
        {
            return fontPitch;
        }
        // Assign None to remove the pitch attribute.
        set
        {
            fontPitch = value;
        }
    }

    /// <summary>
    /// Gets or sets the Asian font pitch.
    /// </summary>
    public FontPitch AsianFontPitch
    {
        get
        {
            return asianFontPitch;
        }
        set
        {
            asianFontPitch = value;
        }
    }

    /// <summary>
    /// Gets or sets the complex font pitch.
    /// </summary>
    public FontPitch ComplexFontPitch
    {
        get
        {
            return complexFontPitch;
        }
        set
        {
            complexFontPitch = value;
        }
    }

    /// <summary>
    /// Specifies a font family. Depending on custom implementation this attribute can be accompanied by a specifier indicatingd the start and end of
    /// the element involved.
    /// </summary>
    public string? FontFamily
    {
        get
        {
            return fontFamily;
        }
        // Written as fo:font-family regardless of which namespace it was read from.
        set
        {
            fontFamily = value;
        }
    }

    /// <summary>
    /// Specifies an Asian font family. Depending on custom implementation this attribute can be accompanied by a specifier indicatingd the start and end of
    /// the element involved.
    /// </summary>
    public string? AsianFontFamily
    {
        get
        {
            return asianFontFamily;
        }
        set
        {
            asianFontFamily = value;
        }
    }

    /// <summary>
    /// Specifies a complex font family. Depending on custom implementation this attribute can be accompanied by a specifier indicatingd the start and end of
    /// the element involved.
    /// </summary>
    public string? ComplexFontFamily
    {
        get
        {
            return complexFontFamily;
        }
        set
        {
            complexFontFamily = value;
        }
    }

    /// <summary>
    /// Specifies the font weight. Used to determine how bold characters should appear on the screen.
    /// </summary>
    public FontWeight FontWeight
    {
        get
        {
            return fontWeight;
        }
        // None removes fo:font-weight; the Asian and complex weights are written independently.
        set
        {
            fontWeight = value;
        }
    }

    /// <summary>
    /// Specifies the Asian font weight. Used to determine how bold characters should appear on the screen.
    /// </summary>
    public FontWeight AsianFontWeight
    {
        get
        {
            return asianFontWeight;
        }
        set
        {
            asianFontWeight = value;
        }
    }

    /// <summary>
    /// Specifies the complex font weight. Used to determine how bold characters should appear on the screen.
    /// </summary>
    public FontWeight ComplexFontWeight
    {
        get
        {
            return complexFontWeight;
        }
        set
        {
            complexFontWeight = value;
        }
    }

    /// <summary>
    /// Specifies a generic font family assigned to the font. The style sheet is used to determine a specific font to use if a named font has not been found.
    /// </summary>
    public GenericFontFamily GenericFontFamily
    {
        get
        {
            return genericFontFamily;
        }
        set
        {
            genericFontFamily = value;
        }
    }

    /// <summary>
    /// Specifies an Asian generic font family assigned to the font. The style sheet is used to determine a specific font to use if a named font has not been found.
    /// </summary>
    public GenericFontFamily AsianGenericFontFamily
    {
        get
        {
            return asianGenericFontFamily;
        }
        set
        {
            asianGenericFontFamily = value;
        }
    }

    /// <summary>
    /// Specifies a complex generic font family assigned to the font. The style sheet is used to determine a specific font to use if a named font has not been found.
    /// </summary>
    public GenericFontFamily ComplexGenericFontFamily
    {
        get
        {
            return complexGenericFontFamily;
        }
        set
        {
            complexGenericFontFamily = value;
        }
    }

    /// <summary>
    /// Specifies the font's posture.
    /// </summary>
    public FontStyleType FontStyleType
    {
        get
        {
            return fontStyleType;
        }
        set
        {
            fontStyleType = value;
        }
    }

    /// <summary>
    /// Specifies the Asian font's posture.
    /// </summary>
    public FontStyleType AsianFontStyleType
    {
        get
        {
            return asianFontStyleType;
        }
        set
        {
            asianFontStyleType = value;
        }
    }

    /// <summary>
    /// Specifies the complex font's posture.
    /// </summary>
    public FontStyleType ComplexFontStyleType
    {
        get
        {
            return complexFontStyleType;
        }
        set
        {
            complexFontStyleType = value;
        }
    }

    /// <summary>
    /// Specifies a background color for a paragraph of text.
    /// </summary>
    public string? BackgroundColor
    {
        get
        {
            return backgroundColor;
        }
        // Accepts an empty string, which ToString then writes as fo:background-color="", although
        // Parse never stores one.
        set
        {
            backgroundColor = value;
        }
    }

    /// <summary>
    /// Specifies the text shadow.
    /// </summary>
    public string? Shadow
    {
        get
        {
            return shadow;
        }
        set
        {
            shadow = value;
        }
    }

    /// <summary>
    /// Specifies the default script type for a formatting property value.
    /// </summary>
    public ScriptType ScriptType
    {
        get
        {
            return scriptType;
        }
        set
        {
            scriptType = value;
        }
    }

    /// <summary>
    /// Specifies whether text is to be formatted with a raised or engraved effect.
    /// </summary>
    public FontRelief FontRelief
    {
        get
        {
            return fontRelief;
        }
        // Marks the flag, but ToString writes style:font-relief only when the value is not None.
        set
        {
            fontRelief = value;
            fontReliefSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether FontRelief is present or not.
    /// </summary>
    public bool FontReliefSpecified
    {
        get
        {
            return this.fontReliefSet;
        }
        // Reports or changes presence for callers; it does not affect whether ToString writes the
        // relief.
        set
        {
            this.fontReliefSet = value;
        }
    }

    /// <summary>
    /// Specifies whether the text present is to be underlined.
    /// </summary>
    public UnderlineType UnderlineType
    {
        get
        {
            return underlineType;
        }
        // Marks the flag; output still depends on the value being other than None.
        set
        {
            underlineType = value;
            underlineTypeSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether UnderlineType is present or not.
    /// </summary>
    public bool UnderlineTypeSpecified
    {
        get
        {
            return this.underlineTypeSet;
        }
        set
        {
            this.underlineTypeSet = value;
        }
    }

    /// <summary>
    /// Specifies the line styling, if the text present contains underline, overline, or Strikethrough.
    /// </summary>
    public UnderlineStyle UnderlineStyle
    {
        get
        {
            return underlineStyle;
        }
        // Marks the flag; a value of None writes nothing regardless.
        set
        {
            underlineStyle = value;
            underlineStyleSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether UnderlineStyle is present or not.
    /// </summary>
    public bool UnderlineStyleSpecified
    {
        get
        {
            return this.underlineStyleSet;
        }
        set
        {
            this.underlineStyleSet = value;
        }
    }

    /// <summary>
    /// Specifies automatic spacing between Asian and Latin text.
    /// </summary>
    public string? TextAutospace
    {
        get
        {
            return textAutospace;
        }
        set
        {
            textAutospace = value;
        }
    }

    /// <summary>
    /// Specifies whether spaces are to be underlined.
    /// </summary>
    public LineMode UnderlineWordMode
    {
        get
        {
            return underlineWordMode;
        }
        // None removes style:text-underline-mode.
        set
        {
            underlineWordMode = value;
        }
    }

    /// <summary>
    /// Specifies the width of the underline.
    /// </summary>
    public string? UnderlineWidth
    {
        get
        {
            return underlineWidth;
        }
        set
        {
            underlineWidth = value;
        }
    }

    /// <summary>
    /// Specifies the color to be used for the underline.
    /// </summary>
    public string? UnderlineColor
    {
        get
        {
            return underlineColor;
        }
        set
        {
            underlineColor = value;
        }
    }

    /// <summary>
    /// Specifies whether individual words are to be drawn through horizontal text.
    /// </summary>
    public LineMode LineThroughWordMode
    {
        get
        {
            return lineThroughWordMode;
        }
        set
        {
            lineThroughWordMode = value;
        }
    }

    /// <summary>
    /// Specifies whether kerning is to be applied between characters in text.
    /// </summary>
    public bool EnableLetterKerning
    {
        get
        {
            return enableLetterKerning;
        }
        // Marks the flag, so false is written as style:letter-kerning="false".
        set
        {
            enableLetterKerning = value;
            letterKerningSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether EnableLetterKerning is present or not.
    /// </summary>
    public bool EnableLetterKerningSpecified
    {
        get
        {
            return this.letterKerningSet;
        }
        // Clearing this removes style:letter-kerning from the output while keeping the stored
        // value.
        set
        {
            this.letterKerningSet = value;
        }
    }

    /// <summary>
    /// Specifies whether the text is to blink.
    /// </summary>
    public bool EnableTextBlinking
    {
        get
        {
            return enableTextBlinking;
        }
        // Marks the flag, so an explicit false is written.
        set
        {
            enableTextBlinking = value;
            textBlinkingSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether EnableTextBlinking is present or not.
    /// </summary>
    public bool EnableTextBlinkingSpecified
    {
        get
        {
            return this.textBlinkingSet;
        }
        set
        {
            this.textBlinkingSet = value;
        }
    }

    /// <summary>
    /// Specifies the style of text combine.
    /// </summary>
    public TextCombine TextCombine
    {
        get
        {
            return textCombine;
        }
        // Marks the flag, but the attribute appears only for a value other than None.
        set
        {
            textCombine = value;
            textCombineSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether TextCombine is present or not.
    /// </summary>
    public bool TextCombineSpecified
    {
        get
        {
            return this.textCombineSet;
        }
        set
        {
            this.textCombineSet = value;
        }
    }

    /// <summary>
    /// Specifies a beginning char.
    /// </summary>
    public char TextCombineStartChar
    {
        get
        {
            return textCombineStartChar;
        }
        // Assign '\0' to remove the attribute; any other character is escaped and written.
        set
        {
            textCombineStartChar = value;
        }
    }

    /// <summary>
    /// Specifies a end char.
    /// </summary>
    public char TextCombineEndChar
    {
        get
        {
            return textCombineEndChar;
        }
        set
        {
            textCombineEndChar = value;
        }
    }

    /// <summary>
    /// Specifies a text's rotation clockwise during XSL-FO print/export situations only.
    /// </summary>
    public int TextRotationAngle
    {
        get
        {
            return textRotationAngle;
        }
        // Assign int.MinValue to remove the attribute; every other value is written.
        set
        {
            textRotationAngle = value;
        }
    }

    /// <summary>
    /// Specifies the size of non-rotated text in relation to rotated text.
    /// </summary>
    public TextRotationScale TextRotationScale
    {
        get
        {
            return textRotationScale;
        }
        set
        {
            textRotationScale = value;
        }
    }

    /// <summary>
    /// Specifies whether text shall be hyphenated at all, if the fo:language and fo:country properties
    /// specify a locale for which hyphenation is supported.
    /// </summary>
    public bool EnableHyphenation
    {
        get
        {
            return enableHyphenation;
        }
        // Marks the flag, so an explicit false is written as fo:hyphenate="false".
        set
        {
            enableHyphenation = value;
            hyphenationSet = true;
        }
    }

    /// <summary>
    /// Gets or sets whether EnableHyphenation is present or not.
    /// </summary>
    public bool EnableHyphenationSpecified
    {
        get
        {
            return this.hyphenationSet;
        }
        set
        {
            this.hyphenationSet = value;
        }
    }

    /// <summary>
    /// Specifies the minimum number of characters in a word that must be left, hyphenated, at the end of line.
    /// </summary>
    public int HyphenationRemainCharCount
    {
        get
        {
            return hyphenationRemainCharCount;
        }
        // Zero or a negative count removes the attribute.
        set
        {
            hyphenationRemainCharCount = value;
        }
    }

    /// <summary>
    /// Specifies the minimum number of characters in a word that must be carried over, or “pushed”, to the next line during hyphenation.
    /// </summary>
    public int HyphenationPushCharCount
    {
        get
        {
            return hyphenationPushCharCount;
        }
        set
        {
            hyphenationPushCharCount = value;
        }
    }

    /// <summary>
    /// Specifies if the distance between successive characters is normal.
    /// </summary>
    public bool IsLetterSpacingNormal
    {
        get { return isLetterSpacingNormal; }
        // No presence flag: true writes the normal keyword and hides any LetterSpacing value.
        set { isLetterSpacingNormal = value; }
    }

    /// <summary>
    /// Specifies the spacing between successive characters.
    /// </summary>
    public Size? LetterSpacing
    {
        get { return letterSpacing; }
        // Written only when IsLetterSpacingNormal is false and this is non-null.
        set { letterSpacing = value; }
    }

    /// <summary>
    /// Specifies a text scale as per cent of normal size.
    /// </summary>
    public int TextScale
    {
        get { return textScale; }
        // Any value of -1 or less removes the attribute; other values are written with a percent
        // sign.
        set { textScale = value; }
    }

    /// <summary>
    /// Gets or sets the hyphenation-no-caps loext attribute
    /// </summary>
    public string? HyphenationNoCaps
    {
        get
        {
            return this.hyphenationNoCaps;
        }
        // Raw string written as loext:hyphenation-no-caps whenever non-null, with no conversion or
        // check.
        set
        {
            this.hyphenationNoCaps = value;
        }
    }

    /// <summary>
    /// Gets or sets the hyphenation-no-last-word loext attribute
    /// </summary>
    public string? HyphenationNoLastWord
    {
        get
        {
            return this.hyphenationNoLastWord;
        }
        set
        {
            this.hyphenationNoLastWord = value;
        }
    }

    /// <summary>
    /// Gets or sets the hyphenation-word-char-count loext attribute
    /// </summary>
    public string? HyphenationWordCharCount
    {
        get
        {
            return this.hyphenationWordCharCount;
        }
        set
        {
            this.hyphenationWordCharCount = value;
        }
    }

    /// <summary>
    /// Gets or sets the hyphenation-zone loext attribute
    /// </summary>
    public string? HyphenationZone
    {
        get
        {
            return this.hyphenationZone;
        }
        set
        {
            this.hyphenationZone = value;
        }
    }

    /// <summary>
    /// Gets or sets the opacity loext attribute
    /// </summary>
    public string? Opacity
    {
        get
        {
            return this.opacity;
        }
        // Raw string written as loext:opacity whenever non-null.
        set
        {
            this.opacity = value;
        }
    }

    /// <summary>
    /// Gets or sets the char-shading-value loext attribute
    /// </summary>
    public string? CharShadingValue
    {
        get
        {
            return this.charShadingValue;
        }
        set
        {
            this.charShadingValue = value;
        }
    }

    /// <summary>
    /// Gets or sets the text-emphasize attribute
    /// </summary>
    public string? TextEmphasize
    {
        get
        {
            return this.textEmphasize;
        }
        // Raw string written as style:text-emphasize whenever non-null.
        set
        {
            this.textEmphasize = value;
        }
    }

    #endregion
}
