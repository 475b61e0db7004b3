/*
 * Renders a Word document's runs as HTML by appending to a shared StringBuilder. WriteRun turns
 * one run's character formatting into an inline CSS style on a div, then writes the run's content
 * items. It hands symbols, drawings and note references to helper writers. Note references look up
 * the footnotes or endnotes fields by ID and send the note's runs and hyperlinks back through
 * WriteRun, nested inside a sup element. Hyperlinks, simple fields and tables also route their
 * runs to WriteRun, and every writer here writes nothing for a null argument.
 */
using System;
using System.Text;

namespace Independentsoft.Office.Word
{
	public partial class WordDocument : OfficeDocument
	{
		/// <summary>
		/// Each while loop in this file runs at most once and ends in break, so it acts as a null
		/// guard: a null run appends nothing. Every property below adds one declaration to a single
		/// style attribute. When the same CSS property appears twice, the later declaration
		/// replaces the earlier one.
		/// </summary>
		private void WriteRun(StringBuilder b, Run x)
		{
			while (x != null)
			{
				b.Append("<div style=\"margin:0; margin-right: 0px; display:table-cell; ");
				if (!string.IsNullOrEmpty(x.AsciiFont))
				{
					b.Append("font-family:'" + Util.EncodeEscapeCharacters(x.AsciiFont) + "'; ");
				}
				if (x.FontSize > 0)
				{
					// FontSize is in half-points, so 24 gives 12pt and 21 gives 10.5pt; a zero or
					// negative size adds no font-size.
					b.Append("font-size:" + x.FontSize / 2.0 + "pt; ");
				}
				if (x.Bold == ExtendedBoolean.True)
				{
					b.Append("font-weight:bold; ");
				}
				if (x.Italic == ExtendedBoolean.True)
				{
					b.Append("font-style:italic; ");
				}
				if (x.Underline != null && x.Underline.Pattern != UnderlinePattern.None)
				{
					// Thick and thin variants of a pattern share one CSS style, and the dash-dot
					// patterns map to dashed. Thick is approximated by a 2pt value, and any
					// pattern not listed falls back to a plain underline.
					switch (x.Underline.Pattern)
					{
						case UnderlinePattern.Single:
							b.Append("text-decoration:underline; ");
							break;
						case UnderlinePattern.Double:
							b.Append("text-decoration:underline double; ");
							break;
						case UnderlinePattern.Thick:
							b.Append("text-decoration:underline 2pt; ");
							break;
						case UnderlinePattern.Dotted:
						case UnderlinePattern.ThickDotted:
							b.Append("text-decoration:underline dotted; ");
							break;
						case UnderlinePattern.Dashed:
						case UnderlinePattern.ThickDashed:
						case UnderlinePattern.LongDashed:
						case UnderlinePattern.ThickLongDashed:
							b.Append("text-decoration:underline dashed; ");
							break;
						case UnderlinePattern.ThickDashDot:
						case UnderlinePattern.DashDot:
							b.Append("text-decoration:underline dashed; ");
							break;
						case UnderlinePattern.ThickDashDotDot:
						case UnderlinePattern.DashDotDot:
							b.Append("text-decoration:underline dashed; ");
							break;
						case UnderlinePattern.Wave:
						case UnderlinePattern.DoubleWave:
						case UnderlinePattern.HeavyWave:
							b.Append("text-decoration:underline wavy; ");
							break;
						case UnderlinePattern.NonSpaceCharactersOnly:
							b.Append("text-decoration:underline; ");
							break;
						default:
							b.Append("text-decoration:underline; ");
							break;
					}
					// Only a six-character value other than auto is parsed. The color is written
					// only when ColorARGB returns a positive number, formatted back as six
					// uppercase hex digits.
					if (x.Underline.Color != null && x.Underline.Color != "auto" && x.Underline.Color.Length == 6)
					{
						int underlineColor = ColorARGB(x.Underline.Color);
						if (underlineColor > 0)
						{
							b.Append("text-decoration-color:#" + underlineColor.ToString("X6") + "; ");
						}
					}
				}
				// These come after the underline, so a strikethrough replaces the underline's
				// text-decoration instead of adding to it; with both set, double replaces single,
				// and outline below replaces all of them.
				if (x.SingleStrikethrough == ExtendedBoolean.True)
				{
					b.Append("text-decoration:line-through; ");
				}
				if (x.DoubleStrikethrough == ExtendedBoolean.True)
				{
					b.Append("text-decoration:line-through double; ");
				}
				if (x.Color != null && x.Color.Color != null && x.Color.Color != "auto" && x.Color.Color.Length == 6)
				{
					int runColor = ColorARGB(x.Color.Color);
					if (runColor > 0)
					{
						b.Append("color:#" + runColor.ToString("X6") + "; ");
					}
				}
				// GetHighlightColorValue maps the named highlight to a hex string; a null result
				// writes nothing.
				if (x.HighlightColor != HighlightColor.None)
				{
					string highlightHex = GetHighlightColorValue(x.HighlightColor);
					if (highlightHex != null)
					{
						int hlColor = ColorARGB(highlightHex);
						if (hlColor > 0)
						{
							b.Append("background-color:#" + hlColor.ToString("X6") + "; ");
						}
					}
				}
				// Shading is appended after the highlight, so when both are set the shading
				// background is the one that applies.
				if (x.Shading != null && x.Shading.BackgroundColor != null && x.Shading.BackgroundColor != "auto" && x.Shading.BackgroundColor.Length == 6)
				{
					int shadingColor = ColorARGB(x.Shading.BackgroundColor);
					if (shadingColor > 0)
					{
						b.Append("background-color:#" + shadingColor.ToString("X6") + "; ");
					}
				}
				if (x.SmallCaps == ExtendedBoolean.True)
				{
					b.Append("font-variant:small-caps; ");
				}
				if (x.CapitalLetters == ExtendedBoolean.True)
				{
					b.Append("text-transform:uppercase; ");
				}
				if (x.VerticalAlignment == VerticalAlignment.Superscript)
				{
					b.Append("vertical-align:super; ");
				}
				else if (x.VerticalAlignment == VerticalAlignment.Subscript)
				{
					b.Append("vertical-align:sub; ");
				}
				// Shadow, emboss and imprint all set text-shadow, so the last enabled one in this
				// order takes effect.
				if (x.Shadow == ExtendedBoolean.True)
				{
					b.Append("text-shadow:1px 1px 1px gray; ");
				}
				if (x.Outline == ExtendedBoolean.True)
				{
					b.Append("text-decoration:outline; ");
				}
				if (x.Emboss == ExtendedBoolean.True)
				{
					b.Append("text-shadow:1px 1px 0 0 #000; ");
				}
				if (x.Imprint == ExtendedBoolean.True)
				{
					b.Append("text-shadow:-1px -1px 0 0 #000; ");
				}
				if (x.HiddenText == ExtendedBoolean.True)
				{
					b.Append("display:none; ");
				}
				// int.MinValue counts as unset, like zero. Spacing is in twentieths of a point,
				// so 20 gives 1pt and 10 gives 0.5pt.
				if (x.Spacing != 0 && x.Spacing != int.MinValue)
				{
					double letterSpacing = x.Spacing / 20.0;
					b.Append("letter-spacing:" + letterSpacing + "pt; ");
				}
				// TextScale is a percentage: 100 and non-positive values are skipped, and 150
				// gives scaleX(1.5).
				if (x.TextScale > 0 && x.TextScale != 100)
				{
					b.Append("transform:scaleX(" + x.TextScale / 100.0 + "); ");
				}
				if (x.RightToLeft == ExtendedBoolean.True)
				{
					b.Append("direction:rtl; ");
				}
				// Nil and None both mean no border; any other style becomes a CSS border shorthand
				// built by GetBorderCss.
				if (x.Border != null && x.Border.Style != StandardBorderStyle.Nil && x.Border.Style != StandardBorderStyle.None)
				{
					b.Append("border:");
					b.Append(GetBorderCss(x.Border) + "; ");
				}
				// Any positive FontKern turns kerning on; its size does not change the output.
				if (x.FontKern > 0)
				{
					b.Append("font-kerning:normal; ");
				}
				b.Append("\">");
				if (x.Content != null)
				{
					foreach (IRunContent item in x.Content)
					{
						// Content items are written in order, matched by type; an item of any
						// other type adds nothing.
						if (item is Text)
						{
							string text = ((Text)item).Value;
							if (text != null)
							{
								b.Append(Util.EncodeEscapeCharacters(text));
							}
						}
						else if (item is Tab)
						{
							// A tab becomes four non-breaking spaces, because HTML collapses
							// ordinary whitespace.
							b.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
						}
						else if (item is Break)
						{
							Break br = (Break)item;
							// A page break draws a horizontal rule; column breaks and every other
							// break type become a line break.
							if (br.Type == BreakType.Page)
							{
								b.Append("<hr style=\"border-style:solid\"/>");
							}
							else if (br.Type == BreakType.Column)
							{
								b.Append("<br />");
							}
							else
							{
								b.Append("<br />");
							}
						}
						else if (item is DrawingObject)
						{
							WriteDrawingObject(b, (DrawingObject)item);
						}
						else if (item is Symbol)
						{
							WriteSymbol(b, (Symbol)item);
						}
						else if (item is NonBreakingHyphen)
						{
							// A non-breaking hyphen is written as a plain hyphen, and a soft
							// hyphen as the &#173; entity, which a browser shows only where the
							// line wraps.
							b.Append("-");
						}
						else if (item is SoftHyphen)
						{
							b.Append("&#173;");
						}
						else if (item is CarriageReturn)
						{
							b.Append("<br />");
						}
						else if (item is Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference)
						{
							// Note references render the note's text through WriteRun again, so a
							// reference inside a note's text nests another sup.
							WriteFootnoteReferenceHtml(b, (Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference)item);
						}
						else if (item is Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference)
						{
							WriteEndnoteReferenceHtml(b, (Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference)item);
						}
					}
				}
				b.Append("</div>");
				break;
			}
		}

		/// <summary>
		/// Character holds the symbol code as a hex string. An empty value writes nothing, and a
		/// value Convert.ToInt32 cannot parse as hex writes a single space.
		/// </summary>
		private void WriteSymbol(StringBuilder b, Symbol x)
		{
			while (x != null)
			{
				if (string.IsNullOrEmpty(x.Character))
				{
					break;
				}
				try
				{
					int code = System.Convert.ToInt32(x.Character, 16);
					if (!string.IsNullOrEmpty(x.Font))
					{
						// With a font set, the entity is wrapped in a span naming that font, so
						// the symbol is drawn in its own font.
						b.Append("<span style=\"font-family:'" + Util.EncodeEscapeCharacters(x.Font) + "'\">&#x" + code + ";</span>");
					}
					else
					{
						b.Append("&#x" + code + ";");
					}
				}
				catch
				{
					b.Append(" ");
				}
				break;
			}
		}

		/// <summary>
		/// Writes a sup element holding a fixed asterisk marker and the text of the footnote with a
		/// matching ID. The footnotes field is searched in order, and the first match with content
		/// ends the search. A match with null content is passed over for later ones. Only top-level
		/// paragraphs are rendered, and only their runs and hyperlinks.
		/// </summary>
		private void WriteFootnoteReferenceHtml(StringBuilder b, Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference x)
		{
			while (x != null)
			{
				b.Append("<sup>");
				b.Append("*");
				if (footnotes != null && footnotes.Footnotes != null)
				{
					foreach (Independentsoft.Office.Word.FootnoteEndnote.Footnote item in footnotes.Footnotes)
					{
						if (item.ID != x.ID)
						{
							continue;
						}
						if (item.Content != null)
						{
							foreach (IBlockElement item2 in item.Content)
							{
								if (item2 is Paragraph)
								{
									Paragraph p = (Paragraph)item2;
									if (p.Content != null)
									{
										foreach (IParagraphContent item3 in p.Content)
										{
											if (item3 is Run)
											{
												WriteRun(b, (Run)item3);
											}
											else if (item3 is Hyperlink)
											{
												WriteHyperlink(b, (Hyperlink)item3);
											}
										}
									}
								}
							}
							break;
						}
					}
				}
				b.Append("</sup>");
				break;
			}
		}

		/// <summary>
		/// Follows the same steps as WriteFootnoteReferenceHtml, searching the endnotes field and
		/// using the letter i as the marker.
		/// </summary>
		private void WriteEndnoteReferenceHtml(StringBuilder b, Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference x)
		{
			while (x != null)
			{
				b.Append("<sup>");
				b.Append("i");
				if (endnotes != null && endnotes.Endnotes != null)
				{
					foreach (Independentsoft.Office.Word.FootnoteEndnote.Endnote item in endnotes.Endnotes)
					{
						if (item.ID != x.ID)
						{
							continue;
						}
						if (item.Content != null)
						{
							foreach (IBlockElement item2 in item.Content)
							{
								if (item2 is Paragraph)
								{
									Paragraph p = (Paragraph)item2;
									if (p.Content != null)
									{
										foreach (IParagraphContent item3 in p.Content)
										{
											if (item3 is Run)
											{
												WriteRun(b, (Run)item3);
											}
											else if (item3 is Hyperlink)
											{
												WriteHyperlink(b, (Hyperlink)item3);
											}
										}
									}
								}
							}
							break;
						}
					}
				}
				b.Append("</sup>");
				break;
			}
		}

		/// <summary>
		/// Target takes precedence over Anchor, and an anchor becomes a fragment link such as
		/// #intro. An href whose scheme is script or data is emptied before it is written. Only Run
		/// children of the hyperlink are rendered.
		/// </summary>
		private void WriteHyperlink(StringBuilder b, Hyperlink x)
		{
			while (x != null)
			{
				string href = "";
				if (!string.IsNullOrEmpty(x.Target))
				{
					href = x.Target;
				}
				else if (!string.IsNullOrEmpty(x.Anchor))
				{
					href = "#" + x.Anchor;
				}
				if (IsScriptUrl(href))
				{
					href = "";
				}
				b.Append("<a href=\"" + Util.EncodeEscapeCharacters(href) + "\">");
				if (x.Content != null)
				{
					foreach (IParagraphContent item in x.Content)
					{
						if (item is Run)
						{
							WriteRun(b, (Run)item);
						}
					}
				}
				b.Append("</a>");
				break;
			}
		}

		/// <summary>
		/// Takes the scheme as everything before the first colon, dropping whitespace and control
		/// characters and lowercasing. A scheme written as JAVA SCRIPT with a space or tab
		/// therefore still yields javascript and returns true. A URL with no colon, including the
		/// empty string, returns false, and docs/a:b has scheme docs/a and returns false.
		/// </summary>
		private static bool IsScriptUrl(string url)
		{
			int colon = url.IndexOf(':');
			if (colon < 0)
			{
				return false;
			}
			StringBuilder scheme = new StringBuilder();
			for (int i = 0; i < colon; i++)
			{
				char c = url[i];
				if (!char.IsWhiteSpace(c) && !char.IsControl(c))
				{
					scheme.Append(char.ToLowerInvariant(c));
				}
			}
			string s = scheme.ToString();
			return s == "javascript" || s == "vbscript" || s == "data";
		}

		/// <summary>
		/// Writes the field's content runs and hyperlinks in order and skips any other content; a
		/// null Content writes nothing.
		/// </summary>
		private void WriteSimpleField(StringBuilder b, Independentsoft.Office.Word.Fields.SimpleField x)
		{
			while (x != null)
			{
				if (x.Content == null)
				{
					break;
				}
				foreach (IParagraphContent item in x.Content)
				{
					Run r = item as Run;
					if (r != null)
					{
						WriteRun(b, r);
					}
					else if (item is Hyperlink)
					{
						WriteHyperlink(b, (Hyperlink)item);
					}
				}
				break;
			}
		}

		/// <summary>
		/// Passes each Row of the table's content, in order, to the Row overload of Write and skips
		/// any other row content; a null table or null content writes nothing.
		/// </summary>
		private void WriteTable(StringBuilder b, Independentsoft.Office.Word.Tables.Table x)
		{
			while (x != null && x.Content != null)
			{
				int[] colWidths = null;
				if (x.Grid != null && x.Grid.Columns != null && x.Grid.Columns.Count > 0)
				{
					colWidths = new int[x.Grid.Columns.Count];
					for (int c = 0; c < x.Grid.Columns.Count; c++)
					{
						// Grid widths are converted to EMU and divided by 635, the number of EMU
						// in a twentieth of a point (12700 per point over 20). A one-inch column
						// of 914400 EMU therefore gives 1440.
						long cu = x.Grid.Columns[c].Width.ToEnglishMetricUnit();
						colWidths[c] = (int)(cu / 635L);
					}
				}
				foreach (Independentsoft.Office.Word.Tables.IRowContent item in x.Content)
				{
					if (item is Independentsoft.Office.Word.Tables.Row)
					{
						Write(b, (Independentsoft.Office.Word.Tables.Row)item);
					}
				}
				break;
			}
		}
	}
}
