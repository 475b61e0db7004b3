/*
 * Represents the text-family default style. One TextProperties object holds every text setting,
 * and the public properties read and write straight through to it. When the style is loaded from
 * XML, the internal constructor first runs the normal setup. It then scans the reader up to the
 * closing default-style element and swaps in a TextProperties built from any text-properties
 * child. Clone and ToString both work from that one object, so whatever is set through the
 * properties is what gets copied and serialized.
 */
using System;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Adds no state of its own beyond the text settings. The ToString(string) overload called at
	/// the end of ToString comes from the base chain.
	/// </summary>
	public class DefaultTextStyle : DefaultStyle
	{
		/// <summary>
		/// Created eagerly so the forwarding properties never reach a null object on a newly
		/// constructed style. Parse replaces this object outright rather than filling it in, so the
		/// parsed object is the one that is later read, cloned and serialized.
		/// </summary>
		private TextProperties textProperties = new TextProperties();
		
		/// <summary>
		/// The internal constructor and Clone both run this constructor, so the family starts as
		/// Text on every instance.
		/// </summary>
		public DefaultTextStyle() : base()
		{
            this.styleFamily = StyleFamily.Text;
		}

        /// <summary>
        /// From here on, each property holds no value of its own. Its get and set go directly to
        /// the member of the same name on textProperties, so after Parse swaps that object the
        /// properties report the parsed values.
        /// </summary>
        public FontVariant FontVariant
        {
            get { return this.textProperties.FontVariant; }
            set { this.textProperties.FontVariant = value; }
        }

        public TextTransformation TextTransformation
        {
            get { return this.textProperties.TextTransformation; }
            set { this.textProperties.TextTransformation = value; }
        }

        /// <summary>
        /// This class does no validation or conversion on strings such as this color. The value is
        /// stored on textProperties exactly as given.
        /// </summary>
        public String Color
        {
            get { return this.textProperties.Color; }
            set { this.textProperties.Color = value; }
        }

        public bool UseWindowFontColor
        {
            get { return this.textProperties.UseWindowFontColor; }
            set { this.textProperties.UseWindowFontColor = value; }
        }

        public bool TextOutline
        {
            get { return this.textProperties.TextOutline; }
            set { this.textProperties.TextOutline = value; }
        }

        /// <summary>
        /// The line-through group (type, style, width, color, text and text style) maps one-to-one
        /// onto separate TextProperties members, so setting one leaves the others unchanged.
        /// </summary>
        public LineType TextLineThrough
        {
            get { return this.textProperties.TextLineThrough; }
            set { this.textProperties.TextLineThrough = value; }
        }

        public LineStyle TextLineThroughStyle
        {
            get { return this.textProperties.TextLineThroughStyle; }
            set { this.textProperties.TextLineThroughStyle = value; }
        }

        public String TextLineThroughWidth
        {
            get { return this.textProperties.TextLineThroughWidth; }
            set { this.textProperties.TextLineThroughWidth = value; }
        }

        public String TextLineThroughColor
        {
            get { return this.textProperties.TextLineThroughColor; }
            set { this.textProperties.TextLineThroughColor = value; }
        }

        public String TextLineThroughText
        {
            get { return this.textProperties.TextLineThroughText; }
            set { this.textProperties.TextLineThroughText = value; }
        }

        public String TextLineThroughTextStyle
        {
            get { return this.textProperties.TextLineThroughTextStyle; }
            set { this.textProperties.TextLineThroughTextStyle = value; }
        }

        public TextPosition TextPosition
        {
            get { return this.textProperties.TextPosition; }
            set { this.textProperties.TextPosition = value; }
        }

        /// <summary>
        /// Font and most of the font settings below come in threes: a plain member, an Asian one
        /// and a Complex one. Each is forwarded to its own TextProperties member, so setting the
        /// plain value leaves the other two as they were.
        /// </summary>
        public String Font
        {
            get { return this.textProperties.Font; }
            set { this.textProperties.Font = value; }
        }

        public String AsianFont
        {
            get { return this.textProperties.AsianFont; }
            set { this.textProperties.AsianFont = value; }
        }

        public String ComplexFont
        {
            get { return this.textProperties.ComplexFont; }
            set { this.textProperties.ComplexFont = value; }
        }

        public String FontStyle
        {
            get { return this.textProperties.FontStyle; }
            set { this.textProperties.FontStyle = value; }
        }

        public String AsianFontStyle
        {
            get { return this.textProperties.AsianFontStyle; }
            set { this.textProperties.AsianFontStyle = value; }
        }

        public String ComplexFontStyle
        {
            get { return this.textProperties.ComplexFontStyle; }
            set { this.textProperties.ComplexFontStyle = value; }
        }

        public Size FontSize
        {
            get { return this.textProperties.FontSize; }
            set { this.textProperties.FontSize = value; }
        }

        public Size AsianFontSize
        {
            get { return this.textProperties.AsianFontSize; }
            set { this.textProperties.AsianFontSize = value; }
        }

        public Size ComplexFontSize
        {
            get { return this.textProperties.ComplexFontSize; }
            set { this.textProperties.ComplexFontSize = value; }
        }

        /// <summary>
        /// The relative sizes are members separate from FontSize and its variants. Nothing in this
        /// class links a relative size to an absolute one or clears one when the other is set.
        /// </summary>
        public Size RelativeFontSize
        {
            get { return this.textProperties.RelativeFontSize; }
            set { this.textProperties.RelativeFontSize = value; }
        }

        public Size RelativeAsianFontSize
        {
            get { return this.textProperties.RelativeAsianFontSize; }
            set { this.textProperties.RelativeAsianFontSize = value; }
        }

        public Size RelativeComplexFontSize
        {
            get { return this.textProperties.RelativeComplexFontSize; }
            set { this.textProperties.RelativeComplexFontSize = value; }
        }

        public String Country
        {
            get { return this.textProperties.Country; }
            set { this.textProperties.Country = value; }
        }

        public String AsianCountry
        {
            get { return this.textProperties.AsianCountry; }
            set { this.textProperties.AsianCountry = value; }
        }

        public String ComplexCountry
        {
            get { return this.textProperties.ComplexCountry; }
            set { this.textProperties.ComplexCountry = value; }
        }

        public String Language
        {
            get { return this.textProperties.Language; }
            set { this.textProperties.Language = value; }
        }

        public String AsianLanguage
        {
            get { return this.textProperties.AsianLanguage; }
            set { this.textProperties.AsianLanguage = value; }
        }

        public String ComplexLanguage
        {
            get { return this.textProperties.ComplexLanguage; }
            set { this.textProperties.ComplexLanguage = value; }
        }

        public String FontCharacterSet
        {
            get { return this.textProperties.FontCharacterSet; }
            set { this.textProperties.FontCharacterSet = value; }
        }

        public String AsianFontCharacterSet
        {
            get { return this.textProperties.AsianFontCharacterSet; }
            set { this.textProperties.AsianFontCharacterSet = value; }
        }

        public String ComplexFontCharacterSet
        {
            get { return this.textProperties.ComplexFontCharacterSet; }
            set { this.textProperties.ComplexFontCharacterSet = value; }
        }

        public FontPitch FontPitch
        {
            get { return this.textProperties.FontPitch; }
            set { this.textProperties.FontPitch = value; }
        }

        public FontPitch AsianFontPitch
        {
            get { return this.textProperties.AsianFontPitch; }
            set { this.textProperties.AsianFontPitch = value; }
        }

        public FontPitch ComplexFontPitch
        {
            get { return this.textProperties.ComplexFontPitch; }
            set { this.textProperties.ComplexFontPitch = value; }
        }

        public String FontFamily
        {
            get { return this.textProperties.FontFamily; }
            set { this.textProperties.FontFamily = value; }
        }

        public String AsianFontFamily
        {
            get { return this.textProperties.AsianFontFamily; }
            set { this.textProperties.AsianFontFamily = value; }
        }

        public String ComplexFontFamily
        {
            get { return this.textProperties.ComplexFontFamily; }
            set { this.textProperties.ComplexFontFamily = value; }
        }

        public FontWeight FontWeight
        {
            get { return this.textProperties.FontWeight; }
            set { this.textProperties.FontWeight = value; }
        }

        public FontWeight AsianFontWeight
        {
            get { return this.textProperties.AsianFontWeight; }
            set { this.textProperties.AsianFontWeight = value; }
        }

        public FontWeight ComplexFontWeight
        {
            get { return this.textProperties.ComplexFontWeight; }
            set { this.textProperties.ComplexFontWeight = value; }
        }

        public GenericFontFamily GenericFontFamily
        {
            get { return this.textProperties.GenericFontFamily; }
            set { this.textProperties.GenericFontFamily = value; }
        }

        public GenericFontFamily AsianGenericFontFamily
        {
            get { return this.textProperties.AsianGenericFontFamily; }
            set { this.textProperties.AsianGenericFontFamily = value; }
        }

        public GenericFontFamily ComplexGenericFontFamily
        {
            get { return this.textProperties.ComplexGenericFontFamily; }
            set { this.textProperties.ComplexGenericFontFamily = value; }
        }

        public FontStyleType FontStyleType
        {
            get { return this.textProperties.FontStyleType; }
            set { this.textProperties.FontStyleType = value; }
        }

        public FontStyleType AsianFontStyleType
        {
            get { return this.textProperties.AsianFontStyleType; }
            set { this.textProperties.AsianFontStyleType = value; }
        }

        public FontStyleType ComplexFontStyleType
        {
            get { return this.textProperties.ComplexFontStyleType; }
            set { this.textProperties.ComplexFontStyleType = value; }
        }

        public String BackgroundColor
        {
            get { return this.textProperties.BackgroundColor; }
            set { this.textProperties.BackgroundColor = value; }
        }

        public String Shadow
        {
            get { return this.textProperties.Shadow; }
            set { this.textProperties.Shadow = value; }
        }

        public ScriptType ScriptType
        {
            get { return this.textProperties.ScriptType; }
            set { this.textProperties.ScriptType = value; }
        }

        public FontRelief FontRelief
        {
            get { return this.textProperties.FontRelief; }
            set { this.textProperties.FontRelief = value; }
        }

        /// <summary>
        /// The underline settings are independent members like the line-through ones.
        /// UnderlineWordMode and LineThroughWordMode are also separate, even though both use
        /// LineMode.
        /// </summary>
        public UnderlineType UnderlineType
        {
            get { return this.textProperties.UnderlineType; }
            set { this.textProperties.UnderlineType = value; }
        }

        public UnderlineStyle UnderlineStyle
        {
            get { return this.textProperties.UnderlineStyle; }
            set { this.textProperties.UnderlineStyle = value; }
        }

        public LineMode UnderlineWordMode
        {
            get { return this.textProperties.UnderlineWordMode; }
            set { this.textProperties.UnderlineWordMode = value; }
        }

        public String UnderlineWidth
        {
            get { return this.textProperties.UnderlineWidth; }
            set { this.textProperties.UnderlineWidth = value; }
        }

        public String UnderlineColor
        {
            get { return this.textProperties.UnderlineColor; }
            set { this.textProperties.UnderlineColor = value; }
        }

        public LineMode LineThroughWordMode
        {
            get { return this.textProperties.LineThroughWordMode; }
            set { this.textProperties.LineThroughWordMode = value; }
        }

        public bool EnableLetterKerning
        {
            get { return this.textProperties.EnableLetterKerning; }
            set { this.textProperties.EnableLetterKerning = value; }
        }

        public bool EnableTextBlinking
        {
            get { return this.textProperties.EnableTextBlinking; }
            set { this.textProperties.EnableTextBlinking = value; }
        }

        /// <summary>
        /// TextCombine and its start and end characters are independent members. Setting the
        /// characters does not change TextCombine.
        /// </summary>
        public TextCombine TextCombine
        {
            get { return this.textProperties.TextCombine; }
            set { this.textProperties.TextCombine = value; }
        }

        public char TextCombineStartChar
        {
            get { return this.textProperties.TextCombineStartChar; }
            set { this.textProperties.TextCombineStartChar = value; }
        }

        public char TextCombineEndChar
        {
            get { return this.textProperties.TextCombineEndChar; }
            set { this.textProperties.TextCombineEndChar = value; }
        }

        /// <summary>
        /// The rotation angle, the hyphenation counts and TextScale are plain ints that pass
        /// through without any range check in this class.
        /// </summary>
        public int TextRotationAngle
        {
            get { return this.textProperties.TextRotationAngle; }
            set { this.textProperties.TextRotationAngle = value; }
        }

        public TextRotationScale TextRotationScale
        {
            get { return this.textProperties.TextRotationScale; }
            set { this.textProperties.TextRotationScale = value; }
        }

        public bool EnableHyphenation
        {
            get { return this.textProperties.EnableHyphenation; }
            set { this.textProperties.EnableHyphenation = value; }
        }

        public int HyphenationRemainCharCount
        {
            get { return this.textProperties.HyphenationRemainCharCount; }
            set { this.textProperties.HyphenationRemainCharCount = value; }
        }

        public int HyphenationPushCharCount
        {
            get { return this.textProperties.HyphenationPushCharCount; }
            set { this.textProperties.HyphenationPushCharCount = value; }
        }

        public Size LetterSpacing
        {
            get { return this.textProperties.LetterSpacing; }
            set { this.textProperties.LetterSpacing = value; }
        }

        public int TextScale
        {
            get { return this.textProperties.TextScale; }
            set { this.textProperties.TextScale = value; }
        }

        /// <summary>
        /// Used when loading. Chaining to this() first sets the Text family and a default
        /// TextProperties. Parse then replaces that object only if a text-properties child is
        /// found; otherwise the defaults stay.
        /// </summary>
        internal DefaultTextStyle(XmlParser parser) : this()
        {
            this.Parse(parser);
        }

        /// <summary>
        /// Starting from the reader's current position, walks forward one node at a time until the
        /// reader stands on the end of a style-namespace default-style element, or on such an
        /// element that is empty. On return, the reader is left on that node, not past it.
        /// </summary>
        private void Parse(XmlParser parser)
        {
            while (true)
            {
                // IsStartElement moves the reader past whitespace and comments to the next content
                // node, so the name and namespace tests look at that content node.
                if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "text-properties" && parser.Reader.NamespaceURI == Namespace.Style)
                {
                    // Hands the reader to TextProperties to read the child from there. The end
                    // check on the next line then runs on wherever that call leaves the reader.
                    this.textProperties = new TextProperties(parser);
                }

                // The IsEmptyElement case covers a self-closing default-style element, which has
                // no separate end tag. Both cases require the style namespace, so a same-named
                // element from another namespace does not stop the loop.
                if (parser.Reader.LocalName == "default-style" && parser.Reader.NamespaceURI == Namespace.Style && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // The reader advances only when the end test fails, so the loop stops on the
                    // closing node and leaves the caller to move past it.
                    parser.Reader.Read();
                }
            }
        }

        /// <summary>
        /// Builds the copy through an object initializer on the parameterless constructor, which
        /// already sets Text.
        /// </summary>
        public DefaultTextStyle Clone()
        {
            // Only the family and the text properties are carried over. The text properties go
            // through TextProperties.Clone rather than by handing over the same reference.
            return new DefaultTextStyle { styleFamily = styleFamily, textProperties = textProperties.Clone() };
        }

        /// <summary>
        /// Serializes only the text properties as the inner content and leaves the surrounding
        /// output to the inherited ToString(string) overload.
        /// </summary>
        public override String ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            string propertyString = textProperties.ToString();

            // When TextProperties.IsNullOrEmpty reports the string as empty, nothing is appended,
            // so the overload receives an empty string from the StringBuilder.
            if (!TextProperties.IsNullOrEmpty(propertyString))
            {
                stringBuilder.Append(propertyString);
            }

            return ToString(stringBuilder.ToString());
        }
    }
}
