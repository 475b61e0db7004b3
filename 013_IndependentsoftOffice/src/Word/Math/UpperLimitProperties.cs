/*
 * Holds the formatting of an upper-limit structure, written as the m:upperLimitPr element; the
 * only child handled is m:ctrlPr. All formatting lives in one ControlProperties object, and each
 * property here reads and writes that object, the font properties going through its Fonts member.
 * The internal constructor fills it from XML, ToString writes it back and drops an empty ctrlPr,
 * and IsDefault recognises the empty result of ToString. UpperLimit owns one instance and exposes
 * the same properties by forwarding to it.
 */
using System;
using System.Xml;
using Independentsoft.Office.Word.Fonts;

namespace Independentsoft.Office.Word.Math
{
	public class UpperLimitProperties
	{
		/// <summary>
		/// Single backing store for all formatting below; created eagerly so the properties work on
		/// a new instance, and replaced only by the reader constructor or Clone.
		/// </summary>
		ControlProperties properties = new ControlProperties();


		/// <summary>
		/// From Bold to Spacing, each property is a pass-through with no validation or conversion
		/// here. For example, setting FontSize to 24 stores 24 in the ControlProperties object
		/// unchanged.
		/// </summary>
		public ExtendedBoolean Bold
		{
			get{ return properties.Bold;}
			set{ properties.Bold = value;}
		}

		public ExtendedBoolean ComplexScriptBold
		{
			get{ return properties.ComplexScriptBold;}
			set{ properties.ComplexScriptBold = value;}
		}

		public ExtendedBoolean Italic
		{
			get{ return properties.Italic;}
			set{ properties.Italic = value;}
		}

		public ExtendedBoolean SnapToGrid
		{
			get{ return properties.SnapToGrid;}
			set{ properties.SnapToGrid = value;}
		}

		public ExtendedBoolean SmallCaps
		{
			get{ return properties.SmallCaps;}
			set{ properties.SmallCaps = value;}
		}

		public ExtendedBoolean Shadow
		{
			get{ return properties.Shadow;}
			set{ properties.Shadow = value;}
		}

		public ExtendedBoolean RightToLeft
		{
			get{ return properties.RightToLeft;}
			set{ properties.RightToLeft = value;}
		}

		public ExtendedBoolean Imprint
		{
			get{ return properties.Imprint;}
			set{ properties.Imprint = value;}
		}

		public ExtendedBoolean Outline
		{
			get{ return properties.Outline;}
			set{ properties.Outline = value;}
		}

		public ExtendedBoolean Math
		{
			get{ return properties.Math;}
			set{ properties.Math = value;}
		}

		public ExtendedBoolean NoProof
		{
			get{ return properties.NoProof;}
			set{ properties.NoProof = value;}
		}

		public ExtendedBoolean ComplexScriptItalic
		{
			get{ return properties.ComplexScriptItalic;}
			set{ properties.ComplexScriptItalic = value;}
		}

		public Border Border
		{
			get{ return properties.Border;}
			set{ properties.Border = value;}
		}

		public ExtendedBoolean CapitalLetters
		{
			get{ return properties.CapitalLetters;}
			set{ properties.CapitalLetters = value;}
		}

		public RunContentColor Color
		{
			get{ return properties.Color;}
			set{ properties.Color = value;}
		}

		public ExtendedBoolean UseComplexScriptFormating
		{
			get{ return properties.UseComplexScriptFormating;}
			set{ properties.UseComplexScriptFormating = value;}
		}

		public ExtendedBoolean HiddenText
		{
			get{ return properties.HiddenText;}
			set{ properties.HiddenText = value;}
		}

		public ExtendedBoolean WebHiddenText
		{
			get{ return properties.WebHiddenText;}
			set{ properties.WebHiddenText = value;}
		}

		public ExtendedBoolean HiddenParagraphMark
		{
			get{ return properties.HiddenParagraphMark;}
			set{ properties.HiddenParagraphMark = value;}
		}

		public ExtendedBoolean DoubleStrikethrough
		{
			get{ return properties.DoubleStrikethrough;}
			set{ properties.DoubleStrikethrough = value;}
		}

		public ExtendedBoolean SingleStrikethrough
		{
			get{ return properties.SingleStrikethrough;}
			set{ properties.SingleStrikethrough = value;}
		}

		public ExtendedBoolean Emboss
		{
			get{ return properties.Emboss;}
			set{ properties.Emboss = value;}
		}

		public int FontSize
		{
			get{ return properties.FontSize;}
			set{ properties.FontSize = value;}
		}

		public int TextScale
		{
			get{ return properties.TextScale;}
			set{ properties.TextScale = value;}
		}

		public string StyleName
		{
			get{ return properties.StyleName;}
			set{ properties.StyleName = value;}
		}

		public int Position
		{
			get{ return properties.Position;}
			set{ properties.Position = value;}
		}

		public int ComplexScriptFontSize
		{
			get{ return properties.ComplexScriptFontSize;}
			set{ properties.ComplexScriptFontSize = value;}
		}

		public Underline Underline
		{
			get{ return properties.Underline;}
			set{ properties.Underline = value;}
		}

		public VerticalAlignment VerticalAlignment
		{
			get{ return properties.VerticalAlignment;}
			set{ properties.VerticalAlignment = value;}
		}

		public EastAsianLayout EastAsianLayout
		{
			get{ return properties.EastAsianLayout;}
			set{ properties.EastAsianLayout = value;}
		}

		public TextEffect TextEffect
		{
			get{ return properties.TextEffect;}
			set{ properties.TextEffect = value;}
		}

		public EmphasisMarkType EmphasisMark
		{
			get{ return properties.EmphasisMark;}
			set{ properties.EmphasisMark = value;}
		}

		public ManualRunWidth ManualWidth
		{
			get{ return properties.ManualWidth;}
			set{ properties.ManualWidth = value;}
		}

		public HighlightColor HighlightColor
		{
			get{ return properties.HighlightColor;}
			set{ properties.HighlightColor = value;}
		}

		public int FontKern
		{
			get{ return properties.FontKern;}
			set{ properties.FontKern = value;}
		}

		public Language Language
		{
			get{ return properties.Language;}
			set{ properties.Language = value;}
		}

		/// <summary>
		/// The font properties dereference properties.Fonts on each access, so they follow
		/// whichever RunFonts object Fonts currently holds.
		/// </summary>
		public String AsciiFont
		{
			get{ return properties.Fonts.AsciiFont;}
			set{ properties.Fonts.AsciiFont = value;}
		}
			
		public ThemeFont AsciiThemeFont
		{
			get{ return properties.Fonts.AsciiThemeFont;}
			set{ properties.Fonts.AsciiThemeFont = value;}
		}
			
		public String ComplexScriptFont
		{
			get{ return properties.Fonts.ComplexScriptFont;}
			set{ properties.Fonts.ComplexScriptFont = value;}
		}
			
		public ThemeFont ComplexScriptThemeFont
		{
			get{ return properties.Fonts.ComplexScriptThemeFont;}
			set{ properties.Fonts.ComplexScriptThemeFont = value;}
		}
			
		public String EastAsiaFont
		{
			get{ return properties.Fonts.EastAsiaFont;}
			set{ properties.Fonts.EastAsiaFont = value;}
		}
			
		public ThemeFont EastAsiaThemeFont
		{
			get{ return properties.Fonts.EastAsiaThemeFont;}
			set{ properties.Fonts.EastAsiaThemeFont = value;}
		}
			
		public String HighAnsiFont
		{
			get{ return properties.Fonts.HighAnsiFont;}
			set{ properties.Fonts.HighAnsiFont = value;}
		}
			
		public ThemeFont HighAnsiThemeFont
		{
			get{ return properties.Fonts.HighAnsiThemeFont;}
			set{ properties.Fonts.HighAnsiThemeFont = value;}
		}
			
		public FontTypeHint FontTypeHint
		{
			get{ return properties.Fonts.FontTypeHint;}
			set{ properties.Fonts.FontTypeHint = value;}
		}
			
		/// <summary>
		/// Assigning Fonts replaces the RunFonts object itself, which the font-name and theme-font
		/// properties above then read and write.
		/// </summary>
		public RunFonts Fonts
		{
			get{ return properties.Fonts;}
			set{ properties.Fonts = value;}
		}

		public Shading Shading
		{
			get{ return properties.Shading;}
			set{ properties.Shading = value;}
		}

		public int Spacing
		{
			get{ return properties.Spacing;}
			set{ properties.Spacing = value;}
		}

		/// <summary>
		/// Starts with a default ControlProperties object; ToString writes nothing for it when it
		/// serializes to an empty ctrlPr pair.
		/// </summary>
		public UpperLimitProperties()
		{

		}
		
		/// <summary>
		/// Scans forward from the current reader position until the m:upperLimitPr end tag or end
		/// of stream, matching by local name and the Office Math namespace. Only m:ctrlPr is
		/// recognised; every other node is passed over, and a second ctrlPr replaces the first.
		/// </summary>
		internal UpperLimitProperties(InternalXmlReader reader)
		{	
			while(!(reader.XmlReader.LocalName == "upperLimitPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.NodeType == XmlNodeType.EndElement) && !reader.XmlReader.EOF)
			{		
				if(reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
				{
					properties = new ControlProperties(reader);
				}				
		
				// A self-closing <m:upperLimitPr/> has no end tag, so this check ends the loop at
				// once and the defaults remain.
				if(reader.XmlReader.LocalName == "upperLimitPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Advances one node. The ControlProperties constructor is handed the same reader,
				// so the position it leaves decides where scanning resumes.
				reader.XmlReader.Read();					 
			}
		}

		/// <summary>
		/// The copy gets its own ControlProperties from ControlProperties.Clone rather than sharing
		/// this instance's object.
		/// </summary>
		public UpperLimitProperties Clone()
		{
			UpperLimitProperties copy = new UpperLimitProperties();
			copy.properties = properties.Clone();

			return copy;
		}

		/// <summary>
		/// Wraps the control properties in m:upperLimitPr, omitting them when they serialize to
		/// exactly &lt;m:ctrlPr&gt;&lt;/m:ctrlPr&gt;. The comparison is on the exact string, so any
		/// other output counts as content.
		/// </summary>
		public override String ToString()
		{
			string xml = "<m:upperLimitPr>";

			string propertiesXml = properties.ToString();
			if(propertiesXml != "<m:ctrlPr></m:ctrlPr>")
			{
				xml += propertiesXml; 
			}
			
			// When the control properties were omitted, the result is
			// <m:upperLimitPr></m:upperLimitPr>, the string that IsDefault and UpperLimit.ToString
			// test for.
			xml += "</m:upperLimitPr>";

			return xml;
		}

		/// <summary>
		/// True only for the exact string &lt;m:upperLimitPr&gt;&lt;/m:upperLimitPr&gt;. Any other
		/// text, including a self-closing form, added whitespace or null, gives false.
		/// </summary>
		internal static bool IsDefault(String value)
		{
			if(value == "<m:upperLimitPr></m:upperLimitPr>")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
