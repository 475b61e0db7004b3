using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Specifies character level properties for use in a style.
	/// </summary>
	public class TextStyle : BaseStyle
	{
		/// <summary>
		/// Every formatting property of this class reads and writes through this object. Parse and
		/// Clone replace it wholesale, so a reference taken before either call no longer reflects
		/// this style afterwards.
		/// </summary>
		private TextProperties properties = new TextProperties();

		/// <summary>
		/// Creates a new TextStyle.
		/// </summary>
		public TextStyle()
		{
			// Marks the style as a character-level style. Code that sorts or writes styles by
			// family relies on this being set in every constructor.
			family = StyleFamily.Text;
		}

		/// <summary>
		/// Creates a new TextStyle with the specified name.
		/// </summary>
		/// <param name="name">Style name.</param>
		public TextStyle(string name)
		{
			Name = name;
			// The family must be set here as well, because this constructor does not chain to the
			// parameterless one.
			family = StyleFamily.Text;
		}

		/// <summary>
		/// Chaining to the parameterless constructor sets the family to Text before parsing. It
		/// also means properties and styleMappings exist before Parse fills them.
		/// </summary>
		internal TextStyle(XmlReaderManager reader)
			:this()
		{
			Parse(reader);
		}		
		

		/// <summary>
		/// Reads one style element from the current reader position. The reader must be on the
		/// element's start tag when this is called.
		/// </summary>
		private void Parse(XmlReaderManager reader)
		{			
			// The name and namespace of the enclosing element are used only by the loop's end
			// test. Both must match the element this reader was positioned on when Parse was
			// called.
			String localName = "style";
			String namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			// All attributes are read first, while the reader is still positioned on the style
			// start element. After the first Read below, GetAttribute would refer to a different
			// node.
			Name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DisplayName = reader.Reader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			ParentStyle = reader.Reader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			NextStyle = reader.Reader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			autoUpdate = reader.Reader.GetAttribute("list-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			ListStyle = reader.Reader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			MasterPageName = reader.Reader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DataStyle = reader.Reader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			Class = reader.Reader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// These two values need conversion, so they are read as raw strings first and
			// converted only when present.
			String auto = reader.Reader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			String onl = reader.Reader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// A missing or empty auto-update attribute leaves EnableAutoUpdate at its existing
			// value instead of passing an empty string to the parser.
			if (auto != null && auto.Length > 0)
			{
				EnableAutoUpdate = Util.ParseBoolean(auto);
			}
			// A missing or empty default-outline-level attribute leaves OutlineNumberingLevel
			// unchanged. Only a non-empty value reaches Util.ParseInt.
			if (onl != null && onl.Length > 0)
			{
				OutlineNumberingLevel = Util.ParseInt(onl);
			}

			// This walks the style's child nodes until the matching end of the style element is
			// reached. Any element that is neither text-properties nor map is skipped node by node
			// without being interpreted.
			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text-properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// If the markup holds more than one text-properties element, each replaces the
					// previous one, so only the last one takes effect.
					properties = new TextProperties(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "map" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// Map elements are appended in document order and none is dropped, so
					// duplicates are kept as they appear.
					StyleMapping styleMapping = new StyleMapping(reader);
					styleMappings.Add(styleMapping);
				}

				// The end test runs after the child checks, so a child element is consumed before
				// the loop can stop. It stops on the closing style tag, or at once when the style
				// element is self-closing. In that case no children are read and the default
				// properties stay in place.
				if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == namespaceUri
					&& (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				// This advances one node per pass. It runs only when the end test fails, so the
				// reader is left on the style's end node (or its empty element) when Parse
				// returns.
				reader.Reader.Read();
			}
		}
		
		/// <summary>
		/// Returns a copy of the style.
		/// </summary>
		/// <returns>Style copy.</returns>
		public TextStyle Clone()
		{
			// The parameterless constructor already sets family. The explicit copy below still
			// carries over whatever family the source holds.
			TextStyle textStyle = new TextStyle();
			
			// Backing fields are copied directly, not through the public properties. Flags such as
			// displayNameSet therefore keep their exact state instead of being recomputed by a
			// setter.
			textStyle.name = name;
			textStyle.family = family;
			textStyle.autoUpdate = autoUpdate;
			textStyle.displayName = displayName;
			textStyle.displayNameSet = displayNameSet;
			textStyle.parentStyleName = parentStyleName;
			textStyle.masterPageName = masterPageName;
			textStyle.nextStyleName = nextStyleName;
			textStyle.dataStyleName = dataStyleName;
			textStyle.isDefault = isDefault;
			textStyle.listStyleName = listStyleName;
			textStyle.classValue = classValue;
			textStyle.outlineLevel = outlineLevel;

			// Each mapping is cloned, so adding to, removing from or editing the copy's mappings
			// leaves this style's list untouched.
			foreach (StyleMapping item in styleMappings)
			{
				textStyle.styleMappings.Add(item.Clone());
			}

			// The formatting object is cloned, not shared. Setting FontSize or Color on the copy
			// therefore does not change this style.
			textStyle.properties = properties.Clone();


			return textStyle;
		}

		/// <summary>
		/// This returns a copy rather than this instance, so a caller that changes the result does
		/// not change the original style.
		/// </summary>
		internal override Style ToStyle()
		{
			return Clone();
		}

		/// <summary>
		/// Like ToStyle, this hands out a separate copy instead of a reference to this style.
		/// </summary>
		internal override BaseStyle ToBaseStyle()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a string that represents the current TextStyle.
		/// </summary>
		/// <returns>A string that represents the current TextStyle.</returns>
		public override string ToString()
		{
			String attributes = "";

			// The character formatting is rendered first and passed on as the inner content of the
			// style element.
			String result = properties.ToString();

			// When the rendered properties are empty, nothing is added, so a style with no
			// character formatting is written without inner content.
			if (!TextProperties.IsNullOrEmpty(result))
			{
				attributes = attributes + result;
			}
		
			return ToString(attributes);
		}

		/// <summary>
		/// This property can have two settings. In normal case, no small caps are used. In small-caps case, lowercase letters are displayed as uppercase letters of a smaller font size.
		/// </summary>
		public FontVariant FontVariant
		{
			// This and the properties below hold no state of their own. Each forwards directly to
			// the current text properties object.
			get { return properties.FontVariant; }
			set { properties.FontVariant = value; }
		}
		/// <summary>
		/// This property determines how the associated text is capitalized (i.e. lower case, upper case, or title case).
		/// </summary>
		public TextTransformation TextTransformation
		{
			get { return properties.TextTransformation; }
			set { properties.TextTransformation = value; }
		}
		/// <summary>
		/// Specifies a color or transparent.
		/// </summary>
		public String Color
		{
			get { return properties.Color; }
			set { properties.Color = value; }
		}
		/// <summary>
		/// Specifies if the text color at canvas or the window font color is used for the current text portion.
		/// </summary>
		public bool UseWindowFontColor
		{
			get { return properties.UseWindowFontColor; }
			set { properties.UseWindowFontColor = value; }
		}
		/// <summary>
		/// Specifies if text outlines are used for the glyphs of the text. The text fill is not drawn if this property is true.
		/// </summary>
		public bool TextOutline
		{
			get { return properties.TextOutline; }
			set { properties.TextOutline = value; }
		}
		/// <summary>
		/// Specifies the mode of line-through for the formatted content.
		/// </summary>
		public LineType TextLineThrough
		{
			get { return properties.TextLineThrough; }
			set { properties.TextLineThrough = value; }
		}
		/// <summary>
		/// Specifies the line-through line style.
		/// </summary>
		public LineStyle TextLineThroughStyle
		{
			get { return properties.TextLineThroughStyle; }
			set { properties.TextLineThroughStyle = value; }
		}
		/// <summary>
		/// Specifies the width of the line-through text.
		/// </summary>
		public String TextLineThroughWidth
		{
			get { return properties.TextLineThroughWidth; }
			set { properties.TextLineThroughWidth = value; }
		}
		/// <summary>
		/// Specifies the line-through text color or transparent.
		/// </summary>
		public String TextLineThroughColor
		{
			get { return properties.TextLineThroughColor; }
			set { properties.TextLineThroughColor = value; }
		}
		/// <summary>
		/// Specifies the text that is used to draw a line through the glyphs. In tables documents, a slash (/) is used as a default value.
		/// </summary>
		public String TextLineThroughText
		{
			get { return properties.TextLineThroughText; }
			set { properties.TextLineThroughText = value; }
		}
		/// <summary>
		/// Specifies the formatting of the specified line-through text.
		/// </summary>
		public String TextLineThroughTextStyle
		{
			get { return properties.TextLineThroughTextStyle; }
			set { properties.TextLineThroughTextStyle = value; }
		}
		/// <summary>
		/// Specifies the text position for the formatted content.
		/// </summary>
		public TextPosition TextPosition
		{
			get { return properties.TextPosition; }
			set { properties.TextPosition = value; }
		}
		/// <summary>
		/// Specifies the font face for the formatted content.
		/// </summary>
		public String Font
		{
			get { return properties.Font; }
			set { properties.Font = value; }
		}
		/// <summary>
		/// Specifies the font face for Asian ideographic and Asian text.
		/// </summary>
		public String AsianFont
		{
			get { return properties.AsianFont; }
			set { properties.AsianFont = value; }
		}
		/// <summary>
		/// Specifies the font face for complex text script.
		/// </summary>
		public String ComplexFont
		{
			get { return properties.ComplexFont; }
			set { properties.ComplexFont = value; }
		}
		/// <summary>
		/// Specifies the font style name for the formatted content.
		/// </summary>
		public String FontStyle
		{
			get { return properties.FontStyle; }
			set { properties.FontStyle = value; }
		}
		/// <summary>
		/// Specifies the font style name for Asian ideographic and Asian text.
		/// </summary>
		public String AsianFontStyle
		{
			get { return properties.AsianFontStyle; }
			set { properties.AsianFontStyle = value; }
		}	
		/// <summary>
		/// Specifies the font style name for complex text script.
		/// </summary>
		public String ComplexFontStyle
		{
			get { return properties.ComplexFontStyle; }
			set { properties.ComplexFontStyle = value; }
		}
		/// <summary>
		/// Specifies the font size for the formatted content.
		/// </summary>
		public Size FontSize
		{
			// This is a Size object. Changes made through the returned instance act on whatever
			// object the text properties hold.
			get { return properties.FontSize; }
			set { properties.FontSize = value; }
		}
		/// <summary>
		/// Specifies the font size for Asian ideographic and Asian text.
		/// </summary>
		public Size AsianFontSize
		{
			get { return properties.AsianFontSize; }
			set { properties.AsianFontSize = value; }
		}
		/// <summary>
		/// Specifies the font size for complex text script.
		/// </summary>
		public Size ComplexFontSize
		{
			get { return properties.ComplexFontSize; }
			set { properties.ComplexFontSize = value; }
		}
		/// <summary>
		/// Specifies the text-relative font size for the formatted content.
		/// </summary>
		public Size RelativeFontSize
		{
			get { return properties.RelativeFontSize; }
			set { properties.RelativeFontSize = value; }
		}
		/// <summary>
		/// Specifies the text-relative font size for Asian ideographic and Asian text.
		/// </summary>
		public Size RelativeAsianFontSize
		{
			get { return properties.RelativeAsianFontSize; }
			set { properties.RelativeAsianFontSize = value; }
		}
		/// <summary>
		/// Specifies the text-relative font size for complex text script.
		/// </summary>
		public Size RelativeComplexFontSize
		{
			get { return properties.RelativeComplexFontSize; }
			set { properties.RelativeComplexFontSize = value; }
		}
		/// <summary>
		/// Specifies the country used for text formatting of non-complex scripts.
		/// </summary>
		public String Country
		{
			get { return properties.Country; }
			set { properties.Country = value; }
		}
		/// <summary>
		/// Specifies the country used for text formatting of Asian ideographic and Asian text.
		/// </summary>
		public String AsianCountry
		{
			get { return properties.AsianCountry; }
			set { properties.AsianCountry = value; }
		}
		/// <summary>
		/// Specifies the country used for text formatting of complex scripts.
		/// </summary>
		public String ComplexCountry
		{
			get { return properties.ComplexCountry; }
			set { properties.ComplexCountry = value; }
		}
		/// <summary>
		/// Specifies the language used for text formatting of non-complex scripts.
		/// </summary>
		public String Language
		{
			get { return properties.Language; }
			set { properties.Language = value; }
		}
		/// <summary>
		/// Specifies the language used for text formatting of Asian ideographic and Asian text.
		/// </summary>
		public String AsianLanguage
		{
			get { return properties.AsianLanguage; }
			set { properties.AsianLanguage = value; }
		}
		/// <summary>
		/// Specifies the language used for text formatting of complex scripts.
		/// </summary>
		public String ComplexLanguage
		{
			get { return properties.ComplexLanguage; }
			set { properties.ComplexLanguage = value; }
		}
		/// <summary>
		/// Specifies the font character set.
		/// </summary>
		public String FontCharacterSet
		{
			get { return properties.FontCharacterSet; }
			set { properties.FontCharacterSet = value; }
		}
		/// <summary>
		/// Specifies the Asian ideographic and Asian font character set.
		/// </summary>
		public String AsianFontCharacterSet
		{
			get { return properties.AsianFontCharacterSet; }
			set { properties.AsianFontCharacterSet = value; }
		}
		/// <summary>
		/// Specifies the complex font character set.
		/// </summary>
		public String ComplexFontCharacterSet
		{
			get { return properties.ComplexFontCharacterSet; }
			set { properties.ComplexFontCharacterSet = value; }
		}
		/// <summary>
		/// Specifies the font pitch.
		/// </summary>
		public FontPitch FontPitch
		{
			get { return properties.FontPitch; }
			set { properties.FontPitch = value; }
		}
		/// <summary>
		/// Specifies the Asian ideographic and Asian font pitch.
		/// </summary>
		public FontPitch AsianFontPitch
		{
			get { return properties.AsianFontPitch; }
			set { properties.AsianFontPitch = value; }
		}
		/// <summary>
		/// Specifies the complex font pitch.
		/// </summary>
		public FontPitch ComplexFontPitch
		{
			get { return properties.ComplexFontPitch; }
			set { properties.ComplexFontPitch = value; }
		}
		/// <summary>
		/// Specifies the font family.
		/// </summary>
		public String FontFamily
		{
			get { return properties.FontFamily; }
			set { properties.FontFamily = value; }
		}
		/// <summary>
		/// Specifies the Asian ideographic font family and Asian font family.
		/// </summary>
		public String AsianFontFamily
		{
			get { return properties.AsianFontFamily; }
			set { properties.AsianFontFamily = value; }
		}
		/// <summary>
		/// Specifies the complex font family.
		/// </summary>
		public String ComplexFontFamily
		{
			get { return properties.ComplexFontFamily; }
			set { properties.ComplexFontFamily = value; }
		}
		/// <summary>
		/// Specifies the font weight.
		/// </summary>
		public FontWeight FontWeight
		{
			get { return properties.FontWeight; }
			set { properties.FontWeight = value; }
		}
		/// <summary>
		/// Specifies the Asian ideographic and Asian font weight.
		/// </summary>
		public FontWeight AsianFontWeight
		{
			get { return properties.AsianFontWeight; }
			set { properties.AsianFontWeight = value; }
		}
		/// <summary>
		/// Specifies the complex script font weight.
		/// </summary>
		public FontWeight ComplexFontWeight
		{
			get { return properties.ComplexFontWeight; }
			set { properties.ComplexFontWeight = value; }
		}
		/// <summary>
		/// Specifies the generic font family.
		/// </summary>
		public GenericFontFamily GenericFontFamily
		{
			get { return properties.GenericFontFamily; }
			set { properties.GenericFontFamily = value; }
		}
		/// <summary>
		/// Specifies the Asian ideographic and Asian generic font family.
		/// </summary>
		public GenericFontFamily AsianGenericFontFamily
		{
			get { return properties.AsianGenericFontFamily; }
			set { properties.AsianGenericFontFamily = value; }
		}
		/// <summary>
		/// Specifies the complex script generic font family.
		/// </summary>
		public GenericFontFamily ComplexGenericFontFamily
		{
			get { return properties.ComplexGenericFontFamily; }
			set { properties.ComplexGenericFontFamily = value; }
		}
		/// <summary>
		/// Specifies the font style.
		/// </summary>
		public FontStyleType FontStyleType
		{
			get { return properties.FontStyleType; }
			set { properties.FontStyleType = value; }
		}
		/// <summary>
		/// Specifies the Asian ideographic and Asian font style.
		/// </summary>
		public FontStyleType AsianFontStyleType
		{
			get { return properties.AsianFontStyleType; }
			set { properties.AsianFontStyleType = value; }
		}
		/// <summary>
		/// Specifies the complex script font style.
		/// </summary>
		public FontStyleType ComplexFontStyleType
		{
			get { return properties.ComplexFontStyleType; }
			set { properties.ComplexFontStyleType = value; }
		}
		/// <summary>
		/// Specifies the background color of the text.
		/// </summary>
		public String BackgroundColor
		{
			get { return properties.BackgroundColor; }
			set { properties.BackgroundColor = value; }
		}
		/// <summary>
		/// Specifies if shadow effect should be applied to this text portion.
		/// </summary>
		public String Shadow
		{
			get { return properties.Shadow; }
			set { properties.Shadow = value; }
		}
		/// <summary>
		/// Specifies the script type of the formatted text.
		/// </summary>
		public ScriptType ScriptType
		{
			get { return properties.ScriptType; }
			set { properties.ScriptType = value; }
		}
		/// <summary>
		/// Specifies the font relief.
		/// </summary>
		public FontRelief FontRelief
		{
			get { return properties.FontRelief; }
			set { properties.FontRelief = value; }
		}
		/// <summary>
		/// Specifies the type of underline to be applied.
		/// </summary>
		public UnderlineType UnderlineType
		{
			get { return properties.UnderlineType; }
			set { properties.UnderlineType = value; }
		}

		/// <summary>
		/// Specifies the underline line style.
		/// </summary>
		public UnderlineStyle UnderlineStyle
		{
			get { return properties.UnderlineStyle; }
			set { properties.UnderlineStyle = value; }
		}
		/// <summary>
		/// Specifies the word mode underline.
		/// </summary>
		public LineMode UnderlineWordMode
		{
			get { return properties.UnderlineWordMode; }
			set { properties.UnderlineWordMode = value; }
		}
		/// <summary>
		/// Specifies the underline width.
		/// </summary>
		public String UnderlineWidth
		{
			get { return properties.UnderlineWidth; }
			set { properties.UnderlineWidth = value; }
		}
		/// <summary>
		/// Specifies the color of the underline.
		/// </summary>
		public String UnderlineColor
		{
			get { return properties.UnderlineColor; }
			set { properties.UnderlineColor = value; }
		}
		/// <summary>
		/// Specifies the word mode used when interpreting the line-through formatting.
		/// </summary>
		public LineMode LineThroughWordMode
		{
			get { return properties.LineThroughWordMode; }
			set { properties.LineThroughWordMode = value; }
		}
		/// <summary>
		/// Specifies if the letter kerning should be used.
		/// </summary>
		public bool EnableLetterKerning
		{
			get { return properties.EnableLetterKerning; }
			set { properties.EnableLetterKerning = value; }
		}

		/// <summary>
		/// Specifies if text blinking is enabled.
		/// </summary>
		public bool EnableTextBlinking
		{
			get { return properties.EnableTextBlinking; }
			set { properties.EnableTextBlinking = value; }
		}
		/// <summary>
		/// Specifies the text combine property.
		/// </summary>
		public TextCombine TextCombine
		{
			get { return properties.TextCombine; }
			set { properties.TextCombine = value; }
		}
		/// <summary>
		/// Specifies the start character prefixed to combined text.
		/// </summary>
		public char TextCombineStartChar
		{
			// A char cannot be null, so this property always yields a character value, even when
			// no start character has been set.
			get { return properties.TextCombineStartChar; }
			set { properties.TextCombineStartChar = value; }
		}
		/// <summary>
		/// Specifies the end character suffixed to combined text.
		/// </summary>
		public char TextCombineEndChar
		{
			get { return properties.TextCombineEndChar; }
			set { properties.TextCombineEndChar = value; }
		}
		/// <summary>
		/// Specifies the text rotation angle.
		/// </summary>
		public int TextRotationAngle
		{
			// This is a plain integer with no range check here. Any limit on the angle is left to
			// the text properties object.
			get { return properties.TextRotationAngle; }
			set { properties.TextRotationAngle = value; }
		}
		/// <summary>
		/// Specifies the rotation scale of text.
		/// </summary>
		public TextRotationScale TextRotationScale
		{
			get { return properties.TextRotationScale; }
			set { properties.TextRotationScale = value; }
		}

		/// <summary>
		/// Specifies if hyphenation should be used automatically.
		/// </summary>
		public bool EnableHyphenation
		{
			get { return properties.EnableHyphenation; }
			set { properties.EnableHyphenation = value; }
		}
		/// <summary>
		/// Specifies the minimum number of characters that must remain before a hyphenation character.
		/// </summary>
		public int HyphenationRemainCharCount
		{
			// The count is forwarded unchecked. Zero or negative values reach the text properties
			// object as given.
			get { return properties.HyphenationRemainCharCount; }
			set { properties.HyphenationRemainCharCount = value; }
		}
		/// <summary>
		/// Specifies the minimum number of characters that must be wrapped to next line.
		/// </summary>
		public int HyphenationPushCharCount
		{
			get { return properties.HyphenationPushCharCount; }
			set { properties.HyphenationPushCharCount = value; }
		}
		/// <summary>
		/// Specifies additional inter-character spacing.
		/// </summary>
		public Size LetterSpacing
		{
			get { return properties.LetterSpacing; }
			set { properties.LetterSpacing = value; }
		}
		/// <summary>
		/// Specifies a scaling factor for the text.
		/// </summary>
		public int TextScale
		{
			// This is stored as an integer without validation in this class, so values outside a
			// sensible range pass through unchanged.
			get { return properties.TextScale; }
			set { properties.TextScale = value; }
		}

	}
}
