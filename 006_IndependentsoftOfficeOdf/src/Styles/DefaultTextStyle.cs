/*
 * Models a text-family default style. Parsing, which runs only from the internal reader
 * constructor, sends a text-properties child to TextProperties and keeps all other child elements
 * as raw XML strings. ToString writes those strings and then the properties XML inside the wrapper
 * built by DefaultStyle.ToString(string). Besides many forwarding properties, the class exposes
 * the TextProperties object itself, so both routes change the same state that Clone copies and
 * ToString serializes.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultTextStyle : DefaultStyle
    {
        /// <summary>
        /// Unrecognised child elements as XML strings, in the order they are met while parsing.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        /// <summary>
        /// Holds every text setting of this style; a new style starts with an empty instance and
        /// Parse swaps in the parsed one.
        /// </summary>
        private TextProperties textProperties = new TextProperties();


        public DefaultTextStyle()
        {
            // Parse reads no attributes, so a parsed style also keeps this Text family.
            family = StyleFamily.Text;
        }

        /// <summary>
        /// Runs the default constructor first, then Parse, which expects the reader positioned on
        /// the default-style start tag.
        /// </summary>
        internal DefaultTextStyle(InternalXmlReader reader) : this()
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks nodes until the wrapper closes. For example, with &lt;style:default-style/&gt; the
        /// first pass skips the wrapper's own tag, sees IsEmptyElement and breaks before any Read,
        /// so textProperties stays the empty default and no child is captured.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "default-style";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
            
            while (true)
            {
                // A later text-properties element replaces an earlier one, so only the last is
                // kept.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    // Guards against storing the wrapper start tag, which is the current node on
                    // the first pass.
                    if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != ns)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // The stop test runs after the node is handled, so a self-closing wrapper is
                // detected on the same pass in which it is first seen.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                // Advances one node per pass. The helpers above are handed the reader where it
                // stands, and the loop continues from wherever they leave it.
                reader.XmlReader.Read();
            }
        }

        public DefaultTextStyle Clone()
        {
            DefaultTextStyle defaultTextStyle = new DefaultTextStyle();
            // Copies family as it stands, which may differ from Text if the Family setter was
            // used.
            defaultTextStyle.family = this.family;
            
            // The clone's field is set from TextProperties.Clone rather than to the source's
            // reference.
            defaultTextStyle.textProperties = this.textProperties.Clone();

            // Copying the immutable strings by reference still yields a separate list for the
            // clone.
            foreach (string s in verbatimChildren)
            {
                defaultTextStyle.verbatimChildren.Add(s);
            }

            return defaultTextStyle;
        }

        public override string ToString()
        {
            // Output order is fixed: every captured child comes first, then text-properties,
            // regardless of where it stood in the source.
            string innerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                innerXml += verbatimChildren[i];
            }

            string textPropertiesString = textProperties.ToString();
            // The properties element is written when its present flag is set, even if IsEmpty
            // would call the string empty, or whenever IsEmpty reports content.
            if (textProperties.present || !Styles.TextProperties.IsEmpty(textPropertiesString))
            {
                innerXml += textPropertiesString;
            }

            return ToString(innerXml);
        }

        /// <summary>
        /// Returns the live object, not a copy. Setting style.TextProperties.Color and then reading
        /// style.Color gives the same value, and both routes are serialized by the one
        /// textProperties.ToString call.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        /// <summary>
        /// From here on every property simply gets or sets the member of the same name on
        /// textProperties, with no checks in this class; the comments below note how the members
        /// group.
        /// </summary>
        public FontVariant FontVariant
        {
            get
            {
                return textProperties.FontVariant;
            }
            set
            {
                textProperties.FontVariant = value;
            }
        }

        public TextTransformation TextTransformation
        {
            get
            {
                return textProperties.TextTransformation;
            }
            set
            {
                textProperties.TextTransformation = value;
            }
        }
        
        /// <summary>
        /// Paired with TextTransformation, but the two forward separately, so setting
        /// TextTransformation does not set this flag in this class.
        /// </summary>
        public bool TextTransformationSpecified
        {
            get
            {
                return textProperties.TextTransformationSpecified;
            }
            set
            {
                textProperties.TextTransformationSpecified = value;
            }
        }
        
        /// <summary>
        /// Color and UseWindowFontColor are independent members here; this class does not make one
        /// override the other.
        /// </summary>
        public string Color
        {
            get
            {
                return textProperties.Color;
            }
            set
            {
                textProperties.Color = value;
            }
        }
        
        public bool UseWindowFontColor
        {
            get
            {
                return textProperties.UseWindowFontColor;
            }
            set
            {
                textProperties.UseWindowFontColor = value;
            }
        }

        /// <summary>
        /// Flag companion of UseWindowFontColor, forwarded as is.
        /// </summary>
        public bool UseWindowFontColorSpecified
        {
            get
            {
                return textProperties.UseWindowFontColorSpecified;
            }
            set
            {
                textProperties.UseWindowFontColorSpecified = value;
            }
        }
        
        public bool TextOutline
        {
            get
            {
                return textProperties.TextOutline;
            }
            set
            {
                textProperties.TextOutline = value;
            }
        }

        /// <summary>
        /// Like the other *Specified properties, a plain bool forwarded with no link to its value
        /// property in this class.
        /// </summary>
        public bool TextOutlineSpecified
        {
            get
            {
                return textProperties.TextOutlineSpecified;
            }
            set
            {
                textProperties.TextOutlineSpecified = value;
            }
        }

        /// <summary>
        /// TextLineThrough and the five TextLineThrough* members after it each forward one member;
        /// they are not combined into one value here.
        /// </summary>
        public LineType TextLineThrough
        {
            get
            {
                return textProperties.TextLineThrough;
            }
            set
            {
                textProperties.TextLineThrough = value;
            }
        }

        /// <summary>
        /// Forwards the flag separately from the TextLineThrough type above.
        /// </summary>
        public bool TextLineThroughSpecified
        {
            get
            {
                return textProperties.TextLineThroughSpecified;
            }
            set
            {
                textProperties.TextLineThroughSpecified = value;
            }
        }

        public LineStyle TextLineThroughStyle
        {
            get
            {
                return textProperties.TextLineThroughStyle;
            }
            set
            {
                textProperties.TextLineThroughStyle = value;
            }
        }

        /// <summary>
        /// Width and color are kept as strings and passed through unchanged; no unit or colour
        /// parsing happens in this class.
        /// </summary>
        public string TextLineThroughWidth
        {
            get
            {
                return textProperties.TextLineThroughWidth;
            }
            set
            {
                textProperties.TextLineThroughWidth = value;
            }
        }

        public string TextLineThroughColor
        {
            get
            {
                return textProperties.TextLineThroughColor;
            }
            set
            {
                textProperties.TextLineThroughColor = value;
            }
        }

        /// <summary>
        /// Text and text-style strings pass through unchanged like the other string members.
        /// </summary>
        public string TextLineThroughText
        {
            get
            {
                return textProperties.TextLineThroughText;
            }
            set
            {
                textProperties.TextLineThroughText = value;
            }
        }

        public string TextLineThroughTextStyle
        {
            get
            {
                return textProperties.TextLineThroughTextStyle;
            }
            set
            {
                textProperties.TextLineThroughTextStyle = value;
            }
        }

        /// <summary>
        /// TextPosition forwards one value of its own type unchanged.
        /// </summary>
        public TextPosition TextPosition
        {
            get
            {
                return textProperties.TextPosition;
            }
            set
            {
                textProperties.TextPosition = value;
            }
        }
        
        /// <summary>
        /// Font, AsianFont and ComplexFont form the first of several per-script triplets. Each
        /// member of a triplet forwards to its own field, so setting Font does not set the Asian or
        /// complex variant.
        /// </summary>
        public string Font
        {
            get
            {
                return textProperties.Font;
            }
            set
            {
                textProperties.Font = value;
            }
        }
        
        public string AsianFont
        {
            get
            {
                return textProperties.AsianFont;
            }
            set
            {
                textProperties.AsianFont = value;
            }
        }
        
        public string ComplexFont
        {
            get
            {
                return textProperties.ComplexFont;
            }
            set
            {
                textProperties.ComplexFont = value;
            }
        }
        
        /// <summary>
        /// Style names per script, again as three separate strings.
        /// </summary>
        public string FontStyle
        {
            get
            {
                return textProperties.FontStyle;
            }
            set
            {
                textProperties.FontStyle = value;
            }
        }

        public string AsianFontStyle
        {
            get
            {
                return textProperties.AsianFontStyle;
            }
            set
            {
                textProperties.AsianFontStyle = value;
            }
        }

        public string ComplexFontStyle
        {
            get
            {
                return textProperties.ComplexFontStyle;
            }
            set
            {
                textProperties.ComplexFontStyle = value;
            }
        }
        
        /// <summary>
        /// Absolute font sizes per script. The Relative* sizes below are distinct members, and
        /// neither set is computed from the other here.
        /// </summary>
        public Size FontSize
        {
            get
            {
                return textProperties.FontSize;
            }
            set
            {
                textProperties.FontSize = value;
            }
        }
        
        public Size AsianFontSize
        {
            get
            {
                return textProperties.AsianFontSize;
            }
            set
            {
                textProperties.AsianFontSize = value;
            }
        }
        
        public Size ComplexFontSize
        {
            get
            {
                return textProperties.ComplexFontSize;
            }
            set
            {
                textProperties.ComplexFontSize = value;
            }
        }
        
        /// <summary>
        /// Relative sizes use the same Size type as the absolute ones above.
        /// </summary>
        public Size RelativeFontSize
        {
            get
            {
                return textProperties.RelativeFontSize;
            }
            set
            {
                textProperties.RelativeFontSize = value;
            }
        }
        
        public Size RelativeAsianFontSize
        {
            get
            {
                return textProperties.RelativeAsianFontSize;
            }
            set
            {
                textProperties.RelativeAsianFontSize = value;
            }
        }
        
        public Size RelativeComplexFontSize
        {
            get
            {
                return textProperties.RelativeComplexFontSize;
            }
            set
            {
                textProperties.RelativeComplexFontSize = value;
            }
        }

        /// <summary>
        /// Country and Language come in per-script triplets like the font members; each value is
        /// forwarded unchanged as a string.
        /// </summary>
        public string Country
        {
            get
            {
                return textProperties.Country;
            }
            set
            {
                textProperties.Country = value;
            }
        }
        
        public string AsianCountry
        {
            get
            {
                return textProperties.AsianCountry;
            }
            set
            {
                textProperties.AsianCountry = value;
            }
        }
        
        public string ComplexCountry
        {
            get
            {
                return textProperties.ComplexCountry;
            }
            set
            {
                textProperties.ComplexCountry = value;
            }
        }
        
        /// <summary>
        /// Language triplet, forwarded in the same way as the country members above.
        /// </summary>
        public string Language
        {
            get
            {
                return textProperties.Language;
            }
            set
            {
                textProperties.Language = value;
            }
        }
        
        public string AsianLanguage
        {
            get
            {
                return textProperties.AsianLanguage;
            }
            set
            {
                textProperties.AsianLanguage = value;
            }
        }
        
        public string ComplexLanguage
        {
            get
            {
                return textProperties.ComplexLanguage;
            }
            set
            {
                textProperties.ComplexLanguage = value;
            }
        }

        /// <summary>
        /// Character set names per script, kept as strings.
        /// </summary>
        public string FontCharacterSet
        {
            get
            {
                return textProperties.FontCharacterSet;
            }
            set
            {
                textProperties.FontCharacterSet = value;
            }
        }

        public string AsianFontCharacterSet
        {
            get
            {
                return textProperties.AsianFontCharacterSet;
            }
            set
            {
                textProperties.AsianFontCharacterSet = value;
            }
        }

        public string ComplexFontCharacterSet
        {
            get
            {
                return textProperties.ComplexFontCharacterSet;
            }
            set
            {
                textProperties.ComplexFontCharacterSet = value;
            }
        }
        
        /// <summary>
        /// Pitch uses one FontPitch type for all three scripts.
        /// </summary>
        public FontPitch FontPitch
        {
            get
            {
                return textProperties.FontPitch;
            }
            set
            {
                textProperties.FontPitch = value;
            }
        }
        
        public FontPitch AsianFontPitch
        {
            get
            {
                return textProperties.AsianFontPitch;
            }
            set
            {
                textProperties.AsianFontPitch = value;
            }
        }
        
        public FontPitch ComplexFontPitch
        {
            get
            {
                return textProperties.ComplexFontPitch;
            }
            set
            {
                textProperties.ComplexFontPitch = value;
            }
        }
        
        /// <summary>
        /// Family names per script. GenericFontFamily further down is a separate set with its own
        /// type and is not derived from these strings.
        /// </summary>
        public string FontFamily
        {
            get
            {
                return textProperties.FontFamily;
            }
            set
            {
                textProperties.FontFamily = value;
            }
        }
        
        public string AsianFontFamily
        {
            get
            {
                return textProperties.AsianFontFamily;
            }
            set
            {
                textProperties.AsianFontFamily = value;
            }
        }
        
        public string ComplexFontFamily
        {
            get
            {
                return textProperties.ComplexFontFamily;
            }
            set
            {
                textProperties.ComplexFontFamily = value;
            }
        }
        
        /// <summary>
        /// Weights per script, one FontWeight each.
        /// </summary>
        public FontWeight FontWeight
        {
            get
            {
                return textProperties.FontWeight;
            }
            set
            {
                textProperties.FontWeight = value;
            }
        }
        
        public FontWeight AsianFontWeight
        {
            get
            {
                return textProperties.AsianFontWeight;
            }
            set
            {
                textProperties.AsianFontWeight = value;
            }
        }
        
        public FontWeight ComplexFontWeight
        {
            get
            {
                return textProperties.ComplexFontWeight;
            }
            set
            {
                textProperties.ComplexFontWeight = value;
            }
        }
        
        /// <summary>
        /// Generic family per script, forwarded independently of the FontFamily strings.
        /// </summary>
        public GenericFontFamily GenericFontFamily
        {
            get
            {
                return textProperties.GenericFontFamily;
            }
            set
            {
                textProperties.GenericFontFamily = value;
            }
        }
        
        public GenericFontFamily AsianGenericFontFamily
        {
            get
            {
                return textProperties.AsianGenericFontFamily;
            }
            set
            {
                textProperties.AsianGenericFontFamily = value;
            }
        }
        
        public GenericFontFamily ComplexGenericFontFamily
        {
            get
            {
                return textProperties.ComplexGenericFontFamily;
            }
            set
            {
                textProperties.ComplexGenericFontFamily = value;
            }
        }
        
        /// <summary>
        /// FontStyleType per script sits beside the FontStyle strings above; the two kinds are
        /// separate members.
        /// </summary>
        public FontStyleType FontStyleType
        {
            get
            {
                return textProperties.FontStyleType;
            }
            set
            {
                textProperties.FontStyleType = value;
            }
        }
        
        public FontStyleType AsianFontStyleType
        {
            get
            {
                return textProperties.AsianFontStyleType;
            }
            set
            {
                textProperties.AsianFontStyleType = value;
            }
        }
        
        public FontStyleType ComplexFontStyleType
        {
            get
            {
                return textProperties.ComplexFontStyleType;
            }
            set
            {
                textProperties.ComplexFontStyleType = value;
            }
        }


        /// <summary>
        /// BackgroundColor and Shadow are strings passed through unchanged.
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                return textProperties.BackgroundColor;
            }
            set
            {
                textProperties.BackgroundColor = value;
            }
        }

        public string Shadow
        {
            get
            {
                return textProperties.Shadow;
            }
            set
            {
                textProperties.Shadow = value;
            }
        }

        /// <summary>
        /// ScriptType forwards a single value, not a per-script triplet.
        /// </summary>
        public ScriptType ScriptType
        {
            get
            {
                return textProperties.ScriptType;
            }
            set
            {
                textProperties.ScriptType = value;
            }
        }

        public FontRelief FontRelief
        {
            get
            {
                return textProperties.FontRelief;
            }
            set
            {
                textProperties.FontRelief = value;
            }
        }

        /// <summary>
        /// Companion flag of FontRelief.
        /// </summary>
        public bool FontReliefSpecified
        {
            get
            {
                return textProperties.FontReliefSpecified;
            }
            set
            {
                textProperties.FontReliefSpecified = value;
            }
        }
        
        /// <summary>
        /// Underline settings: type and style each have their own *Specified flag, while word mode,
        /// width and color do not.
        /// </summary>
        public UnderlineType UnderlineType
        {
            get
            {
                return textProperties.UnderlineType;
            }
            set
            {
                textProperties.UnderlineType = value;
            }
        }

        /// <summary>
        /// These setters do not touch each other, so set this flag in step with UnderlineType when
        /// both should change.
        /// </summary>
        public bool UnderlineTypeSpecified
        {
            get
            {
                return textProperties.UnderlineTypeSpecified;
            }
            set
            {
                textProperties.UnderlineTypeSpecified = value;
            }
        }
        
        public UnderlineStyle UnderlineStyle
        {
            get
            {
                return textProperties.UnderlineStyle;
            }
            set
            {
                textProperties.UnderlineStyle = value;
            }
        }

        public bool UnderlineStyleSpecified
        {
            get
            {
                return textProperties.UnderlineStyleSpecified;
            }
            set
            {
                textProperties.UnderlineStyleSpecified = value;
            }
        }

        public LineMode UnderlineWordMode
        {
            get
            {
                return textProperties.UnderlineWordMode;
            }
            set
            {
                textProperties.UnderlineWordMode = value;
            }
        }

        /// <summary>
        /// Width and color stay strings and are forwarded unchanged.
        /// </summary>
        public string UnderlineWidth
        {
            get
            {
                return textProperties.UnderlineWidth;
            }
            set
            {
                textProperties.UnderlineWidth = value;
            }
        }

        public string UnderlineColor
        {
            get
            {
                return textProperties.UnderlineColor;
            }
            set
            {
                textProperties.UnderlineColor = value;
            }
        }
        
        /// <summary>
        /// Word mode for line-through, separate from UnderlineWordMode and from the TextLineThrough
        /// members.
        /// </summary>
        public LineMode LineThroughWordMode
        {
            get
            {
                return textProperties.LineThroughWordMode;
            }
            set
            {
                textProperties.LineThroughWordMode = value;
            }
        }
        
        /// <summary>
        /// Kerning and blinking each pair a value with a *Specified flag, and the two are forwarded
        /// separately.
        /// </summary>
        public bool EnableLetterKerning
        {
            get
            {
                return textProperties.EnableLetterKerning;
            }
            set
            {
                textProperties.EnableLetterKerning = value;
            }
        }
        
        public bool EnableLetterKerningSpecified
        {
            get
            {
                return textProperties.EnableLetterKerningSpecified;
            }
            set
            {
                textProperties.EnableLetterKerningSpecified = value;
            }
        }
        
        public bool EnableTextBlinking
        {
            get
            {
                return textProperties.EnableTextBlinking;
            }
            set
            {
                textProperties.EnableTextBlinking = value;
            }
        }
        
        public bool EnableTextBlinkingSpecified
        {
            get
            {
                return textProperties.EnableTextBlinkingSpecified;
            }
            set
            {
                textProperties.EnableTextBlinkingSpecified = value;
            }
        }
        
        /// <summary>
        /// TextCombine has its own flag, and the start and end characters below are further
        /// separate members.
        /// </summary>
        public TextCombine TextCombine
        {
            get
            {
                return textProperties.TextCombine;
            }
            set
            {
                textProperties.TextCombine = value;
            }
        }

        public bool TextCombineSpecified
        {
            get
            {
                return textProperties.TextCombineSpecified;
            }
            set
            {
                textProperties.TextCombineSpecified = value;
            }
        }
        
        /// <summary>
        /// Start and end characters are plain char members passed through.
        /// </summary>
        public char TextCombineStartChar
        {
            get
            {
                return textProperties.TextCombineStartChar;
            }
            set
            {
                textProperties.TextCombineStartChar = value;
            }
        }
        
        public char TextCombineEndChar
        {
            get
            {
                return textProperties.TextCombineEndChar;
            }
            set
            {
                textProperties.TextCombineEndChar = value;
            }
        }

        /// <summary>
        /// The rotation angle is an int forwarded as is; no range check or wrapping happens here,
        /// so 450 stays 450.
        /// </summary>
        public int TextRotationAngle
        {
            get
            {
                return textProperties.TextRotationAngle;
            }
            set
            {
                textProperties.TextRotationAngle = value;
            }
        }

        /// <summary>
        /// Rotation scale forwards separately from the angle.
        /// </summary>
        public TextRotationScale TextRotationScale
        {
            get
            {
                return textProperties.TextRotationScale;
            }
            set
            {
                textProperties.TextRotationScale = value;
            }
        }
        
        /// <summary>
        /// Hyphenation flag with its *Specified companion below.
        /// </summary>
        public bool EnableHyphenation
        {
            get
            {
                return textProperties.EnableHyphenation;
            }
            set
            {
                textProperties.EnableHyphenation = value;
            }
        }
        
        public bool EnableHyphenationSpecified
        {
            get
            {
                return textProperties.EnableHyphenationSpecified;
            }
            set
            {
                textProperties.EnableHyphenationSpecified = value;
            }
        }

        /// <summary>
        /// Character counts are ints forwarded unchanged; this class accepts any value, including
        /// zero or negatives.
        /// </summary>
        public int HyphenationRemainCharCount
        {
            get
            {
                return textProperties.HyphenationRemainCharCount;
            }
            set
            {
                textProperties.HyphenationRemainCharCount = value;
            }
        }
        
        public int HyphenationPushCharCount
        {
            get
            {
                return textProperties.HyphenationPushCharCount;
            }
            set
            {
                textProperties.HyphenationPushCharCount = value;
            }
        }

        /// <summary>
        /// Letter spacing uses the Size type like the font sizes.
        /// </summary>
        public Size LetterSpacing
        {
            get
            {
                return textProperties.LetterSpacing;
            }
            set
            {
                textProperties.LetterSpacing = value;
            }
        }

        /// <summary>
        /// TextScale is a plain int forwarded unchanged; for example, 150 is stored as 150.
        /// </summary>
        public int TextScale
        {
            get
            {
                return textProperties.TextScale;
            }
            set
            {
                textProperties.TextScale = value;
            }
        }

    }
}
