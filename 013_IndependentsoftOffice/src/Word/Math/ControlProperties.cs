/*
 * Holds the formatting of a math control element: optional inserted and deleted control-character
 * markers, plus a RunProperties object that almost all public properties read and write directly.
 * The internal reader constructor runs Parse, which marks the instance present and walks XML
 * nodes. As Parse meets matching start elements, it replaces the run properties or one of the
 * markers, and it stops when the end-of-element test matches. ToString writes the state back in
 * one of three forms, IsEmpty recognises the form used when nothing is set, and Clone copies the
 * markers and run properties as new objects.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Word.Math
{
	public class ControlProperties
	{
		private InsertedMathControlCharacter insertedMathControlCharacter;

		private DeletedMathControlCharacter deletedMathControlCharacter;

		/// <summary>
		/// Set to true by Parse even when the element has no children. ToString uses it to tell an
		/// absent element from a present but empty one, and an instance made with the public
		/// constructor starts as false.
		/// </summary>
		private bool present;

		/// <summary>
		/// Starts as an empty object so the delegating properties work without parsing. Parse swaps
		/// in a new object when the run-properties child appears, so values set before that are not
		/// kept.
		/// </summary>
		private RunProperties runProperties = new RunProperties();

		/// <summary>
		/// Only ToString reads this flag, and only when there are no run properties and no markers,
		/// where it picks between the first two outputs.
		/// </summary>
		public bool Present
		{
			get
			{
				return present;
			}
			set
			{
				present = value;
			}
		}

		public InsertedMathControlCharacter InsertedMathControlCharacter
		{
			get
			{
				return insertedMathControlCharacter;
			}
			set
			{
				insertedMathControlCharacter = value;
			}
		}

		public DeletedMathControlCharacter DeletedMathControlCharacter
		{
			get
			{
				return deletedMathControlCharacter;
			}
			set
			{
				deletedMathControlCharacter = value;
			}
		}

		/// <summary>
		/// This and the properties that follow store nothing in this class: each value lives in
		/// runProperties. That is why Clone carries them over through a single runProperties.Clone
		/// call.
		/// </summary>
		public ExtendedBoolean Bold
		{
			get
			{
				return runProperties.Bold;
			}
			set
			{
				runProperties.Bold = value;
			}
		}

		public ExtendedBoolean ComplexScriptBold
		{
			get
			{
				return runProperties.ComplexScriptBold;
			}
			set
			{
				runProperties.ComplexScriptBold = value;
			}
		}

		public ExtendedBoolean Italic
		{
			get
			{
				return runProperties.Italic;
			}
			set
			{
				runProperties.Italic = value;
			}
		}

		public ExtendedBoolean SnapToGrid
		{
			get
			{
				return runProperties.SnapToGrid;
			}
			set
			{
				runProperties.SnapToGrid = value;
			}
		}

		public ExtendedBoolean SmallCaps
		{
			get
			{
				return runProperties.SmallCaps;
			}
			set
			{
				runProperties.SmallCaps = value;
			}
		}

		public ExtendedBoolean Shadow
		{
			get
			{
				return runProperties.Shadow;
			}
			set
			{
				runProperties.Shadow = value;
			}
		}

		public ExtendedBoolean RightToLeft
		{
			get
			{
				return runProperties.RightToLeft;
			}
			set
			{
				runProperties.RightToLeft = value;
			}
		}

		public ExtendedBoolean Imprint
		{
			get
			{
				return runProperties.Imprint;
			}
			set
			{
				runProperties.Imprint = value;
			}
		}

		public ExtendedBoolean Outline
		{
			get
			{
				return runProperties.Outline;
			}
			set
			{
				runProperties.Outline = value;
			}
		}

		public ExtendedBoolean Math
		{
			get
			{
				return runProperties.Math;
			}
			set
			{
				runProperties.Math = value;
			}
		}

		public ExtendedBoolean NoProof
		{
			get
			{
				return runProperties.NoProof;
			}
			set
			{
				runProperties.NoProof = value;
			}
		}

		public ExtendedBoolean ComplexScriptItalic
		{
			get
			{
				return runProperties.ComplexScriptItalic;
			}
			set
			{
				runProperties.ComplexScriptItalic = value;
			}
		}

		public Border Border
		{
			get
			{
				return runProperties.Border;
			}
			set
			{
				runProperties.Border = value;
			}
		}

		public ExtendedBoolean CapitalLetters
		{
			get
			{
				return runProperties.CapitalLetters;
			}
			set
			{
				runProperties.CapitalLetters = value;
			}
		}

		public RunContentColor Color
		{
			get
			{
				return runProperties.Color;
			}
			set
			{
				runProperties.Color = value;
			}
		}

		public ExtendedBoolean UseComplexScriptFormating
		{
			get
			{
				return runProperties.UseComplexScriptFormating;
			}
			set
			{
				runProperties.UseComplexScriptFormating = value;
			}
		}

		public ExtendedBoolean HiddenText
		{
			get
			{
				return runProperties.HiddenText;
			}
			set
			{
				runProperties.HiddenText = value;
			}
		}

		public ExtendedBoolean WebHiddenText
		{
			get
			{
				return runProperties.WebHiddenText;
			}
			set
			{
				runProperties.WebHiddenText = value;
			}
		}

		public ExtendedBoolean HiddenParagraphMark
		{
			get
			{
				return runProperties.HiddenParagraphMark;
			}
			set
			{
				runProperties.HiddenParagraphMark = value;
			}
		}

		public ExtendedBoolean DoubleStrikethrough
		{
			get
			{
				return runProperties.DoubleStrikethrough;
			}
			set
			{
				runProperties.DoubleStrikethrough = value;
			}
		}

		public ExtendedBoolean SingleStrikethrough
		{
			get
			{
				return runProperties.SingleStrikethrough;
			}
			set
			{
				runProperties.SingleStrikethrough = value;
			}
		}

		public ExtendedBoolean Emboss
		{
			get
			{
				return runProperties.Emboss;
			}
			set
			{
				runProperties.Emboss = value;
			}
		}

		public int FontSize
		{
			get
			{
				return runProperties.FontSize;
			}
			set
			{
				runProperties.FontSize = value;
			}
		}

		public int TextScale
		{
			get
			{
				return runProperties.TextScale;
			}
			set
			{
				runProperties.TextScale = value;
			}
		}

		public string StyleName
		{
			get
			{
				return runProperties.StyleName;
			}
			set
			{
				runProperties.StyleName = value;
			}
		}

		public int Position
		{
			get
			{
				return runProperties.Position;
			}
			set
			{
				runProperties.Position = value;
			}
		}

		public int ComplexScriptFontSize
		{
			get
			{
				return runProperties.ComplexScriptFontSize;
			}
			set
			{
				runProperties.ComplexScriptFontSize = value;
			}
		}

		public Underline Underline
		{
			get
			{
				return runProperties.Underline;
			}
			set
			{
				runProperties.Underline = value;
			}
		}

		public VerticalAlignment VerticalAlignment
		{
			get
			{
				return runProperties.VerticalAlignment;
			}
			set
			{
				runProperties.VerticalAlignment = value;
			}
		}

		public EastAsianLayout EastAsianLayout
		{
			get
			{
				return runProperties.EastAsianLayout;
			}
			set
			{
				runProperties.EastAsianLayout = value;
			}
		}

		public TextEffect TextEffect
		{
			get
			{
				return runProperties.TextEffect;
			}
			set
			{
				runProperties.TextEffect = value;
			}
		}

		public EmphasisMarkType EmphasisMark
		{
			get
			{
				return runProperties.EmphasisMark;
			}
			set
			{
				runProperties.EmphasisMark = value;
			}
		}

		public ManualRunWidth ManualWidth
		{
			get
			{
				return runProperties.ManualWidth;
			}
			set
			{
				runProperties.ManualWidth = value;
			}
		}

		public HighlightColor HighlightColor
		{
			get
			{
				return runProperties.HighlightColor;
			}
			set
			{
				runProperties.HighlightColor = value;
			}
		}

		public int FontKern
		{
			get
			{
				return runProperties.FontKern;
			}
			set
			{
				runProperties.FontKern = value;
			}
		}

		public Language Language
		{
			get
			{
				return runProperties.Language;
			}
			set
			{
				runProperties.Language = value;
			}
		}

		/// <summary>
		/// The eight font properties from here on go through runProperties.Fonts with no null
		/// check, so they need Fonts to be non-null.
		/// </summary>
		public string AsciiFont
		{
			get
			{
				return runProperties.Fonts.AsciiFont;
			}
			set
			{
				runProperties.Fonts.AsciiFont = value;
			}
		}

		public Independentsoft.Office.Word.Fonts.ThemeFont AsciiThemeFont
		{
			get
			{
				return runProperties.Fonts.AsciiThemeFont;
			}
			set
			{
				runProperties.Fonts.AsciiThemeFont = value;
			}
		}

		public string ComplexScriptFont
		{
			get
			{
				return runProperties.Fonts.ComplexScriptFont;
			}
			set
			{
				runProperties.Fonts.ComplexScriptFont = value;
			}
		}

		public Independentsoft.Office.Word.Fonts.ThemeFont ComplexScriptThemeFont
		{
			get
			{
				return runProperties.Fonts.ComplexScriptThemeFont;
			}
			set
			{
				runProperties.Fonts.ComplexScriptThemeFont = value;
			}
		}

		public string EastAsiaFont
		{
			get
			{
				return runProperties.Fonts.EastAsiaFont;
			}
			set
			{
				runProperties.Fonts.EastAsiaFont = value;
			}
		}

		public Independentsoft.Office.Word.Fonts.ThemeFont EastAsiaThemeFont
		{
			get
			{
				return runProperties.Fonts.EastAsiaThemeFont;
			}
			set
			{
				runProperties.Fonts.EastAsiaThemeFont = value;
			}
		}

		public string HighAnsiFont
		{
			get
			{
				return runProperties.Fonts.HighAnsiFont;
			}
			set
			{
				runProperties.Fonts.HighAnsiFont = value;
			}
		}

		public Independentsoft.Office.Word.Fonts.ThemeFont HighAnsiThemeFont
		{
			get
			{
				return runProperties.Fonts.HighAnsiThemeFont;
			}
			set
			{
				runProperties.Fonts.HighAnsiThemeFont = value;
			}
		}

		public Independentsoft.Office.Word.Fonts.FontTypeHint FontTypeHint
		{
			get
			{
				return runProperties.Fonts.FontTypeHint;
			}
			set
			{
				runProperties.Fonts.FontTypeHint = value;
			}
		}

		/// <summary>
		/// Assigning here replaces the whole fonts object, so the AsciiFont through FontTypeHint
		/// properties above then read and write the new object.
		/// </summary>
		public Independentsoft.Office.Word.Fonts.RunFonts Fonts
		{
			get
			{
				return runProperties.Fonts;
			}
			set
			{
				runProperties.Fonts = value;
			}
		}

		public Shading Shading
		{
			get
			{
				return runProperties.Shading;
			}
			set
			{
				runProperties.Shading = value;
			}
		}

		public int Spacing
		{
			get
			{
				return runProperties.Spacing;
			}
			set
			{
				runProperties.Spacing = value;
			}
		}
		/// <summary>
		/// Leaves present false, both markers null and runProperties empty, so ToString takes its
		/// first branch until something is set.
		/// </summary>
		public ControlProperties()
		{
		}

		/// <summary>
		/// Parse tests the reader's current node before its first Read, so the reader must already
		/// be on this element when the constructor is called.
		/// </summary>
		internal ControlProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Set before any child is read, so a parsed element with no recognised children still
			// serialises through the second branch of ToString, not the first.
			present = true;
			// The loop has no other exit than the break below, and each pass either builds a child
			// or skips the current node.
			while (true)
			{
				if (reader.XmlReader.LocalName == jv.vtr(23365) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
					// If the same child appears twice, the later one replaces the earlier. The
					// child constructor is passed the same reader and moves it forward itself.
					runProperties = new RunProperties(reader);
				}
				else if (reader.XmlReader.LocalName == jv.vtr(31697) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
					insertedMathControlCharacter = new InsertedMathControlCharacter(reader);
				}
				else if (reader.XmlReader.LocalName == jv.vtr(31709) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
					deletedMathControlCharacter = new DeletedMathControlCharacter(reader);
				}
				// The end test runs after the child tests and before Read. A self-closing element
				// of this type therefore ends parsing at once, and a child constructor that leaves
				// reader.XmlReader on this element's end tag also ends the loop without an extra Read.
				if (reader.XmlReader.LocalName == jv.vtr(33639) && reader.XmlReader.NamespaceURI == jv.vtr(31679) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				// Advances one node when the current node is neither a recognised child start nor
				// this element's end.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The markers are cloned only when they are non-null, so a null marker stays null in the
		/// copy. runProperties is cloned every time because it is never null unless the Fonts or
		/// other setters have left it in an odd state.
		/// </summary>
		public ControlProperties Clone()
		{
			ControlProperties result = new ControlProperties();
			if (deletedMathControlCharacter != null)
			{
				result.deletedMathControlCharacter = deletedMathControlCharacter.Clone();
			}
			if (insertedMathControlCharacter != null)
			{
				result.insertedMathControlCharacter = insertedMathControlCharacter.Clone();
			}
			result.runProperties = runProperties.Clone();
			// Copying present keeps the clone on the same ToString branch as the source, including
			// the present-but-empty case.
			result.present = present;
			return result;
		}

		public override string ToString()
		{
			// The run properties are serialised once here. The text is tested with
			// RunProperties.IsEmpty and reused below, so it is not built twice.
			string text = runProperties.ToString();
			bool hasRunProperties = !RunProperties.IsEmpty(text);
			// First branch, used when nothing is present and nothing is set. IsEmpty checks for
			// exactly this returned value.
			if (!present && !hasRunProperties && insertedMathControlCharacter == null && deletedMathControlCharacter == null)
			{
				return jv.vtr(40901);
			}
			// Second branch: present is true but there are no run properties and no markers. Its
			// value differs from the one IsEmpty checks, so a parsed empty element does not count
			// as empty.
			if (!hasRunProperties && insertedMathControlCharacter == null && deletedMathControlCharacter == null)
			{
				return jv.vtr(40879);
			}
			// Third branch: the opening string, then the run properties, the inserted marker and
			// the deleted marker in that order, then the closing string. For example, with only
			// the deleted marker set, the result is the opening string, then the marker's
			// ToString(), then the closing string.
			string text2 = jv.vtr(40891);
			if (hasRunProperties)
			{
				text2 += text;
			}
			if (insertedMathControlCharacter != null)
			{
				text2 += insertedMathControlCharacter.ToString();
			}
			if (deletedMathControlCharacter != null)
			{
				text2 += deletedMathControlCharacter.ToString();
			}
			text2 += jv.vtr(40880);
			return text2;
		}

		/// <summary>
		/// Returns true only for a string equal to the jv.vtr(40901) value that ToString returns in
		/// its first branch. Any other text, including the present-but-empty output, gives false.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			if (xml == jv.vtr(40901))
			{
				return true;
			}
			return false;
		}
	}
}
