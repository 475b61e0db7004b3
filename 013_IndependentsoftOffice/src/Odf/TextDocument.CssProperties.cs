using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public partial class TextDocument : Document
	{
		/// <summary>
		/// Appends inline CSS declarations, each ending in ';', for the paragraph properties that
		/// are set. A null properties object adds nothing.
		/// </summary>
		private void AppendParagraphProperties(StringBuilder b, Styles.ParagraphProperties x)
		{
			if (x == null)
			{
				return;
			}
			if (x.TextAlignment != TextAlignment.None)
			{
				string arg = "";
				switch (x.TextAlignment)
				{
				case TextAlignment.Left:
					arg = "left";
					break;
				case TextAlignment.Right:
					arg = "right";
					break;
				case TextAlignment.Center:
					arg = "center";
					break;
				case TextAlignment.Justify:
					arg = "justify";
					break;
				}
				// Alignment values outside the four cases give an empty string and produce no
				// declaration.
				if (!string.IsNullOrEmpty(arg))
				{
					b.Append("text-align: " + arg + ";");
				}
			}
			if (x.TopMargin != null)
			{
				b.Append("margin-top: " + x.TopMargin.ToString() + ";");
			}
			if (x.BottomMargin != null)
			{
				b.Append("margin-bottom: " + x.BottomMargin.ToString() + ";");
			}
			if (x.LeftMargin != null)
			{
				b.Append("margin-left: " + x.LeftMargin.ToString() + ";");
			}
			if (x.RightMargin != null)
			{
				b.Append("margin-right: " + x.RightMargin.ToString() + ";");
			}
			if (x.TextIndent != null)
			{
				b.Append("text-indent: " + x.TextIndent.ToString() + ";");
			}
			if (!string.IsNullOrEmpty(x.BackgroundColor))
			{
				b.Append("background-color: " + GetCssValue(x.BackgroundColor) + ";");
			}
			// A fixed line height takes precedence, and the minimum is used only when no fixed
			// value is set.
			if (!string.IsNullOrEmpty(x.FixedLineHeight))
			{
				b.Append("line-height: " + GetCssValue(x.FixedLineHeight) + ";");
			}
			else if (x.MinimumLineHeight != null)
			{
				b.Append("line-height: " + x.MinimumLineHeight.ToString() + ";");
			}
			// A border whose Style is 0 counts as absent. The shorthand border, when present,
			// suppresses all four side borders.
			if (x.Border != null && x.Border.Style != 0)
			{
				b.Append("border: " + GetBorderString(x.Border) + ";");
			}
			else
			{
				if (x.TopBorder != null && x.TopBorder.Style != 0)
				{
					b.Append("border-top: " + GetBorderString(x.TopBorder) + ";");
				}
				if (x.BottomBorder != null && x.BottomBorder.Style != 0)
				{
					b.Append("border-bottom: " + GetBorderString(x.BottomBorder) + ";");
				}
				if (x.LeftBorder != null && x.LeftBorder.Style != 0)
				{
					b.Append("border-left: " + GetBorderString(x.LeftBorder) + ";");
				}
				if (x.RightBorder != null && x.RightBorder.Style != 0)
				{
					b.Append("border-right: " + GetBorderString(x.RightBorder) + ";");
				}
			}
			// The padding shorthand suppresses the four side paddings. A null value means the
			// property is not set.
			if (x.Padding != null)
			{
				b.Append("padding: " + x.Padding.ToString() + ";");
			}
			else
			{
				if (x.TopPadding != null)
				{
					b.Append("padding-top: " + x.TopPadding.ToString() + ";");
				}
				if (x.BottomPadding != null)
				{
					b.Append("padding-bottom: " + x.BottomPadding.ToString() + ";");
				}
				if (x.LeftPadding != null)
				{
					b.Append("padding-left: " + x.LeftPadding.ToString() + ";");
				}
				if (x.RightPadding != null)
				{
					b.Append("padding-right: " + x.RightPadding.ToString() + ";");
				}
			}
			if (x.KeepWithNext == KeepTogether.Always)
			{
				b.Append("page-break-after: avoid;");
			}
			if (x.BreakBefore == Break.Page)
			{
				b.Append("page-break-before: always;");
			}
			// This comes after the keep-with-next rule, so an explicit page break after the
			// paragraph is the later page-break-after declaration and wins.
			if (x.BreakAfter == Break.Page)
			{
				b.Append("page-break-after: always;");
			}
			if (!string.IsNullOrEmpty(x.Shadow))
			{
				b.Append("text-shadow: " + GetCssValue(x.Shadow) + ";");
			}
			if (x.Widows > 0)
			{
				b.Append("widows: " + x.Widows.ToString() + ";");
			}
			if (x.Orphans > 0)
			{
				b.Append("orphans: " + x.Orphans.ToString() + ";");
			}
			if (x.WritingMode != WritingMode.None)
			{
				AppendWritingMode(b, x.WritingMode);
			}
		}

		/// <summary>
		/// Writing modes that are not listed produce no declaration.
		/// </summary>
		private void AppendWritingMode(StringBuilder builder, Styles.WritingMode writingMode)
		{
			switch (writingMode)
			{
			case WritingMode.LeftRightTopBottom:
			case WritingMode.LeftRight:
				builder.Append("direction: ltr;");
				break;
			case WritingMode.RightLeft:
			case WritingMode.RightLeftTopBottom:
				builder.Append("direction: rtl;");
				break;
			case WritingMode.TopBottom:
			case WritingMode.TopBottomLeftRight:
				builder.Append("writing-mode: tb;");
				break;
			case WritingMode.TopBottomRightLeft:
				builder.Append("writing-mode: tb-rl;");
				break;
			}
		}

		/// <summary>
		/// Removes every character that could end a declaration, open or close a block, leave a
		/// quoted attribute, or start an escape, so the value stays inside one CSS declaration. The
		/// value must not be null, because its Length is read first; every caller checks
		/// IsNullOrEmpty beforehand.
		/// </summary>
		private static string GetCssValue(string value)
		{
			StringBuilder result = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (c == ';' || c == '{' || c == '}' || c == '<' || c == '>' || c == '"' || c == '\\' || char.IsControl(c))
				{
					continue;
				}
				result.Append(c);
			}
			return result.ToString();
		}

		private string GetFontWeight(FontWeight fontWeight)
		{
			switch (fontWeight)
			{
			case FontWeight.Weight100:
				return "100";
			case FontWeight.Weight200:
				return "200";
			case FontWeight.Weight300:
				return "300";
			case FontWeight.Weight400:
				return "400";
			case FontWeight.Weight500:
				return "500";
			case FontWeight.Weight600:
				return "600";
			case FontWeight.Weight700:
				return "700";
			case FontWeight.Weight800:
				return "800";
			case FontWeight.Weight900:
				return "900";
			default:
				return "normal";
			}
		}

		/// <summary>
		/// Appends inline CSS for the character properties that are set. A null properties object
		/// adds nothing.
		/// </summary>
		private void AppendTextProperties(StringBuilder b, Styles.TextProperties x)
		{
			if (x == null)
			{
				return;
			}
			// A named font takes priority over the family list, and only the named font is quoted.
			if (string.IsNullOrEmpty(x.Font))
			{
				if (!string.IsNullOrEmpty(x.FontFamily))
				{
					b.Append("font-family: " + GetCssValue(x.FontFamily) + ";");
				}
			}
			else
			{
				// Single quotes are stripped as well, because the family name is wrapped in single
				// quotes here and an inner quote would split it.
				b.Append("font-family: '" + GetCssValue(x.Font).Replace("'", "") + "';");
			}
			if (x.FontSize != null)
			{
				b.Append("font-size: " + x.FontSize.ToString() + ";");
			}
			// Bold and Normal map to keywords. Numeric weights go through GetFontWeight, which
			// falls back to "normal".
			if (x.FontWeight != FontWeight.None)
			{
				if (x.FontWeight == FontWeight.Bold)
				{
					b.Append("font-weight: bold;");
				}
				else if (x.FontWeight == FontWeight.Normal)
				{
					b.Append("font-weight: normal;");
				}
				else
				{
					b.Append("font-weight: " + GetFontWeight(x.FontWeight) + ";");
				}
			}
			if (x.FontStyleType != FontStyleType.None)
			{
				if (x.FontStyleType == FontStyleType.Italic)
				{
					b.Append("font-style: italic;");
				}
				else if (x.FontStyleType == FontStyleType.Oblique)
				{
					b.Append("font-style: oblique;");
				}
			}
			if (!string.IsNullOrEmpty(x.Color))
			{
				b.Append("color: " + GetCssValue(x.Color) + ";");
			}
			if (!string.IsNullOrEmpty(x.BackgroundColor))
			{
				b.Append("background-color: " + GetCssValue(x.BackgroundColor) + ";");
			}
			// Decoration keywords are collected so they end up in one text-decoration declaration,
			// because a second declaration would replace the first.
			IList<string> list = new List<string>();
			if (x.UnderlineStyle != UnderlineStyle.None)
			{
				list.Add("underline");
			}
			if (x.TextLineThrough != LineType.None || x.TextLineThroughStyle != LineStyle.None)
			{
				list.Add("line-through");
			}
			if (list.Count > 0)
			{
				string[] array = new string[list.Count];
				list.CopyTo(array, 0);
				b.Append("text-decoration: " + string.Join(" ", array) + ";");
			}
			if (x.UnderlineStyle != UnderlineStyle.None && !string.IsNullOrEmpty(x.UnderlineColor))
			{
				b.Append("text-decoration-color: " + GetCssValue(x.UnderlineColor) + ";");
			}
			// When both underline and line-through carry colors, this second declaration comes
			// later, so in CSS it replaces the underline color.
			if ((x.TextLineThrough != LineType.None || x.TextLineThroughStyle != LineStyle.None) && !string.IsNullOrEmpty(x.TextLineThroughColor))
			{
				b.Append("text-decoration-color: " + GetCssValue(x.TextLineThroughColor) + ";");
			}
			if (x.TextPosition != null)
			{
				string verticalPosition = x.TextPosition.VerticalPosition;
				if (!string.IsNullOrEmpty(verticalPosition))
				{
					if (verticalPosition.StartsWith("super 58%") || verticalPosition.StartsWith("super") || verticalPosition.StartsWith("sub"))
					{
						b.Append("vertical-align: " + (verticalPosition.StartsWith("sub") ? "sub" : "super") + ";");
					}
					else if (verticalPosition.StartsWith("middle 58%") || verticalPosition.StartsWith("middle"))
					{
						b.Append("vertical-align: middle;");
					}
				}
			}
			// A letter spacing marked as normal is skipped even when a value is present.
			if (x.LetterSpacing != null && !x.IsLetterSpacingNormal)
			{
				b.Append("letter-spacing: " + x.LetterSpacing.ToString() + ";");
			}
			if (x.TextTransformation != TextTransformation.None)
			{
				switch (x.TextTransformation)
				{
				case TextTransformation.UpperCase:
					b.Append("text-transform: uppercase;");
					break;
				case TextTransformation.LowerCase:
					b.Append("text-transform: lowercase;");
					break;
				case TextTransformation.Capitalize:
					b.Append("text-transform: capitalize;");
					break;
				}
			}
			if (x.FontVariant == FontVariant.SmallCaps)
			{
				b.Append("font-variant: small-caps;");
			}
			if (!string.IsNullOrEmpty(x.Shadow))
			{
				b.Append("text-shadow: " + GetCssValue(x.Shadow) + ";");
			}
			if (x.TextOutline)
			{
				b.Append("text-stroke-width: 1px;");
			}
			// Relief is appended after any explicit shadow, so for embossed or engraved text this
			// text-shadow is the one that applies.
			if (x.FontRelief == FontRelief.Embossed)
			{
				b.Append("text-shadow: -1px -1px 1px #fff, 1px 1px 1px #000;");
			}
			else if (x.FontRelief == FontRelief.Engraved)
			{
				b.Append("text-shadow: 1px 1px 1px #fff, -1px -1px 1px #000;");
			}
			string text = "";
			string text2 = "";
			// Scales of zero or below and 100 are skipped. For example, 150 becomes scaleX(1.50),
			// with the percentage divided by 100 and written to two decimals.
			if (x.TextScale > 0 && x.TextScale != 100)
			{
				text = "scaleX(" + (x.TextScale / 100d).ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ")";
			}
			// int.MinValue is treated as no angle. The angle is negated before it is written, so
			// 90 becomes rotate(-90deg).
			if (x.TextRotationAngle != 0 && x.TextRotationAngle != int.MinValue)
			{
				int angle = -x.TextRotationAngle;
				text2 = "rotate(" + angle.ToString() + "deg)";
			}
			// Both transforms go into one declaration, separated by a space only when both exist,
			// for example "transform: scaleX(1.50) rotate(-90deg);". A second transform
			// declaration would replace the first.
			if (!string.IsNullOrEmpty(text) || !string.IsNullOrEmpty(text2))
			{
				b.Append("transform: " + text + (text.Length > 0 && text2.Length > 0 ? " " : "") + text2 + ";");
			}
		}

		/// <summary>
		/// Returns an empty string, never null, when the name is empty or no table style is found.
		/// </summary>
		private string GetTableStyleCss(string styleName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (string.IsNullOrEmpty(styleName))
			{
				return stringBuilder.ToString();
			}
			TableStyle tableStyle = GetTableStyle(styleName);
			if (tableStyle == null)
			{
				return stringBuilder.ToString();
			}
			if (tableStyle.Width != null)
			{
				stringBuilder.Append("width: " + tableStyle.Width.ToString() + ";");
			}
			if (!string.IsNullOrEmpty(tableStyle.BackgroundColor))
			{
				stringBuilder.Append("background-color: " + GetCssValue(tableStyle.BackgroundColor) + ";");
			}
			if (tableStyle.Alignment != TableAlignment.None)
			{
				switch (tableStyle.Alignment)
				{
				case TableAlignment.Center:
					stringBuilder.Append("text-align: center;");
					break;
				case TableAlignment.Right:
					stringBuilder.Append("text-align: right;");
					break;
				case TableAlignment.Left:
					stringBuilder.Append("text-align: left;");
					break;
				// Alignment to both margins is written as justified text.
				case TableAlignment.Margins:
					stringBuilder.Append("text-align: justify;");
					break;
				}
			}
			if (tableStyle.TopMargin != null)
			{
				stringBuilder.Append("margin-top: " + tableStyle.TopMargin.ToString() + ";");
			}
			if (tableStyle.BottomMargin != null)
			{
				stringBuilder.Append("margin-bottom: " + tableStyle.BottomMargin.ToString() + ";");
			}
			if (!string.IsNullOrEmpty(tableStyle.Shadow))
			{
				stringBuilder.Append("text-shadow: " + GetCssValue(tableStyle.Shadow) + ";");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns an empty string when the name is empty or when the style or its cell properties
		/// are missing.
		/// </summary>
		private string GetCellStyleCss(string styleName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (string.IsNullOrEmpty(styleName))
			{
				return stringBuilder.ToString();
			}
			CellStyle cellStyle = GetCellStyle(styleName);
			if (cellStyle == null || cellStyle.CellProperties == null)
			{
				return stringBuilder.ToString();
			}
			CellProperties cellProperties = cellStyle.CellProperties;
			if (!string.IsNullOrEmpty(cellProperties.BackgroundColor))
			{
				stringBuilder.Append("background-color: " + GetCssValue(cellProperties.BackgroundColor) + ";");
			}
			if (cellProperties.VerticalAlignment != CellVerticalAlignment.None)
			{
				// A vertical alignment outside the three listed cases falls back to middle.
				string arg = "middle";
				switch (cellProperties.VerticalAlignment)
				{
				case CellVerticalAlignment.Top:
					arg = "top";
					break;
				case CellVerticalAlignment.Middle:
					arg = "middle";
					break;
				case CellVerticalAlignment.Bottom:
					arg = "bottom";
					break;
				}
				stringBuilder.Append("vertical-align: " + arg + ";");
			}
			// The same rule applies as for paragraphs: a border shorthand with a non-zero style
			// replaces the four side borders.
			if (cellProperties.Border != null && cellProperties.Border.Style != 0)
			{
				stringBuilder.Append("border: " + GetBorderString(cellProperties.Border) + ";");
			}
			else
			{
				if (cellProperties.TopBorder != null && cellProperties.TopBorder.Style != 0)
				{
					stringBuilder.Append("border-top: " + GetBorderString(cellProperties.TopBorder) + ";");
				}
				if (cellProperties.BottomBorder != null && cellProperties.BottomBorder.Style != 0)
				{
					stringBuilder.Append("border-bottom: " + GetBorderString(cellProperties.BottomBorder) + ";");
				}
				if (cellProperties.LeftBorder != null && cellProperties.LeftBorder.Style != 0)
				{
					stringBuilder.Append("border-left: " + GetBorderString(cellProperties.LeftBorder) + ";");
				}
				if (cellProperties.RightBorder != null && cellProperties.RightBorder.Style != 0)
				{
					stringBuilder.Append("border-right: " + GetBorderString(cellProperties.RightBorder) + ";");
				}
			}
			if (cellProperties.Padding != null)
			{
				stringBuilder.Append("padding: " + cellProperties.Padding.ToString() + ";");
			}
			else
			{
				if (cellProperties.TopPadding != null)
				{
					stringBuilder.Append("padding-top: " + cellProperties.TopPadding.ToString() + ";");
				}
				if (cellProperties.BottomPadding != null)
				{
					stringBuilder.Append("padding-bottom: " + cellProperties.BottomPadding.ToString() + ";");
				}
				if (cellProperties.LeftPadding != null)
				{
					stringBuilder.Append("padding-left: " + cellProperties.LeftPadding.ToString() + ";");
				}
				if (cellProperties.RightPadding != null)
				{
					stringBuilder.Append("padding-right: " + cellProperties.RightPadding.ToString() + ";");
				}
			}
			// Wrapping is allowed unless EnableWrap is false, in which case wrapping is turned
			// off.
			if (!cellProperties.EnableWrap)
			{
				stringBuilder.Append("white-space: nowrap;");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns only a width, and returns an empty string when the name is empty or no width is
		/// found.
		/// </summary>
		private string GetColumnStyleCss(string styleName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (string.IsNullOrEmpty(styleName))
			{
				return stringBuilder.ToString();
			}
			ColumnStyle columnStyle = GetColumnStyle(styleName);
			if (columnStyle != null && columnStyle.Width != null)
			{
				stringBuilder.Append("width: " + columnStyle.Width.ToString() + ";");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns an empty string when the name is empty or no row style is found.
		/// </summary>
		private string GetRowStyleCss(string styleName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (string.IsNullOrEmpty(styleName))
			{
				return stringBuilder.ToString();
			}
			RowStyle rowStyle = GetRowStyle(styleName);
			if (rowStyle == null)
			{
				return stringBuilder.ToString();
			}
			// A fixed height takes precedence, and min-height is written only when no fixed height
			// exists.
			if (rowStyle.Height != null)
			{
				stringBuilder.Append("height: " + rowStyle.Height.ToString() + ";");
			}
			else if (rowStyle.MinHeight != null)
			{
				stringBuilder.Append("min-height: " + rowStyle.MinHeight.ToString() + ";");
			}
			if (!string.IsNullOrEmpty(rowStyle.BackgroundColor))
			{
				stringBuilder.Append("background-color: " + GetCssValue(rowStyle.BackgroundColor) + ";");
			}
			return stringBuilder.ToString();
		}
	}
}
