/*
 * Renders headings and inline paragraph content of an ODF text document as HTML-like markup
 * appended to a caller-supplied StringBuilder. A heading writes its opening tag, then the
 * attributes derived from its paragraph style, then a font size picked from its level, and then
 * each content item through AppendContent. AppendContent dispatches on the runtime type of each
 * item and recurses into containers such as attributed text and ruby. Attributed text opens a span
 * whose attributes come from a text style, or else from a paragraph style's text properties. Style
 * lookups go through GetParagraphStyle and GetTextStyle, and lengths are converted by
 * ConvertToHtml and ConvertToPoints.
 */
using System;
using System.Text;

using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a text document (.odt)
    /// </summary>
    public partial class TextDocument : Document
    {

		/// <summary>
		/// A null heading writes nothing. Otherwise the level is first forced into the range 1 to
		/// 9, and only that clamped value selects the font size.
		/// </summary>
		private void AppendHeading(StringBuilder builder, Heading heading)
		{
			if (heading != null)
			{
				int level = heading.Level;

				// A level of 0 becomes 1 and a level of 12 becomes 9. Since only levels 1 to 4
				// have their own case below, levels 5 to 9 all keep the 22pt default.
				if (level < 1)
				{
					level = 1;
				}
				else if (level > 9)
				{
					level = 9;
				}

				builder.Append("<h");

				// The paragraph-style attributes are written while the tag is still open, so they
				// appear before the font-size style and before the closing ">".
				AppendStyleAttribute(builder, heading.Style);

				int size = 22;

				// For example, level 3 gives 26pt and level 7 falls through to 22pt.
				switch (level)
				{
					case 1:
						size = 32;
						break;
					case 2:
						size = 28;
						break;
					case 3:
						size = 26;
						break;
					case 4:
						size = 24;
						break;
				}

				builder.Append(" ");

				builder.Append(" style=\"font-size:" + size.ToString() + "pt\">");

				// A heading with null content still gets its opening and closing tags, with
				// nothing between them.
				if (heading.Content != null)
				{
					foreach (IParagraphContent content in heading.Content)
					{
						AppendContent(builder, content);
					}
				}

				builder.Append("</h>");
			}
		}

		/// <summary>
		/// Writes nothing when the name is null or empty, when no paragraph style has that name, or
		/// when the style has no paragraph properties. Only the four listed alignments produce an
		/// align attribute.
		/// </summary>
		private void AppendStyleAttribute(StringBuilder builder, string styleName)
		{
			if (!string.IsNullOrEmpty(styleName))
			{
				ParagraphStyle paragraphStyle = GetParagraphStyle(styleName);

				if (paragraphStyle != null)
				{
					if (paragraphStyle.ParagraphProperties != null)
					{
						ParagraphProperties properties = paragraphStyle.ParagraphProperties;

						switch (properties.TextAlignment)
						{
							case TextAlignment.Left:
								builder.Append(" align=\"left\"");
								break;
							case TextAlignment.Center:
								builder.Append(" align=\"center\"");
								break;
							case TextAlignment.Right:
								builder.Append(" align=\"right\"");
								break;
							case TextAlignment.Justify:
								builder.Append(" align=\"justify\"");
								break;
						}

						if (properties.LeftMargin != null)
						{
							// Each margin is converted by ConvertToHtml and then cast to int,
							// which truncates toward zero, so 12.7 becomes 12.
							builder.Append(" margin-left=\"" + (int)ConvertToHtml(properties.LeftMargin) + "\"");
						}

						if (properties.RightMargin != null)
						{
							builder.Append(" margin-right=\"" + (int)ConvertToHtml(properties.RightMargin) + "\"");
						}

						if (properties.TextIndent != null)
						{
							builder.Append(" text-indent=\"" + (int)ConvertToHtml(properties.TextIndent) + "\"");
						}

						if (properties.TopMargin != null)
						{
							builder.Append(" padding-top=\"" + (int)ConvertToHtml(properties.TopMargin) + "\"");
						}

						if (properties.BottomMargin != null)
						{
							builder.Append(" padding-bottom=\"" + (int)ConvertToHtml(properties.BottomMargin) + "\"");
						}

						// FixedLineHeight takes precedence, and LineDistance is used only when it
						// is empty. In both cases the line height is written only when it is
						// positive after truncation.
						int lineHeight;

						if (!string.IsNullOrEmpty(properties.FixedLineHeight))
						{
							// If building the Size from the string or converting it throws, the
							// empty catch swallows the exception and the line height is simply
							// left out.
							try
							{
								Size tempSize = new Size(properties.FixedLineHeight);

								lineHeight = (int)ConvertToHtml(tempSize);

								if (lineHeight > 0)
								{
									builder.Append(" style=\"line-height:" + lineHeight.ToString() + "px\"");
								}
							}
							catch
							{
							}
						}
						else if (properties.LineDistance != null)
						{
							lineHeight = (int)ConvertToHtml(properties.LineDistance);

							if (lineHeight > 0)
							{
								builder.Append(" style=\"line-height:" + lineHeight.ToString() + "px\"");
							}
						}

						// Each of these checks appends its own style attribute, so several can
						// land on one tag. Keep-with-next and any positive widows or orphans count
						// both emit the same page-break-inside text, which can therefore appear
						// twice.
						if (properties.BreakBefore == Break.Page)
						{
							builder.Append(" style=\"page-break-before:always\"");
						}

						if (properties.KeepWithNext == KeepTogether.Always)
						{
							builder.Append(" style=\"page-break-inside:avoid\"");
						}

						if (properties.Widows > 0 || properties.Orphans > 0)
						{
							builder.Append(" style=\"page-break-inside:avoid\"");
						}

						string color;

						// The literal "transparent" is skipped, as is any color for which GetColor
						// returns null or empty. The integer from GetArgbColor is printed in
						// decimal after the "#".
						if (!string.IsNullOrEmpty(properties.BackgroundColor) && properties.BackgroundColor != "transparent")
						{
							color = GetColor(properties.BackgroundColor);

							if (!string.IsNullOrEmpty(color))
							{
								int intColor = GetArgbColor(color);

								builder.Append(" style=\"background-color:#" + intColor.ToString());
							}
						}

						// Each side uses its own border when set and falls back to the shared
						// Border otherwise, so AppendBorderStyle may be passed null when neither
						// is set.
						AppendBorderStyle(builder, "border-top", properties.TopBorder ?? properties.Border);
						AppendBorderStyle(builder, "border-bottom", properties.BottomBorder ?? properties.Border);
						AppendBorderStyle(builder, "border-left", properties.LeftBorder ?? properties.Border);
						AppendBorderStyle(builder, "border-right", properties.RightBorder ?? properties.Border);

						if (properties.TabStops != null && properties.TabStops.Count > 0)
						{
							foreach (TabStop tabStop in properties.TabStops)
							{
								// Stops with an empty position are skipped. A stop whose position
								// fails to parse or convert is dropped by the catch, and later
								// stops are still processed.
								if (!string.IsNullOrEmpty(tabStop.Position))
								{
									try
									{
										Size position = new Size(tabStop.Position);

										int intPosition = (int)ConvertToHtml(position);

										// Center, Right and Char types write a marker, and any
										// other type writes none.
										switch (tabStop.Type)
										{
											case TabStopType.Center:
												builder.Append("<char style=\"text-align:center\" />");
												break;
											case TabStopType.Right:
												builder.Append("<tab style=\"text-align:right\" />");
												break;
											case TabStopType.Char:
												builder.Append("<char>");
												break;
										}

										// The leader line style is checked first. LeaderText is
										// consulted only when that style is neither dotted nor a
										// dash, and only ".." and "-" produce output.
										if (tabStop.LeaderLineStyle == LineStyle.Dotted)
										{
											builder.Append("<leader style=\"style:dotted\" />");
										}
										else if (tabStop.LeaderLineStyle == LineStyle.Dash || tabStop.LeaderLineStyle == LineStyle.LongDash)
										{
											builder.Append("<leader style=\"style:line\" />");
										}
										else if (!string.IsNullOrEmpty(tabStop.LeaderText))
										{
											if (tabStop.LeaderText == "..")
											{
												builder.Append("<leader style=\"style:dot-dot\" />");
											}
											else if (tabStop.LeaderText == "-")
											{
												builder.Append("<leader style=\"style:dotted\" />");
											}
										}

										// The converted position is appended last, after any type
										// marker and leader for this stop.
										builder.Append("<tabstop style=\"left:" + intPosition.ToString());
									}
									catch
									{
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Exactly one branch runs, namely the first whose type test succeeds. A null item, or one
		/// of any type not listed, writes nothing.
		/// </summary>
		private void AppendContent(StringBuilder builder, IParagraphContent content)
		{
			if (content as Text != null)
			{
				// Plain text is the only branch that writes document text directly, and it is
				// passed through Escape first.
				builder.Append(Escape(((Text)content).Value));
			}
			else if (content as AttributedText != null)
			{
				AttributedText attributedText = (AttributedText)content;

				AppendAttributedText(builder, attributedText);
			}
			else if (content as Hyperlink != null)
			{
				Hyperlink hyperlink = (Hyperlink)content;

				AppendHyperlink(builder, hyperlink);
			}
			else if (content as Note != null)
			{
				Note note = (Note)content;

				AppendNote(builder, note);
			}
			else if (content as Annotation != null)
			{
				Annotation annotation = (Annotation)content;

				// The annotation's Creator is used both as the anchor id and as the link target. A
				// null Creator is written as the literal text "null".
				builder.Append("<a id=\"" + Escape(annotation.Creator ?? "null") + "\" />");
				builder.Append("<a href=\"#" + Escape(annotation.Creator ?? "null") + "\" />");
			}
			else if (content as Bookmark != null)
			{
				Bookmark bookmark = (Bookmark)content;

				if (!string.IsNullOrEmpty(bookmark.Name))
				{
					// A bookmark writes both an anchor and a link. A bookmark start writes only
					// the anchor and a bookmark end only the link, and all three skip empty names.
					builder.Append("<a id=\"#" + Escape(bookmark.Name) + "\" />");
					builder.Append("<a href=\"#" + Escape(bookmark.Name) + "\" />");
				}
			}
			else if (content as BookmarkStart != null)
			{
				BookmarkStart bookmarkStart = (BookmarkStart)content;

				if (!string.IsNullOrEmpty(bookmarkStart.Name))
				{
					builder.Append("<a id=\"#" + Escape(bookmarkStart.Name) + "\" />");
				}
			}
			else if (content as BookmarkEnd != null)
			{
				BookmarkEnd bookmarkEnd = (BookmarkEnd)content;

				if (!string.IsNullOrEmpty(bookmarkEnd.Name))
				{
					builder.Append("<a href=\"#" + Escape(bookmarkEnd.Name) + "\" />");
				}
			}
			else if (content as Tab != null)
			{
				builder.Append("<tab />");
			}
			else if (content as LineBreak != null)
			{
				builder.Append("<br />");
			}
			else if (content as Space != null)
			{
				Space space = (Space)content;

				// A count of zero or less still yields one space. A count of 3 yields three
				// spaces.
				int number = space.Count > 0 ? space.Count : 1;

				for (int i = 0; i < number; i++)
				{
					builder.Append(" ");
				}
			}
			else if (content as SoftPageBreak != null)
			{
				builder.Append("<hr />");
			}
			else if (content as Ruby != null)
			{
				Ruby ruby = (Ruby)content;

				if (ruby.Content != null)
				{
					// Only the ruby's content is rendered, recursively and without any wrapper
					// element.
					foreach (IParagraphContent item in ruby.Content)
					{
						AppendContent(builder, item);
					}
				}
			}
			else if (content as Drawing.Shape != null)
			{
				Drawing.Shape shape = (Drawing.Shape)content;

				AppendShape(builder, shape);
			}
			else if (content as Fields.Field != null)
			{
				// Fields are passed on as the general content item, not cast to Fields.Field.
				AppendField(builder, content);
			}
		}

		/// <summary>
		/// The span's attributes are resolved only for a non-empty style name, and nested items are
		/// rendered recursively before the span is closed.
		/// </summary>
		private void AppendAttributedText(StringBuilder builder, AttributedText attributedText)
		{
			builder.Append("<span");

			if (!string.IsNullOrEmpty(attributedText.Style))
			{
				AppendTextStyleAttribute(builder, attributedText.Style);
			}

			builder.Append(">");

			if (attributedText.Content != null)
			{
				foreach (IParagraphContent item in attributedText.Content)
				{
					AppendContent(builder, item);
				}
			}

			builder.Append("</span>");
		}

		private void AppendTextStyleAttribute(StringBuilder builder, string styleName)
		{
			if (!string.IsNullOrEmpty(styleName))
			{
				// A matching text style wins, and the return keeps a paragraph style with the same
				// name from also adding its text properties.
				TextStyle textStyle = GetTextStyle(styleName);

				if (textStyle != null)
				{
					AppendTextStyle(builder, textStyle);
					return;
				}

				ParagraphStyle paragraphStyle = GetParagraphStyle(styleName);

				if (paragraphStyle != null)
				{
					if (paragraphStyle.TextProperties != null)
					{
						AppendTextProperties(builder, paragraphStyle.TextProperties);
					}
				}
			}
		}

		private void AppendTextStyle(StringBuilder builder, TextStyle textStyle)
		{
			// A null style writes nothing. Each property below is checked independently, so a rich
			// style can produce many attributes in a row.
			if (textStyle == null)
			{
				return;
			}

			if (!string.IsNullOrEmpty(textStyle.Font))
			{
				// The face is written as the index returned by GetFontIndex, not as the font name.
				int fontIndex = GetFontIndex(textStyle.Font);

				builder.Append(" face=\"" + fontIndex.ToString());
			}

			if (textStyle.FontSize != null)
			{
				// Points are doubled and then truncated, so 12pt gives 24 and 10.3pt gives 20
				// (20.6 truncated). Sizes of zero or less are skipped.
				int fontSize = (int)(ConvertToPoints(textStyle.FontSize) * 2);

				if (fontSize > 0)
				{
					builder.Append(" size=\"" + fontSize.ToString());
				}
			}

			if (textStyle.FontWeight == FontWeight.Bold)
			{
				builder.Append(" style=\"font-weight:bold\"");
			}

			if (textStyle.FontStyleType == FontStyleType.Italic || textStyle.FontStyleType == FontStyleType.Oblique)
			{
				builder.Append(" style=\"font-style:italic\"");
			}

			// A double underline type takes precedence over every line style, and any style not
			// matched below falls back to a plain underline. The underline color is considered
			// only inside this branch.
			if (textStyle.UnderlineStyle != UnderlineStyle.None)
			{
				if (textStyle.UnderlineType == UnderlineType.Double)
				{
					builder.Append(" style=\"text-decoration:double-underline\"");
				}
				else if (textStyle.UnderlineStyle == UnderlineStyle.Wave)
				{
					builder.Append(" style=\"text-decoration:wave-underline\"");
				}
				else if (textStyle.UnderlineStyle == UnderlineStyle.Dotted)
				{
					builder.Append(" style=\"text-decoration:dotted-underline\"");
				}
				else if (textStyle.UnderlineStyle == UnderlineStyle.Dash || textStyle.UnderlineStyle == UnderlineStyle.LongDash)
				{
					builder.Append(" style=\"text-decoration:dash-underline\"");
				}
				else if (textStyle.UnderlineStyle == UnderlineStyle.DotDash)
				{
					builder.Append(" style=\"text-decoration:dot-dash-underline\"");
				}
				else if (textStyle.UnderlineStyle == UnderlineStyle.DotDotDash)
				{
					builder.Append(" style=\"text-decoration:dot-dot-dash-underline\"");
				}
				else
				{
					builder.Append(" style=\"text-decoration:underline\"");
				}

				if (!string.IsNullOrEmpty(textStyle.UnderlineColor))
				{
					string color = GetColor(textStyle.UnderlineColor);

					if (!string.IsNullOrEmpty(color))
					{
						builder.Append(" style=\"text-decoration-color:#" + GetArgbColor(color).ToString());
					}
				}
			}

			// Either a line-through type or a line-through style other than None triggers output,
			// and a Double type selects the dashed variant.
			if (textStyle.TextLineThrough != LineType.None || textStyle.TextLineThroughStyle != LineStyle.None)
			{
				if (textStyle.TextLineThrough == LineType.Double)
				{
					builder.Append(" style=\"text-decoration:line-through dashed\"");
				}
				else
				{
					builder.Append(" style=\"text-decoration:line-through\"");
				}
			}

			if (!string.IsNullOrEmpty(textStyle.Color))
			{
				string color = GetColor(textStyle.Color);

				if (!string.IsNullOrEmpty(color))
				{
					builder.Append(" style=\"color:#" + GetArgbColor(color).ToString());
				}
			}

			if (!string.IsNullOrEmpty(textStyle.BackgroundColor) && textStyle.BackgroundColor != "transparent")
			{
				string color = GetColor(textStyle.BackgroundColor);

				if (!string.IsNullOrEmpty(color))
				{
					builder.Append(" style=\"background-color:#" + GetArgbColor(color).ToString());
				}
			}

			if (textStyle.FontVariant == FontVariant.SmallCaps)
			{
				builder.Append(" style=\"small-caps\"");
			}

			if (textStyle.TextPosition != null)
			{
				string verticalTextPosition = textStyle.TextPosition.VerticalPosition;

				if (!string.IsNullOrEmpty(verticalTextPosition))
				{
					// Only the prefix of the vertical position is examined and the value itself is
					// not written. Any other prefix produces nothing.
					if (verticalTextPosition.StartsWith("super") || verticalTextPosition.StartsWith("sub") || verticalTextPosition.StartsWith("baseline"))
					{
						builder.Append(" style=\"vertical-align:\"");
					}
					else if (verticalTextPosition.StartsWith("%") || verticalTextPosition.StartsWith("-"))
					{
						builder.Append(" style=\"baseline-shift:\"");
					}
				}
			}

			if (textStyle.TextOutline)
			{
				builder.Append(" style=\"text-outline\"");
			}

			if (!string.IsNullOrEmpty(textStyle.Shadow))
			{
				builder.Append(" style=\"text-shadow\"");
			}

			// Embossed and engraved relief both map to the same text-emboss attribute.
			if (textStyle.FontRelief == FontRelief.Embossed)
			{
				builder.Append(" style=\"text-emboss\"");
			}
			else if (textStyle.FontRelief == FontRelief.Engraved)
			{
				builder.Append(" style=\"text-emboss\"");
			}

			if (textStyle.LetterSpacing != null)
			{
				// Points are multiplied by 4 and truncated, so 0.5pt gives 2 while 0.2pt gives 0
				// and is skipped. Negative spacing is still written.
				int letterSpacing = (int)(ConvertToPoints(textStyle.LetterSpacing) * 4);

				if (letterSpacing != 0)
				{
					builder.Append(" style=\"letter-spacing:" + letterSpacing.ToString());
				}
			}

			// A scale of 100 or less than 1 writes nothing. For example, 150 is written as is.
			if (textStyle.TextScale > 0 && textStyle.TextScale != 100)
			{
				builder.Append(" style=\"font-stretch:" + textStyle.TextScale.ToString());
			}

			// Only the UpperCase transformation produces output, and every other value is ignored.
			if (textStyle.TextTransformation == TextTransformation.UpperCase)
			{
				builder.Append(" style=\"text-transform\"");
			}
		}
    }
}
