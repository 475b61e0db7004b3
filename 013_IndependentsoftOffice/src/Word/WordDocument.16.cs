/*
 * Converts Word paragraph content into a flat list of PdfTextLine pieces (text, tabs, breaks,
 * images, note markers) and lays each paragraph onto PDF pages. ProcessParagraph works out
 * indentation, numbering, heading size and page breaks, gathers the paragraph's pieces through
 * GetLines, then hands them to SplitLines and AddParagraphLines. Runs go through ProcessRun, which
 * keeps a stack of open complex fields in the shared FieldState: Begin pushes, Separator or End
 * evaluates the gathered code, and End pops. PAGE and NUMPAGES fields become a "1" line flagged
 * IsPageNumber or IsPageCount instead of the field's stored result. Footnote and endnote numbers
 * come from counters on PdfGraphicsInfo, so they follow the order in which references are
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Word
{
	public partial class WordDocument : OfficeDocument
	{
		/// <summary>
		/// Classifies the field by its parsed type or by its trimmed, uppercased code text, so "
		/// page \* MERGEFORMAT " counts as a page number. Title and Author fields use the document
		/// properties only when those are non-empty. Any other field, or an empty property, falls
		/// back to rendering the field's stored content with the same FieldState.
		/// </summary>
		private void ProcessSimpleField(PdfGraphicsInfo graphicsInfo, Independentsoft.Office.Word.Fields.SimpleField simpleField, TextStyleInfo textLayoutInfo, FieldState fieldState, List<PdfTextLine> lines)
		{
			// An empty string when Codes is missing, so every StartsWith test below is false and
			// only the Field type decides.
			string item = (!string.IsNullOrEmpty(simpleField.Codes)) ? simpleField.Codes.Trim().ToUpperInvariant() : "";
			bool isPage = simpleField.Field is Independentsoft.Office.Word.Fields.Page || (item.StartsWith("PAGE") && !item.StartsWith("PAGENO"));
			bool isNumPages = simpleField.Field is Independentsoft.Office.Word.Fields.NumberOfPages || item.StartsWith("NUMPAGES") || item.StartsWith("NUMPAGES*CHARFORMAT");
			if (isPage)
			{
				// The line gets text "1" and its width. IsPageNumber marks it as the page number
				// field rather than literal text.
				PdfTextLine pdfTextLine = CreateLine("1", textLayoutInfo);
				pdfTextLine.IsPageNumber = true;
				lines.Add(pdfTextLine);
				return;
			}
			if (isNumPages)
			{
				PdfTextLine pdfTextLine = CreateLine("1", textLayoutInfo);
				pdfTextLine.IsPageCount = true;
				lines.Add(pdfTextLine);
				return;
			}
			if (simpleField.Field is Independentsoft.Office.Word.Fields.Title && !string.IsNullOrEmpty(Title))
			{
				lines.Add(CreateLine(Title, textLayoutInfo));
				return;
			}
			if (simpleField.Field is Independentsoft.Office.Word.Fields.Author && !string.IsNullOrEmpty(Creator))
			{
				lines.Add(CreateLine(Creator, textLayoutInfo));
				return;
			}
			// The stored result content is rendered as ordinary paragraph content, which may hold
			// further runs and fields.
			if (null != simpleField.Content)
			{
				foreach (IParagraphContent item2 in simpleField.Content)
				{
					ProcessParagraphContent(graphicsInfo, item2, textLayoutInfo, fieldState, lines);
				}
			}
		}

		/// <summary>
		/// Applies the run's named styles and then its direct properties to a copy of the inherited
		/// style. It then walks the content, routing field markers, field code and visible content
		/// by the state of the innermost open complex field.
		/// </summary>
		private void ProcessRun(PdfGraphicsInfo graphicsInfo, Run run, TextStyleInfo textLayoutInfo, FieldState fieldState, List<PdfTextLine> lines)
		{
			if (null != run)
			{
				if (null == run.Content)
				{
					return;
				}
				// Cloning keeps this run's formatting from leaking into the caller's style, which
				// later runs of the paragraph reuse.
				TextStyleInfo textStyleInfo = textLayoutInfo.Clone();
				if (!string.IsNullOrEmpty(run.StyleName))
				{
					List<Independentsoft.Office.Word.Styles.Style> runStyles = GetStyles(run.StyleName);
					foreach (Independentsoft.Office.Word.Styles.Style item in runStyles)
					{
						if (item.RunProperties != null)
						{
							ApplyProperties(item.RunProperties, textStyleInfo);
						}
					}
				}
				// Direct run properties are applied after the style properties, so they are
				// applied last.
				ApplyProperties(run, textStyleInfo);
				foreach (IRunContent item2 in run.Content)
				{
					Independentsoft.Office.Word.Fields.ComplexField complexField;
					Text val;
					if ((complexField = (item2 as Independentsoft.Office.Word.Fields.ComplexField)) != null)
					{
						if (complexField.CharacterType == Independentsoft.Office.Word.Fields.ComplexFieldCharacterType.Begin)
						{
							// Fields nest: each Begin pushes a FieldInfo, and fieldState.Last is
							// always the innermost open field.
							fieldState.Fields.Add(new FieldInfo());
						}
						else if (complexField.CharacterType == Independentsoft.Office.Word.Fields.ComplexFieldCharacterType.Separator)
						{
							FieldInfo fieldInfo;
							if ((fieldInfo = fieldState.Last) != null)
							{
								// The code is complete at the separator, so it is evaluated now;
								// page fields add their placeholder line here, before any stored
								// result appears.
								fieldInfo.SeparatorExists = true;
								ProcessFieldCode(fieldInfo, textStyleInfo, lines);
							}
						}
						else if (complexField.CharacterType == Independentsoft.Office.Word.Fields.ComplexFieldCharacterType.End)
						{
							FieldInfo fieldInfo2;
							if ((fieldInfo2 = fieldState.Last) != null)
							{
								// A field with no separator has no stored result, so its code is
								// evaluated at End instead. A Begin with no matching End leaves
								// its FieldInfo on the stack.
								if (!fieldInfo2.SeparatorExists)
								{
									ProcessFieldCode(fieldInfo2, textStyleInfo, lines);
								}
								// Pops only the innermost field, so the enclosing field becomes
								// Last again.
								fieldState.Fields.RemoveAt(fieldState.Fields.Count - 1);
							}
						}
					}
					else if (item2 is FieldCode)
					{
						// Code text is collected only before the separator. Code outside any open
						// field is dropped.
						FieldInfo fieldInfo3;
						if ((fieldInfo3 = fieldState.Last) != null)
						{
							if (!fieldInfo3.SeparatorExists)
							{
								fieldInfo3.Code.Append(((FieldCode)item2).Value);
							}
						}
					}
					else
					{
						FieldInfo fieldInfo4 = fieldState.Last;
						// While in the code part, or in the result of a PAGE or NUMPAGES field
						// (ValueEnabled), Text is dropped so the stored page number "3" is not
						// printed beside the placeholder. Other content is passed with insideField
						// true, which ProcessRunContent ignores. For the result of any other
						// field, such as a HYPERLINK, ValueEnabled is false and the text falls
						// through to normal rendering.
						if (fieldInfo4 != null && (!fieldInfo4.SeparatorExists || fieldInfo4.ValueEnabled))
						{
							if (!(item2 is Text))
							{
								ProcessRunContent(graphicsInfo, item2, textStyleInfo, lines, true);
							}
						}
						else if ((val = (item2 as Text)) != null)
						{
							string value = val.Value;
							if (!string.IsNullOrEmpty(value))
							{
								ProcessText(lines, value, textStyleInfo);
							}
						}
						else
						{
							ProcessRunContent(graphicsInfo, item2, textStyleInfo, lines, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only page number and page count codes are recognised. ValueEnabled records whether the
		/// stored result must be hidden. "PAGEREF _Toc1 \h" is excluded by the PAGEREF test, so its
		/// stored result text is shown.
		/// </summary>
		private void ProcessFieldCode(FieldInfo info, TextStyleInfo defaultStyle, List<PdfTextLine> lines)
		{
			string text = info.Code.ToString().Trim().ToUpperInvariant();
			if (text.StartsWith("PAGE") && !text.StartsWith("PAGENO") && !text.StartsWith("PAGEREF"))
			{
				PdfTextLine pdfTextLine = CreateLine("1", defaultStyle);
				pdfTextLine.IsPageNumber = true;
				lines.Add(pdfTextLine);
				info.ValueEnabled = true;
				return;
			}
			if (text.StartsWith("NUMPAGES") || text.StartsWith("NUMPAGES*CHARFORMAT"))
			{
				PdfTextLine pdfTextLine2 = CreateLine("1", defaultStyle);
				pdfTextLine2.IsPageCount = true;
				lines.Add(pdfTextLine2);
				info.ValueEnabled = true;
				return;
			}
			info.ValueEnabled = false;
		}

		/// <summary>
		/// Turns one non-text run element into a PdfTextLine. Whenever insideField is true every
		/// handled type returns without output, and unhandled types produce nothing at all.
		/// </summary>
		private void ProcessRunContent(PdfGraphicsInfo graphicsInfo, IRunContent content, TextStyleInfo info, List<PdfTextLine> lines, bool insideField)
		{
			if (content is Tab)
			{
				if (insideField)
				{
					return;
				}
				// A tab is a text-less marker carrying size and font, which leaves its width to
				// later layout.
				PdfTextLine pdfTextLine = new PdfTextLine();
				pdfTextLine.IsTab = true;
				pdfTextLine.Size = info.Size;
				pdfTextLine.Font = info.Font;
				lines.Add(pdfTextLine);
				return;
			}
			Break @break;
			if ((@break = (content as Break)) != null)
			{
				if (insideField)
				{
					return;
				}
				// Only BreakType.Page sets PageBreak; every other break type becomes a line break.
				PdfTextLine pdfTextLine2 = new PdfTextLine();
				pdfTextLine2.Size = info.Size;
				// Only BreakType.Page counts as a page break; any other break type becomes a line
				// break.
				if (@break.Type == BreakType.Page)
				{
					pdfTextLine2.PageBreak = true;
				}
				else
				{
					pdfTextLine2.LineBreak = true;
				}
				lines.Add(pdfTextLine2);
				return;
			}
			if (content is CarriageReturn)
			{
				if (insideField)
				{
					return;
				}
				// A carriage return is treated like a plain line break.
				PdfTextLine pdfTextLine3 = new PdfTextLine();
				pdfTextLine3.LineBreak = true;
				pdfTextLine3.Size = info.Size;
				lines.Add(pdfTextLine3);
				return;
			}
			DrawingObject drawingObject;
			if ((drawingObject = (content as DrawingObject)) != null)
			{
				if (insideField)
				{
					return;
				}
				// GetImage returns null when no usable picture data is found; the drawing is then
				// skipped.
				PdfTextLine pdfTextLine4 = GetImage(drawingObject, info);
				if (pdfTextLine4 != null)
				{
					lines.Add(pdfTextLine4);
				}
				return;
			}
			Symbol symbol;
			if ((symbol = (content as Symbol)) != null)
			{
				if (insideField)
				{
					return;
				}
				try
				{
					// Symbol characters are hex strings. Values from 0xF000 to 0xF0FF (Unicode
					// private use area) are shifted down to 0x00–0xFF, e.g. "F0B7" = 61623 becomes
					// 183.
					int num = Convert.ToInt32(symbol.Character, 16);
					if (num >= 61440 && num <= 61695)
					{
						num -= 61440;
					}
					string text = (symbol.Font != null) ? symbol.Font.ToLowerInvariant() : "";
					string text2;
					// Symbol, Wingdings and Zapf Dingbats glyphs go through GetCharacter. Other
					// fonts treat the number as a Unicode code point. A bad hex string or an
					// invalid code point throws, and the catch below skips the symbol.
					if (text.Contains("symbol") || text.Contains("wingding") || text.Contains("zapfding"))
					{
						text2 = GetCharacter((char)num);
					}
					else
					{
						text2 = char.ConvertFromUtf32(num);
					}
					if (!string.IsNullOrEmpty(text2))
					{
						lines.Add(CreateLine(text2, info));
					}
				}
				catch
				{
				}
				return;
			}
			if (content is NonBreakingHyphen)
			{
				if (insideField)
				{
					return;
				}
				// A non-breaking hyphen is drawn as a plain hyphen.
				lines.Add(CreateLine("-", info));
				return;
			}
			Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference footnoteReference;
			if ((footnoteReference = (content as Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference)) != null)
			{
				if (insideField)
				{
					return;
				}
				// Note numbering needs the counters on graphicsInfo, so without it the reference
				// is dropped.
				if (null == graphicsInfo)
				{
					return;
				}
				Independentsoft.Office.Word.FootnoteEndnote.Footnote footnote = GetFootnote(footnoteReference.ID);
				// Incremented before formatting, so the first footnote is "1". The note's plain
				// text travels with the superscript line, or is empty when the ID is not found.
				graphicsInfo.FootnoteNumber++;
				string text3 = graphicsInfo.FootnoteNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
				PdfTextLine pdfTextLine5 = CreateLine(text3, info);
				pdfTextLine5.Sup = true;
				pdfTextLine5.Footnote = new PdfNote(text3, (footnote != null) ? GetPlainText(footnote.Content) : "");
				lines.Add(pdfTextLine5);
				return;
			}
			Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference endnoteReference;
			// Any remaining content type produces no output.
			if ((endnoteReference = (content as Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference)) == null)
			{
				return;
			}
			if (insideField)
			{
				return;
			}
			if (null == graphicsInfo)
			{
				return;
			}
			// Unlike footnotes, endnote text is collected in graphicsInfo.Endnotes rather than
			// attached to the marker line.
			Independentsoft.Office.Word.FootnoteEndnote.Endnote endnote = GetEndnote(endnoteReference.ID);
			graphicsInfo.EndnoteNumber++;
			string text4 = graphicsInfo.EndnoteNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
			PdfTextLine pdfTextLine6 = CreateLine(text4, info);
			pdfTextLine6.Sup = true;
			lines.Add(pdfTextLine6);
			graphicsInfo.Endnotes.Add(new PdfNote(text4, (endnote != null) ? GetPlainText(endnote.Content) : ""));
		}

		/// <summary>
		/// Copies the style into a new text line. Caps and small caps uppercase the text with the
		/// current culture, and small caps also shrink the size to 85% (12 pt gives 10.2 pt). The
		/// width is computed after the case change so it matches the drawn text.
		/// </summary>
		private PdfTextLine CreateLine(string text, TextStyleInfo info)
		{
			PdfTextLine pdfTextLine = new PdfTextLine();
			if (text != null && (info.ToCase || info.SmallCaps))
			{
				text = text.ToUpper();
			}
			pdfTextLine.Text = text;
			pdfTextLine.Size = ((!info.SmallCaps) ? info.Size : (info.Size * 0.85));
			pdfTextLine.SizeSpecified = info.SizeSpecified;
			pdfTextLine.Font = info.Font;
			pdfTextLine.Bold = info.Bold;
			pdfTextLine.BoldSpecified = info.BoldSpecified;
			pdfTextLine.Italic = info.Italic;
			pdfTextLine.Width = CalculateWidth(info, pdfTextLine.Text);
			pdfTextLine.Underline = info.Underline;
			pdfTextLine.StrikeThrought = info.StrikeThrought;
			pdfTextLine.DoubleStrikeThrought = info.DoubleStrikeThrought;
			pdfTextLine.Color = info.Color;
			pdfTextLine.Highlight = info.Highlight;
			pdfTextLine.ShadingColor = info.Shading;
			pdfTextLine.CharacterSpacing = info.Spacing;
			pdfTextLine.Sup = info.Sup;
			pdfTextLine.Sub = info.Sub;
			pdfTextLine.Offset = info.Offset;
			return pdfTextLine;
		}

		/// <summary>
		/// Inline placement is checked before anchored placement. Sizes are in EMU, and 12700 EMU
		/// is one point, so 1828800 EMU becomes 144 pt. A missing or non-positive side defaults to
		/// 144 pt, and missing data or an unrecognised format returns null.
		/// </summary>
		private PdfTextLine GetImage(DrawingObject drawingObject, TextStyleInfo info)
		{
			if (drawingObject == null)
			{
				return null;
			}
			double width = 0.0;
			double height = 0.0;
			byte[] data = null;
			if (drawingObject.Inline != null)
			{
				if (drawingObject.Inline.Size != null)
				{
					if (drawingObject.Inline.Size.Width != null)
					{
						width = drawingObject.Inline.Size.Width.ToEnglishMetricUnit() / 12700.0;
					}
					if (drawingObject.Inline.Size.Height != null)
					{
						height = drawingObject.Inline.Size.Height.ToEnglishMetricUnit() / 12700.0;
					}
				}
				if (drawingObject.Inline.GraphicObject != null)
				{
					data = GetPictureData(drawingObject.Inline.GraphicObject);
				}
			}
			else if (drawingObject.Anchor != null)
			{
				if (drawingObject.Anchor.Size != null)
				{
					if (drawingObject.Anchor.Size.Width != null)
					{
						width = drawingObject.Anchor.Size.Width.ToEnglishMetricUnit() / 12700.0;
					}
					if (drawingObject.Anchor.Size.Height != null)
					{
						height = drawingObject.Anchor.Size.Height.ToEnglishMetricUnit() / 12700.0;
					}
				}
				if (drawingObject.Anchor.GraphicObject != null)
				{
					data = GetPictureData(drawingObject.Anchor.GraphicObject);
				}
			}
			if (data == null || data.Length == 0)
			{
				return null;
			}
			string imageType = GetImageType(data);
			if (imageType == "unknown")
			{
				return null;
			}
			if (width <= 0.0)
			{
				width = 144.0;
			}
			if (height <= 0.0)
			{
				height = 144.0;
			}
			return new PdfTextLine
			{
				ImageData = data,
				ImageType = imageType,
				ImageWidth = width,
				ImageHeight = height,
				Size = info.Size
			};
		}

		/// <summary>
		/// Only Picture graphic objects yield data. The stream is copied in 8192-byte chunks; an
		/// empty result or any exception gives null.
		/// </summary>
		private byte[] GetPictureData(object graphicObject)
		{
			try
			{
				Independentsoft.Office.Drawing.Picture picture = graphicObject as Independentsoft.Office.Drawing.Picture;
				if (picture != null)
				{
					Stream stream = picture.GetStream();
					if (stream != null)
					{
						using (MemoryStream memoryStream = new MemoryStream())
						{
							byte[] buffer = new byte[8192];
							int count;
							while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
							{
								memoryStream.Write(buffer, 0, count);
							}
							byte[] data = memoryStream.ToArray();
							return (data.Length != 0) ? data : null;
						}
					}
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Lays out one paragraph. Y positions decrease down the page, so spacing and line heights
		/// are subtracted from PositionY. Space before is taken first, space after last, including
		/// for empty paragraphs.
		/// </summary>
		private void ProcessParagraph(PdfGraphicsInfo graphicsInfo, Paragraph paragraph)
		{
			ParagraphLayoutInfo paragraphProperties = GetParagraphProperties(paragraph);
			if (paragraphProperties.PageBreakBefore && graphicsInfo.Page.AllowNewPage)
			{
				AddNewPage(graphicsInfo);
			}
			TextStyleInfo textLayoutInfo = GetTextLayoutInfo(paragraph);
			int outlineLevel = GetOutlineLevel(paragraph, paragraphProperties);
			string text = null;
			if (paragraphProperties.NumberingID > -1)
			{
				// Numbering indents fill in only values the paragraph did not set itself, and a
				// numbered paragraph always ends up with a positive hanging indent, 18 pt by
				// default.
				text = GetNumbering(graphicsInfo, paragraphProperties.NumberingID, paragraphProperties.IndentationLevel, out double indentationValue, out double hangingValue);
				if (text != null)
				{
					if (!paragraphProperties.IndentationLeftSpecified && indentationValue > 0.0)
					{
						paragraphProperties.IndentationLeft = indentationValue;
					}
					if (!paragraphProperties.HangingIndentationSpecified && hangingValue > 0.0)
					{
						paragraphProperties.HangingIndentation = hangingValue;
					}
					if (paragraphProperties.HangingIndentation <= 0.0)
					{
						paragraphProperties.HangingIndentation = 18.0;
					}
				}
			}
			graphicsInfo.PositionY -= paragraphProperties.SpaceBefore;
			List<PdfTextLine> lines = GetLines(graphicsInfo, paragraph, textLayoutInfo);
			// Headings are bold and raised to a minimum size unless set explicitly: level 1 gives
			// 20 pt, level 3 gives 13.5 pt, and level 6 or deeper gives 10.5 pt.
			if (outlineLevel > 0)
			{
				double contentHeight;
				switch (outlineLevel)
				{
				case 1:
					contentHeight = 20.0;
					break;
				case 2:
					contentHeight = 16.0;
					break;
				case 3:
					contentHeight = 13.5;
					break;
				case 4:
					contentHeight = 12.0;
					break;
				case 5:
					contentHeight = 11.0;
					break;
				default:
					contentHeight = 10.5;
					break;
				}
				foreach (PdfTextLine item in lines)
				{
					if (!item.BoldSpecified)
					{
						item.Bold = true;
					}
					if (!item.SizeSpecified && item.Size < contentHeight)
					{
						item.Size = contentHeight;
					}
				}
			}
			double paddingLeft = graphicsInfo.MarginLeft + paragraphProperties.IndentationLeft;
			double num = graphicsInfo.PageWidth - graphicsInfo.MarginRight - paddingLeft - paragraphProperties.IndentationRight;
			// If indents leave under 30 pt, they are dropped. On a 612 pt page with 72 pt margins
			// and a 450 pt left indent, 612−72−522 = 18, so the left edge falls back to 72 and the
			// width to 468.
			if (num < 30.0)
			{
				paddingLeft = graphicsInfo.MarginLeft;
				num = graphicsInfo.PageWidth - graphicsInfo.MarginRight - paddingLeft;
			}
			// An empty paragraph still takes one line's height, unless it carries a section; a
			// numbered one still draws its label at the hanging offset, at no more than 12 pt.
			if (lines.Count == 0)
			{
				if (null == paragraph.Section)
				{
					double num2 = CalculateHeight(textLayoutInfo.Size, paragraphProperties);
					if (graphicsInfo.PositionY - num2 < graphicsInfo.PreferredMinPositionPdf && graphicsInfo.Page.AllowNewPage)
					{
						AddNewPage(graphicsInfo);
					}
					graphicsInfo.PositionY -= num2;
					if (text != null)
					{
						double hanging = (paragraphProperties.HangingIndentation > 0.0) ? paragraphProperties.HangingIndentation : 18.0;
						graphicsInfo.Page.DrawText(GetNumberingText(text), CreatePdfTextStyle(textLayoutInfo.Font, false, false), System.Math.Min(textLayoutInfo.Size, 12.0), paddingLeft - hanging, graphicsInfo.PositionY + 2.0, "", 0.0);
					}
				}
				graphicsInfo.PositionY -= paragraphProperties.SpaceAfter;
				return;
			}
			// Keeps headings and keep-with-next paragraphs from stranding at the page foot: a 12
			// pt style needs 14.4 + 26 = 40.4 pt left, or a new page starts.
			if (paragraphProperties.KeepWithNext || outlineLevel > 0)
			{
				double requiredHeight = textLayoutInfo.Size * 1.2 + 26.0;
				if (graphicsInfo.PositionY - requiredHeight < graphicsInfo.PreferredMinPositionPdf && graphicsInfo.Page.AllowNewPage)
				{
					AddNewPage(graphicsInfo);
				}
			}
			if (outlineLevel > 0)
			{
				// The bookmark text joins every piece's text, and its position is taken after any
				// page break above.
				StringBuilder stringBuilder = new StringBuilder();
				foreach (PdfTextLine item2 in lines)
				{
					if (!string.IsNullOrEmpty(item2.Text))
					{
						stringBuilder.Append(item2.Text);
					}
				}
				if (stringBuilder.Length > 0)
				{
					PdfBookmark bookmark = new PdfBookmark();
					bookmark.OutlineText = stringBuilder.ToString();
					bookmark.OutlineLevel = outlineLevel;
					bookmark.PageNumber = graphicsInfo.PageNumber;
					bookmark.PositionY = graphicsInfo.PositionY;
					graphicsInfo.Bookmarks.Add(bookmark);
				}
			}
			double firstLineIndent = paragraphProperties.FirstLineIndentation;
			double numberingX = paddingLeft;
			// With numbering, the label sits in the hanging indent and the first line starts at
			// the left edge. Without it, a hanging indent becomes a negative first-line indent.
			if (text != null)
			{
				firstLineIndent = 0.0;
				numberingX = paddingLeft - ((paragraphProperties.HangingIndentation > 0.0) ? paragraphProperties.HangingIndentation : 18.0);
			}
			else if (paragraphProperties.HangingIndentation > 0.0)
			{
				firstLineIndent = -paragraphProperties.HangingIndentation;
			}
			List<List<PdfTextLine>> liness = SplitLines(lines, num, firstLineIndent, paragraphProperties.Alignment, 36.0);
			double height = System.Math.Min(textLayoutInfo.Size, 12.0);
			AddParagraphLines(graphicsInfo, liness, paddingLeft, num, paragraphProperties, firstLineIndent, text, numberingX, height, textLayoutInfo.Font);
			graphicsInfo.PositionY -= paragraphProperties.SpaceAfter;
		}

		/// <summary>
		/// Tries the paragraph's style name, then each style from GetStyles, from last to first, by
		/// ID and then by Name. Otherwise it maps an outline level 0–8 to heading level 1–9. A
		/// result of 0 or less means the paragraph is not a heading.
		/// </summary>
		private int GetOutlineLevel(Paragraph paragraph, ParagraphLayoutInfo paragraphProperties)
		{
			int level = GetHeadingLevel(paragraph.StyleName);
			if (level <= 0 && !string.IsNullOrEmpty(paragraph.StyleName))
			{
				List<Independentsoft.Office.Word.Styles.Style> styles = GetStyles(paragraph.StyleName);
				for (int i = styles.Count - 1; i >= 0; i--)
				{
					level = GetHeadingLevel(styles[i].ID);
					if (level <= 0)
					{
						level = GetHeadingLevel(styles[i].Name);
					}
					if (level > 0)
					{
						break;
					}
				}
			}
			if (level <= 0 && paragraphProperties.OutlineLevel >= 0 && paragraphProperties.OutlineLevel <= 8)
			{
				level = paragraphProperties.OutlineLevel + 1;
			}
			return level;
		}
	}
}
