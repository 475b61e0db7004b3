/*
 * Models an Office Math upper-limit structure: a base expression (the m:e child), a limit
 * expression (the m:lim child) and the structure's formatting (m:upperLimitPr). An internal
 * constructor fills all three from a shared XML reader, ToString writes them back as m-prefixed
 * markup, and Clone makes a deep copy. Every formatting property here forwards to the
 * UpperLimitProperties instance, which forwards in turn to a ControlProperties object. Setting
 * Bold on this class and reading Bold from its properties object therefore give the same value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Fonts;

namespace Independentsoft.Office.Word.Math
{
	public class UpperLimit : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
	{
		/// <summary>
		/// Base expression; it stays null until set or read from XML, and both ToString and Clone
		/// skip it while it is null.
		/// </summary>
		private Base @base;
		/// <summary>
		/// Limit expression; null is allowed and is handled the same way as the base.
		/// </summary>
		private Limit limit;
		/// <summary>
		/// Formatting holder, created eagerly so the pass-through properties work on a new
		/// instance. Only the reader constructor or Clone replaces it, and neither sets it to null.
		/// </summary>
		UpperLimitProperties properties = new UpperLimitProperties();

		public Base Base
		{
			get{ return @base;}
			set{ @base = value;}
		}

		public Limit Limit
		{
			get{ return limit;}
			set{ limit = value;}
		}

		/// <summary>
		/// Bold through Spacing each read and write the same-named member of the properties object.
		/// Nothing is stored on UpperLimit itself, so Clone copies these values only through
		/// properties.Clone.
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
		/// The font-name and theme-font properties go one level deeper, through properties.Fonts,
		/// so they act on whichever RunFonts object the Fonts property currently holds.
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
		/// Replacing Fonts swaps the whole RunFonts object that AsciiFont, EastAsiaFont and the
		/// other font properties above read from.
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
		/// Creates a structure with no base, no limit and default formatting.
		/// </summary>
		public UpperLimit()
		{

		}
		
		/// <summary>
		/// Reads from the current reader position until the m:upperLimit end tag or end of stream.
		/// Children are matched by local name plus the Office Math namespace, in any order, and a
		/// repeated child replaces the earlier one. Each recognised child is handed the same
		/// reader, so the position it leaves decides what this loop sees next.
		/// </summary>
		internal UpperLimit(InternalXmlReader reader)
		{
			while(!(reader.XmlReader.LocalName == "upperLimit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.NodeType == XmlNodeType.EndElement) && !reader.XmlReader.EOF)
			{
				if(reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
				{	
					@base = new Base(reader);
				}
				else if(reader.XmlReader.LocalName == "lim" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
				{		
					limit = new Limit(reader); 
				}
				else if(reader.XmlReader.LocalName == "upperLimitPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
				{
					properties = new UpperLimitProperties(reader);
				}		
		
				// Stops on the closing tag, or on a self-closing <m:upperLimit/>, which has no end
				// tag for the while condition to meet; in that case all three parts keep their
				// defaults.
				if(reader.XmlReader.LocalName == "upperLimit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Unrecognised nodes are passed over one node at a time.
				reader.XmlReader.Read();					 
			}
		}

		/// <summary>
		/// Returns a new, empty list on each call; the base and limit are not reported as content
		/// elements here.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Deep copy: the base and limit are cloned only when present, so a null part stays null in
		/// the copy. Properties is always cloned, since no shown path leaves it null.
		/// </summary>
		public UpperLimit Clone()
		{
			UpperLimit copy = new UpperLimit();
			
			if(@base != null)
			{
				copy.@base = @base.Clone();
			}

			if(limit != null)
			{
				copy.limit = limit.Clone();
			}

			copy.properties = properties.Clone();

			return copy;
		}

		/// <summary>
		/// Explicit interface implementations let the structure be copied through IMathElement or
		/// IRunTrackChangeContent while returning the same deep copy as the public Clone.
		/// </summary>
		IMathElement IMathElement.Clone()
		{
			return Clone();
		}

		IRunTrackChangeContent IRunTrackChangeContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Serializes in the order properties, base, limit. The properties block is left out when
		/// it serializes to the empty m:upperLimitPr pair. For example, with that empty pair and
		/// both parts null, the result is &lt;m:upperLimit&gt;&lt;/m:upperLimit&gt;.
		/// </summary>
		public override String ToString()
		{
			string xml = "<m:upperLimit>";
			
			string propertiesXml = properties.ToString();
			if(propertiesXml != "<m:upperLimitPr></m:upperLimitPr>")
			{
				xml += propertiesXml; 
			}
			
			// A null part is omitted rather than written as an empty element.
			if(@base != null)
			{
				xml += @base.ToString();
			}

			if(limit != null)
			{
				xml += limit.ToString();
			}

			xml += "</m:upperLimit>";

			return xml;
		}
	}
}
