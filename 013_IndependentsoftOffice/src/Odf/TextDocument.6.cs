/*
 * Converts ODF text structures (run formatting, hyperlinks, footnotes and endnotes, lists) into
 * WordprocessingML-style markup appended to a caller's StringBuilder. The methods call into one
 * another. ExportSpan and ExportList hand nested items to ExportParagraphContent, ExportHeading or
 * the AttributedText overload, and ExportList calls itself for nested lists. Notes draw on the
 * exportFootnoteCount and exportEndnoteCount fields, so default note numbers depend on the order
 * of calls. ExportList passes isStart by reference so that one flag spans all nesting levels.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// A text document.
    /// </summary>
    public partial class TextDocument : Document
    {
		/// <summary>
		/// Each property is tested on its own, in a fixed order, and appends its own fragment. A
		/// null textProperties appends nothing.
		/// </summary>
		private void ExportRunProperties(StringBuilder builder, TextProperties textProperties)
		{
			if (textProperties != null)
			{
				if (!string.IsNullOrEmpty(textProperties.Font))
				{
					// The font is written as the index returned by GetFontIndex, not as its name.
					int fontIndex = GetFontIndex(textProperties.Font);

					builder.Append("<w:rFonts w:ascii=\"" + fontIndex.ToString());
				}

				if (textProperties.FontSize != null)
				{
					// The point size is doubled into half-points, and the cast truncates. For
					// example, 12 gives 24, and 10.25 gives 20.5, which becomes 20. Results of
					// zero or below are skipped.
					int size = (int)(ToDecimal(textProperties.FontSize) * 2);

					if (size > 0)
					{
						builder.Append("<w:sz w:val=\"" + size.ToString());
					}
				}
				
				if (textProperties.FontWeight == FontWeight.Bold)
				{
					builder.Append("<w:b/>");
				}

				// Oblique has no separate element, so it is written as italic.
				if (textProperties.FontStyleType == FontStyleType.Italic || textProperties.FontStyleType == FontStyleType.Oblique)
				{
					builder.Append("<w:i/>");
				}
		
				if (textProperties.UnderlineStyle != UnderlineStyle.None)
				{
					// The double type is checked before the style, so a double wavy underline is
					// written as "double". Styles not matched below fall through to "single".
					if (textProperties.UnderlineType == UnderlineType.Double)
					{
						builder.Append("<w:u w:val=\"double\"");
					}
					else if (textProperties.UnderlineStyle == UnderlineStyle.Wave)
					{
						builder.Append("<w:u w:val=\"wave\"");
					}
					else if (textProperties.UnderlineStyle == UnderlineStyle.Dotted)
					{
						builder.Append("<w:u w:val=\"dotted\"");
					}
					else if (textProperties.UnderlineStyle == UnderlineStyle.Dash || textProperties.UnderlineStyle == UnderlineStyle.LongDash)
					{
						builder.Append("<w:u w:val=\"dash\"");
					}
					else if (textProperties.UnderlineStyle == UnderlineStyle.DotDash)
					{
						builder.Append("<w:u w:val=\"dotDash\"");
					}
					else if (textProperties.UnderlineStyle == UnderlineStyle.DotDotDash)
					{
						builder.Append("<w:u w:val=\"dotDotDash\"");
					}
					else
					{
						builder.Append("<w:u w:val=\"single\"");
					}

					// The underline colour is written only inside the underline branch. If
					// ConvertColor returns an empty string, the colour is skipped.
					if (!string.IsNullOrEmpty(textProperties.UnderlineColor))
					{
						string underlineColor = ConvertColor(textProperties.UnderlineColor);

						if (!string.IsNullOrEmpty(underlineColor))
						{
							builder.Append(" w:color=\"" + GetColor(underlineColor).ToString());
						}
					}
				}

				// Either a line type or a line style other than None triggers a strike. Only the
				// Double type gives dstrike; every other case gives a single strike.
				if (textProperties.TextLineThrough != LineType.None || textProperties.TextLineThroughStyle != LineStyle.None)
				{
					if (textProperties.TextLineThrough == LineType.Double)
					{
						builder.Append("<w:dstrike/>");
					}
					else
					{
						builder.Append("<w:strike/>");
					}
				}								

				if (!string.IsNullOrEmpty(textProperties.Color))
				{
					string color = ConvertColor(textProperties.Color);

					if (!string.IsNullOrEmpty(color))
					{
						builder.Append("<w:color w:val=\"" + GetColor(color).ToString());
					}
				}												

				if (!string.IsNullOrEmpty(textProperties.BackgroundColor))
				{
					// "transparent" is skipped, so no highlight is written for it.
					if (textProperties.BackgroundColor != "transparent")
					{
						string backgroundColor = ConvertColor(textProperties.BackgroundColor);

						if (!string.IsNullOrEmpty(backgroundColor))
						{
							builder.Append("<w:highlight w:val=\"" + GetColor(backgroundColor).ToString());
						}
					}
				}				

				if (textProperties.FontVariant == FontVariant.SmallCaps)
				{
					builder.Append("<w:smallCaps/>");
				}								

				if (textProperties.TextPosition != null)
				{
					string verticalPosition = textProperties.TextPosition.VerticalPosition;

					if (!string.IsNullOrEmpty(verticalPosition))
					{
						// Matching uses prefixes. A value such as "super 58%" gives superscript,
						// and "sub" gives subscript. Any other value, such as a plain percentage,
						// writes nothing.
						if (verticalPosition.StartsWith("super") || verticalPosition.StartsWith("above") || verticalPosition.StartsWith("top"))
						{
							builder.Append("<w:vertAlign w:val=\"superscript\"/>");
						}
						else if (verticalPosition.StartsWith("sub") || verticalPosition.StartsWith("bottom"))
						{
							builder.Append("<w:vertAlign w:val=\"subscript\"/>");
						}
					}
				}
		
				if (textProperties.TextOutline)
				{
					builder.Append("<w:outline/>");
				}

				// None writes an explicit emboss value of false, and Engraved writes imprint.
				// Other relief values write nothing.
				if (textProperties.FontRelief == FontRelief.None)
				{
					builder.Append("<w:emboss w:val=\"false\"/>");
				}
				else if (textProperties.FontRelief == FontRelief.Engraved)
				{
					builder.Append("<w:imprint w:val=\"true\"/>");
				}
         
				if (textProperties.LetterSpacing != null)
				{
					if (!textProperties.IsLetterSpacingNormal)
					{
						// The spacing is multiplied by 4 and truncated. For example, 0.5 gives 2,
						// while 0.2 gives 0.8, which becomes 0 and is skipped. Negative results
						// are kept.
						int letterSpacing = (int)(ToDecimal(textProperties.LetterSpacing) * 4);

						if (letterSpacing != 0)
						{
							builder.Append("<w:spacing w:val=\"" + letterSpacing.ToString());
						}
					}
				}
					
				// 100 percent is the unscaled width, so it is skipped, along with zero and
				// negative scales.
				if (textProperties.TextScale > 0 && textProperties.TextScale != 100)
				{
					builder.Append("<w:w w:val=\"" + textProperties.TextScale.ToString());
				}
						
				if (textProperties.TextTransformation == TextTransformation.UpperCase)
				{
					builder.Append("<w:caps/>");
				}
			}
		}
		
		/// <summary>
		/// A null Location becomes an empty string before escaping. Text items are escaped
		/// directly, AttributedText goes to its own overload, and everything else goes to
		/// ExportParagraphContent. With null Content, only the opening and closing hyperlink tags
		/// are written.
		/// </summary>
		private void ExportSpan(StringBuilder builder, Hyperlink hyperlink)
		{
			string location = hyperlink.Location;

			if (location == null)
			{
				location = "";
			}

			builder.Append("<w:hyperlink r:id=\"" + Export(location) + "\">");
			
			if (hyperlink.Content != null)
			{
				builder.Append("<w:r></w:r>");

				foreach (IParagraphContent item in hyperlink.Content)
				{
					if (item is Text)
					{
						builder.Append(Export(((Text)item).Value));
					}
					else if (item is AttributedText)
					{
						ExportSpan(builder, (AttributedText)item);
					}
					else
					{
						ExportParagraphContent(builder, item);
					}
				}

				builder.Append("\"/>");
			}

			builder.Append("</w:hyperlink>");
		}
		
		private void ExportNote(StringBuilder builder, Note note)
		{
			// The footnote and endnote branches differ only in element names and counters. Any
			// other note class writes nothing.
			if (note.NoteClass == NoteClass.Footnote)
			{
				// The counter is incremented before use, so the first uncited footnote gets "1".
				// It also advances for notes that have a Citation, so a cited note followed by an
				// uncited one gives the uncited note "2".
				exportFootnoteCount++;

				string citation = (string.IsNullOrEmpty(note.Citation)) ? exportFootnoteCount.ToString() : note.Citation;
		
				builder.Append("<w:footnoteReference w:id=\"" + Export(citation) + "\"/>");
				// This closes the current run, so the caller must already have an open run.
				builder.Append("</w:r>");
				builder.Append("<w:footnoteReference w:id=\"" + Export(citation) + "\">");

				if (note.Content != null)
				{
					// Only Paragraph entries in the note are exported. Any other ITextContent is
					// passed over.
					foreach (ITextContent content in note.Content)
					{
						if (content is Paragraph)
						{
							Paragraph paragraph = (Paragraph)content;

							if (paragraph.Content != null)
							{
								foreach (IParagraphContent item in paragraph.Content)
								{
									ExportParagraphContent(builder, item);
								}
							}
						}
					}
				}

				builder.Append("\"/>");
			}
			else if (note.NoteClass == NoteClass.Endnote)
			{
				// Endnotes keep their own counter, which is separate from the footnote count.
				exportEndnoteCount++;
				
				string citation = (string.IsNullOrEmpty(note.Citation)) ? exportEndnoteCount.ToString() : note.Citation;

				builder.Append("<w:endnoteReference w:id=\"" + Export(citation) + "\"/>");
				builder.Append("</w:r>");
				builder.Append("<w:endnoteReference w:id=\"" + Export(citation) + "\">");

				if (note.Content != null)
				{
					foreach (ITextContent content in note.Content)
					{
						if (content is Paragraph)
						{
							Paragraph paragraph = (Paragraph)content;

							if (paragraph.Content != null)
							{
								foreach (IParagraphContent item in paragraph.Content)
								{
									ExportParagraphContent(builder, item);
								}
							}
						}
					}
				}

				builder.Append("\"/>");
			}
		}

		/// <summary>
		/// Each paragraph in an item gets its own paragraph element, a label and the list
		/// indentation. isStart is shared with the caller and with nested calls.
		/// </summary>
		private void ExportList(StringBuilder builder, List list, int indentation, ref bool isStart)
		{
			if (list == null || list.Items == null)
			{
				return;
			}
			
			bool isBulletType = false;
			string bulletCharacter = "•";
			// Level 0 indents 720 twips and level 1 indents 1440. The hanging indent stays fixed
			// at 360.
			int leftIndent = (indentation+1) * 720;//twips
			int hangigIndent = 360;//twips
			int itemIndex = 0;
			
			ListStyle listStyle = null;

			if (!string.IsNullOrEmpty(list.Style))
			{
				listStyle = FindListStyle(list.Style);
			}
			
			if (listStyle != null)
			{
				if (listStyle.Styles != null)
				{
					// Only the first level-style entry counts, because the loop breaks on the
					// first number or bullet style. A NumberLevelStyle sets isBulletType, which
					// selects numbered labels below. A bullet style with an empty character keeps
					// the default "•".
					foreach (IListStyleContent item in listStyle.Styles)
					{
						if (item is NumberLevelStyle)
						{
							isBulletType = true;
							break;
						}
						else if (item is BulletLevelStyle)
						{
							BulletLevelStyle bulletLevelStyle = (BulletLevelStyle)item;

							if (string.IsNullOrEmpty(bulletLevelStyle.BulletCharacter))
							{
								break;
							}

							bulletCharacter = bulletLevelStyle.BulletCharacter;
							break;
						}
					}
				}
			}

			foreach (ListItem item in list.Items)
			{
				// itemIndex counts every item, including items with no content. A nested list is a
				// separate call, so its numbering restarts at 1.
				itemIndex++;

				if (item.Content != null)
				{
					foreach (ITextContent content in item.Content)
					{
						if (content is Paragraph)
						{
							// A separator "<w:p/>" goes before each paragraph or heading, except
							// the first one written since the caller set isStart.
							if (!isStart)
							{
								builder.Append("<w:p/>");
							}

							Paragraph paragraph = (Paragraph)content;

							builder.Append("<w:p>");

							builder.Append("<w:pPr>" + "<w:ind w:start=\"" + leftIndent.ToString() + "\" w:hanging=\"" + hangigIndent.ToString());

							// Alignment and spacing come from the named paragraph style. Left and
							// any other alignment write nothing.
							if (!string.IsNullOrEmpty(paragraph.Style))
							{
								ParagraphStyle st = FindParagraphStyle(paragraph.Style);

								if (st != null)
								{
									if (st.ParagraphProperties != null)
									{
										ParagraphProperties pp = st.ParagraphProperties;

										switch (pp.TextAlignment)
										{
											case TextAlignment.Center:
												builder.Append("<w:jc w:val=\"center\"/>");
												break;
											case TextAlignment.Right:
												builder.Append("<w:jc w:val=\"right\"/>");
												break;
											case TextAlignment.Justify:
												builder.Append("<w:jc w:val=\"both\"/>");
												break;
											default:
												break;
										}

										if (pp.TopMargin != null)
										{
											builder.Append("<w:spacing w:before=\"" + ((int)ToInt(pp.TopMargin)).ToString());
										}

										if (pp.BottomMargin != null)
										{
											builder.Append("<w:spacing w:after=\"" + ((int)ToInt(pp.BottomMargin)).ToString());
										}
									}
								}
							}
							
							builder.Append("</w:pPr>");

							// For a numbered list the label is, for example, "3." on the third
							// item. Every paragraph in the same item repeats that item's label.
							if (isBulletType)
							{
								builder.Append(Export(itemIndex.ToString() + "."));
							}
							else
							{
								builder.Append(Export(bulletCharacter));
							}

							builder.Append("<w:r>");
																
							if (paragraph.Content != null)
							{
								foreach (IParagraphContent item2 in paragraph.Content)
								{
									ExportParagraphContent(builder, item2);
								}
							}

							isStart = false;
						}
						else if (content is List)
						{
							// A nested list is indented one level deeper and shares the same
							// isStart flag.
							ExportList(builder, (List)content, indentation + 1, ref isStart);
						}
						else if (content is Heading)
						{
							// Headings inside items are written by ExportHeading, with no list
							// label or indentation.
							if (!isStart)
							{
								builder.Append("<w:p/>");
							}

							ExportHeading(builder, (Heading)content);
							isStart = false;
						}
					}
				}
			}																				
		}
    }
}
