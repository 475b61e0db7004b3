/*
 * Turns ODF style objects into inline CSS declarations, each written as "name: value;" with no
 * separator between declarations. Paragraph and text properties are appended to a StringBuilder
 * the caller supplies, while table, cell, column and row styles are looked up by name and returned
 * as new strings. Every free-text value (colors, font names, shadows, fixed line heights) goes
 * through GetCssValue before output, and measured values are written using their own ToString.
 * Null or unset properties emit nothing, and an empty style name or one that is not found yields
 * an empty string.
 */
using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public partial class TextDocument : Document
	{
		/// <summary>
		/// Appends paragraph-level CSS in a fixed order; a null properties object adds nothing. If
		/// the same CSS property is written twice, for example page-break-after by both
		/// KeepWithNext and BreakAfter, the later declaration wins in CSS.
		/// </summary>
		private void AppendParagraphProperties(StringBuilder builder, Styles.ParagraphProperties properties)
		{
			if (properties == null)
			{
				return;
			}
			if (properties.TextAlignment != TextAlignment.None)
			{
				string textAlign = "";
				// Any alignment value not listed here leaves textAlign empty, so no text-align is
				// written.
				switch (properties.TextAlignment)
				{
				case TextAlignment.Left:
					textAlign = "left";
					break;
				case TextAlignment.Right:
					textAlign = "right";
					break;
				case TextAlignment.Center:
					textAlign = "center";
					break;
				case TextAlignment.Justify:
					textAlign = "justify";
					break;
				}
				if (!string.IsNullOrEmpty(textAlign))
				{
					builder.Append("text-align: " + textAlign + ";");
				}
			}
			if (properties.TopMargin != null)
			{
				builder.Append("margin-top: " + properties.TopMargin.ToString() + ";");
			}
			if (properties.BottomMargin != null)
			{
				builder.Append("margin-bottom: " + properties.BottomMargin.ToString() + ";");
			}
			if (properties.LeftMargin != null)
			{
				builder.Append("margin-left: " + properties.LeftMargin.ToString() + ";");
			}
			if (properties.RightMargin != null)
			{
				builder.Append("margin-right: " + properties.RightMargin.ToString() + ";");
			}
			if (properties.TextIndent != null)
			{
				builder.Append("text-indent: " + properties.TextIndent.ToString() + ";");
			}
			if (!string.IsNullOrEmpty(properties.BackgroundColor))
			{
				builder.Append("background-color: " + GetCssValue(properties.BackgroundColor) + ";");
			}
			// A fixed line height takes precedence, so MinimumLineHeight is only used when
			// FixedLineHeight is empty, and at most one line-height is ever emitted.
			if (!string.IsNullOrEmpty(properties.FixedLineHeight))
			{
				builder.Append("line-height: " + GetCssValue(properties.FixedLineHeight) + ";");
			}
			else if (properties.MinimumLineHeight != null)
			{
				builder.Append("line-height: " + properties.MinimumLineHeight.ToString() + ";");
			}
			// Style 0, the enum's default value, counts as no border. A usable shorthand Border
			// replaces all four sides; only without one are the per-side borders checked, each on
			// its own.
			if (properties.Border != null && properties.Border.Style != 0)
			{
				builder.Append("border: " + GetBorderString(properties.Border) + ";");
			}
			else
			{
				if (properties.TopBorder != null && properties.TopBorder.Style != 0)
				{
					builder.Append("border-top: " + GetBorderString(properties.TopBorder) + ";");
				}
				if (properties.BottomBorder != null && properties.BottomBorder.Style != 0)
				{
					builder.Append("border-bottom: " + GetBorderString(properties.BottomBorder) + ";");
				}
				if (properties.LeftBorder != null && properties.LeftBorder.Style != 0)
				{
					builder.Append("border-left: " + GetBorderString(properties.LeftBorder) + ";");
				}
				if (properties.RightBorder != null && properties.RightBorder.Style != 0)
				{
					builder.Append("border-right: " + GetBorderString(properties.RightBorder) + ";");
				}
			}
			// Same precedence as borders: the Padding shorthand suppresses every per-side padding
			// value.
			if (properties.Padding != null)
			{
				builder.Append("padding: " + properties.Padding.ToString() + ";");
			}
			else
			{
				if (properties.TopPadding != null)
				{
					builder.Append("padding-top: " + properties.TopPadding.ToString() + ";");
				}
				if (properties.BottomPadding != null)
				{
					builder.Append("padding-bottom: " + properties.BottomPadding.ToString() + ";");
				}
				if (properties.LeftPadding != null)
				{
					builder.Append("padding-left: " + properties.LeftPadding.ToString() + ";");
				}
				if (properties.RightPadding != null)
				{
					builder.Append("padding-right: " + properties.RightPadding.ToString() + ";");
				}
			}
			if (properties.KeepWithNext == KeepTogether.Always)
			{
				builder.Append("page-break-after: avoid;");
			}
			if (properties.BreakBefore == Break.Page)
			{
				builder.Append("page-break-before: always;");
			}
			if (properties.BreakAfter == Break.Page)
			{
				builder.Append("page-break-after: always;");
			}
			if (!string.IsNullOrEmpty(properties.Shadow))
			{
				builder.Append("text-shadow: " + GetCssValue(properties.Shadow) + ";");
			}
			// Zero or negative counts emit nothing; for example, Widows 2 gives "widows: 2;".
			if (properties.Widows > 0)
			{
				builder.Append("widows: " + properties.Widows.ToString() + ";");
			}
			if (properties.Orphans > 0)
			{
				builder.Append("orphans: " + properties.Orphans.ToString() + ";");
			}
			if (properties.WritingMode != WritingMode.None)
			{
				AppendWritingMode(builder, properties.WritingMode);
			}
		}

		/// <summary>
		/// Maps writing modes that run horizontally onto the CSS direction property and those that
		/// run top to bottom onto writing-mode. Any value not listed emits nothing.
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
		/// Drops every semicolon, brace, angle bracket, double quote, backslash and control
		/// character, so a value cannot end its declaration or the surrounding rule or element. For
		/// example, "red;x" becomes "redx". All callers check for null or empty first; a null value
		/// would throw on value.Length.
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

		/// <summary>
		/// Only the numeric weights are mapped. Bold and Normal are handled by the caller, and any
		/// other value falls back to "normal".
		/// </summary>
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
		/// Appends character-level CSS to the builder; a null properties object adds nothing. Later
		/// declarations of the same property override earlier ones in CSS, which matters for
		/// text-shadow and text-decoration-color below.
		/// </summary>
		private void AppendTextProperties(StringBuilder builder, Styles.TextProperties properties)
		{
			if (properties == null)
			{
				return;
			}
			// A non-empty Font takes precedence over FontFamily. It is cleaned, stripped of single
			// quotes and then wrapped in single quotes, so "My Font" becomes "font-family: 'My
			// Font';". FontFamily is written unquoted.
			if (string.IsNullOrEmpty(properties.Font))
			{
				if (!string.IsNullOrEmpty(properties.FontFamily))
				{
					builder.Append("font-family: " + GetCssValue(properties.FontFamily) + ";");
				}
			}
			else
			{
				builder.Append("font-family: '" + GetCssValue(properties.Font).Replace("'", "") + "';");
			}
			if (properties.FontSize != null)
			{
				builder.Append("font-size: " + properties.FontSize.ToString() + ";");
			}
			if (properties.FontWeight != FontWeight.None)
			{
				if (properties.FontWeight == FontWeight.Bold)
				{
					builder.Append("font-weight: bold;");
				}
				else if (properties.FontWeight == FontWeight.Normal)
				{
					builder.Append("font-weight: normal;");
				}
				else
				{
					builder.Append("font-weight: " + GetFontWeight(properties.FontWeight) + ";");
				}
			}
			if (properties.FontStyleType != FontStyleType.None)
			{
				if (properties.FontStyleType == FontStyleType.Italic)
				{
					builder.Append("font-style: italic;");
				}
				else if (properties.FontStyleType == FontStyleType.Oblique)
				{
					builder.Append("font-style: oblique;");
				}
			}
			if (!string.IsNullOrEmpty(properties.Color))
			{
				builder.Append("color: " + GetCssValue(properties.Color) + ";");
			}
			if (!string.IsNullOrEmpty(properties.BackgroundColor))
			{
				builder.Append("background-color: " + GetCssValue(properties.BackgroundColor) + ";");
			}
			// Decorations are collected so that both can share a single text-decoration
			// declaration, for example "text-decoration: underline line-through;".
			IList<string> decorations = new List<string>();
			if (properties.UnderlineStyle != UnderlineStyle.None)
			{
				decorations.Add("underline");
			}
			// A line-through counts as set when either its type or its style is not None.
			if (properties.TextLineThrough != LineType.None || properties.TextLineThroughStyle != LineStyle.None)
			{
				decorations.Add("line-through");
			}
			if (decorations.Count > 0)
			{
				string[] array = new string[decorations.Count];
				decorations.CopyTo(array, 0);
				builder.Append("text-decoration: " + string.Join(" ", array) + ";");
			}
			if (properties.UnderlineStyle != UnderlineStyle.None && !string.IsNullOrEmpty(properties.UnderlineColor))
			{
				builder.Append("text-decoration-color: " + GetCssValue(properties.UnderlineColor) + ";");
			}
			// When both underline and line-through colors apply, two text-decoration-color
			// declarations are written, and the line-through color, being the later one, is the
			// one CSS uses.
			if ((properties.TextLineThrough != LineType.None || properties.TextLineThroughStyle != LineStyle.None) && !string.IsNullOrEmpty(properties.TextLineThroughColor))
			{
				builder.Append("text-decoration-color: " + GetCssValue(properties.TextLineThroughColor) + ";");
			}
			if (properties.TextPosition != null)
			{
				string verticalPosition = properties.TextPosition.VerticalPosition;
				if (!string.IsNullOrEmpty(verticalPosition))
				{
					// Only the leading keyword is checked and any percentage after it is ignored.
					// For example, "sub 33%" gives vertical-align: sub, and "super 58%" gives
					// vertical-align: super.
					if (verticalPosition.StartsWith("super 58%") || verticalPosition.StartsWith("super") || verticalPosition.StartsWith("sub"))
					{
						builder.Append("vertical-align: " + (verticalPosition.StartsWith("sub") ? "sub" : "super") + ";");
					}
					else if (verticalPosition.StartsWith("middle 58%") || verticalPosition.StartsWith("middle"))
					{
						builder.Append("vertical-align: middle;");
					}
				}
			}
			// A letter spacing marked as normal is skipped even when a value object is present.
			if (properties.LetterSpacing != null && !properties.IsLetterSpacingNormal)
			{
				builder.Append("letter-spacing: " + properties.LetterSpacing.ToString() + ";");
			}
			if (properties.TextTransformation != TextTransformation.None)
			{
				// Transformation values not listed here write no text-transform.
				switch (properties.TextTransformation)
				{
				case TextTransformation.UpperCase:
					builder.Append("text-transform: uppercase;");
					break;
				case TextTransformation.LowerCase:
					builder.Append("text-transform: lowercase;");
					break;
				case TextTransformation.Capitalize:
					builder.Append("text-transform: capitalize;");
					break;
				}
			}
			if (properties.FontVariant == FontVariant.SmallCaps)
			{
				builder.Append("font-variant: small-caps;");
			}
			if (!string.IsNullOrEmpty(properties.Shadow))
			{
				builder.Append("text-shadow: " + GetCssValue(properties.Shadow) + ";");
			}
			// An outline is written as a fixed stroke width of 1px whatever other properties are
			// set.
			if (properties.TextOutline)
			{
				builder.Append("text-stroke-width: 1px;");
			}
			// Relief is drawn with two opposing shadows, a white one and a black one. Because it
			// comes after Shadow, it overrides any text-shadow written above.
			if (properties.FontRelief == FontRelief.Embossed)
			{
				builder.Append("text-shadow: -1px -1px 1px #fff, 1px 1px 1px #000;");
			}
			else if (properties.FontRelief == FontRelief.Engraved)
			{
				builder.Append("text-shadow: 1px 1px 1px #fff, -1px -1px 1px #000;");
			}
			string scaleTransform = "";
			string rotateTransform = "";
			// Scale is a percentage: 150 gives "scaleX(1.50)", always with two decimals and a dot
			// because of the invariant culture. Zero, negative values and 100 add no scale.
			if (properties.TextScale > 0 && properties.TextScale != 100)
			{
				scaleTransform = "scaleX(" + (properties.TextScale / 100d).ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ")";
			}
			// Zero and int.MinValue are both skipped, and skipping int.MinValue also keeps the
			// negation below from overflowing. In CSS a positive rotate() turns clockwise, so the
			// angle's sign is flipped: 90 becomes "rotate(-90deg)".
			if (properties.TextRotationAngle != 0 && properties.TextRotationAngle != int.MinValue)
			{
				int angle = -properties.TextRotationAngle;
				rotateTransform = "rotate(" + angle.ToString() + "deg)";
			}
			// Scale and rotation share one transform declaration, joined by a space when both are
			// present, for example "transform: scaleX(1.50) rotate(-90deg);".
			if (!string.IsNullOrEmpty(scaleTransform) || !string.IsNullOrEmpty(rotateTransform))
			{
				builder.Append("transform: " + scaleTransform + (scaleTransform.Length > 0 && rotateTransform.Length > 0 ? " " : "") + rotateTransform + ";");
			}
		}

		/// <summary>
		/// Builds the CSS for a named table style. An empty name or a style that GetTableStyle
		/// cannot find returns "".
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
				// Margins alignment has no direct CSS counterpart here and is written as
				// text-align: justify.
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
			// The table shadow is written as text-shadow, exactly as paragraph shadows are.
			if (!string.IsNullOrEmpty(tableStyle.Shadow))
			{
				stringBuilder.Append("text-shadow: " + GetCssValue(tableStyle.Shadow) + ";");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds the CSS for a named cell style. An empty name, a missing style or a style without
		/// CellProperties returns "".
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
				// Starts at "middle", so any alignment other than None that is not listed still
				// emits vertical-align: middle.
				string verticalAlign = "middle";
				switch (cellProperties.VerticalAlignment)
				{
				case CellVerticalAlignment.Top:
					verticalAlign = "top";
					break;
				case CellVerticalAlignment.Middle:
					verticalAlign = "middle";
					break;
				case CellVerticalAlignment.Bottom:
					verticalAlign = "bottom";
					break;
				}
				stringBuilder.Append("vertical-align: " + verticalAlign + ";");
			}
			// Border and padding follow the same rules as paragraphs: Style 0 means no border, and
			// each shorthand suppresses the per-side values.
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
			// When wrapping is disabled, nowrap is added so the cell text stays on one line.
			if (!cellProperties.EnableWrap)
			{
				stringBuilder.Append("white-space: nowrap;");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Only the column width is carried over; a missing style or width returns "".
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
		/// Builds the CSS for a named row style. An exact Height takes precedence, so min-height is
		/// written only when Height is null.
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
