/*
 * Lays out page headers and footers and resolves paragraph and text formatting from ODF style
 * chains. qoe places header and footer paragraphs on each laid-out page: qoc measures a footer so
 * it can sit above the bottom margin, and qof breaks paragraphs into lines and draws them, with
 * qod filling page-number and page-count fields first. qoj and qom build formatting objects by
 * walking a style's parent chain with qoh, applying the document default first and then each style
 * from the root down. qok and qon copy only the properties a style sets, so later styles in the
 * chain override earlier ones. qog writes the final page count into fields recorded during layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public partial class TextDocument : Document
	{
		/// <summary>
		/// Returns true as soon as any of the four lists is non-null and non-empty, and false when
		/// all are null or empty.
		/// </summary>
		private bool qoa(IList<IHeaderFooterContent> content, IList<Paragraph> first, IList<Paragraph> second, IList<Paragraph> third)
		{
			if (content != null && content.Count > 0)
			{
				return true;
			}

			if (first != null && first.Count > 0)
			{
				return true;
			}

			if (second != null && second.Count > 0)
			{
				return true;
			}

			if (third != null && third.Count > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Paragraph items in content win: the three fallback lists are used only when content
		/// yields no Paragraph. This includes content that is non-empty but holds only other item
		/// types.
		/// </summary>
		private List<Paragraph> qob(IList<IHeaderFooterContent> content, IList<Paragraph> first, IList<Paragraph> second, IList<Paragraph> third)
		{
			List<Paragraph> list = new List<Paragraph>();

			if (content != null)
			{
				foreach (IHeaderFooterContent headerFooterContent in content)
				{
					Paragraph paragraph = headerFooterContent as Paragraph;
					if (paragraph != null)
					{
						list.Add((Paragraph)headerFooterContent);
					}
				}
			}

			// Fallback lists are appended in the order first, second, third, with nulls skipped.
			if (list.Count == 0)
			{
				if (first != null)
				{
					foreach (Paragraph paragraph in first)
					{
						list.Add(paragraph);
					}
				}

				if (second != null)
				{
					foreach (Paragraph paragraph in second)
					{
						list.Add(paragraph);
					}
				}

				if (third != null)
				{
					foreach (Paragraph paragraph in third)
					{
						list.Add(paragraph);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Measures the height the paragraphs will take at the given width by summing line heights.
		/// Tab stops are not taken from the paragraph style here; the call uses no tab list and a
		/// 36.0 default.
		/// </summary>
		private double qoc(List<Paragraph> paragraphs, double width)
		{
			if (paragraphs == null || paragraphs.Count == 0)
			{
				return 0;
			}

			double result = 0;

			foreach (Paragraph paragraph in paragraphs)
			{
				List<iq> list = qor(null, paragraph.Content, paragraph.Style);
				// Page fields get the fixed value 88 for both arguments, so the measured height
				// does not depend on the real page number or count.
				qod(list, 88, 88);
				List<List<iq>> lines = qqa(list, width, 0.0, null, 36.0);
				if (lines.Count == 0)
				{
					// A paragraph that produces no lines still takes 13.0.
					result += 13.0;
				}
				else
				{
					foreach (List<iq> line in lines)
					{
						result += qpc(line, 1.2, 0.0, 0.0);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Replaces the text of each flagged field with the page number or page count, formatted
		/// with the invariant culture. Clearing the flag means a later call on the same items
		/// leaves the text already set. An item flagged for both gets the page number only.
		/// </summary>
		private void qod(List<iq> blocks, int pageNumber, int pageCount)
		{
			foreach (iq block in blocks)
			{
				if (block.qtp)
				{
					block.qso = pageNumber.ToString(CultureInfo.InvariantCulture);
					block.qtp = false;
				}
				else if (block.qtq)
				{
					block.qso = pageCount.ToString(CultureInfo.InvariantCulture);
					block.qtq = false;
				}
			}
		}

		/// <summary>
		/// Pages come from layout.quj.qwd. A page whose index is beyond layout.quy falls back to
		/// layout.qux, and a null master page gets no header or footer.
		/// </summary>
		private void qoe(iw layout)
		{
			int pageCount = layout.quj.qwd.Count;
			for (int i = 0; i < pageCount; i++)
			{
				MasterPage masterPage = (i < layout.quy.Count) ? layout.quy[i] : layout.qux;
				if (masterPage != null)
				{
					List<Paragraph> header = qny(masterPage, i + 1);
					List<Paragraph> footer = qnz(masterPage, i + 1);
					if ((header != null && header.Count > 0) || (footer != null && footer.Count != 0))
					{
						double pageWidth;
						double pageHeight;
						double marginLeft;
						double marginRight;
						double marginTop;
						double marginBottom;
						qnr(masterPage, out pageWidth, out pageHeight, out marginLeft, out marginRight, out marginTop, out marginBottom);
						// Header and footer both use the content width between the left and right
						// margins.
						double width = pageWidth - marginLeft - marginRight;
						if (header != null && header.Count > 0)
						{
							// Header lines are drawn downward from the top margin. With a page
							// height of 842 and a top margin of 72, drawing starts at 770.
							qof(layout, i, header, marginLeft, width, pageHeight - marginTop, i + 1, pageCount);
						}
						if (footer != null && footer.Count > 0)
						{
							// The footer starts its measured height above the bottom margin, so
							// its last line ends near that margin. With a bottom margin of 72 and
							// a footer height of 28.8, drawing starts at 100.8.
							double footerHeight = qoc(footer, width);
							qof(layout, i, footer, marginLeft, width, marginBottom + footerHeight, i + 1, pageCount);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws paragraphs downward from top, with y growing upward. Each line lowers current by
		/// its height before it is placed, so current is the bottom of the line just drawn.
		/// </summary>
		private void qof(iw layout, int pageIndex, List<Paragraph> paragraphs, double left, double width, double top, int pageNumber, int pageCount)
		{
			double current = top;
			foreach (Paragraph paragraph in paragraphs)
			{
				ip paragraphFormatting = qoj(paragraph.Style);
				List<iq> blocks = qor(null, paragraph.Content, paragraph.Style);
				qod(blocks, pageNumber, pageCount);
				List<List<iq>> list = qqa(blocks, width, 0.0, paragraphFormatting.qsi, paragraphFormatting.qsj);
				if (list.Count == 0)
				{
					// An empty paragraph still moves the cursor down 13.0, matching what qoc
					// counts for it.
					current -= 13.0;
				}
				else
				{
					foreach (List<iq> line in list)
					{
						double lineHeight = qpc(line, 1.2, 0.0, 0.0);
						current -= lineHeight;
						double lineWidth;
						int blockCount;
						qpd(line, out lineWidth, out blockCount);
						double lineLeft = left;
						// Center alignment splits the spare width. With left 72, width 451 and a
						// line width of 100, the line starts at 247.5. End is treated the same as
						// Right.
						if (paragraphFormatting.qrs == TextAlignment.Center)
						{
							lineLeft = left + (width - lineWidth) / 2.0;
						}
						else if (paragraphFormatting.qrs == TextAlignment.Right || paragraphFormatting.qrs == TextAlignment.End)
						{
							lineLeft = left + width - lineWidth;
						}
						double size = qpb(line);
						// The baseline sits 21% of the line's qpb size above the line bottom. With
						// current 755.6 and a size of 12, the baseline is 758.12.
						double baseline = current + size * 0.21;
						qph(layout, pageIndex, line, lineLeft, baseline, current, 0.0);
					}
				}
			}
		}

		/// <summary>
		/// Runs after layout, when the page count is final. It writes that count at each recorded
		/// position in layout.qvc and skips entries whose page index qtu is out of range.
		/// </summary>
		private void qog(iw layout)
		{
			int count = layout.quj.qwd.Count;
			foreach (it field in layout.qvc)
			{
				if (field.qtu >= 0 && field.qtu < layout.quj.qwd.Count)
				{
					layout.quj.qwd[field.qtu].qvx(this.qqi(count.ToString(CultureInfo.InvariantCulture)), field.qtx, field.qty, field.qtv, field.qtw, field.qtz, 0.0);
				}
			}
		}

		/// <summary>
		/// Follows ParentStyle links from the named style for at most 8 levels. It stops on a
		/// missing style or on one already visited, so a cycle ends the walk. The list is reversed
		/// so the root ancestor comes first and the named style last. A null or empty name gives an
		/// empty list.
		/// </summary>
		private List<ParagraphStyle> qoh(string styleName)
		{
			List<ParagraphStyle> styles = new List<ParagraphStyle>();

			string stylename = styleName;
			for (int i = 0; i < 8 && !string.IsNullOrEmpty(stylename); i++)
			{
				ParagraphStyle ps = qne(stylename);
				if (ps == null || styles.Contains(ps))
				{
					break;
				}
				styles.Add(ps);
				stylename = ps.ParentStyle;
			}
			styles.Reverse();
			return styles;
		}

		/// <summary>
		/// Same chain walk as qoh, but over text styles looked up with qnd.
		/// </summary>
		private List<TextStyle> qoi(string styleName)
		{
			List<TextStyle> styles = new List<TextStyle>();

			string stylename = styleName;
			for (int i = 0; i < 8 && !string.IsNullOrEmpty(stylename); i++)
			{
				TextStyle ts = qnd(stylename);
				if (ts == null || styles.Contains(ts))
				{
					break;
				}
				styles.Add(ts);
				stylename = ts.ParentStyle;
			}
			styles.Reverse();
			return styles;
		}

		/// <summary>
		/// The document default paragraph properties go first, then each style from the root down,
		/// so the nearest style wins for each property.
		/// </summary>
		private ip qoj(string styleName)
		{
			ip formatting = new ip();
			if (pjo != null && pjo.DefaultParagraphStyle != null)
			{
				qok(pjo.DefaultParagraphStyle.ParagraphProperties, formatting);
			}

			var list = qoh(styleName);
			foreach (ParagraphStyle paragraphStyle in list)
			{
				qok(paragraphStyle.ParagraphProperties, formatting);
			}
			// The master page name comes from the nearest style in the chain that names one; the
			// search runs from the named style toward the root.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				if (!string.IsNullOrEmpty(list[i].MasterPageName))
				{
					formatting.qsc = list[i].MasterPageName;
					break;
				}
			}

			return formatting;
		}

		/// <summary>
		/// Copies only the properties the style sets into formatting, leaving the rest as
		/// inherited. A null properties object changes nothing.
		/// </summary>
		private void qok(ParagraphProperties properties, ip formatting)
		{
			if (properties == null)
			{
				return;
			}

			if (properties.TextAlignment != TextAlignment.None)
			{
				formatting.qrs = properties.TextAlignment;
			}

			// The general margin sets all four sides. The side-specific margins are checked
			// afterwards, so they override it.
			if (properties.Margin != null)
			{
				formatting.qrt = qmf(properties.Margin);
				formatting.qru = formatting.qrt;
				formatting.qrw = formatting.qrt;
				formatting.qry = formatting.qrt;
				formatting.qrx = true;
				formatting.qrz = true;
			}

			if (properties.LeftMargin != null)
			{
				formatting.qrt = qmf(properties.LeftMargin);
			}

			if (properties.RightMargin != null)
			{
				formatting.qru = qmf(properties.RightMargin);
			}

			if (properties.TextIndent != null)
			{
				formatting.qrv = qmf(properties.TextIndent);
			}

			if (properties.TopMargin != null)
			{
				formatting.qrw = qmf(properties.TopMargin);
				formatting.qrx = true;
			}

			if (properties.BottomMargin != null)
			{
				formatting.qry = qmf(properties.BottomMargin);
				formatting.qrz = true;
			}

			if (!string.IsNullOrEmpty(properties.BackgroundColor))
			{
				formatting.qsa = properties.BackgroundColor;
			}

			if (properties.BreakBefore == Break.Page)
			{
				formatting.qsb = true;
			}

			if (!string.IsNullOrEmpty(properties.FixedLineHeight))
			{
				string text = properties.FixedLineHeight.Trim();

				// In the suffix form, the text before the last character is read as a percentage
				// of 1.2. A value of 150 gives 1.8, and qse is cleared. Values that do not parse,
				// or are zero or less, are ignored.
				if (text.EndsWith(jv.vtr(25206)))
				{
					double percentage;
					if (double.TryParse(text.Substring(0, text.Length - 1), NumberStyles.Any, CultureInfo.InvariantCulture, out percentage) && percentage > 0.0)
					{
						formatting.qsd = percentage / 100.0 * 1.2;
						formatting.qse = 0.0;
					}
				}
				else if (!text.Equals(jv.vtr(51957), StringComparison.OrdinalIgnoreCase))
				{
					// Any other value except the one excluded keyword is read as a length and kept
					// only if it is above 1.0. Values that cannot be parsed are silently ignored.
					try
					{
						double lineHeight = qmf(new Size(text));
						if (lineHeight > 1.0)
						{
							formatting.qse = lineHeight;
						}
					}
					catch
					{
					}
				}
			}

			if (properties.MinimumLineHeight != null)
			{
				formatting.qsf = qmf(properties.MinimumLineHeight);
			}

			if (properties.LineDistance != null)
			{
				formatting.qsg = qmf(properties.LineDistance);
			}

			if (properties.KeepWithNext == Styles.KeepTogether.Always)
			{
				formatting.qsh = true;
			}

			// Positions that are empty, do not parse, or are not positive are dropped. The rest
			// are sorted ascending, and the inherited list is replaced only if at least one stop
			// remains.
			if (properties.TabStops != null && properties.TabStops.Count > 0)
			{
				var list = new List<double>();
				foreach (TabStop tabStop in properties.TabStops)
				{
					if (!string.IsNullOrEmpty(tabStop.Position))
					{
						try
						{
							double position = qmf(new Size(tabStop.Position));
							if (position > 0.0)
							{
								list.Add(position);
							}
						}
						catch
						{
						}
					}
				}
				if (list.Count > 0)
				{
					list.Sort();
					formatting.qsi = list;
				}
			}

			if (properties.TabStopDistance != null)
			{
				double distance = qmf(properties.TabStopDistance);
				if (distance > 1.0)
				{
					formatting.qsj = distance;
				}
			}

			// A visible general border sets all four sides. A side-specific border then overrides
			// its side, and one with style None or Hidden clears that side to null.
			if (qol(properties.Border))
			{
				formatting.qsk = properties.Border;
				formatting.qsl = properties.Border;
				formatting.qsm = properties.Border;
				formatting.qsn = properties.Border;
			}

			if (properties.LeftBorder != null)
			{
				formatting.qsk = (qol(properties.LeftBorder) ? properties.LeftBorder : null);
			}

			if (properties.RightBorder != null)
			{
				formatting.qsl = (qol(properties.RightBorder) ? properties.RightBorder : null);
			}

			if (properties.TopBorder != null)
			{
				formatting.qsm = (qol(properties.TopBorder) ? properties.TopBorder : null);
			}

			if (properties.BottomBorder != null)
			{
				formatting.qsn = (qol(properties.BottomBorder) ? properties.BottomBorder : null);
			}
		}

		/// <summary>
		/// A border counts as visible only when it is non-null and its style is neither None nor
		/// Hidden.
		/// </summary>
		private bool qol(Border border)
		{
			if (border == null)
			{
				return false;
			}

			if (border.Style == BorderStyle.None || border.Style == BorderStyle.Hidden)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds character formatting from the same paragraph style chain as qoj, applying the
		/// document default text properties first.
		/// </summary>
		private io qom(string styleName)
		{
			io formatting = new io();

			if (pjo != null && pjo.DefaultParagraphStyle != null)
			{
				qon(pjo.DefaultParagraphStyle.TextProperties, formatting);
			}
			
			var list = qoh(styleName);
			foreach (ParagraphStyle paragraphStyle in list)
			{
				qon(paragraphStyle.TextProperties, formatting);
			}
			
			return formatting;
		}

		private void qon(TextProperties properties, io formatting)
		{
			if (properties == null)
			{
				return;
			}

			// Percentage font sizes and sizes that are zero or less are ignored. qrd records that
			// a size was set.
			if (properties.FontSize != null)
			{
				if (properties.FontSize.Unit != Unit.Percent)
				{
					double fontSize = qmf(properties.FontSize);
					if (fontSize > 0.0)
					{
						formatting.qrc = fontSize;
						formatting.qrd = true;
					}
				}
			}

			// Bold and the weights 700 to 900 set qrf, and Normal clears it. Either way qrg
			// records that a weight was given; any other weight leaves both unchanged.
			if (properties.FontWeight == FontWeight.Bold || properties.FontWeight == FontWeight.Weight700 || properties.FontWeight == FontWeight.Weight800 || properties.FontWeight == FontWeight.Weight900)
			{
				formatting.qrf = true;
				formatting.qrg = true;
			}
			else if (properties.FontWeight == FontWeight.Normal)
			{
				formatting.qrf = false;
				formatting.qrg = true;
			}

			if (properties.FontStyleType == FontStyleType.Italic || properties.FontStyleType == FontStyleType.Oblique)
			{
				formatting.qrh = true;
			}
			else if (properties.FontStyleType == FontStyleType.Normal)
			{
				formatting.qrh = false;
			}

			if (!string.IsNullOrEmpty(properties.Color))
			{
				formatting.qri = properties.Color;
			}

			if (!string.IsNullOrEmpty(properties.BackgroundColor))
			{
				formatting.qrj = properties.BackgroundColor;
			}

			// With any underline style other than None, a Double type sets qrl and every other
			// type sets qrk.
			if (properties.UnderlineStyle != UnderlineStyle.None)
			{
				if (properties.UnderlineType == UnderlineType.Double)
				{
					formatting.qrl = true;
				}
				else
				{
					formatting.qrk = true;
				}
			}

			if (!string.IsNullOrEmpty(properties.UnderlineColor))
			{
				formatting.qrm = properties.UnderlineColor;
			}

			// A double line-through sets qro, and any other line-through type sets qrn.
			if (properties.TextLineThrough != LineType.None)
			{
				if (properties.TextLineThrough == LineType.Double)
				{
					formatting.qro = true;
				}
				else
				{
					formatting.qrn = true;
				}
			}

			if (properties.TextPosition != null && !string.IsNullOrEmpty(properties.TextPosition.VerticalPosition))
			{
				string verticalPosition = properties.TextPosition.VerticalPosition;

				// The first two matches set qrq, and the third sets qrp. A value that matches none
				// of them leaves both unchanged.
				if (verticalPosition.StartsWith(jv.vtr(4108)))
				{
					formatting.qrq = true;
				}
				else if (verticalPosition.Contains(jv.vtr(7894)))
				{
					formatting.qrq = true;
				}
				else if (verticalPosition.Contains(jv.vtr(53901)) || verticalPosition.Contains(jv.vtr(25206)))
				{
					formatting.qrp = true;
				}
			}

			// A negative index from qoq means no font was resolved, and the inherited font is
			// kept.
			int fontIndex = this.qoq(properties.Font, properties.FontFamily, properties.GenericFontFamily);
			if (fontIndex >= 0)
			{
				formatting.qre = fontIndex;
			}
		}
	}
}
