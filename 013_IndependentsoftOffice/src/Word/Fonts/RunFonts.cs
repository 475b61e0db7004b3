/*
 * Models the w:rFonts element, which names a font or a theme font for each of four script ranges
 * (ASCII, complex script, East Asian, high ANSI) plus a font type hint. The internal constructor
 * fills the fields from the attributes of the element the reader is on, ToString writes them back
 * as attributes of one self-closing element, and Clone copies them. Unset values are null for
 * names and None for enums, and both IsEmpty and Normal treat an instance as empty exactly when
 * every field is unset.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
	public class RunFonts
	{
		/// <summary>
		/// True when this instance writes the same markup as an instance with no settings.
		/// </summary>
		internal bool IsEmpty()
		{
			// With no settings ToString yields <w:rFonts/>; since ToString adds an attribute
			// exactly when its field is non-null or not None, this gives the same answer as
			// Normal.
			return ToString() == new RunFonts().ToString();
		}

		/// <summary>
		/// Null means the attribute is absent; an empty string is kept and still produces a w:ascii
		/// attribute on output.
		/// </summary>
		private string asciiFont = null;
		private ThemeFont asciiThemeFont = ThemeFont.None;
		private string complexScriptFont = null;
		private ThemeFont complexScriptThemeFont = ThemeFont.None;
		private string eastAsiaFont = null;
		private ThemeFont eastAsiaThemeFont = ThemeFont.None;
		private string highAnsiFont = null;
		private ThemeFont highAnsiThemeFont = ThemeFont.None;
		private FontTypeHint fontTypeHint = FontTypeHint.None;

		public RunFonts()
		{
		}

		internal RunFonts(InternalXmlReader xmlReader)
		{
			Parse(xmlReader);
		}

		/// <summary>
		/// Expects the reader to be on the w:rFonts start element, because the attributes are read
		/// before any Read call.
		/// </summary>
		private void Parse(InternalXmlReader xmlReader)
		{
			// GetAttribute returns null for a missing attribute, so absent font names stay null.
			asciiFont = xmlReader.XmlReader.GetAttribute("ascii", Namespace.W);
			complexScriptFont = xmlReader.XmlReader.GetAttribute("cs", Namespace.W);
			eastAsiaFont = xmlReader.XmlReader.GetAttribute("eastAsia", Namespace.W);
			highAnsiFont = xmlReader.XmlReader.GetAttribute("hAnsi", Namespace.W);

			string asciiTheme = xmlReader.XmlReader.GetAttribute("asciiTheme", Namespace.W);
			string csTheme = xmlReader.XmlReader.GetAttribute("csTheme", Namespace.W);
			string eastAsiaTheme = xmlReader.XmlReader.GetAttribute("eastAsiaTheme", Namespace.W);
			string hAnsiTheme = xmlReader.XmlReader.GetAttribute("hAnsiTheme", Namespace.W);
			string hint = xmlReader.XmlReader.GetAttribute("hint", Namespace.W);

			// Empty theme and hint attributes are skipped and leave None; other strings go through
			// WordEnumConverter.
			if (asciiTheme != null && asciiTheme.Length > 0)
			{
				asciiThemeFont = global::WordEnumConverter.ParseThemeFont(asciiTheme);
			}

			if (csTheme != null && csTheme.Length > 0)
			{
				complexScriptThemeFont = global::WordEnumConverter.ParseThemeFont(csTheme);
			}

			if (eastAsiaTheme != null && eastAsiaTheme.Length > 0)
			{
				eastAsiaThemeFont = global::WordEnumConverter.ParseThemeFont(eastAsiaTheme);
			}

			if (hAnsiTheme != null && hAnsiTheme.Length > 0)
			{
				highAnsiThemeFont = global::WordEnumConverter.ParseThemeFont(hAnsiTheme);
			}

			if (hint != null && hint.Length > 0)
			{
				fontTypeHint = global::WordEnumConverter.ParseFontTypeHint(hint);
			}

			// Stops at once when rFonts is self-closing, or otherwise advances to its end tag,
			// leaving the reader on the end of this element for the caller.
			while (true)
			{
				if (xmlReader.XmlReader.LocalName == "rFonts" && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.XmlReader.Read();
			}
		}

		public RunFonts Clone()
		{
			// Copies all nine fields through the public setters.
			return new RunFonts() { AsciiFont = this.asciiFont, AsciiThemeFont = this.asciiThemeFont, ComplexScriptFont = this.complexScriptFont, ComplexScriptThemeFont = this.complexScriptThemeFont, EastAsiaFont = this.eastAsiaFont, EastAsiaThemeFont = this.eastAsiaThemeFont, FontTypeHint = this.fontTypeHint, HighAnsiFont = highAnsiFont, HighAnsiThemeFont = this.highAnsiThemeFont };
		}

		public override string ToString()
		{
			// Attributes are always written in the order ascii, asciiTheme, cs, csTheme, eastAsia,
			// eastAsiaTheme, hAnsi, hAnsiTheme, hint.
			string attributes = "";

			if (asciiFont != null)
			{
				// Font names pass through Util.EncodeEscapeCharacters before going into the quoted
				// attribute, while theme and hint values are written as WordEnumConverter converts
				// them.
				attributes = attributes + " w:ascii=\"" + Util.EncodeEscapeCharacters(asciiFont) + "\"";
			}

			if (asciiThemeFont != ThemeFont.None)
			{
				attributes = attributes + " w:asciiTheme=\"" + global::WordEnumConverter.ThemeFontToString(asciiThemeFont) + "\"";
			}

			if (complexScriptFont != null)
			{
				attributes = attributes + " w:cs=\"" + Util.EncodeEscapeCharacters(complexScriptFont) + "\"";
			}

			if (complexScriptThemeFont != ThemeFont.None)
			{
				attributes = attributes + " w:csTheme=\"" + global::WordEnumConverter.ThemeFontToString(complexScriptThemeFont) + "\"";
			}

			if (eastAsiaFont != null)
			{
				attributes = attributes + " w:eastAsia=\"" + Util.EncodeEscapeCharacters(eastAsiaFont) + "\"";
			}

			if (eastAsiaThemeFont != ThemeFont.None)
			{
				attributes = attributes + " w:eastAsiaTheme=\"" + global::WordEnumConverter.ThemeFontToString(eastAsiaThemeFont) + "\"";
			}

			if (highAnsiFont != null)
			{
				attributes = attributes + " w:hAnsi=\"" + Util.EncodeEscapeCharacters(highAnsiFont) + "\"";
			}

			if (highAnsiThemeFont != ThemeFont.None)
			{
				attributes = attributes + " w:hAnsiTheme=\"" + global::WordEnumConverter.ThemeFontToString(highAnsiThemeFont) + "\"";
			}

			if (fontTypeHint != FontTypeHint.None)
			{
				attributes = attributes + " w:hint=\"" + global::WordEnumConverter.FontTypeHintToString(fontTypeHint) + "\"";
			}

			return "<w:rFonts" + attributes + "/>";
		}

		/// <summary>
		/// Returns true only when all nine fields are unset; for example, an instance with only
		/// FontTypeHint set returns false.
		/// </summary>
		internal bool Normal()
		{
			if (asciiFont != null || complexScriptFont != null || eastAsiaFont != null || asciiThemeFont != ThemeFont.None || complexScriptThemeFont != ThemeFont.None || highAnsiFont != null || eastAsiaThemeFont != ThemeFont.None || highAnsiThemeFont != ThemeFont.None || fontTypeHint != FontTypeHint.None)
			{
				return false;
			}

			return true;
		}

		public string AsciiFont
		{
			get { return asciiFont; }
			set { asciiFont = value; }
		}

		public ThemeFont AsciiThemeFont
		{
			get { return asciiThemeFont; }
			set { asciiThemeFont = value; }
		}

		public string ComplexScriptFont
		{
			get { return complexScriptFont; }
			set { complexScriptFont = value; }
		}

		public ThemeFont ComplexScriptThemeFont
		{
			get { return complexScriptThemeFont; }
			set { complexScriptThemeFont = value; }
		}

		public string EastAsiaFont
		{
			get { return eastAsiaFont; }
			set { eastAsiaFont = value; }
		}

		public ThemeFont EastAsiaThemeFont
		{
			get { return eastAsiaThemeFont; }
			set { eastAsiaThemeFont = value; }
		}

		public string HighAnsiFont
		{
			get { return highAnsiFont; }
			set { highAnsiFont = value; }
		}

		public ThemeFont HighAnsiThemeFont
		{
			get { return highAnsiThemeFont; }
			set { highAnsiThemeFont = value; }
		}

		public FontTypeHint FontTypeHint
		{
			get { return fontTypeHint; }
			set { fontTypeHint = value; }
		}
	}
}
