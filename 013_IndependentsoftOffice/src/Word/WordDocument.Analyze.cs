/*
 * Works out the effective character formatting for Word paragraphs and runs, and turns paragraph
 * content into a list of text runs. GetParagraphFormat fills a bb object in layers: document
 * default run properties first, then the run properties of each style returned by bnh. Run-level
 * values go through ApplyFormat, which overwrites a field only when the incoming value is set.
 * Theme colors, highlight colors and theme fonts are resolved into hex strings or typeface names
 * on the way. GetTextRuns walks paragraph content and recurses into hyperlinks and inserted
 * content, sharing one ba state object per paragraph.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	public partial class WordDocument : OfficeDocument
	{
		#region  Border

		/// <summary>
		/// Returns false for a null border and for the None and Nil styles, and true for any other
		/// style. Each while loop runs at most once, so it acts as an if.
		/// </summary>
		private bool IsBorderVisible(Border border)
		{
			while (border != null)
			{
				if (border.Style == StandardBorderStyle.None)
				{
					return false;
				}
				break;
			}
			while (border != null)
			{
				return border.Style != StandardBorderStyle.Nil;
			}
			return false;
		}
		#endregion

		#region  Paragraph format

		/// <summary>
		/// Builds a fresh bb for the paragraph without applying the paragraph's own runs. Callers
		/// then layer run formatting on top with ApplyRun.
		/// </summary>
		private WordDocument.bb GetParagraphFormat(Paragraph paragraph)
		{
			WordDocument.bb format = new WordDocument.bb();
			Independentsoft.Office.Word.Styles.StyleDefinitions styleDefinitions = styleDefinitions;
			while (styleDefinitions != null)
			{
				while (styleDefinitions.DefaultProperties != null)
				{
					while (styleDefinitions.DefaultProperties.RunProperties != null)
					{
						// Document-wide default run properties go in first, so that any style
						// applied after them can override them.
						ApplyRunProperties(styleDefinitions.DefaultProperties.RunProperties, format);
						break;
					}
					break;
				}
				break;
			}
			string styleName = paragraph.StyleName;
			// A paragraph with no style name falls back to the ID of the default paragraph style
			// from bng. If there is none, styleName stays null or empty and is passed to bnh as it
			// is.
			if (string.IsNullOrEmpty(styleName))
			{
				Independentsoft.Office.Word.Styles.Style defaultStyle = bng(Independentsoft.Office.Word.Styles.StyleType.Paragraph);
				if (defaultStyle != null)
				{
					styleName = defaultStyle.ID;
				}
			}
			// Styles are applied in the order bnh yields them. A later style overwrites only the
			// fields it actually sets, because ApplyFormat skips unset values.
			foreach (Independentsoft.Office.Word.Styles.Style style in bnh(styleName))
			{
				while (style.RunProperties != null)
				{
					ApplyRunProperties(style.RunProperties, format);
					break;
				}
			}
			return format;
		}

		#endregion

		#region  void
		/// <summary>
		/// Adapts a RunProperties block to ApplyFormat. The five font fields stay null or
		/// ThemeFont.None when Fonts is null, so ApplyFormat then leaves the font fields of format
		/// untouched.
		/// </summary>
		private void ApplyRunProperties(RunProperties properties, WordDocument.bb format)
		{
			string asciiFont = null;
			Independentsoft.Office.Word.Fonts.ThemeFont asciiThemeFont = Independentsoft.Office.Word.Fonts.ThemeFont.None;
			string highAnsiFont = null;
			string eastAsiaFont = null;
			Independentsoft.Office.Word.Fonts.ThemeFont eastAsiaThemeFont = Independentsoft.Office.Word.Fonts.ThemeFont.None;
			while (properties.Fonts != null)
			{
				asciiFont = properties.Fonts.AsciiFont;
				asciiThemeFont = properties.Fonts.AsciiThemeFont;
				highAnsiFont = properties.Fonts.HighAnsiFont;
				eastAsiaFont = properties.Fonts.EastAsiaFont;
				eastAsiaThemeFont = properties.Fonts.EastAsiaThemeFont;
				break;
			}
			ApplyFormat(format, properties.Bold, properties.Italic, properties.FontSize, properties.Color, properties.VerticalAlignment, properties.HighlightColor, properties.Shading, properties.Underline, properties.SingleStrikethrough, properties.DoubleStrikethrough, properties.SmallCaps, properties.CapitalLetters, properties.HiddenText, asciiFont, asciiThemeFont, highAnsiFont, eastAsiaFont, eastAsiaThemeFont);
		}
		/// <summary>
		/// Applies direct run formatting. Null is passed for the high-ANSI font, so a run without
		/// an ASCII font goes straight to its ASCII theme font.
		/// </summary>
		private void ApplyRun(Run run, WordDocument.bb format)
		{
			ApplyFormat(format, run.Bold, run.Italic, run.FontSize, run.Color, run.VerticalAlignment, run.HighlightColor, run.Shading, run.Underline, run.SingleStrikethrough, run.DoubleStrikethrough, run.SmallCaps, run.CapitalLetters, run.HiddenText, run.AsciiFont, run.AsciiThemeFont, null, run.EastAsiaFont, run.EastAsiaThemeFont);
		}
		/// <summary>
		/// Merges one layer of formatting into format. Each ExtendedBoolean equal to Off counts as
		/// unset and leaves the field as it was. Any other value writes true only when it is True,
		/// so a False value clears what an earlier layer set.
		/// </summary>
		private void ApplyFormat(WordDocument.bb format, ExtendedBoolean bold, ExtendedBoolean italic, int fontSize, RunContentColor color, VerticalAlignment verticalAlignment, HighlightColor highlightColor, Shading shading, Underline underline, ExtendedBoolean strikethrough, ExtendedBoolean doubleStrikethrough, ExtendedBoolean smallCaps, ExtendedBoolean capitalLetters, ExtendedBoolean hiddenText, string asciiFont, Independentsoft.Office.Word.Fonts.ThemeFont asciiThemeFont, string highAnsiFont, string eastAsiaFont, Independentsoft.Office.Word.Fonts.ThemeFont eastAsiaThemeFont)
		{
			if (bold != ExtendedBoolean.Off)
			{
				// Setting bold also marks bua, which records that a bold value was given
				// explicitly, even when that value is false.
				format.btz = bold == ExtendedBoolean.True;
				format.bua = true;
			}
			if (italic != ExtendedBoolean.Off)
			{
				format.bub = italic == ExtendedBoolean.True;
			}
			// A size of zero or less leaves the size unset; otherwise the value is halved, so 24
			// becomes 12.0, and btv records that a size was given.
			if (fontSize > 0)
			{
				format.btu = fontSize / 2.0;
				format.btv = true;
			}
			if (color != null)
			{
				string colorValue = color.Color;
				// A literal color is used only when it is non-empty, exactly six characters long
				// and not equal to one stored marker string. Anything else falls through to the
				// theme color.
				if (!string.IsNullOrEmpty(colorValue) && colorValue != jv.vtr(32491) && colorValue.Length == 6)
				{
					format.buc = bpw(colorValue);
				}
				else
				{
					// A theme color whose hex value can't be resolved leaves buc unchanged.
					if (color.ThemeColor != ThemeColor.None)
					{
						string themeColorValue = GetThemeColorHex(color.ThemeColor);
						if (themeColorValue != null)
						{
							format.buc = bpw(themeColorValue);
						}
					}
				}
			}
			if (verticalAlignment != VerticalAlignment.None)
			{
				format.buk = verticalAlignment == VerticalAlignment.Superscript;
				format.bul = verticalAlignment == VerticalAlignment.Subscript;
			}
			// Highlight takes precedence over shading. Shading's background color is consulted
			// only when no highlight is set, and both write the same bud field.
			if (highlightColor != HighlightColor.None)
			{
				string highlightValue = GetHighlightColorHex(highlightColor);
				if (highlightValue != null)
				{
					format.bud = bpw(highlightValue);
				}
			}
			else
			{
				if (shading != null)
				{
					string backgroundColor = shading.BackgroundColor;
					if (!string.IsNullOrEmpty(backgroundColor) && backgroundColor != jv.vtr(32491) && backgroundColor.Length == 6)
					{
						format.bud = bpw(backgroundColor);
					}
				}
			}
			if (underline != null)
			{
				// Any underline pattern other than None turns the underline on. Only the Double
				// pattern sets bug.
				format.bue = underline.Pattern != UnderlinePattern.None;
				format.bug = underline.Pattern == UnderlinePattern.Double;
				string underlineColor = underline.Color;
				if (!string.IsNullOrEmpty(underlineColor) && underlineColor != jv.vtr(32491) && underlineColor.Length == 6)
				{
					format.buh = bpw(underlineColor);
				}
			}
			if (strikethrough != ExtendedBoolean.Off)
			{
				format.bui = strikethrough == ExtendedBoolean.True;
			}
			// Double strikethrough is checked after single strikethrough. So a True double value
			// forces bui on even when the single value in the same layer was False.
			if (doubleStrikethrough == ExtendedBoolean.True)
			{
				format.bui = true;
				format.buj = true;
			}
			if (smallCaps != ExtendedBoolean.Off)
			{
				format.bum = smallCaps == ExtendedBoolean.True;
			}
			if (capitalLetters != ExtendedBoolean.Off)
			{
				format.bun = capitalLetters == ExtendedBoolean.True;
			}
			if (hiddenText != ExtendedBoolean.Off)
			{
				format.buo = hiddenText == ExtendedBoolean.True;
			}
			// The main font is chosen in this order: ASCII font, then high-ANSI font, then the
			// ASCII theme font's typeface. If all are empty, btw and btx keep their earlier
			// values.
			string fontName = asciiFont;
			if (string.IsNullOrEmpty(fontName))
			{
				fontName = highAnsiFont;
			}
			if (string.IsNullOrEmpty(fontName) && asciiThemeFont != Independentsoft.Office.Word.Fonts.ThemeFont.None)
			{
				fontName = GetThemeFontName(asciiThemeFont);
			}
			if (!string.IsNullOrEmpty(fontName))
			{
				format.btw = GetFontFamilyKind(fontName);
				format.btx = fontName;
			}
			// The East Asian font falls back only to its own theme font, never to the ASCII or
			// high-ANSI names.
			string eastAsiaFontName = eastAsiaFont;
			if (string.IsNullOrEmpty(eastAsiaFontName) && eastAsiaThemeFont != Independentsoft.Office.Word.Fonts.ThemeFont.None)
			{
				eastAsiaFontName = GetThemeFontName(eastAsiaThemeFont);
			}
			if (!string.IsNullOrEmpty(eastAsiaFontName))
			{
				format.bty = eastAsiaFontName;
			}
		}
		#endregion

		#region  string

		/// <summary>
		/// Returns null when the document has no theme, theme elements or font scheme, and also
		/// when the requested slot is missing.
		/// </summary>
		private string GetThemeFontName(Independentsoft.Office.Word.Fonts.ThemeFont themeFont)
		{
			if (Theme == null || Theme.ThemeElements == null || Theme.ThemeElements.FontScheme == null)
			{
				return null;
			}
			Independentsoft.Office.Themes.FontScheme fontScheme = Theme.ThemeElements.FontScheme;
			// Complex-script and high-ANSI theme fonts are not East Asian, so they resolve to the
			// Latin typeface of the major or minor font.
			bool isMajor = themeFont == Independentsoft.Office.Word.Fonts.ThemeFont.MajorAscii || themeFont == Independentsoft.Office.Word.Fonts.ThemeFont.MajorHighAnsi || themeFont == Independentsoft.Office.Word.Fonts.ThemeFont.MajorEastAsia || themeFont == Independentsoft.Office.Word.Fonts.ThemeFont.MajorComplexScript;
			bool isEastAsia = themeFont == Independentsoft.Office.Word.Fonts.ThemeFont.MajorEastAsia || themeFont == Independentsoft.Office.Word.Fonts.ThemeFont.MinorEastAsia;
			Independentsoft.Office.Themes.MajorFont majorFont = fontScheme.MajorFont;
			Independentsoft.Office.Themes.MinorFont minorFont = fontScheme.MinorFont;
			if (isEastAsia)
			{
				if (isMajor && majorFont != null && majorFont.EastAsianFont != null)
				{
					return majorFont.EastAsianFont.Typeface;
				}
				if (!isMajor && minorFont != null && minorFont.EastAsianFont != null)
				{
					return minorFont.EastAsianFont.Typeface;
				}
				return null;
			}
			// For example, MajorComplexScript reaches this branch and returns
			// majorFont.LatinFont.Typeface.
			if (isMajor)
			{
				if (majorFont != null && majorFont.LatinFont != null)
				{
					return majorFont.LatinFont.Typeface;
				}
				return null;
			}
			if (minorFont != null && minorFont.LatinFont != null)
			{
				return minorFont.LatinFont.Typeface;
			}
			return null;
		}
		#endregion

		#region  int

		/// <summary>
		/// Sorts a font name into one of three kinds by lowercase substring matches: 2 for the
		/// first group, 1 for the second group, and 0 otherwise. The first group that matches
		/// decides the result.
		/// </summary>
		private int GetFontFamilyKind(string fontName)
		{
			if (string.IsNullOrEmpty(fontName))
			{
				return 0;
			}
			string name = fontName.ToLowerInvariant();
			if (name.Contains(jv.vtr(4221)) || name.Contains(jv.vtr(4213)) || name.Contains(jv.vtr(4172)) || name.Contains(jv.vtr(64367)))
			{
				return 2;
			}
			if (name.Contains(jv.vtr(64376)) || name.Contains(jv.vtr(64370)) || name.Contains(jv.vtr(64330)) || name.Contains(jv.vtr(64321)) || name.Contains(jv.vtr(64345)) || name.Contains(jv.vtr(64336)) || name.Contains(jv.vtr(64291)) || name.Contains(jv.vtr(64315)) || name.Contains(jv.vtr(64307)))
			{
				return 1;
			}
			// This rule returns 1 only when the first substring is present and the second is
			// absent.
			if (name.Contains(jv.vtr(64264)) && !name.Contains(jv.vtr(64258)))
			{
				return 1;
			}
			return 0;
		}
		#endregion

		#region  string
		/// <summary>
		/// Text and background aliases are first mapped to the Dark1, Dark2, Light1 and Light2
		/// slots. The document theme's color scheme is tried next, then a fixed built-in hex string
		/// for each slot. Unmapped values such as None return null.
		/// </summary>
		private string GetThemeColorHex(ThemeColor themeColor)
		{
			while (themeColor == ThemeColor.Text1)
			{
				themeColor = ThemeColor.Dark1;
				break;
			}
			while (themeColor == ThemeColor.Text2)
			{
				themeColor = ThemeColor.Dark2;
				break;
			}
			while (themeColor == ThemeColor.Background1)
			{
				themeColor = ThemeColor.Light1;
				break;
			}
			while (themeColor == ThemeColor.Background2)
			{
				themeColor = ThemeColor.Light2;
				break;
			}
			// This loop runs at most once. Leaving it without a return, for example because of a
			// missing scheme, an unset slot or a value not six characters long, drops through to
			// the built-in defaults.
			while (Theme != null && Theme.ThemeElements != null && Theme.ThemeElements.ColorScheme != null)
			{
				Independentsoft.Office.Themes.ColorScheme colorScheme = Theme.ThemeElements.ColorScheme;
				Independentsoft.Office.Drawing.Color schemeColor = null;
				switch (themeColor)
				{
				case ThemeColor.Dark1:
					schemeColor = colorScheme.Dark1;
					break;
				case ThemeColor.Dark2:
					schemeColor = colorScheme.Dark2;
					break;
				case ThemeColor.Light1:
					schemeColor = colorScheme.Light1;
					break;
				case ThemeColor.Light2:
					schemeColor = colorScheme.Light2;
					break;
				case ThemeColor.Accent1:
					schemeColor = colorScheme.Accent1;
					break;
				case ThemeColor.Accent2:
					schemeColor = colorScheme.Accent2;
					break;
				case ThemeColor.Accent3:
					schemeColor = colorScheme.Accent3;
					break;
				case ThemeColor.Accent4:
					schemeColor = colorScheme.Accent4;
					break;
				case ThemeColor.Accent5:
					schemeColor = colorScheme.Accent5;
					break;
				case ThemeColor.Accent6:
					schemeColor = colorScheme.Accent6;
					break;
				case ThemeColor.Hyperlink:
					schemeColor = colorScheme.HyperlinkColor;
					break;
				case ThemeColor.FollowedHyperlink:
					schemeColor = colorScheme.FollowedHyperlink;
					break;
				}
				while (schemeColor != null)
				{
					// An RGB hex value is preferred. A system color contributes its LastColor only
					// when that is exactly six characters long.
					while (schemeColor.ColorChoice != null && schemeColor.ColorChoice is Independentsoft.Office.Drawing.RgbHexColor)
					{
						string hexValue = ((Independentsoft.Office.Drawing.RgbHexColor)(schemeColor.ColorChoice)).Value;
						if (!string.IsNullOrEmpty(hexValue) && hexValue.Length == 6)
						{
							return hexValue;
						}
						break;
					}
					while (schemeColor.ColorChoice != null && schemeColor.ColorChoice is Independentsoft.Office.Drawing.SystemColor)
					{
						string lastColor = ((Independentsoft.Office.Drawing.SystemColor)(schemeColor.ColorChoice)).LastColor;
						if (!string.IsNullOrEmpty(lastColor) && lastColor.Length == 6)
						{
							return lastColor;
						}
						break;
					}
					break;
				}
				break;
			}
			// These built-in values are used only when the theme can't supply the color.
			switch (themeColor)
			{
			case ThemeColor.Dark1:
				return jv.vtr(6473);
			case ThemeColor.Light1:
				return jv.vtr(6466);
			case ThemeColor.Dark2:
				return jv.vtr(64261);
			case ThemeColor.Light2:
				return jv.vtr(64286);
			case ThemeColor.Accent1:
				return jv.vtr(64279);
			case ThemeColor.Accent2:
				return jv.vtr(63720);
			case ThemeColor.Accent3:
				return jv.vtr(63713);
			case ThemeColor.Accent4:
				return jv.vtr(63738);
			case ThemeColor.Accent5:
				return jv.vtr(63731);
			case ThemeColor.Accent6:
				return jv.vtr(63732);
			case ThemeColor.Hyperlink:
				return jv.vtr(63693);
			case ThemeColor.FollowedHyperlink:
				return jv.vtr(63686);
			default:
				return null;
			}
		}
		#endregion

		#region  string
		/// <summary>
		/// Converts the enum value's name to lowercase and maps it to a stored hex string. Names
		/// that don't match any entry, including None, return null.
		/// </summary>
		private string GetHighlightColorHex(HighlightColor highlightColor)
		{
			string name = highlightColor.ToString().ToLowerInvariant();
			while (name != null)
			{
				int length = name.Length;
				// The switch dispatches on name length and then on one character to pick the
				// single candidate. A full string comparison then confirms the match before
				// returning.
				switch (length)
				{
					case 5:
					switch (name[0])
					{
						case 'b':
						while (name == jv.vtr(60999))
						{
							return jv.vtr(6473);
						}
						break;
						case 'g':
						while (name == jv.vtr(61011))
						{
							return jv.vtr(6572);
						}
						break;
						case 'w':
						while (name == jv.vtr(61017))
						{
							return jv.vtr(6466);
						}
						break;
					}
					break;
					case 4:
					switch (name[0])
					{
						case 'b':
						while (name == jv.vtr(60963))
						{
							return jv.vtr(6583);
						}
						break;
						case 'c':
						while (name == jv.vtr(60966))
						{
							return jv.vtr(6565);
						}
						break;
					}
					break;
					case 7:
					switch (name[0])
					{
						case 'd':
						while (name == jv.vtr(63711))
						{
							return jv.vtr(63584);
						}
						break;
						case 'm':
						while (name == jv.vtr(60957))
						{
							return jv.vtr(6590);
						}
						break;
					}
					break;
					case 8:
					// Names of length 8 are told apart by the character at index 4 instead of the
					// first character.
					switch (name[4])
					{
						case 'b':
						while (name == jv.vtr(63703))
						{
							return jv.vtr(63620);
						}
						break;
						case 'c':
						while (name == jv.vtr(63662))
						{
							return jv.vtr(63645);
						}
						break;
						case 'g':
						while (name == jv.vtr(60949))
						{
							return jv.vtr(61391);
						}
						break;
					}
					break;
					case 9:
					switch (name[0])
					{
						case 'd':
						while (name == jv.vtr(63653))
						{
							return jv.vtr(63638);
						}
						break;
						case 'l':
						while (name == jv.vtr(61435))
						{
							return jv.vtr(61376);
						}
						break;
					}
					break;
					case 6:
					while (name == jv.vtr(60938))
					{
						return jv.vtr(6571);
					}
					break;
					case 3:
					while (name == jv.vtr(60975))
					{
						return jv.vtr(6536);
					}
					break;
					case 11:
					while (name == jv.vtr(63667))
					{
						return jv.vtr(63599);
					}
					break;
					case 10:
					while (name == jv.vtr(63631))
					{
						return jv.vtr(6502);
					}
					break;
				}
				break;
			}
			return null;
		}
		#endregion

		#region  Paragraph text runs

		/// <summary>
		/// Returns an empty list when the paragraph has no content. Otherwise content items are
		/// processed in document order, and every run is appended to the same list.
		/// </summary>
		private List<WordDocument.bd> GetTextRuns(WordDocument.bk textBox, Paragraph paragraph, WordDocument.bb format)
		{
			List<WordDocument.bd> runs = new List<WordDocument.bd>();
			if (paragraph.Content == null)
			{
				return runs;
			}
			// One ba instance is shared by all content of this paragraph, including nested
			// hyperlink and inserted content. State therefore carries across items in order.
			WordDocument.ba state = new WordDocument.ba();
			foreach (IParagraphContent content in paragraph.Content)
			{
				AddParagraphContent(textBox, content, format, state, runs);
			}
			return runs;
		}

		#endregion

		#region  void

		/// <summary>
		/// Dispatches a content item: runs go to bny, simple fields go to bnx, and hyperlinks and
		/// inserted content recurse. Any other content type adds nothing.
		/// </summary>
		private void AddParagraphContent(WordDocument.bk textBox, IParagraphContent content, WordDocument.bb format, WordDocument.ba state, List<WordDocument.bd> runs)
		{
			Run run = content as Run;
			while (run != null)
			{
				bny(textBox, run, format, state, runs);
				return;
			}
			Hyperlink hyperlink = content as Hyperlink;
			while (hyperlink != null)
			{
				// Only the runs this hyperlink appends are restyled: the range runs from
				// firstIndex to the new list end, which includes runs from nested content.
				int firstIndex = runs.Count;
				if (hyperlink.Content != null)
				{
					foreach (IParagraphContent item in hyperlink.Content)
					{
						AddParagraphContent(textBox, item, format, state, runs);
					}
				}
				string target = hyperlink.Target;
				for (int i = firstIndex; i < runs.Count; i++)
				{
					WordDocument.bd textRun = runs[i];
					// A run that has no color, or the stored marker color, gets the theme
					// hyperlink color. It falls back to the built-in hyperlink hex when the theme
					// has none.
					while (string.IsNullOrEmpty(textRun.bvv) || textRun.bvv == jv.vtr(64414))
					{
						string hyperlinkColor = GetThemeColorHex(ThemeColor.Hyperlink);
						if (hyperlinkColor == null)
						{
							hyperlinkColor = jv.vtr(63693);
						}
						textRun.bvv = bpw(hyperlinkColor);
						break;
					}
					while (!textRun.bvx)
					{
						textRun.bvx = true;
						break;
					}
					// An empty target leaves bwj as it was. A non-empty one overwrites any value
					// set by nested content.
					while (!string.IsNullOrEmpty(target))
					{
						textRun.bwj = target;
						break;
					}
				}
				return;
			}
			// The field is passed on as a SimpleField, with the same shared state and list.
			while (content is Independentsoft.Office.Word.Fields.SimpleField)
			{
				bnx(textBox, (Independentsoft.Office.Word.Fields.SimpleField)content, format, state, runs);
				return;
			}
			InsertedRunContent inserted = content as InsertedRunContent;
			while (inserted != null)
			{
				while (inserted.Content != null)
				{
					foreach (IRunTrackChangeContent item in inserted.Content)
					{
						// Inserted items that aren't paragraph content are skipped. The rest go
						// through the same dispatch, so inserted runs and hyperlinks get their
						// usual handling.
						while (item is IParagraphContent)
						{
							AddParagraphContent(textBox, (IParagraphContent)item, format, state, runs);
							break;
						}
					}
					break;
				}
				break;
			}
		}
		#endregion
	}
}
